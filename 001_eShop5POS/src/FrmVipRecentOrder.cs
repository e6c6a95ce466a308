/*
 * Shows a member card's recent sales in a borderless dialog, with one grid listing the sale flows
 * and a second grid listing the item lines of the flow selected in the first. The constructor
 * stores the card number. Load puts it in the read-only text box and, if it is not empty, runs
 * SearchData, which fills the master grid from RetailGlobal.Bll.GetVipLastFlow. Every change of
 * master selection calls LoadFlowDetails, which reads the flow number from cell 0 of the current
 * row and fills the detail grid. The Escape key or the cancel button ends the dialog with Cancel.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
namespace eShop5POS
{
    /// <summary>
    /// 会员近期购买查询窗体
    /// </summary>
    public class FrmVipRecentOrder : FrmBase
    {
        private FrmMask _frmMask;
        private System.ComponentModel.IContainer components;
        private ButtonEx btnEsc;
        private Label lbTitle;
        private ButtonEx btnSearch;
        private TextBoxEx txtFlowNO;
        private Label label1;
        private PanelEx panelEx1;
        private MyDataGridView dgvFlowMaster;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column0;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn card_no;
        private DataGridViewTextBoxColumn Column4;
        private MyDataGridView dgvFlowDetail;
        private DataGridViewTextBoxColumn column12;
        private DataGridViewTextBoxColumn column15;
        private DataGridViewTextBoxColumn column16;
        private DataGridViewTextBoxColumn column17;
        private DataGridViewTextBoxColumn sale_man;
        private DataGridViewTextBoxColumn column18;
        private DataGridViewTextBoxColumn column19;
        private DataGridViewTextBoxColumn column20;

        public bool IsCancel
        {
            get { return _isCancel; }
        }

        public string CardNo
        {
            // Returns the card number given to the constructor after passing it through
            // SIString.ToDBC; Load reads this value rather than the raw field.
            get { return SIString.ToDBC(_cardNo); }
        }

        private bool _isCancel = true;
        private string _cardNo = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="cardNo">会员卡号</param>
        public FrmVipRecentOrder(string cardNo)
        {
            _cardNo = cardNo;
            InitializeComponent();

        }

        private void FrmVipRecentOrder_Load(object sender, EventArgs e)
        {
            this.Text = RetailGlobal.AppTitle;
     
            // Master column 0 is flow_no and column 1 is rdm_no (see the AddRange order in
            // InitializeComponent). Both branches show the receipt number and hide the flow number
            // in the master grid. They differ only in the detail grid's flow_no column, which is
            // hidden when PrintRdmNo and EnRandomNum are both set.
            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                dgvFlowMaster.Columns[1].Visible = true;
                dgvFlowMaster.Columns[0].Visible = false;
                dgvFlowDetail.Columns[0].Visible = false;
            }
            else
            {
                dgvFlowMaster.Columns[1].Visible = true;
                dgvFlowMaster.Columns[0].Visible = false;
                dgvFlowDetail.Columns[0].Visible = true;
            }

            MaximizeBox = false;
            MinimizeBox = false;
            txtFlowNO.Text = CardNo ?? "";
            txtFlowNO.Focus();
            _isCancel = true;
            // An empty card number skips the query, so both grids stay unbound until Search is
            // pressed.
            if (txtFlowNO.Text != "")
            {
                SearchData("");
            }
        }

        private void LoadFlowNO()
        {
            DataTable dt = RetailGlobal.Bll.GetSaleMaxFlowAllId(RetailGlobal.BranchNo, RetailGlobal.CashierNo);
            string[] strcolumns = { "flow_no", "rdm_no", "oper_date", "cashier_no", "card_no", "sale_amount", "pay_name", "pay_amount" };
            dgvFlowMaster.DataSource = dt.DefaultView.ToTable(false, strcolumns);

            if (dgvFlowMaster.Rows.Count == 0)
                return;

            int current = dgvFlowMaster.CurrentRow.Index;
            string theFlowNO = dgvFlowMaster.Rows[current].Cells[0].Value.ToString();
            txtFlowNO.Text = theFlowNO;
            LoadFlowDetails();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData("");
        }

        /// <summary>
        /// Callers pass only "", which runs the card query. With a non-empty value, no query runs,
        /// dt stays null, and the result code stays "0". The master grid then keeps its rows and
        /// only the details reload.
        /// </summary>
        private void SearchData(string strFlowNo = "")
        {
            string strResult = "0";
            DataTable dt = null;

            if (string.IsNullOrEmpty(strFlowNo))
            {
                dt = RetailGlobal.Bll.GetVipLastFlow(txtFlowNO.Text.Trim(), out strResult);
            }

            // Codes "1" and "2" show a message and return without rebinding, so any rows from an
            // earlier search remain. Every other code binds the result.
            if ("1".Equals(strResult))
            {
                MessageBox.Show("该会员卡不存在或未查到该商品的会员消费信息", RetailGlobal.AppTitle);
                return;
            }
            if ("2".Equals(strResult))
            {
                MessageBox.Show("该会员卡状态不正常", RetailGlobal.AppTitle);
                return;
            }
            string[] strcolumns = { "flow_no", "rdm_no", "oper_date", "cashier_no", "card_no", "sale_amount" };
            if (string.IsNullOrEmpty(strFlowNo))
            {

                // Passing true to ToTable keeps only distinct rows over these six columns. Two
                // query rows for the same flow that differ only in another column collapse into
                // one master row.
                dgvFlowMaster.DataSource = dt.DefaultView.ToTable(true, strcolumns);
            }
            LoadFlowDetails();
        }

        private void LoadFlowDetails()
        {
            DataTable dt = new DataTable();
            string strFlowNO = string.Empty;
            // Cell 0 holds flow_no even when that column is hidden, so the lookup key does not
            // depend on which columns Load made visible.
            if (dgvFlowMaster.Rows.Count > 0)
            {
                int current = dgvFlowMaster.CurrentRow.Index;
                strFlowNO = dgvFlowMaster.Rows[current].Cells[0].Value.ToString();
                dt = RetailGlobal.Bll.GetSaleFlowDetails(strFlowNO);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Blank salesperson codes and the code "9999" are left as they are. Any other
                    // code is replaced row by row with the name from GetSalerName.
                    if (dt.Rows[i]["sale_man"].ToString().Trim() != "")
                    {
                        if (dt.Rows[i]["sale_man"].ToString().Trim() == "9999")
                        {
                            dt.Rows[i]["sale_man"] = "9999";
                        }
                        else
                        {
                            dt.Rows[i]["sale_man"] = RetailGlobal.Bll.GetSalerName(dt.Rows[i]["sale_man"].ToString().Trim());
                        }
                    }
                }

            }
            else
            {
                // With no master rows, the query still runs with an empty flow number so that the
                // table keeps its columns. Clear then drops the rows. ToTable below needs every
                // listed column to exist.
                dt = RetailGlobal.Bll.GetSaleFlowDetails(strFlowNO);
                dt.Clear();
            }  
            string[] strcolumns = { "flow_no", "item_no", "item_name", "sale_man", "source_price", "sale_price", "sale_qnty", "sale_money" };
            dgvFlowDetail.DataSource = dt.DefaultView.ToTable(false, strcolumns);


        }

        /// <summary>
        /// Rebinding the master DataSource also raises this event, so a search can load the details
        /// more than once.
        /// </summary>
        private void dgvFlowMaster_SelectionChanged(object sender, EventArgs e)
        {
            LoadFlowDetails();
        }

        private void dgvFlowMaster_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Setting DialogResult on a form shown with ShowDialog closes it. This mirrors
                    // btnEsc, the form's CancelButton.
                    DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void dgvFlowDetail_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void FrmVipRecentOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form, if one is set, together with this dialog.
            if (_frmMask != null)
                _frmMask.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout only. The card box is read-only, so the card number comes only from the
        /// constructor. KeyPreview is on, and btnEsc is both the CancelButton and a Cancel
        /// DialogResult button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            this.btnEsc = new ButtonEx(this.components);
            this.lbTitle = new Label();
            this.btnSearch = new ButtonEx(this.components);
            this.txtFlowNO = new TextBoxEx(this.components);
            this.label1 = new Label();
            this.panelEx1 = new PanelEx(this.components);
            this.dgvFlowMaster = new MyDataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column0 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.card_no = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.dgvFlowDetail = new MyDataGridView();
            this.column12 = new DataGridViewTextBoxColumn();
            this.column15 = new DataGridViewTextBoxColumn();
            this.column16 = new DataGridViewTextBoxColumn();
            this.column17 = new DataGridViewTextBoxColumn();
            this.sale_man = new DataGridViewTextBoxColumn();
            this.column18 = new DataGridViewTextBoxColumn();
            this.column19 = new DataGridViewTextBoxColumn();
            this.column20 = new DataGridViewTextBoxColumn();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = DialogResult.Cancel;
            this.btnEsc.ForeColor = Color.Transparent;
            this.btnEsc.Location = new Point(620, 13);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new Size(72, 27);
            this.btnEsc.TabIndex = 3;
            this.btnEsc.Text = "取消(ESC)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new EventHandler(this.btnEsc_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = Color.FromArgb(153, 153, 153);
            this.lbTitle.BorderStyle = BorderStyle.FixedSingle;
            this.lbTitle.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = Color.White;
            this.lbTitle.Location = new Point(6, 8);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new Size(713, 33);
            this.lbTitle.TabIndex = 7;
            this.lbTitle.Text = "会员近期购买查询";
            this.lbTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = Color.Transparent;
            this.btnSearch.Location = new Point(539, 13);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(75, 27);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "查询(F2)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // txtFlowNO
            // 
            this.txtFlowNO.Location = new Point(105, 17);
            this.txtFlowNO.Name = "txtFlowNO";
            this.txtFlowNO.ReadOnly = true;
            this.txtFlowNO.Size = new Size(426, 21);
            this.txtFlowNO.TabIndex = 1;
            this.txtFlowNO.TextMargin = new Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(34, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "会员卡号：";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = Color.FromArgb(238, 238, 238);
            this.panelEx1.BackgroundColor = Color.FromArgb(15, 186, 255);
            this.panelEx1.BorderColor = Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = DockStyle.None;
            this.panelEx1.Controls.Add(this.txtFlowNO);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.btnEsc);
            this.panelEx1.Controls.Add(this.btnSearch);
            this.panelEx1.DisplayBorder = DisplayBorder.Hide;
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new Point(6, 45);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = RoundStyle.None;
            this.panelEx1.Size = new Size(713, 52);
            this.panelEx1.TabIndex = 12;
            // 
            // dgvFlowMaster
            // 
            this.dgvFlowMaster.AllowUserToAddRows = false;
            this.dgvFlowMaster.AllowUserToDeleteRows = false;
            this.dgvFlowMaster.AllowUserToOrderColumns = true;
            this.dgvFlowMaster.AllowUserToResizeRows = false;
            this.dgvFlowMaster.BackgroundColor = Color.White;
            this.dgvFlowMaster.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvFlowMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFlowMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFlowMaster.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column0,
            this.Column2,
            this.Column3,
            this.card_no,
            this.Column4});
            this.dgvFlowMaster.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvFlowMaster.Location = new Point(6, 115);
            this.dgvFlowMaster.MultiSelect = false;
            this.dgvFlowMaster.Name = "dgvFlowMaster";
            this.dgvFlowMaster.ReadOnly = true;
            this.dgvFlowMaster.RowHeadersVisible = false;
            this.dgvFlowMaster.RowTemplate.Height = 23;
            this.dgvFlowMaster.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvFlowMaster.Size = new Size(713, 159);
            this.dgvFlowMaster.TabIndex = 4;
            this.dgvFlowMaster.SelectionChanged += new EventHandler(this.dgvFlowMaster_SelectionChanged);
            this.dgvFlowMaster.KeyDown += new KeyEventHandler(this.dgvFlowMaster_KeyDown);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "flow_no";
            this.Column1.FillWeight = 220F;
            this.Column1.HeaderText = "流水号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 130;
            // 
            // Column0
            // 
            this.Column0.DataPropertyName = "rdm_no";
            this.Column0.HeaderText = "小票号";
            this.Column0.Name = "Column0";
            this.Column0.ReadOnly = true;
            this.Column0.Width = 130;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "oper_date";
            this.Column2.FillWeight = 200F;
            this.Column2.HeaderText = "销售时间";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 120;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "cashier_no";
            this.Column3.FillWeight = 200F;
            this.Column3.HeaderText = "收银员";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // card_no
            // 
            this.card_no.DataPropertyName = "card_no";
            this.card_no.HeaderText = "会员卡号";
            this.card_no.Name = "card_no";
            this.card_no.ReadOnly = true;
            this.card_no.Width = 200;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "sale_amount";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            this.Column4.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column4.HeaderText = "单据金额";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 150;
            // 
            // dgvFlowDetail
            // 
            this.dgvFlowDetail.AllowUserToAddRows = false;
            this.dgvFlowDetail.AllowUserToDeleteRows = false;
            this.dgvFlowDetail.AllowUserToOrderColumns = true;
            this.dgvFlowDetail.AllowUserToResizeRows = false;
            this.dgvFlowDetail.BackgroundColor = Color.White;
            this.dgvFlowDetail.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvFlowDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFlowDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFlowDetail.Columns.AddRange(new DataGridViewColumn[] {
            this.column12,
            this.column15,
            this.column16,
            this.column17,
            this.sale_man,
            this.column18,
            this.column19,
            this.column20});
            this.dgvFlowDetail.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvFlowDetail.Location = new Point(6, 289);
            this.dgvFlowDetail.MultiSelect = false;
            this.dgvFlowDetail.Name = "dgvFlowDetail";
            this.dgvFlowDetail.ReadOnly = true;
            this.dgvFlowDetail.RowHeadersVisible = false;
            this.dgvFlowDetail.RowTemplate.Height = 23;
            this.dgvFlowDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvFlowDetail.Size = new Size(713, 184);
            this.dgvFlowDetail.TabIndex = 5;
            this.dgvFlowDetail.KeyDown += new KeyEventHandler(this.dgvFlowDetail_KeyDown);
            // 
            // column12
            // 
            this.column12.DataPropertyName = "flow_no";
            this.column12.HeaderText = "流水号";
            this.column12.Name = "column12";
            this.column12.ReadOnly = true;
            this.column12.Width = 130;
            // 
            // column15
            // 
            this.column15.DataPropertyName = "item_no";
            this.column15.HeaderText = "货号";
            this.column15.Name = "column15";
            this.column15.ReadOnly = true;
            // 
            // column16
            // 
            this.column16.DataPropertyName = "item_name";
            this.column16.HeaderText = "品名";
            this.column16.Name = "column16";
            this.column16.ReadOnly = true;
            this.column16.Width = 150;
            // 
            // column17
            // 
            this.column17.DataPropertyName = "source_price";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            this.column17.DefaultCellStyle = dataGridViewCellStyle4;
            this.column17.HeaderText = "原价";
            this.column17.Name = "column17";
            this.column17.ReadOnly = true;
            this.column17.Width = 90;
            // 
            // sale_man
            // 
            this.sale_man.DataPropertyName = "sale_man";
            this.sale_man.HeaderText = "营业员";
            this.sale_man.Name = "sale_man";
            this.sale_man.ReadOnly = true;
            this.sale_man.Width = 70;
            // 
            // column18
            // 
            this.column18.DataPropertyName = "sale_price";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            this.column18.DefaultCellStyle = dataGridViewCellStyle5;
            this.column18.HeaderText = "售价";
            this.column18.Name = "column18";
            this.column18.ReadOnly = true;
            this.column18.Width = 90;
            // 
            // column19
            // 
            this.column19.DataPropertyName = "sale_qnty";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            this.column19.DefaultCellStyle = dataGridViewCellStyle6;
            this.column19.HeaderText = "数量";
            this.column19.Name = "column19";
            this.column19.ReadOnly = true;
            this.column19.Width = 85;
            // 
            // column20
            // 
            this.column20.DataPropertyName = "sale_money";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.column20.DefaultCellStyle = dataGridViewCellStyle7;
            this.column20.HeaderText = "金额";
            this.column20.Name = "column20";
            this.column20.ReadOnly = true;
            // 
            // FrmVipRecentOrder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(238, 238, 238);
            this.CancelButton = this.btnEsc;
            this.ClientSize = new Size(725, 482);
            this.Controls.Add(this.dgvFlowMaster);
            this.Controls.Add(this.dgvFlowDetail);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ImeMode = ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmVipRecentOrder";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.FrmVipRecentOrder_FormClosing);
            this.Load += new EventHandler(this.FrmVipRecentOrder_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowDetail)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
