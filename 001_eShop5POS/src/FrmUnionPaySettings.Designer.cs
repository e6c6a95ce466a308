namespace eShop5POS
{
    partial class FrmUnionPaySettings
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
            this.lblTitle = new eShop5POS.LabelTitle(this.components);
            this.lblTip = new System.Windows.Forms.Label();
            this.btnTerminal = new eShop5POS.ButtonEx(this.components);
            this.btnClose = new eShop5POS.ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(360, 40);
            this.lblTitle.Text = "银联设置";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTip
            // 
            this.lblTip.Location = new System.Drawing.Point(20, 55);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(320, 36);
            this.lblTip.TabIndex = 1;
            this.lblTip.Text = "签到、结算及终端参数请在银联终端的管理菜单中设置";
            // 
            // btnTerminal
            // 
            this.btnTerminal.Location = new System.Drawing.Point(20, 115);
            this.btnTerminal.Name = "btnTerminal";
            this.btnTerminal.Size = new System.Drawing.Size(150, 35);
            this.btnTerminal.TabIndex = 2;
            this.btnTerminal.Text = "银联终端管理(F1)";
            this.btnTerminal.Click += new System.EventHandler(this.btnTerminal_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(250, 115);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 35);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关闭(Esc)";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmUnionPaySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 165);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnTerminal);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUnionPaySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "银联设置";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmUnionPaySettings_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblTip;
        private eShop5POS.ButtonEx btnTerminal;
        private eShop5POS.ButtonEx btnClose;
    }
}
