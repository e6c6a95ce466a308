using System;
using System.IO;

namespace ObneNex
{
    /// <summary>
    /// 日志：写在程序集目录下 ObneNexLog\yyyyMMdd.log
    /// </summary>
    public static class GLog
    {
        static readonly object _lock = new object();

        public static void WLog(string msg)
        {
            try
            {
                lock (_lock)
                {
                    string dir = Path.Combine(GParam.AppDir, "ObneNexLog");
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("HH:mm:ss.fff") + " " + msg + Environment.NewLine);
                }
            }
            catch (Exception)
            { }
        }
    }
}
