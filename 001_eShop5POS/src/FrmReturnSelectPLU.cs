/*
 * Shows a list of sale lines for the cashier to choose which to return, and how many of each,
 * before the dialog closes with OK. The constructor clears every line's return flag, tags set
 * items in their names and holds the list in bindingSource1. Load then builds the grid columns and
 * binds the grid, which fires DataSourceChanged to lock cells and fill in salesperson names. While
 * the dialog is open, clicks, edits and the F3 to F5 keys change the same t_rm_saleflow objects
 * the caller passed in, so the caller reads the result from its own list. OK checks every line's
 * quantity against source_qnty before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public partial class FrmReturnSelectPLU : FrmBase
    {
        /// <summary>
        /// 自配送销售
        /// </summary>
        private bool isKezhiSelfDelivery;
        /// <summary>
        /// Set by the caller before the form loads: DataSourceChanged reads it when Load binds the
        /// grid. When true, every row is forced to return and its flag, quantity and memo cells are
        /// locked, and flag clicks are ignored.
        /// </summary>
        public bool IsKezhiSelfDelivery
        {
            get { return isKezhiSelfDelivery; }
            set { isKezhiSelfDelivery = value; }
        }


        private FrmMask _frmMask;

        /// <summary>
        /// returnFlag only picks the title: 0 or 1 keeps the designer title, and any other value
        /// replaces it. The list is changed in place: flags reset and names prefixed.
        /// </summary>
        public FrmReturnSelectPLU(List<t_rm_saleflow> listItems, int returnFlag = 0) //退货标记returnFlag 正常：空或0=正常退货、1=直接退货，传3=储值退货
        {
            InitializeComponent();
            // Both handlers are added in code rather than in the designer, together with
            // DataSourceChanged below.
            this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(dataGridView1_CellEndEdit);
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
            //退货标识出改文字
            if (returnFlag != 0 && returnFlag != 1)
            {
                this.labelTitle1.Text = "项目储值退货";
            }
            //退货标识都不要默认选中
            foreach (t_rm_saleflow item in listItems)
            {
                // Every flag starts as "0", so nothing is pre-selected, and item_flag is never
                // null, which the Equals call in btnOk_Click relies on.
                item.item_flag = "0";
            }

            //主商品、套品添加标识
            foreach (t_rm_saleflow item in listItems)
            {
                //主商品
                if (item.suit_flag == "Y")
                {
                    // suit_flag "Y" marks a set's master line and "N" a component of a set; any
                    // other value leaves the name as it is.
                    item.item_name = "[主]" + item.item_name;
                }
                else if (item.suit_flag == "N")
                {
                    item.item_name = "[套]" + item.item_name;
                }
            }
            // Hooked before any binding; the grid is not bound until Load assigns bindingSource1
            // to it, so the handler first runs there, after the columns exist.
            this.dataGridView1.DataSourceChanged += dataGridView1_DataSourceChanged;
            // Only the binding source gets the list here; the grid's columns are built in Load.
            this.bindingSource1.DataSource = listItems;
        }

        /// <summary>
        /// 退货标识点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report -1 for the row or column index.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }

            if (this.IsKezhiSelfDelivery)
            {
                //自配送强制全退
                return;
            }

            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            var columnIndex = e.ColumnIndex;
            // Columns are looked up by the Name given in Load, not by position.
            var colName = row.Cells[columnIndex].OwningColumn.Name;
            // The flag column is read-only, so the grid never toggles the checkbox itself; this
            // handler flips the bound object's value instead.
            if (colName == "item_flag")
            {
                t_rm_saleflow item = row.DataBoundItem as t_rm_saleflow;
                // Component rows follow their master and cannot be toggled on their own.
                if (item.suit_flag == "N")
                {
                    return;
                }
                if (item.suit_flag == "Y")
                {
                    //主商品的退货标识修改后，子商品跟着变
                    if (item.item_flag == "1")
                    {
                        item.item_flag = "0";
                    }
                    else
                    {
                        item.item_flag = "1";
                    }
                    var list = this.bindingSource1.DataSource as List<t_rm_saleflow>;
                    // Children of a master have suit_flag "N", suit_item_no equal to the master's
                    // item_no and parent_flowid equal to the master's flow_id; all matching rows
                    // receive the master's new flag.
                    var query = list.FindAll(x => x.suit_flag == "N" && x.suit_item_no == item.item_no && x.parent_flowid == item.flow_id).OrderBy(x => x.flow_id);
                    if (query != null)
                    {
                        foreach (var f in query)
                        {
                            f.item_flag = item.item_flag;
                        }
                    }
                    // The values were changed on the objects, not through cells, so the grid is
                    // redrawn to show the child rows' new state.
                    dataGridView1.EndEdit();
                    dataGridView1.Refresh();
                    return;
                }

                // Plain rows only flip between "0" and "1".
                if (item.item_flag == "1")
                {
                    item.item_flag = "0";
                }
                else
                {
                    item.item_flag = "1";
                }
            }
        }

        /// <summary>
        /// 数量修改后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }
            // Fires after any cell edit; only a change to sale_qnty recalculates.
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            var columnIndex = e.ColumnIndex;
            var colName = row.Cells[columnIndex].OwningColumn.Name;
            if (colName == "item_flag")
            {
                return;
            }

            // Every row is bound to a t_rm_saleflow, since the grid's source is the list set in
            // the constructor.
            t_rm_saleflow item = row.DataBoundItem as t_rm_saleflow;
            if (colName == "sale_qnty")
            {
                if (item.item_flag == "N")
                {
                    return;
                }
                //主商品的数量修改后，子商品跟着变
                if (item.suit_flag == "Y")
                {
                    var list = this.bindingSource1.DataSource as List<t_rm_saleflow>;
                    var query = list.FindAll(x => x.suit_flag == "N" && x.suit_item_no == item.item_no && x.parent_flowid == item.flow_id).OrderBy(x => x.flow_id);
                    if (query != null)
                    {
                        foreach (var f in query)
                        {
                            f.sale_qnty = item.sale_qnty * f.suit_item_qty;
                            f.sale_money = f.sale_qnty * f.sale_price;
                        }
                    }
                    dataGridView1.EndEdit();
                    dataGridView1.Refresh();
                    return;
                }


                // For a row that is not a set master, amount = quantity x price; for example 1.5 x
                // 8 gives 12.
                item.sale_money = item.sale_qnty * item.sale_price;
                dataGridView1.EndEdit();
                dataGridView1.Refresh();
            }
        }

        /// <summary>
        /// 数据加载完成后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dataGridView1_DataSourceChanged(object sender, EventArgs e)
        {
            // Runs once Load binds the grid; grid row i matches list item i because no column is
            // sortable.
            if (dataGridView1.RowCount > 0)
            {
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    // The flag cell is set through the grid and then locked, so the line is
                    // returned in full at its sold quantity.
                    if (this.IsKezhiSelfDelivery)
                    {
                        //自配送，强制全退，退货数量和备注不可修改
                        dataGridView1.Rows[i].Cells["item_flag"].Value = "1";
                        dataGridView1.Rows[i].Cells["item_flag"].ReadOnly = true;
                        dataGridView1.Rows[i].Cells["sale_qnty"].ReadOnly = true;
                        dataGridView1.Rows[i].Cells["memo"].ReadOnly = true;
                    }

                    //营业员名字
                    var man = SIString.TryStr(dataGridView1.Rows[i].Cells["sale_man"].Value).Trim();
                    var name = RetailGlobal.Bll.GetSalerName(man);
                    // When a name is found the cell shows the code in brackets before the name, so
                    // code 07 with name X shows "[07]X"; otherwise only the code is shown.
                    dataGridView1.Rows[i].Cells["sale_name"].Value = string.IsNullOrWhiteSpace(name) ? man : "[" + man + "]" + name;
                    //组合商品中的单品不能修改
                    var t = dataGridView1.Rows[i].DataBoundItem as t_rm_saleflow;
                    // Component rows are locked; their flag and quantity are set only from their
                    // master row.
                    if (t.suit_flag == "N")
                    {
                        dataGridView1.Rows[i].Cells["item_flag"].ReadOnly = true;
                        dataGridView1.Rows[i].Cells["sale_qnty"].ReadOnly = true;
                        dataGridView1.Rows[i].Cells["memo"].ReadOnly = true;
                    }

                }
            }
        }


        /// <summary>
        /// 退换货商品明细加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmReturnSelectPLU_Load(object sender, EventArgs e)
        {
            // One new style is made for each column, so changing one column's look leaves the
            // others alone.
            DataGridViewCellStyle style = null;

            DataGridViewTextBoxColumn flow_id = new DataGridViewTextBoxColumn();
            flow_id.HeaderText = Language.GetString("#0157");//序号
            flow_id.Name = "flow_id";
            flow_id.DataPropertyName = "flow_id";
            flow_id.ReadOnly = true;
            flow_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            flow_id.Width = 40;
            flow_id.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            flow_id.DefaultCellStyle = style;

            DataGridViewTextBoxColumn itemNoCol = new DataGridViewTextBoxColumn();
            itemNoCol.HeaderText = Language.GetString("#0151");//货码
            itemNoCol.Name = "item_no";
            itemNoCol.DataPropertyName = "item_no";
            itemNoCol.ReadOnly = true;
            itemNoCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            itemNoCol.Width = 102;
            itemNoCol.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            itemNoCol.DefaultCellStyle = style;

            DataGridViewTextBoxColumn itemNameCol = new DataGridViewTextBoxColumn();
            itemNameCol.HeaderText = Language.GetString("#0152");//品名
            itemNameCol.Name = "item_name";
            itemNameCol.DataPropertyName = "item_name";
            itemNameCol.ReadOnly = true;
            itemNameCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            itemNameCol.Width = 180;
            itemNameCol.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            itemNameCol.DefaultCellStyle = style;

            DataGridViewTextBoxColumn sale_man = new DataGridViewTextBoxColumn();
            sale_man.HeaderText = "营业员";
            sale_man.Name = "sale_man";
            sale_man.DataPropertyName = "sale_man";
            sale_man.ReadOnly = true;
            sale_man.Visible = false;
            sale_man.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_man.Width = 80;
            sale_man.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            sale_man.DefaultCellStyle = style;

            DataGridViewTextBoxColumn sale_name = new DataGridViewTextBoxColumn();
            sale_name.HeaderText = "营业员";
            sale_name.Name = "sale_name";
            // Left unbound on purpose; DataSourceChanged writes this column's value.
            sale_name.DataPropertyName = "";
            sale_name.ReadOnly = true;
            sale_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_name.Width = 80;
            sale_name.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            sale_name.DefaultCellStyle = style;

            DataGridViewTextBoxColumn salepriceCol = new DataGridViewTextBoxColumn();
            salepriceCol.HeaderText = Language.GetString("#0153"); //售价
            salepriceCol.Name = "sale_price";
            salepriceCol.DataPropertyName = "sale_price";
            salepriceCol.ReadOnly = true;
            salepriceCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            salepriceCol.Width = 80;
            salepriceCol.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            // Display formats for price, quantity and amount come from RetailGlobal settings.
            style.Format = RetailGlobal.PosSalePrcPoint;
            salepriceCol.DefaultCellStyle = style;

            DataGridViewTextBoxColumn qntyCol = new DataGridViewTextBoxColumn();
            qntyCol.HeaderText = Language.GetString("#0154");// "数量";
            qntyCol.Name = "sale_qnty";
            qntyCol.DataPropertyName = "sale_qnty";
            // Quantity and memo are the only columns open to editing, and DataSourceChanged can
            // lock them per row.
            qntyCol.ReadOnly = false;
            qntyCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            qntyCol.Width = 60;
            qntyCol.Resizable = DataGridViewTriState.False;
            qntyCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            qntyCol.DefaultCellStyle.BackColor = this.BackColor;
            qntyCol.DefaultCellStyle.ForeColor = this.ForeColor;
            qntyCol.DefaultCellStyle.Format = RetailGlobal.PosSaleNumPoint;

            DataGridViewTextBoxColumn amtCol = new DataGridViewTextBoxColumn();
            amtCol.HeaderText = Language.GetString("#0155"); //金额
            amtCol.Name = "sale_money";
            amtCol.DataPropertyName = "sale_money";
            amtCol.ReadOnly = true;
            amtCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            amtCol.Width = 80;
            amtCol.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            style.Format = RetailGlobal.PosSaleAmtPoint;
            amtCol.DefaultCellStyle = style;

            DataGridViewCheckBoxColumn flagCol = new DataGridViewCheckBoxColumn();
            flagCol.HeaderText = Language.GetString("#0156");// "退货"
            flagCol.Name = "item_flag";
            flagCol.DataPropertyName = "item_flag";
            // The checkbox maps to the string values "1" and "0" of item_flag, which is how every
            // handler here tests and sets the flag.
            flagCol.TrueValue = "1"; //true为退货，绑定到item_flag字段上
            flagCol.FalseValue = "0";//false为不退货
            // Read-only so that only CellContentClick, F3 and btnAll change the flag, which keeps
            // set children tied to their master.
            flagCol.ReadOnly = true;
            flagCol.Width = 50;
            flagCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            flagCol.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            flagCol.DefaultCellStyle = style;

            DataGridViewTextBoxColumn barcodeCol = new DataGridViewTextBoxColumn();
            barcodeCol.HeaderText = "批次号";
            barcodeCol.Name = "item_barcode";
            barcodeCol.DataPropertyName = "item_barcode";
            barcodeCol.ReadOnly = true;
            barcodeCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            barcodeCol.Width = 100;
            barcodeCol.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            barcodeCol.DefaultCellStyle = style;

            DataGridViewTextBoxColumn memoCol = new DataGridViewTextBoxColumn();
            memoCol.HeaderText = "备注";
            memoCol.Name = "memo";
            memoCol.DataPropertyName = "memo";
            memoCol.ReadOnly = false;
            memoCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            memoCol.Width = 100;
            memoCol.Resizable = DataGridViewTriState.True;
            style = new DataGridViewCellStyle();
            //创建左对齐
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            memoCol.DefaultCellStyle = style;

            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            var ccs = new DataGridViewCellStyle();
            ccs.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ccs.Padding = new Padding(0, 4, 0, 0);
            this.dataGridView1.ColumnHeadersDefaultCellStyle = ccs;
            dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            dataGridView1.RowHeadersVisible = false;
            // Any generated columns are removed and the list order is fixed; the F3, btnOk and
            // btnAll code use indexes from it: 4 is sale_price, 6 sale_money, 7 item_flag.
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { flow_id, itemNoCol, itemNameCol, barcodeCol, salepriceCol, qntyCol, amtCol, flagCol, sale_man, sale_name, memoCol });
            // Set before DataSource is assigned so that binding does not add columns for the other
            // properties.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView1.BackgroundColor = this.BackColor;
            dataGridView1.ScrollBars = ScrollBars.Both;
            // Binding here fires DataSourceChanged, which needs the named columns just added.
            dataGridView1.DataSource = bindingSource1;
        }

        /// <summary>
        /// 默认定位在售价栏位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmReturnSelectPLU_Activated(object sender, EventArgs e)
        {
            // Activated can fire each time the form regains focus, so the cell is moved back to
            // the first row's price each time.
            if (dataGridView1 != null && dataGridView1.Rows.Count > 0)
            {
                dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells["sale_price"];
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited so the check below sees the typed quantity.
            dataGridView1.EndEdit();
            bool selected = false;
            if (dataGridView1 != null && dataGridView1.Rows.Count > 0)
            {
                var list = this.bindingSource1.DataSource as List<t_rm_saleflow>;
                int idx = 0;
                foreach (var i in list)
                {
                    // Memos are trimmed and cut to their first 18 characters on every row, whether
                    // or not the row is flagged.
                    var memo = SIString.TryStr(i.memo).Trim();
                    if (!string.IsNullOrEmpty(memo) && memo.Length > 18)
                    {
                        i.memo = memo.Substring(0, 18);
                    }
                    // Every row is checked, flagged or not; the first failure shows a message with
                    // a 1-based row number, moves to that row's price cell (index 4) and leaves
                    // the dialog open.
                    if (i.sale_qnty > i.source_qnty)  //SaleQnty为销售退货数量，SourceQnty为原销售数量
                    {
                        MessageBox.Show(string.Format(Language.GetString("#0146"), idx + 1), RetailGlobal.AppTitle);
                        dataGridView1.CurrentCell = dataGridView1.Rows[idx].Cells[4];
                        dataGridView1.Focus();
                        return;
                    }
                    // A zero quantity, including the "0.00" written by DataError after bad input,
                    // stops here.
                    if (i.sale_qnty <= 0)
                    {
                        MessageBox.Show(string.Format(Language.GetString("#0158"), idx + 1), RetailGlobal.AppTitle);
                        dataGridView1.CurrentCell = dataGridView1.Rows[idx].Cells[4];
                        dataGridView1.Focus();
                        return;
                    }
                    idx++;
                }

                foreach (t_rm_saleflow item in list)
                {
                    // Only the first flagged row is needed to allow closing.
                    if (item.item_flag.Equals("1"))//退货标记为1
                    {
                        selected = true;
                        break;
                    }
                }
            }
            if (selected)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // With nothing flagged the cashier is asked; any answer other than No still closes
                // with OK.
                if (DialogResult.No != MessageBox.Show("未选择任何需退换货的商品，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo))
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Flags every row, including set components and rows already locked, then runs the same
        /// checks as OK.
        /// </summary>
        private void btnAll_Click(object sender, EventArgs e)
        {
            if (dataGridView1 != null && dataGridView1.Rows.Count > 0)
            {
                dataGridView1.EndEdit();
                var list = this.bindingSource1.DataSource as List<t_rm_saleflow>;
                int idx = 0;
                foreach (var i in list)
                {
                    var memo = SIString.TryStr(i.memo).Trim();
                    if (!string.IsNullOrEmpty(memo) && memo.Length > 18)
                    {
                        i.memo = memo.Substring(0, 18);
                    }
                    i.item_flag = "1";
                    // The flag was set on the object, so the row at this list index is reset to
                    // show the change.
                    bindingSource1.ResetItem(idx);
                    dataGridView1.CurrentCell = dataGridView1.Rows[idx].Cells[4];
                    idx++;
                }
            }

            // If a quantity check fails, the dialog stays open and the flags set above stay set.
            btnOk_Click(null, null);
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while the grid has focus.
        /// </summary>
        private void FrmReturnSelectPLU_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                if (dataGridView1 != null && dataGridView1.Rows.Count > 0)
                {
                    // Moving the current cell to the amount column (index 6) ends any edit in
                    // progress before the flag cell (index 7) is toggled.
                    dataGridView1.CurrentCell = dataGridView1.CurrentRow.Cells[6];
                    // F3 toggles only the current row, through the cell and not through
                    // CellContentClick.
                    if (dataGridView1.CurrentRow.Cells[7].Value.ToString().Equals("0"))
                    {
                        dataGridView1.CurrentRow.Cells[7].Value = "1";
                    }
                    else
                    {
                        dataGridView1.CurrentRow.Cells[7].Value = "0";
                    }
                }
            }
            else if (e.KeyCode == Keys.F4)
            {
                btnOk.Focus();
                // F4 runs the same path as clicking OK, including its checks.
                btnOk_Click(null, null);
            }
            else if (e.KeyCode == Keys.F5)
            {
                // F5 is ignored when the all-return button has been hidden.
                if (btnAll.Visible)
                {
                    btnAll_Click(null, null);
                }
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (dataGridView1 != null && dataGridView1.Rows.Count > 0)
            {
                // Only bad input in the quantity column is handled: a message is shown and the
                // cell is reset to zero, which OK then refuses.
                if (dataGridView1.Columns[e.ColumnIndex].Name == "sale_qnty")
                {
                    MessageBox.Show(Language.GetString("#0147"), RetailGlobal.AppTitle);
                    dataGridView1.CurrentRow.Cells[e.ColumnIndex].Value = "0.00";
                }
            }
        }

        //取消按钮
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // These two shared RetailGlobal values are cleared on cancel; the button's
            // DialogResult of Cancel closes the form, and Esc reaches it as the CancelButton.
            RetailGlobal.Record_Sheet_No = "";
            RetailGlobal.RecepNo = "";
        }

        private void FrmReturnSelectPLU_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form held in _frmMask, if there is one, as this form closes.
            if (_frmMask != null)
                _frmMask.Close();
        }
    }
}
