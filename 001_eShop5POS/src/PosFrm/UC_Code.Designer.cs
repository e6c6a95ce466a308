namespace eShop5POS.PosFrm
{
    partial class UC_Code
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源,为 true;否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.txtCode = new System.Windows.Forms.TextBox();
            this.pbKeyB = new System.Windows.Forms.PictureBox();
            this.tpMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pbKeyB)).BeginInit();
            this.tpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCode
            // 
            this.txtCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(244)))), ((int)(((byte)(245)))));
            this.txtCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCode.Font = new System.Drawing.Font("宋体", 20F);
            this.txtCode.ForeColor = System.Drawing.Color.Black;
            this.txtCode.Location = new System.Drawing.Point(0, 11);
            this.txtCode.Margin = new System.Windows.Forms.Padding(0);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(314, 38);
            this.txtCode.TabIndex = 1;
            // 
            // pbKeyB
            // 
            this.pbKeyB.BackColor = System.Drawing.Color.Transparent;
            this.pbKeyB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbKeyB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbKeyB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbKeyB.Image = global::eShop5POS.Properties.Resources.m_keyboard_48;
            this.pbKeyB.Location = new System.Drawing.Point(314, 8);
            this.pbKeyB.Margin = new System.Windows.Forms.Padding(0, 8, 0, 8);
            this.pbKeyB.Name = "pbKeyB";
            this.pbKeyB.Size = new System.Drawing.Size(55, 44);
            this.pbKeyB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbKeyB.TabIndex = 3;
            this.pbKeyB.TabStop = false;
            this.pbKeyB.Click += new System.EventHandler(this.pbKeyB_Click);
            // 
            // tpMain
            // 
            this.tpMain.ColumnCount = 2;
            this.tpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tpMain.Controls.Add(this.pbKeyB, 1, 0);
            this.tpMain.Controls.Add(this.txtCode, 0, 0);
            this.tpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpMain.Location = new System.Drawing.Point(0, 0);
            this.tpMain.Name = "tpMain";
            this.tpMain.RowCount = 1;
            this.tpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpMain.Size = new System.Drawing.Size(369, 60);
            this.tpMain.TabIndex = 5;
            // 
            // UC_Code
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tpMain);
            this.Name = "UC_Code";
            this.Size = new System.Drawing.Size(369, 60);
            this.Load += new System.EventHandler(this.UC_Code_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbKeyB)).EndInit();
            this.tpMain.ResumeLayout(false);
            this.tpMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.PictureBox pbKeyB;
        private System.Windows.Forms.TableLayoutPanel tpMain;
    }
}
