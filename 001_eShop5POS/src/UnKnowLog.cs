using System;
using System.IO;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 记录不确定的情况(如促销折扣分摊误差)：程序目录 log\UnKnowLog\yyyyMMdd.txt
    /// </summary>
    public static class UnKnowLog
    {
        private static readonly object _lock = new object();

        public static void WriteLogToTxt(string msg)
        {
            try
            {
                lock (_lock)
                {
                    string dir = Path.Combine(Path.Combine(Application.StartupPath, "log"), "UnKnowLog");
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
