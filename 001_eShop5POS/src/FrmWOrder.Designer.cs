namespace eShop5POS
{
    partial class FrmWOrder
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.btnOK = new eShop5POS.ButtonEx(this.components);
            this.dgvOrderMaster = new eShop5POS.MyDataGridView();
            this.微订单号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.已付款 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.已发货 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.客户姓名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.客户电话 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.取货方式 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.送货地址 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvOrderDetail = new eShop5POS.MyDataGridView();
            this.货号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.品名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.售价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtSearchKey = new eShop5POS.TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.btnSerch = new eShop5POS.ButtonEx(this.components);
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.lbTo = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lbFrom = new System.Windows.Forms.Label();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rbPayYse = new System.Windows.Forms.RadioButton();
            this.rbPayNo = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.rbDealSH = new System.Windows.Forms.RadioButton();
            this.rbDealMD = new System.Windows.Forms.RadioButton();
            this.rbDealAll = new System.Windows.Forms.RadioButton();
            this.btnSend = new eShop5POS.ButtonEx(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(616, 514);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 44);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(515, 514);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 44);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "结算(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgvOrderMaster
            // 
            this.dgvOrderMaster.AllowUserToAddRows = false;
            this.dgvOrderMaster.AllowUserToDeleteRows = false;
            this.dgvOrderMaster.AllowUserToOrderColumns = true;
            this.dgvOrderMaster.AllowUserToResizeRows = false;
            this.dgvOrderMaster.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOrderMaster.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrderMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOrderMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.微订单号,
            this.已付款,
            this.已发货,
            this.客户姓名,
            this.客户电话,
            this.日期,
            this.取货方式,
            this.送货地址});
            this.dgvOrderMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvOrderMaster.Location = new System.Drawing.Point(0, 178);
            this.dgvOrderMaster.MultiSelect = false;
            this.dgvOrderMaster.Name = "dgvOrderMaster";
            this.dgvOrderMaster.ReadOnly = true;
            this.dgvOrderMaster.RowHeadersVisible = false;
            this.dgvOrderMaster.RowTemplate.Height = 23;
            this.dgvOrderMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderMaster.Size = new System.Drawing.Size(713, 132);
            this.dgvOrderMaster.TabIndex = 11;
            this.dgvOrderMaster.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvOrderMaster_CellFormatting);
            this.dgvOrderMaster.SelectionChanged += new System.EventHandler(this.dgvOrderMaster_SelectionChanged);
            this.dgvOrderMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvOrderMaster_KeyDown);
            // 
            // 微订单号
            // 
            this.微订单号.DataPropertyName = "sheet_no";
            this.微订单号.FillWeight = 91.22295F;
            this.微订单号.HeaderText = "微订单号";
            this.微订单号.Name = "微订单号";
            this.微订单号.ReadOnly = true;
            // 
            // 已付款
            // 
            this.已付款.DataPropertyName = "pay_type";
            this.已付款.FillWeight = 65.38773F;
            this.已付款.HeaderText = "已付款";
            this.已付款.Name = "已付款";
            this.已付款.ReadOnly = true;
            // 
            // 已发货
            // 
            this.已发货.DataPropertyName = "status";
            this.已发货.FillWeight = 61.58828F;
            this.已发货.HeaderText = "已发货";
            this.已发货.Name = "已发货";
            this.已发货.ReadOnly = true;
            // 
            // 客户姓名
            // 
            this.客户姓名.DataPropertyName = "orderman";
            this.客户姓名.FillWeight = 96.57087F;
            this.客户姓名.HeaderText = "客户姓名";
            this.客户姓名.Name = "客户姓名";
            this.客户姓名.ReadOnly = true;
            // 
            // 客户电话
            // 
            this.客户电话.DataPropertyName = "ordertel";
            this.客户电话.FillWeight = 96.57087F;
            this.客户电话.HeaderText = "客户电话";
            this.客户电话.Name = "客户电话";
            this.客户电话.ReadOnly = true;
            // 
            // 日期
            // 
            this.日期.DataPropertyName = "oper_date";
            this.日期.FillWeight = 113.4053F;
            this.日期.HeaderText = "日期";
            this.日期.Name = "日期";
            this.日期.ReadOnly = true;
            // 
            // 取货方式
            // 
            this.取货方式.DataPropertyName = "deal_type";
            this.取货方式.FillWeight = 96.57087F;
            this.取货方式.HeaderText = "取货方式";
            this.取货方式.Name = "取货方式";
            this.取货方式.ReadOnly = true;
            // 
            // 送货地址
            // 
            this.送货地址.DataPropertyName = "send_address";
            this.送货地址.FillWeight = 178.6833F;
            this.送货地址.HeaderText = "送货地址";
            this.送货地址.Name = "送货地址";
            this.送货地址.ReadOnly = true;
            // 
            // dgvOrderDetail
            // 
            this.dgvOrderDetail.AllowUserToAddRows = false;
            this.dgvOrderDetail.AllowUserToDeleteRows = false;
            this.dgvOrderDetail.AllowUserToOrderColumns = true;
            this.dgvOrderDetail.AllowUserToResizeRows = false;
            this.dgvOrderDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOrderDetail.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrderDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOrderDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.货号,
            this.品名,
            this.数量,
            this.售价,
            this.金额});
            this.dgvOrderDetail.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvOrderDetail.Location = new System.Drawing.Point(0, 313);
            this.dgvOrderDetail.MultiSelect = false;
            this.dgvOrderDetail.Name = "dgvOrderDetail";
            this.dgvOrderDetail.ReadOnly = true;
            this.dgvOrderDetail.RowHeadersVisible = false;
            this.dgvOrderDetail.RowTemplate.Height = 23;
            this.dgvOrderDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderDetail.Size = new System.Drawing.Size(713, 195);
            this.dgvOrderDetail.TabIndex = 12;
            this.dgvOrderDetail.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvOrderDetail_CellFormatting);
            // 
            // 货号
            // 
            this.货号.DataPropertyName = "item_no";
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
            // 数量
            // 
            this.数量.DataPropertyName = "real_qty";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.数量.DefaultCellStyle = dataGridViewCellStyle3;
            this.数量.HeaderText = "数量";
            this.数量.Name = "数量";
            this.数量.ReadOnly = true;
            // 
            // 售价
            // 
            this.售价.DataPropertyName = "price";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.售价.DefaultCellStyle = dataGridViewCellStyle4;
            this.售价.HeaderText = "售价";
            this.售价.Name = "售价";
            this.售价.ReadOnly = true;
            // 
            // 金额
            // 
            this.金额.DataPropertyName = "amt";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.金额.DefaultCellStyle = dataGridViewCellStyle5;
            this.金额.HeaderText = "金额";
            this.金额.Name = "金额";
            this.金额.ReadOnly = true;
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSearchKey.Location = new System.Drawing.Point(75, 129);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(551, 21);
            this.txtSearchKey.TabIndex = 9;
            this.txtSearchKey.Text = "可输入单号、客户姓名关键字进行查询";
            this.txtSearchKey.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtSearchKey.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSearchKey_MouseClick);
            this.txtSearchKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchKey_KeyDown);
            this.txtSearchKey.Leave += new System.EventHandler(this.txtSearchKey_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(4, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "关键字[F4]：";
            // 
            // btnSerch
            // 
            this.btnSerch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSerch.Location = new System.Drawing.Point(632, 124);
            this.btnSerch.Name = "btnSerch";
            this.btnSerch.Size = new System.Drawing.Size(76, 28);
            this.btnSerch.TabIndex = 10;
            this.btnSerch.Text = "查询(Enter)";
            this.btnSerch.UseVisualStyleBackColor = true;
            this.btnSerch.Click += new System.EventHandler(this.btnSerch_Click);
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(443, 58);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(251, 21);
            this.dtpTo.TabIndex = 2;
            // 
            // lbTo
            // 
            this.lbTo.AutoSize = true;
            this.lbTo.Location = new System.Drawing.Point(384, 64);
            this.lbTo.Name = "lbTo";
            this.lbTo.Size = new System.Drawing.Size(65, 12);
            this.lbTo.TabIndex = 15;
            this.lbTo.Text = "结    束：";
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(75, 58);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(244, 21);
            this.dtpFrom.TabIndex = 1;
            // 
            // lbFrom
            // 
            this.lbFrom.AutoSize = true;
            this.lbFrom.Location = new System.Drawing.Point(16, 64);
            this.lbFrom.Name = "lbFrom";
            this.lbFrom.Size = new System.Drawing.Size(65, 12);
            this.lbFrom.TabIndex = 13;
            this.lbFrom.Text = "开    始：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(383, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "是否付款：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(16, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "取货方式：";
            // 
            // rbPayYse
            // 
            this.rbPayYse.AutoSize = true;
            this.rbPayYse.Location = new System.Drawing.Point(67, 6);
            this.rbPayYse.Name = "rbPayYse";
            this.rbPayYse.Size = new System.Drawing.Size(35, 16);
            this.rbPayYse.TabIndex = 7;
            this.rbPayYse.Text = "是";
            this.rbPayYse.UseVisualStyleBackColor = true;
            // 
            // rbPayNo
            // 
            this.rbPayNo.AutoSize = true;
            this.rbPayNo.Location = new System.Drawing.Point(119, 6);
            this.rbPayNo.Name = "rbPayNo";
            this.rbPayNo.Size = new System.Drawing.Size(35, 16);
            this.rbPayNo.TabIndex = 8;
            this.rbPayNo.Text = "否";
            this.rbPayNo.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.rbPayNo);
            this.panel1.Controls.Add(this.rbPayYse);
            this.panel1.Location = new System.Drawing.Point(442, 93);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(251, 29);
            this.panel1.TabIndex = 22;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(172, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "F3切换";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(12, 6);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 6;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "全部";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.rbDealSH);
            this.panel3.Controls.Add(this.rbDealMD);
            this.panel3.Controls.Add(this.rbDealAll);
            this.panel3.Location = new System.Drawing.Point(75, 93);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(290, 29);
            this.panel3.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(230, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "F2切换";
            // 
            // rbDealSH
            // 
            this.rbDealSH.AutoSize = true;
            this.rbDealSH.Location = new System.Drawing.Point(142, 6);
            this.rbDealSH.Name = "rbDealSH";
            this.rbDealSH.Size = new System.Drawing.Size(71, 16);
            this.rbDealSH.TabIndex = 5;
            this.rbDealSH.Text = "送货上门";
            this.rbDealSH.UseVisualStyleBackColor = true;
            // 
            // rbDealMD
            // 
            this.rbDealMD.AutoSize = true;
            this.rbDealMD.Location = new System.Drawing.Point(65, 6);
            this.rbDealMD.Name = "rbDealMD";
            this.rbDealMD.Size = new System.Drawing.Size(71, 16);
            this.rbDealMD.TabIndex = 4;
            this.rbDealMD.Text = "门店自提";
            this.rbDealMD.UseVisualStyleBackColor = true;
            // 
            // rbDealAll
            // 
            this.rbDealAll.AutoSize = true;
            this.rbDealAll.Checked = true;
            this.rbDealAll.Location = new System.Drawing.Point(12, 6);
            this.rbDealAll.Name = "rbDealAll";
            this.rbDealAll.Size = new System.Drawing.Size(47, 16);
            this.rbDealAll.TabIndex = 3;
            this.rbDealAll.TabStop = true;
            this.rbDealAll.Text = "全部";
            this.rbDealAll.UseVisualStyleBackColor = true;
            // 
            // btnSend
            // 
            this.btnSend.ForeColor = System.Drawing.Color.Transparent;
            this.btnSend.Location = new System.Drawing.Point(410, 514);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(85, 44);
            this.btnSend.TabIndex = 13;
            this.btnSend.Text = "打印发货(F5)";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.panel2.Location = new System.Drawing.Point(-1, 158);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(715, 10);
            this.panel2.TabIndex = 112;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.dtpFrom);
            this.panel4.Controls.Add(this.labelTitle1);
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Controls.Add(this.dgvOrderMaster);
            this.panel4.Controls.Add(this.txtSearchKey);
            this.panel4.Controls.Add(this.btnCancel);
            this.panel4.Controls.Add(this.btnOK);
            this.panel4.Controls.Add(this.btnSend);
            this.panel4.Controls.Add(this.dgvOrderDetail);
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Controls.Add(this.btnSerch);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.lbFrom);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.dtpTo);
            this.panel4.Controls.Add(this.lbTo);
            this.panel4.Location = new System.Drawing.Point(8, 8);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(714, 565);
            this.panel4.TabIndex = 113;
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
            this.labelTitle1.TabIndex = 113;
            this.labelTitle1.Text = "微订单";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmWOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(730, 581);
            this.Controls.Add(this.panel4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmWOrder";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.FrmWOrder_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWOrder_FormClosing);
            this.Load += new System.EventHandler(this.FrmWOrder_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWOrder_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ButtonEx btnCancel;
        private ButtonEx btnOK;
        private MyDataGridView dgvOrderMaster;
        private MyDataGridView dgvOrderDetail;
        private TextBoxEx txtSearchKey;
        private System.Windows.Forms.Label label2;
        private ButtonEx btnSerch;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Label lbTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label lbFrom;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbPayYse;
        private System.Windows.Forms.RadioButton rbPayNo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbDealSH;
        private System.Windows.Forms.RadioButton rbDealMD;
        private System.Windows.Forms.RadioButton rbDealAll;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.DataGridViewTextBoxColumn 货号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 品名;
        private System.Windows.Forms.DataGridViewTextBoxColumn 数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn 售价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 金额;
        private ButtonEx btnSend;
        private System.Windows.Forms.DataGridViewTextBoxColumn 微订单号;
        private System.Windows.Forms.DataGridViewCheckBoxColumn 已付款;
        private System.Windows.Forms.DataGridViewCheckBoxColumn 已发货;
        private System.Windows.Forms.DataGridViewTextBoxColumn 客户姓名;
        private System.Windows.Forms.DataGridViewTextBoxColumn 客户电话;
        private System.Windows.Forms.DataGridViewTextBoxColumn 日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 取货方式;
        private System.Windows.Forms.DataGridViewTextBoxColumn 送货地址;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
    }
}
