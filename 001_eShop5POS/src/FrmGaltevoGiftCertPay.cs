/*
 * Shows a modal payment dialog that redeems an electronic coupon against a sale, or reverses that
 * redemption on a return. Load checks the server connection, then fills the amount boxes from the
 * pending amount (sale) or from the original payment line (return). In sale mode, GiftNoCheck
 * queries the coupon service, checks store, status, type and dates, and computes the coupon
 * amount; it sets isInit only when every check passes. ReturnMoneyM re-runs that check, redeems
 * the coupon through SetGiftCertPay and closes with OK. In return mode, ReturnMoneyR calls the
 * cancellation endpoint through RetGiftCertPay instead. After the dialog closes, callers read
 * ReturnId, ReturnMemo and ReturnMoney.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Web;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

using eShop5POS.Common;
using EVMETOR.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 绿地券付款(V1.7.3.8)
    /// </summary>
    public partial class FrmGaltevoGiftCertPay : FrmBase
    {

        /// <summary>
        /// Set true in the Activated handler and false on closing; the Deactivate handler clears
        /// the POS display only while it is true.
        /// </summary>
        bool _needSpecial;

        /// <summary>
        /// 当前收款模式
        /// </summary>
        private PosSaleWay _posSaleWay = PosSaleWay.Sale;

        /// <summary>
        /// false 初始化态   true 可提交态
        /// </summary>
        bool isInit = false;

        /// <summary>
        /// 校验券号是否需要检查
        /// </summary>
        bool ischeckCertNum = false;

        /// <summary>
        /// 输入的券内容
        /// </summary>
        public string ReturnId
        {
            // _returnText is set only on the successful OK paths of ReturnMoneyM and ReturnMoneyR,
            // so after a cancel this returns the converted empty string.
            get { return SIString.ToDBC(_returnText); }
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string ReturnMemo
        {
            get { return _returnMemo; }
        }

        /// <summary>
        /// 上送电子券金额时是否使用优惠券
        /// </summary>
        public string UpCertFlag
        {
            get { return _upCertFlag; }
        }

        /// <summary>
        /// 返回的多余金额，用于判断顾客是否支付多余
        /// </summary>
        decimal _returnMoney = 0.0M;
        /// <summary>
        /// Holds the last amount parsed from tbxMoney, either by CheckControlCon or by the TryParse
        /// in ReturnMoneyM. ReturnMoneyM zeroes it at the start of each attempt, but a rejected
        /// attempt can still leave a parsed value here.
        /// </summary>
        public decimal ReturnMoney
        {
            get { return _returnMoney; }
        }

        /// <summary>
        /// 本次交易是否为要取消
        /// </summary>
        public bool IsCancel
        {
            get { return _isCancel; }
        }

        /// <summary>
        /// 是否是购物支付输入
        /// </summary>
        private bool isShpPayInput { get; set; }

        /// <summary>
        /// Time of the previous key event in the coupon box, compared and replaced by both key
        /// handlers when RetailGlobal.IsShpPayInput is set.
        /// </summary>
        DateTime _dt = RetailGlobal.DefDateTime;

        /// <summary>
        /// 选择是否取消
        /// </summary>
        bool _isCancel = true;

        /// <summary>
        /// 输入的的券内容
        /// </summary>
        string _returnText = "";
        /// <summary>
        /// 备注信息
        /// </summary>
        private string _returnMemo = "";

        /// <summary>
        /// 上送电子券金额时是否使用优惠券
        /// </summary>
        private string _upCertFlag = "1";

        /// <summary>
        /// 需要支付的金额
        /// </summary>
        decimal _needPay;

        /// <summary>
        /// 整单交易信息
        /// </summary>
        List<t_rm_saleflow> _listSaleFlow;

        /// <summary>
        /// 组合消费时的结果
        /// </summary>
        public eShop5POS.MODEL.WOrder.DVResult dvr = new eShop5POS.MODEL.WOrder.DVResult();

        /// <summary>
        /// 原消费行对象
        /// </summary>
        eShop5POS.MODEL.t_rm_payflow _tempCertPay;

        string _returnFlowNo = "";

        private decimal _totalAmt = 0;

        public decimal fullTypeAmt = 0;

        /// <summary>
        /// Only stores the arguments; all network and UI work happens in Load. tempCertPayflow is
        /// dereferenced only in return mode, so a sale caller can pass any value for it.
        /// </summary>
        public FrmGaltevoGiftCertPay(decimal sheetAmt, decimal needPay, List<t_rm_saleflow> listSaleFlow, PosSaleWay posSaleWay, string returnFlowNo, eShop5POS.MODEL.t_rm_payflow tempCertPayflow)
        {
            InitializeComponent();

            _needPay = needPay;
            _listSaleFlow = listSaleFlow;

            _returnText = "";
            _totalAmt = sheetAmt;
            _posSaleWay = posSaleWay;
            _returnFlowNo = returnFlowNo;

            _tempCertPay = tempCertPayflow;
        }

        /// <summary>
        /// 遮罩对象
        /// </summary>
        FrmMask _frmMask = null;

        private void FrmGaltevoGiftCertPay_Load(object sender, EventArgs e)
        {
            //检查网路是否接通畅通
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                // Coupon lookup, redemption and reversal all call the coupon service over the
                // network, so the dialog refuses to work without a connection.
                MessageBox.Show("礼券有效性检测，断网时不能使用绿地礼券功能！", RetailGlobal.AppTitle);
                this.Close();
            }

            // In return mode the coupon number, amount and memo come from the original payment
            // line, and both inputs are locked, so the reversal targets exactly the coupon that
            // was redeemed.
            if (this._posSaleWay == PosSaleWay.Return)
            {
                tbxMoney.Text = _tempCertPay.pay_amount.ToString(RetailGlobal.PosSaleAmtPoint);
                tbxMoney.Enabled = false;
                tbxInput.Text = _tempCertPay.pay_card.Trim();
                tbxMemo.Text = _tempCertPay.memo.Trim();
                tbxInput.Enabled = false;
            }
            else
            {
                // In sale mode the amount box starts at the pending amount; a successful
                // GiftNoCheck later overwrites it with the computed coupon value and locks it.
                tbxMoney.Text = _needPay.ToString(RetailGlobal.PosSaleAmtPoint);
                tbxMoney.Enabled = true;
            }

            // GiftNoCheck reads this box's text back with Convert.ToDecimal as the remaining
            // amount for the threshold and discount rules, so its text must stay a parseable
            // number.
            this.tBxNeedPay.Text = _needPay.ToString(RetailGlobal.PosSaleAmtPoint);
            this.tBxNeedPay.Enabled = false;

            this.tbxInput.Focus();

            this.timer1.Enabled = true;

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Marks the form as active for the Deactivate handler. If the IME is uncontrolled, it
        /// switches the IME off for the coupon and amount boxes, so typed or scanned characters
        /// arrive as plain text.
        /// </summary>
        private void FrmGaltevoGiftCertPay_Activated(object sender, EventArgs e)
        {
            _needSpecial = true;

            if (tbxInput.ImeMode == ImeMode.NoControl)
            {
                tbxInput.ImeMode = ImeMode.Off;
                tbxMoney.ImeMode = ImeMode.Off;
            }
        }

        /// <summary>
        /// Both the visible OK button and the hidden btnHidOK are wired here. Clearing isInit
        /// forces ReturnMoneyM to query the coupon again before it redeems anything.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this._posSaleWay == PosSaleWay.Sale)
            {
                isInit = false;

                this.ReturnMoneyM();
            }
            else
            {
                isInit = false;
                this.ReturnMoneyR();
            }
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused box. Because every key clears
        /// isInit, the Enter that submits from the memo box always triggers a fresh GiftNoCheck
        /// inside ReturnMoneyM.
        /// </summary>
        private void FrmGaltevoGiftCertPay_KeyDown(object sender, KeyEventArgs e)
        {
            isInit = false;

            // Enter moves through the form by focus: in the coupon box it runs the check, which
            // moves focus to the memo on success; in the amount box it jumps to the memo; in the
            // memo box it submits for the current mode.
            if (e.KeyCode == Keys.Return)
            {
                if (this.tbxInput.Focused)
                {
                    ischeckCertNum = true;
                    GiftNoCheck();
                }
                else if (this.tbxMoney.Focused)
                {
                    this.tbxMemo.Focus();
                }
                else if (this.tbxMemo.Focused && this._posSaleWay == PosSaleWay.Sale)
                {
                    this.ReturnMoneyM();
                }
                else if (this.tbxMemo.Focused && this._posSaleWay == PosSaleWay.Return)
                {
                    this.ReturnMoneyR();
                }
            }
            else if (e.KeyCode == Keys.F3)//券编号
            {
                // The text is cleared here as well because, when the radio button is already
                // checked, setting Checked raises no CheckedChanged event.
                this.tbxInput.Text = "";
                this.rbnGiftNo.Checked = true;
            }
            else if (e.KeyCode == Keys.F6)
            {
                this.tbxInput.Focus();
            }
            else if (e.KeyCode == Keys.F7)
            {
                this.tbxMoney.Focus();
            }
            else if (e.KeyCode == Keys.F8)
            {
                this.tbxMemo.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape goes through the cancel handler, so the dialog closes with
                // DialogResult.Cancel.
                this.btnCancel_Click(null, null);
            }

        }

        /// <summary>
        /// 销售 返回付款信息 
        /// </summary>
        private void ReturnMoneyM()
        {
            // Sale path: validate the inputs, re-check the coupon, redeem it, log the amount, then
            // close with OK. Any failed step returns early and leaves the dialog open.
            _returnMoney = 0.0M;

            if (!CheckControlCon())//先做控件逻辑判断！
            {
                return;
            }

            // isInit is false on every entry from the button or key handlers, so GiftNoCheck runs
            // here and recomputes tbxMoney. If any coupon check fails, isInit stays false and the
            // next block stops the method.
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
                #region 取券金额并核销

                // tbxMoney now holds the amount GiftNoCheck computed. A non-numeric value, or a
                // zero amount (for example a coupon type with no amount rule), puts focus back on
                // the box instead of redeeming.
                if (!decimal.TryParse(this.tbxMoney.Text.Trim(), out _returnMoney))
                {
                    this.tbxMoney.SelectAll();
                    this.tbxMoney.Focus();
                    return;
                }

                if (_returnMoney == 0.0M)
                {
                    this.tbxMoney.SelectAll();
                    this.tbxMoney.Focus();
                    return;
                }

                // GetFlowNo is called before redemption; the GetFlowNo(false) call below supplies
                // the sheet number for the log entry.
                Gfunc.GetFlowNo();//先提流水号

                //避免E网付款失败，顾客撤销E网重新付款时校验无法通过。
                string giftNo = tbxInput.Text.Trim();
                // GiftTempStr is shared application-wide. Removing this number, together with its
                // trailing comma when present, lets the same coupon pass again on a retry. For
                // example, "A1,B2," with coupon "A1" becomes "B2,".
                if (RetailGlobal.GiftTempStr.Contains(giftNo))
                {
                    if (RetailGlobal.GiftTempStr.Contains(giftNo + ","))
                    {
                        RetailGlobal.GiftTempStr = RetailGlobal.GiftTempStr.Replace(giftNo + ",", "");
                    }
                    else
                    {
                        RetailGlobal.GiftTempStr = RetailGlobal.GiftTempStr.Replace(giftNo, "");
                    }
                }
                #region   《上送》-在此上送券核销
                // In training mode the redemption call is skipped, so the dialog still returns OK
                // without touching the coupon service.
                if (RetailGlobal.IsStudyFlag)//培训模式下不上送下行
                {
                    ;
                }
                else
                {
                    // SetGiftCertPay shows and logs its own failure message; returning here leaves
                    // DialogResult unset, so the dialog stays open for another try.
                    if (!this.SetGiftCertPay(tbxInput.Text.Trim()))
                    {
                        return;
                    }
                }
                #endregion

                string _logSheetNoM = Gfunc.GetFlowNo(false);

                // The amount is logged as negative under operation type MOV; for example, 30.00 in
                // tbxMoney is logged as -30.00.
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    sheetNo = _logSheetNoM,
                    operType = "MOV",
                    money = 0 - Convert.ToDecimal(this.tbxMoney.Text.Trim()),
                    strMemo = "",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });

                #endregion

            }

            // Reached only after a successful redemption or a training-mode skip. Setting
            // DialogResult closes the modal dialog and makes the return values valid.
            _returnText = tbxInput.Text.Trim();
            _returnMemo = tbxMemo.Text.Trim();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 退货 返回付款信息 
        /// </summary>
        private void ReturnMoneyR()
        {
            if (!CheckControlCon())//先做控件逻辑判断！
            {
                return;
            }

            // Return path: no GiftNoCheck and no isInit gate, because the coupon number and amount
            // came from the original payment line in Load.
            GiftCertDetailResponseDTO responseDTO = RetGiftCertPay(tbxInput.Text.Trim());

            // RetGiftCertPay returns null after showing its own message on any failure, so in that
            // case nothing is set and the dialog stays open.
            if (responseDTO != null)
            {
                #region 电子券撤销核销成功
                if (responseDTO.success)
                {
                    _returnText = tbxInput.Text.Trim();
                    _returnMemo = tbxMemo.Text.Trim();
                    DialogResult = DialogResult.OK;
                }
                #endregion
                else
                {
                    MessageBox.Show("券撤销核销失败！", RetailGlobal.AppTitle);
                }
            }

        }

        /// <summary>
        /// With RetailGlobal.IsShpPayInput set, the box is emptied when the Milliseconds value of
        /// the gap since the previous key event exceeds 20. Only input arriving in quick succession
        /// accumulates in the box.
        /// </summary>
        private void tbxInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (RetailGlobal.IsShpPayInput)
            {
                DateTime _dtNow = RetailGlobal.DefDateTime;
                if (_dtNow.Subtract(_dt).Milliseconds > 20)
                {
                    this.tbxInput.Text = "";
                }

                _dt = _dtNow;
            }
        }

        /// <summary>
        /// Same timing rule as the KeyPress handler, applied on key release; both handlers share
        /// _dt, so each keystroke updates it twice.
        /// </summary>
        private void tbxInput_keyUp(object sender, KeyEventArgs e)
        {
            if (RetailGlobal.IsShpPayInput)
            {
                DateTime _dtNow = RetailGlobal.DefDateTime;
                if (_dtNow.Subtract(_dt).Milliseconds > 20)
                {
                    this.tbxInput.Text = "";
                }

                _dt = _dtNow;
            }
        }

        /// <summary>
        /// Clears the PAY-state POS display. GiftNoCheck also calls this handler directly, so the
        /// display is cleared before each coupon query.
        /// </summary>
        private void FrmGaltevoGiftCertPay_Deactivate(object sender, EventArgs e)
        {
            if (_needSpecial)
            {
                RetailGlobal.PosDisplay.SendClearCmd(PosOpState.PAY);//每次切换状态清空之前显示
            }
        }

        /// <summary>
        /// Clearing the flag stops any later Deactivate from clearing the display; the mask form is
        /// closed only if one was assigned.
        /// </summary>
        private void FrmGaltevoGiftCertPay_FormClosing(object sender, FormClosingEventArgs e)
        {
            _needSpecial = false;
            if (_frmMask != null) _frmMask.Close();

        }

        /// <summary>
        /// A click on the on-screen keypad returns focus to the coupon box.
        /// </summary>
        private void keyBoard1_Click(object sender, EventArgs e)
        {
            tbxInput.Focus();
        }

        /// <summary>
        /// When the coupon box already has text once the form is visible, an Enter key press is
        /// simulated; which branch runs then depends on which box holds focus.
        /// </summary>
        private void FrmGaltevoGiftCertPay_Shown(object sender, EventArgs e)
        {
            if (tbxInput.Text.Trim() != "")
            {
                tbxInput.Focus();
                FrmGaltevoGiftCertPay_KeyDown(null, new KeyEventArgs(Keys.Return));
            }
        }

        /// <summary>
        /// The dialog is closed and its result set to Cancel, so the caller sees a cancelled
        /// payment.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 识别码来源选中切换事件
        /// </summary>
        public void AllRadio_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked; only the newly checked
            // button acts.
            if (!((RadioButton)sender).Checked)
            {
                return;
            }

            tbxInput.Focus();
            string key = string.Empty;

            // The switch is on the control name, and only rbnGiftNo is handled: it empties the
            // coupon box for a new entry.
            switch (((RadioButton)sender).Name)
            {
                case "rbnGiftNo"://券编号
                    this.tbxInput.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// 业务逻辑校验
        /// </summary>
        /// <returns></returns>
        private bool CheckControlCon()
        {
            // Checks run in order and stop at the first failure: coupon empty, amount empty,
            // amount not numeric, zero, above 999999, then a yes/no prompt from 500. For example,
            // 600 asks for confirmation, 1000000 is rejected outright, and 499.99 passes silently.
            if (string.IsNullOrEmpty(this.tbxInput.Text.Trim()))
            {
                MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                return false;
            }

            if (string.IsNullOrEmpty(this.tbxMoney.Text.Trim()))
            {
                MessageBox.Show("金额不能为空！", RetailGlobal.AppTitle);
                this.tbxMoney.SelectAll();
                this.tbxMoney.Focus();
                return false;
            }

            if (!Commen.CommonMethod.IsDigit(this.tbxMoney.Text.Trim()))
            {
                MessageBox.Show("金额不是有效的数值！", RetailGlobal.AppTitle);
                this.tbxMoney.SelectAll();
                this.tbxMoney.Focus();
                return false;
            }

            // IsDigit has already accepted the text, so the conversion here is expected to
            // succeed. _returnMoney keeps this value even when a later check rejects it.
            _returnMoney = Convert.ToDecimal(this.tbxMoney.Text.Trim());

            if (_returnMoney == 0)
            {
                MessageBox.Show("金额不能为0！", RetailGlobal.AppTitle);
                this.tbxMoney.SelectAll();
                this.tbxMoney.Focus();
                return false;
            }

            if (_returnMoney > 999999)
            {
                MessageBox.Show("金额数值过大，不允许超过999999！", RetailGlobal.AppTitle);
                this.tbxMoney.SelectAll();
                this.tbxMoney.Focus();
                return false;
            }
            //过大的金额系统警告,因是超市行业，故金额收到限制
            if (_returnMoney >= 500)
            {
                if (MessageBox.Show("输入金额已超过 500 ,是否继续操作？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        /*
         *　校验购物券号
         */
        private void GiftNoCheck()
        {
            #region 绿地检测
            // A zero pending amount stops the check before any network call; isInit stays false.
            if (_needPay == 0)
            {
                MessageBox.Show("待付款金额必须大于零！", RetailGlobal.AppTitle);
                return;
            }

            this.FrmGaltevoGiftCertPay_Deactivate(null, null);//每次切换状态清空之前显示

            string couponNo = tbxInput.Text.Trim();
            //限制券编号不能为空字符("")和null
            if (string.IsNullOrEmpty(couponNo))
            {
                MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                return;
            }

            string shopCode = RetailGlobal.BranchNo.Trim();

            #region 拼接json for post
            //拼接json for post
            string jsonForPost = JsonConvert.SerializeObject(new { couponNo = couponNo, shopCode = shopCode });
            #endregion

            #region 拼接url
            string URL = GalteVoGiftCertHelper.baseUrl + "/storeAdmin/couponInfoDetailApp.do";
            #endregion
            GiftCertDetailResponseDTO responseDTO = new GiftCertDetailResponseDTO();

            // Any transport or deserialization exception is shown and logged, and the method
            // returns with isInit unchanged, so ReturnMoneyM stops.
            try
            {
                string responseString = GalteVoGiftCertHelper.QueryApiByParmas(jsonForPost, URL);
                responseDTO = JsonConvert.DeserializeObject<GiftCertDetailResponseDTO>(responseString);
            }
            catch (Exception ex)
            {
                MessageBox.Show("券号检测出现异常！" + ex.Message, RetailGlobal.AppTitle);
                Gfunc.WriteErrorLog(string.Format("绿地券号检测异常{0}", ex.Message));
                return;
            }

            // Every rejection below uses the same reset: empty the coupon box, set the amount to
            // zero, re-enable the amount box and refocus the coupon box.
            if (!responseDTO.success)
            {
                MessageBox.Show(string.Format("券号[{0}] 非有效购物券!{1}", couponNo, responseDTO.message), RetailGlobal.AppTitle);
                Gfunc.WriteErrorLog(string.Format("券号[{0}] 非有效购物券!{1}", couponNo, responseDTO.message));
                //清空光标置位
                this.tbxInput.Text = "";
                this.tbxMoney.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                this.tbxMoney.Enabled = true;
                this.tbxInput.Focus();
                return;
            }

            // A successful response without data falls through to the final else and is treated as
            // an invalid coupon.
            if (responseDTO.success && responseDTO != null && responseDTO.data != null)
            {
                int id_CouponNo = responseDTO.data.id;
                id_CouponNo.ToString();

                string CouponNo = responseDTO.data.couponNo;
                string CouponName = responseDTO.data.couponName;

                long UserId = responseDTO.data.userId;
                UserId.ToString();

                int UseStatus = responseDTO.data.useStatus;
                string UseTimeStart = responseDTO.data.useTimeStart;
                string UseTimeEnd = responseDTO.data.useTimeEnd;

                int CouponType = responseDTO.data.couponType ;
                string CouponAmt = responseDTO.data.couponAmt;
                string CouponRate = responseDTO.data.couponRate;
                string ZheKou = responseDTO.data.zheKou;
                string useStore = responseDTO.data.useStore;

                #region 校验可用门店
                // The store rule is a substring test on useStore; for example, useStore "S01,S02"
                // with shop code "S02" passes.
                if (!useStore.Contains(shopCode))
                {
                    MessageBox.Show(string.Format("券号[{0}]不能在当前门店[{1}]使用！", couponNo, shopCode), RetailGlobal.AppTitle);
                    Gfunc.WriteErrorLog(string.Format("券号[{0}]不能在当前门店[{1}]使用！", couponNo, shopCode));
                    //清空光标置位
                    this.tbxInput.Text = "";
                    this.tbxMoney.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                    this.tbxMoney.Enabled = true;
                    this.tbxInput.Focus();
                    return;
                }
                #endregion 

                #region 校验使用状态
                // Any useStatus other than 0 is treated as already used.
                if (UseStatus != 0)
                {
                    MessageBox.Show(string.Format("券号[{0}]已经使用，不可在此使用！", couponNo), RetailGlobal.AppTitle);
                    Gfunc.WriteErrorLog(string.Format("券号[{0}]已经使用，不可在此使用！", couponNo));
                    //清空光标置位
                    this.tbxInput.Text = "";
                    this.tbxMoney.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                    this.tbxMoney.Enabled = true;
                    this.tbxInput.Focus();
                    return;
                }
                #endregion

                #region 券种合法检测
                // Type 13 is rejected; the message names it as a gift coupon.
                if (CouponType == 13)
                {
                    MessageBox.Show(string.Format("券号[{0}]所属券类型是礼品券，不可在此使用！", couponNo), RetailGlobal.AppTitle);
                    Gfunc.WriteErrorLog(string.Format("券号[{0}]所属券类型是礼品券，不可在此使用！", couponNo));
                    //清空光标置位
                    this.tbxInput.Text = "";
                    this.tbxMoney.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                    this.tbxMoney.Enabled = true;
                    this.tbxInput.Focus();
                    return;
                }
                #endregion

                #region 校验有效期
                // Both bounds are parsed with Convert.ToDateTime in the current culture. The
                // coupon is accepted when start ≤ now ≤ end, so both boundary instants count as
                // valid.
                DateTime dt_Now = DateTime.Now;

                DateTime UseTimeStart_new = Convert.ToDateTime(UseTimeStart);
                DateTime UseTimeEnd_new = Convert.ToDateTime(UseTimeEnd);

                if (DateTime.Compare(dt_Now, UseTimeEnd_new) > 0 || DateTime.Compare(UseTimeStart_new, dt_Now) > 0)
                {
                    MessageBox.Show(string.Format("券号[{0}]已经过期，不可在此使用！", couponNo), RetailGlobal.AppTitle);
                    Gfunc.WriteErrorLog(string.Format("券号[{0}]已经过期，不可在此使用！", couponNo));
                    //清空光标置位
                    this.tbxInput.Text = "";
                    this.tbxMoney.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                    this.tbxMoney.Enabled = true;
                    this.tbxInput.Focus();
                    return;
                }
                #endregion 

                decimal couponMoney = 0.0M;//返回值
                // The remaining amount is read from the tBxNeedPay display, which Load filled from
                // _needPay.
                decimal RestNeedPay = Convert.ToDecimal(tBxNeedPay.Text.Trim());//剩余待收款流程内还剩余多少

                #region 根据券种类型控制优惠金额
                // Type 10 uses the face value, type 11 needs a threshold, and type 12 takes a
                // percentage of the remaining amount. Any other type leaves couponMoney at 0,
                // which the zero checks in CheckControlCon and ReturnMoneyM then stop.
                switch (CouponType)
                {
                    case 10://代金券
                        //券金额，或者扣减金额不能为空
                        if (string.IsNullOrEmpty(CouponAmt))
                        {
                            MessageBox.Show(string.Format("券号[{0}]为代金券，券金额不能为空！", couponNo), RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(string.Format("券号[{0}]为代金券，券金额不能为空！", couponNo));
                            //清空光标置位
                            this.tbxInput.Text = "";
                            this.tbxMoney.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                            this.tbxMoney.Enabled = true;
                            this.tbxInput.Focus();
                            return;
                        }
                        else
                        {
                            couponMoney = Convert.ToDecimal(CouponAmt);//代金券面额
                        }
                        break;
                    case 11://满减券
                        //满减额，或者扣减金额不能为空
                        if (string.IsNullOrEmpty(CouponRate) || string.IsNullOrEmpty(CouponAmt))
                        {
                            MessageBox.Show(string.Format("券号[{0}]为满减券，券金额或优惠金额不能为空！", couponNo), RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(string.Format("券号[{0}]为满减券，券金额或优惠金额不能为空！", couponNo));
                            //清空光标置位
                            this.tbxInput.Text = "";
                            this.tbxMoney.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                            this.tbxMoney.Enabled = true;
                            this.tbxInput.Focus();
                            return;
                        }
                        else//校验满减门槛是否实现
                        {
                            // CouponRate is the threshold here. For example, a threshold of 100
                            // with 80 remaining is rejected; with 120 remaining, CouponAmt becomes
                            // the coupon value.
                            decimal md_md = Convert.ToDecimal(CouponRate);//满减门槛
                            if (md_md > RestNeedPay)//如果满减门槛大于待付金额。返回指示
                            {
                                MessageBox.Show(string.Format("券号[{0}]为满减券，不满足使用条件！", couponNo), RetailGlobal.AppTitle);
                                Gfunc.WriteErrorLog(string.Format("券号[{0}]为满减券，不满足使用条件！", couponNo));
                                //清空光标置位
                                this.tbxInput.Text = "";
                                this.tbxMoney.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                                this.tbxMoney.Enabled = true;
                                this.tbxInput.Focus();
                                return;
                            }

                            couponMoney = Convert.ToDecimal(CouponAmt);//满减券面额
                        }
                        break;
                    case 12://折扣券
                        //折扣不能为空
                        if (string.IsNullOrEmpty(ZheKou))
                        {
                            MessageBox.Show(string.Format("券号[{0}]为折扣券，券折扣不能为空！", couponNo), RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(string.Format("券号[{0}]为折扣券，券折扣不能为空！", couponNo));
                            //清空光标置位
                            this.tbxInput.Text = "";
                            this.tbxMoney.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                            this.tbxMoney.Enabled = true;
                            this.tbxInput.Focus();
                            return;
                        }
                        else
                        {
                            decimal other_Zk = Convert.ToDecimal(ZheKou);//券折扣
                            // ZheKou is the percentage still paid: 85 gives (100 - 85) / 100 =
                            // 0.15, so with 200 remaining the coupon covers 30.
                            couponMoney = RestNeedPay * ((100 - other_Zk) / 100);//折扣将会优惠
                        }
                        break;
                }

                // The computed value replaces any typed amount and the box is locked. isInit =
                // true marks the dialog as ready for ReturnMoneyM to redeem.
                tbxMoney.Text = couponMoney.ToString(RetailGlobal.PosSaleAmtPoint);//券金额显示
                tbxMoney.Enabled = false;
                tbxMemo.Focus();
                this.isInit = true;
                #endregion

            }
            else
            {
                MessageBox.Show(string.Format("券号[{0}] 非有效购物券!", couponNo), RetailGlobal.AppTitle);
                Gfunc.WriteErrorLog(string.Format("券号[{0}] 非有效购物券!", couponNo));
                //清空光标置位
                this.tbxInput.Text = "";
                this.tbxMoney.Text = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                this.tbxMoney.Enabled = true;
                this.tbxInput.Focus();
                return;
            }
            #endregion
        }

        /// <summary>
        /// Posts the coupon number and shop code to the redemption endpoint. Returns true only when
        /// the response reports success and carries data. Every other outcome, including transport
        /// or JSON exceptions, shows a message, logs the coupon box text and returns false.
        /// </summary>
        public bool SetGiftCertPay(string couponNo)//电子券核销方法
        {
            //电子券核销
            try
            {
                #region 准备数据
                string shopCode = RetailGlobal.BranchNo.Trim();
                #endregion

                #region 拼接json for post
                //拼接json for post
                string jsonForPost = JsonConvert.SerializeObject(new { couponNo = couponNo, shopCode = shopCode });
                #endregion

                #region 调用接口
                //拼接url
                string URL = GalteVoGiftCertHelper.baseUrl + "/storeAdmin/useCouponApp.do";

                string responseString = GalteVoGiftCertHelper.QueryApiByParmas(jsonForPost, URL);

                GiftCertDetailResponseDTO responseDTO = JsonConvert.DeserializeObject<GiftCertDetailResponseDTO>(responseString);
                #endregion

                #region 确认返回结果

                if (responseDTO.success)//接口返回正常，券号有效
                {
                    if (responseDTO != null && responseDTO.data !=null)//返回值不是空
                    {
                        return true;
                    }
                    else
                    {
                        MessageBox.Show(responseDTO.message, RetailGlobal.AppTitle);
                        Gfunc.WriteErrorLog(string.Format("绿地券核销非正常！输入查询条件礼券编号:{0},返回信息:{1}", tbxInput.Text, responseDTO.message));
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("核销券失败！", RetailGlobal.AppTitle);

                    Gfunc.WriteErrorLog(string.Format("绿地券核销失败！输入查询条件礼券编号:{0},返回信息:{1}", tbxInput.Text, responseDTO.message));

                    return false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show("核销券出现异常！" + ex.Message, RetailGlobal.AppTitle);

                Gfunc.WriteErrorLog(string.Format("绿地券核销出现异常！输入查询条件礼券编号:{0},异常信息:{1}", tbxInput.Text, ex.Message));

                return false;
            }

        }

        /// <summary>
        /// Posts only the coupon number to the cancellation endpoint. Returns the response only
        /// when it reports success with data. Every other outcome shows a message, logs and returns
        /// null, which ReturnMoneyR treats as a failure.
        /// </summary>
        public GiftCertDetailResponseDTO RetGiftCertPay(string couponNo)//电子券撤销核销方法
        {

            //电子券撤销核销
            try
            {

                #region 拼接json for post
                //拼接json for post
                string jsonForPost = JsonConvert.SerializeObject(new { couponNo = couponNo });
                #endregion

                #region 调用接口
                //拼接url
                string URL = GalteVoGiftCertHelper.baseUrl + "/storeAdmin/offCoupon.do";

                string responseString = GalteVoGiftCertHelper.QueryApiByParmas(jsonForPost, URL);

                GiftCertDetailResponseDTO responseDTO = JsonConvert.DeserializeObject<GiftCertDetailResponseDTO>(responseString);
                #endregion

                #region 确认返回结果

                if (responseDTO.success)//接口返回正常，券号有效
                {
                    if (responseDTO != null && responseDTO.data != null)//返回值不是空
                    {
                        return responseDTO;
                    }
                    else
                    {
                        MessageBox.Show(responseDTO.message, RetailGlobal.AppTitle);
                        Gfunc.WriteErrorLog(string.Format("绿地券撤销核销非正常！输入查询条件礼券编号:{0},返回信息:{1}", tbxInput.Text, responseDTO.message));
                        return null;
                    }
                }
                else
                {
                    MessageBox.Show("券撤销核销失败！"+ responseDTO.message, RetailGlobal.AppTitle);

                    Gfunc.WriteErrorLog(string.Format("绿地券撤销核销失败！输入查询条件礼券编号:{0},返回信息:{1}", tbxInput.Text, responseDTO.message));
                    return null;
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show("券撤销核销出现异常！" + ex.Message, RetailGlobal.AppTitle);

                Gfunc.WriteErrorLog(string.Format("绿地券撤销核销出现异常！输入查询条件礼券编号:{0},异常信息:{1}", tbxInput.Text, ex.Message));

                return null;
            }

        }

    }
}
