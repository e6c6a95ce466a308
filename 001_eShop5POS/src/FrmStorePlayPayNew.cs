using Evmetor.Payments;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;
using ZXing.QrCode.Internal;
using ZXing.Rendering;

namespace eShop5POS
{
    public partial class FrmStorePlayPayNew : FrmBase
    {
        /// <summary>
        /// Set on every activation and cleared in FormClosing; while it is true, losing focus makes
        /// Deactivate send a clear command to the customer display for the PAY state.
        /// </summary>
        private bool _needSpecial;
        /// <summary>
        /// Filled in two places: the refund branch of the constructor parses ids from the pay flow
        /// memo, and the payment branch of PayCard rebuilds it from the ticked grid rows. It is
        /// then passed to ProcGiftConsume or ProcGiftRet.
        /// </summary>
        public System.Collections.Generic.List<CouponRecordList> CouponIdList { get; set; }
        #region 变量
        //是否需要使用卡
        private bool _isUsedCard;
        /// <summary>
        /// Written only when PayCard succeeds, or when its catch block finds that the server
        /// already recorded the payment; it stays 0 after a cancel or a failed attempt.
        /// </summary>
        private decimal _savCardAmt;
        public decimal SavCardAmt
        {
            get { return _savCardAmt; }
        }

        /// <summary>
        /// The constructor parameter defaults to null, but payment mode reads VipInfo from it and
        /// the ratio-limit branch reads its binding source without a null check, so callers using
        /// either path must pass the main form.
        /// </summary>
        public FrmMainNew _frmMain;
        /// <summary>
        /// Closed in FormClosing when it is not null.
        /// </summary>
        private FrmMask _frmMask;


        private bool _isSavePlan;
        /// <summary>
        /// Set to true together with DialogResult OK, so callers can tell a completed payment or
        /// refund from a cancel through IsStore.
        /// </summary>
        private bool _isStore;

        /// <summary>
        /// Static, so every instance shares them: SetSpecSaveList overwrites them from the
        /// GetGiftInfoDt reference outputs, and PayCard reads them when it consumes coupons. The
        /// payment only uses the ids of the most recent list load.
        /// </summary>
        public static int globalId { get; set; }
        public static int globalDeviceId { get; set; }


        /// <summary>
        /// Copied into RealPayCard when a payment is made and emptied by CleanDisplay.
        /// </summary>
        private string _savCardId = "";
        public string SavCardId
        {
            get { return _savCardId; }
            set { _savCardId = value; }
        }

        /// <summary>
        /// Trimmed card number from the constructor. PayCard passes the raw field to the coupon
        /// calls, while the property returns it through SIString.ToDBC.
        /// </summary>
        private string _savCardNo = "";
        public string SavCardNo
        {
            get { return SIString.ToDBC( _savCardNo); }
        }

        /// <summary>
        /// Taken from the main form's member record in payment mode and passed to GetGiftInfoDt to
        /// fetch this member's coupons.
        /// </summary>
        private string _vipFaceId = "";
        public string VipFaceId
        {
            get { return SIString.ToDBC( _vipFaceId); }
        }


        /// <summary>
        /// Set to SavCardId when a payment is made.
        /// </summary>
        private string _realPayCard = "";
        public string RealPayCard
        {
            get { return _realPayCard; }
            set { _realPayCard = value; }
        }

        public bool IsStore
        {
            get { return _isStore; }
        }

        /// <summary>
        /// Reset to false at the end of the constructor so that only the first Activated event runs
        /// the one-time part of the handler.
        /// </summary>
        private bool _formLoaded;
        #endregion

        #region 退款接口使用方法

        /// <summary>
        /// Kept only in cancel mode, and only when the pay flow carries a flow id in other1.
        /// </summary>
        private eShop5POS.MODEL.t_rm_payflow _rtnPayFlow;
        /// <summary>
        /// Sale lines supplied by the caller. GetSaleList falls back to them when the main form
        /// offers no other source, and PayCard passes them to ProcGiftConsume.
        /// </summary>
        private List<EVMETOR.MODEL.t_rm_saleflow> _lstSaleFlow;
        /// <summary>
        /// When it is non-empty during a payment, PayCard turns it into a table through
        /// GetDtTendVipInfo and adds up its limit amounts.
        /// </summary>
        public List<eShop5POS.MODEL.t_rm_tend_vip_info> _lstTendVipInfo;
        /// <summary>
        /// 专项储蓄卡列表
        /// </summary>
        public List<eShop5POS.MODEL.t_rm_vip_specsav> _lstSpecSav;
        /// <summary>
        /// Emptied at the start of each payment attempt, together with _lstSpecSav.
        /// </summary>
        public List<eShop5POS.MODEL.t_rm_vip_specsav> _lstSpecSavSend;
        private bool isInit;
        #endregion

        #region 属性方法

        /// <summary>
        /// Assigned only by the refund branch of PayCard, from the total label amount.
        /// </summary>
        private decimal _savMoney;
        public decimal SavMoney
        {
            get { return _savMoney; }
        }

        /// <summary>
        /// The payment branch sets it to the paid amount; the refund branch sets it to RealMoney2.
        /// </summary>
        private decimal _specMoney;
        public decimal SpecMoney
        {
            get { return _specMoney; }
        }

        private decimal _specMoneySend;
        public decimal SpecMoneySend
        {
            get { return _specMoneySend; }
        }

        /// <summary>
        /// Assigned in the refund branch from otherAmt, the running total that starts at zero in
        /// PayCard.
        /// </summary>
        private decimal _svpMoney;
        /// <summary>
        /// 本币金额
        /// </summary>
        public decimal SvpMoney
        {
            get { return _svpMoney; }
        }

        /// <summary>
        /// Constructor amount used as the base for the ratio limit, and used as the available
        /// amount when both _specFlag and _specItemNo are set.
        /// </summary>
        private decimal _realMoney;
        /// <summary>
        /// 本币金额
        /// </summary>
        public decimal RealMoney
        {
            get { return _realMoney; }
        }

        /// <summary>
        /// Starts as the amount due. SetSpecSaveList caps each row's available amount at the lower
        /// of remain_amt and this value, and the payment branch resets it to 0 before consuming
        /// coupons.
        /// </summary>
        private decimal _realMoney2;
        /// <summary>
        /// 储值金额
        /// </summary>
        public decimal RealMoney2
        {
            get { return _realMoney2; }
        }

        /// <summary>
        /// Amount due, formatted with PosSaleAmtPoint. PayCard parses it back as the upper bound,
        /// passes the text to both coupon calls, and CellContentClick subtracts the ticked totals
        /// from it.
        /// </summary>
        private string _lbMaxAmt_val = "0.00";

        /// <summary>
        /// Remaining amount as text. The constructor, CellContentClick and the flow-number overload
        /// of SetSpecSaveList recompute it, and PayCard rewrites it when it caps the paid amount.
        /// </summary>
        private string _tbxAmt_val = "0.00";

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
        /// Stored by the cancel branch of the constructor.
        /// </summary>
        private int _payNum;
        private bool _isPayAll;
        public bool IsPayAll
        {
            get { return _isPayAll; }
        }

        /// <summary>
        /// When both are non-empty, SetSpecSaveList gives rows whose check_items contain
        /// _specItemNo the full _realMoney as available amount, and the grid-based
        /// GetSpecMaxPayableAmt returns _realMoney directly.
        /// </summary>
        private string _specFlag;
        private string _specItemNo;
        #endregion


        private bool _firPayAll;
        public bool FirPayAll
        {
            get { return _firPayAll; }
        }

