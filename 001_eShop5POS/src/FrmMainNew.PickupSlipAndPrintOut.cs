/*
 * Builds receipt slips and sends them to the POS printer. The slips are a pickup voucher for goods
 * taken out of storage, delivery slips for two kinds of takeaway orders, and a credit-repayment
 * slip. Checkout also starts here: FunKeyTOT runs its pre-checks before passing on to the other
 * FunKeyTOT overload. Each slip is assembled as a list of PrintString lines and handed to
 * PrintOut. For window printers or an external scale printer, PrintOut only adds the lines to the
 * shared _listWinPrtStr buffer, and nothing prints until a later flush like the one in PrintGZHK;
 * otherwise it writes the lines straight to the device. PrintJTH opens and closes the printer
 * itself, while PrintWxOrder, PrintCHOrder and PrintGZHK expect it to be open already.
 * ChangeControlLocaiton separately swaps and recolors a few labels on the main form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Web.Services.Protocols;

using EVMETOR;
using EVMETOR.Common;

using EVMETOR.MODEL;

using eShop5POS.Commen;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew
    {
        #region 小票打印
        /// <summary>
        /// 小票打印
        /// </summary>
        /// <returns></returns>

        public bool PrintJTH(List<EVMETOR.MODEL.t_rm_saleflow> saveListFlow, List<EVMETOR.MODEL.t_rm_saleflow> returnList, t_rm_cusorder cusorder, int printNum)
        {
            // There is no catch, so any exception from the printer, the lookups or the server
            // reaches the caller; the finally only makes sure the closing status message still
            // appears.
            try
            {
                ShowMessage("正在打印取货信息......");
                #region 打开设备

                // The device is chosen once, and the same test is repeated after the loop so the
                // close call matches the open call: when a printer name is set and the factory
                // returns a PC-balance device, that device's printer interface is used, otherwise
                // the global POS printer with its configured name and port.
                BalanceBase ba = BalanceFatory.GetBll(BalanceFatory.Balance);
                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && ba != null && ba._isPCBalance)
                    ((IPCPrinterCashDrawerBase)ba).OpenPrinter();
                else
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                #endregion
                // printNum is the number of copies; each pass prints one full slip and decrements
                // it, so zero or a negative value prints nothing but still opens and closes the
                // printer and returns true.
                while (printNum > 0)
                {
                    // The line list is rebuilt for every copy, so names and server data are
                    // fetched again for each one.
                    List<PrintString> PrintStringList = new List<PrintString>();
                    #region  头部设置
                    // In print-at-once mode the slip starts with a dashed rule as wide as PrtLen;
                    // a negative PrtLen is clamped to 0, giving an empty line.
                    if (RetailGlobal.IsPrintAtOnce)
                        PrintStringList.Add(new PrintString(("").PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                    PrintStringList.Add(new PrintString("====提取凭证====", RetailGlobal.PrtLen, TextAlign.Center));
                    #region 分店
                    string branchno = RetailGlobal.BranchNo;
                    string branchname = RetailGlobal.Bll.GetBranchName(branchno);
                    #endregion
                    #region 售货机
                    String stonno = RetailGlobal.StoreNo;
                    string stonname = RetailGlobal.Bll.GetBranchName(stonno);
                    #endregion
                    #region 营业员
                    // 是否打印营业员或收银员 ?
                    bool bIsSaleManHide = false;
                    string saleman;
                    // With JcqhOldSaleman set, the salesman comes from the first saved flow row,
                    // so saveListFlow must hold at least one row in that mode; otherwise the
                    // current global salesman is used.
                    if (RetailGlobal.JcqhOldSaleman)
                        saleman = saveListFlow[0].sale_man;
                    else
                        saleman = RetailGlobal.SaleMan;
                    if (saleman == "9999")
                    {
                        bIsSaleManHide = false;
                    }
                    string salenamestr = RetailGlobal.Bll.GetSalerName(saleman);

                    #endregion
                    #region 收银员
                    String cashier = RetailGlobal.CashierNo;
                    String Cashiername = RetailGlobal.Bll.GetCashierName(cashier);
                    #endregion
                    #region 日期时间
                    DateTime curtime = RetailGlobal.DefDateTime;
                    #endregion
                    string prnstrTImeBarndno = string.Empty;
                    string prnstrCashierSaler = string.Empty;
                    string prnstrCashierNameSalerName = string.Empty;
                    string prnstrSalerBarndname = string.Empty;
                    string prnstrYsyconer = string.Empty;
                    string prnstrRestSaleflow = string.Empty;
                    string prnstrTotalfee = string.Empty;
                    // The branch line is assembled only from the enabled parts; with both flags
                    // on, branch "001" and name "East" give "分店:001 East", and with neither flag
                    // the text stays empty.
                    if (RetailGlobal.PrintBranchNo || RetailGlobal.PrintBranchName)
                    {
                        prnstrTImeBarndno = "分店:";
                        if (RetailGlobal.PrintBranchNo)
                        {
                            prnstrTImeBarndno += branchno + " ";
                        }
                        if (RetailGlobal.PrintBranchName)
                        {
                            prnstrTImeBarndno += branchname;
                        }

                    }
                    PrintHeaderDetail(PrintStringList, prnstrTImeBarndno, "");
                    if (!bIsSaleManHide)
                    {
                        if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
                        {
                            prnstrCashierSaler = "营业员:";
                            if (RetailGlobal.PrintSaleManNo)
                            {
                                // A blank salesman number is printed as 9999, so the number column
                                // is never empty.
                                if (saleman.Trim() == "")
                                {
                                    prnstrCashierSaler += "9999 ";
                                }
                                else
                                {
                                    prnstrCashierSaler = prnstrCashierSaler + saleman + " ";
                                }
                            }
                            if (RetailGlobal.PrintSaleManName)
                            {
                                // The name falls back to the default-salesman label when the
                                // lookup returns nothing or the number is 9999.
                                if (string.IsNullOrEmpty(salenamestr) || saleman == "9999")
                                    prnstrCashierSaler += "默认营业员 ";
                                else
                                    prnstrCashierSaler += salenamestr;
                            }
                        }

                    }
                    if (RetailGlobal.PrintOperNo || RetailGlobal.PrintOperName)
                    {
                        prnstrCashierNameSalerName = "收银员:";
                        if (RetailGlobal.PrintOperNo)
                        {
                            prnstrCashierNameSalerName = prnstrCashierNameSalerName + cashier + " ";
                        }
                        if (RetailGlobal.PrintOperName)
                        {
                            prnstrCashierNameSalerName += Cashiername;
                        }

                    }
                    PrintHeaderDetail(PrintStringList, prnstrCashierSaler, prnstrCashierNameSalerName);
                    // The pickup flow number defaults to ReturnSrcFlowNo and is replaced by the
                    // first saved row's flow_no whenever rows exist.
                    string deflowno = ReturnSrcFlowNo;
                    if (saveListFlow != null && saveListFlow.Count > 0)
                        deflowno = saveListFlow[0].flow_no;
                    prnstrSalerBarndname = "提取流水号:" + deflowno;
                    PrintHeaderDetail(PrintStringList, prnstrSalerBarndname, "");
                    // PrintTimeSecond only decides whether seconds are included (HH:mm:ss versus
                    // HH:mm); the time itself is RetailGlobal.DefDateTime.
                    if (RetailGlobal.PrintTimeSecond)
                    {
                        prnstrYsyconer = "提取日期:" + curtime.ToString("yyyy.MM.dd HH:mm:ss");
                    }
                    else
                    {

                        prnstrYsyconer = "提取日期:" + curtime.ToString("yyyy.MM.dd HH:mm");
                    }
                    PrintHeaderDetail(PrintStringList, prnstrYsyconer, "");

                    #region 原寄存单号
                    List<string> listRdmno = new List<string>();
                    String origflowno = "";

                    // Collects the distinct original storage numbers in first-seen order: rdm_no
                    // when EnRandomNum is on, otherwise the row's memo. Duplicates are skipped, so
                    // three rows from the same storage slip yield one entry.
                    foreach (var saveSaleFlow in saveListFlow)
                    {
                        if (RetailGlobal.EnRandomNum)
                        {

                            if (!listRdmno.Contains(saveSaleFlow.rdm_no))
                                listRdmno.Add(saveSaleFlow.rdm_no);
                        }
                        else
                        {

                            if (!listRdmno.Contains(saveSaleFlow.memo))
                                listRdmno.Add(saveSaleFlow.memo);
                        }
                    }

                    // One number is printed on the same line as its label. Several numbers get a
                    // label line followed by one line each, and no numbers print nothing.
                    if (listRdmno.Count == 1)
                    {
                        origflowno = "原寄存单号:" + listRdmno[0];
                        PrintHeaderDetail(PrintStringList, origflowno, "");
                    }
                    else if (listRdmno.Count > 1)
                    {
                        PrintStringList.Add(new PrintString("原寄存单号:"));
                        foreach (var item in listRdmno)
                        {
                            PrintStringList.Add(new PrintString(item));
                        }

                    }
                    #endregion

                    #endregion
                    #region 取得商品
                    PrintStringList.Add(new PrintString(("").PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                    int itemlen;
                    if (RetailGlobal.PrtLen >= 40)
                        itemlen = 22;
                    else
                        itemlen = 18;
                    string prnstr = string.Empty;
                    string PrtItemName = RetailGlobal.PrtItemName;
                    // PrtItemName picks the label for the item column: codes 2, 4 and 6 share one
                    // text, 7 uses a fixed English-name label, 3 and 5 have their own, and any
                    // other value falls to the default.
                    switch (PrtItemName)
                    {

                        case "3":
                            {
                                prnstr = Language.GetString("#0281"); break;
                            }
                        case "2":
                        case "4":
                        case "6":
                            {
                                prnstr = Language.GetString("#0282"); break;
                            }
                        case "5":
                            {
                                prnstr = Language.GetString("#0283"); break;
                            }
                        case "7":
                            {
                                prnstr = "英文名称";
                                break;
                            }
                        default:
                            {
                                prnstr = Language.GetString("#0284"); break;
                            }
                    }
                    prnstr = Gfunc.PrintStrAlign(prnstr, RetailGlobal.ItemLen, TextAlign.Left);
                    // When the four column widths fit in PrtLen, the name header and the three
                    // right-aligned headers (sized by PrcLen, QtyLen and CntLen) share one line.
                    // Otherwise they are split over two lines: for example PrtLen 32 with ItemLen
                    // 16, PrcLen 6, QtyLen 6 and CntLen 8 needs 36, so it splits.
                    if (RetailGlobal.PrtLen >= RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen + RetailGlobal.ItemLen)
                    {
                        prnstr += Gfunc.PrintStrAlign(Language.GetString("#0285"),RetailGlobal.PrcLen, TextAlign.Right);
                        prnstr += Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Right);
                        prnstr += Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);
                        PrintStringList.Add(new PrintString(prnstr));
                    }
                    else
                    {
                        PrintStringList.Add(new PrintString(prnstr));
                        prnstr = "";
                        prnstr += Gfunc.PrintStrAlign(Language.GetString("#0285"), RetailGlobal.PrcLen, TextAlign.Right);
                        prnstr += Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Right);
                        prnstr += Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);
                        PrintStringList.Add(new PrintString(prnstr));
                    }

                    decimal totalamt = 0;
                    decimal totalqty = 0;
                    decimal retTotalQty = 0;
                    string oldFlowId = "";
                    string lastSaleMan = "";
                    // listScaleFlow remembers which returnList rows have already been added to
                    // retTotalQty, so each remaining-quantity row is counted once even when
                    // several saved rows share its item_no.
                    List<EVMETOR.MODEL.t_rm_saleflow> listScaleFlow = new List<EVMETOR.MODEL.t_rm_saleflow>();

                    foreach (var saveSaleFlow in saveListFlow)
                    {
                        // Each saved row is marked sell way 'A' and its sale_money is recomputed
                        // as quantity times price (2 × 3.50 = 7.00) before printing. These are the
                        // caller's row objects, so the changes remain visible after the call.
                        saveSaleFlow.sell_way = 'A';
                        saveSaleFlow.sale_money = saveSaleFlow.sale_qnty * saveSaleFlow.sale_price;
                        // The row printer receives the previous row's salesman (empty for the
                        // first row) and an always-empty flow id; its returned lines are appended
                        // in order.
                        List<PrintString> listLeg = PrintAtOnceSaleRow(saveSaleFlow, oldFlowId, lastSaleMan, false, bIsSaleManHide);
                        foreach (var item in listLeg)
                        {
                            PrintStringList.Add(item);
                        }
                        if (RetailGlobal.PrintSurplus)
                        {
                            // Find returns the first returnList row with the same item_no, so with
                            // PrintSurplus on, every saved item needs a matching row there.
                            decimal surplusQty = returnList.Find(t => t.item_no == saveSaleFlow.item_no).sale_qnty;
                            // The format "F0{0}" becomes for example "F02" when QytDecDigts is 2,
                            // which .NET reads as fixed-point with two decimals, so 3 prints as
                            // "3.00".
                            string surplusQtyStr = "剩余数量:" + surplusQty.ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts));
                            PrintStringList.Add(new PrintString(surplusQtyStr));
                        }
                        lastSaleMan = saveSaleFlow.sale_man;
                        totalamt += saveSaleFlow.sale_money;
                        totalqty += saveSaleFlow.sale_qnty;

                        // Adds the remaining quantity of every not-yet-counted returnList row for
                        // this item; the total is printed at the end only when no server figure is
                        // available.
                        foreach (var item in returnList)
                        {
                            if (item.item_no == saveSaleFlow.item_no && !listScaleFlow.Contains(item))
                            {
                                retTotalQty += item.sale_qnty;
                                listScaleFlow.Add(item);
                            }
                        }
                    }
                    #endregion
                    List<string> listEnd = new List<string>();
                    #region 分割线
                    // The dashed rule is taken from a PrintString's text and then wrapped again,
                    // left-aligned at PrtLen, as the closing separator of the item block.
                    listEnd.Add(new PrintString(("").PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')).PrtSrt);
                    foreach (var item in listEnd)
                    {
                        PrintStringList.Add(new PrintString(item, RetailGlobal.PrtLen, TextAlign.Left));
                    }
                    #endregion

                    string inlinestr = "本次提取总数量:" + totalqty.ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts));
                    string totalAfterAmtstr = Language.GetString("#0294") + totalamt.ToString(string.Format("F0{0}", RetailGlobal.AmtDecDigts));
                    // Widths are measured in bytes under Encoding.Default, where Chinese
                    // characters can take more than one byte. If both totals fit, they share one
                    // line with the gap padded by spaces: PrtLen 32 and 24 bytes of text give 8
                    // spaces. Otherwise each total goes on its own line.
                    if (RetailGlobal.PrtLen > System.Text.Encoding.Default.GetByteCount(  inlinestr + totalAfterAmtstr))
                    {
                        PrintStringList.Add(new PrintString(inlinestr + " ".PadLeft(RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(inlinestr + totalAfterAmtstr)) + totalAfterAmtstr));
                    }
                    else
                    {
                        PrintStringList.Add(new PrintString(inlinestr));
                        PrintStringList.Add(new PrintString(totalAfterAmtstr));
                    }
                    #region 经办人
                    // The handler line shows only the cashier number, regardless of the
                    // PrintOperNo and PrintOperName settings used in the header.
                    PrintStringList.Add(new PrintString("经办人: " + RetailGlobal.CashierNo));
                    #endregion

                    // Starts as an empty table, so the branch below falls back to the locally
                    // summed remaining quantity unless the server lookup fills it.
                    DataTable dtVipInfo = new DataTable();

                    #region 会员信息打印
                    // The member block prints only when the order carries a customer number;
                    // cusorder itself must not be null. Missing name or phone print a placeholder
                    // instead.
                    if (!string.IsNullOrEmpty(cusorder.CusNo))
                    {

                        PrintStringList.Add(new PrintString("会员卡号: " + cusorder.CusNo));
                        if (!string.IsNullOrEmpty(cusorder.CusName))
                        {
                            PrintStringList.Add(new PrintString("会员姓名: " + cusorder.CusName));
                        }
                        else
                        {
                            PrintStringList.Add(new PrintString("会员姓名: 暂无"));
                        }
                        if (!string.IsNullOrEmpty(cusorder.CusTel))
                        {
                            string tel = cusorder.CusTel;
                            // Phones of 11 or more characters are masked: the first (length−4)/2
                            // characters are kept, four asterisks follow, and the rest is taken
                            // from the index equal to the new length. "13812345678" gives 3 kept
                            // chars, length 7, then "5678", so the result is "138****5678".
                            if (RetailGlobal.IsVipMobileProtect && tel.Length >= 11)
                            {
                                tel = cusorder.CusTel.Substring(0, (cusorder.CusTel.Length - 4) / 2);
                                tel += "****";
                                tel += cusorder.CusTel.Substring(tel.Length);

                            }
                            PrintStringList.Add(new PrintString("会员电话: " + tel));
                        }

                        else
                        {
                            PrintStringList.Add(new PrintString("会员电话: 暂无"));
                        }


                        // The server supplies the member's stored quantity, either for the current
                        // branch or, when nLimitGetLuggege is set, with an empty branch argument;
                        // the finally updates the status text even if the call fails.
                        if (RetailGlobal.TotalLuggege)
                        {
                            try
                            {
                                ShowMessage("正在获取寄存剩余数量......");
                                if (!RetailGlobal.nLimitGetLuggege)
                                {
                                    dtVipInfo = RetailGlobal.ServerBll.GetVipJCQtySum(cusorder.CusNo, RetailGlobal.BranchNo);
                                }
                                else
                                {
                                    dtVipInfo = RetailGlobal.ServerBll.GetVipJCQtySum(cusorder.CusNo, "");
                                }
                            }
                            finally
                            {
                                ShowMessage("已获取寄存剩余数量......");
                            }
                        }
                    }

                    // A server row yields two lines: total stored = remain_qty + quantity picked
                    // now, and remaining = remain_qty. For example remain_qty 5 and 3 picked print
                    // 8 and 5. Without a row, retTotalQty from returnList is printed.
                    if (dtVipInfo != null && dtVipInfo.Rows.Count > 0)
                    {
                        PrintStringList.Add(new PrintString("商品寄存总数:"
                            + (SIString.TryDec(dtVipInfo.Rows[0]["remain_qty"]) + totalqty).ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts))));
                        PrintStringList.Add(new PrintString("商品剩余寄存数:" + SIString.TryDec(dtVipInfo.Rows[0]["remain_qty"]).ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts))));
                    }
                    else
                    {
                        PrintStringList.Add(new PrintString("提取商品剩余:" + retTotalQty.ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts))));
                    }
                    PrintStringList.Add(new PrintString("提取人签名:"));

                    #endregion

                    // PrintOut either prints or buffers the lines depending on the printer type,
                    // and PrintFooter then finishes the slip; the header flag is reset so the next
                    // copy starts a fresh header.
                    PrintOut(PrintStringList);
                    PrintFooter(true);
                    #region  打印结束
                    _bIsPrintHeader = false;
                    #region 写日志
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);
                    #endregion
                    // With print-at-once and advance title on, the slip is fed three lines, cut,
                    // and the title is pre-printed for the next receipt. _bIsPrintTitle is not
                    // cleared here, so later copies skip this step.
                    if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                    {
                        RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                        RetailGlobal.PosPrinter.PrintCut();//切纸
                        PrintTitle(true);
                        _bIsPrintTitle = true;
                    }
                    printNum--;
                    #endregion
                }
                // Closes through the same device chosen at open time: the PC-balance device gets
                // trailing empty lines and then prints and closes in one call, otherwise the POS
                // printer is simply closed.
                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && ba != null && ba._isPCBalance)
                {
                    RetailGlobal.PosPrinter.FooterEmptyLine();
                    ((IPCPrinterCashDrawerBase)ba).StartPrintAndClose();
                }

                else
                    RetailGlobal.PosPrinter.ClosePrinter();
                // Success is always reported as true; failures surface only as exceptions.
                return true;
            }
            finally
            {
                ShowMessage("取货打印完毕......");
            }
        }

        #endregion
        /// <summary>
        /// 打印条
        /// </summary>
        /// <param name="listPrtStr"></param>
        /// <returns></returns>
        public bool PrintOut(List<PrintString> listPrtStr)
        {
            // With Pos_print_eg on, every line's text is replaced in place through
            // ChsToEn.GetPrintTag, so the caller's PrintString objects are changed too.
            if (RetailGlobal.Pos_print_eg)
            {
                for (int i = 0; i < listPrtStr.Count; i++)
                {
                    listPrtStr[i].PrtSrt = ChsToEn.GetPrintTag(listPrtStr[i].PrtSrt);
                }
            }

            //写日志

            if (RetailGlobal.IsBillPrintLog)
            {
                // BillFile must contain a backslash; the part before the last one is created as a
                // directory if missing, and every line is then appended to the bill log file.
                string targetDir = RetailGlobal.BillFile.Substring(0, RetailGlobal.BillFile.LastIndexOf(@"\"));//取得目标文件目录
                if (!Directory.Exists(targetDir))//检查目标目录是否存在
                {
                    Directory.CreateDirectory(targetDir);
                }
                FileStream fs = new FileStream(RetailGlobal.BillFile, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);

                foreach (PrintString p in listPrtStr)
                {
                    sw.WriteLine(p.PrtSrt.ToString());
                }
                sw.Close();
                fs.Close();
            }
            // Window printers and the external scale printer only get the lines added to
            // _listWinPrtStr; nothing reaches paper until that buffer is flushed, as in PrintGZHK.
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                foreach (PrintString p in listPrtStr)
                {
                    _listWinPrtStr.Add(new t_pos_printer_out
                    {
                        FontName = RetailGlobal.FontName,
                        FontSize = RetailGlobal.FontSize,
                        BigFont = p.IsBigSize,
                        Text = p.PrtSrt
                    });
                }
            }
            else if (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter)
            {
                //外置秤，传小票行
                foreach (PrintString p in listPrtStr)
                {
                    _listWinPrtStr.Add(new t_pos_printer_out
                    {
                        FontName = RetailGlobal.FontName,
                        FontSize = RetailGlobal.FontSize,
                        BigFont = p.IsBigSize,
                        Text = p.PrtSrt
                    });
                }
            }
            else
            {

                BalanceBase ba = BalanceFatory.GetBll(BalanceFatory.Balance);
                // A PC-balance device receives the whole list in one call; otherwise lines go to
                // the POS printer one at a time.
                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && ba != null && ba._isPCBalance)
                {
                    ((IPCPrinterCashDrawerBase)ba).PrintOutDatail(listPrtStr);
                }
                else
                {
                    int num = 0;
                    foreach (PrintString p in listPrtStr)
                    {                       
                        if (RetailGlobal.PrinterName == "AW TH-58")
                        {
                            num++;
                            if (num > 10)
                            {
                                System.Threading.Thread.Sleep(500);
                                num = 0;
                            }
                        }
                        // The newline is appended to the PrintString itself, so the caller's
                        // objects carry a trailing "\n" after this call. IsBigSize chooses the
                        // large-font output.
                        p.PrtSrt = p.PrtSrt + "\n";
                        if (p.IsBigSize)
                            RetailGlobal.PosPrinter.PrintOutBig(p.PrtSrt);
                        else
                            RetailGlobal.PosPrinter.PrintOut(p.PrtSrt);
                        // BufferPrtNum, when positive, is a delay in milliseconds after each line.
                        if (RetailGlobal.BufferPrtNum > 0)
                            System.Threading.Thread.Sleep(RetailGlobal.BufferPrtNum);
                    }
                }
            }
            // Always returns true; errors from the file or printer surface as exceptions.
            return true;
        }

        /// <summary>
        /// 打印条
        /// </summary>
        /// <param name="strPrt"></param>
        /// <param name="isBigFont"></param>
        /// <returns></returns>
        public bool PrintOut(string strPrt, bool isBigFont)
        {

            // Single-line variant: only window printers are buffered. The scale-API and PC-balance
            // routes of the list overload are not checked here, so every other case prints
            // directly on the POS printer with a newline added to the local copy.
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                _listWinPrtStr.Add(new t_pos_printer_out
                {
                    FontName = RetailGlobal.FontName,
                    FontSize = RetailGlobal.FontSize,
                    BigFont = isBigFont,
                    Text = strPrt
                });
            }
            else
            {
                strPrt += "\n";
                if (isBigFont)
                    RetailGlobal.PosPrinter.PrintOutBig(strPrt);
                else
                    RetailGlobal.PosPrinter.PrintOut(strPrt);
            }
            return true;
        }

        /// <summary>
        /// 打印微外卖小票
        /// </summary>
        /// <returns></returns>
        public bool PrintWxOrder(string sheetNo, DataTable dtWDetail)
        {
            // Builds a delivery slip from the first row of dtWDetail, which must have at least one
            // row. The order number always prints; recipient, phone, address and delivery time
            // print only when deal_type is "1".
            List<PrintString> PrintStringList = new List<PrintString>();

            PrintStringList.Add(new PrintString("微单号:" + sheetNo));

            if (dtWDetail.Rows[0]["deal_type"].ToString() == "1")
            {
                PrintStringList.Add(new PrintString("收货人:" + dtWDetail.Rows[0]["orderman"].ToString()));
                PrintStringList.Add(new PrintString("收货人电话:" + dtWDetail.Rows[0]["ordertel"].ToString()));
                string sendAddress = "收货地址:" + dtWDetail.Rows[0]["send_address"].ToString();
                // An address wider than PrtLen in bytes is cut into 16-character chunks
                // (characters, not bytes). A 40-character address gives addAs 2 and chunks 0–15,
                // 16–31 and 32–39; at an exact multiple of 16 the last pass finds nothing left and
                // adds no line.
                if (System.Text.Encoding.Default.GetByteCount(sendAddress) > RetailGlobal.PrtLen)
                {
                    int addAs = sendAddress.Length / 16;
                    for (int i = 0; i < addAs + 1; i++)
                    {
                        if (sendAddress.Length - 16 * i > 0)
                            PrintStringList.Add(new PrintString(sendAddress.Substring(i * 16, sendAddress.Length - 16 * i > 16 ? 16 : sendAddress.Length - 16 * i)));
                    }
                }
                else
                {
                    PrintStringList.Add(new PrintString("收货地址:" + dtWDetail.Rows[0]["send_address"].ToString()));
                }
                // dealtime is converted from its string form, so a value Convert.ToDateTime cannot
                // parse throws; it prints as yyyy-MM-dd HH:mm.
                PrintStringList.Add(new PrintString("送货时间:" + Convert.ToDateTime(dtWDetail.Rows[0]["dealtime"].ToString()).ToString("yyyy-MM-dd HH:mm")));

            }
            // This method does not open, flush or close the printer; the caller must handle that
            // around it.
            PrintOut(PrintStringList);
            return true;
        }

        /// <summary>
        /// 打印外卖订单小票
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="dtWDetail"></param>
        /// <returns></returns>
        public bool PrintCHOrder(string sheetNo, DataTable dtWDetail)
        {
            // Same layout as PrintWxOrder for the other order type: address lines appear when
            // ch_state is "2", using the contact and mobile columns, and no delivery time is
            // printed.
            List<PrintString> PrintStringList = new List<PrintString>();

            PrintStringList.Add(new PrintString("外卖单号:" + sheetNo));

            if (dtWDetail.Rows[0]["ch_state"].ToString() == "2")
            {
                PrintStringList.Add(new PrintString("收货人:" + dtWDetail.Rows[0]["contact"].ToString()));
                PrintStringList.Add(new PrintString("收货人电话:" + dtWDetail.Rows[0]["mobile"].ToString()));
                string sendAddress = "收货地址:" + dtWDetail.Rows[0]["send_address"].ToString();
                if (System.Text.Encoding.Default.GetByteCount(sendAddress) > RetailGlobal.PrtLen)
                {
                    int addAs = sendAddress.Length / 16;
                    for (int i = 0; i < addAs + 1; i++)
                    {
                        if (sendAddress.Length - 16 * i > 0)
                            PrintStringList.Add(new PrintString(sendAddress.Substring(i * 16, sendAddress.Length - 16 * i > 16 ? 16 : sendAddress.Length - 16 * i)));
                    }
                }
                else
                {
                    PrintStringList.Add(new PrintString("收货地址:" + dtWDetail.Rows[0]["send_address"].ToString()));
                }
               
            }
            PrintOut(PrintStringList);
            return true;
        }

        /// <summary>
        /// 打印挂账回款小票
        /// </summary>
        /// <returns></returns>
        public bool PrintGZHK()
        {
            // The repayment slip goes out in two PrintOut batches with the payment summary printed
            // between them, then the buffer is flushed or the paper cut, and the printer is
            // closed. The printer must already be open.
            List<PrintString> PrtList = new List<PrintString>();
            PrtList.Add(new PrintString(string.Format("==========挂账回款凭证=======")));
            PrtList.Add(new PrintString(string.Format("收银台号：{0}", RetailGlobal.PosId)));
            PrtList.Add(new PrintString(string.Format("操作时间：{0}", RetailGlobal.DefDateTime.ToString("yyyy-MM-dd  HH:mm:ss"))));

            DataTable dt = this.DtGzPay;
            int i;
            string flowNo;
            decimal amt;
            // The header "交易编号：" precedes only the first row. Each row is two spaces, the trimmed
            // flow number right-aligned in 20, ", ", and the amount right-aligned in 8 with two
            // decimals: "A1" and 12.5 give 18 spaces, "A1", ", ", "   12.50".
            for (i = 0; i < dt.Rows.Count; i++)
            {
                flowNo = SIString.TryStr(dt.Rows[i]["flow_no"]);
                amt = SIString.TryDec(dt.Rows[i]["pay_amt0"]);
                if (i == 0)
                {
                    PrtList.Add(new PrintString("交易编号："));
                    PrtList.Add(new PrintString(string.Format("{0,2}{1,20}, {2,8}", "", flowNo.Trim(), amt.ToString("###0.00"))));
                }
                else
                    PrtList.Add(new PrintString(string.Format("{0,2}{1,20}, {2,8}", "", flowNo.Trim(), amt.ToString("###0.00"))));

            }
            PrintOut(PrtList);
            // Payment details come from the form's current _listPayFlow and _listSaleFlow, so they
            // must still hold this transaction when the slip is printed.
            PrintPayInfo(_listPayFlow, _listSaleFlow, false, false);
            // The same list is cleared and reused for the signature section.
            PrtList.Clear();
            // The cashier name is shown only when a cashier number exists; otherwise the
            // parentheses stay empty.
            PrtList.Add(new PrintString(string.Format("收 银 员：{0}({1})", RetailGlobal.CashierNo,
                RetailGlobal.CashierNo == null ? "" : RetailGlobal.CashierName)));
            PrtList.Add(new PrintString(string.Format("门店编码：{0}", RetailGlobal.BranchNo)));
            PrtList.Add(new PrintString("签    收："));
            PrintOut(PrtList);

            // The buffer is padded with NumPrinterNL lines, all blank except a final "." (3 gives
            // two blank lines and a dot). The whole buffer is then printed and cleared so the next
            // slip starts empty.
            if (RetailGlobal.PosPrinter.IsWindowPrinter)//窗口打印
            {
                for (int n = 0; n < RetailGlobal.NumPrinterNL; n++)
                {
                    if (RetailGlobal.NumPrinterNL == n + 1)
                        _listWinPrtStr.Add(new t_pos_printer_out
                        {
                            BigFont = false,
                            Text = "."
                        });
                    else
                        _listWinPrtStr.Add(new t_pos_printer_out
                        {
                            BigFont = false,
                            Text = "\r\n"
                        });
                }
                RetailGlobal.PosPrinter.PrintOut(_listWinPrtStr);
                _listWinPrtStr.Clear();
            }
            else if (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter)
            {
                // Same padding for the scale-API printer; each buffered line is then copied into
                // the scale library's own line type, sent in one Print call, and the buffer is
                // cleared.
                for (int n = 0; n < RetailGlobal.NumPrinterNL; n++)
                {
                    if (RetailGlobal.NumPrinterNL == n + 1)
                        _listWinPrtStr.Add(new t_pos_printer_out
                        {
                            BigFont = false,
                            Text = "."
                        });
                    else
                        _listWinPrtStr.Add(new t_pos_printer_out
                        {
                            BigFont = false,
                            Text = "\r\n"
                        });
                }
                if (_listWinPrtStr != null)
                {

                    List<EVMETOR.Balance.EVMETORPrintString> PrtList2 = null;
                    PrtList2 = new List<EVMETOR.Balance.EVMETORPrintString>();
                    EVMETOR.Balance.EVMETORPrintString p3;
                    foreach (t_pos_printer_out p in _listWinPrtStr)
                    {
                        p3 = new EVMETOR.Balance.EVMETORPrintString();
                        p3.IsBigSize = p.BigFont;
                        p3.PrtSrt = p.Text;
                        PrtList2.Add(p3);
                    }
                    RetailGlobal.EvmetorBalanceFactory.Print(PrtList2);
                    PrtList2.Clear();
                    _listWinPrtStr.Clear();
                }
            }
            else
            {
                // Direct printers received their lines already, so only the trailing empty lines
                // and the cut remain.
                RetailGlobal.PosPrinter.FooterEmptyLine();
                RetailGlobal.PosPrinter.PrintCut();//切纸
            }
            // The printer is closed on every path, and IsTOTConnectonServer is reset to false
            // afterwards.
            RetailGlobal.PosPrinter.ClosePrinter();
            RetailGlobal.IsTOTConnectonServer = false;
            return true;
        }


        /// <summary>
        /// Each call with _blChangeLocation set swaps the positions of the last-change and
        /// last-amount labels and their flag labels again, and moves three of them 10 px left. Two
        /// such calls therefore restore the order but leave a 20 px shift.
        /// </summary>
        public void ChangeControlLocaiton()
        {
            if (_blChangeLocation)
            {
                Point chgTmpPoint = lbLastChgText.Location;
                lbLastChgText.Location = lbLastAmtText.Location;
                lbLastAmtText.Location = chgTmpPoint;
                chgTmpPoint = lbLastAmtFlag.Location;
                lbLastAmtFlag.Location = lbLastChgFlag.Location;
                lbLastChgFlag.Location = chgTmpPoint;
                lbLastChgText.Left -= 10;
                lbLastChgFlag.Left -= 10;
                lbLastAmtText.Left -= 10;
                // Only on the first pass does the quick-checkout button get white text and a
                // caption built from the key bound to "tot", in lower case; initFrm is then
                // cleared.
                if (initFrm)
                {
                    btnFastTot.ForeColor = System.Drawing.Color.White;
                    btnFastTot.Text = string.Format("结算{0}", SIString.TryStr(GetKeyFunc(SIString.TryStr("tot")).pos_key).ToLower());
                }
                initFrm = false;
            }
            // The two label colors are applied on every call, whether or not positions were
            // swapped.
            lbLastChgText.ForeColor = System.Drawing.Color.FromArgb(244, 121, 32);
            lbBalQnty.ForeColor = _bColor;
        }
        /// <summary>
        /// 现金收款
        /// </summary>
        public void FunKeyTOT(string payWay = "")
        {
            // Checkout is refused when the local clock differs from the server's time, asked here,
            // by more than the allowed minutes in either direction. Offline no check is made.
            if (RetailGlobal.CheckServerTime)
                RetailGlobal.ServerTime = RetailGlobal.IsConnectonServer ? RetailGlobal.ServerBll.GetServerTime() : null;
            if (RetailGlobal.CheckServerTime  && RetailGlobal.ServerTime != null)
            {
                // The gap is checked in both directions; with an allowance of 5, a clock 7 minutes
                // ahead or behind blocks checkout.
                if (Math.Abs((DateTime.Now - RetailGlobal.ServerTime.Value).TotalMinutes) > RetailGlobal.CheckServerTimeAllowance)
                {
                    ShowMessage("本地时间变动异常,请将本地时间调整为正常时间");
                    return;
                }
            }
            // VipMustUse stops checkout until a member is entered. VipSaleMustUse below only opens
            // member entry and then lets checkout continue.
            if (!_vipSaleState && RetailGlobal.VipMustUse)
            {
                ShowMessage("请输入会员！");
                ClearInput();
                return;
            }
            if (!_vipSaleState && RetailGlobal.VipSaleMustUse)
            {
                ShowMessage("请输入会员！");
                FunKeyVipSale(false,null);
                ClearInput();
            }
            // When system parameter pos_open_ipmemo is "1" and the POS is in PLU state, a memo
            // dialog is shown; a non-cancelled, trimmed value is stored in showPayMemo.
            bool isOpenIpmemo = RetailGlobal.Bll.GetSysParm("pos_open_ipmemo") == "1";
            if (isOpenIpmemo)
            {
                if (_posState == PosOpState.PLU)
                {
                    FrmMemo memo = new FrmMemo("请输入销售单的备注", "");
                    _needSpecial = false;
                    memo.ShowDialog();
                    if (!memo.IsCancel)
                        RetailGlobal.showPayMemo = memo.MemoValue.Trim();
                }
            }

            // A sale with customer-order flow enabled is handed to FunKeyORD and ends here.
            if (CurSaleWay == PosSaleWay.Sale && IsOpenCusOrderFlow)
            {
                FunKeyORD();
                return;
            }
            // Stored-value return: saleable rows are copied into new flow and pay lists, saved
            // locally and on the server, and a slip is printed. Rows with negative quantity are
            // skipped.
            if (CurSaleWay == PosSaleWay.Return && IsTendReturnState)
            {
                List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow = new List<EVMETOR.MODEL.t_rm_saleflow>();
                List<t_rm_payflow> listPayFlow = new List<t_rm_payflow>();
                EVMETOR.MODEL.t_rm_vip_info vipInfo = null;
                DataTable dtReturnInfo = new DataTable();
                dtReturnInfo.TableName = "t_rm_vip_info";
                dtReturnInfo.Columns.Add("item_no");
                dtReturnInfo.Columns.Add("real_qty");
                dtReturnInfo.Columns.Add("sale_price");
                dtReturnInfo.Columns.Add("remain_qty");
                dtReturnInfo.Columns.Add("remain_amt");
                dtReturnInfo.Columns.Add("memo");

                decimal totalAmt = 0;
                int flowId = 1;
                foreach (var item in _listSaleFlow)
                {
                    if (item.sale_qnty < 0)
                        continue;
                    // saleFlowRow is the same object as item, so the rounding and renumbering
                    // below also change the entries of _listSaleFlow.
                    EVMETOR.MODEL.t_rm_saleflow saleFlowRow = item;
                    if (saleFlowRow != null)
                    {
                        if (vipInfo == null)
                            vipInfo = VipInfo;
                        // The number of decimals is the second character of PosSalePrcPointF and
                        // PosSaleAmtPointF ("F2" gives 2). With quantity 2, source 10.00 and sale
                        // 8.50, sale_money is 17.00 and pref_amt is 3.00.
                        saleFlowRow.source_price = Math.Round(item.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        saleFlowRow.sale_price = Math.Round(item.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        saleFlowRow.sale_money = Math.Round(saleFlowRow.sale_qnty * saleFlowRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        saleFlowRow.spec_flag = item.spec_flag;
                        saleFlowRow.pref_amt = Math.Round(saleFlowRow.sale_qnty * (saleFlowRow.source_price - saleFlowRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        saleFlowRow.counter_no = item.counter_no;
                        saleFlowRow.sale_man = item.sale_man;
                        saleFlowRow.sell_way = Convert.ToChar(PosSaleWay.Return);
                        saleFlowRow.card_id = item.card_id;
                        saleFlowRow.card_no = item.card_no;
                        saleFlowRow.spec_sheet_no = item.spec_sheet_no;
                        // The global salesman is overwritten per row, so the last kept row's
                        // salesman is the one used when saving.
                        RetailGlobal.SaleMan = item.sale_man;

                        // flow_id is renumbered 1, 2, 3… over the kept rows only.
                        saleFlowRow.flow_id = flowId;
                        totalAmt += saleFlowRow.sale_money;
                        listSaleFlow.Add(saleFlowRow);

                        // One return-info row per kept item goes to the server; remain_qty and
                        // remain_amt are left empty.
                        DataRow dtrow = dtReturnInfo.NewRow();
                        dtrow["item_no"] = item.item_no;
                        dtrow["real_qty"] = item.sale_qnty;
                        dtrow["sale_price"] = saleFlowRow.sale_price;
                        dtrow["memo"] = item.memo;
                        dtReturnInfo.Rows.Add(dtrow);

                        flowId++;
                    }
                }

                // With no kept rows, return mode ends, the POS switches to change state, and
                // nothing is saved.
                if (dtReturnInfo.Rows.Count <= 0)
                {
                    IsTendReturnState = false;
                    SetPosState(PosOpState.CHG);
                    _isCHG = true;
                    return;
                }

                // A single pay row of type "CFP" in RMB at rate 1 covers the whole total. vipInfo
                // comes from VipInfo at the first kept row and must not be null, since its card
                // fields are read here.
                t_rm_payflow payFlowRow = new t_rm_payflow();
                payFlowRow.flow_id = 1;
                payFlowRow.pay_way = "CFP";
                payFlowRow.coin_no = "RMB";
                payFlowRow.coin_rate =1;
                payFlowRow.sale_amount = totalAmt;
                payFlowRow.pay_amount = totalAmt;
                payFlowRow.pay_card = vipInfo.card_id;
                payFlowRow.convert_amt = totalAmt * 1;
                payFlowRow.sell_way = Convert.ToChar(PosSaleWay.Return);
                payFlowRow.vip_no = vipInfo.card_flowno;
                payFlowRow.card_id = vipInfo.card_id;
                payFlowRow.card_no = vipInfo.card_flowno;
                payFlowRow.oper_id = RetailGlobal.CashierNo;
                payFlowRow.oper_date = RetailGlobal.DefDateTime;
                payFlowRow.memo = "项目储值退货";
                payFlowRow.voucher_no = ReturnSrcFlowNo;

                listPayFlow.Add(payFlowRow);
                string flowNo = Gfunc.GetFlowNo();
                // In study mode nothing is saved locally or sent to the server. The flow number is
                // still advanced, the logs are written and the slip printed.
                if (!RetailGlobal.IsStudyFlag)
                {
                    // The bill is saved locally first and then the return is sent to the server
                    // with the same flow number.
                    RetailGlobal.Bll.SavePosBill(flowNo.Trim(), RetailGlobal.StoreNo,
                        RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId,
                        RetailGlobal.CashierNo, vipInfo, listSaleFlow, listPayFlow);
                    RetailGlobal.ServerBll.ReturnTend(RetailGlobal.BranchNo, flowNo.Trim(),
                        RetailGlobal.CashierNo, RetailGlobal.SaleMan, vipInfo.card_id,
                        vipInfo.card_flowno, dtReturnInfo);
                }
                Gfunc.SetFlowNo();
                IsTendReturnState = false;
                SetPosState(PosOpState.CHG);
                _isCHG = true;
                Gfunc.WriteSaleFlowLog(listSaleFlow);
                Gfunc.WritePayFlowLog(listPayFlow);
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "数据保存成功!", "付款数据保存成功,交易完毕。", 2);
                ShowMessage("已完成储值退货！");
                // The slip prints with the new flow number and the member's card and name before
                // the sale state is reset. No return follows, so the checks below and the final
                // FunKeyTOT call still run on the reset state.
                TendPrint(flowNo, vipInfo.card_flowno, vipInfo.vip_name, listSaleFlow, "B");
                ResetSaleState();
            }
            // Checkout is refused when every row is an exchange row ('B') with no normal row ('A'
            // or 'C'); rows with other sell ways count as neither.
            if (_curSaleWay == PosSaleWay.Sale && _listSaleFlow.Count > 0)
            {
                bool blsellNormal = false;
                bool blsellChange = false;
                foreach (EVMETOR.MODEL.t_rm_saleflow flow in _listSaleFlow)
                {
                    if (flow.sell_way == 'A' || flow.sell_way == 'C')
                        blsellNormal = true;
                    else if (flow.sell_way == 'B')
                        blsellChange = true;
                }
                if (blsellChange && !blsellNormal)
                {
                    ShowMessage("当前为换货操作，请选择需要换货的商品！");
                    return;
                }
            }
            // Returns made against a sheet must pass CheckReturnNumber before payment.
            if (_curSaleWay == PosSaleWay.Return && _IsReturnBySheet)
            {
                if (!CheckReturnNumber())
                    return;
            }

            // All checks passed; the other FunKeyTOT overload carries out payment with the chosen
            // pay way, which is empty by default.
            FunKeyTOT(false, payWay);
        }

    }
}
