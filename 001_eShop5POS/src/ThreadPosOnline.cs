/*
 * Keeps a process-wide online flag in a static field, exposed through IsOnline, next to a
 * per-instance working flag, and writes timestamped lines to a daily online log file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public class ThreadPosOnline
    {
        
        private bool _isWorking = false;
        /// <summary>
        /// Static, so every instance and every caller of IsOnline share one value, which starts as
        /// true.
        /// </summary>
        private static bool _isOnline = true;
      
        public static bool IsOnline
        {
            get { return _isOnline; }
            set { _isOnline = value; }
        }
        public bool IsWorking
        {
            get { return _isWorking; }
            set { _isWorking = value; }
        }

        public ThreadPosOnline()
        {
        }


        public bool PosRegister()
        {
            try
            {
                return true;

            }
            catch (Exception ex)
            {
                // Before the exception is rethrown, the shared flag is set to false, so any
                // instance reading IsOnline sees offline.
                IsOnline = false;
                throw ex;
            }
        }

        public void doWork()
        {
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="message"></param>
        public void WriteLog(string message)
        {
            try
            {
                // Appends a timestamp, a tab and the message to a file named from DefDateTime; I/O
                // errors are swallowed.
                using (StreamWriter sw = new StreamWriter(Application.StartupPath + "\\\\log\\\\online" + RetailGlobal.DefDateTime.ToString("yyyyMMdd") + ".txt", true, Encoding.UTF8))
                {
                    sw.WriteLine(RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message);
                    sw.Close();
                }
            }
            catch { }
        }

    }
}
