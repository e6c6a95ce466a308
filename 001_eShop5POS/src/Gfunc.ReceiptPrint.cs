/*
 * Builds receipt text for a POS printer and sends it out, and also deletes registry values and key
 * trees. PrintHeader, PrintFooter and the PrintAtOnce variants turn settings and caller lines into
 * PrintString lines and hand them to PrintOut. PrintOut either queues the lines in the shared
 * _listWinPrtStr buffer for a Windows printer or writes each line straight to the device.
 * SendToPrint or SendToPrintNoOpenCashBox must come after those calls, because they flush that
 * buffer and then feed blank lines and cut. Settings texts may end in "/1", "/2" or "/3" to choose
 * left, center or right alignment, and that marker is stripped before printing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using System.IO;

namespace eShop5POS
{
	public static partial class Gfunc
	{
        //删除注册表项的函数
        public static long DelRegistryKey(string regPath, string regKey)
        {
            //返回父键路径
            string root = regPath.Substring(0, regPath.IndexOf('\\'));
            //返回子键路径
            string subdir = regPath.Substring(regPath.IndexOf('\\') + 1);
            RegistryKey key;
            try
            {
                switch (root)
                {
                    //设置父键
                    case "HKEY_LOCAL_MACHINE":
                        key = Registry.LocalMachine.OpenSubKey(subdir, true);
                        break;
                    case "HKEY_CLASS_ROOT":
                        key = Registry.ClassesRoot.OpenSubKey(subdir, true);
                        break;
                    case "HKEY_CURRENT_USER":
                        key = Registry.CurrentUser.OpenSubKey(subdir, true);
                        break;
                    case "HKEY_USERS":
                        key = Registry.Users.OpenSubKey(subdir, true);
                        break;
                    case "HKEY_CURRENT_CONFIG":
                        key = Registry.CurrentConfig.OpenSubKey(subdir, true);
                        break;
                    default:
                        key = Registry.LocalMachine.OpenSubKey(subdir, true);
                        break;
                }
                //删除项
                key.DeleteValue(regKey);
            }
            catch
            {
                return 0L;
            }
            return 1L;
        }

        //删除注册表项树
        public static long DelRegistryTree(string regPath, string subDir)
        {
            //返回父键路径
            string root = regPath.Substring(0, regPath.IndexOf('\\'));
            //返回子键路径
            string subdir = regPath.Substring(regPath.IndexOf('\\') + 1);
            RegistryKey key;
            try
            {
                switch (root)
                {
                    //设置父键
                    case "HKEY_LOCAL_MACHINE":
                        key = Registry.LocalMachine.OpenSubKey(subdir, true);
                        break;
                    case "HKEY_CLASS_ROOT":
                        key = Registry.ClassesRoot.OpenSubKey(subdir, true);
                        break;
                    case "HKEY_CURRENT_USER":
                        key = Registry.CurrentUser.OpenSubKey(subdir, true);
                        break;
                    case "HKEY_USERS":
                        key = Registry.Users.OpenSubKey(subdir, true);
                        break;
                    case "HKEY_CURRENT_CONFIG":
                        key = Registry.CurrentConfig.OpenSubKey(subdir, true);
                        break;
                    default:
                        key = Registry.LocalMachine.OpenSubKey(subdir, true);
                        break;
                }
                //删除项树
                key.DeleteSubKeyTree(subDir);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, RetailGlobal.AppTitle);
                return 0L;
            }
            return 1L;
        }

        /// <summary>
        /// Trims the text and removes one trailing alignment marker, checking "/1", then "/2", then
        /// "/3". For example, " Thanks/2 " becomes "Thanks". Only one marker is removed, so
        /// "abc/1/2" becomes "abc/1". Null or empty input yields an empty string.
        /// </summary>
        public static string GetRealString(string strPrint)
        {
            if (string.IsNullOrEmpty(strPrint))
            {
                return string.Empty;
            }
            strPrint = strPrint.Trim();
            // LastIndexOf finds the final occurrence, so a marker counts only when it sits in the
            // last two characters, which is what the length check tests.
            int iLength = strPrint.LastIndexOf("/1");
            if (iLength >= 0)
            {
                if (iLength + 2 == strPrint.Length)
                {
                    return strPrint.Substring(0, iLength);
                }
            }

            iLength = strPrint.LastIndexOf("/2");
            if (iLength >= 0)
            {
                if (iLength + 2 == strPrint.Length)
                {
                    return strPrint.Substring(0, iLength);
                }
            }

            iLength = strPrint.LastIndexOf("/3");
            if (iLength >= 0)
            {
                if (iLength + 2 == strPrint.Length)
                {
                    return strPrint.Substring(0, iLength);
                }
            }
            return strPrint;
        }

        /// <summary>
        /// 根据文本末尾的标识字符串 /1 /2 /3 获取对齐方式
        /// </summary>
        /// <param name="strPrint"></param>
        /// <returns></returns>
        public static TextAlign GetTextAlign(string strPrint)
        {
            if (string.IsNullOrEmpty(strPrint))
            {
                return TextAlign.Left;
            }
            strPrint = strPrint.Trim();
            int iLength = strPrint.IndexOf("/1");
            if (iLength >= 0)
            {
                if (iLength + 2 == strPrint.Length)
                {
                    return TextAlign.Left;
                }
            }
            iLength = strPrint.IndexOf("/2");
            if (iLength >= 0)
            {
                if (iLength + 2 == strPrint.Length)
                {
                    return TextAlign.Center;
                }
            }
            iLength = strPrint.IndexOf("/3");
            if (iLength >= 0)
            {
                if (iLength + 2 == strPrint.Length)
                {
                    return TextAlign.Right;
                }
            }
            return TextAlign.Left;
        }

        /// <summary>
        /// Discards any lines queued for a Windows printer without printing them.
        /// </summary>
        public static void ListWinPrtStrClear()
        {
            _listWinPrtStr.Clear();
        }

        /// <summary>
        /// The cash drawer is opened in one of two ways. When CashBoxPort holds the driver-file
        /// setting, the drawer file is run and this method blocks until that process exits.
        /// Otherwise PosCashBox opens the drawer, but only when the printer is not a Windows
        /// printer. In both branches, queued Windows-printer lines are printed and cleared first.
        /// The footer feed and cut always run last.
        /// </summary>
        public static void SendToPrint(bool isOpenCashBox = true)
        {
            if (RetailGlobal.CashBoxPort == "钱箱驱动文件")
            {
                if (RetailGlobal.PosPrinter.IsWindowPrinter)
                {
                    RetailGlobal.PosPrinter.PrintOut(_listWinPrtStr);
                    _listWinPrtStr.Clear();
                }
                if (File.Exists(RetailGlobal.CashOpenFile))
                {
                    System.Diagnostics.ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = RetailGlobal.CashOpenFile;
                    var pro = System.Diagnostics.Process.Start(startInfo);
                    // Waiting for the process to exit keeps the feed and cut from starting while
                    // the drawer program is still running.
                    pro.WaitForExit();
                }
            }
            else
            {
                if (RetailGlobal.PosPrinter.IsWindowPrinter)
                {
                    RetailGlobal.PosPrinter.PrintOut(_listWinPrtStr);
                    _listWinPrtStr.Clear();
                }
                else
                {
                    RetailGlobal.PosCashBox.OpenCashBox();
                }
            }
            RetailGlobal.PosPrinter.FooterEmptyLine();
            RetailGlobal.PosPrinter.PrintCut();
        }

        public static void SendToPrintNoOpenCashBox()
        {
            // Same as SendToPrint, but the drawer is never opened.
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                RetailGlobal.PosPrinter.PrintOut(_listWinPrtStr);
                _listWinPrtStr.Clear();
            }
            RetailGlobal.PosPrinter.FooterEmptyLine();
            RetailGlobal.PosPrinter.PrintCut();
        }
        /// <summary>
        /// Lines are added in this order: NumHeaderNL blank lines, then the title centered in big
        /// or normal font according to PrtBigFont, then, when needAlpha is true, up to four extra
        /// title lines. Each extra line is skipped if its text is empty once its marker is removed.
        /// </summary>
        public static void PrintHeader(string strFlowNO, bool needAlpha = false)
        {
            List<PrintString> listPrtStr = new List<PrintString>();
            for (int i = 0; i < RetailGlobal.NumHeaderNL; i++)
            {
                listPrtStr.Add(new PrintString("\r\n"));
            }
            if (!string.IsNullOrEmpty(RetailGlobal.Title))
            {
                if (RetailGlobal.PrtBigFont)
                {
                    listPrtStr.Add(new PrintString(RetailGlobal.Title, RetailGlobal.PrtLen, TextAlign.Center, true));
                }
                else
                {
                    listPrtStr.Add(new PrintString(RetailGlobal.Title, RetailGlobal.PrtLen, TextAlign.Center, false));
                }
            }
            if (needAlpha)
            {
                string titleAlpha1 = GetRealString(RetailGlobal.TitleAlpha1);
                if (!string.IsNullOrEmpty(titleAlpha1))
                {
                    // The raw setting is passed to GetTextAlign because GetRealString has already
                    // removed the marker from titleAlpha1.
                    listPrtStr.Add(new PrintString(titleAlpha1, RetailGlobal.PrtLen, GetTextAlign(RetailGlobal.TitleAlpha1)));
                }

                string titleAlpha2 = GetRealString(RetailGlobal.TitleAlpha2);
                if (!string.IsNullOrEmpty(titleAlpha2))
                {
                    listPrtStr.Add(new PrintString(titleAlpha2, RetailGlobal.PrtLen, GetTextAlign(RetailGlobal.TitleAlpha2)));
                }

                string titleAlpha3 = GetRealString(RetailGlobal.TitleAlpha3);
                if (!string.IsNullOrEmpty(titleAlpha3))
                {
                    listPrtStr.Add(new PrintString(titleAlpha3, RetailGlobal.PrtLen, GetTextAlign(RetailGlobal.TitleAlpha3)));
                }

                string titleAlpha4 = GetRealString(RetailGlobal.TitleAlpha4);
                if (!string.IsNullOrEmpty(titleAlpha4))
                {
                    listPrtStr.Add(new PrintString(titleAlpha4, RetailGlobal.PrtLen, GetTextAlign(RetailGlobal.TitleAlpha4)));
                }
            }

            PrintOut(listPrtStr);
        }

        /// <summary>
        /// Starts with one empty line and then adds up to six footer settings in order. Each footer
        /// is wrapped by PrintIn, so a long footer can produce several printed lines.
        /// </summary>
        public static void PrintFooter()
        {
            List<PrintString> listPrtStr = new List<PrintString>();
            listPrtStr.Add(new PrintString("", RetailGlobal.PrtLen, TextAlign.Left));
            string strFooter = GetRealString(RetailGlobal.Footer);
            if (!string.IsNullOrEmpty(strFooter))
            {
                // The raw setting is passed in because PrintIn reads the alignment marker itself
                // before stripping it.
                PrintIn(listPrtStr, RetailGlobal.PrtLen, RetailGlobal.Footer);
            }
            string strFooter2 = GetRealString(RetailGlobal.Footer2);
            if (!string.IsNullOrEmpty(strFooter2))
            {
                PrintIn(listPrtStr, RetailGlobal.PrtLen, RetailGlobal.Footer2);
            }
            string strFooter3 = GetRealString(RetailGlobal.Footer3);
            if (!string.IsNullOrEmpty(strFooter3))
            {
                PrintIn(listPrtStr, RetailGlobal.PrtLen, RetailGlobal.Footer3);
            }
            string strFooter4 = GetRealString(RetailGlobal.Footer4);
            if (!string.IsNullOrEmpty(strFooter4))
            {
                PrintIn(listPrtStr, RetailGlobal.PrtLen, RetailGlobal.Footer4);
            }
            string strFooter5 = GetRealString(RetailGlobal.Footer5);
            if (!string.IsNullOrEmpty(strFooter5))
            {
                PrintIn(listPrtStr, RetailGlobal.PrtLen, RetailGlobal.Footer5);
            }
            string strFooter6 = GetRealString(RetailGlobal.Footer6);
            if (!string.IsNullOrEmpty(strFooter6))
            {
                PrintIn(listPrtStr, RetailGlobal.PrtLen, RetailGlobal.Footer6);
            }

            PrintOut(listPrtStr);
        }

        /// <summary>
        /// Wraps content into lines of at most printLen bytes under Encoding.Default, using the
        /// byte count as the column width. For example, with printLen 32 and 40 bytes of text, the
        /// first line takes 32 bytes, or fewer if byte 32 falls inside a multi-byte character, and
        /// the rest goes on a second line. Text that fits produces a single line.
        /// </summary>
        private static void PrintIn(List<PrintString> listPrtStr, int printLen, string content)
        {
            TextAlign align = GetTextAlign(content);
            content = GetRealString(content);
            int count = System.Text.Encoding.Default.GetByteCount(content);
            byte[] bytes = System.Text.Encoding.Default.GetBytes(content);
            int len = printLen;
            int start = 0;
            string theString = "";
            while (count > len)
            {
                theString = System.Text.Encoding.Default.GetString(bytes, start, len);
                // A slice that splits a multi-byte character decodes with a trailing '?'. len
                // therefore shrinks one byte at a time until the slice ends on a whole character,
                // and only that many bytes are consumed.
                while (theString.EndsWith("?"))
                {
                    len--;
                    theString = System.Text.Encoding.Default.GetString(bytes, start, len);
                }
                count -= len;
                start += len;
                listPrtStr.Add(new PrintString(theString, printLen, align));
                // len is restored because the inner loop may have shortened it for the previous
                // line only.
                len = RetailGlobal.PrtLen;
            }
            // The remaining count bytes form the last line. When nothing remains, this adds an
            // empty line.
            theString = System.Text.Encoding.Default.GetString(bytes, start, count);
            listPrtStr.Add(new PrintString(theString,printLen,align));
        }

        /// <summary>
        /// Prints the caller's lines between two dashed rules, each PrtLen characters long. A
        /// negative PrtLen is treated as zero.
        /// </summary>
        public static void PrintAtOnce(List<string> listStr)
        {
            List<PrintString> listPrtStr = new List<PrintString>();
            listPrtStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            foreach (string theString in listStr)
            {
                // The three captions tested here are centered. The comparison uses the trimmed
                // text, so surrounding spaces still match.
                if (theString.Trim() == "储值卡充值" || theString.Trim() == "购买PLUS会员" || theString.Trim() == "PLUS会员退款")
                {
                    listPrtStr.Add(new PrintString(theString, RetailGlobal.PrtLen, TextAlign.Center));
                }
                else if (theString.Trim() == "购物券")
                {
                    // The voucher caption is both centered and printed in big font when PrtBigFont
                    // is set.
                    listPrtStr.Add(new PrintString(theString, RetailGlobal.PrtLen, TextAlign.Center, RetailGlobal.PrtBigFont));
                }
                else
                {
                    listPrtStr.Add(new PrintString(theString, RetailGlobal.PrtLen, TextAlign.Left));
                }
            }
            listPrtStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            PrintOut(listPrtStr);
        }

        /// <summary>
        /// Prints listStr1 left-aligned, then a rule, then listStr2 with its one caption centered,
        /// then a closing rule. The same list is then passed to WriteFJYLog after printing.
        /// </summary>
        public static void PrintFJYAtOnce(List<string> listStr1, List<string> listStr2)
        {
            List<PrintString> listPrtStr = new List<PrintString>();
            foreach (string theString in listStr1)
            {
                listPrtStr.Add(new PrintString(theString, RetailGlobal.PrtLen, TextAlign.Left));
            }
            listPrtStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            foreach (string theString in listStr2)
            {
                if (theString.Trim() == "储值卡充值")
                {
                    listPrtStr.Add(new PrintString(theString, RetailGlobal.PrtLen, TextAlign.Center));
                }
                else
                {
                    listPrtStr.Add(new PrintString(theString, RetailGlobal.PrtLen, TextAlign.Left));
                }
            }
            listPrtStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            PrintOut(listPrtStr);

            // PrintOut appends "\n" to every line's PrtSrt when the printer is not a Windows
            // printer, so in that case the logged lines carry that newline.
            WriteFJYLog(listPrtStr);
        }
        /// <summary>
        /// Lines in listStr1 that contain the delivery-platform prefix are printed only if they
        /// also name one of the two platforms checked. Those lines lose the prefix, gain leading
        /// spaces and print in big font. A line with the prefix but neither platform name is
        /// dropped. Lines in listStr2 are right-aligned within PrcLen instead of PrtLen.
        /// </summary>
        public static void PrintVipDecAtOnce(List<string> listStr1, List<string> listStr2)
        {
            List<PrintString> listPrtStr = new List<PrintString>();
            foreach (string theString in listStr1)
            {
                if (theString.Contains("外卖平台"))
                {
                    if (theString.Contains("饿了么"))//外卖平台:饿了么      
                    {
                        listPrtStr.Add(new PrintString(("     " + theString.Replace("外卖平台:", "")), RetailGlobal.PrtLen, TextAlign.Left, true));
                    }
                    else if (theString.Contains("美团"))//外卖平台:美团     
                    {
                        listPrtStr.Add(new PrintString(("      " + theString.Replace("外卖平台:", "")), RetailGlobal.PrtLen, TextAlign.Left, true));
                    }
                }
                else
                {
                    listPrtStr.Add(new PrintString(theString, RetailGlobal.PrtLen, TextAlign.Left));
                }
            }
            listPrtStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            foreach (string theString in listStr2)
            {
                listPrtStr.Add(new PrintString(theString, RetailGlobal.PrcLen, TextAlign.Right));
            }
            listPrtStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            PrintOut(listPrtStr);
        }

        /// <summary>
        /// For a Windows printer, lines are only queued in _listWinPrtStr with their big-font flag,
        /// and nothing reaches paper until SendToPrint or SendToPrintNoOpenCashBox. For other
        /// printers, each line is sent immediately. The balance BLL is looked up once, before the
        /// loop.
        /// </summary>
        private static void PrintOut(List<PrintString> listPrtStr)
        {
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                foreach (PrintString theString in listPrtStr)
                {
                    _listWinPrtStr.Add(new t_pos_printer_out { BigFont = theString.IsBigSize, Text = theString.PrtSrt });
                }
            }
            else
            {
                var bllBalance = BalanceFatory.GetBll(BalanceFatory.Balance);
                foreach (PrintString theString in listPrtStr)
                {
                    //打印附加屏平衡机
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bllBalance != null && bllBalance._isPCBalance)
                    {
                        ((IPCPrinterCashDrawerBase)bllBalance).CharacterPrintForBalance(theString.PrtSrt);
                    }
                    else
                    {
                        // The newline is appended to the PrintString object itself, so the
                        // caller's list holds the changed text after this call.
                        theString.PrtSrt += "\n";
                        if (theString.IsBigSize)
                        {
                            RetailGlobal.PosPrinter.PrintOutBig(theString.PrtSrt);
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.PrintOut(theString.PrtSrt);
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Maps 1, 2 and 3 to Left, Center and Right, the same codes as the "/1", "/2" and "/3"
        /// text markers. Any other value gives Left.
        /// </summary>
        public static TextAlign IntTOTextAlign(int i)
        {
            if (i == 1)
                return TextAlign.Left;
            else if (i == 2)
                return TextAlign.Center;
            else if (i == 3)
                return TextAlign.Right;
            else return TextAlign.Left;
        }
	}
}
