/*
 * Builds the text lines of a point-of-sale receipt and hands them to PrintOut. PrintHeader takes
 * branch, store, salesman, cashier, sheet number and time from the first pay and sale records, or
 * from the session globals when either list is missing or empty. It formats them into left/right
 * pairs through PrintHeaderDetail, then adds the goods column captions. PrintAtOnceSaleRow formats
 * one sale item: quantity, price and amount with decimal formats chosen by settings, the item
 * number and name laid out by the PrtItemName mode, gift and stored marks, the original price,
 * combo parts, size and a byte-wrapped memo. Widths are measured in Encoding.Default bytes, and
 * nearly every choice is driven by flags on RetailGlobal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using eShop5POS;
using eShop5POS.Commen;
using eShop5POS.Kezhi;
using eShop5POS.MODEL;
using PubWShopFunc;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form,IFrmMain
    {
        /// <summary>
        /// 是否打印,是否打印交易流水更新数据库统一操作
        /// </summary>
        /// <param name="listSaleFlow">销售流水</param>
        /// <param name="listPayFlow">付款流水</param>
        /// <returns>是否打印</returns>
        public bool PrintHeader(List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow, List<eShop5POS.MODEL.t_rm_payflow> listPayFlow,bool rdmno)
        {
            // Every header value below is assigned in both branches of the data check, either from
            // the first records or from the session globals. That keeps the later formatting
            // independent of where the values came from.
            string tClsrNo;//收银员编号
            string tSalerNo; //营业员编号
            string tSalerName; //营业员名称
            string tClsrName; //收银员名称
            // The random code and sheet number start empty. Both branches overwrite them, so the
            // later Length and IsNullOrEmpty checks always see a value from one source.
            string strRdmNo = string.Empty;//金额返回的随机码
            string strFlowNo = string.Empty;//单号
            string tBranch, tBranchNm; //分店号，名称
            //分店与仓库分开    
            string tStore, tStoreNm; //仓库号，名称
            DateTime dtDateTime; //操作日期

            #region 小票头
            // isReturn ends true only when both lists are non-null and hold at least one record.
            // Any null or empty list clears it, so the header falls back to the session values
            // instead of indexing into an empty list.
            bool isReturn = true;
            if (listPayFlow == null)
            {
                isReturn = false;
            }
            else if (listPayFlow.Count < 1)
            {
                isReturn = false;
            }
            if (listSaleFlow == null)
            {
                isReturn = false;
            }
            else if (listSaleFlow.Count < 1)
            {
                isReturn = false;
            }
            //销售单打印检测
            if (isReturn)
            {
                //小票头取大小票第1条记录
                eShop5POS.MODEL.t_rm_payflow vItemPay = listPayFlow[0];
                // All header fields come from index 0 of each list. The pay record supplies
                // branch, salesman, cashier, date, sheet number and random code; the sale record
                // supplies only the store.
                EVMETOR.MODEL.t_rm_saleflow vItemSale = listSaleFlow[0];
                //小票头营业员只从销售主表取的话从销售明细也取一次营业员
                //小票数据如果存在多条的话，都从第1条取，这样会出打印小票的时候用户选择的收银员显示和明细收银员显示不一致，
                tBranch = SIString.SubChar(vItemPay.branch_no, 4);
                // The branch is the pay record's branch_no passed through SIString.SubChar with 4.
                // The store comes from the sale record's branch_no, so branch and store can print
                // different values on the same receipt.
                tBranchNm = RetailGlobal.Bll.GetBranchName(tBranch);
                //分店与仓库分开
                tStore = SIString.TryStr(vItemSale.branch_no).Trim();
                tStoreNm = RetailGlobal.Bll.GetBranchName(tStore);
                tSalerNo = SIString.TryStr(vItemPay.sale_man).Trim();
                tSalerName = RetailGlobal.Bll.GetSalerName(tSalerNo);
                // Salesman number "9999" bypasses the looked-up name and stores "9999" itself. The
                // name step further down then prints the default salesman text for it.
                if (tSalerNo == "9999")
                {
                    tSalerName = "9999";
                }
                tClsrNo = vItemPay.oper_id;
                tClsrName = RetailGlobal.Bll.GetCashierName(tClsrNo);
                dtDateTime = vItemPay.oper_date;
                strFlowNo = vItemPay.flow_no;
                strRdmNo = vItemPay.rdm_no;
            }
            else
            {
                // This fallback uses the logged-in session: branch, store, salesman and cashier
                // from RetailGlobal, and the date from DefDateTime.
                tBranch = RetailGlobal.BranchNo;
                tBranchNm = RetailGlobal.Bll.GetBranchName(tBranch);
                //分店与仓库分开        
                tStore = RetailGlobal.StoreNo;
                tStoreNm = RetailGlobal.Bll.GetBranchName(tStore);
                tSalerNo = RetailGlobal.SaleMan;
                tSalerName = RetailGlobal.Bll.GetSalerName(tSalerNo);
                if (tSalerNo == "9999")
                {
                    tSalerName = "9999";
                }
                tClsrNo = RetailGlobal.CashierNo;
                tClsrName = RetailGlobal.Bll.GetCashierName(tClsrNo);
                // The sheet number and random code are freshly generated here by Gfunc, not read
                // from any saved record.
                strFlowNo = Gfunc.GetFlowNo();
                strRdmNo = Gfunc.GetRandNo();
                dtDateTime = RetailGlobal.DefDateTime;
            }
            // The list that every header line is appended to. Its first lines depend on the title
            // settings below.
            List<PrintString> l_PrtStr = null;
            // 如果设置为提前打印标题可打印，则先打印标题，否则为收到钱款后打印标题
            if (RetailGlobal.IsAdvancePrintTitle && RetailGlobal.IsPrintAtOnce)
            {
                // With both advance-title and print-at-once set, no title lines are added here and
                // the list starts empty.
                l_PrtStr = new List<PrintString>();
            }
            else if (!_bIsPrintTitle)//获取金额打印凭条的标题
            {
                // When _bIsPrintTitle is false, PrintTitle(false) supplies the opening lines and
                // the header is appended after them.
                l_PrtStr = PrintTitle(false);
            }
            else
            {
                // When the title flag is already set, the list starts empty so the title is not
                // repeated.
                l_PrtStr = new List<PrintString>();
            }

            //打印牌号
            if (RetailGlobal.PrintFoodCardNo && !string.IsNullOrEmpty(FoodCardNo))
            {
                // The card number line is added only when the setting is on and FoodCardNo holds
                // text.
                l_PrtStr.Add(new PrintString("牌号:" + FoodCardNo, RetailGlobal.PrtLen, TextAlign.Left, true));
            }

            //打印单据的后五位流水号
            if (RetailGlobal.PrintLastSheetNo && strFlowNo.Length >= 5)
            {
                // Only the last five characters of the sheet number are shown, e.g. "A0012345"
                // prints "单号:12345". The Length >= 5 test keeps Substring from getting a negative
                // start.
                l_PrtStr.Add(new PrintString("单号:" + strFlowNo.Substring(strFlowNo.Length - 5), RetailGlobal.PrtLen, TextAlign.Left, true));
            }

            //为交易小票增加顶部信息部分如分店、仓库、营业员等
            string leftStr = string.Empty, rightStr = string.Empty, leftStr1 = string.Empty, rightStr1 = string.Empty;
            // Three left/right pairs feed three header rows: branch/store, salesman/cashier, and
            // sheet number/time.
            string leftStr2 = string.Empty, rightStr2 = string.Empty;
            // The branch label is built only when the number or the name is enabled. With both
            // flags set the text is "分店:" + number + " " + name; with only the name flag it is
            // "分店:" + name.
            if (RetailGlobal.PrintBranchNo || RetailGlobal.PrintBranchName)
            {
                leftStr = "分店:";
                if (RetailGlobal.PrintBranchNo)
                {
                    leftStr += tBranch + " ";
                }
                if (RetailGlobal.PrintBranchName)
                {
                    leftStr += tBranchNm;
                }
            }
            // The store label is built the same way from the store number and name flags.
            if (RetailGlobal.PrintStoreNo || RetailGlobal.PrintStoreName)
            {
                rightStr = "仓库:";
                if (RetailGlobal.PrintStoreNo)
                {
                    rightStr += tStore + " ";
                }
                if (RetailGlobal.PrintStoreName)
                {
                    rightStr += tStoreNm;
                }
            }
            // When Pos_print_eg is set, both labels are passed through ChsToEn.GetPrintTag before
            // layout.
            if (RetailGlobal.Pos_print_eg)
            {
                leftStr = ChsToEn.GetPrintTag(leftStr);
                rightStr = ChsToEn.GetPrintTag(rightStr);
            }
            // Places branch on the left and store on the right, or on separate lines when they do
            // not fit.
            PrintHeaderDetail(l_PrtStr, leftStr, rightStr);

            // The salesman is skipped here when saleMore is set. In that case PrintAtOnceSaleRow
            // prints a salesman line per item, and this row carries only the cashier.
            if (!saleMore)
            {
                if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
                {
                    leftStr1 = "营业员:";
                    // IsNullOrEmpty already excludes "", so the Trim test catches a
                    // whitespace-only number and prints "9999 " in its place.
                    if (RetailGlobal.PrintSaleManNo && !string.IsNullOrEmpty(tSalerNo))
                    {
                        if (tSalerNo.Trim() == "")
                        {
                            leftStr1 += "9999 ";
                        }
                        else
                        {
                            leftStr1 = leftStr1 + tSalerNo + " ";
                        }
                    }
                    if (RetailGlobal.PrintSaleManName)
                    {
                        // An empty looked-up name, or number "9999", prints "默认营业员 " instead of a
                        // name.
                        if (string.IsNullOrEmpty(tSalerName) || tSalerNo == "9999")
                        {
                            leftStr1 += "默认营业员 ";
                        }
                        else
                        {
                            leftStr1 += tSalerName;
                        }
                    }
                }
            }

            // The cashier label follows the same pattern: "收银员:" then the number and/or the name,
            // depending on the flags.
            if (RetailGlobal.PrintOperNo || RetailGlobal.PrintOperName)
            {
                rightStr1 = "收银员:";
                if (RetailGlobal.PrintOperNo)
                {
                    rightStr1 = rightStr1 + tClsrNo + " ";
                }
                if (RetailGlobal.PrintOperName)
                {
                    rightStr1 += tClsrName;
                }
            }
            PrintHeaderDetail(l_PrtStr, leftStr1, rightStr1);

            // By default the third row starts with "NO." plus the full sheet number.
            if (RetailGlobal.PrintSheetNo)
            {
                leftStr2 = "NO." + strFlowNo;
            }

            // The random code replaces the sheet number only when the caller passes rdmno = true,
            // both random-code settings are on, and a code exists. Otherwise the sheet number set
            // just above stays.
            if (rdmno && RetailGlobal.PrintRdmNo
                && RetailGlobal.EnRandomNum //随机码开关
                && !string.IsNullOrEmpty(strRdmNo))
            {
                leftStr2 = "NO." + strRdmNo;
            }
            // Time is printed as "yyyy.MM.dd HH:mm:ss" when seconds are enabled, or as "yyyy.MM.dd
            // HH:mm" otherwise, using the record date or DefDateTime.
            if (RetailGlobal.PrintTime)
            {
                if (RetailGlobal.PrintTimeSecond)
                {
                    rightStr2 = dtDateTime.ToString("yyyy.MM.dd HH:mm:ss");
                }
                else
                {
                    rightStr2 = dtDateTime.ToString("yyyy.MM.dd HH:mm");
                }
            }
            // The third header row: sheet number or random code on the left, time on the right.
            PrintHeaderDetail(l_PrtStr, leftStr2, rightStr2);

            // When both Kezhi factory switches are on, KezhiPrintComplement may append further
            // lines to the same list before the goods captions.
            if (KzMemberFactory.EnableNewPayKeZhi && KzMemberFactory.KZValidateCheck)
            {
                KzMemberConvertFactory.KezhiPrintComplement(this, l_PrtStr);
            }
            #endregion

            #region 商品明细头

            string strLine = string.Empty;

            // A dashed separator exactly PrtLen characters wide divides the header from the goods
            // captions.
            l_PrtStr.Add(new PrintString(
                "".PadLeft(RetailGlobal.PrtLen, '-')));

            // PrtItemName picks the caption of the item column. "2", "4" and "6" share one
            // caption, "7" uses a literal text, and every other value, including "1", falls to the
            // default.
            switch (RetailGlobal.PrtItemName)
            {
                case "3":
                    strLine = Language.GetString("#0281"); //"【扫描码】商品名称              " 商品名称与扫描码
                    break;
                case "2": //中英文名称
                case "4":
                case "6":
                    strLine = Language.GetString("#0282"); //"商品名称                        "有中文名称、双语名称
                    break;
                case "5":
                    strLine = Language.GetString("#0283"); // "商品名称/计量单位                " //商品名称/计量单位
                    break;
                case "7":
                    strLine = "英文名称";
                    break;
                default:
                    strLine = Language.GetString("#0284"); //"商品名称                        " 商品名称、货号
                    break;
            }
            // The caption is left-aligned to ItemLen so the price, quantity and amount captions
            // start at their column positions.
            if (RetailGlobal.Pos_print_eg)
            {
                strLine = Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(strLine), RetailGlobal.ItemLen, TextAlign.Left);

            }
            else
            {
                strLine = Gfunc.PrintStrAlign(strLine, RetailGlobal.ItemLen, TextAlign.Left);
            }
            // If the four column widths together exceed PrtLen, the item caption goes on its own
            // line and the numeric captions start a fresh line.
            if (RetailGlobal.PrtLen < RetailGlobal.QtyLen
                                          + RetailGlobal.PrcLen
                                          + RetailGlobal.CntLen
                                          + RetailGlobal.ItemLen)
            {
                l_PrtStr.Add(new PrintString(strLine));
                strLine = "";
            }

            // The captions are added in price, quantity, amount order, the same order
            // PrintAtOnceSaleRow uses when it joins strPrice, strQty and strSaleMoney.
            if (RetailGlobal.Pos_print_eg)
            {
                strLine += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0285")), RetailGlobal.PrcLen, TextAlign.Right);

                strLine += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0286")), RetailGlobal.QtyLen, TextAlign.Right);

                strLine += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0287")), RetailGlobal.CntLen, TextAlign.Right);
            }
            else
            {
                strLine += Gfunc.PrintStrAlign(Language.GetString("#0285"), RetailGlobal.PrcLen, TextAlign.Right);
                strLine += Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Right);
                strLine += Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);
            }
            l_PrtStr.Add(new PrintString(strLine));
            // The GetPrintTag pass runs over every line in the list, including title lines from
            // PrintTitle and labels already passed through it above.
            if (RetailGlobal.Pos_print_eg)
            {
                for (int i = 0; i < l_PrtStr.Count; i++)
                {
                    l_PrtStr[i].PrtSrt = ChsToEn.GetPrintTag(l_PrtStr[i].PrtSrt);
                }
            }
            // Only for that exact printer name, the logo handler runs and FlowNoImage receives the
            // finished list before it is printed.
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
            {
                PrintTopImageEventHandler();//打印LOGO
                FlowNoImage(l_PrtStr);
            }
            #endregion

            // The header is sent to the printer in one call. The method returns true on every
            // path, including when it fell back to session values.
            PrintOut(l_PrtStr);

            return true;

        }
        /// <summary>
        /// 10/11/12/13行，可以打印左右标题
        /// </summary>
        public bool PrintHeaderDetail(List<PrintString> listPrtStr, string leftStr, string rightStr)
        {
            //以左右形式输出。
            leftStr = SIString.TryStr(leftStr).Trim();
            // Both sides are made null-safe through SIString.TryStr and trimmed, so
            // whitespace-only text counts as empty in the tests below.
            rightStr = SIString.TryStr(rightStr).Trim();
            // With both sides present, the gap is sized in Encoding.Default bytes. Example: PrtLen
            // 32, left "NO.12345" (8 bytes), right "ABC 01" (6 bytes): PadLeft(18) gives 18 spaces
            // and a 32-byte line.
            if (leftStr != string.Empty && rightStr != string.Empty)
            {
                // The test is strict, so a pair whose byte count equals or exceeds PrtLen is split
                // into two lines, left first.
                if (RetailGlobal.PrtLen > System.Text.Encoding.Default.GetByteCount(leftStr + rightStr))
                {
                    listPrtStr.Add(new PrintString(leftStr + " ".PadLeft(RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(leftStr + rightStr)) + rightStr));
                }
                else
                {
                    listPrtStr.Add(new PrintString(leftStr));
                    listPrtStr.Add(new PrintString(rightStr));
                }
            }
            else if (leftStr != string.Empty)
            {
                // With one side empty only the other is added. With both empty, nothing is
                // appended.
                listPrtStr.Add(new PrintString(leftStr));
            }
            else if (rightStr != string.Empty)
            {
                listPrtStr.Add(new PrintString(rightStr));
            }
            // Always returns true; callers cannot tell from the result whether a line was added.
            return true;
        }
        private bool DiffSaleItem(List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow)
        {
            // A null or empty list reports no difference.
            if (listSaleFlow == null)
            {
                return false;
            }
            if (listSaleFlow.Count <= 0)
            {
                return false;
            }
            // Holds the previous record's sale_man. It is overwritten on every pass, including
            // with an empty value.
            string strSalerNo = "";
            foreach (var vItemSaleFlow in listSaleFlow)
            {
                // Only neighbours are compared, and only when both are non-empty. Example:
                // "01","02" returns true, but "01","","02" returns false because the empty record
                // resets the remembered value.
                if (strSalerNo != "" && vItemSaleFlow.sale_man != "" && vItemSaleFlow.sale_man != strSalerNo)
                {
                    return true;
                }
                strSalerNo = vItemSaleFlow.sale_man;
            }
            return false;
        }
        /// <summary>
        /// 20/21/22/23/24/25/120/121/122/123/124
        /// </summary>
        private List<PrintString> PrintAtOnceSaleRow(EVMETOR.MODEL.t_rm_saleflow saleItem, string strCounter, string strSaleMan, bool isPrint, bool saleMore)
        {
            // A scratch string reused throughout: first a quantity probe, then each built line
            // before it is added.
            string strLen = string.Empty;

            // Collects this item's lines. They are returned even when isPrint is false, so the
            // caller can print or reuse them.
            List<PrintString> l_PrtStr = new List<PrintString>();

            #region 小票头
            //打印营业员
            if (!RetailGlobal.IsPrintAtOnce && saleMore)
            {
                // The per-item salesman line appears only when not printing at once and saleMore
                // is set, and only if counter or salesman differs from the values passed in.
                // Reassigning those parameters below does not change the caller's variables.
                if (strCounter != SIString.TryStr(saleItem.counter_no).Trim() || strSaleMan != SIString.TryStr(saleItem.sale_man).Trim())
                {
                    strCounter = SIString.TryStr(saleItem.counter_no).Trim();
                    strSaleMan = SIString.TryStr(saleItem.sale_man).Trim();

                    string leftStr = string.Empty;
                    string rightStr = string.Empty;
                    // Builds "营业员:" plus the number, or "9999 " for a blank number, plus the
                    // looked-up name, or "默认营业员 " when no name is found.
                    if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
                    {
                        leftStr = "营业员:";
                        if (RetailGlobal.PrintSaleManNo)
                        {
                            if (strSaleMan.Trim() == "")
                            {
                                leftStr += "9999 ";
                            }
                            else
                            {
                                leftStr = leftStr + strSaleMan + " ";
                            }
                        }
                        if (RetailGlobal.PrintSaleManName)
                        {
                            string salerName = string.Empty;
                            salerName = RetailGlobal.Bll.GetSalerName(strSaleMan);
                            if (string.IsNullOrEmpty(salerName))
                            {
                                leftStr += "默认营业员 ";
                            }
                            else { leftStr += salerName; }
                        }
                    }
                    if (leftStr != string.Empty && rightStr != string.Empty)
                    {
                        if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(leftStr + rightStr))//这边不想去优化了
                        {
                            l_PrtStr.Add(new PrintString(leftStr));
                        }
                        else
                        {
                            strLen = leftStr + " ".PadLeft(RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(leftStr + rightStr), ' ') + rightStr;
                            l_PrtStr.Add(new PrintString(strLen));
                        }
                    }
                    else if (leftStr != string.Empty)
                    {
                        // Only the salesman text is filled in this block, so it is added as a
                        // single line.
                        l_PrtStr.Add(new PrintString(leftStr));
                    }
                    else if (rightStr != string.Empty)
                    {
                        l_PrtStr.Add(new PrintString(rightStr));
                    }
                }
            }
            #endregion

            #region body
            //以下是打印商品信息
            //首先得到各个数字部分的打印字符串，该数字部分的打印字符串最长的部分以及该数字打印部分的打印长度
            string strNoDigitFormat = "######.##";
            // These marks are appended to gift items (priced 0 with sell_way 'C'), stored items
            // (IsJC), or both, depending on the layout mode.
            string strGiveMark = "[赠]";
            string strJcMark = "[存]";
            string strGiveJcMark = "[赠|存]";
            // The quantity is first formatted with "######.##" and aligned to QtyLen. The aligned
            // text decides between the integer format and the decimal-setting formats below.
            strLen = saleItem.sale_qnty.ToString(strNoDigitFormat);
            strLen = Gfunc.PrintStrAlign(strLen, RetailGlobal.QtyLen, TextAlign.Right);
            if (strLen.Length > 0)
            {
                if (strLen.Substring(strLen.Length - 1) == ".")
                {
                    strNoDigitFormat = "####0";
                }
                else
                {
                    // QytDecDigts selects the quantity format. PadRight with a width no larger
                    // than the string leaves it unchanged, so 0 keeps "###0." and 1 keeps
                    // "###0.0". Values other than 0, 1, 3 or 4 use two decimals, e.g. 2.5 prints
                    // "2.50".
                    if (RetailGlobal.QytDecDigts == 0)
                    {
                        strNoDigitFormat = "###0.".PadRight(RetailGlobal.QytDecDigts, '#');
                    }
                    else if (RetailGlobal.QytDecDigts == 1)
                    {
                        strNoDigitFormat = "###0.0".PadRight(RetailGlobal.QytDecDigts, '#');
                    }
                    else if (RetailGlobal.QytDecDigts == 3)
                    {
                        strNoDigitFormat = "##0.000";
                    }
                    else if (RetailGlobal.QytDecDigts == 4)
                    {
                        strNoDigitFormat = "#0.0000";
                    }
                    else
                    {
                        strNoDigitFormat = "###0.00";
                    }
                }

                // With FreshItemPrint3 on, any item whose measure_type is not "0" always gets
                // three decimals, e.g. 1.2 prints "1.200".
                if (RetailGlobal.FreshItemPrint3 && saleItem.measure_type != "0")
                {
                    strNoDigitFormat = "##0.000";
                }
            }
            string strQty = saleItem.sale_qnty.ToString(strNoDigitFormat);
            // For sell_way 'B' the quantity is printed as the negative absolute value, so a stored
            // 2 or -2 both print as -2 in the chosen format.
            if (saleItem.sell_way == 'B')
            {
                strQty = (-System.Math.Abs(saleItem.sale_qnty)).ToString(strNoDigitFormat);
            }
            //称重还是记件只在结算界面区分，当天 称重95都要转为普通营业员，应该也要隐藏单价
            if (RetailGlobal.NotPrintPrice && saleItem.measure_type == "1")
            {
                strQty = "--";
            }
            strQty = Gfunc.PrintStrAlign(strQty, RetailGlobal.QtyLen, TextAlign.Right);

            // The price format follows PriceDecDigts with the same case table as the quantity,
            // e.g. 12.5 with the default prints "12.50".
            strNoDigitFormat = "#######0.00";
            switch (RetailGlobal.PriceDecDigts)
            {
                case 0:
                    strNoDigitFormat = "###0.".PadRight(RetailGlobal.PriceDecDigts, '#');
                    break;
                case 1:
                    strNoDigitFormat = "###0.0".PadRight(RetailGlobal.PriceDecDigts, '#');
                    break;
                case 3:
                    strNoDigitFormat = "##0.000";
                    break;
                case 4:
                    strNoDigitFormat = "#0.0000";
                    break;
                default:
                    strNoDigitFormat = "###0.00";
                    break;
            }

            string strPrice = "";
            // A price that differs from source_price is starred when PrtPromoteFlag is on. The
            // number is trimmed before the star so the star sits against the digits, e.g. "*8.50".
            if (saleItem.sale_price != saleItem.source_price && RetailGlobal.PrtPromoteFlag)
            {
                strPrice = "*" + saleItem.sale_price.ToString(strNoDigitFormat).Trim();
                strPrice = Gfunc.PrintStrAlign(strPrice, RetailGlobal.PrcLen, TextAlign.Right);
            }
            else
            {
                strPrice = Gfunc.PrintStrAlign(saleItem.sale_price.ToString(strNoDigitFormat), RetailGlobal.PrcLen, TextAlign.Right);
            }
            //称重还是记件只在结算界面区分，当天 称重95都要转为普通营业员，应该也要隐藏单价
            if (RetailGlobal.NotPrintPrice && saleItem.measure_type == "1")
            {
                strPrice = Gfunc.PrintStrAlign("--", RetailGlobal.PrcLen, TextAlign.Right);
            }
            // The original-price text, built from resource "#0288" and source_price. It is printed
            // only in the layouts below when the prices differ and PrtSource is set.
            string strOldPrice = Language.GetString("#0288") + saleItem.source_price.ToString(strNoDigitFormat); //"原价:"
            if (RetailGlobal.PrtRowDicount)
            {
                if (saleItem.sale_price != saleItem.source_price &&
                    saleItem.source_price != 0)
                {
                    // The discount rate is sale_price × 100 ÷ source_price rounded to a whole
                    // number, e.g. 8 against 10 gives " 折率:80%". The source_price check avoids
                    // dividing by zero.
                    strOldPrice = strOldPrice + " 折率:" + (((saleItem.sale_price * 100) / saleItem.source_price).ToString("0")) + "%";
                }
            }
            // The amount format follows AmtDecDigts with the same case table. The combo detail
            // further down reuses this format for component quantities.
            strNoDigitFormat = "#######0.00";
            switch (RetailGlobal.AmtDecDigts)
            {
                case 0:
                    strNoDigitFormat = "###0.".PadRight(RetailGlobal.AmtDecDigts, '#');
                    break;
                case 1:
                    strNoDigitFormat = "###0.0".PadRight(RetailGlobal.AmtDecDigts, '#');
                    break;
                case 3:
                    strNoDigitFormat = "##0.000";
                    break;
                case 4:
                    strNoDigitFormat = "#0.0000";
                    break;
                default:
                    strNoDigitFormat = "###0.00";
                    break;
            }
            // For sell_way 'B' the amount is also printed as a negative absolute value, matching
            // the quantity.
            string strSaleMoney = saleItem.sale_money.ToString(strNoDigitFormat);
            if (saleItem.sell_way == 'B')
            {
                strSaleMoney = (-System.Math.Abs(saleItem.sale_money)).ToString(strNoDigitFormat);
            }
            strSaleMoney = Gfunc.PrintStrAlign(strSaleMoney, RetailGlobal.CntLen, TextAlign.Right);


            //打印货号
            string strItemNo;
            // PrtItemNoZBM selects item_subno, untrimmed, instead of the trimmed item_no. Either
            // is padded to ItemLen.
            if (RetailGlobal.PrtItemNoZBM)
            {
                strItemNo = saleItem.item_subno;
            }
            else
            {
                strItemNo = saleItem.item_no.Trim();
            }
            strItemNo = Gfunc.PrintStrAlign(strItemNo, RetailGlobal.ItemLen, TextAlign.Left);

            //打印商品名称
            string strItemName;
            // Modes "1" and "2" print item_subname, and mode "7" prints item_englishname when it
            // is not "". All other cases print item_name.
            if (RetailGlobal.PrtItemName == "1" || RetailGlobal.PrtItemName == "2")
            {//中英文名称 中文
                strItemName = saleItem.item_subname;
            }
            else if (RetailGlobal.PrtItemName == "7" && saleItem.item_englishname!="")//英文名
            {
                strItemName = saleItem.item_englishname;
            }
            else
            {
                strItemName = saleItem.item_name;
            }
            // Mode "5" appends "/" and the item's unit from GetItemUnit, e.g. "Apple/kg".
            if (RetailGlobal.PrtItemName == "5")
            {
                strItemName = strItemName + "/" + RetailGlobal.Bll.GetItemUnit(saleItem.item_no);
            }
            // suit_flag "Y" prefixes "[主]" and "N" prefixes "[套]". Any other value leaves the name
            // unchanged.
            if (saleItem.suit_flag == "Y")
            {
                strItemName = "[主]" + strItemName;
            }
            else if (saleItem.suit_flag == "N")
            {
                strItemName = "[套]" + strItemName;
            }
            // The name is padded to ItemLen here. Some branches below Trim it again before joining
            // it with other text.
            strItemName = Gfunc.PrintStrAlign(strItemName, RetailGlobal.ItemLen, TextAlign.Left);

            // PrtItemName picks one of three layouts: "3" prints the item number in the item
            // column; "2", "4" and "5" print number and name; every other value prints the name
            // only.
            switch (RetailGlobal.PrtItemName)
            {
                case "3"://扫描码 不折行
                    {
                        if (RetailGlobal.PrtGifItemFlag)
                        {
                            if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')//赠送
                            {
                                if (!saleItem.IsJC)
                                {
                                    // The mark is fitted into the padded item number by passing
                                    // SubChar the number's byte count minus the mark's byte count,
                                    // then appending the mark at the end.
                                    strItemNo = SIString.SubChar(strItemNo,
                                        System.Text.Encoding.Default.GetByteCount(strItemNo) -
                                        System.Text.Encoding.Default.GetByteCount(strGiveMark)) +
                                                strGiveMark;
                                }
                                else
                                {
                                    strItemNo = SIString.SubChar(strItemNo,
                                        System.Text.Encoding.Default.GetByteCount(strItemNo) -
                                        System.Text.Encoding.Default.GetByteCount(strGiveJcMark)) +
                                                strGiveJcMark;
                                }
                            }
                            else
                            {
                                if (saleItem.IsJC)
                                {
                                    strItemNo = SIString.SubChar(strItemNo,
                                        System.Text.Encoding.Default.GetByteCount(strItemNo) -
                                        System.Text.Encoding.Default.GetByteCount(strJcMark)) +
                                                strJcMark;
                                }
                            }
                        }
                        else
                        {
                            if (saleItem.IsJC)
                            {
                                strItemNo = SIString.SubChar(strItemNo,
                                    System.Text.Encoding.Default.GetByteCount(strItemNo) -
                                    System.Text.Encoding.Default.GetByteCount(strJcMark)) +
                                            strJcMark;
                            }
                        }
                        if (RetailGlobal.ItemLen < System.Text.Encoding.Default.GetByteCount(strLen))
                        {
                            strItemNo = Gfunc.PrintStrAlign(strItemNo, RetailGlobal.ItemLen, TextAlign.Left);
                        }

                        // If all four columns fit in PrtLen, item number, price, quantity and
                        // amount share one line. Otherwise the numeric part is added first and the
                        // item number follows on its own line.
                        if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen + RetailGlobal.CntLen)
                        {
                            strLen = strItemNo + strPrice + strQty + strSaleMoney;
                        }
                        else
                        {
                            strLen = strPrice + strQty + strSaleMoney;
                            l_PrtStr.Add(new PrintString(strLen));
                            strLen = strItemNo;
                        }
                        l_PrtStr.Add(new PrintString(strLen));

                        // The original price is right-aligned to end at the quantity column: under
                        // item+price+quantity widths on a full line, or price+quantity widths when
                        // the line was split.
                        if (saleItem.sale_price != saleItem.source_price && RetailGlobal.PrtSource)
                        {
                            if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen + RetailGlobal.CntLen)
                            {
                                strLen = Gfunc.PrintStrAlign(strOldPrice, RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
                            }
                            else
                            {
                                strLen = Gfunc.PrintStrAlign(strOldPrice, RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
                            }
                            l_PrtStr.Add(new PrintString(strLen));
                        }
                    }
                    break;
                case "2"://中英名称
                case "4"://双语
                case "5"://带计量单位
                    {
                        // Cross-line mode joins trimmed number and name with "/" and aligns it to
                        // ItemLen. If the result is wider than PrtLen, the number gets its own
                        // line and the name continues alone.
                        if (RetailGlobal.PrtCnLineFlag)
                        {
                            strLen = strItemNo.Trim() + "/" + strItemName.Trim();
                            //将原来的截取中文改为左对齐输出
                            strLen = Gfunc.PrintStrAlign(strLen, RetailGlobal.ItemLen, TextAlign.Left);
                            if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(strLen))
                            {
                                //名称过长则要折行打印
                                strLen = strItemNo.Trim();
                                strLen = SIString.GetCEString(strLen, RetailGlobal.PrtLen);
                                l_PrtStr.Add(new PrintString(strLen));
                                strLen = strItemName.Trim();
                            }
                            if (RetailGlobal.PrtGifItemFlag)
                            {
                                if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')//赠送
                                {
                                    if (!saleItem.IsJC)
                                    {
                                        // If the mark would push the text past PrtLen, the item
                                        // number is added as a line only when no existing line
                                        // already equals it. The name plus mark then becomes the
                                        // next line.
                                        if (System.Text.Encoding.Default.GetByteCount(strLen + strGiveMark) > RetailGlobal.PrtLen)
                                        {
                                            bool exists = true;
                                            foreach (PrintString item in l_PrtStr)
                                            {
                                                if (item.PrtSrt == strItemNo.Trim())
                                                {
                                                    exists = false;
                                                }
                                            }
                                            if (exists)
                                            {
                                                strLen = strItemNo.Trim();
                                                l_PrtStr.Add(new PrintString(strLen));
                                            }
                                            strLen = strItemName.Trim() + strGiveMark;
                                        }
                                        else
                                        {
                                            strLen += strGiveMark;
                                        }
                                    }
                                    else
                                    {
                                        // The combined gift-and-stored mark uses the same overflow
                                        // split, but it adds the item number line without checking
                                        // for an existing one.
                                        if (System.Text.Encoding.Default.GetByteCount(strLen + strGiveJcMark) > RetailGlobal.PrtLen)
                                        {
                                            strLen = strItemNo.Trim();
                                            l_PrtStr.Add(new PrintString(strLen));
                                            strLen = strItemName.Trim() + strGiveJcMark;
                                        }
                                        else
                                        {
                                            strLen += strGiveJcMark;
                                        }
                                    }
                                }
                                else
                                {
                                    if (saleItem.IsJC)
                                    {
                                        if (System.Text.Encoding.Default.GetByteCount(strLen + strJcMark) > RetailGlobal.PrtLen)
                                        {
                                            strLen = strItemNo.Trim();
                                            l_PrtStr.Add(new PrintString(strLen));
                                            strLen = strItemName.Trim() + strJcMark;
                                        }
                                        else
                                        {
                                            strLen += strJcMark;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (saleItem.IsJC)
                                {
                                    if (System.Text.Encoding.Default.GetByteCount(strLen + strJcMark) > RetailGlobal.PrtLen)
                                    {
                                        strLen = strItemNo.Trim();
                                        l_PrtStr.Add(new PrintString(strLen));
                                        strLen = strItemName.Trim() + strJcMark;
                                    }
                                    else
                                    {
                                        strLen += strJcMark;
                                    }
                                }
                            }
                            // The name line, with any mark, is cut to PrtLen by GetCEString before
                            // it is added.
                            strLen = SIString.GetCEString(strLen, RetailGlobal.PrtLen);
                            l_PrtStr.Add(new PrintString(strLen));

                            // In cross-line mode the numbers go on a following row. The original
                            // price fills the item column when its character count fits ItemLen;
                            // otherwise it gets its own line and the item column is left blank.
                            if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                            {
                                if (strOldPrice.Length <= RetailGlobal.ItemLen)
                                {
                                    strLen = Gfunc.PrintStrAlign(strOldPrice, RetailGlobal.ItemLen, TextAlign.Left);
                                    strLen = strLen + strPrice + strQty + strSaleMoney;
                                }
                                else
                                {
                                    l_PrtStr.Add(new PrintString(strOldPrice));
                                    strLen = "".PadLeft(RetailGlobal.ItemLen, ' ') + strPrice + strQty + strSaleMoney;
                                }
                            }
                            else
                            {
                                strLen = "".PadLeft(RetailGlobal.ItemLen, ' ') + strPrice + strQty + strSaleMoney;
                            }
                            l_PrtStr.Add(new PrintString(strLen));
                        }
                        else
                        {
                            //不要求交叉打印，商品货号和名称先分别打印，如上次导致打印走纸离打印头比较多
                            if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
                            {
                                //货号和单价在一行输出
                                strLen = strItemNo + strPrice + strQty + strSaleMoney;
                            }
                            else
                            {
                                // The numbers could not share the line with the item number, so
                                // they are added first and the item number is added after them.
                                strLen = strPrice + strQty + strSaleMoney;
                                l_PrtStr.Add(new PrintString(strLen));
                                strLen = strItemNo;
                            }
                            l_PrtStr.Add(new PrintString(strLen));
                            // The name gets its own line, cut to PrtLen when too wide. Any mark
                            // then replaces its tail through SubChar, trimming the name by the
                            // mark's byte count so the line stays within PrtLen.
                            if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(strItemName))
                            {
                                strItemName = SIString.GetCEString(strItemName, RetailGlobal.PrtLen);
                            }
                            if (RetailGlobal.PrtGifItemFlag)
                            {
                                if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')//赠送
                                {
                                    if (!saleItem.IsJC)
                                    {

                                        if (System.Text.Encoding.Default.GetByteCount(strItemName + strGiveMark) > RetailGlobal.PrtLen)
                                        {
                                            strItemName = SIString.SubChar(strItemName, RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(strGiveMark)) + strGiveMark;
                                        }
                                        else
                                        {
                                            strItemName += strGiveMark;
                                        }
                                    }
                                    else
                                    {
                                        if (System.Text.Encoding.Default.GetByteCount(strItemName + strGiveJcMark) > RetailGlobal.PrtLen)
                                        {
                                            strItemName = SIString.SubChar(strItemName, RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(strGiveJcMark)) + strGiveJcMark;
                                        }
                                        else
                                        {
                                            strItemName += strGiveJcMark;
                                        }
                                    }
                                }
                                else
                                {
                                    if (saleItem.IsJC)
                                    {
                                        if (System.Text.Encoding.Default.GetByteCount(strItemName + strJcMark) > RetailGlobal.PrtLen)
                                        {
                                            strItemName = SIString.SubChar(strItemName, RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(strJcMark)) + strJcMark;
                                        }
                                        else
                                        {
                                            strItemName += strJcMark;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (saleItem.IsJC)
                                {
                                    if (System.Text.Encoding.Default.GetByteCount(strItemName + strJcMark) > RetailGlobal.PrtLen)
                                    {
                                        strItemName = SIString.SubChar(strItemName, RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(strJcMark)) + strJcMark;
                                    }
                                    else
                                    {
                                        strItemName += strJcMark;
                                    }
                                }
                            }

                            if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                            {
                                //当可以输出的长度小于输出的字符串长度即表示输出的名称将覆盖输出的原价，需要先将名称输出
                                if (System.Text.Encoding.Default.GetByteCount(strItemName + strOldPrice) > RetailGlobal.PrtLen)
                                {
                                    l_PrtStr.Add(new PrintString(strItemName));
                                    strLen = strOldPrice;
                                }
                                else
                                {
                                    strLen = strItemName + " " + strOldPrice;
                                }
                            }
                            else
                            {
                                strLen = strItemName;
                            }
                            // Whatever line results is cut to PrtLen before it is added.
                            strLen = SIString.GetCEString(strLen, RetailGlobal.PrtLen);
                            l_PrtStr.Add(new PrintString(strLen));
                        }
                    }
                    break;
                default://中文名称
                    {
                        // Name-only cross-line mode: the name prints alone, cut to PrtLen and with
                        // any mark put on through ReplaceEndChar. The numbers follow on the next
                        // row.
                        if (RetailGlobal.PrtCnLineFlag)
                        {
                            strLen = strItemName.Trim();
                            if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(strLen))
                            {
                                strLen = SIString.GetCEString(strLen, RetailGlobal.PrtLen);
                            }
                            if (RetailGlobal.PrtGifItemFlag)
                            {
                                if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')//赠送
                                {
                                    if (!saleItem.IsJC)
                                    {
                                        strLen = SIString.ReplaceEndChar(strLen, strGiveMark);
                                    }
                                    else
                                    {
                                        strLen = SIString.ReplaceEndChar(strLen, strGiveJcMark);
                                    }
                                }
                                else
                                {
                                    if (saleItem.IsJC)
                                    {
                                        strLen = SIString.ReplaceEndChar(strLen, strJcMark);
                                    }
                                }
                            }
                            else
                            {
                                if (saleItem.IsJC)
                                {
                                    strLen = SIString.ReplaceEndChar(strLen, strJcMark);
                                }
                            }
                            l_PrtStr.Add(new PrintString(strLen));

                            // The original price occupies the empty item column on the numbers row
                            // when its character count fits ItemLen. Otherwise it is printed above
                            // and the item column stays blank.
                            if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                            {
                                //当可以输出的长度小于输出的字符串长度即表示输出的名称将覆盖输出的原价，需要先将名称输出
                                if (strOldPrice.Length <= RetailGlobal.ItemLen)
                                {
                                    strLen = Gfunc.PrintStrAlign(strOldPrice, RetailGlobal.ItemLen, TextAlign.Left);
                                    strLen = strLen + strPrice + strQty + strSaleMoney;
                                }
                                else
                                {
                                    l_PrtStr.Add(new PrintString(strOldPrice));
                                    strLen = "".PadLeft(RetailGlobal.ItemLen, ' ') + strPrice + strQty + strSaleMoney;
                                }
                            }
                            else
                            {
                                strLen = "".PadLeft(RetailGlobal.ItemLen, ' ') + strPrice + strQty + strSaleMoney;
                            }
                            l_PrtStr.Add(new PrintString(strLen));
                        }
                        else
                        {
                            //按照RetailGlobal.ItemLen打印输出名称
                            strItemName = SIString.GetCEString(strItemName, RetailGlobal.ItemLen);
                            // The name has just been cut to ItemLen, so any mark set through
                            // ReplaceEndChar lands within the item column.
                            if (RetailGlobal.PrtGifItemFlag)
                            {
                                if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')//赠送
                                {
                                    if (!saleItem.IsJC)
                                    {
                                        strItemName = SIString.ReplaceEndChar(strItemName, strGiveMark);
                                    }
                                    else
                                    {
                                        strItemName = SIString.ReplaceEndChar(strItemName, strGiveJcMark);
                                    }
                                }
                                else
                                {
                                    if (saleItem.IsJC)
                                    {
                                        strItemName = SIString.ReplaceEndChar(strItemName, strJcMark);
                                    }
                                }
                            }
                            else
                            {
                                if (saleItem.IsJC)
                                {
                                    strItemName = SIString.ReplaceEndChar(strItemName, strJcMark);
                                }
                            }

                            // The name and numbers share a line when the four widths fit in
                            // PrtLen. Otherwise the numbers are added first and the name follows.
                            if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
                            {
                                strItemName = Gfunc.PrintStrAlign(strItemName, RetailGlobal.ItemLen, TextAlign.Left);
                                strLen = strItemName + strPrice + strQty + strSaleMoney;
                            }
                            else
                            {
                                strLen = strPrice + strQty + strSaleMoney;
                                l_PrtStr.Add(new PrintString(strLen));
                                strLen = strItemName;
                            }
                            l_PrtStr.Add(new PrintString(strLen));

                            // The original price is right-aligned to end under the quantity
                            // column, using the same width choice as the layout above.
                            if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
                            {
                                if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
                                {
                                    strLen = Gfunc.PrintStrAlign(strOldPrice, RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen, TextAlign.Right);
                                }
                                else
                                {
                                    strLen = Gfunc.PrintStrAlign(strOldPrice, RetailGlobal.QtyLen + RetailGlobal.PrcLen, TextAlign.Right);
                                }
                                l_PrtStr.Add(new PrintString(strLen));
                            }
                        }
                    }
                    break;
            }

            #endregion
            #region 套餐明细
            // Combo items with combine_sta "1" list their parts from GetCombsplit between start
            // and end marker lines. Nothing is added when the table is null or has no rows.
            if (RetailGlobal.PrintCombinaDetail && saleItem.combine_sta == "1")
            {
                DataTable dtCombsplit = RetailGlobal.Bll.GetCombsplit(saleItem.item_no);
                strLen = ";";
                if (dtCombsplit != null && dtCombsplit.Rows.Count > 0)
                {
                    strLen = "**明细开始**";
                    l_PrtStr.Add(new PrintString(strLen));
                    int j = 1;
                    foreach (DataRow row in dtCombsplit.Rows)
                    {
                        // Each part is numbered from 1. The title takes ItemLen+2 bytes and the
                        // blank price cell PrcLen-2, so the row keeps the normal total width.
                        string strTitle = SIString.GetCEString(j + "." + row["item_subname"].ToString(), RetailGlobal.ItemLen + 2);
                        strTitle = Gfunc.PrintStrAlign(strTitle, RetailGlobal.ItemLen + 2, TextAlign.Left);
                        string strTitlePrc = Gfunc.PrintStrAlign("", RetailGlobal.PrcLen - 2, TextAlign.Right);
                        // A part's quantity is its item_qty times the sold quantity, in the amount
                        // format. Example: item_qty 2 and sale_qnty 3 print "6.00" with the
                        // default format; unit_no fills the amount column.
                        string strTitleQty = (SIString.TryDec(row["item_qty"].ToString()) * saleItem.sale_qnty).ToString(strNoDigitFormat);
                        strTitleQty = Gfunc.PrintStrAlign(strTitleQty, RetailGlobal.QtyLen, TextAlign.Right);
                        string strTitleCnt = Gfunc.PrintStrAlign(row["unit_no"].ToString(), RetailGlobal.CntLen, TextAlign.Right);
                        strLen = strTitle + strTitlePrc + strTitleQty + strTitleCnt;
                        l_PrtStr.Add(new PrintString(strLen));
                        j++;
                    }
                    strLen = "**明细结束**";
                    l_PrtStr.Add(new PrintString(strLen));

                }
            }
            #endregion 
            #region 基础数据之服装尺码
            // The size line is added only when PrtBaseSnFlag is on and Item_Sn_No is neither null
            // nor empty.
            if (RetailGlobal.PrtBaseSnFlag && saleItem.Item_Sn_No != "" && saleItem.Item_Sn_No != null)
            {
                strLen = Language.GetString("#02952") + saleItem.Item_Sn_No;
                l_PrtStr.Add(new PrintString(strLen));
            }
            #endregion
            #region 商品备注
            // The memo, prefixed "备注:", is wrapped into lines of at most PrtLen bytes under
            // Encoding.Default.
            if (RetailGlobal.IsPrintMemo && !string.IsNullOrEmpty(saleItem.memo))
            {
                strLen = string.Format("备注:{0}",saleItem.memo);
                List<string> l_memoStr = new List<string>();


                int lenMemo = System.Text.Encoding.Default.GetByteCount(strLen);
                byte[] arrMemo = System.Text.Encoding.Default.GetBytes(strLen);

                int num = RetailGlobal.PrtLen;
                int curIndex = 0;
                string resultMemo = "";

                // Each pass decodes a PrtLen-byte chunk. While the decoded text ends with "?", one
                // byte is dropped from the chunk so a split double-byte character moves to the
                // next line. Example: PrtLen 32 and 70 bytes with no splits gives 32, 32 and 6.
                while (lenMemo > num)
                {
                    resultMemo = System.Text.Encoding.Default.GetString(arrMemo, curIndex, num);
                    while (resultMemo.EndsWith("?"))
                    {
                        num--;
                        resultMemo = System.Text.Encoding.Default.GetString(arrMemo, curIndex, num);
                    }
                    // If shrinking reaches zero bytes, the full PrtLen chunk is used as it is, so
                    // the loop always moves forward.
                    if (num == 0)
                    {
                        num = RetailGlobal.PrtLen;
                        resultMemo = System.Text.Encoding.Default.GetString(arrMemo, curIndex, num);
                    }
                    lenMemo -= num;
                    curIndex += num;  
                    l_memoStr.Add(resultMemo);
                    num = RetailGlobal.PrtLen;
                }
                // The remainder, at most PrtLen bytes, is always added as the last memo line.
                resultMemo = System.Text.Encoding.Default.GetString(arrMemo, curIndex, lenMemo);
                l_memoStr.Add(resultMemo);

                foreach (var item in l_memoStr)
                {
                    l_PrtStr.Add(new PrintString(item));
                }
               
            }
             #endregion

            // Printing is optional; the same list is returned whether or not it was sent to
            // PrintOut.
            if (isPrint)
            {
                PrintOut(l_PrtStr);
            }

            return l_PrtStr;
        }
    }
}
