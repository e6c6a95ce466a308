namespace eShop5POS
{
    partial class FrmDepositCollect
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
            this.txtCustNo = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtCustName = new TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.txtCustMan = new TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtCustTel = new TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.txtCustAddr = new TextBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.txtOther1 = new TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.txtOther2 = new TextBoxEx(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.txtAmt = new TextBoxEx(this.components);
            this.lblFlowNo = new System.Windows.Forms.Label();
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
            this.lblTitle.Text = "订金收取";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 60);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "客户编码[F1]：";
            // 
            // txtCustNo
            // 
            this.txtCustNo.Location = new System.Drawing.Point(150, 56);
            this.txtCustNo.Size = new System.Drawing.Size(260, 21);
            this.txtCustNo.Name = "txtCustNo";
            this.txtCustNo.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 92);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "客户名称[F2]：";
            // 
            // txtCustName
            // 
            this.txtCustName.Location = new System.Drawing.Point(150, 88);
            this.txtCustName.Size = new System.Drawing.Size(260, 21);
            this.txtCustName.Name = "txtCustName";
            this.txtCustName.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(30, 124);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 5;
            this.label3.Text = "联 系 人[F3]：";
            // 
            // txtCustMan
            // 
            this.txtCustMan.Location = new System.Drawing.Point(150, 120);
            this.txtCustMan.Size = new System.Drawing.Size(260, 21);
            this.txtCustMan.Name = "txtCustMan";
            this.txtCustMan.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(30, 156);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.TabIndex = 7;
            this.label4.Text = "客户电话[F4]：";
            // 
            // txtCustTel
            // 
            this.txtCustTel.Location = new System.Drawing.Point(150, 152);
            this.txtCustTel.Size = new System.Drawing.Size(260, 21);
            this.txtCustTel.Name = "txtCustTel";
            this.txtCustTel.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(30, 188);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.TabIndex = 9;
            this.label5.Text = "客户地址[F5]：";
            // 
            // txtCustAddr
            // 
            this.txtCustAddr.Location = new System.Drawing.Point(150, 184);
            this.txtCustAddr.Size = new System.Drawing.Size(260, 21);
            this.txtCustAddr.Name = "txtCustAddr";
            this.txtCustAddr.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(30, 220);
            this.label6.Name = "label6";
            this.label6.AutoSize = true;
            this.label6.TabIndex = 11;
            this.label6.Text = "备 注 一[F6]：";
            // 
            // txtOther1
            // 
            this.txtOther1.Location = new System.Drawing.Point(150, 216);
            this.txtOther1.Size = new System.Drawing.Size(260, 21);
            this.txtOther1.Name = "txtOther1";
            this.txtOther1.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(30, 252);
            this.label7.Name = "label7";
            this.label7.AutoSize = true;
            this.label7.TabIndex = 13;
            this.label7.Text = "备 注 二[F7]：";
            // 
            // txtOther2
            // 
            this.txtOther2.Location = new System.Drawing.Point(150, 248);
            this.txtOther2.Size = new System.Drawing.Size(260, 21);
            this.txtOther2.Name = "txtOther2";
            this.txtOther2.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(30, 284);
            this.label8.Name = "label8";
            this.label8.AutoSize = true;
            this.label8.TabIndex = 15;
            this.label8.Text = "订金金额[F8]：";
            // 
            // txtAmt
            // 
            this.txtAmt.Location = new System.Drawing.Point(150, 280);
            this.txtAmt.Size = new System.Drawing.Size(120, 21);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.TabIndex = 16;
            this.txtAmt.TextType = 2;
            // 
            // lblFlowNo
            // 
            this.lblFlowNo.Location = new System.Drawing.Point(30, 318);
            this.lblFlowNo.Name = "lblFlowNo";
            this.lblFlowNo.AutoSize = true;
            this.lblFlowNo.TabIndex = 17;
            this.lblFlowNo.Text = "";
            this.lblFlowNo.ForeColor = System.Drawing.Color.Blue;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(260, 350);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 350);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmDepositCollect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 400);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblFlowNo);
            this.Controls.Add(this.txtAmt);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtOther2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtOther1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtCustAddr);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtCustTel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCustMan);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCustName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCustNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDepositCollect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmDepositCollect";
            this.Load += new System.EventHandler(this.FrmDepositCollect_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDepositCollect_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtCustNo;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtCustName;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtCustMan;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtCustTel;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtCustAddr;
        private System.Windows.Forms.Label label6;
        private TextBoxEx txtOther1;
        private System.Windows.Forms.Label label7;
        private TextBoxEx txtOther2;
        private System.Windows.Forms.Label label8;
        private TextBoxEx txtAmt;
        private System.Windows.Forms.Label lblFlowNo;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
