namespace eShop5POS
{
    partial class FrmVELREVIAVipChange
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
            this.txtOldCard = new TextBoxEx(this.components);
            this.btnReadOld = new ButtonEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtNewCard = new TextBoxEx(this.components);
            this.btnReadNew = new ButtonEx(this.components);
            this.lblVip = new System.Windows.Forms.Label();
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
            this.lblTitle.Text = "好友邦会员换卡";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 64);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "原卡号[F1]：";
            // 
            // txtOldCard
            // 
            this.txtOldCard.Location = new System.Drawing.Point(130, 60);
            this.txtOldCard.Size = new System.Drawing.Size(200, 21);
            this.txtOldCard.Name = "txtOldCard";
            this.txtOldCard.TabIndex = 2;
            // 
            // btnReadOld
            // 
            this.btnReadOld.Location = new System.Drawing.Point(340, 56);
            this.btnReadOld.Size = new System.Drawing.Size(90, 28);
            this.btnReadOld.Name = "btnReadOld";
            this.btnReadOld.TabIndex = 3;
            this.btnReadOld.Text = "读卡[F3]";
            this.btnReadOld.Click += new System.EventHandler(this.btnReadOld_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 104);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 4;
            this.label2.Text = "新卡号[F2]：";
            // 
            // txtNewCard
            // 
            this.txtNewCard.Location = new System.Drawing.Point(130, 100);
            this.txtNewCard.Size = new System.Drawing.Size(200, 21);
            this.txtNewCard.Name = "txtNewCard";
            this.txtNewCard.TabIndex = 5;
            // 
            // btnReadNew
            // 
            this.btnReadNew.Location = new System.Drawing.Point(340, 96);
            this.btnReadNew.Size = new System.Drawing.Size(90, 28);
            this.btnReadNew.Name = "btnReadNew";
            this.btnReadNew.TabIndex = 6;
            this.btnReadNew.Text = "读卡[F4]";
            this.btnReadNew.Click += new System.EventHandler(this.btnReadNew_Click);
            // 
            // lblVip
            // 
            this.lblVip.Location = new System.Drawing.Point(30, 144);
            this.lblVip.Name = "lblVip";
            this.lblVip.AutoSize = true;
            this.lblVip.TabIndex = 7;
            this.lblVip.Text = "";
            this.lblVip.ForeColor = System.Drawing.Color.Blue;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(260, 210);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 210);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmVELREVIAVipChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 260);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblVip);
            this.Controls.Add(this.btnReadNew);
            this.Controls.Add(this.txtNewCard);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnReadOld);
            this.Controls.Add(this.txtOldCard);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVELREVIAVipChange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVELREVIAVipChange";
            this.Load += new System.EventHandler(this.FrmVELREVIAVipChange_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVELREVIAVipChange_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtOldCard;
        private ButtonEx btnReadOld;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtNewCard;
        private ButtonEx btnReadNew;
        private System.Windows.Forms.Label lblVip;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
