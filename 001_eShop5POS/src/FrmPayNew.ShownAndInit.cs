/*
 * Runs the payment form's start-up sequence once the form is shown. It makes the form visible,
 * then goes through a fixed chain of checks on the sale way and global settings. Many of those
 * checks pre-fill payment lines through PosPayAmt, based on the original sheet's pay lines
 * (returns), the balance and VIP data. Early returns in the chain skip every later automatic step.
 * The helper methods below apply theme colours to the numeric keypad, swap the stored-value button
 * image when the new KeZhi payment is enabled, and report whether any of three scan-pay methods is
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Windows.Forms;
using eShop5POS.Commen;
using PubWShopFunc;
using Evmetor.Payments;
using EVMETOR.ESHOP5;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using t_rm_payflow = eShop5POS.MODEL.t_rm_payflow;
using t_bd_payment_info = eShop5POS.MODEL.t_bd_payment_info;


namespace eShop5POS
{
    public partial class FrmPayNew : FrmBase, IFrmPay
    {
        #region 自定义事件
        /// <summary>
        /// Each block below reads and changes shared state on _frmMain (balance, pay lists,
        /// _needSpecial, _isVipScoreRefund) and on RetailGlobal (GiftTempStr), so later blocks see
        /// the pay lines that earlier ones posted. Reordering the blocks changes which amounts are
        /// pre-filled.
        /// </summary>
        private void FrmPay_Shown(object sender, EventArgs e)
        {
            // When IsPayfaster is on, the grid, the pay data and the screen are not initialised
            // here. Otherwise the grid is set up first, then the data is loaded with the
            // _bOnLoading flag, then the screen is redrawn.
            if (!RetailGlobal.IsPayfaster)
            {
                this.InitPayDataGirdView();
                this.InitPayData(_bOnLoading);
                this.RefreshPayScreen();
            }
            // Pumping pending window messages lets the form paint before the modal dialogs and
            // network calls that follow block the UI thread.
            Application.DoEvents();
            if (ex != null)
            {
                ex.setOpacity();
            }
            // Form.Opacity runs from 0 to 1 and larger values are clamped, so 100.0 makes the form
            // fully opaque.
            Opacity = 100.0;
            
            // For a sheet-based return with the new KeZhi payment enabled, the KeZhi factory gets
            // both the main form and this form. The return info is logged, tagged with this
            // handler's name, only when that call succeeds.
            if (_frmMain.CurSaleWay == PosSaleWay.Return)
            {
                if (KzMemberFactory.EnableNewPayKeZhi)
                {
                    if (_frmMain.IsReturnBySheet)
                    {
                        if (KzMemberFactory.ReturnBySheet(_frmMain, this))
                        {
                            KzMemberFactory.WriteLog<eShop5POS.MODEL.t_rm_ret_info>(_frmMain.RetInfo, "FrmPay_Shown");
                        }
                    }
                }
            }

            //退款操作，如果原单中包含要退款的微商城订单，则微信退款
            if (_frmMain.CurSaleWay == PosSaleWay.Return && RetailGlobal.WxVer == "3.0")
            {
                // Flow numbers are compared after trimming on both sides, and only sell_way 'A'
                // lines whose memo carries the micro-mall order marker count.
                if (_frmMain.RetInfo.PayWayDt != null)
                {
                    t_rm_payflow d = _frmMain.RetInfo.PayWayDt.Find(a => (a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.memo.Trim().Contains("微商城微订单") && a.sell_way == 'A'));
                    if (d != null)
                    {
                        // d1 repeats d's filter but also requires pay_way SHP. If such a coupon
                        // line exists and the balance is below the order's sale_amount (a partial
                        // refund), the refund is refused and ButtonForPay10 is clicked in code
                        // instead.
                        t_rm_payflow d1 = _frmMain.RetInfo.PayWayDt.Find(a => (a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.memo.Trim().Contains("微商城微订单") && a.sell_way == 'A' && a.pay_way == "SHP"));
                        if (d1 != null && _frmMain.BalancePayAmt < d.sale_amount)
                        {
                            MessageBox.Show("订单有使用优惠券的，不支持部分退款操作", RetailGlobal.AppTitle);
                            picPayNum_Click(ButtonForPay10, null);
                        }
                        else
                        {
                            // isWXRet records that this return goes through the online refund. The
                            // request carries the shop id, the order's voucher_no, the full
                            // balance as a string and the current timestamp.
                            this.isWXRet = true;
                            PubWShopFunc.OfflineRefundMoneyDTO refundMoneyDto = new PubWShopFunc.OfflineRefundMoneyDTO();
                            refundMoneyDto.shopid = RetailGlobal.WxShopId;
                            refundMoneyDto.orderno = d.voucher_no;
                            refundMoneyDto.amt = _frmMain.BalanceAllPayAmt.ToString();
                            refundMoneyDto.timestamp = TimeStampHelper.GetTimeStamp(DateTime.Now);

                            // sale_amount is formatted with N2 and parsed back, so it is compared
                            // at two decimals. For example, 88.8 becomes 88.80 and matches a
                            // balance of 88.80, giving "all"; a balance of 50 gives "part".
                            string b = SIString.TryDec(d.sale_amount).ToString("N2");
                            if (SIString.TryDec(b) == _frmMain.BalanceAllPayAmt)
                            {
                                refundMoneyDto.type = "all";
                            }
                            else
                            {
                                refundMoneyDto.type = "part";
                            }

                            // The wait form is shown modally and holds Retresult after it closes.
                            // Only its success flag and its data list are read here.
                            PubWShopForm.FrmWRetWait _wait = new PubWShopForm.FrmWRetWait(RetailGlobal.HttpAddress, RetailGlobal.AppTitle, refundMoneyDto);
                            _wait.ShowDialog();
                            if (_wait.Retresult.success == true)
                            {
                                if (_wait.Retresult.data != null && _wait.Retresult.data.Count > 0)
                                {
                                    // Each returned line with a non-empty pay_way is posted
                                    // through PosPayAmt1 with a fresh payment-info object carrying
                                    // just that pay_way. isPayEnd is then set, and the order state
                                    // update to "3" is sent once per posted line, with its outcome
                                    // written to the log\wrd temp log.
                                    foreach (PayRetDataDTO p in _wait.Retresult.data)
                                    {
                                        if (p.pay_way != "")
                                        {
                                            t_bd_payment_info pay = new t_bd_payment_info();
                                            pay.pay_way = p.pay_way;
                                            PosPayAmt1(pay, SIString.TryDec(p.pay_amt), "");
                                            isPayEnd = true;
                                            if (RetailGlobal.Bll.UpdateWOrderNewState("3", d.voucher_no,_WOrderRetFlowNo, RetailGlobal.CashierNo))
                                            {
                                                Gfunc.WriteTempLog(string.Format("更新微订单状态,订单号:{0}",d.voucher_no), "log\\wrd","wrd");
                                            }
                                            else
                                            {
                                                Gfunc.WriteTempLog(string.Format("微订单退款更新状态失败,订单号:{0}", d.voucher_no), "log\\wrd", "wrd");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A successful refund that returns no pay lines posts nothing.
                                    // The order number is shown so it can be recorded, then
                                    // ButtonForPay10 is clicked.
                                    MessageBox.Show("订单号【" + d.voucher_no + "】退款款项不明确，请记录并截屏联系软件维护人员", RetailGlobal.AppTitle);
                                    picPayNum_Click(ButtonForPay10, null);
                                }
                            }
                            else
                            {
                                // A failed refund posts nothing and clicks ButtonForPay10 without
                                // a message.
                                picPayNum_Click(ButtonForPay10, null);
                            }
                        }
                    }
                }
            }

            // An already-paid micro order moves the main form to the CHG state. If auto-close is
            // configured, a positive delay starts timersale; otherwise the sale is reset and the
            // form closes at once, while the rest of this handler still runs.
            if (_frmMain._isWPayed)
            {
                _frmMain.SetPosState(PosOpState.CHG);
                ShowMessage("微订单结算完毕！");
                if (RetailGlobal.IsPayAmtCloseToT && _frmMain._posState == PosOpState.CHG)
                {
                    if (RetailGlobal.IsPayAmtCloseToTtime > 0)
                    {
                        timersale.Enabled = true;
                    }
                    else
                    {
                        _frmMain.ResetSaleState();
                        Close();
                    }
                }
            }
            // Replays the original sheet's pay lines one by one, but only when the whole sheet is
            // being returned and every line is replayable. If the replay happens, the handler
            // returns and skips every later step.
            if (RetailGlobal.RefundByPayWay)
            {
                if (_frmMain.CurSaleWay == PosSaleWay.Return && _frmMain.IsReturnBySheet) 
                {
                    if (_frmMain.RetInfo != null)
                    {
                        if (_frmMain.RetInfo.PayWayDt != null && _frmMain.RetInfo.PayWayDt.Count > 0)
                        {
                            bool bRet = true;
                            // bRet is cleared unless the original sale total, the current return's
                            // sale total and the original pay total are all equal. For example, a
                            // 100.00 sheet returned for 60.00 gives 100 ≠ 60, so nothing is
                            // replayed.
                            if (_frmMain.RetInfo.PayDt != null && _frmMain._listSaleFlow != null && _frmMain.RetInfo.PayWayDt != null)
                            {
                                decimal decTotalRetSaleFlowMoney = _frmMain.RetInfo.PayDt.Sum(t => t.sale_money);
                                decimal decTotalSellSaleFlowMoney = _frmMain._listSaleFlow.Sum(t => t.sale_money);
                                decimal decTotalRetPayMoney = _frmMain.RetInfo.PayWayDt.Sum(t => t.pay_amount);
                                if (decTotalRetSaleFlowMoney != decTotalSellSaleFlowMoney || decTotalRetPayMoney != decTotalSellSaleFlowMoney)
                                {
                                    bRet = false;
                                }
                            }
                            // Every pay line needs a sale flow with the same flow_no in PayDt, and
                            // its pay_way must occur in the slash-joined list of allowed codes;
                            // the first failure stops the scan.
                            foreach (t_rm_payflow pay in _frmMain.RetInfo.PayWayDt)
                            {
                                t_rm_saleflow saleFlow = _frmMain.RetInfo.PayDt.Find(t => t.flow_no == pay.flow_no);
                                if (saleFlow == null)
                                {
                                    bRet = false;
                                    break;
                                }
                                if (!("SZF/SWX/SUP/WXF/ZFB/SAV/VIP/RMB/CHG").Contains(pay.pay_way))
                                {
                                    bRet = false;
                                    break;
                                }
                            }
                            if (bRet == true)
                            {
                                // CHG lines are skipped unless their memo marks manual rounding.
                                // SHP is posted as LYQA with its card number passed through
                                // GiftTempStr, and the three S-prefixed scan codes are posted as
                                // SPay; other codes keep their own name.
                                foreach (t_rm_payflow pay in _frmMain.RetInfo.PayWayDt)
                                {
                                    string strPayWay = pay.pay_way;
                                    if (strPayWay == "CHG" && pay.memo != "手工抹零")
                                    {
                                        continue;
                                    }
                                    if (strPayWay == "SHP")
                                    {
                                        strPayWay = "LYQA";
                                        RetailGlobal.GiftTempStr = pay.pay_card;
                                    }
                                    else if (strPayWay == "SZF" || strPayWay == "SWX" || strPayWay == "SUP")
                                    {
                                        strPayWay = "SPay";
                                    }
                                    PosPayAmt(strPayWay, pay.pay_amount, "");
                                    // GiftTempStr is cleared after every line so a card number
                                    // never leaks into the next payment. The half-second pause
                                    // between lines runs on the UI thread.
                                    RetailGlobal.GiftTempStr = "";
                                    System.Threading.Thread.Sleep(500);
                                }
                                return;
                            }
                        }
                    }
                }
            }

            // Under trade version "M", a sale with a negative balance gets that balance posted at
            // once. Dividing by dSrcAmt1, which is 1, leaves the value unchanged. The rounding
            // digits come from the character at index 1 of PosSaleAmtPointF; with "2", -12.345
            // rounds to even as -12.34.
            if (RetailGlobal.Bll.GetSysParm("TradeVersions").Trim() == "M")
            {
                if (_frmMain.CurSaleWay != PosSaleWay.Return && _frmMain.BalancePayAmt < 0)
                {
                    decimal dSrcAmt1 = 1;//源单金额
                    decimal dPayExRart1 = 0;//现金付款金额
                    dPayExRart1 = Math.Round(_frmMain.BalancePayAmt / dSrcAmt1, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    // The negative balance goes to SAV when IsPayAmtSavePay is on or the sale
                    // already holds an SAV payment; otherwise it goes to COIN_RMB.
                    if (RetailGlobal.IsPayAmtSavePay)
                    {
                        PosPayAmt("SAV", dPayExRart1, "");
                    }
                    else if (_frmMain.isContainSAVPayment())
                    {
                        PosPayAmt("SAV", dPayExRart1, "");
                    }
                    else
                    {
                        PosPayAmt(COIN_RMB, dPayExRart1, "");
                    }
                }
                else
                {
                    // FunKeyLEP runs for returns, and for sales whose balance is zero or more.
                    FunKeyLEP();
                }
            }
            //小票结算
            else if (_frmMain.CurSaleWay != PosSaleWay.Return && _frmMain.BalancePayAmt < 0)
            {
                decimal dSrcAmt1 = 1;//源单金额
                decimal dPayExRart1 = 0;//现金付款金额
                dPayExRart1 = Math.Round(_frmMain.BalancePayAmt / dSrcAmt1, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                if (_frmMain.isContainSAVPayment())
                {
                    PosPayAmt("SAV", dPayExRart1, "");
                }
                else
                {
                    PosPayAmt(COIN_RMB, dPayExRart1, "");
                }
            }
            else
            {
                FunKeyLEP();
            }

            #region 退货
            if (_frmMain.CurSaleWay == PosSaleWay.Return)//退货
            {
                // l lists the online and scan-pay codes for which the original return pay way is
                // offered back to the customer.
                List<string> l = new List<string>() { "WXF", "YZF", "ZFB", "SWX", "SPY", "SZF", "SUP" };
               
                string payName = "";
                decimal rate = 1;
                decimal rateAmt = 0;
                
                // If the return pay way is not found in the payment table, the #0070 message is
                // shown and the handler stops, skipping every later step.
                if (!RetailGlobal.Bll.GetPaymentInfo(_frmMain.ReturnPayWay, ref payName, ref rate))
                {
                    ShowMessage(string.Format(Language.GetString("#0070"), _frmMain.ReturnPayWay));
                    return;
                }
                if (l.Contains(_frmMain.ReturnPayWay))
                {
                    // A zero or negative rate is treated as 1 so the division cannot fail. With a
                    // balance of 30.00 and rate 1, rateAmt is 30.00; a result of zero or less
                    // offers nothing.
                    if (rate <= 0)
                    {
                        rate = 1.00M;

                    }
                    rateAmt = Math.Round(_frmMain.BalancePayAmt / rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    if (rateAmt > 0)
                    {
                        RefreshPayScreen();
                        //退款提示，提示使用反结算方式方式退款
                        if (RetailGlobal.IsRetAmtTips)
                        {
                            if (!string.IsNullOrEmpty(payName) && payName.Contains("思迅Pay"))
                            {
                                payName = payName.Replace("思迅Pay", "扫码付");
                            }
                            string ss = "是否使用" + payName + "退款?否则使用人民币退款";
                            if (_frmMain.ReturnPayWay == "SAV")
                            {
                                ss = "原单包含储值卡支付，" + ss;
                            }
                            _frmMain._needSpecial = false;
                            if (MessageBox.Show(ss, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                // The scan codes are posted as SPay; WXF, YZF and ZFB are posted
                                // under their own code.
                                if (_frmMain.ReturnPayWay == "SWX" || _frmMain.ReturnPayWay == "SPY" || _frmMain.ReturnPayWay == "SZF" || _frmMain.ReturnPayWay == "SUP")
                                {
                                    PosPayAmt("SPay", rateAmt, "");
                                }
                                else
                                {
                                    PosPayAmt(_frmMain.ReturnPayWay, rateAmt, "");
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            // Refreshes the VIP card from the server and shows a notice when the remaining sale
            // could be paid with points. No points payment is posted here.
            if (_frmMain.VipInfo != null && RetailGlobal.VipPayTip)
            {
                t_rm_vip_info _vipInfo = CommonMethod.GetVipInfo(_frmMain.VipInfo.card_id, 0, RetailGlobal.VipdctType);

                // Points and deducted points are copied only when the refreshed record has a
                // positive acc_num, so the old values stay in place when the lookup fails or
                // returns zero points.
                if (_vipInfo != null && _vipInfo.acc_num > 0)
                {
                    _frmMain.VipInfo.acc_num = _vipInfo.acc_num;
                    _frmMain.VipInfo.dec_num = _vipInfo.dec_num;
                }
                // remain_num is read from the main form's VIP info, which the refresh above does
                // not update.
                if (_frmMain.VipInfo.remain_num > 0)
                {
                    decimal decAccNum = 0;

                    if (_frmMain.CurSaleWay != PosSaleWay.Return)
                    {
                        // With a points-to-money ratio configured, usable points are the balance ×
                        // VipPayAcc / VipPayRMB, minus the points already paid on VIP lines. For
                        // example, a balance of 50 at 100 points per 1 gives 5000; with 1000
                        // already paid, 4000 remain.
                        if (RetailGlobal.VipPayRMB > 0 && RetailGlobal.VipPayAcc > 0)
                        {
                            decimal decCanAccNum = 0;
                            decimal decAlreadyPayNum = 0;
                            decCanAccNum = _frmMain.BalancePayAmt * RetailGlobal.VipPayAcc / RetailGlobal.VipPayRMB;
                            decCanAccNum = Math.Round(decCanAccNum, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            foreach (t_rm_payflow p in _frmMain._listPayFlow)
                            {
                                if (p.pay_way.ToUpper() == "VIP")
                                {
                                    decAlreadyPayNum = decAlreadyPayNum + p.pay_amount;
                                }
                            }
                            if (decCanAccNum > decAlreadyPayNum)
                            {
                                decAccNum = decCanAccNum - decAlreadyPayNum;
                            }
                        }
                        else
                        {
                            // Without a ratio, the check falls back to the balance minus the
                            // amount already paid on this form.
                            decAccNum = _frmMain.BalancePayAmt - this.GetTotalPayedAmt();
                        }

                        if (decAccNum > 0)
                        {
                            DataTable dtb = RetailGlobal.ServerBll.GetVipTypeInfo(_frmMain.VipInfo.card_type);
                            if (dtb != null && dtb.Rows.Count > 0 && _frmMain.VipInfo.card_id.Trim() != "")
                            {
                                decimal accAmt = SIString.TryDec(dtb.Rows[0]["acc_amt"]);
                                decimal saleAmt = SIString.TryDec(dtb.Rows[0]["sale_amt"]);
                                string multiaccamtFlag = SIString.TryStr(dtb.Rows[0]["multiaccamt_flag"]);
                                // The notice needs the card's points to exceed the card type's
                                // sale_amt. With the multi-amount flag "1", the notice also needs
                                // a matching row in the multi-amount table; otherwise acc_amt must
                                // be positive.
                                if (multiaccamtFlag == "1" && _frmMain.VipInfo.acc_num > saleAmt)
                                {
                                    DataTable dt = RetailGlobal.ServerBll.GetVipMultiAccAmtInfo(_frmMain.VipInfo.card_type, _frmMain.VipInfo.remain_num.ToString(), _frmMain.BalancePayAmt.ToString());
                                    if (dt != null && dt.Rows.Count > 0)
                                    {
                                        _frmMain._needSpecial = false;
                                        MessageBox.Show("本单可以使用积分付款！", RetailGlobal.AppTitle);
                                    }
                                }
                                else if (accAmt > 0)
                                {
                                    if (_frmMain.VipInfo.acc_num > saleAmt)
                                    {
                                        _frmMain._needSpecial = false;
                                        MessageBox.Show("本单可以使用积分付款！", RetailGlobal.AppTitle);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            // In a sale with IsPayAmtSavePay on, an already-settled micro order or CH order
            // returns here, skipping the gift, stored-value, points, quick-pay and reserve steps
            // below.
            if (RetailGlobal.IsPayAmtSavePay && _frmMain.CurSaleWay == PosSaleWay.Sale)
            {
                if ((_frmMain.IsWRD && _frmMain._isWPayed) || (_frmMain.IsCHRD && _frmMain._isCHPayed))
                {
                    return;
                }
                // The stored-value key (FunKeyCSC) is triggered only when the server is reachable,
                // the card id is not blank, the card status is '0', use_num is positive and there
                // is still a positive balance.
                if (_frmMain.VipInfo != null && RetailGlobal.ServerBll.TestConnection() && !SIString.TryStr(_frmMain.VipInfo.card_id).Trim().Equals(""))
                {

                    t_rm_vip_info _vipInfo = CommonMethod.GetVipInfo(_frmMain.VipInfo.card_id, 2, "");
                    if (_vipInfo != null && _frmMain.BalanceAllPayAmt > 0)
                    {
                        if (_vipInfo.card_status.Equals('0') && _vipInfo.use_num > 0)
                        {
                            FunKeyCSC();
                        }
                    }
                }
            }
            //礼券默认带出来
            decimal dGiftAmt = 0;
            // ReSetGiftCert reports through its ref argument the gift-certificate amount covering
            // the current sale lines; that amount is posted as LYQA only when it returns true.
            bool bSet = _frmMain.ReSetGiftCert(_frmMain._listSaleFlow, ref dGiftAmt);
            if (bSet)
            {
                PosPayAmt("LYQA", dGiftAmt, "");
            }
            //退货默认符合使用原付款方式
            if (RetailGlobal.ReturnGift && _frmMain.CurSaleWay == PosSaleWay.Return && _frmMain.RetInfo.IsReturnBySheet)
            {
                List<t_rm_payflow> fff = _frmMain.RetInfo.PayWayDt.FindAll(p => p.pay_way == "SHP");
                List<t_rm_payflow> cc = _frmMain.RetInfo.PayWayDt.FindAll(p => p.pay_way == "CHG");
                bool isback = false;
                isback = _frmMain.RetInfo.PayWayDt.Count == (fff.Count + cc.Count);
                // Because ReturnGift is already required, the condition holds when the gift total
                // equals the balance or isback is true. Each SHP line then lowers
                // _balanceSmallPayAmt before it is posted as LYQA, with its card number passed
                // through GiftTempStr.
                if (RetailGlobal.TotalGiftAmt == _frmMain.BalancePayAmt || (RetailGlobal.ReturnGift && isback != false))
                {
                    decimal giftPayAmt = 0;
                    foreach (t_rm_payflow pay in fff)
                    {
                        giftPayAmt = pay.pay_amount;
                        RetailGlobal.GiftTempStr = pay.pay_card;
                        _balanceSmallPayAmt -= giftPayAmt;
                        PosPayAmt("LYQA", giftPayAmt, "");
                        RetailGlobal.GiftTempStr = "";
                    }
                }
                else
                {
                    // Otherwise an SHC (gift change) line blocks the gift refund with its own
                    // message. Without one, SHP lines only produce the notice that the return does
                    // not follow the original sheet.
                    List<t_rm_payflow> cfff = _frmMain.RetInfo.PayWayDt.FindAll(p => p.pay_way == "SHC");
                    if ( cfff != null && cfff.Count > 0)
                    {
                        MessageBox.Show("原单有礼券消费，但是存在礼券找零的情况，因此无法退礼券", RetailGlobal.AppTitle);
                    }
                    else if(fff.Count > 0)
                    {
                        MessageBox.Show("未按原单退货，不支持退礼券", RetailGlobal.AppTitle);
                    }
                }
            }

            // Offers the original stored-value amounts back for a sheet-based return. Any
            // exception is shown in a message instead of leaving the handler.
            if (RetailGlobal.SavPaySavReturn && _frmMain._IsReturnBySheet)
            {
                try
                {
                List<t_rm_payflow> sav = new List<t_rm_payflow>();
                if (_frmMain.RetInfo!=null && _frmMain.RetInfo.PayWayDt!=null && _frmMain.RetInfo.PayWayDt.Count>0)
                {
                    sav = _frmMain.RetInfo.PayWayDt.FindAll(t => t.pay_way == "SAV");
                }
                if (sav != null && sav.Count>0)
                {
                    string wayname = "";
                    decimal rate1 = 1;
                    RetailGlobal.Bll.GetPaymentInfo("SAV", ref wayname, ref rate1);
                    string ss = "是否使用" + wayname + "退款?否则使用人民币退款";
                    ss = "原单包含储值卡支付，" + ss;
                    _frmMain._needSpecial = false;
                    if (MessageBox.Show(ss, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Amounts are summed per card, and lines with a blank card are dropped.
                        // For example, card A 20 plus card A 30 gives one entry of 50, and each
                        // total is posted as one SAV payment.
                        var result = new Dictionary<string, decimal>();
                        foreach (t_rm_payflow p in sav)
                        {
                            string pay_card = SIString.TryStr(p.pay_card);
                            if (p.pay_way == "SAV" && !string.IsNullOrWhiteSpace(pay_card))
                            {
                                if (!result.ContainsKey(pay_card))
                                {
                                    result.Add(pay_card, p.pay_amount);
                                }
                                else
                                {
                                    decimal total = result[pay_card];
                                    result[pay_card] = total + p.pay_amount;
                                }
                            }
                        }

                        if (result.Count > 0) 
                        {
                            foreach (string s in result.Keys)
                            {
                                decimal amt = result[s];
                                PosPayAmt("SAV", amt, "");
                            }
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                }
            }
            // Points are refunded line by line, without summing. The cashier is asked only when
            // the main form's refund flag is not already set.
            if (RetailGlobal.ScorePayReturn && _frmMain._IsReturnBySheet)
            {
                try
                {
                    if (_frmMain.RetInfo.PayWayDt != null)
                    {
                        List<t_rm_payflow> vip = _frmMain.RetInfo.PayWayDt.FindAll(t => t.pay_way == "VIP");
                        if (vip != null && vip.Count > 0)
                        {
                            if (!_frmMain._isVipScoreRefund)
                            {
                                DialogResult dr = MessageBox.Show("是否使用积分退款?", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
                                if (dr == DialogResult.Yes)
                                {
                                    _frmMain._isVipScoreRefund = true;
                                }
                            }
                            if (_frmMain._isVipScoreRefund)
                            {
                                foreach (t_rm_payflow p in vip)
                                {
                                    PosPayAmt("VIP", p.pay_amount, "");
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                }

                // The flag is cleared after the try block, even after an exception, so the next
                // show of this form asks again.
                _frmMain._isVipScoreRefund = false;
            }
            
            // A quick-pay way chosen before the form opened is paid with its own balance from
            // getPayWayBlanAmt, minus what the main form has already paid. The quick-pay flag is
            // then cleared.
            if (_payWay != "")
            {
                decimal amt = getPayWayBlanAmt(_payWay, _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();
                PosPayAmt(_payWay, amt, "");
                _isQuckPay = false;
            }
            // The small reserve display is shown only for sales, when either VIP stored-value
            // option is on.
            if ((RetailGlobal.PosVipsavePlan || RetailGlobal.PosVipsaveUp) && _frmMain.CurSaleWay == PosSaleWay.Sale)
            {
                
                ShowSmallReserve();
                
            }
        }

        #endregion

        #region 自定义方法
        /// <summary>
        /// Applies the configured theme colours to the form, the balance panel, the message panel
        /// and the keypad. _gridBackColor takes the same colour as the balance panel.
        /// </summary>
        private void InitControls()
        {
            this.BackColor = _lowColor;
            tblPanelBalance.BackColor = this._minColor;
            plMsg.BackColor = this._msgFontColor;
            _gridBackColor = this._minColor;
            tableLayoutPanelEx1.BackColor = Color.FromArgb(238, 238, 238);

            // The foreach casts every control in the keypad panel to ButtonForPay, so any other
            // control type in that panel throws. The Enter key then overrides the common colours
            // with its own.
            foreach (ButtonForPay myBtn in tableLayoutPanelEx1.Controls)
            {
                myBtn.BaseColor = this._keyBoardBaseColor;
                myBtn.BeginColor = this._keyBoardBeginColor;
                myBtn.MyForeColor = this._keyBoardFontColor;
                if (myBtn.Name == "btnNumEnter")
                {
                    myBtn.BaseColor = this._keyBoardEnterColor;
                    myBtn.BeginColor = this._keyBoardEnterColor;
                    myBtn.MyForeColor = this._funcFontColor;

                }
            }
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitPayControls()
        {
            // Reads the per-row function settings from the DIY function-key table.
            DataTable baseInfo = RetailGlobal.Bll.GetPayFuncKeysDiyDt();
            if (baseInfo != null && baseInfo.Rows.Count > 0)
            {
                for (int i = 0; i < baseInfo.Rows.Count; i++)
                {
                    string option = "zfb";
                    string optionDesc = SIString.TryStr(baseInfo.Rows[i]["flow_id"]);
                    option = SIString.TryStr(baseInfo.Rows[i]["func_id"]).ToLower();
                    option = option.TrimStart(new char[] { '!' });
                    string functitle = SIString.TryStr(baseInfo.Rows[i]["func_name"]).ToLower();
                }
            }
            // With the new KeZhi payment enabled, the stored-value button shows the KeZhi image
            // and its Tag is set to "kzp".
            if (KzMemberFactory.EnableNewPayKeZhi)
            {
                pic_csc.BackgroundImage = eShop5POS.Properties.Resources.newpay_kezhi;
                pic_csc.Tag = "kzp";
            }
        }

        /// <summary>
        /// 根据支付方式标识判断支付方式是否已启用
        /// </summary>
        /// <returns></returns>
        private bool IsPayOpen()
        {
            // Returns true as soon as any one of the zfb, wxf and spay methods is enabled; with
            // all three off it returns false.
            bool isZfbOpen = IsPaymentEnabled("zfb");
            bool isWxfOpen = IsPaymentEnabled("wxf");
            bool isSpayOpen = IsPaymentEnabled("spay");
            if (isZfbOpen || isWxfOpen || isSpayOpen)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
