/*
 * Builds the footer of a sales ticket, prints it, and then closes the print job. PrintFooterForZkl
 * gathers footer lines into one list of PrintString: the configured footer texts, optional
 * reception and guide numbers, a signature block when the current pay flow reaches a limit, and
 * centered banners. The list goes to PrintOut. Optional bottom-image, gift-certificate and title
 * printing follow. The job is then closed one of three ways (Windows printer, scale-API PC
 * printer, or raw POS feed and cut) using the shared _listWinPrtStr, which it clears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using eShop5POS.Commen;
using eShop5POS.MODEL;
using eShop5POS.BLL;
using EVMETOR.ESHOP5.Kezhi;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        /// <summary>
        /// Returns true when it runs to the end. A false isPrtFootInfo skips only the configured
        /// footer texts; the signature block, banners, printing and job close still run.
        /// </summary>
        public Boolean PrintFooterForZkl(bool isPrtFootInfo)
        {
            string printStr23 = string.Empty;
            string tempDateTime = "";
            int Len = 0;

            // Lines collect here in print order and go out in a single PrintOut call, before the
            // image, gift certificate and title handlers run.
            List<PrintString> _xszhAdd = new List<PrintString>();

            if (isPrtFootInfo)
            {
                // A blank full-width line separates the footer from the ticket body.
                _xszhAdd.Add(new PrintString("", RetailGlobal.PrtLen, TextAlign.Left));

                // Each of the six footer settings is resolved through GetRealString and printed
                // only when non-empty, with its own alignment from SetTicketTagAlign. The Footer
                // to Footer6 order fixes the print order.
                string printHead = Gfunc.GetRealString(RetailGlobal.Footer);
                if (!string.IsNullOrEmpty(printHead))
                {
                    CommonMethod.PrintIn(_xszhAdd, RetailGlobal.PrtLen, printHead, SetTicketTagAlign(RetailGlobal.Footer));
                }

                string printFoot19 = Gfunc.GetRealString(RetailGlobal.Footer2);
                if (!string.IsNullOrEmpty(printFoot19))
                {
                    CommonMethod.PrintIn(_xszhAdd, RetailGlobal.PrtLen, printFoot19, SetTicketTagAlign(RetailGlobal.Footer2));
                }

                string vipNumMessage = Gfunc.GetRealString(RetailGlobal.Footer3);
                if (!string.IsNullOrEmpty(vipNumMessage))
                {
                    CommonMethod.PrintIn(_xszhAdd, RetailGlobal.PrtLen, vipNumMessage, SetTicketTagAlign(RetailGlobal.Footer3));
                }

                string yinHangKa = Gfunc.GetRealString(RetailGlobal.Footer4);
                if (!string.IsNullOrEmpty(yinHangKa))
                {
                    CommonMethod.PrintIn(_xszhAdd, RetailGlobal.PrtLen, yinHangKa, SetTicketTagAlign(RetailGlobal.Footer4));
                }

                string printFoot22 = Gfunc.GetRealString(RetailGlobal.Footer5);
                if (!string.IsNullOrEmpty(printFoot22))
                {
                    CommonMethod.PrintIn(_xszhAdd, RetailGlobal.PrtLen, printFoot22, SetTicketTagAlign(RetailGlobal.Footer5));
                }

                string printFoot23 = Gfunc.GetRealString(RetailGlobal.Footer6);
                if (!string.IsNullOrEmpty(printFoot23))
                {
                    CommonMethod.PrintIn(_xszhAdd, RetailGlobal.PrtLen, printFoot23, SetTicketTagAlign(RetailGlobal.Footer6));
                }

                if (RetailGlobal.PrintRecept)
                {
                    // Uses a built-in label when no custom label is configured. The printed line
                    // is the label, a colon and RecepNo, left aligned.
                    string recepChange = string.IsNullOrEmpty(RetailGlobal.PrintReceptChange) ? "接待单号" : RetailGlobal.PrintReceptChange;
                    string footReceptNo = recepChange + ":" + RetailGlobal.RecepNo;
                    CommonMethod.PrintIn(_xszhAdd, RetailGlobal.PrtLen, footReceptNo, TextAlign.Left);
                }

                if (RetailGlobal.PrintGuide)
                {
                    // Same pattern as the reception line: a custom label if set, otherwise the
                    // built-in one, then a colon and GuideNo.
                    string guideChange = string.IsNullOrEmpty(RetailGlobal.PrintGuideChange) ? "导游编号" : RetailGlobal.PrintGuideChange;
                    string footGuideNo = guideChange + ":" + RetailGlobal.GuideNo;
                    CommonMethod.PrintIn(_xszhAdd, RetailGlobal.PrtLen, footGuideNo, TextAlign.Left);
                }

                if (RetailGlobal.PrtEVMETOR)
                {
                    // A fixed centered line, printed only when PrtEVMETOR is set.
                    _xszhAdd.Add(new PrintString("明达科技", RetailGlobal.PrtLen, TextAlign.Center));
                }
            }//end if (isPrtFootInfo)

            if (RetailGlobal.PrtSec)
            {
                t_rm_payflow payflow = bindingPayFlow.Current as t_rm_payflow;
                // The block prints only when the current binding item is a t_rm_payflow whose
                // sale_amount is at least SecLimit. A null or different Current skips it.
                if (payflow != null && payflow.sale_amount >= RetailGlobal.SecLimit)
                {
                    string cashierString;
                    string flowNo;
                    string dateTimeStr;
                    string storeStr;
                    string footStr;
                    // The cashier name is used when either salesman name or number printing is
                    // enabled; otherwise the cashier number is used. Both are trimmed.
                    if (RetailGlobal.PrintSaleManName || RetailGlobal.PrintSaleManNo)
                    {
                        cashierString = Language.GetString("#0278") + RetailGlobal.CashierName.Trim();
                    }
                    else
                    {
                        cashierString = Language.GetString("#0278") + RetailGlobal.CashierNo.Trim();
                    }
                    flowNo = Gfunc.GetFlowNo();
                    flowNo = Language.GetString("#02741") + flowNo.Trim();
                    // The time has minute precision and dots in the date part.
                    tempDateTime = RetailGlobal.DefDateTime.ToString("yyyy.MM.dd HH:mm");
                    dateTimeStr = Language.GetString("#02742") + tempDateTime;
                    storeStr = Language.GetString("#02743") + RetailGlobal.StoreNo;
                    // The amount shown is RetailGlobal.PayAmt formatted with PosSaleAmtPoint, not
                    // the pay flow's sale_amount used in the limit check.
                    footStr = Language.GetString("#02744") + RetailGlobal.PayAmt.ToString(RetailGlobal.PosSaleAmtPoint);

                    if (RetailGlobal.PosPrinter.IsWindowPrinter)
                    {
                        _xszhAdd.Add(new PrintString(""));
                        // The length check counts characters plus one separating space. For
                        // example, with PrtLen 32 and parts of 10, 12 and 16 characters, the total
                        // is 39, which is over 32, so the time goes on its own line.
                        if (cashierString.Length + flowNo.Length + dateTimeStr.Length + 1 > RetailGlobal.PrtLen)
                        {
                            _xszhAdd.Add(new PrintString(cashierString + flowNo));
                            _xszhAdd.Add(new PrintString(dateTimeStr));
                        }
                        else
                        {
                            _xszhAdd.Add(new PrintString(cashierString + flowNo + " " + dateTimeStr));
                        }
                        // The store label is padded to half the width so the amount starts at
                        // column PrtLen/2, for example column 20 when PrtLen is 40.
                        _xszhAdd.Add(new PrintString(Gfunc.PrintStrAlign(storeStr, RetailGlobal.PrtLen / 2, TextAlign.Left) + footStr));
                    }
                    else
                    {
                        // Raw printers get the same layout as one newline-joined string, which is
                        // added as a single entry further down.
                        printStr23 = printStr23 + "\n";

                        if (cashierString.Length + flowNo.Length + dateTimeStr.Length + 1 > RetailGlobal.PrtLen)
                        {
                            printStr23 = printStr23 + "\n" + cashierString + flowNo;
                            printStr23 = printStr23 + "\n" + dateTimeStr;
                        }
                        else
                        {
                            printStr23 = printStr23 + "\n" + cashierString + flowNo + " " + dateTimeStr;
                        }
                        printStr23 = printStr23 + "\n" + Gfunc.PrintStrAlign(storeStr, RetailGlobal.PrtLen / 2, TextAlign.Left) + footStr;
                    }
                }
            }

            // Window printers already received separate entries and leave printStr23 empty. For
            // raw printers this entry is added even when the signature block was skipped.
            if (!RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                _xszhAdd.Add(new PrintString(printStr23));
            }

            if (_bIsPrintAgaint == true)
            {
                // The banner width is measured in bytes with Encoding.Default, so double-byte
                // characters count twice. Len is the padding per side: for PrtLen 32 and 8 bytes,
                // Len is 12, giving 12 '=' on each side.
                Len = Encoding.Default.GetByteCount(Language.GetString("#02901"));
                Len = (RetailGlobal.PrtLen - Len) / 2;
                _xszhAdd.Add(new PrintString("\n" + Gfunc.PrintStrAlign(string.Empty.PadLeft(Len < 0 ? 0 : Len, '=') + Language.GetString("#02901") + "".PadLeft(Len, '='), RetailGlobal.PrtLen, TextAlign.Left)));
                _xszhAdd.Add(new PrintString(""));
            }

            // The same byte-based centering frames this text, but only when the new pay mode is
            // enabled and IsKezhiDelivery is true.
            if (KzMemberFactory.EnableNewPayKeZhi && IsKezhiDelivery)
            {
                string txt = "客至自提";
                Len = Encoding.Default.GetByteCount(txt);
                Len = (RetailGlobal.PrtLen - Len) / 2;
                _xszhAdd.Add(new PrintString("\n" + Gfunc.PrintStrAlign(string.Empty.PadLeft(Len < 0 ? 0 : Len, '=') + txt + "".PadLeft(Len, '='), RetailGlobal.PrtLen, TextAlign.Left)));
                _xszhAdd.Add(new PrintString(""));
            }



            // When Pos_print_eg is set, every collected line, banners included, is passed through
            // ChsToEn.GetPrintTag before printing.
            if (RetailGlobal.Pos_print_eg)
            {
                for (int i = 0; i < _xszhAdd.Count; i++)
                {
                    _xszhAdd[i].PrtSrt = ChsToEn.GetPrintTag(_xszhAdd[i].PrtSrt);
                }
            }

            // The footer lines print here. Everything after this prints below them.
            PrintOut(_xszhAdd);

            // An exact string match on PrinterName selects the bottom image; any other name skips
            // it.
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
            {
                //底部打印广告系列
                PrintBottomImageEventHandler();
            }

            // 是否在底部打印赠品券
            if (RetailGlobal.PrtGiftCert)
            {
                PrintGiftCertEventHandler();
            }

            // 是否在顶部打印小票头，即主联,如果不在这里打印，而PrintRunningHeader则返回整个主联内容
            // 为了方便刷新主键小票头
            if (RetailGlobal.IsAdvancePrintTitle)
            {
                PrintTitle(true);
            }

            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                // NumPrinterNL feed entries are appended: all are "\r\n" except the last, which is
                // ".". For example, 3 gives two line breaks and a dot; 0 appends nothing.
                for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
                {
                    if (RetailGlobal.NumPrinterNL == i + 1)
                    {
                        _listWinPrtStr.Add(new eShop5POS.MODEL.t_pos_printer_out()
                        {
                            BigFont = false,
                            Text = "."
                        });
                    }
                    else
                    {
                        _listWinPrtStr.Add(new eShop5POS.MODEL.t_pos_printer_out()
                        {
                            BigFont = false,
                            Text = "\r\n"
                        });
                    }
                }

                // Prints the whole buffered list, including any entries earlier steps placed in
                // _listWinPrtStr, then clears it so the next ticket starts empty.
                RetailGlobal.PosPrinter.PrintOut(_listWinPrtStr);
                _listWinPrtStr.Clear();
            }
            else if (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter)
            {
                // The scale-API PC printer gets the same feed entries as the Windows path.
                for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
                {
                    if (RetailGlobal.NumPrinterNL == i + 1)
                    {
                        _listWinPrtStr.Add(new eShop5POS.MODEL.t_pos_printer_out()
                        {
                            BigFont = false,
                            Text = "."
                        });
                    }
                    else
                    {
                        _listWinPrtStr.Add(new eShop5POS.MODEL.t_pos_printer_out()
                        {
                            BigFont = false,
                            Text = "\r\n"
                        });
                    }
                }

                List<EVMETOR.Balance.EVMETORPrintString> tempPrintString = null;
                tempPrintString = new List<EVMETOR.Balance.EVMETORPrintString>();
                // Each buffered entry is copied into the scale's print string type, keeping its
                // big-font flag and text.
                foreach (t_pos_printer_out item in _listWinPrtStr)
                {
                    EVMETOR.Balance.EVMETORPrintString webPrint = new EVMETOR.Balance.EVMETORPrintString();
                    webPrint.IsBigSize = item.BigFont;
                    webPrint.PrtSrt = item.Text; 
                    tempPrintString.Add(webPrint);
                }
                RetailGlobal.EvmetorBalanceFactory.Print(tempPrintString);
                tempPrintString.Clear();
                // Both lists are cleared after the scale prints them.
                _listWinPrtStr.Clear();
            }
            else
            {
                // On a raw printer the job ends with trailing blank lines and then a paper cut.
                RetailGlobal.PosPrinter.FooterEmptyLine();
                RetailGlobal.PosPrinter.PrintCut();
            }

            // 显示消息
            string printMsg = "";
            // Keeps the current status text from its fourth character on and appends the printing
            // notice.
            printMsg = lbMessage.Text.Substring(3);
            printMsg = printMsg + "  " + Language.GetString("#0290"); //正在打印小票.....

            ShowMessage(printMsg);

            // Gives the form focus again after printing.
            Activate();

            return true;
        }
    }
}
