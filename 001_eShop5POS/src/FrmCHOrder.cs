using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public partial class FrmCHOrder : FrmBase
    {
        #region 属性部分
        /// <summary>
        /// Index of the master row whose lines the detail grid shows.
        /// dgvOrderMaster_SelectionChanged compares the current row with it and rebinds only on a
        /// change, so a second selection event for the same row, such as the one GridUpDown raises
        /// after moving the cell, does no extra work.
        /// </summary>
        int _selectIndex = -1;
        /// <summary>
        /// Raw result of the last master query: one row per order line, with the order's header
        /// columns repeated on each line. The master grid shows a distinct copy of it, while the
        /// detail grid, btnOK_Click, retAmt and btnSendTicket_Click all filter it by orderno to get
        /// the lines. It is null until a query returns a table.
        /// </summary>
        private DataTable _dt;
        /// <summary>
        /// Return flow number of the sale being reversed; only retAmt assigns it, and only when the
        /// order is marked paid.
        /// </summary>
        private string _returnFlowNo = "";
        public string ReturnFlowNo
        {
            get { return _returnFlowNo; }
        }

        /// <summary>
        /// Order number of the order last taken up for settlement, reversal or a delivery slip,
        /// read from the current master row's first cell.
        /// </summary>
        private string _oldFlowNo = "";
        public string OldFlowNo
        {
            get { return _oldFlowNo; }
        }

        private string _oldCustName = "";
        public string OldCustName
        {
            get { return _oldCustName; }
        }

        private string _oldCustTel = "";
        public string OldCustTel
        {
            get { return _oldCustTel; }
        }

        /// <summary>
        /// True when the processed order's ch_payflag is Y; set by btnOK_Click and retAmt, which
        /// prompt differently for paid and unpaid orders.
        /// </summary>
        private bool _isPayed = false;
        public bool IsPayed
        {
            get { return _isPayed; }
        }
        private bool _isSendToHome = false;
        public bool IsSendToHome
        {
            get { return _isSendToHome; }
        }

        /// <summary>
        /// Payment mode copied from the ch_paymode column of the processed order's first line row.
        /// </summary>
        private string _payType = "";
        public string PayType
        {
            get { return _payType; }
        }
        /// <summary>
        /// These W fields hold customer and member data copied from the first line row of the
        /// processed order, for the caller to read once the dialog returns.
        /// </summary>
        private string _wCardID = "";
        public string WCardID
        {
            get { return _wCardID; }
        }
        private string _wCardNO = "";
        public string WCardNO
        {
            get { return _wCardNO; }
        }
        private string _wVipName = "";
        public string WVipName
        {
            get { return _wVipName; }
        }
        private decimal _wResidualAmt = 0;
        public decimal WResidualAmt
        {
            get { return _wResidualAmt; }
        }
        private string _wOrderTel = "";
        public string WOrderTel
        {
            get { return _wOrderTel; }
        }
        private string _wOrderMan = "";
        public string WOrderMan
        {
            get { return _wOrderMan; }
        }
        private string _wAddress = "";
        public string WAddress
        {
            get { return _wAddress; }
        }

        /// <summary>
        /// Starts as SAV; a paid order replaces it with its payment mode, and an unpaid one sets it
        /// back to SAV.
        /// </summary>
        private string _operType = "SAV";
        public string OperType
        {
            get { return _operType; }
        }

        /// <summary>
        /// Amount of the processed order. After each build it equals the payAmt cell of the
        /// selected row, whatever the line amounts add up to.
        /// </summary>
        private decimal _orderAmt = 0;
        public decimal OrderAmt
        {
            get { return _orderAmt; }
        }

        /// <summary>
        /// Sale lines built from the processed order. Each action that builds it starts a new list,
        /// so a run that stops early leaves only the lines added before the stop.
        /// </summary>
        private List<t_rm_saleflow> _lstSaleFlow;
        public List<t_rm_saleflow> lstSaleFlow
        {
            get { return _lstSaleFlow; }
        }
        #endregion

        /// <summary>
        /// Placeholder shown in grey in the search box. btnSerch_Click adds no text filter while
        /// the box holds exactly this value, and the Leave, MouseClick and Activated handlers swap
        /// it in and out.
        /// </summary>
        private string TxtTitle = "";

        private Boolean IsPrintSend = false;

        public FrmCHOrder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs one query at construction over every order state for the current branch, with the
        /// range taken from the date pickers' values at that moment.
        /// </summary>
        public FrmCHOrder(DateTime dtStart, DateTime dtEnd)
        {
            InitializeComponent();

            // Dates are formatted by hand as year-month-day text with two-digit month and day
            // (month 3 becomes 03), from 00:00:00 on the first day to 23:59:59 on the last, so the
            // whole last day falls inside the between range.
            string __dtStart = dtpFrom.Value.Year.ToString("00") + "-" + dtpFrom.Value.Month.ToString("00") + "-" + dtpFrom.Value.Day.ToString("00") + " 00:00:00";
            string __dtEnd = dtpTo.Value.Year.ToString("00") + "-" + dtpTo.Value.Month.ToString("00") + "-" + dtpTo.Value.Day.ToString("00") + " 23:59:59";

            // An empty mode selects the ordinary order query; with no ch_state clause, orders in
            // every state inside the range are returned.
            BindWOrderMaster("", RetailGlobal.BranchNo, string.Format(" and A.dt_operdate between '{0}' and '{1}'", __dtStart, __dtEnd));
        }

        private void FrmCHOrder_Load(object sender, EventArgs e)
        {
            // The server connection test gates the whole form: only a passing test leads to the
            // date setup and the first search.
            if (RetailGlobal.ServerBll.TestConnection())
            {
                this.txtSearchKey.Text = TxtTitle;
                this.txtSearchKey.ForeColor = Color.Silver;

                // The list starts at the first day of the current month, through today.
                // (as values: Mono's picker parses Text only in its own format)
                this.dtpFrom.Value = Convert.ToDateTime(System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-1");
                // dtpTo is set to now; btnSerch_Click extends it to 23:59:59 of that day.
                this.dtpTo.Value = System.DateTime.Now;
                // radOrderNew is already checked by the designer, so this assignment raises no
                // CheckedChanged. The button states below and the explicit search stand in for
                // what radOrderNew_CheckedChanged would do, while btnReceiveOrder, btnOK and
                // btnCanOrder keep their default enabled state.
                radOrderNew.Checked = true;
                this.btnConfirmRetAmt.Enabled = false;
                this.btnRejectRetAmt.Enabled = false;
                this.btnSendTicket.Enabled = false;
                // Runs the first search with the new-order filter and the month-to-date range.
                btnSerch_Click(null, null);
            }
            else
            {
                // A failed test shows a message and closes the form before any query runs.
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                this.Close();
            }
        }

        /// <summary>
        /// Grid-level keys. Return settles only in the new and to-settle views, Escape sets
        /// DialogResult to Cancel, which ends a modal showing of the form, and F5 runs confirm
        /// refund only while that button is enabled.
        /// </summary>
        private void dgvOrderMaster_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Return:
                    if (radOrderNew.Checked || radOrderToPay.Checked)
                    {
                        btnOK_Click(null, null);
                        return;
                    }
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case Keys.F5:
                    if (this.btnConfirmRetAmt.Enabled)
                    {
                        this.btnConfirmRetAmt_Click(null, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Form-wide hotkeys; KeyPreview sends every key here first. Function keys match the
        /// captions on the buttons and labels, and each action key checks the button's Enabled
        /// state, so a hotkey never runs an action the current status view has switched off.
        /// </summary>
        private void FrmCHOrder_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                // With KeyPreview on, Return reaches this handler before the grid's own
                // KeyDown. In the grid, settling therefore runs here, and the key is marked
                // handled so dgvOrderMaster_KeyDown does not run it again.
                case Keys.Return:
                    if (dgvOrderMaster.Focused)
                    {
                        if (btnOK.Enabled)
                            btnOK_Click(null, null);
                        e.Handled = true;
                    }
                    else
                    {
                        // Return anywhere but the grid runs a search, which is how Return in the
                        // search box searches, since txtSearchKey_KeyDown ignores Return; focus
                        // then moves to the results.
                        btnSerch_Click(null, null);
                        dgvOrderMaster.Focus();
                    }
                    break;
                case Keys.F1:
                    txtSearchKey.Focus();
                    break;
                case Keys.F2:
                    if (btnReceiveOrder.Enabled)
                        btnReceiveOrder_Click(null, null);
                    break;
                case Keys.F3:
                    if (btnSendTicket.Enabled)
                        btnSendTicket_Click(null, null);
                    break;
                case Keys.F4:
                    if (btnCanOrder.Enabled)
                        btnCanOrder_Click(null, null);
                    break;
                // Marking F5 handled keeps dgvOrderMaster_KeyDown from running the confirmation a
                // second time when the grid has focus.
                case Keys.F5:
                    if (btnConfirmRetAmt.Enabled)
                    {
                        btnConfirmRetAmt_Click(null, null);
                        e.Handled = true;
                    }
                    break;
                case Keys.F6:
                    if (btnRejectRetAmt.Enabled)
                        btnRejectRetAmt_Click(null, null);
                    break;
                // F7 flips between current store and all stores. Those two radio buttons have no
                // CheckedChanged handler, so the list does not refresh until the next search.
                case Keys.F7:
                    if (rabLocal.Checked)
                    {
                        rabAll.Checked = true;
                    }
                    else
                    {
                        rabLocal.Checked = true;
                    }
                    break;
                // F8 steps through new, to settle, settled, canceled and to refund, then back to
                // new. Each step checks a radio button whose CheckedChanged handler resets the
                // action buttons and reruns the search. The hidden online-confirmed option is
                // outside the cycle, so F8 does nothing while it is checked.
                case Keys.F8:
                    if (radOrderNew.Checked)
                    {
                        radOrderToPay.Checked = true;
                    }
                    else if (radOrderToPay.Checked)
                    {
                        radOrderPaid.Checked = true;
                    }
                    else if (radOrderPaid.Checked)
                    {
                        radOrderCanceled.Checked = true;
                    }
                    else if (radOrderCanceled.Checked)
                    {
                        radToRetAmt.Checked = true;
                    }
                    else if (radToRetAmt.Checked)
                    {
                        radOrderNew.Checked = true;
                    }
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                // Up and Down move the master selection even while another control, such as the
                // search box, has focus; focus then moves to the grid.
                case Keys.Up:
                case Keys.Down:
                    GridUpDown(e.KeyData);
                    dgvOrderMaster.Focus();
                    break;
                case Keys.Right:
                    break;
            }
        }

        /// <summary>
        /// Moves the master grid's current cell one row up or down, keeps its column and stops at
        /// the first and last rows. When the grid itself has focus it returns at once, because the
        /// grid's own arrow handling already moves the row. Example: with five rows and the last
        /// row current, Down does nothing; with the third row current it moves to the fourth.
        /// </summary>
        void GridUpDown(Keys keyData)
        {
            if (dgvOrderMaster.Focused)
                return;

            if (dgvOrderMaster != null && dgvOrderMaster.Rows.Count > 0)
            {
                int rowIndex = dgvOrderMaster.CurrentCell.RowIndex;
                int columnIndex = dgvOrderMaster.CurrentCell.ColumnIndex;
                if (keyData == Keys.Up)
                {
                    if (rowIndex > 0)
                    {
                        dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[rowIndex - 1].Cells[columnIndex];
                    }
                }
                else
                    if (keyData == Keys.Down)
                    {
                        if (rowIndex < dgvOrderMaster.Rows.Count - 1)
                        {
                            dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[rowIndex + 1].Cells[columnIndex];
                        }
                    }

                // Rebinds the detail grid for the new row. If the selection event already did so,
                // _selectIndex makes this call skip the rebind.
                dgvOrderMaster_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// 绑定外卖单明细
        /// </summary>
        /// <param name="sheet_no">订单号</param>
        private void BindWOrderDetail(string sheet_no)
        {
            // Builds a fresh four-column table for the detail grid from the lines in _dt whose
            // orderno matches. DataColumn defaults to string, so each value is copied as text, and
            // dgvOrderDetail_CellFormatting turns quantity and price back into two-decimal
            // numbers. An order with three lines gives three rows; an empty or unknown order
            // number gives an empty grid.
            DataTable dt = new DataTable();
            // These names match the DataPropertyName of the four designer detail columns, which is
            // how the new table binds to them.
            string[] keys = { "item_no", "item_name", "num_num", "num_price" };
            foreach (string key in keys)
            {
                dt.Columns.Add(new DataColumn(key));
            }

            // Reads only from _dt, so the detail shows lines from the last query without another
            // database call.
            DataRow[] dr = _dt.Select(string.Format(" orderno='{0}' ", sheet_no));
            foreach (DataRow row in dr)
            {
                DataRow newrow = dt.NewRow();
                foreach (string key in keys)
                {
                    newrow[key] = row[key].ToString();
                }
                dt.Rows.Add(newrow);
            }
            this.dgvOrderDetail.DataSource = dt;
        }

        /// <summary>
        /// 绑定外卖单
        /// </summary>
        private void BindWOrderMaster(string radFrom, string branchNo, string strwhere)
        {
            // Fills _dt from one of two queries chosen by radFrom: empty means the ordinary order
            // query and ret means the refund query. Any other value leaves _dt as the previous
            // result. An empty branchNo is what btnSerch_Click passes for all stores, and strwhere
            // is the SQL condition text it builds.
            if (string.IsNullOrEmpty(radFrom))
            {
                _dt = RetailGlobal.Bll.GetCHOrderNewByWhere(branchNo, strwhere);
            }
            else
            {
                if (radFrom == "ret")
                    _dt = RetailGlobal.Bll.GetToRetCHOrderByWhere(branchNo, strwhere);
            }
            // A null result leaves both grids showing their previous data.
            if (_dt == null) return;
            // Every key matches the DataPropertyName of one of the 23 master columns, so hidden
            // columns such as ch_state, ch_billno, returnFlowNo and BusinessType still carry the
            // values the action handlers read by cell name.
            string[] keys = { "orderno", "contact", "mobile", "dt_operdate", "diningtime", "vch_address", "ch_branchno",
                "branch_name","card_id","vip_name","back_reason","ch_state","paymodeDesc","note","ch_payflag","payAmt","ch_billno","returnFlowNo","refundStatus","refundStatusDesc","RefundReson","RefundAmt","BusinessType"};
            // ToTable with distinct set to true keeps one row per unique combination of these
            // header columns and collapses the per-line rows. Example: an order with three lines
            // and identical header values becomes one grid row; if a header value differed between
            // lines, that order would appear more than once.
            DataTable table = _dt.DefaultView.ToTable(true, keys);

            // The refund view shows refund status, reason and amount and hides order time,
            // delivery time, address and cancel reason; the other views do the reverse, so
            // switching views restores the layout.
            if (!string.IsNullOrEmpty(radFrom) && radFrom == "ret")
            {
                var refundStatusDesc = this.dgvOrderMaster.Columns["refundStatusDesc"];
                refundStatusDesc.Visible = true;
                var RefundReson = this.dgvOrderMaster.Columns["RefundReson"];
                RefundReson.Visible = true;
                var RefundAmt = this.dgvOrderMaster.Columns["RefundAmt"];
                RefundAmt.Visible = true;
                var dt_operdate = this.dgvOrderMaster.Columns["dt_operdate"];
                dt_operdate.Visible = false;
                var diningtime = this.dgvOrderMaster.Columns["diningtime"];
                diningtime.Visible = false;
                var vch_address = this.dgvOrderMaster.Columns["vch_address"];
                vch_address.Visible = false;
                var back_reason = this.dgvOrderMaster.Columns["back_reason"];
                back_reason.Visible = false;
            }
            else
            {
                var refundStatusDesc = this.dgvOrderMaster.Columns["refundStatusDesc"];
                refundStatusDesc.Visible = false;
                var RefundReson = this.dgvOrderMaster.Columns["RefundReson"];
                RefundReson.Visible = false;
                var RefundAmt = this.dgvOrderMaster.Columns["RefundAmt"];
                RefundAmt.Visible = false;
                var dt_operdate = this.dgvOrderMaster.Columns["dt_operdate"];
                dt_operdate.Visible = true;
                var diningtime = this.dgvOrderMaster.Columns["diningtime"];
                diningtime.Visible = true;
                var vch_address = this.dgvOrderMaster.Columns["vch_address"];
                vch_address.Visible = true;
                var back_reason = this.dgvOrderMaster.Columns["back_reason"];
                back_reason.Visible = true;
            }
            this.dgvOrderMaster.DataSource = table;
            // The detail grid starts on the first order of the new list; an empty list passes an
            // empty number and clears the detail grid.
            string sheet_no = "";
            if (table != null && table.Rows.Count > 0)
            {
                sheet_no = table.Rows[0]["orderno"].ToString();
            }

            BindWOrderDetail(sheet_no);
        }
        /// <summary>
        /// Keeps the detail grid in step with the selected master row and reads the order number
        /// from the orderno cell.
        /// </summary>
        private void dgvOrderMaster_SelectionChanged(object sender, EventArgs e)
        {
            // With no rows there is nothing to show, and the detail grid keeps what
            // BindWOrderMaster bound.
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) return;

            int index = dgvOrderMaster.CurrentRow.Index;
            if (index != _selectIndex)
            {
                _selectIndex = index;
                string sheet_no = dgvOrderMaster.Rows[index].Cells["orderno"].Value.ToString();
                BindWOrderDetail(sheet_no);
            }
        }
        /// <summary>
        /// Settles the selected order. In the hidden online-confirmed view it builds a refund
        /// reversal through retAmt. Otherwise it refreshes the order's state from the platform,
        /// rejects canceled orders and asks the cashier to confirm. It then turns each line into a
        /// sale line with a stock check and batch selection, and sets DialogResult to OK so the
        /// caller can take over _lstSaleFlow and the customer and payment properties.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A new list each time, so lines from an earlier, abandoned attempt are not carried
            // into this one.
            _lstSaleFlow = new List<t_rm_saleflow>();
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0)
            {
                MessageBox.Show("没有需处理的外卖单！", RetailGlobal.AppTitle);
                return;
            }
            if (dgvOrderMaster.CurrentRow == null)
            {
                MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                return;
            }
            int intRow = dgvOrderMaster.CurrentRow.Index;
            if (intRow < 0)
            {
                MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                return;
            }
            // Cells[0] is the orderno column by collection index. A user reordering columns on
            // screen changes only the display order, so this still reads the order number.
            _oldFlowNo = dgvOrderMaster.Rows[intRow].Cells[0].Value.ToString();
            if (this.radonlineConfirmed.Checked)
            {
                // The local refund status must be 3 here; any other value means the order has left
                // the confirmed-refund state since the list was loaded.
                string retStatus = checkOrderRetStatus(_oldFlowNo);
                if (retStatus != "3")
                {
                    MessageBox.Show("当前订单是已经不是已确认退款状态，不需要结算！", RetailGlobal.AppTitle);
                    return;
                }
                string returnFNo = dgvOrderMaster.Rows[intRow].Cells["returnFlowNo"].Value.ToString();
                retAmt(returnFNo);
            }
            else
            {
                // BusinessType is the first two characters of the online bill number. A number
                // beginning MT gives MT, which checkOnlineOrderState uses to pick the platform's
                // state mapping; an empty bill number gives an empty type.
                string BranchNo = dgvOrderMaster.Rows[intRow].Cells["ch_branchno"].Value.ToString();
                string ch_billno = dgvOrderMaster.Rows[intRow].Cells["ch_billno"].Value.ToString();
                string BusinessType = string.Empty;
                if (!string.IsNullOrEmpty(ch_billno))
                {
                    BusinessType = ch_billno.Substring(0, 2);
                }
                // An empty result covers a failed platform query, a state the mapping does not
                // know and an empty business type. All of them are reported as a server problem
                // and stop the settlement.
                string orderstatus = checkOnlineOrderState(_oldFlowNo, BusinessType, "", BranchNo);
                if (string.IsNullOrEmpty(orderstatus))
                {
                    MessageBox.Show("连接服务器可能有问题，请稍等，或者咨询管理人员，因查询订单状态连接不上服务器！", RetailGlobal.AppTitle);
                    return;
                }
                // The platform's state is written to the local order before the local state is
                // reread, so the canceled check below sees the latest state.
                RetailGlobal.Bll.DealCHOrder(_oldFlowNo, orderstatus, ""); //更新本地外卖单状态

                // Local codes 4 and 5 are the canceled states. This check uses the refreshed local
                // record, and the second check uses the grid's ch_state snapshot from the last
                // search.
                orderstatus = checkOrderState(_oldFlowNo);
                if (orderstatus == "4" || orderstatus == "5")
                {
                    MessageBox.Show("当前订单是取消状态，不需要结算！", RetailGlobal.AppTitle);
                    return;
                }
                _orderAmt = Convert.ToDecimal(0.0);
                // Every line row of the order; rows[0] supplies the header fields such as payment
                // mode and member data.
                DataRow[] rows = _dt.Select(string.Format(" orderno='{0}' ", _oldFlowNo));
                bool Collect = false;
                orderstatus = dgvOrderMaster.Rows[intRow].Cells["ch_state"].Value.ToString();

                if (orderstatus == "4" || orderstatus == "5")
                {
                    MessageBox.Show("当前订单是取消状态，不需要结算！", RetailGlobal.AppTitle);
                    return;
                }
                string ch_payflag = dgvOrderMaster.Rows[intRow].Cells["ch_payflag"].Value.ToString();
                decimal payAmt = SIString.TryDec(dgvOrderMaster.Rows[intRow].Cells["payAmt"].Value.ToString());
                _payType = SIString.TryStr(rows[0]["ch_paymode"]);
                // ch_payflag is compared trimmed and upper-cased, so y and Y both mean paid. A
                // paid order is settled with its own payment mode and its line amounts are summed,
                // while an unpaid one goes through normal payment with the SAV operation type.
                // Answering No at either prompt returns without setting DialogResult.
                if (ch_payflag.Trim().ToUpper() == "Y")
                {
                    if (MessageBox.Show("此[" + _oldFlowNo + "]外卖单已付款，点击是将自动结算交易，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No) return;
                    _isPayed = true;
                    _operType = _payType;
                    Collect = true;
                }
                else
                {
                    if (MessageBox.Show("此[" + _oldFlowNo + "]外卖单未付款，需进行付款结算，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No) return;
                    _isPayed = false;
                    _operType = "SAV";
                }
                // Customer and member data for the caller are taken from the first line row.
                _wCardID = SIString.TryStr(rows[0]["card_id"]);
                _wCardNO = SIString.TryStr(rows[0]["card_no"]);
                _wVipName = SIString.TryStr(rows[0]["vip_name"]);
                _wResidualAmt = SIString.TryDec(rows[0]["residual_amt"].ToString());
                _wOrderMan = SIString.TryStr(rows[0]["contact"]);
                _wOrderTel = SIString.TryStr(rows[0]["mobile"]);
                _wAddress = SIString.TryStr(rows[0]["vch_address"]);

                foreach (DataRow row in rows)
                {
                    // The item record from GetItemInfo supplies only stock_type, item_stock and
                    // combine_sta to the sale line; prices, names and quantities come from the
                    // order line itself.
                    t_rm_saleflow flowfirst = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, row["item_no"].ToString(), Convert.ToDecimal(row["num_num"].ToString()),
                        RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);
                    t_rm_saleflow saleflow = new t_rm_saleflow();
                    saleflow.flow_id = Convert.ToInt32(row["flow_id"].ToString());
                    saleflow.item_brand = row["item_brand"].ToString();
                    saleflow.item_clsno = row["item_clsno"].ToString();
                    saleflow.item_flag = row["item_flag"].ToString();
                    saleflow.item_name = row["item_name"].ToString();
                    saleflow.item_no = row["item_no"].ToString();
                    saleflow.item_saleflag = row["sale_flag"].ToString();
                    saleflow.item_subname = row["item_subname"].ToString();
                    saleflow.item_subno = row["item_subno"].ToString();
                    saleflow.measure_type = row["measure_type"].ToString();
                    saleflow.source_price = Convert.ToDecimal(row["num_price"].ToString());
                    saleflow.sale_money = Convert.ToDecimal(row["amt"].ToString());
                    saleflow.sale_price = Convert.ToDecimal(row["num_price"].ToString());
                    saleflow.sale_qnty = Convert.ToDecimal(row["num_num"].ToString());
                    saleflow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleflow.item_no, saleflow.item_name);
                    // sell_way is A on these sale lines and B on the reversal lines retAmt builds.
                    saleflow.sell_way = 'A';
                    // The order line's in_price fills both the purchase price and the cost price.
                    saleflow.in_price = Convert.ToDecimal(row["in_price"].ToString());
                    saleflow.cost_price = Convert.ToDecimal(row["in_price"].ToString());
                    saleflow.memo = "外卖单";
                    // When GetItemInfo returns null, these three fields keep the values of a newly
                    // constructed t_rm_saleflow.
                    if (flowfirst != null)
                    {
                        saleflow.stock_type = flowfirst.stock_type;
                        saleflow.item_stock = flowfirst.item_stock;
                        saleflow.combine_sta = flowfirst.combine_sta;
                    }
                    // The stock check gets the positive line quantity; a refusal stops the whole
                    // settlement and leaves DialogResult unset.
                    if (!CheckItemStockQty(saleflow.sale_qnty, saleflow)) goto Err;

                    // Lines with stock type P need a batch. With exactly one batch,
                    // OneBatchVerification handles it without a dialog; otherwise the batch dialog
                    // opens, and anything but OK stops the settlement. The chosen barcode,
                    // production date and expiry date go onto the sale line.
                    if (saleflow.stock_type == "P")
                    {
                        FrmItemBarCodeSelect FrmItemBCS = new FrmItemBarCodeSelect(saleflow, PosSaleWay.Sale, _lstSaleFlow, false);

                        if (1 == FrmItemBCS.GetBatchCount())
                        {
                            if (FrmItemBCS.OneBatchVerification())
                            {
                                saleflow.item_barcode = FrmItemBCS._itemBarCode;
                                saleflow.produce_date = FrmItemBCS._produceDate;
                                saleflow.valid_date = FrmItemBCS._validDate;
                            }
                            else
                                goto Err;
                        }
                        else
                        {
                            if (FrmItemBCS.ShowDialog() == DialogResult.OK)
                            {
                                saleflow.item_barcode = FrmItemBCS._itemBarCode;
                                saleflow.produce_date = FrmItemBCS._produceDate;
                                saleflow.valid_date = FrmItemBCS._validDate;
                            }
                            else
                                goto Err;
                        }
                    }

                    _lstSaleFlow.Add(saleflow);
                    if (Collect)
                    {
                        _orderAmt += saleflow.sale_money;
                    }
                }
                // _orderAmt always ends equal to payAmt. Example: a paid order with lines of 12.00
                // and 8.50 sums to 20.50, and a payAmt of 18.00 replaces it; for an unpaid order
                // the sum stays 0 and payAmt becomes the amount.
                if (_orderAmt != payAmt)
                {
                    _orderAmt = payAmt;
                }
                // Just before finishing, the order is queried again by number with an empty
                // branch, which covers all stores. No row means another till or store has already
                // handled it, so the cashier is told to search again and nothing is returned.
                // Single quotes in the number are doubled for the SQL literal.
                DataTable tb1 = RetailGlobal.Bll.GetCHOrderNewByWhere("", "and A.orderno='" + _oldFlowNo.Replace("'", "''") + "'");
                if (tb1.Rows.Count <= 0)
                {
                    MessageBox.Show("此[" + _oldFlowNo + "]外卖单已在其它POS机或门店处理完成，请点击查询后重新选择要处理的订单！", RetailGlobal.AppTitle);
                    goto Err;
                }

                // DialogResult OK ends a modal showing and tells the caller to settle using the
                // properties filled above.
                this.DialogResult = DialogResult.OK;
            }

        // Each abandoned path jumps here and returns without setting DialogResult, so the form
        // stays open.
        Err:
            return;
        }

        /// <summary>
        /// Sets Cancel and closes the form; the designer also registers this button as the form's
        /// CancelButton, so Esc reaches it too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Decides whether a sale line may go ahead given stock, and returns true to allow it. The
        /// check runs only when RetailGlobal.ChkStockQty is on and the server answers. Available
        /// stock is server stock minus quantities sold here but not yet uploaded. Depending on
        /// IsNonStockSale and IsNonStockAlert, a shortfall either blocks the line or warns and
        /// requires the negative-sale grant. Any exception thrown inside lands in the catch, which
        /// allows the line.
        /// </summary>
        private bool CheckItemStockQty(decimal countQty, t_rm_saleflow saleflow)
        {
            string checkQtyResult = "";
            string grantCashierNo = RetailGlobal.CashierNo;
            try
            {
                // With the check switched off, or with the server not answering, control falls
                // through to the final return true.
                if (RetailGlobal.ChkStockQty)
                {
                    // GetMasterItemNoForComb4 returns a different number for a Comb4 child, and
                    // stock and unuploaded quantities are then read under that master number.
                    string masteritemNo = RetailGlobal.Bll.GetMasterItemNoForComb4(saleflow.item_no);
                    bool isComb4Child = masteritemNo != saleflow.item_no;

                    // Lines with combine_sta 0 and item_stock 0 that are not Comb4 children skip
                    // the check and are allowed.
                    if (saleflow.combine_sta.Equals("0") && saleflow.item_stock.Equals("0") && !isComb4Child)
                        return true;
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        // Stock is compared only when a shortfall would matter, that is when a
                        // warning is wanted or negative sales are not allowed.
                        if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                        {
                            decimal curStoreQty = 0;
                            string itemSupSaleway = RetailGlobal.ServerBll.GetItemSupSaleWay(RetailGlobal.BranchNo, saleflow.item_no);
                            // Lines whose supplier sale way contains A, B, E or F and whose
                            // combination status contains 0, 2, 3 or 4 are checked against their
                            // own stock. Lines whose combination status contains 1 are checked
                            // through their components in the branch further down.
                            if (itemSupSaleway.IndexOfAny(new char[] { 'A', 'B', 'E', 'F' }) >= 0 && saleflow.combine_sta.IndexOfAny(new char[] { '0', '2', '3', '4' }) >= 0)
                            {
                                // Batch lines (stock type P) use the stock and unuploaded quantity
                                // of their selected batch barcode.
                                if (saleflow.stock_type == "P")
                                    curStoreQty = RetailGlobal.ServerBll.GetItemBarcodeStockQty(RetailGlobal.StoreNo, masteritemNo, saleflow.item_barcode);
                                else
                                    curStoreQty = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, masteritemNo);

                                decimal curUpQty = 0;
                                if (saleflow.stock_type == "P")
                                    curUpQty = RetailGlobal.Bll.GetUnUploadBarcodeQty(masteritemNo, saleflow.item_barcode);
                                else
                                    curUpQty = RetailGlobal.Bll.GetUnUploadQty(masteritemNo);

                                // For a Comb4 child, the unuploaded quantity is divided by the
                                // master quantity. Example: 6 unuploaded with a master quantity of
                                // 3 counts as 2.
                                if (isComb4Child)
                                {
                                    decimal masterQty = RetailGlobal.Bll.GetMasterItemQtyForComb4(saleflow.item_no);
                                    curUpQty = curUpQty / masterQty;
                                }
                                // Example: server stock 10 with 4 unuploaded leaves 6, and a line
                                // of 7 then exceeds it. In retAmt the quantity is negative, so a
                                // reversal trips this only when available stock is below that
                                // negative amount, such as -2 against -5.
                                curStoreQty = curStoreQty - curUpQty;// 减去未上传销售的商品数量
                                if (countQty > curStoreQty)
                                {
                                    // Without negative sales the line is refused. Positive
                                    // quantities get one message text, and zero or negative
                                    // quantities get another.
                                    if (!RetailGlobal.IsNonStockSale)
                                    {
                                        if (countQty > 0)
                                            checkQtyResult = string.Format((saleflow.stock_type == "P" ? "批次号[" + saleflow.item_barcode + "]的" : "") + Language.GetString("#0020"), saleflow.item_no, RetailGlobal.StoreNo, curStoreQty.ToString("0.00"), countQty.ToString("0.00"));
                                        else
                                            checkQtyResult = string.Format((saleflow.stock_type == "P" ? "批次号[" + saleflow.item_barcode + "]的" : "") + Language.GetString("#0019"), saleflow.item_no, RetailGlobal.StoreNo, curStoreQty.ToString("0.00"));

                                        MessageBox.Show(checkQtyResult, RetailGlobal.AppTitle);
                                        return false;
                                    }
                                    else
                                    {
                                        // With negative sales allowed and the warning on, the
                                        // cashier must press OK (Cancel is the default button) and
                                        // then pass the negative-sale grant check. Without the
                                        // warning the line is allowed at once.
                                        if (RetailGlobal.IsNonStockAlert)
                                        {
                                            checkQtyResult = string.Format("请注意：{3}商品[{0}]在[{1}]的库存为：{2}, 已不足销售！", saleflow.item_no, RetailGlobal.StoreNo, curStoreQty.ToString("0.00"), (saleflow.stock_type == "P" ? "批次号[" + saleflow.item_barcode + "]的" : ""));

                                            if (DialogResult.Cancel ==
                                                MessageBox.Show(checkQtyResult, RetailGlobal.AppTitle
                                                    , MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)) return false;

                                            // On failure the message shown is whatever
                                            // checkQtyResult holds after the grant call, which
                                            // receives it by ref.
                                            if (!Gfunc.PosCheckGrant(ref grantCashierNo, PosGrant.GMinusSale, ref checkQtyResult))
                                            {
                                                MessageBox.Show(checkQtyResult, RetailGlobal.AppTitle);
                                                return false;
                                            }
                                        }
                                        return true;
                                    }
                                }
                            }
                            else if (saleflow.combine_sta.IndexOf('1') >= 0)
                            {
                                // Component check for combination status 1. Each component from
                                // GetListCombsplit needs the line quantity times its per-set
                                // quantity, compared with its server stock minus unuploaded
                                // quantity. Example: 2 sets that each need 3 of a component
                                // require 6, so with 5 available that component is short.
                                string MasterGoodName = string.Empty;
                                string CombMasterGoodName = string.Empty;
                                decimal daySum = RetailGlobal.ServerBll.GetItemDaysum(RetailGlobal.StoreNo, saleflow.item_no);
                                // The server day sum is overwritten at once, so the line quantity
                                // drives the component check.
                                daySum = countQty;//本次修改为，成分商品的库存判断按照销售数量
                                decimal stkqty;
                                string gdno;
                                decimal d2;
                                List<MODEL.t_bd_item_combsplit> split_list = RetailGlobal.Bll.GetListCombsplit(saleflow.item_no);
                                foreach (MODEL.t_bd_item_combsplit split in split_list)
                                {
                                    gdno = split.item_no;
                                    d2 = split.item_qty;
                                    stkqty = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, gdno);
                                    decimal CurUploadqty = RetailGlobal.Bll.GetUnUploadQty(gdno);
                                    stkqty = stkqty - CurUploadqty;
                                    if ((daySum * d2) > stkqty)
                                    {
                                        if (!RetailGlobal.IsNonStockSale)
                                        {
                                            // The first short component starts the message with
                                            // the parent item number; later ones only append their
                                            // own number and stock.
                                            if (MasterGoodName != string.Empty)
                                            {
                                                MasterGoodName += "[" + gdno + "]的库存为：" + stkqty.ToString("0.00") + "；";
                                            }
                                            else
                                            {
                                                MasterGoodName += "商品[" + saleflow.item_no + "]的成分商品:[" + gdno + "]的库存为：" + stkqty.ToString("0.00") + "；";
                                            }
                                        }
                                        //标志为1时，库存不足提醒
                                        if (RetailGlobal.IsNonStockAlert)
                                        {
                                            if (CombMasterGoodName != string.Empty)
                                            {
                                                CombMasterGoodName += "[" + gdno + "]的库存为：" + stkqty.ToString("0.00") + "；";
                                            }
                                            else
                                            {
                                                CombMasterGoodName += "商品[" + saleflow.item_no + "]的成分商品:[" + gdno + "]的库存为：" + stkqty.ToString("0.00") + "；";
                                            }
                                        }
                                    }
                                }
                                // When negative sales are off, any short component refuses the
                                // line. The box offers OK and Cancel, but either answer returns
                                // false.
                                if (!RetailGlobal.IsNonStockSale && MasterGoodName != string.Empty)
                                {
                                    MasterGoodName += "库存不足,不允许销售!";
                                    MessageBox.Show(MasterGoodName, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                    return false;
                                }
                                // With the warning on, Cancel refuses the line, and OK still needs
                                // the negative-sale grant.
                                if (RetailGlobal.IsNonStockAlert && CombMasterGoodName != string.Empty)//库存不足警示
                                {
                                    CombMasterGoodName += "库存不足本单销售!";
                                    if (DialogResult.Cancel ==
                                        MessageBox.Show(CombMasterGoodName, RetailGlobal.AppTitle
                                            , MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)) return false;
                                    if (!Gfunc.PosCheckGrant(ref grantCashierNo, PosGrant.GMinusSale, ref checkQtyResult))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    else return true;
                }
                return true;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Double-clicking a data cell settles that order when the row has an order number and
        /// settlement is enabled in the current view; header clicks have index -1 and are ignored.
        /// </summary>
        private void dgvOrderMaster_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                string __flowNo = System.Convert.ToString(this.dgvOrderMaster.Rows[e.RowIndex].Cells["orderno"].Value);
                if (!string.IsNullOrEmpty(__flowNo) && btnOK.Enabled)
                {
                    this.btnOK_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Any key turns the text black so typed text does not stay in the placeholder grey. Return
        /// is left to FrmCHOrder_KeyDown, which runs the search; Escape closes the form.
        /// </summary>
        private void txtSearchKey_KeyDown(object sender, KeyEventArgs e)
        {
            txtSearchKey.ForeColor = Color.Black;
            switch (e.KeyCode)
            {
                case Keys.Return:
                    break;
                case Keys.Escape:
                    this.Close();
                    break;
                default:
                    this.txtSearchKey.Focus();
                    break;
            }
        }

        /// <summary>
        /// Builds the SQL condition for the master query from the search text, the status view, the
        /// date range and the store scope, then rebinds both grids through BindWOrderMaster.
        /// </summary>
        private void btnSerch_Click(object sender, EventArgs e)
        {
            StringBuilder whereBuilder = new StringBuilder();

            // The text filter matches the text anywhere in the order number or the phone number,
            // with single quotes doubled. Example: entering 138 adds ( A.orderno like '%138%' or
            // A.mobile like '%138%' ).
            if (txtSearchKey.Text != TxtTitle)
            {
                whereBuilder.AppendFormat(" and ( A.orderno like '%{0}%'", txtSearchKey.Text.Replace("'", "''"));
                whereBuilder.AppendFormat(" or A.mobile like '%{0}%'", txtSearchKey.Text.Replace("'", "''"));
                whereBuilder.AppendFormat(" )");
            }

            // Each status view maps to one condition. New is ch_state 0; to settle is 1 or 9 with
            // no refund request in status 2, 3 or 8; settled is 2; canceled is 4 or 5; to refund
            // is refund status 1; online confirmed is refund status 3. With no view checked, the
            // new-order condition applies.
            if (radOrderNew.Checked)
            {
                whereBuilder.Append(" and a.ch_state = '0' ");
            }
            else if (radOrderToPay.Checked)
            {
                whereBuilder.Append(" and (a.ch_state = '1' or  a.ch_state = '9') AND a.orderno NOT in (SELECT OrderId FROM waimai_order_refund WHERE RefundStatus IN ('2','3','8'))  ");
            }
            else if (radOrderPaid.Checked)
            {
                whereBuilder.Append(" and a.ch_state = '2' ");
            }
            else if (radOrderCanceled.Checked)
            {
                whereBuilder.Append(" and (a.ch_state = '4' or a.ch_state = '5' ) ");
            }
            else if (radToRetAmt.Checked)
            {
                whereBuilder.Append(" and w.RefundStatus in( '1') ");
            }
            else if (radonlineConfirmed.Checked)
            {
                whereBuilder.Append(" and w.RefundStatus = '3' ");
            }
            else
            {
                whereBuilder.Append(" and a.ch_state = '0' ");
            }

            // The range runs as text from 00:00:00 on the start day to 23:59:59 on the end day.
            string dtstart = dtpFrom.Value.Year.ToString("00") + "-" + dtpFrom.Value.Month.ToString("00") + "-" + dtpFrom.Value.Day.ToString("00") + " 00:00:00";
            string dtend = dtpTo.Value.Year.ToString("00") + "-" + dtpTo.Value.Month.ToString("00") + "-" + dtpTo.Value.Day.ToString("00") + " 23:59:59";

            // The to-refund view filters on when the refund was applied for, and the other views
            // filter on when the order was placed.
            if (radToRetAmt.Checked)
                whereBuilder.AppendFormat(" and w.RefundApplyTime between '{0}' and '{1}' ", dtstart, dtend);
            else
                whereBuilder.AppendFormat(" and A.dt_operdate between '{0}' and '{1}'", dtstart, dtend);

            // An empty branch number means all stores.
            string brann_no = "";
            if (rabLocal.Checked)
                brann_no = RetailGlobal.BranchNo;

            // Only the to-refund view uses the refund query and the refund column layout; every
            // other view, online confirmed included, uses the ordinary query.
            if (radToRetAmt.Checked)
            {
                BindWOrderMaster("ret", brann_no, whereBuilder.ToString());
            }
            else
            {
                BindWOrderMaster("", brann_no, whereBuilder.ToString());
            }
            dgvOrderMaster.Focus();
        }

        /// <summary>
        /// Runs on every activation, including the return from a child dialog, so the search box is
        /// reset to the placeholder each time and the width is forced back to 933.
        /// </summary>
        private void FrmCHOrder_Activated(object sender, EventArgs e)
        {
            txtSearchKey.Focus();
            this.txtSearchKey.Text = TxtTitle;
            this.txtSearchKey.ForeColor = Color.Silver;

            if (this.Width != 933)
            {
                this.Width = 933;
            }
        }

        /// <summary>
        /// An empty box gets the placeholder back when focus leaves it.
        /// </summary>
        private void txtSearchKey_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtSearchKey.Text))
            {
                this.txtSearchKey.Text = TxtTitle;
                this.txtSearchKey.ForeColor = Color.Silver;
            }
        }

        /// <summary>
        /// Clicking the box clears the placeholder so the cashier types into an empty field in
        /// black.
        /// </summary>
        private void txtSearchKey_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.txtSearchKey.Text.Equals(TxtTitle))
            {
                this.txtSearchKey.Text = "";
                this.txtSearchKey.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// The detail table holds text, so quantity and price are parsed and shown with two
        /// decimals. Example: 2 becomes 2.00 and 12.5 becomes 12.50.
        /// </summary>
        private void dgvOrderDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null)
                return;
            DataGridView dgv = (DataGridView)sender;
            if (e.ColumnIndex == dgv.Columns["数量"].Index && e.Value != null)
            {
                e.Value = Convert.ToDecimal(e.Value).ToString("0.00");
            }

            if (e.ColumnIndex == dgv.Columns["售价"].Index && e.Value != null)
            {
                e.Value = Convert.ToDecimal(e.Value).ToString("0.00");
            }
        }

        /// <summary>
        /// Leaves every master cell value as bound.
        /// </summary>
        private void dgvOrderMaster_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null)
                return;
            DataGridView dgv = (DataGridView)sender;
        }
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCanOrder_Click(object sender, EventArgs e)
        {
            // Cancels the selected order on the platform and in the local record. After a
            // confirmation it refreshes the order's state from the platform, refuses orders
            // already canceled and collects a reason through FrmCHCancel. It then sends
            // CancelOrder and records local state 4 for an order that was new, or 5 for one that
            // had been accepted.
            if (dgvOrderMaster.CurrentRow == null)
            {
                MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                return;
            }
            if (MessageBox.Show("您将取消您当前所选的订单，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (this.dgvOrderMaster.Rows.Count <= 0)
                {
                    MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                    return;
                }
                int intRow = this.dgvOrderMaster.CurrentRow.Index;
                string sheetNo = this.dgvOrderMaster.Rows[intRow].Cells["orderno"].Value.ToString();
                string ch_billno = this.dgvOrderMaster.Rows[intRow].Cells["ch_billno"].Value.ToString();
                string BranchNo = this.dgvOrderMaster.Rows[intRow].Cells["ch_branchno"].Value.ToString();
                string BusinessType = string.Empty;
                if (!string.IsNullOrEmpty(ch_billno))
                {
                    BusinessType = ch_billno.Substring(0, 2);
                }
                // As in btnOK_Click, an empty mapped state is treated as a server problem and
                // stops the cancel.
                string status = checkOnlineOrderState(sheetNo, BusinessType, "", BranchNo);
                if (string.IsNullOrEmpty(status))
                {
                    MessageBox.Show("连接服务器可能有问题，请稍等，或者咨询管理人员，因查询订单状态连接不上服务器！", RetailGlobal.AppTitle);
                    return;
                }
                RetailGlobal.Bll.DealCHOrder(sheetNo, status, ""); //更新本地外卖单状态

                status = checkOrderState(sheetNo);
                if (status.Trim() == "4" || status.Trim() == "5")
                {
                    MessageBox.Show("订单已经取消了，无需再取消！", RetailGlobal.AppTitle);
                    return;
                }

                string phone = this.dgvOrderMaster.Rows[intRow].Cells["mobile"].Value.ToString();
                string contact = this.dgvOrderMaster.Rows[intRow].Cells["contact"].Value.ToString();
                // status now holds the grid's ch_state from the last search; a value of 0 picks
                // local cancel code 4 below, and any other value picks 5.
                status = this.dgvOrderMaster.Rows[intRow].Cells["ch_state"].Value.ToString();
                FrmCHCancel frm = new FrmCHCancel(sheetNo, contact, phone);
                frm.ShowDialog();
                // Any result other than OK from the reason dialog leaves the order untouched and
                // the list unrefreshed.
                if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    //先更新电商平台的外卖单
                    if (!string.IsNullOrEmpty(ch_billno))
                    {
                        BusinessType = ch_billno.Substring(0, 2);
                    }
                    string branchNo = this.dgvOrderMaster.Rows[intRow].Cells["ch_branchno"].Value.ToString();
                    string retMessage = string.Empty;
                    string retCode = string.Empty;
                    bool b = true;
                    // Both branches send the same CancelOrder request; the new-or-accepted
                    // distinction only affects the local code written afterwards.
                    if (status == "0")
                    {
                        b = RetailGlobal.Bll.UpdateOrderState(sheetNo, "CancelOrder", BusinessType, frm.BackReason, branchNo, ref retMessage, ref retCode);
                    }
                    else
                    {
                        b = RetailGlobal.Bll.UpdateOrderState(sheetNo, "CancelOrder", BusinessType, frm.BackReason, branchNo, ref retMessage, ref retCode);
                    }
                    // A false result whose message contains 成功 counts as success. Otherwise the
                    // platform is asked again, and if it now reports the order canceled the local
                    // record is set to 5. Any other state shows the failure and returns without
                    // refreshing.
                    if (!b)
                    {
                        //如果是其它状态或者取消作废状态，需要加提示
                        if (retMessage.Contains("成功"))
                        {
                            if (status == "0")
                            {
                                RetailGlobal.Bll.DealCHOrder(sheetNo, "4", frm.BackReason); //更新本地外卖单状态
                            }
                            else
                            {
                                RetailGlobal.Bll.DealCHOrder(sheetNo, "5", frm.BackReason); //更新本地外卖单状态
                            }
                        }
                        else
                        {
                            // checkOnlineOrderState yields only 0, 1, 2, 5 or empty, so this
                            // matches a platform that now reports the order canceled.
                            string orderstatus = checkOnlineOrderState(sheetNo, BusinessType, "", BranchNo);
                            if (orderstatus == "4" || orderstatus == "5")
                            {
                                RetailGlobal.Bll.DealCHOrder(sheetNo, "5", frm.BackReason); //更新本地外卖单状态
                            }
                            else
                            {
                                MessageBox.Show("订单取消失败！失败原因：" + retMessage, RetailGlobal.AppTitle);
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (status == "0")
                            RetailGlobal.Bll.DealCHOrder(sheetNo, "4", frm.BackReason); //更新本地外卖单状态
                        else
                            RetailGlobal.Bll.DealCHOrder(sheetNo, "5", frm.BackReason); //更新本地外卖单状态
                    }
                    // The list is searched again so the canceled order leaves the current view.
                    btnSerch_Click(null, null);
                }
            }
        }
        /// <summary>
        /// 接单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReceiveOrder_Click(object sender, EventArgs e)
        {
            // Accepts a new order. It refreshes the order's state from the platform into the local
            // record, requires the local state to be 0 and asks for confirmation. It then sends
            // ReceiveOrder, sets local state 1 on success and searches again.
            if (dgvOrderMaster.CurrentRow == null)
            {
                MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                return;
            }
            int intRow = this.dgvOrderMaster.CurrentRow.Index;
            string sheetNo = this.dgvOrderMaster.Rows[intRow].Cells["orderno"].Value.ToString();
            string status = this.dgvOrderMaster.Rows[intRow].Cells["ch_state"].Value.ToString();
            string ch_billno = this.dgvOrderMaster.Rows[intRow].Cells["ch_billno"].Value.ToString();
            string BranchNo = this.dgvOrderMaster.Rows[intRow].Cells["ch_branchno"].Value.ToString();
            string BusinessType = string.Empty;
            if (!string.IsNullOrEmpty(ch_billno))
            {
                BusinessType = ch_billno.Substring(0, 2);
            }
            // The grid's ch_state is discarded. The mapped platform state is written locally, and
            // the reread local state decides the checks below.
            status = checkOnlineOrderState(sheetNo, BusinessType, "", BranchNo);
            if (string.IsNullOrEmpty(status))
            {
                MessageBox.Show("连接服务器可能有问题，请稍等，或者咨询管理人员，因查询订单状态连接不上服务器！", RetailGlobal.AppTitle);
                return;
            }
            RetailGlobal.Bll.DealCHOrder(sheetNo, status, ""); //更新本地外卖单状态

            status = checkOrderState(sheetNo);
            if (status.Trim() == "4" || status.Trim() == "5")
            {
                MessageBox.Show("当前订单已经取消了，请刷新列表数据！", RetailGlobal.AppTitle);
                return;
            }
            // Only local state 0 (new) can be accepted; an order already at 1, for example, stops
            // here.
            if (status != "0")
            {
                MessageBox.Show("当前订单不是新订单，接单功能是接收新订单！", RetailGlobal.AppTitle);
                return;
            }
            if (status.Trim() == "4" || status.Trim() == "5")
            {
                MessageBox.Show("当前订单已经取消了，请刷新列表数据！", RetailGlobal.AppTitle);
                return;
            }
            if (status != "0")
            {
                MessageBox.Show("当前订单不是新订单，接单功能是接收新订单！", RetailGlobal.AppTitle);
                return;
            }
            if (MessageBox.Show("您将接收当前所选的订单，是否继续？", "提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                //先更新电商平台的外卖单
                string BusinessType1 = string.Empty;
                if (!string.IsNullOrEmpty(ch_billno))
                {
                    BusinessType1 = ch_billno.Substring(0, 2);
                }
                string retMessage = "";
                string retCode =  "";
                string branchNo = this.dgvOrderMaster.Rows[intRow].Cells["ch_branchno"].Value.ToString();
                bool b = true;
                b = RetailGlobal.Bll.UpdateOrderState(sheetNo, "ReceiveOrder", BusinessType1, "", branchNo, ref retMessage, ref retCode);
                // A false result with 成功 in the message still records local state 1. Known codes
                // for already accepted, canceled, refunded or settled orders show the platform's
                // message as is, and other failures add a prefix. Either way the method returns
                // without refreshing the list.
                if (!b)
                {
                    //如果是其它状态或者取消作废状态，需要加提示
                    if (retMessage.Contains("成功"))
                    {
                        RetailGlobal.Bll.DealCHOrder(sheetNo, "1", ""); //更新本地外卖单状态
                    }
                    else
                    {
                        if (retCode.ToLower() == "alreadyorder" || retCode.ToLower() == "alreadycancelorder" || retCode.ToLower() == "alreadyrefund" || retCode == "settled"
                            )
                        {
                            MessageBox.Show(retMessage, RetailGlobal.AppTitle);
                            return;
                        }
                        else
                        {
                            MessageBox.Show("接单失败！失败原因：" + retMessage, RetailGlobal.AppTitle);
                            return;
                        }
                    }
                }
                else
                {
                    RetailGlobal.Bll.DealCHOrder(sheetNo, "1", ""); //更新本地外卖单状态
                }
                // The list is searched again so the accepted order moves out of the new view.
                btnSerch_Click(null, null);
            }
        }

        /// <summary>
        /// Settled view: every action is disabled and the list is searched again. Like the other
        /// status handlers it does not test Checked, so it also runs when its button is unchecked,
        /// and one switch between views runs two handlers and two searches.
        /// </summary>
        private void radOrderPaid_CheckedChanged(object sender, EventArgs e)
        {
            btnReceiveOrder.Enabled = false;
            btnOK.Enabled = false;
            btnCanOrder.Enabled = false;
            btnConfirmRetAmt.Enabled = false;
            btnRejectRetAmt.Enabled = false;
            this.btnSendTicket.Enabled = false;
            btnSerch_Click(null, null);
        }

        /// <summary>
        /// New view: accept, settle and cancel are enabled; refund actions and the slip are not.
        /// </summary>
        private void radOrderNew_CheckedChanged(object sender, EventArgs e)
        {
            btnReceiveOrder.Enabled = true;
            btnOK.Enabled = true;
            btnCanOrder.Enabled = true;
            btnConfirmRetAmt.Enabled = false;
            btnRejectRetAmt.Enabled = false;
            this.btnSendTicket.Enabled = false;
            btnSerch_Click(null, null);
        }

        /// <summary>
        /// To-settle view: settle, cancel and the delivery slip are enabled, and accept is not.
        /// </summary>
        private void radOrderToPay_CheckedChanged(object sender, EventArgs e)
        {
            btnReceiveOrder.Enabled = false;
            btnOK.Enabled = true;
            btnCanOrder.Enabled = true;
            btnConfirmRetAmt.Enabled = false;
            btnRejectRetAmt.Enabled = false;
            this.btnSendTicket.Enabled = true;
            btnSerch_Click(null, null);
        }

        /// <summary>
        /// Canceled view: only confirm refund is enabled, and in this view it builds a reversal
        /// without a platform request.
        /// </summary>
        private void radOrderCanceled_CheckedChanged(object sender, EventArgs e)
        {
            btnReceiveOrder.Enabled = false;
            btnOK.Enabled = false;
            btnCanOrder.Enabled = false;
            btnConfirmRetAmt.Enabled = true;
            btnRejectRetAmt.Enabled = false;
            this.btnSendTicket.Enabled = false;
            btnSerch_Click(null, null);
        }

        /// <summary>
        /// Local ch_state of the order; callers treat 4 and 5 as canceled and 0 as new.
        /// </summary>
        private string checkOrderState(string orderno)
        {
            return RetailGlobal.Bll.checkCHOrderNewState(orderno);
        }

        /// <summary>
        /// Asks the platform for the order's state and maps it to a local ch_state code. The
        /// mapping is chosen by whether businessType contains EL, MT or BD, and backReason is not
        /// passed on. Only the third ref value, the order state, is used. Unknown states or types
        /// give an empty string, which callers report as a server problem.
        /// </summary>
        private string checkOnlineOrderState(string orderno, string businessType, string backReason, string branchNo)
        {
            string retState = string.Empty;
            string retCode = string.Empty;
            string state = string.Empty;
            string returnStatus = string.Empty;
            string refStatu = string.Empty;
            RetailGlobal.Bll.QueryOrderState(orderno, "QueryOrderStatus", businessType, "", branchNo, ref retCode, ref returnStatus, ref state, ref refStatu);
            // EL: invalid becomes 5, unprocessed 0, valid 1 and settled 2.
            if (businessType.Contains("EL"))
            {
                switch (state)
                {
                    case "invalid":
                        retState = "5";
                        break;
                    case "unprocessed":
                        retState = "0";
                        break;
                    case "valid":
                        retState = "1";
                        break;
                    case "settled":
                        retState = "2";
                        break;
                    default:
                        break;
                }
            }
            else if (businessType.Contains("MT"))
            {
                // MT: states 1 and 2 both map to new (0), 4 to accepted (1), 6 to settled (2) and
                // 9 to canceled (5); any other state gives an empty result.
                switch (state)
                {
                    case "1"://待确认
                        retState = "0";
                        break;
                    case "2"://已确认
                        retState = "0";
                        break;
                    case "4"://已接单
                        retState = "1";
                        break;
                    case "6"://已完成
                        retState = "2";
                        break;
                    case "9"://已取消
                        retState = "5";
                        break;
                    default:
                        break;
                }
            }
            else if (businessType.Contains("BD"))
            {
                // BD: 1 maps to 0, 5 and 7 to 1, 8 and 9 to 2, and 10 to 5.
                switch (state)
                {
                    case "1"://待确认
                        retState = "0";
                        break;
                    case "5":
                        retState = "1";
                        break;
                    case "7"://配送中
                        retState = "1";
                        break;
                    case "8"://已送达
                        retState = "2";
                        break;
                    case "9"://已完成
                        retState = "2";
                        break;
                    case "10"://已取消
                        retState = "5";
                        break;
                    default:
                        break;
                }
            }
            return retState;
        }

        /// <summary>
        /// Names the EL states with the local codes checkOnlineOrderState gives them.
        /// </summary>
        public enum ELOrderStatus
        {
            settled = 2,
            invalid = 5,
            unprocessed = 0,
            valid = 1
        }


        /// <summary>
        /// Local refund status of the order. The handlers read 1 as awaiting a decision, 3 as
        /// confirmed online, 4 and 5 as rejected and 6 as withdrawn by the customer.
        /// </summary>
        private string checkOrderRetStatus(string orderno)
        {
            return RetailGlobal.Bll.checkOrderRetStatus(orderno);
        }

        /// <summary>
        /// Looks up the sale flow number recorded locally for the order; it serves as the return
        /// flow number when the grid's returnFlowNo cell is empty.
        /// </summary>
        private string getFlowNo(string orderno)
        {
            return RetailGlobal.Bll.getCHFlowNo(orderno);
        }

        /// <summary>
        /// To-refund view: confirm and reject refund are enabled and every other action is
        /// disabled.
        /// </summary>
        private void radToRetAmt_CheckedChanged(object sender, EventArgs e)
        {
            btnReceiveOrder.Enabled = false;
            btnOK.Enabled = false;
            btnCanOrder.Enabled = false;
            btnConfirmRetAmt.Enabled = true;
            btnRejectRetAmt.Enabled = true;
            this.btnSendTicket.Enabled = false;
            btnSerch_Click(null, null);
        }

        /// <summary>
        /// Confirms a refund. In the canceled view it builds the reversal directly from the order's
        /// sale flow, with no platform request. In the to-refund view it combines the local refund
        /// status with the platform's answers, sends ConfirmReturnOrder only while the request
        /// still awaits a decision, and then builds the reversal through retAmt. After a reversal
        /// that sets DialogResult OK, the refund row is marked 8.
        /// </summary>
        private void btnConfirmRetAmt_Click(object sender, EventArgs e)
        {
            if (dgvOrderMaster.CurrentRow == null)
            {
                MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                return;
            }

            if (this.dgvOrderMaster.Rows.Count <= 0)
            {
                MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                return;
            }
            if (this.radOrderCanceled.Checked)
            {
                int intRow = this.dgvOrderMaster.CurrentRow.Index;
                string sheetNo = this.dgvOrderMaster.Rows[intRow].Cells["orderno"].Value.ToString();
                string ch_billno = this.dgvOrderMaster.Rows[intRow].Cells["ch_billno"].Value.ToString();
                string returFNo = this.dgvOrderMaster.Rows[intRow].Cells["returnFlowNo"].Value.ToString();
                string BusinessType = this.dgvOrderMaster.Rows[intRow].Cells["BusinessType"].Value.ToString();
                string BranchNo = this.dgvOrderMaster.Rows[intRow].Cells["ch_branchno"].Value.ToString();
                // An empty returnFlowNo cell falls back to the sale flow recorded for the order;
                // if none is found there is nothing to reverse.
                if (string.IsNullOrEmpty(returFNo))
                {
                    returFNo = getFlowNo(sheetNo);
                }
                if (!string.IsNullOrEmpty(returFNo))
                {
                    // The refund row is marked 8 once the reversal is built, so the same request
                    // is not listed again.
                    retAmt(returFNo);
                    if (this.DialogResult == DialogResult.OK)
                        RetailGlobal.Bll.UpdateRetApplyState(sheetNo, BranchNo, BusinessType, "8");
                }
                else
                {
                    MessageBox.Show("取消的订单中，没有产生结算销售流水，不用退款；或者已经退过款了，无需再退款！", RetailGlobal.AppTitle);
                    return;
                }
            }
            else
            {
                if (MessageBox.Show("您确定要退款，是否继续？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    int intRow = this.dgvOrderMaster.CurrentRow.Index;
                    string sheetNo = this.dgvOrderMaster.Rows[intRow].Cells["orderno"].Value.ToString();
                    string ch_billno = this.dgvOrderMaster.Rows[intRow].Cells["ch_billno"].Value.ToString();
                    string returnFnNo = this.dgvOrderMaster.Rows[intRow].Cells["returnFlowNo"].Value.ToString();
                    string BusinessType = this.dgvOrderMaster.Rows[intRow].Cells["BusinessType"].Value.ToString();
                    if (string.IsNullOrEmpty(returnFnNo))
                    {
                        returnFnNo = getFlowNo(sheetNo);
                    }

                    string BranchNo = this.dgvOrderMaster.Rows[intRow].Cells["ch_branchno"].Value.ToString();

                    // status starts as the local refund status and is overridden by the platform's
                    // answers below.
                    string status = checkOrderRetStatus(sheetNo);
                    string orderState = "";
                    // QueryOrderState returns the mapped order state and sets orderState to the
                    // mapped refund status (0 successful, 1 rejected, 3 applied).
                    string ret = QueryOrderState(ref orderState);
                    if (!string.IsNullOrEmpty(orderState))
                    {
                        // A refund already successful on the platform counts as status 2, so no
                        // confirm is sent. A rejected one marks the local refund 5 and stops. An
                        // applied one counts as 1, which sends the confirm.
                        if (orderState == "0")
                        {
                            status = "2";
                        }
                        else if (orderState == "1")
                        {
                            RetailGlobal.Bll.UpdateRetApplyState(sheetNo, BranchNo, BusinessType, "5");
                            MessageBox.Show("当前不能退款，因当前订单可能已完成订单或退单中，请去线上查看！", RetailGlobal.AppTitle);
                            return;
                        }
                        else if (orderState == "3")
                        {
                            status = "1";
                        }
                    }
                    // The order-state answer is applied second, so it wins: 0 gives 2 and 3 gives
                    // 1. Example: refund status applied (3) with order state settled (0) ends as 2
                    // and skips the confirm request.
                    if (!string.IsNullOrEmpty(ret))
                    {
                        if (ret == "0")
                        {
                            status = "2";
                        }
                        else if (ret == "3")
                        {
                            status = "1";
                        }
                    }

                    if (status.Trim() == "6")
                    {
                        MessageBox.Show("用户已经取消申请退款！", RetailGlobal.AppTitle);
                        return;
                    }
                    if (status.Trim() == "4" || status.Trim() == "5")
                    {
                        MessageBox.Show("已拒绝退款了！", RetailGlobal.AppTitle);
                        return;
                    }
                    string phone = this.dgvOrderMaster.Rows[intRow].Cells["mobile"].Value.ToString();
                    string contact = this.dgvOrderMaster.Rows[intRow].Cells["contact"].Value.ToString();
                    bool b = true;
                    string retMessage = string.Empty;
                    string retCode = string.Empty;
                    // Only status 1 sends ConfirmReturnOrder. For any other status b stays true,
                    // and the reversal is built if a return flow number is known.
                    if (status.Trim() == "1")
                    {
                        b = RetailGlobal.Bll.UpdateOrderState(sheetNo, "ConfirmReturnOrder", BusinessType, "", BranchNo, ref retMessage, ref retCode);
                    }
                    if (!b)
                    {
                        // A false result whose message contains "成功" is treated as a success. The
                        // reversal is built, and the refund is marked 8 once it succeeds.
                        if (retMessage.Contains("成功"))
                        {
                            retAmt(returnFnNo);
                            if (this.DialogResult == DialogResult.OK)
                                RetailGlobal.Bll.UpdateRetApplyState(sheetNo, BranchNo, BusinessType, "8");
                        }
                        else
                        {
                            // Known codes and other failures both show the platform's message
                            // unchanged and stop without reversing anything.
                            if (retCode.ToLower() == "alreadyorder" || retCode.ToLower() == "alreadycancelorder" || retCode.ToLower() == "alreadyrefund" || retCode == "settled")
                            {
                                MessageBox.Show(retMessage, RetailGlobal.AppTitle);
                                return;
                            }
                            else
                            {
                                MessageBox.Show(retMessage, RetailGlobal.AppTitle);
                                return;
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(returnFnNo))
                    {
                        retAmt(returnFnNo);
                        if (this.DialogResult == DialogResult.OK)
                            RetailGlobal.Bll.UpdateRetApplyState(sheetNo, BranchNo, BusinessType, "8");

                    }
                    else
                    {
                        MessageBox.Show("取消的订单中，没有产生结算销售流水，不用退款；或者已经退过款了，无需再退款！", RetailGlobal.AppTitle);
                        return;
                    }
                    // The list is searched again after the attempt. When retAmt has set OK on a
                    // modal form, the form closes once this handler returns.
                    btnSerch_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Rejects a refund request. The local refund status must be 1. The platform's refund and
        /// order states are then checked, and any state in which rejecting no longer applies
        /// updates the local refund status and stops. Otherwise RegectReturnOrder is sent with the
        /// reason 无, and on success the local refund status becomes 4.
        /// </summary>
        private void btnRejectRetAmt_Click(object sender, EventArgs e)
        {
            if (dgvOrderMaster.CurrentRow == null)
            {
                MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                return;
            }

            if (this.dgvOrderMaster.Rows.Count <= 0)
            {
                MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                return;
            }
            if (MessageBox.Show("您确定要拒绝退款，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                int intRow = this.dgvOrderMaster.CurrentRow.Index;
                string sheetNo = this.dgvOrderMaster.Rows[intRow].Cells["orderno"].Value.ToString();
                string ch_billno = this.dgvOrderMaster.Rows[intRow].Cells["ch_billno"].Value.ToString();
                string BusinessType = this.dgvOrderMaster.Rows[intRow].Cells["BusinessType"].Value.ToString();
                string BranchNo = this.dgvOrderMaster.Rows[intRow].Cells["ch_branchno"].Value.ToString();
                string status = checkOrderRetStatus(sheetNo);
                // When the request no longer awaits a decision locally, the refund row is marked 5
                // and the cashier is asked to refresh.
                if (status.Trim() != "1")
                {
                    RetailGlobal.Bll.UpdateRetApplyState(sheetNo, BranchNo, BusinessType, "5");

                    MessageBox.Show("订单不是待退款状态，请刷新列表！", RetailGlobal.AppTitle);
                    return;
                }
                string orderState = "";
                string ret = QueryOrderState(ref orderState);
                // Any refund state other than applied (3) stops the rejection: successful marks
                // the refund 8 and rejected marks it 5.
                if (!string.IsNullOrEmpty(orderState))
                {
                    if (orderState != "3")
                    {
                        if (orderState == "0")
                        {
                            RetailGlobal.Bll.UpdateRetApplyState(sheetNo, BranchNo, BusinessType, "8");
                        }
                        else if (orderState == "1")
                        {
                            RetailGlobal.Bll.UpdateRetApplyState(sheetNo, BranchNo, BusinessType, "5");
                        }
                        MessageBox.Show("当前不能退款，因当前订单可能处于已完成或退单中，请去线上查看！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                // Order state 1 (MT canceled) stops without a change, 2 (EL invalid) marks 8, and
                // 3 (EL refunding) marks 5; 0 or empty lets the rejection go ahead.
                if (!string.IsNullOrEmpty(ret))
                {
                    if (ret == "1")
                    {
                        MessageBox.Show("当前不能拒绝退款，当前订单已取消，请去线上查看！", RetailGlobal.AppTitle);
                        return;
                    }
                    else if (ret == "2")
                    {
                        RetailGlobal.Bll.UpdateRetApplyState(sheetNo, BranchNo, BusinessType, "8");
                        MessageBox.Show("当前不能拒绝退款，当前订单无效，请去线上查看！", RetailGlobal.AppTitle);
                        return;
                    }
                    else if (ret == "3")
                    {
                        RetailGlobal.Bll.UpdateRetApplyState(sheetNo, BranchNo, BusinessType, "5");
                        MessageBox.Show("当前不能拒绝退款，当前订单在退款中，请去线上查看！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                string phone = this.dgvOrderMaster.Rows[intRow].Cells["mobile"].Value.ToString();
                string contact = this.dgvOrderMaster.Rows[intRow].Cells["contact"].Value.ToString();
                status = this.dgvOrderMaster.Rows[intRow].Cells["ch_state"].Value.ToString();
                bool b = true;
                string retMessage = "";
                string retCode = "";
                b = RetailGlobal.Bll.UpdateOrderState(sheetNo, "RegectReturnOrder", BusinessType, "无", BranchNo, ref retMessage, ref retCode);
                // A false result with 成功 in the message still marks the refund 4; other failures
                // show the platform's message and return without refreshing.
                if (!b)
                {
                    if (retMessage.Contains("成功"))
                    {
                        RetailGlobal.Bll.UpdateRetApplyState(sheetNo, BranchNo, BusinessType, "4");
                    }
                    else
                    {
                        if (retCode.ToLower() == "alreadyorder" || retCode.ToLower() == "alreadycancelorder" || retCode.ToLower() == "alreadyrefund" || retCode == "settled")
                        {
                            MessageBox.Show(retMessage, RetailGlobal.AppTitle);
                            return;
                        }
                        else
                        {
                            MessageBox.Show("拒绝退款失败！失败原因：" + retMessage, RetailGlobal.AppTitle);
                            return;
                        }
                    }
                }
                else
                {
                    RetailGlobal.Bll.UpdateRetApplyState(sheetNo, BranchNo, BusinessType, "4");
                }
                btnSerch_Click(null, null);

            }
        }

        /// <summary>
        /// Builds the reversal for the selected order: the same line list as a settlement, but with
        /// sell way B and a stock check on the negated quantity. A paid order also records the
        /// return flow number for the caller. Outside the canceled view it checks that the order is
        /// still in the refund query, then sets DialogResult OK. An empty return flow number does
        /// nothing.
        /// </summary>
        private void retAmt(string returnFlowNo)
        {
            if (string.IsNullOrEmpty(returnFlowNo))
            {
                return;
            }
            _lstSaleFlow = new List<t_rm_saleflow>();
            // Callers have already checked that a current row exists.
            int intRow = this.dgvOrderMaster.CurrentRow.Index;
            if (intRow < 0)
            {
                return;
            }

            _oldFlowNo = dgvOrderMaster.Rows[intRow].Cells[0].Value.ToString();
            _orderAmt = Convert.ToDecimal(0.0);
            DataRow[] rows = _dt.Select(string.Format(" orderno='{0}' ", _oldFlowNo));
            bool Collect = false;

            string ch_payflag = dgvOrderMaster.Rows[intRow].Cells["ch_payflag"].Value.ToString();
            decimal payAmt = SIString.TryDec(dgvOrderMaster.Rows[intRow].Cells["payAmt"].Value.ToString());
            _payType = SIString.TryStr(rows[0]["ch_paymode"]);
            // The paid and unpaid prompts and settings match btnOK_Click; only the paid branch
            // stores the return flow number.
            if (ch_payflag.Trim().ToUpper() == "Y")
            {
                if (MessageBox.Show("此[" + _oldFlowNo + "]外卖单已付款，点击是将自动结算交易，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No) return;
                _isPayed = true;
                _operType = _payType;
                _returnFlowNo = returnFlowNo;
                Collect = true;
            }
            else
            {
                if (MessageBox.Show("此[" + _oldFlowNo + "]外卖单未付款，需进行付款结算，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No) return;
                _isPayed = false;
                _operType = "SAV";
            }
            _wCardID = SIString.TryStr(rows[0]["card_id"]);
            _wCardNO = SIString.TryStr(rows[0]["card_no"]);
            _wVipName = SIString.TryStr(rows[0]["vip_name"]);
            _wResidualAmt = SIString.TryDec(rows[0]["residual_amt"].ToString());
            _wOrderMan = SIString.TryStr(rows[0]["contact"]);
            _wOrderTel = SIString.TryStr(rows[0]["mobile"]);
            _wAddress = SIString.TryStr(rows[0]["vch_address"]);

            foreach (DataRow row in rows)
            {
                t_rm_saleflow flowfirst = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, row["item_no"].ToString(), Convert.ToDecimal(row["num_num"].ToString()),
                    RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);
                t_rm_saleflow saleflow = new t_rm_saleflow();
                saleflow.flow_id = Convert.ToInt32(row["flow_id"].ToString());
                saleflow.item_brand = row["item_brand"].ToString();
                saleflow.item_clsno = row["item_clsno"].ToString();
                saleflow.item_flag = row["item_flag"].ToString();
                saleflow.item_name = row["item_name"].ToString();
                saleflow.item_no = row["item_no"].ToString();
                saleflow.item_saleflag = row["sale_flag"].ToString();
                saleflow.item_subname = row["item_subname"].ToString();
                saleflow.item_subno = row["item_subno"].ToString();
                saleflow.measure_type = row["measure_type"].ToString();
                saleflow.source_price = Convert.ToDecimal(row["num_price"].ToString());
                saleflow.sale_money = Convert.ToDecimal(row["amt"].ToString());
                saleflow.sale_price = Convert.ToDecimal(row["num_price"].ToString());
                saleflow.sale_qnty = Convert.ToDecimal(row["num_num"].ToString());
                saleflow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleflow.item_no, saleflow.item_name);
                saleflow.sell_way = 'B';
                saleflow.in_price = Convert.ToDecimal(row["in_price"].ToString());
                saleflow.cost_price = Convert.ToDecimal(row["in_price"].ToString());
                saleflow.memo = "外卖单";
                if (flowfirst != null)
                {
                    saleflow.stock_type = flowfirst.stock_type;
                    saleflow.item_stock = flowfirst.item_stock;
                    saleflow.combine_sta = flowfirst.combine_sta;
                }
                // Example: reversing 2 units passes -2, so a shortfall arises only when available
                // stock is below -2.
                if (!CheckItemStockQty(-saleflow.sale_qnty, saleflow)) goto Err;

                if (saleflow.stock_type == "P")
                {
                    FrmItemBarCodeSelect FrmItemBCS = new FrmItemBarCodeSelect(saleflow, PosSaleWay.Sale, _lstSaleFlow, false);

                    if (1 == FrmItemBCS.GetBatchCount())
                    {
                        if (FrmItemBCS.OneBatchVerification())
                        {
                            saleflow.item_barcode = FrmItemBCS._itemBarCode;
                            saleflow.produce_date = FrmItemBCS._produceDate;
                            saleflow.valid_date = FrmItemBCS._validDate;
                        }
                        else
                            goto Err;
                    }
                    else
                    {
                        if (FrmItemBCS.ShowDialog() == DialogResult.OK)
                        {
                            saleflow.item_barcode = FrmItemBCS._itemBarCode;
                            saleflow.produce_date = FrmItemBCS._produceDate;
                            saleflow.valid_date = FrmItemBCS._validDate;
                        }
                        else
                            goto Err;
                    }
                }
                _lstSaleFlow.Add(saleflow);
                if (Collect)
                {
                    _orderAmt += saleflow.sale_money;
                }
            }
            if (_orderAmt != payAmt)
            {
                _orderAmt = payAmt;
            }
            // Outside the canceled view, an order missing from the refund query has been handled
            // at another till or store, so the reversal stops there.
            if (!radOrderCanceled.Checked)
            {
                DataTable tb1 = RetailGlobal.Bll.GetToRetCHOrderByWhere("", "and A.orderno='" + _oldFlowNo.Replace("'", "''") + "'");
                if (tb1.Rows.Count <= 0)
                {
                    MessageBox.Show("此[" + _oldFlowNo + "]外卖单已在其它POS机或门店处理完成，请点击查询后重新选择要处理的订单！", RetailGlobal.AppTitle);
                    goto Err;
                }
            }
            // OK tells the caller to process _lstSaleFlow as a reversal, and the confirm-refund
            // handler then marks the refund 8.
            this.DialogResult = DialogResult.OK;
        Err:
            return;

        }

        /// <summary>
        /// Queries the platform for the selected order and maps two of its answers. The fourth ref
        /// value, the refund status, goes into retStatus as successful 0, rejected 1 or applied 3;
        /// anything else leaves retStatus unchanged. The third, the order state, becomes the return
        /// value: for MT, 6 or 8 give 0 and 9 gives 1; for EL, refunding gives 3, invalid 2 and
        /// settled 0. Other platforms or states return an empty string.
        /// </summary>
        private string QueryOrderState(ref string retStatus)
        {
            if (dgvOrderMaster.CurrentRow == null)
            {
                MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                return "";
            }

            int intRow = this.dgvOrderMaster.CurrentRow.Index;
            string sheetNo = this.dgvOrderMaster.Rows[intRow].Cells["orderno"].Value.ToString();
            string ch_billno = this.dgvOrderMaster.Rows[intRow].Cells["ch_billno"].Value.ToString();
            string BusinessType = this.dgvOrderMaster.Rows[intRow].Cells["BusinessType"].Value.ToString();
            // The BusinessType column is used first; when it is empty, the first two characters of
            // the bill number stand in, as in the other handlers.
            if (string.IsNullOrEmpty(BusinessType))
            {
                BusinessType = ch_billno.Substring(0, 2);
            }
            string BranchNo = this.dgvOrderMaster.Rows[intRow].Cells["ch_branchno"].Value.ToString();
            string status = checkOrderRetStatus(sheetNo);
            string phone = this.dgvOrderMaster.Rows[intRow].Cells["mobile"].Value.ToString();
            string contact = this.dgvOrderMaster.Rows[intRow].Cells["contact"].Value.ToString();
            status = this.dgvOrderMaster.Rows[intRow].Cells["ch_state"].Value.ToString();
            string retStatu = string.Empty;
            string retCode = string.Empty;
            string retState = string.Empty;
            string retst = string.Empty;
            RetailGlobal.Bll.QueryOrderState(sheetNo, "QueryOrderStatus", BusinessType, "", BranchNo, ref retStatu, ref retCode, ref retState, ref retst);
            if (!string.IsNullOrEmpty(retst))
            {
                if (retst.ToLower() == "successful")
                {
                    retStatus = "0";
                }
                else if (retst.ToLower() == "rejected")
                {
                    retStatus = "1";
                }
                else if (retst.ToLower() == "applied")
                {
                    retStatus = "3";
                }
            }
            string reState = string.Empty;
            if (!string.IsNullOrEmpty(retState))
            {
                // Types are compared exactly after upper-casing, so only a type of exactly MT or
                // EL maps; checkOnlineOrderState tests with Contains instead.
                if (BusinessType.ToUpper() == "MT")
                {
                    if (retState.ToLower() == "6" || retState.ToLower() == "8")
                    {
                        //退款成功
                        reState = "0";
                    }
                    else if (retState.ToLower() == "9")
                    {
                        //已取消
                        reState = "1";
                    }
                }
                else if (BusinessType.ToUpper() == "EL")
                {
                    if (retState.ToLower() == "refunding")
                    {
                        //退款中
                        reState = "3";
                    }
                    else if (retState.ToLower() == "invalid")
                    {
                        //已作废
                        reState = "2";
                    }
                    else if (retState.ToLower() == "settled")
                    {
                        //已完结
                        reState = "0";
                    }
                }
            }
            return reState;

        }


        /// <summary>
        /// Online-confirmed view: only settlement is enabled, and btnOK_Click then builds a
        /// reversal instead of a sale.
        /// </summary>
        private void radonlineConfirmed_CheckedChanged(object sender, EventArgs e)
        {
            btnReceiveOrder.Enabled = false;
            btnOK.Enabled = true;
            btnCanOrder.Enabled = false;
            btnConfirmRetAmt.Enabled = false;
            btnRejectRetAmt.Enabled = false;
            this.btnSendTicket.Enabled = false;
            btnSerch_Click(null, null);
        }

        /// <summary>
        /// Prepares a delivery slip for an accepted order. It requires grid state 1 or 9 and
        /// rejects canceled orders. It copies customer data and builds the sale lines with batch
        /// selection, but without a stock check or payment prompt, then sets DialogResult to Yes
        /// rather than OK so the caller can tell a slip from a settlement.
        /// </summary>
        private void btnSendTicket_Click(object sender, EventArgs e)
        {
            _lstSaleFlow = new List<t_rm_saleflow>();
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0)
            {
                MessageBox.Show("没有需处理的外卖单！", RetailGlobal.AppTitle);
                return;
            }
            if (dgvOrderMaster.CurrentRow == null)
            {
                MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                return;
            }
            int intRow = dgvOrderMaster.CurrentRow.Index;
            if (intRow < 0)
            {
                MessageBox.Show("请先选择对应的外卖单！", RetailGlobal.AppTitle);
                return;
            }
            _oldFlowNo = dgvOrderMaster.Rows[intRow].Cells[0].Value.ToString();
            string ch_state = dgvOrderMaster.Rows[intRow].Cells["ch_state"].Value.ToString();
            // State 0 must be accepted first, and any state other than 1 or 9 is not awaiting
            // settlement.
            if (ch_state.Trim() == "0")
            {
                MessageBox.Show("该订单需要先接单！", RetailGlobal.AppTitle);
                return;
            }
            if (ch_state.Trim() != "1" && ch_state.Trim() != "9")
            {
                MessageBox.Show("请选择待结算的订单打印配送小票！", RetailGlobal.AppTitle);
                return;
            }
            if (this.radonlineConfirmed.Checked)
            {
                string retStatus = checkOrderRetStatus(_oldFlowNo);
                string returnFlowNo = dgvOrderMaster.Rows[intRow].Cells["returnFlowNo"].Value.ToString();
                retAmt(returnFlowNo);
            }
            else
            {
                string BranchNo = dgvOrderMaster.Rows[intRow].Cells["ch_branchno"].Value.ToString();
                string ch_billno = dgvOrderMaster.Rows[intRow].Cells["ch_billno"].Value.ToString();
                string BusinessType = string.Empty;
                if (!string.IsNullOrEmpty(ch_billno))
                {
                    BusinessType = ch_billno.Substring(0, 2);
                }
                string orderstatus = ch_state;
     
                if (string.IsNullOrEmpty(orderstatus))
                {
                    MessageBox.Show("连接服务器可能有问题，请稍等，或者咨询管理人员，因查询订单状态连接不上服务器！", RetailGlobal.AppTitle);
                    return;
                }
            

                orderstatus = checkOrderState(_oldFlowNo);
                if (orderstatus == "4" || orderstatus == "5")
                {
                    MessageBox.Show("当前订单是取消状态，不需要打印配送小票！", RetailGlobal.AppTitle);
                    return;
                }
                _orderAmt = Convert.ToDecimal(0.0);
                DataRow[] rows = _dt.Select(string.Format(" orderno='{0}' ", _oldFlowNo));
                // Collect is never set on this path, so no line amounts are summed and _orderAmt
                // simply takes payAmt; _isPayed and _operType are not set here.
                bool Collect = false;
                orderstatus = dgvOrderMaster.Rows[intRow].Cells["ch_state"].Value.ToString();

                if (orderstatus == "4" || orderstatus == "5")
                {
                    MessageBox.Show("当前订单是取消状态，不需要打印配送小票！", RetailGlobal.AppTitle);
                    return;
                }
                string ch_payflag = dgvOrderMaster.Rows[intRow].Cells["ch_payflag"].Value.ToString();
                decimal payAmt = SIString.TryDec(dgvOrderMaster.Rows[intRow].Cells["payAmt"].Value.ToString());
                _payType = SIString.TryStr(rows[0]["ch_paymode"]);
                _wCardID = SIString.TryStr(rows[0]["card_id"]);
                _wCardNO = SIString.TryStr(rows[0]["card_no"]);
                _wVipName = SIString.TryStr(rows[0]["vip_name"]);
                _wResidualAmt = SIString.TryDec(rows[0]["residual_amt"].ToString());
                _wOrderMan = SIString.TryStr(rows[0]["contact"]);
                _wOrderTel = SIString.TryStr(rows[0]["mobile"]);
                _wAddress = SIString.TryStr(rows[0]["vch_address"]);

                foreach (DataRow row in rows)
                {
                    t_rm_saleflow flowfirst = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, row["item_no"].ToString(), Convert.ToDecimal(row["num_num"].ToString()),
                        RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);
                    t_rm_saleflow saleflow = new t_rm_saleflow();
                    saleflow.flow_id = Convert.ToInt32(row["flow_id"].ToString());
                    saleflow.item_brand = row["item_brand"].ToString();
                    saleflow.item_clsno = row["item_clsno"].ToString();
                    saleflow.item_flag = row["item_flag"].ToString();
                    saleflow.item_name = row["item_name"].ToString();
                    saleflow.item_no = row["item_no"].ToString();
                    saleflow.item_saleflag = row["sale_flag"].ToString();
                    saleflow.item_subname = row["item_subname"].ToString();
                    saleflow.item_subno = row["item_subno"].ToString();
                    saleflow.measure_type = row["measure_type"].ToString();
                    saleflow.source_price = Convert.ToDecimal(row["num_price"].ToString());
                    saleflow.sale_money = Convert.ToDecimal(row["amt"].ToString());
                    saleflow.sale_price = Convert.ToDecimal(row["num_price"].ToString());
                    saleflow.sale_qnty = Convert.ToDecimal(row["num_num"].ToString());
                    saleflow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleflow.item_no, saleflow.item_name);
                    saleflow.sell_way = 'A';
                    saleflow.in_price = Convert.ToDecimal(row["in_price"].ToString());
                    saleflow.cost_price = Convert.ToDecimal(row["in_price"].ToString());
                    saleflow.memo = "外卖单";
                    if (flowfirst != null)
                    {
                        saleflow.stock_type = flowfirst.stock_type;
                        saleflow.item_stock = flowfirst.item_stock;
                        saleflow.combine_sta = flowfirst.combine_sta;
                    }

                    if (saleflow.stock_type == "P")
                    {
                        FrmItemBarCodeSelect FrmItemBCS = new FrmItemBarCodeSelect(saleflow, PosSaleWay.Sale, _lstSaleFlow, false);

                        if (1 == FrmItemBCS.GetBatchCount())
                        {
                            if (FrmItemBCS.OneBatchVerification())
                            {
                                saleflow.item_barcode = FrmItemBCS._itemBarCode;
                                saleflow.produce_date = FrmItemBCS._produceDate;
                                saleflow.valid_date = FrmItemBCS._validDate;
                            }
                            else
                                goto Err;
                        }
                        else
                        {
                            if (FrmItemBCS.ShowDialog() == DialogResult.OK)
                            {
                                saleflow.item_barcode = FrmItemBCS._itemBarCode;
                                saleflow.produce_date = FrmItemBCS._produceDate;
                                saleflow.valid_date = FrmItemBCS._validDate;
                            }
                            else
                                goto Err;
                        }
                    }

                    _lstSaleFlow.Add(saleflow);
                    if (Collect)
                    {
                        _orderAmt += saleflow.sale_money;
                    }
                }
                if (_orderAmt != payAmt)
                {
                    _orderAmt = payAmt;
                }
                // As in btnOK_Click, an order no longer returned by the ordinary query has been
                // handled elsewhere, and the slip stops.
                DataTable tb1 = RetailGlobal.Bll.GetCHOrderNewByWhere("", "and A.orderno='" + _oldFlowNo.Replace("'", "''") + "'");
                if (tb1.Rows.Count <= 0)
                {
                    MessageBox.Show("此[" + _oldFlowNo + "]外卖单已在其它POS机或门店处理完成，请点击查询后重新选择要处理的订单！", RetailGlobal.AppTitle);
                    goto Err;
                }

                this.DialogResult = DialogResult.Yes;
            }

        Err:
            return;
        }

        /// <summary>
        /// Closes the mask form together with this one when the mask has been set.
        /// </summary>
        private void FrmCHOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null) _frmMask.Close();
        }

        private FrmMask _frmMask = null;

        /// <summary>
        /// Fits the form to screens whose working area is narrower than 934 or whose height is
        /// under 610. Everything on the right moves left by 133, the difference between the
        /// designed width of 933 and the new 800. The status row moves under the store-scope row,
        /// so the grids move down 30 and lose 30 of height. Example: the search button at 808 moves
        /// to 675.
        /// </summary>
        private void FrmCHOrder_Shown(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width < 934
                    || System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height < 610)
            {
                this.Width = 800;
                this.Height = 600;

                // The title and the outer panel are 16 narrower than the form and the panel is 17
                // shorter, giving 784 by 583.
                lblTitle.Width = this.Width - 16;
                panel3.Width = this.Width - 16;
                panel3.Height = this.Height - 17;

                txtSearchKey.Width -= 133;
                btnSerch.Left -= 133;

                // label3 and panel1 move into a second row under the store scope; label4's bottom
                // plus 12 lines the label up with that row.
                label3.Left = label4.Left;
                label3.Top = label4.Bottom + 12;
                panel1.Left = panelEx1.Left;
                panel1.Top = panelEx1.Bottom;
                panel2.Top += 30;

                dgvOrderMaster.Top += 30;
                dgvOrderMaster.Width -= 133;
                dgvOrderMaster.Height -= 30;
                // The detail grid follows the master grid's new top and height and shifts left by
                // the same 133.
                dgvOrderDetail.Top = dgvOrderMaster.Top;
                dgvOrderDetail.Left -= 133;
                dgvOrderDetail.Height = dgvOrderMaster.Height;

                btnReceiveOrder.Left -= 133;
                btnSendTicket.Left -= 133;
                btnOK.Left -= 133;
                btnCanOrder.Left -= 133;
                btnConfirmRetAmt.Left -= 133;
                btnRejectRetAmt.Left -= 133;
                btnCancel.Left -= 133;

                // Centres the smaller form on the screen again.
                CenterToScreen();
            }
        }
    }
}
