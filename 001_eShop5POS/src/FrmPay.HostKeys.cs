/*
 * Handles payments passed in through the IFrmPay interface, and turns buffered key presses into
 * actions on the payment form. SetPayAmt clears the isPayEnd flags on this form and on _frmMain,
 * logs the request, and hands the work to PosPayAmt1; its finally block sets the flags back even
 * when an exception is thrown. OperateByHostKey starts a background task that waits for key
 * presses to stop, then moves to the UI thread and, holding delayLock, acts on _hostKey. It first
 * rejects keys that came too fast and match no code pattern, then handles change (CHG) state, then
 * dispatches fixed keys and configured function keys. Every task ends by resetting _hostKey,
 * _inputSB, _delayTask and the related flags under the same lock, ready for the next key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.Common;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmPay : FrmBase, IFrmPay
    {
        #region 客至付款

        /// <summary>
        /// Returns the form itself through IFrmPay, so callers of KezhiPay talk to this same
        /// instance and its payment state.
        /// </summary>
        public IFrmPay KezhiPay
        {
            get { return this; }
        }

        /// <summary>
        /// Sets payrunning and clears isPayEnd on both this form and _frmMain while PosPayAmt1
        /// runs, so key handlers that check isPayEnd (the CHG close path and Escape with no pay
        /// rows) do nothing until the call ends. Returns PosPayAmt1's result.
        /// </summary>
        public bool SetPayAmt(It_bd_payment_info info, decimal pay_amt)
        {
            bool r = false;
            try
            {
                payrunning = true;
                this.isPayEnd = false;
                _frmMain._isPayEnd = false;
                // The flow number is used only as sheetNo in the log entry. Its isGenFlowNo is
                // false, like the argument passed to GetFlowNo.
                string flowno = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel
                {
                    sheetNo = flowno,
                    operType = "KZ",
                    money = pay_amt,
                    strMemo = string.Format("客至传入付款信息 {0}|{1}..", info.pay_way, info.PayMemo),
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });
                
                // The as cast passes null to PosPayAmt1 when info is some other It_bd_payment_info
                // implementation. The empty string is the third argument as given.
                r = PosPayAmt1(info as t_bd_payment_info, pay_amt, "");
            }
            catch (Exception e)
            {
                // On any exception, writes a second log entry with the same fields plus an error
                // marker in the memo, then rethrows so the caller sees the failure. The finally
                // block still runs first.
                r = false;
                string flowno = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel
                {
                    sheetNo = flowno,
                    operType = "KZ",
                    money = pay_amt,
                    strMemo = string.Format("客至传入付款信息 {0}|{1} 报错..", info.pay_way, info.PayMemo),
                    operId = RetailGlobal.CashierNo, 
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                   
                });
                throw e;
            }
            finally
            {
                // Runs on success, failure and exception alike, so the form and _frmMain never
                // stay stuck with isPayEnd false after this method.
                this.isPayEnd = true;
                payrunning = false;
                _frmMain._isPayEnd = true;
            }

            return r;
        }

        /// <summary>
        /// 创建支付流水对象
        /// </summary>
        /// <returns></returns>
        public It_rm_payflow CreatePayFlow() { return new t_rm_payflow(); }

        /// <summary>
        /// 创建支付方式对象
        /// </summary>
        /// <returns></returns>
        public It_bd_payment_info CreatePayment() { return new t_bd_payment_info(); }
        #endregion

        private delegate void DelegateClose();
        #region 键盘消息收集及处理方法
        /// <summary>
        /// 响应键盘事件，延迟后执行相应动作
        /// </summary>
        /// <param name="e"></param>
        private void OperateByHostKey(KeyEventArgs e)
        {
            // Each key press gets its own background task, kept in _delayTask; the finally block
            // at the end sets it back to null.
            this._delayTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    // Debounce: sleeps in 50 ms steps until at least 50 ms have passed since
                    // _currentKD_Time. Example: a key at t=0 with the check at t=10 sleeps to
                    // t=60, sees 60 ≥ 50 and goes on. If _currentKD_Time keeps moving forward, the
                    // loop keeps waiting, so a burst of keys is handled once it stops.
                    while ((DateTime.Now - this._currentKD_Time).TotalMilliseconds < 50)
                    {
                        Thread.Sleep(50);
                    }
                    // A blank _hostKey means there is nothing to act on; the task goes straight to
                    // the finally reset.
                    if (!string.IsNullOrWhiteSpace(this._hostKey))
                    {
                        // Invoke runs the handler on the UI thread and blocks this task until it
                        // returns, because the handler reads and changes controls.
                        this.Invoke(new Action(() =>
                        {
                            // The finally block takes the same lock, so another task's reset of
                            // _hostKey and _inputSB cannot run in the middle of this handler.
                            lock (this.delayLock)
                            {
                                // zfb_type stays 0 unless the key is Enter and the input text
                                // matches regZFB (1), regWX (2) or regSUP (3), tested in that
                                // order; the first match wins.
                                int zfb_type = 0;
                                string str = string.Empty;
                                if ("Enter".Equals(_hostKey))
                                {
                                    str = SIString.TryStr(this.txtPayInput.Text);
                                    if (this.regZFB.IsMatch(str))
                                    {
                                        zfb_type = 1;
                                    }
                                    else if (this.regWX.IsMatch(str))
                                    {
                                        zfb_type = 2;
                                    }
                                    else if (this.regSUP.IsMatch(str))
                                    {
                                        zfb_type = 3;
                                    }
                                }
                                // Gap between the last two key-downs. Example: _lastKD_Time at
                                // .000 and _currentKD_Time at .030 give 30 ms. In PAY state with
                                // no matched pattern, that counts as too fast to act on, and the
                                // key is dropped.
                                keyDownTimeDif = (this._currentKD_Time - this._lastKD_Time).TotalMilliseconds;
                                if (zfb_type == 0
                                    && keyDownTimeDif <= 50
                                    && this._frmMain._posState == PosOpState.PAY)
                                {
                                    // The length check keeps Remove from getting an index of -1 on
                                    // an empty buffer. The removed last character is the key that
                                    // triggered this task; what is left is logged.
                                    if (this._inputSB.Length > 0)
                                    {
                                        this._inputSB.Remove(this._inputSB.Length - 1, 1);
                                    }
                                    string inputRes = this._inputSB.ToString();

                                    RetailGlobal.Bll.WriteOtherLog(string.Format("非法输入内容：[{0}],本次不触发功能", inputRes));
                                    // This return leaves only the Invoke callback; the outer task
                                    // still runs its finally reset.
                                    return;
                                }
                                // In CHG state only two things can happen: a digit is added to
                                // ScanText, or the form is closed. The return after the switch
                                // skips all normal key handling below.
                                if (this._frmMain._posState == PosOpState.CHG)
                                {
                                    switch (this._hostKey)
                                    {
                                        #region 扫描支付卡号
                                        case "0": 
                                        case "1": 
                                        case "2":
                                        case "3": 
                                        case "4": 
                                        case "5":
                                        case "6": 
                                        case "7": 
                                        case "8":
                                        case "9":
                                            // Digits are appended with no cap; a length over 40 is
                                            // only logged. _tmScanRun keeps _tmScan.Start from
                                            // being called again while the flag is set.
                                            this.ScanText += this._hostKey;
                                            if (this.ScanText.Length > 40)
                                                Gfunc.WriteErrorLog("FrmPay.ScanText:" + this.ScanText);//条码长度不能超过40
                                            if (!this._tmScanRun)
                                            {
                                                this._tmScanRun = true;
                                                this._tmScan.Start();
                                            }
                                            break;
                                        #endregion
                                        default:
                                            // RetKeys is set before the checks below, so the key
                                            // is recorded even when closing is blocked.
                                            this.RetKeys = e;
                                            // The form stays open while kitchen printing is
                                            // unfinished (only when Open_PrintKitchen is on) or
                                            // while a payment is still running.
                                            if (!this._frmMain._isPrintEnd && RetailGlobal.Open_PrintKitchen)
                                            {
                                                return;
                                            }
                                            if (!this.isPayEnd)
                                            {
                                                return;
                                            }

                                            // Clears _frmsale, stops timersale and resets the sale
                                            // on _frmMain before closing, so the main form is back
                                            // in sale state when this form goes away.
                                            this._frmMain._frmsale = 0;
                                            this.timersale.Enabled = false;

                                            this._frmMain.ResetSaleState();
                                            this.Close();
                                            break;
                                    }
                                    return;
                                }
                                switch (this._hostKey)
                                {
                                    // Enter acts only while txtPayInput has focus, and is passed
                                    // on as a click of btnNumEnter.
                                    case "Enter":
                                        #region 确认
                                        if (this.txtPayInput.Focused)
                                        {
                                            this.picPayNum_Click(this.btnNumEnter, e);
                                        }
                                        #endregion
                                        break;
                                    case "Escape":
                                        #region 退出

                                        // With IsGZHK set, in PAY state, Escape undoes the current
                                        // pay row instead of leaving. If no rows remain, or the
                                        // state is not PAY, it falls through to clear IsGZHK.
                                        if (this._frmMain.IsGZHK)
                                        {
                                            if (this._frmMain._posState == PosOpState.PAY)
                                            {
                                                
                                                if (this._frmMain.bindingPayFlow.Count > 0)
                                                {
                                                    
                                                    // paidAmt1 is read before the row is removed, so
                                                    // adding cp.pay_amount back gives the amount due
                                                    // afterwards. Example: need 100, paid 80 including
                                                    // this 30 → 100 − 80 + 30 = 50 shown.
                                                    var paidAmt1 = this._frmMain.GetTotalPayedAmt();
                                                    var needAmt1 = this._frmMain.BalancePayAmt;
                                                    decimal rate = 1;
                                                    string payDesc = "";
                                                    
                                                    // cp is the row currently selected in
                                                    // bindingPayFlow; the as cast yields null if that
                                                    // row is not a t_rm_payflow.
                                                    t_rm_payflow cp = this._frmMain.bindingPayFlow.Current as t_rm_payflow;


                                                    // GetPaymentInfo fills payDesc and rate through ref;
                                                    // payDesc is used in the message when a SAV cancel
                                                    // fails.
                                                    RetailGlobal.Bll.GetPaymentInfo(cp.pay_way.ToUpper(), ref payDesc, ref rate);
                                                    if (cp.pay_way.ToUpper() == "SAV")
                                                    {
                                                        // The card index comes from the part after '#' in
                                                        // memo. "a#2" gives 2. Anything other than exactly
                                                        // two parts leaves -1. "a#x" gives 0, because
                                                        // int.TryParse sets its out value to 0 when parsing
                                                        // fails.
                                                        string[] carddata = cp.memo.Split('#');
                                                        int cardIndex = -1;
                                                        if (carddata.Length == 2)
                                                        {
                                                            int.TryParse(carddata[1], out cardIndex);
                                                        }
                                                        using (FrmPaySavCard frm = new FrmPaySavCard(SavPayState.PayCancel, cp.pay_amount,
                                                            cp.pay_card, cp, _frmMain._listSaleFlow, cp.pay_amount,
                                                            cardIndex, _frmMain, false))
                                                        {
                                                            // _needSpecial is cleared before the modal dialog
                                                            // opens, as the F1 help path also does.
                                                            _frmMain._needSpecial = false;
                                                            frm.ShowDialog();

                                                            // A SavCardAmt of 0 after the PayCancel dialog means
                                                            // the card amount was not cancelled, so the row is
                                                            // kept and a message names the pay way.
                                                            if (frm.SavCardAmt == 0)
                                                            {
                                                                this.ShowMessage(string.Format(Language.GetString("0077"), payDesc));
                                                                return;
                                                            }
                                                        }
                                                    }
                                                    this._frmMain.bindingPayFlow.RemoveCurrent();
                                                    this.GvPayFlow.Refresh();
                                                    this._frmMain.SetTotalAmt();
                                                    this.ShowMessage(string.Format(Language.GetString("#0137"), (needAmt1 - paidAmt1 + cp.pay_amount).ToString(RetailGlobal.PosSaleAmtPoint)));
                                                    return;
                                                }
                                                else
                                                {
                                                    // With no rows left, temp data is deleted and the
                                                    // sale reset only if no payment is running. Either
                                                    // way execution goes on to clear IsGZHK below.
                                                    if (!this.isPayEnd) return;
                                                    
                                                    RetailGlobal.Bll.DeleteTempData();
                                                    this._frmMain.ResetSaleState();
                                                    this.ShowMessage(Language.GetString("#0160"));
                                                }
                                            }
                                            // Reached when not in PAY state or when no pay rows
                                            // remain; leaves IsGZHK mode.
                                            this._frmMain.IsGZHK = false;
                                            this.ShowMessage(Language.GetString("#0193"));
                                        }
                                        else
                                        {
                                            // Outside IsGZHK mode, Escape is refused during
                                            // IsCustSend and otherwise passed on as a click of
                                            // btnFuncEsc.
                                            if (this._frmMain.IsCustSend)
                                            {
                                                ShowMessage("外送回款时不允许取消！");
                                                break;
                                            }
                                            else
                                            {
                                                this.picPayNum_Click(this.btnFuncEsc, e);
                                            }
                                        }
                                        #endregion
                                        break;
                                    case "Tab":
                                        #region 弹出支付框
                                        // Tab only moves focus to the amount input.
                                        this.txtPayInput.Focus();
                                        #endregion
                                        break;
                                    // Both cases of U. In IsGZHK mode this repeats the Escape undo
                                    // logic exactly; otherwise DelPayDetail handles it.
                                    case "U":
                                    case "u":
                                        #region 撤销上一个支付明细并退款
                                        if (this._frmMain.IsGZHK)
                                        {
                                            if (this._frmMain._posState == PosOpState.PAY)
                                            {

                                                if (this._frmMain.bindingPayFlow.Count > 0)
                                                {

                                                    var paidAmt1 = this._frmMain.GetTotalPayedAmt();
                                                    var needAmt1 = this._frmMain.BalancePayAmt;
                                                    decimal rate = 1;
                                                    string payDesc = "";

                                                    t_rm_payflow cp = this._frmMain.bindingPayFlow.Current as t_rm_payflow;


                                                    RetailGlobal.Bll.GetPaymentInfo(cp.pay_way.ToUpper(), ref payDesc, ref rate);
                                                    if (cp.pay_way.ToUpper() == "SAV")
                                                    {
                                                        string[] carddata = cp.memo.Split('#');
                                                        int cardIndex = -1;
                                                        if (carddata.Length == 2)
                                                        {
                                                            int.TryParse(carddata[1], out cardIndex);
                                                        }
                                                        using (FrmPaySavCard frm = new FrmPaySavCard(SavPayState.PayCancel, cp.pay_amount,
                                                            cp.pay_card, cp, _frmMain._listSaleFlow, cp.pay_amount,
                                                            cardIndex, _frmMain, false))
                                                        {
                                                            _frmMain._needSpecial = false;
                                                            frm.ShowDialog();

                                                            if (frm.SavCardAmt == 0)
                                                            {
                                                                this.ShowMessage(string.Format(Language.GetString("0077"), payDesc));
                                                                return;
                                                            }
                                                        }
                                                    }
                                                    this._frmMain.bindingPayFlow.RemoveCurrent();
                                                    this.GvPayFlow.Refresh();
                                                    this._frmMain.SetTotalAmt();
                                                    this.ShowMessage(string.Format(Language.GetString("#0137"), (needAmt1 - paidAmt1 + cp.pay_amount).ToString(RetailGlobal.PosSaleAmtPoint)));
                                                    return;
                                                }
                                                else
                                                {
                                                    if (!this.isPayEnd) return;

                                                    RetailGlobal.Bll.DeleteTempData();
                                                    this._frmMain.ResetSaleState();
                                                    this.ShowMessage(Language.GetString("#0160"));
                                                }
                                            }
                                            this._frmMain.IsGZHK = false;
                                            this.ShowMessage(Language.GetString("#0193"));
                                        }
                                        else
                                        {
                                            this.DelPayDetail();
                                        }
                                        #endregion
                                        break;
                                    case "F1":
                                        #region 弹出帮助窗体
                                        // Shows the help form as a modal dialog and disposes it
                                        // when it closes.
                                        using (var frmHelp = new FrmHelpInfo())
                                        {
                                            this._frmMain._needSpecial = false;
                                            frmHelp.ShowDialog();
                                        }
                                        #endregion
                                        break;
                                    default:
                                        #region 快捷键支持
                                        if (string.IsNullOrEmpty(this._hostKey))
                                        {
                                            return;
                                        }
                                        // With Caps Lock on, the key name is upper-cased before
                                        // the FunKeys and FunKeysPay lookups below, so those
                                        // lookups use the upper-case form.
                                        if (System.Windows.Forms.Control.IsKeyLocked(Keys.CapsLock))
                                        {
                                            this._hostKey = this._hostKey.ToUpper();
                                        }

                                        // Only two FunKeys entries are acted on here: 结算 acts like
                                        // a btnFuncEsc click, and 更多支付 opens other pay ways, but
                                        // only in PAY state. Any other mapped key goes on to the
                                        // FunKeysPay checks.
                                        if (RetailGlobal.FunKeys.ContainsKey(this._hostKey))
                                        {
                                            if (RetailGlobal.FunKeys[this._hostKey].func_name.Trim() == "结算")
                                            {
                                                this.picPayNum_Click(this.btnFuncEsc, null);
                                                break;
                                            }
                                            if (RetailGlobal.FunKeys[this._hostKey].func_name.Trim() == "更多支付" && this._frmMain._posState == PosOpState.PAY)
                                            {
                                                this.PayWayForOther();
                                                break;
                                            }
                                        }
                                        //银行联名卡
                                        if (Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1" && RetailGlobal.Bll.GetSysParm("union_pay") == "1"
                                            && RetailGlobal.FunKeysPay.Keys.Contains(this._hostKey) && RetailGlobal.FunKeysPay[this._hostKey].func_id.ToUpper() == "CDT")
                                        {
                                            this.pic_cdt_Click(null, null);
                                            break;
                                        }

                                        // A mapped pay key first shows which key was pressed. "."
                                        // is refused with a message. Any other key with a non-null
                                        // entry calls CallKeyFunc with its func_id and func_name.
                                        if (RetailGlobal.FunKeysPay.ContainsKey(this._hostKey))
                                        {
                                            this.ShowMessage("按下了按键[" + this._hostKey + "]");
                                            if (this._hostKey.Equals("."))
                                            {
                                                this.ShowMessage("小数点\".\"不允许允当功能键，请更改收银功能键设置。");
                                            }
                                            if (this._hostKey.Equals("."))
                                            {
                                                this.ShowMessage("小数点\".\"不允许允当功能键，请更改收银功能键设置。");
                                                break;
                                            }
                                            if (RetailGlobal.FunKeysPay[this._hostKey] != null)
                                            {
                                                this.CallKeyFunc(RetailGlobal.FunKeysPay[this._hostKey].func_id, RetailGlobal.FunKeysPay[this._hostKey].func_name);
                                            }
                                            break;
                                        }
                                        else if ((string.IsNullOrEmpty(this._hostKey) == false)
                                            && (this._hostKey.Equals(".") == false

                                            && this._hostKey.Equals("0") == false && this._hostKey.Equals("1") == false
                                            && this._hostKey.Equals("2") == false && this._hostKey.Equals("3") == false
                                            && this._hostKey.Equals("4") == false && this._hostKey.Equals("5") == false
                                            && this._hostKey.Equals("6") == false && this._hostKey.Equals("7") == false
                                            && this._hostKey.Equals("8") == false && this._hostKey.Equals("9") == false
                                            && this._hostKey.Equals("00") == false))
                                        {
                                            ShowMessage(string.Format("功能键[{0}]未定义！", this._hostKey));
                                        }
                                        #endregion
                                        break;
                                }
                            }
                        }));
                    }
                }
                catch (Exception ex)
                {
                    // Logs only the message of exceptions from the wait or the Invoke, including
                    // those thrown in the UI handler, which Invoke raises again on this thread.
                    Gfunc.WriteErrorLog("执行延迟触发任务出错:" + ex.Message.ToString());
                }
                finally
                {
                    // Always resets the per-key state under delayLock: the counter, the task
                    // reference, the key, the buffer, and the flag asking for the next key time to
                    // be recorded. This also runs after early returns and logged errors. The empty
                    // catch keeps a failed reset from faulting the task.
                    try
                    {
                        lock (this.delayLock)
                        {
                            this._afterEnterNum = 0;
                            this._delayTask = null;
                            this._hostKey = "";
                            this._inputSB.Clear();
                            this._mustSet_KD_Time = true;
                        }
                    }
                    catch
                    {
                    }
                }
            });
        }
        #endregion
    }
}
