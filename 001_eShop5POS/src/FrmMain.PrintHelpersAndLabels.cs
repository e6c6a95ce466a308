/*
 * Partial of the POS main form that builds receipt and label output and a few on-screen values
 * from the current sale held in _listSaleFlow and _listPayFlow. Text width is measured in bytes of
 * Encoding.Default, so one double-byte character takes two print columns. Line lists are assembled
 * as PrintString items and sent to PrintOut, to the PC-balance printer through
 * IPCPrinterCashDrawerBase, or line by line to RetailGlobal.PosPrinter. Images are written as
 * bitmaps under a Coupons folder in the current directory and printed as image lines. Most
 * behaviour is driven by RetailGlobal switches and by values read from the local ini file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.MODEL;
using System.Data;
using EVMETOR.Common;
using System.Drawing;
using eShop5POS.Device;
using System.IO;
using System.Drawing.Printing;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using ZXing;
using System.Threading;
using Newtonsoft.Json;
using System.Text;
using System.Linq;
using eShop5POS.Common;
using t_rm_saleflow = EVMETOR.MODEL.t_rm_saleflow;
using t_rm_payflow = eShop5POS.MODEL.t_rm_payflow;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 属性

        /// <summary>
        /// Joins two parts into one or more lines of at most maxByteCount bytes each. If the joined
        /// text is shorter than the limit and padWhiteSpace is set, spaces go between the parts so
        /// the second part ends at the right edge. For example, "AB" and "12" with a limit of 8
        /// give "AB    12". An empty or null join returns an empty list, and a join of exactly
        /// maxByteCount bytes is returned unchanged.
        /// </summary>
        private IList<string> CombineStringAndSplitWithMaxByteCount(string partFirst, string partSecond, int maxByteCount, bool padWhiteSpace = true)
        {
            List<string> rtnlst = new List<string>();
            string sourceStr = partFirst + partSecond;
            if (string.IsNullOrEmpty(sourceStr))
            {
                return rtnlst;
            }

            int oldByteCount = Encoding.Default.GetByteCount(sourceStr);
            string padStr = string.Empty;

            if (oldByteCount == maxByteCount)
            {
                rtnlst.Add(sourceStr);
                return rtnlst;
            }

            if (oldByteCount < maxByteCount)
            {
                if (padWhiteSpace)
                {
                    padStr = "".PadLeft(maxByteCount - oldByteCount, ' ');
                    sourceStr = partFirst + padStr + partSecond;
                }

                rtnlst.Add(sourceStr);
                return rtnlst;
            }

            // This is the line count rounded up. For example, 14 bytes with a limit of 10 give 2
            // lines.
            int lineCount = oldByteCount % maxByteCount > 0 ? oldByteCount / maxByteCount + 1 : oldByteCount / maxByteCount;
            for (int i = 0; i < lineCount; i++)
            {
                if (string.IsNullOrEmpty(sourceStr))
                {
                    break;
                }
                // Each chunk starts with maxByteCount/2 characters, which stay within the limit
                // even when every character is two bytes. The inner loop then grows the chunk. For
                // example, with a limit of 10 and "ABCDEFGHIJKLMN", the chunk starts as "ABCDE"
                // and grows to "ABCDEFGHIJ". The next pass takes "KLMN".
                int maxLength = maxByteCount / 2 < sourceStr.Length ? maxByteCount / 2 : sourceStr.Length;

                string ss = sourceStr.Substring(0, maxLength);
                sourceStr = sourceStr.Substring(maxLength);

                int newCnt = Encoding.Default.GetByteCount(ss);

                // If the chunk took the whole remainder, it is added and the loop breaks, leaving
                // nothing for the check after the loop. This keeps the last piece from being added
                // twice.
                if (sourceStr.Length < 1)
                {
                    rtnlst.Add(ss);
                    break;
                }
                int firstCpltLen = Encoding.Default.GetByteCount(sourceStr.Substring(0, 1));
                // A character is moved from the remainder into the chunk only while the chunk plus
                // that character's byte count still fits. So a double-byte character is never
                // split and never pushes a line past maxByteCount.
                while (newCnt <= maxByteCount - firstCpltLen)
                {
                    if (sourceStr.Length < 1)
                    {
                        break;
                    }
                    ss += sourceStr.Substring(0, 1);
                    sourceStr = sourceStr.Substring(1, sourceStr.Length - 1);

                    newCnt = Encoding.Default.GetByteCount(ss);
                    if (sourceStr.Length < 1)
                    {
                        break;
                    }
                    firstCpltLen = Encoding.Default.GetByteCount(sourceStr.Substring(0, 1));
                }

                rtnlst.Add(ss);
            }

            // Text still left after lineCount passes is added as one more line. No width check is
            // applied to it.
            if (!string.IsNullOrEmpty(sourceStr))
            {
                rtnlst.Add(sourceStr);
            }

            return rtnlst;
        }

        /// <summary>
        /// Appends every item of coverlst to rtnlst in place and returns the same rtnlst instance,
        /// so the caller's list is changed as well.
        /// </summary>
        private List<string> MergeLst(List<string> rtnlst, IList<string> coverlst)
        {
            foreach (string ss in coverlst)
            {
                rtnlst.Add(ss);
            }
            return rtnlst;
        }

        /// <summary>
        /// 工作状态POS机的状态
        /// </summary>
        public PosOpState PosState
        {
            // Read-only views of form state. Callers get the form's own list instances and flags,
            // not copies.
            get { return _posState; }
        }

        public List<t_rm_saleflow> ListSaleFlow
        {
            get { return _listSaleFlow; }
        }

        public List<t_rm_payflow> ListPayFlow
        {
            get { return _listPayFlow; }
        }

        /// <summary>
        /// NeedSpecial is the only one of these properties that outside code can also set.
        /// </summary>
        public bool NeedSpecial
        {
            get { return _needSpecial; }
            set { _needSpecial = value; }
        }

        public bool VipSaleState
        {
            get { return _vipSaleState; }
        }

        public bool BIsPrintAgaint
        {
            get { return _bIsPrintAgaint; }
        }

        #endregion

        #region 方法区

        /// <summary>
        /// Prints one label for each sold unit of the current sale on the configured label printer.
        /// </summary>
        public void CheckLabelPrinter()
        {
            string labelPrinterModel = Gfunc.GetLocalSysParam("pos", "label_printer_model", "NONE", RetailGlobal.InitFile);
            string labelPrinterName = Gfunc.GetLocalSysParam("pos", "label_printer_name", "", RetailGlobal.InitFile);
            string labelPrinterPort = Gfunc.GetLocalSysParam("pos", "label_printer_port", "NONE", RetailGlobal.InitFile);

            // When no printer name is configured, the model text is used as the name.
            if (string.IsNullOrEmpty(labelPrinterName))
            {
                labelPrinterName = labelPrinterModel;
            }
            // Labels are skipped when no model is set. They are also skipped when no port is set,
            // unless the model is the one port-less model checked here.
            if (labelPrinterModel.Equals("NONE") || ((labelPrinterPort.Equals("NONE")) && labelPrinterModel != "中科英泰ACS-S500"))
            {
                return;
            }

            // A configured value of "0" is replaced by the default (33 high, 60 wide, 20 row
            // height). Any other value is read again and converted to int, so non-numeric text
            // throws FormatException.
            int iLabelPrintHeight = Convert.ToInt32(Gfunc.GetLocalSysParam("pos", "label_print_height", "33", RetailGlobal.InitFile) == "0" ? "33" : SIIniFile.GetLocalSysParam("pos", "label_print_height", "33", RetailGlobal.InitFile));
            int iLabelPrintWidth = Convert.ToInt32(Gfunc.GetLocalSysParam("pos", "label_print_width", "60", RetailGlobal.InitFile) == "0" ? "60" : SIIniFile.GetLocalSysParam("pos", "label_print_width", "60", RetailGlobal.InitFile));
            int iLabelRowHeight = Convert.ToInt32(Gfunc.GetLocalSysParam("pos", "label_print_rowheight", "20", RetailGlobal.InitFile) == "0" ? "20" : SIIniFile.GetLocalSysParam("pos", "label_print_rowheight", "20", RetailGlobal.InitFile));

            StringBuilder sb = new StringBuilder(40);
            sb.Append(labelPrinterModel);
            // The model text is passed through SIPinYinHelper.getpy and upper-cased. An underscore
            // is inserted after its second character, and hyphens become underscores. The result
            // is framed as a class name in LabelPrinter's namespace, and that name is only used to
            // pick a printer type below.
            SIPinYinHelper.getpy(sb, 3);
            string type = sb.ToString().ToUpper();
            type = type.Insert(2, "_");

            string printerClass = typeof(LabelPrinter).Namespace + ("." + type.Replace("-", "_")) + "Printer";

            LabelPrinterSetting setting = new LabelPrinterSetting()
            {
                PrinterName = labelPrinterName,
                CommunicationPort = labelPrinterPort,
                LabelHeight = iLabelPrintHeight,
                LabelWidth = iLabelPrintWidth,
                Model = labelPrinterModel,
                RowHeight = iLabelRowHeight,
                CodeHeight = 0
            };

            // JB_GP_3120TLPrinter is the default. Only a class name containing
            // ZK_YTACS_S500Printer switches to the ZK_YTACS_S500 printer.
            LabelPrinter printer = new JB_GP_3120TLPrinter(setting);
            if (printerClass.Contains("ZK_YTACS_S500Printer"))
            {
                printer = new ZK_YTACS_S500Printer(setting);
            }

            if (printer == null)
            {
                throw new NotSupportedException("不支持的标签打印机型号:" + labelPrinterModel);
            }

            // totalPc is the total label count printed on each label, summed over items that
            // CheckItemLabelPrint returns false for. cpyNo numbers each label from 1 across the
            // whole sale.
            int totalPc = 0;
            int cpyNo = 0;
            foreach (t_rm_saleflow saleflow in _listSaleFlow)
            {
                if (!RetailGlobal.Bll.CheckItemLabelPrint(saleflow.item_no))
                {
                    totalPc += (int)saleflow.sale_qnty;
                }
            }

            foreach (t_rm_saleflow saleflow in _listSaleFlow)
            {
                if (!RetailGlobal.Bll.CheckItemLabelPrint(saleflow.item_no))
                {
                    if (saleflow.sale_qnty > 0)
                    {
                        // One label per unit of sale_qnty. On a return sale each label carries
                        // Amount -1 and the return text instead of the line memo.
                        for (int i = 0; i < saleflow.sale_qnty; i++)
                        {
                            cpyNo++;

                            LabelData data = new LabelData()
                            {
                                PayNo = Gfunc.GetFlowNo(),
                                ItemName = saleflow.item_name,
                                ItemNo = saleflow.item_no,
                                Price = saleflow.sale_price,
                                Amount = CurSaleWay == PosSaleWay.Return ? -1 : 1,
                                TotalPC = totalPc,
                                PCNo = cpyNo,
                                CompanyName = RetailGlobal.BranchName,
                                BillDate = DateTime.Now,
                                ZFDetail = CurSaleWay == PosSaleWay.Return ? "退单" : saleflow.memo,
                                SuitFlag = saleflow.suit_flag ?? "",
                                BranchTel = RetailGlobal.BranchTel,
                                LabelCardNo = FoodCardNo
                            };
                            printer.PrintLabel(data);
                            // IsBreak on the printer stops the inner per-unit loop, and the check
                            // below stops the outer item loop too. No further labels are printed
                            // for the sale.
                            if (printer.IsBreak)
                            {
                                break;
                            }
                        }
                    }
                    if (printer.IsBreak)
                    {
                        break;
                    }
                }
            }
        }

        //添加时清空牌号信息
        public void ClearFoodSaleInfo()
        {
            //餐牌号
            FoodCardNo = "";
            //就餐方式
            FoodStyle = "";
            //备注
            FoodMark = "";
        }

        /// <summary>
        /// 门店说明打印，每行标签大小约为(32*9)
        /// </summary>
        /// <param name="memo"></param>
        private void printWStoreMemo(List<PrintString> listPrtStr, string memo)
        {
            // Splits memo into lines of at most RetailGlobal.PrtLen bytes and appends them to
            // listPrtStr. For example, with PrtLen 32 and a 40-byte memo whose 32nd byte starts a
            // double-byte character, the first line takes 31 bytes and the second takes 9.
            int byteCounts = System.Text.Encoding.Default.GetByteCount(memo); //确定字符串占用字节数

            byte[] mybyte = System.Text.Encoding.Default.GetBytes(memo);

            int curLen = RetailGlobal.PrtLen;

            int startLen = 0;
            string prtStr = "";
            while (byteCounts > curLen)
            {
                prtStr = System.Text.Encoding.Default.GetString(mybyte, startLen, curLen);
                // Decoding a byte range that ends in the middle of a double-byte character yields
                // a trailing "?". So the slice is shortened one byte at a time until it ends on a
                // whole character, and the bytes dropped start the next line. A genuine "?" at the
                // end of a slice stays on its line.
                while (prtStr.EndsWith("?") && mybyte[startLen + curLen - 1] != (byte)'?')
                {
                    curLen--;
                    prtStr = System.Text.Encoding.Default.GetString(mybyte, startLen, curLen);
                }
                byteCounts = byteCounts - curLen;
                startLen = startLen + curLen;
                listPrtStr.Add(new PrintString(prtStr, RetailGlobal.PrtLen, TextAlign.Left));
                // Each new line starts again from the full width. Only the current slice is
                // shortened.
                curLen = RetailGlobal.PrtLen;
            }
            // The remaining bytes, possibly zero, always become a final line. An empty memo
            // therefore still adds one empty line.
            prtStr = System.Text.Encoding.Default.GetString(mybyte, startLen, byteCounts);
            listPrtStr.Add(new PrintString(prtStr, RetailGlobal.PrtLen, TextAlign.Left));
        }

        /// <summary>
        /// Prints the configured logo image at the top of the receipt. This happens only for a
        /// PC-balance printer, when the logo switch is on and the file exists.
        /// </summary>
        private void PrintTopImageEventHandler()
        {
            BalanceBase bll;

            bll = BalanceFatory.GetBll(BalanceFatory.Balance);

            if (bll != null && bll._isPCBalance)
            {
                if (RetailGlobal.XPPrintLogo && File.Exists(RetailGlobal.XPPrintLogoAddr))
                {
                    ((IPCPrinterCashDrawerBase)bll).PrintLineToImage(RetailGlobal.XPPrintLogoAddr, true);
                }
            }
        }

        /// <summary>
        /// Finds the sale number in the already-built header lines and prints it as a barcode or QR
        /// image. It looks for the first line containing the serial-number label, the order-number
        /// label, or "NO". This runs only for a PC-balance printer when PrintSheetNoCode is
        /// non-zero.
        /// </summary>
        private static void FlowNoImage(List<PrintString> listPrtStr)
        {
            BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
            string flowno = "";
            if (bll != null && bll._isPCBalance)
            {
                if (RetailGlobal.PrintSheetNoCode != 0 && string.IsNullOrEmpty(flowno))
                {
                    foreach (PrintString prtstr in listPrtStr)
                    {
                        if (prtstr.PrtSrt.IndexOf("流水号") >= 0)
                        {
                            // This takes the text after the first colon (':' or '：'). A matching
                            // line with no colon throws IndexOutOfRange.
                            flowno = prtstr.PrtSrt.Trim().Split(':', '：')[1];
                            break;
                        }
                        else if (prtstr.PrtSrt.IndexOf("单号") >= 0)
                        {
                            flowno = prtstr.PrtSrt.Trim().Split(':', '：')[1];
                            break;
                        }
                        else if (prtstr.PrtSrt.IndexOf("NO") >= 0 && prtstr.PrtSrt.Trim().Length >= 22)
                        {
                            // For the NO form, the number is a fixed 19 characters starting at
                            // offset 3, so a shorter line is passed over.
                            flowno = prtstr.PrtSrt.Trim().Substring(3, 19);
                            break;
                        }
                    }
                }
                if (!String.IsNullOrEmpty(flowno))
                {
                    // The image file is named after the number, so printing the same number again
                    // writes to the same file. PrintSheetNoCode 1 makes a CODE_128 barcode and 2
                    // makes a QR code.
                    string picDir = Environment.CurrentDirectory + "\\Coupons\\";
                    if (!Directory.Exists(picDir))
                    {
                        Directory.CreateDirectory(picDir);
                    }
                    picDir = picDir + flowno + ".bmp";
                    if (RetailGlobal.PrintSheetNoCode == 1)
                    {
                        BarCode.CreateBarCode(flowno, picDir, 170, 150, ZXing.BarcodeFormat.CODE_128);
                    }
                    else if (RetailGlobal.PrintSheetNoCode == 2)
                    {
                        QrCode.CreateQrCode(flowno, picDir, 150, 150);
                    }
                    ((IPCPrinterCashDrawerBase)bll).PrintLineToImage(picDir, false);
                }
            }
        }

        private void PrintBottomImageEventHandler()
        {
            BalanceBase bll;

            bll = BalanceFatory.GetBll(BalanceFatory.Balance);

            if (bll != null && bll._isPCBalance)
            {
                if (RetailGlobal.XPPrintBottom && File.Exists(RetailGlobal.XPPrintBottomAddr))
                {
                    ((IPCPrinterCashDrawerBase)bll).PrintLineToImage(RetailGlobal.XPPrintBottomAddr, true);
                }
            }
        }

        /// <summary>
        /// Prints one slip section for each coupon earned in this sale, taken from
        /// RetailGlobal.PosPrinter.Coupon. It returns at once for a Windows printer or when there
        /// are no coupon rows.
        /// </summary>
        private void PrintGiftCertEventHandler()
        {
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                return;
            }
            BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
            DataTable dtCoupon = RetailGlobal.PosPrinter.Coupon;
            if (dtCoupon == null || dtCoupon.Rows.Count == 0)
            {
                return;
            }
            string picDir = Environment.CurrentDirectory + "\\Coupons\\";
            if (!Directory.Exists(picDir))
            {
                Directory.CreateDirectory(picDir);
            }
            // The blank line, title and intro line are only in the list for the first coupon,
            // because the list is cleared after each coupon is sent.
            List<PrintString> listPrtData = new List<PrintString>();
            listPrtData.Add(new PrintString(" ", RetailGlobal.PrtLen, TextAlign.Left));
            listPrtData.Add(new PrintString("购物券", RetailGlobal.PrtLen, TextAlign.Center, RetailGlobal.PrtBigFont));
            listPrtData.Add(new PrintString("您本单消费获得以下购物券：", RetailGlobal.PrtLen, TextAlign.Left));

            //打印券号条形码
            string strBmpPath = "";
            string memo, gift_money, giftcert_no, pricetype, giftcert_day, week, consume_amt;
            foreach (DataRow row in dtCoupon.Rows)
            {
                memo = row["memo"].ToString().Trim();
                gift_money = row["gift_money"].ToString().Trim();
                giftcert_no = row["giftcert_no"].ToString().Trim();
                // A cert_type of "2" marks the face value as a discount rate ("折"). Every other
                // type is shown as a money amount ("元").
                pricetype = row["cert_type"].ToString().Trim() == "2" ? "折" : "元";

                listPrtData.Add(new PrintString("券号【" + giftcert_no + "】", RetailGlobal.PrtLen, TextAlign.Left));
                listPrtData.Add(new PrintString("说明【" + memo + "】", RetailGlobal.PrtLen, TextAlign.Left));
                listPrtData.Add(new PrintString("面额【" + gift_money + pricetype + "】", RetailGlobal.PrtLen, TextAlign.Left));

                if (RetailGlobal.PrtGiftVaildDate)
                {
                    giftcert_day = row["giftcert_day"].ToString().Trim();
                    listPrtData.Add(new PrintString("有效期【" + giftcert_day + "】", RetailGlobal.PrtLen, TextAlign.Left));
                }

                if (RetailGlobal.PrtGiftWeek)
                {
                    week = row["week"].ToString().Trim();
                    // The week text is expected to end with a separator. For example, "1,3,5,"
                    // prints as the weekday prefix plus "1,3,5". Text with no comma after its
                    // first character prints as invalid ("无效").
                    if (!string.IsNullOrEmpty(week)
                        && week.IndexOf(",") > 0)
                    {
                        week = "星期" + week.Substring(0, week.Length - 1);
                    }
                    else
                    {
                        week = "无效";
                    }
                    listPrtData.Add(new PrintString("使用日【" + week + "】", RetailGlobal.PrtLen, TextAlign.Left));
                }

                if (RetailGlobal.PrtGiftUseAmt)
                {
                    consume_amt = row["consume_amt"].ToString().Trim();
                    // An empty or zero minimum spend prints as unlimited. Any other value is
                    // parsed as decimal (non-numeric text throws) and printed rounded to 2 places
                    // with the currency unit. For example, "50.456" becomes "50.46元".
                    if (string.IsNullOrEmpty(consume_amt))
                    {
                        consume_amt = "不限制";
                    }
                    else
                    {
                        if (decimal.Parse(consume_amt) == 0)
                        {
                            consume_amt = "不限制";
                        }
                        else
                        {
                            consume_amt = Math.Round(decimal.Parse(consume_amt), 2).ToString() + "元";
                        }
                    }

                    listPrtData.Add(new PrintString("最低使用消费额【" + consume_amt + "】", RetailGlobal.PrtLen, TextAlign.Left));
                }


                if (RetailGlobal.ChkPrtGiftmemo)
                {
                    // The extra coupon memo is split into PrtLen-byte lines in the same way as
                    // printWStoreMemo. Here the slice is shortened while the decoded text ends
                    // with "?", without checking the last byte.
                    int byteCounts = System.Text.Encoding.Default.GetByteCount(RetailGlobal.TxtPrtGiftmemo); //确定字符串占用字节数
                    byte[] mybyte = System.Text.Encoding.Default.GetBytes(RetailGlobal.TxtPrtGiftmemo);
                    int curLen = RetailGlobal.PrtLen;
                    int startLen = 0;
                    string prtStr = "";
                    while (byteCounts > curLen)
                    {
                        prtStr = System.Text.Encoding.Default.GetString(mybyte, startLen, curLen);
                        while (prtStr.EndsWith("?"))
                        {
                            curLen--;
                            prtStr = System.Text.Encoding.Default.GetString(mybyte, startLen, curLen);
                        }
                        byteCounts = byteCounts - curLen;
                        startLen = startLen + curLen;
                        listPrtData.Add(new PrintString(prtStr, RetailGlobal.PrtLen, TextAlign.Left));
                        curLen = RetailGlobal.PrtLen;
                    }
                    prtStr = System.Text.Encoding.Default.GetString(mybyte, startLen, byteCounts);
                    listPrtData.Add(new PrintString(prtStr, RetailGlobal.PrtLen, TextAlign.Left));
                }

                // With a printer name set and a PC-balance printer, the whole list goes out in one
                // PrintOutDatail call. Otherwise each line gets a newline appended and is sent
                // alone. Large-font lines go through PrintOutBig. When BufferPrtNum is positive,
                // the code waits that many milliseconds between lines.
                if (!String.IsNullOrEmpty(RetailGlobal.PrinterName)
                    && bll != null && bll._isPCBalance)
                {
                    ((IPCPrinterCashDrawerBase)bll).PrintOutDatail(listPrtData);
                }
                else
                {
                    foreach (PrintString ps in listPrtData)
                    {
                        ps.PrtSrt += "\n";
                        if (ps.IsBigSize)
                        {
                            RetailGlobal.PosPrinter.PrintOutBig(ps.PrtSrt);
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.PrintOut(ps.PrtSrt);
                        }
                        if (RetailGlobal.BufferPrtNum > 0)
                        {
                            System.Threading.Thread.Sleep(RetailGlobal.BufferPrtNum);
                        }
                    }
                }
                listPrtData.Clear();

                // This replaces the shared Coupon table. The loop keeps going because it still
                // iterates the dtCoupon reference captured above.
                RetailGlobal.PosPrinter.Coupon = new DataTable();

                // For this one printer, the coupon number is also printed as an image.
                // PrtGiftCertType "1" gives a CODE_128 barcode and "2" gives a QR code. Any other
                // type skips the image for this coupon.
                if (!String.IsNullOrEmpty(RetailGlobal.PrinterName)
                    && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
                {
                    strBmpPath = picDir + giftcert_no + ".bmp";
                    if (RetailGlobal.PrtGiftCertType == "1")
                    {
                        BarCode.CreateBarCode(giftcert_no, strBmpPath, 170, 150, ZXing.BarcodeFormat.CODE_128);
                    }
                    else if (RetailGlobal.PrtGiftCertType == "2")
                    {
                        QrCode.CreateQrCode(giftcert_no, strBmpPath, 150, 150);
                    }
                    else
                    {
                        continue;
                    }

                    ((IPCPrinterCashDrawerBase)bll).PrintLineToImage(strBmpPath, false);
                }
            }
        }

        /// <summary>
        /// Marked Obsolete so that any call site gets a compiler warning. It prints the file at the
        /// fixed path through UnionPay.UnionFilePrint.
        /// </summary>
        [System.Obsolete("只在测试时使用！")]
        private void FuncTestPrint()
        {
            string qrfilepath = "C:\\gmc\\QrPay.txt";
            UnionPay up = new UnionPay();
            up.UnionFilePrint(qrfilepath, false);
        }

        /// <summary>
        /// Shows the sale's total discount. Each line adds (source_price - sale_price +
        /// maf_add_price + add_price) * sale_qnty. For example, a source price of 10, a sale price
        /// of 8, no add-ons and 3 units give 6.
        /// </summary>
        public void SetDiscountValue()
        {
            decimal discAmt = 0;

            foreach (EVMETOR.MODEL.t_rm_saleflow saleflow in _listSaleFlow)
            {
                discAmt += (saleflow.source_price - saleflow.sale_price + saleflow.maf_add_price + saleflow.add_price) * saleflow.sale_qnty;
            }

            // lbDiscountText always shows two decimals, for example "6.00". lblDiscountNt uses
            // "0.##", for example "6" or "6.5", except that zero shows as "0.00".
            lbDiscountText.Text = Math.Round(discAmt, 2, MidpointRounding.AwayFromZero).ToString("0.00");
            lblDiscountNt.Text = discAmt == 0 ? Math.Round(discAmt, 2, MidpointRounding.AwayFromZero).ToString("0.00") : discAmt.ToString("0.##");
        }

        /// <summary>
        /// Fills a rounded shape with a vertical gradient from begin_color to end_color. With cusp,
        /// a small triangle is drawn near the right edge, starting 12 pixels in, and the rounded
        /// body is narrowed by 10 instead of 2 to leave room for it.
        /// </summary>
        public void Draw(System.Drawing.Rectangle rectangle, System.Drawing.Graphics g, int _radius, bool cusp, System.Drawing.Color begin_color, System.Drawing.Color end_color)
        {
            int cuspWidth = 2;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rectangle, begin_color, end_color, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            if (cusp)
            {
                cuspWidth = 10;
                PointF start = new PointF(rectangle.Width - 12, rectangle.Y + 10);
                PointF c1 = new PointF(rectangle.Width - 12, rectangle.Y + 30);
                PointF c2 = new PointF(rectangle.Width, rectangle.Y + 20);
                PointF[] pointFs = { start, c1, c2 };
                g.FillPolygon(brush, pointFs);
            }
            g.FillPath(brush, DrawRoundRect(rectangle.X, rectangle.Y, rectangle.Width - cuspWidth, rectangle.Height - 1, _radius));
        }

        /// <summary>
        /// Builds a closed path from four quarter arcs of size radius. The left and top arcs sit at
        /// x and y, while the right and bottom arcs sit at width-radius and height-radius. So width
        /// and height act as the right and bottom edge coordinates.
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath DrawRoundRect(int x, int y, int width, int height, int radius)
        {
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.AddArc(x, y, radius, radius, 180, 90);
            gp.AddArc(width - radius, y, radius, radius, 270, 90);
            gp.AddArc(width - radius, height - radius, radius, radius, 0, 90);
            gp.AddArc(x, height - radius, radius, radius, 90, 90);
            gp.CloseAllFigures();
            return gp;
        }

        #endregion

        #region 打印方法区

        /// <summary>
        /// Same as the three-argument overload with rdmno set to true.
        /// </summary>
        public bool PrintHeaderNew(List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow)
        {
            return PrintHeaderNew(listSaleFlow, listPayFlow, true);
        }

        /// <summary>
        /// Builds and prints the receipt header block, always returning true. Values come from the
        /// first pay and sale rows when both lists are non-empty. Otherwise the current global
        /// branch, till, salesman, cashier, a new flow number and the default date are used.
        /// </summary>
        public bool PrintHeaderNew(List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow, bool rdmno)
        {
            string saleMan;
            string posNo;
            string shopNo;
            string cashierNo;

            string flowNo = string.Empty;

            string randNo = string.Empty;
            DateTime tranDate;

            bool dataOk = true;
            if (listPayFlow == null)
            {
                dataOk = false;
            }
            else if (listPayFlow.Count < 1)
            {
                dataOk = false;
            }

            if (listSaleFlow == null)
            {
                dataOk = false;
            }
            else if (listSaleFlow.Count < 1)
            {
                dataOk = false;
            }

            if (dataOk)
            {
                t_rm_payflow payFlow = listPayFlow[0];
                t_rm_saleflow saleFlow = listSaleFlow[0];

                // The shop number is the first 4 characters of the pay row's branch_no, as
                // produced by SIString.SubChar.
                shopNo = SIString.SubChar(payFlow.branch_no, 4);
                string shopName = RetailGlobal.Bll.GetBranchName(shopNo);

                posNo = SIString.TryStr(saleFlow.branch_no).Trim();
                string posName = RetailGlobal.Bll.GetBranchName(posNo);

                saleMan = SIString.TryStr(payFlow.sale_man).Trim();
                string salerName = RetailGlobal.Bll.GetSalerName(saleMan);

                cashierNo = payFlow.oper_id;
                string cashierName = RetailGlobal.Bll.GetCashierName(cashierNo);

                tranDate = payFlow.oper_date;

                flowNo = payFlow.flow_no;

                randNo = payFlow.rdm_no;
            }
            else
            {
                shopNo = RetailGlobal.BranchNo;
                string shopName = RetailGlobal.Bll.GetBranchName(shopNo);

                posNo = RetailGlobal.StoreNo;
                string posName = RetailGlobal.Bll.GetBranchName(posNo);

                saleMan = RetailGlobal.SaleMan;
                string salerName = RetailGlobal.Bll.GetSalerName(saleMan);

                cashierNo = RetailGlobal.CashierNo;
                string cashierName = RetailGlobal.Bll.GetCashierName(cashierNo);

                flowNo = Gfunc.GetFlowNo();
                randNo = Gfunc.GetRandNo();
                tranDate = RetailGlobal.DefDateTime;
            }

            List<PrintString> listPrtData;

            // The title is left out when it is printed in advance with immediate printing, or when
            // _bIsPrintTitle shows it was already printed. Otherwise PrintTitle(false) supplies
            // the starting lines.
            if (RetailGlobal.IsAdvancePrintTitle && RetailGlobal.IsPrintAtOnce)
            {
                listPrtData = new List<PrintString>();
            }
            else
            {
                if (!_bIsPrintTitle)
                {
                    listPrtData = PrintTitle(false);
                }
                else
                {
                    listPrtData = new List<PrintString>();
                }
            }

            #region 牌号+单号
            if (RetailGlobal.PrintFoodCardNo)
            {
                if (!String.IsNullOrEmpty(FoodCardNo))
                {
                    listPrtData.Add(new PrintString("牌号:" + FoodCardNo, RetailGlobal.PrtLen, TextAlign.Left, true));
                }
            }
            if (RetailGlobal.PrintLastSheetNo)
            {
                // Only the last 5 characters of the flow number are printed here. For example,
                // "ABC123456789" prints as "56789". A flow number shorter than 5 characters adds
                // no line.
                if (flowNo.Length >= 5)
                {
                    listPrtData.Add(new PrintString("单号:" + flowNo.Substring(flowNo.Length - 5), RetailGlobal.PrtLen, TextAlign.Left, true));
                }
            }
            #endregion

            string s1 = string.Empty;
            string s2 = string.Empty;
            string s3 = string.Empty;
            string s4 = string.Empty;
            string s5 = string.Empty;
            string s6 = string.Empty;
            //打印会员卡 +收银员
            s1 = "单号:";
            s1 += flowNo;
            PrintHeaderDetail(listPrtData, s1, s2);

            s3 = "姓名:";
            string curCardNo = "";
            string curVipName = "";
            string curVipMobile = "";

            // The VIP card is the first non-empty card_id among the sale lines. Name and mobile
            // come from the first row the server returns, and stay empty when the card is not
            // found.
            foreach (t_rm_saleflow sf in listSaleFlow ?? new List<t_rm_saleflow>())
            {
                if (!string.IsNullOrEmpty(sf.card_id))
                {
                    curCardNo = sf.card_id;
                    break;
                }
            }

            if (!String.IsNullOrEmpty(curCardNo))
            {
                DataTable vipInfo = RetailGlobal.ServerBll.GetListVipCard(curCardNo, 0, "", false, false);
                if (vipInfo != null && vipInfo.Rows.Count > 0)
                {
                    curVipName = vipInfo.Rows[0]["vip_name"].ToString();
                    curVipMobile = vipInfo.Rows[0]["mobile"].ToString();
                }
            }

            s3 = s3 + curVipName + " ";

            s4 = "";
            if (RetailGlobal.PrintTime)
            {
                s4 = "购买日期:";
                if (RetailGlobal.PrintTimeSecond)
                {
                    s4 = s4 + tranDate.ToString("yyyy.MM.dd HH:mm:ss") + " ";
                }
                else
                {
                    s4 = s4 + tranDate.ToString("yyyy.MM.dd HH:mm") + " ";
                }
            }

            PrintHeaderDetail(listPrtData, s3, s4);
            s5 = "电话:" + curVipMobile;
            PrintHeaderDetail(listPrtData, s5, s6);

            string itemName = string.Empty;
            listPrtData.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));
            // PrtItemName picks the item column heading: "3", "2/4/6", "5", "7", "8", or a default
            // heading for any other value.
            switch (RetailGlobal.PrtItemName)
            {
                case "3":
                    itemName = Language.GetString("#0281");
                    break;
                case "2":
                case "4":
                case "6":
                    itemName = Language.GetString("#0282");
                    break;
                case "5":
                    itemName = Language.GetString("#0283");
                    break;
                case "7":
                    itemName = "英文名称";
                    break;
                case "8":
                    itemName = "品名/备注";
                    break;
                default:
                    itemName = Language.GetString("#0284");
                    break;
            }

            if (RetailGlobal.Pos_print_eg)
            {
                itemName = Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(itemName), RetailGlobal.ItemLen, TextAlign.Left);
            }
            else
            {
                itemName = Gfunc.PrintStrAlign(itemName, RetailGlobal.ItemLen, TextAlign.Left);
            }

            // When the four column widths add up to more than PrtLen, the item heading goes on its
            // own line. The price, quantity and amount headings then form the next line.
            if (RetailGlobal.PrtLen < RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen + RetailGlobal.ItemLen)
            {
                listPrtData.Add(new PrintString(itemName));
                itemName = "";
            }

            if (RetailGlobal.Pos_print_eg)
            {
                itemName += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0285")), RetailGlobal.PrcLen, TextAlign.Right);
                itemName += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0286")), RetailGlobal.QtyLen, TextAlign.Right);
                itemName += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0287")), RetailGlobal.CntLen, TextAlign.Right);
            }
            else
            {
                itemName += Gfunc.PrintStrAlign(Language.GetString("#0285"), RetailGlobal.PrcLen, TextAlign.Right);
                itemName += Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Right);
                itemName += Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);
            }


            listPrtData.Add(new PrintString(itemName));

            // In English mode every header line built so far, the title lines included, is passed
            // through ChsToEn.GetPrintTag.
            if (RetailGlobal.Pos_print_eg)
            {
                for (int i = 0; i < listPrtData.Count; i++)
                {
                    listPrtData[i].PrtSrt = ChsToEn.GetPrintTag(listPrtData[i].PrtSrt);
                }
            }

            if (!String.IsNullOrEmpty(RetailGlobal.PrinterName)
                && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
            {
                // For this printer the logo and the flow-number code image are printed before the
                // text lines. FlowNoImage reads the number from the header lines just built.
                PrintTopImageEventHandler(); //功能函数 添加图片
                FlowNoImage(listPrtData);//打印流水号二维码或条形码
            }

            PrintOut(listPrtData);

            return true;
        }

        /// <summary>
        /// Builds the receipt footer and always returns true. It chooses its data from the sale or
        /// from globals in the same way as PrintHeaderNew. A salesman number of "9999" is printed
        /// as "9999" rather than as a looked-up name.
        /// </summary>
        public bool PrintFootNew(List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow)
        {
            string tranTime = string.Empty;
            string tranFlag = string.Empty;

            string saleMan;
            string posNo;
            string shopNo;
            string cashierNo;
            string shopName;
            string salerName;

            string flowNo = string.Empty;
            string randNo = string.Empty;
            DateTime tranDate;

            string shopAddress = string.Empty;
            string shopTel = string.Empty;
            bool dataOk = true;
            if (listPayFlow == null)
            {
                dataOk = false;
            }
            else if (listPayFlow.Count < 1)
            {
                dataOk = false;
            }

            if (listSaleFlow == null)
            {
                dataOk = false;
            }
            else if (listSaleFlow.Count < 1)
            {
                dataOk = false;
            }

            if (dataOk)
            {
                t_rm_payflow payFlow = listPayFlow[0];
                t_rm_saleflow saleFlow = listSaleFlow[0];

                shopNo = SIString.SubChar(payFlow.branch_no, 4);
                shopName = RetailGlobal.Bll.GetBranchName(shopNo);

                posNo = SIString.TryStr(saleFlow.branch_no).Trim();
                string posName = RetailGlobal.Bll.GetBranchName(posNo);

                saleMan = SIString.TryStr(payFlow.sale_man).Trim();
                salerName = RetailGlobal.Bll.GetSalerName(saleMan);


                if (saleMan == "9999")
                {
                    salerName = "9999";
                }

                cashierNo = payFlow.oper_id;
                string cashierName = RetailGlobal.Bll.GetCashierName(cashierNo);

                tranDate = payFlow.oper_date;

                flowNo = payFlow.flow_no;

                randNo = payFlow.rdm_no;
            }
            else
            {
                shopNo = RetailGlobal.BranchNo;
                shopName = RetailGlobal.Bll.GetBranchName(shopNo);

                posNo = RetailGlobal.StoreNo;
                string posName = RetailGlobal.Bll.GetBranchName(posNo);

                saleMan = RetailGlobal.SaleMan;
                salerName = RetailGlobal.Bll.GetSalerName(saleMan);
                if (saleMan == "9999")
                {
                    salerName = "9999";
                }

                cashierNo = RetailGlobal.CashierNo;
                string cashierName = RetailGlobal.Bll.GetCashierName(cashierNo);

                flowNo = Gfunc.GetFlowNo();
                randNo = Gfunc.GetRandNo();
                tranDate = RetailGlobal.DefDateTime;
            }

            // The branch address and phone come from the first row returned for the shop number.
            // They stay empty when no row is returned.
            DataTable dtBranch = RetailGlobal.Bll.GetBranchInfoByBike(shopNo);
            if (dtBranch.Rows.Count > 0)
            {
                shopAddress = dtBranch.Rows[0]["address"] == null ? "" : dtBranch.Rows[0]["address"].ToString();
                shopTel = dtBranch.Rows[0]["branch_tel"] == null ? "" : dtBranch.Rows[0]["branch_tel"].ToString();
            }


            List<PrintString> listPrtData = new List<PrintString>();


            string s1 = string.Empty;
            string s2 = string.Empty;
            string s3 = string.Empty;
            string s4 = string.Empty;
            string s5 = string.Empty;
            string s6 = string.Empty;
            // Shop name, salesman, address and phone are printed only when system parameter
            // pos_open_sprint is "1". Otherwise PrintOut receives an empty list.
            if (RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1")
            {
                s1 = "";
                s1 += shopName;
                s2 = "导购员:";
                s2 += salerName;
                PrintHeaderDetail(listPrtData, s1, s2);

                s3 = "地址:";
                s3 = s3 + shopAddress + " ";
                s4 = "电话:";
                s4 = s4 + shopTel + " ";
                PrintHeaderDetail(listPrtData, s3, s4);
            }

            PrintOut(listPrtData);

            return true;
        }

        /// <summary>
        /// 取小票格式化标识,2:居中,3:右对齐,其它左对齐
        /// </summary>
        /// <param name="footer"></param>
        /// <returns></returns>
        private TextAlign SetTicketTagAlign(string footer)
        {
            // Reads the alignment code after the first '/'. For example, "Thanks/2" gives Center
            // and "Thanks/3" gives Right. The index is found on the trimmed text but applied to
            // the untrimmed text. With no '/', the whole text is the tag, so a footer of just "2"
            // is centered. Any exception, such as a null footer, falls back to Left.
            TextAlign retValue = TextAlign.Left;
            try
            {
                string tag = footer.Substring(footer.Trim().IndexOf('/') + 1);
                if (tag == "2")
                    retValue = TextAlign.Center;
                else if (tag == "3")
                    retValue = TextAlign.Right;
                else
                    retValue = TextAlign.Left;
            }
            catch (Exception)
            {
                retValue = TextAlign.Left;
            }
            return retValue;
        }

        #endregion

        /// <summary>
        /// Calls the four-argument PrintHeaderForZkl with no sale or pay lists, the flag set to
        /// true, and the given brand.
        /// </summary>
        public bool PrintHeaderForZkl(string item_brand = "")
        {
            return PrintHeaderForZkl(null, null, true, item_brand);
        }

        /// <summary>
        /// Same as PrintHeaderForZkl(string) but passes false for the flag.
        /// </summary>
        public bool PrintHeaderOForZkl(string item_brand = "")
        {
            return PrintHeaderForZkl(null, null, false, item_brand);
        }
    }
}
