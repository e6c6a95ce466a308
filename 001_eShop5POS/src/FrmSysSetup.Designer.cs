namespace eShop5POS
{
    partial class FrmSysSetup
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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTitle = new eShop5POS.LabelTitle(this.components);
            this.btnPosSet = new eShop5POS.ButtonEx(this.components);
            this.btnBaSet = new eShop5POS.ButtonEx(this.components);
            this.btnPopular = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnPopular);
            this.panel1.Controls.Add(this.btnBaSet);
            this.panel1.Controls.Add(this.btnPosSet);
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(384, 314);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(382, 40);
            this.lbTitle.Text = "系统设置";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPosSet
            // 
            this.btnPosSet.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnPosSet.Location = new System.Drawing.Point(100, 64);
            this.btnPosSet.Name = "btnPosSet";
            this.btnPosSet.Size = new System.Drawing.Size(180, 40);
            this.btnPosSet.Text = "POS设置(1)";
            this.btnPosSet.UseVisualStyleBackColor = true;
            this.btnPosSet.Click += new System.EventHandler(this.btnPosSet_Click);
            // 
            // btnBaSet
            // 
            this.btnBaSet.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnBaSet.Location = new System.Drawing.Point(100, 118);
            this.btnBaSet.Name = "btnBaSet";
            this.btnBaSet.Size = new System.Drawing.Size(180, 40);
            this.btnBaSet.Text = "电子秤设置(2)";
            this.btnBaSet.UseVisualStyleBackColor = true;
            this.btnBaSet.Click += new System.EventHandler(this.btnBaSet_Click);
            // 
            // btnPopular
            // 
            this.btnPopular.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnPopular.Location = new System.Drawing.Point(100, 172);
            this.btnPopular.Name = "btnPopular";
            this.btnPopular.Size = new System.Drawing.Size(180, 40);
            this.btnPopular.Text = "畅销商品(3)";
            this.btnPopular.UseVisualStyleBackColor = true;
            this.btnPopular.Click += new System.EventHandler(this.btnPopular_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnCancel.Location = new System.Drawing.Point(100, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(180, 40);
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmSysSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 330);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmSysSetup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSysSetup_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private eShop5POS.LabelTitle lbTitle;
        private eShop5POS.ButtonEx btnPosSet;
        private eShop5POS.ButtonEx btnBaSet;
        private eShop5POS.ButtonEx btnPopular;
        private eShop5POS.ButtonEx btnCancel;
    }
}
