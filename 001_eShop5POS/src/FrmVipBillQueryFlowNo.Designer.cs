namespace eShop5POS
{
    partial class FrmVipBillQueryFlowNo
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipBillQueryFlowNo));
            this.btnUp = new ButtonEx(this.components);
            this.btnDown = new ButtonEx(this.components);
            this.btnEsc = new ButtonEx(this.components);
            this.btnSearch = new ButtonEx(this.components);
            this.txtFlowNO = new TextBoxEx(this.components);
            this.panelEx1 = new PanelEx(this.components);
            this.btnKeyPad = new ButtonEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.lblSumAmount = new System.Windows.Forms.Label();
            this.cbxConsumeType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnPrint = new ButtonEx(this.components);
            this.textBoxEx1 = new TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.endTimePicker = new System.Windows.Forms.DateTimePicker();
            this.startTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dgvFlowDetail = new MyDataGridView();
            this.column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvFlowMaster = new MyDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowMaster)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUp
            // 
            this.btnUp.ForeColor = System.Drawing.Color.Transparent;
            this.btnUp.Location = new System.Drawing.Point(561, 10);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(73, 44);
            this.btnUp.TabIndex = 5;
            this.btnUp.Text = "上一单(F4)";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Visible = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.ForeColor = System.Drawing.Color.Transparent;
            this.btnDown.Location = new System.Drawing.Point(639, 10);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(73, 44);
            this.btnDown.TabIndex = 6;
            this.btnDown.Text = "下一单(F5)";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Visible = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.ForeColor = System.Drawing.Color.Transparent;
            this.btnEsc.Location = new System.Drawing.Point(561, 10);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(72, 44);
            this.btnEsc.TabIndex = 5;
            this.btnEsc.Text = "取消(Esc)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(485, 10);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 44);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "查询(F2)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtFlowNO
            // 
            this.txtFlowNO.Location = new System.Drawing.Point(89, 22);
            this.txtFlowNO.Name = "txtFlowNO";
            this.txtFlowNO.Size = new System.Drawing.Size(133, 21);
            this.txtFlowNO.TabIndex = 1;
            this.txtFlowNO.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnKeyPad);
            this.panelEx1.Controls.Add(this.txtFlowNO);
            this.panelEx1.Controls.Add(this.label6);
            this.panelEx1.Controls.Add(this.lblSumAmount);
            this.panelEx1.Controls.Add(this.cbxConsumeType);
            this.panelEx1.Controls.Add(this.label5);
            this.panelEx1.Controls.Add(this.btnPrint);
            this.panelEx1.Controls.Add(this.textBoxEx1);
            this.panelEx1.Controls.Add(this.label4);
            this.panelEx1.Controls.Add(this.endTimePicker);
            this.panelEx1.Controls.Add(this.startTimePicker);
            this.panelEx1.Controls.Add(this.btnSearch);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.label2);
            this.panelEx1.Controls.Add(this.label3);
            this.panelEx1.Controls.Add(this.btnUp);
            this.panelEx1.Controls.Add(this.btnDown);
            this.panelEx1.Controls.Add(this.btnEsc);
            this.panelEx1.DisplayBorder = DisplayBorder.Hide;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new System.Drawing.Point(0, 50);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = RoundStyle.None;
            this.panelEx1.Size = new System.Drawing.Size(722, 111);
            this.panelEx1.TabIndex = 6;
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.Location = new System.Drawing.Point(639, 58);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.Size = new System.Drawing.Size(73, 44);
            this.btnKeyPad.TabIndex = 115;
            this.btnKeyPad.Text = "键盘(F10)";
            this.btnKeyPad.UseVisualStyleBackColor = true;
            this.btnKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(34, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 114;
            this.label6.Text = "会员[F1]：";
            this.label6.Visible = false;
            // 
            // lblSumAmount
            // 
            this.lblSumAmount.AutoSize = true;
            this.lblSumAmount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSumAmount.Location = new System.Drawing.Point(10, 50);
            this.lblSumAmount.Name = "lblSumAmount";
            this.lblSumAmount.Size = new System.Drawing.Size(0, 12);
            this.lblSumAmount.TabIndex = 113;
            // 
            // cbxConsumeType
            // 
            this.cbxConsumeType.FormattingEnabled = true;
            this.cbxConsumeType.Items.AddRange(new object[] {
            "--请选择--",
            "消费",
            "充值"});
            this.cbxConsumeType.Location = new System.Drawing.Point(444, 70);
            this.cbxConsumeType.Name = "cbxConsumeType";
            this.cbxConsumeType.Size = new System.Drawing.Size(111, 20);
            this.cbxConsumeType.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(387, 74);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 14;
            this.label5.Text = "消费类型：";
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(561, 58);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(73, 44);
            this.btnPrint.TabIndex = 9;
            this.btnPrint.Text = "打印(P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.Location = new System.Drawing.Point(89, 70);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.Size = new System.Drawing.Size(297, 21);
            this.textBoxEx1.TabIndex = 7;
            this.textBoxEx1.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "商品查询[F3]：";
            // 
            // endTimePicker
            // 
            this.endTimePicker.Location = new System.Drawing.Point(384, 22);
            this.endTimePicker.Name = "endTimePicker";
            this.endTimePicker.Size = new System.Drawing.Size(91, 21);
            this.endTimePicker.TabIndex = 3;
            // 
            // startTimePicker
            // 
            this.startTimePicker.Location = new System.Drawing.Point(269, 22);
            this.startTimePicker.Name = "startTimePicker";
            this.startTimePicker.Size = new System.Drawing.Size(91, 21);
            this.startTimePicker.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "会员卡号[F1]：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(237, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "时间：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(363, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = " - ";
            // 
            // dgvFlowDetail
            // 
            this.dgvFlowDetail.AllowUserToAddRows = false;
            this.dgvFlowDetail.AllowUserToDeleteRows = false;
            this.dgvFlowDetail.AllowUserToOrderColumns = true;
            this.dgvFlowDetail.AllowUserToResizeRows = false;
            this.dgvFlowDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvFlowDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFlowDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFlowDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFlowDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column12,
            this.column15,
            this.column16,
            this.column17,
            this.sale_man,
            this.column18,
            this.column19,
            this.column20,
            this.column21});
            this.dgvFlowDetail.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvFlowDetail.Location = new System.Drawing.Point(6, 337);
            this.dgvFlowDetail.MultiSelect = false;
            this.dgvFlowDetail.Name = "dgvFlowDetail";
            this.dgvFlowDetail.ReadOnly = true;
            this.dgvFlowDetail.RowHeadersVisible = false;
            this.dgvFlowDetail.RowTemplate.Height = 23;
            this.dgvFlowDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFlowDetail.Size = new System.Drawing.Size(713, 184);
            this.dgvFlowDetail.TabIndex = 11;
            this.dgvFlowDetail.SelectionChanged += new System.EventHandler(this.dgvFlowDetail_SelectionChanged);
            this.dgvFlowDetail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFlowDetail_KeyDown);
            // 
            // column12
            // 
            this.column12.DataPropertyName = "flow_no";
            this.column12.HeaderText = "流水号";
            this.column12.Name = "column12";
            this.column12.ReadOnly = true;
            this.column12.Width = 130;
            // 
            // column15
            // 
            this.column15.DataPropertyName = "item_no";
            this.column15.HeaderText = "货号";
            this.column15.Name = "column15";
            this.column15.ReadOnly = true;
            // 
            // column16
            // 
            this.column16.DataPropertyName = "item_name";
            this.column16.HeaderText = "品名";
            this.column16.Name = "column16";
            this.column16.ReadOnly = true;
            this.column16.Width = 150;
            // 
            // column17
            // 
            this.column17.DataPropertyName = "source_price";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            this.column17.DefaultCellStyle = dataGridViewCellStyle2;
            this.column17.HeaderText = "原价";
            this.column17.Name = "column17";
            this.column17.ReadOnly = true;
            this.column17.Width = 90;
            // 
            // sale_man
            // 
            this.sale_man.DataPropertyName = "sale_man";
            this.sale_man.HeaderText = "营业员";
            this.sale_man.Name = "sale_man";
            this.sale_man.ReadOnly = true;
            this.sale_man.Width = 70;
            // 
            // column18
            // 
            this.column18.DataPropertyName = "sale_price";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.column18.DefaultCellStyle = dataGridViewCellStyle3;
            this.column18.HeaderText = "售价";
            this.column18.Name = "column18";
            this.column18.ReadOnly = true;
            this.column18.Width = 90;
            // 
            // column19
            // 
            this.column19.DataPropertyName = "sale_qnty";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            this.column19.DefaultCellStyle = dataGridViewCellStyle4;
            this.column19.HeaderText = "数量";
            this.column19.Name = "column19";
            this.column19.ReadOnly = true;
            this.column19.Width = 85;
            // 
            // column20
            // 
            this.column20.DataPropertyName = "sale_money";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            this.column20.DefaultCellStyle = dataGridViewCellStyle5;
            this.column20.HeaderText = "金额";
            this.column20.Name = "column20";
            this.column20.ReadOnly = true;
            // 
            // column21
            // 
            this.column21.DataPropertyName = "memo";
            this.column21.HeaderText = "备注";
            this.column21.Name = "column21";
            this.column21.ReadOnly = true;
            // 
            // dgvFlowMaster
            // 
            this.dgvFlowMaster.AllowUserToAddRows = false;
            this.dgvFlowMaster.AllowUserToDeleteRows = false;
            this.dgvFlowMaster.AllowUserToOrderColumns = true;
            this.dgvFlowMaster.AllowUserToResizeRows = false;
            this.dgvFlowMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvFlowMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFlowMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvFlowMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFlowMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column0,
            this.Column2,
            this.Column3,
            this.card_no,
            this.Column4});
            this.dgvFlowMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvFlowMaster.Location = new System.Drawing.Point(6, 175);
            this.dgvFlowMaster.MultiSelect = false;
            this.dgvFlowMaster.Name = "dgvFlowMaster";
            this.dgvFlowMaster.ReadOnly = true;
            this.dgvFlowMaster.RowHeadersVisible = false;
            this.dgvFlowMaster.RowTemplate.Height = 23;
            this.dgvFlowMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFlowMaster.Size = new System.Drawing.Size(713, 159);
            this.dgvFlowMaster.TabIndex = 10;
            this.dgvFlowMaster.SelectionChanged += new System.EventHandler(this.dgvFlowMaster_SelectionChanged);
            this.dgvFlowMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFlowMaster_KeyDown);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "flow_no";
            this.Column1.FillWeight = 220F;
            this.Column1.HeaderText = "流水号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 130;
            // 
            // Column0
            // 
            this.Column0.DataPropertyName = "rdm_no";
            this.Column0.HeaderText = "小票号";
            this.Column0.Name = "Column0";
            this.Column0.ReadOnly = true;
            this.Column0.Width = 130;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "oper_date";
            this.Column2.FillWeight = 200F;
            this.Column2.HeaderText = "销售时间";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 120;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "cashier_no";
            this.Column3.FillWeight = 200F;
            this.Column3.HeaderText = "收银员";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // card_no
            // 
            this.card_no.DataPropertyName = "card_no";
            this.card_no.HeaderText = "会员卡号";
            this.card_no.Name = "card_no";
            this.card_no.ReadOnly = true;
            this.card_no.Width = 200;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "sale_amount";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.Column4.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column4.HeaderText = "单据金额";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 150;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.panel3.Location = new System.Drawing.Point(0, 167);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(722, 4);
            this.panel3.TabIndex = 112;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelEx1);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.dgvFlowMaster);
            this.panel1.Controls.Add(this.dgvFlowDetail);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(722, 525);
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
            this.labelTitle1.Size = new System.Drawing.Size(722, 50);
            this.labelTitle1.TabIndex = 113;
            this.labelTitle1.Text = "会员交易查询";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmVipBillQueryFlowNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(737, 540);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmVipBillQueryFlowNo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipBillQueryFlowNo_FormClosing);
            this.Load += new System.EventHandler(this.FrmBillQueryFlowNo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipBillQueryFlowNo_KeyDown);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowMaster)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private ButtonEx btnUp;
        private ButtonEx btnDown;
        private ButtonEx btnEsc;
        private ButtonEx btnSearch;
        private TextBoxEx txtFlowNO;
        private PanelEx panelEx1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private MyDataGridView dgvFlowDetail;
        private MyDataGridView dgvFlowMaster;
        private System.Windows.Forms.DataGridViewTextBoxColumn column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_man;
        private System.Windows.Forms.DataGridViewTextBoxColumn column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn column20;
        private System.Windows.Forms.DateTimePicker startTimePicker;
        private System.Windows.Forms.DateTimePicker endTimePicker;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column0;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private TextBoxEx textBoxEx1;
        private System.Windows.Forms.Label label4;
        private ButtonEx btnPrint;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbxConsumeType;
        private System.Windows.Forms.Label lblSumAmount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private ButtonEx btnKeyPad;
        private System.Windows.Forms.DataGridViewTextBoxColumn column21;
    }
}
