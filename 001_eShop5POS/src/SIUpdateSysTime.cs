using System;
using System.Runtime.InteropServices;

namespace eShop5POS
{
    /// <summary>
    /// 按服务器时间校正本机时间
    /// </summary>
    public static class SIUpdateSysTime
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SYSTEMTIME st);

        public static bool SynchroTime(DateTime time)
        {
            SYSTEMTIME st = new SYSTEMTIME
            {
                wYear = (ushort)time.Year, wMonth = (ushort)time.Month, wDayOfWeek = (ushort)time.DayOfWeek, wDay = (ushort)time.Day,
                wHour = (ushort)time.Hour, wMinute = (ushort)time.Minute, wSecond = (ushort)time.Second, wMilliseconds = (ushort)time.Millisecond
            };
            return SetLocalTime(ref st);
        }
    }
}
