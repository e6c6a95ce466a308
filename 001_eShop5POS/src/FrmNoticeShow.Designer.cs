namespace eShop5POS
{
    partial class FrmNoticeShow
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
            this.picNotice = new System.Windows.Forms.PictureBox();
            this.ckIsNeverShow = new System.Windows.Forms.CheckBox();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.btnEsc = new SmartLabel();
            this.btnPageDown = new SmartLabel();
            this.btnPageUp = new SmartLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice)).BeginInit();
            this.SuspendLayout();
            // 
            // picNotice
            // 
            this.picNotice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picNotice.Location = new System.Drawing.Point(0, 0);
            this.picNotice.Name = "picNotice";
            this.picNotice.Size = new System.Drawing.Size(1024, 711);
            this.picNotice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picNotice.TabIndex = 0;
            this.picNotice.TabStop = false;
            // 
            // ckIsNeverShow
            // 
            this.ckIsNeverShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckIsNeverShow.AutoSize = true;
            this.ckIsNeverShow.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.ckIsNeverShow.ForeColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.ckIsNeverShow.Location = new System.Drawing.Point(12, 740);
            this.ckIsNeverShow.Name = "ckIsNeverShow";
            this.ckIsNeverShow.Size = new System.Drawing.Size(142, 17);
            this.ckIsNeverShow.TabIndex = 1;
            this.ckIsNeverShow.Text = "以后不再提示(F1)";
            this.ckIsNeverShow.UseVisualStyleBackColor = true;
            // 
            // lblPageCount
            // 
            this.lblPageCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageCount.AutoSize = true;
            this.lblPageCount.Location = new System.Drawing.Point(498, 735);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(29, 12);
            this.lblPageCount.TabIndex = 5;
            this.lblPageCount.Text = "1/10";
            // 
            // btnEsc
            // 
            this.btnEsc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEsc.BackColor = System.Drawing.Color.Transparent;
            this.btnEsc.BaseColor = System.Drawing.Color.Olive;
            this.btnEsc.BorderColor = System.Drawing.Color.Olive;
            this.btnEsc.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnEsc.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnEsc.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnEsc.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnEsc.ImageWidth = 30;
            this.btnEsc.Location = new System.Drawing.Point(912, 726);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnEsc.NextLineTxt = "";
            this.btnEsc.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnEsc.Size = new System.Drawing.Size(100, 30);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.Text = "关闭(ESC)";
            this.btnEsc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEsc.Click += new System.EventHandler(this.smartLabel3_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.BackColor = System.Drawing.Color.Transparent;
            this.btnPageDown.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPageDown.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnPageDown.ImageWidth = 30;
            this.btnPageDown.Location = new System.Drawing.Point(554, 726);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.NextLineTxt = "";
            this.btnPageDown.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnPageDown.Size = new System.Drawing.Size(110, 30);
            this.btnPageDown.TabIndex = 3;
            this.btnPageDown.Text = "下一步(F3)";
            this.btnPageDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPageDown.Click += new System.EventHandler(this.btnPageDown_Click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.BackColor = System.Drawing.Color.Transparent;
            this.btnPageUp.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPageUp.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnPageUp.ImageWidth = 30;
            this.btnPageUp.Location = new System.Drawing.Point(361, 726);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.NextLineTxt = "";
            this.btnPageUp.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnPageUp.Size = new System.Drawing.Size(110, 30);
            this.btnPageUp.TabIndex = 2;
            this.btnPageUp.Text = "上一步(F2)";
            this.btnPageUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // FrmNoticeShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.lblPageCount);
            this.Controls.Add(this.btnEsc);
            this.Controls.Add(this.btnPageDown);
            this.Controls.Add(this.btnPageUp);
            this.Controls.Add(this.ckIsNeverShow);
            this.Controls.Add(this.picNotice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmNoticeShow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmNoticeShow";
            this.Load += new System.EventHandler(this.FrmNoticeShow_Load);
            this.Shown += new System.EventHandler(this.FrmNoticeShow_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmNoticeShow_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picNotice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picNotice;
        private System.Windows.Forms.CheckBox ckIsNeverShow;
        private SmartLabel btnPageUp;
        private SmartLabel btnPageDown;
        private SmartLabel btnEsc;
        private System.Windows.Forms.Label lblPageCount;
    }
}
