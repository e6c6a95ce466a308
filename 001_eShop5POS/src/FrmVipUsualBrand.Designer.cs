namespace eShop5POS
{
    partial class FrmVipUsualBrand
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
            this.lblCard = new System.Windows.Forms.Label();
            this.txtCardNo = new eShop5POS.TextBoxEx(this.components);
            this.btnSearch = new eShop5POS.ButtonEx(this.components);
            this.btnEsc = new eShop5POS.ButtonEx(this.components);
            this.gvData = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(640, 40);
            this.lblTitle.Text = "会员常购品牌查询";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCard
            // 
            this.lblCard.Location = new System.Drawing.Point(20, 58);
            this.lblCard.Name = "lblCard";
            this.lblCard.Size = new System.Drawing.Size(70, 20);
            this.lblCard.TabIndex = 1;
            this.lblCard.Text = "会员卡号：";
            // 
            // txtCardNo
            // 
            this.txtCardNo.Location = new System.Drawing.Point(90, 54);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(330, 21);
            this.txtCardNo.TabIndex = 2;
            this.txtCardNo.ReadOnly = true;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(430, 50);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(85, 30);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "查询(F2)";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(525, 50);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(85, 30);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.Text = "关闭(Esc)";
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // gvData
            // 
            this.gvData.Location = new System.Drawing.Point(20, 90);
            this.gvData.Name = "gvData";
            this.gvData.Size = new System.Drawing.Size(600, 310);
            this.gvData.TabIndex = 5;
            this.gvData.AllowUserToAddRows = false;
            this.gvData.AllowUserToDeleteRows = false;
            this.gvData.AllowUserToResizeRows = false;
            this.gvData.BackgroundColor = System.Drawing.Color.White;
            this.gvData.MultiSelect = false;
            this.gvData.RowHeadersVisible = false;
            this.gvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvData.ReadOnly = true;
            // 
            // FrmVipUsualBrand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.gvData);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.lblCard);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVipUsualBrand";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员常购品牌查询";
            this.Load += new System.EventHandler(this.FrmVipUsualBrand_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipUsualBrand_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblCard;
        private eShop5POS.TextBoxEx txtCardNo;
        private eShop5POS.ButtonEx btnSearch;
        private eShop5POS.ButtonEx btnEsc;
        private System.Windows.Forms.DataGridView gvData;
    }
}
