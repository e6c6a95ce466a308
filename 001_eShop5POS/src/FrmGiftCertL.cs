/*
 * Lets the cashier look up the items a gift certificate can be redeemed for and pick one of them.
 * The certificate number can be typed, passed to the constructor, or entered through FrmKeyBoard.
 * It is sent to RetailGlobal.ServerBll.QueryGiftItems together with the branch and card_id, and
 * the returned DataTable is shown in dvList through the columns BindShowData builds. Choosing a
 * row with OK or Enter copies its item number and price into public fields and closes the form,
 * while Esc and Cancel close without setting them. The form hands its result back only through
 * giftNo, selectItemNo and selectItemPrice.
 */
using System;
using System.Data;
using System.Windows.Forms;
namespace eShop5POS
{
    public class FrmGiftCertL : FrmBase
    {
        /// <summary>
        /// Sale price of the confirmed row, converted with SIString.TryDec; stays zero unless a row
        /// is confirmed.
        /// </summary>
        public decimal selectItemPrice = new decimal();

        private System.ComponentModel.IContainer components;
        private DataGridView dvList;
        private Label label2;
        private TextBox txtGiftNo;
        private DataGridViewCheckBoxColumn chk;
        private Label label3;//提示语
        private Panel panel1;
        private LabelTitle labelTitle1;
        private SmartLabel btnQuery;
        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnOk;
        private SmartLabel btnKeyBoard;
        /// <summary>
        /// Rows returned by the last query; the Up and Down handlers check its row count before
        /// moving the grid selection.
        /// </summary>
        private DataTable _barcodeDt = new DataTable();

        /// <summary>
        /// Passed as the card_id argument of QueryGiftItems; stays empty when the parameterless
        /// constructor is used.
        /// </summary>
        private string card_id = string.Empty;
        /// <summary>
        /// Item number of the confirmed row; still empty after Esc or Cancel, which is how a reader
        /// of the field can tell no item was chosen.
        /// </summary>
        public string selectItemNo = string.Empty;
        /// <summary>
        /// Cleared at the start of every query and set only when a query returns at least one row,
        /// so it names the certificate whose items are listed.
        /// </summary>
        public string giftNo = string.Empty;

        public FrmGiftCertL()
        {
            InitializeComponent();
        }
        public FrmGiftCertL(string vip_no, string giftCertNo)
        {
            InitializeComponent();
            this.card_id = vip_no;
            // A non-empty number is prefilled here and then queried automatically by
            // FrmGiftCertL_Load.
            if (giftCertNo != "")
            {
                this.txtGiftNo.Text = giftCertNo;
            }
        }

