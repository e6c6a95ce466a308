/*
 * Runs a modal WinForms dialog that pays part of a sale with store-play coupons, cancels such a
 * payment, or refunds it, choosing the behaviour from the SavPayState given to the constructor.
 * For a payment, the constructor loads the member's coupons through
 * StorePlayFaceMarager.GetGiftInfoDt, works out each coupon's usable amount from the sale and pay
 * lines, and binds them to dgvSpecList. Ticking rows updates the shown total and the amount still
 * due; PayCard then spreads that total over the ticked coupons and calls ProcGiftConsume. For a
 * refund, the constructor reads coupon ids from the returned pay flow's memo, and PayCard passes
 * them to ProcGiftRet. State moves between these steps through fields that hold amounts as
 * formatted text, through the grid's chk_item and available_amt cells, and through the static
 * globalId and globalDeviceId, which the coupon query fills and the consume call reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Common;
using eShop5POS.MODEL;
using System.Globalization;

namespace eShop5POS
{
    public partial class FrmStorePlayPay : FrmBase
    {
        #region 属性
        /// <summary>
        /// Amount this dialog settled. PayCard sets it from specAmt when it finishes, or when the
        /// server confirms the payment after an exception, and SavCardAmt exposes it.
        /// </summary>
        private decimal _savCardAmt;
        /// <summary>
        /// Set to true on each activation and to false when the form starts closing.
        /// FrmStorePlayPay_Deactivate sends the clear command to the customer display only while it
        /// is true.
        /// </summary>
        private bool _needSpecial;
        /// <summary>
        /// 使用的赠送券
        /// </summary>
        public List<CouponRecordList> CouponIdList { get; set; }
        /// <summary>
        /// Static, so every instance shares it and the last coupon query wins. SetSpecSaveList
        /// fills it from GetGiftInfoDt's ref output, and PayCard passes it to ProcGiftConsume, so
        /// the query must have run before a payment is confirmed.
        /// </summary>
        public static int globalId { get; set; }
        /// <summary>
        /// Filled and read in the same way as globalId, and passed beside it to ProcGiftConsume.
        /// </summary>
        public static int globalDeviceId { get; set; }
        ///是否使用过绑定卡
        private bool _isUsedCard;
        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal SavCardAmt
        {
            get { return _savCardAmt; }
        }

        /// <summary>
        /// Starts empty. PayCard copies it into RealPayCard just before consuming coupons, and
        /// CleanDisplay empties it again.
        /// </summary>
        private string _savCardId = "";
        /// <summary>
        /// 储值卡ID
        /// 微信为openid
        /// </summary>
        public string SavCardId
        {
            get { return _savCardId; }
            set { _savCardId = value; }
        }
        private string _savCardNo = "";
        /// <summary>
        /// 储值卡号
        /// </summary>
        public string SavCardNo
        {
            // Each read passes the stored number through SIString.ToDBC; the field itself keeps
            // the value the constructor trimmed, and that raw value is what PayCard sends to the
            // coupon calls.
            get { return SIString.ToDBC(_savCardNo); }
        }
        //会员卡面值ID
        private string _vipFaceId = "";
        /// <summary>
        /// Passed through SIString.ToDBC on each read, like SavCardNo. The raw _vipFaceId is what
        /// SetSpecSaveList sends to GetGiftInfoDt.
        /// </summary>
        public string VipFaceId
        {
            get { return SIString.ToDBC(_vipFaceId); }
        }

        /// <summary>
        /// PayCard sets it from SavCardId once the payment checks have passed, before the coupons
        /// are consumed.
        /// </summary>
        private string _realPayCard = "";
        /// <summary>
        /// 实际支付储值卡
        /// </summary>
        public string RealPayCard
        {
            get { return _realPayCard; }
            set { _realPayCard = value; }
        }

        /// <summary>
        /// Chosen once in the constructor. It selects the constructor branch, the PayCard branch
        /// and the Enter-key behaviour, and SetSpecSaveList() returns at once for PayCancel and
        /// BackAmt.
        /// </summary>
        private SavPayState _savPayState = SavPayState.PayAmt;

        /// <summary>
        /// Becomes true only on the success paths of PayCard, where DialogResult is also set to OK.
        /// </summary>
        private bool _isStore;

        public bool IsStore
        {
            get { return _isStore; }
        }

        /// <summary>
        /// May be null because of the default argument, but the constructor reads
        /// _frmMain.bindingPayFlow when the ratio limit is active and _frmMain.VipInfo in the
        /// PayAmt case without checking. Callers using those paths must pass the main form.
        /// </summary>
        public FrmMain _frmMain;

        /// <summary>
        /// FrmStorePlayPay_FormClosing closes it when it is set.
        /// </summary>
        private FrmMask _frmMask;

        /// <summary>
        /// Starts true. PayCard returns without paying while it is false.
        /// </summary>
        private bool _payStatic = true;

        /// <summary>
        /// Lets FrmStorePlayPay_Activated run its one-time part only on the first activation after
        /// construction.
        /// </summary>
        private bool _formLoaded;

        /// <summary>
        /// Set only in the refund branch of PayCard, to the refund total read from
        /// lbSpecLstTotalAmt.
        /// </summary>
        private decimal _savMoney;

        public decimal SavMoney
        {
            get { return _savMoney; }
        }

        /// <summary>
        /// The payment branch sets it to the settled coupon amount; the refund branch sets it from
        /// _realMoney2.
        /// </summary>
        private decimal _specMoney;

        public decimal SpecMoney
        {
            get { return _specMoney; }
        }

        /// <summary>
        /// Set in the refund branch from that branch's local specAmtSend.
        /// </summary>
        private decimal _specMoneySend;
        public decimal SpecMoneySend
        {
            get { return _specMoneySend; }
        }

        /// <summary>
        /// Set in the refund branch from the local tbxamt, which PayCard initialises to zero and
        /// does not change.
        /// </summary>
        private decimal _svpMoney;

        public decimal SvpMoney
        {
            get { return _svpMoney; }
        }

        /// <summary>
        /// The realMoney passed to the constructor. It is the override amount for rows matching
        /// _specItemNo, the value GetSpecMaxPayableAmt() returns in that case, and the value
        /// PayCard compares otherAmt with.
        /// </summary>
        private decimal _realMoney;

        public decimal RealMoney
        {
            get { return _realMoney; }
        }

        /// <summary>
        /// Starts as maxPayAmt. SetSpecSaveList uses it as an upper bound on each coupon's
        /// available amount, PayCard sets it to zero once a payment passes its checks, and the
        /// refund branch copies it into _specMoney.
        /// </summary>
        private decimal _realMoney2;
        public decimal RealMoney2
        {
            get { return _realMoney2; }
        }

        /// <summary>
        /// Kept from the constructor argument; nothing shown reads it.
        /// </summary>
        bool _isSavePlan = false;

        private string _PayCardName;
        public string PayCardName
        {
            get { return _PayCardName; }
        }

        private decimal _RemainMoney;

        public decimal RemainMoney
        {
            get { return _RemainMoney; }
        }

        /// <summary>
        /// Kept only in the cancel path, when the pay flow carries a coupon flow id in other1.
        /// </summary>
        private eShop5POS.MODEL.t_rm_payflow _rtnPayFlow;

        /// <summary>
        /// Sale lines from the caller. They are sent to ProcGiftConsume and are what GetSaleList
        /// falls back to when neither main-form source applies.
        /// </summary>
        List<EVMETOR.MODEL.t_rm_saleflow> _lstSaleFlow;

        /// <summary>
        /// When it holds rows, PayCard turns it into a table through GetDtTendVipInfo. CleanDisplay
        /// sets it to null.
        /// </summary>
        public List<eShop5POS.MODEL.t_rm_tend_vip_info> _lstTendVipInfo;

        /// <summary>
        /// Cleared by PayCard at the start of each payment attempt, when it has entries.
        /// </summary>
        public List<eShop5POS.MODEL.t_rm_vip_specsav> _lstSpecSav;

        public List<eShop5POS.MODEL.t_rm_vip_specsav> _lstSpecSavSend;

        /// <summary>
        /// Kept from the constructor in the cancel case only.
        /// </summary>
        int _payNum = 0;

        private bool _isPayAll = false;

        public bool IsPayAll
        {
            get { return _isPayAll; }
        }

        /// <summary>
        /// When true and no ticked coupon produced an amount, PayCard accepts only a total equal to
        /// the full amount due.
        /// </summary>
        private bool _firPayAll;

        public bool FirPayAll
        {
            get { return _firPayAll; }
        }

        /// <summary>
        /// When both this and _specItemNo are non-empty, coupons whose item list contains
        /// _specItemNo get _realMoney as their available amount, and GetSpecMaxPayableAmt() returns
        /// _realMoney.
        /// </summary>
        private string _specFlag;
        private string _specItemNo;
        private bool isInit = false;

        private string _lbRemainMoney;

        public string LbRemainMoney
        {
            get { return _lbRemainMoney; }
        }

        private string _tbxAmtMoney;

        public string TbxAmtMoney
        {
            get { return _tbxAmtMoney; }
        }

        /// <summary>
        /// The amount due, kept as formatted text. PayCard parses it back into maxPayAmt (zero if
        /// parsing fails), and the consume and refund calls receive it as a string.
        /// </summary>
        private string _lbMaxAmt_val = "0.00";
        /// <summary>
        /// Amount still to pay after coupons, as formatted text. The constructor sets it,
        /// CellContentClick recalculates it, and PayCard lowers it when the ticked total is more
        /// than is due.
        /// </summary>
        private string _tbxAmt_val = "0.00";
        private string _lbMaxAmtMoney;

        public string LbMaxAmtMoney
        {
            get { return _lbMaxAmtMoney; }
        }

        #endregion
        /// <summary>
        /// Static; each constructor call points it at the newest instance, so it refers to the last
        /// dialog built, whether or not that dialog is still open.
        /// </summary>
        public static FrmStorePlayPay FrmSavCard;

        /// <summary>
        /// 储值卡 初始化
        /// </summary>
        /// <param name="savState">储值状态</param>
        /// <param name="maxPayAmt">最大付款金额</param>
        /// <param name="cardNo">储值卡号</param>
        /// <param name="rtnPayFlow">储值卡退款流水</param>
        /// <param name="lstSaleFlow">商品流水集合</param>
        /// <param name="realMoney">应付现金</param>
        /// <param name="payNum">付款编号，取消用</param>
        public FrmStorePlayPay(SavPayState savState, decimal maxPayAmt, string cardNo, eShop5POS.MODEL.t_rm_payflow rtnPayFlow, List<EVMETOR.MODEL.t_rm_saleflow> lstSaleFlow, decimal realMoney, int payNum, FrmMain frmMain = null, bool isSavePlan = false)
        {
            // Must run first, because the lines below write to label Text properties that it
            // creates.
            InitializeComponent();
            FrmSavCard = this;
            _frmMain = frmMain;
            // Counted once for each dialog constructed, whether or not a payment follows.
            RetailGlobal.PayCardNum++;
            lbSpecLstTotalAmt.Text = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
            lbSpecLstTotalAmtSend.Text = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
            // The amount due is kept only as text. Every later use parses it back, so the format
            // from PosSaleAmtPoint must stay parseable by decimal.TryParse and SIString.TryDec.
            _lbMaxAmt_val = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            _realMoney2 = maxPayAmt;
            //总折扣比例限制
            if (RetailGlobal.VipRatioAmtTopLimit > 0 && RetailGlobal.VipRatioAmtTopLimit <= 100)
            {
                // The payment binding on the main form is expected to hold a List<t_rm_payflow>;
                // the as-cast gives null for anything else.
                var dataSource = _frmMain.bindingPayFlow.DataSource;
                List<t_rm_payflow> payFlowList = dataSource as List<t_rm_payflow>;

                decimal savAmt = 0.00M;
                List<t_rm_payflow> savPayList = payFlowList.FindAll(p => p.pay_way == "SAV");
                if (savPayList != null && savPayList.Count > 0)
                {
                    savPayList.ForEach(p => { savAmt += p.pay_amount; });
                }

                _tbxAmt_val = ((realMoney * (RetailGlobal.VipRatioAmtTopLimit / 100) - savAmt) < 0 ? 0 : (realMoney * (RetailGlobal.VipRatioAmtTopLimit / 100) - savAmt)).ToString(RetailGlobal.PosSaleAmtPoint);
            }
            else
            {
                _tbxAmt_val = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            }
            // These fields must be set before the switch, because SetSpecSaveList, called in the
            // PayAmt case, reads _realMoney, _realMoney2, _savPayState and _lstSaleFlow.
            _realMoney = realMoney;
            _savPayState = savState;
            _lstSaleFlow = lstSaleFlow;
            this._isSavePlan = isSavePlan;
            switch (_savPayState)
            {
                case SavPayState.PayAmt:
                    lbTitle.Text = Language.GetString("店播券付款");
                    // Only the PayAmt case loads coupons, and it needs the main form's VIP record
                    // for the face id used in the query.
                    _savCardNo = cardNo.Trim();
                    _vipFaceId = _frmMain.VipInfo.face_id.Trim();

                    // Runs last in this case, after the card number, the face id and the fields
                    // set above are in place.
                    SetSpecSaveList();

                    break;
                // A cancel starts with the full amount still to pay, which replaces any ratio cap
                // worked out above.
                case SavPayState.PayCancel:
                    lbTitle.Text = Language.GetString("店播券取消");
                    _payNum = payNum;
                    _savCardNo = cardNo.Trim();
                    _tbxAmt_val = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);

                    // When the pay flow carries a coupon flow id in other1, nothing is left to
                    // pay, the memo text decides which total label shows the amount, and the
                    // coupon rows are loaded already ticked.
                    if (rtnPayFlow != null && !string.IsNullOrEmpty(rtnPayFlow.other1))
                    {
                        _tbxAmt_val = 0.ToString(RetailGlobal.PosSaleAmtPoint);

                        _rtnPayFlow = rtnPayFlow;

                        if (rtnPayFlow.memo.Contains("专项储值"))
                        {
                            lbSpecLstTotalAmt.Text = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                        }
                        else if (rtnPayFlow.memo.Contains("专项赠送储值"))
                        {
                            lbSpecLstTotalAmtSend.Text = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                        }

                        // If other1 does not parse as a number, flowId stays 0 and the grid is
                        // left unbound.
                        decimal flowId = 0;
                        decimal.TryParse(rtnPayFlow.other1, out flowId);
                        if (flowId > 0)
                        {
                            SetSpecSaveList(flowId, maxPayAmt);
                        }
                    }
                    break;
                // A refund loads coupon ids only when the main form has a source flow number for
                // the return. PayCard's refund branch reads CouponIdList, so this block is what
                // fills it.
                case SavPayState.BackAmt:
                    lbTitle.Text = "店播券退款";
                    _savCardNo = cardNo.Trim();
                    if (_frmMain != null && !string.IsNullOrEmpty(_frmMain.ReturnSrcFlowNo))
                    {
                        CouponIdList = new List<CouponRecordList>();
                        // The memo holds comma-separated coupon ids, and empty entries are
                        // skipped. For example, "101,102," yields ids 101 and 102. An entry that
                        // is not a whole number makes Convert.ToInt64 throw out of the
                        // constructor.
                        string[] couponIdArr = rtnPayFlow.memo.Split(',');
                        foreach (string item in couponIdArr)
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                CouponRecordList couponRecordList = new CouponRecordList();
                                couponRecordList.id = Convert.ToInt64(item);
                                this.CouponIdList.Add(couponRecordList);
                            }
                        }
                        // PayCard later reads this label back as the refund amount.
                        lbSpecLstTotalAmt.Text = rtnPayFlow.pay_amount.ToString(RetailGlobal.PosSaleAmtPoint);
                    }
                    break;
                default:
                    break;
            }

            // Reset so that the first Activated event runs the one-time block.
            _formLoaded = false;
            string flowNo = Gfunc.GetFlowNo(false);
            //记录操作信息
            RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = flowNo, operType = "DBQ", money = 0.00M, strMemo = "进入店播券付款界面初始化完成", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0.00M, isGenFlowNo = false });
        }

        private void FrmStorePlayPay_Load(object sender, EventArgs e)
        {
            // Clears the grid's columns and defines the named ones that the rest of the code reads
            // cells from (chk_item, available_amt, flow_id, couponId, value_type and others). Each
            // column's DataPropertyName matches a name in the displayColumns lists used when
            // binding.
            FillColumns(dgvSpecList);
        }

        private void FrmStorePlayPay_Activated(object sender, EventArgs e)
        {
            // Set on every activation, so a later Deactivate clears the customer display.
            _needSpecial = true;

            if (_frmMain != null)
            {
                // Runs on every activation, before the one-time check below.
                _frmMain.SetTotalAmt();
            }
            if (_formLoaded)
            {
                return;
            }
            _formLoaded = true;
            Application.DoEvents();
            Cursor = Cursors.WaitCursor;
            Cursor = Cursors.Default;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to Cancel tells a modal caller that nothing was paid.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            PayCard();
        }

        /// <summary>
        /// Gives outside code the same checks and payment path as the confirm button and the F5
        /// key.
        /// </summary>
        public void Pay()
        {
            PayCard();
        }

        /// <summary>
        /// Builds one row per tendered VIP item, with remain_amt = remain_qty × sale_price (for
        /// example 2 × 15.50 = 31.00), and adds each limit_amt to otherAmt through the ref
        /// parameter. The caller must make sure _lstTendVipInfo is not null.
        /// </summary>
        private DataTable GetDtTendVipInfo(ref decimal otherAmt)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("item_no"));
            dt.Columns.Add(new DataColumn("real_qty"));
            dt.Columns.Add(new DataColumn("sale_price"));
            dt.Columns.Add(new DataColumn("remain_qty"));
            dt.Columns.Add(new DataColumn("remain_amt"));
            foreach (t_rm_tend_vip_info tend in _lstTendVipInfo)
            {
                DataRow dr = dt.NewRow();
                dr[0] = tend.item_no;
                dr[1] = tend.real_qty;
                dr[2] = tend.sale_price;
                dr[3] = tend.remain_qty;
                dr[4] = tend.remain_qty * tend.sale_price;
                dt.Rows.Add(dr);
                otherAmt += Convert.ToDecimal(tend.limit_amt);
            }
            return dt;
        }

        /// <summary>
        /// 付款验证函数
        /// </summary>
        private void PayCard()
        {
            // The lock serialises PayCard across threads. A monitor can be re-entered by the same
            // thread, so a second call on the UI thread is held back by _payStatic, not by this
            // lock.
            lock (this)
            {
                // The server must be reachable before anything is read or changed. On failure the
                // method only shows a message.
                if (RetailGlobal.ServerBll.TestConnection() == false)
                {
                    MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    return;
                }
                // For a payment this label holds the ticked total that CellContentClick wrote; for
                // a refund it holds the amount the constructor wrote. The read is outside the try
                // block, so text that does not parse reaches the caller rather than the catch
                // below.
                var needbackAmt = Convert.ToDecimal(this.lbSpecLstTotalAmt.Text.Trim());//总金额

                decimal maxPayAmt = 0.0M;
                decimal tbxamt = 0.0M;

                Gfunc.GetFlowNo();
                decimal.TryParse(_lbMaxAmt_val, out maxPayAmt);

                decimal specAmt = 0;
                decimal specAmtSend = 0;
                // Tracks how much of the amount due the ticked coupons have not yet covered, while
                // the allocation loop below runs.
                decimal lastShouldPay = maxPayAmt;
                try
                {
                    switch (_savPayState)
                    {
                        #region 储值卡付款
                        case SavPayState.PayAmt:

                            #region 校验单据金额

                            //验证付款金额合计
                            CouponIdList = new List<CouponRecordList>();
                            // Collects every ticked row as a coupon record. flow_id becomes the
                            // record id and couponId becomes its coupon id; both are sent to
                            // ProcGiftConsume.
                            foreach (DataGridViewRow row in dgvSpecList.Rows)
                            {
                                if (row.Cells["chk_item"] is DataGridViewCheckBoxCell)
                                {
                                    if (IsChecked(row))
                                    {
                                        CouponRecordList couponRecordList = new CouponRecordList();
                                        couponRecordList.id = Convert.ToInt64(row.Cells["flow_id"].Value);
                                        couponRecordList.couponId = Convert.ToInt64(row.Cells["couponId"].Value);
                                        this.CouponIdList.Add(couponRecordList);
                                    }
                                }

                            }

                            // At least one coupon must be ticked before a payment goes ahead.
                            if (CouponIdList.Count <= 0)
                            {
                                MessageBox.Show("请先选择礼券!", RetailGlobal.AppTitle);
                                return;
                            }
                            // Checked after the coupon list is rebuilt, so a second confirm after
                            // a successful payment still refreshes CouponIdList but pays nothing.
                            if (!_payStatic)
                            {
                                return;
                            }
                            if (_lstSpecSav != null && _lstSpecSav.Count > 0)
                            {
                                _lstSpecSav.Clear();
                            }
                            if (_lstSpecSavSend != null && _lstSpecSavSend.Count > 0)
                            {
                                _lstSpecSavSend.Clear();
                            }
                            // Fills specAmt or specAmtSend from the ticked rows in grid order
                            // until the amount due is used up. For example, with 50 due and ticked
                            // rows of 30 and 40, the first adds 30, the second adds the remaining
                            // 20, and any later rows are skipped. Every table bound to this grid
                            // is filtered to value_type '0', so those rows add to specAmt.
                            foreach (DataGridViewRow row in dgvSpecList.Rows)
                            {
                                if (lastShouldPay <= 0)
                                {
                                    continue;
                                }
                                // This test compares the stored cell value with the column's
                                // TrueValue "1" only, while the first loop also counts a tick the
                                // row click stored as true, which this one skips.
                                if ("1".Equals(row.Cells["chk_item"].Value))
                                {
                                    decimal value_amt = SIString.TryDec(row.Cells["available_amt"].Value);

                                    if (value_amt > 0)
                                    {
                                        if ("0".Equals(row.Cells["value_type"].Value))
                                        {
                                            if (lastShouldPay - value_amt >= 0) { specAmt += value_amt; }
                                            else { specAmt += lastShouldPay; }
                                        }
                                        else
                                        {
                                            if (lastShouldPay - value_amt >= 0) { specAmtSend += value_amt; }
                                            else { specAmtSend += lastShouldPay; }
                                        }
                                        if (lastShouldPay - value_amt >= 0)
                                        {
                                            lastShouldPay -= value_amt;
                                        }
                                        else
                                        {
                                            lastShouldPay = 0;
                                        }

                                    }
                                }
                            }

                            // The amount to settle is capped at the amount due, and the text value
                            // is updated to match. For example, a coupon total of 80.00 with 50.00
                            // due is cut to 50.00.
                            if (needbackAmt > maxPayAmt)
                            {
                                needbackAmt = SIString.TryDec(maxPayAmt);
                                _tbxAmt_val = needbackAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                            }
                            if (needbackAmt > maxPayAmt)
                            {
                                StringBuilder sbErr = new StringBuilder();
                                sbErr.AppendLine("现付金额不能大于应付金额。");
                                MessageBox.Show(sbErr.ToString(), RetailGlobal.AppTitle);
                                return;
                            }

                            // With nothing allocated, a full-payment dialog accepts only a total
                            // exactly equal to the amount due.
                            if (_firPayAll && specAmt + specAmtSend <= 0)
                            {
                                if (needbackAmt != maxPayAmt)
                                {
                                    StringBuilder sbErr = new StringBuilder();
                                    sbErr.AppendLine("现付金额不等于应付金额。");
                                    MessageBox.Show(sbErr.ToString(), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            // When coupons supplied an amount, a zero total is allowed but a
                            // negative one is not; otherwise the total must be above zero.
                            if (specAmt + specAmtSend > 0)
                            {
                                if (needbackAmt < 0)
                                {
                                    StringBuilder sbErr = new StringBuilder();
                                    sbErr.AppendLine("现付金额不能是负数。");
                                    MessageBox.Show(sbErr.ToString(), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            else if (needbackAmt <= 0)
                            {
                                StringBuilder sbErr = new StringBuilder();
                                sbErr.AppendLine("现付金额需大于零。");
                                MessageBox.Show(sbErr.ToString(), RetailGlobal.AppTitle);
                                return;
                            }
                            DataTable dt_tendVipInfo = null;
                            decimal otherAmt = 0.0M;
                            // otherAmt adds up the tendered items' limit_amt. When it equals the
                            // whole amount due, the amount still unpaid by coupons is used in its
                            // place.
                            if (_lstTendVipInfo != null && _lstTendVipInfo.Count > 0)
                            {
                                dt_tendVipInfo = GetDtTendVipInfo(ref otherAmt);
                                if (otherAmt == RealMoney)
                                {
                                    otherAmt = RealMoney2;
                                }
                            }
                            if (dt_tendVipInfo == null)
                            {
                                dt_tendVipInfo = new DataTable();
                            }
                            dt_tendVipInfo.TableName = "t_rm_vip_info";
                            if (specAmt + specAmtSend > 0)
                            {
                                if (needbackAmt < 0)
                                {
                                    StringBuilder sbErr = new StringBuilder();
                                    sbErr.AppendLine("现付金额不能是负数。");
                                    MessageBox.Show(sbErr.ToString(), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            else if (needbackAmt <= 0)
                            {
                                StringBuilder sbErr = new StringBuilder();
                                sbErr.AppendLine("现付金额需大于零。");
                                MessageBox.Show(sbErr.ToString(), RetailGlobal.AppTitle);
                                return;
                            }

                            // Records the settled amount, which is the label total after the cap
                            // above.
                            _specMoney = needbackAmt;

                            string flowNo1 = Gfunc.GetFlowNo(false);
                            RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = flowNo1, operType = "DBQ", money = needbackAmt, strMemo = "开始进行店播券付款", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0.00M, isGenFlowNo = false });
                            RealPayCard = SavCardId;
                            // Set to zero once the checks pass, before coupons are consumed.
                            _realMoney2 = 0;//储值扣减后的金额

                            // The amount reported back through SavCardAmt is the capped label
                            // total, not the per-row allocation. For example, with 50 due and 80
                            // ticked, it is 50.
                            specAmt = needbackAmt;

                            // This flag stops a second confirm from running the coupon path again
                            // once a payment in this dialog has gone through; a failed consume
                            // sets it back so the payment can be tried again.
                            _payStatic = false;

                            #endregion

                            //店播扣减POS弹框
                            if (!StorePlayFaceMarager.ProcGiftConsume(globalId, globalDeviceId, CouponIdList, _lstSaleFlow, _lbMaxAmt_val, _savCardNo))
                            {
                                _payStatic = true;
                                MessageBox.Show("店播券扣减失败!", RetailGlobal.AppTitle);
                                return;
                            }
                            RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = flowNo1, operType = "DBQ", money = needbackAmt, strMemo = "店播券付款成功", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0.00M, isGenFlowNo = false });

                            break;
                        #endregion

                        #region 储值卡退款
                        case SavPayState.BackAmt:
                            //退款扩展 
                            List<long> couponIds = new List<long>();
                            foreach (var item in CouponIdList)
                            {
                                couponIds.Add(item.id);
                            }
                            bool flagBackAmt = StorePlayFaceMarager.ProcGiftRet(couponIds, CouponIdList, _lbMaxAmt_val, _savCardNo);
                            if (!flagBackAmt) { MessageBox.Show("店播券退款失败!", RetailGlobal.AppTitle); return; }
                            _svpMoney = tbxamt;
                            _savMoney = needbackAmt;
                            _specMoney = _realMoney2;
                            _specMoneySend = specAmtSend;
                            specAmt = needbackAmt;

                            break;
                            #endregion
                    }
                    // Reached after either branch succeeds. For PayCancel the switch has no
                    // branch, so a confirm just closes with OK and a settled amount of zero.
                    // Setting DialogResult closes a form shown modally.
                    _savCardAmt = SIString.TryDec(specAmt);
                    _isStore = true;
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    // After an exception, the server is asked whether a payment of needbackAmt was
                    // recorded under the current flow number. If it was, the dialog ends as a
                    // success; otherwise the error is shown and logged.
                    bool payed = RetailGlobal.ServerBll.CheckSavPay(Gfunc.GetFlowNo(false), needbackAmt);
                    if (payed)
                    {
                        _savCardAmt = SIString.TryDec(specAmt);
                        _isStore = true;
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show(ex.Message.ToString(), RetailGlobal.AppTitle);
                        RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = Gfunc.GetFlowNo(false), operType = "SAV", money = needbackAmt, strMemo = "储值付款出现异常：" + ex.Message.ToString(), operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0.00M, isGenFlowNo = false });
                    }
                }
            }
        }
        #region 组织数据
        /// <summary>
        /// Rebuilds the grid's columns from scratch. The check box stores "1" for ticked and "0"
        /// for unticked, which matches the string chk_item column the loaders add with a default of
        /// "0". The hidden columns carry the ids and flags that PayCard and the amount helpers read
        /// by name.
        /// </summary>
        private void FillColumns(DataGridView dgv)
        {
            dgv.Columns.Clear();
            DataGridViewCheckBoxColumn colcheckItem = new DataGridViewCheckBoxColumn();
            colcheckItem.Name = "chk_item";
            colcheckItem.DataPropertyName = "chk_item";
            colcheckItem.HeaderText = "选择";
            colcheckItem.TrueValue = "1";
            colcheckItem.FalseValue = "0";
            colcheckItem.Width = 100;
            dgv.Columns.Add(colcheckItem);

            DataGridViewTextBoxColumn colItemName = new DataGridViewTextBoxColumn();
            colItemName.DataPropertyName = "available_amt";
            colItemName.HeaderText = "赠送可用金额";
            colItemName.Name = "available_amt";
            colItemName.ReadOnly = true;
            colItemName.Width = 110;
            dgv.Columns.Add(colItemName);

            DataGridViewTextBoxColumn colREAM_QTY = new DataGridViewTextBoxColumn();
            colREAM_QTY.DataPropertyName = "remain_amt";
            colREAM_QTY.HeaderText = "赠送剩余金额";
            colREAM_QTY.Name = "remain_amt";
            colREAM_QTY.ReadOnly = true;
            colREAM_QTY.Width = 110;
            dgv.Columns.Add(colREAM_QTY);

            DataGridViewTextBoxColumn colSALE_PRICE = new DataGridViewTextBoxColumn();
            colSALE_PRICE.DataPropertyName = "check_items";
            colSALE_PRICE.HeaderText = "使用限制";
            colSALE_PRICE.Name = "check_items";
            colSALE_PRICE.ReadOnly = true;
            colSALE_PRICE.Width = 290;
            dgv.Columns.Add(colSALE_PRICE);

            DataGridViewTextBoxColumn colCHECK_FLAG_DESC = new DataGridViewTextBoxColumn();
            colCHECK_FLAG_DESC.DataPropertyName = "check_flag_desc";
            colCHECK_FLAG_DESC.HeaderText = "项目类型";
            colCHECK_FLAG_DESC.Name = "check_flag_desc";
            dgv.Columns.Add(colCHECK_FLAG_DESC);

            DataGridViewTextBoxColumn colFlowId = new DataGridViewTextBoxColumn();
            colFlowId.DataPropertyName = "flow_id";
            colFlowId.Name = "flow_id";
            colFlowId.Visible = false;
            dgv.Columns.Add(colFlowId);

            DataGridViewTextBoxColumn colAccNum = new DataGridViewTextBoxColumn();
            colAccNum.DataPropertyName = "acc_num";
            colAccNum.Name = "acc_num";
            colAccNum.Visible = false;
            dgv.Columns.Add(colAccNum);

            DataGridViewTextBoxColumn colDecNum = new DataGridViewTextBoxColumn();
            colDecNum.DataPropertyName = "dec_num";
            colDecNum.Name = "dec_num";
            colDecNum.Visible = false;
            dgv.Columns.Add(colDecNum);

            DataGridViewTextBoxColumn colValueType = new DataGridViewTextBoxColumn();
            colValueType.DataPropertyName = "value_type";
            colValueType.Name = "value_type";
            colValueType.Visible = false;
            dgv.Columns.Add(colValueType);

            DataGridViewTextBoxColumn colCheckFlag = new DataGridViewTextBoxColumn();
            colCheckFlag.DataPropertyName = "check_flag";
            colCheckFlag.Name = "check_flag";
            colCheckFlag.Visible = false;
            dgv.Columns.Add(colCheckFlag);

            DataGridViewTextBoxColumn colCouponId = new DataGridViewTextBoxColumn();
            colCouponId.DataPropertyName = "couponId";
            colCouponId.Name = "couponId";
            colCouponId.Visible = false;
            dgv.Columns.Add(colCouponId);            
        }
        #endregion

        private void SetSpecSaveList()
        {
            // Coupons are loaded only for an ordinary payment, while connected, and not when the
            // main form is selling with a custom order flow open.
            if ((_frmMain != null && _frmMain.CurSaleWay == PosSaleWay.Sale && _frmMain.IsOpenCusOrderFlow) || _savPayState == SavPayState.PayCancel || _savPayState == SavPayState.BackAmt || !RetailGlobal.IsConnectonServer)
            {
                return;
            }

            #region 调用接口
            DataTable dt = new DataTable();
            string msg = "";
            
            int id = 0;
            int deviceId = 0;
            // Queries the member's coupons by VIP card id and face id. The service also returns an
            // id and a device id through ref, and PayCard needs them later for the consume call.
            dt = StorePlayFaceMarager.GetGiftInfoDt(ref msg, _frmMain.VipInfo.card_id, ref id, ref deviceId, _vipFaceId);
            globalId = id;
            globalDeviceId = deviceId;


            Gfunc.WriteErrorLog(string.Format("【店播云-礼券测试日志】记录id-globalId:{0},deviceId-globalDeviceId:{1}", globalId, globalDeviceId));

            // With no coupons, the message the service returned is shown and the grid stays
            // unbound.
            if (dt == null || dt.Rows.Count <= 0)
            {
                lbMsg.Text = msg;
                return;
            }
            #endregion

            #region 数据组织

            // Every row starts unticked ("0") and gets an available amount that the loop below
            // sets.
            DataColumn dcolChkItem = new DataColumn("chk_item", typeof(string));
            dcolChkItem.DefaultValue = "0";
            dt.Columns.Add(dcolChkItem);

            DataColumn dcolAvailableAmt = new DataColumn("available_amt", typeof(decimal));
            dcolAvailableAmt.DefaultValue = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
            dt.Columns.Add(dcolAvailableAmt);
            if (dt != null && dt.Rows.Count > 0)
            {
                List<t_rm_saleflow> saleFlowList = GetSaleList();
                List<t_rm_payflow> payFlowList = GetPayList();
                decimal total = 0.00M;
                decimal payAmt = 0.00M;
                // Computed once, from every coupon row returned, before the per-row loop.
                decimal specMaxPayableAmt = GetSpecMaxPayableAmt(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row's check_items is a comma-separated list, compared
                    // case-insensitively by upper-casing both sides.
                    string itemNo = SIString.TryStr(dr["check_items"]);
                    List<string> arr = new List<string>(itemNo.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    arr = arr.Select(x => x.ToUpper()).ToList();
                    total = 0.00M;
                    payAmt = 0.00M;
                    if (saleFlowList != null)
                    {
                        // Only rows with check_flag "I" start from a sales total here: the
                        // sale_money of lines whose item_subno is in the list. Rows with other
                        // flags start at zero, so they stay at or below zero unless the
                        // _specItemNo override below applies, and CellBeginEdit then stops them
                        // being ticked.
                        if ("I".Equals(dr["check_flag"]))
                        {
                            total = saleFlowList.Where(x => arr.Contains(x.item_subno.ToUpper())).Sum(x => x.sale_money);
                        }
                        if (payFlowList != null && payFlowList.Count > 0)
                        {
                            // Takes off what earlier SAV payments already paid with this coupon,
                            // matched on other1 = flow_id.
                            payAmt = payFlowList.Where(x => "SAV".Equals(x.pay_way) && dr["flow_id"].ToString().Equals(x.other1)).Sum(x => x.pay_amount);
                            if (payAmt > 0)
                            {
                                total -= payAmt;
                            }

                            if (total > 0)
                            {
                                //已付券
                                payAmt = payFlowList.Where(x => "SAV".Equals(x.pay_way) && !string.IsNullOrEmpty(x.other1)).Sum(x => x.pay_amount);
                                if ((payAmt + total) > specMaxPayableAmt)
                                {
                                    total -= (payAmt + total) - specMaxPayableAmt;
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo) && arr.Contains(_specItemNo.ToUpper()))
                    {
                        total = _realMoney;
                    }

                    // Stored as text in a decimal column. It is then lowered to the smaller of the
                    // coupon's remain_amt and the amount due. For example, total 70, remain_amt 50
                    // and 60 due give an available amount of 50.00.
                    dr["available_amt"] = total.ToString(RetailGlobal.PosSaleAmtPoint);
                    if (total > 0)
                    {
                        decimal remainAmt = SIString.TryDec(dr["remain_amt"]);
                        decimal data = Math.Min(remainAmt, _realMoney2);
                        if (total > data)
                        {
                            dr["available_amt"] = data.ToString(RetailGlobal.PosSaleAmtPoint);
                        }
                    }
                }
            }
            string[] displayColumns = new string[] { 
                                            "chk_item",
                                            "available_amt", 
                                            "remain_amt", 
                                            "check_flag_desc",                                       
                                            "check_items" ,
                                            "flow_id",
                                            "acc_num",
                                            "dec_num",
                                            "value_type" ,
                                            "check_flag",
                                            "couponId"
            };
            // Binds a copy of the table, filtered to value_type '0' and reduced to displayColumns
            // in that order, so the grid never edits the table returned by the service.
            dgvSpecList.DataSource = new DataView(dt.Copy(), "value_type='0'", string.Empty, System.Data.DataViewRowState.CurrentRows).ToTable(false, displayColumns);

            #endregion
        }

        /// <summary>
        /// Used by the cancel path: loads the coupon rows paid under flowId, ticks each one with
        /// the whole paid amount, and disables the grid so the selection cannot change.
        /// </summary>
        private void SetSpecSaveList(decimal flowId, decimal payAmt)
        {
            if (!RetailGlobal.IsConnectonServer)
            {
                return;
            }
            DataTable dt_specsav = new DataTable();

            // Reads the coupon rows for this flow id from the server, then adds the same chk_item
            // and available_amt columns as the payment loader.
            dt_specsav = RetailGlobal.ServerBll.GetSpecSav(flowId);
            DataColumn dcolChkItem = new DataColumn("chk_item", typeof(string));
            dcolChkItem.DefaultValue = "0";
            dt_specsav.Columns.Add(dcolChkItem);

            DataColumn dcolAvailableAmt = new DataColumn("available_amt", typeof(decimal));
            dcolAvailableAmt.DefaultValue = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
            dt_specsav.Columns.Add(dcolAvailableAmt);

            if (dt_specsav != null && dt_specsav.Rows.Count > 0)
            {
                foreach (DataRow dr in dt_specsav.Rows)
                {
                    dr["available_amt"] = payAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    dr["chk_item"] = "1";
                }
            }
            string[] displayColumns = new string[] { 
                                            "chk_item",
                                            "available_amt", 
                                            "remain_amt", 
                                            "check_flag_desc",                                       
                                            "check_items" ,
                                            "flow_id",
                                            "acc_num",
                                            "dec_num",
                                            "value_type" ,
                                            "check_flag",
                                            "couponId"
                                        };
            // Same filter and column list as the payment loader, so PayCard and the click handlers
            // find the same cells.
            dgvSpecList.DataSource = new DataView(dt_specsav.Copy(), "value_type='0'", string.Empty, System.Data.DataViewRowState.CurrentRows).ToTable(false, displayColumns);

            dgvSpecList.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the coupon rows that a sale paid with, by finding coupon flow ids in the local
        /// pay-flow rows for flowNo and then loading those coupons from the server.
        /// </summary>
        private void SetSpecSaveList(string flowNo)
        {
            if (!RetailGlobal.IsConnectonServer)
            {
                return;
            }
            // Reads the local pay-flow rows for the flow number. Their other1 values are the
            // coupon flow ids.
            DataTable dt_specsav_ref = RetailGlobal.Bll.GetSpecSavPayFlow(flowNo);
            if (dt_specsav_ref == null || dt_specsav_ref.Rows.Count == 0)
            {
                return;
            }
            StringBuilder returnFlowNo = new StringBuilder();
            foreach (DataRow dr in dt_specsav_ref.Rows)
            {
                // Builds a quoted, comma-separated list. For example, other1 values A1 and B2 give
                // 'A1','B2' once the trailing comma is removed below.
                if (dr["other1"] != null && (dr["other1"] != DBNull.Value) && !string.Empty.Equals(dr["other1"]))
                {
                    returnFlowNo.AppendFormat("'{0}',", dr["other1"]);
                }
            }
            if (returnFlowNo.Length == 0)
            {
                return;
            }
            returnFlowNo.Remove(returnFlowNo.Length - 1, 1);
            DataTable dt_specsav = RetailGlobal.ServerBll.GetSpecSavByFlowNo(returnFlowNo.ToString());
            DataColumn dcolChkItem = new DataColumn("chk_item", typeof(string));
            dcolChkItem.DefaultValue = "0";
            dt_specsav.Columns.Add(dcolChkItem);

            DataColumn dcolAvailableAmt = new DataColumn("available_amt", typeof(decimal));
            dcolAvailableAmt.DefaultValue = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
            dt_specsav.Columns.Add(dcolAvailableAmt);

            if (dt_specsav != null && dt_specsav.Rows.Count > 0)
            {
                decimal specAmt = 0;
                decimal specAmtSend = 0;
                foreach (DataRow dr in dt_specsav.Rows)
                {
                    // Only a refund that has a source flow number, or both special values set,
                    // ticks rows. Each coupon gets the amount its matching pay row paid, split
                    // into specAmt or specAmtSend by value_type.
                    if (_savPayState == SavPayState.BackAmt)
                    {
                        if (_frmMain != null && !string.IsNullOrEmpty(_frmMain.ReturnSrcFlowNo) || !string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo))
                        {
                            DataRow[] pr_row = dt_specsav_ref.Select(string.Format("other1='{0}'", dr["flow_id"]));
                            if (pr_row.Length > 0)
                            {
                                decimal amt = Convert.ToDecimal(pr_row[0]["pay_amount"]);
                                if (amt > 0)
                                {
                                    if ("0".Equals(dr["value_type"]))
                                    {
                                        specAmt += amt;
                                    }
                                    else
                                    {
                                        specAmtSend += amt;
                                    }
                                    dr["available_amt"] = amt.ToString(RetailGlobal.PosSaleAmtPoint);
                                    dr["chk_item"] = "1";
                                }
                            }
                        }
                    }
                }
                if (specAmt + specAmtSend > 0)
                {
                    decimal toBePaidAmt = 0;
                    decimal.TryParse(_tbxAmt_val, out toBePaidAmt);
                    // When the paid coupons add up to more than is still due, nothing is left to
                    // pay, and rows are cut back in order to fit. For example, with 50 due and
                    // rows of 30 and 40, the first keeps 30, the second is cut to 20, and any
                    // later rows are zeroed and unticked.
                    if (toBePaidAmt - specAmt - specAmtSend < 0)
                    {
                        _tbxAmt_val = 0.ToString(RetailGlobal.PosSaleAmtPoint);
                        decimal ammAmt = toBePaidAmt;
                        foreach (DataRow dr in dt_specsav.Rows)
                        {
                            if (ammAmt <= 0)
                            {
                                if ("0".Equals(dr["value_type"]))
                                {
                                    specAmt -= SIString.TryDec(dr["available_amt"]);
                                }
                                else
                                {
                                    specAmtSend -= SIString.TryDec(dr["available_amt"]);
                                }
                                dr["available_amt"] = 0;
                                dr["chk_item"] = "0";
                                continue;
                            }
                            if (_savPayState == SavPayState.BackAmt)
                            {
                                if (_frmMain != null && !string.IsNullOrEmpty(_frmMain.ReturnSrcFlowNo) || !string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo))
                                {
                                    DataRow[] pr_row = dt_specsav_ref.Select(string.Format("other1='{0}'", dr["flow_id"]));
                                    if (pr_row.Length > 0)
                                    {
                                        decimal amt = Convert.ToDecimal(pr_row[0]["pay_amount"]);
                                        if (ammAmt < amt)
                                        {
                                            if ("0".Equals(dr["value_type"]))
                                            {
                                                specAmt -= amt - ammAmt;
                                            }
                                            else
                                            {
                                                specAmtSend -= amt - ammAmt;
                                            }
                                            amt = ammAmt;
                                            dr["available_amt"] = amt.ToString(RetailGlobal.PosSaleAmtPoint);
                                            dr["chk_item"] = "1";
                                            ammAmt = 0;
                                        }
                                        else
                                        {
                                            ammAmt -= amt;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else { _tbxAmt_val = (toBePaidAmt - specAmt-specAmtSend).ToString(RetailGlobal.PosSaleAmtPoint); }

                    lbSpecLstTotalAmt.Text = specAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    lbSpecLstTotalAmtSend.Text = specAmtSend.ToString(RetailGlobal.PosSaleAmtPoint);
                }
                string[] displayColumns = new string[] { 
                                            "chk_item",
                                            "available_amt", 
                                            "remain_amt", 
                                            "check_flag_desc",                                       
                                            "check_items" ,
                                            "flow_id",
                                            "acc_num",
                                            "dec_num",
                                            "value_type" ,
                                            "check_flag",
                                            "couponId"
                                        };
                dgvSpecList.DataSource = new DataView(dt_specsav.Copy(), "value_type='0'", string.Empty, System.Data.DataViewRowState.CurrentRows).ToTable(false, displayColumns);

                // As in the cancel loader, the grid is locked once its rows are set.
                dgvSpecList.Enabled = false;
            }
        }

        /// <summary>
        /// Chooses the sale lines used for coupon limits: the main form's live list for a sale with
        /// a custom order flow open, the server lines of gz_flow_no when IsGZHK is set, or
        /// otherwise the list passed to the constructor. Lines built from the server carry only
        /// flow_no, item_no, item_brand, item_clsno and sale_money, and the method returns null
        /// when that query finds nothing.
        /// </summary>
        private List<t_rm_saleflow> GetSaleList()
        {
            List<t_rm_saleflow> saleFlowList = null;
            if (_frmMain != null && _frmMain.CurSaleWay == PosSaleWay.Sale && _frmMain.IsOpenCusOrderFlow)
            {
                saleFlowList = _frmMain.ListSaleFlow;
            }
            else if (_frmMain != null && _frmMain.IsGZHK && !string.IsNullOrEmpty(_frmMain.gz_flow_no))
            {
                DataTable dt_saleflow_tmp = RetailGlobal.ServerBll.GetGZSaleFlow(_frmMain.gz_flow_no);
                if (dt_saleflow_tmp != null && dt_saleflow_tmp.Rows.Count > 0)
                {
                    saleFlowList = new List<t_rm_saleflow>();
                    foreach (DataRow item in dt_saleflow_tmp.Rows)
                    {
                        saleFlowList.Add(new t_rm_saleflow()
                        {
                            flow_no = SIString.TryStr(item["flow_no"]),
                            item_no = SIString.TryStr(item["item_no"]),
                            item_brand = SIString.TryStr(item["item_brand"]),
                            item_clsno = SIString.TryStr(item["item_clsno"]),
                            sale_money = SIString.TryDec(item["sale_money"])
                        });
                    }
                }
            }
            else
            { saleFlowList = _lstSaleFlow; }
            return saleFlowList;
        }

        /// <summary>
        /// Gives null when there is no main form. Callers then skip every step that takes off
        /// earlier payments.
        /// </summary>
        private List<t_rm_payflow> GetPayList()
        {
            if (_frmMain != null)
            {
                return _frmMain.ListPayFlow;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Works out how much the ticked coupons, together with coupons already used on this sale,
        /// may cover: the sale_money of the lines they match, minus all coupon SAV payments, never
        /// below zero. For example, 120 of matched lines and 30 already paid give 90. A sale line
        /// matched by several coupons is counted once, because the sum runs over the sale lines
        /// rather than over itemNos.
        /// </summary>
        private decimal GetSpecMaxPayableAmt()
        {
            if (!string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo))
            {
                return _realMoney;
            }
            decimal specMaxPayableAmt = 0.0M;
            List<t_rm_saleflow> saleFlowList = GetSaleList();
            if (saleFlowList != null && saleFlowList.Count > 0)
            {
                List<t_rm_payflow> payFlowList = GetPayList();
                List<string> itemNos = new List<string>();
                List<string> specFlowIds = new List<string>();
                Action<DataGridViewRow> collectRow = (row) =>
                {
                    if ("1".Equals(row.Cells["chk_item"].Value))
                    {
                        List<string> itemNos2 = GetItemNos(saleFlowList, row);
                        if (itemNos2 != null && itemNos2.Count > 0)
                        {
                            itemNos.AddRange(itemNos2);
                        }
                        specFlowIds.Add(row.Cells["flow_id"].Value.ToString());
                    }
                };
                foreach (DataGridViewRow row in dgvSpecList.Rows)
                {
                    collectRow(row);
                }

                if (payFlowList != null && payFlowList.Count > 0)
                {
                    List<string> itemNos3 = GetItemNos(saleFlowList, payFlowList, specFlowIds);
                    if (itemNos3 != null && itemNos3.Count > 0)
                    {
                        itemNos.AddRange(itemNos3);
                    }
                }

                if (itemNos.Count > 0)
                {
                    specMaxPayableAmt = saleFlowList.Where(x => itemNos.Contains(x.item_no)).Sum(x => x.sale_money);
                    if (payFlowList != null && payFlowList.Count > 0)
                    {
                        decimal payAmt = payFlowList.Where(x => "SAV".Equals(x.pay_way) && !string.IsNullOrEmpty(x.other1)).Sum(x => x.pay_amount);
                        specMaxPayableAmt -= payAmt;
                        if (specMaxPayableAmt < 0)
                        {
                            specMaxPayableAmt = 0;
                        }
                    }
                }
            }
            return specMaxPayableAmt;
        }

        /// <summary>
        /// Same idea as the parameterless overload, but it takes every row of the given table
        /// instead of the ticked grid rows, and it does not take off earlier payments;
        /// SetSpecSaveList does that for each row.
        /// </summary>
        private decimal GetSpecMaxPayableAmt(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return 0.0M;
            }
            decimal specMaxPayableAmt = 0.0M;
            List<t_rm_saleflow> saleFlowList = GetSaleList();
            if (saleFlowList != null && saleFlowList.Count > 0)
            {
                List<t_rm_payflow> payFlowList = GetPayList();
                List<string> itemNos = new List<string>();
                List<string> specFlowIds = new List<string>();
                Action<DataRow> collectRow = (row) =>
                {
                    List<string> itemNos2 = GetItemNos(saleFlowList, row);
                    if (itemNos2 != null && itemNos2.Count > 0)
                    {
                        itemNos.AddRange(itemNos2);
                    }
                    specFlowIds.Add(row["flow_id"].ToString());
                };
                foreach (DataRow row in dt.Rows)
                {
                    collectRow(row);
                }

                if (payFlowList != null && payFlowList.Count > 0)
                {
                    List<string> itemNos3 = GetItemNos(saleFlowList, payFlowList, specFlowIds);
                    if (itemNos3 != null && itemNos3.Count > 0)
                    {
                        itemNos.AddRange(itemNos3);
                    }
                }

                if (itemNos.Count > 0)
                {
                    specMaxPayableAmt = saleFlowList.Where(x => itemNos.Contains(x.item_no)).Sum(x => x.sale_money);
                }
            }
            return specMaxPayableAmt;
        }

        /// <summary>
        /// Finds item numbers covered by coupons paid earlier on this sale that are not in
        /// specFlowIds, by loading those coupons from the server and matching each one against the
        /// sale lines. It returns null when any input is missing or empty.
        /// </summary>
        private List<string> GetItemNos(List<t_rm_saleflow> saleList, List<t_rm_payflow> payList, List<string> specFlowIds)
        {
            if (saleList == null || saleList.Count == 0 || payList == null || payList.Count == 0 || specFlowIds == null || specFlowIds.Count == 0)
            {
                return null;
            }
            List<string> itemNos = new List<string>();
            if (payList.Any(x => "SAV".Equals(x.pay_way) && !string.IsNullOrEmpty(x.other1) && !specFlowIds.Contains(x.other1)))
            {
                List<string> specFlowIds2 = payList.Where(x => "SAV".Equals(x.pay_way) && !string.IsNullOrEmpty(x.other1) && !specFlowIds.Contains(x.other1)).Select(x => x.other1).ToList();
                // Joins the ids with ',' between them and adds no outer quotes. For example, ids A
                // and B give A','B.
                string specFlowNos = string.Format("{0}", string.Join("','", specFlowIds2));
                DataTable specSavDt = RetailGlobal.ServerBll.GetSpecSavByFlowNo(specFlowNos);
                if (specSavDt != null && specSavDt.Rows.Count > 0)
                {
                    List<string> itemNos2;
                    foreach (DataRow row in specSavDt.Rows)
                    {
                        itemNos2 = GetItemNos(saleList, row);
                        if (itemNos2 != null && itemNos2.Count > 0)
                        {
                            itemNos.AddRange(itemNos2);
                        }
                    }
                }
            }
            return itemNos;
        }

        /// <summary>
        /// Matches sale lines against one coupon row. Flag "C" matches the start of the class
        /// number and "B" the start of the brand, both ignoring case; "I" needs an exact item
        /// number ignoring case; any other flag gives null. For example, check_items "01,02" with
        /// flag "C" matches item_clsno "0105".
        /// </summary>
        private List<string> GetItemNos(List<t_rm_saleflow> saleList, DataRow row)
        {
            if (saleList == null || saleList.Count == 0 || row == null)
            {
                return null;
            }
            List<string> itemNos = null;
            string[] arr = row["check_items"].ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            arr = arr.Select(x => x.ToUpper()).ToArray();
            string check_flag = row["check_flag"].ToString();
            if ("C".Equals(check_flag))
            {
                itemNos = saleList.Where(x => arr.Any(y => x.item_clsno.StartsWith(y, true, CultureInfo.CurrentCulture))).Select(x => x.item_no).ToList();
            }
            else if ("B".Equals(check_flag))
            {
                itemNos = saleList.Where(x => arr.Any(y => x.item_brand.StartsWith(y, true, CultureInfo.CurrentCulture))).Select(x => x.item_no).ToList();
            }
            else if ("I".Equals(check_flag))
            {
                itemNos = saleList.Where(x => arr.Contains(x.item_no.ToUpper())).Select(x => x.item_no).ToList();
            }
            return itemNos;
        }

        /// <summary>
        /// Same matching as the DataRow overload, reading the values from grid cells instead.
        /// </summary>
        private List<string> GetItemNos(List<t_rm_saleflow> saleList, DataGridViewRow row)
        {
            if (saleList == null || saleList.Count == 0 || row == null)
            {
                return null;
            }
            List<string> itemNos = null;
            string[] arr = row.Cells["check_items"].Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            arr = arr.Select(x => x.ToUpper()).ToArray();
            string check_flag = row.Cells["check_flag"].Value.ToString();
            if ("C".Equals(check_flag))
            {
                itemNos = saleList.Where(x => arr.Any(y => x.item_clsno.StartsWith(y, true, CultureInfo.CurrentCulture))).Select(x => x.item_no).ToList();
            }
            else if ("B".Equals(check_flag))
            {
                itemNos = saleList.Where(x => arr.Any(y => x.item_brand.StartsWith(y, true, CultureInfo.CurrentCulture))).Select(x => x.item_no).ToList();
            }
            else if ("I".Equals(check_flag))
            {
                itemNos = saleList.Where(x => arr.Contains(x.item_no.ToUpper())).Select(x => x.item_no).ToList();
            }
            return itemNos;
        }

        /// <summary>
        /// Resets the card fields and the display to empty. PayCard reads lbSpecLstTotalAmt back as
        /// a number, so the label must be refilled before a later confirm.
        /// </summary>
        private void CleanDisplay()
        {
            this.lbRemain.Text = string.Empty;//清空储值卡余额
            _savCardId = string.Empty;
            _savCardNo = string.Empty;
            _lstTendVipInfo = null;
            lbSpecLstTotalAmt.Text = string.Empty;
            lbSpecLstTotalAmtSend.Text = string.Empty;
        }

        private void tbxAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void FrmStorePlayPay_Deactivate(object sender, EventArgs e)
        {
            // The customer display is cleared only while the form counts as active, meaning after
            // Activated and before FormClosing.
            if (_needSpecial)
            {
                RetailGlobal.PosDisplay.SendClearCmd(PosOpState.PAY);
            }
        }

        private void FrmStorePlayPay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleared first, so deactivation during closing does not send the clear command again.
            _needSpecial = false;
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        private void FrmStorePlayPay_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees these keys before the grid. Enter confirms only
            // in the cancel state, Esc cancels in any state, and F5 follows the same path as the
            // confirm button.
            if (e.KeyCode == Keys.Return)
            {
                if (_savPayState == SavPayState.PayCancel)
                {
                    PayCard();
                    return;
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnNewPass_Click(null, null);
            }
        }

        /// <summary>
        /// Returns false, with a message, when the card has saving turned off or when
        /// RetailGlobal.DefDateTime lies outside its saving dates. A null card passes.
        /// TimeSpan.Days truncates toward zero, so an end date 12 hours before DefDateTime gives 0
        /// days and still passes.
        /// </summary>
        private bool CheckVipEnabledPay(t_rm_vip_info vip, ref string msg)
        {
            if (vip != null)
            {
                if (vip.saving_flag == "0")
                {
                    msg = "该卡没有储值功能";
                    return false;
                }
                if (vip.sav_end_date != null && vip.sav_start_date != null)
                {
                    TimeSpan ts = (TimeSpan)(vip.sav_end_date - RetailGlobal.DefDateTime);
                    TimeSpan ts2 = (TimeSpan)(vip.sav_start_date.Value - RetailGlobal.DefDateTime);

                    if (ts.Days < 0 || ts2.Days > 0)
                    {
                        msg = "该卡不在储值有效期内";
                        return false;
                    }
                }
            }
            return true;
        }

        #region 自触发事件

        private void plFooter_Paint(object sender, PaintEventArgs e)
        {
        }

        private void FrmStorePlayPay_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Runs after a check box's content is clicked. It adds up available_amt over ticked rows,
        /// shows the sum as the coupon total, and sets the amount still to pay to the amount due
        /// minus both totals, never below zero. For example, with 100 due and ticks of 30 and 40,
        /// the label shows 70.00 and 30.00 is left.
        /// </summary>
        private void dgvSpecList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv == null)
            {
                return;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (!(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewCheckBoxCell))
            {
                return;
            }
            decimal total = 0;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if ((row.Cells["chk_item"] is DataGridViewCheckBoxCell))
                {
                    if (IsChecked(row))
                    {
                        total += SIString.TryDec(row.Cells["available_amt"].Value);
                    }
                }
            }
            decimal toBePaidAmt = 0;
            if (dgv.Equals(dgvSpecList))
            {
                toBePaidAmt = SIString.TryDec(_lbMaxAmt_val) - SIString.TryDec(lbSpecLstTotalAmtSend.Text) - total;
                lbSpecLstTotalAmt.Text = total.ToString(RetailGlobal.PosSaleAmtPoint); 
            }
            else
            {
                toBePaidAmt = SIString.TryDec(_lbMaxAmt_val) - SIString.TryDec(lbSpecLstTotalAmt.Text) - total;
                lbSpecLstTotalAmtSend.Text = total.ToString(RetailGlobal.PosSaleAmtPoint);
            }
            
            if (toBePaidAmt < 0)
            {
                toBePaidAmt = 0;
            }
            _tbxAmt_val = toBePaidAmt.ToString(RetailGlobal.PosSaleAmtPoint);
        }

        /// <summary>
        /// Cancels editing a check box whose row has no positive available_amt, so the editor
        /// cannot tick a coupon with nothing to spend.
        /// </summary>
        private void dgvSpecList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv == null)
            {
                return;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (!(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewCheckBoxCell))
            {
                return;
            }
            decimal value_amt = SIString.TryDec(dgv.Rows[e.RowIndex].Cells["available_amt"].Value);
            if (value_amt <= 0)
            {
                e.Cancel = true;
            }
        }

        #endregion

        private void FrmStorePlayPay_Shown(object sender, EventArgs e)
        {

        }

        private void slGetCardNo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The designer wires this to the button labelled with F5, and FrmStorePlayPay_KeyDown
        /// calls it with null arguments, which it does not read.
        /// </summary>
        private void btnNewPass_Click(object sender, EventArgs e)
        {
            PayCard();
        }

        private void dgvSpecList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // Clicking anywhere on a row toggles its box, so the row works as the checkbox. This
            // sets Value directly, which the totals read (IsChecked).
            if (!IsChecked(dgvSpecList.Rows[e.RowIndex]))
            {
                ((DataGridViewCheckBoxCell)dgvSpecList.Rows[e.RowIndex].Cells["chk_item"]).Value = true;
            }
            else
            {
                ((DataGridViewCheckBoxCell)dgvSpecList.Rows[e.RowIndex].Cells["chk_item"]).Value = false;
            }
        }

        /// <summary>
        /// 行是否勾选：勾选存为列的 TrueValue "1" 或 true(绑定的文本列里为 "True")；
        /// Mono 的 FormattedValue、EditedFormattedValue 给的是原值而不是 bool，故按值判断
        /// </summary>
        private static bool IsChecked(DataGridViewRow row)
        {
            // SIString.TryStr turns the cell value into text, so "1" and true (which becomes
            // "True") both count as ticked.
            string v = SIString.TryStr(row.Cells["chk_item"].Value);
            return v == "1" || v.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }
    }
}
