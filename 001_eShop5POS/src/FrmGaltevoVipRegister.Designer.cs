namespace eShop5POS
{
    partial class FrmGaltevoVipRegister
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
            this.txtMobile = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtName = new TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.cboSex = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpBirthday = new System.Windows.Forms.DateTimePicker();
            this.lblInfo = new System.Windows.Forms.Label();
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
            this.lblTitle.Text = "绿地会员注册";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 64);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "手机号码[F1]：";
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new System.Drawing.Point(140, 60);
            this.txtMobile.Size = new System.Drawing.Size(200, 21);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 98);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "会员姓名[F2]：";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(140, 94);
            this.txtName.Size = new System.Drawing.Size(200, 21);
            this.txtName.Name = "txtName";
            this.txtName.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(30, 132);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 5;
            this.label3.Text = "性    别：";
            // 
            // cboSex
            // 
            this.cboSex.Location = new System.Drawing.Point(140, 128);
            this.cboSex.Size = new System.Drawing.Size(80, 20);
            this.cboSex.Name = "cboSex";
            this.cboSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSex.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(30, 166);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.TabIndex = 7;
            this.label4.Text = "生    日：";
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.Location = new System.Drawing.Point(140, 162);
            this.dtpBirthday.Size = new System.Drawing.Size(130, 21);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.TabIndex = 8;
            this.dtpBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(30, 204);
            this.lblInfo.Size = new System.Drawing.Size(360, 40);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.TabIndex = 9;
            this.lblInfo.Text = "";
            this.lblInfo.ForeColor = System.Drawing.Color.Red;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(220, 270);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(320, 270);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmGaltevoVipRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 320);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.dtpBirthday);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboSex);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGaltevoVipRegister";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmGaltevoVipRegister";
            this.Load += new System.EventHandler(this.FrmGaltevoVipRegister_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGaltevoVipRegister_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtMobile;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboSex;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpBirthday;
        private System.Windows.Forms.Label lblInfo;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
