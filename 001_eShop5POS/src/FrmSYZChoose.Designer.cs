namespace eShop5POS
{
    partial class FrmSYZChoose
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new eShop5POS.LabelTitle(this.components);
            this.btnQuery = new eShop5POS.ButtonEx(this.components);
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.btnBill = new eShop5POS.ButtonEx(this.components);
            this.gvBill = new System.Windows.Forms.DataGridView();
            this.lblTradeNo = new System.Windows.Forms.Label();
            this.txtTradeNo = new eShop5POS.TextBoxEx(this.components);
            this.lblRefund = new System.Windows.Forms.Label();
            this.txtRefund = new eShop5POS.TextBoxEx(this.components);
            this.btnRefund = new eShop5POS.ButtonEx(this.components);
            this.btnClose = new eShop5POS.ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gvBill)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(640, 40);
            this.lblTitle.Text = "电信商户翼支付";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(20, 52);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(110, 30);
            this.btnQuery.TabIndex = 1;
            this.btnQuery.Text = "订单查询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(160, 60);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(65, 20);
            this.lblDate.TabIndex = 2;
            this.lblDate.Text = "对账日期：";
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(225, 56);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(130, 21);
            this.dtpDate.TabIndex = 3;
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // btnBill
            // 
            this.btnBill.Location = new System.Drawing.Point(365, 52);
            this.btnBill.Name = "btnBill";
            this.btnBill.Size = new System.Drawing.Size(110, 30);
            this.btnBill.TabIndex = 4;
            this.btnBill.Text = "订单对账";
            this.btnBill.Click += new System.EventHandler(this.btnBill_Click);
            // 
            // gvBill
            // 
            this.gvBill.Location = new System.Drawing.Point(20, 92);
            this.gvBill.Name = "gvBill";
            this.gvBill.Size = new System.Drawing.Size(600, 235);
            this.gvBill.TabIndex = 5;
            this.gvBill.AllowUserToAddRows = false;
            this.gvBill.AllowUserToDeleteRows = false;
            this.gvBill.AllowUserToResizeRows = false;
            this.gvBill.BackgroundColor = System.Drawing.Color.White;
            this.gvBill.MultiSelect = false;
            this.gvBill.RowHeadersVisible = false;
            this.gvBill.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvBill.ReadOnly = true;
            this.gvBill.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvBill_CellDoubleClick);
            // 
            // lblTradeNo
            // 
            this.lblTradeNo.Location = new System.Drawing.Point(20, 345);
            this.lblTradeNo.Name = "lblTradeNo";
            this.lblTradeNo.Size = new System.Drawing.Size(75, 20);
            this.lblTradeNo.TabIndex = 6;
            this.lblTradeNo.Text = "商户订单号：";
            // 
            // txtTradeNo
            // 
            this.txtTradeNo.Location = new System.Drawing.Point(95, 341);
            this.txtTradeNo.Name = "txtTradeNo";
            this.txtTradeNo.Size = new System.Drawing.Size(180, 21);
            this.txtTradeNo.TabIndex = 7;
            // 
            // lblRefund
            // 
            this.lblRefund.Location = new System.Drawing.Point(290, 345);
            this.lblRefund.Name = "lblRefund";
            this.lblRefund.Size = new System.Drawing.Size(65, 20);
            this.lblRefund.TabIndex = 8;
            this.lblRefund.Text = "退款金额：";
            // 
            // txtRefund
            // 
            this.txtRefund.Location = new System.Drawing.Point(355, 341);
            this.txtRefund.Name = "txtRefund";
            this.txtRefund.Size = new System.Drawing.Size(100, 21);
            this.txtRefund.TabIndex = 9;
            this.txtRefund.TextType = 2;
            // 
            // btnRefund
            // 
            this.btnRefund.Location = new System.Drawing.Point(470, 337);
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.Size = new System.Drawing.Size(110, 30);
            this.btnRefund.TabIndex = 10;
            this.btnRefund.Text = "申请退款";
            this.btnRefund.Click += new System.EventHandler(this.btnRefund_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(520, 390);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "关闭(Esc)";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmSYZChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 435);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRefund);
            this.Controls.Add(this.txtRefund);
            this.Controls.Add(this.lblRefund);
            this.Controls.Add(this.txtTradeNo);
            this.Controls.Add(this.lblTradeNo);
            this.Controls.Add(this.gvBill);
            this.Controls.Add(this.btnBill);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSYZChoose";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "电信商户翼支付";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSYZChoose_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvBill)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private eShop5POS.ButtonEx btnQuery;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private eShop5POS.ButtonEx btnBill;
        private System.Windows.Forms.DataGridView gvBill;
        private System.Windows.Forms.Label lblTradeNo;
        private eShop5POS.TextBoxEx txtTradeNo;
        private System.Windows.Forms.Label lblRefund;
        private eShop5POS.TextBoxEx txtRefund;
        private eShop5POS.ButtonEx btnRefund;
        private eShop5POS.ButtonEx btnClose;
    }
}
