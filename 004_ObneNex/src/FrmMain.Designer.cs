namespace ObneNex
{
    partial class FrmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.lblMessage = new System.Windows.Forms.TextBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnGoQueryOrder = new System.Windows.Forms.Button();
            this.pbxKbCancel = new System.Windows.Forms.PictureBox();
            this.pnlQueryOrder = new System.Windows.Forms.Panel();
            this.txtTradeNo = new System.Windows.Forms.TextBox();
            this.txtOutTradeNo = new System.Windows.Forms.TextBox();
            this.btnGoPay = new System.Windows.Forms.Button();
            this.pbxHeaderLogo = new System.Windows.Forms.PictureBox();
            this.pnlBarcode = new System.Windows.Forms.Panel();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.numKeyBoard1 = new NumKeyBoard();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxKbCancel)).BeginInit();
            this.pnlQueryOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeaderLogo)).BeginInit();
            this.pnlBarcode.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(88, 175);
            this.lblMessage.Multiline = true;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.ReadOnly = true;
            this.lblMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.lblMessage.Size = new System.Drawing.Size(360, 58);
            this.lblMessage.TabIndex = 22;
            this.lblMessage.Visible = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnGoQueryOrder);
            this.pnlMain.Controls.Add(this.pbxKbCancel);
            this.pnlMain.Controls.Add(this.pnlQueryOrder);
            this.pnlMain.Controls.Add(this.btnGoPay);
            this.pnlMain.Controls.Add(this.lblMessage);
            this.pnlMain.Controls.Add(this.pbxHeaderLogo);
            this.pnlMain.Controls.Add(this.pnlBarcode);
            this.pnlMain.Controls.Add(this.numKeyBoard1);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(551, 487);
            this.pnlMain.TabIndex = 30;
            // 
            // btnGoQueryOrder
            // 
            this.btnGoQueryOrder.BackgroundImage = global::ObneNex.Properties.Resources.支付宝_手工核销;
            this.btnGoQueryOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnGoQueryOrder.FlatAppearance.BorderSize = 0;
            this.btnGoQueryOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGoQueryOrder.Location = new System.Drawing.Point(419, 17);
            this.btnGoQueryOrder.Name = "btnGoQueryOrder";
            this.btnGoQueryOrder.Size = new System.Drawing.Size(122, 40);
            this.btnGoQueryOrder.TabIndex = 28;
            this.btnGoQueryOrder.UseVisualStyleBackColor = true;
            this.btnGoQueryOrder.Visible = false;
            this.btnGoQueryOrder.Click += new System.EventHandler(this.btnGoQueryOrder_Click);
            // 
            // pbxKbCancel
            // 
            this.pbxKbCancel.Image = global::ObneNex.Properties.Resources.支付宝键盘取消;
            this.pbxKbCancel.Location = new System.Drawing.Point(378, 310);
            this.pbxKbCancel.Name = "pbxKbCancel";
            this.pbxKbCancel.Size = new System.Drawing.Size(70, 69);
            this.pbxKbCancel.TabIndex = 23;
            this.pbxKbCancel.TabStop = false;
            this.pbxKbCancel.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // pnlQueryOrder
            // 
            this.pnlQueryOrder.BackColor = System.Drawing.Color.Transparent;
            this.pnlQueryOrder.BackgroundImage = global::ObneNex.Properties.Resources.输入框核销;
            this.pnlQueryOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlQueryOrder.Controls.Add(this.txtTradeNo);
            this.pnlQueryOrder.Controls.Add(this.txtOutTradeNo);
            this.pnlQueryOrder.Location = new System.Drawing.Point(554, 22);
            this.pnlQueryOrder.Name = "pnlQueryOrder";
            this.pnlQueryOrder.Size = new System.Drawing.Size(360, 94);
            this.pnlQueryOrder.TabIndex = 29;
            this.pnlQueryOrder.Visible = false;
            // 
            // txtTradeNo
            // 
            this.txtTradeNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTradeNo.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.txtTradeNo.Location = new System.Drawing.Point(90, 57);
            this.txtTradeNo.Name = "txtTradeNo";
            this.txtTradeNo.Size = new System.Drawing.Size(243, 32);
            this.txtTradeNo.TabIndex = 21;
            // 
            // txtOutTradeNo
            // 
            this.txtOutTradeNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOutTradeNo.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold);
            this.txtOutTradeNo.Location = new System.Drawing.Point(91, 4);
            this.txtOutTradeNo.Name = "txtOutTradeNo";
            this.txtOutTradeNo.Size = new System.Drawing.Size(243, 32);
            this.txtOutTradeNo.TabIndex = 20;
            // 
            // btnGoPay
            // 
            this.btnGoPay.BackColor = System.Drawing.Color.Transparent;
            this.btnGoPay.BackgroundImage = global::ObneNex.Properties.Resources.支付宝_返回;
            this.btnGoPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnGoPay.FlatAppearance.BorderSize = 0;
            this.btnGoPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGoPay.Location = new System.Drawing.Point(291, 16);
            this.btnGoPay.Name = "btnGoPay";
            this.btnGoPay.Size = new System.Drawing.Size(89, 41);
            this.btnGoPay.TabIndex = 28;
            this.btnGoPay.UseVisualStyleBackColor = false;
            this.btnGoPay.Click += new System.EventHandler(this.btnGoPay_Click);
            // 
            // pbxHeaderLogo
            // 
            this.pbxHeaderLogo.Image = global::ObneNex.Properties.Resources.支付宝0_1_;
            this.pbxHeaderLogo.Location = new System.Drawing.Point(0, 0);
            this.pbxHeaderLogo.Name = "pbxHeaderLogo";
            this.pbxHeaderLogo.Size = new System.Drawing.Size(551, 71);
            this.pbxHeaderLogo.TabIndex = 31;
            this.pbxHeaderLogo.TabStop = false;
            // 
            // pnlBarcode
            // 
            this.pnlBarcode.BackColor = System.Drawing.Color.Transparent;
            this.pnlBarcode.BackgroundImage = global::ObneNex.Properties.Resources.输入框支付;
            this.pnlBarcode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlBarcode.Controls.Add(this.txtBarCode);
            this.pnlBarcode.Controls.Add(this.txtAmt);
            this.pnlBarcode.Location = new System.Drawing.Point(88, 79);
            this.pnlBarcode.Name = "pnlBarcode";
            this.pnlBarcode.Size = new System.Drawing.Size(360, 94);
            this.pnlBarcode.TabIndex = 25;
            // 
            // txtBarCode
            // 
            this.txtBarCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBarCode.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarCode.Location = new System.Drawing.Point(85, 58);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(272, 30);
            this.txtBarCode.TabIndex = 0;
            // 
            // txtAmt
            // 
            this.txtAmt.BackColor = System.Drawing.SystemColors.Window;
            this.txtAmt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAmt.Font = new System.Drawing.Font("宋体", 21F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAmt.Location = new System.Drawing.Point(89, 1);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.ReadOnly = true;
            this.txtAmt.Size = new System.Drawing.Size(255, 37);
            this.txtAmt.TabIndex = 18;
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.Transparent;
            this.numKeyBoard1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.numKeyBoard1.Location = new System.Drawing.Point(85, 239);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(360, 212);
            this.numKeyBoard1.TabIndex = 32;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(553, 490);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "支付宝2.0";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxKbCancel)).EndInit();
            this.pnlQueryOrder.ResumeLayout(false);
            this.pnlQueryOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeaderLogo)).EndInit();
            this.pnlBarcode.ResumeLayout(false);
            this.pnlBarcode.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox txtAmt;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.TextBox lblMessage;
        private System.Windows.Forms.PictureBox pbxKbCancel;
        private System.Windows.Forms.Panel pnlBarcode;
        private System.Windows.Forms.Button btnGoQueryOrder;
        private System.Windows.Forms.Panel pnlQueryOrder;
        private System.Windows.Forms.TextBox txtTradeNo;
        private System.Windows.Forms.Button btnGoPay;
        private System.Windows.Forms.TextBox txtOutTradeNo;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.PictureBox pbxHeaderLogo;
        private NumKeyBoard numKeyBoard1;
    }
}
