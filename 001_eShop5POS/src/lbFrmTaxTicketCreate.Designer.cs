
namespace eShop5POS
{
    partial class lbFrmTaxTicketCreate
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
            this.btnCreate = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.lbFlowNo = new System.Windows.Forms.Label();
            this.txtFlowNo = new System.Windows.Forms.TextBox();
            this.lbPayer = new System.Windows.Forms.Label();
            this.lbSalerPhone = new System.Windows.Forms.Label();
            this.lbSalerAddr = new System.Windows.Forms.Label();
            this.lbSalerBank = new System.Windows.Forms.Label();
            this.txtSalerAddr = new System.Windows.Forms.TextBox();
            this.txtSalerPhone = new System.Windows.Forms.TextBox();
            this.txtSalerAccount = new System.Windows.Forms.TextBox();
            this.txtSalerBank = new System.Windows.Forms.TextBox();
            this.lbSalerAccount = new System.Windows.Forms.Label();
            this.txtPayer = new System.Windows.Forms.TextBox();
            this.lbpayee = new System.Windows.Forms.Label();
            this.lbchecker = new System.Windows.Forms.Label();
            this.lbBuyerCode = new System.Windows.Forms.Label();
            this.lbBuyer = new System.Windows.Forms.Label();
            this.txtChecker = new System.Windows.Forms.TextBox();
            this.txtPayee = new System.Windows.Forms.TextBox();
            this.lbtax = new System.Windows.Forms.Label();
            this.txtBuyer = new System.Windows.Forms.TextBox();
            this.txtBuyerCode = new System.Windows.Forms.TextBox();
            this.lbBuyerBank = new System.Windows.Forms.Label();
            this.txtBuyerBank = new System.Windows.Forms.TextBox();
            this.lbBuyerAccount = new System.Windows.Forms.Label();
            this.txtBuyerAccount = new System.Windows.Forms.TextBox();
            this.lbBuyerAddr = new System.Windows.Forms.Label();
            this.txtBuyerAddr = new System.Windows.Forms.TextBox();
            this.lbBuyerPhone = new System.Windows.Forms.Label();
            this.txtBuyerPhone = new System.Windows.Forms.TextBox();
            this.lbmemo = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.cbxTax = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbTicketType = new System.Windows.Forms.ComboBox();
            this.lbTicketType = new System.Windows.Forms.Label();
            this.labelTitle1 = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCreate
            // 
            this.btnCreate.ForeColor = System.Drawing.Color.Transparent;
            this.btnCreate.Location = new System.Drawing.Point(134, 425);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(115, 44);
            this.btnCreate.TabIndex = 22;
            this.btnCreate.TabStop = false;
            this.btnCreate.Text = "发票开具(Enter)";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(377, 425);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 44);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbFlowNo
            // 
            this.lbFlowNo.AutoSize = true;
            this.lbFlowNo.Location = new System.Drawing.Point(34, 61);
            this.lbFlowNo.Name = "lbFlowNo";
            this.lbFlowNo.Size = new System.Drawing.Size(71, 12);
            this.lbFlowNo.TabIndex = 25;
            this.lbFlowNo.Text = "单据号[F1]:";
            // 
            // txtFlowNo
            // 
            this.txtFlowNo.Location = new System.Drawing.Point(111, 58);
            this.txtFlowNo.MaxLength = 50;
            this.txtFlowNo.Name = "txtFlowNo";
            this.txtFlowNo.Size = new System.Drawing.Size(177, 21);
            this.txtFlowNo.TabIndex = 1;
            // 
            // lbPayer
            // 
            this.lbPayer.AutoSize = true;
            this.lbPayer.Location = new System.Drawing.Point(325, 202);
            this.lbPayer.Name = "lbPayer";
            this.lbPayer.Size = new System.Drawing.Size(77, 12);
            this.lbPayer.TabIndex = 27;
            this.lbPayer.Text = "开票人[F10]:";
            this.lbPayer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSalerPhone
            // 
            this.lbSalerPhone.AutoSize = true;
            this.lbSalerPhone.Location = new System.Drawing.Point(46, 320);
            this.lbSalerPhone.Name = "lbSalerPhone";
            this.lbSalerPhone.Size = new System.Drawing.Size(59, 12);
            this.lbSalerPhone.TabIndex = 28;
            this.lbSalerPhone.Text = "销方电话:";
            // 
            // lbSalerAddr
            // 
            this.lbSalerAddr.AutoSize = true;
            this.lbSalerAddr.Location = new System.Drawing.Point(46, 281);
            this.lbSalerAddr.Name = "lbSalerAddr";
            this.lbSalerAddr.Size = new System.Drawing.Size(59, 12);
            this.lbSalerAddr.TabIndex = 29;
            this.lbSalerAddr.Text = "销方地址:";
            this.lbSalerAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSalerBank
            // 
            this.lbSalerBank.AutoSize = true;
            this.lbSalerBank.Location = new System.Drawing.Point(301, 245);
            this.lbSalerBank.Name = "lbSalerBank";
            this.lbSalerBank.Size = new System.Drawing.Size(101, 12);
            this.lbSalerBank.TabIndex = 30;
            this.lbSalerBank.Text = "销方开户行[F12]:";
            this.lbSalerBank.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSalerAddr
            // 
            this.txtSalerAddr.Location = new System.Drawing.Point(111, 278);
            this.txtSalerAddr.MaxLength = 60;
            this.txtSalerAddr.Name = "txtSalerAddr";
            this.txtSalerAddr.Size = new System.Drawing.Size(177, 21);
            this.txtSalerAddr.TabIndex = 13;
            // 
            // txtSalerPhone
            // 
            this.txtSalerPhone.Location = new System.Drawing.Point(111, 317);
            this.txtSalerPhone.MaxLength = 40;
            this.txtSalerPhone.Name = "txtSalerPhone";
            this.txtSalerPhone.Size = new System.Drawing.Size(177, 21);
            this.txtSalerPhone.TabIndex = 15;
            // 
            // txtSalerAccount
            // 
            this.txtSalerAccount.Location = new System.Drawing.Point(407, 278);
            this.txtSalerAccount.MaxLength = 60;
            this.txtSalerAccount.Name = "txtSalerAccount";
            this.txtSalerAccount.Size = new System.Drawing.Size(181, 21);
            this.txtSalerAccount.TabIndex = 14;
            // 
            // txtSalerBank
            // 
            this.txtSalerBank.Location = new System.Drawing.Point(407, 242);
            this.txtSalerBank.MaxLength = 40;
            this.txtSalerBank.Name = "txtSalerBank";
            this.txtSalerBank.Size = new System.Drawing.Size(181, 21);
            this.txtSalerBank.TabIndex = 12;
            // 
            // lbSalerAccount
            // 
            this.lbSalerAccount.AutoSize = true;
            this.lbSalerAccount.Location = new System.Drawing.Point(343, 281);
            this.lbSalerAccount.Name = "lbSalerAccount";
            this.lbSalerAccount.Size = new System.Drawing.Size(59, 12);
            this.lbSalerAccount.TabIndex = 35;
            this.lbSalerAccount.Text = "销方账号:";
            this.lbSalerAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPayer
            // 
            this.txtPayer.Location = new System.Drawing.Point(407, 199);
            this.txtPayer.MaxLength = 8;
            this.txtPayer.Name = "txtPayer";
            this.txtPayer.Size = new System.Drawing.Size(181, 21);
            this.txtPayer.TabIndex = 10;
            // 
            // lbpayee
            // 
            this.lbpayee.AutoSize = true;
            this.lbpayee.Location = new System.Drawing.Point(34, 208);
            this.lbpayee.Name = "lbpayee";
            this.lbpayee.Size = new System.Drawing.Size(71, 12);
            this.lbpayee.TabIndex = 37;
            this.lbpayee.Text = "收款人[F9]:";
            this.lbpayee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbchecker
            // 
            this.lbchecker.AutoSize = true;
            this.lbchecker.Location = new System.Drawing.Point(28, 245);
            this.lbchecker.Name = "lbchecker";
            this.lbchecker.Size = new System.Drawing.Size(77, 12);
            this.lbchecker.TabIndex = 38;
            this.lbchecker.Text = "复核人[F11]:";
            this.lbchecker.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBuyerCode
            // 
            this.lbBuyerCode.AutoSize = true;
            this.lbBuyerCode.Location = new System.Drawing.Point(22, 99);
            this.lbBuyerCode.Name = "lbBuyerCode";
            this.lbBuyerCode.Size = new System.Drawing.Size(83, 12);
            this.lbBuyerCode.TabIndex = 39;
            this.lbBuyerCode.Text = "购方税号[F3]:";
            this.lbBuyerCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBuyer
            // 
            this.lbBuyer.AutoSize = true;
            this.lbBuyer.Location = new System.Drawing.Point(319, 99);
            this.lbBuyer.Name = "lbBuyer";
            this.lbBuyer.Size = new System.Drawing.Size(83, 12);
            this.lbBuyer.TabIndex = 40;
            this.lbBuyer.Text = "购方名称[F4]:";
            this.lbBuyer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtChecker
            // 
            this.txtChecker.Location = new System.Drawing.Point(111, 242);
            this.txtChecker.MaxLength = 8;
            this.txtChecker.Name = "txtChecker";
            this.txtChecker.Size = new System.Drawing.Size(177, 21);
            this.txtChecker.TabIndex = 11;
            // 
            // txtPayee
            // 
            this.txtPayee.Location = new System.Drawing.Point(111, 205);
            this.txtPayee.MaxLength = 8;
            this.txtPayee.Name = "txtPayee";
            this.txtPayee.Size = new System.Drawing.Size(177, 21);
            this.txtPayee.TabIndex = 9;
            // 
            // lbtax
            // 
            this.lbtax.AutoSize = true;
            this.lbtax.Location = new System.Drawing.Point(319, 61);
            this.lbtax.Name = "lbtax";
            this.lbtax.Size = new System.Drawing.Size(83, 12);
            this.lbtax.TabIndex = 43;
            this.lbtax.Text = "发票税率[F2]:";
            this.lbtax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBuyer
            // 
            this.txtBuyer.Location = new System.Drawing.Point(407, 96);
            this.txtBuyer.MaxLength = 100;
            this.txtBuyer.Name = "txtBuyer";
            this.txtBuyer.Size = new System.Drawing.Size(181, 21);
            this.txtBuyer.TabIndex = 4;
            // 
            // txtBuyerCode
            // 
            this.txtBuyerCode.Location = new System.Drawing.Point(111, 96);
            this.txtBuyerCode.MaxLength = 25;
            this.txtBuyerCode.Name = "txtBuyerCode";
            this.txtBuyerCode.Size = new System.Drawing.Size(177, 21);
            this.txtBuyerCode.TabIndex = 3;
            // 
            // lbBuyerBank
            // 
            this.lbBuyerBank.AutoSize = true;
            this.lbBuyerBank.Location = new System.Drawing.Point(10, 133);
            this.lbBuyerBank.Name = "lbBuyerBank";
            this.lbBuyerBank.Size = new System.Drawing.Size(95, 12);
            this.lbBuyerBank.TabIndex = 47;
            this.lbBuyerBank.Text = "购方开户行[F5]:";
            this.lbBuyerBank.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBuyerBank
            // 
            this.txtBuyerBank.Location = new System.Drawing.Point(111, 130);
            this.txtBuyerBank.MaxLength = 40;
            this.txtBuyerBank.Name = "txtBuyerBank";
            this.txtBuyerBank.Size = new System.Drawing.Size(177, 21);
            this.txtBuyerBank.TabIndex = 5;
            // 
            // lbBuyerAccount
            // 
            this.lbBuyerAccount.AutoSize = true;
            this.lbBuyerAccount.Location = new System.Drawing.Point(319, 133);
            this.lbBuyerAccount.Name = "lbBuyerAccount";
            this.lbBuyerAccount.Size = new System.Drawing.Size(83, 12);
            this.lbBuyerAccount.TabIndex = 49;
            this.lbBuyerAccount.Text = "购方账号[F6]:";
            this.lbBuyerAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBuyerAccount
            // 
            this.txtBuyerAccount.Location = new System.Drawing.Point(407, 130);
            this.txtBuyerAccount.MaxLength = 60;
            this.txtBuyerAccount.Name = "txtBuyerAccount";
            this.txtBuyerAccount.Size = new System.Drawing.Size(181, 21);
            this.txtBuyerAccount.TabIndex = 6;
            // 
            // lbBuyerAddr
            // 
            this.lbBuyerAddr.AutoSize = true;
            this.lbBuyerAddr.Location = new System.Drawing.Point(22, 168);
            this.lbBuyerAddr.Name = "lbBuyerAddr";
            this.lbBuyerAddr.Size = new System.Drawing.Size(83, 12);
            this.lbBuyerAddr.TabIndex = 51;
            this.lbBuyerAddr.Text = "购方地址[F7]:";
            this.lbBuyerAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBuyerAddr
            // 
            this.txtBuyerAddr.Location = new System.Drawing.Point(111, 165);
            this.txtBuyerAddr.MaxLength = 60;
            this.txtBuyerAddr.Name = "txtBuyerAddr";
            this.txtBuyerAddr.Size = new System.Drawing.Size(177, 21);
            this.txtBuyerAddr.TabIndex = 7;
            // 
            // lbBuyerPhone
            // 
            this.lbBuyerPhone.AutoSize = true;
            this.lbBuyerPhone.Location = new System.Drawing.Point(319, 168);
            this.lbBuyerPhone.Name = "lbBuyerPhone";
            this.lbBuyerPhone.Size = new System.Drawing.Size(83, 12);
            this.lbBuyerPhone.TabIndex = 53;
            this.lbBuyerPhone.Text = "购方电话[F8]:";
            this.lbBuyerPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBuyerPhone
            // 
            this.txtBuyerPhone.Location = new System.Drawing.Point(407, 165);
            this.txtBuyerPhone.MaxLength = 40;
            this.txtBuyerPhone.Name = "txtBuyerPhone";
            this.txtBuyerPhone.Size = new System.Drawing.Size(181, 21);
            this.txtBuyerPhone.TabIndex = 8;
            // 
            // lbmemo
            // 
            this.lbmemo.AutoSize = true;
            this.lbmemo.Location = new System.Drawing.Point(70, 355);
            this.lbmemo.Name = "lbmemo";
            this.lbmemo.Size = new System.Drawing.Size(35, 12);
            this.lbmemo.TabIndex = 54;
            this.lbmemo.Text = "备注:";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(111, 352);
            this.txtMemo.MaxLength = 230;
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(477, 55);
            this.txtMemo.TabIndex = 16;
            // 
            // cbxTax
            // 
            this.cbxTax.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTax.FormattingEnabled = true;
            this.cbxTax.Items.AddRange(new object[] {
            "0",
            "3",
            "4",
            "5",
            "6",
            "10",
            "13",
            "16"});
            this.cbxTax.Location = new System.Drawing.Point(407, 58);
            this.cbxTax.Name = "cbxTax";
            this.cbxTax.Size = new System.Drawing.Size(181, 20);
            this.cbxTax.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbTicketType);
            this.panel1.Controls.Add(this.lbTicketType);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.cbxTax);
            this.panel1.Controls.Add(this.btnCreate);
            this.panel1.Controls.Add(this.txtMemo);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.lbmemo);
            this.panel1.Controls.Add(this.lbFlowNo);
            this.panel1.Controls.Add(this.txtBuyerPhone);
            this.panel1.Controls.Add(this.txtFlowNo);
            this.panel1.Controls.Add(this.lbBuyerPhone);
            this.panel1.Controls.Add(this.lbPayer);
            this.panel1.Controls.Add(this.txtBuyerAddr);
            this.panel1.Controls.Add(this.lbSalerPhone);
            this.panel1.Controls.Add(this.lbBuyerAddr);
            this.panel1.Controls.Add(this.lbSalerAddr);
            this.panel1.Controls.Add(this.txtBuyerAccount);
            this.panel1.Controls.Add(this.lbSalerBank);
            this.panel1.Controls.Add(this.lbBuyerAccount);
            this.panel1.Controls.Add(this.txtSalerAddr);
            this.panel1.Controls.Add(this.txtBuyerBank);
            this.panel1.Controls.Add(this.txtSalerPhone);
            this.panel1.Controls.Add(this.lbBuyerBank);
            this.panel1.Controls.Add(this.txtSalerAccount);
            this.panel1.Controls.Add(this.txtBuyerCode);
            this.panel1.Controls.Add(this.txtSalerBank);
            this.panel1.Controls.Add(this.txtBuyer);
            this.panel1.Controls.Add(this.lbSalerAccount);
            this.panel1.Controls.Add(this.lbtax);
            this.panel1.Controls.Add(this.txtPayer);
            this.panel1.Controls.Add(this.txtPayee);
            this.panel1.Controls.Add(this.lbpayee);
            this.panel1.Controls.Add(this.txtChecker);
            this.panel1.Controls.Add(this.lbchecker);
            this.panel1.Controls.Add(this.lbBuyer);
            this.panel1.Controls.Add(this.lbBuyerCode);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(603, 486);
            this.panel1.TabIndex = 55;
            // 
            // cmbTicketType
            // 
            this.cmbTicketType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTicketType.FormattingEnabled = true;
            this.cmbTicketType.Location = new System.Drawing.Point(407, 318);
            this.cmbTicketType.Name = "cmbTicketType";
            this.cmbTicketType.Size = new System.Drawing.Size(181, 20);
            this.cmbTicketType.TabIndex = 56;
            // 
            // lbTicketType
            // 
            this.lbTicketType.AutoSize = true;
            this.lbTicketType.Location = new System.Drawing.Point(342, 321);
            this.lbTicketType.Name = "lbTicketType";
            this.lbTicketType.Size = new System.Drawing.Size(59, 12);
            this.lbTicketType.TabIndex = 57;
            this.lbTicketType.Text = "发票类型:";
            this.lbTicketType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(603, 50);
            this.labelTitle1.TabIndex = 55;
            this.labelTitle1.Text = "开发票";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbFrmTaxTicketCreate
            // 
            this.AcceptButton = this.btnCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(618, 502);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "lbFrmTaxTicketCreate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [开发票]";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.lbFrmTaxTicketCreate_FormClosing);
            this.Load += new System.EventHandler(this.lbFrmTaxTicketCreate_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbFrmTaxTicketCreate_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private ButtonEx btnCreate;
        private ButtonEx btnCancel;
        private System.Windows.Forms.Label lbFlowNo;
        private System.Windows.Forms.TextBox txtFlowNo;
        private System.Windows.Forms.Label lbPayer;
        private System.Windows.Forms.Label lbSalerPhone;
        private System.Windows.Forms.Label lbSalerAddr;
        private System.Windows.Forms.Label lbSalerBank;
        private System.Windows.Forms.TextBox txtSalerAddr;
        private System.Windows.Forms.TextBox txtSalerPhone;
        private System.Windows.Forms.TextBox txtSalerAccount;
        private System.Windows.Forms.TextBox txtSalerBank;
        private System.Windows.Forms.Label lbSalerAccount;
        private System.Windows.Forms.TextBox txtPayer;
        private System.Windows.Forms.Label lbpayee;
        private System.Windows.Forms.Label lbchecker;
        private System.Windows.Forms.Label lbBuyerCode;
        private System.Windows.Forms.Label lbBuyer;
        private System.Windows.Forms.TextBox txtChecker;
        private System.Windows.Forms.TextBox txtPayee;
        private System.Windows.Forms.Label lbtax;
        private System.Windows.Forms.TextBox txtBuyer;
        private System.Windows.Forms.TextBox txtBuyerCode;
        private System.Windows.Forms.Label lbBuyerBank;
        private System.Windows.Forms.TextBox txtBuyerBank;
        private System.Windows.Forms.Label lbBuyerAccount;
        private System.Windows.Forms.TextBox txtBuyerAccount;
        private System.Windows.Forms.Label lbBuyerAddr;
        private System.Windows.Forms.TextBox txtBuyerAddr;
        private System.Windows.Forms.Label lbBuyerPhone;
        private System.Windows.Forms.TextBox txtBuyerPhone;
        private System.Windows.Forms.Label lbmemo;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.ComboBox cbxTax;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.ComboBox cmbTicketType;
        private System.Windows.Forms.Label lbTicketType;
    }
}
