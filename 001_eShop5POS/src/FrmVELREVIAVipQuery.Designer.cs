namespace eShop5POS
{
    partial class FrmVELREVIAVipQuery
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
            this.btnQuery = new ButtonEx(this.components);
            this.btnReadCard = new ButtonEx(this.components);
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
            this.lblTitle.Size = new System.Drawing.Size(460, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "好友邦会员信息查询";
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
            this.txtCardNo.Location = new System.Drawing.Point(130, 56);
            this.txtCardNo.Size = new System.Drawing.Size(200, 21);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.TabIndex = 2;
            this.txtCardNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNo_KeyDown);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(340, 52);
            this.btnQuery.Size = new System.Drawing.Size(90, 28);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.TabIndex = 3;
            this.btnQuery.Text = "查询(Enter)";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnReadCard
            // 
            this.btnReadCard.Location = new System.Drawing.Point(340, 84);
            this.btnReadCard.Size = new System.Drawing.Size(90, 28);
            this.btnReadCard.Name = "btnReadCard";
            this.btnReadCard.TabIndex = 4;
            this.btnReadCard.Text = "读卡[F5]";
            this.btnReadCard.Click += new System.EventHandler(this.btnReadCard_Click);
            // 
            // lbxInfo
            // 
            this.lbxInfo.Location = new System.Drawing.Point(30, 118);
            this.lbxInfo.Size = new System.Drawing.Size(400, 200);
            this.lbxInfo.Name = "lbxInfo";
            this.lbxInfo.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(340, 326);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmVELREVIAVipQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 370);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbxInfo);
            this.Controls.Add(this.btnReadCard);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVELREVIAVipQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVELREVIAVipQuery";
            this.Load += new System.EventHandler(this.FrmVELREVIAVipQuery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVELREVIAVipQuery_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtCardNo;
        private ButtonEx btnQuery;
        private ButtonEx btnReadCard;
        private System.Windows.Forms.ListBox lbxInfo;
        private ButtonEx btnCancel;
    }
}
