namespace eShop5POS
{
    partial class FrmJSFBindMobile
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
            this.lblMobile = new System.Windows.Forms.Label();
            this.txtMobile = new eShop5POS.TextBoxEx(this.components);
            this.lblTip = new System.Windows.Forms.Label();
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
            this.lblTitle.Text = "绑定手机号";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMobile
            // 
            this.lblMobile.Location = new System.Drawing.Point(20, 62);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new System.Drawing.Size(70, 20);
            this.lblMobile.TabIndex = 1;
            this.lblMobile.Text = "手机号：";
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new System.Drawing.Point(95, 58);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(285, 21);
            this.txtMobile.TabIndex = 2;
            this.txtMobile.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtMobile.MaxLength = 11;
            // 
            // lblTip
            // 
            this.lblTip.Location = new System.Drawing.Point(95, 88);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(285, 20);
            this.lblTip.TabIndex = 3;
            this.lblTip.Text = "可由顾客在人脸设备上输入";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(200, 120);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(295, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmJSFBindMobile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 165);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.lblMobile);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmJSFBindMobile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "绑定手机号";
            this.Load += new System.EventHandler(this.FrmJSFBindMobile_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJSFBindMobile_KeyDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmJSFBindMobile_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblMobile;
        private eShop5POS.TextBoxEx txtMobile;
        private System.Windows.Forms.Label lblTip;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
