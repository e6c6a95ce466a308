namespace eShop5POS
{
    partial class FrmSOrder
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle masterHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle amountStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dateStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle detailHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle moneyStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle qtyStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle priceStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new ButtonEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.dgvOrderMaster = new MyDataGridView();
            this.订单号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.支付金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.客户姓名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.客户电话 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.会员卡 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.是否支付 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.门店名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.备注 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.check_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.支付方式 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvOrderDetail = new MyDataGridView();
            this.货号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.品名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.售价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtSearchKey = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lbFrom = new System.Windows.Forms.Label();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbRefund = new System.Windows.Forms.RadioButton();
            this.rbALL = new System.Windows.Forms.RadioButton();
            this.rbCheck = new System.Windows.Forms.RadioButton();
            this.rbUnCheck = new System.Windows.Forms.RadioButton();
            this.btnRefundPart = new ButtonEx(this.components);
            this.btnPrint = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnKeyPad = new System.Windows.Forms.Button();
            this.labelTitle1 = new LabelTitle(this.components);
            this.btnRefundFull = new ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(616, 485);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 44);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(518, 485);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 44);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "确定验货(F5)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgvOrderMaster
            // 
            this.dgvOrderMaster.AllowUserToAddRows = false;
            this.dgvOrderMaster.AllowUserToDeleteRows = false;
            this.dgvOrderMaster.AllowUserToOrderColumns = true;
            this.dgvOrderMaster.AllowUserToResizeRows = false;
            this.dgvOrderMaster.BackgroundColor = System.Drawing.Color.White;
            masterHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            masterHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            masterHeaderStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            masterHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            masterHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            masterHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            masterHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrderMaster.ColumnHeadersDefaultCellStyle = masterHeaderStyle;
            this.dgvOrderMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.订单号,
            this.支付金额,
            this.日期,
            this.客户姓名,
            this.客户电话,
            this.会员卡,
            this.是否支付,
            this.门店名称,
            this.备注,
            this.check_status,
            this.支付方式});
            this.dgvOrderMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvOrderMaster.Location = new System.Drawing.Point(0, 145);
            this.dgvOrderMaster.MultiSelect = false;
            this.dgvOrderMaster.Name = "dgvOrderMaster";
            this.dgvOrderMaster.ReadOnly = true;
            this.dgvOrderMaster.RowHeadersVisible = false;
            this.dgvOrderMaster.RowTemplate.Height = 23;
            this.dgvOrderMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderMaster.Size = new System.Drawing.Size(713, 132);
            this.dgvOrderMaster.TabIndex = 10;
            this.dgvOrderMaster.SelectionChanged += new System.EventHandler(this.dgvOrderMaster_SelectionChanged);
            this.dgvOrderMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvOrderMaster_KeyDown);
            // 
            // 订单号
            // 
            this.订单号.DataPropertyName = "orderno";
            this.订单号.FillWeight = 80F;
            this.订单号.HeaderText = "订单号";
            this.订单号.Name = "订单号";
            this.订单号.ReadOnly = true;
            this.订单号.Width = 120;
            // 
            // 支付金额
            // 
            this.支付金额.DataPropertyName = "tot_amt";
            amountStyle.Format = "N2";
            amountStyle.NullValue = null;
            this.支付金额.DefaultCellStyle = amountStyle;
            this.支付金额.FillWeight = 90F;
            this.支付金额.HeaderText = "支付金额";
            this.支付金额.Name = "支付金额";
            this.支付金额.ReadOnly = true;
            this.支付金额.Width = 80;
            // 
            // 日期
            // 
            this.日期.DataPropertyName = "adddate";
            dateStyle.Format = "yyyy-MM-dd";
            this.日期.DefaultCellStyle = dateStyle;
            this.日期.FillWeight = 90F;
            this.日期.HeaderText = "日期";
            this.日期.Name = "日期";
            this.日期.ReadOnly = true;
            this.日期.Width = 80;
            // 
            // 客户姓名
            // 
            this.客户姓名.DataPropertyName = "orderman";
            this.客户姓名.FillWeight = 90F;
            this.客户姓名.HeaderText = "客户姓名";
            this.客户姓名.Name = "客户姓名";
            this.客户姓名.ReadOnly = true;
            this.客户姓名.Width = 80;
            // 
            // 客户电话
            // 
            this.客户电话.DataPropertyName = "ordertel";
            this.客户电话.FillWeight = 90F;
            this.客户电话.HeaderText = "客户电话";
            this.客户电话.Name = "客户电话";
            this.客户电话.ReadOnly = true;
            this.客户电话.Width = 80;
            // 
            // 会员卡
            // 
            this.会员卡.DataPropertyName = "card_id";
            this.会员卡.FillWeight = 90F;
            this.会员卡.HeaderText = "会员卡";
            this.会员卡.Name = "会员卡";
            this.会员卡.ReadOnly = true;
            this.会员卡.Width = 75;
            // 
            // 是否支付
            // 
            this.是否支付.DataPropertyName = "paystatus";
            this.是否支付.FillWeight = 90F;
            this.是否支付.HeaderText = "是否支付";
            this.是否支付.Name = "是否支付";
            this.是否支付.ReadOnly = true;
            this.是否支付.Width = 80;
            // 
            // 门店名称
            // 
            this.门店名称.DataPropertyName = "branch_name";
            this.门店名称.FillWeight = 90F;
            this.门店名称.HeaderText = "门店名称";
            this.门店名称.Name = "门店名称";
            this.门店名称.ReadOnly = true;
            this.门店名称.Width = 80;
            // 
            // 备注
            // 
            this.备注.DataPropertyName = "memo";
            this.备注.HeaderText = "备注";
            this.备注.Name = "备注";
            this.备注.ReadOnly = true;
            // 
            // check_status
            // 
            this.check_status.DataPropertyName = "check_status";
            this.check_status.HeaderText = "check_status";
            this.check_status.Name = "check_status";
            this.check_status.ReadOnly = true;
            this.check_status.Visible = false;
            // 
            // 支付方式
            // 
            this.支付方式.DataPropertyName = "pay_type";
            this.支付方式.HeaderText = "支付方式";
            this.支付方式.Name = "支付方式";
            this.支付方式.ReadOnly = true;
            // 
            // dgvOrderDetail
            // 
            this.dgvOrderDetail.AllowUserToAddRows = false;
            this.dgvOrderDetail.AllowUserToDeleteRows = false;
            this.dgvOrderDetail.AllowUserToOrderColumns = true;
            this.dgvOrderDetail.AllowUserToResizeRows = false;
            this.dgvOrderDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOrderDetail.BackgroundColor = System.Drawing.Color.White;
            detailHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            detailHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            detailHeaderStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            detailHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            detailHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            detailHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            detailHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrderDetail.ColumnHeadersDefaultCellStyle = detailHeaderStyle;
            this.dgvOrderDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.货号,
            this.品名,
            this.金额,
            this.数量,
            this.售价});
            this.dgvOrderDetail.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvOrderDetail.Location = new System.Drawing.Point(0, 284);
            this.dgvOrderDetail.MultiSelect = false;
            this.dgvOrderDetail.Name = "dgvOrderDetail";
            this.dgvOrderDetail.ReadOnly = true;
            this.dgvOrderDetail.RowHeadersVisible = false;
            this.dgvOrderDetail.RowTemplate.Height = 23;
            this.dgvOrderDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderDetail.Size = new System.Drawing.Size(713, 195);
            this.dgvOrderDetail.TabIndex = 11;
            this.dgvOrderDetail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvOrderDetail_KeyDown);
            // 
            // 货号
            // 
            this.货号.DataPropertyName = "itemno";
            this.货号.HeaderText = "货号";
            this.货号.Name = "货号";
            this.货号.ReadOnly = true;
            // 
            // 品名
            // 
            this.品名.DataPropertyName = "item_name";
            this.品名.HeaderText = "品名";
            this.品名.Name = "品名";
            this.品名.ReadOnly = true;
            // 
            // 金额
            // 
            this.金额.DataPropertyName = "amount";
            moneyStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            moneyStyle.Format = "N2";
            moneyStyle.NullValue = null;
            this.金额.DefaultCellStyle = moneyStyle;
            this.金额.HeaderText = "金额";
            this.金额.Name = "金额";
            this.金额.ReadOnly = true;
            // 
            // 数量
            // 
            this.数量.DataPropertyName = "ordernum";
            qtyStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            qtyStyle.Format = "N2";
            qtyStyle.NullValue = null;
            this.数量.DefaultCellStyle = qtyStyle;
            this.数量.HeaderText = "数量";
            this.数量.Name = "数量";
            this.数量.ReadOnly = true;
            // 
            // 售价
            // 
            this.售价.DataPropertyName = "saleprice";
            priceStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            priceStyle.Format = "N2";
            priceStyle.NullValue = null;
            this.售价.DefaultCellStyle = priceStyle;
            this.售价.HeaderText = "售价";
            this.售价.Name = "售价";
            this.售价.ReadOnly = true;
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSearchKey.Location = new System.Drawing.Point(437, 58);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(175, 21);
            this.txtSearchKey.TabIndex = 3;
            this.txtSearchKey.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtSearchKey.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSearchKey_MouseClick);
            this.txtSearchKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchKey_KeyDown);
            this.txtSearchKey.Leave += new System.EventHandler(this.txtSearchKey_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(325, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "订单号/手机号[F2]：";
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "yyyy-MM-dd";
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(221, 55);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(101, 21);
            this.dtpTo.TabIndex = 2;
            this.dtpTo.Value = new System.DateTime(2018, 5, 24, 0, 0, 0, 0);
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "yyyy-MM-dd";
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(87, 55);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(106, 21);
            this.dtpFrom.TabIndex = 1;
            this.dtpFrom.Value = new System.DateTime(2018, 5, 24, 0, 0, 0, 0);
            // 
            // lbFrom
            // 
            this.lbFrom.AutoSize = true;
            this.lbFrom.Location = new System.Drawing.Point(4, 61);
            this.lbFrom.Name = "lbFrom";
            this.lbFrom.Size = new System.Drawing.Size(89, 12);
            this.lbFrom.TabIndex = 13;
            this.lbFrom.Text = "日    期[F1]：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(4, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "验货状态[F4]：";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.panel2.Location = new System.Drawing.Point(-1, 130);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(715, 10);
            this.panel2.TabIndex = 112;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(198, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 113;
            this.label1.Text = "至";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(622, 53);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(80, 28);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "查询(Enter)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSerch_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbRefund);
            this.panel3.Controls.Add(this.rbALL);
            this.panel3.Controls.Add(this.rbCheck);
            this.panel3.Controls.Add(this.rbUnCheck);
            this.panel3.Location = new System.Drawing.Point(87, 89);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(306, 29);
            this.panel3.TabIndex = 116;
            // 
            // rbRefund
            // 
            this.rbRefund.AutoSize = true;
            this.rbRefund.Location = new System.Drawing.Point(161, 6);
            this.rbRefund.Name = "rbRefund";
            this.rbRefund.Size = new System.Drawing.Size(59, 16);
            this.rbRefund.TabIndex = 7;
            this.rbRefund.Text = "已退货";
            this.rbRefund.UseVisualStyleBackColor = true;
            // 
            // rbALL
            // 
            this.rbALL.AutoSize = true;
            this.rbALL.Location = new System.Drawing.Point(237, 6);
            this.rbALL.Name = "rbALL";
            this.rbALL.Size = new System.Drawing.Size(47, 16);
            this.rbALL.TabIndex = 8;
            this.rbALL.Text = "全部";
            this.rbALL.UseVisualStyleBackColor = true;
            // 
            // rbCheck
            // 
            this.rbCheck.AutoSize = true;
            this.rbCheck.Location = new System.Drawing.Point(87, 6);
            this.rbCheck.Name = "rbCheck";
            this.rbCheck.Size = new System.Drawing.Size(59, 16);
            this.rbCheck.TabIndex = 6;
            this.rbCheck.Text = "已验货";
            this.rbCheck.UseVisualStyleBackColor = true;
            // 
            // rbUnCheck
            // 
            this.rbUnCheck.AutoSize = true;
            this.rbUnCheck.Checked = true;
            this.rbUnCheck.Location = new System.Drawing.Point(12, 6);
            this.rbUnCheck.Name = "rbUnCheck";
            this.rbUnCheck.Size = new System.Drawing.Size(59, 16);
            this.rbUnCheck.TabIndex = 5;
            this.rbUnCheck.TabStop = true;
            this.rbUnCheck.Text = "未验货";
            this.rbUnCheck.UseVisualStyleBackColor = true;
            // 
            // btnRefundPart
            // 
            this.btnRefundPart.ForeColor = System.Drawing.Color.Transparent;
            this.btnRefundPart.Location = new System.Drawing.Point(319, 485);
            this.btnRefundPart.Name = "btnRefundPart";
            this.btnRefundPart.Size = new System.Drawing.Size(87, 44);
            this.btnRefundPart.TabIndex = 12;
            this.btnRefundPart.Text = "部分退货(F6)";
            this.btnRefundPart.UseVisualStyleBackColor = true;
            this.btnRefundPart.Visible = false;
            this.btnRefundPart.Click += new System.EventHandler(this.btnRefundPart_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(622, 87);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(80, 28);
            this.btnPrint.TabIndex = 9;
            this.btnPrint.Text = "打印(F3)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRefundFull);
            this.panel1.Controls.Add(this.btnKeyPad);
            this.panel1.Controls.Add(this.dtpFrom);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.dgvOrderMaster);
            this.panel1.Controls.Add(this.dtpTo);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.dgvOrderDetail);
            this.panel1.Controls.Add(this.txtSearchKey);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lbFrom);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btnRefundPart);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(714, 532);
            this.panel1.TabIndex = 115;
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.Location = new System.Drawing.Point(532, 87);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.Size = new System.Drawing.Size(80, 28);
            this.btnKeyPad.TabIndex = 120;
            this.btnKeyPad.Text = "键盘(F10)";
            this.btnKeyPad.UseVisualStyleBackColor = true;
            this.btnKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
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
            this.labelTitle1.Size = new System.Drawing.Size(714, 50);
            this.labelTitle1.TabIndex = 119;
            this.labelTitle1.Text = "扫码购订单";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRefundFull
            // 
            this.btnRefundFull.ForeColor = System.Drawing.Color.Transparent;
            this.btnRefundFull.Location = new System.Drawing.Point(419, 485);
            this.btnRefundFull.Name = "btnRefundFull";
            this.btnRefundFull.Size = new System.Drawing.Size(87, 44);
            this.btnRefundFull.TabIndex = 121;
            this.btnRefundFull.Text = "整单退货(F7)";
            this.btnRefundFull.UseVisualStyleBackColor = true;
            this.btnRefundFull.Click += new System.EventHandler(this.btnRefundFull_Click);
            // 
            // FrmSOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(730, 552);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmSOrder";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Activated += new System.EventHandler(this.FrmSOrder_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSOrder_FormClosing);
            this.Load += new System.EventHandler(this.FrmSOrder_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSOrder_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ButtonEx btnCancel;
        private ButtonEx btnOK;
        private MyDataGridView dgvOrderMaster;
        private MyDataGridView dgvOrderDetail;
        private TextBoxEx txtSearchKey;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label lbFrom;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn 订单号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 支付金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 客户姓名;
        private System.Windows.Forms.DataGridViewTextBoxColumn 客户电话;
        private System.Windows.Forms.DataGridViewTextBoxColumn 会员卡;
        private System.Windows.Forms.DataGridViewTextBoxColumn 是否支付;
        private System.Windows.Forms.DataGridViewTextBoxColumn 门店名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 备注;
        private System.Windows.Forms.DataGridViewTextBoxColumn check_status;
        private System.Windows.Forms.DataGridViewTextBoxColumn 支付方式;
        private System.Windows.Forms.DataGridViewTextBoxColumn 货号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 品名;
        private System.Windows.Forms.DataGridViewTextBoxColumn 金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn 售价;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbRefund;
        private System.Windows.Forms.RadioButton rbALL;
        private System.Windows.Forms.RadioButton rbCheck;
        private System.Windows.Forms.RadioButton rbUnCheck;
        private ButtonEx btnRefundPart;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.Button btnKeyPad;
        private ButtonEx btnRefundFull;
    }
}
