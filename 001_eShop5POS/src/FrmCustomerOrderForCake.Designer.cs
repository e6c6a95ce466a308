namespace eShop5POS
{
    partial class FrmCustomerOrderForCake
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
            this.txtCusNo = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtCusName = new TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.txtCusTel = new TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtCusAddr = new TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.dtpPick = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMemo = new TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.lblSaleAmt = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtOrdAmt = new TextBoxEx(this.components);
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
            this.lblTitle.Text = "蛋糕订货";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 60);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "会员卡号[F1]：";
            // 
            // txtCusNo
            // 
            this.txtCusNo.Location = new System.Drawing.Point(150, 56);
            this.txtCusNo.Size = new System.Drawing.Size(260, 21);
            this.txtCusNo.Name = "txtCusNo";
            this.txtCusNo.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 92);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "客户名称[F2]：";
            // 
            // txtCusName
            // 
            this.txtCusName.Location = new System.Drawing.Point(150, 88);
            this.txtCusName.Size = new System.Drawing.Size(260, 21);
            this.txtCusName.Name = "txtCusName";
            this.txtCusName.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(30, 124);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 5;
            this.label3.Text = "客户电话[F3]：";
            // 
            // txtCusTel
            // 
            this.txtCusTel.Location = new System.Drawing.Point(150, 120);
            this.txtCusTel.Size = new System.Drawing.Size(260, 21);
            this.txtCusTel.Name = "txtCusTel";
            this.txtCusTel.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(30, 156);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.TabIndex = 7;
            this.label4.Text = "客户地址[F4]：";
            // 
            // txtCusAddr
            // 
            this.txtCusAddr.Location = new System.Drawing.Point(150, 152);
            this.txtCusAddr.Size = new System.Drawing.Size(260, 21);
            this.txtCusAddr.Name = "txtCusAddr";
            this.txtCusAddr.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(30, 188);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.TabIndex = 9;
            this.label5.Text = "提货时间[F5]：";
            // 
            // dtpPick
            // 
            this.dtpPick.Location = new System.Drawing.Point(150, 184);
            this.dtpPick.Size = new System.Drawing.Size(180, 21);
            this.dtpPick.Name = "dtpPick";
            this.dtpPick.TabIndex = 10;
            this.dtpPick.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpPick.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(30, 220);
            this.label6.Name = "label6";
            this.label6.AutoSize = true;
            this.label6.TabIndex = 11;
            this.label6.Text = "备    注[F6]：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(150, 216);
            this.txtMemo.Size = new System.Drawing.Size(260, 21);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(30, 252);
            this.label7.Name = "label7";
            this.label7.AutoSize = true;
            this.label7.TabIndex = 13;
            this.label7.Text = "订单金额：";
            // 
            // lblSaleAmt
            // 
            this.lblSaleAmt.Location = new System.Drawing.Point(150, 252);
            this.lblSaleAmt.Name = "lblSaleAmt";
            this.lblSaleAmt.AutoSize = true;
            this.lblSaleAmt.TabIndex = 14;
            this.lblSaleAmt.Text = "0.00";
            this.lblSaleAmt.ForeColor = System.Drawing.Color.Blue;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(30, 284);
            this.label8.Name = "label8";
            this.label8.AutoSize = true;
            this.label8.TabIndex = 15;
            this.label8.Text = "预付订金[F7]：";
            // 
            // txtOrdAmt
            // 
            this.txtOrdAmt.Location = new System.Drawing.Point(150, 280);
            this.txtOrdAmt.Size = new System.Drawing.Size(120, 21);
            this.txtOrdAmt.Name = "txtOrdAmt";
            this.txtOrdAmt.TabIndex = 16;
            this.txtOrdAmt.TextType = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(260, 330);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 330);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmCustomerOrderForCake
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 380);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtOrdAmt);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblSaleAmt);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtpPick);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtCusAddr);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCusTel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCusName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCusNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomerOrderForCake";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmCustomerOrderForCake";
            this.Load += new System.EventHandler(this.FrmCustomerOrderForCake_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCustomerOrderForCake_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtCusNo;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtCusName;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtCusTel;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtCusAddr;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpPick;
        private System.Windows.Forms.Label label6;
        private TextBoxEx txtMemo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblSaleAmt;
        private System.Windows.Forms.Label label8;
        private TextBoxEx txtOrdAmt;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
