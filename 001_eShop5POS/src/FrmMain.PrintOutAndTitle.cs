using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 打印
        /// <summary>
        /// 打印小票头（取当前收银信息）
        /// </summary>
        public bool PrintHeader()
        {
            return PrintHeader(null, null, true);
        }

        /// <summary>
        /// 打印小票尾
        /// </summary>
        public bool PrintFooter(bool isPrtFootInfo)
        {
            return PrintFooterForZkl(isPrtFootInfo);
        }

        /// <summary>
        /// 打印票眼：店名与四行自定义抬头，学习模式加标记
        /// </summary>
        public List<PrintString> PrintTitle(bool isPrint)
        {
            List<PrintString> printList = new List<PrintString>();
            if (!string.IsNullOrEmpty(RetailGlobal.Title))
            {
                printList.Add(new PrintString(RetailGlobal.Title, RetailGlobal.PrtLen, TextAlign.Center, RetailGlobal.PrtBigFont));
            }
            foreach (string alpha in new[] { RetailGlobal.TitleAlpha1, RetailGlobal.TitleAlpha2, RetailGlobal.TitleAlpha3, RetailGlobal.TitleAlpha4 })
            {
                string title = Gfunc.GetRealString(alpha);
                if (!string.IsNullOrEmpty(title))
                {
                    printList.Add(new PrintString(title, RetailGlobal.PrtLen, Gfunc.GetTextAlign(alpha)));
                }
            }
            if (RetailGlobal.IsStudyFlag)
            {
                printList.Add(new PrintString(Language.GetString("#0276")));
            }
            if (isPrint)
                PrintOut(printList);
            return printList;
        }

        /// <summary>
        /// 两段文字并一行（右段靠右）；放不下时先打左段，返回右段留待下一段
        /// </summary>
        public string GetStringFormat(string curString, string addStr, List<PrintString> listStr)
        {
            if (string.IsNullOrEmpty(addStr))
                return curString;
            if (string.IsNullOrEmpty(curString))
                return addStr;
            int len = Encoding.Default.GetByteCount(curString + " " + addStr);
            if (RetailGlobal.PrtLen < len)
            {
                listStr.Add(new PrintString(curString));
                return addStr;
            }
            listStr.Add(new PrintString(curString + " ".PadLeft(RetailGlobal.PrtLen - len) + addStr));
            return string.Empty;
        }

        /// <summary>
        /// 打印行：窗口打印机与外置秤打印机先缓存到 _listWinPrtStr，其余直接送打印机
        /// </summary>
        public bool PrintOut(List<PrintString> listPrtStr)
        {
            if (RetailGlobal.Pos_print_eg)
            {
                foreach (PrintString p in listPrtStr)
                    p.PrtSrt = ChsToEn.GetPrintTag(p.PrtSrt);
            }
            if (RetailGlobal.IsBillPrintLog)
            {
                Directory.CreateDirectory(RetailGlobal.BillFile.Substring(0, RetailGlobal.BillFile.LastIndexOf(@"\")));
                using (StreamWriter sw = new StreamWriter(RetailGlobal.BillFile, true))
                {
                    foreach (PrintString p in listPrtStr)
                        sw.WriteLine(p.PrtSrt);
                }
            }
            if (RetailGlobal.PosPrinter.IsWindowPrinter || (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter))
            {
                foreach (PrintString p in listPrtStr)
                {
                    _listWinPrtStr.Add(new t_pos_printer_out { FontName = RetailGlobal.FontName, FontSize = RetailGlobal.FontSize, BigFont = p.IsBigSize, Text = p.PrtSrt });
                }
                return true;
            }
            BalanceBase ba = BalanceFatory.GetBll(BalanceFatory.Balance);
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && ba != null && ba._isPCBalance)
            {
                ((IPCPrinterCashDrawerBase)ba).PrintOutDatail(listPrtStr);
                return true;
            }
            int num = 0;
            foreach (PrintString p in listPrtStr)
            {
                // 该型号打印机每 11 行停 0.5 秒
                if (RetailGlobal.PrinterName == "AW TH-58" && ++num > 10)
                {
                    System.Threading.Thread.Sleep(500);
                    num = 0;
                }
                p.PrtSrt = p.PrtSrt + "\n";
                if (p.IsBigSize)
                    RetailGlobal.PosPrinter.PrintOutBig(p.PrtSrt);
                else
                    RetailGlobal.PosPrinter.PrintOut(p.PrtSrt);
                if (RetailGlobal.BufferPrtNum > 0)
                    System.Threading.Thread.Sleep(RetailGlobal.BufferPrtNum);
            }
            return true;
        }

        public bool PrintOut(string strPrt, bool isBigFont)
        {
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                _listWinPrtStr.Add(new t_pos_printer_out { FontName = RetailGlobal.FontName, FontSize = RetailGlobal.FontSize, BigFont = isBigFont, Text = strPrt });
            }
            else if (isBigFont)
            {
                RetailGlobal.PosPrinter.PrintOutBig(strPrt + "\n");
            }
            else
            {
                RetailGlobal.PosPrinter.PrintOut(strPrt + "\n");
            }
            return true;
        }

        /// <summary>
        /// 打印项目储值消费（A）、退货（B）小票
        /// </summary>
        private void TendPrint(string strFlowNo, string cardId, string cardName, List<t_rm_saleflow> listSaleFlow, string AorB)
        {
            bool isSale = AorB.Equals("A");
            string line = "".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-');
            int prtNumLen = RetailGlobal.PrtLen - RetailGlobal.ItemLen;
            List<string> lineList = new List<string>();
            lineList.Add(new PrintString(isSale ? "项目储值[消费]" : "项目储值[退货]", RetailGlobal.PrtLen, TextAlign.Center).PrtSrt);
            lineList.Add("分  店：" + RetailGlobal.BranchNo + (RetailGlobal.PrtVipSavBranch ? string.Format("[{0}]", RetailGlobal.BranchName) : ""));
            lineList.Add(string.Format("收银员：{0}   营业员：{1}", RetailGlobal.CashierNo, RetailGlobal.SaleMan));
            lineList.Add(string.Format("单  号：{0}", strFlowNo));
            lineList.Add(line);
            lineList.Add(Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left) + Gfunc.PrintStrAlign("数量", prtNumLen, TextAlign.Right));
            foreach (t_rm_saleflow sale in listSaleFlow)
            {
                lineList.Add(Gfunc.PrintStrAlign(sale.item_name, RetailGlobal.ItemLen, TextAlign.Left)
                    + Gfunc.PrintStrAlign((isSale ? "" : "-") + sale.sale_qnty.ToString("0.00"), prtNumLen, TextAlign.Right));
            }
            lineList.Add(line);
            lineList.Add(string.Format("会员卡号：{0}", cardId));
            if (RetailGlobal.PrtVipSavName)
            {
                lineList.Add(string.Format("会员名称：{0}", cardName));
            }
            lineList.Add(string.Format("时间：{0}", RetailGlobal.DefDateTime));

            BalanceBase balanceBll = BalanceFatory.GetBll(BalanceFatory.Balance);
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && balanceBll != null && balanceBll._isPCBalance)
            {
                (balanceBll as IPCPrinterCashDrawerBase).BackPrint(lineList);
                return;
            }
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            Gfunc.ListWinPrtStrClear();
            Gfunc.PrintHeader("", true);
            Gfunc.PrintAtOnce(lineList);
            Gfunc.PrintFooter();
            Gfunc.SendToPrint(true);
            RetailGlobal.PosPrinter.ClosePrinter();
        }
        #endregion
    }
}
