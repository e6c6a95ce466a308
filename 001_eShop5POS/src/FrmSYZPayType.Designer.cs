namespace eShop5POS
{
    partial class FrmSYZPayType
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
            this.lblAmt = new System.Windows.Forms.Label();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new eShop5POS.TextBoxEx(this.components);
            this.btnQr = new eShop5POS.ButtonEx(this.components);
            this.btnCheck = new eShop5POS.ButtonEx(this.components);
            this.picQr = new System.Windows.Forms.PictureBox();
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picQr)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(420, 40);
            this.lblTitle.Text = "电信商户翼支付";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmt
            // 
            this.lblAmt.Location = new System.Drawing.Point(20, 52);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new System.Drawing.Size(380, 25);
            this.lblAmt.TabIndex = 1;
            this.lblAmt.Text = "应付金额：";
            this.lblAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(20, 88);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(60, 20);
            this.lblCode.TabIndex = 2;
            this.lblCode.Text = "付款码：";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(85, 84);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(315, 21);
            this.txtCode.TabIndex = 3;
            this.txtCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            // 
            // btnQr
            // 
            this.btnQr.Location = new System.Drawing.Point(20, 115);
            this.btnQr.Name = "btnQr";
            this.btnQr.Size = new System.Drawing.Size(120, 30);
            this.btnQr.TabIndex = 4;
            this.btnQr.Text = "二维码收款";
            this.btnQr.Click += new System.EventHandler(this.btnQr_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(150, 115);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(120, 30);
            this.btnCheck.TabIndex = 5;
            this.btnCheck.Text = "查询结果";
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // picQr
            // 
            this.picQr.Location = new System.Drawing.Point(110, 155);
            this.picQr.Name = "picQr";
            this.picQr.Size = new System.Drawing.Size(200, 200);
            this.picQr.TabIndex = 6;
            this.picQr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(220, 370);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(315, 370);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmSYZPayType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 415);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.picQr);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnQr);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.lblAmt);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSYZPayType";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "电信商户翼支付";
            this.Load += new System.EventHandler(this.FrmSYZPayType_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSYZPayType_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picQr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblAmt;
        private System.Windows.Forms.Label lblCode;
        private eShop5POS.TextBoxEx txtCode;
        private eShop5POS.ButtonEx btnQr;
        private eShop5POS.ButtonEx btnCheck;
        private System.Windows.Forms.PictureBox picQr;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
