namespace eShop5POS
{
    partial class FrmGWQAmtQuery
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
            this.lblCardCap = new System.Windows.Forms.Label();
            this.lbCardNo = new System.Windows.Forms.Label();
            this.lblNameCap = new System.Windows.Forms.Label();
            this.lbVipName = new System.Windows.Forms.Label();
            this.lblGwqCap = new System.Windows.Forms.Label();
            this.lbGwqAmt = new System.Windows.Forms.Label();
            this.lblSaleCap = new System.Windows.Forms.Label();
            this.lbSaleAmt = new System.Windows.Forms.Label();
            this.lblUseCap = new System.Windows.Forms.Label();
            this.lbUseAmt = new System.Windows.Forms.Label();
            this.btnClose = new eShop5POS.ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(360, 40);
            this.lblTitle.Text = "领购券余额查询";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCardCap
            // 
            this.lblCardCap.Location = new System.Drawing.Point(30, 58);
            this.lblCardCap.Name = "lblCardCap";
            this.lblCardCap.Size = new System.Drawing.Size(90, 20);
            this.lblCardCap.TabIndex = 1;
            this.lblCardCap.Text = "会员卡号：";
            // 
            // lbCardNo
            // 
            this.lbCardNo.Location = new System.Drawing.Point(125, 58);
            this.lbCardNo.Name = "lbCardNo";
            this.lbCardNo.Size = new System.Drawing.Size(210, 20);
            this.lbCardNo.TabIndex = 2;
            this.lbCardNo.Text = "";
            // 
            // lblNameCap
            // 
            this.lblNameCap.Location = new System.Drawing.Point(30, 83);
            this.lblNameCap.Name = "lblNameCap";
            this.lblNameCap.Size = new System.Drawing.Size(90, 20);
            this.lblNameCap.TabIndex = 3;
            this.lblNameCap.Text = "会员姓名：";
            // 
            // lbVipName
            // 
            this.lbVipName.Location = new System.Drawing.Point(125, 83);
            this.lbVipName.Name = "lbVipName";
            this.lbVipName.Size = new System.Drawing.Size(210, 20);
            this.lbVipName.TabIndex = 4;
            this.lbVipName.Text = "";
            // 
            // lblGwqCap
            // 
            this.lblGwqCap.Location = new System.Drawing.Point(30, 108);
            this.lblGwqCap.Name = "lblGwqCap";
            this.lblGwqCap.Size = new System.Drawing.Size(90, 20);
            this.lblGwqCap.TabIndex = 5;
            this.lblGwqCap.Text = "领购券余额：";
            // 
            // lbGwqAmt
            // 
            this.lbGwqAmt.Location = new System.Drawing.Point(125, 108);
            this.lbGwqAmt.Name = "lbGwqAmt";
            this.lbGwqAmt.Size = new System.Drawing.Size(210, 20);
            this.lbGwqAmt.TabIndex = 6;
            this.lbGwqAmt.Text = "";
            // 
            // lblSaleCap
            // 
            this.lblSaleCap.Location = new System.Drawing.Point(30, 133);
            this.lblSaleCap.Name = "lblSaleCap";
            this.lblSaleCap.Size = new System.Drawing.Size(90, 20);
            this.lblSaleCap.TabIndex = 7;
            this.lblSaleCap.Text = "本单金额：";
            // 
            // lbSaleAmt
            // 
            this.lbSaleAmt.Location = new System.Drawing.Point(125, 133);
            this.lbSaleAmt.Name = "lbSaleAmt";
            this.lbSaleAmt.Size = new System.Drawing.Size(210, 20);
            this.lbSaleAmt.TabIndex = 8;
            this.lbSaleAmt.Text = "";
            // 
            // lblUseCap
            // 
            this.lblUseCap.Location = new System.Drawing.Point(30, 158);
            this.lblUseCap.Name = "lblUseCap";
            this.lblUseCap.Size = new System.Drawing.Size(90, 20);
            this.lblUseCap.TabIndex = 9;
            this.lblUseCap.Text = "本单可用：";
            // 
            // lbUseAmt
            // 
            this.lbUseAmt.Location = new System.Drawing.Point(125, 158);
            this.lbUseAmt.Name = "lbUseAmt";
            this.lbUseAmt.Size = new System.Drawing.Size(210, 20);
            this.lbUseAmt.TabIndex = 10;
            this.lbUseAmt.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(250, 200);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 30);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "关闭(Esc)";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmGWQAmtQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 245);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lbUseAmt);
            this.Controls.Add(this.lblUseCap);
            this.Controls.Add(this.lbSaleAmt);
            this.Controls.Add(this.lblSaleCap);
            this.Controls.Add(this.lbGwqAmt);
            this.Controls.Add(this.lblGwqCap);
            this.Controls.Add(this.lbVipName);
            this.Controls.Add(this.lblNameCap);
            this.Controls.Add(this.lbCardNo);
            this.Controls.Add(this.lblCardCap);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGWQAmtQuery";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "领购券余额查询";
            this.Load += new System.EventHandler(this.FrmGWQAmtQuery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGWQAmtQuery_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblCardCap;
        private System.Windows.Forms.Label lbCardNo;
        private System.Windows.Forms.Label lblNameCap;
        private System.Windows.Forms.Label lbVipName;
        private System.Windows.Forms.Label lblGwqCap;
        private System.Windows.Forms.Label lbGwqAmt;
        private System.Windows.Forms.Label lblSaleCap;
        private System.Windows.Forms.Label lbSaleAmt;
        private System.Windows.Forms.Label lblUseCap;
        private System.Windows.Forms.Label lbUseAmt;
        private eShop5POS.ButtonEx btnClose;
    }
}
