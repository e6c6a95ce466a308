/*
 * A modal WinForms dialog that takes one or more coupon numbers and an amount, then either claims
 * the coupons and creates a sales order on a remote member service (Sale), or creates a return
 * order there (Return). On Sale, confirming runs CheckControlCon, then GiftNoCheck, then
 * GARVEDEXBusiness twice: first the coupon claim, then the sales order. After that it writes an
 * operation log and sets DialogResult OK, so the caller can read ReturnId, ReturnMemo and
 * ReturnMoney. On Return, Load prefills and locks the fields from the original pay record, and
 * ReturnMoneyR sends a negated copy of the sale lines. Each request object is stamped in place
 * with a timestamp and a key derived from the configured secret, and _claimedCouponNo stops a
 * repeat claim when only the order step is retried.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Newtonsoft.Json;

using EVMETOR.MODEL;
using eShop5POS.Commen;


namespace eShop5POS
{
    /// <summary>
    /// 礼券付款流程
    /// </summary>
    public class FrmGARVEDEXGiftCertPay : FrmBase
    {
        #region 变量声明
        /// <summary>
        /// Gates the customer-display clear in Deactivate: set true on Activated, reset to false in
        /// FormClosing.
        /// </summary>
        private bool _needSpecial = false;

        // 返回金额
        decimal _returnMoney = 0;
        //付款金额
        decimal _needPay = 0;
        DateTime _dt = RetailGlobal.DefDateTime;
        /// <summary>
        /// Coupon text captured only after a successful confirmation; ReturnId hands it out through
        /// SIString.ToDBC.
        /// </summary>
        private string _returnText = "";
        private string _returnMemo = "";
        /// <summary>
        /// Never reassigned in this class, so UpCertFlag returns "1".
        /// </summary>
        private string _upCertFlag = "1";
        private bool _isCancel = true;
        /// <summary>
        /// Exact coupon text whose claim last succeeded, or null before any success. If order
        /// creation then fails and the cashier confirms again with the same text, the claim call is
        /// skipped and only the order is retried.
        /// </summary>
        private string _claimedCouponNo = null;

        public MODEL.WOrder.DVResult dvr = new MODEL.WOrder.DVResult();

        /// <summary>
        /// Chooses between the two paths in Load, btnOk_Click and KeyDown. On btnOk any value other
        /// than Sale takes the return path.
        /// </summary>
        PosSaleWay _posSaleWay = PosSaleWay.Sale;
        /// <summary>
        /// Flow number of the original sale, sent as new_mem_salesorder_id on the return order.
        /// </summary>
        private string _returnFlowNo = "";

        /// <summary>
        /// Sale lines for the current sheet. They are summed for order totals and mapped one detail
        /// per line, so both paths need this list to be non-null.
        /// </summary>
        private List<t_rm_saleflow> _listSaleFlow;
        /// <summary>
        /// Original coupon pay record, read only on the Return path in Load to prefill amount,
        /// coupon number and memo.
        /// </summary>
        private MODEL.t_rm_payflow _tempCertPay;
        /// <summary>
        /// Current sheet number, used as the order name, the claim's sales order name and the log
        /// sheet number.
        /// </summary>
        private string _tempCurFlowNo;
        /// <summary>
        /// Member record: Memo becomes the claim account id and mobile the order phone. It must be
        /// non-null whenever the remote calls run.
        /// </summary>
        private t_rm_vip_info _tempVipInfo;
        private decimal _totalAmt;
        public decimal fullTypeAmt;
        /// <summary>
        /// Closed in FormClosing when set.
        /// </summary>
        private FrmMask _frmMask;
        #endregion

        #region 属性
        public string ReturnId
        {
            // SIString.ToDBC is applied on every read, so the stored text stays as typed.
            get { return SIString.ToDBC(_returnText); }
        }

        public string ReturnMemo
        {
            get { return _returnMemo; }
        }

        public string UpCertFlag
        {
            get { return _upCertFlag; }
        }

        public decimal ReturnMoney
        {
            // Reset to 0 at the start of ReturnMoneyM, then set from tbxMoney by CheckControlCon
            // and the TryParse that follows.
            get { return _returnMoney; }
        }

        public bool IsCancel
        {
            get { return _isCancel; }
        }
        #endregion

        #region 函数声明
        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sheetAmt"></param>
        /// <param name="needPay"></param>
        /// <param name="listSaleFlow"></param>
        /// <param name="posSaleWay"></param>
        /// <param name="returnFlowNo"></param>
        /// <param name="tempCertPayflow"></param>
        /// <param name="curFlowNo"></param>
        /// <param name="VipInfo"></param>
        public FrmGARVEDEXGiftCertPay(decimal sheetAmt, decimal needPay, List<t_rm_saleflow> listSaleFlow, PosSaleWay posSaleWay,
            string returnFlowNo, MODEL.t_rm_payflow tempCertPayflow, string curFlowNo, t_rm_vip_info VipInfo)
        {
            InitializeComponent();
            // needPay is shown read-only as the amount due, and its text is parsed back later to
            // compute the claim and order amounts.
            _needPay = needPay;
            _listSaleFlow = listSaleFlow;
            _returnText = "";
            _totalAmt = sheetAmt;
            _posSaleWay = posSaleWay;
            _returnFlowNo = returnFlowNo;
            _tempCertPay = tempCertPayflow;
            _tempCurFlowNo = curFlowNo;
            _tempVipInfo = VipInfo;
        }
        #endregion

        #region 窗体的显示
        /// <summary>
        /// 窗口初始化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmGARVEDEXGiftCertPay_Load(object sender, EventArgs e)
        {
            // Every confirmation path calls the remote service, so connectivity is tested before
            // anything is filled in.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show("礼券有效性检测，断网时不能使用WMF礼券功能！", RetailGlobal.AppTitle);
                this.Close();
            }
            // On Return the original coupon amount, number and memo are shown locked, so the
            // return goes out with the values of the original payment.
            if (_posSaleWay == PosSaleWay.Return) //退货时不需要更改状态只需还原券编号
            {
                tbxMoney.Text = _tempCertPay.pay_amount.ToString(RetailGlobal.PosSaleAmtPoint);
                tbxMoney.Enabled = false;

                tbxInput.Text = _tempCertPay.pay_card.Trim();
                tbxMemo.Text = _tempCertPay.memo.Trim();
                tbxInput.Enabled = false;
            }
            else
            {
                tbxMoney.Enabled = true;//金额可编辑，可输入小于礼券面值的金额
            }
            // Formatted with PosSaleAmtPoint and later read back by Convert.ToDecimal in
            // ReturnMoneyM, so this text must stay parseable.
            tBxNeedPay.Text = _needPay.ToString(RetailGlobal.PosSaleAmtPoint);
            tBxNeedPay.Enabled = false;
            tbxInput.Focus();
            timer1.Enabled = true;
        }
        #endregion

        #region 窗体的定时显示
        /// <summary>
        /// 窗口定时事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
        }
        #endregion

        #region 窗口事件
        void FrmGARVEDEXGiftCertPay_Activated(object sender, EventArgs e)
        {
            // Switches the IME off on both entry boxes when they are in NoControl, so coupon
            // numbers and amounts are typed directly rather than through an input method editor.
            _needSpecial = true;
            if (tbxInput.ImeMode == ImeMode.NoControl)
            {
                tbxInput.ImeMode = ImeMode.Off;
                tbxMoney.ImeMode = ImeMode.Off;
            }
        }
        #endregion

        #region 按键事件
        private void btnOk_Click(object sender, EventArgs e)
        {
            // isInit is cleared on both paths so that ReturnMoneyM runs GiftNoCheck again for this
            // attempt.
            if (_posSaleWay == PosSaleWay.Sale)
            {
                isInit = false; //购物时需要查询返回面值
                ReturnMoneyM();
                return;
            }
            isInit = false;
            ReturnMoneyR();
            return;
        }

        //快捷键操作处理
        void FrmGARVEDEXGiftCertPay_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this sees keys before the focused control. isInit is cleared on
            // every key, so any edit after a check forces a new GiftNoCheck.
            isInit = false;
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves the cashier forward: in the coupon box it runs GiftNoCheck (which
                // focuses the memo), in the amount box it focuses the memo, and in the memo box it
                // confirms for the current path.
                if (tbxInput.Focused)
                {
                    ischeckCertNum = true;
                    GiftNoCheck();
                    return;
                }
                else if (tbxMoney.Focused)
                {
                    tbxMemo.Focus();
                    return;
                }
                else if (tbxMemo.Focused && _posSaleWay == PosSaleWay.Sale)
                {
                    ReturnMoneyM();
                    return;
                }
                else if (tbxMemo.Focused && _posSaleWay == PosSaleWay.Return)
                {
                    ReturnMoneyR();
                    return;
                }

            }
            else if (e.KeyCode == Keys.F3)
            {
                // Setting Checked on an already-checked radio raises no CheckedChanged, so the
                // input is cleared here directly rather than relying on AllRadio_CheckedChanged.
                tbxInput.Text = "";
                rbnGiftNo.Checked = true;
                return;
            }
            else if (e.KeyCode == Keys.F6)
            {
                tbxInput.Focus();
                return;
            }
            else if (e.KeyCode == Keys.F7)
            {
                tbxMoney.Focus();
                return;
            }
            else if (e.KeyCode == Keys.F8)
            {
                tbxMemo.Focus();
                return;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Esc goes through the same handler as the Cancel button, with null arguments.
                btnCancel_Click(null, null);
                return;
            }
        }
        private void ReturnMoneyM()
        {
            // Cleared before validation; CheckControlCon and the TryParse below assign it again.
            _returnMoney = 0;
            if (!CheckControlCon())
                return;
            // Both callers clear isInit, so GiftNoCheck runs here and sets it true before the
            // amount is parsed.
            if (!isInit)
            {
                ischeckCertNum = false;
                GiftNoCheck();
            }
            if (!isInit)
            {
                return;
            }
            if (isInit)
            {
                // Non-numeric or zero amounts send focus back to the amount box without a new
                // message, because CheckControlCon has already reported those cases.
                if (!decimal.TryParse(tbxMoney.Text.Trim(), out _returnMoney))
                {
                    tbxMoney.SelectAll();
                    tbxMoney.Focus();
                    return;
                }
                if (_returnMoney == 0)
                {
                    tbxMoney.SelectAll();
                    tbxMoney.Focus();
                    return;
                }
                //返回数字字符串
                string curFlowNo = Gfunc.GetFlowNo();
                // Removes the entered text from the shared GiftTempStr list, trying it with a
                // trailing comma first. For example, with "c1,c2" and input "c1", "c1," is removed
                // leaving "c2"; with input "c2" there is no "c2," so the bare "c2" is removed,
                // leaving "c1,". Contains is a substring test.
                if (RetailGlobal.GiftTempStr.Contains(tbxInput.Text.Trim()))
                {
                    if (RetailGlobal.GiftTempStr.Contains(tbxInput.Text.Trim() + ","))
                    {
                        RetailGlobal.GiftTempStr = RetailGlobal.GiftTempStr.Replace(tbxInput.Text.Trim() + ",", "");
                    }
                    else
                    {
                        RetailGlobal.GiftTempStr = RetailGlobal.GiftTempStr.Replace(tbxInput.Text.Trim(), "");
                    }
                }

                //交易核销线上优惠券
                if (RetailGlobal.IsStudyFlag == false)
                {
                    //获取多个优惠券券号
                    List<string> lstCon = new List<string>();
                    string strcouponNo = tbxInput.Text.Trim();
                    // Splits on both the ASCII comma and the full-width comma, so "x1，x2" gives
                    // ["x1","x2"]. Split returns at least one element, and empty entries (as in
                    // "a,,b") are kept and sent.
                    string[] voucherArray = strcouponNo.Split(new char[] { ',', '，' });
                    if (voucherArray.Length > 0)
                    {
                        foreach (string coupon in voucherArray)
                        {
                            lstCon.Add(coupon);
                        }
                    }

                    //礼券核销
                    CouponCliam couponClaim = new CouponCliam();
                    // new_odermoney is the amount due, new_coupongenmoney is the entered coupon
                    // amount, and new_money is their difference. For example, due 139 and coupon
                    // 50 gives new_money 89.
                    couponClaim.new_account_id = _tempVipInfo.Memo.Trim();
                    couponClaim.new_salesordername = _tempCurFlowNo;
                    couponClaim.new_storecode = RetailGlobal.StoreNo;
                    couponClaim.new_odermoney = Convert.ToDecimal(tBxNeedPay.Text.Trim());
                    couponClaim.new_money = Convert.ToDecimal(tBxNeedPay.Text.Trim()) - Convert.ToDecimal(tbxMoney.Text.Trim());
                    couponClaim.new_coupongenlinecode = lstCon.ToArray();
                    couponClaim.new_coupongenmoney = Convert.ToDecimal(tbxMoney.Text.Trim());

                    // Stamps couponClaim in place and returns the same object. GARVEDEXBusiness
                    // calls the builder again before sending, overwriting the timestamp and key.
                    var couponClaimRequest = GetCouponCliamRequest(couponClaim);
                    string messageError = "";

                    // Short-circuits when this exact text was already claimed in this dialog, so a
                    // retry after a failed order creation does not claim the same coupons twice.
                    bool isSuccess = _claimedCouponNo == strcouponNo || GARVEDEXBusiness(GARVEDEXOperType.CouponCliam, couponClaimRequest, null, null, ref messageError);
                    if (!isSuccess)
                    {
                        MessageBox.Show(string.Format("礼券核销失败！{0},请重试!", messageError), RetailGlobal.AppTitle);
                        Gfunc.WriteErrorLog("【WMF会员】礼券核销失败！请重试!" + messageError);
                        return;
                    }
                    else
                    {
                        // Recorded before order creation, so a failure in the next step keeps the
                        // claim marked as done.
                        _claimedCouponNo = strcouponNo;
                        //封装wmf会员系统数据
                        SalesOrderData salesOrderData = new SalesOrderData();
                        // new_amountsum uses the same due-minus-coupon value as the claim's
                        // new_money, and new_qtys is the sum of sale_qnty over all lines.
                        salesOrderData.new_name = _tempCurFlowNo;
                        salesOrderData.new_state = 1;
                        salesOrderData.new_salestype = 1; //正品种类
                        salesOrderData.new_memberphone = _tempVipInfo.mobile.Trim();
                        salesOrderData.new_code = RetailGlobal.StoreNo;
                        salesOrderData.new_store_id = RetailGlobal.BranchName;
                        salesOrderData.new_qtys = _listSaleFlow.Sum(t => t.sale_qnty);
                        salesOrderData.new_amountsum =  Convert.ToDecimal(tBxNeedPay.Text.Trim()) - Convert.ToDecimal(tbxMoney.Text.Trim());

                        List<SalesOrderDetail> lstDetail = new List<SalesOrderDetail>();
                        SalesOrderDetail saleOrderDetail = new SalesOrderDetail();
                        // One detail per sale line. detailList points at the same list on every
                        // pass, and it is never assigned when _listSaleFlow is empty.
                        foreach (var saleflow in _listSaleFlow)
                        {
                            saleOrderDetail = new SalesOrderDetail();
                            saleOrderDetail.new_product_id = saleflow.item_name.Trim();
                            saleOrderDetail.new_productcode = saleflow.item_no.Trim();
                            saleOrderDetail.new_unit = saleflow.unit_no;
                            saleOrderDetail.new_qty = saleflow.sale_qnty;
                            saleOrderDetail.new_price = saleflow.sale_price;
                            saleOrderDetail.new_amount = saleflow.sale_money;

                            lstDetail.Add(saleOrderDetail);
                            salesOrderData.detailList = lstDetail;
                        }

                        var saleOrderDataRequest = GetSalesOrderData(salesOrderData);

                        // On failure the dialog stays open with _claimedCouponNo kept, so the next
                        // confirmation only retries this call.
                        isSuccess = GARVEDEXBusiness(GARVEDEXOperType.SalesOrderData, null, saleOrderDataRequest, null, ref messageError);
                        if (!isSuccess)
                        {
                            MessageBox.Show(string.Format("创建订单失败！{0}请重试!", messageError), RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(string.Format("【WMF会员】创建订单【{0}】失败！请重试!" + messageError,_tempCurFlowNo));
                            return;
                        }
                        else
                        {
                            Gfunc.WriteErrorLog(string.Format("【WMF会员】创建订单[{0}]成功!",_tempCurFlowNo));
                        }
                    }
                }


                // Logged with the coupon amount negated, for example -50 for a 50 coupon, and
                // written whether or not the remote calls ran.
                RetailGlobal.OperLogger.WriteLog(new eShop5POS.Common.LoggerModel
                {
                    sheetNo = _tempCurFlowNo,
                    operType = "GARVEDEX",
                    money = 0 - Convert.ToDecimal(tbxMoney.Text.Trim()),
                    strMemo = "",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });
            }//验证成功
            // Captured only after every step has passed; setting DialogResult on the modal form
            // ends ShowDialog with OK.
            _returnText = tbxInput.Text.Trim();
            _returnMemo = tbxMemo.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Return path: validates the prefilled fields with CheckControlCon, then sends a return
        /// order built from the sale lines rather than from the coupon amount. For example, lines
        /// of money 30 and 20 with quantities 1 and 2 give new_amountsum -50 and new_qtys -3. No
        /// coupon call is made here.
        /// </summary>
        private void ReturnMoneyR()
        {
            if (!CheckControlCon())
                return;

            //封装wmf退单系统数据
            ReturnOrderData returnOrderData = new ReturnOrderData();
            returnOrderData.new_name = _tempCurFlowNo;
            returnOrderData.new_mem_salesorder_id = _returnFlowNo;
            returnOrderData.new_memberphone = _tempVipInfo.mobile.Trim();
            returnOrderData.new_amountsum = -_listSaleFlow.Sum(t => t.sale_money);
            returnOrderData.new_qtys = -_listSaleFlow.Sum(t => t.sale_qnty);
            List<ReturnOrderDetailModel> lstDetail = new List<ReturnOrderDetailModel>();
            ReturnOrderDetailModel returnOrderDetails = new ReturnOrderDetailModel();
            foreach (var saleflow in _listSaleFlow)
            {
                returnOrderDetails = new ReturnOrderDetailModel();
                returnOrderDetails.new_product_id = saleflow.item_name.Trim();
                returnOrderDetails.new_productcode = saleflow.item_no.Trim();
                returnOrderDetails.new_qty = -saleflow.sale_qnty;
                returnOrderDetails.new_price = saleflow.sale_price;
                returnOrderDetails.new_oldcode = saleflow.item_no.Trim();
                // Each detail carries the line's money and quantity negated, and new_oldcode
                // repeats item_no.
                returnOrderDetails.new_amount = -saleflow.sale_money;
                returnOrderDetails.new_desc = "退单";
                lstDetail.Add(returnOrderDetails);
            }
            returnOrderData.detaillist = lstDetail;

            string messageError = "";

            // Only the ReturnOrderData argument is read for this operation type, so the other two
            // are passed as null.
            bool isSuccess = GARVEDEXBusiness(GARVEDEXOperType.ReturnOrderData, null, null, returnOrderData, ref messageError);
            if (!isSuccess)
            {
                MessageBox.Show(string.Format("退订单失败！{0}请重试!", messageError), RetailGlobal.AppTitle);
                Gfunc.WriteErrorLog(string.Format("【WMF会员】退订单【{0}】失败！请重试!" + messageError,_tempCurFlowNo));
                return;
            }
            else
            {
                Gfunc.WriteErrorLog(string.Format("【WMF会员】退订单[{0}]成功!",_tempCurFlowNo));
            }
            // Reached only when the return order was accepted; the dialog then closes with OK.
            _returnText = tbxInput.Text.Trim();
            _returnMemo = tbxMemo.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void tbxInput_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void tbxInput_keyUp(object sender, KeyEventArgs e)
        {

        }

        private void FrmGARVEDEXGiftCertPay_Deactivate(object sender, EventArgs e)
        {
            // Clears the customer display's pay state when focus leaves the form after it has been
            // activated.
            if (this._needSpecial)
            {
                RetailGlobal.PosDisplay.SendClearCmd(PosOpState.PAY);
            }
        }

        private void FrmGARVEDEXGiftCertPay_FormClosing(object sender, FormClosingEventArgs e)
        {
            _needSpecial = false;
            if (!(_frmMask == null))
            {
                _frmMask.Close();
            }
        }
        #endregion

        private void keyBoard1_Click(object sender, EventArgs e)
        {
            tbxInput.Focus();
        }

        private void FrmGARVEDEXGiftCertPay_Shown(object sender, EventArgs e)
        {
            // On the Return path Load has already filled the coupon box, so a synthetic Enter with
            // that box focused runs GiftNoCheck and moves the cashier to the memo.
            if (this.tbxInput.Text.Trim() != "")
            {
                this.tbxInput.Focus();
                FrmGARVEDEXGiftCertPay_KeyDown(null, new KeyEventArgs(Keys.Return));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton and carries DialogResult Cancel at design
            // time.
            Close();
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 单选框点击状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AllRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Only rbnGiftNo is wired to this handler. The event from the button being unchecked
            // is ignored, and selecting it clears the coupon box.
            RadioButton rdoButton = (RadioButton)sender;

            if (!rdoButton.Checked) return;

            tbxInput.Focus();

            string curControlName = string.Empty;

            switch (rdoButton.Name)
            {
                case "rbnGiftNo":
                    this.tbxInput.Text = string.Empty;
                    break;

                default:
                    break;
            }
        }

        #region 数据处理
        private bool CheckControlCon()
        {
            // Checks run in a fixed order and the first failure returns false. A side effect is
            // that _returnMoney is set once the text passes CommonMethod.IsDigit, even if a later
            // check fails.
            if (this.tbxInput.Text.Trim().Length == 0)
            {
                MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                return false;
            }

            //检验金额不能为空
            if (this.tbxMoney.Text.Trim().Length == 0)
            {
                MessageBox.Show("金额不能为空！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return false;
            }
            if (!CommonMethod.IsDigit(this.tbxMoney.Text.Trim()))
            {
                MessageBox.Show("金额不是有效的数值！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return false;
            }
            _returnMoney = Convert.ToDecimal(this.tbxMoney.Text.Trim());

            if (_returnMoney == 0)
            {
                MessageBox.Show("金额不能为0！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return false;
            }
            // Amounts above 999999 are rejected. Amounts from 500 up to 999999 need the cashier to
            // answer Yes. For example, 600 asks for confirmation, while 1000000 is refused
            // outright.
            if (_returnMoney > 999999)
            {
                MessageBox.Show("金额数值过大，不允许超过999999！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return false;
            }
            if (_returnMoney >= 500)
            {
                if (MessageBox.Show("输入金额已超过 500 ,是否继续操作？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 礼券核销逻辑
        /// </summary>
        /// <returns></returns>
        public bool SetGiftCertPay(string couponNo)
        {
            // Builds the JSON body by concatenation from couponNo and the trimmed BranchNo, and
            // posts it to useCouponApp.do under GalteVoGiftCertHelper.baseUrl. It returns true
            // only when success is set and data is non-null; every other outcome, including
            // exceptions, shows a message and returns false. The log lines quote tbxInput rather
            // than couponNo.
            try
            {
                string newstoreid = RetailGlobal.BranchNo.Trim();
                string parm = "{\"couponNo\":\"" + couponNo + "\",\"shopCode\":\"" + newstoreid + "\"}";
                string Url = GalteVoGiftCertHelper.baseUrl + "/storeAdmin/useCouponApp.do";
                string RetStr = GalteVoGiftCertHelper.QueryApiByParmas(parm, Url);

                var obj = Newtonsoft.Json.JsonConvert.DeserializeObject<GiftCertDetailResponseDTO>(RetStr);
                if (obj.success)//完成支付
                {
                    if (obj != null && obj.data != null)
                    {
                        return true;
                    }
                    else
                    {
                        MessageBox.Show(obj.message, RetailGlobal.AppTitle);
                        Gfunc.WriteErrorLog("星河券核销非正常！输入查询条件礼券编号:" + tbxInput.Text + ",返回信息:" + obj.message);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("核销券失败！", RetailGlobal.AppTitle);
                    Gfunc.WriteErrorLog("星河券核销失败！输入查询条件礼券编号:" + tbxInput.Text + ",返回信息:" + obj.message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("核销券出现异常！" + ex.Message, RetailGlobal.AppTitle);
                Gfunc.WriteErrorLog("星河券核销出现异常！输入查询条件礼券编号:" + tbxInput.Text + ",异常信息:" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 券撤销核销逻辑
        /// </summary>
        /// <returns></returns>
        public GiftCertDetailResponseDTO RetGiftCertPay(string couponNo)
        {
            // Same request shape as SetGiftCertPay, sent to offCoupon.do. It returns the parsed
            // response when success is set and data is present, and null in every other case.
            try
            {
                string parm = "{\"couponNo\":\"" + couponNo + "\"}";
                string Url = GalteVoGiftCertHelper.baseUrl + "/storeAdmin/offCoupon.do";
                string RetStr = GalteVoGiftCertHelper.QueryApiByParmas(parm, Url);

                var obj = Newtonsoft.Json.JsonConvert.DeserializeObject<GiftCertDetailResponseDTO>(RetStr);
                if (obj.success)//完成支付
                {
                    if (obj != null && obj.data != null)
                    {
                        return obj;
                    }
                    else
                    {
                        MessageBox.Show(obj.message, RetailGlobal.AppTitle);
                        Gfunc.WriteErrorLog("星河券撤销核销非正常！输入查询条件礼券编号:" + tbxInput.Text + ",返回信息:" + obj.message);
                        return null;
                    }
                }
                else
                {
                    MessageBox.Show("券撤销核销失败！" + obj.message, RetailGlobal.AppTitle);
                    Gfunc.WriteErrorLog("星河券撤销核销失败！输入查询条件礼券编号:" + tbxInput.Text + ",返回信息:" + obj.message);
                    return null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("券撤销核销出现异常！" + ex.Message, RetailGlobal.AppTitle);
                Gfunc.WriteErrorLog("星河券撤销核销出现异常！输入查询条件礼券编号:" + tbxInput.Text + ",异常信息:" + ex.Message);
                return null;
            }
        }
        #endregion

        private bool isShpPayInput
        {
            get;
            set;
        }
        /// <summary>
        /// Set by GiftNoCheck and cleared by every key press and OK click. ReturnMoneyM only
        /// proceeds to the amount checks once it is true.
        /// </summary>
        bool isInit = false;

        bool ischeckCertNum = false;
        /// <summary>
        /// 数据检查
        /// </summary>
        private void GiftNoCheck()
        {
            // No coupon lookup happens here; the coupon is actually checked by the remote claim in
            // ReturnMoneyM.
            tbxMemo.Focus();
            isInit = true;
        }

        /// <summary>
        /// Only the argument that matches type is read, so the others may be null. The payload is
        /// stamped, serialized as indented JSON and posted to baseUrl plus the endpoint. An empty
        /// reply shows a message and returns false. The call succeeds only when result.Data starts
        /// with "T"; any other first character copies Data into msg. Exceptions, including an empty
        /// or null Data, are logged and return false without a message box, leaving msg unchanged.
        /// </summary>
        public bool GARVEDEXBusiness(GARVEDEXOperType type, CouponCliam coupon, SalesOrderData saleOrder, ReturnOrderData ret, ref string msg)
        {
            try
            {
                string baseUrl = RetailGlobal.GARVEDEXVipBaseUrl.Trim();
                string url = "";
                responseDTOForGARVEDEX result = new responseDTOForGARVEDEX();
                string retStr = "";
                string data = "";
                switch (type)
                {
                    case GARVEDEXOperType.CouponCliam:
                        url = baseUrl + "/CouponCliam";
                        var couponClaimRequest = GetCouponCliamRequest(coupon);
                        data = Newtonsoft.Json.JsonConvert.SerializeObject(couponClaimRequest, Newtonsoft.Json.Formatting.Indented);
                        break;
                    case GARVEDEXOperType.SalesOrderData:
                        url = baseUrl + "/CreateSalesOrderData";
                        var saleOrderDataRequest = GetSalesOrderData(saleOrder);
                        data = Newtonsoft.Json.JsonConvert.SerializeObject(saleOrderDataRequest, Newtonsoft.Json.Formatting.Indented);
                        break;
                    case GARVEDEXOperType.ReturnOrderData:
                        url = baseUrl + "/CreateReturnOrderData";
                        var returnOrderRequest = GetReturnOrderData(ret);
                        data = Newtonsoft.Json.JsonConvert.SerializeObject(returnOrderRequest, Newtonsoft.Json.Formatting.Indented);
                        break;
                }
                Gfunc.WriteErrorLog(string.Format("【WMF会员】操作类型:{0},地址:{1},请求参数:{2}", type, url, data));
                retStr = GARVEDEXHelper.HttpPost(url, data);

                if (String.IsNullOrEmpty(retStr))
                {
                    MessageBox.Show("WMF接口服务器异常，请重试！", RetailGlobal.AppTitle);
                    Gfunc.WriteErrorLog("【WMF会员】WMF接口服务器异常，请重试！");
                    return false;
                }
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<responseDTOForGARVEDEX>(retStr);
                Gfunc.WriteErrorLog(string.Format("【WMF会员】返回参数:{0}", retStr));

                bool IsSuccess;
                // Substring(0, 1) throws on an empty Data, which lands in the catch below and
                // returns false.
                IsSuccess = result.Data.Substring(0, 1) == "T";
                if (!IsSuccess)
                {
                    Gfunc.WriteErrorLog("【WMF会员】WMF接口请求返回消息状态异常，请重试！");
                    msg = result.Data.ToString().Trim();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("【WMF会员】操作类型:{0},访问接口出现异常，{1}", type, ex.Message));
                return false;
            }
        }

        public ReturnOrderData GetReturnOrderData(ReturnOrderData ret)
        {
            // The secret key is computed by GARVEDEXHelper.DigestUtilsMd5Hex from the trimmed
            // secret followed by the timestamp. The incoming object itself is stamped with the
            // key, the local return time and the timestamp, then returned.
            string timestamp = GARVEDEXHelper.GetTimeStamp();
            string pwd = RetailGlobal.GARVEDEXVipSecret.Trim();
            string strSource = pwd + timestamp;
            string secretkey = GARVEDEXHelper.DigestUtilsMd5Hex(strSource);
            ReturnOrderData retdata = new ReturnOrderData();
            retdata = ret;
            retdata.new_returndate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            retdata.secretkey = secretkey;
            retdata.timestamp = timestamp;
            return retdata;
        }

        public SalesOrderData GetSalesOrderData(SalesOrderData order)
        {
            // Same stamping as GetReturnOrderData, setting new_consumptiondate on the caller's
            // object and returning it.
            string timestamp = GARVEDEXHelper.GetTimeStamp();
            string pwd = RetailGlobal.GARVEDEXVipSecret.Trim();
            string strSource = pwd + timestamp;
            string secretkey = GARVEDEXHelper.DigestUtilsMd5Hex(strSource);
            SalesOrderData ord = new SalesOrderData();
            ord = order;
            ord.new_consumptiondate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ord.secretkey = secretkey;
            ord.timestamp = timestamp;
            return ord;
        }

        public CouponCliam GetCouponCliamRequest(CouponCliam cou)
        {
            // Same stamping, setting new_datetime on the caller's object. Calling it twice simply
            // overwrites the timestamp and key.
            string timestamp = GARVEDEXHelper.GetTimeStamp();
            string pwd = RetailGlobal.GARVEDEXVipSecret.Trim();
            string strSource = pwd + timestamp;
            string secretkey = GARVEDEXHelper.DigestUtilsMd5Hex(strSource);
            CouponCliam couponcla = new CouponCliam();
            couponcla = cou;
            couponcla.new_datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            couponcla.secretkey = secretkey;
            couponcla.timestamp = timestamp;
            return couponcla;
        }

        #endregion

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private TextBox tbxInput;
        private Label lbInput;
        private Label lbMoney;
        private TextBoxEx tbxMoney;
        private TextBoxEx tBxNeedPay;
        private Label label2;
        private TextBox tbxMemo;
        private Label label1;
        private System.Windows.Forms.Timer timer1;
        private Label label3;
        private Panel panel1;
        private LabelTitle labelTitle1;
        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnOk;
        private Panel panel2;
        private SmartNumKeyBoard_64x64 smartNumKeyBoard_64x641;
        private Button btnHidOK;
        private Button btnHidCancel;
        private RadioButton rbnGiftNo;
        private Label label4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. KeyPreview routes keys to FrmGARVEDEXGiftCertPay_KeyDown, and btnHidOK
        /// and btnHidCancel run the same handlers as btnOk and btnCancel. tbxInput is lower-cased
        /// and limited to 60 characters, tbxMoney is limited to 6 characters, and tBxNeedPay is
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGARVEDEXGiftCertPay));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.rbnGiftNo = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOk = new SmartButton_OK();
            this.btnCancel = new SmartButton_Cancel();
            this.label3 = new System.Windows.Forms.Label();
            this.smartNumKeyBoard_64x641 = new SmartNumKeyBoard_64x64();
            this.labelTitle1 = new LabelTitle(this.components);
            this.lbInput = new System.Windows.Forms.Label();
            this.tbxInput = new System.Windows.Forms.TextBox();
            this.tBxNeedPay = new TextBoxEx(this.components);
            this.lbMoney = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxMoney = new TextBoxEx(this.components);
            this.tbxMemo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnHidOK = new System.Windows.Forms.Button();
            this.btnHidCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.rbnGiftNo);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.smartNumKeyBoard_64x641);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.lbInput);
            this.panel1.Controls.Add(this.tbxInput);
            this.panel1.Controls.Add(this.tBxNeedPay);
            this.panel1.Controls.Add(this.lbMoney);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.tbxMoney);
            this.panel1.Controls.Add(this.tbxMemo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnHidOK);
            this.panel1.Controls.Add(this.btnHidCancel);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(585, 432);
            this.panel1.TabIndex = 29;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(48, 133);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(202, 22);
            this.label4.TabIndex = 36;
            this.label4.Text = "提示：多个礼券可以用逗号，分割";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbnGiftNo
            // 
            this.rbnGiftNo.AutoSize = true;
            this.rbnGiftNo.Checked = true;
            this.rbnGiftNo.Location = new System.Drawing.Point(89, 70);
            this.rbnGiftNo.Name = "rbnGiftNo";
            this.rbnGiftNo.Size = new System.Drawing.Size(95, 16);
            this.rbnGiftNo.TabIndex = 35;
            this.rbnGiftNo.TabStop = true;
            this.rbnGiftNo.Text = "输入券号(F3)";
            this.rbnGiftNo.UseVisualStyleBackColor = true;
            this.rbnGiftNo.CheckedChanged += new System.EventHandler(this.AllRadio_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 351);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(585, 81);
            this.panel2.TabIndex = 32;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Location = new System.Drawing.Point(297, 16);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 44);
            this.btnOk.TabIndex = 33;
            this.btnOk.TabStop = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(446, 16);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 44);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(5, 32);
            this.label3.MaximumSize = new System.Drawing.Size(340, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(254, 0);
            this.label3.TabIndex = 22;
            this.label3.Text = "扫二维码为线上优惠券支付，此付款方式确定以后不可撤销，请确认好后操作。快捷键F2";
            // 
            // smartNumKeyBoard_64x641
            // 
            this.smartNumKeyBoard_64x641.Location = new System.Drawing.Point(299, 59);
            this.smartNumKeyBoard_64x641.Name = "smartNumKeyBoard_64x641";
            this.smartNumKeyBoard_64x641.Size = new System.Drawing.Size(281, 282);
            this.smartNumKeyBoard_64x641.TabIndex = 30;
            this.smartNumKeyBoard_64x641.Click += new System.EventHandler(this.keyBoard1_Click);
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(585, 50);
            this.labelTitle1.TabIndex = 29;
            this.labelTitle1.Text = "<WMF券核销>付款";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbInput
            // 
            this.lbInput.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInput.Location = new System.Drawing.Point(16, 67);
            this.lbInput.Name = "lbInput";
            this.lbInput.Size = new System.Drawing.Size(76, 22);
            this.lbInput.TabIndex = 0;
            this.lbInput.Text = "券号[F6]：";
            this.lbInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxInput
            // 
            this.tbxInput.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tbxInput.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxInput.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxInput.Location = new System.Drawing.Point(51, 96);
            this.tbxInput.MaxLength = 60;
            this.tbxInput.Name = "tbxInput";
            this.tbxInput.Size = new System.Drawing.Size(220, 32);
            this.tbxInput.TabIndex = 1;
            this.tbxInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxInput_KeyPress);
            this.tbxInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbxInput_keyUp);
            // 
            // tBxNeedPay
            // 
            this.tBxNeedPay.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tBxNeedPay.Enabled = false;
            this.tBxNeedPay.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tBxNeedPay.ForeColor = System.Drawing.Color.Blue;
            this.tBxNeedPay.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tBxNeedPay.Location = new System.Drawing.Point(37, 199);
            this.tBxNeedPay.MaxLength = 20;
            this.tBxNeedPay.Name = "tBxNeedPay";
            this.tBxNeedPay.Size = new System.Drawing.Size(73, 27);
            this.tBxNeedPay.TabIndex = 19;
            this.tBxNeedPay.Text = "139";
            this.tBxNeedPay.TextMargin = new System.Windows.Forms.Padding(0);
            this.tBxNeedPay.TextType = 2;
            // 
            // lbMoney
            // 
            this.lbMoney.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMoney.Location = new System.Drawing.Point(144, 175);
            this.lbMoney.Name = "lbMoney";
            this.lbMoney.Size = new System.Drawing.Size(114, 18);
            this.lbMoney.TabIndex = 0;
            this.lbMoney.Text = "购物券面额[F7]：";
            this.lbMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(34, 171);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 22);
            this.label2.TabIndex = 18;
            this.label2.Text = "待付：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxMoney
            // 
            this.tbxMoney.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxMoney.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.tbxMoney.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxMoney.Location = new System.Drawing.Point(147, 199);
            this.tbxMoney.MaxLength = 6;
            this.tbxMoney.Name = "tbxMoney";
            this.tbxMoney.Size = new System.Drawing.Size(111, 27);
            this.tbxMoney.TabIndex = 2;
            this.tbxMoney.Text = "0.00";
            this.tbxMoney.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxMoney.TextType = 2;
            // 
            // tbxMemo
            // 
            this.tbxMemo.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tbxMemo.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxMemo.ImeMode = System.Windows.Forms.ImeMode.HangulFull;
            this.tbxMemo.Location = new System.Drawing.Point(37, 263);
            this.tbxMemo.MaxLength = 20;
            this.tbxMemo.Multiline = true;
            this.tbxMemo.Name = "tbxMemo";
            this.tbxMemo.Size = new System.Drawing.Size(234, 60);
            this.tbxMemo.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(34, 238);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 22);
            this.label1.TabIndex = 16;
            this.label1.Text = "备注[F8]：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnHidOK
            // 
            this.btnHidOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnHidOK.Location = new System.Drawing.Point(334, 157);
            this.btnHidOK.Name = "btnHidOK";
            this.btnHidOK.Size = new System.Drawing.Size(83, 19);
            this.btnHidOK.TabIndex = 34;
            this.btnHidOK.Text = "button1";
            this.btnHidOK.UseVisualStyleBackColor = true;
            this.btnHidOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnHidCancel
            // 
            this.btnHidCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHidCancel.Location = new System.Drawing.Point(448, 153);
            this.btnHidCancel.Name = "btnHidCancel";
            this.btnHidCancel.Size = new System.Drawing.Size(75, 23);
            this.btnHidCancel.TabIndex = 33;
            this.btnHidCancel.Text = "button1";
            this.btnHidCancel.UseVisualStyleBackColor = true;
            this.btnHidCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmGARVEDEXGiftCertPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmGARVEDEXGiftCertPay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Activated += new System.EventHandler(this.FrmGARVEDEXGiftCertPay_Activated);
            this.Deactivate += new System.EventHandler(this.FrmGARVEDEXGiftCertPay_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGARVEDEXGiftCertPay_FormClosing);
            this.Load += new System.EventHandler(this.FrmGARVEDEXGiftCertPay_Load);
            this.Shown += new System.EventHandler(this.FrmGARVEDEXGiftCertPay_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGARVEDEXGiftCertPay_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
