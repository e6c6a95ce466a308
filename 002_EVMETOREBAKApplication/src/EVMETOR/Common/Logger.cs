using System;
using System.IO;

namespace EVMETOR.Common
{
    /// <summary>
    /// 日志：写到程序目录下 log\ 的按日文件
    /// </summary>
    public static class Logger
    {
        private static readonly object _lock = new object();

        public static void Error(string msg, Exception ex)
        {
            Write("error", msg + "\r\n" + ex);
        }

        public static void LogError(string msg)
        {
            Write("error", msg);
        }

        /// <summary>
        /// 出品屏（bsg）日志
        /// </summary>
        public static void Logbsg(string msg)
        {
            Write("bsg", msg);
        }

        private static void Write(string kind, string msg)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            lock (_lock)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, kind + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg + Environment.NewLine);
            }
        }
    }
}
