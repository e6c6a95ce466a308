namespace eShop5POS
{
    partial class FrmCustSendQuery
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new LabelTitle(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtFlowNo = new TextBoxEx(this.components);
            this.rbPay = new System.Windows.Forms.RadioButton();
            this.rbReturn = new System.Windows.Forms.RadioButton();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Size = new System.Drawing.Size(420, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "外送单处理";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 66);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "外送单号[F1]：";
            // 
            // txtFlowNo
            // 
            this.txtFlowNo.Location = new System.Drawing.Point(140, 62);
            this.txtFlowNo.Size = new System.Drawing.Size(240, 21);
            this.txtFlowNo.Name = "txtFlowNo";
            this.txtFlowNo.TabIndex = 2;
            // 
            // rbPay
            // 
            this.rbPay.Location = new System.Drawing.Point(60, 104);
            this.rbPay.Size = new System.Drawing.Size(120, 24);
            this.rbPay.Name = "rbPay";
            this.rbPay.TabIndex = 3;
            this.rbPay.Text = "外送回款[F2]";
            this.rbPay.Checked = true;
            // 
            // rbReturn
            // 
            this.rbReturn.Location = new System.Drawing.Point(220, 104);
            this.rbReturn.Size = new System.Drawing.Size(120, 24);
            this.rbReturn.Name = "rbReturn";
            this.rbReturn.TabIndex = 4;
            this.rbReturn.Text = "外送退单[F3]";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(30, 150);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.AutoSize = true;
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "";
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(220, 210);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(320, 210);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmCustSendQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 260);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.rbReturn);
            this.Controls.Add(this.rbPay);
            this.Controls.Add(this.txtFlowNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustSendQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmCustSendQuery";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCustSendQuery_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtFlowNo;
        private System.Windows.Forms.RadioButton rbPay;
        private System.Windows.Forms.RadioButton rbReturn;
        private System.Windows.Forms.Label lblStatus;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
