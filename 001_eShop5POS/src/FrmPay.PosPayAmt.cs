/*
 * Pay-method handlers for the payment form. Each public or key handler first requires the main
 * form to be in the PAY state. It then works out the amount still owed, which is the balance (or
 * the all-pay balance from getPayWayBlanAmt) minus what has already been paid, and calls
 * PosPayAmt. PosPayAmt rejects overlapping payments through the shared payrunning flag, checks the
 * payment account, and hands a new payment record to PosPayAmt1. The payment-end flags on both
 * this form and the main form are cleared for the duration and set again afterwards, whether the
 * payment succeeds, fails or throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eShop5POS.BLL;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using System.Linq;
using EVMETOR.Common;
using System.Text;
using EvmetorWxpayCore;
using Newtonsoft.Json;
using PubPromotionFunc;
using EVMETOR.UnionPay;
using EvmetorPayCore;
using eShop5POS.Common;
using System.IO.Ports;

namespace eShop5POS
{
    /// <summary>
    /// 支付界面
    /// </summary>
    public partial class FrmPay : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        /// <summary>
        /// Handles the stored-value (SAV) key, passing an amount of 0 to PosPayAmt rather than a
        /// computed balance.
        /// </summary>
        private void FunKeyCSC()
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }
            // Refuses SAV only when the pay-method control table holds "0" for SAV and neither
            // Va25 nor ControlShowNoLogicPayMethod is set.
            if (RetailGlobal.ControlDicPayMethod != null && RetailGlobal.ControlDicPayMethod.ContainsKey("SAV") && RetailGlobal.ControlDicPayMethod["SAV"] != null && !RetailGlobal.Va25
                            && !RetailGlobal.ControlShowNoLogicPayMethod && RetailGlobal.ControlDicPayMethod["SAV"] == "0")
            {
                MessageBox.Show("请开通思迅pay后再使用！", RetailGlobal.AppTitle);
                return;

            }

            //判断是否支付成功，
            if (!this.PosPayAmt("SAV", 0, ""))
            {
                // After a failed SAV payment with IsSavNoMony raised, the escape handler runs and
                // the sale is reset, but only if no pay flow has been recorded yet. The flag is
                // cleared in either case.
                if (RetailGlobal.IsSavNoMony)
                {
                    if (_frmMain._listPayFlow == null || _frmMain._listPayFlow.Count == 0)
                    {
                        this.picPayNum_Click(btnFuncEsc, null);
                        _frmMain.ResetSaleState();
                    }
                    RetailGlobal.IsSavNoMony = false;
                }
            }
        }

        public bool PayWayForVELREVIA()
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return false;
            }
            string payWay = "VELREVIA";
            decimal totPayAmt = 0;
            // Example: with a balance of 100 and 30 already paid, 70 is requested. A zero or
            // negative result is passed on unchanged.
            totPayAmt = _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt();

            //判断是否支付成功，
            if (!this.PosPayAmt(payWay, totPayAmt, ""))
            {
                return false;
            }
            return true;
        }

        public bool PayWayForZFB(string payCode = "")
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return false;
            }
            string payWay = "ZFB";
            decimal totPayAmt = 0;
            // For ZFB the owed amount can come from BalanceAllPayAmt when AllPayWAY is on, before
            // the paid total is subtracted.
            totPayAmt = this.getPayWayBlanAmt("ZFB", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();

            //判断是否支付成功，
            if (!this.PosPayAmt(payWay, totPayAmt, payCode))
            {
                return false;
            }
            // The customer display is written only after PosPayAmt reports success.
            if (RetailGlobal.DevOSDWriter != null)
            {
                RetailGlobal.DevOSDWriter.Send(string.Format("支付宝付款，金额：{0:F2}", totPayAmt));
            }
            return true;
        }
        public bool PayWayForSPay(string payCode = "")
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return false;
            }
            // Training mode blocks this pay method and clears _needSpecial before the message is
            // shown.
            if (RetailGlobal.IsStudyFlag)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#813"), "思迅支付"), RetailGlobal.AppTitle);
                return false;
            }
            // Both the shop number and the API setting must be present, otherwise the method stops
            // before any amount is computed.
            if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno))
            {
                MessageBox.Show("没有开通思迅pay！", RetailGlobal.AppTitle);
                return false;
            }
            if (string.IsNullOrEmpty(RetailGlobal.SPay_sisspayapi))
            {
                MessageBox.Show("没有开通思迅pay！", RetailGlobal.AppTitle);
                return false;
            }
            string payWay = "SPay";
            decimal totPayAmt = 0;
            totPayAmt = this.getPayWayBlanAmt("SPay", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();

            // _isQuckPay is true only while PosPayAmt runs and is reset on both the failure and
            // the success path.
            _isQuckPay = true;
            //判断是否支付成功，

            if (!this.PosPayAmt(payWay, totPayAmt, payCode))
            {
                _isQuckPay = false;
                return false;
            }
            _isQuckPay = false;
            if (RetailGlobal.DevOSDWriter != null)
            {
                RetailGlobal.DevOSDWriter.Send(string.Format("扫码付付款，金额：{0:F2}", totPayAmt));
            }
            return true;
        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="payWay"></param>
        /// <param name="payAmt"></param>
        /// <returns></returns>
        private bool PosPayAmt(string payWay, decimal payAmt, string payCode = "")
        {
            try
            {
                // payrunning blocks a second payment from starting while one is still in progress
                // on this form.
                if (payrunning)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("结算付款进行中，请稍后！", RetailGlobal.AppTitle);
                    return false;
                }

                string accCode = "";
                // SPay is compared case-insensitively and skips the account check. LYQA is checked
                // against the SHP account instead of its own code.
                if (payWay.ToUpper().Trim() != "SPAY")
                {
                    if (!RetailGlobal.Bll.IsPaymentAccFlag(payWay == "LYQA" ? "SHP" : payWay, ref accCode))
                    {
                        // accCode is filled by IsPaymentAccFlag through ref and appears in the
                        // refusal message.
                        this.ShowMessage(string.Format(Language.GetString("#00701"), accCode));
                        return false;
                    }
                }


                // Setting the flags before PosPayAmt1 means any re-entrant call during the payment
                // is rejected, and the main form sees the payment as unfinished.
                payrunning = true;
                isPayEnd = false;
                _frmMain._isPayEnd = false;


                t_bd_payment_info payInfo = new t_bd_payment_info() { pay_way = payWay };

                // PosPayAmt1 decides the final result. The flags are then restored in the reverse
                // of the state set above.
                bool isGathering = this.PosPayAmt1(payInfo, payAmt, payCode);
                isPayEnd = true;
                payrunning = false;
                _frmMain._isPayEnd = true;
                return isGathering;
            }
            catch (Exception e)
            {
                // On an exception the flags are restored first, so later payments are not blocked
                // permanently.
                payrunning = false;
                isPayEnd = true;
                _frmMain._isPayEnd = true;
                // The failure is logged against the current flow number without generating a new
                // one (isGenFlowNo false).
                string flow_no = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                {
                    sheetNo = flow_no,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "结算过程出现异常错误:" + e.Message,
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false,
                });
                _frmMain._needSpecial = false;
                MessageBox.Show("结算过程出现异常错误:" + e.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        private decimal getPayWayBlanAmt(string payWay, decimal source)
        {
            // Membership is a case-sensitive substring test on the slash-separated list. For
            // example, ZFB with AllPayWAY true returns BalanceAllPayAmt and ignores source.
            if (RetailGlobal.AllPayWAY && "/CHQ/CRD/SAV/ZFB/WXF/SPay/SWX/SZF/SUP".Contains(payWay))
            {
                return _frmMain.BalanceAllPayAmt;
            }
            return source;
        }


        /// <summary>
        /// Reports whether any pay flow bound to the main form's payment grid already has the given
        /// flow_id. An empty list gives false.
        /// </summary>
        private bool checkFlowId(decimal flow_id)
        {
            var list = _frmMain.bindingPayFlow.DataSource;
            var lp = list as List<t_rm_payflow>;
            if (lp.Count == 0)
            {
                return false;
            }
            foreach (t_rm_payflow p in lp)
            {
                if (p.flow_id == flow_id)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Returns the largest flow_id in the bound pay-flow list. Because it starts from 0, an
        /// empty list or a list with only non-positive ids yields 0.
        /// </summary>
        private decimal getMaxFlowId()
        {
            var list = _frmMain.bindingPayFlow.DataSource;
            var lp = list as List<t_rm_payflow>;

            decimal maxId = 0;
            foreach (t_rm_payflow p in lp)
            {
                if (p.flow_id > maxId)
                {
                    maxId = p.flow_id;
                }
            }
            return maxId;
        }

    }
}
