namespace eShop5POS
{
    partial class FrmVELREVIAMakeCard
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
            this.txtCardNo = new TextBoxEx(this.components);
            this.btnReadCard = new ButtonEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtName = new TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtMobile = new TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.cboSex = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dtpBirthday = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAddr = new TextBoxEx(this.components);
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
            this.lblTitle.Size = new System.Drawing.Size(460, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "好友邦会员发卡";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 60);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "会员卡号[F1]：";
            // 
            // txtCardNo
            // 
            this.txtCardNo.Location = new System.Drawing.Point(140, 56);
            this.txtCardNo.Size = new System.Drawing.Size(190, 21);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.TabIndex = 2;
            // 
            // btnReadCard
            // 
            this.btnReadCard.Location = new System.Drawing.Point(340, 52);
            this.btnReadCard.Size = new System.Drawing.Size(90, 28);
            this.btnReadCard.Name = "btnReadCard";
            this.btnReadCard.TabIndex = 3;
            this.btnReadCard.Text = "读卡[F5]";
            this.btnReadCard.Click += new System.EventHandler(this.btnReadCard_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 94);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 4;
            this.label2.Text = "会员类型：";
            // 
            // cboType
            // 
            this.cboType.Location = new System.Drawing.Point(140, 90);
            this.cboType.Size = new System.Drawing.Size(190, 20);
            this.cboType.Name = "cboType";
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(30, 128);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 6;
            this.label3.Text = "会员姓名[F2]：";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(140, 124);
            this.txtName.Size = new System.Drawing.Size(190, 21);
            this.txtName.Name = "txtName";
            this.txtName.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(30, 162);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.TabIndex = 8;
            this.label4.Text = "手机号码[F3]：";
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new System.Drawing.Point(140, 158);
            this.txtMobile.Size = new System.Drawing.Size(190, 21);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(30, 196);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.TabIndex = 10;
            this.label5.Text = "性    别：";
            // 
            // cboSex
            // 
            this.cboSex.Location = new System.Drawing.Point(140, 192);
            this.cboSex.Size = new System.Drawing.Size(80, 20);
            this.cboSex.Name = "cboSex";
            this.cboSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSex.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(30, 230);
            this.label6.Name = "label6";
            this.label6.AutoSize = true;
            this.label6.TabIndex = 12;
            this.label6.Text = "生    日：";
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.Location = new System.Drawing.Point(140, 226);
            this.dtpBirthday.Size = new System.Drawing.Size(130, 21);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.TabIndex = 13;
            this.dtpBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpBirthday.ShowCheckBox = true;
            this.dtpBirthday.Checked = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(30, 264);
            this.label7.Name = "label7";
            this.label7.AutoSize = true;
            this.label7.TabIndex = 14;
            this.label7.Text = "地    址[F4]：";
            // 
            // txtAddr
            // 
            this.txtAddr.Location = new System.Drawing.Point(140, 260);
            this.txtAddr.Size = new System.Drawing.Size(290, 21);
            this.txtAddr.Name = "txtAddr";
            this.txtAddr.TabIndex = 15;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(260, 330);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 330);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmVELREVIAMakeCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 380);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtAddr);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dtpBirthday);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cboSex);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnReadCard);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVELREVIAMakeCard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVELREVIAMakeCard";
            this.Load += new System.EventHandler(this.FrmVELREVIAMakeCard_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVELREVIAMakeCard_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtCardNo;
        private ButtonEx btnReadCard;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtName;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtMobile;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboSex;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dtpBirthday;
        private System.Windows.Forms.Label label7;
        private TextBoxEx txtAddr;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
