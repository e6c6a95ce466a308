/*
 * Builds thermal-receipt output and handles keyboard input for the POS sale form. Each print
 * method collects PrintString lines, sized to RetailGlobal.PrtLen and the column widths, and hands
 * them to PrintOut; GetPayInfo instead returns plain strings for the caller to print. The footer
 * and title use the form's CurSaleWay to choose sale or return wording, and the footer can also
 * change SaleTotalPreAmt. FrmMain_KeyDown first settles a finished or viewed sale from _posState,
 * then routes the key to a built-in action or to a configured function through CallKeyFunc,
 * editing _inputText along the way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using eShop5POS.BLL;
using System.Text.RegularExpressions;
using Evmetor.Payments;
using EVMETOR.Common;
using System.Drawing.Imaging;
using EVMETOR.ESHOP5.Kezhi;
using PrintString = eShop5POS.Gfunc.PrintString;


namespace eShop5POS
{
    public partial class FrmMainNew : System.Windows.Forms.Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        #region 打印票尾
        /// <summary>
        /// 打印票尾
        /// </summary>
        /// <returns></returns>
        public bool PrintFootForMisara(List<t_rm_saleflow> listSaleFlow,List<eShop5POS.MODEL.t_rm_payflow> listPayFlow,bool isRePrint=false)
        {
            string cashierno;
            string salesman;
            string branch_no;
            string store_no;
            string flow_no = string.Empty ;
            string rndm_no= string.Empty;
            string sAddress = string.Empty;
            string branch_phone = string.Empty;
            DateTime dt;
            bool isSale;
            #region 从销售信息中获取打印信息
            #region 获取打印数据准确性
            // isSale ends up true only when both lists are non-null and each holds at least one
            // row; any null or empty list makes the footer fall back to the terminal's current
            // settings.
            isSale = true;
            if (listPayFlow == null)
            {
                isSale = false;
            }
            else
            {
                if (listPayFlow.Count < 1)
                {
                    isSale = false;
                }
            }
            if (listSaleFlow == null)
            {
                isSale = false;
            }
            else
            {
                if (listSaleFlow.Count < 1)
                {
                    isSale = false;
                }
            }
            #endregion
            if (isSale)
            {
                // Header values come from the first pay row and the first sale row only; later
                // rows are taken to share the same branch, cashier and flow.
                eShop5POS.MODEL.t_rm_payflow tempPayFlow = listPayFlow[0];
                t_rm_saleflow tempSaleFlow = listSaleFlow[0];
                // The branch number is cut to four characters with SIString.SubChar before it is
                // used for the branch-info lookup below.
                branch_no = SIString.SubChar(tempPayFlow.branch_no, 4);
                string sBranchName = RetailGlobal.Bll.GetBranchName(branch_no);
                store_no = SIString.TryStr(tempSaleFlow.branch_no).Trim();
                string sStoreName = RetailGlobal.Bll.GetBranchName(store_no);
                salesman = SIString.TryStr(tempPayFlow.sale_man).Trim();
                string sSalerName = RetailGlobal.Bll.GetSalerName(salesman);
                bool hasSalesman = false;
                if (salesman == "9999")
                {
                    hasSalesman = false;
                }
                else
                {
                    hasSalesman = true;
                }
                cashierno = tempPayFlow.oper_id;
                string sCashierName = RetailGlobal.Bll.GetCashierName(cashierno);
                dt = tempPayFlow.oper_date;
                flow_no = tempPayFlow.flow_no;
                rndm_no = tempPayFlow.rdm_no;
            }
            else
            {
                // With no sale data, the footer uses the terminal's own branch, store, salesman
                // and cashier from RetailGlobal, and the time comes from RetailGlobal.DefDateTime.
                branch_no = RetailGlobal.BranchNo;
                string sBranchName = RetailGlobal.Bll.GetBranchName(branch_no);
                store_no = RetailGlobal.StoreNo;
                string sStoreName = RetailGlobal.Bll.GetBranchName(store_no);
                salesman = RetailGlobal.SaleMan;
                string sSalerName = RetailGlobal.Bll.GetSalerName(salesman);
                bool hasSalesman = false;
                if (salesman == "9999")
                {
                    hasSalesman = false;
                }
                else
                {
                    hasSalesman = true;
                }
                cashierno = RetailGlobal.CashierNo;
                string sCashierName = RetailGlobal.Bll.GetCashierName(cashierno);
                // New flow and random numbers are generated here, because there is no stored pay
                // row to read them from.
                flow_no = Gfunc.GetFlowNo();
                rndm_no = Gfunc.GetRandNo();
                dt = RetailGlobal.DefDateTime;
            }
           // Address and phone come from the first row of the branch table; with no rows, both
           // stay empty and the footer still prints its labels.
           DataTable dt1=  RetailGlobal.Bll.GetBranchInfoByBike(branch_no);
           if (dt1.Rows.Count > 0 )
           {
               // The indexer returns DBNull rather than null for an empty cell, and
               // DBNull.ToString() gives an empty string, so an empty cell prints as an empty
               // field.
               sAddress = dt1.Rows[0]["address"] != null ? dt1.Rows[0]["address"].ToString() : "";
               branch_phone = dt1.Rows[0]["branch_tel"] != null ? dt1.Rows[0]["branch_tel"].ToString() : "";
           }
            #endregion

            #region 准备票尾打印数据
            #region 票尾打印数据准确性
            decimal dSaleAmt = this.SaleTotalAmt;
            decimal dSalePreAmt = this.SaleTotalPreAmt;
            decimal dSaleQty = 0;
            decimal dSaveAmt = 0;
            // The ?? empty-list fallback lets this loop run without throwing when listSaleFlow is
            // null.
            foreach (t_rm_saleflow tempSaleFlow1 in listSaleFlow ?? new List<t_rm_saleflow>())
            {
                if (tempSaleFlow1.sell_way == 'B') dSaleQty -= tempSaleFlow1.sale_qnty;
                else
                    dSaleQty += tempSaleFlow1.sale_qnty;
                if (tempSaleFlow1.sale_price == tempSaleFlow1.source_price)
                {
                    dSaveAmt += Math.Round(tempSaleFlow1.sale_price * tempSaleFlow1.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
            }
            #endregion
            decimal dBalanceAmt = 0;
            if (listPayFlow == null || listPayFlow.Count <= 0)
                dBalanceAmt = this.BalancePayAmt;
            else
            {
                string PayWay = listPayFlow[listPayFlow.Count - 1].pay_way;
                if (RetailGlobal.AllPayWAY && ("/CHQ/CRD/SAV/ZFB/WXF".Contains(PayWay)))
                {
                    dBalanceAmt = this.BalanceAllPayAmt;
                }
                else
                    dBalanceAmt = this.BalancePayAmt;
            }
            decimal dRetPaySum = 0;
            if (_bIsPrintAgaint && listPayFlow != null && listPayFlow.Count > 0)
            {
                dRetPaySum = listPayFlow[0].sale_amount;
            }

            // For a return, the amounts are forced negative whatever sign they arrive with.
            // SaleTotalPreAmt is a form field and is also forced negative in place.
            if (this.CurSaleWay == PosSaleWay.Return)
            {
                //退货时的处理
                dSaleAmt = -Math.Abs(dSaleAmt);
                dSalePreAmt = -Math.Abs(dSalePreAmt);
                dRetPaySum = -Math.Abs(dBalanceAmt);
                this.SaleTotalPreAmt = -Math.Abs(this.SaleTotalPreAmt);
            }

            // Footer lines are gathered here and sent to the printer in one PrintOut call at the
            // end.
            List<PrintString> ListStr = new List<PrintString>();
            #endregion

            #region 打印
            // index 1 makes PrintTitleSolidForMisara return a full-width row of asterisks with no
            // sale or return word, which serves as the footer's top rule; only its first entry is
            // used.
            ListStr.Add(this.PrintTitleSolidForMisara(true, 1)[0]);

            //收款员和收银机
            string strLine = "收款员:";
            // The trailing space after each value keeps a gap between the two halves that
            // PrintHeaderDetail places on one line.
            strLine += cashierno + " ";
            string strLine1 = "收款机:";
            strLine1 += RetailGlobal.PosId.Trim() + " ";
            this.PrintHeaderDetail(ListStr, strLine, strLine1);

            //打印单号和时间
            string printLine = string.Empty, printLine2 = string.Empty;
            // The sheet number and the time are each controlled by their own setting; with both
            // off, PrintHeaderDetail still receives two empty strings.
            if (RetailGlobal.PrintSheetNo)
            {
                printLine = "NO." + flow_no;
            }
            if (RetailGlobal.PrintTime)
            {
                // PrintTimeSecond only adds seconds to the pattern, giving "yyyy.MM.dd HH:mm:ss"
                // instead of "yyyy.MM.dd HH:mm".
                if (RetailGlobal.PrintTimeSecond)
                {
                    printLine2 = dt.ToString("yyyy.MM.dd HH:mm:ss");
                }
                else
                {
                    printLine2 = dt.ToString("yyyy.MM.dd HH:mm");
                }
            }

            this.PrintHeaderDetail(ListStr, printLine, printLine2);

            //打印小票地址
            strLine = "地址:";
            strLine += sAddress + " ";
            // Address and phone each get their own line, with an empty right half.
            this.PrintHeaderDetail(ListStr, strLine, string.Empty);

            //打印小票电话
            string strLine2 = "电话:";
            strLine2 += branch_phone + " ";
            this.PrintHeaderDetail(ListStr, strLine2, string.Empty);

            // Once the lines have been sent, the method returns true whatever the input.
            this.PrintOut(ListStr);
            return true;
            #endregion
        }
        #endregion


        #region 获取支付方式信息
        //得到付款情况
        public List<string> GetPayInfo(List<t_rm_saleflow> listSaleFlow, List<eShop5POS.MODEL.t_rm_payflow> listPayFlow, bool isRePrint=false)
        {
            string useString = string.Empty;
            decimal dPay = 0;
            decimal dChg = 0;
            string strBuf1 = string.Empty, strBuf2 = string.Empty, strPrt = string.Empty;
         
            // strPrt is the left-hand prefix, InfoLen wide, built from an empty string; each non-D
            // line below measures its width including this prefix.
            strPrt = Gfunc.PrintStrAlign("", RetailGlobal.InfoLen, TextAlign.Left);
            string temp = string.Empty;
            
            #region 判断此单是否会员小额支付单，如果是会员小额支付，需要屏蔽预存实际的支付金额。
            decimal levAmt=0;

            // When the system parameter pos_isvipsmallpay is "1", LEV payments are summed so their
            // total can be taken off the amounts printed below; for example, a 50.00 line with
            // 20.00 paid by LEV prints as 30.00.
            if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
            {
                // listPayFlow must be non-null here and in the main loop, because foreach over a
                // null list throws.
                foreach (eShop5POS.MODEL.t_rm_payflow pay in listPayFlow)
                {
                    if (pay.pay_way == "LEV")
                    {
                        levAmt += pay.pay_amount;
                    }
                }
            }
            #endregion
            List<string> ListStr = new List<string>();
            foreach (eShop5POS.MODEL.t_rm_payflow dr in listPayFlow)
            {
                //找零方式特殊处理，小票是否打印找零
                if (dr.pay_way.Trim().ToUpper() == "CHG" && !RetailGlobal.PosPrtChange)
                {
                    // Change rows are left off the receipt unless PosPrtChange is on.
                    continue;
                }
                // GIF rows are never printed.
                if (dr.pay_way.Trim().ToUpper() == "GIF")
                {
                    continue;
                }

                #region 微支付处理
                // The four scan-pay codes get a fixed display name; the assignment changes
                // pay_name on the caller's objects, not on a copy.
                if (dr.pay_way.ToUpper() == "SPY")
                {
                   dr.pay_name="扫码付";
                }
                else if (dr.pay_way.ToUpper() == "SWX")
                {
                    dr.pay_name = "扫码付_微信";
                }
                else if (dr.pay_way.ToUpper() == "SZF")
                {
                    dr.pay_name = "扫码付_支付宝";
                }
                else if (dr.pay_way.ToUpper() == "SUP")
                {
                    //云闪付
                    dr.pay_name = "扫码付_云闪付";
                }
                #endregion

                // Rows with sell_way D use their own layout: translated label, then pay name and
                // amount in columns dLen and dLen2 wide, which default to 20 and 10 unless
                // PayWayLen or PayLen is positive.
                if (dr.sell_way.ToString().Trim() == "D")
                {
                    int dLen = 20;
                    int dLen2 = 10;
                    if (RetailGlobal.PayWayLen > 0) { dLen = RetailGlobal.PayWayLen; }
                    if (RetailGlobal.PayLen > 0) { dLen2 = RetailGlobal.PayLen; }
                    dPay = dr.pay_amount;
                    temp = Language.GetString("#0218");
                    // The LEV total is subtracted from each D row, so with two D rows it is taken
                    // off both.
                    if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
                    {
                        //1、如果是会员小额支付，需要在此屏蔽掉预存实际支付的金额。
                        dPay = dPay - levAmt;
                    }
                    temp = Gfunc.PrintStrAlign(temp, RetailGlobal.InfoLen, TextAlign.Left);

                    // With OtherPayZh on and a currency other than RMB, the row shows a fixed
                    // converted-amount label and convert_amt instead of the pay name and
                    // pay_amount.
                    if (RetailGlobal.OtherPayZh && dr.coin_no != "RMB")
                    {
                        strBuf1 = Gfunc.PrintStrAlign("折合人民币", dLen, TextAlign.Left);
                        decimal decPayAmt = dr.convert_amt;
                        strBuf2 = Gfunc.PrintStrAlign(decPayAmt.ToString("##0.00"), dLen2, TextAlign.Right);
                    }
                    else
                    {
                        strBuf1 = Gfunc.PrintStrAlign(SIString.TryStr(dr.pay_name).Trim(), dLen, TextAlign.Left);
                        strBuf2 = Gfunc.PrintStrAlign(dPay.ToString("##0.00"), dLen2, TextAlign.Right);
                    }
                    
                    temp = temp + strBuf1 + strBuf2;
                    #region 打印
                    // A line padded to PrtLen fits only when PrtLen is greater than the sum of the
                    // three column widths; otherwise SIString.SubChar cuts it at PrtLen.
                    if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + dLen + dLen2)
                    {
                        temp = Gfunc.PrintStrAlign(temp, RetailGlobal.PrtLen, TextAlign.Left);
                    }
                    else
                    {
                        temp = SIString.SubChar(temp, RetailGlobal.PrtLen);
                    }
                    #endregion
                    // Nothing is added when IsCustSend and IsCustSendPrint are both set, but the
                    // line is still built.
                    if (!(RetailGlobal.IsCustSend && RetailGlobal.IsCustSendPrint))
                    {
                        ListStr.Add(temp);
                    }
                }
                else
                {
                    //找零特殊处理
                    if (dr.chg_amt > 0 && RetailGlobal.PosPrtChg)
                    {

                        int dLen = 20;
                        int dLen2 = 10;
                        if (RetailGlobal.PayWayLen > 0) { dLen = RetailGlobal.PayWayLen; }
                        if (RetailGlobal.PayLen > 0) { dLen2 = RetailGlobal.PayLen; }
                        dPay = dr.chg_amt;
                        temp = Language.GetString("#0218");
                        if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
                        {
                            //1、如果是会员小额支付，需要在此屏蔽掉预存实际支付的金额。
                            dPay = dPay - levAmt;
                        }
                        temp = Gfunc.PrintStrAlign(temp, RetailGlobal.InfoLen, TextAlign.Left);
                        strBuf1 = Gfunc.PrintStrAlign(SIString.TryStr(dr.pay_name).Trim(), dLen, TextAlign.Left);
                        strBuf2 = Gfunc.PrintStrAlign(dPay.ToString("##0.00"), dLen2, TextAlign.Right);

                        if (RetailGlobal.OtherPayZh)
                        {
                            strBuf1 = Gfunc.PrintStrAlign("人民币现金", dLen, TextAlign.Left);
                            temp = temp + strBuf1 + strBuf2;
                        }
                        else
                        {
                            //增加币别变位的换算
                            decimal pay_amount = Math.Round(dPay / dr.coin_rate, 2);

                            strBuf2 = Gfunc.PrintStrAlign(pay_amount.ToString("##0.00"), dLen2, TextAlign.Right);
                            temp = temp + strBuf1 + strBuf2;
                        }
                        #region 打印
                        if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + dLen + dLen2)
                        {
                            temp = Gfunc.PrintStrAlign(temp, dLen, TextAlign.Left);
                        }
                        else
                        {
                            temp=SIString.SubChar(temp, RetailGlobal.PrtLen);

                        }
                        #endregion

                    }


                    
                    // For all other pay ways, the printed line is rebuilt here from the pay name
                    // and amount, whatever the change block above produced.
                    strBuf1 = SIString.TryStr(dr.pay_name).Trim();

                    // Two specific pay names get "(含配送费)" added before alignment.
                    if (strBuf1 == "美团支付" || strBuf1 == "饿了么")
                    {
                        strBuf1 = strBuf1 + "(含配送费)";
                    }

                    strBuf1 = Gfunc.PrintStrAlign(strBuf1, RetailGlobal.PayWayLen, TextAlign.Left);
                    // Change is turned back into the row's currency by dividing by coin_rate,
                    // rounded to the places given by the second character of PosSaleAmtPointF, and
                    // then added to pay_amount; for example, chg_amt 10, coin_rate 1 and
                    // pay_amount 100 give 110.00.
                    dChg = Math.Round(dr.chg_amt / dr.coin_rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1))) + dr.pay_amount;
                    // When change printing is on, the tendered total dChg is shown; otherwise only
                    // pay_amount is shown.
                    if (RetailGlobal.PosPrtChg)
                    {
                        strBuf2 = Gfunc.PrintStrAlign(dChg.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);
                    }
                    else
                    {
                        strBuf2 = Gfunc.PrintStrAlign(dr.pay_amount.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);
                    }
                            bool isNowLine = false; // 是否另起1行打印
                            // Width is measured in bytes of the system's default ANSI encoding, so
                            // under a double-byte code page each Chinese character counts as two
                            // printer columns.
                            int tempLen = System.Text.Encoding.Default.GetByteCount(strPrt + strBuf1 + strBuf2);// 截最前面的空格，防止打印换行位置发生变化
                            if (RetailGlobal.PrtLen > tempLen)
                            {
                                // The gap fills the line out to PrtLen exactly; for example,
                                // PrtLen 32 and tempLen 28 give " ".PadLeft(4), which is four
                                // spaces between name and amount.
                                temp = strPrt + strBuf1 + " ".PadLeft(RetailGlobal.PrtLen - tempLen) + strBuf2;
                            }
                            else if (RetailGlobal.PrtLen == tempLen)
                            {
                                temp = strPrt + strBuf1 + strBuf2;
                            }
                            else
                            {
                                // If the line is too wide, the prefix is dropped and the name and
                                // amount are right-aligned to PrtLen.
                                if (strPrt.Trim() == "")
                                {
                                    temp = Gfunc.PrintStrAlign(strBuf1 + strBuf2, RetailGlobal.PrtLen, TextAlign.Right);
                                }
                                else
                                {
                                    // When the dropped prefix has visible text, isNowLine makes it
                                    // print on its own line just before this one.
                                    isNowLine = true;
                                    temp = Gfunc.PrintStrAlign(strBuf1 + strBuf2, RetailGlobal.PrtLen, TextAlign.Right);
                                }
                            }

                    if (!(RetailGlobal.IsCustSend && RetailGlobal.IsCustSendPrint))
                    {
                        // Blank lines are not added.
                        if (SIString.TryStr(temp).Trim() != string.Empty)
                        {
                            if (isNowLine)
                            {
                                ListStr.Add(strPrt);
                            }
                            ListStr.Add(temp);
                        }
                    }
                }
            }
            // The list holds plain strings in payment order; the caller is responsible for
            // printing them.
            return ListStr;
        }

        #endregion

        #region 打印表体
        /// <summary>
        /// Prints the item section: one block per sale row from PrintAtOnceSaleRow, then the
        /// component lines for any combination item, then a dashed rule.
        /// </summary>
        public bool PrintSaleItemForMisara(List<t_rm_saleflow> listTotalSaleFlow, List<t_rm_saleflow> listSaleFlow)
        {
            // Returns false without printing when there are no rows; a null list throws here.
            if (listSaleFlow.Count <= 0)
            {
                return false;
            }
            
            List<PrintString> ListStr = new List<PrintString>();
            string useStr = string.Empty;
            string saleMan = string.Empty;
            
            #region 循环打印
            bool diffflag = false;
            // DiffSaleItem runs over the full sale list, not just the rows printed here, and its
            // flag is passed to every row.
            diffflag = DiffSaleItem(listTotalSaleFlow);
            foreach (t_rm_saleflow dRow in listSaleFlow)
            {
                // saleMan holds the previous row's sale_man (empty for the first row), so each row
                // is formatted knowing who sold the row before it.
                List<PrintString> strRow = PrintAtOnceSaleRow(dRow, useStr, saleMan,false,diffflag);
                foreach (PrintString str in strRow)
                {
                    ListStr.Add(str);
                }
                #region 组合商品处理
                // A non-empty giftcert_no marks a combination item; its components are loaded by
                // item_no and printed under the parent row.
                if (!string.IsNullOrEmpty(dRow.giftcert_no))//如果组合商品
                {
                    List<t_bd_item_combsplit> list = RetailGlobal.Bll.GetListCombsplit(dRow.item_no);
                    //格式化
                    string strFormat = "";
                    // For 0 and 1 decimal places, PadRight does nothing because the requested
                    // width is shorter than the string, so the formats stay "###0." and "###0.0";
                    // 3 and 4 give fixed formats, and every other value uses two places, so 2.5
                    // prints as "2.50".
                    if (RetailGlobal.QytDecDigts == 0)
                        strFormat = "###0.".PadRight(RetailGlobal.QytDecDigts, '#');
                    else if (RetailGlobal.QytDecDigts == 1)
                        strFormat = "###0.0".PadRight(RetailGlobal.QytDecDigts, '#');
                    else if (RetailGlobal.QytDecDigts == 3)
                        strFormat = "##0.000";
                    else if (RetailGlobal.QytDecDigts == 4)
                        strFormat = "#0.0000";
                    else
                        strFormat = "###0.00";
                    foreach (t_bd_item_combsplit combsplit in list)
                    {
                        //打印格式化
                        string subname = RetailGlobal.Bll.GetItmeSubName(combsplit.item_no);
                        subname = Gfunc.PrintStrAlign(subname, RetailGlobal.ItemLen, TextAlign.Left);
                        // If the aligned name is still wider than ItemLen, the quantity cannot go
                        // in its column, so it is added after two spaces instead.
                        if (System.Text.Encoding.Default.GetByteCount(subname) > RetailGlobal.ItemLen) //如果名称长度比较长
                        {
                            //无法对齐时用这个
                            subname = subname + "  " + combsplit.item_qty.ToString(strFormat);
                        }
                        else
                        {
                            // Otherwise the quantity is right-aligned across the price and
                            // quantity columns together, PrcLen + QtyLen wide.
                            subname += Gfunc.PrintStrAlign(combsplit.item_qty.ToString(strFormat), RetailGlobal.PrcLen+RetailGlobal.QtyLen, TextAlign.Right);
                        }
                        PrintString ps = new PrintString(subname);
                        ListStr.Add(ps);

                    }
                }
                #endregion
                saleMan = dRow.sale_man;
            }
            // The closing rule is PrtLen dashes; a negative PrtLen gives an empty line, not an
            // exception.
            ListStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            // The translated text is appended to the status label rather than replacing it.
            lbMessage.Text = lbMessage.Text + Language.GetString("#0289");
            PrintOut(ListStr);

            #endregion
            return true;
        }

        /// <summary>
        /// 厨房联打印
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <returns></returns>
        private bool PrintSaleItemJCForMisara(List<t_rm_saleflow> listSaleFlow)
        {
            // Kitchen copy: the same row loop as PrintSaleItemForMisara, but with diffflag fixed
            // at false and with no combination-item components.
            if (listSaleFlow.Count <= 0)
            {
                return false;
            }

            List<PrintString> ListStr = new List<PrintString>();
            string useStr = string.Empty;
            string saleMan = string.Empty;

            #region 循环打印
            bool diffflag = false;
            foreach (t_rm_saleflow dRow in listSaleFlow)
            {
                List<PrintString> strRow = PrintAtOnceSaleRow(dRow, useStr, saleMan, false, diffflag);
                foreach (PrintString str in strRow)
                {
                    ListStr.Add(str);
                }
                saleMan = dRow.sale_man;
            }
            ListStr.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            lbMessage.Text = lbMessage.Text + Language.GetString("#0289");
            PrintOut(ListStr);

            #endregion
            return true;
        }
        #endregion

        #region 打印交易小票头尾

        /// <summary>
        /// Builds the title rule: a row of asterisks with the sale or return word in the middle, or
        /// a plain row of asterisks when index is 1; the list it returns is empty if nothing
        /// printable is left.
        /// </summary>
        public List<PrintString> PrintTitleSolidForMisara(bool isPrint, int index = 0)
        {
            string value = "";
            string cd = "***************";
            // Only Return prints 退货; every other sale way prints 销货.
            switch (this.CurSaleWay)
            {
                case PosSaleWay.Return:
                    value = "退货";
                    break;
                default:
                    value = "销货";
                    break;
            }
            List<PrintString> ListStr = new List<PrintString>();
            string strLine = "*****************" + value + "******************";

            // The fixed-width strings are used only when PrtLen is 4 or less; larger widths
            // rebuild the line below.
            if (index == 1)
            {
                strLine = "***************************************";
            }
            // The word is two Chinese characters, or four columns, so each side gets (PrtLen - 4)
            // / 2 asterisks; for example, PrtLen 32 gives 14 + word + 14 = 32 columns, and an odd
            // 33 still gives 32, because integer division drops the remainder.
            if (RetailGlobal.PrtLen > 4)
            {
                string len = "";
                cd = len.PadLeft(RetailGlobal.PrtLen < 0 ? 0 : Convert.ToInt32((RetailGlobal.PrtLen - 4) / 2), '*');
                strLine = cd + value + cd;
                if (index == 1)
                {
                    string str2 = "";
                    // With index 1, the whole line is PrtLen asterisks.
                    strLine = str2.PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '*');
                }
            }
            // The line goes through Gfunc.GetRealString, and only a non-empty result is added,
            // with width PrtLen and the alignment chosen by TitleAlpha4.
            string strline = Gfunc.GetRealString(strLine);
            if (!string.IsNullOrEmpty(strline))
            {
                ListStr.Add(new PrintString(strline, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha4)));
            }
            return ListStr;
        }
        #endregion

        #region 清空销售数据

        private void ResetSaleCursor()
        {
        }
        #endregion

        #region 清空收银数据

        private void ResetPayCursor()
        {
        }
        #endregion

        #region 设置光标文本

        public void SetCursorText()
        {
            switch (this._posState)
            {
                default:
                    break;
            }
        }
        #endregion

        #region 隐藏键盘光标

        private void HideCursor()
        {
            // Stopping timer_cursor halts the cursor display for keyboard input.
            timer_cursor.Enabled = false;
        }
        #endregion

        #region 显示键盘光标

        private void ShowCursor()
        {
            // The timer is enabled only when it is stopped; a running timer is left alone.
            if (timer_cursor.Enabled == false)
            {
                timer_cursor.Enabled = true;
            }
        }
        #endregion


        #region 按键处理

        /// <summary>
        /// Main key handler for the sale form. It runs on every key, and once more when a PLU
        /// shortcut key replays Enter. Any exception is shown in a message box rather than passed
        /// to the caller.
        /// </summary>
        public void FrmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Any key press sets the _intIdle counter back to 0.
            _intIdle = 0;
            string str = RetailGlobal.CashierNo;
            try
            {
                // After checkout (CHG), the next key starts a new sale, but only once payment has
                // ended and, with kitchen printing on, printing has ended too; until then the key
                // is ignored.
                if (this._posState == PosOpState.CHG)
                {
                    if (_isPrintEnd == false && RetailGlobal.Open_PrintKitchen == true)
                    {
                        return;
                    }
                    if (_isPayEnd == false)
                    {
                        return;
                    }
                    this._frmsale = 0;
                    this.ResetSaleState();
                }
                else if (this._posState == PosOpState.LOOK)
                {
                    // In LOOK state, the next key resets the sale state with both flags false
                    // before the key itself is handled.
                    this.ResetSaleState(false, false);
                }
                switch (e.KeyCode)
                {
                    //ESC操作
                    case Keys.Escape:
                        // Escape acts only in PLU state: it clears the salesman, marks the login
                        // form for RETURN LOGIN, resets certUseNum, closes the second window if
                        // there is one, and closes this form.
                        if (this._posState == PosOpState.PLU)
                        {
                            RetailGlobal.SaleMan = "";
                            _frmLogin.LoginParm = "RETURN LOGIN";
                            this._needSpecial = false;
                            certUseNum = new Dictionary<string, int>();
                            if (frmdouble != null)
                                frmdouble.Close();
                            Close();
                        }
                        break;
                    //读取系统版本
                    case Keys.F1:
                        FrmHelpInfo fhi = new FrmHelpInfo();
                        this._needSpecial = false;
                        fhi.ShowDialog();
                        // An OK result from the help dialog minimizes the main window.
                        if (fhi.DialogResult == DialogResult.OK)
                        {
                            this.WindowState = FormWindowState.Minimized;
                        }
                        break;
                    case Keys.F2:
                        #region old
                        if (this._posState == PosOpState.PAY)
                        {
                            return;
                        }
                        else if (this._posState != PosOpState.PLU)
                        {
                            return;
                        }
                        // F2 repeats the last entered item: it puts the last sale row's item_no
                        // into _inputText and runs FunKeyPLU(false). It works only in PLU state
                        // and never in self-checkout mode.
                        if (_autoPos) return;//自助结算不允许
                        if (this._listSaleFlow.Count <= 0) ShowMessage(Language.GetString("#0522"));
                        else
                        {
                            this._inputText = this._listSaleFlow[this._listSaleFlow.Count - 1].item_no.ToString();
                            this.FunKeyPLU(false);
                        }
                        #endregion
                        break;
                    case Keys.F3:
                        // F3 minimizes the window unless the local setting pos/windowskey in
                        // InitFile is "1".
                        if (Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile) == "1") break;
                        this.WindowState = FormWindowState.Minimized;
                        break;
                    //会员
                    case Keys.F4:
                        this.VipQuery();

                        break;
                    case Keys.F5:
                        this.ItemQuery();
                        break;
                    case Keys.F6:
                        this.StockQuery(false);
                        break;
                    //更换柜台
                    case Keys.F7:
                        this.ChangeStock();
                        break;
                    case Keys.F8:
                        CashAccount();
                        break;
                    //改密码
                    case Keys.F9:
                        this.ChangePwd();

                        break;
                    //信息
                    case Keys.F10:
                        this.GetMsgHandler();
                        break;
                    //挂单
                    case Keys.F11:
                        // The lock screen is refused while the sale has rows or payment is in
                        // progress.
                        if (bindingSaleFlow.Count > 0)
                        {
                            ShowMessage(Language.GetString("#0360"));//请完成本笔交易再操作
                            return;
                        }
                        if (this._posState == PosOpState.PAY)
                        {
                            ShowMessage(Language.GetString("#0022"));
                            return;
                        }
                        if (RetailGlobal.IsExitHangBill)
                        {
                            // With IsExitHangBill on, a positive count of held flows for this
                            // cashier is shown in the message and the lock is not opened.
                            int CashierIdHung = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                            if (CashierIdHung > 0)
                            {
                                this._needSpecial = false;
                                MessageBox.Show(string.Format(Language.GetString("#0515"), CashierIdHung), RetailGlobal.AppTitle);
                                break;
                            }
                        }
                        FrmLoginLock fl = new FrmLoginLock();
                        fl.LoginParm = "LOCK";
                        _intIdle = 0;

                        // The idle timer is stopped while the modal lock dialog is open and
                        // restarted after it closes, with the counter already set to 0.
                        timerIdle.Enabled = false;
                        this._needSpecial = false;
                        fl.ShowDialog();
                        timerIdle.Enabled = true;
                        break;
                    //系统设置
                    case Keys.F12:
                        SysSetUp();
                        break;
                    case Keys.Up:
                        // The arrow keys move the sale-list cursor only while the grid is not
                        // focused.
                        if (GvSaleFlow.Focused == false)
                        {
                            bindingSaleFlow.MovePrevious();
                        }
                        break;

                    case Keys.Down:
                        if (GvSaleFlow.Focused == false)
                        {
                            bindingSaleFlow.MoveNext();
                        }
                        break;
                    //退格
                    case Keys.Back:
                        // Backspace with no input does nothing; otherwise it removes the last
                        // character and shows the new length.
                        if (this._inputText.Length < 1)
                        {
                            return;
                        }
                        this._inputText = this._inputText.Substring(0, this._inputText.Length - 1);
                        SetCursorText();
                        if (this._inputText.Length == 0)
                        {
                            ShowMessage(string.Format(Language.GetString("#0011"), "0"));
                        }
                        else
                        {
                            ShowMessage(string.Format(Language.GetString("#0011"), this._inputText.Length.ToString()));
                        }
                        break;
                    //确定
                    case Keys.Return:
                        // In self-checkout mode, Enter sends the typed code to AutoPOSManager and
                        // clears it, unless a checkout check is running; it never reaches the PLU
                        // or payment handling below.
                        if (_autoPos)
                        {
                            if (_autoPosChecking == false)
                            {
                                AutoPOS.AutoPOSManager.SendSaleData(this._inputText);
                                this._inputText = "";
                            }
                            else
                            {
                                ShowMessage("自助结算中,不录入商品");
                            }
                            return;
                        }
                        if (this._posState == PosOpState.PLU)
                        {
                            // In PLU state, Enter is turned into a synthetic plu function record
                            // so it follows the same CallKeyFunc path as a mapped key.
                            t_rm_function entrykey = new t_rm_function();
                            entrykey.pos_key = "Enter";
                            entrykey.func_id = "plu";
                            entrykey.type = '1';
                            CallKeyFunc(entrykey);
                        }
                        else if (this._posState == PosOpState.PAY)
                        {
                            // In PAY state, Enter runs the function registered as rmb.
                            t_rm_function fun = GetKeyFunc("rmb");
                            CallKeyFunc(fun);
                        }
                        break;
                    //Page Up键
                    case Keys.Prior:
                        break;
                    //Page Down键
                    case Keys.Next:
                        break;
                    case Keys.Left:
                        break;
                    case Keys.Right:
                        break;
                    default:
                        {
                            // Other keys are turned into a key-code string with the Shift state
                            // included; an empty code is ignored.
                            string keycode = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);
                            if (keycode.Length > 0)
                            {
                                if (RetailGlobal.FunKeys.ContainsKey(keycode))
                                {
                                    ShowMessage(string.Format(Language.GetString("#0011"), "0"));
                                    // "." is refused as a function key and the function is not
                                    // run.
                                    if (keycode.Equals("."))
                                    {
                                        ShowMessage("小数点\".\"不允许使用该功能键，请更改POS功能键设置。");
                                        return;
                                    }
                                    // In cancel mode, a function key other than num, plu, zbm or
                                    // bul with empty input leaves cancel mode, shows a message and
                                    // clears input without running the function; any other case
                                    // falls through to the call below.
                                    if (this._isCancel == true)
                                    {
                                        String function_id = RetailGlobal.FunKeys[keycode].func_id.ToLower();

                                        if (function_id != "num" && function_id != "plu" && function_id != "zbm"

                                            && function_id != "bul" && InputText == "")
                                        {
                                            this._isCancel = false;
                                            ShowMessage(Language.GetString("#0195"));

                                            ClearInput();

                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // "+" is blocked when there are no sale rows but input has
                                        // been typed.
                                        if (keycode.Equals("+"))
                                        {
                                            if (bindingSaleFlow.Count <= 0 && (this._inputText.Length > 0))
                                            {
                                                ShowMessage(string.Format(Language.GetString("#0011"), this._inputText.Length.ToString()));
                                                return;
                                            }
                                        }
                                        // The ret function is blocked once the sale has rows.
                                        if (RetailGlobal.FunKeys[keycode].func_id.ToLower() == "ret")
                                        {
                                            if (bindingSaleFlow.Count > 0)
                                            {
                                                ShowMessage(Language.GetString("#0127"));
                                                return;
                                            }
                                        }
                                    }
                                    // The typed text is copied to GlobalNum just before the
                                    // function runs, so the function can read it.
                                    this.GlobalNum = this._inputText;
                                    CallKeyFunc(RetailGlobal.FunKeys[keycode]);
                                }
                                else if (keycode.Length == 1)
                                {
                                    // Without the scanner option, only letters, digits, "." and
                                    // "-" are added to the input; the regex matches any other
                                    // character, and a match means the key is dropped.
                                    if (!RetailGlobal.IsUseKLDScanner)//为了配合扫描枪输入字母条码,除了功能按键,所有只接受字母数字
                                    {
                                        Regex reg = new Regex("[^A-Za-z0-9\\.-]");
                                        if (!reg.IsMatch(keycode))
                                            this._inputText += keycode;
                                        reg = null;
                                    }
                                    // A single character that matches a PLU shortcut replaces the
                                    // input with that item number and replays Enter; Keys.Enter
                                    // and Keys.Return share one value, so the Return case handles
                                    // it. Only the first match is used.
                                    if (RetailGlobal.PluKeys.Count > 0)
                                    {
                                        foreach (KeyValuePair<string, t_sys_plukey> kv in
                                            RetailGlobal.PluKeys)
                                        {
                                            t_sys_plukey plukey = kv.Value;
                                            if (plukey.plu_key.ToString() == keycode)
                                            {
                                                this._inputText = plukey.item_no;
                                                this.FrmMain_KeyDown(this, new KeyEventArgs(Keys.Enter));
                                                break;
                                            }
                                        }
                                    }
                                    SetCursorText();
                                    // In scanner mode the shown length is one more than the
                                    // current input, because the character was not added to
                                    // _inputText here.
                                    if (RetailGlobal.IsUseKLDScanner)
                                    {
                                        ShowMessage(string.Format(Language.GetString("#0011"), (_inputText.Length + 1).ToString()));
                                    }
                                    else
                                    {
                                        ShowMessage(string.Format(Language.GetString("#0011"), this._inputText.Length.ToString()));
                                    }
                                }
                                else
                                {
                                    // A multi-character code that is not a function key is
                                    // reported as unassigned with message #0012.
                                    this._msgString = string.Format(Language.GetString("#0012"), keycode);
                                    ShowMessage(this._msgString);
                                }
                            }
                        } break;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is shown, and Cancel is the default button.
                this._msgString = Language.GetString("#0013") + "\r\n\r\n" + ex.ToString();
                this._needSpecial = false;
                MessageBox.Show(this._msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            }
        }
        #endregion

        #region 打印微订单发货凭证
        /// <summary>
        /// Prints a delivery slip for the order in _wSheetNo, unless IsVeilPrint is set or the
        /// order has no detail rows.
        /// </summary>
        public void WOrderPrint()
        {
            if (!IsVeilPrint)
            {
                // Customer name, phone and address are read from the first detail row only.
                DataTable dt = RetailGlobal.Bll.GetWOrderNewDetail(_wSheetNo);
                if (dt.Rows.Count > 0)
                {
                    string title = "==========发货凭证==========";
                    //微订单号
                    string sheetNo = string.Format("微订单号:{0}", _wSheetNo.Trim());
                    //客户姓名
                    string orderman = string.Format("客户姓名:{0}", dt.Rows[0]["orderman"].ToString().Trim());
                    //联系电话
                    string ordertel = string.Format("联系电话:{0}", dt.Rows[0]["ordertel"].ToString().Trim());
                    //地址
                    string address = string.Format("地    址:{0}", dt.Rows[0]["send_address"].ToString().Trim());
                    //打单日期
                    string printDate = string.Format("打单日期:{0}", RetailGlobal.DefDateTime.ToString("yyyy-MM-dd  HH:mm:ss"));
                    //签收
                    string signStr = "签    收:";
                    List<string> head = new List<string>();
                    head.Add(title);
                    head.Add(sheetNo);
                    head.Add(orderman);
                    head.Add(ordertel);
                    head.Add(address);
                    head.Add(printDate);
                    head.Add(signStr);

                    List<string> body = new List<string>();

                    // The quantity column is half of whatever width the item column leaves; for
                    // example, PrtLen 32 and ItemLen 16 give 8.
                    int rightLen = (RetailGlobal.PrtLen - RetailGlobal.ItemLen) / 2;

                    // Each body line is the item name aligned to ItemLen followed by real_qty in
                    // "0.00" format, after a header line with the same layout.
                    body.Add(string.Format("{0}{1}", Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign("数量", rightLen, TextAlign.Right)));
                    foreach (DataRow row in dt.Rows)
                    {
                        string itemName = SIString.TryStr(row["item_name"]);
                        decimal qty = SIString.TryDec(row["real_qty"]);
                        body.Add(string.Format("{0}{1}", Gfunc.PrintStrAlign(itemName, RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign(qty.ToString("0.00"), rightLen, TextAlign.Right)));
                    }

                    // The printer is opened, Gfunc's print list is cleared, the header and body
                    // are added and sent, and the printer is closed, in that order.
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    Gfunc.ListWinPrtStrClear();
                    Gfunc.PrintHeader(string.Empty, false);
                    Gfunc.PrintVipDecAtOnce(head, body);
                    Gfunc.SendToPrint(true);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
            }
        }
        #endregion
    }
}
