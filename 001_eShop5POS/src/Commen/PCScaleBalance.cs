using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 带打印机、客显和钱箱的PC秤：各款秤只需给出其SDK的打印、出纸、开钱箱、客显、置零和读重。
    /// 打印先缓存，FooterPrint/StartPrintAndClose/PrintCut 时出纸。
    /// </summary>
    public abstract class PCScaleBalance : BalanceBase, IPCPrinterCashDrawerBase
    {
        /// <summary>
        /// SDK 成功返回值
        /// </summary>
        public const int Success = 240;

        protected PCScaleBalance(bool isPCBalance)
        {
            _isPCBalance = isPCBalance;
        }

        protected abstract int SdkPrint(string text, bool isBig);
        protected abstract int SdkBeginPrint();
        protected abstract int SdkOpenDrawer();
        protected abstract int SdkDisplay(string text);
        protected abstract int SdkZero();
        protected abstract int SdkRead(byte[] frame);

        /// <summary>
        /// PC秤不占串口，打开即成功
        /// </summary>
        public override bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            return true;
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            byte[] frame = new byte[32];
            decimal tare;
            string flags;
            if (SdkRead(frame) != Success || !Stubs.Devices.PcScale.ParseStandard(frame, out decValue, out tare, out flags))
            {
                decValue = 0;
                retmsg = "读取数据失败！";
                return false;
            }
            if (flags.Contains("O"))
            {
                retmsg = "过载";
                return false;
            }
            return true;
        }

        public override bool SetWeight()
        {
            return SdkZero() == Success;
        }

        private void PrintLines(IEnumerable<string> lines)
        {
            foreach (string line in lines)
            {
                SdkPrint(line.EndsWith("\n") ? line : line + "\n", false);
            }
        }

        private void PrintList(params IEnumerable<string>[] parts)
        {
            OpenPrinter();
            foreach (IEnumerable<string> part in parts)
            {
                PrintLines(part);
            }
            FooterPrint();
        }

        public void OpenPrinter()
        {
        }

        public void PrintOutDatail(List<PrintString> listPrtStr)
        {
            foreach (PrintString str in listPrtStr)
            {
                PrintOneLine(str);
            }
        }

        public void PrintOneLine(PrintString str)
        {
            string text = str.PrtSrt ?? string.Empty;
            SdkPrint(text.EndsWith("\n") ? text : text + "\n", str.IsBigSize);
        }

        public void CharacterPrintForBalance(string data)
        {
            SdkPrint(data, false);
        }

        public void PrintEmptyLineForPC()
        {
            SdkPrint("\n", false);
        }

        /// <summary>
        /// 图片不能以文字打出，打印图片文件名
        /// </summary>
        public void PrintLineToImage(string ImagePath, bool alterPath = true)
        {
            if (!string.IsNullOrEmpty(ImagePath) && File.Exists(ImagePath))
            {
                SdkPrint("[" + Path.GetFileName(ImagePath) + "]\n", false);
            }
        }

        public void FooterPrint()
        {
            for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
            {
                PrintEmptyLineForPC();
            }
            SdkBeginPrint();
        }

        public void StartPrintAndClose()
        {
            SdkBeginPrint();
        }

        public void PrintCut()
        {
            SdkBeginPrint();
        }

        public void ShowBalanceInfo(int total_price, int charge, int change)
        {
            SdkDisplay(string.Format("{0:0.00} {1:0.00} {2:0.00}", total_price / 100m, charge / 100m, change / 100m));
        }

        public void OpenCashDrawer()
        {
            SdkOpenDrawer();
        }

        public void OpenCashDrawerAccordingBalanceType()
        {
            SdkOpenDrawer();
        }

        public int ClearZero()
        {
            return SdkZero();
        }

        public void PrintAccountList(ListBox list)
        {
            List<string> lines = new List<string>();
            foreach (object item in list.Items)
            {
                lines.Add(Convert.ToString(item));
            }
            PrintList(lines);
        }

        public void VoucherPrint(ListBox lib)
        {
            PrintAccountList(lib);
        }

        public void VipInfoPrint(List<string> listStr)
        {
            PrintList(listStr);
        }

        public void VipPrint(List<string> listStr)
        {
            PrintList(listStr);
        }

        public void VipProjectInPrint(List<string> listStr)
        {
            PrintList(listStr);
        }

        public void VipProjectOutPrint(List<string> listStr)
        {
            PrintList(listStr);
        }

        public void PointsPrint(List<string> listStr1, List<string> listStr2)
        {
            PrintList(listStr1, listStr2);
        }

        public void PointsAddPrint(List<string> listStr)
        {
            PrintList(listStr);
        }

        public void BackPrint(List<string> listStr)
        {
            PrintList(listStr);
        }

        public void FJYPrint(string flowNo, List<string> listStr1, List<string> listStr2)
        {
            PrintList(listStr1, new[] { flowNo }, listStr2);
        }
    }
}
