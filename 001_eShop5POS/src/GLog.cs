using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace eShop5POS
{
    /// <summary>
    /// 日志：写在程序目录 log\GLog\yyyyMMdd.log；WritePULog 按日志名写在 log\日志名\yyyyMMdd.log
    /// </summary>
    public static class GLog
    {
        private static readonly object _lock = new object();

        private static void Append(string logName, string text)
        {
            try
            {
                lock (_lock)
                {
                    string dir = Path.Combine(Path.Combine(Application.StartupPath, "log"), logName);
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("HH:mm:ss.fff") + " " + text + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }

        public static void WriteLog(string msg)
        {
            Append("GLog", msg);
        }

        /// <summary>
        /// 记录支付接口的请求(isInput=true)或返回(isInput=false)对象，以 JSON 写入
        /// </summary>
        public static void WritePULog(string logName, bool isInput, object obj)
        {
            Append(logName, (isInput ? "IN  " : "OUT ") + JsonConvert.SerializeObject(obj));
        }
    }
}
