/*
 * Runs the payment form's startup once it is displayed. It settles any prepaid or returned amounts
 * automatically: it refunds mini-shop orders online, replays the original payment ways on a full
 * return by receipt, and posts the leftover balance. It then handles return prompts, points
 * notices, stored-value cards, gift certificates, quick pay and the small-reserve screen. Most
 * steps read and change shared state on `_frmMain` and `RetailGlobal`, and they post amounts
 * through `PosPayAmt`, so the order of the sections matters. Several sections `return` early,
 * which skips every section after them. Small helpers colour the keypad, swap the stored-card
 * icon, and report whether any scan-pay way is enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using PubWShopForm;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using PubWShopFunc;

namespace eShop5POS
{
    public partial class FrmPay : FrmBase, IFrmPay
    {
        /// <summary>
        /// frmpay窗体Shown事件，主要解决微订单支付的主要解决方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPay_Shown(object sender, EventArgs e)
        {
            // The payment grid and data are built and drawn here only when the fast-pay setting is
            // off.
            if (!RetailGlobal.IsPayfaster)
            {
                InitPayDataGirdView();
                InitPayData(_bOnLoading);
                this.RefreshPayScreen();
            }
            // Pending window messages are pumped so the grid and data drawn above appear before
            // the slower steps below.
            Application.DoEvents();
            if (ex != null)
            {
                ex.setOpacity();
            }
            // `Opacity` is a 0–1 value that WinForms clamps, so 100 just makes the form fully
            // opaque.
            this.Opacity = 100;
            #region 只有是退货，退货有小票信息，并且开启了新智付模式，才支持原路退货
            // All four conditions must hold, and `ReturnBySheet` runs last because `&&`
            // short-circuits. The original-route refund is therefore only tried on a return by
            // receipt with the new pay mode on, and the return info is logged only when that call
            // reports true.
            if (this._frmMain.CurSaleWay == PosSaleWay.Return
                && KzMemberFactory.EnableNewPayKeZhi
                && this._frmMain.IsReturnBySheet
                && KzMemberFactory.ReturnBySheet(this._frmMain, this))
            {
                KzMemberFactory.WriteLog<MODEL.t_rm_ret_info>(this._frmMain.RetInfo, "FrmPay_Shown");
            }
            #endregion

            #region 微订单退款，要直接退成原线上支付的方式
            // This only applies when the mini-shop version setting is exactly "3.0" and the return
            // carries the original payment lines.
            if (this._frmMain.CurSaleWay == PosSaleWay.Return && RetailGlobal.WxVer == "3.0" && this._frmMain.RetInfo.PayWayDt != null)
            {
                // Finds the original payment line for the source flow number whose memo has the
                // mini-shop order marker and whose `sell_way` is 'A'. When no line matches, this
                // whole section is skipped.
                eShop5POS.MODEL.t_rm_payflow wOrderPayflow = this._frmMain.RetInfo.PayWayDt.Find(a => a.flow_no.Trim() == this._frmMain.ReturnSrcFlowNo.Trim() && a.memo.Trim().Contains("微商城微订单") && a.sell_way == 'A');
                if (wOrderPayflow != null)//微订单
                {
                    #region 判断微订单是否有使用优惠券，如果使用了优惠券，不支持部分退款操作
                    // The same search narrowed to `pay_way` "SHP" finds out whether the online
                    // order used a coupon.
                    eShop5POS.MODEL.t_rm_payflow payflowkhq = this._frmMain.RetInfo.PayWayDt.Find(a => a.flow_no.Trim() == this._frmMain.ReturnSrcFlowNo.Trim() && a.memo.Trim().Contains("微商城微订单") && a.sell_way == 'A' && a.pay_way == "SHP");
                    #endregion
                    // When a coupon was used and the return is smaller than the original sale
                    // amount, the refund is refused. For example, a sale of 80 returned for 50
                    // shows the message and falls back to the keypad action.
                    if (payflowkhq != null && this._frmMain.BalancePayAmt < wOrderPayflow.sale_amount)
                    {
                        MessageBox.Show("订单有使用优惠券的，不支持部分退款操作", RetailGlobal.AppTitle);
                        // Calls the `picPayNum_Click` handler as if `ButtonForPay10` had been
                        // pressed, instead of doing any online refund.
                        this.picPayNum_Click(this.ButtonForPay10, null);
                    }
                    else
                    {
                        #region 微商城线上支付方式的退款，而且退款走避免商户线下校验
                        // `isWXRet` is set before the request is built, so it is already true even
                        // if the refund dialog later fails.
                        this.isWXRet = true;
                        PubWShopFunc.OfflineRefundMoneyDTO offdt = new PubWShopFunc.OfflineRefundMoneyDTO();
                        offdt.shopid = RetailGlobal.WxShopId;
                        offdt.orderno = wOrderPayflow.voucher_no;
                        offdt.amt = this._frmMain.BalanceAllPayAmt.ToString();
                        offdt.timestamp = TimeStampHelper.GetTimeStamp(DateTime.Now);
                        // The sale amount goes through decimal, is formatted "N2", then is parsed
                        // back, so it compares at two decimals. For example, 58.5 becomes 58.50,
                        // which matches a balance of 58.50, so the type is "all"; a balance of
                        // 30.00 gives "part".
                        var bd = SIString.TryDec(wOrderPayflow.sale_amount);
                        string strd = bd.ToString("N2");
                        if (SIString.TryDec(strd) == this._frmMain.BalanceAllPayAmt)
                        {
                            offdt.type = "all";
                        }
                        else
                        {
                            offdt.type = "part";
                        }
                        // The modal wait dialog sends the refund request to `HttpAddress` and
                        // exposes the outcome in `Retresult` after it closes.
                        FrmWRetWait frmWait = new FrmWRetWait(RetailGlobal.HttpAddress, RetailGlobal.AppTitle, offdt);
                        frmWait.ShowDialog();
                        if (frmWait.Retresult.success)
                        {
                            if (frmWait.Retresult.data != null && frmWait.Retresult.data.Count > 0)
                            {
                                // Each returned line with a non-empty `pay_way` is posted as its
                                // own payment. The order-state update to "3" is also repeated for
                                // each such line.
                                foreach (var item in frmWait.Retresult.data)
                                {
                                    #region 给支付方式赋值
                                    if (item.pay_way != "")
                                    {
                                        MODEL.t_bd_payment_info pay = new MODEL.t_bd_payment_info();
                                        pay.pay_way = item.pay_way;
                                        this.PosPayAmt1(pay, SIString.TryDec(item.pay_amt), "");
                                        // `isPayEnd` is set after each posted line, so it is true
                                        // once at least one line was posted.
                                        this.isPayEnd = true;
                                        // The local order state change is only logged: success and
                                        // failure both write to the `log\wrd` temp log and let the
                                        // loop continue.
                                        if (RetailGlobal.Bll.UpdateWOrderNewState("3", wOrderPayflow.voucher_no, this._WOrderRetFlowNo, RetailGlobal.CashierNo))
                                        {
                                            Gfunc.WriteTempLog(string.Format("更新微订单状态,订单号:{0}", wOrderPayflow.voucher_no), @"log\wrd", "wrd");
                                        }
                                        else
                                        {
                                            Gfunc.WriteTempLog(string.Format("微订单退款更新状态失败,订单号:{0}", wOrderPayflow.voucher_no), @"log\wrd", "wrd");
                                        }
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                // A successful response with no refund lines is treated as
                                // unclear: the operator sees the order number and the form falls
                                // back to the keypad action.
                                MessageBox.Show("订单号【" + wOrderPayflow.voucher_no + "】退款款项不明确，请记录并截屏联系软件维护人员", RetailGlobal.AppTitle);
                                this.picPayNum_Click(this.ButtonForPay10, null);
                            }
                        }
                        else
                        {
                            this.picPayNum_Click(this.ButtonForPay10, null);
                        }
                        #endregion
                    }
                }
            }
            #endregion

            #region 微订单支付，金额已经足额

            // `_isWPayed` means the mini-shop order was already paid in full, so the POS moves to
            // the change state and shows the settled message.
            if (this._frmMain._isWPayed)
            {
                this._frmMain.SetPosState(PosOpState.CHG);
                this.ShowMessage("微订单结算完毕！");

                if (RetailGlobal.IsPayAmtCloseToT)
                {
                    if (this._frmMain._posState == PosOpState.CHG)
                    {
                        // With auto-close on, a positive delay starts `timersale` to close later;
                        // a zero or negative delay resets the sale state and closes the form right
                        // away.
                        if (RetailGlobal.IsPayAmtCloseToTtime > 0)
                        {
                            this.timersale.Enabled = true;
                        }
                        else
                        {
                            this._frmMain.ResetSaleState();
                            this.Close();
                        }
                    }
                }
            }
            #endregion
            #region 付款方式退款
            // Refund by original payment ways needs the setting on, a return by receipt, and a
            // non-empty list of original payment lines.
            if (RetailGlobal.RefundByPayWay
               && this._frmMain.CurSaleWay == PosSaleWay.Return
               && this._frmMain.IsReturnBySheet
               && this._frmMain.RetInfo != null
               && this._frmMain.RetInfo.PayWayDt != null
               && this._frmMain.RetInfo.PayWayDt.Count > 0)
            {
                bool couldRefund = true;
                // All three totals must be equal, so only a full return qualifies. For example, an
                // original sale of 100 paid 100 and returned for 60 sets `couldRefund` to false.
                if (this._frmMain.RetInfo.PayDt != null && this._frmMain._listSaleFlow != null && this._frmMain.RetInfo.PayWayDt != null)
                {
                    decimal srcSaleAmt = this._frmMain.RetInfo.PayDt.Sum(t => t.sale_money);
                    decimal retSaleAmt = this._frmMain._listSaleFlow.Sum(t => t.sale_money);
                    decimal srcPayAmt = this._frmMain.RetInfo.PayWayDt.Sum(t => t.pay_amount);
                    if (srcSaleAmt != retSaleAmt || srcPayAmt != retSaleAmt)
                    {
                        couldRefund = false;
                    }
                }
                foreach (var pay1 in this._frmMain.RetInfo.PayWayDt)
                {
                    // Every original payment line must match a sale line with the same `flow_no`;
                    // one missing match cancels the whole replay.
                    var saleFlow = this._frmMain.RetInfo.PayDt.Find(t => t.flow_no == pay1.flow_no);
                    if (saleFlow == null)
                    {
                        couldRefund = false;
                        break;
                    }
                    // This is a substring test against the slash-separated code list, so any code
                    // contained in that text passes. One code that fails stops the replay.
                    if (!"SZF/SWX/SUP/WXF/ZFB/SAV/VIP/RMB/CHG".Contains(pay1.pay_way))
                    {
                        couldRefund = false;
                        break;
                    }
                }
                if (couldRefund)
                {
                    foreach (var s in this._frmMain.RetInfo.PayWayDt)
                    {
                        var payCode = s.pay_way;
                        // Change lines ("CHG") are skipped unless their memo marks manual rounding
                        // off, which is replayed as a payment.
                        if ("CHG" == payCode && s.memo != "手工抹零")
                        {
                            continue;
                        }
                        // Gift certificate lines ("SHP") are posted as "LYQA", with the
                        // certificate info in `GiftTempStr` while `PosPayAmt` runs. It is cleared
                        // right after so the next line does not inherit it.
                        if (payCode == "SHP")
                        {
                            payCode = "LYQA";
                            RetailGlobal.GiftTempStr = s.pay_card;
                        }
                        else if (payCode == "SZF" || payCode == "SWX" || payCode == "SUP")
                        {
                            // The three scan-pay codes "SZF", "SWX" and "SUP" are all posted
                            // through the single "SPay" way.
                            payCode = "SPay";
                        }
                        this.PosPayAmt(payCode, s.pay_amount, "");
                        RetailGlobal.GiftTempStr = "";
                        // Each replayed payment is followed by a 500 ms pause on the UI thread, so
                        // a three-line receipt blocks the form for 1.5 s.
                        Thread.Sleep(500);
                    }
                    // After a replay this returns at once, so the balance posting, return prompts,
                    // gift, stored-value, points and quick-pay sections below never run.
                    return;
                }
            }
            #endregion
            // The two branches differ only in one way: when `TradeVersions` is "M", the
            // `IsPayAmtSavePay` setting alone is enough to post the balance to "SAV".
            if (RetailGlobal.Bll.GetSysParm("TradeVersions").Trim() == "M")
            {
                if (_frmMain.CurSaleWay != PosSaleWay.Return && _frmMain.BalancePayAmt < 0) //开单才有这功能，退货不允许
                {
                    decimal rate = 1;
                    decimal rechargeAmt = 0;
                    // `rate` is 1, so the amount is the balance rounded to the digit at index 1 of
                    // `PosSaleAmtPointF`. For example, a setting whose second character is '2'
                    // rounds -12.345 to -12.35. `Substring(1, 1)` needs that string to have at
                    // least two characters.
                    rechargeAmt = Math.Round(this._frmMain.BalancePayAmt / rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    if (RetailGlobal.IsPayAmtSavePay)
                    {
                        this.PosPayAmt("SAV", rechargeAmt, "");
                    }
                    else if (_frmMain.isContainSAVPayment())
                    {
                        this.PosPayAmt("SAV", rechargeAmt, "");
                    }
                    else
                    {
                        this.PosPayAmt(COIN_RMB, rechargeAmt, "");
                    }
                }
                else
                {
                    // When the balance is not negative, or this is a return, the `FunKeyLEP` path
                    // runs instead.
                    FunKeyLEP();
                }
            }
            else  // 其他终端
            {
                if (_frmMain.CurSaleWay != PosSaleWay.Return && _frmMain.BalancePayAmt < 0) //开单才有这功能，退货不允许
                {
                    decimal rate = 1;
                    decimal rechargeAmt = 0;
                    // Same rounding as the "M" branch, with `rate` fixed at 1.
                    rechargeAmt = Math.Round(this._frmMain.BalancePayAmt / rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    if (_frmMain.isContainSAVPayment())
                    {
                        this.PosPayAmt("SAV", rechargeAmt, "");
                    }
                    else
                    {
                        this.PosPayAmt(COIN_RMB, rechargeAmt, "");
                    }
                }
                else
                {
                    FunKeyLEP();
                }
            }

            #region 退货调用付款方式
            if (this._frmMain.CurSaleWay == PosSaleWay.Return)
            {
                // Only these electronic pay ways trigger the refund prompt; any other original pay
                // way leaves the balance for the cashier.
                List<string> NeedPayList = new List<string> { "WXF", "YZF", "ZFB", "SWX", "SPY", "SZF", "SUP" };
                string payname = "";
                decimal hmtime = 1;
                decimal amount = 0;
                // An unknown return pay way shows message #0070 with its code and returns, which
                // skips every later section.
                if (!RetailGlobal.Bll.GetPaymentInfo(this._frmMain.ReturnPayWay, ref payname, ref hmtime))
                {
                    this.ShowMessage(string.Format(Language.GetString("#0070"), this._frmMain.ReturnPayWay));
                    return;
                }
                if (NeedPayList.Contains(this._frmMain.ReturnPayWay))
                {
                    // A zero or negative multiplier is replaced by 1 so the division below cannot
                    // fail. For example, a balance of 50 with multiplier 0 gives 50.
                    if (hmtime <= 0)
                    {
                        hmtime = 1.00m;
                    }
                    // When the computed amount is zero or negative, the cashier is not asked about
                    // the refund.
                    amount = Math.Round(this._frmMain.BalancePayAmt / hmtime, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    if (amount > 0)
                    {
                        this.RefreshPayScreen();
                        if (RetailGlobal.IsRetAmtTips)
                        {
                            // The display name is rewritten before it goes into the prompt, so
                            // only the text the cashier sees changes.
                            if (!string.IsNullOrEmpty(payname) && payname.Contains("思迅Pay"))
                            {
                                payname = payname.Replace("思迅Pay", "扫码付");
                            }
                            string msgstr = "是否使用" + payname + "退款?否则使用人民币退款";
                            if (this._frmMain.ReturnPayWay.Equals("SAV"))
                            {
                                msgstr = "原单包含储值卡支付，" + msgstr;
                            }
                            
                            // `_needSpecial` on the main form is cleared before each message box
                            // shown in this handler.
                            this._frmMain._needSpecial = false;
                            if (MessageBox.Show(msgstr, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                // Scan-pay codes are sent through "SPay", like in the payment-way
                                // replay above; other codes are posted under their own code.
                                // Choosing Cancel posts nothing.
                                if (this._frmMain.ReturnPayWay == "SWX" || this._frmMain.ReturnPayWay == "SPY" || this._frmMain.ReturnPayWay == "SZF" || this._frmMain.ReturnPayWay == "SUP")
                                {
                                    this.PosPayAmt("SPay", amount, "");
                                }
                                else
                                {
                                    this.PosPayAmt(this._frmMain.ReturnPayWay, amount, "");
                                }
                            }
                        }
                    }

                }
            }
            #endregion

            #region 积分抵扣
            if (this._frmMain.VipInfo != null && RetailGlobal.VipPayTip)
            {
                // Fresh VIP data overwrites the cached accumulated and deducted points only when
                // the lookup returns a positive accumulated count.
                EVMETOR.MODEL.t_rm_vip_info vipOld = CommonMethod.GetVipInfo(this._frmMain.VipInfo.card_id, 0, RetailGlobal.VipdctType);
                if (vipOld != null && vipOld.acc_num > 0)
                {
                    this._frmMain.VipInfo.acc_num = vipOld.acc_num;
                    this._frmMain.VipInfo.dec_num = vipOld.dec_num;
                }
                // The points check only runs for a member with remaining points on a sale that is
                // not a return.
                if (this._frmMain.VipInfo.remain_num > 0)// 会员存在积分
                {
                    decimal sumrmb = 0;
                    if (this._frmMain.CurSaleWay != PosSaleWay.Return)
                    {
                        if (RetailGlobal.VipPayRMB > 0 && RetailGlobal.VipPayAcc > 0)
                        {
                            decimal sumrmb_ = 0;
                            decimal vippayRMB = 0;
                            // Converts the balance into points at `VipPayAcc` points per
                            // `VipPayRMB` yuan. For example, a balance of 100 at 10 points per 1
                            // yuan gives 1000. VIP amounts already in `_listPayFlow` are
                            // subtracted, and a result at or below them leaves `sumrmb` at 0.
                            sumrmb_ = (this._frmMain.BalancePayAmt * RetailGlobal.VipPayAcc) / RetailGlobal.VipPayRMB;// 求出本单商品可使用的总积分
                            sumrmb_ = Math.Round(sumrmb_, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                            foreach (var t in this._frmMain._listPayFlow)
                            {
                                if (t.pay_way.ToUpper() == "VIP")
                                {
                                    vippayRMB += t.pay_amount;
                                }
                            }
                            if (sumrmb_ > vippayRMB)
                            {
                                sumrmb = sumrmb_ - vippayRMB;// 本单可使用的积分
                            }
                        }
                        else
                        {
                            // Without a configured ratio, the usable value is the balance minus
                            // what this form reports as already paid.
                            sumrmb = this._frmMain.BalancePayAmt - GetTotalPayedAmt();// 本单可使用的积分
                        }

                        if (sumrmb > 0)
                        {
                            DataTable dt_vip = RetailGlobal.ServerBll.GetVipTypeInfo(this._frmMain.VipInfo.card_type);
                            // Needs the member type row and a non-empty card id. The first row
                            // supplies the points-per-yuan value, the spend-per-point value and
                            // the tiered flag.
                            if (dt_vip != null && dt_vip.Rows.Count > 0 && this._frmMain.VipInfo.card_id.Trim() != "")
                            {
                                decimal accamt = SIString.TryDec(dt_vip.Rows[0]["acc_amt"]);//消费多少积分可抵扣1元
                                decimal saleamt = SIString.TryDec(dt_vip.Rows[0]["sale_amt"]);//多少元消费可获得1积分
                                string multiaccamtflag = SIString.TryStr(dt_vip.Rows[0]["multiaccamt_flag"]);
                                // Tiered mode (flag "1") only gives the notice when the server
                                // returns at least one tier row for this card type, remaining
                                // points and balance. The plain mode needs a positive `acc_amt`.
                                // Both modes need accumulated points above `sale_amt`, and both
                                // only inform the cashier; no payment is posted.
                                if (multiaccamtflag == "1" && this._frmMain.VipInfo.acc_num > saleamt)//启用阶梯方式，该方式下 积分是大于需消费积分数
                                {
                                    DataTable dttd = RetailGlobal.ServerBll.GetVipMultiAccAmtInfo(this._frmMain.VipInfo.card_type, this._frmMain.VipInfo.remain_num.ToString(), this._frmMain.BalancePayAmt.ToString());
                                    if (dttd != null && dttd.Rows.Count > 0)
                                    {
                                        this._frmMain._needSpecial = false;
                                        MessageBox.Show("本单可以使用积分付款！", RetailGlobal.AppTitle);
                                    }
                                }
                                else if (accamt > 0 && this._frmMain.VipInfo.acc_num > saleamt)
                                {
                                    this._frmMain._needSpecial = false;
                                    MessageBox.Show("本单可以使用积分付款！", RetailGlobal.AppTitle);
                                }
                            }
                        }
                    }
                }
            }
            #endregion


            #region 开单截断页面。存储卡支付
            if (RetailGlobal.IsPayAmtSavePay)
            {
                if (this._frmMain.CurSaleWay == PosSaleWay.Sale)
                {
                    // A mini-shop or CH order that is already paid ends the handler here, which
                    // skips every section below.
                    if ((this._frmMain.IsWRD && this._frmMain._isWPayed) || (this._frmMain.IsCHRD && this._frmMain._isCHPayed))
                    {
                        return;
                    }
                    // The stored-value prompt needs a member, a reachable server and a non-empty
                    // card id. `FunKeyCSC` runs only for card status '0' with a positive `use_num`
                    // while an amount is still due.
                    if (this._frmMain.VipInfo != null && RetailGlobal.ServerBll.TestConnection() && !SIString.TryStr(this._frmMain.VipInfo.card_id).Trim().Equals(""))
                    {
                        EVMETOR.MODEL.t_rm_vip_info vipOld = CommonMethod.GetVipInfo(this._frmMain.VipInfo.card_id, 2, "");
                        if (vipOld != null && this._frmMain.BalanceAllPayAmt > 0)
                        {
                            if (vipOld.card_status.Equals('0') && vipOld.use_num > 0)
                            {
                                this.FunKeyCSC();
                            }
                        }
                    }
                }
            }
            #endregion

            #region 找零礼券制造434199
            decimal sumgiftpay = 0;
            // `ReSetGiftCert` fills `sumgiftpay` by reference, and a true result posts that sum as
            // a "LYQA" payment.
            bool isrefund = _frmMain.ReSetGiftCert(_frmMain._listSaleFlow, ref sumgiftpay);
            if (isrefund)
            {
                this.PosPayAmt("LYQA", sumgiftpay, "");
            }
            #endregion

            #region 原单退礼券

            //退礼券
            if (RetailGlobal.ReturnGift && this._frmMain.CurSaleWay == PosSaleWay.Return && this._frmMain.RetInfo.IsReturnBySheet)
            {
                var dt = this._frmMain.RetInfo.PayWayDt.FindAll(p => p.pay_way == "SHP");
                var dt2 = this._frmMain.RetInfo.PayWayDt.FindAll(p => p.pay_way == "CHG");
                bool allret = false;
                // `allret` is true when every original payment line is a gift certificate ("SHP")
                // or change ("CHG"). For example, lines SHP, CHG and CHG out of three give true.
                allret = (this._frmMain.RetInfo.PayWayDt.Count == dt.Count + dt2.Count) ? true : false;
                //全退，才能退礼券
                if (RetailGlobal.TotalGiftAmt == this._frmMain.BalancePayAmt || (RetailGlobal.ReturnGift && allret != false))
                {
                    // Gift certificates are returned when the balance equals `TotalGiftAmt` or
                    // when `allret` is true. Each "SHP" line is posted as "LYQA" with its card
                    // info held in `GiftTempStr` during the call.
                    decimal realretgiftamt = 0;
                    foreach (var pay1 in dt)
                    {
                        realretgiftamt = pay1.pay_amount;// 原单礼券支付
                        var memo = pay1.pay_card; // 原单礼券支付的存储附属信息
                        RetailGlobal.GiftTempStr = memo; // 付款回写时，需要memo
                        // Each returned certificate amount is also taken off `_balanceSmallPayAmt`
                        // before it is posted.
                        this._balanceSmallPayAmt -= realretgiftamt;
                        this.PosPayAmt("LYQA", realretgiftamt, ""); //付款界面，退款链表中添加消费礼券
                        RetailGlobal.GiftTempStr = "";

                    }
                }
                else//判断礼券是否退过
                {
                    // When the gift certificates cannot be returned, the cashier is told why: gift
                    // change ("SHC") on the original receipt takes priority over the plain "not
                    // returned by receipt" message.
                    var dt_chgg = this._frmMain.RetInfo.PayWayDt.FindAll(p => p.pay_way == "SHC");
                    if (dt_chgg != null && dt_chgg.Count > 0)
                    {
                        MessageBox.Show("原单有礼券消费，但是存在礼券找零的情况，因此无法退礼券", RetailGlobal.AppTitle);
                    }
                    else if (dt.Count > 0)
                    {
                        MessageBox.Show("未按原单退货，不支持退礼券", RetailGlobal.AppTitle);
                    }
                }

            }
            #endregion 退礼券

            #region 退货使用储值卡支付的
            if (RetailGlobal.SavPaySavReturn && this._frmMain._IsReturnBySheet)
            {
                try
                {
                    List<MODEL.t_rm_payflow> listPayFlow = new List<MODEL.t_rm_payflow>();
                    if (this._frmMain.RetInfo != null && this._frmMain.RetInfo.PayWayDt != null && this._frmMain.RetInfo.PayWayDt.Count > 0)
                    {
                        // Only original "SAV" lines are gathered; without return info the list
                        // stays empty and nothing is asked.
                        listPayFlow = this._frmMain.RetInfo.PayWayDt.FindAll(t => t.pay_way == "SAV");
                    }
                    if (listPayFlow != null && listPayFlow.Count > 0)
                    {
                        var Sav_Name = "";
                        decimal hmtime = 1;
                        RetailGlobal.Bll.GetPaymentInfo("SAV", ref Sav_Name, ref hmtime);
                        string msgstr = "是否使用" + Sav_Name + "退款?否则使用人民币退款";
                        msgstr = "原单包含储值卡支付，" + msgstr;

                        // SAV支付，会不同卡号，同一卡多次支付
                        this._frmMain._needSpecial = false;
                        if (MessageBox.Show(msgstr, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            // Amounts are summed per card id, and lines with a blank card are
                            // dropped. For example, card A paying 30 and 20 plus card B paying 10
                            // gives two "SAV" postings, 50 and 10. The card id itself is not
                            // passed to `PosPayAmt`.
                            Dictionary<string, decimal> dict = new Dictionary<string, decimal>();
                            foreach (var t in listPayFlow)
                            {
                                string carid = SIString.TryStr(t.pay_card);
                                if (t.pay_way == "SAV" && !string.IsNullOrWhiteSpace(carid))
                                {
                                    if (!dict.ContainsKey(carid))
                                    {
                                        dict.Add(carid, t.pay_amount);
                                    }
                                    else
                                    {
                                        decimal amt = dict[carid];
                                        dict[carid] = amt + t.pay_amount;
                                    }
                                }
                            }
                            if (dict.Count > 0)
                            {
                                foreach (string carid in dict.Keys)
                                {
                                    decimal amt = dict[carid];
                                    this.PosPayAmt("SAV", amt, "");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in this section is shown to the cashier and the handler goes on
                    // to the points-refund section.
                    this._frmMain._needSpecial = false;
                    MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                }
            }
            #endregion 退货使用储值卡支付的

            #region 退货使用积分支付的
            if (RetailGlobal.ScorePayReturn && this._frmMain._IsReturnBySheet)
            {
                try
                {
                    if (this._frmMain.RetInfo.PayWayDt != null)
                    {
                        var pays = this._frmMain.RetInfo.PayWayDt.FindAll(t => t.pay_way == "VIP");
                        if (pays != null && pays.Count > 0)
                        {
                            // The Yes/No question is skipped when the main form already flags a
                            // points refund. Each original "VIP" line is then posted at its own
                            // amount.
                            if (!this._frmMain._isVipScoreRefund)
                            {
                                var res = MessageBox.Show("是否使用积分退款?", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
                                if (res == DialogResult.Yes)
                                {
                                    this._frmMain._isVipScoreRefund = true;
                                }
                            }
                            if (this._frmMain._isVipScoreRefund)
                            {
                                foreach (var pay1 in pays)
                                {
                                    this.PosPayAmt("VIP", pay1.pay_amount, "");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this._frmMain._needSpecial = false;
                    MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                }
                // The points-refund flag is reset after every pass, so it never carries over to
                // the next return.
                this._frmMain._isVipScoreRefund = false;
            }
            #endregion 退货使用积分支付的
            #region 快捷付款

            if (this._payWay != "")
            {
                // Quick pay posts the amount that `getPayWayBlanAmt` gives for the preset way,
                // minus what the main form reports as already paid. For example, 100 with 30 paid
                // posts 70. `_isQuckPay` is then cleared.
                decimal amt = this.getPayWayBlanAmt(this._payWay, this._frmMain.BalancePayAmt);
                decimal hasPay = this._frmMain.GetTotalPayedAmt();
                amt = amt - hasPay;
                this.PosPayAmt(this._payWay, amt, "");
                this._isQuckPay = false;
            }

            #endregion
            #region 储值卡方案判断

            // The small-reserve screen is only shown on sales, and only when either stored-value
            // plan setting is on.
            if ((RetailGlobal.PosVipsavePlan || RetailGlobal.PosVipsaveUp))
            {
                if (this._frmMain.CurSaleWay == PosSaleWay.Sale)
                {
                    ShowSmallReserve();
                }
            }

            #endregion
        }

        /// <summary>
        /// Applies the theme colours to the form, the balance panel and the message panel, and
        /// records the grid colour in `_gridBackColor`.
        /// </summary>
        private void InitControls()
        {
            this.BackColor = _lowColor;

            tblPanelBalance.BackColor = _minColor;
            plMsg.BackColor = _msgFontColor;
            _gridBackColor = _minColor;

            tableLayoutPanelEx1.BackColor = Color.FromArgb(238, 238, 238);
            // Every child of `tableLayoutPanelEx1` is cast to `ButtonForPay`, so any other control
            // type there would throw `InvalidCastException`.
            foreach (ButtonForPay ctl in tableLayoutPanelEx1.Controls)
            {
                ctl.BaseColor = _keyBoardBaseColor;
                ctl.BeginColor = _keyBoardBeginColor;
                ctl.MyForeColor = _keyBoardFontColor;

                // The enter key is given its own colours, which replace the keypad colours set
                // just above.
                if (ctl.Name == "btnNumEnter")
                {
                    ctl.BaseColor = _keyBoardEnterColor;
                    ctl.BeginColor = _keyBoardEnterColor;
                    ctl.MyForeColor = _funcFontColor;
                }
            }
        }

        /// <summary>
        /// With the new pay mode on, the stored-card picture is swapped for the new-pay image and
        /// tagged "kzp" so other code can tell which mode the control is in.
        /// </summary>
        private void InitPayControls()
        {
            if (KzMemberFactory.EnableNewPayKeZhi)
            {
                pic_csc.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_kezhi;
                pic_csc.Tag = "kzp";
            }
        }

        /// <summary>
        /// Returns true when at least one of the "zfb", "wxf" or "spay" pay ways is enabled, and
        /// false only when all three are off.
        /// </summary>
        private bool IsPayOpen()
        {
            bool iszfb = IsPaymentEnabled("zfb");
            bool iswx = IsPaymentEnabled("wxf");
            bool isspay = IsPaymentEnabled("spay");
            if (iszfb || iswx || isspay)
            {
                return true;
            }
            return false;
        }

    }
}
