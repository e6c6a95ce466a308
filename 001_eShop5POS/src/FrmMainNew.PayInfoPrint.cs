/*
 * Builds the payment part of a sale or return receipt and sends it to the printer. PrintPayInfo
 * first derives quantity and amount totals from the sale lines, the form's sale totals and the pay
 * rows. It then walks each pay row to emit tender, change, card balance and memo lines. Member,
 * charge-customer, gift certificate and memo details follow, all collected in one list of
 * PrintString that goes to PrintOut at the end. Along the way it writes shared state:
 * SaleTotalPreAmt on returns, pay_name and the first row's memo in the caller's pay list, and
 * _isWStorePrintScore. RetailGlobal.GiftTempStr and showPayMemo are cleared so each applies to one
 * receipt only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using PrintString = eShop5POS.Gfunc.PrintString;
namespace eShop5POS
{
    public partial class FrmMainNew
    {
        #region 打印小票
        /// <summary>
        /// 打印小票--所有的付款方式
        /// </summary>
        public bool PrintPayInfo(List<eShop5POS.MODEL.t_rm_payflow> listPayFlow, List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow, bool isRePrint = false, bool isSPrint = false)
        {
            // With no pay rows nothing is built or printed and the caller gets false; every other
            // path reaches PrintOut and returns true.
            if (listPayFlow.Count <= 0)
                return false;

            // Every receipt line is appended here in print order. The list is only handed to
            // PrintOut after the optional English conversion at the end.
            List<PrintString> lsDetail = new List<PrintString>();

            // This is a local copy of the form's sale total, so the sign change for returns below
            // does not alter the stored value.
            decimal dSaleTotalAmt = SaleTotalAmt;

            //打印金额是否打印赠送的金额
            decimal dSaleTotalPreAmt2 = SaleTotalPreAmt;

            //记录赠送的金额
            decimal presendAmtPoint = 0m;

            // Gift value is the summed pref_amt of sale lines with sell_way 'C' and a zero
            // sale_price. It is only collected when PosPrnSendAmt is set, otherwise it stays 0 and
            // nothing is subtracted.
            if (RetailGlobal.PosPrnSendAmt)
            {
                foreach (var item in listSaleFlow)
                {
                    if (item.sell_way == 'C')
                    {
                        if (item.sale_price == 0)
                        {
                            presendAmtPoint += item.pref_amt;
                        }
                    }
                }
            }

            // The gift value is removed from the discount total. On a sale a negative result is
            // clamped. Example: discount 5, gift 8 gives -3, printed as 0 for a sale; a return
            // keeps -3, and the return block below forces it negative anyway.
            dSaleTotalPreAmt2 = dSaleTotalPreAmt2 - presendAmtPoint;
            if (CurSaleWay == PosSaleWay.Sale && dSaleTotalPreAmt2 < 0)
                dSaleTotalPreAmt2 = 0;

            string str = string.Empty;
            decimal dFlowQnty = 0;   //总数量
            decimal dTotalSelPriceAmt = 0;   //总销售价=sum(销售价*数量)
            decimal dTotalAmt = 0;      //应付、实付合计
            decimal pieceQty = 0;       //件数
            #region 小票头

            // In print-at-once mode a rule of PrtLen dashes separates this section from whatever
            // precedes it in the same print job.
            if (RetailGlobal.IsPrintAtOnce)
            {
                lsDetail.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));
            }
            // Quantity and piece counts are signed by sell_way: 'B' lines subtract and every other
            // value adds. Example: an 'A' line of 3 and a 'B' line of 1 give a quantity of 2.
            foreach (EVMETOR.MODEL.t_rm_saleflow item in listSaleFlow)
            {
                if (item.sell_way == 'B')
                {
                    dFlowQnty -= item.sale_qnty;
                    pieceQty -= item.PieceQty;
                }
                else if (item.sell_way == 'A')
                {
                    dFlowQnty += item.sale_qnty;
                    pieceQty += item.PieceQty;
                }
                else
                {
                    dFlowQnty += item.sale_qnty;
                    pieceQty += item.PieceQty;
                }

                if (item.sale_price == item.source_price) //享受快捷键的商品不享受零售价
                {
                    // The rounding precision is the digit at index 1 of PosSaleAmtPointF.
                    // Substring throws if that setting is shorter than two characters, and
                    // Convert.ToInt32 throws if the character is not a digit.
                    dTotalSelPriceAmt += Math.Round(item.sale_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
            }

            decimal dTotalPayAmt = 0;
            if (listPayFlow == null || listPayFlow.Count <= 0)
                dTotalPayAmt = BalancePayAmt;
            else
            {
                // Only the last pay row decides which balance is shown. The test is a substring
                // search in the slash-separated code list, so a code such as "ZFB" selects
                // BalanceAllPayAmt when AllPayWAY is on.
                string strType_end = listPayFlow[listPayFlow.Count - 1].pay_way;
                if (RetailGlobal.AllPayWAY && "/CHQ/CRD/SAV/ZFB/WXF".Contains(strType_end))
                {
                    dTotalPayAmt = BalanceAllPayAmt;
                }
                else
                {
                    dTotalPayAmt = BalancePayAmt;
                }
            }

            dTotalAmt = dTotalPayAmt;
            // On a reprint the paid total comes from the first pay row's stored sale_amount
            // instead of the live balance.
            if (_bIsPrintAgaint)
            {
                dTotalAmt = listPayFlow[0].sale_amount;
            }
            // For returns every printed total is forced negative whatever its stored sign.
            // Example: a stored sale total of 30 prints as -30. dTotalAmt is recomputed from
            // dTotalPayAmt here, so the reprint value taken just above does not survive on a
            // return.
            if (CurSaleWay == PosSaleWay.Return)
            {
                dSaleTotalAmt = -Math.Abs(dSaleTotalAmt);
                dSaleTotalPreAmt2 = -Math.Abs(dSaleTotalPreAmt2);
                dTotalAmt = -Math.Abs(dTotalPayAmt);

                // This forces the SaleTotalPreAmt field itself negative, not a local copy, and the
                // later "应付" line at PrtNoSpec reads the negative value.
                SaleTotalPreAmt = -Math.Abs(SaleTotalPreAmt);

                // With no paid balance on a return, the real-amount line falls back to the negated
                // sale total.
                if (dTotalPayAmt == 0)
                {
                    dTotalAmt = dSaleTotalAmt;
                }
            }

            // The format string is "F0" followed by the digit setting. Example: QytDecDigts 2
            // gives "F02", a fixed-point format with two decimals, so a quantity of 3 prints as
            // "3.00".
            string strLine_1 = Language.GetString("#0291") + dFlowQnty.ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts));
            if (RetailGlobal.IsPrtPiece)
            {
                // The piece count shares the quantity line and uses the same decimal setting.
                strLine_1 = strLine_1 + " 件数:" + pieceQty.ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts));
            }
            if (RetailGlobal.Bll.GetSysParm("pos_item_brandprint") == "1")//隐藏小票商品明细
            {
                // Only the quantity line is blanked by this parameter; the total line built next
                // still prints.
                strLine_1 = string.Empty;
            }
            string strLine_2 = Language.GetString("#0294") + dSaleTotalAmt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            if (RetailGlobal.PrtAllAmt)
            {
                // With PrtAllAmt the discount total is appended in brackets. Example: a total of
                // 30 and a discount of 5 print as "30.00(5.00)".
                strLine_2 = strLine_2 + "(" + dSaleTotalPreAmt2.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts)) + ")";
            }

            // Header pairs are skipped only when both customer-send flags are on; if either is off
            // they print. The same guard recurs for the tender lines and memos below.
            if (!RetailGlobal.IsCustSend || !RetailGlobal.IsCustSendPrint)
            {
                PrintHeaderDetail(lsDetail, strLine_1, strLine_2);
            }

            string strLine_Dis = string.Empty;
            string strLine_Pay = string.Empty;
            if (RetailGlobal.IsPrtDis)
            {
                // The discount line shows the total after the gift value was removed and after any
                // return negation.
                strLine_Dis = Language.GetString("#0293") + dSaleTotalPreAmt2.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            }
            // PrtNoSpec takes precedence over IsPrtRealAmt for the right-hand line. The payable
            // amount adds the SaleTotalPreAmt field to the local sale total. Example: on a return
            // with a discount of 5 and a total of 30, both are negative and the line shows -35.00.
            if (RetailGlobal.PrtNoSpec)
            {
                string strLine_3 = Language.GetString("#0295");
                decimal temp = SaleTotalPreAmt + dSaleTotalAmt;
                strLine_Pay = strLine_3 + temp.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            }
            else if (RetailGlobal.IsPrtRealAmt)
            {
                strLine_Pay = Language.GetString("#02951") + dTotalAmt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            }

            if (!RetailGlobal.IsCustSend || !RetailGlobal.IsCustSendPrint)
            {
                PrintHeaderDetail(lsDetail, strLine_Dis, strLine_Pay);
            }


            string strLine_AmtReal = "";
            string strLine_PreAmtPoint = "";
            // When both flags are on, the payable amount used the line above, so the real-amount
            // line is printed here, paired with the gift amount. This call is not wrapped in the
            // customer-send guard.
            if (RetailGlobal.IsPrtRealAmt && RetailGlobal.PrtNoSpec)
            {
                strLine_AmtReal = Language.GetString("#02951") + dTotalAmt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));


                if (RetailGlobal.PosPrnSendAmt)
                {
                    strLine_PreAmtPoint = "赠送金额:" + presendAmtPoint.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
                }

                PrintHeaderDetail(lsDetail, strLine_AmtReal, strLine_PreAmtPoint);
            }
            else
            {
                // Without the paired real-amount line, the gift amount is printed alone on its own
                // line.
                string strLine_PreAmtPoint_2 = "";
                if (RetailGlobal.PosPrnSendAmt)
                {
                    strLine_PreAmtPoint_2 = "赠送金额:" + presendAmtPoint.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
                    PrintHeaderDetail(lsDetail, strLine_PreAmtPoint_2, "");
                }
            }
            #endregion
            #region 应付金额

            // dPayAmt and strLine outlive the loop. After it, they still hold what the last tender
            // or change row left, and they are printed once below.
            string strLine = string.Empty;
            decimal dPayAmt = 0;
            decimal dLineAmt = 0;
            string strLeft = string.Empty;
            string strRight = string.Empty;
            string strRightAmt = string.Empty;
            int iTemp = 0;


            // Return receipts get one label and every other sale way, not only Sale, gets the
            // other.
            switch (CurSaleWay)
            {
                case PosSaleWay.Return:
                    strLeft = Language.GetString("#0297");
                    break;
                case PosSaleWay.Sale:
                default:
                    strLeft = Language.GetString("#0298");
                    break;
            }

            // The label is padded to InfoLen so the tender names of all rows start in the same
            // column.
            strLeft = Gfunc.PrintStrAlign(strLeft, RetailGlobal.InfoLen, TextAlign.Left);

            str = string.Empty;
            bool isSaveCard = false;
            bool isGaiHuiReminAmt = false;//储值卡扣款后的余额
            bool isHksReminAmt = false;//挂账客户
            bool isIndividual = false;//个人码会员的备注打印处理

            decimal decLEVAmt = 0;
            // With small-pay member mode on, the total of all LEV rows is gathered first. It is
            // then subtracted from each tender and change amount. Example: LEV 2 and a tender of
            // 10 print 8.00.
            if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
            {
                foreach (eShop5POS.MODEL.t_rm_payflow item in listPayFlow)
                {
                    if (item.pay_way == "LEV")
                    {
                        decLEVAmt += item.pay_amount;
                    }
                }
            }
            foreach (eShop5POS.MODEL.t_rm_payflow item in listPayFlow)
            {
                // The code is trimmed and upper-cased once for the skip tests. Change rows are
                // dropped unless PosPrtChange is set, and GIF rows are always dropped.
                var payWay = item.pay_way.Trim().ToUpper();
                if (payWay == "CHG" && (RetailGlobal.PosPrtChange == false))
                    continue;
                if (payWay.ToUpper() == "GIF") continue;
                // These flags are reassigned for every row that is not skipped. After the loop
                // they reflect only the last such row, and later code relies on that for the
                // use-count and charge-customer sections.
                isSaveCard = payWay.ToUpper() == "SAV";
                isGaiHuiReminAmt = payWay.ToUpper() == "RM";
                isHksReminAmt = payWay.ToUpper() == "GZH";
                isIndividual = KzMemberFactory.IsKezhiPay(payWay);
                // The display name is written back into the caller's pay row object. These
                // comparisons use pay_way upper-cased but not trimmed.
                if (item.pay_way.ToUpper() == "SPY")
                    item.pay_name = "扫码付";
                else if (item.pay_way.ToUpper() == "SWX")
                    item.pay_name = "扫码付_微信";
                else if (item.pay_way.ToUpper() == "SZF")
                    item.pay_name = "扫码付_支付宝";
                else if (item.pay_way.ToUpper() == "SUP")
                    item.pay_name = "扫码付_云闪付";
                // A 'D' row only builds strLine and adds nothing to lsDetail here. Only the
                // strLine left by the last such row, or by a change row, is printed after the
                // loop.
                if (item.sell_way.ToString().Trim() == "D") //付款
                {
                    // Name and amount column widths default to 20 and 10 and are replaced by
                    // PayWayLen and PayLen when those are positive.
                    int istr1 = 20;
                    int istr2 = 10;
                    if (RetailGlobal.PayWayLen > 0)
                        istr1 = RetailGlobal.PayWayLen;
                    if (RetailGlobal.PayLen > 0)
                        istr2 = RetailGlobal.PayLen;

                    dPayAmt = item.pay_amount;
                    strLine = Language.GetString("#0218");
                    if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
                    {
                        dPayAmt -= decLEVAmt;
                    }
                    strLine = Gfunc.PrintStrAlign(strLine, RetailGlobal.InfoLen, TextAlign.Left);
                    // With OtherPayZh, a non-RMB row shows its stored convert_amt under a
                    // converted-to-RMB label instead of its pay name and amount.
                    if (RetailGlobal.OtherPayZh && item.coin_no != "RMB")
                    {
                        strRight = Gfunc.PrintStrAlign("折合人民币", istr1, TextAlign.Left);
                        decimal dAmt = item.convert_amt;
                        strRight = strRight + Gfunc.PrintStrAlign(dAmt.ToString("##0.00"), istr2, TextAlign.Right);
                    }
                    else
                    {
                        //pay_name 有时为空引起转换错误
                        strRight = Gfunc.PrintStrAlign(SIString.TryStr(item.pay_name).Trim(), istr1, TextAlign.Left);
                        strRight = strRight + Gfunc.PrintStrAlign(dPayAmt.ToString("##0.00"), istr2, TextAlign.Right);
                    }
                    strLine = strLine + strRight;

                    // When the printer line is wider than label plus both columns the text is
                    // padded to PrtLen; otherwise it is cut to PrtLen by SubChar.
                    if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + istr1 + istr2)
                    {
                        strLine = Gfunc.PrintStrAlign(strLine, RetailGlobal.PrtLen, TextAlign.Left);
                    }
                    else
                    {
                        strLine = SIString.SubChar(strLine, RetailGlobal.PrtLen);
                    }
                }
                else //找零 
                {
                    // A change sub-line is built only for a positive chg_amt with PosPrtChg on.
                    // The tender line further down is produced for every row reaching this branch
                    // either way.
                    if (item.chg_amt > 0 && RetailGlobal.PosPrtChg)
                    {
                        int istr1_1 = 20;
                        int istr2_2 = 10;
                        if (RetailGlobal.PayWayLen > 0)
                            istr1_1 = RetailGlobal.PayWayLen;
                        if (RetailGlobal.PayLen > 0)
                            istr2_2 = RetailGlobal.PayLen;

                        dPayAmt = item.chg_amt;
                        strLine = Language.GetString("#0218");
                        if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
                        {
                            dPayAmt -= decLEVAmt;
                        }
                        strLine = Gfunc.PrintStrAlign(strLine, RetailGlobal.InfoLen, TextAlign.Left);

                        strRight = Gfunc.PrintStrAlign(SIString.TryStr(item.pay_name).Trim(), istr1_1, TextAlign.Left);
                        strRightAmt = Gfunc.PrintStrAlign(dPayAmt.ToString("##0.00"), istr2_2, TextAlign.Right);
                        // With OtherPayZh the change is labelled as RMB cash and left unconverted.
                        // Otherwise it is divided by coin_rate and rounded to 2 places. Example: a
                        // change of 7.20 at a rate of 7.2 shows 1.00. A zero coin_rate throws
                        // DivideByZeroException.
                        if (RetailGlobal.OtherPayZh)
                        {
                            strRight = Gfunc.PrintStrAlign("人民币现金", istr1_1, TextAlign.Left);
                            strLine = strLine + strRight + strRightAmt;
                        }
                        else
                        {
                            decimal dAmt = Math.Round(dPayAmt / item.coin_rate, 2);
                            strRightAmt = Gfunc.PrintStrAlign(dAmt.ToString("##0.00"), istr2_2, TextAlign.Right);
                            strLine = strLine + strRight + strRightAmt;
                        }

                        if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + istr1_1 + istr2_2)
                        {
                            strLine = Gfunc.PrintStrAlign(strLine, RetailGlobal.PrtLen, TextAlign.Left);
                        }
                        else
                        {
                            strLine = SIString.SubChar(strLine, RetailGlobal.PrtLen);
                        }
                    }
                    // The pay name is the left column of the tender line. Two specific
                    // delivery-platform names get a suffix saying the delivery fee is included.
                    strRight = SIString.TryStr(item.pay_name).Trim();
                    if (strRight == "美团支付" || strRight == "饿了么")
                    {
                        strRight += "(含配送费)";
                    }
                    strRight = Gfunc.PrintStrAlign(strRight, RetailGlobal.PayWayLen, TextAlign.Left);
                    if (item.coin_no != "RMB")
                    {
                        // The line amount is the change converted by coin_rate and rounded with
                        // the PosSaleAmtPointF digit, plus the paid amount; both branches compute
                        // it the same way. Example: change 5, rate 1, paid 100 gives 105.00.
                        dLineAmt = Math.Round((item.chg_amt / item.coin_rate), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1))) + item.pay_amount;
                    }
                    else
                    {
                        dLineAmt = Math.Round((item.chg_amt / item.coin_rate), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1))) + item.pay_amount;
                    }
                    // With PosPrtChg the tendered amount including change is shown; otherwise only
                    // the paid amount is shown.
                    if (RetailGlobal.PosPrtChg)
                        strRightAmt = Gfunc.PrintStrAlign(dLineAmt.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);
                    else
                    {
                        strRightAmt = Gfunc.PrintStrAlign(item.pay_amount.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);
                    }
                    bool mold = false;
                    // Width is measured in bytes of the system default encoding. On a double-byte
                    // code page each Chinese character counts as two printer columns, which the
                    // character count would miss.
                    iTemp = System.Text.Encoding.Default.GetByteCount(strLeft + strRight + strRightAmt);

                    // If the line is shorter than PrtLen, spaces are inserted before the amount.
                    // Example: PrtLen 32 and a 28-byte text give 4 spaces. An exact fit is joined
                    // as is. When too long, the label and the rest are right-aligned; a non-blank
                    // label is moved onto its own line first.
                    if (RetailGlobal.PrtLen > iTemp)
                    {
                        str = strLeft + strRight + "".PadLeft(RetailGlobal.PrtLen - iTemp, ' ') + strRightAmt;
                    }
                    else if (RetailGlobal.PrtLen == iTemp)
                    {
                        str = strLeft + strRight + strRightAmt;
                    }
                    else if (strLeft.Trim() == "")
                    {
                        str = Gfunc.PrintStrAlign(strRight + strRightAmt, RetailGlobal.PrtLen, TextAlign.Right);
                    }
                    else
                    {
                        mold = true;
                        str = Gfunc.PrintStrAlign(strRight + strRightAmt, RetailGlobal.PrtLen, TextAlign.Right);
                    }

                    if (!RetailGlobal.IsCustSend || !RetailGlobal.IsCustSendPrint)
                    {
                        // Blank results are dropped so no empty lines appear. When mold is set,
                        // the label line goes out before the right-aligned name and amount.
                        if (SIString.TryStr(str).Trim() != "")
                        {
                            if (mold)
                                lsDetail.Add(new PrintString(strLeft));
                            lsDetail.Add(new PrintString(str));
                        }
                    }
                    if (payWay == "ZFB" && _ZfbdiscountAmt > 0)//支付宝付款如果有一米付优惠则打印一米付优惠金额
                    {
                        // The discount amount uses decimal's default ToString, not the two-place
                        // format used elsewhere. It is printed whatever the customer-send flags
                        // are.
                        str = "支付宝优惠金额:" + _ZfbdiscountAmt;
                        lsDetail.Add(new PrintString(str));
                    }

                    string strResult = string.Empty;
                    //储值卡扣款打印卡号和名称
                    if (RetailGlobal.PrtVipSavNo)
                    {
                        // For stored-value rows, the card number and card name are each controlled
                        // by their own flag.
                        if (isSaveCard)
                        {
                            strResult = string.Format("卡号:{0}", item.pay_card);
                            lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(strResult, RetailGlobal.PrtLen, TextAlign.Left)));
                        }
                    }

                    if (RetailGlobal.PrtVipSavName)
                    {
                        if (isSaveCard)
                        {
                            strResult = string.Format("名称:{0}", item.pay_card_name);
                            lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(strResult, RetailGlobal.PrtLen, TextAlign.Left)));
                        }
                    }
                    if (RetailGlobal.PrtVipSavCount)
                    {
                        // Balances are skipped on reprints, because the stored balance would no
                        // longer match the card.
                        if (isSaveCard && !isRePrint)
                        {
                            if (RetailGlobal.IsConnectonServer)
                            {
                                #region 联网打印储值卡专项余额

                                decimal itemLen = 0;
                                // other1 is read as the key for the special-balance lookup. An
                                // unparseable or non-positive value leaves itemLen at 0 and skips
                                // the server call.
                                decimal.TryParse(item.other1, out itemLen);
                                if (itemLen > 0)
                                {
                                    DataTable dtSav = RetailGlobal.ServerBll.GetSpecSav(itemLen);
                                    if (dtSav != null && dtSav.Rows.Count > 0 && dtSav.Columns.Contains("remain_amt"))
                                    {
                                        decimal remain_amt = 0;

                                        // Only the first returned row is used. A remain_amt that
                                        // fails to parse prints as 0.00.
                                        decimal.TryParse(dtSav.Rows[0]["remain_amt"].ToString(), out remain_amt);
                                        strResult = string.Format("储值卡专项余额:{0}", remain_amt.ToString("#0.00"));
                                        lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(strResult, RetailGlobal.PrtLen, TextAlign.Left)));
                                    }
                                }

                                #endregion

                                // The general card balance prints in both the online and offline
                                // branches, from the row's remainMoney.
                                strResult = string.Format("储值卡余额:{0}", item.remainMoney.ToString("#0.00"));
                                lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(strResult, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                            else
                            {
                                strResult = string.Format("储值卡余额:{0}", item.remainMoney.ToString("#0.00"));
                                lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(strResult, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                        }
                    }
                    if (isGaiHuiReminAmt)
                    {
                        // This balance line has no setting; it prints for every RM row.
                        strResult = string.Format("红山卡余额:{0}", item.remainMoney.ToString("#0.00"));
                        lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(strResult, RetailGlobal.PrtLen, TextAlign.Left)));
                    }
                    // The memo is upper-cased before printing. Memos containing either
                    // stored-value phrase are suppressed, and the exact code ORD_PAY is replaced
                    // by a localized text before the memo prefix is added.
                    str = item.memo.Trim().ToUpper();
                    if (str.Contains("储值卡付款") || (str.Contains("储值项目")))
                    {
                        str = string.Empty;
                    }
                    if (str.Length > 0)
                    {
                        if (str == "ORD_PAY")
                            str = Language.GetString("#0274");
                        str = Language.GetString("#0275") + str;
                        if (!RetailGlobal.IsCustSend || !RetailGlobal.IsCustSendPrint)
                        {
                            printWStoreMemo(lsDetail, str);
                        }
                    }

                    if (RetailGlobal.InfoLen != 0)
                    {
                        // After the first printed row the label becomes blanks of InfoLen. Later
                        // rows are indented under it instead of repeating it, which is also why
                        // the blank-label case in the width check exists.
                        strLeft = "".PadRight(RetailGlobal.InfoLen, ' ');
                    }
                    else
                    {
                        strLeft = string.Empty;
                    }
                    //个人码会员卡备注打印参考号
                    if (isIndividual)
                    {
                        // For rows whose code the member factory recognises, other1 is printed as
                        // a remark.
                        strResult = string.Format("备注:{0}", item.other1);
                        lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(strResult, RetailGlobal.PrtLen, TextAlign.Left)));
                    }
                }
            }

            if (listPayFlow.Count > 0)
            {
                // The first pay row supplies the card_id for both member lookups below.
                var dPayFlow = listPayFlow[0];

                // Skipped on reprints and offline. The server's consum_amt is printed as the total
                // spent and acc_num as the accumulated points, both read through TryDec.
                if (RetailGlobal.PrtSavConsum && !isRePrint && RetailGlobal.IsConnectonServer)
                {
                    var strInfo = string.Empty;
                    var tVipInfo = RetailGlobal.ServerBll.GetSingleVipById(dPayFlow.card_id);
                    if ((tVipInfo != null) && (tVipInfo.Rows.Count > 0))
                    {
                        decimal acc_num = 0;
                        if (tVipInfo.Rows[0]["consum_amt"] != null)
                        {
                            acc_num = SIString.TryDec(tVipInfo.Rows[0]["consum_amt"]);
                            strInfo = string.Format("累计消费总额:{0}", (acc_num).ToString("#0.00"));
                        }
                        else
                        {
                            strInfo = dSaleTotalAmt.ToString("#0.00");
                        }
                        lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(strInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                        decimal acc_axmout = SIString.TryDec(tVipInfo.Rows[0]["acc_num"]);
                        string status = string.Format("累计积分:{0}", (acc_axmout).ToString("#0.00"));
                        lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(status, RetailGlobal.PrtLen, TextAlign.Left)));
                    }
                }

                // This scanned-member block only runs when the caller passes isSPrint.
                if (RetailGlobal.PrintScanVip)
                {
                    if (isSPrint)
                    {
                        if (!string.IsNullOrEmpty(dPayFlow.card_id))
                        {
                            //打印会员卡号
                            str = string.Format("会员ID:{0}", dPayFlow.card_id);
                            if (RetailGlobal.PrtVipId)//打印会员号
                            {
                                if (RetailGlobal.PrtVipIdHid)//打印会员号隐藏
                                {
                                    str = string.Format("会员ID:{0}", dPayFlow.card_id);
                                    // Masking keeps the first 3 characters and appends "***".
                                    // Example: "1234567" prints as "123***". An id of 3 characters
                                    // or fewer is printed whole.
                                    if (dPayFlow.card_id.Length > 3)
                                    {
                                        str = string.Format("会员ID:{0}", (dPayFlow.card_id.Substring(0, 3) + "***"));
                                    }
                                }
                                else
                                {
                                    str = string.Format("会员ID:{0}", dPayFlow.card_id);
                                }
                                lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(str, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                        }
                        string cardid = dPayFlow.card_id;
                        // Name and mobile come from a second server lookup by the same card_id,
                        // reading only its first row.
                        DataTable dtvip = RetailGlobal.ServerBll.GetSingleVipCard(cardid, 0, "");
                        if (dtvip != null && dtvip.Rows.Count > 0)
                        {
                            if (RetailGlobal.PrtVipName)//打印会员名称
                            {
                                str = string.Format("会员名称:{0}", dtvip.Rows[0]["vip_name"].ToString());
                                lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(str, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                            if (RetailGlobal.PrtVipTel)//打印会员手机号
                            {
                                str = string.Format("手机号:{0}", dtvip.Rows[0]["mobile"].ToString());
                                lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(str, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                        }
                    }
                }
            }

            // This prints the single tender or change line left in strLine, and only when its
            // final dPayAmt is positive and PosPrtChg is on.
            if (dPayAmt > 0 && RetailGlobal.PosPrtChg)
            {
                lsDetail.Add(new PrintString(strLine));
            }

            //打印客户信息
            if (isHksReminAmt && gzcustomer_info != null)
            {
                // A blank spacer line is added before the customer fields only if at least one of
                // them will print.
                if (RetailGlobal.ChkPrtcustinfo || RetailGlobal.ChkPrtcustadd || RetailGlobal.ChkPrtcustmemo)
                {
                    lsDetail.Add(new PrintString(" "));
                }
                if (RetailGlobal.ChkPrtcustinfo)
                {
                    // gzcustomer_info is form state filled elsewhere; this block only reads it,
                    // and only when the last non-skipped pay row was GZH.
                    lsDetail.Add(new PrintString("客户名称:" + gzcustomer_info.cust_name));
                    lsDetail.Add(new PrintString("客户联系人:" + gzcustomer_info.cust_man));
                    lsDetail.Add(new PrintString("客户电话:" + gzcustomer_info.cust_tel));
                }
                if (RetailGlobal.ChkPrtcustadd)
                {
                    lsDetail.Add(new PrintString("客户地址:" + gzcustomer_info.cust_addr));
                }
                if (RetailGlobal.ChkPrtcustmemo)
                {
                    lsDetail.Add(new PrintString("客户备注1:" + gzcustomer_info.cust_other1));
                    lsDetail.Add(new PrintString("客户备注2:" + gzcustomer_info.cust_other2));
                }
            }

            // The special layout requires both the system parameter and a local width setting of
            // "50" (default "32"). When it applies, the whole member block below is skipped.
            bool isSpecialPrt = RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1" && Gfunc.GetLocalSysParam("pos", "xp_prt_len", "32", RetailGlobal.InitFile) == "50";
            if ((isSpecialPrt == false) && _vipSaleState && VipInfo != null && !string.IsNullOrEmpty(VipInfo.card_id))
            {
                if (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return)
                {
                    // The member block needs a member card on both the form state and the first
                    // sale line. This assumes listSaleFlow has at least one element.
                    if (!string.IsNullOrEmpty(listSaleFlow[0].card_id))
                    {
                        decimal dbPoints = 0;
                        decimal dbCurPoints = 0;
                        decimal dbCurVipPoints = 0;
                        dbCurPoints = _vipCurPoint;
                        dbCurVipPoints = _vipCurVipPoint;
                        // Remaining points are earned minus used plus this sale's points minus
                        // points spent now. The store flag subtracts this sale's points back out.
                        // Example: acc 100, dec 20, current 5, spent 10 gives 75, or 70 with the
                        // flag. The flag is then reset, so it affects only one print.
                        if (_isWStorePrintScore)
                            dbPoints = VipInfo.acc_num - VipInfo.dec_num + dbCurPoints - dbCurVipPoints - dbCurPoints;
                        else
                            dbPoints = VipInfo.acc_num - VipInfo.dec_num + dbCurPoints - dbCurVipPoints;

                        _isWStorePrintScore = false;
                        // accessString is threaded through each GetStringFormat call along with
                        // lsDetail. Whatever it still holds at the end is printed as one last
                        // line.
                        string accessString = string.Empty;
                        if (RetailGlobal.PrtVipNo && isSpecialPrt == false)
                        {
                            if (RetailGlobal.PrtVipNoHid)//会员卡号脱敏显示
                            {
                                str = "会员卡号:" + VipInfo.card_flowno;
                                if (VipInfo.card_flowno.Length > 3)
                                {
                                    // Card numbers longer than 3 characters keep their first 3 and
                                    // show "***" for the rest.
                                    str = "会员卡号:" + VipInfo.card_flowno.Substring(0, 3) + "***";
                                }
                            }
                            else
                            {
                                str = "会员卡号:" + VipInfo.card_flowno;
                            }

                            accessString = GetStringFormat(accessString, str, lsDetail);
                        }
                        if (RetailGlobal.PrtVipName)
                        {
                            if (RetailGlobal.PrtVipNameHid)//会员姓名脱敏
                            {
                                if (string.IsNullOrEmpty(VipInfo.vip_name))
                                {
                                    str = "会员姓名:暂无";
                                }
                                else
                                {
                                    str = "会员姓名:" + VipInfo.vip_name;
                                    if (VipInfo.vip_name.Length > 1)
                                    {
                                        // Masking keeps the first character and adds "**".
                                        // Example: a two-character name keeps its first character.
                                        // A one-character name is printed unmasked.
                                        str = "会员姓名:" + VipInfo.vip_name.Substring(0, 1) + "**";
                                    }
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(VipInfo.vip_name))
                                {
                                    str = "会员姓名:暂无";
                                }
                                else
                                {
                                    str = "会员姓名:" + VipInfo.vip_name;
                                }
                            }
                            accessString = GetStringFormat(accessString, str, lsDetail);
                        }
                        if (RetailGlobal.PrtVipCurPoints && _isOnlinePoint)
                        {
                            // Current-sale points are shown only when points are tracked online.
                            str = "本次积分:" + dbCurPoints.ToString("0.00");
                            accessString = GetStringFormat(accessString, str, lsDetail);
                        }
                        if (dbCurVipPoints > 0)
                        {
                            // Points spent in this sale are shown whenever they are positive, with
                            // no setting of their own.
                            str = "本次扣减积分:" + dbCurVipPoints.ToString("0.00");
                            accessString = GetStringFormat(accessString, str, lsDetail);
                        }
                        // On a form reprint the saved remaining points are shown unless
                        // PrtVipReprint is set or the balance is local. Otherwise the computed
                        // balance is shown, but not on an isRePrint call. The label changes
                        // between remaining and last-remaining depending on online points.
                        if (_bIsPrintAgaint && !RetailGlobal.PrtVipReprint && !_islocalremain)
                        {
                            str = (_isOnlinePoint ? "剩余积分:" : "上次剩余积分:") + _vipRePrintRemainPoint.ToString("0.00");
                            accessString = GetStringFormat(accessString, str, lsDetail);
                        }
                        else
                        {
                            if (RetailGlobal.PrtVipConsumePoints && !isRePrint)
                            {
                                str = (_isOnlinePoint ? "剩余积分:" : "上次剩余积分:") + dbPoints.ToString("0.00");
                                accessString = GetStringFormat(accessString, str, lsDetail);
                            }
                        }
                        if (RetailGlobal.PrtVipUseNum)//可用次数
                        {
                            int iUseCount = VipInfo.use_num;
                            // One use is deducted for this visit unless the last non-skipped pay
                            // row was a stored-value card. Example: use_num 5 prints 4.
                            if (!isSaveCard) iUseCount--;
                            str = "可用次数:" + iUseCount.ToString("0");
                            accessString = GetStringFormat(accessString, str, lsDetail);
                        }
                        if (RetailGlobal.PrtVipValiadDate)
                        {
                            if (VipInfo.vip_end_date != null)
                            {
                                // vip_end_date is nullable. A missing date prints a not-set text
                                // instead of a date.
                                str = "有效期限:" + ((DateTime)VipInfo.vip_end_date).ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                str = "有效期限:未设置";
                            }
                            accessString = GetStringFormat(accessString, str, lsDetail);
                        }

                        // 地址
                        if (RetailGlobal.PrtVipAddress)
                        {
                            // The first non-empty field wins, in the order Company, LivePlace,
                            // RegPlace, HomePlace. If all are empty a none text is printed.
                            if (string.IsNullOrEmpty(VipInfo.Company))
                            {
                                if (string.IsNullOrEmpty(VipInfo.LivePlace))
                                {
                                    if (string.IsNullOrEmpty(VipInfo.RegPlace))
                                    {
                                        if (string.IsNullOrEmpty(VipInfo.HomePlace))
                                        {
                                            str = "通讯地址:暂无";
                                        }
                                        else
                                        {
                                            str = "通讯地址:" + VipInfo.HomePlace;
                                        }
                                    }
                                    else
                                    {
                                        str = "通讯地址:" + VipInfo.RegPlace;
                                    }
                                }
                                else
                                {
                                    str = "通讯地址:" + VipInfo.LivePlace;
                                }
                            }
                            else
                            {
                                str = "通讯地址:" + VipInfo.Company;
                            }
                            accessString = GetStringFormat(accessString, str, lsDetail);
                        }

                        // 详细地址
                        if (RetailGlobal.PrtVipDetailAdd)
                        {
                            if (string.IsNullOrEmpty(VipInfo.Vip_add))
                            {
                                str = "详细地址:暂无";
                                accessString = GetStringFormat(accessString, str, lsDetail);
                            }
                            else
                            {
                                str = "详细地址:" + VipInfo.Vip_add;
                                // GetCEString yields the first chunk that fits PrtLen. Any
                                // remainder is passed through GetCEString once more, so the
                                // address takes at most two lines, aligned like the footer.
                                string s = SIString.GetCEString(str, RetailGlobal.PrtLen);
                                lsDetail.Add(new PrintString(s, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer)));
                                if (str.Length > s.Length)
                                {
                                    string s1 = SIString.GetCEString(str.Substring(s.Length), RetailGlobal.PrtLen);
                                    lsDetail.Add(new PrintString(s1, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer)));
                                }
                            }
                        }

                        // 会员电话
                        if (RetailGlobal.PrtVipTel)
                        {
                            string strTemp = "";
                            // mobile is preferred and vip_tel is used only when mobile is empty.
                            if (string.IsNullOrEmpty(VipInfo.mobile))
                            {
                                if (string.IsNullOrEmpty(VipInfo.vip_tel))
                                {
                                    str = "会员电话:暂无";
                                }
                                else
                                {
                                    if (RetailGlobal.IsVipMobileProtect && VipInfo.vip_tel.Length >= 11)
                                    {
                                        // For numbers of 11 or more characters, four middle
                                        // characters are replaced. The prefix is (length-4)/2
                                        // characters, then "****", then the text from that prefix
                                        // plus 4. Example: "12345678901" keeps 3, giving
                                        // "123****8901".
                                        strTemp = VipInfo.vip_tel.Substring(0, ((VipInfo.vip_tel.Length - 4) / 2));
                                        strTemp += "****";
                                        strTemp += VipInfo.vip_tel.Substring(strTemp.Length);
                                    }
                                    else
                                    {
                                        strTemp = VipInfo.vip_tel;
                                    }
                                    str = "会员电话:" + strTemp;
                                }
                            }
                            else
                            {
                                if (RetailGlobal.IsVipMobileProtect && VipInfo.mobile.Length >= 11)
                                {
                                    strTemp = VipInfo.mobile.Substring(0, ((VipInfo.mobile.Length - 4) / 2));
                                    strTemp += "****";
                                    strTemp += VipInfo.mobile.Substring(strTemp.Length);
                                }
                                else
                                {
                                    strTemp = VipInfo.mobile;
                                }
                                str = "会员电话:" + strTemp;
                            }
                            accessString = GetStringFormat(accessString, str, lsDetail);
                        }

                        //储值项目剩余
                        if (_lstTendVipInfo != null)
                        {
                            foreach (eShop5POS.MODEL.t_rm_tend_vip_info item in _lstTendVipInfo)
                            {
                                // Each stored-value item prints its name on one line and its
                                // remaining count right-aligned on the next. remain_qty is
                                // converted to an integer for display.
                                string value = string.Format("储值项目：{0} ", item.Item_Name);
                                string countValue = string.Format("剩余次数：{0} ", Convert.ToInt32(item.remain_qty));
                                lsDetail.Add(new PrintString(value));
                                lsDetail.Add(new PrintString(countValue, RetailGlobal.PrtLen - countValue.Length, TextAlign.Right));
                            }
                        }

                        if (!string.IsNullOrEmpty(accessString))
                        {
                            // Text still pending in accessString after all member fields is
                            // flushed here as a single left-aligned line.
                            lsDetail.Add(new PrintString(accessString, RetailGlobal.PrtLen, TextAlign.Left));
                        }
                    }
                }
            }

            //打印赠送的礼品
            if (RetailGlobal.GiftTempStr != "")
            {
                string giftexp = "";
                foreach (string s in RetailGlobal.GiftTempStr.Split(','))
                {
                    // The comma list is rebuilt as single-quoted values with embedded quotes
                    // doubled. Example: A,B'C becomes 'A','B''C'. This is the form passed to both
                    // server calls.
                    giftexp = giftexp + (giftexp == "" ? "" : ",") + "'" + s.Replace("'", "''") + "'";
                }
                if (RetailGlobal.PrtGiftCert)
                {
                    // Coupon data is attached to the shared printer object rather than to
                    // lsDetail, so it is printed with the next job.
                    DataTable dtCpn = RetailGlobal.ServerBll.GetGiftCertInfo(giftexp);  //不加限定条件是为了方便rePrint
                    RetailGlobal.PosPrinter.Coupon = dtCpn;
                }
                // The certificates are marked as sent under the current flow number, and the
                // pending list is cleared either way so it is not reused on the next receipt.
                RetailGlobal.ServerBll.UpdateGiftCertSendFlow(giftexp, Gfunc.GetFlowNo());
                RetailGlobal.GiftTempStr = "";

            }
            else
            {
                RetailGlobal.GiftTempStr = "";
            }
            #endregion

            #region 小票尾部

            bool chk = RetailGlobal.Bll.GetSysParm("pos_open_ipmemo") == "1";
            //增加扫码端显示备注
            if (chk && !string.IsNullOrEmpty(RetailGlobal.showPayMemo))
            {
                if (listPayFlow.Count > 0)
                {
                    // The scan-side memo is appended to the first pay row's own memo after a "|"
                    // separator, or replaces it when that memo is empty. The change is made on the
                    // caller's row object.
                    string tmpMemo = listPayFlow[0].memo.Trim();
                    if (!string.IsNullOrEmpty(tmpMemo))
                    {
                        listPayFlow[0].memo = tmpMemo + "|" + RetailGlobal.showPayMemo;
                    }
                    else
                    {
                        listPayFlow[0].memo = RetailGlobal.showPayMemo;
                    }

                    var memo = string.Format("备注:{0}", listPayFlow[0].memo);
                    lsDetail.Add(new PrintString(Gfunc.PrintStrAlign(memo, RetailGlobal.PrtLen, TextAlign.Left)));
                    // The memo is cleared once printed so it appears on one receipt only.
                    RetailGlobal.showPayMemo = string.Empty;
                }
            }

            //英文打印处理
            if (RetailGlobal.Pos_print_eg)
            {
                // The English conversion runs after every line is built, so it covers every line
                // added to lsDetail above.
                for (int i = 0; i < lsDetail.Count; i++)
                {
                    lsDetail[i].PrtSrt = eShop5POS.Commen.ChsToEn.GetPrintTag(lsDetail[i].PrtSrt);
                }
            }
            // The finished line list is handed to PrintOut. The method reports true regardless of
            // what happens during printing.
            PrintOut(lsDetail);
            #endregion
            return true;
        }
        #endregion
    }
}
