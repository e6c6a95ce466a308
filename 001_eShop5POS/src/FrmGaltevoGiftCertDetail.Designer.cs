namespace eShop5POS
{
    partial class FrmGaltevoGiftCertDetail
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
            this.txtCouponNo = new TextBoxEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.lbxInfo = new System.Windows.Forms.ListBox();
            this.btnCancel = new ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Size = new System.Drawing.Size(480, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "绿地礼券明细";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 60);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "券号[F1]：";
            // 
            // txtCouponNo
            // 
            this.txtCouponNo.Location = new System.Drawing.Point(110, 56);
            this.txtCouponNo.Size = new System.Drawing.Size(220, 21);
            this.txtCouponNo.Name = "txtCouponNo";
            this.txtCouponNo.TabIndex = 2;
            this.txtCouponNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCouponNo_KeyDown);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(350, 52);
            this.btnQuery.Size = new System.Drawing.Size(100, 28);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.TabIndex = 3;
            this.btnQuery.Text = "查询(Enter)";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lbxInfo
            // 
            this.lbxInfo.Location = new System.Drawing.Point(30, 92);
            this.lbxInfo.Size = new System.Drawing.Size(420, 270);
            this.lbxInfo.Name = "lbxInfo";
            this.lbxInfo.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 372);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmGaltevoGiftCertDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 420);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbxInfo);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtCouponNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGaltevoGiftCertDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmGaltevoGiftCertDetail";
            this.Load += new System.EventHandler(this.FrmGaltevoGiftCertDetail_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGaltevoGiftCertDetail_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtCouponNo;
        private ButtonEx btnQuery;
        private System.Windows.Forms.ListBox lbxInfo;
        private ButtonEx btnCancel;
    }
}
