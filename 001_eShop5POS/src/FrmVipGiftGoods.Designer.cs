namespace eShop5POS
{
    partial class FrmVipGiftGoods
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
            this.gvGoods = new System.Windows.Forms.DataGridView();
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gvGoods)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(520, 40);
            this.lblTitle.Text = "会员赠送商品领取";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTip
            // 
            this.lblTip.Location = new System.Drawing.Point(15, 48);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(490, 20);
            this.lblTip.TabIndex = 1;
            this.lblTip.Text = "单击“领取”列或按空格勾选赠品";
            // 
            // gvGoods
            // 
            this.gvGoods.Location = new System.Drawing.Point(15, 70);
            this.gvGoods.Name = "gvGoods";
            this.gvGoods.Size = new System.Drawing.Size(490, 245);
            this.gvGoods.TabIndex = 2;
            this.gvGoods.AllowUserToAddRows = false;
            this.gvGoods.AllowUserToDeleteRows = false;
            this.gvGoods.AllowUserToResizeRows = false;
            this.gvGoods.BackgroundColor = System.Drawing.Color.White;
            this.gvGoods.MultiSelect = false;
            this.gvGoods.RowHeadersVisible = false;
            this.gvGoods.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvGoods.ReadOnly = true;
            this.gvGoods.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvGoods_CellClick);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(330, 325);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(425, 325);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmVipGiftGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(520, 370);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gvGoods);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVipGiftGoods";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员赠送商品领取";
            this.Load += new System.EventHandler(this.FrmVipGiftGoods_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipGiftGoods_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvGoods)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.DataGridView gvGoods;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
