/*
 * Handles the payment-side checks of the main POS form: scan-code payment for sales and for
 * returns made against a source sheet, swipe verification for stored-value cards, and the cap on
 * VIP points payment. FunKeyEVMETORPay first checks the bill against _listPayFlow, BalancePayAmt
 * and CurSaleWay. For a return it also finds the original scan-pay flow and turns its pay_way into
 * a gateway code. It then calls SPayBLL.SPay and, on success, keeps the resulting pay way and memo
 * in _sPayWay and _otherPayMemo. All but one of its rejection paths clear _needSpecial before
 * showing a message.
 */
using System;
using System.Windows.Forms;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using EVMETOR.Common;
using System.Reflection;
using eShop5POS.Commen;
using System.Linq;
using EVMETOR.Balance;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 余额相关

        /// <summary>
        /// Returns BalanceAllPayAmt instead of source when AllPayWAY is on and payWay occurs in the
        /// slash-separated list. The test is a plain substring match on that string, not a
        /// comparison of whole codes.
        /// </summary>
        private decimal getPayWayBlanAmt(string payWay, decimal source)
        {
            if (RetailGlobal.AllPayWAY && "/CHQ/CRD/SAV/ZFB/WXF/SPay/SWX/SZF/SUP".Contains(payWay))
            {
                return BalanceAllPayAmt;
            }
            return source;
        }
        #endregion

        #region 二维码扫码付款

        private bool FunKeyEVMETORPay(decimal totalPayedAmt, string payCode)
        {
            // When something is already paid and mixing pay ways is disabled, scan payment must
            // settle the whole amount on its own.
            if (totalPayedAmt > 0 && !RetailGlobal.EnOtherPay)
            {
                _needSpecial = false;
                MessageBox.Show("若使用扫码付退付款，必须全额退付款，不能与其它付款方式共同使用！", RetailGlobal.AppTitle);
                return false;
            }

            // Remaining amount to collect, for example a balance of 100 with 30 already paid gives
            // 70. A sale needs it above zero. For a return it is replaced by the original payment
            // further down.
            var firstPayAmt = getPayWayBlanAmt("SPay", BalancePayAmt) - totalPayedAmt;
            if (CurSaleWay == PosSaleWay.Sale && firstPayAmt <= 0)
            {
                _needSpecial = false;
                MessageBox.Show("扫码付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                return false;
            }
            var memo = string.Empty;
            var returnAmt = 0M;
            var returnWay = string.Empty;
            var oper_date = DateTime.Now;

            if (CurSaleWay == PosSaleWay.Return)
            {
                if (!_IsReturnBySheet)
                {
                    _needSpecial = false;
                    MessageBox.Show("非按单退货，不能退扫码付！", RetailGlobal.AppTitle);
                    return false;
                }
                var nsi = string.Empty;
                // GetReturnPay can pass back a different source flow number through nsi.
                // ReturnSrcFlowNo is overwritten with it, so the search below and every later use
                // of ReturnSrcFlowNo follow the new number.
                var findRetPay = RetailGlobal.Bll.GetReturnPay(RetailGlobal.BranchNo, ReturnSrcFlowNo, ref nsi);
                if (!string.IsNullOrEmpty(nsi))
                {
                    ReturnSrcFlowNo = nsi;
                }
                // Only rows of that source flow that were paid by SWX, SZF or SUP count as
                // refundable scan payments.
                var dbPayFlow = findRetPay.Find(a=>a.flow_no.Trim()==ReturnSrcFlowNo.Trim() && 
                (a.pay_way.Trim() == "SWX"
                || a.pay_way.Trim() == "SZF"
                || a.pay_way.Trim() == "SUP"));
                if (dbPayFlow != null)
                {
                    // A found flow with an empty memo is refused, because the memo's first part is
                    // passed to SPay below as the linked reference.
                    if (string.IsNullOrEmpty(dbPayFlow.memo.Trim()))
                    {
                        _needSpecial = false;
                        MessageBox.Show("获取“扫码付退货关联单号”失败，不允许扫码付退款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("原单中没有使用扫码付付款，不允许退款到扫码付！", RetailGlobal.AppTitle);
                    return false;
                }
                // The comparisons ignore case and map SZF to ALI, SWX to WX and SUP to UNIONPAY.
                // Any other code would be passed through unchanged.
                returnWay = SIString.TryStr(dbPayFlow.pay_way);
                if (returnWay.Equals("SZF", StringComparison.CurrentCultureIgnoreCase))
                {
                    returnWay = "ALI";
                }
                else if (returnWay.Equals("SWX", StringComparison.CurrentCultureIgnoreCase))
                {
                    returnWay = "WX";
                }
                else if (returnWay.Equals("SUP", StringComparison.CurrentCultureIgnoreCase))
                {
                    returnWay = "UNIONPAY";
                }
                oper_date = SIString.TryDateTime(dbPayFlow.oper_date).Value;

                // The refund equals the absolute value of the original payment. Only the memo text
                // before the first '|' is kept, so "A1|B2" becomes "A1".
                firstPayAmt = dbPayFlow.pay_amount;
                returnAmt = Math.Abs(firstPayAmt);
                memo = dbPayFlow.memo.Split('|')[0];
            }
            else
            {
                // On a sale the bill may carry at most one scan payment. An existing SWX, SZF or
                // SUP flow blocks another one.
                if (_listPayFlow != null && _listPayFlow.Count > 0)
                {
                    if (_listPayFlow.Exists(a => a.pay_way == "SWX"))
                    {
                        _needSpecial = false;
                        MessageBox.Show("本单已存在扫码付付款，不能再使用扫码付付款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                if (_listPayFlow != null && _listPayFlow.Count > 0)
                {
                    if (_listPayFlow.Exists(a => a.pay_way == "SZF"))
                    {
                        _needSpecial = false;
                        MessageBox.Show("本单已存在扫码付付款，不能再使用扫码付付款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                if (_listPayFlow != null && _listPayFlow.Count > 0)
                {
                    if (_listPayFlow.Exists(a => a.pay_way == "SUP"))
                    {
                        _needSpecial = false;
                        MessageBox.Show("本单已存在扫码付付款，不能再使用扫码付付款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
            }

            #region 计算第一次可以使用扫码付的金额  顺序收款的方式计算
            var evmetorFlowNo = Gfunc.GetFlowNo();
            var otherPayMemo = string.Empty;
            var sPayWay = string.Empty;
            // This uses GetTotalPayedAmt() rather than the totalPayedAmt argument. For a return
            // made against a sheet the amount is replaced by returnAmt.
            var firstNeedPayAmt = getPayWayBlanAmt("SPay", BalancePayAmt) - GetTotalPayedAmt();
            setShowTotalAmt(true);

            if (CurSaleWay == PosSaleWay.Return &&
                _IsReturnBySheet)
            {
                firstNeedPayAmt = returnAmt;
            }
            var vipModel = VipInfo;

            // SPay hands back the actual pay way and a memo through its ref parameters. These are
            // stored in fields only when it reports success.
            if (SPayBLL.SPay(_listSaleFlow, memo, returnAmt, evmetorFlowNo, returnWay, oper_date, firstNeedPayAmt,
                CurSaleWay, ref otherPayMemo, ref sPayWay, payCode))
            {
                _sPayWay = sPayWay;
                _otherPayMemo = otherPayMemo;
                setShowTotalAmt(false);
                // Any exception from JSFPayQuery is swallowed, so the method still returns true
                // once SPay has succeeded.
                try
                {
                    JSFPayQuery(vipModel);
                }
                catch (Exception)
                {
                }
                return true;
            }

            setShowTotalAmt(false);
            return false;
            #endregion
        }
        #endregion

        private bool setShowTotalAmt(bool isShow)
        {
            return true;
        }

        #region 储值卡的相关支付操作

        /// <summary>
        /// Only when savPay.OpenSkCard is set does this compare the trimmed swiped card_id with
        /// payCardNo. On a mismatch it warns the user and logs the card's details, with remainMoney
        /// recorded as the balance after settlement, then returns false. In every other case it
        /// returns true.
        /// </summary>
        private bool CheckSavUseOtherAccount(FrmPaySavCardNew savPay, string payCardNo, decimal remainMoney)
        {
            bool flag = true;
            if (savPay.OpenSkCard)
            {
                string skCardId = savPay.SkCardId.Trim();
                if (skCardId != payCardNo.Trim())
                {
                    MessageBox.Show(string.Format("储值卡结算进行刷卡操作，刷卡读取的card_id:{0}和结账时的card_id:{1}不符合，请重新刷卡！", skCardId, payCardNo.Trim()), RetailGlobal.AppTitle);
                    var dbCardInfo = savPay.DbCardInfo;
                    Gfunc.WriteErrorLog(string.Format("储值卡结算进行刷卡操作,刷卡读取的card_id:{0}和结账时的card_id:{1}不符合，停止交易.", skCardId, payCardNo.Trim()));
                    if (dbCardInfo == null)
                    {
                        Gfunc.WriteErrorLog(string.Format("会员刷卡后的会员信息为空."));
                    }
                    else
                    {
                        var residual_amt = dbCardInfo.residual_amt;
                        var vip_name = dbCardInfo.vip_name;
                        var card_id = dbCardInfo.card_id;
                        var now_acc_num = dbCardInfo.now_acc_num;
                        var cur_flow_no = dbCardInfo.card_flowno;
                        string logLine = string.Format("会员刷卡后的会员信息为.会员卡id为{0},卡号为{1},储值卡名称{2},结算前的储值卡余额{3},其结算后的金额为{4},当前积分为{5}", card_id, cur_flow_no, vip_name, residual_amt, remainMoney, now_acc_num);
                        Gfunc.WriteErrorLog(logLine);
                    }
                    return false;
                }
            }
            return flag;
        }

        private bool GetCustPayProc(string curFlowNo)
        {
            return true;
        }
        /// <summary>
        /// Finds, by reflection, the first non-public instance field of SIEnvironment.Instance that
        /// carries an attribute assignable to EvnInfoHelperAttribute. If that field is Boolean, its
        /// value is returned. When no field matches, the null from FirstOrDefault throws inside the
        /// try, and the method falls back to true like any other failure.
        /// </summary>
        private bool ShowWGForm()
        {
            bool blWG = true;    //false:物管暂时不显示

            try
            {
                FieldInfo[] objInfo = SIEnvironment.Instance.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic);

                var evnInfo = objInfo.Where(t => t.GetCustomAttributesData().Any(a => typeof(EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType)));

                FieldInfo evnMode = evnInfo.FirstOrDefault();

                if (evnMode.FieldType.Name.Equals("Boolean"))
                {
                    blWG = (bool)(evnMode.GetValue(SIEnvironment.Instance));
                }
            }
            catch
            {
            }

            return blWG;
        }
        #endregion

        /// <summary>
        /// Limits the total paid with VIP points. The method returns true without any check when
        /// VipPayRMB or VipPayAcc is zero or less.
        /// </summary>
        public bool PayWayForVIP(decimal payAmt)
        {
            if (RetailGlobal.VipPayRMB <= 0 || RetailGlobal.VipPayAcc <= 0) return true;
            decimal StandMoney = 0;//满足折扣均分条件的销售金额
            decimal smallVIPAmt = 0;//已支付的积分金额
            // Cap = BalancePayAmt × VipPayAcc / VipPayRMB. For example, a balance of 100 with
            // VipPayAcc 1 and VipPayRMB 10 gives a cap of 10.
            StandMoney = BalancePayAmt * (decimal)RetailGlobal.VipPayAcc / (decimal)RetailGlobal.VipPayRMB;
            // The number of decimal places comes from the second character of PosSaleAmtPointF
            // read as a digit. A '2' there rounds the cap to two places.
            StandMoney = Math.Round(StandMoney, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            foreach (var payflow in _listPayFlow)
            {
                if (payflow.pay_way.ToUpper() == "VIP")
                {
                    smallVIPAmt += payflow.pay_amount;
                }
            }
            // Existing VIP flows (pay_way matched case-insensitively) plus the new payAmt may not
            // exceed the cap. With a cap of 10, VIP payments already of 6 and payAmt 5, the total
            // of 11 is rejected.
            if (smallVIPAmt + payAmt > StandMoney)
            {
                _needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#02037"), RetailGlobal.VipPayRMB, RetailGlobal.VipPayAcc), RetailGlobal.AppTitle);
                return false;
            }
            return true;
        }

    }
}
