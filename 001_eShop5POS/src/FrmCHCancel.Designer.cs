namespace eShop5POS
{
    partial class FrmCHCancel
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
            this.lblSheetNo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblContact = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cboReason = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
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
            this.lblTitle.Size = new System.Drawing.Size(440, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "外卖单取消";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 58);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "订单号：";
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.Location = new System.Drawing.Point(110, 58);
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.AutoSize = true;
            this.lblSheetNo.TabIndex = 2;
            this.lblSheetNo.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 84);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "联系人：";
            // 
            // lblContact
            // 
            this.lblContact.Location = new System.Drawing.Point(110, 84);
            this.lblContact.Name = "lblContact";
            this.lblContact.AutoSize = true;
            this.lblContact.TabIndex = 4;
            this.lblContact.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(30, 110);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 5;
            this.label3.Text = "电  话：";
            // 
            // lblPhone
            // 
            this.lblPhone.Location = new System.Drawing.Point(110, 110);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.AutoSize = true;
            this.lblPhone.TabIndex = 6;
            this.lblPhone.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(30, 140);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.TabIndex = 7;
            this.label4.Text = "取消原因[F1]：";
            // 
            // cboReason
            // 
            this.cboReason.Location = new System.Drawing.Point(30, 160);
            this.cboReason.Size = new System.Drawing.Size(380, 20);
            this.cboReason.Name = "cboReason";
            this.cboReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboReason.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(30, 200);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.TabIndex = 9;
            this.label5.Text = "原因不能为空，将同步到外卖平台。";
            this.label5.ForeColor = System.Drawing.Color.Gray;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(240, 250);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(340, 250);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmCHCancel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 300);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboReason);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblContact);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblSheetNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCHCancel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmCHCancel";
            this.Load += new System.EventHandler(this.FrmCHCancel_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCHCancel_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSheetNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblContact;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboReason;
        private System.Windows.Forms.Label label5;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
