namespace eShop5POS
{
    partial class FrmItemBarCodeSelect
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dtpValidDate = new System.Windows.Forms.DateTimePicker();
            this.dtpProduceDate = new System.Windows.Forms.DateTimePicker();
            this.hidLabNotSaleDays = new System.Windows.Forms.Label();
            this.lbFrom = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.txtSelBarCode = new System.Windows.Forms.TextBox();
            this.txtItemNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtItemName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtQryBarCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSearch = new SmartLabel();
            this.dgvBarCode = new MyDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stock_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbStatus = new System.Windows.Forms.Label();
            this.chkEmpty = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.btnKeyPad = new SmartLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBarCode)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpValidDate
            // 
            this.dtpValidDate.CustomFormat = "yyyy-MM-dd";
            this.dtpValidDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpValidDate.Location = new System.Drawing.Point(242, 47);
            this.dtpValidDate.Name = "dtpValidDate";
            this.dtpValidDate.Size = new System.Drawing.Size(98, 21);
            this.dtpValidDate.TabIndex = 39;
            this.dtpValidDate.ValueChanged += new System.EventHandler(this.dtpValidDate_ValueChanged);
            // 
            // dtpProduceDate
            // 
            this.dtpProduceDate.CustomFormat = "yyyy-MM-dd";
            this.dtpProduceDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpProduceDate.Location = new System.Drawing.Point(88, 47);
            this.dtpProduceDate.Name = "dtpProduceDate";
            this.dtpProduceDate.Size = new System.Drawing.Size(98, 21);
            this.dtpProduceDate.TabIndex = 38;
            this.dtpProduceDate.ValueChanged += new System.EventHandler(this.dtpProduceDate_ValueChanged);
            // 
            // hidLabNotSaleDays
            // 
            this.hidLabNotSaleDays.Location = new System.Drawing.Point(0, 0);
            this.hidLabNotSaleDays.Name = "hidLabNotSaleDays";
            this.hidLabNotSaleDays.Size = new System.Drawing.Size(100, 23);
            this.hidLabNotSaleDays.TabIndex = 0;
            this.hidLabNotSaleDays.Visible = false;
            // 
            // lbFrom
            // 
            this.lbFrom.AutoSize = true;
            this.lbFrom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbFrom.Location = new System.Drawing.Point(25, 53);
            this.lbFrom.Name = "lbFrom";
            this.lbFrom.Size = new System.Drawing.Size(65, 12);
            this.lbFrom.TabIndex = 37;
            this.lbFrom.Text = "生产日期：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(192, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 40;
            this.label2.Text = "有效期：";
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(384, 458);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 44);
            this.btnOK.TabIndex = 41;
            this.btnOK.Text = "确认(F5)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(481, 458);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 44);
            this.btnCancel.TabIndex = 42;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(13, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 43;
            this.label3.Text = "批次号(F3)：";
            // 
            // txtSelBarCode
            // 
            this.txtSelBarCode.Location = new System.Drawing.Point(88, 17);
            this.txtSelBarCode.Name = "txtSelBarCode";
            this.txtSelBarCode.Size = new System.Drawing.Size(252, 21);
            this.txtSelBarCode.TabIndex = 44;
            this.txtSelBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSelBarCode_KeyDown);
            this.txtSelBarCode.Leave += new System.EventHandler(this.txtSelBarCode_Leave);
            // 
            // txtItemNo
            // 
            this.txtItemNo.Enabled = false;
            this.txtItemNo.Location = new System.Drawing.Point(78, 56);
            this.txtItemNo.Name = "txtItemNo";
            this.txtItemNo.ReadOnly = true;
            this.txtItemNo.Size = new System.Drawing.Size(167, 21);
            this.txtItemNo.TabIndex = 46;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 45;
            this.label4.Text = "商品编号：";
            // 
            // txtItemName
            // 
            this.txtItemName.Enabled = false;
            this.txtItemName.Location = new System.Drawing.Point(318, 56);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.ReadOnly = true;
            this.txtItemName.Size = new System.Drawing.Size(244, 21);
            this.txtItemName.TabIndex = 48;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(259, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 47;
            this.label5.Text = "商品名称：";
            // 
            // txtQryBarCode
            // 
            this.txtQryBarCode.Location = new System.Drawing.Point(78, 92);
            this.txtQryBarCode.Name = "txtQryBarCode";
            this.txtQryBarCode.Size = new System.Drawing.Size(319, 21);
            this.txtQryBarCode.TabIndex = 50;
            this.txtQryBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQryBarCode_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 49;
            this.label6.Text = "批次号(F1)：";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.BaseColor = System.Drawing.Color.Transparent;
            this.btnSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSearch.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSearch.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSearch.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnSearch.ForeColor = System.Drawing.Color.Black;
            this.btnSearch.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSearch.ImageWidth = 30;
            this.btnSearch.Location = new System.Drawing.Point(403, 80);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSearch.NextLineTxt = "";
            this.btnSearch.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSearch.Size = new System.Drawing.Size(76, 44);
            this.btnSearch.TabIndex = 51;
            this.btnSearch.Text = "查询(Enter)";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgvBarCode
            // 
            this.dgvBarCode.AllowUserToAddRows = false;
            this.dgvBarCode.AllowUserToDeleteRows = false;
            this.dgvBarCode.AllowUserToOrderColumns = true;
            this.dgvBarCode.AllowUserToResizeRows = false;
            this.dgvBarCode.BackgroundColor = System.Drawing.Color.White;
            this.dgvBarCode.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBarCode.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBarCode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBarCode.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column4,
            this.Column5,
            this.stock_qty});
            this.dgvBarCode.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvBarCode.Location = new System.Drawing.Point(4, 160);
            this.dgvBarCode.MultiSelect = false;
            this.dgvBarCode.Name = "dgvBarCode";
            this.dgvBarCode.ReadOnly = true;
            this.dgvBarCode.RowHeadersVisible = false;
            this.dgvBarCode.RowTemplate.Height = 23;
            this.dgvBarCode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBarCode.Size = new System.Drawing.Size(558, 266);
            this.dgvBarCode.TabIndex = 32;
            this.dgvBarCode.SelectionChanged += new System.EventHandler(this.dgvBarCode_SelectionChanged);
            this.dgvBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvBarCode_KeyDown);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "item_barcode";
            this.Column1.HeaderText = "批次号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 250;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "produce_date";
            this.Column4.HeaderText = "生产日期";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 110;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "valid_date";
            this.Column5.HeaderText = "有效期";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 110;
            // 
            // stock_qty
            // 
            this.stock_qty.DataPropertyName = "stock_qty";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.stock_qty.DefaultCellStyle = dataGridViewCellStyle2;
            this.stock_qty.HeaderText = "库存数";
            this.stock_qty.Name = "stock_qty";
            this.stock_qty.ReadOnly = true;
            this.stock_qty.Width = 80;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.txtSelBarCode);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.dtpValidDate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dtpProduceDate);
            this.groupBox1.Controls.Add(this.lbFrom);
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(1, 429);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(357, 77);
            this.groupBox1.TabIndex = 54;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "所选批次信息";
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.ForeColor = System.Drawing.Color.Red;
            this.lbStatus.Location = new System.Drawing.Point(382, 439);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(95, 12);
            this.lbStatus.TabIndex = 55;
            this.lbStatus.Text = "【离线状态...】";
            this.lbStatus.Visible = false;
            // 
            // chkEmpty
            // 
            this.chkEmpty.AutoSize = true;
            this.chkEmpty.Location = new System.Drawing.Point(9, 121);
            this.chkEmpty.Name = "chkEmpty";
            this.chkEmpty.Size = new System.Drawing.Size(204, 16);
            this.chkEmpty.TabIndex = 56;
            this.chkEmpty.Text = "显示库存小于或等于零的批次(F2)";
            this.chkEmpty.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.panel3.Location = new System.Drawing.Point(-1, 144);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(568, 10);
            this.panel3.TabIndex = 112;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnKeyPad);
            this.panel1.Controls.Add(this.txtQryBarCode);
            this.panel1.Controls.Add(this.txtItemName);
            this.panel1.Controls.Add(this.txtItemNo);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.chkEmpty);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lbStatus);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.dgvBarCode);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(567, 509);
            this.panel1.TabIndex = 113;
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
            this.labelTitle1.Size = new System.Drawing.Size(567, 50);
            this.labelTitle1.TabIndex = 113;
            this.labelTitle1.Text = "商品批次";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.BackColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.BaseColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnKeyPad.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyPad.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyPad.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.ForeColor = System.Drawing.Color.Black;
            this.btnKeyPad.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnKeyPad.ImageWidth = 30;
            this.btnKeyPad.Location = new System.Drawing.Point(486, 80);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyPad.NextLineTxt = "";
            this.btnKeyPad.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnKeyPad.Size = new System.Drawing.Size(76, 44);
            this.btnKeyPad.TabIndex = 114;
            this.btnKeyPad.Text = "键盘(F10)";
            this.btnKeyPad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
            // 
            // FrmItemBarCodeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(582, 524);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmItemBarCodeSelect";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmItemBarCodeSelect_FormClosing);
            this.Load += new System.EventHandler(this.FrmItemBarCodeSelect_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmItemBarCodeSelect_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBarCode)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dtpValidDate;
        private System.Windows.Forms.DateTimePicker dtpProduceDate;
        private System.Windows.Forms.Label hidLabNotSaleDays;
        private System.Windows.Forms.Label lbFrom;
        private System.Windows.Forms.Label label2;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSelBarCode;
        private System.Windows.Forms.TextBox txtItemNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtItemName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtQryBarCode;
        private System.Windows.Forms.Label label6;
        private SmartLabel btnSearch;
        private MyDataGridView dgvBarCode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.CheckBox chkEmpty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn stock_qty;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private SmartLabel btnKeyPad;
    }
}
