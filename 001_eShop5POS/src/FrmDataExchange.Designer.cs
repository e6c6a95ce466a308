namespace eShop5POS
{
    partial class FrmDataExchange
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDataExchange));
            this.lblTitle = new System.Windows.Forms.Label();
            this.prbPrecent = new System.Windows.Forms.ProgressBar();
            this.lblTips = new System.Windows.Forms.Label();
            this.lblNotice = new System.Windows.Forms.Label();
            this.btnGetAll = new ButtonEx(components);
            this.btnGetInc = new ButtonEx(components);
            this.btnExit = new ButtonEx(components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(386, 50);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "数据传输";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // prbPrecent
            // 
            this.prbPrecent.Location = new System.Drawing.Point(13, 83);
            this.prbPrecent.Name = "prbPrecent";
            this.prbPrecent.Size = new System.Drawing.Size(356, 20);
            this.prbPrecent.Step = 1;
            this.prbPrecent.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prbPrecent.TabIndex = 1;
            this.prbPrecent.Value = 50;
            // 
            // lblTips
            // 
            this.lblTips.Location = new System.Drawing.Point(13, 62);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(358, 14);
            this.lblTips.TabIndex = 2;
            this.lblTips.Text = "请选择按钮开始下载...";
            // 
            // lblNotice
            // 
            this.lblNotice.Font = new System.Drawing.Font("宋体", 9F);
            this.lblNotice.ForeColor = System.Drawing.Color.Blue;
            this.lblNotice.Location = new System.Drawing.Point(12, 112);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(359, 40);
            this.lblNotice.TabIndex = 3;
            this.lblNotice.Text = "注意：系统正在传输数据，可能需要比较长的时间，在此期间不要关闭电脑，以免造成数据混乱，请耐心等待...";
            // 
            // btnGetAll
            // 
            this.btnGetAll.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetAll.Location = new System.Drawing.Point(87, 155);
            this.btnGetAll.Name = "btnGetAll";
            this.btnGetAll.Size = new System.Drawing.Size(88, 44);
            this.btnGetAll.TabIndex = 4;
            this.btnGetAll.Text = "全部下传(F1)";
            this.btnGetAll.UseVisualStyleBackColor = true;
            this.btnGetAll.Click += new System.EventHandler(this.btnGetAll_Click);
            // 
            // btnGetInc
            // 
            this.btnGetInc.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetInc.Location = new System.Drawing.Point(193, 155);
            this.btnGetInc.Name = "btnGetInc";
            this.btnGetInc.Size = new System.Drawing.Size(88, 44);
            this.btnGetInc.TabIndex = 5;
            this.btnGetInc.Text = "增量下传(F2)";
            this.btnGetInc.UseVisualStyleBackColor = true;
            this.btnGetInc.Click += new System.EventHandler(this.btnGetInc_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.ForeColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(299, 155);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(72, 44);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "退出(Esc)";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.btnExit);
            this.panel1.Controls.Add(this.prbPrecent);
            this.panel1.Controls.Add(this.btnGetInc);
            this.panel1.Controls.Add(this.lblTips);
            this.panel1.Controls.Add(this.btnGetAll);
            this.panel1.Controls.Add(this.lblNotice);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(386, 211);
            this.panel1.TabIndex = 7;
            // 
            // FrmDataExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(402, 227);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmDataExchange";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDataExchange_FormClosing);
            this.Load += new System.EventHandler(this.FrmDataExchange_Load);
            this.Shown += new System.EventHandler(this.FrmDataExchange_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDataExchange_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ProgressBar prbPrecent;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Label lblNotice;
        private ButtonEx btnGetAll;
        private ButtonEx btnGetInc;
        private ButtonEx btnExit;
        private System.Windows.Forms.Panel panel1;
    }
}
