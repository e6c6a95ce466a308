/*
 * Builds the payment part of a sales receipt as a list of PrintString lines and hands the list to
 * PrintOut. Totals are worked out from the sale rows first and printed as label/value pairs. Then
 * each pay row adds its own line, plus change, card balances and memo lines. Member, customer,
 * gift-certificate and memo lines follow. Besides reading the form's sale state, the method writes
 * back to it: it forces SaleTotalPreAmt negative on returns, renames scan-pay rows, appends to the
 * first pay row's memo, and clears _isWStorePrintScore, RetailGlobal.GiftTempStr and
 * RetailGlobal.showPayMemo, so the second of two calls can print different text.
 */
using AutoPosAPI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using eShop5POS.BLL;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
	public partial class FrmMain : Form, IFrmMain
	{
	    /// <summary>
	    /// Returns false without printing anything when listPayFlow is empty. Otherwise it ends in
	    /// PrintOut and returns true. isRePrint suppresses the balance and consumption lookups that
	    /// would show current server values. isSPrint enables the scanned-member lines.
	    /// </summary>
	    public bool PrintPayInfo(List<eShop5POS.MODEL.t_rm_payflow> listPayFlow, List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow, bool isRePrint = false, bool isSPrint = false)
	    {
	        if (listPayFlow.Count <= 0)
	        {
	            return false;
	        }
	        List<PrintString> list = new List<PrintString>();
	        // num is the sale total, and num2 starts as the discount total. Both come from form
	        // state, not from listSaleFlow.
	        decimal num = SaleTotalAmt;
	        decimal num2 = SaleTotalPreAmt;
	        decimal num3 = 0m;
	        // When gift amounts are printed, num3 collects pref_amt from rows with sell_way 'C'
	        // and a zero sale price. Those are taken out of the discount, so they are not counted
	        // twice.
	        if (RetailGlobal.PosPrnSendAmt)
	        {
	            using (List<EVMETOR.MODEL.t_rm_saleflow>.Enumerator enumerator = listSaleFlow.GetEnumerator())
	            {
	                while (enumerator.MoveNext())
	                {
	                    EVMETOR.MODEL.t_rm_saleflow t_rm_saleflow = enumerator.Current;
	                    if (t_rm_saleflow.sell_way == 'C' && t_rm_saleflow.sale_price == 0m)
	                    {
	                        num3 += t_rm_saleflow.pref_amt;
	                    }
	                }
	            }
	        }
	        num2 -= num3;
	        // Only a plain sale clamps the discount at zero. For example, discount 3 with gift 5
	        // gives -2, which prints as 0. A return keeps its sign here, and the return branch
	        // below negates it anyway.
	        if (CurSaleWay == PosSaleWay.Sale && num2 < 0m)
	        {
	            num2 = 0m;
	        }
	        string printStr = string.Empty;
	        if (RetailGlobal.IsPrintAtOnce)
	        {
	            // With print-at-once, the section starts with a dash rule exactly PrtLen
	            // characters wide.
	            list.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));
	        }
	        decimal num4 = 0m;
	        decimal num5 = 0m;
	        decimal num6 = 0m;
	        decimal payAmount = 0m;
	        string text = string.Empty;
	        string text2 = string.Empty;
	        string text3 = string.Empty;
	        string text4 = string.Empty;
	        // num4 and num6 are net quantity and net piece count. Rows with sell_way 'B' subtract
	        // and all other rows add. For example, 3 sold plus 1 under 'B' gives 2.
	        foreach (EVMETOR.MODEL.t_rm_saleflow t_rm_saleflow2 in listSaleFlow)
	        {
	            if (t_rm_saleflow2.sell_way == 'B')
	            {
	                num4 -= t_rm_saleflow2.sale_qnty;
	                num6 -= t_rm_saleflow2.PieceQty;
	            }
	            else
	            {
	                num4 += t_rm_saleflow2.sale_qnty;
	                num6 += t_rm_saleflow2.PieceQty;
	            }
	            if (t_rm_saleflow2.sale_price == t_rm_saleflow2.source_price)
	            {
	                // The rounding digits come from the second character of PosSaleAmtPointF
	                // parsed as an integer. A value whose second character is '2' rounds to two
	                // places. The string must be at least two characters long, or Substring
	                // throws.
	                num5 += Math.Round(t_rm_saleflow2.sale_price * t_rm_saleflow2.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
	            }
	        }
	        decimal num7;
	        if (listPayFlow.Count <= 0)
	        {
	            num7 = BalancePayAmt;
	        }
	        else
	        {
	            // The last pay row decides which balance counts as paid. pay_way is tested as a
	            // substring of the slash-joined code list. With AllPayWAY on, a match uses
	            // BalanceAllPayAmt, and every other case uses BalancePayAmt.
	            string pay_way = listPayFlow[listPayFlow.Count - 1].pay_way;
	            if (RetailGlobal.AllPayWAY && "/CHQ/CRD/SAV/ZFB/WXF".Contains(pay_way))
	            {
	                num7 = BalanceAllPayAmt;
	            }
	            else
	            {
	                num7 = BalancePayAmt;
	            }
	        }
	        payAmount = num7;
	        if (_bIsPrintAgaint)
	        {
	            // On a reprint, the paid amount is the first pay row's sale_amount instead of the
	            // live balance. The return branch below still replaces it with the negated num7.
	            payAmount = listPayFlow[0].sale_amount;
	        }
	        // Returns print total, discount and paid amount as negatives whatever their stored
	        // sign. SaleTotalPreAmt itself is also forced negative here, on the form's own
	        // property.
	        if (CurSaleWay == PosSaleWay.Return)
	        {
	            num = -Math.Abs(num);
	            num2 = -Math.Abs(num2);
	            payAmount = -Math.Abs(num7);
	            SaleTotalPreAmt = -Math.Abs(SaleTotalPreAmt);
	            // A return with a zero balance falls back to the negated sale total, so the paid
	            // line is not left at zero.
	            if (num7 == 0m)
	            {
	                payAmount = num;
	            }
	        }
	        // "F0{0}" with QytDecDigts 2 becomes "F02", which .NET reads as fixed-point with two
	        // decimals. So a quantity of 3 prints as "3.00".
	        text = Language.GetString("#0291") + num4.ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts));
	        if (RetailGlobal.IsPrtPiece)
	        {
	            text = text + " 件数:" + num6.ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts));
	        }
	        // When the brand-print parameter is "1", the quantity text is blanked, and only the
	        // total goes into the first header pair.
	        if (RetailGlobal.Bll.GetSysParm("pos_item_brandprint") == "1")
	        {
	            text = string.Empty;
	        }
	        text2 = Language.GetString("#0294") + num.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
	        if (RetailGlobal.PrtAllAmt)
	        {
	            text2 = text2 + "(" + num2.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts)) + ")";
	        }
	        // Both IsCustSend and IsCustSendPrint must be true to suppress the header pairs. The
	        // same test guards the pay lines and memos further down.
	        if (!RetailGlobal.IsCustSend || !RetailGlobal.IsCustSendPrint)
	        {
	            PrintHeaderDetail(list, text, text2);
	        }
	        if (RetailGlobal.IsPrtDis)
	        {
	            text3 = Language.GetString("#0293") + num2.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
	        }
	        if (RetailGlobal.PrtNoSpec)
	        {
	            // With PrtNoSpec, the right-hand value is SaleTotalPreAmt plus the total, read
	            // after any return negation above. Otherwise, with IsPrtRealAmt, it is the paid
	            // amount.
	            text4 = Language.GetString("#0295") + (SaleTotalPreAmt + num).ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
	        }
	        else if (RetailGlobal.IsPrtRealAmt)
	        {
	            text4 = Language.GetString("#02951") + payAmount.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
	        }
	        if (!RetailGlobal.IsCustSend || !RetailGlobal.IsCustSendPrint)
	        {
	            PrintHeaderDetail(list, text3, text4);
	        }
	        string realAmtText = string.Empty;
	        string text5 = string.Empty;
	        // When PrtNoSpec took the slot above, the paid amount gets its own pair here,
	        // alongside the optional gift amount. The else branch prints the gift amount alone,
	        // with an empty right side.
	        if (RetailGlobal.IsPrtRealAmt && RetailGlobal.PrtNoSpec)
	        {
	            realAmtText = Language.GetString("#02951") + payAmount.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
	            if (RetailGlobal.PosPrnSendAmt)
	            {
	                text5 = "赠送金额:" + num3.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
	            }
	            PrintHeaderDetail(list, realAmtText, text5);
	        }
	        else
	        {
	            string text6 = string.Empty;
	            if (RetailGlobal.PosPrnSendAmt)
	            {
	                text6 = "赠送金额:" + num3.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
	                PrintHeaderDetail(list, text6, string.Empty);
	            }
	        }
	        string text7 = string.Empty;
	        decimal changeAmt = 0m;
	        decimal num8 = 0m;
	        string str = string.Empty;
	        string text8 = string.Empty;
	        string text9 = string.Empty;
	        string text10 = string.Empty;
	        int num9 = 0;
	        // text8 is the left-hand label of the first pay line: one label for returns and
	        // another for everything else, padded to InfoLen. After the first printed row it is
	        // turned into blanks, so later rows line up under it.
	        PosSaleWay curSaleWay = CurSaleWay;
	        if (curSaleWay != PosSaleWay.Return)
	        {
	            text8 = Language.GetString("#0298");
	        }
	        else
	        {
	            text8 = Language.GetString("#0297");
	        }
	        text8 = Gfunc.PrintStrAlign(text8, RetailGlobal.InfoLen, TextAlign.Left);
	        printStr = string.Empty;
	        bool flag = false;
	        bool flag2 = false;
	        bool flag3 = false;
	        bool flag4 = false;
	        decimal num10 = 0m;
	        // With the member small-pay parameter on, num10 sums every LEV pay row. That sum is
	        // then taken off each change amount computed below.
	        if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
	        {
	            using (List<eShop5POS.MODEL.t_rm_payflow>.Enumerator enumerator2 = listPayFlow.GetEnumerator())
	            {
	                while (enumerator2.MoveNext())
	                {
	                    eShop5POS.MODEL.t_rm_payflow t_rm_payflow = enumerator2.Current;
	                    if (t_rm_payflow.pay_way == "LEV")
	                    {
	                        num10 += t_rm_payflow.pay_amount;
	                    }
	                }
	            }
	        }
	        using (List<eShop5POS.MODEL.t_rm_payflow>.Enumerator enumerator3 = listPayFlow.GetEnumerator())
	        {
	            while (enumerator3.MoveNext())
	            {
	                eShop5POS.MODEL.t_rm_payflow t_rm_payflow2 = enumerator3.Current;
                    string ss = t_rm_payflow2.pay_way.Trim().ToUpper();
	                // CHG rows are skipped unless PosPrtChange is set, and GIF rows are always
	                // skipped. ss is already trimmed and upper-cased, so the flags below compare
	                // against the normalised code.
	                if ((!(ss == "CHG") || RetailGlobal.PosPrtChange) && !(ss.ToUpper() == "GIF"))
	                {
                        // These flags are overwritten on each row that passes the filter. After
                        // the loop, flag3 and flag hold the values for the last such row, and the
                        // customer block and the use-count line depend on them.
                        flag = (ss.ToUpper() == "SAV");
                        flag2 = (ss.ToUpper() == "RM");
                        flag3 = (ss.ToUpper() == "GZH");
                        flag4 = EVMETOR.ESHOP5.Kezhi.KzMemberFactory.IsKezhiPay(ss);
	                    // The scan-pay codes overwrite pay_name on the caller's row object, so the
	                    // renamed text stays on the row after printing.
	                    if (t_rm_payflow2.pay_way.ToUpper() == "SPY")
	                    {
	                        t_rm_payflow2.pay_name = "扫码付";
	                    }
	                    else if (t_rm_payflow2.pay_way.ToUpper() == "SWX")
	                    {
	                        t_rm_payflow2.pay_name = "扫码付_微信";
	                    }
	                    else if (t_rm_payflow2.pay_way.ToUpper() == "SZF")
	                    {
	                        t_rm_payflow2.pay_name = "扫码付_支付宝";
	                    }
                        else if (t_rm_payflow2.pay_way.ToUpper() == "SUP")
                        {
                            t_rm_payflow2.pay_name = "扫码付_云闪付";
                        }
	                    // A row with sell_way "D" is a change row. Its line is built into text7
	                    // and held back, not printed here. It goes out after the member lookups,
	                    // and only when changeAmt is positive and PosPrtChg is set.
	                    if (t_rm_payflow2.sell_way.ToString().Trim() == "D")
	                    {
	                        // Default column widths are 20 for the pay name and 10 for the amount.
	                        // A configured PayWayLen or PayLen of zero or less keeps the default.
	                        int num11 = 20;
	                        int num12 = 10;
	                        if (RetailGlobal.PayWayLen > 0)
	                        {
	                            num11 = RetailGlobal.PayWayLen;
	                        }
	                        if (RetailGlobal.PayLen > 0)
	                        {
	                            num12 = RetailGlobal.PayLen;
	                        }
	                        changeAmt = t_rm_payflow2.pay_amount;
	                        text7 = Language.GetString("#0218");
	                        if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
	                        {
	                            changeAmt -= num10;
	                        }
	                        text7 = Gfunc.PrintStrAlign(text7, RetailGlobal.InfoLen, TextAlign.Left);
	                        // With OtherPayZh on and a coin_no other than RMB, the line shows a
	                        // fixed label and the row's convert_amt. Otherwise it shows the pay
	                        // name and changeAmt.
	                        if (RetailGlobal.OtherPayZh && t_rm_payflow2.coin_no != "RMB")
	                        {
	                            str = Gfunc.PrintStrAlign("折合人民币", num11, TextAlign.Left);
	                            num8 = t_rm_payflow2.convert_amt;
	                            text9 = Gfunc.PrintStrAlign(num8.ToString("##0.00"), num12, TextAlign.Right);
	                        }
	                        else
	                        {
	                            str = Gfunc.PrintStrAlign(SIString.TryStr(t_rm_payflow2.pay_name).Trim(), num11, TextAlign.Left);
	                            text9 = Gfunc.PrintStrAlign(changeAmt.ToString("##0.00"), num12, TextAlign.Right);
	                        }
	                        text7 = text7 + str + text9;
	                        // If label plus both columns fit inside PrtLen, the line is padded to
	                        // PrtLen. Otherwise it is cut to PrtLen by SIString.SubChar.
	                        if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + num11 + num12)
	                        {
	                            text7 = Gfunc.PrintStrAlign(text7, RetailGlobal.PrtLen, TextAlign.Left);
	                        }
	                        else
	                        {
	                            text7 = SIString.SubChar(text7, RetailGlobal.PrtLen);
	                        }
	                    }
	                    else
	                    {
	                        // A non-change row can still carry chg_amt. With PosPrtChg set, that
	                        // builds a change line in text7 just like a "D" row. A later row can
	                        // overwrite it, so only the last one is printed.
	                        if (t_rm_payflow2.chg_amt > 0m && RetailGlobal.PosPrtChg)
	                        {
	                            int num13 = 20;
	                            int num14 = 10;
	                            if (RetailGlobal.PayWayLen > 0)
	                            {
	                                num13 = RetailGlobal.PayWayLen;
	                            }
	                            if (RetailGlobal.PayLen > 0)
	                            {
	                                num14 = RetailGlobal.PayLen;
	                            }
	                            changeAmt = t_rm_payflow2.chg_amt;
	                            text7 = Language.GetString("#0218");
	                            if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
	                            {
	                                changeAmt -= num10;
	                            }
	                            text7 = Gfunc.PrintStrAlign(text7, RetailGlobal.InfoLen, TextAlign.Left);
	                            str = Gfunc.PrintStrAlign(SIString.TryStr(t_rm_payflow2.pay_name).Trim(), num13, TextAlign.Left);
	                            text9 = Gfunc.PrintStrAlign(changeAmt.ToString("##0.00"), num14, TextAlign.Right);
	                            if (RetailGlobal.OtherPayZh)
	                            {
	                                str = Gfunc.PrintStrAlign("人民币现金", num13, TextAlign.Left);
	                                text7 = text7 + str + text9;
	                            }
	                            else
	                            {
	                                // This branch divides the change by coin_rate and rounds to
	                                // two decimals. For example, change 10 at rate 5 prints 2.00.
	                                // A coin_rate of zero throws DivideByZeroException here.
	                                num8 = Math.Round(changeAmt / t_rm_payflow2.coin_rate, 2);
	                                text9 = Gfunc.PrintStrAlign(num8.ToString("##0.00"), num14, TextAlign.Right);
	                                text7 = text7 + str + text9;
	                            }
	                            if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + num13 + num14)
	                            {
	                                text7 = Gfunc.PrintStrAlign(text7, RetailGlobal.PrtLen, TextAlign.Left);
	                            }
	                            else
	                            {
	                                text7 = SIString.SubChar(text7, RetailGlobal.PrtLen);
	                            }
	                        }
	                        str = SIString.TryStr(t_rm_payflow2.pay_name).Trim();
	                        // Two specific pay names get a suffix appended before padding, so the
	                        // padded width includes the suffix.
	                        if (str == "美团支付" || str == "饿了么")
	                        {
	                            str += "(含配送费)";
	                        }
	                        str = Gfunc.PrintStrAlign(str, RetailGlobal.PayWayLen, TextAlign.Left);
	                        // The printed amount is the row's change converted by coin_rate and
	                        // rounded, plus pay_amount. For example, chg_amt 5, rate 1 and
	                        // pay_amount 95 give 100.00. Without PosPrtChg, only pay_amount is
	                        // shown.
	                        num8 = Math.Round(t_rm_payflow2.chg_amt / t_rm_payflow2.coin_rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
	                        num8 += t_rm_payflow2.pay_amount;
	                        if (RetailGlobal.PosPrtChg)
	                        {
	                            text9 = Gfunc.PrintStrAlign(num8.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);
	                        }
	                        else
	                        {
	                            changeAmt = t_rm_payflow2.pay_amount;
	                            text9 = Gfunc.PrintStrAlign(changeAmt.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);
	                        }
	                        bool flag5 = false;
	                        // Width is measured in bytes of Encoding.Default, not in characters,
	                        // so double-byte characters use up two columns of PrtLen.
	                        num9 = Encoding.Default.GetByteCount(text8 + str + text9);
	                        // If the line is short, spaces fill the gap. For example, PrtLen 32
	                        // and 26 bytes put 6 spaces between name and amount. An exact fit is
	                        // joined directly. If it overflows, name and amount are right-aligned
	                        // alone, and a non-blank label is printed on its own line first.
	                        if (RetailGlobal.PrtLen > num9)
	                        {
	                            printStr = text8 + str + " ".PadLeft(RetailGlobal.PrtLen - num9) + text9;
	                        }
	                        else if (RetailGlobal.PrtLen == num9)
	                        {
	                            printStr = text8 + str + text9;
	                        }
	                        else if (text8.Trim() == "")
	                        {
	                            printStr = Gfunc.PrintStrAlign(str + text9, RetailGlobal.PrtLen, TextAlign.Right);
	                        }
	                        else
	                        {
	                            flag5 = true;
	                            printStr = Gfunc.PrintStrAlign(str + text9, RetailGlobal.PrtLen, TextAlign.Right);
	                        }
	                        if (!RetailGlobal.IsCustSend || !RetailGlobal.IsCustSendPrint)
	                        {
	                            if (SIString.TryStr(printStr).Trim() != string.Empty)
	                            {
	                                if (flag5)
	                                {
	                                    list.Add(new PrintString(text8));
	                                }
	                                list.Add(new PrintString(printStr));
	                            }
	                        }
	                        // An extra discount line follows ZFB rows whenever the form's
	                        // _ZfbdiscountAmt is positive.
	                        if (ss == "ZFB" && _ZfbdiscountAmt > 0m)
	                        {
	                            printStr = "支付宝优惠金额:" + _ZfbdiscountAmt;
	                            list.Add(new PrintString(printStr));
	                        }
	                        text10 = string.Empty;
	                        if (RetailGlobal.PrtVipSavNo)
	                        {
	                            if (flag)
	                            {
	                                text10 = string.Format("卡号:{0}", t_rm_payflow2.pay_card);
	                                list.Add(new PrintString(Gfunc.PrintStrAlign(text10, RetailGlobal.PrtLen, TextAlign.Left)));
	                            }
	                        }
	                        if (RetailGlobal.PrtVipSavName)
	                        {
	                            if (flag)
	                            {
	                                text10 = string.Format("名称:{0}", t_rm_payflow2.pay_card_name);
	                                list.Add(new PrintString(Gfunc.PrintStrAlign(text10, RetailGlobal.PrtLen, TextAlign.Left)));
	                            }
	                        }
	                        if (RetailGlobal.PrtVipSavCount)
	                        {
	                            if (flag && !isRePrint)
	                            {
	                                // Online, a positive card id parsed from other1 triggers a
	                                // server lookup. The special balance is printed only when a
	                                // row and a remain_amt column come back. The plain balance
	                                // from the pay row is printed online or offline.
	                                if (RetailGlobal.IsConnectonServer)
	                                {
	                                    decimal dcardid = 0m;
	                                    decimal.TryParse(t_rm_payflow2.other1, out dcardid);
	                                    if (dcardid > 0m)
	                                    {
	                                        DataTable specSav = RetailGlobal.ServerBll.GetSpecSav(dcardid);
	                                        if (specSav != null && specSav.Rows.Count > 0 && specSav.Columns.Contains("remain_amt"))
	                                        {
	                                            decimal num15 = 0m;
	                                            decimal.TryParse(specSav.Rows[0]["remain_amt"].ToString(), out num15);
	                                            text10 = string.Format("储值卡专项余额:{0}", num15.ToString("#0.00"));
	                                            list.Add(new PrintString(Gfunc.PrintStrAlign(text10, RetailGlobal.PrtLen, TextAlign.Left)));
	                                        }
	                                    }
	                                    text10 = string.Format("储值卡余额:{0}", t_rm_payflow2.remainMoney.ToString("#0.00"));
	                                    list.Add(new PrintString(Gfunc.PrintStrAlign(text10, RetailGlobal.PrtLen, TextAlign.Left)));
	                                }
	                                else
	                                {
	                                    text10 = string.Format("储值卡余额:{0}", t_rm_payflow2.remainMoney.ToString("#0.00"));
	                                    list.Add(new PrintString(Gfunc.PrintStrAlign(text10, RetailGlobal.PrtLen, TextAlign.Left)));
	                                }
	                            }
	                        }
	                        // RM rows always print their remainMoney balance, without any print
	                        // switch.
	                        if (flag2)
	                        {
	                            text10 = string.Format("红山卡余额:{0}", t_rm_payflow2.remainMoney.ToString("#0.00"));
	                            list.Add(new PrintString(Gfunc.PrintStrAlign(text10, RetailGlobal.PrtLen, TextAlign.Left)));
	                        }
	                        // The memo is trimmed and upper-cased. Memos containing either of two
	                        // card-payment phrases are dropped. "ORD_PAY" is swapped for a
	                        // language string, and any other remaining memo is prefixed and
	                        // printed through printWStoreMemo.
	                        printStr = t_rm_payflow2.memo.Trim().ToUpper();
	                        if (printStr.Contains("储值卡付款") || printStr.Contains("储值项目"))
	                        {
	                            printStr = string.Empty;
	                        }
	                        if (printStr.Length > 0)
	                        {
	                            if (printStr == "ORD_PAY")
	                            {
	                                printStr = Language.GetString("#0274");
	                            }
	                            printStr = Language.GetString("#0275") + printStr;
	                            if (!RetailGlobal.IsCustSend || !RetailGlobal.IsCustSendPrint)
	                            {
	                                printWStoreMemo(list, printStr);
	                            }
	                        }
	                        // From here on the label column is blank. An InfoLen of zero makes it
	                        // empty instead of zero spaces.
	                        if (RetailGlobal.InfoLen != 0)
	                        {
	                            text8 = "".PadRight(RetailGlobal.InfoLen, ' ');
	                        }
	                        else
	                        {
	                            text8 = string.Empty;
	                        }
	                        // Pay codes that KzMemberFactory.IsKezhiPay accepts print the row's
	                        // other1 as a remark line.
	                        if (flag4)
	                        {
	                            text10 = string.Format("备注:{0}", t_rm_payflow2.other1);
	                            list.Add(new PrintString(Gfunc.PrintStrAlign(text10, RetailGlobal.PrtLen, TextAlign.Left)));
	                        }
	                    }
	                }
	            }
	        }
	        // The member totals after the loop all use the first pay row's card_id, whatever the
	        // other rows hold.
	        if (listPayFlow.Count > 0)
	        {
	            eShop5POS.MODEL.t_rm_payflow t_rm_payflow3 = listPayFlow[0];
	            if (RetailGlobal.PrtSavConsum && !isRePrint && RetailGlobal.IsConnectonServer)
	            {
	                text10 = string.Empty;
	                DataTable dataTable = RetailGlobal.ServerBll.GetSingleVipById(t_rm_payflow3.card_id);
	                if (dataTable != null && dataTable.Rows.Count > 0)
	                {
	                    // Lifetime consumption prints with its label when the column value is
	                    // non-null. Otherwise the sale total is printed bare, followed by
	                    // accumulated points from acc_num.
	                    if (dataTable.Rows[0]["consum_amt"] != null)
	                    {
	                        decimal d2 = SIString.TryDec(dataTable.Rows[0]["consum_amt"]);
	                        text10 = string.Format("累计消费总额:{0}", d2.ToString("#0.00"));
	                    }
	                    else
	                    {
	                        text10 = num.ToString("#0.00");
	                    }
	                    list.Add(new PrintString(Gfunc.PrintStrAlign(text10, RetailGlobal.PrtLen, TextAlign.Left)));
	                    decimal d3 = SIString.TryDec(dataTable.Rows[0]["acc_num"]);
	                    string text11 = string.Format("累计积分:{0}", d3.ToString("#0.00"));
	                    list.Add(new PrintString(Gfunc.PrintStrAlign(text11, RetailGlobal.PrtLen, TextAlign.Left)));
	                }
	            }
	            // Scanned-member lines need both PrintScanVip and isSPrint. The id is masked to
	            // its first three characters plus "***" when PrtVipIdHid is set and it is longer
	            // than three characters. The card lookup runs even when card_id is empty.
	            if (RetailGlobal.PrintScanVip)
	            {
	                if (isSPrint)
	                {
	                    if (!string.IsNullOrEmpty(t_rm_payflow3.card_id))
	                    {
	                        text10 = string.Format("会员ID:{0}", t_rm_payflow3.card_id);
	                        if (RetailGlobal.PrtVipId)
	                        {
	                            if (RetailGlobal.PrtVipIdHid)
	                            {
	                                text10 = string.Format("会员ID:{0}", t_rm_payflow3.card_id);
	                                if (t_rm_payflow3.card_id.Length > 3)
	                                {
	                                    text10 = string.Format("会员ID:{0}", t_rm_payflow3.card_id.Substring(0, 3) + "***");
	                                }
	                            }
	                            else
	                            {
	                                text10 = string.Format("会员ID:{0}", t_rm_payflow3.card_id);
	                            }
	                            list.Add(new PrintString(Gfunc.PrintStrAlign(text10, RetailGlobal.PrtLen, TextAlign.Left)));
	                        }
	                    }
	                    string card_id = t_rm_payflow3.card_id;
	                    DataTable dataTable2 = RetailGlobal.ServerBll.GetSingleVipCard(card_id, 0, "");
	                    if (dataTable2 != null && dataTable2.Rows.Count > 0)
	                    {
	                        if (RetailGlobal.PrtVipName)
	                        {
	                            string text12 = string.Format("会员名称:{0}", dataTable2.Rows[0]["vip_name"].ToString());
	                            list.Add(new PrintString(Gfunc.PrintStrAlign(text12, RetailGlobal.PrtLen, TextAlign.Left)));
	                        }
	                        if (RetailGlobal.PrtVipTel)
	                        {
	                            string text13 = string.Format("手机号:{0}", dataTable2.Rows[0]["mobile"].ToString());
	                            list.Add(new PrintString(Gfunc.PrintStrAlign(text13, RetailGlobal.PrtLen, TextAlign.Left)));
	                        }
	                    }
	                }
	            }
	        }
	        // This is where the change line held in text7 is printed, after all pay rows and the
	        // member lines above.
	        if (changeAmt > 0m && RetailGlobal.PosPrtChg)
	        {
	            list.Add(new PrintString(text7));
	        }
	        // Customer lines depend on flag3 from the last filtered pay row. A blank spacer goes
	        // first if any customer section is switched on.
	        if (flag3 && gzcustomer_info != null)
	        {
	            if (RetailGlobal.ChkPrtcustinfo || RetailGlobal.ChkPrtcustadd || RetailGlobal.ChkPrtcustmemo)
	            {
	                list.Add(new PrintString(" "));
	            }
	            if (RetailGlobal.ChkPrtcustinfo)
	            {
	                list.Add(new PrintString("客户名称:" + gzcustomer_info.cust_name));
	                list.Add(new PrintString("客户联系人:" + gzcustomer_info.cust_man));
	                list.Add(new PrintString("客户电话:" + gzcustomer_info.cust_tel));
	            }
	            if (RetailGlobal.ChkPrtcustadd)
	            {
	                list.Add(new PrintString("客户地址:" + gzcustomer_info.cust_addr));
	            }
	            if (RetailGlobal.ChkPrtcustmemo)
	            {
	                list.Add(new PrintString("客户备注1:" + gzcustomer_info.cust_other1));
	                list.Add(new PrintString("客户备注2:" + gzcustomer_info.cust_other2));
	            }
	        }
	        // When the pos_open_sprint parameter is "1" and the local xp_prt_len setting (default
	        // "32") reads "50", the member block below is skipped. It also needs a member sale
	        // with a card id, a sale or return, and a card id on the first sale row.
	        bool isWStoregPrntCard = RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1" && Gfunc.GetLocalSysParam("pos", "xp_prt_len", "32", RetailGlobal.InitFile) == "50";
	        if (!isWStoregPrntCard && _vipSaleState && (VipInfo != null) && !string.IsNullOrEmpty(VipInfo.card_id) && (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return) && !string.IsNullOrEmpty(listSaleFlow[0].card_id))
	        {
	            decimal tt = 0m;
	            decimal ws = 0m;
	            decimal abc = 0m;
	            ws = _vipCurPoint;
	            abc = _vipCurVipPoint;
	            // Remaining points are acc_num minus dec_num plus this sale's points minus points
	            // deducted. With _isWStorePrintScore set, this sale's points cancel out. For
	            // example, acc 100, dec 10, earned 5 and deducted 2 give 93, or 88 with the flag
	            // set. The flag is then cleared for the next receipt.
	            if (_isWStorePrintScore)
	            {
	                tt = VipInfo.acc_num - VipInfo.dec_num + ws - abc - ws;
	            }
	            else
	            {
	                tt = VipInfo.acc_num - VipInfo.dec_num + ws - abc;
	            }
	            _isWStorePrintScore = false;
	            string acc = string.Empty;
	            string TestSrt = string.Empty;
	            if (RetailGlobal.PrtVipNo)
	            {
	                if (RetailGlobal.PrtVipNoHid)
	                {
	                    TestSrt = "会员卡号:" + VipInfo.card_flowno;
	                    if (VipInfo.card_flowno.Length > 3)
	                    {
	                        TestSrt = "会员卡号:" + VipInfo.card_flowno.Substring(0, 3) + "***";
	                    }
	                }
	                else
	                {
	                    TestSrt = "会员卡号:" + VipInfo.card_flowno;
	                }
	                // acc is passed through each GetStringFormat call together with the list.
	                // Whatever is left in acc after the last call is printed once at the end of
	                // the block.
	                acc = GetStringFormat(acc, TestSrt, list);
	            }
	            if (RetailGlobal.PrtVipName)
	            {
	                if (RetailGlobal.PrtVipNameHid)
	                {
	                    if (string.IsNullOrEmpty(VipInfo.vip_name))
	                    {
	                        TestSrt = "会员姓名:暂无";
	                    }
	                    else
	                    {
	                        TestSrt = "会员姓名:" + VipInfo.vip_name;
	                        // A masked name keeps its first character and adds "**". A
	                        // one-character name is printed as is, and an empty name prints a
	                        // fixed "none" text.
	                        if (VipInfo.vip_name.Length > 1)
	                        {
	                            TestSrt = "会员姓名:" + VipInfo.vip_name.Substring(0, 1) + "**";
	                        }
	                    }
	                }
	                else if (string.IsNullOrEmpty(VipInfo.vip_name))
	                {
	                    TestSrt = "会员姓名:暂无";
	                }
	                else
	                {
	                    TestSrt = "会员姓名:" + VipInfo.vip_name;
	                }
	                acc = GetStringFormat(acc, TestSrt, list);
	            }
	            if (RetailGlobal.PrtVipCurPoints && _isOnlinePoint)
	            {
	                TestSrt = "本次积分:" + ws.ToString("0.00");
	                acc = GetStringFormat(acc, TestSrt, list);
	            }
	            if (abc > 0m)
	            {
	                TestSrt = "本次扣减积分:" + abc.ToString("0.00");
	                acc = GetStringFormat(acc, TestSrt, list);
	            }
	            // A reprint without PrtVipReprint and without _islocalremain shows the stored
	            // _vipRePrintRemainPoint. Otherwise, outside a reprint, the remaining points tt
	            // are shown. The label depends on _isOnlinePoint.
	            if (_bIsPrintAgaint && !RetailGlobal.PrtVipReprint && !_islocalremain)
	            {
	                TestSrt = (_isOnlinePoint ? "剩余积分:" : "上次剩余积分:") + _vipRePrintRemainPoint.ToString("0.00");
	                acc = GetStringFormat(acc, TestSrt, list);
	            }
	            else if (RetailGlobal.PrtVipConsumePoints && !isRePrint)
	            {
	                TestSrt = (_isOnlinePoint ? "剩余积分:" : "上次剩余积分:") + tt.ToString("0.00");
	                acc = GetStringFormat(acc, TestSrt, list);
	            }
	            if (RetailGlobal.PrtVipUseNum)
	            {
	                int num16 = VipInfo.use_num;
	                // Use count drops by one for display unless the last filtered pay row was SAV.
	                if (!flag)
	                {
	                    num16--;
	                }
	                TestSrt = "可用次数:" + num16.ToString("0");
	                acc = GetStringFormat(acc, TestSrt, list);
	            }
	            if (RetailGlobal.PrtVipValiadDate)
	            {
	                if (VipInfo.vip_end_date.HasValue)
	                {
	                    TestSrt = "有效期限:" + VipInfo.vip_end_date.Value.ToString("yyyy-MM-dd");
	                }
	                else
	                {
	                    TestSrt = "有效期限:未设置";
	                }
	                acc = GetStringFormat(acc, TestSrt, list);
	            }
	            if (RetailGlobal.PrtVipAddress)
	            {
	                // The address falls back from Company to LivePlace, then RegPlace, then
	                // HomePlace, printing a fixed "none" text when all are empty.
	                if (string.IsNullOrEmpty(VipInfo.Company))
	                {
	                    if (string.IsNullOrEmpty(VipInfo.LivePlace))
	                    {
	                        if (string.IsNullOrEmpty(VipInfo.RegPlace))
	                        {
	                            if (string.IsNullOrEmpty(VipInfo.HomePlace))
	                            {
	                                TestSrt = "通讯地址:暂无";
	                            }
	                            else
	                            {
	                                TestSrt = "通讯地址:" + VipInfo.HomePlace;
	                            }
	                        }
	                        else
	                        {
	                            TestSrt = "通讯地址:" + VipInfo.RegPlace;
	                        }
	                    }
	                    else
	                    {
	                        TestSrt = "通讯地址:" + VipInfo.LivePlace;
	                    }
	                }
	                else
	                {
	                    TestSrt = "通讯地址:" + VipInfo.Company;
	                }
	                acc = GetStringFormat(acc, TestSrt, list);
	            }
	            if (RetailGlobal.PrtVipDetailAdd)
	            {
	                if (string.IsNullOrEmpty(VipInfo.Vip_add))
	                {
	                    TestSrt = "详细地址:暂无";
	                    acc = GetStringFormat(acc, TestSrt, list);
	                }
	                else
	                {
	                    TestSrt = "详细地址:" + VipInfo.Vip_add;
	                    // A detailed address is split by SIString.GetCEString into at most two
	                    // lines of PrtLen, aligned like the footer. Text beyond the second chunk
	                    // is not printed.
	                    string CeString = SIString.GetCEString(TestSrt, RetailGlobal.PrtLen);
	                    list.Add(new PrintString(CeString, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer)));
	                    if (TestSrt.Length > CeString.Length)
	                    {
	                        string CeString2 = SIString.GetCEString(TestSrt.Substring(CeString.Length), RetailGlobal.PrtLen);
	                        list.Add(new PrintString(CeString2, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer)));
	                    }
	                }
	            }
	            if (RetailGlobal.PrtVipTel)
	            {
	                string text14 = "";
	                if (string.IsNullOrEmpty(VipInfo.mobile))
	                {
	                    if (string.IsNullOrEmpty(VipInfo.vip_tel))
	                    {
	                        TestSrt = "会员电话:暂无";
	                    }
	                    else
	                    {
	                        // Masking needs 11 or more characters. For 11 digits it keeps (11-4)/2
	                        // = 3 characters, adds "****", then resumes from index 7, which leaves
	                        // 4 characters. The result is still 11 long.
	                        if (RetailGlobal.IsVipMobileProtect && VipInfo.vip_tel.Length >= 11)
	                        {
	                            text14 = VipInfo.vip_tel.Substring(0, (VipInfo.vip_tel.Length - 4) / 2);
	                            text14 += "****";
	                            text14 += VipInfo.vip_tel.Substring(text14.Length);
	                        }
	                        else
	                        {
	                            text14 = VipInfo.vip_tel;
	                        }
	                        TestSrt = "会员电话:" + text14;
	                    }
	                }
	                else
	                {
	                    if (RetailGlobal.IsVipMobileProtect && VipInfo.mobile.Length >= 11)
	                    {
	                        text14 = VipInfo.mobile.Substring(0, (VipInfo.mobile.Length - 4) / 2);
	                        text14 += "****";
	                        text14 += VipInfo.mobile.Substring(text14.Length);
	                    }
	                    else
	                    {
	                        text14 = VipInfo.mobile;
	                    }
	                    TestSrt = "会员电话:" + text14;
	                }
	                acc = GetStringFormat(acc, TestSrt, list);
	            }
	            if (_lstTendVipInfo != null)
	            {
	                foreach (eShop5POS.MODEL.t_rm_tend_vip_info t_rm_tend_vip_info in _lstTendVipInfo)
	                {
	                    // Each tendered stored-value item prints its name, then its remaining
	                    // count converted to an int and right-aligned within PrtLen minus the text
	                    // length.
	                    string text15 = string.Format("储值项目：{0} ", t_rm_tend_vip_info.Item_Name);
	                    string text16 = string.Format("剩余次数：{0} ", Convert.ToInt32(t_rm_tend_vip_info.remain_qty));
	                    list.Add(new PrintString(text15));
	                    list.Add(new PrintString(text16, RetailGlobal.PrtLen - text16.Length, TextAlign.Right));
	                }
	            }
	            if (!string.IsNullOrEmpty(acc))
	            {
	                list.Add(new PrintString(acc, RetailGlobal.PrtLen, TextAlign.Left));
	            }
	        }
	        if (RetailGlobal.GiftTempStr != "")
	        {
	            string text17 = "";
	            // Gift-certificate numbers are quoted for a list. For example, "a,b" becomes
	            // "'a','b'". The coupon is fetched only with PrtGiftCert, but the send-flow update
	            // runs either way, tagged with the current flow number.
	            string[] array = RetailGlobal.GiftTempStr.Split(',');
	            foreach (string text18 in array)
	            {
	                text17 += (((text17 == "") ? "" : ",") + "'" + text18 + "'");
	            }
	            if (RetailGlobal.PrtGiftCert)
	            {
	                RetailGlobal.PosPrinter.Coupon = RetailGlobal.ServerBll.GetGiftCertInfo(text17);
	            }
	            RetailGlobal.ServerBll.UpdateGiftCertSendFlow(text17, Gfunc.GetFlowNo());
	            RetailGlobal.GiftTempStr = "";
	        }
	        else
	        {
	            // GiftTempStr is cleared on both paths, so certificates are handled once per sale.
	            RetailGlobal.GiftTempStr = "";
	        }
	        bool flag6 = RetailGlobal.Bll.GetSysParm("pos_open_ipmemo") == "1";
	        if (flag6 && !string.IsNullOrEmpty(RetailGlobal.showPayMemo) && listPayFlow.Count > 0)
	        {
	            string text19 = listPayFlow[0].memo.Trim();
	            if (!string.IsNullOrEmpty(text19))
	            {
	                // The input-memo text is appended to the first pay row's memo with a "|"
	                // separator, or replaces it when the memo is empty. This changes the caller's
	                // row. showPayMemo is then cleared so it prints only once.
	                listPayFlow[0].memo = text19 + "|" + RetailGlobal.showPayMemo;
	            }
	            else
	            {
	                listPayFlow[0].memo = RetailGlobal.showPayMemo;
	            }
	            text10 = string.Format("备注:{0}", listPayFlow[0].memo);
	            list.Add(new PrintString(Gfunc.PrintStrAlign(text10, RetailGlobal.PrtLen, TextAlign.Left)));
	            RetailGlobal.showPayMemo = string.Empty;
	        }
	        if (RetailGlobal.Pos_print_eg)
	        {
	            // With Pos_print_eg, every collected line's PrtSrt is converted by
	            // ChsToEn.GetPrintTag just before printing, including lines made by helper calls.
	            for (int j = 0; j < list.Count; j++)
	            {
	                list[j].PrtSrt = ChsToEn.GetPrintTag(list[j].PrtSrt);
	            }
	        }
	        PrintOut(list);
	        return true;
	    }
	}
}
