namespace eShop5POS
{
    partial class FrmWOrderDaDa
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
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblOrderMan = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblOrderTel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtWeight = new TextBoxEx(this.components);
            this.lblNotice = new System.Windows.Forms.Label();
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
            this.lblTitle.Text = "达达配送";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 58);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "订单编号：";
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.Location = new System.Drawing.Point(130, 58);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.AutoSize = true;
            this.lblOrderNo.TabIndex = 2;
            this.lblOrderNo.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 84);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "收 货 人：";
            // 
            // lblOrderMan
            // 
            this.lblOrderMan.Location = new System.Drawing.Point(130, 84);
            this.lblOrderMan.Name = "lblOrderMan";
            this.lblOrderMan.AutoSize = true;
            this.lblOrderMan.TabIndex = 4;
            this.lblOrderMan.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(30, 110);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 5;
            this.label3.Text = "联系电话：";
            // 
            // lblOrderTel
            // 
            this.lblOrderTel.Location = new System.Drawing.Point(130, 110);
            this.lblOrderTel.Name = "lblOrderTel";
            this.lblOrderTel.AutoSize = true;
            this.lblOrderTel.TabIndex = 6;
            this.lblOrderTel.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(30, 136);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.TabIndex = 7;
            this.label4.Text = "配送地址：";
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(130, 136);
            this.lblAddress.Size = new System.Drawing.Size(300, 40);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.TabIndex = 8;
            this.lblAddress.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(30, 190);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.TabIndex = 9;
            this.label5.Text = "商品重量(kg)[F1]：";
            // 
            // txtWeight
            // 
            this.txtWeight.Location = new System.Drawing.Point(160, 186);
            this.txtWeight.Size = new System.Drawing.Size(100, 21);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.TabIndex = 10;
            this.txtWeight.Text = "1";
            this.txtWeight.TextType = 6;
            // 
            // lblNotice
            // 
            this.lblNotice.Location = new System.Drawing.Point(30, 226);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.AutoSize = true;
            this.lblNotice.TabIndex = 11;
            this.lblNotice.Text = "";
            this.lblNotice.ForeColor = System.Drawing.Color.Red;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(260, 280);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 280);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmWOrderDaDa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 330);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblOrderTel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblOrderMan);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblOrderNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWOrderDaDa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmWOrderDaDa";
            this.Load += new System.EventHandler(this.FrmWOrderDaDa_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWOrderDaDa_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblOrderNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblOrderMan;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblOrderTel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtWeight;
        private System.Windows.Forms.Label lblNotice;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
