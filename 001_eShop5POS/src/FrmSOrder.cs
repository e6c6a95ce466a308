/*
 * Lists the branch's scan-to-buy orders in a master grid and the selected order's lines in a
 * detail grid, and lets the cashier check goods against an order, refund it in full, or print it
 * as a receipt through the main form. btnSerch_Click turns the date range, status radios and
 * search key into an SQL where-fragment. BindSOrderMaster then loads the DataSet held in ds, with
 * orders in table 0 and lines in table 1, and shows the first order's lines. Each change of the
 * selected row rebinds the detail grid from ds through BindSOrderDetail. Checking, refunding,
 * printing and the keypad all end by running the search again, which reloads ds and both grids.
 */
using eShop5POS.Commen;
using eShop5POS.Common;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Business;
using EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.IBusiness;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmSOrder : FrmBase
    {
        #region Field

        /// <summary>
        /// Row index whose lines are shown in the detail grid; -1 means none, so the first
        /// SelectionChanged always binds. It is not reset on reload, because BindSOrderMaster
        /// already binds row 0's lines itself.
        /// </summary>
        private int _selectIndex = -1;
        /// <summary>
        /// Result of the last load: table 0 holds order headers and table 1 holds order lines,
        /// matched on orderno. It is replaced on every search and is null if the last loader
        /// returned null.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Set only by the FrmMain constructor. Printing adds its totals to this form and prints
        /// through it.
        /// </summary>
        private FrmMain _frmMain;
        private decimal _orderAmt;
        /// <summary>
        /// btnOK_Click resets this to an empty list and it is exposed read-only as lstSaleFlow.
        /// </summary>
        private List<t_rm_saleflow> _lstSaleFlow;
        /// <summary>
        /// These three strings start empty and are exposed read-only through OldFlowNo, OldCustName
        /// and OldCustTel.
        /// </summary>
        private string _oldFlowNo = "";
        private string _oldCustName = "";
        private string _oldCustTel = "";
        private string _operType = "tot";
        /// <summary>
        /// Closed in FrmSOrder_FormClosing when it is set.
        /// </summary>
        private FrmMask _frmMask;
        #endregion

        #region Property
        public string OldFlowNo
        {
            get { return _oldFlowNo; }
        }

        public string OldCustName
        {
            get { return _oldCustName; }
        }

        public string OldCustTel
        {
            get { return _oldCustTel; }
        }

        public string OperType
        {
            get { return _operType; }
        }

        public decimal OrderAmt
        {
            get { return _orderAmt; }
        }

        public List<t_rm_saleflow> lstSaleFlow
        {
            get { return _lstSaleFlow; }
        }
        #endregion

        #region Construct and Destruct
        public FrmSOrder(FrmMain frmMain)
        {
            InitializeComponent();
            _frmMain = frmMain;
        }

        /// <summary>
        /// Loads orders immediately for the given range, filtering on oper_date, while
        /// btnSerch_Click filters on adddate. If the connection test succeeds, the Load handler
        /// later resets both pickers and searches again.
        /// </summary>
        public FrmSOrder(DateTime dtStart, DateTime dtEnd)
        {
            InitializeComponent();
            dtpFrom.Text = dtStart.ToString();
            dtpTo.Text = dtEnd.ToString();
            BindSOrderMaster(RetailGlobal.BranchNo, string.Format(" and oper_date between '{0}' and '{1}'", dtpFrom.Value, dtpTo.Value), false);
        }
        #endregion

        #region Event

        /// <summary>
        /// Runs a server connection test before anything else. On failure it shows message #0111
        /// and closes the form. On success it sets the range from the first day of the current
        /// month at midnight to the current time, then searches.
        /// </summary>
        private void FrmSOrder_Load(object sender, EventArgs e)
        {
            if (RetailGlobal.ServerBll.TestConnection())
            {
                // as values: Mono's picker parses Text only in its own format
                dtpFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                dtpTo.Value = DateTime.Now;
                btnSerch_Click(null, null);
            }
            else
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                this.Close();
            }
        }

        /// <summary>
        /// The form has KeyPreview set, so FrmSOrder_KeyDown has already handled the key by the
        /// time this grid handler runs.
        /// </summary>
        private void dgvOrderMaster_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Return:
                    if (this.txtSearchKey.Focused)
                        this.btnSerch_Click(null, null);
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case Keys.F5:
                    if (this.txtSearchKey.Focused)
                        this.btnOK_Click(null, null);
                    break;
                case Keys.F6:
                    if (this.txtSearchKey.Focused)
                        this.btnRefundPart_Click(null, null);
                    break;
                case Keys.F7:
                    if (this.txtSearchKey.Focused)
                        this.btnRefundFull_Click(null, null);
                    break;
                case Keys.F3:
                    if (this.txtSearchKey.Focused)
                        this.btnPrint_Click(null, null);
                    break;
                case Keys.F4:
                    break;
            }
        }
        /// <summary>
        /// Sees every key first because KeyPreview is true. Return always searches. Up and Down
        /// move the master row from wherever the focus is. Any key without its own case moves the
        /// focus to the search box, so a typed or scanned code lands there.
        /// </summary>
        private void FrmSOrder_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case Keys.Return:
                    this.btnSerch_Click(null, null);
                    break;
                case Keys.F5://验货
                    // When the grid has focus, F5 checks the selected order. From anywhere else,
                    // F5 refreshes the list and focuses the grid, so a second F5 then checks the
                    // order.
                    if (this.dgvOrderMaster.Focused)
                        btnOK_Click(null, null);
                    else { btnSerch_Click(null, null); this.dgvOrderMaster.Focus(); }
                    break;
                case Keys.Up:
                case Keys.Down:
                    GridUpDown(e.KeyData);
                    this.dgvOrderMaster.Focus();
                    break;
                case Keys.F7://全部退货
                    btnRefundFull_Click(null, null);
                    break;
                case Keys.F6://部分退货
                    btnRefundPart_Click(null, null);
                    break;
                case Keys.F3://打印
                    btnPrint_Click(null, null);
                    break;
                case Keys.F1://单号
                    dtpFrom.Focus();
                    break;
                case Keys.F2://手机/会员卡号/会员名
                    txtSearchKey.Focus();
                    break;
                case Keys.F4://验货状态
                    // F4 cycles the status radios in a fixed loop: unchecked, checked, refunded,
                    // all, and back to unchecked.
                    if (this.rbUnCheck.Checked)
                        this.rbCheck.Checked = true;
                    else if (this.rbCheck.Checked)
                        this.rbRefund.Checked = true;
                    else if (this.rbRefund.Checked)
                        this.rbALL.Checked = true;
                    else if (this.rbALL.Checked)
                        this.rbUnCheck.Checked = true;
                    break;
                case Keys.F10://开启键盘
                    this.btnKeyPad_Click(null, null);
                    break;
                default:
                    txtSearchKey.Focus();
                    break;
            }
        }

        /// <summary>
        /// Like the master grid handler, except that F10 always opens the keypad whatever has
        /// focus.
        /// </summary>
        private void dgvOrderDetail_KeyDown(object sender, KeyEventArgs e)
        {
                  switch (e.KeyData)
            {
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case Keys.Return:
                    if (this.txtSearchKey.Focused)
                        this.btnSerch_Click(null, null);
                    break;
                case Keys.F5:
                    if (this.txtSearchKey.Focused)
                        this.btnOK_Click(null, null);
                    break;
                case Keys.F6:
                    if (this.txtSearchKey.Focused)
                        this.btnRefundPart_Click(null, null);
                    break;
                case Keys.F7:
                    if (this.txtSearchKey.Focused)
                        this.btnRefundFull_Click(null, null);
                    break;
                case Keys.F3:
                    if (this.txtSearchKey.Focused)
                        this.btnPrint_Click(null, null);
                    break;
                case Keys.F10://开启键盘
                    this.btnKeyPad_Click(null, null);
                    break;
            }
        }


        /// <summary>
        /// grid上下选取
        /// </summary>
        /// <param name="keyData">Keys</param>
        private void GridUpDown(Keys keyData)
        {
            // A focused grid already moves its own row on Up and Down, so moving it here too would
            // skip a row.
            if (dgvOrderMaster.Focused) return;//如果焦点是grid则不需要再移动
            if (dgvOrderMaster != null && dgvOrderMaster.Rows.Count > 0)
            {
                // Keeps the current column and steps one row, clamped at both ends. With 5 rows
                // and row 4 current, Down leaves row 4 selected.
                int rowIndex = dgvOrderMaster.CurrentCell.RowIndex;
                int colIndex = dgvOrderMaster.CurrentCell.ColumnIndex;
                if (keyData == Keys.Up)
                {
                    if (rowIndex > 0)
                        dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[rowIndex - 1].Cells[colIndex];
                }
                else if (keyData == Keys.Down)
                {
                    if (rowIndex < dgvOrderMaster.Rows.Count - 1)
                        dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[rowIndex + 1].Cells[colIndex];
                }
                // Setting CurrentCell in code is followed by this explicit call so the detail grid
                // follows the new row.
                dgvOrderMaster_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Builds a fresh five-column table on each call. amount, ordernum and saleprice are typed
        /// decimal so the N2 cell formats in the grid apply to them.
        /// </summary>
        private void BindSOrderDetail(string sheet_no)
        {
            DataTable dtDetail = new DataTable();
            string[] arr = new string[] { "itemno", "item_name", "amount", "ordernum", "saleprice" };
            foreach (string field in arr)
            {
                if (field == "amount" || field == "ordernum" || field == "saleprice")
                    dtDetail.Columns.Add(new DataColumn(field, typeof(decimal)));
                else
                    dtDetail.Columns.Add(new DataColumn(field));
            }
            // Selects from table 1 the lines whose orderno equals sheet_no. With an empty
            // sheet_no, only lines whose orderno is empty match.
            DataRow[] dr = ds.Tables[1].Select(string.Format(" orderno='{0}' ", sheet_no));
            foreach (DataRow row in dr)
            {
                DataRow newRow = dtDetail.NewRow();
                foreach (string field in arr)
                {
                    // Values are copied as strings, and the DataTable converts them to each
                    // column's type when assigned.
                    newRow[field] = row[field].ToString();
                }
                dtDetail.Rows.Add(newRow);
            }
            dgvOrderDetail.DataSource = dtDetail;
        }

        /// <summary>
        /// type "1" loads refunded orders from the server service. Any other value loads through
        /// Bll.GetSOrderByWhereNew, and isLoadAll is passed only to that call.
        /// </summary>
        private void BindSOrderMaster(string branchNo, string strwhere, bool isLoadAll, string type = "0")
        {
            string sheet_no = string.Empty;
            if (type == "1")
            {
                ds = RetailGlobal.ServerBll.ScanShopingRefundOrder(RetailGlobal.BranchNo, strwhere);
                // On a null result the method returns early, so the master grid keeps its previous
                // rows and the detail grid is not rebound.
                if (ds == null)
                {
                    return;
                }
                dgvOrderMaster.DataSource = ds.Tables[0];
                if (ds.Tables[0].Rows.Count > 0)
                {
                    sheet_no = ds.Tables[0].Rows[0]["orderno"].ToString();
                }
            }
            else
            {
                ds = RetailGlobal.Bll.GetSOrderByWhereNew(RetailGlobal.BranchNo, strwhere, isLoadAll);
                if (ds == null)
                {
                    return;
                }
                dgvOrderMaster.DataSource = ds.Tables[0];
                if (ds.Tables[0].Rows.Count > 0)
                {
                    sheet_no = ds.Tables[0].Rows[0]["orderno"].ToString();
                }
            }
            // Binds the first order's lines, or an empty table when no orders came back.
            BindSOrderDetail(sheet_no);
        }

        /// <summary>
        /// Rebinds the detail only when the current row index differs from _selectIndex.
        /// </summary>
        private void dgvOrderMaster_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) return;
            int rowIndex = dgvOrderMaster.CurrentRow.Index;
            if (rowIndex != _selectIndex)
            {
                _selectIndex = rowIndex;
                // Cells[0] addresses the first column in the Columns collection, which holds
                // orderno. Users reordering columns on screen changes only the display order, not
                // this index.
                string sheet_no = dgvOrderMaster.Rows[rowIndex].Cells[0].Value.ToString();
                BindSOrderDetail(sheet_no);
            }
        }

        /// <summary>
        /// Enter is left to the form-level handler, which has already run the search.
        /// </summary>
        private void txtSearchKey_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.Enter:
                    break;
                case Keys.Escape:
                    Close();
                    break;
                default:
                    txtSearchKey.Focus();
                    break;
            }
        }
        #endregion

        #region Button Event

        /// <summary>
        /// Checks goods only for an unchecked order that IsRefunded reports as allowed, then hands
        /// the order number to ServerBll.DealSOrder and refreshes the list.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            _lstSaleFlow = new List<t_rm_saleflow>();
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0)
            {
                MessageBox.Show("没有需处理的扫码购订单！", RetailGlobal.AppTitle); return;
            }
            int rowIndex = dgvOrderMaster.CurrentRow.Index;
            if (rowIndex < 0)
            {
                MessageBox.Show("请选择扫码购订单，然后验货", RetailGlobal.AppTitle); return;
            }
            // A DBNull status reads as an empty string, so it counts as already checked. This
            // matches isnull(check_status,1) in the search filter.
            if (dgvOrderMaster.Rows[rowIndex].Cells["check_status"].Value.ToString() != "0")
            {
                MessageBox.Show("此订单已验货,请查证", RetailGlobal.AppTitle); return;
            }
            IOrderBusiness business = new OrderBusiness();
            ExecuteResult isRefund = business.IsRefunded(dgvOrderMaster.Rows[rowIndex].Cells[0].Value.ToString());
            // The order goes ahead only when IsRefunded returns Success. Any other result is
            // reported to the cashier as an order that was already refunded.
            if (!isRefund.Success)
            {
                MessageBox.Show("不支持验货,已退货过", RetailGlobal.AppTitle); return;
            }
            RetailGlobal.ServerBll.DealSOrder(dgvOrderMaster.Rows[rowIndex].Cells[0].Value.ToString());
            MessageBox.Show("验货成功", RetailGlobal.AppTitle);
            btnSerch_Click(null, null);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void dgvOrderMaster_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indexes come from clicks on a header cell, and these are ignored.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // 取指定列的数据
                string strNo = Convert.ToString(dgvOrderMaster.Rows[e.RowIndex].Cells["sheet_no"].Value);
                if (!string.IsNullOrEmpty(strNo))
                {
                    btnOK_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Builds a where-fragment in which every clause starts with " and ". The fragment is
        /// appended to the loader's own query, which uses the aliases o and c.
        /// </summary>
        private void btnSerch_Click(object sender, EventArgs e)
        {
            StringBuilder strwhere = new StringBuilder();
            DateTime dtFrom = dtpFrom.Value;
            DateTime dtTo = dtpTo.Value;
            // Single quotes are doubled because the key is pasted inside quoted LIKE patterns.
            string searchKey = txtSearchKey.Text.Trim().Replace("'", "''");
            //订单日期
            strwhere.AppendFormat(" and adddate between '{0}' and '{1}'", dtFrom, dtTo.AddDays(1));
            // The unchecked radio gives 0 and the checked radio gives 1. The refunded and all
            // radios leave -1, so no status clause is added for them.
            int check_status = -1;
            if (this.rbUnCheck.Checked)
                check_status = 0;
            if (this.rbCheck.Checked)
                check_status = 1;
            if (check_status != -1)
            {
                strwhere.AppendFormat(" and isnull(check_status,1) = '{0}'", check_status);
            }
            //订单号/手机号
            if (!String.IsNullOrEmpty(txtSearchKey.Text.Trim()))
                strwhere.Append(" and (o.orderno like '%" + searchKey + "%' or c.mobile like '%" + searchKey + "%' or  c.card_id like '%" + searchKey + "%' or c.card_no like '%" + searchKey + "%' or c.vip_name like '%" + searchKey + "%') ");
            // For refunded orders the fragment is rebuilt from scratch without the status clause,
            // and the orders are loaded through the refund source with type "1".
            if (this.rbRefund.Checked)
            {
                strwhere.Clear();
                //订单日期
                strwhere.Append(string.Format(" and o.adddate between '{0}' and '{1}'", dtFrom, dtTo.AddDays(1)));
                //订单号/手机号
                if (!String.IsNullOrEmpty(txtSearchKey.Text.Trim()))
                    strwhere.Append(" and (o.orderno like '%" + searchKey + "%' or c.mobile like '%" + searchKey + "%' or  c.card_id like '%" + searchKey + "%' or c.card_no like '%" + searchKey + "%' or  c.vip_name like '%" + searchKey + "%') ");
                BindSOrderMaster(RetailGlobal.BranchNo, strwhere.ToString(), false, "1");
            }
            else
            {
                // The all radio also turns on isLoadAll for the normal loader.
                BindSOrderMaster(RetailGlobal.BranchNo, strwhere.ToString(), rbALL.Checked == true);
            }
            dgvOrderMaster.Focus();
        }
        #endregion

        private void FrmSOrder_Activated(object sender, EventArgs e)
        {
            // Puts the focus back in the search box each time the form is activated, so typing and
            // scanning go there.
            txtSearchKey.Focus();
        }

        private void txtSearchKey_Leave(object sender, EventArgs e)
        {
        }

        private void txtSearchKey_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void rbCheck_Click(object sender, EventArgs e)
        {
            // Clicking a status radio runs the search again at once.
            btnSerch_Click(null, null);
        }

        /// <summary>
        /// Asks for confirmation, then calls RefundFull on the selected order and shows its message
        /// if it fails.
        /// </summary>
        private void btnRefundFull_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0)
                {
                    MessageBox.Show("没有需处理的扫码购订单！", RetailGlobal.AppTitle); return;
                }
                int rowIndex = dgvOrderMaster.CurrentRow.Index;
                if (rowIndex < 0)
                {
                    MessageBox.Show("请选择扫码购订单", RetailGlobal.AppTitle); return;
                }
                DialogResult res = MessageBox.Show("确定要退货吗?", "扫码购全退", MessageBoxButtons.YesNo);
                if (res != DialogResult.Yes) { return; }
                // The button stays disabled while the refund runs, and finally re-enables it on
                // every exit. Exceptions end the method with no message.
                btnRefundFull.Enabled = false;
                string orderno = dgvOrderMaster.Rows[rowIndex].Cells[0].Value.ToString();
                IOrderBusiness business = new OrderBusiness();
                ExecuteResult res1 = business.RefundFull(orderno);
                if (!res1.Success)
                {
                    MessageBox.Show(res1.Message, RetailGlobal.AppTitle);
                    return;
                }
                MessageBox.Show("退货成功,上传流水后将更新退货信息", RetailGlobal.AppTitle);
                btnSerch_Click(null, null);
            }
            catch (Exception)
            {
            }
            finally
            {
                btnRefundFull.Enabled = true;
            }
        }
        private void btnRefundPart_Click(object sender, EventArgs e)
        {
            // The designer hides this button, but F6 still reaches this handler through the key
            // handlers.
            MessageBox.Show("扫码购订单暂不支持部分退货！", RetailGlobal.AppTitle);
        }
        /// <summary>
        /// 已退货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbRefund_Click(object sender, EventArgs e)
        {
            btnSerch_Click(null, null);
        }

        /// <summary>
        /// Prints the selected order as a sale receipt built from its header row and the lines in
        /// the detail grid. An unchecked order is passed to DealSOrder first.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0)
            {
                MessageBox.Show("没有需处理的扫码购订单！", RetailGlobal.AppTitle); return;
            }
            int rowIndex = dgvOrderMaster.CurrentRow.Index;
            if (rowIndex < 0)
            {
                MessageBox.Show("请选择扫码购订单", RetailGlobal.AppTitle); return;
            }
            string orderno = dgvOrderMaster.Rows[rowIndex].Cells[0].Value.ToString();
            if (dgvOrderMaster.Rows[rowIndex].Cells["check_status"].Value.ToString() == "0")
                RetailGlobal.ServerBll.DealSOrder(orderno);
            if (RetailGlobal.PosPrinter.IsWindowPrinter)
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

            try
            {
                List<t_rm_payflow> lstPayflow = new List<t_rm_payflow>();
                t_rm_payflow payflow = new t_rm_payflow();
                // Builds a single pay line from the order's header row in ds table 0.
                DataRow[] row = ds.Tables[0].Select(string.Format(" orderno='{0}' ", dgvOrderMaster.Rows[rowIndex].Cells[0].Value.ToString()));
                if (row.Length > 0)
                {
                    // The pay way is SAV when pay_type equals 充值卡 and WZF for any other value.
                    string pay_way = row[0]["pay_type"].ToString().Trim() == "充值卡" ? "SAV" : "WZF";
                    string pay_name = row[0]["pay_type"].ToString().Trim();
                    payflow.sale_man = RetailGlobal.SaleMan;
                    payflow.branch_no = RetailGlobal.BranchNo;
                    payflow.pay_way = pay_way;
                    payflow.pay_name = pay_name;
                    payflow.coin_no = "RMB";
                    payflow.coin_rate = 1;
                    // The sale amount and the paid amount both come from tot_amt, at coin rate 1.
                    payflow.sale_amount = Convert.ToDecimal(row[0]["tot_amt"]);
                    payflow.pay_amount = Convert.ToDecimal(row[0]["tot_amt"]);
                    payflow.convert_amt = 1;
                    payflow.sell_way = 'A';
                    payflow.oper_id = RetailGlobal.CashierNo;
                    payflow.oper_date = RetailGlobal.DefDateTime;
                    payflow.voucher_no = dgvOrderMaster.Rows[rowIndex].Cells[0].Value.ToString();
                    payflow.memo = "小程序订单";
                    payflow.flow_id = 1;
                    payflow.flow_no = dgvOrderMaster.Rows[rowIndex].Cells[0].Value.ToString();
                    if (!string.IsNullOrEmpty(row[0]["card_id"].ToString().Trim()))
                    {
                        payflow.card_id = row[0]["card_id"].ToString().Trim();
                    }

                    lstPayflow.Add(payflow);
                }

                // This local list has the same name as the field, so the lines printed here are
                // kept only in this local list and never reach the field.
                List<t_rm_saleflow> _lstSaleFlow = new List<t_rm_saleflow>();
                // Reads the lines currently shown, which are the selected order's lines because
                // the detail grid follows the master selection.
                DataTable dt = dgvOrderDetail.DataSource as DataTable;
                foreach (DataRow dr in dt.Rows)
                {
                    string item_no = dr["itemno"].ToString();
                    decimal ordernum = Convert.ToDecimal(dr["ordernum"]);
                    // Item data comes from GetItemInfoSale. The price and amount are then
                    // overwritten with the order's own saleprice and amount.
                    t_rm_saleflow saleFlow = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, item_no, ordernum, RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType, true);
                    saleFlow.flow_no = dgvOrderMaster.Rows[rowIndex].Cells[0].Value.ToString();
                    saleFlow.sale_price = Convert.ToDecimal(dr["saleprice"]);
                    saleFlow.sale_money = Convert.ToDecimal(dr["amount"]);
                    saleFlow.branch_no = RetailGlobal.StoreNo;
                    saleFlow.sale_man = RetailGlobal.SaleMan;
                    saleFlow.oper_id = RetailGlobal.CashierNo;
                    saleFlow.oper_date = RetailGlobal.DefDateTime;
                    // Adds sale_price × sale_qnty to the main form's running total. The quantity
                    // is the sale_qnty returned by GetItemInfoSale.
                    _frmMain.SaleTotalAmt += Convert.ToDecimal(saleFlow.sale_price * saleFlow.sale_qnty);
                    //计算优惠金额
                    if (saleFlow.source_price > saleFlow.sale_price)
                    {
                        // When the source price is above the sale price, the gap times the
                        // quantity is added as a discount. For a source price of 10, a sale price
                        // of 8 and a quantity of 3, the total grows by 24 and the discount by 6.
                        decimal money = Convert.ToDecimal(saleFlow.source_price * saleFlow.sale_qnty) - Convert.ToDecimal(saleFlow.sale_price * saleFlow.sale_qnty);
                        _frmMain.SaleTotalPreAmt += money;
                    }
                    _lstSaleFlow.Add(saleFlow);
                }
                BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
                // With a printer name set and a PC balance reported by the factory, that balance
                // opens the printer. Otherwise the POS printer is opened.
                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance == true)
                {//如果是系统打印机
                    ((IPCPrinterCashDrawerBase)bll).OpenPrinter();
                }
                else
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                }
                // The printing order is header, item lines, payment and footer, all through the
                // main form.
                _frmMain.PrintHeader(_lstSaleFlow, lstPayflow, true);
                _frmMain.PrintSaleItem(_lstSaleFlow);
                _frmMain.PrintPayInfo(lstPayflow, _lstSaleFlow, false, true);
                _frmMain.PrintFooter(true);
                _frmMain.Activate();
                MessageBox.Show("打印完成", RetailGlobal.AppTitle);
                RetailGlobal.PosPrinter.ClosePrinter();
                this.btnSerch_Click(null, null);
            }
            catch (Exception ex)
            {
                // Exceptions raised after the printer was opened are written to the error log and
                // shown to the cashier.
                Gfunc.WriteErrorLog("扫码购打印出现异常错误:" + ex.Message);
                MessageBox.Show("扫码购打印出现异常错误:" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void FrmSOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            // Shows the keypad as a modal dialog. On OK, its cardNo becomes the search key and the
            // search runs.
            FrmKeyPad frm = new FrmKeyPad();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                txtSearchKey.Text = frm.cardNo;
                this.btnSerch_Click(null, null);
            }
        }
    }
}
