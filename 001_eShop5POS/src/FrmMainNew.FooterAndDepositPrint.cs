/*
 * Prints three kinds of receipt text for the POS main form: a PLUS-member savings block, the
 * receipt footer, and a deposit voucher. Each method collects lines in a List<PrintString> and
 * hands them to PrintOut; PrintFooter then finishes the ticket by feeding paper, cutting or
 * flushing a buffer, depending on the printer type. PrintJc opens the printer once and loops over
 * the requested copies. Each copy gets a header built through PrintHeaderDetail, item rows from
 * PrintAtOnceSaleRow, totals, member details and a full PrintFooter(true) call, and the printer is
 * closed after the loop. State shared across the methods includes the _listWinPrtStr buffer, the
 * _bIsPrintHeader, _bIsPrintTitle and _bIsPrintAgaint flags, and the settings in RetailGlobal.
 */
using System;
using System.Data;
using System.Collections.Generic;
using EVMETOR.ESHOP5.Kezhi;
using System.Windows.Forms;
using System.Text;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : Form,EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        /// <summary>
        /// Returns true on every path, so callers cannot tell whether anything was printed;
        /// isRePrint is only passed on to CalculatePlusDiscount.
        /// </summary>
        public bool PrintPlusInfo(List<t_rm_payflow> listPayFlow, List<t_rm_saleflow> listSaleFlow, bool isRePrint = false)
        {
            // Nothing is printed when the PLUS price setting is off or the current sale way is
            // anything other than a normal sale, such as a return.
            if (!RetailGlobal.PrintPlusPrice || _curSaleWay != PosSaleWay.Sale)
            {
                return true;
            }
            List<PrintString> listStr = new List<PrintString>();

            //====布局数据====
            //节省{0}元，尊贵的PLUS会员更好、更省、更贴心，购买PLUS会员更好、更省、更贴心
            PromotionsService.VipPlus vipPlus = new PromotionsService.VipPlus();
            // The PLUS block is printed only for a positive discount; zero or negative amounts
            // print nothing.
            decimal plusAmt = vipPlus.CalculatePlusDiscount(listSaleFlow, isRePrint);
            if (plusAmt > 0)
            {
                // The full-width dashed rule clamps a negative PrtLen to 0 because String.PadLeft
                // throws ArgumentOutOfRangeException on a negative width.
                listStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                // If any sale row carries spec_flag "VPS", the wording treats the customer as
                // already having PLUS and states the amount saved; otherwise it states what would
                // have been saved by buying PLUS.
                if (listSaleFlow.Exists(s => s.spec_flag == "VPS"))
                {
                    listStr.Add(new PrintString("尊贵的PLUS会员", RetailGlobal.PrtLen, TextAlign.Center));
                    // The amount is formatted with the PosSaleAmtPoint format string, so decimal
                    // places follow that setting.
                    listStr.Add(new PrintString("本单已为您节省" + plusAmt.ToString(RetailGlobal.PosSaleAmtPoint) + "元", RetailGlobal.PrtLen, TextAlign.Center));
                }
                else
                {
                    listStr.Add(new PrintString("购买PLUS会员", RetailGlobal.PrtLen, TextAlign.Center));
                    listStr.Add(new PrintString("本单将会为您节省" + plusAmt.ToString(RetailGlobal.PosSaleAmtPoint) + "元", RetailGlobal.PrtLen, TextAlign.Center));
                }
                listStr.Add(new PrintString("更好、更省、更贴心", RetailGlobal.PrtLen, TextAlign.Center));
                listStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));

                // This block goes straight to the printer on its own, so the English conversion
                // done later in PrintFooter does not reach it.
                PrintOut(listStr);
            }
            return true;
        }

        /// <summary>
        /// Pairs two strings on one printed line and returns whatever is left over for the caller
        /// to pair with its next string; widths are byte counts in Encoding.Default, so a
        /// multi-byte character takes more than one column.
        /// </summary>
        public string GetStringFormat(string curString, string addStr, List<PrintString> listStr)
        {
            // An empty addStr adds no line and hands curString back unchanged.
            if (string.IsNullOrEmpty(addStr))
            {
                return curString;
            }
            // With nothing pending, addStr becomes the pending string and no line is added yet.
            if (string.IsNullOrEmpty(curString))
            {
                return addStr;
            }
            // If the pair plus one space is wider than PrtLen, curString is printed alone and
            // addStr is carried forward.
            if (RetailGlobal.PrtLen < Encoding.Default.GetByteCount(curString + " " + addStr))
            {
                listStr.Add(new PrintString(curString));
                return addStr;
            }
            else
            {
                // Example: PrtLen 32, "A:1" and "B:2" give 7 bytes with the space, so the padding
                // is 25 spaces and the line is 3+25+3 = 31 bytes; an empty string is returned
                // since both parts were used.
                listStr.Add(new PrintString(curString + " ".PadLeft(RetailGlobal.PrtLen - Encoding.Default.GetByteCount(curString + " " + addStr)) + addStr));
                return string.Empty;
            }
        }

        /// <summary>
        /// isPrtFootInfo controls only the configured footer text; the signature block, banners,
        /// paper feed or cut and the status message run in every call, and the method always
        /// returns true.
        /// </summary>
        public bool PrintFooter(bool isPrtFootInfo)
        {
            // Used only on the non-Windows printer path, where the signature block is joined with
            // "\n" into a single entry.
            string printStr = string.Empty;
            // Reused for the centring offset of both banners below.
            int selPos = 0;
            List<PrintString> listStr = new List<PrintString>();

            if (isPrtFootInfo)
            {
                // Blank spacer line that separates the footer from the body.
                listStr.Add(new PrintString("", RetailGlobal.PrtLen, TextAlign.Left));

                // Each of the six footer settings is handled the same way: it is resolved with
                // GetRealString and skipped if that result is empty. Its alignment comes from
                // SetTicketTagAlign applied to the raw setting, not to the resolved text.
                string footer = Gfunc.GetRealString(RetailGlobal.Footer);
                if (!string.IsNullOrEmpty(footer))
                {
                    CommonMethod.PrintIn(listStr, RetailGlobal.PrtLen, footer, SetTicketTagAlign(RetailGlobal.Footer));
                }

                string footer2 = Gfunc.GetRealString(RetailGlobal.Footer2);
                if (!string.IsNullOrEmpty(footer2))
                {
                    CommonMethod.PrintIn(listStr, RetailGlobal.PrtLen, footer2, SetTicketTagAlign(RetailGlobal.Footer2));
                }

                string footer3 = Gfunc.GetRealString(RetailGlobal.Footer3);
                if (!string.IsNullOrEmpty(footer3))
                {
                    CommonMethod.PrintIn(listStr, RetailGlobal.PrtLen, footer3, SetTicketTagAlign(RetailGlobal.Footer3));
                }

                string footer4 = Gfunc.GetRealString(RetailGlobal.Footer4);
                if (!string.IsNullOrEmpty(footer4))
                {
                    CommonMethod.PrintIn(listStr, RetailGlobal.PrtLen, footer4, SetTicketTagAlign(RetailGlobal.Footer4));
                }

                string footer5 = Gfunc.GetRealString(RetailGlobal.Footer5);
                if (!string.IsNullOrEmpty(footer5))
                {
                    CommonMethod.PrintIn(listStr, RetailGlobal.PrtLen, footer5, SetTicketTagAlign(RetailGlobal.Footer5));
                }

                string footer6 = Gfunc.GetRealString(RetailGlobal.Footer6);
                if (!string.IsNullOrEmpty(footer6))
                {
                    CommonMethod.PrintIn(listStr, RetailGlobal.PrtLen, footer6, SetTicketTagAlign(RetailGlobal.Footer6));
                }


                if (RetailGlobal.PrintRecept)
                {
                    // A custom label from PrintReceptChange replaces the default one when set; the
                    // same fallback applies to the guide line below.
                    string str = string.IsNullOrEmpty(RetailGlobal.PrintReceptChange) ? "接待单号" : RetailGlobal.PrintReceptChange;
                    string receptNo = str + ":" + RetailGlobal.RecepNo;
                    CommonMethod.PrintIn(listStr, RetailGlobal.PrtLen, receptNo, TextAlign.Left);
                }

                if (RetailGlobal.PrintGuide)
                {
                    string str = string.IsNullOrEmpty(RetailGlobal.PrintGuideChange) ? "导游编号" : RetailGlobal.PrintGuideChange;
                    string guideInfo = str + ":" + RetailGlobal.GuideNo;
                    CommonMethod.PrintIn(listStr, RetailGlobal.PrtLen, guideInfo, TextAlign.Left);
                }

                if (RetailGlobal.PrtEVMETOR)
                {
                    // Fixed centred text line printed only when PrtEVMETOR is set.
                    listStr.Add(new PrintString("示例软件", RetailGlobal.PrtLen, TextAlign.Center));
                }
            }

            //打印尾部
            if (RetailGlobal.PrtSec)
            {
                // The signature block depends on the current row of bindingPayFlow; it is skipped
                // when there is no current pay-flow row or its sale_amount is below SecLimit.
                t_rm_payflow currentPayFlow = bindingPayFlow.Current as t_rm_payflow;
                if (currentPayFlow != null && currentPayFlow.sale_amount >= RetailGlobal.SecLimit)
                {
                    //收银员
                    string szCashierInfo;
                    // Either salesman print flag switches this line to the cashier name; otherwise
                    // the cashier number is shown.
                    if (RetailGlobal.PrintSaleManName || RetailGlobal.PrintSaleManNo)
                    {
                        szCashierInfo = Language.GetString("#0278") + RetailGlobal.CashierName.Trim();
                    }
                    else
                    {
                        szCashierInfo = Language.GetString("#0278") + RetailGlobal.CashierNo.Trim();
                    }
                    //流水号
                    string szFlowNo = Gfunc.GetFlowNo();
                    szFlowNo = Language.GetString("#02741") + szFlowNo.Trim();
                    //日期
                    string logTime = RetailGlobal.DefDateTime.ToString("yyyy.MM.dd HH:mm");
                    // The date is shown only to the minute.
                    string szLogTime = Language.GetString("#02742") + logTime;

                    //门店
                    string szStorInfo = Language.GetString("#02743") + RetailGlobal.StoreNo;

                    //收款金额
                    string szPayAmt = Language.GetString("#02744") + RetailGlobal.PayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    //判断是否是收银机
                    if (RetailGlobal.PosPrinter.IsWindowPrinter)
                    {
                        listStr.Add(new PrintString(""));

                        // This width test uses character counts (Length) plus one space. Example:
                        // PrtLen 40 with lengths 10, 12 and 20 gives 43 > 40, so the cashier and
                        // flow number share one line and the date gets its own.
                        if ((szCashierInfo.Length + szFlowNo.Length + szLogTime.Length + 1) > RetailGlobal.PrtLen)
                        {
                            listStr.Add(new PrintString(szCashierInfo + szFlowNo));
                            listStr.Add(new PrintString(szLogTime));
                        }
                        else
                        {
                            listStr.Add(new PrintString(szCashierInfo + szFlowNo + " " + szLogTime));
                        }

                        // The store text is padded to half the paper width so the pay amount
                        // starts near mid-line.
                        listStr.Add(new PrintString(Gfunc.PrintStrAlign(szStorInfo, RetailGlobal.PrtLen / 2, TextAlign.Left) + szPayAmt));
                    }
                    else
                    {
                        // The same layout is built as one string; the leading "\n" plus each
                        // line's own "\n" gives a blank line before the block.
                        printStr = printStr + "\n";
                        if ((szCashierInfo.Length + szFlowNo.Length + szLogTime.Length + 1) > RetailGlobal.PrtLen)
                        {
                            printStr = printStr + "\n" + szCashierInfo + szFlowNo;
                            printStr = printStr + "\n" + szLogTime;
                        }
                        else
                        {
                            printStr = printStr + "\n" + szCashierInfo + szFlowNo + " " + szLogTime;
                        }
                        printStr = printStr + "\n" + Gfunc.PrintStrAlign(szStorInfo, RetailGlobal.PrtLen / 2, TextAlign.Left) + szPayAmt;
                    }
                }
            }
            //打印待签名信息
            if (!RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                // This entry is added even when printStr is empty (signature block skipped), which
                // yields an empty entry for non-Windows printers.
                listStr.Add(new PrintString(printStr));
            }
            if (_bIsPrintAgaint)
            {
                // Centres the reprint label between '=' runs of (PrtLen - labelBytes)/2. Example:
                // PrtLen 32 and an 8-byte label give 12 '=' on each side, 32 bytes in total; an
                // odd remainder leaves the line one byte short, and a negative result is clamped
                // to 0.
                selPos = Encoding.Default.GetByteCount(Language.GetString("#02901"));
                selPos = (RetailGlobal.PrtLen - selPos) / 2;
                listStr.Add(new PrintString("\n" + Gfunc.PrintStrAlign("".PadLeft(selPos < 0 ? 0 : selPos, '=') + Language.GetString("#02901") + "".PadLeft(selPos < 0 ? 0 : selPos, '='), RetailGlobal.PrtLen, TextAlign.Left)));
                listStr.Add(new PrintString(""));
            }
            // The same banner layout marks a delivery order, but only when the EnableNewPayKeZhi
            // switch and IsKezhiDelivery are both true.
            if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi && this.IsKezhiDelivery)
            {
                string szCourier = "客至自提";
                selPos = Encoding.Default.GetByteCount(szCourier);
                selPos = (RetailGlobal.PrtLen - selPos) / 2;
                listStr.Add(new PrintString("\n" + Gfunc.PrintStrAlign("".PadLeft(selPos < 0 ? 0 : selPos, '=') + szCourier + "".PadLeft(selPos < 0 ? 0 : selPos, '='), RetailGlobal.PrtLen, TextAlign.Left)));
                listStr.Add(new PrintString(""));
            }

            // Every line collected by this method is passed through ChsToEn.GetPrintTag before
            // printing; lines already printed by other methods are not affected.
            if (RetailGlobal.Pos_print_eg)
            {
                for (int i = 0; i < listStr.Count; i++)
                {
                    listStr[i].PrtSrt = eShop5POS.Commen.ChsToEn.GetPrintTag(listStr[i].PrtSrt);
                }
            }
            // All collected footer lines go out in one call; the image, gift-certificate and title
            // steps below print after them.
            PrintOut(listStr);

            //托利多ISMART/FreshWay
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
            {
                // Runs only when the configured printer name equals this exact string.
                PrintBottomImageEventHandler();
            }

            //礼券打印
            if (RetailGlobal.PrtGiftCert)
            {
                PrintGiftCertEventHandler();
            }

            //进度打印小票标题
            if (RetailGlobal.IsAdvancePrintTitle)
            {
                // With advance title printing on, the next ticket's title is printed right after
                // this footer.
                PrintTitle(true);
            }
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                // Adds NumPrinterNL feed entries, where all but the last are "\r\n" and the last
                // is "." (for example 3 gives "\r\n", "\r\n", "."); a value of 0 adds none.
                for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
                {
                    if (RetailGlobal.NumPrinterNL == (i + 1))
                    {
                        this._listWinPrtStr.Add(new t_pos_printer_out() { BigFont = false, Text = "." });
                    }
                    else
                    {
                        this._listWinPrtStr.Add(new t_pos_printer_out() { BigFont = false, Text = "\r\n" });
                    }
                }
                // _listWinPrtStr may already hold queued ticket text; the whole buffer is printed
                // and then cleared so the next ticket starts empty.
                RetailGlobal.PosPrinter.PrintOut(_listWinPrtStr);
                _listWinPrtStr.Clear();
            }
            else if (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter)
            {
                for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
                {
                    if (RetailGlobal.NumPrinterNL == (i + 1))
                    {
                        this._listWinPrtStr.Add(new t_pos_printer_out() { BigFont = false, Text = "." });
                    }
                    else
                    {
                        this._listWinPrtStr.Add(new t_pos_printer_out() { BigFont = false, Text = "\r\n" });
                    }
                }

                List<EVMETOR.Balance.EVMETORPrintString> newListSs = null;
                newListSs = new List<EVMETOR.Balance.EVMETORPrintString>();
                foreach (t_pos_printer_out file in this._listWinPrtStr)
                {
                    var ss = new EVMETOR.Balance.EVMETORPrintString();
                    ss.IsBigSize = file.BigFont;
                    ss.PrtSrt = file.Text;

                    newListSs.Add(ss);
                }
                RetailGlobal.EvmetorBalanceFactory.Print(newListSs);
                newListSs.Clear();
                // Both the converted list and the shared buffer are cleared after printing.
                _listWinPrtStr.Clear();
            }
            else
            {
                // Any other printer gets its footer blank lines and then a paper cut.
                RetailGlobal.PosPrinter.FooterEmptyLine();
                RetailGlobal.PosPrinter.PrintCut();
            }

            string variable = "";
            // Drops the first three characters of the current status text before appending the
            // print message; Substring throws if the label holds fewer than three characters.
            variable = lbMessage.Text.Substring(3);
            variable = variable + "  " + Language.GetString("#0290");
            ShowMessage(variable);
            // Brings focus back to the main form after printing.
            this.Activate();
            return true;
        }

        //寄存打印
        public bool PrintJc(
            List<t_rm_saleflow> saveListFlow,
            t_rm_cusorder cusorder,
            int printNum)
        {
            // The printer is opened through the balance device only when a printer name is set and
            // the balance reports itself as a PC balance. The same test is repeated after the loop
            // to choose the matching close path, so both must change together.
            BalanceBase _Balalce = BalanceFatory.GetBll(BalanceFatory.Balance);
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && _Balalce != null && _Balalce._isPCBalance)
            {
                IPCPrinterCashDrawerBase IPCPrinter = _Balalce as IPCPrinterCashDrawerBase;
                // The "as" cast yields null if the balance does not implement
                // IPCPrinterCashDrawerBase, so PC balances must implement it for this call to
                // work.
                IPCPrinter.OpenPrinter();
            }
            else
            {
                //否则正常打印
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            }

            // Prints printNum full copies, each with its own footer; zero or a negative count
            // prints nothing, but the printer is still opened and closed.
            while (printNum > 0)
            {
                List<PrintString> listStr = new List<PrintString>();

                //即时打印头部
                if (RetailGlobal.IsPrintAtOnce)
                {
                    // The leading dashed rule appears only in print-at-once mode.
                    listStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                }
                listStr.Add(new PrintString("====寄存凭证====", RetailGlobal.PrtLen, TextAlign.Center));

                string szCashierNo, szCashierName, szSalemanNo, szSalemanName;
                string branchNo = RetailGlobal.BranchNo;
                // Branch and store names are looked up again for each copy.
                string branchName = RetailGlobal.Bll.GetBranchName(branchNo);
                string szStoreNo = RetailGlobal.StoreNo;
                string szStoreName = RetailGlobal.Bll.GetBranchName(szStoreNo);
                DateTime logTime;

                bool bIsLinkGrp = false;
                // The DiffSaleItem result is used twice: when it is true, the salesman header line
                // is left out, and the flag is also passed to each row printed by
                // PrintAtOnceSaleRow.
                bIsLinkGrp = DiffSaleItem(saveListFlow);
                if (RetailGlobal.JcqhOldSaleman)
                {
                    // Takes the salesman from the first row, so saveListFlow must not be empty
                    // when JcqhOldSaleman is set, or indexing throws.
                    szSalemanNo = saveListFlow[0].sale_man;
                }
                else
                {
                    szSalemanNo = RetailGlobal.SaleMan;
                }
                if (szSalemanNo == "9999")
                {
                    szSalemanName = "9999";
                }
                szSalemanName = RetailGlobal.Bll.GetSalerName(szSalemanNo);
                szCashierNo = RetailGlobal.CashierNo;
                szCashierName = RetailGlobal.Bll.GetCashierName(szCashierNo);
                logTime = RetailGlobal.DefDateTime;

                string printStr = string.Empty;               //打印的第一行
                string printStr1 = string.Empty;
                string printStr2 = string.Empty;
                string printStr3 = string.Empty;
                string printStr4 = string.Empty;
                string printStr5 = string.Empty;
                //分店
                if (RetailGlobal.PrintBranchNo || RetailGlobal.PrintBranchName)
                {
                    printStr = "分店:";
                    if (RetailGlobal.PrintBranchNo)
                    {
                        printStr = printStr + branchNo + " ";
                    }
                    if (RetailGlobal.PrintBranchName)
                    {
                        printStr += branchName;
                    }
                }

                // printStr1 is still empty at this point; the salesman text is filled in below and
                // paired with the cashier line later.
                PrintHeaderDetail(listStr, printStr, printStr1);

                if (!bIsLinkGrp)
                {
                    //营业员
                    if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
                    {
                        printStr1 = "营业员:";
                        if (RetailGlobal.PrintSaleManNo)
                        {
                            // A blank salesman number is printed as 9999.
                            if (szSalemanNo.Trim() == "")
                            {
                                printStr1 += "9999 ";
                            }
                            else
                            {
                                printStr1 = printStr1 + szSalemanNo + " ";
                            }
                        }
                        if (RetailGlobal.PrintSaleManName)
                        {
                            // A missing name or the number 9999 prints the default salesman label
                            // instead.
                            if (string.IsNullOrEmpty(szSalemanName) || szSalemanNo == "9999")
                            {
                                printStr1 += "默认营业员 ";
                            }
                            else
                            {
                                printStr1 += szSalemanName;
                            }
                        }
                    }
                }
                //收银员
                if (RetailGlobal.PrintOperNo || RetailGlobal.PrintOperName)
                {
                    printStr2 = "收银员:";
                    if (RetailGlobal.PrintOperNo)
                    {
                        printStr2 = printStr2 + szCashierNo + " ";
                    }
                    if (RetailGlobal.PrintOperName)
                    {
                        printStr2 += szCashierName;
                    }
                }
                PrintHeaderDetail(listStr, printStr1, printStr2);
                // The source flow number is the default; it is replaced only when both
                // random-number flags are on and the lookup returns a non-empty value.
                printStr3 = "寄存单号:" + ReturnSrcFlowNo;
                //切换随机单号
                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                {
                    //随机单号
                    string szFlowNo = RetailGlobal.Bll.GetFlowNo(ReturnSrcFlowNo, false);
                    if (!string.IsNullOrEmpty(szFlowNo))
                    {
                        printStr3 = "寄存单号:" + szFlowNo;
                    }
                }

                PrintHeaderDetail(listStr, printStr3, "");

                //打印时间
                if (RetailGlobal.PrintTimeSecond)
                {
                    // PrintTimeSecond chooses between second and minute precision.
                    printStr4 = "寄存日期:" + logTime.ToString("yyyy.MM.dd HH:mm:ss");
                }
                else
                {
                    printStr4 = "寄存日期:" + logTime.ToString("yyyy.MM.dd HH:mm");
                }
                PrintHeaderDetail(listStr, printStr4, "");           //打印机打印的字符串

                List<string> allStr = new List<string>();
                /*H-商品资料Start*/
                listStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));

                //商品名称
                printStr5 = string.Empty;
                // The PrtItemName setting selects the name-column header: "3", "2"/"4"/"6", "5"
                // and "7" each have their own label, and any other value falls back to the
                // default.
                string varItemLen = RetailGlobal.PrtItemName;
                switch (varItemLen)
                {
                    case "3":
                        printStr5 = Language.GetString("#0281");
                        break;
                    case "2":
                    case "4":
                    case "6":
                        printStr5 = Language.GetString("#0282");
                        break;
                    case "5":
                        printStr5 = Language.GetString("#0283");
                        break;
                    case "7":
                        printStr5 = "英文名称";
                        break;
                    default:
                        printStr5 = Language.GetString("#0284");        //名称
                        break;
                }
                //打印商品名称
                printStr5 = Gfunc.PrintStrAlign(printStr5, RetailGlobal.ItemLen, TextAlign.Left);
                //如果标题长度小于要打印的长度，则换行打印
                if (RetailGlobal.PrtLen < (RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen + RetailGlobal.ItemLen))
                {
                    listStr.Add(new PrintString(printStr5));
                    printStr5 = "";
                }
                printStr5 = printStr5 + Gfunc.PrintStrAlign(Language.GetString("#0285"), RetailGlobal.PrcLen, TextAlign.Right);
                printStr5 = printStr5 + Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Right);
                printStr5 = printStr5 + Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);
                listStr.Add(new PrintString(printStr5));
                //打印即时打印部分
                decimal Saleamt = 0;
                decimal saleQty = 0;
                string lastItem = "";
                string lastSalemen = "";
                foreach (t_rm_saleflow data in saveListFlow)
                {
                    // Overwrites sale_qnty on the caller's row objects with BarcodeQty before the
                    // row is printed and totalled.
                    data.sale_qnty = data.BarcodeQty;
                    List<PrintString> reslt = PrintAtOnceSaleRow(data, lastItem, lastSalemen, false, bIsLinkGrp);
                    foreach (PrintString ds in reslt)
                    {
                        listStr.Add(ds);
                    }
                    // lastSalemen carries the previous row's salesman into the next
                    // PrintAtOnceSaleRow call.
                    lastSalemen = data.sale_man;
                    // Rows with sell_way 'A' add to the totals and all others subtract. Example:
                    // an 'A' row of 10.00 × 2 and another row of 3.00 × 1 give an amount of 7.00
                    // and a quantity of 1.
                    if (data.sell_way == 'A')
                    {
                        Saleamt += data.sale_money;
                        saleQty += data.sale_qnty;

                    }
                    else
                    {
                        Saleamt -= data.sale_money;
                        saleQty -= data.sale_qnty;
                    }
                }

                List<string> varResultStr = allStr;
                // allStr holds only this dashed rule, so the loop below adds a single separator
                // line.
                varResultStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')).PrtSrt);

                foreach (string onestr in allStr)
                {
                    listStr.Add(new PrintString(onestr, RetailGlobal.PrtLen, TextAlign.Left));
                }

                // Builds formats such as "F02" when QytDecDigts is 2, which .NET reads as
                // fixed-point with 2 decimals; amounts use AmtDecDigts the same way.
                string goodsCntStr = Language.GetString("#0291") + saleQty.ToString(string.Format("F0" + RetailGlobal.QytDecDigts));
                string saleAmtStr = Language.GetString("#0294") + Saleamt.ToString(string.Format("F0" + RetailGlobal.AmtDecDigts));
                // The test is a strict >, and the padding adds no extra space. Example: PrtLen 32
                // and 20 bytes of text give 12 spaces and a line of exactly 32; when the text
                // equals or exceeds PrtLen, the two parts print on separate lines.
                if (RetailGlobal.PrtLen > Encoding.Default.GetByteCount(goodsCntStr + saleAmtStr))
                {
                    listStr.Add(new PrintString(goodsCntStr + " ".PadLeft(RetailGlobal.PrtLen - Encoding.Default.GetByteCount(goodsCntStr + saleAmtStr)) + saleAmtStr));
                }
                else
                {
                    listStr.Add(new PrintString(goodsCntStr));
                    listStr.Add(new PrintString(saleAmtStr));
                }

                listStr.Add(new PrintString("经办人: " + RetailGlobal.CashierNo));
                // cusorder must not be null; member lines appear only with a card number, and a
                // missing name or phone prints a placeholder.
                if (!string.IsNullOrEmpty(cusorder.CusNo))
                {
                    listStr.Add(new PrintString("会员卡号: " + cusorder.CusNo));
                    if (!string.IsNullOrEmpty(cusorder.CusName))
                    {
                        listStr.Add(new PrintString("会员姓名: " + cusorder.CusName));
                    }
                    else
                    {
                        listStr.Add(new PrintString("会员姓名: 暂无"));
                    }

                    if (!string.IsNullOrEmpty(cusorder.CusTel))
                    {
                        listStr.Add(new PrintString("会员电话: " + cusorder.CusTel));
                    }
                    else
                    {
                        listStr.Add(new PrintString("会员电话: 暂无"));
                    }
                }
                listStr.Add(new PrintString("寄存人签名:"));
                PrintOut(listStr);

                // Each copy runs the full footer, including paper feed, cut or buffer flush and
                // the status message update.
                PrintFooter(true);

                // Cleared after each copy so the header state starts fresh for the next print.
                _bIsPrintHeader = false;

                //写打印日志
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);

                //即时打印小票标题
                if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                {
                    // Feeds three lines and cuts before printing the title.
                    RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                    RetailGlobal.PosPrinter.PrintCut();
                    PrintTitle(true);
                    _bIsPrintTitle = true;
                }
                printNum--;
            }  //END WHILE LOOP

            // Mirrors the opening test: the PC balance path adds footer blank lines through
            // PosPrinter and then starts the job and closes it, while every other case just closes
            // PosPrinter.
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && _Balalce != null && _Balalce._isPCBalance == true)
            {
                RetailGlobal.PosPrinter.FooterEmptyLine();
                IPCPrinterCashDrawerBase IPCPrinter = _Balalce as IPCPrinterCashDrawerBase;
                IPCPrinter.StartPrintAndClose();
            }
            else
            {
                //关闭打印机
                RetailGlobal.PosPrinter.ClosePrinter();
            }
            return true;
        }
    }
 }
