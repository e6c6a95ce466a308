namespace eShop5POS
{
    partial class FrmRecord
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnQuery = new ButtonEx(this.components);
            this.dtpRecepDate = new System.Windows.Forms.DateTimePicker();
            this.ckbRecepDate = new System.Windows.Forms.CheckBox();
            this.btnReadCard = new ButtonEx(this.components);
            this.txtKeyword = new TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.dgvRecordList = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new ButtonEx(this.components);
            this.btnClearRecord = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtSaleDiscount = new TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.lblGuideInfo = new System.Windows.Forms.Label();
            this.lblRecordNo = new TextBoxEx(this.components);
            this.lblAgencyName = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnReadCardNoCon = new ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbRecepNo = new System.Windows.Forms.Label();
            this.lblGuideNo = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecordList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(722, 50);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "接待记录号";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.dtpRecepDate);
            this.groupBox1.Controls.Add(this.ckbRecepDate);
            this.groupBox1.Controls.Add(this.btnReadCard);
            this.groupBox1.Controls.Add(this.txtKeyword);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(0, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(722, 54);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(550, 23);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 4;
            this.btnQuery.Text = "查询[F3]";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dtpRecepDate
            // 
            this.dtpRecepDate.CustomFormat = "yyyy-MM-dd";
            this.dtpRecepDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpRecepDate.Location = new System.Drawing.Point(429, 24);
            this.dtpRecepDate.Name = "dtpRecepDate";
            this.dtpRecepDate.Size = new System.Drawing.Size(115, 21);
            this.dtpRecepDate.TabIndex = 3;
            // 
            // ckbRecepDate
            // 
            this.ckbRecepDate.AutoSize = true;
            this.ckbRecepDate.Checked = true;
            this.ckbRecepDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbRecepDate.Location = new System.Drawing.Point(331, 26);
            this.ckbRecepDate.Name = "ckbRecepDate";
            this.ckbRecepDate.Size = new System.Drawing.Size(108, 16);
            this.ckbRecepDate.TabIndex = 2;
            this.ckbRecepDate.Text = "接待时间[F2]：";
            this.ckbRecepDate.UseVisualStyleBackColor = true;
            // 
            // btnReadCard
            // 
            this.btnReadCard.ForeColor = System.Drawing.Color.Transparent;
            this.btnReadCard.Location = new System.Drawing.Point(631, 23);
            this.btnReadCard.Name = "btnReadCard";
            this.btnReadCard.Size = new System.Drawing.Size(75, 23);
            this.btnReadCard.TabIndex = 5;
            this.btnReadCard.Text = "读卡[F5]";
            this.btnReadCard.UseVisualStyleBackColor = true;
            this.btnReadCard.Click += new System.EventHandler(this.btnReadCard_Click);
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(88, 24);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(226, 21);
            this.txtKeyword.TabIndex = 1;
            this.txtKeyword.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "接待单号[F1]：";
            // 
            // dgvRecordList
            // 
            this.dgvRecordList.AllowUserToAddRows = false;
            this.dgvRecordList.AllowUserToDeleteRows = false;
            this.dgvRecordList.AllowUserToResizeRows = false;
            this.dgvRecordList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRecordList.BackgroundColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.dgvRecordList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRecordList.Location = new System.Drawing.Point(0, 119);
            this.dgvRecordList.Name = "dgvRecordList";
            this.dgvRecordList.ReadOnly = true;
            this.dgvRecordList.RowHeadersVisible = false;
            this.dgvRecordList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvRecordList.RowTemplate.Height = 23;
            this.dgvRecordList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecordList.Size = new System.Drawing.Size(722, 211);
            this.dgvRecordList.TabIndex = 6;
            this.dgvRecordList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRecordList_CellContentClick);
            this.dgvRecordList.SelectionChanged += new System.EventHandler(this.dgvRecordList_SelectionChanged);
            this.dgvRecordList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvRecordList_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 347);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "当前选择接待记录号[F9]：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(12, 482);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(281, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "温馨提示：手工输入接待记录号时将不进行任何校验";
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(390, 453);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 29);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "确定[F6]";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClearRecord
            // 
            this.btnClearRecord.ForeColor = System.Drawing.Color.Transparent;
            this.btnClearRecord.Location = new System.Drawing.Point(471, 453);
            this.btnClearRecord.Name = "btnClearRecord";
            this.btnClearRecord.Size = new System.Drawing.Size(156, 29);
            this.btnClearRecord.TabIndex = 13;
            this.btnClearRecord.Text = "取消已选接待记录号[F8]";
            this.btnClearRecord.UseVisualStyleBackColor = true;
            this.btnClearRecord.Click += new System.EventHandler(this.btnClearRecord_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(633, 453);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 29);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "退出[Esc]";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(477, 347);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "本单零售价折扣[F7]：";
            // 
            // txtSaleDiscount
            // 
            this.txtSaleDiscount.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSaleDiscount.Location = new System.Drawing.Point(597, 339);
            this.txtSaleDiscount.Name = "txtSaleDiscount";
            this.txtSaleDiscount.Size = new System.Drawing.Size(100, 29);
            this.txtSaleDiscount.TabIndex = 9;
            this.txtSaleDiscount.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtSaleDiscount.TextType = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(63, 382);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 15;
            this.label5.Text = "对应导游信息：";
            // 
            // lblGuideInfo
            // 
            this.lblGuideInfo.AutoSize = true;
            this.lblGuideInfo.Location = new System.Drawing.Point(150, 382);
            this.lblGuideInfo.Name = "lblGuideInfo";
            this.lblGuideInfo.Size = new System.Drawing.Size(0, 12);
            this.lblGuideInfo.TabIndex = 10;
            // 
            // lblRecordNo
            // 
            this.lblRecordNo.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRecordNo.Location = new System.Drawing.Point(152, 339);
            this.lblRecordNo.Name = "lblRecordNo";
            this.lblRecordNo.Size = new System.Drawing.Size(233, 29);
            this.lblRecordNo.TabIndex = 7;
            this.lblRecordNo.TextMargin = new System.Windows.Forms.Padding(0);
            this.lblRecordNo.TextChanged += new System.EventHandler(this.lblRecordNo_TextChanged);
            // 
            // lblAgencyName
            // 
            this.lblAgencyName.AutoSize = true;
            this.lblAgencyName.Location = new System.Drawing.Point(150, 416);
            this.lblAgencyName.Name = "lblAgencyName";
            this.lblAgencyName.Size = new System.Drawing.Size(0, 12);
            this.lblAgencyName.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(51, 416);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 12);
            this.label7.TabIndex = 19;
            this.label7.Text = "对应旅行社信息：";
            // 
            // btnReadCardNoCon
            // 
            this.btnReadCardNoCon.ForeColor = System.Drawing.Color.Transparent;
            this.btnReadCardNoCon.Location = new System.Drawing.Point(391, 339);
            this.btnReadCardNoCon.Name = "btnReadCardNoCon";
            this.btnReadCardNoCon.Size = new System.Drawing.Size(75, 29);
            this.btnReadCardNoCon.TabIndex = 8;
            this.btnReadCardNoCon.Text = "读卡[F4]";
            this.btnReadCardNoCon.UseVisualStyleBackColor = true;
            this.btnReadCardNoCon.Click += new System.EventHandler(this.btnReadCardNoCon_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lblGuideNo);
            this.panel1.Controls.Add(this.lbRecepNo);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.btnReadCardNoCon);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.lblAgencyName);
            this.panel1.Controls.Add(this.dgvRecordList);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblRecordNo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblGuideInfo);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.btnClearRecord);
            this.panel1.Controls.Add(this.txtSaleDiscount);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(722, 509);
            this.panel1.TabIndex = 21;
            // 
            // lbRecepNo
            // 
            this.lbRecepNo.AutoSize = true;
            this.lbRecepNo.Location = new System.Drawing.Point(36, 444);
            this.lbRecepNo.Name = "lbRecepNo";
            this.lbRecepNo.Size = new System.Drawing.Size(0, 12);
            this.lbRecepNo.TabIndex = 20;
            this.lbRecepNo.Visible = false;
            // 
            // lblGuideNo
            // 
            this.lblGuideNo.AutoSize = true;
            this.lblGuideNo.Location = new System.Drawing.Point(427, 382);
            this.lblGuideNo.Name = "lblGuideNo";
            this.lblGuideNo.Size = new System.Drawing.Size(0, 12);
            this.lblGuideNo.TabIndex = 21;
            this.lblGuideNo.Visible = false;
            // 
            // FrmRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(738, 526);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmRecord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmRecord";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRecord_FormClosing);
            this.Load += new System.EventHandler(this.FrmRecord_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmRecord_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecordList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvRecordList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ButtonEx btnOK;
        private ButtonEx btnClearRecord;
        private ButtonEx btnCancel;
        private ButtonEx btnQuery;
        private System.Windows.Forms.DateTimePicker dtpRecepDate;
        private System.Windows.Forms.CheckBox ckbRecepDate;
        private TextBoxEx txtKeyword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtSaleDiscount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblGuideInfo;
        private ButtonEx btnReadCard;
        private TextBoxEx lblRecordNo;
        private System.Windows.Forms.Label lblAgencyName;
        private System.Windows.Forms.Label label7;
        private ButtonEx btnReadCardNoCon;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbRecepNo;
        private System.Windows.Forms.Label lblGuideNo;
    }
}
