/*
 * Handles the pay-amount step of the main POS form and inspects the payment flow rows bound to
 * bindingPayFlow. PosPayAmt rejects a call made while another payment is running. It checks the
 * payment account, then hands a new payment record to PosPayAmt1 between setting and clearing the
 * payrunning and _isPayEnd flags. checkFlowId and getMaxFlowId scan the same bound list of
 * t_rm_payflow rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using Control = System.Windows.Forms.Control;
using eShop5POS.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using eShop5POS.MODEL;


using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.Common;

#pragma warning disable IDE1006, IDE0028, IDE0007, IDE0045, IDE0054, IDE0066, IDE0017, IDE1006, IDE0009, IDE0003, IDE0059, IDE0001, IDE0020, IDE0001, IDE0071

namespace eShop5POS
{
    /// <summary>
    /// 这是主控制台
    /// </summary>
    public partial class FrmMainNew : System.Windows.Forms.Form, IFrmMain
    {
        /// <summary>
        /// posPayAmt(支付金额)
        /// pos支付-支付金额
        /// </summary>
        /// <param name="payWay">付款方式</param>
        /// <param name="payAmt">付款金额</param>
        /// <param name="payCode">支付条码</param>
        /// <returns></returns>
        private bool PosPayAmt(string payWay, decimal payAmt, string payCode = "")
        {
            // Any exception clears both busy flags, is logged under the current flow number, is
            // shown to the cashier, and makes the method return false.
            try
            {
                // payrunning guards against re-entry; a call made while a payment runs falls
                // through to the busy message below.
                if (!payrunning)
                {
                    string payAccErrMsg = "";
                    //线上支付暂不判断
                    if (payWay.ToUpper().Trim() != "SPAY")
                    {
                        // Payments other than SPAY must pass the account check; LYQA is checked
                        // under the SHP code, and a failure shows payAccErrMsg and stops before
                        // any flag is set.
                        if (RetailGlobal.Bll.IsPaymentAccFlag(payWay == "LYQA" ? "SHP" : payWay, ref payAccErrMsg) == false)
                        {
                            ShowMessage(string.Format(Language.GetString("#00701"), payAccErrMsg));
                            return false; //调用前的代码不改,故还叫posPayAmt方法
                        }
                    }
                    // The flags are set before PosPayAmt1 and cleared after it returns; if it
                    // throws, the catch block clears them instead.
                    payrunning = true;
                    this._isPayEnd = false;
                    // Only pay_way is filled here; PosPayAmt1 receives the amount and barcode
                    // separately.
                    var paymentInfo = new MODEL.t_bd_payment_info();
                    paymentInfo.pay_way = payWay;

                    var result = PosPayAmt1(paymentInfo, payAmt, payCode);
                    payrunning = false;
                    this._isPayEnd = true;
                    return result;
                }
                // Busy path: _needSpecial is cleared and the call is refused.
                _needSpecial = false;

                MessageBox.Show("结算付款进行中，请稍后！", RetailGlobal.AppTitle);
                return false; //调用前的代码不改,故还叫posPayAmt方法
            }
            catch (Exception EX)
            {
                payrunning = false;
                _isPayEnd = true;
                // GetFlowNo(false) supplies the sheet number for the log entry, and the entry sets
                // isGenFlowNo to false.
                var ls_flow_no = Gfunc.GetFlowNo(false);
                //记录异常原因
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                    {
                        sheetNo = ls_flow_no,
                        operType = "TOT",
                        money = payAmt,
                        strMemo = "结算过程出现异常错误:" + EX.Message,
                        operId = RetailGlobal.CashierNo,
                        itemNo = "",
                        salePrice = 0,
                        isGenFlowNo = false
                    });
                _needSpecial = false;

                MessageBox.Show("结算过程出现异常错误:" + EX.Message, RetailGlobal.AppTitle);
                return false;
            }
        }
        /// <summary>
        /// 检查付款流水表里是否有此 flow_id
        /// </summary>
        /// <param name="flow_id"></param>
        /// <returns></returns>
        private bool checkFlowId(decimal flow_id)
        {
            object dataSourcePayflow = bindingPayFlow.DataSource;
            List<t_rm_payflow> payFlowlist = dataSourcePayflow as List<t_rm_payflow>;
            // Returns false for an empty list, otherwise scans linearly and returns true at the
            // first row whose flow_id matches.
            if (payFlowlist.Count == 0)
            {
                return false;
            }
            else
            {
                foreach (t_rm_payflow pf in payFlowlist)
                {
                    if (pf.flow_id == flow_id)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the largest flow_id in the bound list, starting from 0, so an empty list gives
        /// 0; for ids 3, 7, 5 the result is 7.
        /// </summary>
        private decimal getMaxFlowId()
        {
            object dataSourcePayflow = bindingPayFlow.DataSource;
            List<t_rm_payflow> payFlowlist = dataSourcePayflow as List<t_rm_payflow>;

            decimal MaxId = 0;
            foreach (t_rm_payflow pf in payFlowlist)
            {
                if (pf.flow_id > MaxId)
                {
                    MaxId = pf.flow_id;
                }
            }
            return MaxId;
        }
    }
}
