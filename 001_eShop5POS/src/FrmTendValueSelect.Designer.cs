namespace eShop5POS
{
    partial class FrmTendValueSelect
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
            this.btnConsume = new eShop5POS.ButtonEx(this.components);
            this.btnRecharge = new eShop5POS.ButtonEx(this.components);
            this.btnReturn = new eShop5POS.ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(400, 40);
            this.lblTitle.Text = "项目储值";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConsume
            // 
            this.btnConsume.Location = new System.Drawing.Point(20, 60);
            this.btnConsume.Name = "btnConsume";
            this.btnConsume.Size = new System.Drawing.Size(110, 50);
            this.btnConsume.TabIndex = 1;
            this.btnConsume.Text = "1.储值消费";
            this.btnConsume.Click += new System.EventHandler(this.btnConsume_Click);
            // 
            // btnRecharge
            // 
            this.btnRecharge.Location = new System.Drawing.Point(145, 60);
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Size = new System.Drawing.Size(110, 50);
            this.btnRecharge.TabIndex = 2;
            this.btnRecharge.Text = "2.储值充值";
            this.btnRecharge.Click += new System.EventHandler(this.btnRecharge_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(270, 60);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(110, 50);
            this.btnReturn.TabIndex = 3;
            this.btnReturn.Text = "3.储值退货";
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // FrmTendValueSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.btnConsume);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTendValueSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "项目储值";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTendValueSelect_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private eShop5POS.LabelTitle lblTitle;
        private eShop5POS.ButtonEx btnConsume;
        private eShop5POS.ButtonEx btnRecharge;
        private eShop5POS.ButtonEx btnReturn;
    }
}