        /// <summary>
        /// 加载显示数据列表
        /// </summary>
        private void FrmGiftCertL_Load(object sender, EventArgs e)
        {
            // Starts with an empty table, so the grid shows its columns but no rows until a query
            // runs.
            this._barcodeDt = new DataTable();
            BindShowData();
            this.dvList.ClearSelection();
            this.txtGiftNo.Select();
            // Runs the query at once when the constructor prefilled the number, so the list opens
            // already filled.
            if (this.txtGiftNo.Text != "")
            {
                this.btnQuery_Click(null, null);
            }
        }
        /// <summary>
        /// 绑定列表
        /// </summary>
        private void BindShowData()
        {
            // Each column binds by DataPropertyName to a field of the query result and is
            // read-only and unsortable, so rows keep the order the server returned.
            DataGridViewTextBoxColumn item_noColumn = new DataGridViewTextBoxColumn();
            item_noColumn.HeaderText = "货号";
            item_noColumn.Name = "item_no";
            item_noColumn.DataPropertyName = "item_no";
            item_noColumn.ReadOnly = true;
            item_noColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            item_noColumn.Width = 120;
            item_noColumn.Resizable = DataGridViewTriState.False;
            DataGridViewCellStyle cstyle = new DataGridViewCellStyle();
            cstyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cstyle.ForeColor = this.ForeColor;
            item_noColumn.DefaultCellStyle = cstyle;

            DataGridViewTextBoxColumn item_nameColumn = new DataGridViewTextBoxColumn();
            item_nameColumn.HeaderText = "品名";
            item_nameColumn.Name = "item_name";
            item_nameColumn.DataPropertyName = "item_name";
            item_nameColumn.ReadOnly = true;
            item_nameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            item_nameColumn.Width = 180;
            item_nameColumn.Resizable = DataGridViewTriState.False;
            cstyle = new DataGridViewCellStyle();
            cstyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cstyle.ForeColor = this.ForeColor;
            item_nameColumn.DefaultCellStyle = cstyle;

            DataGridViewTextBoxColumn unit_noColumn = new DataGridViewTextBoxColumn();
            unit_noColumn.HeaderText = "单位";
            unit_noColumn.Name = "unit_no";
            unit_noColumn.DataPropertyName = "unit_no";
            unit_noColumn.ReadOnly = true;
            unit_noColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            unit_noColumn.Width = 80;
            unit_noColumn.Resizable = DataGridViewTriState.False;
            cstyle = new DataGridViewCellStyle();
            cstyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cstyle.ForeColor = this.ForeColor;
            unit_noColumn.DefaultCellStyle = cstyle;
            
            // Unlike the other four columns, this one leaves Resizable at its default.
            DataGridViewTextBoxColumn item_sizeColumn = new DataGridViewTextBoxColumn();
            item_sizeColumn.HeaderText = "规格";
            item_sizeColumn.Name = "item_size";
            item_sizeColumn.DataPropertyName = "item_size";
            item_sizeColumn.ReadOnly = true;
            item_sizeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            item_sizeColumn.Width = 100;
            cstyle = new DataGridViewCellStyle();
            cstyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cstyle.ForeColor = this.ForeColor;
            item_sizeColumn.DefaultCellStyle = cstyle;

            DataGridViewTextBoxColumn sale_priceColumn = new DataGridViewTextBoxColumn();
            sale_priceColumn.HeaderText = "零售价";
            sale_priceColumn.Name = "sale_price";
            sale_priceColumn.DataPropertyName = "sale_price";
            sale_priceColumn.ReadOnly = true;
            sale_priceColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_priceColumn.Width = 70;
            sale_priceColumn.Resizable = DataGridViewTriState.False;
            cstyle = new DataGridViewCellStyle();
            cstyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cstyle.ForeColor = this.ForeColor;
            // N2 shows the price with two decimals, for example 12.5 as 12.50.
            cstyle.Format = "N2";
            sale_priceColumn.DefaultCellStyle = cstyle;

            this.dvList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle dgvHeaderStyle = new DataGridViewCellStyle();
            dgvHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            this.dvList.ColumnHeadersDefaultCellStyle = dgvHeaderStyle;
            this.dvList.RowHeadersVisible = false;
            // Clearing first means a second call would not duplicate the columns; with
            // AutoGenerateColumns off, any other field in the result table stays hidden.
            this.dvList.Columns.Clear();
            this.dvList.Columns.AddRange(new DataGridViewColumn[] { item_noColumn, item_nameColumn, unit_noColumn, item_sizeColumn, sale_priceColumn });
            this.dvList.AutoGenerateColumns = false;
            this.dvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dvList.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            // Replaces the Horizontal setting made in InitializeComponent.
            this.dvList.ScrollBars = ScrollBars.Both;
            this.dvList.BackgroundColor = System.Drawing.Color.White;
            this.dvList.Enabled = true;
            this.dvList.DataSource = this._barcodeDt;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Cleared before any check, so a rejected, failed or empty query leaves giftNo empty.
            this.giftNo = string.Empty;
            string gift_no = this.txtGiftNo.Text;
            if (string.IsNullOrEmpty(gift_no))
            {
                MessageBox.Show("请输入领用券号!", RetailGlobal.AppTitle);
                return;
            }
            string message = string.Empty;

            _barcodeDt = RetailGlobal.ServerBll.QueryGiftItems(gift_no, RetailGlobal.BranchNo, card_id, "1", ref message);
            // A non-empty message is treated as a failure and shown as is, whatever the returned
            // table holds.
            if (message.Length > 0)
            {
                MessageBox.Show(message);
                return;
            }

            if (this._barcodeDt == null || this._barcodeDt.Rows.Count < 1)
            {
                MessageBox.Show("没有可领取的商品!", RetailGlobal.AppTitle);
                return;
            }
            this.giftNo = gift_no;
            // Rebinding swaps the rows only; the columns built by BindShowData stay because
            // AutoGenerateColumns is off.
            this.dvList.DataSource = this._barcodeDt;
        }
        /// <summary>
        /// 确定
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // MultiSelect is off and selection is by full row, so any selected cell identifies the
            // one chosen row.
            if (this.dvList.SelectedCells == null || this.dvList.SelectedCells.Count < 1)
            {
                MessageBox.Show("未选中任何商品，请选择。", RetailGlobal.AppTitle);
                return;
            }
            // item_no and sale_price are read by column name from the row that owns the selected
            // cell, so the order of SelectedCells does not matter.
            this.selectItemNo = SIString.ToDBC(this.dvList.SelectedCells[0].OwningRow.Cells["item_no"].Value.ToString());
            this.selectItemPrice = SIString.TryDec(this.dvList.SelectedCells[0].OwningRow.Cells["sale_price"].Value);
            this.Close();
        }
        /// <summary>
        /// KeyPreview is on, so this runs before the focused control sees the key.
        /// </summary>
        private void FrmGiftCertL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                // F2 queries only while the number box has focus; elsewhere it does nothing.
                if (txtGiftNo.Focused)
                {
                    btnQuery_Click(null, null);
                    return;
                }
            }
            else if (e.KeyCode == Keys.Escape)
            { this.Close(); return; }
            else if (e.KeyCode == Keys.Up)
            {
                // With no rows the key is ignored. Handled is set so the grid does not move the
                // selection a second time, and at the first row the selection stays where it is.
                if (this._barcodeDt != null && this._barcodeDt.Rows.Count != 0)
                {
                    int rowIndex = this.dvList.SelectedCells[0].RowIndex;
                    if (rowIndex > 0)
                    {
                        this.dvList.Rows[rowIndex - 1].Selected = true;
                    }
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (this._barcodeDt != null && this._barcodeDt.Rows.Count != 0)
                {
                    int rowIndex = this.dvList.SelectedCells[0].RowIndex;
                    // Stops at the last row: with 3 rows, row 2 stays selected. Unlike Up, Down
                    // then returns focus to the number box.
                    if (rowIndex != this.dvList.Rows.Count - 1)
                    {
                        this.dvList.Rows[rowIndex + 1].Selected = true;
                    }
                    e.Handled = true; this.txtGiftNo.Focus(); return;
                }
            }
            else if (e.KeyCode == Keys.F10)
            {
                btnKeyBoard_Click(null, null);
                return;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Confirms the selection exactly as btnOk_Click does.
                if (this.dvList.SelectedCells == null || this.dvList.SelectedCells.Count < 1)
                {
                    MessageBox.Show("未选中任何商品，请选择。", RetailGlobal.AppTitle);
                    return;
                }

                this.selectItemNo = SIString.ToDBC(this.dvList.SelectedCells[0].OwningRow.Cells["item_no"].Value.ToString());
                this.selectItemPrice = SIString.TryDec(this.dvList.SelectedCells[0].OwningRow.Cells["sale_price"].Value);
                this.Close();
                return;
            }
            else if (e.KeyCode == Keys.F1)
            {
                txtGiftNo.Focus();
                return;
            }
            else
            {
                // Any other key moves focus to the number box, so typing while the grid has focus
                // goes into it.
                txtGiftNo.Focus();
            }
        }
        /// <summary>
        /// 退出
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// On-screen entry: only an OK result copies cardNo into the number box and runs the query,
        /// while cancelling keeps the old text.
        /// </summary>
        private void btnKeyBoard_Click(object sender, EventArgs e)
        {
            FrmKeyBoard frmKeyBoard = new FrmKeyBoard();
            frmKeyBoard.ShowDialog();
            if (frmKeyBoard.DialogResult == DialogResult.OK)
            {
                this.txtGiftNo.Text = frmKeyBoard.cardNo;
                this.btnQuery_Click(null, null);
            }
        }
        /// <summary>
        /// 释放资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为true；否则为false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds and places the controls and wires their events. KeyPreview routes keys to
        /// FrmGiftCertL_KeyDown, and MultiSelect off on dvList limits the selection to one row. The
        /// chk column is created here but never added to dvList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dvList = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.txtGiftNo = new System.Windows.Forms.TextBox();
            this.chk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new eShop5POS.SmartButton_Cancel();
            this.btnOk = new eShop5POS.SmartButton_OK();
            this.btnQuery = new eShop5POS.SmartLabel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.btnKeyBoard = new eShop5POS.SmartLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.dvList.AllowUserToAddRows = false;
            this.dvList.AllowUserToDeleteRows = false;
            this.dvList.BackgroundColor = System.Drawing.Color.White;
            this.dvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            this.dvList.Location = new System.Drawing.Point(9, 111);
            this.dvList.MultiSelect = false;
            this.dvList.Name = "dvList";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dvList.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dvList.RowTemplate.Height = 23;
            this.dvList.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dvList.Size = new System.Drawing.Size(617, 257);
            this.dvList.TabIndex = 3;

            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(14, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 25;
            this.label2.Text = "券号[F1]：";

            this.txtGiftNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGiftNo.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiftNo.Location = new System.Drawing.Point(77, 65);
            this.txtGiftNo.Name = "txtGiftNo";
            this.txtGiftNo.Size = new System.Drawing.Size(377, 32);
            this.txtGiftNo.TabIndex = 1;

            this.chk.HeaderText = "选择";
            this.chk.Name = "chk";
            this.chk.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.chk.Width = 40;

            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 389);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(155, 12);
            this.label3.TabIndex = 28;
            this.label3.Text = "注：按 ↑ ↓ 键可选中商品";
            this.label3.UseMnemonic = false;

            this.panel1.Controls.Add(this.btnKeyBoard);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.txtGiftNo);
            this.panel1.Controls.Add(this.dvList);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(635, 428);
            this.panel1.TabIndex = 29;

            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(492, 377);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 41);
            this.btnCancel.TabIndex = 32;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Location = new System.Drawing.Point(366, 377);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 41);
            this.btnOk.TabIndex = 31;
            this.btnOk.TabStop = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

            this.btnQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnQuery.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnQuery.BorderColor = System.Drawing.Color.Silver;
            this.btnQuery.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnQuery.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnQuery.ImageWidth = 30;
            this.btnQuery.Location = new System.Drawing.Point(471, 65);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.NextLineTxt = "";
            this.btnQuery.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnQuery.Size = new System.Drawing.Size(70, 32);
            this.btnQuery.TabIndex = 30;
            this.btnQuery.Text = "查询(F2)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);

            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(635, 50);
            this.labelTitle1.TabIndex = 29;
            this.labelTitle1.Text = "领用券";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.btnKeyBoard.BackColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnKeyBoard.BorderColor = System.Drawing.Color.Silver;
            this.btnKeyBoard.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyBoard.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyBoard.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnKeyBoard.ImageWidth = 30;
            this.btnKeyBoard.Location = new System.Drawing.Point(556, 65);
            this.btnKeyBoard.Name = "btnKeyBoard";
            this.btnKeyBoard.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyBoard.NextLineTxt = "";
            this.btnKeyBoard.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnKeyBoard.Size = new System.Drawing.Size(70, 32);
            this.btnKeyBoard.TabIndex = 33;
            this.btnKeyBoard.Text = "键盘(F10)";
            this.btnKeyBoard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKeyBoard.Click += new System.EventHandler(this.btnKeyBoard_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(652, 443);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmGiftCertL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmGiftCertL_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGiftCertL_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
