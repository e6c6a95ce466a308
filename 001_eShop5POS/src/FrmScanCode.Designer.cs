namespace eShop5POS
{
    partial class FrmScanCode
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
            this.txtCodeNo = new TextBoxEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.smartNumKeyBoard1 = new eShop5POS.UI.SmartNumKeyBoard();
            this.labelTitle1 = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCodeNo
            // 
            this.txtCodeNo.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCodeNo.Location = new System.Drawing.Point(15, 63);
            this.txtCodeNo.Name = "txtCodeNo";
            this.txtCodeNo.Size = new System.Drawing.Size(398, 32);
            this.txtCodeNo.TabIndex = 0;
            this.txtCodeNo.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtCodeNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardId_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(199, 151);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(103, 151);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 30);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.smartNumKeyBoard1);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.txtCodeNo);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 332);
            this.panel1.TabIndex = 7;
            // 
            // smartNumKeyBoard1
            // 
            this.smartNumKeyBoard1.Location = new System.Drawing.Point(15, 101);
            this.smartNumKeyBoard1.Name = "smartNumKeyBoard1";
            this.smartNumKeyBoard1.Size = new System.Drawing.Size(398, 216);
            this.smartNumKeyBoard1.TabIndex = 8;
            this.smartNumKeyBoard1.Click += new System.EventHandler(this.keyBoard1_Click);
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(430, 50);
            this.labelTitle1.TabIndex = 7;
            this.labelTitle1.Text = "二维码输入";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmScanCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 346);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmScanCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmScanCode_FormClosing);
            this.Load += new System.EventHandler(this.FrmScanCode_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private TextBoxEx txtCodeNo;
        private ButtonEx btnCancel;
        private ButtonEx btnOK;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private eShop5POS.UI.SmartNumKeyBoard smartNumKeyBoard1;
    }
}
