namespace eShop5POS
{
    partial class FrmAddGuide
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
            this.txtGuideName = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.cboGuideCls = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboSex = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPhone = new TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.txtAgency = new TextBoxEx(this.components);
            this.btnAgency = new ButtonEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.txtSaleDiscount = new TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.txtPayway = new TextBoxEx(this.components);
            this.btnPayway = new ButtonEx(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.txtBankName = new TextBoxEx(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.txtBankAddr = new TextBoxEx(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.txtBankCard = new TextBoxEx(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.txtMemo = new TextBoxEx(this.components);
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
            this.lblTitle.Text = "新增导游";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 60);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "导游名称[F1]：";
            // 
            // txtGuideName
            // 
            this.txtGuideName.Location = new System.Drawing.Point(150, 56);
            this.txtGuideName.Size = new System.Drawing.Size(200, 21);
            this.txtGuideName.Name = "txtGuideName";
            this.txtGuideName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 92);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "导游类别[F2]：";
            // 
            // cboGuideCls
            // 
            this.cboGuideCls.Location = new System.Drawing.Point(150, 88);
            this.cboGuideCls.Size = new System.Drawing.Size(200, 20);
            this.cboGuideCls.Name = "cboGuideCls";
            this.cboGuideCls.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGuideCls.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(30, 124);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 5;
            this.label3.Text = "性    别：";
            // 
            // cboSex
            // 
            this.cboSex.Location = new System.Drawing.Point(150, 120);
            this.cboSex.Size = new System.Drawing.Size(80, 20);
            this.cboSex.Name = "cboSex";
            this.cboSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSex.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(30, 156);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.TabIndex = 7;
            this.label4.Text = "电    话[F3]：";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(150, 152);
            this.txtPhone.Size = new System.Drawing.Size(200, 21);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(30, 188);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.TabIndex = 9;
            this.label5.Text = "常驻旅行社[F4]：";
            // 
            // txtAgency
            // 
            this.txtAgency.Location = new System.Drawing.Point(150, 184);
            this.txtAgency.Size = new System.Drawing.Size(200, 21);
            this.txtAgency.Name = "txtAgency";
            this.txtAgency.TabIndex = 10;
            this.txtAgency.ReadOnly = true;
            // 
            // btnAgency
            // 
            this.btnAgency.Location = new System.Drawing.Point(356, 182);
            this.btnAgency.Size = new System.Drawing.Size(30, 24);
            this.btnAgency.Name = "btnAgency";
            this.btnAgency.TabIndex = 11;
            this.btnAgency.Text = "...";
            this.btnAgency.Click += new System.EventHandler(this.btnAgency_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(30, 220);
            this.label6.Name = "label6";
            this.label6.AutoSize = true;
            this.label6.TabIndex = 12;
            this.label6.Text = "零售价折扣[F5]：";
            // 
            // txtSaleDiscount
            // 
            this.txtSaleDiscount.Location = new System.Drawing.Point(150, 216);
            this.txtSaleDiscount.Size = new System.Drawing.Size(100, 21);
            this.txtSaleDiscount.Name = "txtSaleDiscount";
            this.txtSaleDiscount.TabIndex = 13;
            this.txtSaleDiscount.Text = "1.0000";
            this.txtSaleDiscount.TextType = 6;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(30, 252);
            this.label7.Name = "label7";
            this.label7.AutoSize = true;
            this.label7.TabIndex = 14;
            this.label7.Text = "付款方式[F6]：";
            // 
            // txtPayway
            // 
            this.txtPayway.Location = new System.Drawing.Point(150, 248);
            this.txtPayway.Size = new System.Drawing.Size(200, 21);
            this.txtPayway.Name = "txtPayway";
            this.txtPayway.TabIndex = 15;
            this.txtPayway.ReadOnly = true;
            // 
            // btnPayway
            // 
            this.btnPayway.Location = new System.Drawing.Point(356, 246);
            this.btnPayway.Size = new System.Drawing.Size(30, 24);
            this.btnPayway.Name = "btnPayway";
            this.btnPayway.TabIndex = 16;
            this.btnPayway.Text = "...";
            this.btnPayway.Click += new System.EventHandler(this.btnPayway_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(30, 284);
            this.label8.Name = "label8";
            this.label8.AutoSize = true;
            this.label8.TabIndex = 17;
            this.label8.Text = "开户银行[F7]：";
            // 
            // txtBankName
            // 
            this.txtBankName.Location = new System.Drawing.Point(150, 280);
            this.txtBankName.Size = new System.Drawing.Size(200, 21);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(30, 316);
            this.label9.Name = "label9";
            this.label9.AutoSize = true;
            this.label9.TabIndex = 19;
            this.label9.Text = "银行地址[F8]：";
            // 
            // txtBankAddr
            // 
            this.txtBankAddr.Location = new System.Drawing.Point(150, 312);
            this.txtBankAddr.Size = new System.Drawing.Size(200, 21);
            this.txtBankAddr.Name = "txtBankAddr";
            this.txtBankAddr.TabIndex = 20;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(30, 348);
            this.label10.Name = "label10";
            this.label10.AutoSize = true;
            this.label10.TabIndex = 21;
            this.label10.Text = "银行卡号[F9]：";
            // 
            // txtBankCard
            // 
            this.txtBankCard.Location = new System.Drawing.Point(150, 344);
            this.txtBankCard.Size = new System.Drawing.Size(200, 21);
            this.txtBankCard.Name = "txtBankCard";
            this.txtBankCard.TabIndex = 22;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(30, 380);
            this.label11.Name = "label11";
            this.label11.AutoSize = true;
            this.label11.TabIndex = 23;
            this.label11.Text = "备    注[F10]：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(150, 376);
            this.txtMemo.Size = new System.Drawing.Size(200, 21);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.TabIndex = 24;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(220, 420);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 25;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(320, 420);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmAddGuide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 470);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtBankCard);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtBankAddr);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtBankName);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnPayway);
            this.Controls.Add(this.txtPayway);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtSaleDiscount);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnAgency);
            this.Controls.Add(this.txtAgency);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboSex);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboGuideCls);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtGuideName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddGuide";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmAddGuide";
            this.Load += new System.EventHandler(this.FrmAddGuide_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAddGuide_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtGuideName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboGuideCls;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboSex;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtPhone;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtAgency;
        private ButtonEx btnAgency;
        private System.Windows.Forms.Label label6;
        private TextBoxEx txtSaleDiscount;
        private System.Windows.Forms.Label label7;
        private TextBoxEx txtPayway;
        private ButtonEx btnPayway;
        private System.Windows.Forms.Label label8;
        private TextBoxEx txtBankName;
        private System.Windows.Forms.Label label9;
        private TextBoxEx txtBankAddr;
        private System.Windows.Forms.Label label10;
        private TextBoxEx txtBankCard;
        private System.Windows.Forms.Label label11;
        private TextBoxEx txtMemo;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
