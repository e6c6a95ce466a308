namespace eShop5POS
{
    partial class FrmVipHealthInfoQuery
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
            this.lblKey = new System.Windows.Forms.Label();
            this.txtKey = new eShop5POS.TextBoxEx(this.components);
            this.btnQuery = new eShop5POS.ButtonEx(this.components);
            this.gvVip = new System.Windows.Forms.DataGridView();
            this.lblHealth = new System.Windows.Forms.Label();
            this.gvHealth = new System.Windows.Forms.DataGridView();
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gvVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHealth)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(700, 40);
            this.lblTitle.Text = "会员健康档案查询";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKey
            // 
            this.lblKey.Location = new System.Drawing.Point(20, 58);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(70, 20);
            this.lblKey.TabIndex = 1;
            this.lblKey.Text = "关键字：";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(90, 54);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(420, 21);
            this.txtKey.TabIndex = 2;
            this.txtKey.ImeMode = System.Windows.Forms.ImeMode.Disable;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(520, 50);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(85, 30);
            this.btnQuery.TabIndex = 3;
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // gvVip
            // 
            this.gvVip.Location = new System.Drawing.Point(20, 90);
            this.gvVip.Name = "gvVip";
            this.gvVip.Size = new System.Drawing.Size(660, 160);
            this.gvVip.TabIndex = 4;
            this.gvVip.AllowUserToAddRows = false;
            this.gvVip.AllowUserToDeleteRows = false;
            this.gvVip.AllowUserToResizeRows = false;
            this.gvVip.BackgroundColor = System.Drawing.Color.White;
            this.gvVip.MultiSelect = false;
            this.gvVip.RowHeadersVisible = false;
            this.gvVip.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvVip.ReadOnly = true;
            this.gvVip.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvVip_CellDoubleClick);
            this.gvVip.SelectionChanged += new System.EventHandler(this.gvVip_SelectionChanged);
            // 
            // lblHealth
            // 
            this.lblHealth.Location = new System.Drawing.Point(20, 258);
            this.lblHealth.Name = "lblHealth";
            this.lblHealth.Size = new System.Drawing.Size(200, 20);
            this.lblHealth.TabIndex = 5;
            this.lblHealth.Text = "健康档案：";
            // 
            // gvHealth
            // 
            this.gvHealth.Location = new System.Drawing.Point(20, 280);
            this.gvHealth.Name = "gvHealth";
            this.gvHealth.Size = new System.Drawing.Size(660, 170);
            this.gvHealth.TabIndex = 6;
            this.gvHealth.AllowUserToAddRows = false;
            this.gvHealth.AllowUserToDeleteRows = false;
            this.gvHealth.AllowUserToResizeRows = false;
            this.gvHealth.BackgroundColor = System.Drawing.Color.White;
            this.gvHealth.MultiSelect = false;
            this.gvHealth.RowHeadersVisible = false;
            this.gvHealth.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvHealth.ReadOnly = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(500, 458);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(595, 458);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmVipHealthInfoQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(700, 500);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gvHealth);
            this.Controls.Add(this.lblHealth);
            this.Controls.Add(this.gvVip);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVipHealthInfoQuery";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员健康档案查询";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipHealthInfoQuery_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHealth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private System.Windows.Forms.Label lblKey;
        private eShop5POS.TextBoxEx txtKey;
        private eShop5POS.ButtonEx btnQuery;
        private System.Windows.Forms.DataGridView gvVip;
        private System.Windows.Forms.Label lblHealth;
        private System.Windows.Forms.DataGridView gvHealth;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
