/*
 * Builds the payment part of a till receipt as a list of PrintString lines and passes it to
 * PrintOut. The inputs are the pay-flow rows, the sale-flow rows and the goods rows, plus form
 * state such as SaleTotalAmt, CurSaleWay and VipInfo, with the RetailGlobal switches deciding what
 * appears. The method returns false at once for an empty pay list and true after printing. Several
 * steps also change state outside the method. It overwrites pay_name and memo on the caller's pay
 * rows and forces SaleTotalPreAmt negative on returns. It clears _isWStorePrintScore,
 * RetailGlobal.GiftTempStr and RetailGlobal.showPayMemo, and it reads member and coupon data from
 * the server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.IO.Ports;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using AutoPosAPI;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using eShop5POS.UI;
using FaceRecognition;
using ICSharpCode.SharpZipLib.Zip;
using PubPromotionFunc;
using Evmetor.Payments;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using EVMETOR.UnionPay;
using ObneNex;
using EvmetorPayCore;
using EvmetorWxpayCore;
using Newtonsoft.Json;
using EVMETOR.Common;
using System.Collections.Concurrent;
using ViceController;
using EVMETOR.ESHOP5;
using PubWShopFunc;
using PubWShopForm;
using System.Text;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    /// <summary>
    /// 零售管理主入口，子窗体打开
    /// </summary>
    public partial class FrmMain : Form, IFrmMain
    {
        #region 打印支付信息

        /// <summary>
        /// 打印支付信息
        /// </summary>
        /// <param name="listPayFlow"></param>
        /// <param name="listSaleFlow"></param>
        /// <param name="listGoods"></param>
        /// <param name="isRePrint">是否补打</param>
        /// <returns></returns>
        public bool PrintPayInfoForMisara(List<t_rm_payflow> listPayFlow, List<t_rm_saleflow> listSaleFlow, List<t_rm_saleflow> listGoods, bool isRePrint = false, bool isSPrint = false)
        {
            // An empty pay list prints nothing and returns false. Every later use of
            // listPayFlow[0] or the last row relies on this guard.
            if (listPayFlow.Count <= 0) return false;
            //
            List<PrintString> prnList = new List<PrintString>();
            //
            decimal AllPreAmt = SaleTotalAmt;
            // PayPreAmt is the discount total shown in brackets on the discount line. PayPreAmt2
            // is the discount total for the optional discount-detail line. Both are reduced below
            // by the value of gifted items.
            decimal PayPreAmt = SaleTotalPreAmt;
            decimal PayPreAmt2 = SaleTotalPreAmtForMisara;

            // Gift value is counted only when PosPrnSendAmt is on. A gifted item is a row with
            // sell_way 'C' and sale_price 0, and its pref_amt is added. The two totals come from
            // different lists, and only the sale-flow total is printed as the gift amount later.
            decimal nsendAmtTemp = new decimal(0), nsendAmt2Temp = new decimal(0);
            if (RetailGlobal.PosPrnSendAmt == true)
            {
                foreach (var item in listSaleFlow)
                {
                    // For example, two gifted sale rows with pref_amt 3.00 and 2.00 give
                    // nsendAmtTemp = 5.00. A SaleTotalPreAmt of 15.00 then leaves PayPreAmt at
                    // 10.00.
                    if (item.sell_way == 'C' && item.sale_price == 0)
                    {
                        nsendAmtTemp += item.pref_amt;
                    }
                }
                foreach (var item in listGoods)
                {
                    if (item.sell_way == 'C' && item.sale_price == 0)
                    {
                        nsendAmt2Temp += item.pref_amt;
                    }
                }
            }



            PayPreAmt = PayPreAmt - nsendAmtTemp;//可打印订单优惠金额

            PayPreAmt2 = PayPreAmt2 - nsendAmt2Temp;

            // Only plain sales clamp a negative result to zero. A return keeps its sign here
            // because the return branch below forces every amount negative anyway.
            if (CurSaleWay == PosSaleWay.Sale)
            {
                if (PayPreAmt < 0)
                {
                    PayPreAmt = 0;
                }
                if (PayPreAmt2 < 0)
                {
                    PayPreAmt2 = 0;
                }
            }
            string oneStr = string.Empty;
            if (RetailGlobal.IsPrintAtOnce)
            {
                // With IsPrintAtOnce, the section opens with a dashed rule as wide as the printer
                // line (PrtLen characters).
                prnList.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));
            }
            //
            decimal nTotalQty = new decimal(0);     //交易总数里
            // These running totals feed the quantity and piece counts on the first summary line.
            decimal nTotalPiece = new decimal(0);   //交易总件数
            decimal nTotalAmt = new decimal(0);     //竟标售价 去除特价金额
            string strHalfHead = string.Empty;      //交易总数量头部
            string strHalfDetail = string.Empty;    //交易总数量详细
            string strHalfHead2 = string.Empty;     //折扣头部
            string strHalfDetail2 = string.Empty;   //折扣详细
            //
            foreach (t_rm_saleflow row in listSaleFlow)
            {
                //
                if (row.sell_way == 'B')
                {
                    // Rows with sell_way 'B' count against the totals. For example, 3 sold units
                    // and 1 'B' unit print a quantity of 2.
                    nTotalQty -= row.sale_qnty;
                    nTotalPiece -= row.PieceQty;
                }
                else
                {
                    // Any sell_way other than 'B' adds its quantity and pieces.
                    nTotalQty += row.sale_qnty;
                    nTotalPiece += row.PieceQty;
                }
                //
                if (row.sale_price == row.source_price)
                    nTotalAmt += Math.Round(row.sale_price * row.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            }
            //
            decimal nPayAmt = new decimal(0);
            // The amount paid is read from the last pay row. With AllPayWAY on, BalanceAllPayAmt
            // is used when that pay_way occurs inside the slash-separated code string. This is a
            // substring test, not a list lookup. Otherwise BalancePayAmt is used.
            if (listPayFlow.Count <= 0)
            {
                nPayAmt = BalancePayAmt;
            }
            else
            {
                // Only the last pay row decides which balance is used, whatever pay ways come
                // before it.
                String pay_way = listPayFlow[listPayFlow.Count - 1].pay_way;
                if (RetailGlobal.AllPayWAY && "/CHQ/CRD/SAV/ZFB/WXF".Contains(pay_way))
                {
                    nPayAmt = BalanceAllPayAmt;
                }
                else
                {
                    nPayAmt = BalancePayAmt;
                }
            }

            //
            decimal nPrintPayAmt = nPayAmt;     //打印实付金额
            // On a re-print the printed paid amount comes from the first pay row's sale_amount
            // instead of the live balance.
            if (_bIsPrintAgaint)
            {
                nPrintPayAmt = listPayFlow[0].sale_amount;

            }
            // Returns force every amount negative whatever its stored sign. SaleTotalPreAmt is a
            // field and is also forced negative in place.
            if (CurSaleWay == PosSaleWay.Return)
            {
                AllPreAmt = -Math.Abs(AllPreAmt);
                PayPreAmt = -Math.Abs(PayPreAmt);
                PayPreAmt2 = -Math.Abs(PayPreAmt2);
                // The return branch rebuilds nPrintPayAmt from nPayAmt, so on a return it replaces
                // the re-print value set just above. A zero paid amount falls back to the negated
                // sale total. For example, a return with nPayAmt 0 and SaleTotalAmt 25.00 prints
                // -25.00.
                nPrintPayAmt = -(Math.Abs(nPayAmt));
                SaleTotalPreAmt = -Math.Abs(SaleTotalPreAmt);
                if (nPayAmt == 0)
                {
                    nPrintPayAmt = AllPreAmt;
                }
            }
            //
            strHalfHead = Language.GetString("#0291") + nTotalQty.ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts));
            // With IsPrtPiece on, the piece count is appended after the quantity on the same
            // half-line.
            if (RetailGlobal.IsPrtPiece == true)
                strHalfHead += " 件数:" + nTotalPiece.ToString(string.Format("F0{0}", RetailGlobal.QytDecDigts));
            // When the brand-counter summary parameter is "1", the quantity half is blanked. Only
            // the discount half of the first summary line then remains.
            if (RetailGlobal.Bll.GetSysParm("pos_item_brandprint") == "1")   //小票打印品牌专柜汇总
            {
                strHalfHead = string.Empty;
            }
            //
            strHalfHead2 = Language.GetString("#0294") + AllPreAmt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            if (RetailGlobal.PrtAllAmt)
                strHalfHead2 += "(" + PayPreAmt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts)) + ")";
            // The condition is true unless IsCustSend and IsCustSendPrint are both set. That case
            // is the consignment case the inline note marks as not printed. The same test guards
            // the other summary and pay lines below.
            if (!RetailGlobal.IsCustSend || (RetailGlobal.IsCustSend && !RetailGlobal.IsCustSendPrint))   //代销时不打印
            {
                PrintHeaderDetail(prnList, strHalfHead, strHalfHead2);
            }
            //
            if (RetailGlobal.IsPrtDis)
                strHalfDetail = Language.GetString("#0293") + PayPreAmt2.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            //不发送优惠信息
            if (RetailGlobal.PrtNoSpec)
                strHalfDetail2 = Language.GetString("#0295") + (SaleTotalPreAmt + AllPreAmt).ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            else if (RetailGlobal.IsPrtRealAmt)
                strHalfDetail2 = Language.GetString("#02951") + nPrintPayAmt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
            if (!RetailGlobal.IsCustSend || (RetailGlobal.IsCustSend && !RetailGlobal.IsCustSendPrint))   //代销时不打印
            {
                PrintHeaderDetail(prnList, strHalfDetail, strHalfDetail2);
            }
            //
            string strLine = string.Empty;
            //
            string strTemp1 = string.Empty, strTemp2 = string.Empty;
            // With IsPrtRealAmt and PrtNoSpec both on, the paid amount appears again here, paired
            // with the gift amount when that is enabled. Otherwise the gift amount alone may print
            // as a half-line.
            if (RetailGlobal.IsPrtRealAmt && RetailGlobal.PrtNoSpec)
            {
                strTemp1 = Language.GetString("#02951") + nPrintPayAmt.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
                if (RetailGlobal.PosPrnSendAmt == true)
                {
                    strTemp2 = "赠送金额:" + nsendAmtTemp.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
                }

                PrintHeaderDetail(prnList, strTemp1, strTemp2);
            }
            else
            {
                string strTemp = string.Empty;
                if (RetailGlobal.PosPrnSendAmt == true)
                {
                    strTemp = "赠送金额:" + nsendAmtTemp.ToString(string.Format("F0{0}", RetailGlobal.SumAmtDecDigts));
                    PrintHeaderDetail(prnList, strTemp, string.Empty);
                }
            }
            //
            string strHeader = string.Empty;
            string strPayInfo = string.Empty;
            // nSummary and strChgHeader are filled inside the loop by each 'D' row or change row.
            // Only the values from the last such row survive to the change line printed after the
            // loop.
            decimal nSummary = new decimal(0);
            decimal nChange = new decimal(0);
            string strPayType = string.Empty;
            string strPayLen = string.Empty;    //交易金额
            string strChgHeader = string.Empty; //找零信息
            string strMenmo = string.Empty;
            int temp_length = 0;    //拼接长度
            // The first pay line carries a return or sale label padded to InfoLen. After the first
            // printed row the label is replaced with spaces, so later pay lines line up under it
            // without repeating it.
            switch (CurSaleWay)
            {
                case PosSaleWay.Return:
                    strHeader = Language.GetString("#0297");
                    break;

                default:
                    strHeader = Language.GetString("#0298");
                    break;
            }
            strHeader = Gfunc.PrintStrAlign(strHeader, RetailGlobal.InfoLen, TextAlign.Left);

            //
            bool bIsSaveMoney = false;
            bool bIsBank = false;
            bool bIsRetCard = false;

            // These flags are reassigned for every pay row. After the loop they describe the last
            // row that was not skipped, and later checks on bIsBank and bIsSaveMoney use that
            // state.
            bool bIsKezhiPay = false;


            #region 储值卡小额支付金额合计
            //增加参数控制，是否需要储值小额支付
            decimal levAmtPay = 0;
            // With small-payment mode on, all LEV pay amounts are summed once up front. The total
            // is then subtracted from every change figure built in the loop.
            if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
            {
                var levpayArry = listPayFlow.FindAll(p => (p.pay_way == "LEV"));
                foreach (t_rm_payflow levpay in levpayArry)
                {
                    levAmtPay += levpay.pay_amount;
                }
            }
            #endregion

            //打印支付方式
            foreach (t_rm_payflow payRow in listPayFlow)
            {
                //
                string strTemp = payRow.pay_way.Trim().ToUpper();
                //不打印找零
                if (strTemp == "CHG" && RetailGlobal.PosPrtChange == false)
                {
                    continue;
                }
                else if (strTemp.ToUpper() == "GIF")
                {
                    continue;
                }
                bIsSaveMoney = strTemp.ToUpper() == "SAV";
                bIsRetCard = strTemp.ToUpper() == "RM";
                bIsBank = strTemp.ToUpper() == "GZH";
                // The Kezhi check only marks rows whose other1 field is printed as a remark at the
                // end of the row's block.
                bIsKezhiPay = KzMemberFactory.IsKezhiPay(strTemp);

                // Scan-to-pay codes get fixed display names written onto the caller's row objects.
                // The change persists after printing.
                if (payRow.pay_way.ToUpper() == "SPY")
                {
                    payRow.pay_name = "扫码付";
                }
                else if (payRow.pay_way.ToUpper() == "SWX")
                {
                    payRow.pay_name = "扫码付_微信";
                }
                else if (payRow.pay_way.ToUpper() == "SZF")
                {
                    payRow.pay_name = "扫码付_支付宝";
                }
                else if (payRow.pay_way.ToUpper() == "SUP")
                {
                    payRow.pay_name = "扫码付_云闪付";
                }
                
                //
                if (payRow.sell_way.ToString().Trim() == "D")
                {
                    // Column widths default to 20 for the pay name and 10 for the amount. A
                    // positive PayWayLen or PayLen overrides each one separately.
                    int nWayLen = 20; int nAmtLen = 10;
                    //
                    if (RetailGlobal.PayWayLen > 0)
                        nWayLen = RetailGlobal.PayWayLen;
                    if (RetailGlobal.PayLen > 0)
                        nAmtLen = RetailGlobal.PayLen;
                    //
                    nSummary = payRow.pay_amount;
                    strChgHeader = Language.GetString("#0218");
                    if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
                    {
                        // For example, a 'D' row of 50.00 with 20.00 of LEV payments shows 30.00.
                        nSummary = nSummary - levAmtPay;
                    }
                    strChgHeader = Gfunc.PrintStrAlign(strChgHeader, RetailGlobal.InfoLen, TextAlign.Left);
                    // With OtherPayZh on and a currency other than RMB, the row's convert_amt is
                    // shown under a converted-to-RMB label instead of its own name and amount.
                    if (RetailGlobal.OtherPayZh && payRow.coin_no != "RMB")
                    {
                        strPayType = Gfunc.PrintStrAlign("折合人民币", nWayLen, TextAlign.Left);
                        decimal convert_amt = payRow.convert_amt;
                        strPayLen = Gfunc.PrintStrAlign(convert_amt.ToString("##0.00"), nAmtLen, TextAlign.Right);
                    }
                    else
                    {
                        strPayType = Gfunc.PrintStrAlign(SIString.TryStr(payRow.pay_name).Trim(), nWayLen, TextAlign.Left);
                        strPayLen = Gfunc.PrintStrAlign(nSummary.ToString("##0.00"), nAmtLen, TextAlign.Right);
                    }

                    strChgHeader = strChgHeader + strPayType + strPayLen;
                    // A line that fits is padded to the printer width. Otherwise the line is cut
                    // to the printer width.
                    if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + nWayLen + nAmtLen)
                    {
                        strChgHeader = Gfunc.PrintStrAlign(strChgHeader, RetailGlobal.PrtLen, TextAlign.Left);
                    }
                    else
                    {
                        strChgHeader = SIString.SubChar(strChgHeader, RetailGlobal.PrtLen);
                    }
                }
                else
                {
                    //打印找零
                    if (payRow.chg_amt > 0 && RetailGlobal.PosPrtChg)
                    {
                        //
                        int nWayLen = 20; int nAmtLen = 10;
                        //
                        if (RetailGlobal.PayWayLen > 0)
                            nWayLen = RetailGlobal.PayWayLen;
                        if (RetailGlobal.PayLen > 0)
                            nAmtLen = RetailGlobal.PayLen;
                        //
                        nSummary = payRow.chg_amt;
                        strChgHeader = Language.GetString("#0218");
                        if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
                        {
                            nSummary = nSummary - levAmtPay;
                        }

                        strChgHeader = Gfunc.PrintStrAlign(strChgHeader, RetailGlobal.InfoLen, TextAlign.Left);

                        strPayType = Gfunc.PrintStrAlign(SIString.TryStr(payRow.pay_name).Trim(), nWayLen, TextAlign.Left);
                        strPayLen = Gfunc.PrintStrAlign(nSummary.ToString("##0.00"), nAmtLen, TextAlign.Right);

                        // With OtherPayZh on, the change is labelled as RMB cash and printed as
                        // is. Otherwise it is divided by the row's coin_rate. For example, 13.00
                        // of change at rate 6.5 prints as 2.00.
                        if (RetailGlobal.OtherPayZh == true)
                        {
                            strPayType = Gfunc.PrintStrAlign("人民币现金", nWayLen, TextAlign.Left);
                            strChgHeader = strChgHeader + strPayType + strPayLen;
                        }
                        else
                        {
                            //20170621 外币编写
                            var changeAmt = Math.Round(nSummary / payRow.coin_rate, 2);
                            strPayLen = Gfunc.PrintStrAlign(changeAmt.ToString("##0.00"), nAmtLen, TextAlign.Right);
                            strChgHeader = strChgHeader + strPayType + strPayLen;
                        }



                        if (RetailGlobal.PrtLen > RetailGlobal.InfoLen + nWayLen + nAmtLen)
                        {
                            strChgHeader = Gfunc.PrintStrAlign(strChgHeader, RetailGlobal.PrtLen, TextAlign.Left);
                        }
                        else
                        {
                            strChgHeader = SIString.SubChar(strChgHeader, RetailGlobal.PrtLen);
                        }
                    }
                    strPayType = SIString.TryStr(payRow.pay_name).Trim();
                    // Two delivery-platform pay names get a suffix noting that the delivery fee is
                    // included.
                    if (strPayType == "美团支付" || strPayType == "饿了么")
                    {
                        strPayType += "(含配送费)";
                    }
                    strPayType = Gfunc.PrintStrAlign(strPayType, RetailGlobal.PayWayLen, TextAlign.Left);
                    // The tendered figure is the change converted by coin_rate, rounded to the
                    // digit in PosSaleAmtPointF, plus pay_amount. For example, pay_amount 95.00,
                    // chg_amt 5.00 and rate 1 give 100.00. This figure prints only when PosPrtChg
                    // is on; otherwise pay_amount alone prints.
                    nChange = Math.Round(payRow.chg_amt / payRow.coin_rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1))) + payRow.pay_amount;
                    if (RetailGlobal.PosPrtChg)
                    {
                        strPayLen = Gfunc.PrintStrAlign(nChange.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);
                    }
                    else
                    {
                        strPayLen = Gfunc.PrintStrAlign(payRow.pay_amount.ToString("#######0.00"), RetailGlobal.PayLen, TextAlign.Right);
                    }
                    bool AddToOneLine = false;
                    // The width is counted in bytes of the system default encoding, so double-byte
                    // characters take two printer columns. For example, with PrtLen 32 and 24
                    // bytes of text, eight spaces go between the name and the amount.
                    temp_length = System.Text.Encoding.Default.GetByteCount(strHeader + strPayType + strPayLen);
                    if (RetailGlobal.PrtLen > temp_length)
                    {
                        strPayInfo = strHeader + strPayType + " ".PadLeft(RetailGlobal.PrtLen - temp_length) + strPayLen;
                    }
                    else if (RetailGlobal.PrtLen == temp_length)
                    {
                        strPayInfo = strHeader + strPayType + strPayLen;
                    }
                    else if (strHeader.Trim() == "")
                    {
                        strPayInfo = Gfunc.PrintStrAlign(strPayType + strPayLen, RetailGlobal.PrtLen, TextAlign.Right);
                    }
                    else
                    {
                        AddToOneLine = true;
                        strPayInfo = Gfunc.PrintStrAlign(strPayType + strPayLen, RetailGlobal.PrtLen, TextAlign.Right);
                    }
                    if (!RetailGlobal.IsCustSend || (RetailGlobal.IsCustSend && !RetailGlobal.IsCustSendPrint))   //代销时不打印
                    {
                        if (SIString.TryStr(strPayInfo).Trim() != string.Empty)
                        {
                            if (AddToOneLine)
                            {
                                prnList.Add(new PrintString(strHeader));
                            }
                            prnList.Add(new PrintString(strPayInfo));
                        }
                    }
                    //
                    if (strTemp == "ZFB")
                    {
                        // An Alipay-type row (ZFB) adds a line with the discount held in
                        // _ZfbdiscountAmt when that discount is positive. This line is not subject
                        // to the consignment check.
                        if (this._ZfbdiscountAmt > 0)
                        {
                            strPayInfo = "支付宝优惠金额:" + this._ZfbdiscountAmt;
                            prnList.Add(new PrintString(strPayInfo));
                        }
                    }

                    // strPayInfo is cleared so the card-detail lines below start empty.
                    strPayInfo = string.Empty;
                    //打印会员卡卡号
                    if (RetailGlobal.PrtVipSavNo)
                        if (bIsSaveMoney == true)
                        {
                            strPayInfo = string.Format("卡号:{0}", payRow.pay_card);
                            prnList.Add(new PrintString(Gfunc.PrintStrAlign(strPayInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                        }
                    //打印会员卡姓名
                    if (RetailGlobal.PrtVipSavName)
                        if (bIsSaveMoney == true)
                        {
                            strPayInfo = string.Format("名称:{0}", payRow.pay_card_name);
                            prnList.Add(new PrintString(Gfunc.PrintStrAlign(strPayInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                        }
                    //打印会员卡余额
                    if (RetailGlobal.PrtVipSavCount)
                        if (bIsSaveMoney == true && !isRePrint)
                        {
                            // When connected, other1 is parsed as a member id. A positive id
                            // triggers a server query, and a special-purpose balance is printed
                            // when the result has a remain_amt column. The regular balance from
                            // the row follows in both branches.
                            if (RetailGlobal.IsConnectonServer)  //联网查询会员信息buy vipid查询
                            {
                                decimal vipid = 0;
                                decimal.TryParse(payRow.other1, out vipid);
                                if (vipid > 0)
                                {
                                    var dt = RetailGlobal.ServerBll.GetSpecSav(vipid);
                                    if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("remain_amt"))
                                    {
                                        decimal specialAmt = 0;
                                        decimal.TryParse(dt.Rows[0]["remain_amt"].ToString(), out specialAmt);
                                        strPayInfo = string.Format("储值卡专项余额:{0}", specialAmt.ToString("#0.00"));
                                        prnList.Add(new PrintString(Gfunc.PrintStrAlign(strPayInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                                    }
                                }
                                //
                                strPayInfo = string.Format("储值卡余额:{0}", payRow.remainMoney.ToString("#0.00"));
                                prnList.Add(new PrintString(Gfunc.PrintStrAlign(strPayInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                            else
                            {
                                strPayInfo = string.Format("储值卡余额:{0}", payRow.remainMoney.ToString("#0.00"));
                                prnList.Add(new PrintString(Gfunc.PrintStrAlign(strPayInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                        }
                    //打印退货卡余额
                    if (bIsRetCard == true)
                    {
                        strPayInfo = string.Format("青禾卡余额:{0}", payRow.remainMoney.ToString("#0.00"));
                        prnList.Add(new PrintString(Gfunc.PrintStrAlign(strPayInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                    }

                    // The memo is upper-cased before printing. Memos that contain either
                    // stored-value phrase are dropped. The code ORD_PAY is replaced with a
                    // localized text before the memo prefix is added.
                    strMenmo = payRow.memo.Trim().ToUpper();
                    if (strMenmo.Contains("储值卡付款") || strMenmo.Contains("储值项目"))

                        strMenmo = string.Empty;
                    if (strMenmo.Length > 0)
                    {
                        if (strMenmo == "ORD_PAY")
                            strMenmo = Language.GetString("#0274");
                        strMenmo = Language.GetString("#0275") + strMenmo;
                        if (!RetailGlobal.IsCustSend || (RetailGlobal.IsCustSend && !RetailGlobal.IsCustSendPrint))   //代销时不打印
                        {
                            printWStoreMemo(prnList, strMenmo);
                        }
                    }
                    // After the first row has been handled, the sale or return label becomes blank
                    // padding of the same width. Only the first pay line shows it.
                    if (RetailGlobal.InfoLen != 0)
                        strHeader = "".PadRight(RetailGlobal.InfoLen, ' ');
                    else
                        strHeader = string.Empty;
                    if (bIsKezhiPay)
                    {
                        strPayInfo = string.Format("备注:{0}", payRow.other1);
                        prnList.Add(new PrintString(Gfunc.PrintStrAlign(strPayInfo, RetailGlobal.PrtLen, TextAlign.Left)));
                    }
                }
            }
            //
            if (listPayFlow.Count > 0)
            {
                // Member details after the loop are taken from the first pay row's card_id.
                t_rm_payflow tempPay = listPayFlow[0];
                //累计消费 积分信息
                if (RetailGlobal.PrtSavConsum && !isRePrint && RetailGlobal.IsConnectonServer)
                {
                    string strPrePoint = string.Empty;
                    var dtVip = RetailGlobal.ServerBll.GetSingleVipById(tempPay.card_id);
                    if (dtVip != null && dtVip.Rows.Count > 0)
                    {
                        if (dtVip.Rows[0]["consum_amt"] != null)
                        {
                            decimal vipConsumAmt = SIString.TryDec(dtVip.Rows[0]["consum_amt"]) + AllPreAmt;
                            strPrePoint = string.Format("累计消费总额:{0}", vipConsumAmt.ToString("#0.00"));
                        }
                        else
                        {
                            strPrePoint = AllPreAmt.ToString("#0.00");
                        }
                        prnList.Add(new PrintString(Gfunc.PrintStrAlign(strPrePoint, RetailGlobal.PrtLen, TextAlign.Left)));
                        decimal vipPoint = SIString.TryDec(dtVip.Rows[0]["acc_num"]) + _vipCurPoint;

                        string totalvipPoint = string.Format("累计积分:{0}", vipPoint.ToString("#0.00"));
                        prnList.Add(new PrintString(Gfunc.PrintStrAlign(totalvipPoint, RetailGlobal.PrtLen, TextAlign.Left)));
                    }
                }
                //

                if (RetailGlobal.PrintScanVip)
                {
                    // The scanned-member block runs only with both PrintScanVip and isSPrint. The
                    // member id prints only if PrtVipId is on. With hiding on, an id longer than
                    // three characters keeps its first three and ends in "***".
                    if (isSPrint)
                    {
                        if (!string.IsNullOrEmpty(tempPay.card_id))
                        {
                            string prnVipId = string.Format("会员ID:{0}", tempPay.card_id);
                            if (RetailGlobal.PrtVipId)
                            {
                                if (RetailGlobal.PrtVipIdHid)
                                {
                                    prnVipId = string.Format("会员ID:{0}", tempPay.card_id);
                                    if (tempPay.card_id.Length > 3)
                                    {
                                        prnVipId = string.Format("会员ID:{0}", tempPay.card_id.Substring(0, 3) + "***");
                                    }
                                }
                                else
                                {
                                    prnVipId = string.Format("会员ID:{0}", tempPay.card_id);
                                }
                                prnList.Add(new PrintString(Gfunc.PrintStrAlign(prnVipId, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                        }

                        // The card lookup runs even when card_id is empty. Name and phone print
                        // only if a row comes back.
                        var vip_id = tempPay.card_id;
                        var dtCurVip = RetailGlobal.ServerBll.GetSingleVipCard(vip_id, 0, "");
                        if (dtCurVip != null && dtCurVip.Rows.Count > 0)
                        {
                            if (RetailGlobal.PrtVipName)
                            {
                                string prnVipName = string.Format("会员名称:{0}", dtCurVip.Rows[0]["vip_name"].ToString());
                                prnList.Add(new PrintString(Gfunc.PrintStrAlign(prnVipName, RetailGlobal.PrtLen, TextAlign.Left)));
                            }

                            if (RetailGlobal.PrtVipTel)
                            {
                                string prnVipTel = string.Format("手机号:{0}", dtCurVip.Rows[0]["mobile"].ToString());
                                prnList.Add(new PrintString(Gfunc.PrintStrAlign(prnVipTel, RetailGlobal.PrtLen, TextAlign.Left)));
                            }
                        }
                    }
                }
            }

            // This prints the change line left by the last 'D' or change row. A zero or negative
            // nSummary skips it.
            if (nSummary > 0 && RetailGlobal.PosPrtChg)
            {
                prnList.Add(new PrintString(strChgHeader));
            }
            //打印gzcustomer_info信息
            if (bIsBank && gzcustomer_info != null)
            {
                if (RetailGlobal.ChkPrtcustinfo || RetailGlobal.ChkPrtcustadd || RetailGlobal.ChkPrtcustmemo)
                {
                    prnList.Add(new PrintString(" "));
                }

                if (RetailGlobal.ChkPrtcustinfo)
                {
                    prnList.Add(new PrintString("客户名称:" + gzcustomer_info.cust_name));
                    prnList.Add(new PrintString("客户联系人:" + gzcustomer_info.cust_man));
                    prnList.Add(new PrintString("客户电话:" + gzcustomer_info.cust_tel));
                }
                if (RetailGlobal.ChkPrtcustadd)
                {
                    prnList.Add(new PrintString("客户地址:" + gzcustomer_info.cust_addr));
                }
                if (RetailGlobal.ChkPrtcustmemo)
                {
                    prnList.Add(new PrintString("客户备注1:" + gzcustomer_info.cust_other1));
                    prnList.Add(new PrintString("客户备注2:" + gzcustomer_info.cust_other2));
                }
            }

            // The member block below is suppressed when the pos_open_sprint parameter is "1" and
            // the local xp_prt_len setting (default "32") is "50".
            bool bIsNotScanType = RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1" && Gfunc.GetLocalSysParam("pos", "xp_prt_len", "32", RetailGlobal.InitFile) == "50";
            if (!bIsNotScanType && _vipSaleState && VipInfo != null && !string.IsNullOrEmpty(VipInfo.card_id))
            {
                if (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return)
                {
                    // This reads the first sale row, so it requires listSaleFlow to be non-empty
                    // whenever a member sale is active.
                    if (!string.IsNullOrEmpty(listSaleFlow[0].card_id))
                    {
                        decimal acc_num = 0, curpoint = 0, curVIPpoint = 0;
                        curpoint = _vipCurPoint;
                        curVIPpoint = _vipCurVipPoint;
                        // With _isWStorePrintScore set, this sale's points cancel out of the
                        // remaining balance. For example, acc_num 500, dec_num 100, curpoint 20
                        // and curVIPpoint 30 give 370 with the flag and 390 without it.
                        if (_isWStorePrintScore)
                        {
                            acc_num = VipInfo.acc_num - VipInfo.dec_num + curpoint - curVIPpoint - curpoint;
                        }
                        else
                        {
                            acc_num = VipInfo.acc_num - VipInfo.dec_num + curpoint - curVIPpoint;
                        }

                        //取消优惠打印
                        _isWStorePrintScore = false;

                        //会员打印相关
                        string showprnStr = string.Empty;
                        string prnStr = string.Empty;
                        //会员号
                        if (RetailGlobal.PrtVipNo)
                        {
                            // A hidden card number longer than three characters keeps its first
                            // three and ends in "***". Shorter numbers print in full.
                            if (RetailGlobal.PrtVipNoHid)
                            {
                                prnStr = "会员卡号:" + VipInfo.card_flowno;
                                if (VipInfo.card_flowno.Length > 3)
                                {
                                    prnStr = "会员卡号:" + VipInfo.card_flowno.Substring(0, 3) + "***";
                                }
                            }
                            else
                            {
                                prnStr = "会员卡号:" + VipInfo.card_flowno;
                            }

                            showprnStr = GetStringFormat(showprnStr, prnStr, prnList);
                        }
                        //会员姓名
                        if (RetailGlobal.PrtVipName)
                        {
                            // A hidden name longer than one character keeps its first character
                            // and ends in "**". An empty name prints a placeholder in both modes.
                            if (RetailGlobal.PrtVipNameHid)
                            {
                                if (String.IsNullOrEmpty(VipInfo.vip_name))
                                    prnStr = "会员姓名:暂无";
                                else
                                {
                                    prnStr = "会员姓名:" + VipInfo.vip_name;
                                    if (VipInfo.vip_name.Length > 1)
                                    {
                                        prnStr = "会员姓名:" + VipInfo.vip_name.Substring(0, 1) + "**";
                                    }
                                }
                            }
                            else if (String.IsNullOrEmpty(VipInfo.vip_name))
                                prnStr = "会员姓名:暂无";
                            else
                                prnStr = "会员姓名:" + VipInfo.vip_name;

                            showprnStr = GetStringFormat(showprnStr, prnStr, prnList);
                        }
                        //本次积分
                        if (RetailGlobal.PrtVipCurPoints && _isOnlinePoint)
                        {
                            prnStr = "本次积分:" + curpoint.ToString("0.00");
                            showprnStr = GetStringFormat(showprnStr, prnStr, prnList);
                        }
                        //本次扣减积分
                        if (curVIPpoint > 0)
                        {
                            prnStr = "本次扣减积分:" + curVIPpoint.ToString("0.00");
                            showprnStr = GetStringFormat(showprnStr, prnStr, prnList);
                        }

                        //剩余积分
                        if (_bIsPrintAgaint && RetailGlobal.PrtVipReprint == false && !_islocalremain)
                        {
                            prnStr = (_isOnlinePoint ? "剩余积分:" : "上次剩余积分:") + _vipRePrintRemainPoint.ToString("0.00");
                            showprnStr = GetStringFormat(showprnStr, prnStr, prnList);
                        }
                        else if (RetailGlobal.PrtVipConsumePoints && !isRePrint)
                        {
                            prnStr = (_isOnlinePoint ? "剩余积分:" : "上次剩余积分:") + acc_num.ToString("0.00");
                            showprnStr = GetStringFormat(showprnStr, prnStr, prnList);
                        }

                        //可用次数
                        if (RetailGlobal.PrtVipUseNum)
                        {
                            var use_times = VipInfo.use_num;
                            // The remaining-use count is reduced by one unless the last handled
                            // pay row was stored value (SAV). For example, use_num 5 prints 4.
                            if (!bIsSaveMoney) use_times--;
                            prnStr = "可用次数:" + use_times.ToString("0");
                            showprnStr = GetStringFormat(showprnStr, prnStr, prnList);
                        }
                        //
                        if (RetailGlobal.PrtVipValiadDate)
                        {
                            if (VipInfo.vip_end_date.HasValue)
                            {
                                prnStr = "有效期限:" + VipInfo.vip_end_date.Value.ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                prnStr = "有效期限:未设置";
                            }

                            showprnStr = GetStringFormat(showprnStr, prnStr, prnList);
                        }
                        //通讯地址
                        if (RetailGlobal.PrtVipAddress)
                        {
                            if (String.IsNullOrEmpty(VipInfo.Company))
                            {
                                if (String.IsNullOrEmpty(VipInfo.LivePlace))
                                {
                                    if (String.IsNullOrEmpty(VipInfo.RegPlace))
                                    {
                                        if (String.IsNullOrEmpty(VipInfo.HomePlace))
                                        {
                                            prnStr = "通讯地址:暂无";
                                        }
                                        else
                                            prnStr = "通讯地址:" + VipInfo.HomePlace;
                                    }
                                    else
                                        prnStr = "通讯地址:" + VipInfo.RegPlace;
                                }
                                else
                                    prnStr = "通讯地址:" + VipInfo.LivePlace;
                            }
                            else
                                prnStr = "通讯地址:" + VipInfo.Company;

                            showprnStr = GetStringFormat(showprnStr, prnStr, prnList);
                        }
                        //详细地址
                        if (RetailGlobal.PrtVipDetailAdd)
                        {
                            if (String.IsNullOrEmpty(VipInfo.Vip_add))
                            {
                                prnStr = "详细地址:暂无";
                                showprnStr = GetStringFormat(showprnStr, prnStr, prnList);
                            }
                            else
                            {
                                prnStr = "详细地址:" + VipInfo.Vip_add;
                                // A long detail address adds at most two lines. The first is
                                // fitted to PrtLen by GetCEString, and the rest of the text is
                                // fitted again as a second line. Both lines bypass GetStringFormat
                                // and use the Footer alignment.
                                string tempstr = prnStr.GetCEString(RetailGlobal.PrtLen);
                                prnList.Add(new PrintString(tempstr, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer)));
                                if (prnStr.Length > tempstr.Length)
                                {
                                    string tempstr2 = prnStr.Substring(tempstr.Length).GetCEString(RetailGlobal.PrtLen);
                                    prnList.Add(new PrintString(tempstr2, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.Footer)));
                                }
                            }
                        }
                        //会员电话
                        if (RetailGlobal.PrtVipTel)
                        {
                            string realTel = "";
                            if (String.IsNullOrEmpty(VipInfo.mobile))
                            {
                                if (String.IsNullOrEmpty(VipInfo.vip_tel))
                                    prnStr = "会员电话:暂无";
                                else
                                {
                                    // Masking needs at least 11 characters. It keeps the first
                                    // (length-4)/2 characters, adds "****", then keeps what
                                    // follows that many characters. An 11-character number shows 3
                                    // characters, ****, and the last 4. A 12-character number
                                    // shows 4, ****, and the last 4.
                                    if (RetailGlobal.IsVipMobileProtect && VipInfo.vip_tel.Length >= 11)
                                    {
                                        realTel = VipInfo.vip_tel.Substring(0, (VipInfo.vip_tel.Length - 4) / 2);
                                        realTel += "****";
                                        realTel += VipInfo.vip_tel.Substring(realTel.Length);
                                    }
                                    else
                                    {
                                        realTel = VipInfo.vip_tel;
                                    }
                                    prnStr = "会员电话:" + realTel;
                                }
                            }
                            else
                            {
                                // The mobile field is preferred over vip_tel and is masked the
                                // same way when IsVipMobileProtect is on.
                                if (RetailGlobal.IsVipMobileProtect && VipInfo.mobile.Length >= 11)
                                {
                                    realTel = VipInfo.mobile.Substring(0, (VipInfo.mobile.Length - 4) / 2);
                                    realTel += "****";
                                    realTel += VipInfo.mobile.Substring(realTel.Length);
                                }
                                else
                                {
                                    realTel = VipInfo.mobile;
                                }
                                prnStr = "会员电话:" + realTel;

                            }

                            showprnStr = GetStringFormat(showprnStr, prnStr, prnList);
                        }

                        if (_lstTendVipInfo != null)
                        {
                            // Each stored-value item prints its name, then its remaining count
                            // truncated to a whole number and right-aligned.
                            foreach (var item in _lstTendVipInfo)
                            {
                                string itemName = string.Format("储值项目：{0} ", item.Item_Name);
                                string totalCount = string.Format("剩余次数：{0} ", Convert.ToInt32(item.remain_qty));
                                prnList.Add(new PrintString(itemName));
                                prnList.Add(new PrintString(totalCount, RetailGlobal.PrtLen - totalCount.Length, TextAlign.Right));
                            }
                        }


                        // This flushes any member text that GetStringFormat left pending.
                        if (!string.IsNullOrEmpty(showprnStr))
                        {
                            prnList.Add(new PrintString(showprnStr, RetailGlobal.PrtLen, TextAlign.Left));
                        }
                    }

                }
            }
            //增加券打印
            if (RetailGlobal.GiftTempStr != "")
            {
                // The comma-separated coupon codes are turned into a quoted list. Each code is
                // wrapped in single quotes, with embedded quotes doubled. For example, A1,B'2
                // becomes 'A1','B''2'.
                string strIn = "";
                foreach (var str in RetailGlobal.GiftTempStr.Split(','))
                {
                    strIn += (strIn == "" ? "" : ",") + "'" + str.Replace("'", "''") + "'";
                }
                //查找数据
                if (RetailGlobal.PrtGiftCert)
                {
                    // Coupon details are attached to the printer only when PrtGiftCert is on. The
                    // send-flow update runs either way.
                    RetailGlobal.PosPrinter.Coupon = RetailGlobal.ServerBll.GetGiftCertInfo(strIn);
                }
                //
                RetailGlobal.ServerBll.UpdateGiftCertSendFlow(strIn, Gfunc.GetFlowNo());
                //清空连续销售使用的券数据
                RetailGlobal.GiftTempStr = "";
            }
            else
            {
                // The coupon buffer is cleared in both branches, so a later sale never reuses this
                // sale's coupons.
                RetailGlobal.GiftTempStr = "";
            }
            bool bisipmemo = RetailGlobal.Bll.GetSysParm("pos_open_ipmemo") == "1";
            //如果ip付款第二次，查找i付款 判断是否存在之前支付
            if (bisipmemo)
            {
                // With the ip-memo parameter on and a pending showPayMemo, that memo is appended
                // to the first pay row's memo after a "|" separator. It is then printed and
                // cleared so it appears on one receipt only.
                if (!string.IsNullOrEmpty(RetailGlobal.showPayMemo) && listPayFlow.Count > 0)
                {
                    string string1 = listPayFlow[0].memo.Trim();
                    if (!string.IsNullOrEmpty(string1))
                    {
                        listPayFlow[0].memo = string1 + "|" + RetailGlobal.showPayMemo;
                    }
                    else
                    {
                        listPayFlow[0].memo = RetailGlobal.showPayMemo;
                    }

                    string strmemo = string.Format("备注:{0}", listPayFlow[0].memo);
                    prnList.Add(new PrintString(Gfunc.PrintStrAlign(strmemo, RetailGlobal.PrtLen, TextAlign.Left)));
                    RetailGlobal.showPayMemo = string.Empty;
                }
            }
            //英文打印
            if (RetailGlobal.Pos_print_eg)
            {
                // With English printing on, every line built so far is passed through
                // ChsToEn.GetPrintTag just before output.
                for (int i = 0; i < prnList.Count; i++)
                {
                    prnList[i].PrtSrt = ChsToEn.GetPrintTag(prnList[i].PrtSrt);
                }
            }
            //
            PrintOut(prnList);
            // Once past the empty-list guard, the method reports true whatever PrintOut does.
            return true;
        }
        #endregion


    }
}
