namespace eShop5POS
{
    partial class FrmLoginSelectSetup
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblTip = new System.Windows.Forms.Label();
            this.btnPopularGoodsSetup = new ButtonForPos();
            this.btnBalanceSetup = new ButtonForPos();
            this.btnFrontSetup = new ButtonForPos();
            ((System.ComponentModel.ISupportInitialize)(this.btnPopularGoodsSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBalanceSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFrontSetup)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(102, 108);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(0, 12);
            this.lblTip.TabIndex = 2;
            // 
            // btnPopularGoodsSetup
            // 
            this.btnPopularGoodsSetup.BackColor = System.Drawing.Color.Transparent;
            this.btnPopularGoodsSetup.BaseColor = System.Drawing.Color.FromArgb(233, 143, 54);
            this.btnPopularGoodsSetup.DrawBorder = false;
            this.btnPopularGoodsSetup.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnPopularGoodsSetup.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnPopularGoodsSetup.IsCls = false;
            this.btnPopularGoodsSetup.IsGrass = false;
            this.btnPopularGoodsSetup.IsItem = false;
            this.btnPopularGoodsSetup.IsUpDown = false;
            this.btnPopularGoodsSetup.Location = new System.Drawing.Point(322, 23);
            this.btnPopularGoodsSetup.MaximumSize = new System.Drawing.Size(180, 78);
            this.btnPopularGoodsSetup.MinimumSize = new System.Drawing.Size(180, 78);
            this.btnPopularGoodsSetup.MyForeColor = System.Drawing.Color.Empty;
            this.btnPopularGoodsSetup.MyText = "畅销商品设置(F3)";
            this.btnPopularGoodsSetup.Name = "btnPopularGoodsSetup";
            this.btnPopularGoodsSetup.SelfForeColor = System.Drawing.Color.White;
            this.btnPopularGoodsSetup.Size = new System.Drawing.Size(180, 78);
            this.btnPopularGoodsSetup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnPopularGoodsSetup.TabIndex = 3;
            this.btnPopularGoodsSetup.TabStop = false;
            this.btnPopularGoodsSetup.Click += new System.EventHandler(this.btnPopularGoodsSetup_Click);
            // 
            // btnBalanceSetup
            // 
            this.btnBalanceSetup.BackColor = System.Drawing.Color.Transparent;
            this.btnBalanceSetup.BaseColor = System.Drawing.Color.FromArgb(233, 143, 54);
            this.btnBalanceSetup.DrawBorder = false;
            this.btnBalanceSetup.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnBalanceSetup.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnBalanceSetup.IsCls = false;
            this.btnBalanceSetup.IsGrass = false;
            this.btnBalanceSetup.IsItem = false;
            this.btnBalanceSetup.IsUpDown = false;
            this.btnBalanceSetup.Location = new System.Drawing.Point(508, 81);
            this.btnBalanceSetup.MaximumSize = new System.Drawing.Size(163, 78);
            this.btnBalanceSetup.MinimumSize = new System.Drawing.Size(163, 78);
            this.btnBalanceSetup.MyForeColor = System.Drawing.Color.Empty;
            this.btnBalanceSetup.MyText = "电子称设置(F2)";
            this.btnBalanceSetup.Name = "btnBalanceSetup";
            this.btnBalanceSetup.SelfForeColor = System.Drawing.Color.White;
            this.btnBalanceSetup.Size = new System.Drawing.Size(163, 78);
            this.btnBalanceSetup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnBalanceSetup.TabIndex = 1;
            this.btnBalanceSetup.TabStop = false;
            this.btnBalanceSetup.Visible = false;
            this.btnBalanceSetup.Click += new System.EventHandler(this.btnBalanceSetup_Click);
            // 
            // btnFrontSetup
            // 
            this.btnFrontSetup.BackColor = System.Drawing.Color.Transparent;
            this.btnFrontSetup.BaseColor = System.Drawing.Color.FromArgb(233, 143, 54);
            this.btnFrontSetup.DrawBorder = false;
            this.btnFrontSetup.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnFrontSetup.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnFrontSetup.IsCls = false;
            this.btnFrontSetup.IsGrass = false;
            this.btnFrontSetup.IsItem = false;
            this.btnFrontSetup.IsUpDown = false;
            this.btnFrontSetup.Location = new System.Drawing.Point(104, 23);
            this.btnFrontSetup.MyForeColor = System.Drawing.Color.Empty;
            this.btnFrontSetup.MyText = "前台设置(F1)";
            this.btnFrontSetup.Name = "btnFrontSetup";
            this.btnFrontSetup.SelfForeColor = System.Drawing.Color.White;
            this.btnFrontSetup.Size = new System.Drawing.Size(180, 78);
            this.btnFrontSetup.TabIndex = 0;
            this.btnFrontSetup.TabStop = false;
            this.btnFrontSetup.Click += new System.EventHandler(this.btnFrontSetup_Click);
            // 
            // FrmLoginSelectSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(594, 126);
            this.Controls.Add(this.btnPopularGoodsSetup);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnBalanceSetup);
            this.Controls.Add(this.btnFrontSetup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmLoginSelectSetup";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "宏远eShop5商业门店销售系统";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLoginSelectSetup_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnPopularGoodsSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBalanceSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFrontSetup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ButtonForPos btnFrontSetup;
        private ButtonForPos btnBalanceSetup;
        private System.Windows.Forms.Label lblTip;
        private ButtonForPos btnPopularGoodsSetup;
    }
}
