namespace eShop5POS
{
    partial class FrmVipChange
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
            this.lblOldCap = new System.Windows.Forms.Label();
            this.txtOldCard = new eShop5POS.TextBoxEx(this.components);
            this.lblNameCap = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.lblTypeCap = new System.Windows.Forms.Label();
            this.lbType = new System.Windows.Forms.Label();
            this.lblAmtCap = new System.Windows.Forms.Label();
            this.lbAmt = new System.Windows.Forms.Label();
            this.lblNewCap = new System.Windows.Forms.Label();
            this.txtNewCard = new eShop5POS.TextBoxEx(this.components);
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
            this.lblTitle.Text = "会员换卡";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOldCap
            // 
            this.lblOldCap.Location = new System.Drawing.Point(30, 58);
            this.lblOldCap.Name = "lblOldCap";
            this.lblOldCap.Size = new System.Drawing.Size(80, 20);
            this.lblOldCap.TabIndex = 1;
            this.lblOldCap.Text = "原卡号：";
            // 
            // txtOldCard
            // 
            this.txtOldCard.Location = new System.Drawing.Point(115, 54);
            this.txtOldCard.Name = "txtOldCard";
            this.txtOldCard.Size = new System.Drawing.Size(255, 21);
            this.txtOldCard.TabIndex = 2;
            this.txtOldCard.ImeMode = System.Windows.Forms.ImeMode.Disable;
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
            // lblAmtCap
            // 
            this.lblAmtCap.Location = new System.Drawing.Point(30, 135);
            this.lblAmtCap.Name = "lblAmtCap";
            this.lblAmtCap.Size = new System.Drawing.Size(80, 20);
            this.lblAmtCap.TabIndex = 7;
            this.lblAmtCap.Text = "余额/积分：";
            // 
            // lbAmt
            // 
            this.lbAmt.Location = new System.Drawing.Point(115, 135);
            this.lbAmt.Name = "lbAmt";
            this.lbAmt.Size = new System.Drawing.Size(255, 20);
            this.lbAmt.TabIndex = 8;
            this.lbAmt.Text = "";
            // 
            // lblNewCap
            // 
            this.lblNewCap.Location = new System.Drawing.Point(30, 164);
            this.lblNewCap.Name = "lblNewCap";
            this.lblNewCap.Size = new System.Drawing.Size(80, 20);
            this.lblNewCap.TabIndex = 9;
            this.lblNewCap.Text = "新卡号：";
            // 
            // txtNewCard
            // 
            this.txtNewCard.Location = new System.Drawing.Point(115, 160);
            this.txtNewCard.Name = "txtNewCard";
            this.txtNewCard.Size = new System.Drawing.Size(255, 21);
            this.txtNewCard.TabIndex = 10;
            this.txtNewCard.ImeMode = System.Windows.Forms.ImeMode.Disable;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(190, 205);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(285, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmVipChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 255);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtNewCard);
            this.Controls.Add(this.lblNewCap);
            this.Controls.Add(this.lbAmt);
            this.Controls.Add(this.lblAmtCap);
            this.Controls.Add(this.lbType);
            this.Controls.Add(this.lblTypeCap);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lblNameCap);
            this.Controls.Add(this.txtOldCard);
            this.Controls.Add(this.lblOldCap);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVipChange";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员换卡";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipChange_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblOldCap;
        private eShop5POS.TextBoxEx txtOldCard;
        private System.Windows.Forms.Label lblNameCap;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lblTypeCap;
        private System.Windows.Forms.Label lbType;
        private System.Windows.Forms.Label lblAmtCap;
        private System.Windows.Forms.Label lbAmt;
        private System.Windows.Forms.Label lblNewCap;
        private eShop5POS.TextBoxEx txtNewCard;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
