/*
 * Handles keys pressed on the payment form once a burst of keystrokes has ended, and supplies
 * small predicates and selectors over sale and payment lines. RunDelayedKeyTask runs off the UI
 * thread and waits until no key-down has arrived for 50 ms. It then marshals ProcessDelayedKey
 * onto the UI thread with Invoke, and afterwards resets the shared key state under delayLock.
 * ProcessDelayedKey reads _hostKey, _inputSB and the key-down times, then branches on
 * _frmMain._posState: it rejects fast non-payment input, handles the change state, and dispatches
 * fixed and configured function keys. CancelGZHKPayment backs out a payment line or the sale when
 * IsGZHK is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using EVMETOR.ESHOP5.Kezhi;
using EvmetorWxpayCore;
using ObneNex;
using Newtonsoft.Json;

namespace eShop5POS
{
    public partial class FrmPayNew : FrmBase, IFrmPay
    {
        #region 声明

        /// <summary>
        /// Parameterless delegate type for a close callback.
        /// </summary>
        delegate void DelegateClose();
        #endregion

        #region 延迟按键处理

        /// <summary>
        /// 等待按键输入结束后触发按键功能
        /// </summary>
        /// <param name="e"></param>
        private void RunDelayedKeyTask(KeyEventArgs e)
        {
            try
            {
                // Polls in 50 ms steps until at least 50 ms have passed since the latest key-down.
                // _currentKD_Time is re-read on each pass, so a key arriving during a sleep
                // extends the wait. Example: keys at 0 and 30 ms, with checks at 0, 50 and 100 ms;
                // the gaps are 0, 20 and 70, so dispatch starts at 100 ms.
                while ((DateTime.Now - _currentKD_Time).TotalMilliseconds < 50d)
                {
                    Thread.Sleep(50);
                }
                // A blank _hostKey means there is nothing to dispatch, so no UI call is made and
                // only the reset below runs.
                if (!string.IsNullOrWhiteSpace(_hostKey))
                {
                    // Invoke runs ProcessDelayedKey synchronously on the UI thread because it
                    // touches controls. This thread waits for it, so the finally block resets
                    // state only after dispatch ends.
                    Invoke(new Action(() => ProcessDelayedKey(e)));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the reset in finally still happens.
                Gfunc.WriteErrorLog("执行延迟触发任务出错:" + ex.Message);
            }
            finally
            {
                try
                {
                    // Clears the captured key, the input buffer, the counter and the task
                    // reference, and sets _mustSet_KD_Time, so the next key-down starts from a
                    // clean state. The reset is done under delayLock so it does not interleave
                    // with other code holding that lock.
                    lock (delayLock)
                    {
                        _afterEnterNum = 0;
                        _delayTask = null;
                        _hostKey = "";
                        _inputSB.Clear();
                        _mustSet_KD_Time = true;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 执行按键功能
        /// </summary>
        /// <param name="e"></param>
        private void ProcessDelayedKey(KeyEventArgs e)
        {
            // The whole dispatch holds delayLock, so other code taking the same lock waits until
            // _hostKey and _inputSB have been consumed.
            lock (delayLock)
            {
                int scanPayType = 0;
                string inputText = string.Empty;
                string hostKey = _hostKey;
                // Only Enter classifies the text box: it is tested against regZFB, regWX and
                // regSUP in that order, and the first match sets scanPayType to 1, 2 or 3. No
                // match leaves it 0.
                if (hostKey.Equals("Enter"))
                {
                    inputText = SIString.TryStr(txtPayInput.Text);
                    if (regZFB.IsMatch(inputText))
                    {
                        scanPayType = 1;
                    }
                    else if (regWX.IsMatch(inputText))
                    {
                        scanPayType = 2;
                    }
                    else if (regSUP.IsMatch(inputText))
                    {
                        scanPayType = 3;
                    }
                }

                // Gap between the last two key-downs. Example: 100 ms then 130 ms gives 30, which
                // is at most 50 and so counts as fast input.
                keyDownTimeDif = (_currentKD_Time - _lastKD_Time).TotalMilliseconds;
                bool isFastInput = keyDownTimeDif <= 50d;
                // In PAY state, a fast final key that did not match a payment code is treated as
                // illegal input. It is logged without its last character and nothing is triggered;
                // the buffer is cleared later by the reset in RunDelayedKeyTask.
                if (scanPayType == 0 && isFastInput && _frmMain._posState == PosOpState.PAY)
                {
                    // Guards Remove, which would throw on an empty builder.
                    if (_inputSB.Length > 0)
                    {
                        _inputSB.Remove(_inputSB.Length - 1, 1);
                    }
                    string illegalInput = _inputSB.ToString();
                    RetailGlobal.Bll.WriteOtherLog(string.Format("非法输入内容：[{0}],本次不触发功能", illegalInput));
                    return;
                }

                //找零状态
                if (_frmMain._posState == PosOpState.CHG)
                {
                    // In change state, digits accumulate in ScanText and start _tmScan once, with
                    // _tmScanRun preventing a restart. Text longer than 40 characters is logged.
                    if (hostKey == "0" || hostKey == "1" || hostKey == "2" || hostKey == "3" || hostKey == "4"
                        || hostKey == "5" || hostKey == "6" || hostKey == "7" || hostKey == "8" || hostKey == "9")
                    {
                        ScanText += hostKey;
                        if (ScanText.Length > 40)
                        {
                            Gfunc.WriteErrorLog("FrmPay.ScanText:" + ScanText);
                        }
                        if (!_tmScanRun)
                        {
                            _tmScanRun = true;
                            _tmScan.Start();
                        }
                    }
                    else
                    {
                        // Any other key stores e in RetKeys. The form closes only when kitchen
                        // printing is not pending (if enabled) and isPayEnd is true; before
                        // closing, the sale counter and timersale are stopped and the sale state
                        // is reset.
                        RetKeys = e;
                        if (!_frmMain._isPrintEnd && RetailGlobal.Open_PrintKitchen)
                        {
                            return;
                        }
                        if (!isPayEnd)
                        {
                            return;
                        }
                        _frmMain._frmsale = 0;
                        timersale.Enabled = false;
                        _frmMain.ResetSaleState();
                        Close();
                    }
                    // The change state never reaches the general dispatch below.
                    return;
                }

                // Fixed keys are handled first, and each case returns, so Enter, Escape, Tab, U
                // and F1 are never looked up in the function-key tables.
                switch (hostKey)
                {
                    case "Enter":
                        // Enter acts only while the text box has focus, and is routed as a click
                        // on btnNumEnter.
                        if (txtPayInput.Focused)
                        {
                            picPayNum_Click(btnNumEnter, e);
                        }
                        return;
                    // Escape cancels the GZHK payment when IsGZHK is set, is refused during
                    // customer-send payment, and otherwise acts as the btnFuncEsc click.
                    case "Escape":
                        if (_frmMain.IsGZHK)
                        {
                            CancelGZHKPayment();
                            return;
                        }
                        if (_frmMain.IsCustSend)
                        {
                            ShowMessage("外送回款时不允许取消！");
                            return;
                        }
                        picPayNum_Click(btnFuncEsc, e);
                        return;
                    case "Tab":
                        txtPayInput.Focus();
                        return;
                    case "U":
                    case "u":
                        // U or u cancels the GZHK payment when IsGZHK is set; otherwise it removes
                        // a payment detail.
                        if (_frmMain.IsGZHK)
                        {
                            CancelGZHKPayment();
                            return;
                        }
                        DelPayDetail();
                        return;
                    case "F1":
                        // _needSpecial is cleared before the modal help dialog, and the using
                        // block disposes the dialog after it closes.
                        using (FrmHelpInfo frmHelp = new FrmHelpInfo())
                        {
                            _frmMain._needSpecial = false;
                            frmHelp.ShowDialog();
                        }
                        return;
                    default:
                        if (string.IsNullOrEmpty(hostKey))
                        {
                            return;
                        }
                        break;
                }

                // With Caps Lock on, the key is upper-cased before the table lookups, so "a" is
                // looked up as "A".
                if (Control.IsKeyLocked(Keys.Capital))
                {
                    hostKey = hostKey.ToUpper();
                }

                // A FunKeys entry named "结算" acts like the Esc button with null arguments. "更多支付"
                // opens other payment ways, but only in PAY state. Other names fall through to the
                // payment-key checks.
                if (RetailGlobal.FunKeys.ContainsKey(hostKey))
                {
                    if (RetailGlobal.FunKeys[hostKey].func_name.Trim() == "结算")
                    {
                        picPayNum_Click(btnFuncEsc, null);
                        return;
                    }
                    if (RetailGlobal.FunKeys[hostKey].func_name.Trim() == "更多支付" && _frmMain._posState == PosOpState.PAY)
                    {
                        PayWayForOther();
                        return;
                    }
                }

                // The CDT handler runs only when the local IsUseUnionPay setting and the union_pay
                // system parameter are both "1", and the key maps in FunKeysPay to func_id CDT
                // (case-insensitive).
                if (Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1"
                    && RetailGlobal.Bll.GetSysParm("union_pay") == "1"
                    && RetailGlobal.FunKeysPay.Keys.Contains(hostKey)
                    && RetailGlobal.FunKeysPay[hostKey].func_id.ToUpper() == "CDT")
                {
                    pic_cdt_Click(null, null);
                }
                else if (RetailGlobal.FunKeysPay.ContainsKey(hostKey))
                {
                    // Echoes the pressed key. A key mapped as "." shows a message and stops before
                    // CallKeyFunc; other non-null entries call CallKeyFunc with their func_id and
                    // func_name.
                    ShowMessage("按下了按键[" + hostKey + "]");
                    if (hostKey.Equals("."))
                    {
                        ShowMessage("小数点\".\"不允许允当功能键，请更改收银功能键设置。");
                    }
                    if (hostKey.Equals("."))
                    {
                        ShowMessage("小数点\".\"不允许允当功能键，请更改收银功能键设置。");
                        return;
                    }
                    if (RetailGlobal.FunKeysPay[hostKey] != null)
                    {
                        CallKeyFunc(RetailGlobal.FunKeysPay[hostKey].func_id, RetailGlobal.FunKeysPay[hostKey].func_name);
                    }
                }
                else if (hostKey != "" && !hostKey.Equals(".") && !hostKey.Equals("0") && !hostKey.Equals("1")
                    && !hostKey.Equals("2") && !hostKey.Equals("3") && !hostKey.Equals("4") && !hostKey.Equals("5")
                    && !hostKey.Equals("6") && !hostKey.Equals("7") && !hostKey.Equals("8") && !hostKey.Equals("9")
                    && !hostKey.Equals("00"))
                {
                    ShowMessage(string.Format("功能键[{0}]未定义！", hostKey));
                }
            }
        }

        /// <summary>
        /// 关注公众号优惠时取消付款
        /// </summary>
        private void CancelGZHKPayment()
        {
            // Payment and sale changes happen only in PAY state. Outside PAY, only the two closing
            // lines run, clearing IsGZHK and showing #0193.
            if (_frmMain._posState == PosOpState.PAY)
            {
                // With payment lines present, only bindingPayFlow's current line is removed. The
                // method then returns without clearing IsGZHK.
                if (_frmMain.bindingPayFlow.Count > 0)
                {
                    // Both totals are read before removal, so the message shows balance minus paid
                    // plus the removed amount. Example: a balance of 100, 60 paid and a removed
                    // line of 20 shows 60.
                    decimal payedAmt = _frmMain.GetTotalPayedAmt();
                    decimal balanceAmt = _frmMain.BalancePayAmt;
                    decimal rate = 1m;
                    string payName = "";
                    eShop5POS.MODEL.t_rm_payflow payFlow = _frmMain.bindingPayFlow.Current as eShop5POS.MODEL.t_rm_payflow;
                    // Fills payName and rate by reference; payName is used in the refusal message.
                    RetailGlobal.Bll.GetPaymentInfo(payFlow.pay_way.ToUpper(), ref payName, ref rate);
                    if (payFlow.pay_way.ToUpper() == "SAV")
                    {
                        // A memo with exactly two parts separated by '#' gives the card index from
                        // its second part; otherwise the index stays -1. Example: "x#2" gives 2.
                        string[] memos = payFlow.memo.Split('#');
                        int cardIndex = -1;
                        if (memos.Length == 2)
                        {
                            int.TryParse(memos[1], out cardIndex);
                        }
                        using (FrmPaySavCardNew frmSavCard = new FrmPaySavCardNew(SavPayState.PayCancel, payFlow.pay_amount, payFlow.pay_card, payFlow, _frmMain._listSaleFlow, payFlow.pay_amount, cardIndex, _frmMain, false))
                        {
                            _frmMain._needSpecial = false;
                            frmSavCard.ShowDialog();
                            // A zero SavCardAmt after the cancel dialog shows message 0077 and
                            // keeps the line.
                            if (frmSavCard.SavCardAmt == 0m)
                            {
                                ShowMessage(string.Format(Language.GetString("0077"), payName));
                                return;
                            }
                        }
                    }
                    // After removal, the grid is refreshed and the totals are recomputed before
                    // the remaining amount is shown.
                    _frmMain.bindingPayFlow.RemoveCurrent();
                    GvPayFlow.Refresh();
                    _frmMain.SetTotalAmt();
                    ShowMessage(string.Format(Language.GetString("#0137"), (balanceAmt - payedAmt + payFlow.pay_amount).ToString(RetailGlobal.PosSaleAmtPoint)));
                    return;
                }
                // With no payment lines, the sale is reset only when isPayEnd is true: temporary
                // data is deleted first, then the sale state is reset.
                if (!isPayEnd)
                {
                    return;
                }
                RetailGlobal.Bll.DeleteTempData();
                _frmMain.ResetSaleState();
                ShowMessage(Language.GetString("#0160"));
            }
            _frmMain.IsGZHK = false;
            ShowMessage(Language.GetString("#0193"));
        }
        #endregion

        #region 商品优惠方式相关函数
        /// <summary>
        /// True for lines whose sell_way is 'A'. CheckQntyGet applies the same test.
        /// </summary>
        private static bool CheckQntySet(EVMETOR.MODEL.t_rm_saleflow t)
        {
            return t.sell_way == 'A';
        }

        private static bool CheckQntyGet(EVMETOR.MODEL.t_rm_saleflow t)
        {
            return t.sell_way == 'A';
        }

        /// <summary>
        /// Selector giving sale_qnty, for summing quantities.
        /// </summary>
        private static decimal GetSum(EVMETOR.MODEL.t_rm_saleflow a)
        {
            return a.sale_qnty;
        }
        #endregion

        #region
        /// <summary>
        /// Selector giving sale_price.
        /// </summary>
        private static decimal GetSum1(EVMETOR.MODEL.t_rm_saleflow a)
        {
            return a.sale_price;
        }
        #endregion


        /// <summary>
        /// Matches sale lines whose shift_no is exactly "N".
        /// </summary>
        private static bool IsShiftNoN(EVMETOR.MODEL.t_rm_saleflow t)
        {
            return t.shift_no == "N";
        }

        #region 退货支付方式相关函数

        /// <summary>
        /// 微信退款
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool RefundWXCallFlowDef(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Matches lines of the return source flow whose pay_way is neither ZFB nor CHG. Both
            // flow numbers and pay_way are trimmed, so padded values still compare equal.
            return a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() != "ZFB" && a.pay_way.Trim() != "CHG";
        }

        /// <summary>
        /// 支付宝退款
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool RefundCallFlowDef(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Matches trimmed ZFB lines belonging to the return source flow.
            return a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() == "ZFB";
        }

        private static bool IsZFBPay(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Exact comparison without Trim, unlike the flow predicates, so a padded "ZFB " does
            // not match.
            return a.pay_way == "ZFB";
        }

        //16-11-07-为了不影响支付宝融汇退款,定义新方法
        /// <summary>
        /// 微信退款
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool RefundWXFlowDef(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Same test as RefundWXCallFlowDef: source flow lines other than ZFB and CHG.
            return a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() != "ZFB" && a.pay_way.Trim() != "CHG";
        }

        /// <summary>
        /// 支付宝退款
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool RefundCallFlowDef2(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Same test as RefundCallFlowDef: source flow lines paid by ZFB.
            return a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() == "ZFB";
        }

        /// <summary>
        /// 保利银联退款
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool RefundCallFlowDef3(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Matches source flow lines paid by SWX, SZF or SUP, after trimming.
            return a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && (a.pay_way.Trim() == "SWX" || a.pay_way.Trim() == "SZF" || a.pay_way.Trim() == "SUP");
        }
        /// <summary>
        /// 微信退款
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool RefundWXCallFlowDef2(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Matches source flow lines other than WXF and CHG.
            return a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() != "WXF" && a.pay_way.Trim() != "CHG";
        }

        /// <summary>
        /// 微信退款
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool RefundWXFCallFlowDef(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Matches source flow lines paid by WXF.
            return a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() == "WXF";
        }

        /// <summary>
        /// 微信退款
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool RefundWCXFlowDef(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Same test as RefundWXCallFlowDef2.
            return a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() != "WXF" && a.pay_way.Trim() != "CHG";
        }

        /// <summary>
        /// 微信退款
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool RefundWXCallFlowDef3(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Same test as RefundWXFCallFlowDef.
            return a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() == "WXF";
        }

        private static bool IsSavPay(eShop5POS.MODEL.t_rm_payflow c)
        {
            // Instance Equals, so pay_way must be non-null here; it is an exact match on SAV.
            return c.pay_way.Equals("SAV");
        }

        #region 16-11-07-储值卡退货新流程启用

        private static bool IsSavPayForReturn(eShop5POS.MODEL.t_rm_payflow c)
        {
            // Same exact SAV match, used in the return flow.
            return c.pay_way.Equals("SAV");
        }

        private static bool IsNotSavPay(eShop5POS.MODEL.t_rm_payflow t)
        {
            // Complement of the SAV test; a null pay_way counts as not SAV here.
            return t.pay_way != "SAV";
        }
        /// <summary>
        /// 获取储值卡消费合计金额
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static bool IsSavPayForSaleSum(eShop5POS.MODEL.t_rm_payflow c)
        {
            // SAV filter for summing consumption amounts.
            return c.pay_way.Equals("SAV");
        }

        /// <summary>
        /// 获取储值卡退货合计金额
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static bool IsSavPayForReturnSum(eShop5POS.MODEL.t_rm_payflow c)
        {
            // SAV filter for summing return amounts.
            return c.pay_way.Equals("SAV");
        }
        #endregion

        /// <summary>
        /// 券退货
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool RefundCouponCallFlowDef(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Compares voucher_no, not flow_no, with the return source number, and requires DBQ
            // with sell_way 'B'. No trimming is done.
            return a.voucher_no == _frmMain.ReturnSrcFlowNo && a.pay_way == "DBQ" && a.sell_way == 'B';
        }

        /// <summary>
        /// 券退货
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool RefundCouponCallFlowDef2(eShop5POS.MODEL.t_rm_payflow a)
        {
            // Matches DBQ lines by flow_no only, with no sell_way condition.
            return a.flow_no == _frmMain.ReturnSrcFlowNo && a.pay_way == "DBQ";
        }

        private static bool IsCouponPay(eShop5POS.MODEL.t_rm_payflow c)
        {
            // Exact DBQ match; pay_way must be non-null.
            return c.pay_way.Equals("DBQ");
        }

        private static bool IsCouponPayForReturn(eShop5POS.MODEL.t_rm_payflow c)
        {
            // Same DBQ test, used for returns.
            return c.pay_way.Equals("DBQ");
        }

        private bool RefundCouponLDFCallFlowDef(eShop5POS.MODEL.t_rm_payflow a)
        {
            // LDF counterpart of RefundCouponCallFlowDef: voucher_no match, sell_way 'B'.
            return a.voucher_no == _frmMain.ReturnSrcFlowNo && a.pay_way == "LDF" && a.sell_way == 'B';
        }


        private bool RefundCouponLDFCallFlowDef2(eShop5POS.MODEL.t_rm_payflow a)
        {
            // LDF lines matched by flow_no only.
            return a.flow_no == _frmMain.ReturnSrcFlowNo && a.pay_way == "LDF";
        }


        private bool RefundCouponLDCCallFlowDef(eShop5POS.MODEL.t_rm_payflow a)
        {
            // LDC lines matched by voucher_no with sell_way 'B'.
            return a.voucher_no == _frmMain.ReturnSrcFlowNo && a.pay_way == "LDC" && a.sell_way == 'B';
        }


        private bool RefundCouponLDCCallFlowDef2(eShop5POS.MODEL.t_rm_payflow a)
        {
            // LDC lines matched by flow_no only.
            return a.flow_no == _frmMain.ReturnSrcFlowNo && a.pay_way == "LDC";
        }


        private bool RefundCouponGARVEDEXCallFlowDef(eShop5POS.MODEL.t_rm_payflow a)
        {
            // GARVEDEX lines matched by voucher_no with sell_way 'B'.
            return a.voucher_no == _frmMain.ReturnSrcFlowNo && a.pay_way == "GARVEDEX" && a.sell_way == 'B';
        }


        private bool RefundCouponGARVEDEXCallFlowDef2(eShop5POS.MODEL.t_rm_payflow a)
        {
            // GARVEDEX lines matched by flow_no only.
            return a.flow_no == _frmMain.ReturnSrcFlowNo && a.pay_way == "GARVEDEX";
        }

        /// <summary>
        /// 退货时, 获取银联付款方式使用过的银联设备
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        internal static bool IsUnionPayFlow(eShop5POS.MODEL.t_rm_payflow c)
        {
            // Requires both pay_way WYF and a memo containing "银联付款"; memo must be non-null.
            return c.pay_way.Equals("WYF") && c.memo.Contains("银联付款");
        }

        /// <summary>
        /// 退货时, 会员支付方式
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private static bool IsVipPay(eShop5POS.MODEL.t_rm_payflow t)
        {
            // Exact VIP match.
            return t.pay_way == "VIP";
        }

        private static bool IsShpPay(eShop5POS.MODEL.t_rm_payflow s)
        {
            // Exact SHP match.
            return s.pay_way == "SHP";
        }

        private static string GetPayCard(eShop5POS.MODEL.t_rm_payflow s)
        {
            // Selector giving the card number of a payment line.
            return s.pay_card;
        }

        private static string GetItemBrand(EVMETOR.MODEL.t_rm_saleflow t)
        {
            // Key selector for grouping sale lines by item_brand.
            return t.item_brand;
        }

        private static GroupKey<string> CreateBrandItem(System.Linq.IGrouping<string, EVMETOR.MODEL.t_rm_saleflow> group)
        {
            // Builds a GroupKey from the brand group's key; the group's lines are not used.
            return new GroupKey<string>(group.Key);
        }

        private static bool IsShpPayFlow(eShop5POS.MODEL.t_rm_payflow p)
        {
            // Same SHP test as IsShpPay.
            return p.pay_way == "SHP";
        }

        private static bool IsSavPayFlow(eShop5POS.MODEL.t_rm_payflow t)
        {
            // Exact SAV match using ==, so a null pay_way yields false.
            return t.pay_way == "SAV";
        }

        private static bool IsLevPay(eShop5POS.MODEL.t_rm_payflow a)
        {
            // True for either LEV or LEP.
            return a.pay_way == "LEV" || a.pay_way == "LEP";
        }

        /// <summary>
        /// 读取是否是关注微信公众号优惠付款方式在支付时需要读取证件信息
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private static bool IsGzhPayForCert(eShop5POS.MODEL.t_rm_payflow t)
        {
            // Exact GZH match, used where certificate data is read.
            return t.pay_way == "GZH";
        }

        /// <summary>
        /// 读取是否是关注微信公众号优惠付款方式
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private static bool IsGzhPay(eShop5POS.MODEL.t_rm_payflow t)
        {
            // Same GZH test as IsGzhPayForCert.
            return t.pay_way == "GZH";
        }

        private static string GetItemBrand2(EVMETOR.MODEL.t_rm_saleflow t)
        {
            // Same brand selector as GetItemBrand.
            return t.item_brand;
        }

        private static GroupKey<string> CreateBrandItem2(System.Linq.IGrouping<string, EVMETOR.MODEL.t_rm_saleflow> group)
        {
            // Same group-key wrapper as CreateBrandItem.
            return new GroupKey<string>(group.Key);
        }
        #endregion
    }
}
