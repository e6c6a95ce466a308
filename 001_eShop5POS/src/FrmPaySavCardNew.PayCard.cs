/*
 * Carries out one stored-value card transaction from this form's inputs, in a mode chosen by
 * _savPayState: paying an amount, cancelling a payment, refunding to the card, or (Search) just
 * reloading the card. PayCard reads the amount, the card balance and the payable maximum from the
 * form. It runs the mode's checks against RetailGlobal settings and the main sale form's pay and
 * sale lines, then calls the server inside a FrmWaitingBox with a 600-second timeout. In the pay
 * and refund modes, a non-empty server message means failure unless CheckSavPay confirms the
 * payment for the current flow number. The same confirmation also rescues an exception. On success
 * the amounts are stored in the form's fields, _isStore is set and DialogResult becomes OK; a
 * completed payment also clears _payStatic so the form will not pay a second time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using EVMETOR.MODEL;
using EVMETOR.Common;
using MODEL=eShop5POS.MODEL;
using eShop5POS.UI;
using eShop5POS.Common;

namespace eShop5POS
{
    /// <summary>
    /// 储值卡付款
    /// </summary>
    public partial class FrmPaySavCardNew : FrmBase
    {
        #region 储值付款卡结算

        /// <summary>
        /// Runs the whole transaction for the current _savPayState. Most rejections show a message
        /// box and return without setting DialogResult, so the form stays open for the cashier to
        /// correct the input and try again; the insufficient-balance path with SavNoMonyDel is an
        /// exception and closes the form.
        /// </summary>
        private void PayCard()
        {
            // The lock only keeps other threads out while a transaction runs. Monitor locks are
            // reentrant, so the same UI thread is not blocked by it.
            lock (this)
            {
                // Filled only by GetDtTendVipInfo when _lstTendVipInfo has rows; otherwise it
                // stays 0. It is sent to the server as _svpMoney and is included in the final
                // _savCardAmt total.
                decimal terminalAmt = 0;
                // Parsed from _lbMaxAmt_val below; decimal.TryParse leaves 0 when the text is not
                // a number.
                decimal maxremain = 0;
                // Nothing is attempted while the server is unreachable, because every mode below
                // ends in a server call.
                if (!RetailGlobal.ServerBll.TestConnection())
                {
                    MessageBox.Show(Language.GetString("#0111"),RetailGlobal.AppTitle);
                    return;
                }
                // When the card has not been loaded yet, GetCardId is given one chance to load it.
                if (!isInit)
                {
                    GetCardId();
                }
                // Checked again after GetCardId; if isInit is still false the payment stops here.
                if (!isInit)
                {
                    return;
                }
                // The trimmed password goes to every server call below, and the password box is
                // cleared when the server reports a password-related error.
                string password = this.tbxPass.Text.Trim();

                // Declared outside the try block because the catch handler also reads amtActual
                // when it asks CheckSavPay whether the payment went through.
                decimal amtActual = 0; //为之后取消储值付款使用
                decimal remianActual = 0;
                // The balance is taken from the label text and becomes 0 if that text does not
                // parse. It is later reduced by SaveMinAmt to find the usable balance and is
                // passed by ref to the server calls.
                decimal.TryParse(this.lbRemain.Text.Trim(), out remianActual);  //获取卡余额 

                // The default sheet number is a new flow number; it is replaced below only for a
                // customer-sent order that carries its own flow number.
                string sheetno = Gfunc.GetFlowNo();
                //如果只有客户下单才将传入的流水号赋给细单
                if (_frmMain != null && _frmMain.CustSendFlowNo != "" && _frmMain.IsCustSend)
                {
                    // All three conditions must hold: the main form exists, CustSendFlowNo is
                    // non-empty, and IsCustSend is true.
                    sheetno = _frmMain.CustSendFlowNo;
                }

                // When the amount box shows the placeholder 默认付全款, the stored _tbxAmt_val is used
                // instead of the box text. Math.Round on a decimal rounds half to even, so 10.005
                // becomes 10.00 while 10.015 becomes 10.02.
                string strRealAmt = Math.Round(SIString.TryDec(this.tbxAmt.Text == "默认付全款" ? _tbxAmt_val : tbxAmt.Text), 2).ToString();
                decimal.TryParse(strRealAmt, out amtActual);
                // maxremain is the amount payable by card in this transaction, and it bounds every
                // amount check below.
                decimal.TryParse(this._lbMaxAmt_val, out maxremain);//获取卡最大支付余额
                //将传入的所赠所专储值设为0
                decimal specAmt = 0;
                decimal specAmtSend = 0;
                // Starts equal to maxremain and is used as the cap that trims an over-entered
                // amount.
                decimal lastShouldPay = maxremain;//应付金额
                //创建专项储值DataTable
                DataTable dtSpecSav = new DataTable();
                dtSpecSav.TableName = "t_rm_vip_specsav";
                dtSpecSav.Columns.Add("flow_id");
                dtSpecSav.Columns.Add("acc_num");
                dtSpecSav.Columns.Add("dec_num");
                dtSpecSav.Columns.Add("available_amt");

                #region 条件分叉
                // Any exception inside the switch, including one thrown by a server call, goes to
                // the catch handler at the end, which asks the server whether the payment was
                // recorded anyway.
                try
                {

                    string mess = "";
                    DataTable dtTendVipInfo = null;
                    // Search returns early. PayAmt, PayCancel and BackAmt each end with break, and
                    // then reach the shared success step after the switch.
                    switch (_savPayState)
                    {

                        case SavPayState.Search:
                            // Search mode only reloads the card and never reaches the success
                            // step.
                            GetCardId();
                            return;
                        case SavPayState.PayAmt:
                            // _payStatic is cleared after a successful payment, so a second press
                            // of pay on the same form does nothing.
                            if (!_payStatic) return;
                            //在付款前将专项储值和赠送储值清空，防止重复付款时重复计算
                            if (_lstSpecSav != null && _lstSpecSav.Count > 0) _lstSpecSav.Clear();
                            if (_lstSpecSavSend != null && _lstSpecSavSend.Count > 0) _lstSpecSavSend.Clear();

                            //重新计算专项储值和赠送储值
                            foreach (DataGridViewRow dgvRow in dgvSpecList.Rows)
                            {
                                // Each row of the special and gift stored-value grids is passed to
                                // getSpecSavFun.
                                getSpecSavFun(dgvRow);
                            }
                            foreach (DataGridViewRow dgvRow in dgvSpecListSend.Rows)
                            {
                                getSpecSavFun(dgvRow);
                            }

                            #region 判断输入的储值付款金额
                            //现付金额超过应付金额时按应付金额付款
                            if (amtActual > lastShouldPay)
                            {
                                // For example, with maxremain 100 and an entered 120, amtActual
                                // becomes 100 and the stored box value is reformatted with
                                // PosSaleAmtPoint.
                                amtActual = SIString.TryDec(lastShouldPay);
                                _tbxAmt_val = amtActual.ToString(RetailGlobal.PosSaleAmtPoint);//刷新文本框中的显示
                            }

                            //判断输入的储值付款金额
                            if (amtActual > maxremain)
                            {
                                StringBuilder str = new StringBuilder();
                                str.AppendLine("现付金额不能大于应付金额。");
                                MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                return;
                            }
                            // A total below the payable amount is allowed only after the cashier
                            // confirms with OK. Confirming writes the entered amount and card
                            // number to the error log and continues; Cancel stops here.
                            if (amtActual + specAmt + specAmtSend < maxremain)
                            {
                                if (DialogResult.OK == MessageBox.Show("当前储值卡所付金额小于应付金额,是否继续付款！", RetailGlobal.AppTitle,
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                                {
                                    Gfunc.WriteErrorLog("当前付款金额为:" + tbxAmt.Text + "会员ID为：" + tbxCardNo.Text);
                                }
                                else
                                {
                                    return;
                                }
                            }
                            // This check only applies when some special or gift stored value is
                            // selected; the combined total must not exceed maxremain.
                            if ((specAmt + specAmtSend > 0) && ((specAmt + specAmtSend + amtActual) > maxremain))
                            {
                                StringBuilder str = new StringBuilder();
                                str.AppendLine("当前合计付款金额不能大于应付金额，其中：");
                                str.AppendFormat("通用储值支付金额{0}", amtActual.ToString(RetailGlobal.PosSaleAmtPoint));
                                str.AppendLine();
                                str.AppendFormat("已选赠送储值合计支付金额{0}", specAmtSend.ToString(RetailGlobal.PosSaleAmtPoint));
                                str.AppendLine();
                                str.AppendFormat("已选专项储值合计支付金额{0}", specAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                                MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                return;
                            }
                            // With EnableSavFullMoney the card must cover the payable amount
                            // exactly. Otherwise the else branch applies the member lower-limit,
                            // ratio and deduction rules instead.
                            if (RetailGlobal.EnableSavFullMoney)
                            {
                                //如果现付金额不是全额支付
                                if (specAmt + specAmtSend > 0)
                                {
                                    // For example, maxremain 100 with 60 general and 30 special
                                    // gives 90, which is rejected because it is not equal to 100.
                                    if (amtActual + specAmt + specAmtSend != maxremain)
                                    {
                                        StringBuilder str = new StringBuilder();
                                        str.AppendLine("当前合计付款金额不等于应付金额，其中：");
                                        str.AppendFormat("通用储值支付金额{0}", amtActual.ToString(RetailGlobal.PosSaleAmtPoint));
                                        str.AppendLine();
                                        str.AppendFormat("已选赠送储值合计支付金额{0}", specAmtSend.ToString(RetailGlobal.PosSaleAmtPoint));
                                        str.AppendLine();
                                        str.AppendFormat("已选专项储值合计支付金额{0}", specAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                                        MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                        return;
                                    }
                                }
                                else if (amtActual != maxremain)
                                {
                                    string cashierNo = RetailGlobal.CashierNo;  //操作员号
                                    // The top-up prompt is offered only when SavecdPmpInsuffbal is
                                    // on and PosCheckGrant returns 1 for the CardAdd grant of the
                                    // current cashier.
                                    if (RetailGlobal.SavecdPmpInsuffbal &&
                                        Gfunc.PosCheckGrant(cashierNo, string.Empty, PosGrant.CardAdd, false) == 1L)//余额不足时是否跳转充值窗口
                                    {
                                        if (MessageBox.Show("余额不足，是否跳转储值卡充值？", RetailGlobal.AppTitle,
                                                MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1)
                                           == DialogResult.Yes)
                                        {
                                            // After the top-up form closes, the card number box is
                                            // refilled and the card reloaded. The method then
                                            // returns, so the cashier must start the payment again
                                            // against the new balance.
                                            FrmSavCardAdd frm = new FrmSavCardAdd(this.SavCardId);
                                            frm.ShowDialog();
                                            tbxCardNo.Text = this.SavCardId;
                                            GetCardId();
                                            return;
                                        }
                                        else
                                        {
                                            StringBuilder str = new StringBuilder();
                                            str.AppendLine("现付金额不等于应付金额。");
                                            MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                            return;
                                        }
                                    }
                                    // Reached when the top-up prompt is not offered; the amount
                                    // must equal the payable amount.
                                    StringBuilder st = new StringBuilder();
                                    st.AppendLine("现付金额不等于应付金额。");
                                    MessageBox.Show(st.ToString(), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            //会员储值卡别
                            else
                            {
                                #region 会员储值卡别
                                // The lower limit counts every stored-value payment on the sale,
                                // not just this one. Both this check and the ratio check are
                                // skipped when _frmMain is null.
                                if (RetailGlobal.VipLowerAmtLimit > 0 && _frmMain != null)
                                {
                                    decimal cad_set = RetailGlobal.VipLowerAmtLimit;
                                    decimal Sav_Amt = 0.00M;
                                    object obj = _frmMain.bindingPayFlow.DataSource;
                                    List<MODEL.t_rm_payflow> ListPayFlow = obj as List<MODEL.t_rm_payflow>;
                                    // Pay lines with pay_way "SAV" are the earlier stored-value
                                    // payments on this sale.
                                    List<MODEL.t_rm_payflow> SavPays = ListPayFlow.FindAll(p => p.pay_way == "SAV");
                                    if (SavPays != null && SavPays.Count > 0)
                                    {
                                        // Each earlier stored-value line contributes remainMoney
                                        // plus convert_amt.
                                        SavPays.ForEach(p => { Sav_Amt += p.remainMoney + p.convert_amt; });
                                    }

                                    Sav_Amt += amtActual + specAmt + specAmtSend;
                                    // For example, a limit of 50 with 20 already paid and 20 now
                                    // gives 40, which is rejected; adding 30 now instead gives 50,
                                    // which passes.
                                    if (cad_set > Sav_Amt)
                                    {
                                        StringBuilder str = new StringBuilder();
                                        str.AppendFormat("储值卡付款必须大于最低金额限制【{0}元】", cad_set);
                                        str.AppendLine();
                                        MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                        return;
                                    }

                                }
                                // Applies only when the ratio setting is between 1 and 100
                                // percent, and the ratio is measured against _realMoney.
                                if (RetailGlobal.VipRatioAmtTopLimit > 0 && RetailGlobal.VipRatioAmtTopLimit <= 100 && _frmMain != null)
                                {
                                    decimal cad_set = RetailGlobal.VipRatioAmtTopLimit; //最高金额占比限制
                                    decimal Sav_Amt = 0.00M;
                                    decimal _realSaleAmt = 0.00M;//本单实付金额
                                    object obj = _frmMain.bindingPayFlow.DataSource;
                                    List<MODEL.t_rm_payflow> ListPayFlow = obj as List<MODEL.t_rm_payflow>;
                                    List<MODEL.t_rm_payflow> SavPays = ListPayFlow.FindAll(p => p.pay_way == "SAV");
                                    if (SavPays != null && SavPays.Count > 0)
                                    {
                                        SavPays.ForEach(p => { Sav_Amt += p.remainMoney + p.convert_amt; });
                                    }
                                    Sav_Amt += amtActual + specAmt + specAmtSend;
                                    // The ratio is rounded to two places before it is scaled to
                                    // percent. For example, 30 of 90 gives 0.3333, which rounds to
                                    // 0.33 and becomes 33; with a limit of 30 that is rejected. A
                                    // zero _realMoney throws DivideByZeroException, which goes to
                                    // the outer catch.
                                    _realSaleAmt = Math.Round((Sav_Amt / _realMoney), 2) * 100;
                                    if (_realSaleAmt > cad_set)
                                    {
                                        StringBuilder str = new StringBuilder();
                                        str.AppendFormat("储值卡付款不能大于最高比例【{0}%】({1}/{2}={3}%)", cad_set, Sav_Amt, _realMoney, _realSaleAmt);
                                        str.AppendLine();
                                        MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                        return;
                                    }

                                }
                                #endregion
                                //判断是否使用储值扣减金额设置
                                if (RetailGlobal.VipEnableSavePay && amtActual > 0 && !"J".Equals(_specFlag) && _lstSaleFlow != null && _lstSaleFlow.Count > 0)
                                {
                                    // The deduction rules apply only to a positive amount, when
                                    // _specFlag is not "J" and the form has sale lines. The rules
                                    // are looked up by the card number that CommonMethod.GetCardNo
                                    // derives from the box text.
                                    string cardno = tbxCardNo.Text.Trim();
                                    cardno = Commen.CommonMethod.GetCardNo(cardno);
                                    // An empty or null rule table means no deduction limit, and
                                    // the payment continues.
                                    DataTable dtpay = RetailGlobal.Bll.GetSavePaySet(cardno); //获取储值付款规则
                                    #region 储值扣减金额设置
                                    //储值扣减金额设置
                                    if (dtpay != null && dtpay.Rows.Count > 0)
                                    {

                                        //加入判断当前所有已支付过的储值金额
                                        decimal saleAssAmt = amtActual;
                                        decimal saleAssPayAmt = 0;
                                        object pObj = null;
                                        if (_frmMain != null)
                                        {
                                            pObj = _frmMain.bindingPayFlow.DataSource;
                                        }
                                        List<MODEL.t_rm_payflow> ListNewPayFlow = pObj as List<MODEL.t_rm_payflow>;
                                        if (ListNewPayFlow != null)
                                        {
                                            // saleAssAmt begins as this payment and adds the
                                            // pay_amount of earlier stored-value lines whose
                                            // other1 is empty, so the limit covers the sale as a
                                            // whole.
                                            List<MODEL.t_rm_payflow> ListNewSavPayFlow = ListNewPayFlow.FindAll(p => p.pay_way == "SAV" && string.IsNullOrEmpty(p.other1));
                                            if (ListNewSavPayFlow != null && ListNewSavPayFlow.Count > 0)
                                            {
                                                saleAssAmt += ListNewSavPayFlow.Sum(x => x.pay_amount);
                                            }

                                        }

                                        decimal allowPayPerc = 0;
                                        decimal maxPayAmt = 0;
                                        // Only the first rule row's set_type decides whether the
                                        // remainder pass below runs.
                                        bool isItemCls = "C".Equals(dtpay.Rows[0]["set_type"]);//是否按货品大类
                                        //第一部分循环 如果有类别和货号设置则处理前两行，否则为第一行为储值卡级设置直接处理单张储值消费流水金额
                                        foreach (DataRow dr in dtpay.Rows)
                                        {
                                            IEnumerable<t_rm_saleflow> saleList = null;
                                            if (_frmMain != null && _frmMain._listSaleFlow != null)
                                            {
                                                // A sale line matches a rule row only when both the
                                                // class code and the item number equal the row's
                                                // cls_code and item_no.
                                                saleList = _frmMain._listSaleFlow.Where(x => x.com_clscode == dr["cls_code"].ToString() && x.item_code == dr["item_no"].ToString());
                                                saleAssPayAmt = saleList.Sum(x => x.sale_money);
                                                if (saleAssPayAmt != 0)
                                                {
                                                    allowPayPerc = SIString.TryDec(dr["pay_rate"]);
                                                    // For example, matching lines worth 200 under a
                                                    // pay_rate of 50 add 100 to maxPayAmt. Rows whose
                                                    // matched lines total 0 add nothing.
                                                    maxPayAmt += saleAssPayAmt * allowPayPerc / 100;
                                                }
                                            }
                                        }
                                        // In class mode, the sale lines not matched by any rule
                                        // row are also allowed, at the rate of the row whose
                                        // type_no is "ALL".
                                        if (isItemCls)
                                        {
                                            decimal saleAmt = 0;
                                            List<t_rm_saleflow> saleList = new List<t_rm_saleflow>();
                                            List<t_rm_saleflow> payItemList = new List<t_rm_saleflow>();
                                            //任意金额时排除专项和代收代缴，固定金额只排除专项
                                            decimal allowCRate = 0;
                                            foreach (DataRow dr in dtpay.Rows)
                                            {
                                                if (_frmMain != null && _frmMain._listSaleFlow != null)
                                                {
                                                    // This pass drops lines with item_attr "S" or "D",
                                                    // so such lines are neither collected here nor
                                                    // removed from the remainder list later.
                                                    saleList = _frmMain._listSaleFlow.FindAll(x => x.com_clscode == dr["cls_code"].ToString()
                                                                                                && x.item_code == dr["item_no"].ToString()
                                                                                                && !(x.item_attr == "S")
                                                                                                && !(x.item_attr == "D")
                                                                                                );
                                                    if (saleList != null && saleList.Count > 0)
                                                    {
                                                        payItemList.AddRange(saleList);
                                                    }
                                                    // If several rows are marked "ALL", the last one
                                                    // read sets the rate; with none, the rate stays 0
                                                    // and the remainder adds nothing.
                                                    if (dr["type_no"].ToString() == "ALL")
                                                    {
                                                        allowCRate = SIString.TryDec(dr["pay_rate"]);
                                                    }
                                                }
                                            }
                                            List<t_rm_saleflow> newsaleList = new List<t_rm_saleflow>();
                                            // newsaleList starts with every sale line, and the
                                            // matched lines are then removed from it by reference.
                                            _frmMain._listSaleFlow.ForEach(x => newsaleList.Add(x));
                                            if (payItemList != null && payItemList.Count > 0)
                                            {
                                                foreach (t_rm_saleflow _sale in payItemList)
                                                {
                                                    newsaleList.Remove(_sale);
                                                }
                                            }
                                            if (newsaleList != null && newsaleList.Count > 0)
                                            {
                                                // For example, 300 of remaining lines at an ALL rate
                                                // of 10 adds 30 to maxPayAmt.
                                                saleAmt = newsaleList.Sum(x => x.sale_money);
                                                maxPayAmt += saleAmt * allowCRate / 100;
                                            }

                                        }
                                        // maxPayAmt starts at 0, so when no rule row matches any
                                        // line and no remainder is allowed, any positive
                                        // stored-value total is rejected. The message includes the
                                        // card level text.
                                        if (saleAssAmt > maxPayAmt)
                                        {
                                            string strMess = string.Format("储值卡付款不能大于【{0}】本单最高付款金额【{1}】。", txtCardLevel.Text, maxPayAmt);
                                            MessageBox.Show(strMess, RetailGlobal.AppTitle);
                                            return;
                                        }

                                    }
                                    #endregion

                                }
                            }
                            // FirPayAll applies the same exact-amount rule as EnableSavFullMoney,
                            // and it runs after whichever branch above was taken.
                            if (FirPayAll)  //按账户全额付款
                            {
                                if (specAmt + specAmtSend > 0)
                                {
                                    if (amtActual + specAmt + specAmtSend != maxremain)
                                    {
                                        StringBuilder str = new StringBuilder();
                                        str.AppendLine("当前合计付款金额不等于应付金额，其中：");
                                        str.AppendFormat("通用储值支付金额{0}", amtActual.ToString(RetailGlobal.PosSaleAmtPoint));
                                        str.AppendLine();
                                        str.AppendFormat("已选赠送储值合计支付金额{0}", specAmtSend.ToString(RetailGlobal.PosSaleAmtPoint));
                                        str.AppendLine();
                                        str.AppendFormat("已选专项储值合计支付金额{0}", specAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                                        MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                        return;
                                    }
                                }
                                else if (amtActual != maxremain)
                                {
                                    string cashierNo = RetailGlobal.CashierNo;  //操作员号
                                    // Unlike the EnableSavFullMoney branch, a No to the top-up
                                    // prompt here does not return, so processing continues to the
                                    // checks below.
                                    if (RetailGlobal.SavecdPmpInsuffbal &&
                                        Gfunc.PosCheckGrant(cashierNo, string.Empty, PosGrant.CardAdd, false) == 1L)//余额不足时是否跳转充值窗口
                                    {
                                        if (MessageBox.Show("余额不足，是否跳转储值卡充值？", RetailGlobal.AppTitle,
                                                MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1)
                                           == DialogResult.Yes)
                                        {
                                            FrmSavCardAdd frm = new FrmSavCardAdd(this.SavCardId);
                                            frm.ShowDialog();
                                            tbxCardNo.Text = this.SavCardId;
                                            GetCardId();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the top-up prompt is not offered; the
                                        // amount must equal the payable amount.
                                        StringBuilder st = new StringBuilder();
                                        st.AppendLine("现付金额不等于应付金额。");
                                        MessageBox.Show(st.ToString(), RetailGlobal.AppTitle);
                                        return;
                                    }
                                }
                            }
                            if (specAmt + specAmtSend > 0)
                            {
                                // With special or gift stored value selected, a zero general
                                // amount is allowed but a negative one is not; without them, the
                                // general amount must be above zero.
                                if (amtActual < 0)
                                {
                                    StringBuilder str = new StringBuilder();
                                    str.AppendLine("现付金额不能是负数。");
                                    MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            else if (amtActual <= 0)
                            {
                                StringBuilder str = new StringBuilder();
                                str.AppendLine("现付金额需大于零。");
                                MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                return;
                            }
                            if (specAmt + specAmtSend > 0)
                            {
                                //判断专项储值与司促储值合计是否大于可付金额
                                decimal specMaxPayableAmt = GetSpecMaxPayableAmt(); //储值卡专项/赠送可支付金额
                                // GetSpecMaxPayableAmt gives the ceiling for special plus gift
                                // stored value together.
                                if ((specAmt + specAmtSend) > specMaxPayableAmt)
                                {
                                    StringBuilder str = new StringBuilder();
                                    str.Append("当前专项/赠送储值合计付款金额大于可支付金额，其中：");
                                    str.AppendLine();
                                    str.AppendFormat("已选赠送储值合计支付金额{0}", specAmtSend.ToString(RetailGlobal.PosSaleAmtPoint));
                                    str.AppendLine();
                                    str.AppendFormat("已选专项储值合计支付金额{0}", specAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                                    MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            #endregion

                            #region 判断支付方式余额不足时是否继续付款值
                            if (_lstTendVipInfo != null && _lstTendVipInfo.Count > 0)
                            {
                                // GetDtTendVipInfo builds the tender table and returns its amount
                                // through terminalAmt.
                                dtTendVipInfo = GetDtTendVipInfo(ref terminalAmt);  //获取支付方式 
                                // A tender amount equal to RealMoney is replaced by RealMoney2.
                                if (terminalAmt == RealMoney) terminalAmt = this.RealMoney2;
                            }
                            // The server may veto the amount for this card and branch; any
                            // non-empty text it returns is shown as the reason.
                            string sLimitErr = RetailGlobal.ServerBll.IsLimit(_savCardNo, RetailGlobal.BranchNo, amtActual);
                            if (!string.IsNullOrEmpty(sLimitErr))
                            {
                                MessageBox.Show(sLimitErr, RetailGlobal.AppTitle);
                                return;
                            }
                            // The server always receives a table named t_rm_vip_info, even an
                            // empty one.
                            if (dtTendVipInfo == null) dtTendVipInfo = new DataTable();
                            dtTendVipInfo.TableName = "t_rm_vip_info";

                            // The balance check below runs only while the tender amount is below
                            // RealMoney.
                            if (terminalAmt < RealMoney)//判断输入的储值付款金额
                            {
                                // The usable balance keeps SaveMinAmt on the card. For example, a
                                // balance of 100 with SaveMinAmt 10 leaves 90 usable.
                                decimal tmpRemainActual = remianActual - RetailGlobal.SaveMinAmt;
                                //有设置无余额消息
                                if (RetailGlobal.SavNoMonyDel)
                                {
                                    if (amtActual > tmpRemainActual)//储值卡余额不足
                                    {
                                        // With SavNoMonyDel on, an amount above the usable balance
                                        // cancels the transaction. When the box returns OK,
                                        // IsSavNoMony is set for the main form and this form
                                        // closes without DialogResult.OK.
                                        if (MessageBox.Show("余额不足，将取消该笔交易", RetailGlobal.AppTitle) == DialogResult.OK)
                                        {
                                            RetailGlobal.IsSavNoMony = true; //主界面取储值费用中的事项
                                            base.Close();
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    if (amtActual > tmpRemainActual)
                                    {
                                        // The cashier grant is checked first, and the prompt is
                                        // shown only when both the grant and SavecdPmpInsuffbal
                                        // allow a top-up.
                                        string cashierNo = RetailGlobal.CashierNo;  //操作员号9113添加储值充值
                                        if (Gfunc.PosCheckGrant(cashierNo, string.Empty, PosGrant.CardAdd, false) == 1L
                                            && RetailGlobal.SavecdPmpInsuffbal &&
                                            MessageBox.Show("余额不足，是否跳转储值卡充值？", RetailGlobal.AppTitle,
                                                MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1)
                                           == DialogResult.Yes)
                                        {
                                            FrmSavCardAdd frm = new FrmSavCardAdd(this.SavCardId);
                                            frm.ShowDialog();
                                            tbxCardNo.Text = this.SavCardId;
                                            GetCardId();
                                            return;
                                        }
                                        else
                                        {
                                            // With no tender amount and nothing usable on the
                                            // card, there is nothing to pay, so message "#01172"
                                            // is shown and the method returns.
                                            if (terminalAmt <= 0 && tmpRemainActual <= 0)//输入都是0时取消付款
                                            {
                                                MessageBox.Show(string.Format(Language.GetString("#01172"), lbRemain.Text, RetailGlobal.SaveMinAmt), RetailGlobal.AppTitle);
                                                return;
                                            }
                                            else
                                            {
                                                //满足全额付款时，提示
                                                if (IsPayAll)
                                                {
                                                    // A full payment cannot be trimmed to fit the
                                                    // balance, so it is refused with the same message.
                                                    MessageBox.Show(string.Format(Language.GetString("#01172"), lbRemain.Text, RetailGlobal.SaveMinAmt), RetailGlobal.AppTitle);
                                                    return;
                                                }
                                                //提示需要该笔交易才能进行储值付款
                                                string ifPay = string.Format(Language.GetString("#0117"), lbRemain.Text, RetailGlobal.SaveMinAmt);  //是否要进行储值付款金额
                                                // Yes accepts paying only what the card can spare;
                                                // No stops the payment.
                                                DialogResult dlg = MessageBox.Show(ifPay, RetailGlobal.AppTitle,
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                                if (dlg == DialogResult.Yes)
                                                {
                                                    // For example, an entered 120 against a usable 90
                                                    // becomes 90 and is displayed as "90.00"; a usable
                                                    // amount of 0 or less becomes 0.
                                                    if (tmpRemainActual <= 0)//储值卡余额小于0时
                                                    {
                                                        amtActual = 0;//归0处理
                                                    }
                                                    else
                                                    {
                                                        amtActual = tmpRemainActual;
                                                    }
                                                    _tbxAmt_val = amtActual.ToString("0.00");//刷新文本框中的显示
                                                }
                                                else
                                                {
                                                    return;
                                                }
                                            }

                                        }
                                    }
                                }
                            }

                            // The sign checks run again because the trim above may have turned
                            // amtActual into 0.
                            if (specAmt + specAmtSend > 0)
                            {
                                if (amtActual < 0)
                                {
                                    StringBuilder str = new StringBuilder();
                                    str.AppendLine("现付金额不能是负数。");
                                    MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            else if (amtActual <= 0)
                            {
                                StringBuilder str = new StringBuilder();
                                str.AppendLine("现付金额需大于零。");
                                MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                return;
                            }

                            // The special and gift ceiling is checked again before the amounts are
                            // committed to fields.
                            if (specAmt + specAmtSend > 0)
                            {
                                //判断专项储值与司促储值合计是否大于可付金额
                                decimal specMaxPayableAmt = GetSpecMaxPayableAmt(); //储值卡专项/赠送可支付金额
                                if ((specAmt + specAmtSend) > specMaxPayableAmt)
                                {
                                    StringBuilder str = new StringBuilder();
                                    str.Append("当前专项/赠送储值合计付款金额大于可支付金额，其中：");
                                    str.AppendLine();
                                    str.AppendFormat("已选赠送储值合计支付金额{0}", specAmtSend.ToString(RetailGlobal.PosSaleAmtPoint));
                                    str.AppendLine();
                                    str.AppendFormat("已选专项储值合计支付金额{0}", specAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                                    MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            #endregion

                            // These fields keep the split of this transaction for use after the
                            // form closes.
                            _svpMoney = terminalAmt;
                            _savMoney = amtActual;
                            _specMoney = specAmt;
                            _specMoneySend = specAmtSend;

                            // flowNo is used for the operation log, the early write-off data and
                            // CheckSavPay, while sheetno is what the server receives.
                            string flowNo = Gfunc.GetFlowNo(false);
                            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNo, operType = "SAV", money = amtActual, strMemo = "开始进行储值付款", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                            //外来储值卡付款判断
                            if (RetailGlobal.SavPayUseOtherCard)
                            {
                                // With outside cards allowed, CheckSavCardUse can still stop the
                                // payment.
                                if (!CheckSavCardUse()) return; //外来储值卡付款价值类型判断

                            }



                            //方法1: 提前核销
                            if (RetailGlobal.SavPayBefore && _frmMain != null)
                            {
                                // With SavPayBefore, a SAV pay line for this amount is written
                                // before the server call; PayCancel removes it again through
                                // DeleteCAVData on the same flow number.
                                MODEL.t_rm_payflow chk = new MODEL.t_rm_payflow();
                                chk.pay_way = "SAV";
                                chk.pay_name = "储值卡付款";
                                chk.coin_no = "RMB";
                                chk.coin_rate = 1;
                                chk.sale_amount = _frmMain.SaleTotalAmt;
                                chk.pay_amount = amtActual;
                                chk.card_no = SavCardNo;
                                chk.card_id = SavCardId;
                                chk.pay_card = this.SavCardId;
                                chk.convert_amt = amtActual;
                                chk.sell_way = Convert.ToChar(_frmMain.CurSaleWay);
                                chk.oper_id = RetailGlobal.CashierNo;
                                chk.oper_date = RetailGlobal.DefDateTime;
                                chk.voucher_no = "";
                                // The memo holds the amount with two decimals and PayCardNum,
                                // joined by "#".
                                chk.memo = string.Format("储值卡付款{0}#{1} ", amtActual.ToString("0.00"), RetailGlobal.PayCardNum.ToString() /*卡内流水号*/);
                                chk.vip_no = _frmMain.VipInfo.card_flowno;
                                chk.pay_card_name = "储值卡付款";
                                chk.remainMoney = 0;
                                chk.upcert_flag = "1";
                                List<MODEL.t_rm_payflow> cmd = null;
                                // The new line is added to the list returned by Gfunc.Clone for
                                // the main form's pay lines, and that list is saved with the sale
                                // lines under flowNo.
                                cmd = (List<MODEL.t_rm_payflow>)Gfunc.Clone(_frmMain.ListPayFlow);
                                cmd.Add(chk);
                                RetailGlobal.Bll.SaveCAVData(cmd, _frmMain.ListSaleFlow, flowNo);
                                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNo, operType = "SAV", money = amtActual, strMemo = "储值卡核销数据保存成功！", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                            }

                            // RealPayCard is set before the server call, so it already holds the
                            // card id if the payment then fails.
                            RealPayCard = this.SavCardId;

                            // The server call runs in the delegate while the waiting box is shown
                            // modally, and its reply is captured in mess. Special and gift amounts
                            // are sent negated, so a special amount of 5 goes to the server as -5.
                            using (FrmWaitingBox frmBox = new FrmWaitingBox(
                                delegate
                                {
                                    // The connection timeout is raised to 600 before every server
                                    // call in this method.
                                    RetailGlobal.ServerBll.SetCONNECTION_TIMEOUT(600);
                                    //储值卡付款
                                    mess = RetailGlobal.ServerBll.SavePayFun(CashierNo, OperCashId, sheetno,
                                        this.SavCardNo, password, amtActual, _svpMoney, -_specMoney, -_specMoneySend, ref remianActual,
                                        string.Empty, "", RetailGlobal.PayCardNum/*卡内流水号*/, null, dtTendVipInfo,dtSpecSav, 0);
                                }, "正在付款，请稍后..."))
                            {
                                frmBox.ShowDialog(this);
                            }

                            // An empty reply means success. A non-empty one is either a known card
                            // error or something that CheckSavPay must confirm.
                            if (!string.IsNullOrEmpty(mess))
                            {
                                // These substrings mark rejections where nothing was paid. The
                                // password box is cleared and focused so the cashier can retry.
                                if (mess.Contains("密码") || mess.Contains("储值卡不存在或者有效期不对") || mess.Contains("已达到限制的消费次数,不能再消费") || mess.Contains("储值卡余额不足"))
                                {
                                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNo, operType = "SAV", money = amtActual, strMemo = "储值付款出现异常，未付款成功", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                                    MessageBox.Show(mess, RetailGlobal.AppTitle);
                                    tbxPass.Text = "";
                                    tbxPass.Focus();
                                    return;
                                }
                                // For any other message, a true from CheckSavPay on the current
                                // flow number counts the payment as done and processing continues
                                // as a success.
                                bool rtnVal = RetailGlobal.ServerBll.CheckSavPay(Gfunc.GetFlowNo(false), amtActual);
                                if (!rtnVal)
                                {
                                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNo, operType = "SAV", money = amtActual, strMemo = "储值付款出现异常，未付款成功", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                                    MessageBox.Show(mess, RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            //加入返回本次使用的金额
                            _realMoney2 = amtActual;
                            // _realMoney2 has just been set to the amount actually charged, which
                            // may be less than the amount entered after the balance trim.
                            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNo, operType = "SAV", money = amtActual, strMemo = "储值付款成功", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                            // From here on, PayAmt returns at its first check for this form
                            // instance.
                            _payStatic = false;  //付款后不再进行储值付款
                            //20160711 添加客显提示操作
                            try
                            {

                                // The customer display is written only in PayAmt mode and only
                                // when a display device exists.
                                if (_savPayState == SavPayState.PayAmt && RetailGlobal.DevOSDWriter != null)
                                {
                                    RetailGlobal.DevOSDWriter.Send(string.Format("会员卡操作付款，金额：{0:F2}", amtActual));
                                }


                            }
                            catch (Exception)
                            {
                                // A display failure is logged and ignored, so it never undoes a
                                // payment that has already succeeded.
                                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNo, operType = "SAV", money = amtActual, strMemo = "储值付款过程中叠加器出现异常", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                                // 忽略
                            }
                            // Falls through to the shared success step after the switch.
                            break;
                        // Cancel runs none of the amount checks used by PayAmt; it sends the
                        // current amount and splits straight to SavPayBackFun4SC.
                        case SavPayState.PayCancel:

                            #region 判断支付方式余额不足时是否继续付款值
                            if (_lstTendVipInfo != null && _lstTendVipInfo.Count > 0)
                            {
                                // The tender table and amount are rebuilt exactly as in PayAmt.
                                dtTendVipInfo = GetDtTendVipInfo(ref terminalAmt);  //获取支付方式 
                                if (terminalAmt == RealMoney) terminalAmt = this.RealMoney2;
                            }
                            if (dtTendVipInfo == null) dtTendVipInfo = new DataTable();
                            dtTendVipInfo.TableName = "t_rm_vip_info";


                            //重新计算专项储值和赠送储值
                            foreach (DataGridViewRow dgvRow in dgvSpecList.Rows)
                            {
                                // The special and gift grid rows are read again before the amounts
                                // are sent.
                                getSpecSavFun(dgvRow);
                            }
                            foreach (DataGridViewRow dgvRow in dgvSpecListSend.Rows)
                            {
                                getSpecSavFun(dgvRow);
                            }
                            // The fields are set before the server call, so they hold these values
                            // even when the cancel fails.
                            _svpMoney = terminalAmt;
                            _savMoney = amtActual;
                            _specMoney = specAmt;
                            _specMoneySend = specAmtSend;

                            // Log entries for the cancel use a fresh GetFlowNo(false) value.
                            string flowNoBack = Gfunc.GetFlowNo(false);
                            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNoBack, operType = "SAV", money = amtActual, strMemo = "开始进行储值取消付款", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                            // The amounts are passed the same way as in PayAmt, with special and
                            // gift amounts negated.
                            using (FrmWaitingBox frmBox = new FrmWaitingBox(
                                           delegate
                                           {
                                               RetailGlobal.ServerBll.SetCONNECTION_TIMEOUT(600);

                                               //储值卡取消付款
                                               mess = RetailGlobal.ServerBll.SavPayBackFun4SC(CashierNo, OperCashId, sheetno,
                                                   this.SavCardNo, password, amtActual, _svpMoney, -_specMoney, -_specMoneySend, ref remianActual,
                                                   string.Empty, "", RetailGlobal.PayCardNum/*卡内流水号*/, null, dtTendVipInfo,dtSpecSav, 0);
                                           }, "正在付款，请稍后..."))
                            {
                                frmBox.ShowDialog(this);
                            }




                            // Here any non-empty reply is treated as a failed cancel, and the
                            // method returns.
                            if (!string.IsNullOrEmpty(mess))
                            {
                                if (mess.Contains("密码") || mess.Contains("储值卡不存在或者有效期不对") || mess.Contains("已达到限制的消费次数,不能再消费") || mess.Contains("储值卡余额不足"))
                                {
                                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = Gfunc.GetFlowNo(false), operType = "SAV", money = amtActual, strMemo = "储值付款出现异常，未付款成功", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                                    MessageBox.Show(mess, RetailGlobal.AppTitle);
                                    tbxPass.Text = "";
                                    tbxPass.Focus();
                                    return;
                                }
                                // The result of CheckSavPay is not used in this branch; the
                                // failure is logged and shown either way.
                                RetailGlobal.ServerBll.CheckSavPay(Gfunc.GetFlowNo(false), amtActual);
                                string err_flow = Gfunc.GetFlowNo(false);
                                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = err_flow, operType = "SAV", money = amtActual, strMemo = "储值取消付款失败", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                                MessageBox.Show(mess, RetailGlobal.AppTitle);
                                if (mess.Contains("密码"))
                                {
                                    tbxPass.Text = "";
                                    tbxPass.Focus();
                                }
                                return;
                            }


                            //方法1: 提前核销
                            if (RetailGlobal.SavPayBefore && _frmMain != null)
                            {
                                // After a successful cancel, the early write-off data saved under
                                // this flow number is deleted.
                                string f_no = Gfunc.GetFlowNo(false);
                                RetailGlobal.Bll.DeleteCAVData(f_no);
                                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = f_no, operType = "SAV", money = amtActual, strMemo = "储值取消付款后储值卡核销数据取消成功！", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                            }
                            // Reaching this point means the cancel succeeded, and the break leads
                            // to the shared success step.
                            string flowNoBack2 = Gfunc.GetFlowNo(false);
                            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNoBack2, operType = "SAV", money = amtActual, strMemo = "储值取消付款成功", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                            #endregion
                            break;
                        // Refund mode checks the amount against the payable maximum and the
                        // full-payment rule, then calls SavePayBackFun.
                        case SavPayState.BackAmt:

                            #region 判断支付方式余额不足时是否继续付款值
                            if (_lstTendVipInfo != null && _lstTendVipInfo.Count > 0)
                            {
                                dtTendVipInfo = GetDtTendVipInfo(ref terminalAmt);  //获取支付方式 
                                if (terminalAmt == RealMoney) terminalAmt = this.RealMoney2;
                            }
                            if (dtTendVipInfo == null) dtTendVipInfo = new DataTable();
                            dtTendVipInfo.TableName = "t_rm_vip_info";

                            //在付款前将专项储值和赠送储值清空，防止重复付款时重复计算
                            if (_lstSpecSav != null && _lstSpecSav.Count > 0) _lstSpecSav.Clear();
                            if (_lstSpecSavSend != null && _lstSpecSavSend.Count > 0) _lstSpecSavSend.Clear();

                            //重新计算专项储值和赠送储值
                            foreach (DataGridViewRow dgvRow in dgvSpecList.Rows)
                            {
                                // The rows are read with true as the extra argument, which neither
                                // PayAmt nor PayCancel passes.
                                getSpecSavFun(dgvRow, true);
                            }
                            foreach (DataGridViewRow dgvRow in dgvSpecListSend.Rows)
                            {
                                getSpecSavFun(dgvRow, true);
                            }

                            #region 判断输入的储值付款金额
                            //判断输入的储值付款金额
                            if (amtActual > maxremain)
                            {
                                StringBuilder str = new StringBuilder();
                                str.AppendLine("现付金额不能大于应付金额。");
                                MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                return;
                            }
                            // Only negative amounts are refused here, so a zero general refund
                            // passes.
                            if (amtActual < 0)//无-时
                            {
                                StringBuilder str = new StringBuilder();
                                str.AppendLine("现付金额需大于零。");
                                MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                return;
                            }
                            // This check applies only when special or gift stored value is
                            // selected; the combined total must not exceed maxremain.
                            if ((specAmt + specAmtSend > 0) && ((specAmt + specAmtSend + amtActual) > maxremain))
                            {
                                StringBuilder str = new StringBuilder();
                                str.AppendLine("当前合计付款金额不能大于应付金额，其中：");
                                str.AppendFormat("通用储值支付金额{0}", amtActual.ToString(RetailGlobal.PosSaleAmtPoint));
                                str.AppendLine();
                                str.AppendFormat("已选赠送储值合计支付金额{0}", specAmtSend.ToString(RetailGlobal.PosSaleAmtPoint));
                                str.AppendLine();
                                str.AppendFormat("已选专项储值合计支付金额{0}", specAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                                MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                return;
                            }
                            //满足全额付款时，提示
                            if (IsPayAll)
                            {
                                //如果现付金额不是全额支付
                                if (specAmt + specAmtSend > 0)
                                {
                                    // With IsPayAll, the refund must equal the payable amount
                                    // exactly, with or without special and gift parts.
                                    if (amtActual + specAmt + specAmtSend != maxremain)
                                    {
                                        StringBuilder str = new StringBuilder();
                                        str.AppendLine("当前合计付款金额不等于应付金额，其中：");
                                        str.AppendFormat("通用储值支付金额{0}", amtActual.ToString(RetailGlobal.PosSaleAmtPoint));
                                        str.AppendLine();
                                        str.AppendFormat("已选赠送储值合计支付金额{0}", specAmtSend.ToString(RetailGlobal.PosSaleAmtPoint));
                                        str.AppendLine();
                                        str.AppendFormat("已选专项储值合计支付金额{0}", specAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                                        MessageBox.Show(str.ToString(), RetailGlobal.AppTitle);
                                        return;
                                    }
                                }
                                else if (amtActual != maxremain)
                                {
                                    // Without special or gift stored value, the general amount
                                    // alone must equal the payable amount.
                                    MessageBox.Show("现付金额要跟应付金额一致", RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            #endregion
                            _svpMoney = terminalAmt;
                            _savMoney = amtActual;
                            // The special fields are stored negated here, and the call negates
                            // them again. A special amount of 5 therefore reaches SavePayBackFun
                            // as 5, while PayAmt would send -5.
                            _specMoney = -specAmt;
                            _specMoneySend = -specAmtSend;
                            // The same waiting-box pattern is used, with the refund reply captured
                            // in mess.
                            using (FrmWaitingBox frmBox = new FrmWaitingBox(
                                delegate
                                {
                                    RetailGlobal.ServerBll.SetCONNECTION_TIMEOUT(600);

                                    //退还储值卡
                                    mess = RetailGlobal.ServerBll.SavePayBackFun(CashierNo, OperCashId, sheetno,
                                        this.SavCardNo, password, amtActual, _svpMoney, -_specMoney, -_specMoneySend, ref remianActual,
                                        string.Empty, "", RetailGlobal.PayCardNum/*卡内流水号*/, null, dtTendVipInfo, dtSpecSav,0);
                                }, "正在付款，请稍后..."))
                            {
                                frmBox.ShowDialog(this);
                            }



                            // A refund failure is handled like a payment failure: known card
                            // errors return at once, and any other message must be confirmed by
                            // CheckSavPay.
                            if (!string.IsNullOrEmpty(mess))
                            {
                                if (mess.Contains("密码") || mess.Contains("储值卡不存在或者有效期不对") || mess.Contains("已达到限制的消费次数,不能再消费") || mess.Contains("储值卡余额不足"))
                                {
                                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = Gfunc.GetFlowNo(false), operType = "SAV", money = amtActual, strMemo = "储值付款出现异常，未付款成功", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                                    MessageBox.Show(mess, RetailGlobal.AppTitle);
                                    tbxPass.Text = "";
                                    tbxPass.Focus();
                                    return;
                                }
                                // A true from CheckSavPay counts the refund as done despite the
                                // message.
                                bool rtnVal = RetailGlobal.ServerBll.CheckSavPay(Gfunc.GetFlowNo(false), amtActual);
                                if (!rtnVal)
                                {
                                    string err = Gfunc.GetFlowNo(false);
                                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = err, operType = "SAV", money = amtActual, strMemo = "退还储值失败", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                                    MessageBox.Show(mess, RetailGlobal.AppTitle);
                                    if (mess.Contains("密码"))
                                    {
                                        tbxPass.Text = "";
                                        tbxPass.Focus();
                                    }
                                    return;
                                }
                            }
                            // Reaching this point means the refund succeeded, and the break leads
                            // to the shared success step.
                            string Flow = Gfunc.GetFlowNo(false);
                            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = Flow, operType = "SAV", money = amtActual, strMemo = "退还储值成功", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });

                            #endregion
                            break;

                    }
                    // The stored total adds all four parts. For example, 80 general, 10 tender, 5
                    // special and 0 gift gives 95. This step runs only when the switch ends with a
                    // break.
                    _savCardAmt =
                        SIString.TryDec(amtActual) + SIString.TryDec(terminalAmt) + SIString.TryDec(specAmt) + SIString.TryDec(specAmtSend);
                    // _isStore records that a stored-value transaction completed.
                    _isStore = true;
                    // Setting DialogResult to OK is how the caller learns of success.
                    this.DialogResult = DialogResult.OK;

                }
                catch (Exception ex)
                {
                    // An exception may come after the server already charged the card, so the
                    // outcome is settled by CheckSavPay rather than by the exception. On true, the
                    // same totals and result as a normal success are set.
                    bool rtnVal = RetailGlobal.ServerBll.CheckSavPay(Gfunc.GetFlowNo(false), amtActual);
                    if (rtnVal) //如果校验通过则说明储值付款成功
                    {
                        _savCardAmt = SIString.TryDec(amtActual) + SIString.TryDec(terminalAmt) + SIString.TryDec(specAmt) + SIString.TryDec(specAmtSend);
                        _isStore = true;
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // When the payment cannot be confirmed, the exception text is shown and
                        // logged with the current flow number.
                        MessageBox.Show(ex.Message.ToString(), RetailGlobal.AppTitle);
                        RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = Gfunc.GetFlowNo(false), operType = "SAV", money = amtActual, strMemo = "储值付款出现异常：" + ex.Message.ToString(), operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                    }
                    // Both branches return here, leaving the form open when the payment was not
                    // confirmed.
                    return;
                }
                #endregion
            }
        }
        #endregion
    }
}
