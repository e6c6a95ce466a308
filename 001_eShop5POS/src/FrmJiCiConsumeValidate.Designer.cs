namespace eShop5POS
{
    partial class FrmJiCiConsumeValidate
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
            this.lblOper = new System.Windows.Forms.Label();
            this.txtOper = new eShop5POS.TextBoxEx(this.components);
            this.lblPwd = new System.Windows.Forms.Label();
            this.txtPwd = new eShop5POS.TextBoxEx(this.components);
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
            this.lblTitle.Size = new System.Drawing.Size(360, 40);
            this.lblTitle.Text = "验证操作员密码";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOper
            // 
            this.lblOper.Location = new System.Drawing.Point(30, 62);
            this.lblOper.Name = "lblOper";
            this.lblOper.Size = new System.Drawing.Size(70, 20);
            this.lblOper.TabIndex = 1;
            this.lblOper.Text = "操作员：";
            // 
            // txtOper
            // 
            this.txtOper.Location = new System.Drawing.Point(105, 58);
            this.txtOper.Name = "txtOper";
            this.txtOper.Size = new System.Drawing.Size(220, 21);
            this.txtOper.TabIndex = 2;
            this.txtOper.ImeMode = System.Windows.Forms.ImeMode.Disable;
            // 
            // lblPwd
            // 
            this.lblPwd.Location = new System.Drawing.Point(30, 92);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(70, 20);
            this.lblPwd.TabIndex = 3;
            this.lblPwd.Text = "密码：";
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(105, 88);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(220, 21);
            this.txtPwd.TabIndex = 4;
            this.txtPwd.PasswordChar = '*';
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(150, 132);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(245, 132);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmJiCiConsumeValidate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 180);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.txtOper);
            this.Controls.Add(this.lblOper);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmJiCiConsumeValidate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "验证操作员密码";
            this.Load += new System.EventHandler(this.FrmJiCiConsumeValidate_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJiCiConsumeValidate_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblOper;
        private eShop5POS.TextBoxEx txtOper;
        private System.Windows.Forms.Label lblPwd;
        private eShop5POS.TextBoxEx txtPwd;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
