/*
 * Edits one payment-in sheet: header fields plus a grid of per-cashier payment rows, which it
 * sends to the server to save and approve. The constructor fills the header from an existing
 * master record, or leaves it blank for a new sheet. Load then fetches the cashier and payment-way
 * tables, builds the grid columns, and binds the caller's DataTable only for an existing sheet.
 * Rows are added and changed through modal FrmJKSheetInfo dialogs, and the amount and rate cells
 * feed the computed RMB cell. Save turns the grid into detail models and a master total; Approve
 * sends the sheet number and then locks the form through RefreshControlStatus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.MODEL;
using eShop5POS.WebServicePosInfo;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public partial class FrmJKSheetDetail : FrmBase
    {
        /// <summary>
        /// Snapshot of the selected row, built by btnUpdate_Click and handed to FrmJKSheetInfo; it
        /// is rebuilt on every edit.
        /// </summary>
        public JkSheetModel SheetInfo;
        /// <summary>
        /// Filled in FrmJKSheetDetail_Load with the cashiers of the current branch.
        /// </summary>
        private DataTable _cashierDt = new DataTable();
        /// <summary>
        /// Payment ways fetched from the server in Load, filtered on jk_flag = '1'.
        /// </summary>
        private DataTable _paywayDt = new DataTable();

        /// <summary>
        /// Detail rows of an existing sheet, supplied by the caller; bound to dgvList in Load only
        /// when _isNew is false.
        /// </summary>
        private DataTable _dt = new DataTable();

        /// <summary>
        /// Set from the constructor argument; Load reads it to decide whether to bind _dt.
        /// </summary>
        private bool _isNew = true;

        /// <summary>
        /// With isNew true, only the title and branch text are set and mst and dt are ignored.
        /// Otherwise mst must be non-null, and its payin_date and selldate must hold values because
        /// they are cast straight to DateTime. An approve_flag of "0" leaves the sheet editable;
        /// any other value, including null, shows it as approved and locks the controls.
        /// </summary>
        public FrmJKSheetDetail(bool isNew = true, t_rm_payin_master mst = null, DataTable dt = null)
        {
            InitializeComponent();
            Text = RetailGlobal.AppTitle;
            _isNew = isNew;
            // Branch text has the form "[BranchNo]BranchName"; the constructor overwrites it below
            // when an existing sheet belongs to another branch.
            txtBranch.Text = "[" + RetailGlobal.BranchNo + "]" + RetailGlobal.BranchName;

            if (isNew) {
                // The approval flag stays hidden for a new sheet until the first successful save
                // makes it visible.
                txtApproveFlag.Visible = false;

                return;
            }
            txtApproveFlag.Visible = true;
            // Only the exact value "0" counts as unapproved; anything else shows the approved
            // text, which btnApprove_Click later compares against.
            txtApproveFlag.Text = mst.approve_flag == "0" ? "未审核" : "已审核";
            // Locks or unlocks the editing controls first, so an approved sheet opens read-only
            // before its fields are filled.
            RefreshControlStatus(mst.approve_flag == "0");

            txtSheetNo.Text = mst.sheet_no;
            // A sheet from another branch gets its branch name from a lookup, because RetailGlobal
            // holds only the current branch's name.
            if (mst.branch_no != RetailGlobal.BranchNo) {
                txtBranch.Text = "[" + mst.branch_no + "]" + RetailGlobal.Bll.GetBranchName(mst.branch_no);
            }
            datePayin.Value = (DateTime)mst.payin_date;
            dateSell.Value = (DateTime)mst.selldate;
            txtMemo.Text = mst.memo;
            // Stored, not bound here: FrmJKSheetDetail_Load binds it after SetGridViewColumns has
            // created the columns whose DataPropertyName values match the table's fields.
            _dt = dt;
        }

        /// <summary>
        /// Sets Enabled on the grid, date pickers, memo box and action buttons in one pass; true
        /// means the sheet is still unapproved. When false, it also greys the action buttons
        /// through their colour properties. The true branch does not change any colours.
        /// </summary>
        private void RefreshControlStatus(bool isNotApprove)
        {
            dgvList.Enabled = isNotApprove;
            datePayin.Enabled = isNotApprove;
            dateSell.Enabled = isNotApprove;
            txtMemo.Enabled = isNotApprove;
            btnAdd.Enabled = isNotApprove;
            btnDel.Enabled = isNotApprove;
            btnSave.Enabled = isNotApprove;
            btnApprove.Enabled = isNotApprove;
            btnUpdate.Enabled = isNotApprove;
            btnAdd.Enabled = isNotApprove;
            btnUpdate.Enabled = isNotApprove;

            // Grey styling applies only in the approved, locked state.
            if (!isNotApprove){
                btnApprove.BaseColor = Color.FromArgb(220, 220, 220);
                btnApprove.BorderColor =  Color.FromArgb(220, 220, 220);
                btnApprove.ForeColor = Color.Gray;

                btnAdd.BaseColor = Color.FromArgb(220, 220, 220);
                btnAdd.BorderColor = Color.FromArgb(220, 220, 220);
                btnAdd.ForeColor = Color.Gray;

                btnDel.BaseColor = Color.FromArgb(220, 220, 220);
                btnDel.BorderColor = Color.FromArgb(220, 220, 220);
                btnDel.ForeColor = Color.Gray;

                btnSave.BaseColor = Color.FromArgb(220, 220, 220);
                btnSave.BorderColor = Color.FromArgb(220, 220, 220);
                btnSave.ForeColor = Color.Gray;

                btnUpdate.BorderColor = Color.FromArgb(220, 220, 220);
                btnUpdate.ForeColor = Color.Gray;
            }

        }

        /// <summary>
        /// Clears the header text and leaves the grid with exactly one row, prefilled with the
        /// logged-in cashier. It works only while dgvList has no DataSource, because Rows.Clear and
        /// Rows.Add are not allowed on a data-bound DataGridView.
        /// </summary>
        private void DetailClear()
        {
            txtSheetNo.Text = string.Empty;
            txtMemo.Text = string.Empty;
            dgvList.Rows.Clear();
            dgvList.Rows.Add();
            dgvList.Rows[0].Cells["oper_id"].Value = RetailGlobal.CashierNo;
            dgvList.Rows[0].Cells["oper_name"].Value = RetailGlobal.CashierName;
        }

        /// <summary>
        /// Builds the eight grid columns. Save and the cell handlers address cells by index, so
        /// this order must be kept: oper_id 0, oper_name 1, pay_way 2, pay_name 3, par_value 4,
        /// rate 5, rmb 6, memo 7. Each column's DataPropertyName equals its Name, so a bound
        /// DataTable must use these field names.
        /// </summary>
        private void SetGridViewColumns()
        {
            var style = new DataGridViewCellStyle();
            var colOper = new DataGridViewTextBoxColumn();

            #region 收银员

            colOper.HeaderText = "收银员编号";
            colOper.Name = "oper_id";
            colOper.DataPropertyName = "oper_id";
            colOper.ReadOnly = false;
            colOper.SortMode = DataGridViewColumnSortMode.NotSortable;
            colOper.Width = 100;
            // This later ReadOnly = true overrides the earlier false, so the cashier code is
            // changed only through the FrmJKSheetInfo dialog.
            colOper.ReadOnly = true;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = BackColor;
            style.ForeColor = ForeColor;
            colOper.DefaultCellStyle = style;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = BackColor;
            style.ForeColor = ForeColor;
            colOper.DefaultCellStyle = style;

            #endregion

            #region 收银员名称

            var colOperName = new DataGridViewTextBoxColumn();
            colOperName.HeaderText = "收银员名称";
            colOperName.Name = "oper_name";
            colOperName.DataPropertyName = "oper_name";
            colOperName.ReadOnly = true;
            colOperName.SortMode = DataGridViewColumnSortMode.NotSortable;
            colOperName.Width = 120;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = BackColor;
            style.ForeColor = ForeColor;
            colOperName.DefaultCellStyle = style;

            #endregion

            #region 付款方式

            var colPayWay = new DataGridViewTextBoxColumn();
            colPayWay.HeaderText = "付款方式";
            colPayWay.Name = "pay_way";
            colPayWay.DataPropertyName = "pay_way";
            // pay_way is the one column left editable in the grid; all the others are read-only.
            colPayWay.ReadOnly = false;
            colPayWay.SortMode = DataGridViewColumnSortMode.NotSortable;
            colPayWay.Width = 100;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = BackColor;
            style.ForeColor = ForeColor;
            colPayWay.DefaultCellStyle = style;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = BackColor;
            style.ForeColor = ForeColor;
            colPayWay.DefaultCellStyle = style;

            #endregion

            #region 付款名称

            var colPayName = new DataGridViewTextBoxColumn();
            colPayName.HeaderText = "付款名称";
            colPayName.Name = "pay_name";
            colPayName.DataPropertyName = "pay_name";
            colPayName.ReadOnly = true;
            colPayName.SortMode = DataGridViewColumnSortMode.NotSortable;
            colPayName.Width = 100;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = BackColor;
            style.ForeColor = ForeColor;
            colPayName.DefaultCellStyle = style;

            #endregion

            #region 缴款金额

            var colParVal = new DataGridViewTextBoxColumn();
            colParVal.HeaderText = "缴款金额";
            colParVal.Name = "par_value";
            colParVal.DataPropertyName = "par_value";
            colParVal.ReadOnly = true;
            colParVal.SortMode = DataGridViewColumnSortMode.NotSortable;
            colParVal.Width = 100;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = BackColor;
            style.ForeColor = ForeColor;
            colParVal.DefaultCellStyle = style;

            #endregion

            #region 汇率

            var colRate = new DataGridViewTextBoxColumn();
            colRate.HeaderText = "汇率";
            colRate.Name = "rate";
            colRate.DataPropertyName = "rate";
            colRate.ReadOnly = true;
            colRate.SortMode = DataGridViewColumnSortMode.NotSortable;
            colRate.Width = 100;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            style.BackColor = BackColor;
            style.ForeColor = ForeColor;
            colRate.DefaultCellStyle = style;

            #endregion

            #region 人民币金额

            var colRmb = new DataGridViewTextBoxColumn();
            colRmb.HeaderText = "人民币金额";
            colRmb.Name = "rmb";
            colRmb.DataPropertyName = "rmb";
            colRmb.ReadOnly = true;
            colRmb.SortMode = DataGridViewColumnSortMode.NotSortable;
            colRmb.Width = 100;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = BackColor;
            style.ForeColor = ForeColor;
            colRmb.DefaultCellStyle = style;

            #endregion

            #region 备注

            var colRemark = new DataGridViewTextBoxColumn();
            colRemark.HeaderText = "备注";
            colRemark.Name = "memo";
            colRemark.DataPropertyName = "memo";
            colRemark.ReadOnly = true;
            colRemark.SortMode = DataGridViewColumnSortMode.NotSortable;
            colRemark.Width = 240;
            // MaxInputLength caps only text typed into the cell at 20 characters; values set from
            // code or the dialog are not limited by it.
            colRemark.MaxInputLength = 20;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = BackColor;
            style.ForeColor = ForeColor;
            colRemark.DefaultCellStyle = style;

            #endregion

            // This header style replaces the ColumnHeadersDefaultCellStyle that the designer
            // assigned.
            dgvList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            var columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            dgvList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            dgvList.BorderStyle = BorderStyle.Fixed3D;
            dgvList.RowHeadersVisible = false;

            // Order in AddRange fixes the column indices that btnSave_Click,
            // ComboBox_SelectedIndexChanged and dgvList_CellValueChanged rely on.
            dgvList.Columns.AddRange(new DataGridViewColumn[] {
                colOper,
                colOperName,
                colPayWay,
                colPayName,
                colParVal,
                colRate,
                colRmb,
                colRemark
            });

            // With AutoGenerateColumns off, binding _dt adds no extra columns. Table fields map
            // only onto these eight columns through DataPropertyName.
            dgvList.AutoGenerateColumns = false;
            dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgvList.BackgroundColor = BackColor;
        }


        /// <summary>
        /// Order matters here: lookups first, then the columns, then the binding. Binding _dt
        /// before the columns exist would leave no named columns for its fields to map onto.
        /// </summary>
        private void FrmJKSheetDetail_Load(object sender, EventArgs e)
        {
            _cashierDt = RetailGlobal.Bll.GetCashierInfo(RetailGlobal.BranchNo);

            //付款方式
            _paywayDt = RetailGlobal.ServerBll.GetPayWayByWhere(" jk_flag = '1' ");

            //表格列头
            SetGridViewColumns();

            // Only an existing sheet binds its DataTable; a new sheet keeps an unbound grid, and
            // rows are added to it directly.
            if (!_isNew) {
                dgvList.DataSource = _dt;
            }
        }

        /// <summary>
        /// Opens FrmJKSheetInfo modally. Only when it returns OK with a non-null SheetInfo, appends
        /// one row at the end of the grid and copies the dialog's eight fields into it by column
        /// name.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var frm = new FrmJKSheetInfo();
            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK && frm.SheetInfo != null) {
                // A bound grid gets its new row through a new DataRow, since Rows.Add is not
                // allowed on a data-bound grid; an unbound grid adds the row directly.
                if (dgvList.DataSource != null) {
                    ((DataTable)dgvList.DataSource).Rows.Add();
                }
                else {
                    dgvList.Rows.Add();

                }
                // AllowUserToAddRows is false, so there is no placeholder row and the new row is
                // the last one. For example, 3 rows become 4, and the values go to index 3.
                int newIdx = dgvList.Rows.Count;
                dgvList.Rows[newIdx - 1].Cells["oper_id"].Value = frm.SheetInfo.oper_id;
                dgvList.Rows[newIdx - 1].Cells["oper_name"].Value = frm.SheetInfo.oper_name;
                dgvList.Rows[newIdx - 1].Cells["pay_way"].Value = frm.SheetInfo.pay_way;
                dgvList.Rows[newIdx - 1].Cells["pay_name"].Value = frm.SheetInfo.pay_name;
                dgvList.Rows[newIdx - 1].Cells["par_value"].Value = frm.SheetInfo.par_value;
                dgvList.Rows[newIdx - 1].Cells["rate"].Value = frm.SheetInfo.rate;
                dgvList.Rows[newIdx - 1].Cells["rmb"].Value = frm.SheetInfo.rmb;
                dgvList.Rows[newIdx - 1].Cells["memo"].Value = frm.SheetInfo.memo;
            }
        }

        /// <summary>
        /// Removes the row under the cursor, reassigns the same DataTable as DataSource, and moves
        /// the current cell to the first row if any rows remain. With no current row it only shows
        /// a message.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow != null) {
                // For an unbound grid the cast yields null, and the DataSource stays null after
                // the reassignment below.
                var tb = (DataTable)dgvList.DataSource;
                dgvList.Rows.RemoveAt(dgvList.CurrentRow.Index);
                dgvList.DataSource = tb;
                if (dgvList.Rows.Count > 0) {
                    dgvList.CurrentCell = dgvList.Rows[0].Cells[0];
                }
            }
            else {
                MessageBox.Show("请先选中需要删除的商品，再进行操作！", RetailGlobal.AppTitle);
                return;
            }
        }

        /// <summary>
        /// Checks every row, builds one detail model per row and a master whose sheet_amt is the
        /// sum of par_value, then sends both to the server. A non-empty returned sheet number
        /// counts as success and is written into txtSheetNo, which later saves and btnApprove_Click
        /// read. Any exception is shown in a message box.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try {
                DateTime datePayin = this.datePayin.Value;
                DateTime dateSell = this.dateSell.Value;
                // An empty grid is rejected before any model is built.
                if (dgvList.Rows.Count == 0) {
                    MessageBox.Show("单据明细不能为空！", RetailGlobal.AppTitle);
                    return;
                }

                List<t_rm_payin_detail> listSheetDetail = new List<t_rm_payin_detail>();
                decimal decTotalAmont = 0;
                for (int i = 0; i < dgvList.Rows.Count; i++) {
                    var colOperId = dgvList.Rows[i].Cells[0].Value;
                    var colPayWay = dgvList.Rows[i].Cells[2].Value;
                    var colParVal = dgvList.Rows[i].Cells[4].Value;

                    // Stops at the first row missing a cashier, pay way or amount, whether the
                    // value is null (unbound) or DBNull (bound). The message counts rows from 1,
                    // so index 0 is reported as row 1.
                    if (colOperId == null || colPayWay == null || colParVal == null || colOperId == DBNull.Value
                        || colPayWay == DBNull.Value ||
                        colParVal == DBNull.Value) {
                        MessageBox.Show("第" + (i + 1) + "行数据填写不完整，请确认！", RetailGlobal.AppTitle);
                        return;
                    }

                    // Running total for sheet_amt; for example, rows of 100 and 50.5 give 150.5.
                    decTotalAmont += Convert.ToDecimal(colParVal);

                    // Only columns 0, 2, 4, 5 and 7 are sent; the name and rmb columns are display
                    // only. row_id is the zero-based grid index. Convert.ToDecimal returns 0 for a
                    // null rate but throws on DBNull, and the outer catch then shows the error.
                    var model = new t_rm_payin_detail {
                        casher_id = colOperId.ToString(),
                        pay_way = colPayWay.ToString(),
                        par_value = Convert.ToDecimal(colParVal),
                        rate = Convert.ToDecimal(dgvList.Rows[i].Cells[5].Value),
                        memo =
                            (dgvList.Rows[i].Cells[7].Value == null
                                ? ""
                                : dgvList.Rows[i].Cells[7].Value.ToString()),
                        row_id = Convert.ToDecimal(i)
                    };
                    listSheetDetail.Add(model);
                }

                // sheet_no is empty for a sheet not yet saved and holds the current number for one
                // that is. branch_no and oper_id come from RetailGlobal, and oper_date is the
                // local clock.
                var mstModel = new t_rm_payin_master {
                    sheet_no = txtSheetNo.Text.Trim(),
                    branch_no = RetailGlobal.BranchNo,
                    oper_date = DateTime.Now,
                    payin_date = datePayin,
                    selldate = dateSell,
                    memo = txtMemo.Text.Trim(),
                    oper_id = RetailGlobal.CashierNo,
                    sheet_amt = decTotalAmont
                };


                // The server's return value decides success: null or empty means failure, and the
                // form keeps its old sheet number.
                string retSheetNo = RetailGlobal.ServerBll.SaveJKSheet(mstModel, listSheetDetail);
                if (!string.IsNullOrEmpty(retSheetNo)) {
                    txtSheetNo.Text = retSheetNo;
                    // Makes the flag visible without changing its text, so a new sheet shows the
                    // designer's default unapproved text.
                    txtApproveFlag.Visible = true;


                    MessageBox.Show("保存成功！", RetailGlobal.AppTitle);
                }
                else {
                    MessageBox.Show("保存失败！", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Approves only when the flag does not show the approved text and a sheet number exists,
        /// meaning after a save or for an opened sheet. On success it writes the approved text and
        /// locks the form through RefreshControlStatus(false). Any exception is swallowed without a
        /// message.
        /// </summary>
        private void btnApprove_Click(object sender, EventArgs e)
        {
            try {
                string sheetNo = txtSheetNo.Text.Trim();
                // Compares against the same text that the constructor and the success branch below
                // write.
                if (txtApproveFlag.Text.Trim() != "已审核") {
                    if (!string.IsNullOrEmpty(sheetNo)) {
                        bool retFlag = RetailGlobal.ServerBll.ApproveJKSheet(sheetNo, RetailGlobal.CashierNo);
                        if (retFlag) {
                            txtApproveFlag.Text = "已审核";
                            RefreshControlStatus(false);
                            MessageBox.Show("审核成功！", RetailGlobal.AppTitle);
                        }
                        else {
                            MessageBox.Show("审核失败！", RetailGlobal.AppTitle);
                        }
                    }
                    else {
                        MessageBox.Show("请保存后再进行审核！", RetailGlobal.AppTitle);
                    }
                }
                else {
                    MessageBox.Show("该单据已审核！", RetailGlobal.AppTitle);
                }
            }
            catch (Exception) {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// For columns 0 and 2 only, subscribes ComboBox_SelectedIndexChanged when the editing
        /// control shown is a ComboBox; any other editor is left untouched.
        /// </summary>
        private void dgvList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgvList.CurrentCell.ColumnIndex == 0 || dgvList.CurrentCell.ColumnIndex == 2)
            {
                var cb = e.Control as ComboBox;
                if (cb != null) {
                    cb.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
                }
            }
        }

        /// <summary>
        /// In column 0, looks up the cashier by code and branch and writes the name into column 1.
        /// In column 2, looks up the payment way and writes its name, its rate, and rmb = amount ×
        /// rate rounded to two places into columns 3, 5 and 6. Errors are swallowed.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                var comboBox = sender as ComboBox;
                var value = comboBox.Text.Trim();
                if (dgvList.CurrentCell.ColumnIndex == 0) {
                    var oper = RetailGlobal.Bll.GetCashierInfo(value, RetailGlobal.BranchNo);
                    var oper_name = oper.oper_name;
                    dgvList.CurrentRow.Cells[1].Value = oper_name;
                }
                else if (dgvList.CurrentCell.ColumnIndex == 2) {
                    // Single quotes in the typed value are doubled before it goes into the where
                    // text, so O'K becomes O''K.
                    List<t_bd_payment_info> list = RetailGlobal.Bll.GetPaymentsInfo(" pay_way = '" + value.Replace("'", "''") + "' ");
                    // If no payment way matches, the row's name, rate and rmb cells are left
                    // unchanged.
                    if (list.Count > 0) {
                        string pay_name = list[0].pay_name;
                        string rate = list[0].rate.ToString();
                        string rmb = "0";

                        if (dgvList.CurrentRow.Cells[4].Value != null && !string.IsNullOrEmpty(dgvList.CurrentRow.Cells[4].Value.ToString()))
                        {
                            // For example, an amount of 100 with rate 0.9 gives "90.00"; with an
                            // empty amount, rmb stays "0".
                            rmb = (Convert.ToDecimal(dgvList.CurrentRow.Cells[4].Value.ToString()) * list[0].rate).ToString("0.00");
                        }
                        dgvList.CurrentRow.Cells[3].Value = pay_name;
                        dgvList.CurrentRow.Cells[5].Value = rate;
                        dgvList.CurrentRow.Cells[6].Value = rmb;
                    }
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Runs only when both the changed cell and the current cell are in column 4, the amount
        /// column. Because of this check, the code's own writes to column 6 raise CellValueChanged
        /// without running this logic again. If a rate is present, rmb = amount × rate; for
        /// example, 200 × 1.5 gives "300.00".
        /// </summary>
        private void dgvList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvList.CurrentCell.ColumnIndex == 4 && e.ColumnIndex == 4) {
                decimal valTmp = 0;
                if (!decimal.TryParse(dgvList.CurrentRow.Cells[4].Value.ToString(), out valTmp)) {
                    MessageBox.Show("请输入正确的缴款金额！", RetailGlobal.AppTitle);
                    // Writing "0" raises CellValueChanged again; this time the text parses, so the
                    // row ends with amount 0 and, if a rate exists, an rmb of "0.00".
                    dgvList.CurrentRow.Cells[4].Value = "0";
                    dgvList.CurrentRow.Cells[4].Selected = true;

                    return;
                }
                if (dgvList.CurrentRow.Cells[5].Value != null)
                {
                    var rmb = (Convert.ToDecimal(dgvList.CurrentRow.Cells[4].Value.ToString()) *
                           Convert.ToDecimal(dgvList.CurrentRow.Cells[5].Value.ToString())).ToString("0.00");
                    dgvList.CurrentRow.Cells[6].Value = rmb;
                }
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form sees keys before the focused control. F1 to F3
        /// always move focus to the header fields. F5 to F8 and Delete act only while dgvList is
        /// enabled, which RefreshControlStatus turns off once the sheet is approved. Esc closes the
        /// form.
        /// </summary>
        private void FrmJKSheetDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) {
                datePayin.Focus();
            }
            else if (e.KeyCode == Keys.F2) {
                dateSell.Focus();
            }
            else if (e.KeyCode == Keys.F3) {
                txtMemo.Focus();
                txtMemo.SelectAll();
            }
            else if (e.KeyCode == Keys.F5&& dgvList.Enabled) {
                // Marking F5 handled stops the key from reaching the focused control, so
                // dgvList_KeyDown's own F5 branch does not open a second dialog.
                e.Handled = true;
                btnAdd_Click(null, null);
            }
            else if (e.KeyCode == Keys.F6 && dgvList.Enabled) {
                btnSave_Click(null, null);
            }
            else if (e.KeyCode == Keys.F7 && dgvList.Enabled) {
                btnApprove_Click(null, null);
            }
            else if (e.KeyCode == Keys.Delete && dgvList.Enabled) {
                btnDel_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape) {
                Close();
            }
            else if (e.KeyCode == Keys.F8 && dgvList.Enabled) {
                btnUpdate_Click(null, null);
            }

        }

        /// <summary>
        /// Covers keys pressed while the grid has focus. F5 here skips the Enabled check, but a
        /// disabled grid cannot take focus.
        /// </summary>
        private void dgvList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) {
                datePayin.Focus();
            }
            else if (e.KeyCode == Keys.F2) {
                dateSell.Focus();
            }
            else if (e.KeyCode == Keys.F3) {
                txtMemo.Focus();
                txtMemo.SelectAll();
            }
            else if (e.KeyCode == Keys.F5) {
                btnAdd_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape) {
                Close();
            }
        }

        /// <summary>
        /// An empty handler stops DataGridView from showing its default error dialog when a cell
        /// value cannot be formatted or parsed.
        /// </summary>
        private void dgvList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }

        private void dgvList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Copies the current row into SheetInfo as strings, opens FrmJKSheetInfo prefilled through
        /// EditSheetInfo, and on OK writes the dialog's eight values back into the same row. Each
        /// cell must be non-null, because ToString is called on every value; DBNull gives an empty
        /// string.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentCell == null) {
                MessageBox.Show("请选中一行数据!", RetailGlobal.AppTitle);
                return;
            }

            // The row index is taken before the modal dialog opens, so the results go back to the
            // row that was edited even if the selection changes.
            var curIndex = dgvList.CurrentCell.RowIndex;

            SheetInfo = new JkSheetModel();
            SheetInfo.oper_id = dgvList.Rows[curIndex].Cells["oper_id"].Value.ToString();
            SheetInfo.oper_name = dgvList.Rows[curIndex].Cells["oper_name"].Value.ToString();
            SheetInfo.pay_way = dgvList.Rows[curIndex].Cells["pay_way"].Value.ToString();
            SheetInfo.pay_name = dgvList.Rows[curIndex].Cells["pay_name"].Value.ToString();
            SheetInfo.par_value = dgvList.Rows[curIndex].Cells["par_value"].Value.ToString();
            SheetInfo.rate = dgvList.Rows[curIndex].Cells["rate"].Value.ToString();
            SheetInfo.rmb = dgvList.Rows[curIndex].Cells["rmb"].Value.ToString();
            SheetInfo.memo = dgvList.Rows[curIndex].Cells["memo"].Value.ToString();
            var frm = new FrmJKSheetInfo();
            frm.EditSheetInfo(SheetInfo);
            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK) {
                dgvList.Rows[curIndex].Cells["oper_id"].Value = frm.SheetInfo.oper_id;
                dgvList.Rows[curIndex].Cells["oper_name"].Value = frm.SheetInfo.oper_name;
                dgvList.Rows[curIndex].Cells["pay_way"].Value = frm.SheetInfo.pay_way;
                dgvList.Rows[curIndex].Cells["pay_name"].Value = frm.SheetInfo.pay_name;
                dgvList.Rows[curIndex].Cells["par_value"].Value = frm.SheetInfo.par_value;
                dgvList.Rows[curIndex].Cells["rate"].Value = frm.SheetInfo.rate;
                dgvList.Rows[curIndex].Cells["rmb"].Value = frm.SheetInfo.rmb;
                dgvList.Rows[curIndex].Cells["memo"].Value = frm.SheetInfo.memo;
            }
        }

        private void datePayin_ValueChanged(object sender, EventArgs e)
        {

        }
    }
}
