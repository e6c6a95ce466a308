namespace eShop5POS
{
    partial class FrmHelpInfo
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
            this.lblHelpInfo = new System.Windows.Forms.Label();
            this.btnOK = new eShop5POS.ButtonEx(this.components);
            this.lbProduct = new System.Windows.Forms.Label();
            this.lblHelpFunc = new System.Windows.Forms.Label();
            this.plTop = new System.Windows.Forms.Panel();
            this.plFunc = new System.Windows.Forms.Panel();
            this.lblVersionID = new System.Windows.Forms.Label();
            this.picLog = new System.Windows.Forms.PictureBox();
            this.plTopBack = new System.Windows.Forms.Panel();
            this.plFuncBack = new System.Windows.Forms.Panel();
            this.btnMixSize = new eShop5POS.ButtonEx(this.components);
            this.lbBottomInfo = new System.Windows.Forms.Label();
            this.lbMainVersionName = new System.Windows.Forms.Label();
            this.plTop.SuspendLayout();
            this.plFunc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).BeginInit();
            this.plTopBack.SuspendLayout();
            this.plFuncBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHelpInfo
            // 
            this.lblHelpInfo.AutoSize = true;
            this.lblHelpInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblHelpInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHelpInfo.Location = new System.Drawing.Point(18, 10);
            this.lblHelpInfo.MinimumSize = new System.Drawing.Size(300, 0);
            this.lblHelpInfo.Name = "lblHelpInfo";
            this.lblHelpInfo.Size = new System.Drawing.Size(300, 12);
            this.lblHelpInfo.TabIndex = 4;
            this.lblHelpInfo.Text = "F1帮助信息";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(426, 463);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(106, 33);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbProduct
            // 
            this.lbProduct.AutoSize = true;
            this.lbProduct.BackColor = System.Drawing.Color.Transparent;
            this.lbProduct.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.lbProduct.Location = new System.Drawing.Point(314, 39);
            this.lbProduct.Name = "lbProduct";
            this.lbProduct.Size = new System.Drawing.Size(0, 19);
            this.lbProduct.TabIndex = 11;
            // 
            // lblHelpFunc
            // 
            this.lblHelpFunc.AutoSize = true;
            this.lblHelpFunc.BackColor = System.Drawing.Color.Transparent;
            this.lblHelpFunc.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHelpFunc.Location = new System.Drawing.Point(18, 16);
            this.lblHelpFunc.Name = "lblHelpFunc";
            this.lblHelpFunc.Size = new System.Drawing.Size(65, 12);
            this.lblHelpFunc.TabIndex = 5;
            this.lblHelpFunc.Text = "快捷键显示";
            // 
            // plTop
            // 
            this.plTop.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.plTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.plTop.Controls.Add(this.lblHelpInfo);
            this.plTop.Location = new System.Drawing.Point(3, 3);
            this.plTop.Name = "plTop";
            this.plTop.Size = new System.Drawing.Size(526, 64);
            this.plTop.TabIndex = 14;
            // 
            // plFunc
            // 
            this.plFunc.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.plFunc.Controls.Add(this.lblHelpFunc);
            this.plFunc.Location = new System.Drawing.Point(2, 3);
            this.plFunc.Name = "plFunc";
            this.plFunc.Size = new System.Drawing.Size(526, 270);
            this.plFunc.TabIndex = 15;
            // 
            // lblVersionID
            // 
            this.lblVersionID.AutoSize = true;
            this.lblVersionID.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionID.ForeColor = System.Drawing.Color.Blue;
            this.lblVersionID.Location = new System.Drawing.Point(427, 36);
            this.lblVersionID.Name = "lblVersionID";
            this.lblVersionID.Size = new System.Drawing.Size(113, 12);
            this.lblVersionID.TabIndex = 17;
            this.lblVersionID.Text = "版本ID:V4 20120705";
            // 
            // picLog
            // 
            this.picLog.BackColor = System.Drawing.Color.Transparent;
            this.picLog.BackgroundImage = global::eShop5POS.Properties.Resources.login_title;
            this.picLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picLog.Location = new System.Drawing.Point(5, 8);
            this.picLog.Name = "picLog";
            this.picLog.Size = new System.Drawing.Size(156, 44);
            this.picLog.TabIndex = 9;
            this.picLog.TabStop = false;
            // 
            // plTopBack
            // 
            this.plTopBack.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.plTopBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plTopBack.Controls.Add(this.plTop);
            this.plTopBack.Location = new System.Drawing.Point(3, 69);
            this.plTopBack.Name = "plTopBack";
            this.plTopBack.Size = new System.Drawing.Size(532, 68);
            this.plTopBack.TabIndex = 18;
            // 
            // plFuncBack
            // 
            this.plFuncBack.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.plFuncBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plFuncBack.Controls.Add(this.plFunc);
            this.plFuncBack.Location = new System.Drawing.Point(4, 144);
            this.plFuncBack.Name = "plFuncBack";
            this.plFuncBack.Size = new System.Drawing.Size(531, 276);
            this.plFuncBack.TabIndex = 19;
            // 
            // btnMixSize
            // 
            this.btnMixSize.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnMixSize.ForeColor = System.Drawing.Color.Transparent;
            this.btnMixSize.Location = new System.Drawing.Point(3, 463);
            this.btnMixSize.Name = "btnMixSize";
            this.btnMixSize.Size = new System.Drawing.Size(143, 33);
            this.btnMixSize.TabIndex = 20;
            this.btnMixSize.Text = "最小化销售窗口(F4)";
            this.btnMixSize.UseVisualStyleBackColor = true;
            this.btnMixSize.Click += new System.EventHandler(this.btnMixSize_Click);
            // 
            // lbBottomInfo
            // 
            this.lbBottomInfo.BackColor = System.Drawing.Color.Transparent;
            this.lbBottomInfo.Font = new System.Drawing.Font("宋体", 9F);
            this.lbBottomInfo.ForeColor = System.Drawing.Color.Blue;
            this.lbBottomInfo.Location = new System.Drawing.Point(4, 428);
            this.lbBottomInfo.Name = "lbBottomInfo";
            this.lbBottomInfo.Size = new System.Drawing.Size(529, 27);
            this.lbBottomInfo.TabIndex = 21;
            this.lbBottomInfo.Text = "温馨提示：快捷键设置及位置调整，请前往登录页--->前台设置--->自定义功能键、自定义快捷键功能进行设置。";
            // 
            // lbMainVersionName
            // 
            this.lbMainVersionName.AutoSize = true;
            this.lbMainVersionName.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMainVersionName.Location = new System.Drawing.Point(163, 28);
            this.lbMainVersionName.Name = "lbMainVersionName";
            this.lbMainVersionName.Size = new System.Drawing.Size(85, 13);
            this.lbMainVersionName.TabIndex = 22;
            this.lbMainVersionName.Text = "商业管理系统";
            // 
            // FrmHelpInfo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(539, 500);
            this.ControlBox = false;
            this.Controls.Add(this.lbMainVersionName);
            this.Controls.Add(this.lbBottomInfo);
            this.Controls.Add(this.btnMixSize);
            this.Controls.Add(this.plFuncBack);
            this.Controls.Add(this.plTopBack);
            this.Controls.Add(this.lblVersionID);
            this.Controls.Add(this.picLog);
            this.Controls.Add(this.lbProduct);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHelpInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmHelpInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmHelpInfo_KeyDown);
            this.plTop.ResumeLayout(false);
            this.plTop.PerformLayout();
            this.plFunc.ResumeLayout(false);
            this.plFunc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).EndInit();
            this.plTopBack.ResumeLayout(false);
            this.plFuncBack.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblHelpInfo;
        private eShop5POS.ButtonEx btnOK;
        private System.Windows.Forms.PictureBox picLog;
        private System.Windows.Forms.Label lbProduct;
        private System.Windows.Forms.Label lblHelpFunc;
        private System.Windows.Forms.Panel plTop;
        private System.Windows.Forms.Panel plFunc;
        private System.Windows.Forms.Label lblVersionID;
        private System.Windows.Forms.Panel plTopBack;
        private System.Windows.Forms.Panel plFuncBack;
        private eShop5POS.ButtonEx btnMixSize;
        private System.Windows.Forms.Label lbBottomInfo;
        private System.Windows.Forms.Label lbMainVersionName;
    }
}
