using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;
using eShop5POS.MODEL;
using Stubs.Devices;

namespace eShop5POS.Device
{
    /// <summary>
    /// 小票打印机：按 t_sys_pos_printer 的指令集向 COM/LPT/USB 口上的打印机发送文本；
    /// 驱动打印(IsWindowPrinter)时交给 WinPrinter。端口上的设备由 Stubs.Devices.PrinterPort 代替。
    /// </summary>
    public class PosPrint
    {
        private PrinterPort _port;
        private t_sys_pos_printer _printer;
        private string _printerName = string.Empty;
        private string _portName;

        /// <summary>
        /// 打印机的中文编码(GBK)
        /// </summary>
        private static readonly Encoding _encoding = GetEncoding();

        /// <summary>
        /// 是否中文打印机(大字体时每行字数减半)
        /// </summary>
        public bool _isHzPrinter;

        /// <summary>
        /// 驱动打印时随小票打印的券
        /// </summary>
        public DataTable Coupon = new DataTable();

        /// <summary>
        /// 是否使用驱动(Windows)打印
        /// </summary>
        public bool IsWindowPrinter { get; set; }

        /// <summary>
        /// 打开打印机；驱动打印时只记下打印机名
        /// </summary>
        public bool OpenPrinter(string printerName, string port)
        {
            ClosePrinter();
            _printerName = printerName ?? string.Empty;
            if (IsWindowPrinter)
            {
                return !string.IsNullOrEmpty(_printerName);
            }
            if (string.IsNullOrEmpty(printerName) || printerName == "NONE")
            {
                return false;
            }
            _printer = RetailGlobal.Bll.GetPosPrinter(printerName);
            if (_printer == null)
            {
                return false;
            }
            _isHzPrinter = _printer.printer_hz == "1";
            _portName = port;
            _port = PrinterPort.Open("Printer", port);
            if (_port == null)
            {
                return false;
            }
            Send(Command(_printer.printer_init, null));
            return true;
        }

        public void ClosePrinter()
        {
            _port = null;
        }

        public void PrintOut(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            Send(_encoding.GetBytes(text));
        }

        /// <summary>
        /// 大字体打印：把文本放在 printer_big 指令的 d 处
        /// </summary>
        public void PrintOutBig(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            if (_printer == null || string.IsNullOrEmpty(_printer.printer_big))
            {
                PrintOut(text);
                return;
            }
            Send(Command(_printer.printer_big, _encoding.GetBytes(text)));
        }

        /// <summary>
        /// 驱动打印时整张小票交给 WinPrinter，否则逐行发送
        /// </summary>
        public void PrintOut(List<t_pos_printer_out> listPrint)
        {
            if (listPrint == null || listPrint.Count == 0)
            {
                return;
            }
            if (IsWindowPrinter)
            {
                WinPrinter winPrinter = new WinPrinter();
                winPrinter.Coupon = Coupon;
                winPrinter.PrintOut(_printerName, listPrint);
                return;
            }
            foreach (t_pos_printer_out item in listPrint)
            {
                string text = item.Text ?? string.Empty;
                if (!text.EndsWith("\n"))
                {
                    text += "\r\n";
                }
                if (item.BigFont)
                {
                    PrintOutBig(text);
                }
                else
                {
                    PrintOut(text);
                }
            }
        }

        /// <summary>
        /// 小票头空行
        /// </summary>
        public void HeaderEmptyLine()
        {
            for (int i = 0; i < RetailGlobal.NumHeaderNL; i++)
            {
                PrintOut("\r\n");
            }
        }

        /// <summary>
        /// 小票尾走纸
        /// </summary>
        public void FooterEmptyLine()
        {
            for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
            {
                PrintOut("\r\n");
            }
        }

        public void PrintCut()
        {
            if (_printer != null)
            {
                Send(Command(_printer.printer_cut, null));
            }
        }

        /// <summary>
        /// 钱箱接在打印机上时，开钱箱指令经打印机发出
        /// </summary>
        internal bool SendCommand(byte[] cmd)
        {
            PrinterPort port = _port ?? PrinterPort.Open("Printer", _portName);
            if (port == null)
            {
                return false;
            }
            port.Write(cmd);
            return true;
        }

        private static Encoding GetEncoding()
        {
            try
            {
                return Encoding.GetEncoding(936);
            }
            catch
            {
                return Encoding.Default;
            }
        }

        private void Send(byte[] data)
        {
            if (_port == null || data == null || data.Length == 0)
            {
                return;
            }
            _port.Write(data);
            if (_printer != null && _printer.printer_delay > 0)
            {
                Thread.Sleep(_printer.printer_delay);
            }
        }

        /// <summary>
        /// "27,33,33,d,27,33,0" 形式的指令：逗号分隔的字节，d 为数据
        /// </summary>
        internal static byte[] Command(string cmd, byte[] data)
        {
            List<byte> bytes = new List<byte>();
            if (string.IsNullOrEmpty(cmd))
            {
                return bytes.ToArray();
            }
            foreach (string part in cmd.Split(','))
            {
                string s = part.Trim();
                byte b;
                if (s.Equals("d", StringComparison.OrdinalIgnoreCase))
                {
                    if (data != null)
                    {
                        bytes.AddRange(data);
                    }
                }
                else if (byte.TryParse(s, out b))
                {
                    bytes.Add(b);
                }
            }
            return bytes.ToArray();
        }
    }
}
