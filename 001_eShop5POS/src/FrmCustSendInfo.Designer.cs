namespace eShop5POS
{
    partial class FrmCustSendInfo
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
            this.txtCustName = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtCustMan = new TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.txtCustTel = new TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtCustAddr = new TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.txtOther1 = new TextBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.txtTakeChange = new TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.txtSendOper = new TextBoxEx(this.components);
            this.lblSendOperName = new System.Windows.Forms.Label();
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
            this.lblTitle.Text = "外送信息";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 60);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "客户名称[F1]：";
            // 
            // txtCustName
            // 
            this.txtCustName.Location = new System.Drawing.Point(150, 56);
            this.txtCustName.Size = new System.Drawing.Size(260, 21);
            this.txtCustName.Name = "txtCustName";
            this.txtCustName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 90);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "联 系 人[F2]：";
            // 
            // txtCustMan
            // 
            this.txtCustMan.Location = new System.Drawing.Point(150, 86);
            this.txtCustMan.Size = new System.Drawing.Size(260, 21);
            this.txtCustMan.Name = "txtCustMan";
            this.txtCustMan.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(30, 120);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 5;
            this.label3.Text = "客户电话[F3]：";
            // 
            // txtCustTel
            // 
            this.txtCustTel.Location = new System.Drawing.Point(150, 116);
            this.txtCustTel.Size = new System.Drawing.Size(260, 21);
            this.txtCustTel.Name = "txtCustTel";
            this.txtCustTel.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(30, 150);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.TabIndex = 7;
            this.label4.Text = "客户地址[F4]：";
            // 
            // txtCustAddr
            // 
            this.txtCustAddr.Location = new System.Drawing.Point(150, 146);
            this.txtCustAddr.Size = new System.Drawing.Size(260, 21);
            this.txtCustAddr.Name = "txtCustAddr";
            this.txtCustAddr.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(30, 180);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.TabIndex = 9;
            this.label5.Text = "备    注[F5]：";
            // 
            // txtOther1
            // 
            this.txtOther1.Location = new System.Drawing.Point(150, 176);
            this.txtOther1.Size = new System.Drawing.Size(260, 21);
            this.txtOther1.Name = "txtOther1";
            this.txtOther1.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(30, 210);
            this.label6.Name = "label6";
            this.label6.AutoSize = true;
            this.label6.TabIndex = 11;
            this.label6.Text = "零钞金额[F6]：";
            // 
            // txtTakeChange
            // 
            this.txtTakeChange.Location = new System.Drawing.Point(150, 206);
            this.txtTakeChange.Size = new System.Drawing.Size(120, 21);
            this.txtTakeChange.Name = "txtTakeChange";
            this.txtTakeChange.TabIndex = 12;
            this.txtTakeChange.TextType = 2;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(30, 240);
            this.label7.Name = "label7";
            this.label7.AutoSize = true;
            this.label7.TabIndex = 13;
            this.label7.Text = "送 货 员[F7]：";
            // 
            // txtSendOper
            // 
            this.txtSendOper.Location = new System.Drawing.Point(150, 236);
            this.txtSendOper.Size = new System.Drawing.Size(120, 21);
            this.txtSendOper.Name = "txtSendOper";
            this.txtSendOper.TabIndex = 14;
            this.txtSendOper.Leave += new System.EventHandler(this.txtSendOper_Leave);
            // 
            // lblSendOperName
            // 
            this.lblSendOperName.Location = new System.Drawing.Point(280, 240);
            this.lblSendOperName.Name = "lblSendOperName";
            this.lblSendOperName.AutoSize = true;
            this.lblSendOperName.TabIndex = 15;
            this.lblSendOperName.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(260, 350);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 350);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmCustSendInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 400);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblSendOperName);
            this.Controls.Add(this.txtSendOper);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtTakeChange);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtOther1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtCustAddr);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCustTel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCustMan);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCustName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustSendInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmCustSendInfo";
            this.Load += new System.EventHandler(this.FrmCustSendInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCustSendInfo_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtCustName;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtCustMan;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtCustTel;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtCustAddr;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtOther1;
        private System.Windows.Forms.Label label6;
        private TextBoxEx txtTakeChange;
        private System.Windows.Forms.Label label7;
        private TextBoxEx txtSendOper;
        private System.Windows.Forms.Label lblSendOperName;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
