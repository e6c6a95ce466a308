namespace eShop5POS
{
    partial class FrmVipDec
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
            this.txtCardNo = new eShop5POS.TextBoxEx(this.components);
            this.lblNameCap = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.lblTypeCap = new System.Windows.Forms.Label();
            this.lbType = new System.Windows.Forms.Label();
            this.lblScoreCap = new System.Windows.Forms.Label();
            this.lbScore = new System.Windows.Forms.Label();
            this.lblNumCap = new System.Windows.Forms.Label();
            this.txtNum = new eShop5POS.TextBoxEx(this.components);
            this.lblMemoCap = new System.Windows.Forms.Label();
            this.txtMemo = new eShop5POS.TextBoxEx(this.components);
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
            this.lblTitle.Text = "会员冲减积分";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCardCap
            // 
            this.lblCardCap.Location = new System.Drawing.Point(30, 58);
            this.lblCardCap.Name = "lblCardCap";
            this.lblCardCap.Size = new System.Drawing.Size(80, 20);
            this.lblCardCap.TabIndex = 1;
            this.lblCardCap.Text = "会员卡号：";
            // 
            // txtCardNo
            // 
            this.txtCardNo.Location = new System.Drawing.Point(115, 54);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(255, 21);
            this.txtCardNo.TabIndex = 2;
            this.txtCardNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            // 
            // lblNameCap
            // 
            this.lblNameCap.Location = new System.Drawing.Point(30, 85);
            this.lblNameCap.Name = "lblNameCap";
            this.lblNameCap.Size = new System.Drawing.Size(80, 20);
            this.lblNameCap.TabIndex = 3;
            this.lblNameCap.Text = "会员姓名：";
            // 
            // lbName
            // 
            this.lbName.Location = new System.Drawing.Point(115, 85);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(255, 20);
            this.lbName.TabIndex = 4;
            this.lbName.Text = "";
            // 
            // lblTypeCap
            // 
            this.lblTypeCap.Location = new System.Drawing.Point(30, 110);
            this.lblTypeCap.Name = "lblTypeCap";
            this.lblTypeCap.Size = new System.Drawing.Size(80, 20);
            this.lblTypeCap.TabIndex = 5;
            this.lblTypeCap.Text = "会员等级：";
            // 
            // lbType
            // 
            this.lbType.Location = new System.Drawing.Point(115, 110);
            this.lbType.Name = "lbType";
            this.lbType.Size = new System.Drawing.Size(255, 20);
            this.lbType.TabIndex = 6;
            this.lbType.Text = "";
            // 
            // lblScoreCap
            // 
            this.lblScoreCap.Location = new System.Drawing.Point(30, 135);
            this.lblScoreCap.Name = "lblScoreCap";
            this.lblScoreCap.Size = new System.Drawing.Size(80, 20);
            this.lblScoreCap.TabIndex = 7;
            this.lblScoreCap.Text = "当前积分：";
            // 
            // lbScore
            // 
            this.lbScore.Location = new System.Drawing.Point(115, 135);
            this.lbScore.Name = "lbScore";
            this.lbScore.Size = new System.Drawing.Size(255, 20);
            this.lbScore.TabIndex = 8;
            this.lbScore.Text = "";
            // 
            // lblNumCap
            // 
            this.lblNumCap.Location = new System.Drawing.Point(30, 164);
            this.lblNumCap.Name = "lblNumCap";
            this.lblNumCap.Size = new System.Drawing.Size(80, 20);
            this.lblNumCap.TabIndex = 9;
            this.lblNumCap.Text = "冲减积分：";
            // 
            // txtNum
            // 
            this.txtNum.Location = new System.Drawing.Point(115, 160);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(255, 21);
            this.txtNum.TabIndex = 10;
            this.txtNum.TextType = 6;
            this.txtNum.ImeMode = System.Windows.Forms.ImeMode.Disable;
            // 
            // lblMemoCap
            // 
            this.lblMemoCap.Location = new System.Drawing.Point(30, 194);
            this.lblMemoCap.Name = "lblMemoCap";
            this.lblMemoCap.Size = new System.Drawing.Size(80, 20);
            this.lblMemoCap.TabIndex = 11;
            this.lblMemoCap.Text = "备注：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(115, 190);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(255, 21);
            this.txtMemo.TabIndex = 12;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(190, 240);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 13;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(285, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmVipDec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 290);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.lblMemoCap);
            this.Controls.Add(this.txtNum);
            this.Controls.Add(this.lblNumCap);
            this.Controls.Add(this.lbScore);
            this.Controls.Add(this.lblScoreCap);
            this.Controls.Add(this.lbType);
            this.Controls.Add(this.lblTypeCap);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lblNameCap);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.lblCardCap);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVipDec";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员冲减积分";
            this.Load += new System.EventHandler(this.FrmVipDec_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipDec_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblCardCap;
        private eShop5POS.TextBoxEx txtCardNo;
        private System.Windows.Forms.Label lblNameCap;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lblTypeCap;
        private System.Windows.Forms.Label lbType;
        private System.Windows.Forms.Label lblScoreCap;
        private System.Windows.Forms.Label lbScore;
        private System.Windows.Forms.Label lblNumCap;
        private eShop5POS.TextBoxEx txtNum;
        private System.Windows.Forms.Label lblMemoCap;
        private eShop5POS.TextBoxEx txtMemo;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
