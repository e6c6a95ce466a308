/*
 * Shows the line items of one tax ticket in a grid with read-only number and code boxes. The
 * two-argument constructor stores the ticket number and code. On Load they are copied into the
 * text boxes, and InitColumn binds an empty five-column table so the grid's headers, widths and
 * cell style can be set. SetData then rebinds the grid to the table the server returns for the
 * ticket number. The ticket code is only displayed and is not used in the lookup, and both Esc and
 * the close button close the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    public class FrmTaxTicketDetail : FrmBase
    {
        private System.ComponentModel.IContainer components;
        private DataGridView gv_detail;
        private Label lbTicket_no;
        private TextBox txt_Ticket_no;
        private Label lbTicket_code;
        private TextBox txt_Ticket_code;
        private Button btnClose;
        private Panel panel1;
        private LabelTitle labelTitle1;

        #region 字段&属性
        /// <summary>
        /// 发票号
        /// </summary>
        private string _ticket_no { get; set; }

        /// <summary>
        /// 发票编码
        /// </summary>
        private string _ticket_code { get; set; }

        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves both ticket fields null, so Load shows empty boxes and SetData passes a null
        /// number to the server lookup.
        /// </summary>
        public FrmTaxTicketDetail()
        {
            InitializeComponent();
        }
        public FrmTaxTicketDetail(string ticket_no, string ticket_code)
        {
            InitializeComponent();
            this._ticket_no = ticket_no;
            this._ticket_code = ticket_code;
        }
        #endregion

        #region 事件
        /// <summary>
        /// The order matters: InitColumn binds an empty table, so running it after SetData would
        /// replace the server rows with an empty grid.
        /// </summary>
        private void FrmTaxTicketDetail_Load(object sender, EventArgs e)
        {
            txt_Ticket_no.Text = _ticket_no;
            txt_Ticket_code.Text = _ticket_code;
            InitColumn();
            SetData();
        }

        private void InitColumn()
        {
            // One style object is shared by all five columns: left-aligned, and formatted N2 (two
            // decimals with group separators) wherever a cell holds a numeric value.
            DataGridViewCellStyle _gvcellStyle = new DataGridViewCellStyle();

            _gvcellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _gvcellStyle.Format = "N2";

            DataTable dt = new DataTable();

            if (dt.Columns.Count <= 0)
            {
                dt.Columns.Add("item_no");
                dt.Columns.Add("item_name");
                dt.Columns.Add("sale_qnty");
                dt.Columns.Add("sale_price");
                dt.Columns.Add("sale_money");
            }
            // Binding makes the grid generate one column per table column, which is what lets the
            // lookups by name below find them.
            gv_detail.DataSource = dt;

            gv_detail.Columns["item_no"].HeaderText = "货号";
            gv_detail.Columns["item_no"].Width = 155;
            gv_detail.Columns["item_no"].DefaultCellStyle = _gvcellStyle;

            gv_detail.Columns["item_name"].HeaderText = "品名";
            gv_detail.Columns["item_name"].Width = 120;
            gv_detail.Columns["item_name"].DefaultCellStyle = _gvcellStyle;

            gv_detail.Columns["sale_qnty"].HeaderText = "数量";
            gv_detail.Columns["sale_qnty"].Width = 120;
            gv_detail.Columns["sale_qnty"].DefaultCellStyle = _gvcellStyle;

            gv_detail.Columns["sale_price"].HeaderText = "零售价";
            gv_detail.Columns["sale_price"].Width = 100;
            gv_detail.Columns["sale_price"].DefaultCellStyle = _gvcellStyle;

            gv_detail.Columns["sale_money"].HeaderText = "金额";
            gv_detail.Columns["sale_money"].Width = 120;
            gv_detail.Columns["sale_money"].DefaultCellStyle = _gvcellStyle;
        }
        #endregion

        #region 获取数据
        private void SetData()
        {
            // Looks up by ticket number only, and the returned table replaces the empty one bound
            // in InitColumn.
            DataTable dt = RetailGlobal.ServerBll.FindTicketDetail(_ticket_no);
            gv_detail.DataSource = dt;
        }
        #endregion

        private void FrmTaxTicketDetail_KeyDown(object sender, KeyEventArgs e)
        {
            // This fires even while a child control has focus, because KeyPreview is set in
            // InitializeComponent.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnClose = new Button();
            this.txt_Ticket_code = new TextBox();
            this.lbTicket_code = new Label();
            this.txt_Ticket_no = new TextBox();
            this.lbTicket_no = new Label();
            this.gv_detail = new DataGridView();
            this.panel1 = new Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            ((ISupportInitialize)(this.gv_detail)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(515, 54);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(102, 44);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "关闭(Esc)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // txt_Ticket_code
            // 
            this.txt_Ticket_code.Location = new Point(318, 66);
            this.txt_Ticket_code.Name = "txt_Ticket_code";
            this.txt_Ticket_code.ReadOnly = true;
            this.txt_Ticket_code.Size = new Size(181, 21);
            this.txt_Ticket_code.TabIndex = 4;
            // 
            // lbTicket_code
            // 
            this.lbTicket_code.AutoSize = true;
            this.lbTicket_code.Location = new Point(247, 70);
            this.lbTicket_code.Name = "lbTicket_code";
            this.lbTicket_code.Size = new Size(65, 12);
            this.lbTicket_code.TabIndex = 3;
            this.lbTicket_code.Text = "发票编号：";
            // 
            // txt_Ticket_no
            // 
            this.txt_Ticket_no.Location = new Point(70, 66);
            this.txt_Ticket_no.Name = "txt_Ticket_no";
            this.txt_Ticket_no.ReadOnly = true;
            this.txt_Ticket_no.Size = new Size(160, 21);
            this.txt_Ticket_no.TabIndex = 2;
            // 
            // lbTicket_no
            // 
            this.lbTicket_no.AutoSize = true;
            this.lbTicket_no.Location = new Point(17, 70);
            this.lbTicket_no.Name = "lbTicket_no";
            this.lbTicket_no.Size = new Size(47, 12);
            this.lbTicket_no.TabIndex = 1;
            this.lbTicket_no.Text = "发票号:";
            // 
            // gv_detail
            // 
            this.gv_detail.AllowUserToAddRows = false;
            this.gv_detail.BackgroundColor = Color.White;
            this.gv_detail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gv_detail.Location = new Point(1, 102);
            this.gv_detail.Name = "gv_detail";
            this.gv_detail.RowTemplate.Height = 23;
            this.gv_detail.Size = new Size(622, 291);
            this.gv_detail.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.gv_detail);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.lbTicket_no);
            this.panel1.Controls.Add(this.txt_Ticket_code);
            this.panel1.Controls.Add(this.txt_Ticket_no);
            this.panel1.Controls.Add(this.lbTicket_code);
            this.panel1.Location = new Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(623, 394);
            this.panel1.TabIndex = 6;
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
            this.labelTitle1.Size = new Size(623, 50);
            this.labelTitle1.TabIndex = 6;
            this.labelTitle1.Text = "发票明细";
            this.labelTitle1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmTaxTicketDetail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.BackColor = Color.White;
            this.ClientSize = new Size(637, 409);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmTaxTicketDetail";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "   [发票明细]";
            this.Load += new EventHandler(this.FrmTaxTicketDetail_Load);
            this.KeyDown += new KeyEventHandler(this.FrmTaxTicketDetail_KeyDown);
            ((ISupportInitialize)(this.gv_detail)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
