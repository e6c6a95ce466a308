/*
 * Tells whether the session has had no keyboard or mouse input for at least ten seconds, by
 * comparing the Win32 GetLastInputInfo tick with Environment.TickCount. If that call fails or
 * throws five times in a row, one idle result is returned and the count starts again.
 */
using System;
using System.Runtime.InteropServices;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 不操作系统的时间
    /// </summary>
    public class SystemRestTime
    {

        /// <summary>
        /// Matches the Win32 LASTINPUTINFO layout. cbSize must hold the structure's size before the
        /// call, which IsFree sets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;

            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dwTime;
        }


        /// <summary>
        /// Number of consecutive failed lookups, reset to 0 after any successful call.
        /// </summary>
        private static int freeErrNum = 0;

        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// 无人操作
        /// </summary>
        /// <returns></returns>
        public static bool IsFree()
        {
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            return IsNoInput(vLastInputInfo);//判断操作时间
        }

        /// <summary>
        /// Idle threshold in milliseconds, the unit of both tick counts.
        /// </summary>
        private static int speed = 10000;
        /// <summary>
        /// 判断系统操作时间
        /// </summary>
        /// <param name="vLastInputInfo"></param>
        /// <returns></returns>
        private static bool IsNoInput(LASTINPUTINFO vLastInputInfo)
        {
            try
            {
                if (!GetLastInputInfo(ref vLastInputInfo))
                {
                    freeErrNum++;
                }
                else
                {
                    freeErrNum = 0;
                    // TickCount goes negative after about 24.9 days of uptime. At that point the
                    // signed subtraction is unreliable, so the elapsed time is taken as unsigned.
                    if (Environment.TickCount < 0)
                    {
                        return unchecked((uint)Environment.TickCount - vLastInputInfo.dwTime) >= speed;
                    }
                    else if (Environment.TickCount - (long)vLastInputInfo.dwTime >= speed)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                freeErrNum++;
            }

            // The fifth consecutive failure reports idle once and resets the counter, so
            // continuing failures still produce an idle result on every fifth call.
            if (freeErrNum >= 5)
            {
                freeErrNum = 0;
                return true;
            }
            return false;

        }
    }
}