        /// <summary>
        /// Chooses the setup branch in the constructor and the branch in PayCard, and decides
        /// whether Enter triggers payment.
        /// </summary>
        private SavPayState _savPayState = SavPayState.PayAmt;
        private bool _payStatic = true;
        /// <summary>
        /// Static reference replaced by each newly constructed dialog, so it points at the latest
        /// instance.
        /// </summary>
        public static FrmStorePlayPayNew FrmSavCard;
        string _lbRemainMoney;
        public string LbRemainMoney
        {
            get { return _lbRemainMoney; }
        }

        string _tbxAmtMoney;
        public string TbxAmtMoney
        {
            get { return _tbxAmtMoney; }
        }

        string _lbMaxAmtMoney;
        public string LbMaxAmtMoney
        {
            get { return _lbMaxAmtMoney; }
        }
        #region 构造函数
        /// <summary>
        /// 储值卡退款专用
        /// </summary>
        public FrmStorePlayPayNew(SavPayState savState, decimal maxPayAmt, string cardNo, eShop5POS.MODEL.t_rm_payflow rtnPayFlow, List<EVMETOR.MODEL.t_rm_saleflow> lstSaleFlow,decimal realMoney, int payNum, FrmMainNew frmMain = null, bool isSavePlan = false)
        {
            // Must run before the rest of the constructor, which writes to labels and to the
            // grid's data source created here.
            InitializeComponent();

            FrmSavCard = this;
            _frmMain = frmMain;
            // Incremented once per constructed dialog in every mode, before any validation.
            RetailGlobal.PayCardNum++;
            // Both total labels start at zero in the configured format; the cancel and refund
            // branches below may overwrite one of them.
            lbSpecLstTotalAmt.Text = (0.00M).ToString(RetailGlobal.PosSaleAmtPoint);
            lbSpecLstTotalAmtSend.Text = (0.00M).ToString(RetailGlobal.PosSaleAmtPoint);
            // The amount due is stored as formatted text and parsed back in PayCard, so its
            // precision follows PosSaleAmtPoint.
            _lbMaxAmt_val = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            _realMoney2 = maxPayAmt;
            // The ratio limit applies only when VipRatioAmtTopLimit lies in the range 1 to 100;
            // any other value leaves the whole amount due as the remaining amount.
            if (RetailGlobal.VipRatioAmtTopLimit > 0 && RetailGlobal.VipRatioAmtTopLimit <= 100)
            {
                decimal savAmt = new decimal(0.00);
                // The pay flows come from the main form's binding source and are expected to be a
                // list of payflow objects; all SAV payments already made are added into savAmt.
                object obj = _frmMain.bindingPayFlow.DataSource;
                var payflows = obj as List<eShop5POS.MODEL.t_rm_payflow>;
                var pays = payflows.FindAll(p => p.pay_way == "SAV");
                if (pays != null && pays.Count > 0)
                {
                    pays.ForEach(r => savAmt += r.pay_amount);
                }
                // The remaining amount is realMoney scaled by VipRatioAmtTopLimit / 100, minus the
                // SAV amounts already paid, with zero as the floor when the payments exceed the
                // share.
                _tbxAmt_val = ((realMoney * (RetailGlobal.VipRatioAmtTopLimit / 100) - savAmt < 0) ? new decimal(0) : (realMoney * (RetailGlobal.VipRatioAmtTopLimit / 100) - savAmt)).ToString(RetailGlobal.PosSaleAmtPoint);
            }
            else
            {
                _tbxAmt_val = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            }

            _realMoney = realMoney;            
            // The mode is stored before the switch because SetSpecSaveList checks it and returns
            // early outside payment mode.
            _savPayState = savState;
            _lstSaleFlow = lstSaleFlow;            
            _isSavePlan = isSavePlan;

            switch (_savPayState)
            {
                case SavPayState.PayAmt:
                    lbTitle.Text = Language.GetString("店播券付款");
                    // Payment mode needs a non-null cardNo and a main form with VipInfo, because
                    // both are trimmed here without checks.
                    _savCardNo = cardNo.Trim();
                    _vipFaceId = _frmMain.VipInfo.face_id.Trim();
                    //初始化或刷新专项储蓄卡支付列表.
                    SetSpecSaveList();
                    // By this point SetSpecSaveList has bound the coupon rows and set the static
                    // ids that PayCard needs.
                    break;
                case SavPayState.PayCancel:
                    lbTitle.Text = Language.GetString("店播券取消");
                    _payNum = payNum;
                    _savCardNo = cardNo.Trim();
                    // Cancel mode starts from the full amount, replacing any value the ratio limit
                    // set above.
                    _tbxAmt_val = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    // The grid is filled only when the pay flow to cancel carries a flow id in
                    // other1; otherwise it stays empty.
                    if (rtnPayFlow != null && !string.IsNullOrEmpty(rtnPayFlow.other1))
                    {
                        _tbxAmt_val = (0.00M).ToString(RetailGlobal.PosSaleAmtPoint);
                        _rtnPayFlow = rtnPayFlow;
                        // The memo text decides which total label shows the cancelled amount; if
                        // neither text matches, both labels stay at zero.
                        if (rtnPayFlow.memo.Contains("专项储值"))
                        {
                            lbSpecLstTotalAmt.Text = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                        }
                        else if (rtnPayFlow.memo.Contains("专项赠送储值"))
                        {
                            lbSpecLstTotalAmtSend.Text = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                        }
            
                        decimal flowId = 0.00M;

                        // A failed parse leaves flowId at 0, so only a positive parsed id loads
                        // the locked list.
                        decimal.TryParse(rtnPayFlow.other1, out flowId);
                        if(flowId > 0)
                        SetSpecSaveList(flowId, maxPayAmt);
                    }
                    break;
                case SavPayState.BackAmt:
                    lbTitle.Text = "店播券退款";
                    _savCardNo = cardNo.Trim();
                    // Coupon ids are read only when the main form has a return source flow number.
                    if (_frmMain != null && !string.IsNullOrEmpty(_frmMain.ReturnSrcFlowNo))
                    {
                        CouponIdList = new List<CouponRecordList>();
                        // The memo is split on commas and empty entries are skipped, so a memo
                        // such as "12,34," gives two records with ids 12 and 34; Convert.ToInt64
                        // throws on a non-numeric entry.
                        var coup = rtnPayFlow.memo.Split(',');
                        foreach (var item in coup)
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                CouponRecordList couponRec = new CouponRecordList();
                                couponRec.id = Convert.ToInt64(item);
                                CouponIdList.Add(couponRec);
                            }
                        }

                        // Shows the refunded pay flow amount, which PayCard reads back from this
                        // label as savAmt.
                        lbSpecLstTotalAmt.Text = rtnPayFlow.pay_amount.ToString(RetailGlobal.PosSaleAmtPoint);
                    }
                    break;
            }
            // Set last so that the first Activated event after construction runs its one-time
            // part.
            _formLoaded = false;
            string flowNo = Gfunc.GetFlowNo(false);
            // Logs entry into the dialog under the current flow number, which GetFlowNo(false)
            // reads without creating a new one.
            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNo, operType = "DBQ", money = 0, strMemo = "进入店播券付款界面初始化完成", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
        }
        #endregion

        #region 事件方法
        /// <summary>
        /// Replaces the grid's columns with the fixed set from FillColumns; PayCard, IsChecked and
        /// the cell handlers address cells by these column names.
        /// </summary>
        private void FrmStorePlayPay_Load(object sender, EventArgs e)
        {
            FillColumns(dgvSpecList);
        }

        /// <summary>
        /// Each activation refreshes the main form's totals; the part below the _formLoaded check
        /// runs only once per dialog.
        /// </summary>
        private void FrmStorePlayPay_Activated(object sender, EventArgs e)
        {
            _needSpecial = true;

            if (_frmMain != null)
            {
                _frmMain.SetTotalAmt();
            }
            if (_formLoaded) return;
            _formLoaded = true;

            // Lets pending window messages run before the one-time setup finishes.
            Application.DoEvents();

            this.Cursor = Cursors.WaitCursor;
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 关闭调用方法
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to Cancel before closing tells the caller that nothing was
            // paid.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// 确定调用方法
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            PayCard();
        }
                /// <summary>
                /// Builds a five-column table with one row per tend entry, where remain_amt is
                /// remain_qty times sale_price, for example 3 × 12.50 = 37.50. Each entry's
                /// limit_amt is added to otherAmt through the reference, so the total keeps growing
                /// from the caller's starting value.
                /// </summary>
                private DataTable GetDtTendVipInfo(ref decimal otherAmt)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("item_no"));
            dt.Columns.Add(new DataColumn("real_qty"));
            dt.Columns.Add(new DataColumn("sale_price"));
            dt.Columns.Add(new DataColumn("remain_qty"));
            dt.Columns.Add(new DataColumn("remain_amt"));
            foreach (eShop5POS.MODEL.t_rm_tend_vip_info tend in _lstTendVipInfo)
            {
                DataRow newRow = dt.NewRow();
                newRow[0] = tend.item_no;
                newRow[1] = tend.real_qty;
                newRow[2] = tend.sale_price;
                newRow[3] = tend.remain_qty;
                newRow[4] = tend.remain_qty * tend.sale_price;
                dt.Rows.Add(newRow);

                otherAmt += Convert.ToDecimal(tend.limit_amt);
            }
            return dt;
        }
        #endregion

        #region 付款方法
        /// <summary>
        /// Public entry point for running the payment from outside the dialog; it takes the same
        /// path as the confirm button.
        /// </summary>
        public void Pay()
        {
            PayCard();
        }
        
        /// <summary>
        /// 储值卡付款
        /// </summary>
        private void PayCard()
        {
            // Serializes PayCard calls on this instance across threads; Monitor locks are
            // reentrant, so a nested call on the UI thread is not blocked here and relies on the
            // _payStatic guard instead.
            lock (this)
            {
                // Without a server connection the method returns before reading any amount or
                // changing state.
                if (!RetailGlobal.ServerBll.TestConnection())
                {
                    MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    return;
                }
                // The paid amount is the text of the total label that CellContentClick and the
                // constructor keep up to date.
                decimal savAmt = Convert.ToDecimal(lbSpecLstTotalAmt.Text.Trim());
                                
                decimal otherAmt = 0.00m;

                string flowNo = Gfunc.GetFlowNo();

                if (_frmMain != null && _frmMain.CustSendFlowNo != string.Empty && _frmMain.IsCustSend)
                {
                    string custNo = _frmMain.CustSendFlowNo;
                    
                }
                // specAmt and specAmtSend collect the allocated amounts by value type, while
                // lastShouldPay starts at the amount due and shrinks as rows are applied.
                decimal specAmt = 0.00M, specAmtSend = 0.00M;
                decimal maxPayAmt = 0M;
                decimal.TryParse(_lbMaxAmt_val, out maxPayAmt);
                decimal lastShouldPay = maxPayAmt;

                DataTable saveTable = new DataTable();
                saveTable.TableName = "t_rm_vip_specsav";
                saveTable.Columns.Add("flow_id");
                saveTable.Columns.Add("acc_num");
                saveTable.Columns.Add("dec_num");
                saveTable.Columns.Add("available_amt");

                try
                {
                    DataTable dtTempTenVipInfo = null;
                    switch (_savPayState)
                    {
                        case SavPayState.PayAmt:
                            // Rebuilt on each confirm, so rows unticked since an earlier failed
                            // attempt are no longer submitted.
                            CouponIdList = new List<CouponRecordList>();
                            foreach (DataGridViewRow row in dgvSpecList.Rows)
                            {
                                // Counts a row when IsChecked accepts its value, which covers both
                                // the "1" the editor commits and the true that CellClick writes.
                                if (row.Cells["chk_item"] is DataGridViewCheckBoxCell)
                                {
                                    if (IsChecked(row))
                                    {
                                        CouponRecordList coup = new CouponRecordList();
                                        coup.id = Convert.ToInt64(row.Cells["flow_id"].Value);
                                        coup.couponId = Convert.ToInt64(row.Cells["couponId"].Value);
                                        CouponIdList.Add(coup);
                                    }
                                }
                            }

                            // An empty selection stops here, before any server call and before
                            // _payStatic changes.
                            if (CouponIdList.Count <= 0)
                            {
                                MessageBox.Show("请先选择礼券!", RetailGlobal.AppTitle);
                                return;
                            }

                            // _payStatic stays false once a gift-consume call has gone through, so
                            // a repeated confirmation in this dialog does nothing and cannot consume
                            // the coupons twice.
                            if (!_payStatic) return;

                            if (_lstSpecSav != null && _lstSpecSav.Count > 0)
                                _lstSpecSav.Clear();

                            if (_lstSpecSavSend != null && _lstSpecSavSend.Count > 0)
                                _lstSpecSavSend.Clear();

                            // Example allocation: amount due 100 and ticked rows with available
                            // amounts 60 and 70. The first row adds 60 and leaves 40; the second
                            // adds only 40 and leaves 0, and the next ticked row ends the loop.
                            foreach (DataGridViewRow row in dgvSpecList.Rows)
                            {
                                if (lastShouldPay <= 0)
                                {
                                    break;
                                }
                                // This pass compares the committed cell Value with the TrueValue
                                // "1" only, unlike the first pass, which also counts a tick stored as true.
                                if ("1".Equals(row.Cells["chk_item"].Value))
                                {
                                    // Rows whose available amount is zero or unparseable add
                                    // nothing and leave lastShouldPay unchanged.
                                    decimal availableAmt = SIString.TryDec(row.Cells["available_amt"].Value);
                                    if (availableAmt > 0.00M)
                                    {
                                        if ("0".Equals(row.Cells["value_type"].Value)) //普通储值
                                        {
                                            if (lastShouldPay - availableAmt >= 0.00M)
                                            {
                                                specAmt += availableAmt;
                                            }
                                            else
                                            {
                                                specAmt += lastShouldPay;
                                            }
                                        }
                                        else //赠送储值
                                        {
                                            if (lastShouldPay - availableAmt >= 0.00M)
                                            {
                                                specAmtSend += availableAmt;
                                            }
                                            else
                                            {
                                                specAmtSend += lastShouldPay;
                                            }
                                           
                                        }
                                        // A row can use up at most the remaining amount, so
                                        // lastShouldPay never goes below zero.
                                        if (lastShouldPay - availableAmt >= 0.00M)
                                        {
                                            lastShouldPay -= availableAmt;
                                        }
                                        else
                                        {
                                            lastShouldPay = 0.00M;
                                        }
                                    }
                                }
                            }

                            // The paid amount is capped at the amount due.
                            if (savAmt > maxPayAmt)
                            {
                                // The cap also updates the remaining amount text, so a label total
                                // of 120 against 100 due becomes a payment of 100.
                                savAmt = SIString.TryDec(maxPayAmt);
                                _tbxAmt_val = savAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                            }

                            if (savAmt > maxPayAmt)
                            {
                                StringBuilder sbMsg = new StringBuilder();
                                sbMsg.AppendLine("现付金额不能大于应付金额。");
                                MessageBox.Show(sbMsg.ToString(), RetailGlobal.AppTitle);
                                return;
                            }

                            if (FirPayAll && (specAmt + specAmtSend <= 0) && savAmt != maxPayAmt)
                            {
                                StringBuilder sbMsg = new StringBuilder();
                                sbMsg.AppendLine("现付金额不等于应付金额。");
                                MessageBox.Show(sbMsg.ToString(), RetailGlobal.AppTitle);
                                return;
                            }

                            // When the ticked rows allocate something, a paid amount of zero is
                            // accepted and only a negative one is refused; with nothing allocated
                            // the paid amount must be above zero.
                            if ((specAmt + specAmtSend) > 0.00M)
                            {
                                if (savAmt < 0.00M)
                                {
                                    StringBuilder sbMsg = new StringBuilder();
                                    sbMsg.AppendLine("现付金额不能是负数。");
                                    MessageBox.Show(sbMsg.ToString(), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            else if (savAmt <= 0.00M)
                            {
                                StringBuilder sbMsg = new StringBuilder();
                                sbMsg.AppendLine("现付金额需大于零。");
                                MessageBox.Show(sbMsg.ToString(), RetailGlobal.AppTitle);
                                return;
                            }

                            // When the tend limit total equals RealMoney exactly, it is replaced
                            // by RealMoney2.
                            if (_lstTendVipInfo != null && _lstTendVipInfo.Count > 0)
                            {
                                dtTempTenVipInfo = GetDtTendVipInfo(ref otherAmt);

                                if (otherAmt == RealMoney)
                                    otherAmt = RealMoney2;
                            }

                            // The consume call below does not receive this table, but it always
                            // ends up named and non-null.
                            if (dtTempTenVipInfo == null)
                                dtTempTenVipInfo = new DataTable();
                            dtTempTenVipInfo.TableName = "t_rm_vip_info";


                            if ((specAmt + specAmtSend) > 0.00M)
                            {
                                if (savAmt < 0.00M)
                                {
                                    StringBuilder sbMsg = new StringBuilder();
                                    sbMsg.AppendLine("现付金额不能是负数。");
                                    MessageBox.Show(sbMsg.ToString(), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            else if (savAmt <= 0.00M)
                            {
                                StringBuilder sbMsg = new StringBuilder();
                                sbMsg.AppendLine("现付金额需大于零。");
                                MessageBox.Show(sbMsg.ToString(), RetailGlobal.AppTitle);
                                return;
                            }

                            // Only the payment branch exposes the paid amount through SpecMoney.
                            _specMoney = savAmt;

                            // Both log entries share this flow number, so the start and success
                            // records of one payment can be matched.
                            string flowNo1 = Gfunc.GetFlowNo(false);

                            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNo1, operType = "DBQ", money = savAmt, strMemo = "开始进行店播券付款", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });

                            RealPayCard = SavCardId;

                            // RealMoney2 is zeroed, and specAmt is replaced by the label amount,
                            // so SavCardAmt reports savAmt rather than the allocation sum.
                            _realMoney2 = 0;
                            specAmt = savAmt;
                            
                            // Cleared before the server call, so a repeated confirm that arrives
                            // while it is still running returns at the guard above.
                            _payStatic = false;
                            // A failed consume sets _payStatic back so the payment can be tried
                            // again; success is logged only after the coupons are used.
                            if (!StorePlayFaceMarager.ProcGiftConsume(globalId, globalDeviceId, CouponIdList, _lstSaleFlow, _lbMaxAmt_val, _savCardNo))
                            {
                                // Restoring the flag after a failure lets the cashier retry;
                                // CouponIdList is rebuilt on that retry.
                                _payStatic = true;
                                MessageBox.Show("店播券扣减失败!", RetailGlobal.AppTitle);
                                return;
                            }
                            // Logged only after the consume call has returned true.
                            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNo1, operType = "DBQ", money = savAmt, strMemo = "店播券付款成功", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                            break;
                        case SavPayState.BackAmt:
                            // The refund call receives the ids twice: as a plain list of longs and
                            // inside the coupon records.
                            List<long> payTraceIdList = new List<long>();
                            foreach (var item in CouponIdList)
                            {
                                payTraceIdList.Add(item.id);
                            }
                            // On failure the method returns with DialogResult unchanged and no
                            // amounts set, so the dialog stays open.
                            bool isReturnGift = StorePlayFaceMarager.ProcGiftRet(payTraceIdList, CouponIdList, _lbMaxAmt_val, _savCardNo);
                            if (!isReturnGift)
                            {
                                MessageBox.Show("店播券退款失败!", RetailGlobal.AppTitle);                                
                                return;
                            }
                            // Both branches leave specAmt equal to the label amount before the
                            // shared success code runs.
                            _svpMoney = otherAmt;
                            _savMoney = savAmt;
                            _specMoney = RealMoney2;
                            _specMoneySend = specAmtSend;
                            specAmt = savAmt;
                            break;
                    }
                    // Shared success path for both modes: it records the amount and sets
                    // DialogResult to OK, which closes a dialog shown modally.
                    _savCardAmt = SIString.TryDec(specAmt);
                    _isStore = true;
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    // After an exception the server is asked whether a payment of savAmt is
                    // already recorded under the current flow number; if it is, the attempt counts
                    // as a success.
                    bool isSavPaid = RetailGlobal.ServerBll.CheckSavPay(Gfunc.GetFlowNo(false), savAmt);
                    if (isSavPaid)
                    { 
                        _savCardAmt = SIString.TryDec(specAmt);
                        _isStore = true;

                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // Otherwise the error is shown and logged under the SAV operation type
                        // with the amount that was being paid.
                        MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                        RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = Gfunc.GetFlowNo(false), operType = "SAV", money = savAmt, strMemo = "储值付款出现异常：" + ex.Message, operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                    }
                }
            }

        }
        #endregion

        #region 公共方法
        /// <summary>
        /// Clears and rebuilds the columns so each one has a fixed name. The check column uses the
        /// strings "1" and "0", matching the string chk_item column that SetSpecSaveList adds with
        /// default "0". The hidden columns carry flow_id, couponId, value_type and check_flag,
        /// which PayCard and GetItemNos read by name.
        /// </summary>
        private void FillColumns(DataGridView dgv)
        {
            dgv.Columns.Clear();
            DataGridViewCheckBoxColumn chkColumn = new DataGridViewCheckBoxColumn();
            chkColumn.Name = "chk_item";
            chkColumn.DataPropertyName = "chk_item";
            chkColumn.HeaderText = "选择";
            // Ticks committed through the editor arrive as "1", which the second pass in PayCard
            // and the grid-based GetSpecMaxPayableAmt compare against directly.
            chkColumn.TrueValue = "1";
            chkColumn.FalseValue = "0";
            chkColumn.Width = 100;
            dgv.Columns.Add(chkColumn);

            DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
            col2.DataPropertyName = "available_amt";
            col2.HeaderText = "赠送可用金额";
            col2.Name = "available_amt";
            col2.ReadOnly = true;
            col2.Width = 110;
            dgv.Columns.Add(col2);

            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
            col3.DataPropertyName = "remain_amt";
            col3.HeaderText = "赠送剩余金额";
            col3.Name = "remain_amt";
            col3.ReadOnly = true;
            col3.Width = 110;
            dgv.Columns.Add(col3);

            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
            col4.DataPropertyName = "check_items";
            col4.HeaderText = "使用限制";
            col4.Name = "check_items";
            col4.ReadOnly = true;
            col4.Width = 290;
            dgv.Columns.Add(col4);

            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
            col5.DataPropertyName = "check_flag_desc";
            col5.HeaderText = "项目类型";
            col5.Name = "check_flag_desc";
            dgv.Columns.Add(col5);

            // The hidden flow_id and couponId columns hold the two numbers PayCard puts into each
            // coupon record.
            DataGridViewTextBoxColumn col11 = new DataGridViewTextBoxColumn();
            col11.DataPropertyName = "flow_id";
            col11.Name = "flow_id";
            col11.Visible = false;
            dgv.Columns.Add(col11);

            DataGridViewTextBoxColumn col12 = new DataGridViewTextBoxColumn();
            col12.DataPropertyName = "acc_num";
            col12.Name = "acc_num";
            col12.Visible = false;
            dgv.Columns.Add(col12);

            DataGridViewTextBoxColumn col13 = new DataGridViewTextBoxColumn();
            col13.DataPropertyName = "dec_num";
            col13.Name = "dec_num";
            col13.Visible = false;
            dgv.Columns.Add(col13);

            DataGridViewTextBoxColumn col14 = new DataGridViewTextBoxColumn();
            col14.DataPropertyName = "value_type";
            col14.Name = "value_type";
            col14.Visible = false;
            dgv.Columns.Add(col14);

            DataGridViewTextBoxColumn col15 = new DataGridViewTextBoxColumn();
            col15.DataPropertyName = "check_flag";
            col15.Name = "check_flag";
            col15.Visible = false;
            dgv.Columns.Add(col15);

            DataGridViewTextBoxColumn col6 = new DataGridViewTextBoxColumn();
            col6.DataPropertyName = "couponId";
            col6.Name = "couponId";
            col6.Visible = false;
            dgv.Columns.Add(col6);
        }

        /// <summary>
        /// Loads the coupon rows for payment mode only. It returns without touching the grid when
        /// the main form is in sale mode with an open customer order flow, when the mode is cancel
        /// or refund, or when there is no server connection.
        /// </summary>
        private void SetSpecSaveList()
        {
            if (_frmMain != null && _frmMain.CurSaleWay == PosSaleWay.Sale && _frmMain.IsOpenCusOrderFlow)
            {
                return;
            }

            if (_savPayState == SavPayState.PayCancel || _savPayState == SavPayState.BackAmt)
                return;

            if (!RetailGlobal.IsConnectonServer)
                return;

            DataTable dt = new DataTable();
            string inMemo = "";
            int vid = 0,did=0;
            // Besides the table, GetGiftInfoDt returns a message and two ids through its reference
            // arguments; the ids are stored in the static fields before the table is checked.
            dt = StorePlayFaceMarager.GetGiftInfoDt(ref inMemo, _frmMain.VipInfo.card_id ,ref vid,ref did ,_vipFaceId);
            globalId = vid;
            globalDeviceId = did;
            Gfunc.WriteErrorLog(string.Format("【店播云-礼券测试日志】记录id-globalId:{0},deviceId-globalDeviceId:{1}", globalId, globalDeviceId));
            // With no rows, the returned message is shown in lbMsg and the grid keeps its previous
            // data source.
            if (dt == null || dt.Rows.Count <= 0)
            {
                lbMsg.Text = inMemo;
                return;
            }

            // Every row starts unticked with an available amount of zero; the loop below sets the
            // amounts.
            DataColumn column = new DataColumn("chk_item", typeof(System.String));
            column.DefaultValue = "0";
            dt.Columns.Add(column);

            DataColumn column2 = new DataColumn("available_amt", typeof(decimal));
            column2.DefaultValue = (0.00M).ToString(RetailGlobal.PosSaleAmtPoint);
            dt.Columns.Add(column2);

            //可用余额
            if (dt != null && dt.Rows.Count > 0)
            {
                var saleFlowList = GetSaleList();
                var arrPays = GetPayList();
                // The upper bound is computed once from all fetched rows, before any of them is
                // ticked.
                decimal checkI = 0.00M, flowSaveAmt = 0.00M, maxPayableAmt = GetSpecMaxPayableAmt(dt);

                foreach (DataRow dr in dt.Rows)
                {
                    var checkItems = SIString.TryStr(dr["check_items"]);
                    // check_items is a comma list matched without regard to case; empty entries
                    // are dropped.
                    var arr = new List<string>(checkItems.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    arr = arr.Select(x => x.ToUpper()).ToList();
                    checkI = 0.00M;
                    flowSaveAmt = 0.00M;
                    //拆分金额计算:checkI作为拆分方式的金额:flowSaveAmt作为该拆分方式中使用储值卡支付的金额(用于重新计算可用金额)

                    if (saleFlowList != null)
                    {
                        // Only rows with check_flag "I" get a sale-based amount: the sale_money of
                        // the sale lines whose item_subno is in the list. Rows with other flags
                        // keep zero unless the special item rule below applies.
                        if ("I".Equals(dr["check_flag"]))
                        {
                            checkI = saleFlowList.Where(x => arr.Contains(x.item_subno.ToUpper())).Sum(x => x.sale_money);
                        }

                        //sav卡不能重复利用
                        if (arrPays != null && arrPays.Count > 0)
                        {
                            //每种拆分方式中使用过的储值卡金额
                            flowSaveAmt = arrPays.Where(x => "SAV".Equals(x.pay_way) && dr["flow_id"].ToString().Equals(x.other1)).Sum(x => x.pay_amount);
                            // Example: matched lines total 120 and SAV payments of 30 already
                            // reference this row's flow_id, so 90 is left. If all SAV payments
                            // tied to any flow add up to 50 and the upper bound is 100, 50 + 90
                            // exceeds it by 40, leaving 50.
                            if (flowSaveAmt > 0.00M) checkI -= flowSaveAmt;

                            if (checkI > 0.00M)
                            {
                                flowSaveAmt = arrPays.Where(x => "SAV".Equals(x.pay_way) && !string.IsNullOrEmpty(x.other1)).Sum(x => x.pay_amount);
                                if (flowSaveAmt + checkI > maxPayableAmt)
                                {
                                    checkI -= flowSaveAmt + checkI - maxPayableAmt;
                                }
                            }
                        }
                    }

                    // The special item rule replaces the computed amount with the full _realMoney.
                    if (!string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo) && arr.Contains(_specItemNo.ToUpper()))
                    {
                        checkI = _realMoney;
                    }

                    dr["available_amt"] = checkI.ToString(RetailGlobal.PosSaleAmtPoint);
                    // A positive amount is capped at the lower of remain_amt and RealMoney2; for
                    // example 50 with remain_amt 80 and RealMoney2 40 becomes 40.
                    if (checkI > 0.00M)
                    {
                        var remainAmt = SIString.TryDec(dr["remain_amt"]);
                        var checkIRemainAmt = Math.Min(remainAmt, _realMoney2);
                        if (checkI > checkIRemainAmt)
                        {
                            dr["available_amt"] = checkIRemainAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                        }
                    }
                }
            }

            // The copy is filtered to rows with value_type '0' and cut down to these columns in
            // this order, so every listed column must exist in the fetched table.
            string[] selectedColumns = new[] { "chk_item", "available_amt", "remain_amt", "check_flag_desc", "check_items", "flow_id", "acc_num", "dec_num", "value_type", "check_flag", "couponId" };
            dgvSpecList.DataSource = new DataView(dt.Copy(), "value_type='0'", String.Empty, DataViewRowState.CurrentRows).ToTable(false, selectedColumns);
        }

        /// <summary>
        /// 设置SPEC付款列表
        /// </summary>
        /// <param name="payAmt"></param>
        private void SetSpecSaveList(decimal flowId, decimal payAmt)
        {
            // Cancel-mode loader: every row fetched for the flow id is ticked with the whole
            // cancelled amount as its available amount, and the grid is disabled so the selection
            // cannot be changed.
            if (!RetailGlobal.IsConnectonServer)
                return;


            // The two added columns are created on this table before the row check, so the fetch
            // must return a table, even an empty one.
            DataTable dt = RetailGlobal.ServerBll.GetSpecSav(flowId);

            DataColumn column = new DataColumn("chk_item", typeof(System.String));
            column.DefaultValue = "0";
            dt.Columns.Add(column);
            DataColumn column2 = new DataColumn("available_amt", typeof(decimal));
            column2.DefaultValue = (0.00M).ToString(RetailGlobal.PosSaleAmtPoint);
            dt.Columns.Add(column2);

            //可用余额
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    dr["available_amt"] = payAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    dr["chk_item"] = "1";
                }
            }

            string[] selectedColumns = new[] { "chk_item", "available_amt", "remain_amt", "check_flag_desc", "check_items", "flow_id", "acc_num", "dec_num", "value_type", "check_flag", "couponId" };
            dgvSpecList.DataSource = new DataView(dt.Copy(), "value_type='0'", String.Empty, DataViewRowState.CurrentRows).ToTable(false, selectedColumns);
            dgvSpecList.Enabled = false;

        }

        /// <summary>
        /// Loads the rows linked to the SAV payments of a flow number. It stops when that flow has
        /// no payments, or when none of them carries a flow id in other1.
        /// </summary>
        private void SetSpecSaveList(string flowNo)
        {
            if (!RetailGlobal.IsConnectonServer)
                return;

            DataTable dt = RetailGlobal.Bll.GetSpecSavPayFlow(flowNo);
            //getspecsavpayflow
            StringBuilder sql = new StringBuilder();
            if (dt == null || dt.Rows.Count == 0)
                return;
            foreach (DataRow row in dt.Rows)
            {
                if (row["other1"] != null && row["other1"] != DBNull.Value && !(string.Empty.Equals(row["other1"])))
                    sql.AppendFormat("'{0}',", row["other1"]);
            }
            if (sql.Length == 0)
                return;
            sql.Remove(sql.Length - 1, 1);
            DataTable tempDt = RetailGlobal.ServerBll.GetSpecSavByFlowNo(sql.ToString());

            DataColumn column = new DataColumn("chk_item", typeof(System.String));
            column.DefaultValue = "0";
            tempDt.Columns.Add(column);
            DataColumn column2 = new DataColumn("available_amt", typeof(decimal));
            column2.DefaultValue = (0.00M).ToString(RetailGlobal.PosSaleAmtPoint);
            tempDt.Columns.Add(column2);

            //可用余额
            if (tempDt != null && tempDt.Rows.Count > 0)
            {
                decimal payAmtSum = 0.00M, specAmtSum = 0.00M;
                foreach (DataRow dr in tempDt.Rows)
                {
                    //这里的退款操作需要根据,储值付款的信息,、小票上的详细信息.判定 .                   
                    if (this._savPayState == SavPayState.BackAmt
                        && ((_frmMain != null && !string.IsNullOrEmpty(_frmMain.ReturnSrcFlowNo))
                        || (!string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo))))
                    {
                        var tarRow = dt.Select(string.Format("other1='{0}'", dr["flow_id"]));
                        if (tarRow.Length > 0)
                        {
                            decimal dNum = Convert.ToDecimal(tarRow[0]["pay_amount"]);
                            if (dNum > 0.00m)
                            {
                                if ("0".Equals(dr["value_type"]))
                                {
                                    payAmtSum += dNum;
                                }
                                else
                                {
                                    specAmtSum += dNum;
                                }
                                dr["available_amt"] = dNum.ToString(RetailGlobal.PosSaleAmtPoint);
                                dr["chk_item"] = "1";
                            }
                        }
                    }
                }
                // When nothing matched, the labels and the remaining amount stay as they were.
                if (payAmtSum + specAmtSum > 0.00M)
                {
                    decimal maxPayableAmt = 0.00M;
                    decimal.TryParse(_tbxAmt_val, out maxPayableAmt);
                    // Example: the remaining amount is 100 and matched rows hold 60 and 70, 130 in
                    // all. The first row keeps 60 and leaves 40; the second is cut to 40, so the
                    // totals drop to 100. Any later row is zeroed and unticked.
                    if (maxPayableAmt - payAmtSum - specAmtSum < 0.00M)
                    {
                        _tbxAmt_val = 0.00M.ToString(RetailGlobal.PosSaleAmtPoint);

                        decimal restPayAmt = maxPayableAmt;

                        foreach (DataRow dr in tempDt.Rows)
                        {
                            // Once the remainder reaches zero, the rest of the rows are unticked,
                            // and their amounts come off the totals.
                            if (restPayAmt <= 0.00M)
                            {
                                if ("0".Equals(dr["value_type"]))
                                {
                                    payAmtSum -= SIString.TryDec(dr["available_amt"]);
                                }
                                else
                                {
                                    specAmtSum -= SIString.TryDec(dr["available_amt"]);
                                }
                                dr["available_amt"] = 0.00M;
                                dr["chk_item"] = "0";
                                continue;
                            }
                            if (this._savPayState == SavPayState.BackAmt
                                 && ((_frmMain != null && !string.IsNullOrEmpty(_frmMain.ReturnSrcFlowNo))
                                 ||
                                 (!string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo))))
                            {
                                var tarRow = dt.Select(string.Format("other1='{0}'", dr["flow_id"]));
                                if (tarRow.Length > 0)
                                {
                                    decimal dNum = Convert.ToDecimal(tarRow[0]["pay_amount"]);
                                    if (restPayAmt < dNum)
                                    {
                                        if ("0".Equals(dr["value_type"]))
                                        {
                                            payAmtSum -= dNum - restPayAmt;
                                        }
                                        else
                                        {
                                            specAmtSum -= dNum - restPayAmt;
                                        }
                                        dNum = restPayAmt;

                                        dr["available_amt"] = dNum.ToString(RetailGlobal.PosSaleAmtPoint);
                                        dr["chk_item"] = "1";
                                        restPayAmt = 0.00M;
                                    }
                                    else
                                    {
                                        restPayAmt -= dNum;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the matched rows fit, the remaining amount is what they leave over;
                        // for example 150 − 130 = 20.
                        _tbxAmt_val = (maxPayableAmt - payAmtSum - specAmtSum).ToString(RetailGlobal.PosSaleAmtPoint);
                    }

                    lbSpecLstTotalAmt.Text = payAmtSum.ToString(RetailGlobal.PosSaleAmtPoint);
                    lbSpecLstTotalAmtSend.Text = specAmtSum.ToString(RetailGlobal.PosSaleAmtPoint);
                }

                string[] selectedColumns = new[] { "chk_item", "available_amt", "remain_amt", "check_flag_desc", "check_items", "flow_id", "acc_num", "dec_num", "value_type", "check_flag", "couponId" };
                // The grid is bound and disabled only when rows were fetched.
                dgvSpecList.DataSource = new DataView(tempDt.Copy(), "value_type='0'", String.Empty, DataViewRowState.CurrentRows).ToTable(false, selectedColumns);
                dgvSpecList.Enabled = false;
            }
        }

        /// <summary>
        /// Picks the sale lines used for matching, in this order: the main form's list in sale mode
        /// with an open customer order flow, then the sale flow fetched from the server for a GZ
        /// flow number, then the lines passed to the constructor. It returns null when the GZ fetch
        /// is empty.
        /// </summary>
        private List<EVMETOR.MODEL.t_rm_saleflow> GetSaleList()
        {
            List<EVMETOR.MODEL.t_rm_saleflow> saleFlowList = null;

            if (_frmMain != null && _frmMain.CurSaleWay == PosSaleWay.Sale && _frmMain.IsOpenCusOrderFlow)
            {
                saleFlowList = _frmMain.ListSaleFlow;
            }
            else if (_frmMain != null && _frmMain.IsGZHK && !string.IsNullOrEmpty(_frmMain.gz_flow_no))
            {
                // Lines built from the GZ sale flow carry only flow_no, item_no, item_brand,
                // item_clsno and sale_money.
                DataTable gzDt = RetailGlobal.ServerBll.GetGZSaleFlow(_frmMain.gz_flow_no);
                if (gzDt != null && gzDt.Rows.Count > 0)
                {
                    saleFlowList = new List<EVMETOR.MODEL.t_rm_saleflow>();
                    foreach (DataRow dr in gzDt.Rows)
                    {
                        saleFlowList.Add(new EVMETOR.MODEL.t_rm_saleflow()
                        {
                            flow_no = SIString.TryStr(dr["flow_no"]),
                            item_no = SIString.TryStr(dr["item_no"]),
                            item_brand = SIString.TryStr(dr["item_brand"]),
                            item_clsno = SIString.TryStr(dr["item_clsno"]),
                            sale_money = SIString.TryDec(dr["sale_money"])
                        });
                    }
                }
            }
            else
            {
                saleFlowList = _lstSaleFlow;
            }

            return saleFlowList;
        }

        /// <summary>
        /// Returns the main form's pay flows, or null when the dialog was opened without a main
        /// form.
        /// </summary>
        private List<eShop5POS.MODEL.t_rm_payflow> GetPayList()
        {
            if (_frmMain != null)
            {
                return _frmMain.ListPayFlow;
            }
          
            return null;
        }

        /// <summary>
        /// Grid-based upper bound: the sale money of the lines covered by the ticked rows and by
        /// other SAV payments, minus all SAV payments tied to a flow, with zero as the floor.
        /// Example: covered lines total 80 and SAV payments total 30, so the result is 50.
        /// </summary>
        private decimal GetSpecMaxPayableAmt()
        {
            // With the special item set, the bound is simply the constructor amount.
            if (!string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo))
            {
                return _realMoney;
            }

            decimal maxPayableAmt = 0.00M;
            var saleFlowList = GetSaleList();

            if (saleFlowList != null && saleFlowList.Count > 0)
            {
                var payFlowList = GetPayList();
                List<string> itemNos = new List<string>();//EVMETOR.MODEL 商品编号
                List<string> specFlowIds = new List<string>();//专享卡 flowId
                foreach (DataGridViewRow row in dgvSpecList.Rows)
                {
                    if ("1".Equals(row.Cells["chk_item"].Value))
                    {
                        var tmpItemNos = GetItemNos(saleFlowList, row);
                        if (tmpItemNos != null && tmpItemNos.Count > 0)
                        {
                            itemNos.AddRange(tmpItemNos);//EVMETOR 商品编号集合
                        }
                        specFlowIds.Add(row.Cells["flow_id"].Value.ToString());//专享卡 flodId集合
                    }
                }

                if (payFlowList != null && payFlowList.Count > 0)
                {
                    var tmpItemNos = GetItemNos(saleFlowList, payFlowList, specFlowIds);
                    if (tmpItemNos != null && tmpItemNos.Count > 0)
                    {
                        itemNos.AddRange(tmpItemNos);
                    }
                }

                if (itemNos.Count > 0)
                {
                    // A duplicate item number in itemNos does not count a line twice, because the
                    // sum runs over the sale lines and each line is counted at most once.
                    maxPayableAmt = saleFlowList.Where(x => itemNos.Contains(x.item_no)).Sum(x => x.sale_money);

                    if (payFlowList != null && payFlowList.Count > 0)
                    {
                        //sav卡不能重复利用
                        decimal flowSaveAmt = payFlowList.Where(x => "SAV".Equals(x.pay_way) && !string.IsNullOrEmpty(x.other1)).Sum(x => x.pay_amount);
                        maxPayableAmt -= flowSaveAmt;

                        if (maxPayableAmt < 0.00M)
                        {
                            maxPayableAmt = 0.00M;
                        }
                    }
                }
            }

            return maxPayableAmt;
        }

        /// <summary>
        /// Table-based upper bound used while loading. It covers every fetched row, ticked or not,
        /// and does not subtract earlier SAV payments. Example: lines A 30 and B 50, with rows
        /// matching A and A,B, give 80.
        /// </summary>
        private decimal GetSpecMaxPayableAmt(DataTable dt)
        {
            // An empty or null table gives zero without reading the sale lines.
            if (dt == null || dt.Rows.Count == 0)
            {
                return 0.00M;
            }

            decimal maxPayableAmt = 0.00M;
            var saleFlowList = GetSaleList();

            if (saleFlowList != null && saleFlowList.Count > 0)
            {
                var payFlowList = GetPayList();
                List<string> itemNos = new List<string>();//EVMETOR.MODEL 商品编号
                List<string> specFlowIds = new List<string>();//专享卡 flowId
                foreach (DataRow row in dt.Rows)
                {
                    var tmpItemNos = GetItemNos(saleFlowList, row);
                    if (tmpItemNos != null && tmpItemNos.Count > 0)
                    {
                        itemNos.AddRange(tmpItemNos);//EVMETOR 商品编号集合
                    }
                    specFlowIds.Add(row["flow_id"].ToString());//专享卡 flodId集合
                }

                if (payFlowList != null && payFlowList.Count > 0)
                {
                    var tmpItemNos = GetItemNos(saleFlowList, payFlowList, specFlowIds);
                    if (tmpItemNos != null && tmpItemNos.Count > 0)
                    {
                        itemNos.AddRange(tmpItemNos);
                    }
                }

                if (itemNos.Count > 0)
                {
                    maxPayableAmt = saleFlowList.Where(x => itemNos.Contains(x.item_no)).Sum(x => x.sale_money);
                }
            }

            return maxPayableAmt;
        }

        /// <summary>
        /// Finds the sale items already covered by SAV payments that are tied to a flow other than
        /// the listed ones. It returns null on any empty input and an empty list when no such
        /// payment exists.
        /// </summary>
        private List<string> GetItemNos(List<EVMETOR.MODEL.t_rm_saleflow> saleList, List<eShop5POS.MODEL.t_rm_payflow> payList, List<string> specFlowIds)
        {
            if (saleList == null || saleList.Count == 0 || payList == null || payList.Count == 0 || specFlowIds == null || specFlowIds.Count == 0)
                return null;

            List<string> itemNos = new List<string>();
            //SAV卡的支付信息
            if (payList.Any(x => "SAV".Equals(x.pay_way) && !string.IsNullOrEmpty(x.other1) && !specFlowIds.Contains(x.other1)))
            {
                // The flow ids are joined with "','" into one text argument for
                // GetSpecSavByFlowNo; each returned row is then matched against the sale lines
                // like a coupon row.
                var flowIds = payList.Where(x => "SAV".Equals(x.pay_way) && !string.IsNullOrEmpty(x.other1) && !specFlowIds.Contains(x.other1)).Select(x => x.other1).ToList();
                var sql = string.Format("{0}", string.Join("','", flowIds));
                DataTable itemDt = RetailGlobal.ServerBll.GetSpecSavByFlowNo(sql);
                if (itemDt != null && itemDt.Rows.Count > 0)
                {
                    List<string> tmp = null;
                    foreach (DataRow row in itemDt.Rows)
                    {
                        tmp = GetItemNos(saleList, row);
                        if (tmp != null && tmp.Count > 0)
                        {
                            itemNos.AddRange(tmp);
                        }
                    }
                }
            }

            return itemNos;
        }

        /// <summary>
        /// Matches a table row's check_items against the sale lines. "C" compares item_clsno
        /// prefixes and "B" compares item_brand prefixes, both ignoring case under the current
        /// culture; "I" needs an exact item_no after upper-casing. Any other flag returns null.
        /// </summary>
        private List<string> GetItemNos(List<EVMETOR.MODEL.t_rm_saleflow> saleList, DataRow row)
        {
            if (saleList == null || saleList.Count == 0 || row == null)
                return null;

            var tempArr = row["check_items"].ToString().Split(new string[] { ","}, StringSplitOptions.RemoveEmptyEntries);
            var arr = tempArr.Select(x => x.ToUpper()).ToArray();
            var checkFlag = row["check_flag"].ToString();

            List<string> itemNos = null;

            if ("C".Equals(checkFlag))
            {
                // Example: check_items "01,02" with flag "C" selects a line whose item_clsno is
                // "0105".
                itemNos = saleList.Where(x => arr.Any(y => x.item_clsno.StartsWith(y, true, System.Globalization.CultureInfo.CurrentCulture))).Select(x => x.item_no).ToList();
            }
            else if ("B".Equals(checkFlag))
            {
                itemNos = saleList.Where(x => arr.Any(y => x.item_brand.StartsWith(y, true, System.Globalization.CultureInfo.CurrentCulture))).Select(x => x.item_no).ToList();
            }
            else if ("I".Equals(checkFlag))
            {
                itemNos = saleList.Where(x => arr.Contains(x.item_no.ToUpper())).Select(x => x.item_no).ToList();
            }

            return itemNos;
        }

        /// <summary>
        /// Grid-row version of the matcher above, with the same flag rules; it reads the values
        /// from the named cells.
        /// </summary>
        private List<string> GetItemNos(List<EVMETOR.MODEL.t_rm_saleflow> saleList, DataGridViewRow row)
        {
            if (saleList == null || saleList.Count == 0 || row == null)
                return null;

            var tempArr = row.Cells["check_items"].Value.ToString().Split(new string[] { "," },StringSplitOptions.RemoveEmptyEntries);
            var arr = tempArr.Select(x => x.ToUpper()).ToArray();
            var checkFlag = row.Cells["check_flag"].Value.ToString();

            List<string> itemNos = null;

            if ("C".Equals(checkFlag))
            {
                itemNos = saleList.Where(x => arr.Any(y => x.item_clsno.StartsWith(y, true, System.Globalization.CultureInfo.CurrentCulture))).Select(x => x.item_no).ToList();
            }
            else if ("B".Equals(checkFlag))
            {
                itemNos = saleList.Where(x => arr.Any(y => x.item_brand.StartsWith(y, true, System.Globalization.CultureInfo.CurrentCulture))).Select(x => x.item_no).ToList();
            }
            else if ("I".Equals(checkFlag))
            {
                itemNos = saleList.Where(x => arr.Contains(x.item_no.ToUpper())).Select(x => x.item_no).ToList();
            }

            return itemNos;
        }

        /// <summary>
        /// 清除状态
        /// </summary>
        private void CleanDisplay()
        {
            // Empties the balance label, card fields, tend info and both total labels; PayCard
            // then reads the emptied total label text.
            lbRemain.Text = string.Empty;
            _savCardId = string.Empty;
            _savCardNo = string.Empty;
            _lstTendVipInfo = null;

            lbSpecLstTotalAmt.Text = string.Empty;
            lbSpecLstTotalAmtSend.Text = string.Empty;

        }

        private void tbxAmt_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Clears the customer display only while the dialog is open, because FormClosing turns the
        /// flag off first.
        /// </summary>
        private void FrmStorePlayPay_Deactivate(object sender, EventArgs e)
        {
            if (_needSpecial)
            {
                RetailGlobal.PosDisplay.SendClearCmd(PosOpState.PAY);

            }
        }

        /// <summary>
        /// Clearing _needSpecial here stops the Deactivate event that follows closing from clearing
        /// the display.
        /// </summary>
        private void FrmStorePlayPay_FormClosing(object sender, FormClosingEventArgs e)
        {
            _needSpecial = false;
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so these keys reach the form before the grid. Enter pays
        /// only in cancel mode, Escape cancels, and F5 runs the same path as the confirm button.
        /// </summary>
        private void FrmStorePlayPay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this._savPayState == SavPayState.PayCancel)
                {
                    PayCard();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnNewPass_Click(null, null);
            }
        }

        /// <summary>
        /// Returns false with a message when the card has no saving function or the date is outside
        /// its saving period; a null member passes.
        /// </summary>
        private bool CheckVipEnabledPay(EVMETOR.MODEL.t_rm_vip_info vip, ref string msg)
        {
            if (vip != null)
            {
                if (vip.saving_flag == "0")
                {
                    msg = "该卡没有储值功能";
                    return false;
                }
                // TimeSpan.Days keeps only whole days, so an end date twelve hours before
                // DefDateTime gives 0 and still counts as valid; one full day earlier gives −1 and
                // fails.
                if (vip.sav_end_date != null && vip.sav_start_date != null && ((vip.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0
                    || (vip.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0))
                {
                    msg = "该卡不在储值有效期内";
                    return false;
                }
            }
            return true;
        }

        #endregion

        private void plFooter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Confirm button and F5 both run PayCard.
        /// </summary>
        private void btnNewPass_Click(object sender, EventArgs e)
        {
            PayCard();
        }

        private void FrmStorePlayPay_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }

                /// <summary>
        /// 专项储值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSpecList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Recomputes the totals after a click on a checkbox cell. For example, with 100 due,
            // nothing in the gift label and ticked rows of 60 and 30, the total label shows 90 and
            // the remaining amount becomes 10.
            DataGridView dgv = sender as DataGridView;
            if (dgv == null) return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (!(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewCheckBoxCell)) return;

            decimal totalAmt = 0.00M;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Cells["chk_item"] is DataGridViewCheckBoxCell)
                {
                    if (IsChecked(row))
                    {
                        totalAmt += SIString.TryDec(row.Cells["available_amt"].Value);
                    }
                }
            }

            decimal restAmt = 0.00M;
            if (dgv.Equals(dgvSpecList))
            {
                restAmt = SIString.TryDec(_lbMaxAmt_val) - SIString.TryDec(lbSpecLstTotalAmtSend.Text) - totalAmt;
                lbSpecLstTotalAmt.Text = totalAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            }
            else
            {
                restAmt = SIString.TryDec(_lbMaxAmt_val) - SIString.TryDec(lbSpecLstTotalAmt.Text) - totalAmt;
                lbSpecLstTotalAmtSend.Text = totalAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            }
            // The remaining amount never goes below zero, even when the ticked rows exceed the
            // amount due.
            if (restAmt < 0.00M) restAmt = 0.00M;
            _tbxAmt_val = restAmt.ToString(RetailGlobal.PosSaleAmtPoint);

        }

                /// <summary>
                /// Blocks ticking through the editor for rows whose available amount is zero or
                /// unparseable.
                /// </summary>
                private void dgvSpecList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv == null) return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (!(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewCheckBoxCell)) return;

            var availAmt = SIString.TryDec(dgv.Rows[e.RowIndex].Cells["available_amt"].Value);
            if (availAmt <= 0.00M)
            {
                e.Cancel = true;
            }
        }
        
        private void FrmStorePlayPay_Shown(object sender, EventArgs e)
        {
        }

        private void slGetCardNo_Click(object sender, EventArgs e)
        {
            
        }

                private void dgvSpecList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have a negative row or column index and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
              

            // A click anywhere in the row toggles the tick.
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
            // Reads the raw cell value as a string, so the result does not depend on the formatted
            // value of the cell.
            string v = SIString.TryStr(row.Cells["chk_item"].Value);
            // "1" and "True" in any case count as ticked; "0", "False", an empty value or anything
            // else counts as unticked.
            return v == "1" || v.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }
    }
}
