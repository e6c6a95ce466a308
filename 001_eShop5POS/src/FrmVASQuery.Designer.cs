namespace eShop5POS
{
    partial class FrmVASQuery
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
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.btnSEC = new eShop5POS.ButtonForPos();
            this.btnSPC = new eShop5POS.ButtonForPos();
            this.btnSWC = new eShop5POS.ButtonForPos();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.btnSAC = new eShop5POS.ButtonForPos();
            ((System.ComponentModel.ISupportInitialize)(this.btnSEC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSPC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSWC)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSAC)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(337, 233);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 44);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSEC
            // 
            this.btnSEC.DrawBorder = false;
            this.btnSEC.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnSEC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSEC.IsCls = false;
            this.btnSEC.IsGrass = false;
            this.btnSEC.IsItem = false;
            this.btnSEC.IsUpDown = false;
            this.btnSEC.Location = new System.Drawing.Point(276, 84);
            this.btnSEC.MyForeColor = System.Drawing.Color.Empty;
            this.btnSEC.MyText = "代交水电费(F2)";
            this.btnSEC.Name = "btnSEC";
            this.btnSEC.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSEC.Size = new System.Drawing.Size(150, 50);
            this.btnSEC.TabIndex = 5;
            this.btnSEC.TabStop = false;
            this.btnSEC.Tag = "sec";
            this.btnSEC.Click += new System.EventHandler(this.btnWay_Click);
            // 
            // btnSPC
            // 
            this.btnSPC.DrawBorder = false;
            this.btnSPC.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnSPC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSPC.IsCls = false;
            this.btnSPC.IsGrass = false;
            this.btnSPC.IsItem = false;
            this.btnSPC.IsUpDown = false;
            this.btnSPC.Location = new System.Drawing.Point(64, 164);
            this.btnSPC.MyForeColor = System.Drawing.Color.Empty;
            this.btnSPC.MyText = "冲印服务(F3)";
            this.btnSPC.Name = "btnSPC";
            this.btnSPC.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSPC.Size = new System.Drawing.Size(150, 50);
            this.btnSPC.TabIndex = 6;
            this.btnSPC.TabStop = false;
            this.btnSPC.Tag = "spc";
            this.btnSPC.Click += new System.EventHandler(this.btnWay_Click);
            // 
            // btnSWC
            // 
            this.btnSWC.DrawBorder = false;
            this.btnSWC.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnSWC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSWC.IsCls = false;
            this.btnSWC.IsGrass = false;
            this.btnSWC.IsItem = false;
            this.btnSWC.IsUpDown = false;
            this.btnSWC.Location = new System.Drawing.Point(276, 164);
            this.btnSWC.MyForeColor = System.Drawing.Color.Empty;
            this.btnSWC.MyText = "洗衣服务(F4)";
            this.btnSWC.Name = "btnSWC";
            this.btnSWC.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSWC.Size = new System.Drawing.Size(150, 50);
            this.btnSWC.TabIndex = 7;
            this.btnSWC.TabStop = false;
            this.btnSWC.Tag = "swc";
            this.btnSWC.Click += new System.EventHandler(this.btnWay_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnSAC);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnSWC);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSPC);
            this.panel1.Controls.Add(this.btnSEC);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(477, 294);
            this.panel1.TabIndex = 8;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(477, 50);
            this.labelTitle1.TabIndex = 8;
            this.labelTitle1.Text = "服务项目";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSAC
            // 
            this.btnSAC.DrawBorder = false;
            this.btnSAC.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnSAC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSAC.IsCls = false;
            this.btnSAC.IsGrass = false;
            this.btnSAC.IsItem = false;
            this.btnSAC.IsUpDown = false;
            this.btnSAC.Location = new System.Drawing.Point(64, 84);
            this.btnSAC.MyForeColor = System.Drawing.Color.Empty;
            this.btnSAC.MyText = "充值服务(F1)";
            this.btnSAC.Name = "btnSAC";
            this.btnSAC.SelfForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.btnSAC.Size = new System.Drawing.Size(150, 50);
            this.btnSAC.TabIndex = 9;
            this.btnSAC.TabStop = false;
            this.btnSAC.Tag = "sac";
            this.btnSAC.Click += new System.EventHandler(this.btnWay_Click);
            // 
            // FrmVASQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(491, 310);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmVASQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VASQuery";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVASQuery_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnSEC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSPC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSWC)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSAC)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private eShop5POS.ButtonEx btnCancel;
        private eShop5POS.ButtonForPos btnSEC;
        private eShop5POS.ButtonForPos btnSPC;
        private eShop5POS.ButtonForPos btnSWC;
        private System.Windows.Forms.Panel panel1;
        private eShop5POS.LabelTitle labelTitle1;
        private eShop5POS.ButtonForPos btnSAC;
    }
}
