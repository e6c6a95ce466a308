using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 修正串口：清掉 DCB 的 fAbortOnError 标志，避免串口出错后 SerialPort 一直报错。
    /// 端口打不开或不是 Windows 串口时什么也不做。
    /// </summary>
    public static class SerialPortFixer
    {
        private const uint GENERIC_READ_WRITE = 0xC0000000;
        private const uint OPEN_EXISTING = 3;
        private const int DcbFlagAbortOnError = 14;

        [StructLayout(LayoutKind.Sequential)]
        private struct Dcb
        {
            public uint DCBlength;
            public uint BaudRate;
            public uint Flags;
            public ushort wReserved;
            public ushort XonLim;
            public ushort XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public sbyte XonChar;
            public sbyte XoffChar;
            public sbyte ErrorChar;
            public sbyte EofChar;
            public sbyte EvtChar;
            public ushort wReserved1;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, int dwShareMode, IntPtr securityAttrs, uint dwCreationDisposition, int dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GetCommState(SafeFileHandle hFile, ref Dcb lpDcb);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetCommState(SafeFileHandle hFile, ref Dcb lpDcb);

        public static void Execute(string portName)
        {
            if (string.IsNullOrEmpty(portName) || !portName.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            try
            {
                using (SafeFileHandle handle = CreateFile(@"\\.\" + portName, GENERIC_READ_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero))
                {
                    if (handle.IsInvalid)
                    {
                        return;
                    }
                    Dcb dcb = new Dcb();
                    dcb.DCBlength = (uint)Marshal.SizeOf(dcb);
                    if (GetCommState(handle, ref dcb))
                    {
                        dcb.Flags &= ~(1u << DcbFlagAbortOnError);
                        SetCommState(handle, ref dcb);
                    }
                }
            }
            catch (DllNotFoundException)
            {
                // 不是 Windows：没有要修正的串口
            }
        }
    }
}
