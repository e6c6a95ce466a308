using System;
using System.Diagnostics;

namespace EVMETOR.Common
{
    /// <summary>
    /// 监视日志：写到 System.Diagnostics.Trace（调试器、DebugView 或配置的监听器），每行带时间
    /// </summary>
    public static class TraceHelper
    {
        public static void WriteLine(string format, params object[] args)
        {
            Write(args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        public static void WriteLine(object msg)
        {
            Write(Convert.ToString(msg));
        }

        private static void Write(string msg)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg);
        }
    }
}
