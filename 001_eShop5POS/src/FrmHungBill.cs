/*
 * Lists the held (hung) bills from RetailGlobal.Bll and shows them in three grids. The left grid
 * lists the bills, the right grid shows the sale lines of the selected bill, and a one-row grid
 * under it shows their quantity and money totals. The constructor loads the bills, Load builds the
 * columns and binds the data, and each selection change reloads the lines and the totals. Deleting
 * a bill needs a grant check and a Yes answer. After the form closes, the caller reads the chosen
 * bill through GetHungBill, ListSaleFlows and BillCount; all three depend on bindingBills.Current
 * and on the fields below.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmHungBill : FrmBase
    {
        /// <summary>
        /// Loaded once in the constructor. It is the list bindingBills is bound to, so
        /// RemoveCurrent in DelHungBill also takes the bill out of this list.
        /// </summary>
        List<t_rm_hungbill> _hungBills;
        /// <summary>
        /// Sale lines of the bill that is current in bindingBills. GetCurSaleFlow replaces the
        /// list, and ListSaleFlows exposes it. It stays null until a bill has been read
        /// successfully.
        /// </summary>
        List<t_rm_saleflow> _listSaleFlows;
        /// <summary>
        /// Number of bills: set from the loaded list, reset from bindingBills.Count after a delete,
        /// and set to -1 by Cancel. Every method that reads bindingBills.Current checks this value
        /// first.
        /// </summary>
        int _billCount;
        public List<t_rm_saleflow> ListSaleFlows
        {
            get { return _listSaleFlows; }
        }
        /// <summary>
        /// Reads -1 after Cancel and 0 when no bills exist or all were deleted, so a caller can
        /// tell the two cases apart.
        /// </summary>
        public int BillCount
        {
            get { return _billCount; }
        }
        /// <summary>
        /// DataGridView设置列
        /// </summary>
        private void SetGridViewColumns()
        {
            // One style variable is reused, but each column gets a new DataGridViewCellStyle, so
            // no two columns share a style object.
            DataGridViewCellStyle cellStyle = null;
            // 设置行号列
            System.Windows.Forms.DataGridViewTextBoxColumn flow_id = new DataGridViewTextBoxColumn();
            flow_id.HeaderText = "行号";
            flow_id.Name = "flow_id";
            flow_id.DataPropertyName = "flow_id";
            flow_id.ReadOnly = true;
            flow_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            flow_id.Width = 40;
            flow_id.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            flow_id.DefaultCellStyle = cellStyle;

            // 设置品名列
            System.Windows.Forms.DataGridViewTextBoxColumn item_name = new DataGridViewTextBoxColumn();
            item_name.HeaderText = "品称";
            item_name.Name = "item_name";
            item_name.DataPropertyName = "item_name";
            item_name.ReadOnly = true;
            item_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The widths of the data columns are fixed shares of whatever the sale grid is wide
            // minus the row-number column. For a grid 530 wide the base is 490: 0.28 gives 137.2,
            // which the int cast truncates to 137. The other shares give item_no 107, quantity 53
            // and each price or subtotal 58, for 511 in all.
            item_name.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.28m);
            item_name.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            item_name.DefaultCellStyle = cellStyle;

            // 设置货号列
            System.Windows.Forms.DataGridViewTextBoxColumn item_no = new DataGridViewTextBoxColumn();
            item_no.HeaderText = "货号";
            item_no.Name = "item_no";
            item_no.DataPropertyName = "item_no";
            item_no.ReadOnly = true;
            item_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            item_no.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.22m);
            item_no.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            item_no.DefaultCellStyle = cellStyle;

            // 设置数量列
            System.Windows.Forms.DataGridViewTextBoxColumn sale_qnty = new DataGridViewTextBoxColumn();
            sale_qnty.HeaderText = "数量";
            sale_qnty.Name = "sale_qnty";
            sale_qnty.DataPropertyName = "sale_qnty";
            sale_qnty.ReadOnly = true;
            sale_qnty.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_qnty.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.11m);
            sale_qnty.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            // The number formats come from RetailGlobal, so the precision of quantities, prices
            // and amounts follows the global POS settings rather than anything set here.
            cellStyle.Format = RetailGlobal.PosSaleNumPoint;
            sale_qnty.DefaultCellStyle = cellStyle;

            // 设置原价列
            System.Windows.Forms.DataGridViewTextBoxColumn source_price = new DataGridViewTextBoxColumn();
            source_price.HeaderText = "原价";
            source_price.Name = "source_price";
            source_price.DataPropertyName = "source_price";
            source_price.ReadOnly = true;
            source_price.SortMode = DataGridViewColumnSortMode.NotSortable;
            source_price.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.12m);
            source_price.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            cellStyle.Format = RetailGlobal.PosSalePrcPoint;
            source_price.DefaultCellStyle = cellStyle;

            // 设置零售价(售价)列
            System.Windows.Forms.DataGridViewTextBoxColumn sale_price = new DataGridViewTextBoxColumn();
            sale_price.HeaderText = "售价";
            sale_price.Name = "sale_price";
            sale_price.DataPropertyName = "sale_price";
            sale_price.ReadOnly = true;
            sale_price.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_price.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.12m);
            sale_price.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            cellStyle.Format = RetailGlobal.PosSalePrcPoint;
            sale_price.DefaultCellStyle = cellStyle;


            // 设置零售金额(小计)列
            System.Windows.Forms.DataGridViewTextBoxColumn sale_money = new DataGridViewTextBoxColumn();
            sale_money.HeaderText = "小计";
            sale_money.Name = "sale_money";
            sale_money.DataPropertyName = "sale_money";
            sale_money.ReadOnly = true;
            sale_money.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_money.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.12m);
            sale_money.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            cellStyle.Format = RetailGlobal.PosSaleAmtPoint;
            sale_money.DefaultCellStyle = cellStyle;

            this.gvSaleFlow.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            // This header style object is assigned to gvSaleFlow here and later to gvBillList, so
            // a change to it affects both headers.
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.Padding = new Padding(0, 4, 0, 0);
            this.gvSaleFlow.ColumnHeadersDefaultCellStyle = headerStyle;
            this.gvSaleFlow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gvSaleFlow.RowHeadersVisible = false;
            gvSaleFlow.Columns.AddRange(new DataGridViewColumn[] { flow_id, item_name, item_no,
                sale_qnty, source_price, sale_price, sale_money});
            // Turning AutoGenerateColumns off keeps the grid to the columns above. Properties of
            // t_rm_saleflow that these columns do not map are not shown.
            this.gvSaleFlow.AutoGenerateColumns = false;
            this.gvSaleFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gvSaleFlow.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gvSaleFlow.BackgroundColor = this.BackColor;


            // The row-number column has no DataPropertyName. gvBillList_DataBindingComplete fills
            // it with 1-based numbers.
            System.Windows.Forms.DataGridViewTextBoxColumn num = new DataGridViewTextBoxColumn();
            num.HeaderText = "行号";
            num.Name = "id";
            num.ReadOnly = true;
            num.SortMode = DataGridViewColumnSortMode.NotSortable;
            num.Width = 40;
            num.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            num.DefaultCellStyle = cellStyle;
            // 设置单据列
            System.Windows.Forms.DataGridViewTextBoxColumn flow_no = new DataGridViewTextBoxColumn();
            flow_no.HeaderText = "单据";
            flow_no.Name = "flow_no";
            // The bound property here is Flow_no with a capital F, the spelling that t_rm_hungbill
            // uses elsewhere in this class.
            flow_no.DataPropertyName = "Flow_no";
            flow_no.ReadOnly = true;
            flow_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            flow_no.Width = 50;
            flow_no.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            flow_no.DefaultCellStyle = cellStyle;
            // 设置营业员
            System.Windows.Forms.DataGridViewTextBoxColumn sale_man = new DataGridViewTextBoxColumn();
            sale_man.HeaderText = "营业员";
            sale_man.Name = "sale_man";
            // Left unbound on purpose: FrmHungBill_Load writes the "[code]name" text into each
            // cell after binding.
            sale_man.DataPropertyName = "";
            sale_man.ReadOnly = true;
            sale_man.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Takes the rest of the bill list width. With the designer width of 205: 205 - 40 - 50
            // = 115.
            sale_man.Width = this.gvBillList.Width - num.Width - flow_no.Width;
            sale_man.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            sale_man.DefaultCellStyle = cellStyle;

            this.gvBillList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.gvBillList.ColumnHeadersDefaultCellStyle = headerStyle;
            this.gvBillList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gvBillList.RowHeadersVisible = false;
            gvBillList.Columns.AddRange(new DataGridViewColumn[] { num, flow_no, sale_man });
            this.gvBillList.AutoGenerateColumns = false;
            this.gvBillList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gvBillList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gvBillList.BackgroundColor = this.BackColor;

            // 设置行号列
            System.Windows.Forms.DataGridViewTextBoxColumn item_nam = new DataGridViewTextBoxColumn();
            // This first totals column binds item_name, and the totals row puts its label in
            // item_name. The label therefore lands in this 40-wide column under the sale grid's
            // row-number column.
            item_nam.HeaderText = "行号";
            item_nam.Name = "item_name";
            item_nam.DataPropertyName = "item_name";
            item_nam.ReadOnly = true;
            item_nam.SortMode = DataGridViewColumnSortMode.NotSortable;
            item_nam.Width = 40;
            item_nam.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            item_nam.DefaultCellStyle = cellStyle;

            // Unbound and sized like the sale grid's name column, so this column stays blank in
            // the totals row and keeps the later columns aligned.
            System.Windows.Forms.DataGridViewTextBoxColumn sum_flow_id = new DataGridViewTextBoxColumn();
            sum_flow_id.HeaderText = "品称";
            sum_flow_id.Name = "flow_id";
            sum_flow_id.DataPropertyName = "";
            sum_flow_id.ReadOnly = true;
            sum_flow_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The totals columns reuse the sale grid's width formula, so the quantity and subtotal
            // totals sit right under the matching sale-line columns.
            sum_flow_id.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.28m);
            sum_flow_id.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            sum_flow_id.DefaultCellStyle = cellStyle;

            // 设置货号列
            System.Windows.Forms.DataGridViewTextBoxColumn item_n = new DataGridViewTextBoxColumn();
            item_n.HeaderText = "货号";
            item_n.Name = "item_no";
            item_n.DataPropertyName = "item_no";
            item_n.ReadOnly = true;
            item_n.SortMode = DataGridViewColumnSortMode.NotSortable;
            item_n.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.22m);
            item_n.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            item_n.DefaultCellStyle = cellStyle;

            // 设置数量列
            sale_qnty = new DataGridViewTextBoxColumn();
            sale_qnty.HeaderText = "数量";
            sale_qnty.Name = "sale_qnty";
            sale_qnty.DataPropertyName = "sale_qnty";
            sale_qnty.ReadOnly = true;
            sale_qnty.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_qnty.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.11m);
            sale_qnty.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            cellStyle.Format = RetailGlobal.PosSaleNumPoint;
            sale_qnty.DefaultCellStyle = cellStyle;

            // 设置原价列
            source_price = new DataGridViewTextBoxColumn();
            source_price.HeaderText = "原价";
            source_price.Name = "source_price";
            // The price columns of the totals grid are unbound, so the totals row shows no prices.
            source_price.DataPropertyName = "";
            source_price.ReadOnly = true;
            source_price.SortMode = DataGridViewColumnSortMode.NotSortable;
            source_price.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.12m);
            source_price.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            cellStyle.Format = RetailGlobal.PosSalePrcPoint;
            source_price.DefaultCellStyle = cellStyle;

            // 设置零售价(售价)列
            sale_price = new DataGridViewTextBoxColumn();
            sale_price.HeaderText = "售价";
            sale_price.Name = "sale_price";
            sale_price.DataPropertyName = "";
            sale_price.ReadOnly = true;
            sale_price.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_price.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.12m);
            sale_price.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            cellStyle.Format = RetailGlobal.PosSalePrcPoint;
            sale_price.DefaultCellStyle = cellStyle;

            // 设置零售金额(小计)列
            sale_money = new DataGridViewTextBoxColumn();
            sale_money.HeaderText = "小计";
            sale_money.Name = "sale_money";
            // Only sale_qnty and sale_money are bound among the numeric totals columns. These
            // match the two fields that gvBillList_SelectionChanged adds up.
            sale_money.DataPropertyName = "sale_money";
            sale_money.ReadOnly = true;
            sale_money.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_money.Width = (int)((this.gvSaleFlow.Width - flow_id.Width) * 0.12m);
            sale_money.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            cellStyle.Format = RetailGlobal.PosSaleAmtPoint;
            sale_money.DefaultCellStyle = cellStyle;

            this.gvSum.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.Padding = new Padding(0, 4, 0, 0);
            this.gvSum.ColumnHeadersDefaultCellStyle = cellStyle;
            this.gvSum.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gvSum.RowHeadersVisible = false;
            gvSum.Columns.AddRange(new DataGridViewColumn[] { item_nam, sum_flow_id, item_n,
                sale_qnty, source_price, sale_price, sale_money});
            this.gvSum.AutoGenerateColumns = false;
            this.gvSum.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gvSum.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gvSum.BackgroundColor = this.BackColor;
            // Headers are hidden because the totals grid sits just under the sale grid and reuses
            // its column layout. Its height of 28 leaves room for one row.
            this.gvSum.ColumnHeadersVisible = false;
        }
        public FrmHungBill()
        {
            InitializeComponent();
            try
            {
                // Any failure while loading is caught and ignored. In that case _hungBills stays
                // null and _billCount stays 0, so the rest of the form acts as if there were no
                // bills.
                _hungBills = RetailGlobal.Bll.GetHungBills();
                _billCount = _hungBills.Count;
                // With exactly one bill, the sale lines are loaded here, before the form is shown,
                // so ListSaleFlows is filled even if the form is never displayed. GetCurSaleFlow
                // needs bindingBills bound first to have a Current item.
                if (_billCount == 1)
                {
                    this.bindingBills.DataSource = _hungBills;
                    GetCurSaleFlow();
                }
            }
            catch
            {
            }
        }

        private void FrmHungBill_Load(object sender, EventArgs e)
        {
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            // 设置DataGridView的列
            SetGridViewColumns();

            // Nothing is bound when there are no bills, so both grids stay empty and every bill
            // action returns early.
            if (BillCount > 0)
            {
                this.bindingBills.DataSource = _hungBills;
                this.gvBillList.DataSource = this.bindingBills;
                string saleMan;
                // Fills the unbound salesperson column with "[code]name" for display. This must run
                // after the DataSource is set, because before that there are no rows.
                foreach (DataGridViewRow dr in this.gvBillList.Rows)
                {
                    // The cells are filled in by hand, so this text is not part of the bound
                    // object. It must be written again if the list is bound anew.
                    t_rm_hungbill bill = dr.DataBoundItem as t_rm_hungbill;
                    saleMan = RetailGlobal.Bll.GetSalerName(bill.Sale_man.ToString());
                    dr.Cells["sale_man"].Value = "[" + bill.Sale_man + "]" + saleMan;
                }
                // GetCurSaleFlow reads bindingBills.Current, which is the first bill right after
                // binding. The sale grid is bound only after the lines exist.
                this.GetCurSaleFlow();
                this.bindingSaleFlow.DataSource = _listSaleFlows;
                this.gvSaleFlow.DataSource = this.bindingSaleFlow;
            }
            gvSaleFlow.AllowUserToResizeColumns = true;
        }
        private void GetCurSaleFlow()
        {
            // This guard also covers -1, so nothing is fetched after Cancel.
            if (BillCount <= 0)
            {
                return;
            }
            try
            {
                string flow_no = "";
                // If there is no current item, flow is null and the dereference throws. The catch
                // then leaves _listSaleFlows at its previous value.
                t_rm_hungbill flow = this.bindingBills.Current as t_rm_hungbill;
                flow_no = flow.Flow_no;
                _listSaleFlows = RetailGlobal.Bll.GetHungBillSaleFlow(flow_no);
            }
            catch
            {
            }
        }

        private void gvBillList_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Runs each time the grid finishes binding and writes 1, 2, 3… into column 0 (the
            // unbound "id" column). For example, three bills get the numbers 1, 2 and 3 in display
            // order.
            for (int i = 0; i < gvBillList.RowCount; i++)
            {
                gvBillList.Rows[i].Cells[0].Value = (i + 1).ToString();
            }
        }

        private void gvBillList_SelectionChanged(object sender, EventArgs e)
        {
            // SelectionChanged can fire while bindingBills is being bound, so it reloads the lines
            // for whatever bill is current at that moment and points the sale grid's binding at
            // them.
            GetCurSaleFlow();
            bindingSaleFlow.DataSource = _listSaleFlows;
            gvSaleFlow.Refresh();
            try
            {
                t_rm_hungbill flow = this.bindingBills.Current as t_rm_hungbill;
                List<t_rm_saleflow> listSaleFlow = new List<t_rm_saleflow>();
                List<t_rm_saleflow> listResult = new List<t_rm_saleflow>();
                // The lines are fetched a second time for the totals. Any exception, such as a
                // null current bill, is swallowed and leaves gvSum unchanged.
                flow = this.bindingBills.Current as t_rm_hungbill;
                listSaleFlow = RetailGlobal.Bll.GetHungBillSaleFlow(flow.Flow_no);
                // Only a non-empty line list replaces gvSum's data source with a new one-row list.
                if (listSaleFlow != null && listSaleFlow.Count > 0)
                {
                    // Builds one synthetic sale line that carries only a label and two sums. For
                    // example, lines with quantity 2 and money 10.00, and quantity 1 and money
                    // 5.50, give a totals row of 3 and 15.50.
                    t_rm_saleflow _flow = new t_rm_saleflow();
                    _flow.item_name = "合计";
                    _flow.sale_qnty = 0;
                    _flow.sale_money = 0;
                    foreach (t_rm_saleflow fs in listSaleFlow)
                    {
                        _flow.sale_qnty += fs.sale_qnty;
                        _flow.sale_money += fs.sale_money;
                    }
                    listResult.Add(_flow);
                    gvSum.DataSource = listResult;
                }
            }
            catch
            { }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (BillCount <= 0)
            {
                return;
            }
            // PosCheckGrant receives the cashier number and an empty password by ref, so it can
            // replace both. A false result ends the delete with no prompt.
            string cashierNo = RetailGlobal.CashierNo;
            string cashierPass = "";//用授权收银员密码
            if (Gfunc.PosCheckGrant(ref cashierNo, PosGrant.GDDelete, ref cashierPass) == false)
            {
                return;
            }
            // The localized Yes/No prompt defaults to No (Button2), so pressing Enter at the
            // prompt does not delete.
            if (MessageBox.Show(Language.GetString("#0179"), RetailGlobal.AppTitle, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // DelHungBill returns true whenever at least one bill existed, so the refresh
                // follows every confirmed delete.
                if (DelHungBill() == true)
                {
                    gvBillList.Refresh();
                }
            }
        }
        /// <summary>
        /// Deletes the current bill in the backend and then takes it out of bindingBills. The
        /// removal comes after the try block, so the row leaves the list even if the backend call
        /// threw. The method then returns true.
        /// </summary>
        public bool DelHungBill()
        {
            if (BillCount <= 0)
            {
                return false;
            }
            try
            {
                string flow_no = "";
                t_rm_hungbill flow = this.bindingBills.Current as t_rm_hungbill;
                flow_no = flow.Flow_no;
                RetailGlobal.Bll.DelHungBill(flow_no);
            }
            catch
            {
            }
            bindingBills.RemoveCurrent();
            // bindingBills now has one item fewer, and its Current moves to a neighbouring bill.
            // Counting the binding keeps _billCount equal to what the grid shows.
            _billCount = bindingBills.Count;
            if (_billCount == 0)
            {
                // After the last bill is gone, bindingBills and the sale grid are both pointed at
                // an empty sale-line list. Both grids then show no rows, and ListSaleFlows returns
                // an empty list rather than the deleted bill's lines.
                _listSaleFlows = new List<t_rm_saleflow>();
                this.bindingBills.DataSource = _listSaleFlows;
                gvSaleFlow.DataSource = this.bindingBills;
            }
            return true;
        }
        /// <summary>
        /// With no bills, this returns a new entity whose Flow_no is empty. Otherwise it returns
        /// the current item of bindingBills, which can be null if the binding has no current
        /// position.
        /// </summary>
        public t_rm_hungbill GetHungBill()
        {
            t_rm_hungbill entity = new t_rm_hungbill() { Flow_no = "" };
            if (BillCount <= 0)
            {
                return entity;
            }
            entity = this.bindingBills.Current as t_rm_hungbill;
            return entity;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK only closes. The chosen bill is whatever bindingBills.Current holds, and
            // _billCount keeps its value, which is how a caller can tell OK from Cancel.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // -1 marks the dialog as cancelled through BillCount. The designer also sets this
            // button's DialogResult to Cancel.
            _billCount = -1;
            this.Close();
        }

        private void gvBillList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marking Enter as handled keeps the grid from acting on it itself. Enter then
                // closes the form the same way OK does, leaving the selected bill current.
                e.Handled = true;
                this.Close(); 
            }
            if (e.KeyCode == Keys.F2)//删除
            {
                btnDel.PerformClick();
            }
            if (e.KeyCode == Keys.F3)//确认
            {
                btnOK.PerformClick();
            }
        }

        /// <summary>
        /// Selection in the totals grid is cleared at once, so its single row is never shown as
        /// selected.
        /// </summary>
        private void gvSum_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView d = sender as DataGridView;
            d.ClearSelection();
        }
    }
}
