/*
 * Builds and prints the receipt header and footer for the Zkl sale path. PrintHeaderForZkl
 * collects PrintString lines in order: the title, optional card and sheet numbers, the salesperson
 * and department lines, the Kezhi complement lines and the column heading row. It then sends them
 * to PrintOut. PrintFooterForZkl adds the configured footer texts, an optional large-amount stub
 * and the reprint and self-pickup banners, prints them, and then feeds and cuts or flushes
 * _listWinPrtStr depending on the printer type. When IsAdvancePrintTitle is set, the footer calls
 * PrintTitle(true); the header then starts from an empty list instead of calling PrintTitle if
 * IsPrintAtOnce is also set.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.BLL;
using RetailGlobal = eShop5POS.RetailGlobal;
using eShop5POS.Commen;
using Gfunc = eShop5POS.Gfunc;
using eShop5POS.MODEL;
using System.Windows;
using System.Data.SqlClient;
using System.Media;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.Kezhi;
using System.Net.Sockets;
using MODEL = eShop5POS.MODEL;
using eShop5POS.Properties;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 可智接口

        /// <summary>
        /// Returns true on every path that reaches the end. Header data comes from the first pay
        /// record when there is one, and otherwise from the global branch, salesperson and date
        /// settings.
        /// </summary>
        public bool PrintHeaderForZkl(List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow, List<MODEL.t_rm_payflow> listPayFlow, bool rdmno, string item_brand = "")
        {

            string saleMan;
            string saleManName;
            string PrtBranchNoStr;
            string newFlowNo = string.Empty;
            string saleTime = string.Empty;
            string item_brandStr = item_brand;
            string item_brandName = RetailGlobal.Bll.GetItemBrandName(item_brandStr).Trim();

            // Stays true only when both lists are non-null and hold at least one record. An empty
            // sale list forces the global fallback even when pay records exist.
            bool isHavePayFlow = true;
            if (listPayFlow == null)
            {
                isHavePayFlow = false;
            }
            else
            {
                if (listPayFlow.Count < 1)
                {
                    isHavePayFlow = false;
                }
            }
            if (listSaleFlow == null)
            {
                isHavePayFlow = false;
            }
            else
            {
                if (listSaleFlow.Count < 1)
                {
                    isHavePayFlow = false;
                }
            }
            MODEL.t_rm_payflow payFlow;
            if (isHavePayFlow)
            {
                // Only the first pay record is read; the branch, salesperson, time and flow number
                // all come from it.
                payFlow = listPayFlow[0];

                PrtBranchNoStr = SIString.SubChar(payFlow.branch_no, 4);
                RetailGlobal.Bll.GetBranchName(PrtBranchNoStr);
                saleMan = SIString.TryStr(payFlow.sale_man).Trim();
                saleManName = RetailGlobal.Bll.GetSalerName(saleMan);
                // Salesperson code 9999 prints as "9999" whatever the lookup returns, and the
                // salesperson line below replaces its name with the default-salesperson text.
                if (saleMan == "9999")
                    saleManName = "9999";
                saleTime = payFlow.oper_date.ToString();
                newFlowNo = payFlow.flow_no;
            }
            else
            {
                PrtBranchNoStr = RetailGlobal.BranchNo;
                RetailGlobal.Bll.GetBranchName(PrtBranchNoStr);
                saleMan = RetailGlobal.SaleMan;
                saleManName = RetailGlobal.Bll.GetSalerName(saleMan);
                if (saleMan == "9999")
                    saleManName = "9999";
                // With no pay records, a fresh flow number from Gfunc.GetFlowNo is used, so the
                // printed sheet number reflects that new value.
                newFlowNo = Gfunc.GetFlowNo();
                Gfunc.GetRandNo();
                saleTime = RetailGlobal.DefDateTime.ToString();
            }

            // The title comes from PrintTitle(false) only when it has not already been printed
            // (_bIsPrintTitle false) and is not being printed in advance at once. In both other
            // cases the list starts empty.
            List<PrintString> strLst = null;
            if (RetailGlobal.IsAdvancePrintTitle && RetailGlobal.IsPrintAtOnce)
            {
                strLst = new List<PrintString>();
            }
            else if (!_bIsPrintTitle)
            {
                strLst = this.PrintTitle(false);
            }
            else
            {
                strLst = new List<PrintString>();
            }

            // Only the first line returned by PrintTitleSolidForZkl(true, 0) is kept.
            strLst.Add(this.PrintTitleSolidForZkl(true, 0)[0]);

            if (RetailGlobal.PrintFoodCardNo && !string.IsNullOrEmpty(FoodCardNo))
            {
                strLst.Add(new PrintString("牌号:" + FoodCardNo, RetailGlobal.PrtLen, TextAlign.Left, true));
            }
            // Prints the last five characters of the flow number, so "ABC0012345" prints as
            // "12345". Shorter numbers print nothing.
            if (RetailGlobal.PrintLastSheetNo && newFlowNo.Length >= 5)
            {
                strLst.Add(new PrintString("单号:" + newFlowNo.Substring(newFlowNo.Length - 5), RetailGlobal.PrtLen, TextAlign.Left, true));
            }
            string operDate = string.Empty;
            string operTime = string.Empty;
            string Text4 = string.Empty;
            string Text5 = string.Empty;
            string Text6 = string.Empty;
            string Text7 = string.Empty;

            // When saleMore is set, operDate stays empty and the salesperson line passed to
            // PrintHeaderDetail is blank.
            if (!saleMore)
            {
                if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
                {
                    operDate = "营业员:";
                    if (RetailGlobal.PrintSaleManNo)
                    {
                        // A blank salesperson code prints as 9999.
                        if (saleMan.Trim() == "")
                        {
                            operDate += "9999" + " ";
                        }
                        else
                        {
                            operDate += saleMan + " ";
                        }
                    }
                    if (RetailGlobal.PrintSaleManName)
                    {
                        if (string.IsNullOrEmpty(saleManName) || saleMan == "9999")
                        {
                            operDate += "默认营业员"+" ";
                        }
                        else
                        {
                            operDate += saleManName;
                        }
                    }
                }
            }
            #region 英文字符替换
            // The English substitution is applied here because these two texts are built
            // separately. The whole list is converted again further down, so text in strLst is
            // translated by that later pass.
            if (RetailGlobal.Pos_print_eg)
            {
                operDate = ChsToEn.GetPrintTag(operDate);
                operTime = ChsToEn.GetPrintTag(operTime);
            }
            #endregion
            // operTime is never filled in this method, so only operDate carries content into this
            // header row.
            this.PrintHeaderDetail(strLst, operDate, operTime);

            Text6 = "部门:";

            // The department line always prints the raw brand code, followed by the brand name
            // only when the lookup returned one. The lookup at the top calls Trim, so it depends
            // on GetItemBrandName not returning null.
            Text6 = Text6 + item_brand + " ";
            if (string.IsNullOrEmpty(item_brandName) == false)
            {
                Text6 += item_brandName;
            }
            this.PrintHeaderDetail(strLst, Text6, Text7);

            //可智条码相关参数
            if (KzMemberFactory.EnableNewPayKeZhi && KzMemberFactory.KZValidateCheck)
            {
                KzMemberConvertFactory.KezhiPrintComplement(this, strLst); 
            }

            //打印最左线
            string leftLine = string.Empty;
            // Separator of dashes, exactly PrtLen characters wide.
            strLst.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));

            // PrtItemName picks the heading over the item column. Code 7 uses a literal text, and
            // every unlisted value falls to the default string.
            switch (RetailGlobal.PrtItemName)
            {
                case "3"://商品编号
                    leftLine = Language.GetString("#0281");
                    break;
                case "2":
                case "4":
                case "6":
                    leftLine = Language.GetString("#0282");
                    break;
                case "5":
                    leftLine = Language.GetString("#0283");
                    break;
                case "7":
                    leftLine = "英文名称";
                    break;
                default:
                    leftLine = Language.GetString("#0284");
                    break;
            }

            if (RetailGlobal.Pos_print_eg)
            {
                leftLine = Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(leftLine), RetailGlobal.ItemLen, TextAlign.Left);
            }
            else
            {
                leftLine = Gfunc.PrintStrAlign(leftLine, RetailGlobal.ItemLen, TextAlign.Left);
            }
            // If the four column widths together exceed the paper width, the item heading goes on
            // its own line and the price, quantity and amount headings follow on the next. For
            // example, PrtLen 32 with ItemLen 16, PrcLen 8, QtyLen 6 and CntLen 8 gives 38 > 32,
            // so the heading splits.
            if (RetailGlobal.PrtLen < (RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen + RetailGlobal.ItemLen))
            {
                strLst.Add(new PrintString(leftLine));
                leftLine = "";
            }
            if (RetailGlobal.Pos_print_eg)
            {
                leftLine = leftLine + Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0285")), RetailGlobal.PrcLen, TextAlign.Right);//价格
                leftLine = leftLine + Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0286")), RetailGlobal.QtyLen, TextAlign.Right);//数量
                leftLine = leftLine + Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0287")), RetailGlobal.CntLen, TextAlign.Right);//金额
            }
            else
            {
                leftLine = leftLine + Gfunc.PrintStrAlign(Language.GetString("#0285"), RetailGlobal.PrcLen, TextAlign.Right);//价格
                leftLine = leftLine + Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Right);//数量
                leftLine = leftLine + Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);//金额
            }

            strLst.Add(new PrintString(leftLine));

            #region 英文字符替换
            // Applies to every line in the list, including those from PrintTitle and
            // KezhiPrintComplement.
            if (RetailGlobal.Pos_print_eg)
            {
                for (int i = 0; i < strLst.Count; i++)
                {
                    strLst[i].PrtSrt = ChsToEn.GetPrintTag(strLst[i].PrtSrt);
                }
            }
            #endregion

            // For the one printer model named by this literal, the top image is printed first and
            // FlowNoImage is given the list before PrintOut runs.
            if (string.IsNullOrEmpty(RetailGlobal.PrinterName) == false && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
            {
                PrintTopImageEventHandler();
                FlowNoImage(strLst);
            }

            this.PrintOut(strLst);

            return true;
        }

        /// <summary>
        /// Returns true when it reaches the end. The footer body is optional, but the stub, the
        /// banners, the feed or cut and the status message are handled on every call.
        /// </summary>
        public bool PrintFooterForZkl(bool isPrtFootInfo)
        {
            string vipWinStr = string.Empty;
            string salertime;  //营业时间
            int i;
            List<PrintString> strLst = new List<PrintString>();
            // Footer text, reception and guide numbers and the software line are printed only when
            // isPrtFootInfo is true.
            if (isPrtFootInfo)
            {
                // Blank line separating the footer from the lines above.
                strLst.Add(new PrintString("", RetailGlobal.PrtLen, TextAlign.Left));
                // Each of the six footer settings is resolved through Gfunc.GetRealString and
                // skipped when it resolves to nothing. Alignment is chosen by SetTicketTagAlign
                // from the raw setting, not from the resolved text.
                string s1 = Gfunc.GetRealString(RetailGlobal.Footer);
                if (string.IsNullOrEmpty(s1) == false)
                {
                    CommonMethod.PrintIn(strLst, RetailGlobal.PrtLen, s1, this.SetTicketTagAlign(RetailGlobal.Footer));
                }
                string s2 = Gfunc.GetRealString(RetailGlobal.Footer2);
                if (string.IsNullOrEmpty(s2) == false)
                {
                    CommonMethod.PrintIn(strLst, RetailGlobal.PrtLen, s2, this.SetTicketTagAlign(RetailGlobal.Footer2));
                }
                string s3 = Gfunc.GetRealString(RetailGlobal.Footer3);
                if (string.IsNullOrEmpty(s3) == false)
                {
                    CommonMethod.PrintIn(strLst, RetailGlobal.PrtLen, s3, this.SetTicketTagAlign(RetailGlobal.Footer3));
                }
                string s4 = Gfunc.GetRealString(RetailGlobal.Footer4);
                if (string.IsNullOrEmpty(s4) == false)
                {
                    CommonMethod.PrintIn(strLst, RetailGlobal.PrtLen, s4, this.SetTicketTagAlign(RetailGlobal.Footer4));
                }
                string s5 = Gfunc.GetRealString(RetailGlobal.Footer5);
                if (string.IsNullOrEmpty(s5) == false)
                {
                    CommonMethod.PrintIn(strLst, RetailGlobal.PrtLen, s5, this.SetTicketTagAlign(RetailGlobal.Footer5));
                }
                string s6 = Gfunc.GetRealString(RetailGlobal.Footer6);
                if (string.IsNullOrEmpty(s6) == false)
                {
                    CommonMethod.PrintIn(strLst, RetailGlobal.PrtLen, s6, this.SetTicketTagAlign(RetailGlobal.Footer6));
                }
                if (RetailGlobal.PrintRecept)
                {
                    // Uses the default label when no replacement label is configured; the guide
                    // line below follows the same rule.
                    string s1_2 = string.IsNullOrEmpty(RetailGlobal.PrintReceptChange) ? "接待单号" : RetailGlobal.PrintReceptChange;
                    string s2_2 = s1_2 + ":" + RetailGlobal.RecepNo;
                    CommonMethod.PrintIn(strLst, RetailGlobal.PrtLen, s2_2, TextAlign.Left);
                }
                if (RetailGlobal.PrintGuide)
                {
                    string s1_2 = string.IsNullOrEmpty(RetailGlobal.PrintGuideChange) ? "导游编号" : RetailGlobal.PrintGuideChange;
                    string s2_2 = s1_2 + ":" + RetailGlobal.GuideNo;
                    CommonMethod.PrintIn(strLst, RetailGlobal.PrtLen, s2_2, TextAlign.Left);
                }
                if (RetailGlobal.PrtEVMETOR)
                {
                    strLst.Add(new PrintString("示例软件", RetailGlobal.PrtLen, TextAlign.Center));
                }
            }

            // The stub prints only when the bound current pay record exists and its sale_amount is
            // at least SecLimit.
            if (RetailGlobal.PrtSec)  //打印大额免单联
            {
                MODEL.t_rm_payflow p = bindingPayFlow.Current as MODEL.t_rm_payflow;
                if (p != null && p.sale_amount >= RetailGlobal.SecLimit)
                {
                    string Text3;

                    string saleMan;
                    // When either salesperson print option is on, the cashier name is printed;
                    // otherwise the cashier number is printed.
                    if (RetailGlobal.PrintSaleManName || RetailGlobal.PrintSaleManNo)
                    {
                        saleMan = Language.GetString("#0278") + RetailGlobal.CashierName.Trim();
                    }
                    else
                    {
                        saleMan = Language.GetString("#0278") + RetailGlobal.CashierNo.Trim();
                    }
                    Text3 = Gfunc.GetFlowNo();
                    Text3 = Language.GetString("#02741") + Text3.Trim();
                    salertime = RetailGlobal.DefDateTime.ToString("yyyy.MM.dd HH:mm"); //营业时间
                    salertime = Language.GetString("#02742") + salertime;
                    string Text5 = Language.GetString("#02743") + RetailGlobal.StoreNo;
                    string Text6 = Language.GetString("#02744") + RetailGlobal.PayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    // Windows printers get each stub line as its own PrintString. Other printers
                    // collect the same lines in vipWinStr, separated by "\n", and add them as one
                    // entry further down.
                    if (RetailGlobal.PosPrinter.IsWindowPrinter)
                    {
                        strLst.Add(new PrintString(""));
                        // If the cashier, flow and time texts plus one space would exceed PrtLen,
                        // the time moves to its own line.
                        if (saleMan.Length + Text3.Length + salertime.Length + 1 > RetailGlobal.PrtLen)
                        {
                            strLst.Add(new PrintString(saleMan + Text3));
                            strLst.Add(new PrintString(salertime));
                        }
                        else
                        {
                            strLst.Add(new PrintString(saleMan + Text3 + " " + salertime));
                        }
                        // The store text is padded to half the paper width before the amount is
                        // appended, so with PrtLen 32 the amount starts at column 16.
                        strLst.Add(new PrintString(Gfunc.PrintStrAlign(Text5, RetailGlobal.PrtLen / 2, TextAlign.Left) + Text6));
                    }
                    else
                    {
                        vipWinStr += "\n";
                        if (saleMan.Length + Text3.Length + salertime.Length + 1 > RetailGlobal.PrtLen)
                        {
                            vipWinStr = vipWinStr + "\n" + saleMan + Text3;
                            vipWinStr = vipWinStr + "\n" + salertime;
                        }
                        else
                        {
                            vipWinStr += "\n" + saleMan + Text3 + " " + salertime;
                        }
                        vipWinStr = vipWinStr + "\n" + Gfunc.PrintStrAlign(Text5, RetailGlobal.PrtLen / 2, TextAlign.Left) + Text6;
                    }
                }
            }
            // For non-Windows printers vipWinStr is added as a single entry; it is an empty string
            // when no stub was built.
            if (!RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                strLst.Add(new PrintString(vipWinStr));
            }
            if (this._bIsPrintAgaint)
            {
                // Centres the reprint text by byte count under Encoding.Default, so wide
                // characters count double. For example, PrtLen 32 and an 8-byte text give 12 '='
                // on each side; the left padding is clamped at zero.
                i = Encoding.Default.GetByteCount(Language.GetString("#02901"));
                i = (RetailGlobal.PrtLen - i) / 2;
                strLst.Add(new PrintString("\n" + Gfunc.PrintStrAlign("".PadLeft(i < 0 ? 0 : i, '=') + Language.GetString("#02901") + "".PadLeft(i, '='), RetailGlobal.PrtLen, TextAlign.Left)));
                strLst.Add(new PrintString(""));
            }
            // The self-pickup banner uses the same byte-count centring as the reprint banner and
            // prints only when the new Kezhi pay mode is on and the sale is a Kezhi delivery.
            if (KzMemberFactory.EnableNewPayKeZhi && this.IsKezhiDelivery)
            {
                string tmp="客至自提";
                i = Encoding.Default.GetByteCount(tmp);
                i = (RetailGlobal.PrtLen - i) / 2;
                strLst.Add(new PrintString("\n" + Gfunc.PrintStrAlign("".PadLeft(i < 0 ? 0 : i, '=') + tmp + "".PadLeft(i, '='), RetailGlobal.PrtLen, TextAlign.Left)));
                strLst.Add(new PrintString(""));
            }

            #region 英文字符替换
            if (RetailGlobal.Pos_print_eg)
            {
                for (int k = 0; k < strLst.Count; k++)
                {
                    strLst[k].PrtSrt = ChsToEn.GetPrintTag(strLst[k].PrtSrt);
                }
            }
            #endregion
            // The footer lines are sent before any line feeds, cut or gift certificate output.
            this.PrintOut(strLst);
            if (string.IsNullOrEmpty(RetailGlobal.PrinterName) == false && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
            {
                PrintBottomImageEventHandler();
            }
            if (RetailGlobal.PrtGiftCert)
            {
                PrintGiftCertEventHandler();
            }

            // Prints the next ticket's title right after this one, which is why the header skips
            // PrintTitle when advance and at-once printing are both set.
            if (RetailGlobal.IsAdvancePrintTitle)
            {
                this.PrintTitle(true);
            }
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                // Adds NumPrinterNL entries: each is "\r\n" except the last, which is ".". For
                // example, 3 gives two line breaks and a dot, and 0 adds nothing. The buffer is
                // then printed and cleared.
                for (int k = 0; k < RetailGlobal.NumPrinterNL; k++)
                {
                    if (RetailGlobal.NumPrinterNL == k + 1)
                    {
                        _listWinPrtStr.Add(new MODEL.t_pos_printer_out { BigFont = false, Text = "." });
                    }
                    else
                    {
                        _listWinPrtStr.Add(new MODEL.t_pos_printer_out { BigFont = false, Text = "\r\n" });
                    }
                }
                RetailGlobal.PosPrinter.PrintOut(_listWinPrtStr);
                _listWinPrtStr.Clear();
            }
            else if (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter)
            {
                for (int k = 0; k < RetailGlobal.NumPrinterNL; k++)
                {
                    if (RetailGlobal.NumPrinterNL == k + 1)
                    {
                        _listWinPrtStr.Add(new MODEL.t_pos_printer_out { BigFont = false, Text = "." });
                    }
                    else
                    {
                        _listWinPrtStr.Add(new MODEL.t_pos_printer_out { BigFont = false, Text = "\r\n" });
                    }
                }
                List<EVMETOR.Balance.EVMETORPrintString> listBalancePrinter = null;
                listBalancePrinter = new List<EVMETOR.Balance.EVMETORPrintString>();
                foreach (MODEL.t_pos_printer_out item1 in _listWinPrtStr)
                {
                    EVMETOR.Balance.EVMETORPrintString item2 = new EVMETOR.Balance.EVMETORPrintString();
                    item2.IsBigSize = item1.BigFont;
                    item2.PrtSrt = item1.Text;
                    listBalancePrinter.Add(item2);
                }
                RetailGlobal.EvmetorBalanceFactory.Print(listBalancePrinter);
                listBalancePrinter.Clear();
                _listWinPrtStr.Clear();
            }
            else
            {
                // All other printers get a footer empty line followed by a paper cut.
                RetailGlobal.PosPrinter.FooterEmptyLine();
                RetailGlobal.PosPrinter.PrintCut();
            }
            {
                string msgStr = string.Empty;
                // Drops the first three characters of the current status text and appends the
                // print-finished message before showing it.
                msgStr = lbMessage.Text.Substring(3);
                msgStr = msgStr + "  " + Language.GetString("#0290");
                ShowMessage(msgStr);
                // Returns focus to the main form after printing.
                this.Activate();
                return true;
            }
        }


        #endregion
    }
}
