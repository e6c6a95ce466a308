/*
 * Shows the service-count records for one member card in a read-only grid. The constructor stores
 * the card number. On Load, the number is read back through CardNo, which converts it with
 * SIString.ToDBC, and is written into the read-only text box. If that box is non-empty the search
 * runs at once. SearchData gets a DataTable and a status code from RetailGlobal.Bll.GetVipJici. It
 * either shows a message for an error code or binds the grid to a narrowed copy of the table. F2
 * and Esc in the grid search again or close the form.
 */
namespace eShop5POS
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmVipJici : FrmBase
    {
        private FrmMask _frmMask;
        private string _cardNo;
        private bool _isCancel;
        private IContainer components;
        private DataGridViewTextBoxColumn Column0;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column8;
        private ButtonEx btnEsc;
        private ButtonEx btnSearch;
        private MyDataGridView dgvGoods;
        private Label label1;
        private Label lbTitle;
        private PanelEx panelEx1;
        private TextBoxEx txtFlowNO;

        public FrmVipJici(string cardNo)
        {
            // Starts true and is set true again on Load; IsCancel exposes it.
            this._isCancel = true;
            this._cardNo = string.Empty;
            this._cardNo = cardNo;
            this.InitializeComponent();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The empty argument selects the branch in SearchData that reads the card number from
            // the text box.
            this.SearchData("");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void dgvGoods_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    this.btnSearch_Click(null, null);
                    break;

                case Keys.Escape:
                    this.btnEsc_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// Closes the mask form when one is set, so it does not stay open after this dialog.
        /// </summary>
        private void FrmVipJici_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._frmMask != null)
            {
                this._frmMask.Close();
            }
        }

        private void FrmVipJici_Load(object sender, EventArgs e)
        {
            this.Text = RetailGlobal.AppTitle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            // The ?? keeps the text box from getting null, so the emptiness test below compares
            // real strings.
            this.txtFlowNO.Text = this.CardNo ?? "";
            this.txtFlowNO.Focus();
            this._isCancel = true;
            // The search runs automatically only when a card number was supplied; otherwise it
            // waits for F2 or the button.
            if (this.txtFlowNO.Text != "")
            {
                this.SearchData("");
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            this.lbTitle = new System.Windows.Forms.Label();
            this.panelEx1 = new PanelEx(this.components);
            this.txtFlowNO = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnEsc = new ButtonEx(this.components);
            this.btnSearch = new ButtonEx(this.components);
            this.dgvGoods = new MyDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvGoods).BeginInit();
            base.SuspendLayout();
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(0x99, 0x99, 0x99);
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(5, 7);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(0x2fb, 0x21);
            this.lbTitle.TabIndex = 10;
            this.lbTitle.Text = "会员计次信息查询";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(0xee, 0xee, 0xee);
            this.panelEx1.BackgroundColor = System.Drawing.Color.FromArgb(15, 0xba, 0xff);
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(0xa5, 0xac, 0xb5);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.txtFlowNO);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.btnEsc);
            this.panelEx1.Controls.Add(this.btnSearch);
            this.panelEx1.DisplayBorder = DisplayBorder.Hide;
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new System.Drawing.Point(5, 0x2e);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = RoundStyle.None;
            this.panelEx1.Size = new System.Drawing.Size(0x2fb, 0x33);
            this.panelEx1.TabIndex = 15;
            this.txtFlowNO.Location = new System.Drawing.Point(0x67, 0x11);
            this.txtFlowNO.Name = "txtFlowNO";
            this.txtFlowNO.ReadOnly = true;
            this.txtFlowNO.Size = new System.Drawing.Size(0x1d0, 0x15);
            this.txtFlowNO.TabIndex = 1;
            this.txtFlowNO.TextMargin = new System.Windows.Forms.Padding(0);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0x27, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x41, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "会员卡号：";
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.ForeColor = System.Drawing.Color.Transparent;
            this.btnEsc.Location = new System.Drawing.Point(0x28f, 13);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(0x48, 0x1b);
            this.btnEsc.TabIndex = 3;
            this.btnEsc.Text = "取消(ESC)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(0x23e, 13);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(0x4b, 0x1b);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "查询(F2)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.dgvGoods.AllowUserToAddRows = false;
            this.dgvGoods.AllowUserToDeleteRows = false;
            this.dgvGoods.AllowUserToOrderColumns = true;
            this.dgvGoods.AllowUserToResizeRows = false;
            this.dgvGoods.BackgroundColor = System.Drawing.Color.White;
            this.dgvGoods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = System.Drawing.SystemColors.Control;
            style.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x86);
            style.ForeColor = System.Drawing.SystemColors.WindowText;
            style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            style.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            style.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoods.ColumnHeadersDefaultCellStyle = style;
            this.dgvGoods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGoods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Column1, this.Column0, this.Column2, this.Column3, this.Column6, this.Column4, this.Column5, this.Column8 });
            this.dgvGoods.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvGoods.Location = new System.Drawing.Point(5, 0x6d);
            this.dgvGoods.MultiSelect = false;
            this.dgvGoods.Name = "dgvGoods";
            this.dgvGoods.ReadOnly = true;
            this.dgvGoods.RowHeadersVisible = false;
            this.dgvGoods.RowTemplate.Height = 0x17;
            this.dgvGoods.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoods.Size = new System.Drawing.Size(0x2fb, 270);
            this.dgvGoods.TabIndex = 4;
            this.dgvGoods.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvGoods_KeyDown);
            this.Column1.DataPropertyName = "sheet_no";
            this.Column1.HeaderText = "单号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 140;
            this.Column0.DataPropertyName = "cust_name";
            this.Column0.HeaderText = "客户名称";
            this.Column0.Name = "Column0";
            this.Column0.ReadOnly = true;
            this.Column0.Width = 80;
            this.Column2.DataPropertyName = "server_id";
            this.Column2.HeaderText = "项目类型";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column3.DataPropertyName = "server_name";
            this.Column3.HeaderText = "服务项目";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column6.DataPropertyName = "real_money";
            style2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column6.DefaultCellStyle = style2;
            this.Column6.HeaderText = "实收金额";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 80;
            this.Column4.DataPropertyName = "consum_count";
            style3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column4.DefaultCellStyle = style3;
            this.Column4.HeaderText = "项目次数";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 80;
            this.Column5.DataPropertyName = "remain_count";
            style4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column5.DefaultCellStyle = style4;
            this.Column5.HeaderText = "剩余次数";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 80;
            this.Column8.DataPropertyName = "valid_date";
            style5.Format = "d";
            style5.NullValue = null;
            this.Column8.DefaultCellStyle = style5;
            this.Column8.HeaderText = "有效日期";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0xee, 0xee, 0xee);
            base.CancelButton = this.btnEsc;
            base.ClientSize = new System.Drawing.Size(0x306, 0x184);
            base.Controls.Add(this.dgvGoods);
            base.Controls.Add(this.panelEx1);
            base.Controls.Add(this.lbTitle);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            base.KeyPreview = true;
            this.Name = "FrmVipJici";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipJici_FormClosing);
            base.Load += new System.EventHandler(this.FrmVipJici_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvGoods).EndInit();
            base.ResumeLayout(false);
        }

        public bool IsCancel
        {
            get
            {
                return this._isCancel;
            }
        }

        /// <summary>
        /// Converts the stored number with SIString.ToDBC on every read; the _cardNo field itself
        /// is left unchanged.
        /// </summary>
        public string CardNo
        {
            get
            {
                return SIString.ToDBC(this._cardNo);
            }
        }

        private void SearchData(string strFlowNo="")
        {
            DataTable vipJici = null;
            // Starts at "0", so when the service is not called neither error message is shown.
            string message = "0";
            
            if (string.IsNullOrEmpty(strFlowNo))
            {
                vipJici = RetailGlobal.Bll.GetVipJici(this.txtFlowNO.Text.Trim(), out message);
            }
            // Codes "1" and "2" are reported as errors; any other value, such as the initial "0",
            // goes to the binding branch.
            if ("1".Equals(message))
            {
                MessageBox.Show("该会员卡不存在或未查到该商品的会员消费信息", RetailGlobal.AppTitle);
            }
            else if ("2".Equals(message))
            {
                MessageBox.Show("该会员卡状态不正常", RetailGlobal.AppTitle);
            }
            else
            {
                string[] columns = new string[] { "sheet_no", "cust_name", "server_id", "server_name", "real_money", "consum_count", "remain_count", "valid_date" };
                if (string.IsNullOrEmpty(strFlowNo))
                {
                    // ToTable(true, columns) builds a new table with only these eight columns and
                    // distinct rows, so rows identical in all eight appear once. The names match
                    // the grid columns' DataPropertyName values.
                    this.dgvGoods.DataSource = vipJici.DefaultView.ToTable(true, columns);
                }
                
            }
        }
    }
}
