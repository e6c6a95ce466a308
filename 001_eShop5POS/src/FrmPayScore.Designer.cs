namespace eShop5POS
{
    partial class FrmPayScore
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
            this.lblRuleCap = new System.Windows.Forms.Label();
            this.lbRule = new System.Windows.Forms.Label();
            this.lblScoreCap = new System.Windows.Forms.Label();
            this.lbScore = new System.Windows.Forms.Label();
            this.lblMaxCap = new System.Windows.Forms.Label();
            this.lbMaxAmt = new System.Windows.Forms.Label();
            this.lblPayCap = new System.Windows.Forms.Label();
            this.tBxNeedPay = new eShop5POS.TextBoxEx(this.components);
            this.lblMemoCap = new System.Windows.Forms.Label();
            this.tbxMemo = new eShop5POS.TextBoxEx(this.components);
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(400, 40);
            this.lblTitle.Text = "积分付款";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRuleCap
            // 
            this.lblRuleCap.Location = new System.Drawing.Point(30, 58);
            this.lblRuleCap.Name = "lblRuleCap";
            this.lblRuleCap.Size = new System.Drawing.Size(90, 20);
            this.lblRuleCap.TabIndex = 1;
            this.lblRuleCap.Text = "积分兑换规则：";
            // 
            // lbRule
            // 
            this.lbRule.Location = new System.Drawing.Point(125, 58);
            this.lbRule.Name = "lbRule";
            this.lbRule.Size = new System.Drawing.Size(250, 20);
            this.lbRule.TabIndex = 2;
            this.lbRule.Text = "";
            // 
            // lblScoreCap
            // 
            this.lblScoreCap.Location = new System.Drawing.Point(30, 85);
            this.lblScoreCap.Name = "lblScoreCap";
            this.lblScoreCap.Size = new System.Drawing.Size(90, 20);
            this.lblScoreCap.TabIndex = 3;
            this.lblScoreCap.Text = "剩余积分：";
            // 
            // lbScore
            // 
            this.lbScore.Location = new System.Drawing.Point(125, 85);
            this.lbScore.Name = "lbScore";
            this.lbScore.Size = new System.Drawing.Size(250, 20);
            this.lbScore.TabIndex = 4;
            this.lbScore.Text = "";
            // 
            // lblMaxCap
            // 
            this.lblMaxCap.Location = new System.Drawing.Point(30, 112);
            this.lblMaxCap.Name = "lblMaxCap";
            this.lblMaxCap.Size = new System.Drawing.Size(90, 20);
            this.lblMaxCap.TabIndex = 5;
            this.lblMaxCap.Text = "应付金额：";
            // 
            // lbMaxAmt
            // 
            this.lbMaxAmt.Location = new System.Drawing.Point(125, 112);
            this.lbMaxAmt.Name = "lbMaxAmt";
            this.lbMaxAmt.Size = new System.Drawing.Size(250, 20);
            this.lbMaxAmt.TabIndex = 6;
            this.lbMaxAmt.Text = "";
            // 
            // lblPayCap
            // 
            this.lblPayCap.Location = new System.Drawing.Point(30, 141);
            this.lblPayCap.Name = "lblPayCap";
            this.lblPayCap.Size = new System.Drawing.Size(90, 20);
            this.lblPayCap.TabIndex = 7;
            this.lblPayCap.Text = "付款金额：";
            // 
            // tBxNeedPay
            // 
            this.tBxNeedPay.Location = new System.Drawing.Point(125, 137);
            this.tBxNeedPay.Name = "tBxNeedPay";
            this.tBxNeedPay.Size = new System.Drawing.Size(245, 21);
            this.tBxNeedPay.TabIndex = 8;
            this.tBxNeedPay.TextType = 2;
            this.tBxNeedPay.ImeMode = System.Windows.Forms.ImeMode.Disable;
            // 
            // lblMemoCap
            // 
            this.lblMemoCap.Location = new System.Drawing.Point(30, 171);
            this.lblMemoCap.Name = "lblMemoCap";
            this.lblMemoCap.Size = new System.Drawing.Size(90, 20);
            this.lblMemoCap.TabIndex = 9;
            this.lblMemoCap.Text = "备注：";
            // 
            // tbxMemo
            // 
            this.tbxMemo.Location = new System.Drawing.Point(125, 167);
            this.tbxMemo.Name = "tbxMemo";
            this.tbxMemo.Size = new System.Drawing.Size(245, 21);
            this.tbxMemo.TabIndex = 10;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(190, 210);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(285, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmPayScore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 255);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbxMemo);
            this.Controls.Add(this.lblMemoCap);
            this.Controls.Add(this.tBxNeedPay);
            this.Controls.Add(this.lblPayCap);
            this.Controls.Add(this.lbMaxAmt);
            this.Controls.Add(this.lblMaxCap);
            this.Controls.Add(this.lbScore);
            this.Controls.Add(this.lblScoreCap);
            this.Controls.Add(this.lbRule);
            this.Controls.Add(this.lblRuleCap);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPayScore";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "积分付款";
            this.Load += new System.EventHandler(this.FrmPayScore_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayScore_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblRuleCap;
        private System.Windows.Forms.Label lbRule;
        private System.Windows.Forms.Label lblScoreCap;
        private System.Windows.Forms.Label lbScore;
        private System.Windows.Forms.Label lblMaxCap;
        private System.Windows.Forms.Label lbMaxAmt;
        private System.Windows.Forms.Label lblPayCap;
        private eShop5POS.TextBoxEx tBxNeedPay;
        private System.Windows.Forms.Label lblMemoCap;
        private eShop5POS.TextBoxEx tbxMemo;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
