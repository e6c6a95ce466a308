/*
 * Builds the payment section of a POS receipt for a sale or a return and sends it to the printer.
 * PrintPayInfoForZkl starts from the form's running totals and removes gifted-item amounts from
 * them. For returns it makes the amounts negative. It then appends lines to a List<PrintString> in
 * a fixed order: count and amount headers, one block per payment row with card balances and memos,
 * the change line, credit-customer details, member details and a payment memo. The finished list
 * goes to PrintOut. RetailGlobal flags and system parameters read through
 * RetailGlobal.Bll.GetSysParm switch most lines on or off. The method also changes shared state:
 * it may negate the SaleTotalPreAmt property, rename pay_name on scan-pay rows, append to the
 * first pay row's memo, reset _isWStorePrintScore, and clear RetailGlobal.GiftTempStr and
 * sometimes showPayMemo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class FrmMainNew : Form,IFrmMain
    {
        #region 打印小票
        /// <summary>
        /// 功能:打印小票付款信息
        /// </summary>
        public bool PrintPayInfoForZkl(List<t_rm_payflow> listPayFlow, List<t_rm_saleflow> listSaleFlow, List<t_rm_saleflow> listGoods,bool isRePrint = false, bool isSPrint = false)
        {
            // With no payment rows nothing is queued or printed and the caller gets false; every
            // other path reaches PrintOut and returns true.
            if (listPayFlow.Count <= 0)
            {
                return false;
            }
            //构建打印内容List
            List<PrintString> lPrint = new List<PrintString>();

            // Local copies of the form totals, so the gift deduction and clamping below do not
            // write back to the properties; the SaleTotalPreAmt property itself is still read and
            // changed later.
            decimal saleTotalAmt = SaleTotalAmt;
            decimal saleTotalPreAmt = SaleTotalPreAmt;
            decimal saleTotalPreAmtForZkl = SaleTotalPreAmtForZkl;
            decimal zssumamt = 0;
            decimal zsgoodsumamt = 0;
            // When PosPrnSendAmt is on, pref_amt of rows with sell_way 'C' and a zero sale_price
            // is summed separately for the sale flow and the goods list. Each sum is then removed
            // from its matching discount total and printed later as the gift amount.
            if (RetailGlobal.PosPrnSendAmt)
            {
                foreach (var item in listSaleFlow)
                {
                    if (item.sell_way == 'C' && item.sale_price == 0)
                    {
                        zssumamt += item.pref_amt;
                    }
                }
                foreach (var item in listGoods)
                {
                    if (item.sell_way == 'C' && item.sale_price == 0)
                    {
                        zsgoodsumamt += item.pref_amt;
                    }
                }
            }
            saleTotalPreAmt = saleTotalPreAmt - zssumamt;
            saleTotalPreAmtForZkl = saleTotalPreAmtForZkl - zsgoodsumamt;
            // Only sales clamp a discount that went negative after the gift deduction to zero;
            // returns keep the value and make it negative below.
            if (CurSaleWay == PosSaleWay.Sale)
            {
                if (saleTotalPreAmt < 0)
                {
                    saleTotalPreAmt = 0;
                }
                if (saleTotalPreAmtForZkl < 0)
                {
                    saleTotalPreAmtForZkl = 0;
                }
            }
            string strInfo = string.Empty;
            // In print-at-once mode a dashed rule PrtLen characters wide separates this section
            // from what precedes it.
            if (RetailGlobal.IsPrintAtOnce)
            { lPrint.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-'))); }
            //计算数量，原价金额，优惠金额
            decimal dCount = 0, dPriceAmt = 0, dPreAmt = 0, dpiece = 0;
            string strCountPrice = string.Empty;
            string strPrice = string.Empty;
            string strDisPrice = string.Empty;
            string strRealPrice = string.Empty;
            // Net item and piece counts: rows with sell_way 'B' are subtracted and all other rows
            // are added, so three sold plus one 'B' row of one item gives a count of 2.
            foreach (var flow in listSaleFlow)
            {
                if (flow.sell_way == 'B')
                {
                    dCount -= flow.sale_qnty;
                    dpiece -= flow.PieceQty;
                }
                else
                {
                    dCount += flow.sale_qnty;
                    dpiece += flow.PieceQty;
                }
                if (flow.sale_price == flow.source_price)
                {
                    // The rounding precision is the second character of PosSaleAmtPointF; a
                    // setting of "F2" rounds each line amount to 2 decimals.
                    dPriceAmt += Math.Round(flow.sale_price * flow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
            }

            //原小票不显示优惠金额解决方法：
            decimal dReAmt = 0;
            if (listPayFlow.Count <= 0)
            {
                dReAmt = BalancePayAmt;
            }
            else
            {
                // Only the last payment row decides which balance to use. When AllPayWAY is on and
                // its pay_way appears as a substring of the slash-separated list, BalanceAllPayAmt
                // is used; otherwise BalancePayAmt is used.
                string strPayWay = listPayFlow[listPayFlow.Count - 1].pay_way;
                if (RetailGlobal.AllPayWAY && @"/CHQ/CRD/SAV/ZFB/WXF".Contains(strPayWay))
                {
                    dReAmt = BalanceAllPayAmt;
                }
                else
                {
                    dReAmt = BalancePayAmt;
                }
            }
            decimal sumAmt = dReAmt;
            // A reprint takes the amount from the first stored payment row instead of the live
            // balance.
            if (_bIsPrintAgaint)
            {
                sumAmt = listPayFlow[0].sale_amount;
            }
            //退货的时候在补打小票的时候所有的钱都是负的
            if (CurSaleWay == PosSaleWay.Return)
            {
                // Math.Abs before negation keeps returns negative whichever sign the totals arrive
                // with: 50 and -50 both become -50.
                saleTotalAmt = -Math.Abs(saleTotalAmt);
                saleTotalPreAmt = -Math.Abs(saleTotalPreAmt);
                saleTotalPreAmtForZkl = -Math.Abs(saleTotalPreAmtForZkl);
                sumAmt = -Math.Abs(dReAmt);
                // This forces the SaleTotalPreAmt property itself negative rather than the local
                // copy. It is read again later when the real-amount line is built.
                SaleTotalPreAmt = -Math.Abs(SaleTotalPreAmt);
                // A return with no balance to show falls back to the already-negated sale total.
                if (dReAmt == 0) { sumAmt = saleTotalAmt; }//如果没有CHQorCRD就等于总金额
            }
            //退货时还是显示总金额
            strCountPrice = Language.GetString("#0291") + dCount.ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts));
            if (RetailGlobal.IsPrtPiece)
            {
                strCountPrice = strCountPrice + " 件数:" + dpiece.ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts));
            }
            // When pos_item_brandprint is "1", the count line is blanked even if it was built
            // above.
            if (RetailGlobal.Bll.GetSysParm("pos_item_brandprint") == "1")
            {
                strCountPrice = string.Empty;
            }

            strPrice = Language.GetString("#0294") + saleTotalAmt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            if (RetailGlobal.PrtAllAmt)
            {
                strPrice = strPrice + "(" + saleTotalPreAmt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts)) + ")";
            }

            // Header detail lines are skipped only when IsCustSend and IsCustSendPrint are both
            // true; the same test guards the other header and payment lines below.
            if (RetailGlobal.IsCustSend == false || RetailGlobal.IsCustSendPrint == false)
            {
                PrintHeaderDetail(lPrint, strCountPrice, strPrice);
            }

            if (RetailGlobal.IsPrtDis)
            {
                strDisPrice = Language.GetString("#0293") + saleTotalPreAmtForZkl.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            }

            if (RetailGlobal.PrtNoSpec)
            {
                // This adds the SaleTotalPreAmt property, not the gift-adjusted local, to the sale
                // total. On a return the property was already made negative above.
                strRealPrice = Language.GetString("#0295") + (SaleTotalPreAmt + saleTotalAmt).ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            }
            else if (RetailGlobal.IsPrtRealAmt)
            {
                strRealPrice = Language.GetString("#02951") + sumAmt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            }

            if (RetailGlobal.IsCustSend == false || RetailGlobal.IsCustSendPrint == false)
            {
                PrintHeaderDetail(lPrint, strDisPrice, strRealPrice);
            }

            string strCashierFlow = string.Empty;
            string strZsPef = string.Empty;
            // When both flags are on, the real amount goes on a separate line paired with the gift
            // amount. Otherwise the gift amount, if enabled, is printed alone.
            if (RetailGlobal.IsPrtRealAmt && RetailGlobal.PrtNoSpec)
            {
                //计算
                strCashierFlow = Language.GetString("#02951") + sumAmt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
                if (RetailGlobal.PosPrnSendAmt)
                {
                    strZsPef = "赠送金额:" + zssumamt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
                }

                PrintHeaderDetail(lPrint, strCashierFlow, strZsPef);
            }
            else
            {
                strZsPef = string.Empty;
                if (RetailGlobal.PosPrnSendAmt)
                {
                    strZsPef = "赠送金额:" + zssumamt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
                    PrintHeaderDetail(lPrint, strZsPef, string.Empty);
                }
            }

            string strTemp = string.Empty; string printMoney = string.Empty; string payway = string.Empty;
            decimal dPayAmt = 0;
            decimal dTemp = 0;
            string payMoney = string.Empty;
            string amt2 = string.Empty;
            int leng = 0;
            // amt2 is the label printed to the left of the first payment line; it depends on sale
            // or return and is padded to InfoLen. After the first printed row it is replaced by
            // blanks so later rows line up under it.
            switch (CurSaleWay)
            {
                case PosSaleWay.Return: amt2 = Language.GetString("#0297"); break;
                case PosSaleWay.Sale:
                default: amt2 = Language.GetString("#0298"); break;
            }
            amt2 = Gfunc.PrintStrAlign(amt2, RetailGlobal.InfoLen, TextAlign.Left);
            strInfo = string.Empty;
            bool isvip = false;
            bool isozs = false;
            bool iskzzz = false;
            bool iskz = false;
            decimal _levAmt = 0;
            // When pos_isvipsmallpay is "1", all LEV payment amounts are summed first, because the
            // loop subtracts that total from every change amount it prints.
            if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
            {
                foreach (var payflow in listPayFlow)
                {
                    if (payflow.pay_way == "LEV")
                    {
                        _levAmt += payflow.pay_amount;
                    }

                }
            }

            foreach (var payflow in listPayFlow)
            {
                // CHG rows are dropped unless PosPrtChange is set, and GIF rows are always
                // dropped, so neither reaches the flags or the lines below.
                strTemp = payflow.pay_way.Trim().ToUpper();
                if (strTemp == "CHG" && !RetailGlobal.PosPrtChange) { continue; }
                if (strTemp.ToUpper() == "GIF") { continue; }
                isvip = strTemp.ToUpper() == "SAV";//会员卡付款
                isozs = strTemp.ToUpper() == "RM";//卡卷付款
                iskzzz = strTemp.ToUpper() == "GZH";//挂账付款
                iskz = KzMemberFactory.IsKezhiPay(strTemp); // 微店支付方式

                // The display name of the scan-pay codes is overwritten on the pay row object
                // itself, so the caller's list sees the new pay_name too.
                if (payflow.pay_way.ToUpper() == "SPY")
                    payflow.pay_name = "扫码付";
                else if (payflow.pay_way.ToUpper() == "SWX")
                    payflow.pay_name = "扫码付_微信";
                else if (payflow.pay_way.ToUpper() == "SZF")
                    payflow.pay_name = "扫码付_支付宝";
                else if (payflow.pay_way.ToUpper() == "SUP")
                    payflow.pay_name = "扫码付_云闪付";
                // Rows with sell_way 'D' only prepare the change line in printMoney and dPayAmt
                // and print no payment line of their own. Both variables are overwritten on each
                // such row, so only the last prepared change line is printed after the loop.
                if (payflow.sell_way.ToString().Trim() == "D")
                {
                    // Column widths default to 20 for the pay name and 10 for the amount, and are
                    // replaced only by positive PayWayLen and PayLen settings.
                    int co = 20; int pm = 10;
                    if (RetailGlobal.PayWayLen > 0)
                    {
                        co = RetailGlobal.PayWayLen;
                    }
                    if (RetailGlobal.PayLen > 0)
                    {
                        pm = RetailGlobal.PayLen;
                    }
                    dPayAmt = payflow.pay_amount;
                    printMoney = Language.GetString("#0218"); //找零退款 
                    if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
                    {
                        dPayAmt = dPayAmt - _levAmt;
                    }
                    printMoney = Gfunc.PrintStrAlign(printMoney, RetailGlobal.InfoLen, TextAlign.Left);
                    // For a foreign-currency row with OtherPayZh on, the label is fixed and the
                    // converted amount in convert_amt is shown instead of pay_amount.
                    if (RetailGlobal.OtherPayZh && payflow.coin_no != "RMB")
                    {
                        payway = Gfunc.PrintStrAlign("折合人民币", co, TextAlign.Left);
                        payMoney = Gfunc.PrintStrAlign(payflow.convert_amt.ToString("##0.00"), pm, TextAlign.Right);
                    }
                    else
                    {
                        payway = Gfunc.PrintStrAlign(SIString.TryStr(payflow.pay_name).Trim(), co, TextAlign.Left);
                        payMoney = Gfunc.PrintStrAlign(dPayAmt.ToString("##0.00"), pm, TextAlign.Right);
                    }
                    
                    printMoney = printMoney + payway + payMoney;
                    //要打印的付款方式转人民币
                    if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + co + pm)
                    { printMoney = Gfunc.PrintStrAlign(printMoney, co, TextAlign.Left); }
                    else
                    { printMoney = SIString.SubChar(printMoney, RetailGlobal.PrtLen); }
                }
                else
                {
                    // Non-'D' rows with change and PosPrtChg set prepare the same change line as
                    // above, then still fall through to print their own payment line.
                    if (payflow.chg_amt > 0 && RetailGlobal.PosPrtChg)
                    {
                        int co = 20; int pm = 10;
                        if (RetailGlobal.PayWayLen > 0)
                        {
                            co = RetailGlobal.PayWayLen;
                        }
                        if (RetailGlobal.PayLen > 0)
                        {
                            pm = RetailGlobal.PayLen;
                        }
                        dPayAmt = payflow.chg_amt;
                        printMoney = Language.GetString("#0218"); //找零退款 
                        if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
                        {
                            dPayAmt = dPayAmt - _levAmt;
                        }
                        printMoney = Gfunc.PrintStrAlign(printMoney, RetailGlobal.InfoLen, TextAlign.Left);
                        payway = Gfunc.PrintStrAlign(SIString.TryStr(payflow.pay_name).Trim(), co, TextAlign.Left);
                        payMoney = Gfunc.PrintStrAlign(dPayAmt.ToString("##0.00"), pm, TextAlign.Right);
                        //次 如果打印原币
                        if (RetailGlobal.OtherPayZh)
                        {
                            payway = Gfunc.PrintStrAlign("人民币现金", co, TextAlign.Left);
                            printMoney = printMoney + payway + payMoney;
                        }
                        else
                        {
                            // Without OtherPayZh the change is shown in the row's currency: 10 of
                            // change at a coin_rate of 2 prints as 5.00.
                            payMoney = Gfunc.PrintStrAlign(Math.Round(dPayAmt / payflow.coin_rate, 2).ToString("##0.00"), pm, TextAlign.Right);
                            printMoney = printMoney + payway + payMoney;
                        }
                        //要打印的付款方式转人民币
                        if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + co + pm)
                        { printMoney = Gfunc.PrintStrAlign(printMoney, co, TextAlign.Left); }
                        else
                        { printMoney = SIString.SubChar(printMoney, RetailGlobal.PrtLen); }
                    }
                    // These two pay names get a fixed suffix about delivery fees before alignment.
                    payway = SIString.TryStr(payflow.pay_name).Trim();
                    if (payway == "美团支付" || payway == "饿了么")
                    {
                        payway += "(含配送费)";
                    }
                    payway = Gfunc.PrintStrAlign(payway, RetailGlobal.PayWayLen, TextAlign.Left);
                    // dTemp is the amount tendered in the row's currency: change 5 at coin_rate 1
                    // plus pay_amount 95 gives 100.00, shown when PosPrtChg is on; otherwise only
                    // pay_amount is printed.
                    dTemp = Math.Round(payflow.chg_amt / payflow.coin_rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1))) + payflow.pay_amount;
                    if (RetailGlobal.PosPrtChg)
                    {
                        payMoney = Gfunc.PrintStrAlign(dTemp.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);
                    }
                    else
                    {
                        payMoney = Gfunc.PrintStrAlign(payflow.pay_amount.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);
                    }
                    bool b1 = false;
                    // Width is measured in bytes of the system default encoding, so a wide
                    // character can take more than one printer column. With PrtLen 32 and 28 bytes
                    // used, 4 spaces are inserted before the amount.
                    leng = System.Text.Encoding.Default.GetByteCount(amt2 + payway + payMoney);
                    if (RetailGlobal.PrtLen > leng)
                    {
                        strInfo = amt2 + payway + " ".PadLeft(RetailGlobal.PrtLen - leng) + payMoney;
                    }
                    else if (RetailGlobal.PrtLen == leng)
                    {
                        strInfo = amt2 + payway + payMoney;
                    }
                    else if (amt2.Trim() == "")
                    {
                        strInfo = Gfunc.PrintStrAlign(payway + payMoney, RetailGlobal.PrtLen, TextAlign.Right);
                    }
                    else
                    {
                        // When the line is too long and a label is present, b1 makes the label
                        // print on its own line before the name and amount.
                        b1 = true;
                        strInfo = Gfunc.PrintStrAlign(payway + payMoney, RetailGlobal.PrtLen, TextAlign.Right);
                    }
                    if (!(RetailGlobal.IsCustSend == true && RetailGlobal.IsCustSendPrint == true))
                    {
                        if (SIString.TryStr(strInfo).Trim() != string.Empty)
                        {
                            if (b1)
                            {
                                lPrint.Add(new PrintString(amt2));
                            }
                            lPrint.Add(new PrintString(strInfo));
                        }
                    }

                    // The Alipay discount held on the form is printed under each ZFB row while it
                    // is positive.
                    if (strTemp == "ZFB" && _ZfbdiscountAmt > 0)
                    {
                        strInfo = "支付宝优惠金额:" + _ZfbdiscountAmt;
                        lPrint.Add(new PrintString(strInfo));
                    }
                    string printInfo = string.Empty;
                    // Card number and holder name lines are printed only for SAV rows, each behind
                    // its own flag.
                    if (RetailGlobal.PrtVipSavNo)
                    {
                        if (isvip)
                        {
                            printInfo = string.Format("卡号:{0}", payflow.pay_card);
                            lPrint.Add(new PrintString(Gfunc.PrintStrAlign(printInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                        }
                    }
                    if (RetailGlobal.PrtVipSavName)
                    {
                        if (isvip)
                        {
                            printInfo = string.Format("名称:{0}", payflow.pay_card_name);
                            lPrint.Add(new PrintString(Gfunc.PrintStrAlign(printInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                        }
                    }
                    if (RetailGlobal.PrtVipSavCount)
                    {
                        // Balances of stored-value cards are not printed on reprints, which skips
                        // the server lookups the comment above describes as slow with many cards.
                        if (isvip && !isRePrint)//补小票 储值卡太多的时候出去 补小票的时候会已经出去一次补小票太慢 如果卡多会超级慢
                        {
                            if (RetailGlobal.IsConnectonServer)
                            {
                                //不能显示专项余额，所以这里打印专项余额
                                decimal specId = 0;
                                // other1 of the pay row is read as a special-account id. Only a
                                // positive id triggers a server query, and the special balance
                                // line appears only when the result has a remain_amt column.
                                decimal.TryParse(payflow.other1, out specId);
                                if (specId > 0)
                                {
                                    DataTable dtSBS = RetailGlobal.ServerBll.GetSpecSav(specId);
                                    if (dtSBS != null && dtSBS.Rows.Count > 0 && dtSBS.Columns.Contains("remain_amt"))
                                    {
                                        decimal dSbs = 0;
                                        decimal.TryParse(dtSBS.Rows[0]["remain_amt"].ToString(), out dSbs);
                                        printInfo = string.Format("储值卡专项余额:{0}", dSbs.ToString("#0.00"));
                                        lPrint.Add(new PrintString(Gfunc.PrintStrAlign(printInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                                    }
                                }
                                printInfo = string.Format("储值卡余额:{0}", payflow.remainMoney.ToString("#0.00"));
                                lPrint.Add(new PrintString(Gfunc.PrintStrAlign(printInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                            else//离线
                            {
                                printInfo = string.Format("储值卡余额:{0}", payflow.remainMoney.ToString("#0.00"));
                                lPrint.Add(new PrintString(Gfunc.PrintStrAlign(printInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                        }
                    }
                    // RM card rows always print the card's remaining balance from remainMoney; no
                    // flag gates this line.
                    if (isozs)
                    {
                        printInfo = string.Format("红山卡余额:{0}", payflow.remainMoney.ToString("#0.00"));
                        lPrint.Add(new PrintString(Gfunc.PrintStrAlign(printInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                    }
                    strInfo = payflow.memo.Trim().ToUpper();
                    // Memos that mention stored-value card payment or stored-value items are
                    // suppressed, and the ORD_PAY marker is swapped for a localized text before
                    // the memo prefix is added.
                    if (strInfo.Contains("储值卡付款") || strInfo.Contains("储值项目")) { strInfo = string.Empty; }
                    if (strInfo.Length > 0)
                    {
                        if (strInfo == "ORD_PAY")
                        {
                            strInfo = Language.GetString("#0274");
                        }
                        strInfo = Language.GetString("#0275") + strInfo;
                        if (!(RetailGlobal.IsCustSend == true && RetailGlobal.IsCustSendPrint == true))
                        {
                            printWStoreMemo(lPrint, strInfo);
                        }
                    }
                    // From here on later payment lines get a blank label of InfoLen width, or none
                    // when InfoLen is 0.
                    if (RetailGlobal.InfoLen != 0)
                    { amt2 = "".PadRight(RetailGlobal.InfoLen, ' '); }
                    else
                        amt2 = string.Empty;
                    // For pay codes KzMemberFactory.IsKezhiPay accepts, other1 is printed as a
                    // remark.
                    if (iskz)
                    {
                        printInfo = string.Format("备注:{0}", payflow.other1);
                        lPrint.Add(new PrintString(Gfunc.PrintStrAlign(printInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                    }
                }
            }
            if (listPayFlow.Count > 0)
            {
                // Card-related lookups below use only the first payment row's card_id.
                var payFlow = listPayFlow[0];
                // Accumulated consumption is the server's consum_amt plus this sale's total, which
                // is negative on a return. Accumulated points are the server acc_num plus
                // _vipCurPoint. Neither line is printed on reprints or when offline.
                if (RetailGlobal.PrtSavConsum && !isRePrint)
                {
                    if (RetailGlobal.IsConnectonServer)
                    {
                        //获取卡服务器上累计消费额 然后正负处理 退换修
                        string print = string.Empty;
                        DataTable dt = RetailGlobal.ServerBll.GetSingleVipById(payFlow.card_id);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            if (dt.Rows[0]["consum_amt"] != null)
                            {
                                decimal d = SIString.TryDec(dt.Rows[0]["consum_amt"]) + saleTotalAmt;
                                print = string.Format("累计消费总额:{0}", d.ToString("#0.00"));
                            }
                            else
                            {
                                print = saleTotalAmt.ToString("#0.00");
                            }
                            lPrint.Add(new PrintString(Gfunc.PrintStrAlign(print, RetailGlobal.PrtLen, TextAlign.Left)));

                            decimal d1 = SIString.TryDec(dt.Rows[0]["acc_num"]) + _vipCurPoint;
                            string curVipPoint = string.Format("累计积分:{0}", d1.ToString("#0.00"));
                            lPrint.Add(new PrintString(Gfunc.PrintStrAlign(curVipPoint, RetailGlobal.PrtLen, TextAlign.Left)));
                        }
                    }
                }
                if (RetailGlobal.PrintScanVip)
                {
                    // Scan-member details are printed only when the caller passes isSPrint. The ID
                    // is masked to its first three characters plus "***" when PrtVipIdHid is set
                    // and the ID is longer than 3.
                    if (isSPrint)
                    {
                        if (!string.IsNullOrEmpty(payFlow.card_id))
                        {
                            string CardNo = string.Format("会员ID:{0}", payFlow.card_id);
                            if (RetailGlobal.PrtVipId)
                            {
                                if (RetailGlobal.PrtVipIdHid)
                                {
                                    CardNo = string.Format("会员ID:{0}", payFlow.card_id);
                                    if (payFlow.card_id.Length > 3)
                                    {
                                        CardNo = string.Format("会员ID:{0}", payFlow.card_id.Substring(0, 3) + "***");
                                    }
                                }
                                else
                                {
                                    CardNo = string.Format("会员ID:{0}", payFlow.card_id);
                                }

                                lPrint.Add(new PrintString(Gfunc.PrintStrAlign(CardNo, RetailGlobal.PrtLen, TextAlign.Left)));
                            }

                        }

                        String chagNoUsable = payFlow.card_id;
                        DataTable dtn = RetailGlobal.ServerBll.GetSingleVipCard(chagNoUsable, 0, ""); //只有卡号
                        if (dtn != null && dtn.Rows.Count > 0)
                        {
                            if (RetailGlobal.PrtVipName)
                            {
                                string cardName = string.Format("会员名称:{0}", dtn.Rows[0]["vip_name"].ToString());
                                lPrint.Add(new PrintString(Gfunc.PrintStrAlign(cardName, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                            if (RetailGlobal.PrtVipTel)
                            {
                                string telNo = string.Format("手机号:{0}", dtn.Rows[0]["mobile"].ToString());
                                lPrint.Add(new PrintString(Gfunc.PrintStrAlign(telNo, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                        }
                    }
                }
            }
            // The change line prepared in the loop is printed once, here, and only if its final
            // amount is positive and PosPrtChg is on.
            if (dPayAmt > 0 && RetailGlobal.PosPrtChg)
            { lPrint.Add(new PrintString(printMoney)); }

            // Credit-customer details need a GZH payment row and a loaded gzcustomer_info. A blank
            // spacer line precedes them when any of the three groups is enabled.
            if (iskzzz && gzcustomer_info != null)
            {
                if (RetailGlobal.ChkPrtcustinfo || RetailGlobal.ChkPrtcustadd || RetailGlobal.ChkPrtcustmemo)
                {
                    lPrint.Add(new PrintString(" "));
                }
                if (RetailGlobal.ChkPrtcustinfo)
                {
                    lPrint.Add(new PrintString("客户名称:" + gzcustomer_info.cust_name));
                    lPrint.Add(new PrintString("客户联系人:" + gzcustomer_info.cust_man));
                    lPrint.Add(new PrintString("客户电话:" + gzcustomer_info.cust_tel));
                }
                if (RetailGlobal.ChkPrtcustadd)
                {
                    lPrint.Add(new PrintString("客户地址:" + gzcustomer_info.cust_addr));
                }
                if (RetailGlobal.ChkPrtcustmemo)
                {
                    lPrint.Add(new PrintString("客户备注1:" + gzcustomer_info.cust_other1));
                    lPrint.Add(new PrintString("客户备注2:" + gzcustomer_info.cust_other2));
                }
            }
            //本次积分累计积分以及上次积分合并显示;
            bool reFlag = RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1" && Gfunc.GetLocalSysParam("pos", "xp_prt_len", "32", RetailGlobal.InitFile) == "50"; //有补丁


            //小票正常型 并且是会员购物 并且会员信息不为空
            if (!reFlag && _vipSaleState && VipInfo != null && !string.IsNullOrEmpty(VipInfo.card_id))
            {
                if (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return)
                {
                    if (!string.IsNullOrEmpty((listSaleFlow[0].card_id)))
                    {
                        decimal acc_num = 0;
                        decimal curPoints = 0;
                        decimal curVipPoints = 0;
                        curPoints = _vipCurPoint;
                        curVipPoints = _vipCurVipPoint;
                        if (_isWStorePrintScore)
                        {
                            // Remaining points are acc_num minus dec_num plus this sale's points
                            // minus points spent: 100, 20, 5 and 3 give 82. In the first branch
                            // this sale's points cancel out, giving 77.
                            acc_num = VipInfo.acc_num - VipInfo.dec_num + curPoints - curVipPoints - curPoints;
                        }
                        else
                        {
                            acc_num = VipInfo.acc_num - VipInfo.dec_num + curPoints - curVipPoints;
                        }
                        // _isWStorePrintScore applies to one receipt only and is cleared right
                        // after use.
                        _isWStorePrintScore = false;
                        string tempprintInfo = string.Empty;
                        string printInfo = string.Empty;


                        if (RetailGlobal.PrtVipNo)
                        {
                            if (RetailGlobal.PrtVipNoHid)
                            {
                                // Masking keeps the first three characters of the card number and
                                // adds "***"; numbers of three characters or fewer print in full.
                                printInfo = "会员卡号:" + VipInfo.card_flowno;
                                if (VipInfo.card_flowno.Length > 3)
                                {
                                    printInfo = "会员卡号:" + VipInfo.card_flowno.Substring(0, 3) + "***";
                                }
                            }
                            else
                            {
                                printInfo = "会员卡号:" + VipInfo.card_flowno;
                            }
                            // Each member field goes through GetStringFormat together with the
                            // pending tempprintInfo and the print list; the text left in
                            // tempprintInfo at the end is added as the last member line.
                            tempprintInfo = GetStringFormat(tempprintInfo, printInfo, lPrint);
                        }
                        if (RetailGlobal.PrtVipName)
                        {
                            if (RetailGlobal.PrtVipNameHid)
                            {
                                if (string.IsNullOrEmpty(VipInfo.vip_name))
                                {
                                    printInfo = "会员姓名:暂无";
                                }
                                else
                                {
                                    printInfo = "会员姓名:" + VipInfo.vip_name;
                                    if (VipInfo.vip_name.Length > 1)
                                    {
                                        // A masked name keeps only its first character followed by
                                        // "**"; a one-character name prints unchanged.
                                        printInfo = "会员姓名:" + VipInfo.vip_name.Substring(0, 1) + "**";
                                    }
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(VipInfo.vip_name))
                                {
                                    printInfo = "会员姓名:暂无";
                                }
                                else
                                {
                                    printInfo = "会员姓名:" + VipInfo.vip_name;
                                }
                            }
                            tempprintInfo = GetStringFormat(tempprintInfo, printInfo, lPrint);
                        }




                        if (RetailGlobal.PrtVipCurPoints && _isOnlinePoint)
                        {
                            printInfo = "本次积分:" + curPoints.ToString("0.00");
                            tempprintInfo = GetStringFormat(tempprintInfo, printInfo, lPrint);
                        }

                        if (curVipPoints > 0) // 储值卡 扣减积分
                        {
                            printInfo = "本次扣减积分:" + curVipPoints.ToString("0.00");
                            tempprintInfo = GetStringFormat(tempprintInfo, printInfo, lPrint);
                        }


                        // On a reprint the stored _vipRePrintRemainPoint is shown unless
                        // PrtVipReprint or _islocalremain is set. Otherwise the computed value is
                        // shown when enabled and not reprinting, labelled differently for online
                        // points.
                        if (_bIsPrintAgaint && !RetailGlobal.PrtVipReprint && !_islocalremain)
                        {
                            printInfo = (_isOnlinePoint ? "剩余积分:" : "上次剩余积分:") + this._vipRePrintRemainPoint.ToString("0.00");
                            tempprintInfo = GetStringFormat(tempprintInfo, printInfo, lPrint);
                        }
                        else if (RetailGlobal.PrtVipConsumePoints && !isRePrint)
                        {
                            printInfo = (_isOnlinePoint ? "剩余积分:" : "上次剩余积分:") + acc_num.ToString("0.00");
                            tempprintInfo = GetStringFormat(tempprintInfo, printInfo, lPrint);
                        }


                        if (RetailGlobal.PrtVipUseNum)
                        {
                            int myver = VipInfo.use_num;
                            // When the sale was not paid by member card, the shown use count is
                            // reduced by one from VipInfo.use_num.
                            if (!isvip)
                                myver--;  // 会员卡付款  这里的不知道刚刚消费的次数 只能这样剪一次
                            printInfo = "可用次数:" + myver.ToString("0");
                            tempprintInfo = GetStringFormat(tempprintInfo, printInfo, lPrint);
                        }

                        if (RetailGlobal.PrtVipValiadDate)
                        {
                            if (VipInfo.vip_end_date != null)
                            {
                                printInfo = "有效期限:" + ((DateTime)VipInfo.vip_end_date).ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                printInfo = "有效期限:未设置";
                            }
                            tempprintInfo = GetStringFormat(tempprintInfo, printInfo, lPrint);
                        }

                        if (RetailGlobal.PrtVipAddress)
                        {
                            // Address fallback order is Company, then LivePlace, then RegPlace,
                            // then HomePlace, and a placeholder when all four are empty.
                            if (string.IsNullOrEmpty(VipInfo.Company))
                            {
                                if (string.IsNullOrEmpty(VipInfo.LivePlace))
                                {
                                    if (string.IsNullOrEmpty(VipInfo.RegPlace))
                                    {
                                        if (string.IsNullOrEmpty(VipInfo.HomePlace))
                                        {
                                            printInfo = "通讯地址:暂无";
                                        }
                                        else
                                        {
                                            printInfo = "通讯地址:" + VipInfo.HomePlace;
                                        }
                                    }
                                    else
                                    {
                                        printInfo = "通讯地址:" + VipInfo.RegPlace;
                                    }
                                }
                                else
                                {
                                    printInfo = "通讯地址:" + VipInfo.LivePlace;
                                }
                            }
                            else { printInfo = "通讯地址:" + VipInfo.Company; }


                            tempprintInfo = GetStringFormat(tempprintInfo, printInfo, lPrint);
                        }


                        if (RetailGlobal.PrtVipDetailAdd)
                        {
                            if (string.IsNullOrEmpty(VipInfo.Vip_add))
                            {
                                printInfo = "详细地址:暂无";
                                tempprintInfo = GetStringFormat(tempprintInfo, printInfo, lPrint);
                            }
                            else
                            {
                                printInfo = "详细地址:" + VipInfo.Vip_add;

                                // The detail address is cut into a first slice that fits PrtLen
                                // and, if anything remains, a second slice, so at most two lines
                                // are added. Both use the footer alignment.
                                string strHen = SIString.GetCEString(printInfo, RetailGlobal.PrtLen);
                                lPrint.Add(new PrintString(strHen, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer)));

                                if (printInfo.Length > strHen.Length)
                                {
                                    strHen = SIString.GetCEString(printInfo.Substring(strHen.Length), RetailGlobal.PrtLen);
                                    lPrint.Add(new PrintString(strHen, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer)));
                                }
                            }
                        }

                        if (RetailGlobal.PrtVipTel)
                        {

                            string telNo = "";
                            if (string.IsNullOrEmpty(VipInfo.mobile))
                            {
                                if (string.IsNullOrEmpty(VipInfo.vip_tel))
                                {
                                    printInfo = "会员电话:暂无";
                                }
                                else
                                {
                                    // Masking an 11-digit number keeps (11-4)/2 = 3 leading digits
                                    // and adds "****". Substring(7) then keeps the last 4 digits,
                                    // giving 11 characters with the middle four hidden. Mobile is
                                    // preferred over vip_tel.
                                    if (RetailGlobal.IsVipMobileProtect && VipInfo.vip_tel.Length >= 11)
                                    {
                                        telNo = VipInfo.vip_tel.Substring(0, (VipInfo.vip_tel.Length - 4) / 2);   //前部分
                                        telNo = telNo + "****";
                                        telNo = telNo + VipInfo.vip_tel.Substring(telNo.Length);
                                    }
                                    else
                                    {
                                        telNo = VipInfo.vip_tel;
                                    }
                                    printInfo = "会员电话:" + telNo;
                                }
                            }
                            else
                            {
                                if (RetailGlobal.IsVipMobileProtect && VipInfo.mobile.Length >= 11)
                                {
                                    telNo = VipInfo.mobile.Substring(0, (VipInfo.mobile.Length - 4) / 2);   //前部分
                                    telNo = telNo + "****";
                                    telNo = telNo + VipInfo.mobile.Substring(telNo.Length);
                                }
                                else
                                {
                                    telNo = VipInfo.mobile;
                                }
                                printInfo = "会员电话:" + telNo;
                            }

                            tempprintInfo = GetStringFormat(tempprintInfo, printInfo, lPrint);
                        }


                        if (_lstTendVipInfo != null)
                        {
                            foreach (var item in _lstTendVipInfo)
                            {
                                string prtProjectName = string.Format("储值项目：{0} ", item.Item_Name);
                                string prtRemainQty = string.Format("剩余次数：{0} ", Convert.ToInt32(item.remain_qty));
                                lPrint.Add(new PrintString(prtProjectName));
                                // The remaining-count line is right-aligned in a width of PrtLen
                                // minus its own length.
                                lPrint.Add(new PrintString(prtRemainQty, RetailGlobal.PrtLen - prtRemainQty.Length, TextAlign.Right));
                            }
                        }


                        if (!string.IsNullOrEmpty(tempprintInfo))
                            lPrint.Add(new PrintString(tempprintInfo, RetailGlobal.PrtLen, TextAlign.Left));
                    }
                }
            }


            if (RetailGlobal.GiftTempStr != "")
            {
                string strNo = "";
                // The comma-separated gift certificate numbers are quoted and rejoined, so "a,b"
                // becomes "'a','b'" for the server calls.
                foreach (string str in RetailGlobal.GiftTempStr.Split(','))
                {
                    strNo += (strNo == "" ? "" : ",") + "'" + str + "'";
                }
                if (RetailGlobal.PrtGiftCert)
                {
                    // Certificate details are handed to the printer's Coupon property rather than
                    // added to lPrint.
                    DataTable dtGift = RetailGlobal.ServerBll.GetGiftCertInfo(strNo);
                    RetailGlobal.PosPrinter.Coupon = dtGift;
                }
                RetailGlobal.ServerBll.UpdateGiftCertSendFlow(strNo, Gfunc.GetFlowNo());//更新礼品赠送流水
                // GiftTempStr is cleared on both branches, so pending certificates are marked sent
                // and forgotten after one receipt.
                RetailGlobal.GiftTempStr = "";
            }
            else
                RetailGlobal.GiftTempStr = "";

            bool isstore = RetailGlobal.Bll.GetSysParm("pos_open_ipmemo") == "1";
            // With pos_open_ipmemo "1", the pending showPayMemo is appended to the first pay row's
            // memo with a "|" separator. This changes the caller's row, prints it as a remark and
            // then clears showPayMemo.
            if (isstore && !string.IsNullOrEmpty(RetailGlobal.showPayMemo) && listPayFlow.Count > 0)
            {
                string payMemo = listPayFlow[0].memo.Trim();
                if (!string.IsNullOrEmpty(payMemo))
                    listPayFlow[0].memo = payMemo + "|" + RetailGlobal.showPayMemo;
                else
                    listPayFlow[0].memo = RetailGlobal.showPayMemo;

                string au = string.Format("备注:{0}", listPayFlow[0].memo);
                lPrint.Add(new PrintString(Gfunc.PrintStrAlign(au, RetailGlobal.PrtLen, TextAlign.Left)));
                RetailGlobal.showPayMemo = string.Empty;
            }

            if (RetailGlobal.Pos_print_eg)
            {
                // When Pos_print_eg is set, each queued line's text is passed through
                // ChsToEn.GetPrintTag just before printing.
                for (int i = 0; i < lPrint.Count; i++)
                {
                    lPrint[i].PrtSrt = ChsToEn.GetPrintTag(lPrint[i].PrtSrt);
                }
            }

            PrintOut(lPrint);
            return true;
        }

        
    }
    #endregion
}
