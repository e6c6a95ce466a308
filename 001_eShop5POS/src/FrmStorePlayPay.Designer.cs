namespace eShop5POS
{
    partial class FrmStorePlayPay
    {
        /// <summary>
        ///  必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 自定义用 Controls

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbMaxAmt;
        private System.Windows.Forms.Label lbRemain;

        #endregion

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

        #region 组件设计器生成的代码

        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbMsg = new System.Windows.Forms.Label();
            this.btnClose = new eShop5POS.SmartLabel();
            this.btnNewPass = new eShop5POS.SmartLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lbMaxAmt = new System.Windows.Forms.Label();
            this.lbSpecLstTotalAmtSend = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbSpecLstTotalAmt = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbRemain = new System.Windows.Forms.Label();
            this.dgvSpecList = new System.Windows.Forms.DataGridView();
            this.lbTitle = new eShop5POS.LabelTitle(this.components);
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpecList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(0, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 144;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.lbMsg);
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnNewPass);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.dgvSpecList);
            this.panel2.Controls.Add(this.lbTitle);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(735, 566);
            this.panel2.TabIndex = 114;
            // 
            // lbMsg
            // 
            this.lbMsg.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.lbMsg.ForeColor = System.Drawing.Color.Red;
            this.lbMsg.Location = new System.Drawing.Point(10, 528);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(372, 20);
            this.lbMsg.TabIndex = 142;
            this.lbMsg.Text = "提示:";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BaseColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btnClose.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnClose.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnClose.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnClose.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnClose.ImageWidth = 30;
            this.btnClose.Location = new System.Drawing.Point(601, 102);
            this.btnClose.Name = "btnClose";
            this.btnClose.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnClose.NextLineTxt = "";
            this.btnClose.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnClose.Size = new System.Drawing.Size(120, 40);
            this.btnClose.TabIndex = 115;
            this.btnClose.Text = "取消(Esc)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnNewPass
            // 
            this.btnNewPass.BackColor = System.Drawing.Color.Transparent;
            this.btnNewPass.BaseColor = System.Drawing.Color.Transparent;
            this.btnNewPass.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btnNewPass.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNewPass.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNewPass.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnNewPass.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnNewPass.ImageWidth = 30;
            this.btnNewPass.Location = new System.Drawing.Point(463, 102);
            this.btnNewPass.Name = "btnNewPass";
            this.btnNewPass.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnNewPass.NextLineTxt = "";
            this.btnNewPass.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnNewPass.Size = new System.Drawing.Size(120, 40);
            this.btnNewPass.TabIndex = 114;
            this.btnNewPass.Text = "确定(F5)";
            this.btnNewPass.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNewPass.Click += new System.EventHandler(this.btnNewPass_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.lbMaxAmt);
            this.groupBox2.Controls.Add(this.lbSpecLstTotalAmtSend);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.lbSpecLstTotalAmt);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.lbRemain);
            this.groupBox2.Location = new System.Drawing.Point(5, 58);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(438, 100);
            this.groupBox2.TabIndex = 143;
            this.groupBox2.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 9F);
            this.label11.Location = new System.Drawing.Point(314, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 141;
            this.label11.Text = "赠送：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 9F);
            this.label10.Location = new System.Drawing.Point(211, 15);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 140;
            this.label10.Text = "专项：";
            // 
            // lbMaxAmt
            // 
            this.lbMaxAmt.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMaxAmt.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbMaxAmt.Location = new System.Drawing.Point(108, 31);
            this.lbMaxAmt.Name = "lbMaxAmt";
            this.lbMaxAmt.Size = new System.Drawing.Size(97, 20);
            this.lbMaxAmt.TabIndex = 0;
            this.lbMaxAmt.Text = "99999.00";
            this.lbMaxAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbMaxAmt.Visible = false;
            // 
            // lbSpecLstTotalAmtSend
            // 
            this.lbSpecLstTotalAmtSend.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSpecLstTotalAmtSend.ForeColor = System.Drawing.Color.Black;
            this.lbSpecLstTotalAmtSend.Location = new System.Drawing.Point(314, 31);
            this.lbSpecLstTotalAmtSend.Name = "lbSpecLstTotalAmtSend";
            this.lbSpecLstTotalAmtSend.Size = new System.Drawing.Size(97, 20);
            this.lbSpecLstTotalAmtSend.TabIndex = 139;
            this.lbSpecLstTotalAmtSend.Text = "99999.00";
            this.lbSpecLstTotalAmtSend.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F);
            this.label5.Location = new System.Drawing.Point(5, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "余额：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSpecLstTotalAmt
            // 
            this.lbSpecLstTotalAmt.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSpecLstTotalAmt.ForeColor = System.Drawing.Color.Black;
            this.lbSpecLstTotalAmt.Location = new System.Drawing.Point(211, 31);
            this.lbSpecLstTotalAmt.Name = "lbSpecLstTotalAmt";
            this.lbSpecLstTotalAmt.Size = new System.Drawing.Size(97, 20);
            this.lbSpecLstTotalAmt.TabIndex = 138;
            this.lbSpecLstTotalAmt.Text = "99999.00";
            this.lbSpecLstTotalAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F);
            this.label6.Location = new System.Drawing.Point(108, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "应付：";
            this.label6.Visible = false;
            // 
            // lbRemain
            // 
            this.lbRemain.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.lbRemain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.lbRemain.Location = new System.Drawing.Point(5, 31);
            this.lbRemain.Name = "lbRemain";
            this.lbRemain.Size = new System.Drawing.Size(97, 20);
            this.lbRemain.TabIndex = 0;
            this.lbRemain.Text = "0.00";
            // 
            // dgvSpecList
            // 
            this.dgvSpecList.AllowUserToAddRows = false;
            this.dgvSpecList.AllowUserToDeleteRows = false;
            this.dgvSpecList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvSpecList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSpecList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSpecList.BackgroundColor = System.Drawing.Color.White;
            this.dgvSpecList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSpecList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSpecList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSpecList.EnableHeadersVisualStyles = false;
            this.dgvSpecList.Location = new System.Drawing.Point(6, 179);
            this.dgvSpecList.Name = "dgvSpecList";
            this.dgvSpecList.RowHeadersVisible = false;
            this.dgvSpecList.RowTemplate.Height = 23;
            this.dgvSpecList.Size = new System.Drawing.Size(726, 334);
            this.dgvSpecList.TabIndex = 135;
            this.dgvSpecList.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvSpecList_CellBeginEdit);
            this.dgvSpecList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSpecList_CellClick);
            this.dgvSpecList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSpecList_CellContentClick);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(735, 50);
            this.lbTitle.TabIndex = 114;
            this.lbTitle.Text = "店播券付款";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmStorePlayPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(750, 580);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmStorePlayPay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "储值卡";
            this.Activated += new System.EventHandler(this.FrmStorePlayPay_Activated);
            this.Deactivate += new System.EventHandler(this.FrmStorePlayPay_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStorePlayPay_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmStorePlayPay_FormClosed);
            this.Load += new System.EventHandler(this.FrmStorePlayPay_Load);
            this.Shown += new System.EventHandler(this.FrmStorePlayPay_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmStorePlayPay_KeyDown);
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpecList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private LabelTitle lbTitle;
        private SmartLabel btnNewPass;
        private System.Windows.Forms.Button btnCancel;


        private System.Windows.Forms.DataGridView dgvSpecList;
        private System.Windows.Forms.Label lbSpecLstTotalAmtSend;
        private System.Windows.Forms.Label lbSpecLstTotalAmt;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox2;

        private SmartLabel btnClose;

        private System.Windows.Forms.Label lbMsg;





    }
}
