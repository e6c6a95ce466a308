namespace eShop5POS
{
    partial class FrmPaySavCard
    {
        private System.ComponentModel.IContainer components = null;
        private LabelTitle lbTitle;
        private System.Windows.Forms.Label lbCardNoCaption;
        private System.Windows.Forms.TextBox tbxCardNo;
        private System.Windows.Forms.Label lbPassCaption;
        private System.Windows.Forms.TextBox tbxPass;
        private System.Windows.Forms.Label lbNameCaption;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbId;
        private System.Windows.Forms.Label lbRemainCaption;
        private System.Windows.Forms.Label lbRemain;
        private System.Windows.Forms.Label lbMaxAmtCaption;
        private System.Windows.Forms.Label lbMaxAmt;
        private System.Windows.Forms.Label lbAmtCaption;
        private System.Windows.Forms.TextBox tbxAmt;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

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
            this.lbTitle = new LabelTitle(this.components);
            this.lbCardNoCaption = new System.Windows.Forms.Label();
            this.tbxCardNo = new System.Windows.Forms.TextBox();
            this.lbPassCaption = new System.Windows.Forms.Label();
            this.tbxPass = new System.Windows.Forms.TextBox();
            this.lbNameCaption = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.lbId = new System.Windows.Forms.Label();
            this.lbRemainCaption = new System.Windows.Forms.Label();
            this.lbRemain = new System.Windows.Forms.Label();
            this.lbMaxAmtCaption = new System.Windows.Forms.Label();
            this.lbMaxAmt = new System.Windows.Forms.Label();
            this.lbAmtCaption = new System.Windows.Forms.Label();
            this.tbxAmt = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(420, 36);
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbCardNoCaption.Location = new System.Drawing.Point(12, 50);
            this.lbCardNoCaption.Size = new System.Drawing.Size(80, 26);
            this.lbCardNoCaption.Text = "卡号：";
            this.lbCardNoCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tbxCardNo.Font = new System.Drawing.Font("宋体", 14F);
            this.tbxCardNo.Location = new System.Drawing.Point(96, 48);
            this.tbxCardNo.Name = "tbxCardNo";
            this.tbxCardNo.Size = new System.Drawing.Size(220, 29);
            this.tbxCardNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxCardNo_KeyDown);
            this.lbPassCaption.Location = new System.Drawing.Point(12, 86);
            this.lbPassCaption.Size = new System.Drawing.Size(80, 26);
            this.lbPassCaption.Text = "密码：";
            this.lbPassCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tbxPass.Font = new System.Drawing.Font("宋体", 14F);
            this.tbxPass.Location = new System.Drawing.Point(96, 84);
            this.tbxPass.Name = "tbxPass";
            this.tbxPass.PasswordChar = '*';
            this.tbxPass.Size = new System.Drawing.Size(220, 29);
            this.lbNameCaption.Location = new System.Drawing.Point(12, 122);
            this.lbNameCaption.Size = new System.Drawing.Size(80, 22);
            this.lbNameCaption.Text = "姓名：";
            this.lbNameCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbName.Location = new System.Drawing.Point(96, 122);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(120, 22);
            this.lbId.Location = new System.Drawing.Point(220, 122);
            this.lbId.Name = "lbId";
            this.lbId.Size = new System.Drawing.Size(190, 22);
            this.lbRemainCaption.Location = new System.Drawing.Point(12, 150);
            this.lbRemainCaption.Size = new System.Drawing.Size(80, 26);
            this.lbRemainCaption.Text = "余额：";
            this.lbRemainCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbRemain.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.lbRemain.Location = new System.Drawing.Point(96, 150);
            this.lbRemain.Name = "lbRemain";
            this.lbRemain.Size = new System.Drawing.Size(110, 26);
            this.lbMaxAmtCaption.Location = new System.Drawing.Point(210, 150);
            this.lbMaxAmtCaption.Size = new System.Drawing.Size(70, 26);
            this.lbMaxAmtCaption.Text = "应付：";
            this.lbMaxAmtCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbMaxAmt.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.lbMaxAmt.Location = new System.Drawing.Point(284, 150);
            this.lbMaxAmt.Name = "lbMaxAmt";
            this.lbMaxAmt.Size = new System.Drawing.Size(120, 26);
            this.lbAmtCaption.Location = new System.Drawing.Point(12, 186);
            this.lbAmtCaption.Size = new System.Drawing.Size(80, 26);
            this.lbAmtCaption.Text = "现付：";
            this.lbAmtCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tbxAmt.Font = new System.Drawing.Font("宋体", 14F);
            this.tbxAmt.Location = new System.Drawing.Point(96, 184);
            this.tbxAmt.Name = "tbxAmt";
            this.tbxAmt.Size = new System.Drawing.Size(220, 29);
            this.btnOk.Location = new System.Drawing.Point(200, 230);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 32);
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(306, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.Text = "取消(Esc)";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 276);
            this.Controls.Add(this.tbxCardNo);
            this.Controls.Add(this.lbCardNoCaption);
            this.Controls.Add(this.lbPassCaption);
            this.Controls.Add(this.tbxPass);
            this.Controls.Add(this.lbNameCaption);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbId);
            this.Controls.Add(this.lbRemainCaption);
            this.Controls.Add(this.lbRemain);
            this.Controls.Add(this.lbMaxAmtCaption);
            this.Controls.Add(this.lbMaxAmt);
            this.Controls.Add(this.lbAmtCaption);
            this.Controls.Add(this.tbxAmt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPaySavCard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "储值卡付款";
            this.Load += new System.EventHandler(this.FrmPaySavCard_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPaySavCard_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
