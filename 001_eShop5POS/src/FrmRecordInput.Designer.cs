namespace eShop5POS
{
    partial class FrmRecordInput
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
            this.txtRecordNo = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtSaleDiscount = new TextBoxEx(this.components);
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
            this.lblTitle.Size = new System.Drawing.Size(420, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "接待记录号录入";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 62);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "接待记录号[F1]：";
            // 
            // txtRecordNo
            // 
            this.txtRecordNo.Location = new System.Drawing.Point(150, 58);
            this.txtRecordNo.Size = new System.Drawing.Size(220, 21);
            this.txtRecordNo.Name = "txtRecordNo";
            this.txtRecordNo.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 100);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "零售价折扣[F2]：";
            // 
            // txtSaleDiscount
            // 
            this.txtSaleDiscount.Location = new System.Drawing.Point(150, 96);
            this.txtSaleDiscount.Size = new System.Drawing.Size(100, 21);
            this.txtSaleDiscount.Name = "txtSaleDiscount";
            this.txtSaleDiscount.TabIndex = 4;
            this.txtSaleDiscount.Text = "1.0000";
            this.txtSaleDiscount.TextType = 6;
            // 
            // lblNotice
            // 
            this.lblNotice.Location = new System.Drawing.Point(30, 138);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.AutoSize = true;
            this.lblNotice.TabIndex = 5;
            this.lblNotice.Text = "注：手工录入的记录号不做后台校验，请核对后再确定！";
            this.lblNotice.ForeColor = System.Drawing.Color.Red;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(220, 180);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(320, 180);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmRecordInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 230);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.txtSaleDiscount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtRecordNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRecordInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmRecordInput";
            this.Load += new System.EventHandler(this.FrmRecordInput_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmRecordInput_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtRecordNo;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtSaleDiscount;
        private System.Windows.Forms.Label lblNotice;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
