/*
 * Lets the cashier look up pre-sale orders for the current branch within a date range, show their
 * item lines in a grid, and then either delete the selected orders on the server or pick one order
 * and copy its lines into a list of t_rm_saleflow objects. btnQuery_Click binds a fresh DataTable
 * to the grid. btnOK_Click and button1_Click both work from that table and the grid's current row.
 * After the form closes, the caller reads IsCancel, SaleflowList and PdjFlowNo. IsCancel stays
 * true unless btnOK_Click runs to the end. Keyboard shortcuts are routed to the same handlers
 * through FrmQueryPdjFlow_KeyDown.
 */
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace eShop5POS
{
    public class FrmQueryPdjFlow : FrmBase
    {
        /// <summary>
        /// True until an order is confirmed, so callers should ignore SaleflowList and PdjFlowNo
        /// while it is true.
        /// </summary>
        public bool IsCancel
        {
            get { return _isCancel; }
        }
        /// <summary>
        /// Null until btnOK_Click runs; after that it holds one entry for each grid row that shares
        /// the chosen voucher_no.
        /// </summary>
        public List<t_rm_saleflow> SaleflowList
        {
            get { return _saleflowList; }
        }

        /// <summary>
        /// Empty until btnOK_Click runs; it then holds the flow_no of the last row copied.
        /// </summary>
        public string PdjFlowNo
        {
            get { return _pdjFlowNo; }
            private set { _pdjFlowNo = value; }
        }

        /// <summary>
        /// Starts true, so closing the form any way other than confirming reads as a cancel.
        /// </summary>
        private bool _isCancel = true;
        private List<t_rm_saleflow> _saleflowList;
        private string _pdjFlowNo = string.Empty;

        private IContainer components = null;
        private Panel plTitle;
        private Panel plMain;
        private TextBox txtQuery;
        private Label label2;
        private Button btnQuery;
        private Panel panel3;
        private Button btnEsc;
        private Button btnOK;
        private DataGridView dgvItem;
        private Label lblOperDate;
        private Panel panel4;
        private LabelTitle labelTitle1;
        private Panel panel1;
        private Button btnKeyPad;
        private DataGridViewTextBoxColumn flow_id;
        private DataGridViewTextBoxColumn voucher_no;
        private DataGridViewTextBoxColumn card_id;
        private DataGridViewTextBoxColumn item_name;
        private DataGridViewTextBoxColumn item_no;
        private DataGridViewTextBoxColumn sale_qnty;
        private DataGridViewTextBoxColumn sale_price;
        private DataGridViewTextBoxColumn is_saleprice;
        private DataGridViewTextBoxColumn is_giv;
        private DataGridViewTextBoxColumn sale_man;
        private DataGridViewTextBoxColumn flow_no;
        private DateTimePicker endTimePicker;
        private DateTimePicker startTimePicker;
        private Label label1;
        private Label label3;
        private Button button1;

        
        public FrmQueryPdjFlow()
        {
            InitializeComponent();            
            // Full-row selection makes SelectedRows in button1_Click cover whole rows. Turning off
            // column generation limits the grid to the designer columns, which are matched to the
            // table by DataPropertyName.
            this.dgvItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.AutoGenerateColumns = false;

            // The default range runs from one month before now to today. btnQuery_Click uses only
            // the date part of each picker.
            this.startTimePicker.Value = DateTime.Now.AddMonths(-1);
            this.endTimePicker.Value=DateTime.Now.Date;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.dgvItem.DataBindings.Clear();
            // Clearing the grid first means a failed or empty query leaves no stale rows for OK or
            // delete to act on.
            this.dgvItem.DataSource = new DataTable();

            // If the server connection test fails, a message is shown and the form closes with
            // IsCancel still true.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                this.Close();
                return;
            }

            string queryText = this.txtQuery.Text.Trim();
            this.btnQuery.Enabled = false;
            DateTime startTime = this.startTimePicker.Value.Date;
            // The end bound is the last second of the chosen day, so picking one day for both
            // pickers covers 00:00:00 through 23:59:59.
            DateTime endTime = this.endTimePicker.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
            DataTable dt = RetailGlobal.Bll.GetPdjSaleflow(RetailGlobal.BranchNo + "%", queryText,startTime,endTime);
            this.lblOperDate.Text = string.Empty;
            if (dt == null || dt.Rows.Count==0)
            {
                MessageBox.Show("无有效单据！", RetailGlobal.AppTitle);
            }
            else
            {
                this.dgvItem.DataSource = dt;
                // Only the oper_date of the first returned row is shown.
                this.lblOperDate.Text = string.Format("下单时间：{0:yyyy-MM-dd HH:mm:ss}", SIString.TryDateTime(dt.Rows[0]["oper_date"]));
            }
            this.btnQuery.Enabled = true;
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {

        }


        protected void btnOK_Click(object sender, EventArgs e)
        {

            // This check also catches the empty DataTable that btnQuery_Click binds before
            // querying.
            if (dgvItem.DataSource == null || (dgvItem.DataSource as DataTable).Rows.Count == 0)
            {
                MessageBox.Show("缺少预销售商品！", RetailGlobal.AppTitle);
                return;
            }

            _saleflowList = new List<t_rm_saleflow>();
            DataTable dt = dgvItem.DataSource as DataTable;
            // Selects every row of the order the current row belongs to, not just that row. Single
            // quotes are doubled so the filter expression stays valid.
            DataRow[] drs = dt.Select(" voucher_no='" + dgvItem.CurrentRow.Cells["voucher_no"].Value.ToString().Replace("'", "''") + "'");
            t_rm_saleflow temp;

            foreach (DataRow dr in drs)
            {
                temp = new t_rm_saleflow();
                // This is overwritten on each pass, so it ends with the last matched row's
                // flow_no.
                this._pdjFlowNo = SIString.TryStr(dr["flow_no"]);
                temp.item_name = SIString.TryStr(dr["item_name"]).Trim();
                temp.item_no = SIString.TryStr(dr["item_no"]).Trim();
                temp.sale_qnty = SIString.TryDec(dr["sale_qnty"]);
                // The flag is true only when the cell text is exactly "是". A missing oper_date
                // falls back to the current time.
                temp.is_saleprice = SIString.TryStr(dr["is_saleprice"]) == "是" ? true : false;
                temp.sale_price = SIString.TryDec(dr["sale_price"]);
                temp.sale_man = SIString.TryStr(dr["sale_man"]);
                temp.oper_date = SIString.TryDateTime(dr["oper_date"], System.DateTime.Now);
                temp.sell_way = SIString.TryChar(dr["sell_way"]);
                temp.card_id = SIString.TryStr(dr["card_id"]);
                _saleflowList.Add(temp);
            }

            // Set before Close so the caller sees a confirmation.
            _isCancel = false;
            this.Close();
        }



        /// <summary>
        /// Because KeyPreview is set, the form receives keys before the focused control. Enter in
        /// the query box runs the query and moves focus to the grid; Enter anywhere else confirms.
        /// </summary>
        private void FrmQueryPdjFlow_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    btnQuery_Click(null, null);
                    break;
                case Keys.F1:
                    txtQuery.Focus();
                    txtQuery.SelectAll();
                    break;
                case Keys.Enter:
                    if (txtQuery.Focused)
                    {
                        btnQuery_Click(null, null);
                        dgvItem.Focus();
                    }
                    else
                    {
                        btnOK_Click(null, null);
                    }
                    break;
                case Keys.Escape:
                    btnEsc_Click(null, null);
                    break;
                case Keys.F10:
                    btnKeyPad_Click(null, null);
                    break;
                default:
                    break;
            }
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            _isCancel = true;
            this.Close();
        }

        /// <summary>
        /// When the keypad returns OK, its cardNo goes into the query box and the query runs at
        /// once.
        /// </summary>
        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            FrmKeyPad frmInput = new FrmKeyPad();
            frmInput.ShowDialog();
            if (frmInput.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                txtQuery.Text = frmInput.cardNo;
                btnQuery_Click(null, null);
            }
        }

        /// <summary>
        /// Deletes every distinct voucher_no among the selected rows. When the server reports more
        /// than zero deletions, it logs the order numbers with the cashier and re-runs the query to
        /// refresh the grid. Any other result shows nothing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DataTable dt = dgvItem.DataSource as DataTable;

            if (dt == null || dt.Rows.Count==0 || dgvItem.CurrentRow==null)
            {
                MessageBox.Show("请选择有效的记录进行删除！",RetailGlobal.AppTitle);
                return;
            }

            DataRow[] drs = dt.Select(" voucher_no='" + dgvItem.CurrentRow.Cells["voucher_no"].Value.ToString().Replace("'", "''") + "'");

            List<string> pdjlist = new List<string>();

            string pdjlist_String = "";
            foreach (DataGridViewRow row in this.dgvItem.SelectedRows)
            {
                // One order can span several rows, so duplicates are skipped; for example,
                // selected rows from orders A, A and B give the list [A, B] and the log text
                // "A,B".
                if (!pdjlist.Contains(row.Cells["voucher_no"].Value.ToString()))
                {
                    pdjlist.Add(row.Cells["voucher_no"].Value.ToString());
                    pdjlist_String = pdjlist_String + row.Cells["voucher_no"].Value.ToString() + ",";
                }
            }
            pdjlist_String = pdjlist_String.TrimEnd(',');
            int result = RetailGlobal.ServerBll.DelPdjSaleflow(pdjlist);
            if (result > 0)
            {
                MessageBox.Show("删除成功!");
                Gfunc.WriteErrorLog("删除预售单号：" + pdjlist_String + ",删除人:" + RetailGlobal.CashierNo);
                this.btnQuery_Click(null, null);
            }
        }

        /// <summary>
        /// Releases the designer component container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the click and key handlers. KeyPreview is set here, which
        /// lets FrmQueryPdjFlow_KeyDown handle the shortcuts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel4 = new Panel();
            this.plMain = new Panel();
            this.btnKeyPad = new Button();
            this.panel1 = new Panel();
            this.btnQuery = new Button();
            this.dgvItem = new DataGridView();
            this.flow_id = new DataGridViewTextBoxColumn();
            this.voucher_no = new DataGridViewTextBoxColumn();
            this.card_id = new DataGridViewTextBoxColumn();
            this.item_name = new DataGridViewTextBoxColumn();
            this.item_no = new DataGridViewTextBoxColumn();
            this.sale_qnty = new DataGridViewTextBoxColumn();
            this.sale_price = new DataGridViewTextBoxColumn();
            this.is_saleprice = new DataGridViewTextBoxColumn();
            this.is_giv = new DataGridViewTextBoxColumn();
            this.sale_man = new DataGridViewTextBoxColumn();
            this.flow_no = new DataGridViewTextBoxColumn();
            this.txtQuery = new TextBox();
            this.panel3 = new Panel();
            this.lblOperDate = new Label();
            this.btnEsc = new Button();
            this.btnOK = new Button();
            this.label2 = new Label();
            this.plTitle = new Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.endTimePicker = new DateTimePicker();
            this.startTimePicker = new DateTimePicker();
            this.label1 = new Label();
            this.label3 = new Label();
            this.button1 = new Button();
            this.panel4.SuspendLayout();
            this.plMain.SuspendLayout();
            ((ISupportInitialize)(this.dgvItem)).BeginInit();
            this.panel3.SuspendLayout();
            this.plTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.plMain);
            this.panel4.Controls.Add(this.plTitle);
            this.panel4.Location = new Point(8, 8);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(720, 528);
            this.panel4.TabIndex = 2;
            // 
            // plMain
            // 
            this.plMain.BackColor = Color.White;
            this.plMain.Controls.Add(this.button1);
            this.plMain.Controls.Add(this.endTimePicker);
            this.plMain.Controls.Add(this.startTimePicker);
            this.plMain.Controls.Add(this.label1);
            this.plMain.Controls.Add(this.label3);
            this.plMain.Controls.Add(this.btnKeyPad);
            this.plMain.Controls.Add(this.panel1);
            this.plMain.Controls.Add(this.btnQuery);
            this.plMain.Controls.Add(this.dgvItem);
            this.plMain.Controls.Add(this.txtQuery);
            this.plMain.Controls.Add(this.panel3);
            this.plMain.Controls.Add(this.label2);
            this.plMain.Location = new Point(0, 50);
            this.plMain.Name = "plMain";
            this.plMain.Size = new Size(819, 478);
            this.plMain.TabIndex = 0;
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.Location = new Point(612, 6);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.Size = new Size(95, 38);
            this.btnKeyPad.TabIndex = 12;
            this.btnKeyPad.Text = "键  盘(F10)";
            this.btnKeyPad.UseVisualStyleBackColor = true;
            this.btnKeyPad.Click += new EventHandler(this.btnKeyPad_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.FromArgb(226, 226, 226);
            this.panel1.Location = new Point(0, 73);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(819, 10);
            this.panel1.TabIndex = 11;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new Point(510, 6);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(95, 38);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查  询(F2)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            this.dgvItem.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.dgvItem.BackgroundColor = Color.White;
            this.dgvItem.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItem.Columns.AddRange(new DataGridViewColumn[] {
            this.flow_id,
            this.voucher_no,
            this.card_id,
            this.item_name,
            this.item_no,
            this.sale_qnty,
            this.sale_price,
            this.is_saleprice,
            this.is_giv,
            this.sale_man,
            this.flow_no});
            this.dgvItem.Location = new Point(4, 89);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.Size = new Size(713, 331);
            this.dgvItem.TabIndex = 3;
            // 
            // flow_id
            // 
            this.flow_id.DataPropertyName = "flow_id";
            this.flow_id.HeaderText = "项数";
            this.flow_id.Name = "flow_id";
            this.flow_id.ReadOnly = true;
            this.flow_id.Visible = false;
            this.flow_id.Width = 60;
            // 
            // voucher_no
            // 
            this.voucher_no.DataPropertyName = "voucher_no";
            this.voucher_no.HeaderText = "单号";
            this.voucher_no.Name = "voucher_no";
            this.voucher_no.ReadOnly = true;
            // 
            // card_id
            // 
            this.card_id.DataPropertyName = "card_id";
            this.card_id.HeaderText = "会员ID";
            this.card_id.Name = "card_id";
            this.card_id.ReadOnly = true;
            this.card_id.Width = 80;
            // 
            // item_name
            // 
            this.item_name.DataPropertyName = "item_name";
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            // 
            // item_no
            // 
            this.item_no.DataPropertyName = "item_no";
            this.item_no.HeaderText = "货号";
            this.item_no.Name = "item_no";
            this.item_no.ReadOnly = true;
            // 
            // sale_qnty
            // 
            this.sale_qnty.DataPropertyName = "sale_qnty";
            this.sale_qnty.HeaderText = "销售数量";
            this.sale_qnty.Name = "sale_qnty";
            this.sale_qnty.ReadOnly = true;
            this.sale_qnty.Width = 80;
            // 
            // sale_price
            // 
            this.sale_price.DataPropertyName = "sale_price";
            this.sale_price.HeaderText = "定价";
            this.sale_price.Name = "sale_price";
            this.sale_price.ReadOnly = true;
            this.sale_price.Width = 80;
            // 
            // is_saleprice
            // 
            this.is_saleprice.DataPropertyName = "is_saleprice";
            this.is_saleprice.HeaderText = "是否定价";
            this.is_saleprice.Name = "is_saleprice";
            this.is_saleprice.ReadOnly = true;
            this.is_saleprice.Width = 80;
            // 
            // is_giv
            // 
            this.is_giv.DataPropertyName = "is_giv";
            this.is_giv.HeaderText = "是否赠送";
            this.is_giv.Name = "is_giv";
            this.is_giv.ReadOnly = true;
            this.is_giv.Width = 80;
            // 
            // sale_man
            // 
            this.sale_man.DataPropertyName = "sale_man";
            this.sale_man.HeaderText = "营业员";
            this.sale_man.Name = "sale_man";
            this.sale_man.ReadOnly = true;
            // 
            // flow_no
            // 
            this.flow_no.HeaderText = "flow_no";
            this.flow_no.Name = "flow_no";
            this.flow_no.ReadOnly = true;
            this.flow_no.Visible = false;
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new Point(128, 18);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new Size(360, 21);
            this.txtQuery.TabIndex = 1;
            this.txtQuery.KeyDown += new KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.White;
            this.panel3.Controls.Add(this.lblOperDate);
            this.panel3.Controls.Add(this.btnEsc);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 420);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(819, 58);
            this.panel3.TabIndex = 9;
            // 
            // lblOperDate
            // 
            this.lblOperDate.AutoSize = true;
            this.lblOperDate.ForeColor = Color.Blue;
            this.lblOperDate.Location = new Point(21, 18);
            this.lblOperDate.Name = "lblOperDate";
            this.lblOperDate.Size = new Size(0, 12);
            this.lblOperDate.TabIndex = 2;
            // 
            // btnEsc
            // 
            this.btnEsc.Cursor = Cursors.Default;
            this.btnEsc.Location = new Point(621, 2);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new Size(75, 44);
            this.btnEsc.TabIndex = 5;
            this.btnEsc.Text = "退出(Esc)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new EventHandler(this.btnEsc_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(519, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(84, 44);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(21, 21);
            this.label2.Name = "label2";
            this.label2.Size = new Size(101, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "请输入单号(F1)：";
            // 
            // plTitle
            // 
            this.plTitle.BackColor = Color.Transparent;
            this.plTitle.Controls.Add(this.labelTitle1);
            this.plTitle.Location = new Point(0, 0);
            this.plTitle.Name = "plTitle";
            this.plTitle.Size = new Size(822, 50);
            this.plTitle.TabIndex = 1;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = Color.FromArgb(153, 153, 153);
            this.labelTitle1.BorderStyle = BorderStyle.FixedSingle;
            this.labelTitle1.Dock = DockStyle.Top;
            this.labelTitle1.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = Color.White;
            this.labelTitle1.Location = new Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new Size(822, 50);
            this.labelTitle1.TabIndex = 0;
            this.labelTitle1.Text = "请选择微POS预销售单号";
            this.labelTitle1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // endTimePicker
            // 
            this.endTimePicker.Location = new Point(190, 45);
            this.endTimePicker.Name = "endTimePicker";
            this.endTimePicker.Size = new Size(105, 21);
            this.endTimePicker.TabIndex = 120;
            // 
            // startTimePicker
            // 
            this.startTimePicker.Location = new Point(55, 45);
            this.startTimePicker.Name = "startTimePicker";
            this.startTimePicker.Size = new Size(108, 21);
            this.startTimePicker.TabIndex = 119;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(23, 49);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 122;
            this.label1.Text = "时间：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(166, 49);
            this.label3.Name = "label3";
            this.label3.Size = new Size(23, 12);
            this.label3.TabIndex = 121;
            this.label3.Text = " - ";
            // 
            // button1
            // 
            this.button1.Location = new Point(313, 42);
            this.button1.Name = "button1";
            this.button1.Size = new Size(95, 27);
            this.button1.TabIndex = 123;
            this.button1.Text = "删除";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // FrmQueryPdjFlow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(732, 543);
            this.Controls.Add(this.panel4);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmQueryPdjFlow";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmQueryPdjFlow";
            this.KeyDown += new KeyEventHandler(this.FrmQueryPdjFlow_KeyDown);
            this.panel4.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            ((ISupportInitialize)(this.dgvItem)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.plTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
