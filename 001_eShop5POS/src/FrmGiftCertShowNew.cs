/*
 * Lets a cashier tick stored gift certificates in a grid to pay the current sale or, in the second
 * mode, to terminate them. The constructors bind a DataTable to bindingSource1, and the Load
 * handler builds the grid columns in code. In payment mode, ticking a row in CellClick runs
 * GiftNoCheck, which routes to CheckCert for offline certificates (read from a server DataSet) or
 * to CheckOnlineCert for online ones. A refusal writes the message into the row's reason cell and
 * clears the tick. The CertUseNum dictionary is shared with the caller and counts chosen
 * certificates per voucher type; checks increment it and unticking, RowEnter, cancel and F1
 * decrement it. btnOk_Click then collects the ticked rows and any typed number into GiftReturnList
 * or _strLYQ, checks the total against the amount due, logs, and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.MODEL.WOrder;
using eShop5POS.MODEL;
using eShop5POS.WebServicePosInfo;
using SIString = eShop5POS.SIString;
using EVMETOR.MODEL;
using eShop5POS.Common;

namespace eShop5POS
{
    public partial class FrmGiftCertShowNew : FrmBase
    {
        #region 属性
        //参数
        public DataTable _dt = new DataTable();

        /// <summary>
        /// Member for the current sale. CheckCert compares its card_id with a certificate's card_id
        /// and uses it for daily-use counts; when it is null, certificates bound to a member are
        /// refused.
        /// </summary>
        public EVMETOR.MODEL.t_rm_vip_info _vipInfo = new EVMETOR.MODEL.t_rm_vip_info();

        /// <summary>
        /// True only when the single-table constructor is used. It switches the form to termination
        /// mode: different title, a status column instead of the reason column, ticking limited to
        /// rows whose status is 可用, and OK collecting numbers into _strLYQ instead of
        /// GiftReturnList.
        /// </summary>
        private bool _btype = false;

        /// <summary>
        /// Reset to empty on every OK; nothing else in this form assigns it.
        /// </summary>
        public string _strZKQ = "";

        /// <summary>
        /// Comma-joined certificate numbers ticked in termination mode, rebuilt from empty on each
        /// OK, e.g. "A1,B2" for two ticked rows.
        /// </summary>
        public string _strLYQ = "";

        /// <summary>
        /// Sale lines of the current transaction. Goods, category, brand and minimum-spend checks
        /// sum their sale_money.
        /// </summary>
        private List<EVMETOR.MODEL.t_rm_saleflow> _listSaleFlow = new List<EVMETOR.MODEL.t_rm_saleflow>();

        /// <summary>
        /// The offline certificate most recently looked up by CheckCert. checkLimitUseCertNum
        /// zeroes its gift_money on refusal, so CheckCert must set it before that call.
        /// </summary>
        private eShop5POS.MODEL.t_rm_gift_certificate _gift = null;

        /// <summary>
        /// Result of payment mode, keyed by certificate number, or by the online certificate Id for
        /// a typed online code; cleared and refilled by btnOk_Click.
        /// </summary>
        public GiftCertViewDic GiftReturnList { get; set; }

        /// <summary>
        /// Count of chosen certificates per voucher type code (cert_code offline, voucherid
        /// online). The constructor stores the caller's dictionary instance itself, so every
        /// increment and removal made here is visible to the caller after the form closes.
        /// </summary>
        private Dictionary<string, int> _certUseNum = new Dictionary<string, int>();

        public Dictionary<string, int> CertUseNum { get { return _certUseNum; } }
        /// <summary>
        /// Nothing in this form sets it to true, so CheckCert reaches checkLimitUseCertNum whenever
        /// its voucher checks pass.
        /// </summary>
        private bool ischeckCertNum = false;
        /// <summary>
        /// Amount still due. OK compares the ticked total against it, and CheckOnlineCert refuses
        /// any certificate while it is zero or below.
        /// </summary>
        private decimal _needPay = 0;
        /// <summary>
        /// 识别到的线上券
        /// </summary>
        private List<DVResult> _onlinecert { get; set; }
        #endregion 属性

        #region 初始化
        /// <summary>
        /// Payment-mode constructor. It binds a copy of the caller's table that keeps only
        /// unexpired rows; _dt keeps the unfiltered original, and every later read goes through
        /// bindingSource1.DataSource, which is the copy.
        /// </summary>
        public FrmGiftCertShowNew
            (DataTable dt, EVMETOR.MODEL.t_rm_vip_info vipInfo,
            List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow,
            Dictionary<string, int> certUseNum, decimal needPay, List<DVResult> onlinecert)
        {
            // Builds the designer controls first, because the later lines write to bindingSource1.
            InitializeComponent();

            _dt = dt;
            _vipInfo = vipInfo;
            _listSaleFlow = listSaleFlow;
            // These columns are added to the caller's table itself, so that table must not already
            // contain them, or DataTable.Add throws on the duplicate name. They exist before the
            // copy is taken, so the copy inherits them.
            dt.Columns.Add("reason", typeof(string));
            dt.Columns.Add("checkreason", typeof(bool));
            // Reassigns the local parameter only. The filter compares endDate with today's date in
            // yyyy-MM-dd form, so a certificate ending today is kept and one that ended yesterday
            // is dropped.
            dt = new DataView(dt)
            {
                RowFilter = "endDate >= '" + DateTime.Now.Date.ToString("yyyy-MM-dd") + "'"
            }.ToTable();

            _certUseNum = certUseNum;
            _needPay = needPay;
            // The filtered copy is what the grid shows and what the tick values are written to.
            bindingSource1.DataSource = dt;
            GiftReturnList = new GiftCertViewDic();
            _onlinecert = onlinecert;
        }
        /// <summary>
        /// Termination-mode constructor. It binds the table unchanged, without the date filter or
        /// the added reason columns, so the grid built in Load has no reason column in this mode.
        /// </summary>
        public FrmGiftCertShowNew(DataTable dt)
        {
            InitializeComponent();
            _dt = dt;
            bindingSource1.DataSource = dt;
            _btype = true;
            lbTitle.Text = "礼券终止";
            label1.Text = "温馨提示：可以勾选后点击“确定”终止礼券的使用，已终止或者已用的礼券不可勾选。";
            GiftReturnList = new GiftCertViewDic();
        }
        #endregion 初始化

        #region 事件
        /// <summary>
        /// Builds every grid column in code, chooses the set for the current mode, and only then
        /// binds the data source and attaches the painting and row-enter handlers.
        /// </summary>
        private void FrmGiftCertShowNew_Load(object sender, EventArgs e)
        {
            // The tick column binds to cert_flag, which the bound table must provide, because
            // CellClick, OK, cancel and F1 all read that column by name.
            DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
            checkColumn.HeaderText = "选择";
            checkColumn.Name = "cert_flag";
            checkColumn.DataPropertyName = "cert_flag";
            // Ticks are stored as the strings "1" and "0", not booleans, and every reader of
            // cert_flag compares against those strings.
            checkColumn.TrueValue = "1";
            checkColumn.FalseValue = "0";
            // Read-only, so the grid never toggles the box by itself; only CellClick changes the
            // value, after its own status or reason checks.
            checkColumn.ReadOnly = true;
            checkColumn.Width = 50;
            checkColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            checkColumn.Resizable = DataGridViewTriState.False;
            var cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleCenter;
            checkColumn.DefaultCellStyle = cs;

            DataGridViewTextBoxColumn TextColumn_status = new DataGridViewTextBoxColumn();
            TextColumn_status.HeaderText = "状态";
            TextColumn_status.Name = "giftcert_status";
            TextColumn_status.DataPropertyName = "giftcert_status";
            TextColumn_status.ReadOnly = true;
            TextColumn_status.SortMode = DataGridViewColumnSortMode.NotSortable;
            TextColumn_status.Width = 60;
            TextColumn_status.Resizable = DataGridViewTriState.False;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TextColumn_status.DefaultCellStyle = cs;

            DataGridViewTextBoxColumn TextColumn_no = new DataGridViewTextBoxColumn();
            TextColumn_no.HeaderText = "礼券编号";
            TextColumn_no.Name = "giftcert_no";
            TextColumn_no.DataPropertyName = "giftcert_no";
            TextColumn_no.ReadOnly = true;
            TextColumn_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            TextColumn_no.Width = 140;
            TextColumn_no.Resizable = DataGridViewTriState.False;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TextColumn_no.DefaultCellStyle = cs;

            DataGridViewTextBoxColumn TextColumn_type = new DataGridViewTextBoxColumn();
            TextColumn_type.HeaderText = "礼券类型";
            TextColumn_type.Name = "giftTypeName";
            TextColumn_type.DataPropertyName = "giftTypeName";
            TextColumn_type.ReadOnly = true;
            TextColumn_type.SortMode = DataGridViewColumnSortMode.NotSortable;
            TextColumn_type.Width = 80;
            TextColumn_type.Resizable = DataGridViewTriState.False;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleCenter;
            TextColumn_type.DefaultCellStyle = cs;

            DataGridViewTextBoxColumn TextColumn_money = new DataGridViewTextBoxColumn();
            TextColumn_money.HeaderText = "金额/折扣";
            TextColumn_money.Name = "gift_money";
            TextColumn_money.DataPropertyName = "gift_money";
            TextColumn_money.ReadOnly = true;
            TextColumn_money.SortMode = DataGridViewColumnSortMode.NotSortable;
            TextColumn_money.Width = 70;
            TextColumn_money.Resizable = DataGridViewTriState.False;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The money column uses the shop's sale-amount format string, so its digits match
            // other sale amounts.
            cs.Format = RetailGlobal.PosSaleAmtPoint;
            TextColumn_money.DefaultCellStyle = cs;

            DataGridViewTextBoxColumn TextColumn_memo = new DataGridViewTextBoxColumn();
            TextColumn_memo.HeaderText = "描述";
            TextColumn_memo.Name = "memo";
            TextColumn_memo.DataPropertyName = "memo";
            TextColumn_memo.Width = 180;
            TextColumn_memo.ReadOnly = true;
            TextColumn_memo.SortMode = DataGridViewColumnSortMode.NotSortable;
            TextColumn_memo.Resizable = DataGridViewTriState.False;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cs.Format = RetailGlobal.PosSalePrcPoint;
            TextColumn_memo.DefaultCellStyle = cs;

            DataGridViewTextBoxColumn TextColumn_startDate = new DataGridViewTextBoxColumn();
            TextColumn_startDate.HeaderText = "有效期始";
            TextColumn_startDate.Name = "startDate";
            TextColumn_startDate.DataPropertyName = "startDate";
            TextColumn_startDate.ReadOnly = true;
            TextColumn_startDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            TextColumn_startDate.Width = 75;
            TextColumn_startDate.Resizable = DataGridViewTriState.False;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TextColumn_startDate.DefaultCellStyle = cs;

            DataGridViewTextBoxColumn TextColumn_endDate = new DataGridViewTextBoxColumn();
            TextColumn_endDate.HeaderText = "有效期止";
            TextColumn_endDate.Name = "endDate";
            TextColumn_endDate.DataPropertyName = "endDate";
            TextColumn_endDate.ReadOnly = true;
            TextColumn_endDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            TextColumn_endDate.Width = 75;
            TextColumn_endDate.Resizable = DataGridViewTriState.False;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TextColumn_endDate.DefaultCellStyle = cs;

            DataGridViewTextBoxColumn TextColumn_from = new DataGridViewTextBoxColumn();
            TextColumn_from.HeaderText = "礼券来源";
            TextColumn_from.Name = "from";
            TextColumn_from.DataPropertyName = "from";
            TextColumn_from.Width = 80;
            TextColumn_from.ReadOnly = true;
            TextColumn_from.SortMode = DataGridViewColumnSortMode.NotSortable;
            TextColumn_from.Resizable = DataGridViewTriState.False;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cs.Format = RetailGlobal.PosSalePrcPoint;
            TextColumn_from.DefaultCellStyle = cs;
            TextColumn_from.Visible = true;

            DataGridViewTextBoxColumn TextColumn_reason = new DataGridViewTextBoxColumn();
            TextColumn_reason.HeaderText = "不可用原因";
            TextColumn_reason.Name = "reason";
            TextColumn_reason.DataPropertyName = "reason";
            TextColumn_reason.Width = 180;
            TextColumn_reason.ReadOnly = true;
            // Unlike the other columns, the reason column can be sorted and resized, which lets
            // refused certificates be grouped together.
            TextColumn_reason.SortMode = DataGridViewColumnSortMode.Automatic;
            TextColumn_reason.Resizable = DataGridViewTriState.True;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cs.Format = RetailGlobal.PosSalePrcPoint;
            TextColumn_reason.DefaultCellStyle = cs;


            // The header style and layout settings below apply before any column is added.
            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle col_dc = new DataGridViewCellStyle();
            col_dc.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col_dc.Padding = new Padding(0, 4, 0, 0);
            dataGridView1.ColumnHeadersDefaultCellStyle = col_dc;

            dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            dataGridView1.RowHeadersVisible = false;

            // Removes any columns present before the code-built set is added, so each column
            // appears only once.
            dataGridView1.Columns.Clear();

            if (!string.IsNullOrEmpty(RetailGlobal.WxShopId) && eShop5POS.Commen.WeChatStoreHelper.IsWxShopV3(RetailGlobal.WxShopId))
            {
                TextColumn_from.Visible = true;
            }
            // Termination mode shows status but no reason; payment mode shows reason but no
            // status. Handlers that read either cell by name depend on this choice.
            if (_btype)
            {
                dataGridView1.Columns.AddRange(new List<DataGridViewColumn>() {
                    checkColumn,TextColumn_status,TextColumn_no,TextColumn_type,TextColumn_from,TextColumn_money,TextColumn_memo,
                    TextColumn_startDate,TextColumn_endDate }.ToArray());
            }
            else
            {
                dataGridView1.Columns.AddRange(new List<DataGridViewColumn>() {
                    checkColumn,TextColumn_no,TextColumn_type,TextColumn_from,TextColumn_money,TextColumn_memo,
                    TextColumn_startDate,TextColumn_endDate,TextColumn_reason }.ToArray());
            }

            // Turned off before the data source is set, so table columns such as cert_code and
            // gift_type stay hidden and only the columns built above appear.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dataGridView1.ScrollBars = ScrollBars.Both;
            // Binding goes through bindingSource1, so later reads of bindingSource1.DataSource
            // return the same table the grid edits.
            dataGridView1.DataSource = bindingSource1;
            // Orders rows by start date, earliest first. The grid column must exist under the name
            // startDate in both modes for this lookup to work.
            dataGridView1.Sort(dataGridView1.Columns["startDate"], System.ComponentModel.ListSortDirection.Ascending);

            // Attached after binding and sorting, so validation on row entry starts only once the
            // grid holds its final rows.
            dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);
            dataGridView1.RowEnter += new DataGridViewCellEventHandler(dataGridView1_RowEnter);
        }

        /// <summary>
        /// Collects the choice and closes the dialog with OK. A typed certificate number is handled
        /// first, then the ticked rows. Any refusal shows a message and leaves the form open with
        /// the earlier fields already reset.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            _strZKQ = "";
            _strLYQ = "";
            string strMessage = string.Empty;
            // Emptied first, so pressing OK again after a refusal does not keep entries from the
            // previous attempt.
            GiftReturnList.Clear();
            // This is the filtered copy in payment mode, not _dt.
            DataTable dtRet = bindingSource1.DataSource as DataTable;

            bool flag = false;

            #region 使用新增加的券号输入框
            // A number in the quick-entry box is looked up on the server as an offline
            // certificate. Only if none is found, and the store is a WeChat V3 shop, is it looked
            // up as an online voucher.
            if (!string.IsNullOrEmpty(txtGiftNo.Text))
            {
                string grid_GiftNo = txtGiftNo.Text;
                var tmpGift = RetailGlobal.ServerBll.GetGiftInfo(grid_GiftNo);
                DVResult tmpOnlineCert = null;
                if (tmpGift == null)
                {
                    if (!string.IsNullOrEmpty(RetailGlobal.WxShopId) && eShop5POS.Commen.WeChatStoreHelper.IsWxShopV3(RetailGlobal.WxShopId))
                    {
                        if (Commen.WeChatStoreHelper.GetDiscountVoucherInfo(grid_GiftNo, ref tmpOnlineCert, ref strMessage))
                        {
                            if (tmpOnlineCert != null)
                            {
                                flag = true;
                                // Online vouchers are keyed by their Id and recorded with gift
                                // type "0" and the voucher id as the type code.
                                GiftReturnList[tmpOnlineCert.Id].gift_type = "0";
                                GiftReturnList[tmpOnlineCert.Id].gift_type_no = tmpOnlineCert.voucherid;
                                GiftReturnList[tmpOnlineCert.Id].gift_money = tmpOnlineCert.discountmoney;
                                GiftReturnList[tmpOnlineCert.Id].isOnline = true;
                            }
                        }
                    }
                }
                else
                {
                    flag = true;
                    // Offline certificates found by number keep their own gift type, cert_code and
                    // money.
                    GiftReturnList[grid_GiftNo].gift_type = tmpGift.gift_type;
                    GiftReturnList[grid_GiftNo].gift_type_no = tmpGift.cert_code;
                    GiftReturnList[grid_GiftNo].gift_money = tmpGift.gift_money;
                    GiftReturnList[grid_GiftNo].isOnline = false;
                }
                // When neither lookup finds anything, the method returns before the ticked rows
                // are read, so one unknown typed number blocks the whole payment.
                if (tmpGift == null && tmpOnlineCert == null)
                {
                    MessageBox.Show("未找到对应的线下券或线上券，请重新输入券号（线上券输入二维码）！", RetailGlobal.AppTitle);
                    return;
                }
            }
            #endregion

            // Termination mode only gathers the ticked numbers; no amount check applies.
            if (_btype)
            {
                foreach (DataRow rowItem in dtRet.Rows)
                {
                    if (rowItem["cert_flag"].ToString().Trim() == "1")
                    {
                        flag = true;
                        string strcard_id = rowItem["giftcert_no"].ToString().Trim();
                        // Prefixes a comma except before the first number, so ticking A1 then B2
                        // gives "A1,B2".
                        _strLYQ += (_strLYQ == "" ? "" : ",") + strcard_id;
                    }
                }
            }
            else
            {
                // Payment mode copies each ticked row into GiftReturnList under its certificate
                // number.
                foreach (DataRow rowItem in dtRet.Rows)
                {
                    if (rowItem["cert_flag"].ToString().Trim() == "1")
                    {
                        flag = true;
                        string giftNo = rowItem["giftcert_no"].ToString().Trim();
                        GiftReturnList[giftNo].gift_no = giftNo;
                        GiftReturnList[giftNo].gift_type = rowItem["gift_type"].ToString().Trim();
                        GiftReturnList[giftNo].gift_type_no = rowItem["giftTypeName"].ToString().Trim();
                        GiftReturnList[giftNo].gift_money = SIString.TryDec(rowItem["gift_money"].ToString().Trim());
                        // A row counts as online only when the table has a from column and its
                        // value is 线上.
                        GiftReturnList[giftNo].isOnline = dtRet.Columns.Contains("from") ? rowItem["from"].ToString().Trim() == "线上" : false;
                    }
                }
                // Over-payment is allowed only when every certificate but the smallest is still
                // needed. Example: due 100, ticked 50+40+30=120, smallest 30, 120-30=90 is not
                // over 100, so accepted. Ticked 60+50+20=130, 130-20=110 is over 100, so refused.
                // A single certificate is never refused here, because the smallest then equals the
                // total.
                decimal SelectedQty = GiftReturnList.Dict.Values.Sum(v => v.gift_money);
                if ((_needPay < SelectedQty))
                {
                    // Starts at the total so that any entry, including a lone one, can become the
                    // minimum.
                    decimal MinValue = SelectedQty;
                    foreach (var item in GiftReturnList.Dict)
                    {
                        if (item.Value.gift_money < MinValue)
                        {
                            MinValue = item.Value.gift_money;
                        }
                    }
                    if (_needPay < (SelectedQty - MinValue))
                    {
                        MessageBox.Show("所选购物券金额已大于应付金额,面额最小的购物券金额属于无效支付，请重新选择！", RetailGlobal.AppTitle);
                        return;
                    }
                }
            }

            // Still false when nothing was ticked and no number was typed.
            if (!flag)
            {
                MessageBox.Show("请先选择对应的礼券！", RetailGlobal.AppTitle);
                return;
            }

            // The log records how many certificates were chosen for payment; in termination mode
            // only a typed number adds to that count.
            string flowNo = Gfunc.GetFlowNo(false);
            RetailGlobal.OperLogger.WriteLog(new LoggerModel()
            {
                sheetNo = flowNo,
                operType = "KZ",
                money = 0,
                strMemo = "选择礼券付款个数+" + GiftReturnList.Count.ToString(),
                operId = RetailGlobal.CashierNo,
                itemNo = "",
                salePrice = 0,
                isGenFlowNo = false
            });
            // The caller reads GiftReturnList, _strLYQ and CertUseNum after the dialog returns OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        private void FrmGiftCertShowNew_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so these keys reach the form even while a child
            // control has focus. Enter runs OK even while typing in the quick-entry box, which
            // puts the typed number straight into OK.
            if (e.KeyCode == Keys.Return)
            {
                btnOk.Focus();
                btnOk_Click(null, null);
                return;
            }
            //手工录入
            else if (e.KeyCode == Keys.F1)
            {
                // F1 runs the same path as the manual-entry button.
                buttonEx1.Focus();
                buttonEx1_Click(null, null);
                return;
            }
            //券号录入
            else if (e.KeyCode == Keys.F2)
            {
                // F2 only moves focus to the quick-entry box; it does not validate what is typed
                // there.
                txtGiftNo.Focus();
                return;
            }
            //弹出键盘
            else if (e.KeyCode == Keys.F11)
            {
                // F11 opens the on-screen keypad, whose result lands in the quick-entry box.
                btnKeyPad.Focus();
                btnKeyPad_Click(null, null);
                return;
            }
        }

        /// <summary>
        /// 不可编辑
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Runs for each cell painted, but only changes cells in the tick column. A cell is
            // greyed and made read-only when, in termination mode, its status is not 可用, or when
            // its reason cell holds a refusal.
            DataTable dt = bindingSource1.DataSource as DataTable;

            if (dt == null && dt.Rows.Count == 0)
            {
                return;
            }

            // The index is checked against the bound table's row count before the grid's row is
            // read.
            if ((e.RowIndex < 0) || (e.RowIndex >= dt.Rows.Count))
            {
                return;
            }

            // Every column other than the tick column is left as drawn.
            if ((dataGridView1.Columns[e.ColumnIndex].Name != "cert_flag"))
            {
                return;
            }

            // The status cell exists only in termination mode, and the _btype test comes first, so
            // the lookup is never reached in payment mode.
            if (_btype && (SIString.TryStr(dataGridView1.Rows[e.RowIndex].Cells["giftcert_status"].Value).Trim()) != "可用")
            {
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGray;
            }
            // Termination mode has no reason column, so the empty default keeps that mode from
            // reading a missing cell.
            string reason = dataGridView1.Columns.Contains("reason") ? SIString.TryStr(dataGridView1.Rows[e.RowIndex].Cells["reason"].Value).Trim() : "";
            // ReadOnly here only blocks direct editing. CellClick does its own reason test before
            // it toggles the tick.
            if (reason != "")
            {
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGray;
                return;
            }
        }

        /// <summary>
        /// 单张礼券验证
        /// </summary>        
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            // Manual-entry button. It takes one count off CertUseNum for each ticked row's
            // cert_code, drops types that reach zero, and closes with OK without filling
            // GiftReturnList. Example: {"T1":2} with one T1 row ticked leaves {"T1":1}; with two
            // ticked, T1 is removed.
            DataTable dt = bindingSource1.DataSource as DataTable;
            foreach (DataRow row in dt.Rows)
            {
                if (row["cert_flag"].ToString().Trim() == "1")
                {
                    var tmpCert = row["cert_code"].ToString().Trim();
                    if (CertUseNum.ContainsKey(tmpCert))
                    {
                        CertUseNum[tmpCert] = CertUseNum[tmpCert] - 1;
                    }
                }
            }
            // Keys are gathered first and removed afterwards, because removing entries while
            // enumerating a Dictionary throws.
            List<string> listRemove = new List<string>();
            foreach (KeyValuePair<string, int> pair in CertUseNum)
            {
                if (pair.Value == 0)
                {
                    listRemove.Add(pair.Key);
                }
            }
            for (int i = 0; i < listRemove.Count; i++)
            {
                if (CertUseNum.ContainsKey(listRemove[i]))
                {
                    CertUseNum.Remove(listRemove[i]);
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 礼券验证并返回验证信息
        /// </summary>
        private string GiftNoCheck(string grid_GiftNo, bool isOnlineCert)
        {
            // Returns an empty string when the certificate passes and a refusal message otherwise.
            // Callers test only whether the result is empty.
            string mesage = "";

            // With certificate use enabled, any certificate is refused while the server connection
            // test fails, before the number is even checked.
            if (!RetailGlobal.ServerBll.TestConnection() && RetailGlobal.IsCertUse)
            {
                mesage = Language.GetString("#0570");
                return mesage;
            }
            if (string.IsNullOrEmpty(grid_GiftNo))
            {
                mesage = "券号不能为空！";
                return mesage;
            }
            if (isOnlineCert)
            {//检验线上券

                // Online certificates are matched by Id against the list passed in at
                // construction. The bool returned by CheckOnlineCert is ignored; only the message
                // it sets is used.
                var cert = _onlinecert.FirstOrDefault(o => o.Id == grid_GiftNo);

                CheckOnlineCert(cert, _listSaleFlow, ref mesage);
                return mesage;
            }
            else
            {
                // CheckCert receives mesage by reference, so a message set inside
                // checkLimitUseCertNum also comes back here.
                return CheckCert(grid_GiftNo, ref mesage);
            }
        }
        /// <summary>
        /// Validates an offline certificate against the server DataSet. The DataSet holds up to
        /// four tables, named GetGiftInfo, GetCertBaseInfo, GetCertUseBranch and GetCertLimitGoods.
        /// A certificate with a cert_code gets voucher-type rules; one without gets the older
        /// branch and category rules. An empty message means it passed, and on that path the
        /// per-type count may have been incremented.
        /// </summary>
        private string CheckCert(string giftNo, ref string returnMessage)
        {
            #region 刷新购物券信息
            eShop5POS.WebServicePosInfo.t_rm_gift_certificate giftInfo = null;
            DataSet ds = RetailGlobal.ServerBll.GetGiftInfoDataSet(giftNo);
            // Both the first table and the table named GetGiftInfo must have rows; otherwise
            // giftInfo stays null and the certificate is refused.
            if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0
                       && ds.Tables["GetGiftInfo"].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                giftInfo = new eShop5POS.WebServicePosInfo.t_rm_gift_certificate()
                {
                    giftcert_no = row["giftcert_no"].ToString().Trim(),
                    status = row["status"].ToString().Trim(),
                    gift_money = SIString.TryDec(row["gift_money"]),
                    branchlist = row["branchlist"].ToString().Trim(),
                    datatype = row["datatype"].ToString().Trim(),
                    datalist = row["datalist"].ToString().Trim(),
                    cert_code = row["cert_code"].ToString().Trim(),
                    card_id = row["card_id"].ToString().Trim(),
                    gift_type = row["gift_type"].ToString().Trim()
                };
            }

            // No row from the server yields the expiry message and clears _gift.
            if (giftInfo == null)
            {
                _gift = null;
                returnMessage = string.Format("券号[{0}] 已过有效期", giftNo);
                return returnMessage;
            }

            // gift_type is not copied into _gift; later tests read it from giftInfo instead.
            _gift = new eShop5POS.MODEL.t_rm_gift_certificate();
            _gift.giftcert_no = giftInfo.giftcert_no;
            _gift.status = giftInfo.status;
            _gift.gift_money = giftInfo.gift_money;
            _gift.branchlist = giftInfo.branchlist;
            _gift.datatype = giftInfo.datatype;
            _gift.datalist = giftInfo.datalist;
            _gift.cert_code = giftInfo.cert_code;
            _gift.card_id = giftInfo.card_id;

            //检查购物券限制使用条件
            //券类型
            #region 代金券
            if (_gift.cert_code != "")
            {
                //消费券限制判断
                DataTable dtBaseInfo = new DataTable();

                // The base-info table is read only when the DataSet has more than one table.
                // Otherwise the empty table skips every voucher rule below, and such a certificate
                // passes with no further checks.
                if (ds.Tables.Count > 1)
                {
                    dtBaseInfo = ds.Tables["GetCertBaseInfo"];
                }

                //类型属性：0，代金券，1，折扣券，2，礼品券
                if (dtBaseInfo.Rows.Count > 0)
                {
                    // Only type "0", money vouchers, may be used here; discount and gift types are
                    // refused.
                    if (giftInfo.gift_type != "0")
                    {
                        returnMessage = string.Format("券号[{0}]所属券类型不是代金券，不可在此使用！", giftNo);
                        return returnMessage;
                    }

                    // A certificate bound to a member card is refused when no member is attached
                    // to the sale or when the attached card differs.
                    if (_gift.card_id != "")
                    {
                        if (_vipInfo == null)
                        {
                            returnMessage = string.Format("券号[{0}]为指定会员消费券，请在指定会员消费时使用！", giftNo);
                            return returnMessage;
                        }
                        else if (_gift.card_id != _vipInfo.card_id)
                        {
                            returnMessage = string.Format("券号[{0}]为指定会员消费券，请在指定会员消费时使用！", giftNo);
                            return returnMessage;
                        }
                    }

                    //使用日期限制
                    string week = dtBaseInfo.Rows[0]["week"].ToString();
                    // week is a seven-character mask, Monday first, with '1' meaning usable.
                    // Example: "1111100" refuses on Saturday and Sunday. The match uses the day
                    // names of the current culture, so under a culture whose day names differ from
                    // these, no case matches and flag stays true.
                    string weekNow = CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(DateTime.Now.DayOfWeek);//本日对应星期几
                    bool flag = true;
                    switch (weekNow)
                    {
                        case "星期一": flag = week.Substring(0, 1) == "1" ? true : false; break;
                        case "星期二": flag = week.Substring(1, 1) == "1" ? true : false; break;
                        case "星期三": flag = week.Substring(2, 1) == "1" ? true : false; break;
                        case "星期四": flag = week.Substring(3, 1) == "1" ? true : false; break;
                        case "星期五": flag = week.Substring(4, 1) == "1" ? true : false; break;
                        case "星期六": flag = week.Substring(5, 1) == "1" ? true : false; break;
                        case "星期日": flag = week.Substring(6, 1) == "1" ? true : false; break;
                    }

                    if (!flag)
                    {
                        returnMessage = string.Format("券号[{0}]存在使用日期限制，{1}不可用！", giftNo, weekNow);
                        MessageBox.Show(string.Format("券号[{0}]存在使用日期限制，{1}不可用！", giftNo, weekNow), RetailGlobal.AppTitle);
                        return returnMessage;
                    }

                    //每日限用次数
                    string dayUseNum = dtBaseInfo.Rows[0]["limituse_day"].ToString();
                    // limituse_day of "0" means no daily limit. The check also needs a member
                    // card, because the server counts use per card and voucher type.
                    if (dayUseNum != "0" && _vipInfo != null && _vipInfo.card_id != "")
                    {
                        int useNumDay = RetailGlobal.ServerBll.GetMemberUsedCertNums(_vipInfo.card_id, _gift.cert_code);

                        if (useNumDay >= Convert.ToInt32(dayUseNum))
                        {
                            returnMessage = string.Format("券号[{0}]所属券类型已达当前会员当日限用张数，不可再用！", giftNo, weekNow);
                            return returnMessage;
                        }
                    }

                    //指定使用门店限制
                    string limit_usebranch = dtBaseInfo.Rows[0]["limit_usebranch"].ToString();
                    // When limit_usebranch is "1", the current branch must appear in
                    // GetCertUseBranch. That table is read only when the DataSet has more than two
                    // tables; otherwise the empty table refuses the certificate.
                    if (limit_usebranch == "1")
                    {
                        DataTable dtCertUseBranch = new DataTable();
                        if (ds.Tables.Count > 2)
                        {
                            dtCertUseBranch = ds.Tables["GetCertUseBranch"];
                        }

                        if (dtCertUseBranch.Select("branch_no='" + RetailGlobal.BranchNo + "'").Length <= 0)
                        {
                            returnMessage = string.Format("券号[{0}]不能在当前门店使用！", giftNo, weekNow);
                            return returnMessage;
                        }
                    }

                    //可使用商品限制
                    string limit_goods = dtBaseInfo.Rows[0]["limit_goods"].ToString();
                    string limit_goodstype = dtBaseInfo.Rows[0]["limit_goodstype"].ToString();
                    // consume_amt is the minimum spend; values of zero or below turn that test
                    // off.
                    decimal consume_amt = SIString.TryDec(dtBaseInfo.Rows[0]["consume_amt"].ToString());

                    decimal saleSumAmt = 0.00m;
                    // Goods limits apply only when the DataSet has more than three tables.
                    // saleSumAmt totals all lines and limitUseSumAmt totals the lines inside the
                    // limit.
                    if (limit_goods == "1")
                    {
                        if (ds.Tables.Count > 3)
                        {
                            DataTable dtCertLimitGoods = ds.Tables["GetCertLimitGoods"];
                            decimal limitUseSumAmt = 0.00m;
                            string limitGoodsName = "";
                            if (limit_goodstype == "C")
                            {
                                limitGoodsName = "类别";
                                foreach (t_rm_saleflow item in _listSaleFlow)
                                {
                                    saleSumAmt += item.sale_money;
                                    // Category codes are read two characters per level. For
                                    // item_clsno "010203" it tries "01", "0102", then "010203",
                                    // and counts the line once at the first level that is listed.
                                    for (int j = 1; j <= item.item_clsno.Length / 2; j++)
                                    {
                                        string clsno = item.item_clsno.Substring(0, 2 * j);
                                        if (dtCertLimitGoods.Select("code_id='" + clsno + "'").Length > 0)
                                        {
                                            limitUseSumAmt += item.sale_money;
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (limit_goodstype == "B")
                            {
                                limitGoodsName = "品牌";
                                foreach (t_rm_saleflow item in _listSaleFlow)
                                {
                                    saleSumAmt += item.sale_money;
                                    if (dtCertLimitGoods.Select("code_id='" + item.item_brand + "'").Length > 0)
                                    {
                                        limitUseSumAmt += item.sale_money;
                                    }
                                }
                            }
                            else if (limit_goodstype == "I")
                            {
                                limitGoodsName = "商品";
                                foreach (t_rm_saleflow item in _listSaleFlow)
                                {
                                    saleSumAmt += item.sale_money;
                                    if (dtCertLimitGoods.Select("code_id='" + item.item_no + "'").Length > 0)
                                    {
                                        limitUseSumAmt += item.sale_money;
                                    }
                                }
                            }

                            //判断消费限制类型
                            if (limitUseSumAmt == 0)
                            {
                                returnMessage = string.Format("券号[{0}]为限{1}购物券，销售商品中没有可以使用的商品，不能使用！", giftNo, limitGoodsName);
                                return returnMessage;
                            }
                            else if (consume_amt > 0 && consume_amt > limitUseSumAmt)
                            {
                                returnMessage = string.Format("券号[{0}]未能达到消费指定{1}范围内的金额{2}元，不能使用！", giftNo, limitGoodsName, consume_amt.ToString(RetailGlobal.PosSaleAmtPoint));
                                return returnMessage;
                            }
                            else if (saleSumAmt > limitUseSumAmt && limitUseSumAmt < _gift.gift_money)
                            {
                                returnMessage = string.Format("券号[{0}]为限{1}购物券，销售商品中仅部分商品可以使用！", giftNo, limitGoodsName);
                                return returnMessage;
                            }
                        }
                    }

                    //不限商品时按全场消费金额判断
                    if (limit_goods == "0" && consume_amt > 0)
                    {
                        decimal saleSumAmtNo = 0;
                        foreach (t_rm_saleflow item in _listSaleFlow)
                        {
                            saleSumAmtNo += item.sale_money;
                        }

                        if (consume_amt > saleSumAmtNo)
                        {
                            returnMessage = string.Format("券号[{0}]未能达到消费指定{1}范围内的金额{2}元，不能使用！", giftNo, "全场", consume_amt.ToString(RetailGlobal.PosSaleAmtPoint));
                            return returnMessage;
                        }
                    }


                    //允许多张同类型代金券使用
                    if (!ischeckCertNum)
                    {
                        checkLimitUseCertNum(giftInfo, dtBaseInfo, ref returnMessage);
                    }
                }
            }
            #endregion
            #region 积分券、折扣券、礼品券
            else
            {
                //指定门店判断
                if (_gift.branchlist.Trim() != "" && !(_gift.branchlist + "|").Contains(RetailGlobal.BranchNo.Trim() + "|"))
                {
                    _gift = null;
                    returnMessage = string.Format("券号[{0}] 非本门店购物券!不能使用！", giftNo);
                    return returnMessage;
                }

                //指定类别或品牌判断
                if (_gift.datatype.Trim() != "" && _gift.datalist.Trim() != "")
                {
                    //消费金额判断
                    decimal consumeAmt = 0.00m;
                    foreach (t_rm_saleflow item in _listSaleFlow)
                    {
                        // datatype "0" compares the first two characters of each line's category
                        // code, and "1" compares brands. Matching lines add to consumeAmt.
                        if (_gift.datatype.Trim() == "0")
                        {
                            //指定类别
                            string itemClsno = item.item_clsno.Trim();
                            if (itemClsno.Length > 2)
                            {
                                itemClsno = itemClsno.Substring(0, 2);
                            }
                            if ((_gift.datalist + "|").Contains(itemClsno + "|"))
                            {
                                consumeAmt += item.sale_money;
                            }
                        }
                        else if (_gift.datatype.Trim() == "1")
                        {
                            //品牌
                            if ((_gift.datalist + "|").Contains(item.item_brand.Trim() + "|"))
                            {
                                consumeAmt += item.sale_money;
                            }
                        }
                    }
                    // No matching spend refuses and clears _gift. Matching spend below the face
                    // value refuses but keeps _gift.
                    if (consumeAmt == 0)
                    {
                        _gift = null;
                        returnMessage = string.Format("券号[{0}]为限类别或品牌购物券，销售商品中没有可以使用的商品!不能使用！", giftNo);
                        return returnMessage;
                    }
                    else if (consumeAmt < _gift.gift_money)
                    {
                        returnMessage = string.Format("券号[{0}]为限类别或品牌购物券，销售商品中仅部分商品可以使用！", giftNo);
                        return returnMessage;
                    }
                }
            }
            #endregion
            #endregion

            // This may be a message set by checkLimitUseCertNum through the shared reference, or
            // the empty string the caller passed in.
            return returnMessage;
        }

        /// <summary>
        /// 校验线上礼券
        /// </summary>
        /// <returns></returns>
        private bool CheckOnlineCert(DVResult cert, List<t_rm_saleflow> flows, ref string msg)
        {
            // Splits a comma list, drops empty entries and upper-cases each part, so matching
            // ignores case. Example: "a01,,b02" gives A01 and B02.
            Func<string, List<string>> splitFun = (m) =>
            {
                var arrList = m.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                return arrList.Select(s => s.ToUpper()).ToList();
            };
            if (_needPay <= 0)
            {
                msg = "应付金额必须大于零!";
                return false;
            }

            //日期匹配
            if (string.Compare(DateTime.Now.ToString("yyyy-MM-dd"), cert.starttime.ToString("yyyy-MM-dd")) < 0
                || string.Compare(DateTime.Now.ToString("yyyy-MM-dd"), cert.endtime.ToString("yyyy-MM-dd")) > 0)
            {
                msg = string.Format("礼券[{0}]不在有效日期范围内!", cert.Id);
                return false;
            }

            //单品匹配
            decimal matchMoney = 0;
            // A single-item list takes priority over a category list; only one of them is applied.
            // Only lines with positive sale_money count toward matchMoney.
            if (!string.IsNullOrEmpty(cert.itemsingletypes))
            {
                List<string> singleItems = splitFun(cert.itemsingletypes);
                foreach (var item in flows)
                {
                    if (item.sale_money > 0)
                    {
                        if (singleItems.Any(t => item.item_no.ToUpper() == t))
                        {
                            matchMoney += item.sale_money;
                        }
                    }
                }
                if (matchMoney == 0)
                {
                    msg = string.Format("当前销售商品不在购物券限定单品内，无法使用该券！\n限定单品：{0}", cert.itemsingletypes);
                    return false;
                }
            }
            else if (!string.IsNullOrEmpty(cert.itemtypes))
            {
                //类别匹配
                List<string> typeinfos = splitFun(cert.itemtypes);
                foreach (var item in flows)
                {
                    if (item.sale_money > 0)
                    {
                        // Category entries match as prefixes of the line's category code, so entry
                        // "01" covers "0102".
                        if (typeinfos.Any(t => item.item_clsno.ToUpper().StartsWith(t)))
                        {
                            matchMoney += item.sale_money;
                        }
                    }
                }
                if (matchMoney == 0)
                {
                    msg = string.Format("当前销售商品不在购物券限定类别内，无法使用该券！\n限定类别：{0}", cert.itemtypes);
                    return false;
                }
            }
            else
            {
                // With neither list set, the whole positive sale counts toward the minimum spend.
                foreach (var item in flows)
                {
                    if (item.sale_money > 0)
                    {
                        matchMoney += item.sale_money;
                    }
                }
            }

            // Absolute values are compared. Example: fullmoney 100 with matching spend 80 is
            // refused, and the message names the item or category limit that applied.
            if (Math.Abs(cert.fullmoney) > Math.Abs(matchMoney))
            {
                StringBuilder errMsg = new StringBuilder();
                errMsg.AppendFormat("消费满{0:N2}才可使用该券！", cert.fullmoney);
                if (!string.IsNullOrEmpty(cert.itemsingletypes))
                {
                    errMsg.AppendFormat("\n购物券限制购买单品[{0}]", cert.itemsingletypes);
                }
                else if (!string.IsNullOrEmpty(cert.itemtypes))
                {
                    errMsg.AppendFormat("\n购物券限制购买类别[{0}]", cert.itemtypes);
                }
                msg = errMsg.ToString();
                return false;
            }

            //门店匹配
            if (!string.IsNullOrEmpty(cert.branchtypes) && !string.IsNullOrEmpty(RetailGlobal.BranchNo))
            {
                List<string> storeNos = splitFun(cert.branchtypes);
                if (!storeNos.Any(c => c == RetailGlobal.BranchNo.ToUpper()))
                {
                    msg = string.Format(Language.GetString("#901"), cert.branchtypes);
                    MessageBox.Show(string.Format(Language.GetString("#901"), cert.branchtypes), RetailGlobal.AppTitle);
                    return false;
                }
            }

            #region  单张礼券限制数量
            // When the global flag is off, only one voucher type may be counted per sale.
            // Zero-count types are removed first, so a type whose every voucher was unticked does
            // not block a new type.
            if (!RetailGlobal.LimitUseCertNum)
            {
                List<string> listRemove = new List<string>();
                foreach (KeyValuePair<string, int> pair in CertUseNum)
                {
                    if (pair.Value == 0)
                    {
                        listRemove.Add(pair.Key);
                    }
                }
                foreach (var item in listRemove)
                {
                    CertUseNum.Remove(item);
                }

                // If another type is still counted and this voucherid is not, the voucher is
                // refused; otherwise its count goes up by one.
                if (CertUseNum.Count > 0)
                {
                    if (!CertUseNum.ContainsKey(cert.voucherid))
                    {
                        msg = "对于同一单销售不允许使用多个类型的代金券";
                        return false;
                    }
                    else
                    {
                        CertUseNum[cert.voucherid] = CertUseNum[cert.voucherid] + 1;
                    }
                }
                else
                {
                    if (!CertUseNum.ContainsKey(cert.voucherid))
                    {
                        CertUseNum.Add(cert.voucherid, 1);
                    }
                    else
                    {
                        CertUseNum[cert.voucherid] = CertUseNum[cert.voucherid] + 1;
                    }
                }
            }
            else
            {
                // With the flag on, any type is counted with no cross-type check.
                if (!CertUseNum.ContainsKey(cert.voucherid))
                {
                    CertUseNum.Add(cert.voucherid, 1);
                }
                else
                {
                    CertUseNum[cert.voucherid] = CertUseNum[cert.voucherid] + 1;
                }
            }
            #endregion
            return true;
        }



        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// 切换时重新检验
        /// </summary>
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow thisRow = dataGridView1.Rows[e.RowIndex];
            if ((e.RowIndex < 0) || (e.RowIndex >= dataGridView1.Rows.Count))
            {
                return;
            }
            DataTable dt = bindingSource1.DataSource as DataTable;

            if (dt == null && dt.Rows.Count == 0)
            {
                return;
            }
            //当选择状态为0时才检测
            if (SIString.TryStr(thisRow.Cells["cert_flag"].Value) == "0")
            {
                DataRow[] rows = dt.Select("giftcert_no='" + SIString.TryStr(thisRow.Cells["giftcert_no"].Value) + "' ");

                // Validation reads the from cell, which the payment-mode grid has.
                string mesage = GiftNoCheck(SIString.TryStr(thisRow.Cells["giftcert_no"].Value), SIString.TryStr(thisRow.Cells["from"].Value) == "线上");
                if (!string.IsNullOrEmpty(mesage))
                {
                    // Unlike CellClick, a refusal here also locks the tick cell.
                    thisRow.Cells["cert_flag"].Value = "0";
                    thisRow.Cells["reason"].Value = mesage;
                    thisRow.Cells["cert_flag"].ReadOnly = true;
                    return;
                }
                else
                {
                    // A passing check may have incremented CertUseNum for a row that is still
                    // unticked, so one count is taken back under the row's cert_code.
                    string giftNo = SIString.TryStr(dataGridView1.Rows[e.RowIndex].Cells["giftcert_no"].Value);
                    rows = dt.Select(" giftcert_no='" + giftNo + "' ");
                    string cardcode = rows[0]["cert_code"].ToString();
                    if (CertUseNum.ContainsKey(cardcode))
                    {
                        CertUseNum[cardcode] = CertUseNum[cardcode] - 1;
                    }
                }
            }
        }

        /// <summary>
        /// 检测可以多张同类型代金券使用限制（同一单）
        /// </summary>
        /// <param name="giftInfo">券信息</param>
        /// <param name="returnMessage">返回信息</param>
        private void checkLimitUseCertNum(eShop5POS.WebServicePosInfo.t_rm_gift_certificate giftInfo, DataTable dtBaseInfo, ref string returnMessage)
        {
            //多张同类型代金券可以使用限制
            if (!RetailGlobal.LimitUseCertNum)
            {
                // Flag off: after dropping zero-count types, another counted type blocks this one,
                // so a sale uses only one voucher type.
                if (giftInfo.gift_type == "0" && !string.IsNullOrEmpty(giftInfo.cert_code))//代金卷
                {
                    if (CertUseNum.Count > 0)
                    {
                        List<string> listRemove = new List<string>();
                        foreach (KeyValuePair<string, int> pair in CertUseNum)
                        {
                            if (pair.Value == 0)
                            {
                                listRemove.Add(pair.Key);
                            }
                        }
                        foreach (var item in listRemove)
                        {
                            CertUseNum.Remove(item);
                        }

                        if (CertUseNum.Count > 0)
                        {
                            if (!CertUseNum.ContainsKey(giftInfo.cert_code))
                            {
                                MessageBox.Show("对于同一单销售不允许使用多个类型的代金券", RetailGlobal.AppTitle);
                                returnMessage = "对于同一单销售不允许使用多个类型的代金券";
                                _gift.gift_money = 0;
                                return;
                            }
                        }
                    }

                    // Example with cap 2: a count of 1 becomes 2 and passes; a count already at 2
                    // is refused.
                    decimal limitNum = dtBaseInfo.Rows.Count > 0 ? SIString.TryDec(dtBaseInfo.Rows[0]["limit_use_num"].ToString()) : 0;
                    //单类型卷限制使用张数
                    if (limitNum > 0)
                    {
                        if (CertUseNum.Count > 0)
                        {
                            //同一单已使用的则增加同一张券的使用记录
                            if (CertUseNum.ContainsKey(giftInfo.cert_code))
                            {
                                if (CertUseNum[giftInfo.cert_code] >= limitNum)
                                {
                                    MessageBox.Show("代金券数量超过了券类型设置的每单限制数量", RetailGlobal.AppTitle);
                                    _gift.gift_money = 0;
                                    returnMessage = "代金券数量超过了券类型设置的每单限制数量";
                                    return;
                                }
                                else
                                {
                                    CertUseNum[giftInfo.cert_code] = CertUseNum[giftInfo.cert_code] + 1;
                                }
                            }
                            else//同一单未使用的则增加使用记录
                            {
                                CertUseNum.Add(giftInfo.cert_code, 1);
                            }
                        }
                        else
                        {
                            CertUseNum.Add(giftInfo.cert_code, 1);
                        }
                    }
                    else
                    {
                        // With no cap, the voucher is still counted, so the one-type rule above
                        // can see it later.
                        if (!CertUseNum.ContainsKey(giftInfo.cert_code))
                        {
                            CertUseNum.Add(giftInfo.cert_code, 1);
                        }
                        else
                        {
                            CertUseNum[giftInfo.cert_code] = CertUseNum[giftInfo.cert_code] + 1;
                        }
                    }
                }
            }
            //不能使用多张同类型代金卡
            else
            {
                // Flag on: several types may share a sale, and only the cap is enforced. With no
                // cap, nothing is counted on this path.
                if (giftInfo.gift_type == "0" && !string.IsNullOrEmpty(giftInfo.cert_code))//代金卷
                {
                    decimal limitNum = dtBaseInfo.Rows.Count > 0 ? SIString.TryDec(dtBaseInfo.Rows[0]["limit_use_num"].ToString()) : 0;
                    //单类型卷限制使用张数
                    if (limitNum > 0)
                    {
                        if (CertUseNum.Count > 0)
                        {
                            //同一单已使用的则增加同一张券的使用记录
                            if (CertUseNum.ContainsKey(giftInfo.cert_code))
                            {
                                if (CertUseNum[giftInfo.cert_code] >= limitNum)
                                {
                                    MessageBox.Show("代金券数量超过了券类型设置的每单限制数量", RetailGlobal.AppTitle);
                                    _gift.gift_money = 0;
                                    returnMessage = "代金券数量超过了券类型设置的每单限制数量";
                                    return;
                                }
                                else
                                {
                                    CertUseNum[giftInfo.cert_code] = CertUseNum[giftInfo.cert_code] + 1;
                                }
                            }
                            else//同一单未使用的则增加使用记录
                            {
                                CertUseNum.Add(giftInfo.cert_code, 1);
                            }
                        }
                        else
                        {
                            CertUseNum.Add(giftInfo.cert_code, 1);
                        }
                    }
                }
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Takes one count back for each ticked row's cert_code before the dialog closes. Unlike
        /// F1, it does not remove types that reach zero. The designer sets this button's
        /// DialogResult to Cancel, so the form closes after this handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DataTable dt = bindingSource1.DataSource as DataTable;
            foreach (DataRow row in dt.Rows)
            {
                if (row["cert_flag"].ToString().Trim() == "1")
                {
                    var tmpCert = row["cert_code"].ToString().Trim();
                    if (CertUseNum.ContainsKey(tmpCert))
                    {
                        CertUseNum[tmpCert] = CertUseNum[tmpCert] - 1;
                    }
                }
            }
        }
        /// <summary>
        /// A click on any cell of a row toggles its tick. In termination mode only rows with status
        /// 可用 toggle. In payment mode only rows with an empty reason toggle, and each change is
        /// then validated or uncounted.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex > -1) && (e.RowIndex > -1))
            {
                // The tick cell is fetched by name, so clicks on other columns still toggle the
                // row.
                DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells["cert_flag"];
                if (_btype)
                {
                    if (SIString.TryStr(dataGridView1.Rows[e.RowIndex].Cells["giftcert_status"].Value).Trim() == "可用")
                    {
                        cell.Value = SIString.TryStr(cell.Value) == "1" ? "0" : "1";
                    }
                    return;
                }
                // A row that already holds a refusal cannot be ticked again from here.
                if (SIString.TryStr(dataGridView1.Rows[e.RowIndex].Cells["reason"].Value) == "")
                {
                    if (SIString.TryStr((cell as DataGridViewCheckBoxCell).Value) == "1")
                    {
                        (cell as DataGridViewCheckBoxCell).Value = "0";
                    }
                    else
                    {
                        (cell as DataGridViewCheckBoxCell).Value = "1";
                    }

                    // The value just set above, against the column's TrueValue of "1" (Mono's
                    // FormattedValue hands back the raw value, not a bool).
                    bool isChecked = SIString.TryStr(cell.Value) == "1";
                    DataGridViewRow thisRow = dataGridView1.Rows[e.RowIndex];
                    // Ticking runs full validation; a refusal clears the tick and writes the
                    // reason. A pass leaves the tick set, and the count was already added inside
                    // the check.
                    if (isChecked)
                    {
                        if ((e.RowIndex < 0) || (e.RowIndex >= dataGridView1.Rows.Count))
                        {
                            return;
                        }
                        DataTable dt = bindingSource1.DataSource as DataTable;

                        if (dt == null && dt.Rows.Count == 0)
                        {
                            return;
                        }
                        DataRow[] rows = dt.Select("giftcert_no='" + SIString.TryStr(thisRow.Cells["giftcert_no"].Value) + "' ");

                        string mesage = GiftNoCheck(SIString.TryStr(thisRow.Cells["giftcert_no"].Value), SIString.TryStr(thisRow.Cells["from"].Value) == "线上");

                        if (!string.IsNullOrEmpty(mesage))
                        {
                            thisRow.Cells["cert_flag"].Value = "0";
                            thisRow.Cells["reason"].Value = mesage;
                            return;
                        }
                    }
                    else
                    {
                        // Unticking takes one count off the row's cert_code and removes that type
                        // at zero, which frees the one-type rule for a different voucher type.
                        DataTable dt1 = bindingSource1.DataSource as DataTable;
                        string giftNo = SIString.TryStr(dataGridView1.Rows[e.RowIndex].Cells["giftcert_no"].Value);
                        DataRow[] rows = dt1.Select(" giftcert_no='" + giftNo + "' ");
                        string cardcode = rows[0]["cert_code"].ToString();
                        if (CertUseNum.ContainsKey(cardcode))
                        {
                            CertUseNum[cardcode] = CertUseNum[cardcode] - 1;

                            if (CertUseNum[cardcode] == 0)
                            {
                                CertUseNum.Remove(cardcode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the keypad modally and copies its cardNo into the quick-entry box only on OK. The
        /// number is acted on at the next OK press.
        /// </summary>
        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            FrmKeyPad frm = new FrmKeyPad();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                txtGiftNo.Text = frm.cardNo;
            }
        }
        #endregion

    }
}
