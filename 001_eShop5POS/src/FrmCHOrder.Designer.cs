namespace eShop5POS
{
    partial class FrmCHOrder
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
            this.dgvOrderMaster = new eShop5POS.MyDataGridView();
            this.orderno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contact = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dt_operdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diningtime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ch_branchno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vip_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vch_address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.back_reason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ch_state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paymodeDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ch_payflag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ch_billno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.returnFlowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.refundStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.refundStatusDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RefundReson = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RefundAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BusinessType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rabAll = new System.Windows.Forms.RadioButton();
            this.rabLocal = new System.Windows.Forms.RadioButton();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.lbTo = new System.Windows.Forms.Label();
            this.dgvOrderDetail = new eShop5POS.MyDataGridView();
            this.货号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.品名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.售价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new eShop5POS.ButtonEx(this.components);
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lbFrom = new System.Windows.Forms.Label();
            this.btnSerch = new eShop5POS.ButtonEx(this.components);
            this.txtSearchKey = new eShop5POS.TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radonlineConfirmed = new System.Windows.Forms.RadioButton();
            this.radToRetAmt = new System.Windows.Forms.RadioButton();
            this.radOrderCanceled = new System.Windows.Forms.RadioButton();
            this.radOrderPaid = new System.Windows.Forms.RadioButton();
            this.radOrderToPay = new System.Windows.Forms.RadioButton();
            this.radOrderNew = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.panelEx1 = new eShop5POS.PanelEx(this.components);
            this.lblTitle = new eShop5POS.LabelTitle(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnReceiveOrder = new eShop5POS.ButtonEx(this.components);
            this.btnCanOrder = new eShop5POS.ButtonEx(this.components);
            this.btnConfirmRetAmt = new eShop5POS.ButtonEx(this.components);
            this.btnRejectRetAmt = new eShop5POS.ButtonEx(this.components);
            this.btnSendTicket = new eShop5POS.ButtonEx(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderDetail)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvOrderMaster
            // 
            this.dgvOrderMaster.AllowUserToAddRows = false;
            this.dgvOrderMaster.AllowUserToDeleteRows = false;
            this.dgvOrderMaster.AllowUserToOrderColumns = true;
            this.dgvOrderMaster.AllowUserToResizeRows = false;
            this.dgvOrderMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvOrderMaster.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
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
            this.orderno,
            this.contact,
            this.mobile,
            this.dt_operdate,
            this.diningtime,
            this.ch_branchno,
            this.branch_name,
            this.payAmt,
            this.card_id,
            this.vip_name,
            this.vch_address,
            this.back_reason,
            this.ch_state,
            this.paymodeDesc,
            this.note,
            this.ch_payflag,
            this.ch_billno,
            this.returnFlowNo,
            this.refundStatus,
            this.refundStatusDesc,
            this.RefundReson,
            this.RefundAmt,
            this.BusinessType});
            this.dgvOrderMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvOrderMaster.Location = new System.Drawing.Point(1, 150);
            this.dgvOrderMaster.MultiSelect = false;
            this.dgvOrderMaster.Name = "dgvOrderMaster";
            this.dgvOrderMaster.ReadOnly = true;
            this.dgvOrderMaster.RowHeadersVisible = false;
            this.dgvOrderMaster.RowTemplate.Height = 40;
            this.dgvOrderMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderMaster.Size = new System.Drawing.Size(497, 381);
            this.dgvOrderMaster.TabIndex = 13;
            this.dgvOrderMaster.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvOrderMaster_CellFormatting);
            this.dgvOrderMaster.SelectionChanged += new System.EventHandler(this.dgvOrderMaster_SelectionChanged);
            this.dgvOrderMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvOrderMaster_KeyDown);
            // 
            // orderno
            // 
            this.orderno.DataPropertyName = "orderno";
            this.orderno.HeaderText = "订单号";
            this.orderno.Name = "orderno";
            this.orderno.ReadOnly = true;
            this.orderno.Width = 150;
            // 
            // contact
            // 
            this.contact.DataPropertyName = "contact";
            this.contact.HeaderText = "联系人";
            this.contact.Name = "contact";
            this.contact.ReadOnly = true;
            this.contact.Width = 80;
            // 
            // mobile
            // 
            this.mobile.DataPropertyName = "mobile";
            this.mobile.HeaderText = "电话";
            this.mobile.Name = "mobile";
            this.mobile.ReadOnly = true;
            this.mobile.Width = 80;
            // 
            // dt_operdate
            // 
            this.dt_operdate.DataPropertyName = "dt_operdate";
            this.dt_operdate.HeaderText = "下单时间";
            this.dt_operdate.Name = "dt_operdate";
            this.dt_operdate.ReadOnly = true;
            // 
            // diningtime
            // 
            this.diningtime.DataPropertyName = "diningtime";
            this.diningtime.HeaderText = "预计配送时间";
            this.diningtime.Name = "diningtime";
            this.diningtime.ReadOnly = true;
            // 
            // ch_branchno
            // 
            this.ch_branchno.DataPropertyName = "ch_branchno";
            this.ch_branchno.HeaderText = "门店编码";
            this.ch_branchno.Name = "ch_branchno";
            this.ch_branchno.ReadOnly = true;
            this.ch_branchno.Width = 80;
            // 
            // branch_name
            // 
            this.branch_name.DataPropertyName = "branch_name";
            this.branch_name.HeaderText = "门店名称";
            this.branch_name.Name = "branch_name";
            this.branch_name.ReadOnly = true;
            this.branch_name.Width = 130;
            // 
            // payAmt
            // 
            this.payAmt.DataPropertyName = "payAmt";
            this.payAmt.HeaderText = "付款金额";
            this.payAmt.Name = "payAmt";
            this.payAmt.ReadOnly = true;
            // 
            // card_id
            // 
            this.card_id.DataPropertyName = "card_id";
            this.card_id.HeaderText = "会员ID";
            this.card_id.Name = "card_id";
            this.card_id.ReadOnly = true;
            // 
            // vip_name
            // 
            this.vip_name.DataPropertyName = "vip_name";
            this.vip_name.HeaderText = "会员名称";
            this.vip_name.Name = "vip_name";
            this.vip_name.ReadOnly = true;
            // 
            // vch_address
            // 
            this.vch_address.DataPropertyName = "vch_address";
            this.vch_address.HeaderText = "送货地址";
            this.vch_address.Name = "vch_address";
            this.vch_address.ReadOnly = true;
            this.vch_address.Width = 250;
            // 
            // back_reason
            // 
            this.back_reason.DataPropertyName = "back_reason";
            this.back_reason.HeaderText = "取消原因";
            this.back_reason.Name = "back_reason";
            this.back_reason.ReadOnly = true;
            // 
            // ch_state
            // 
            this.ch_state.DataPropertyName = "ch_state";
            this.ch_state.HeaderText = "订单状态";
            this.ch_state.Name = "ch_state";
            this.ch_state.ReadOnly = true;
            this.ch_state.Visible = false;
            // 
            // paymodeDesc
            // 
            this.paymodeDesc.DataPropertyName = "paymodeDesc";
            this.paymodeDesc.HeaderText = "线下来源";
            this.paymodeDesc.Name = "paymodeDesc";
            this.paymodeDesc.ReadOnly = true;
            // 
            // note
            // 
            this.note.DataPropertyName = "note";
            this.note.HeaderText = "备注";
            this.note.Name = "note";
            this.note.ReadOnly = true;
            // 
            // ch_payflag
            // 
            this.ch_payflag.DataPropertyName = "ch_payflag";
            this.ch_payflag.HeaderText = "是否付款";
            this.ch_payflag.Name = "ch_payflag";
            this.ch_payflag.ReadOnly = true;
            this.ch_payflag.Visible = false;
            // 
            // ch_billno
            // 
            this.ch_billno.DataPropertyName = "ch_billno";
            this.ch_billno.HeaderText = "线上单号";
            this.ch_billno.Name = "ch_billno";
            this.ch_billno.ReadOnly = true;
            this.ch_billno.Visible = false;
            // 
            // returnFlowNo
            // 
            this.returnFlowNo.DataPropertyName = "returnFlowNo";
            this.returnFlowNo.HeaderText = "退款流水号";
            this.returnFlowNo.Name = "returnFlowNo";
            this.returnFlowNo.ReadOnly = true;
            this.returnFlowNo.Visible = false;
            // 
            // refundStatus
            // 
            this.refundStatus.DataPropertyName = "refundStatus";
            this.refundStatus.HeaderText = "退款状态";
            this.refundStatus.Name = "refundStatus";
            this.refundStatus.ReadOnly = true;
            this.refundStatus.Visible = false;
            // 
            // refundStatusDesc
            // 
            this.refundStatusDesc.DataPropertyName = "refundStatusDesc";
            this.refundStatusDesc.HeaderText = "退款状态";
            this.refundStatusDesc.Name = "refundStatusDesc";
            this.refundStatusDesc.ReadOnly = true;
            this.refundStatusDesc.Visible = false;
            // 
            // RefundReson
            // 
            this.RefundReson.DataPropertyName = "RefundReson";
            this.RefundReson.HeaderText = "退款原因";
            this.RefundReson.Name = "RefundReson";
            this.RefundReson.ReadOnly = true;
            this.RefundReson.Visible = false;
            // 
            // RefundAmt
            // 
            this.RefundAmt.DataPropertyName = "RefundAmt";
            this.RefundAmt.HeaderText = "退款金额";
            this.RefundAmt.Name = "RefundAmt";
            this.RefundAmt.ReadOnly = true;
            this.RefundAmt.Visible = false;
            // 
            // BusinessType
            // 
            this.BusinessType.DataPropertyName = "BusinessType";
            this.BusinessType.HeaderText = "业务类型";
            this.BusinessType.Name = "BusinessType";
            this.BusinessType.ReadOnly = true;
            this.BusinessType.Visible = false;
            // 
            // rabAll
            // 
            this.rabAll.AutoSize = true;
            this.rabAll.Location = new System.Drawing.Point(97, 6);
            this.rabAll.Name = "rabAll";
            this.rabAll.Size = new System.Drawing.Size(85, 19);
            this.rabAll.TabIndex = 6;
            this.rabAll.Text = "所有门店";
            this.rabAll.UseVisualStyleBackColor = true;
            // 
            // rabLocal
            // 
            this.rabLocal.AutoSize = true;
            this.rabLocal.Checked = true;
            this.rabLocal.Location = new System.Drawing.Point(4, 6);
            this.rabLocal.Name = "rabLocal";
            this.rabLocal.Size = new System.Drawing.Size(85, 19);
            this.rabLocal.TabIndex = 5;
            this.rabLocal.TabStop = true;
            this.rabLocal.Text = "当前门店";
            this.rabLocal.UseVisualStyleBackColor = true;
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "yyyy-MM-dd";
            this.dtpTo.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(250, 61);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(103, 24);
            this.dtpTo.TabIndex = 2;
            // 
            // lbTo
            // 
            this.lbTo.AutoSize = true;
            this.lbTo.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTo.Location = new System.Drawing.Point(222, 66);
            this.lbTo.Name = "lbTo";
            this.lbTo.Size = new System.Drawing.Size(22, 15);
            this.lbTo.TabIndex = 35;
            this.lbTo.Text = "至";
            // 
            // dgvOrderDetail
            // 
            this.dgvOrderDetail.AllowUserToAddRows = false;
            this.dgvOrderDetail.AllowUserToDeleteRows = false;
            this.dgvOrderDetail.AllowUserToOrderColumns = true;
            this.dgvOrderDetail.AllowUserToResizeRows = false;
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
            this.售价});
            this.dgvOrderDetail.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvOrderDetail.Location = new System.Drawing.Point(504, 150);
            this.dgvOrderDetail.MultiSelect = false;
            this.dgvOrderDetail.Name = "dgvOrderDetail";
            this.dgvOrderDetail.ReadOnly = true;
            this.dgvOrderDetail.RowHeadersVisible = false;
            this.dgvOrderDetail.RowTemplate.Height = 40;
            this.dgvOrderDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderDetail.Size = new System.Drawing.Size(404, 381);
            this.dgvOrderDetail.TabIndex = 14;
            this.dgvOrderDetail.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvOrderDetail_CellFormatting);
            // 
            // 货号
            // 
            this.货号.DataPropertyName = "item_no";
            this.货号.FillWeight = 116.6716F;
            this.货号.HeaderText = "货号";
            this.货号.Name = "货号";
            this.货号.ReadOnly = true;
            this.货号.Width = 109;
            // 
            // 品名
            // 
            this.品名.DataPropertyName = "item_name";
            this.品名.FillWeight = 203.0457F;
            this.品名.HeaderText = "品名";
            this.品名.Name = "品名";
            this.品名.ReadOnly = true;
            this.品名.Width = 120;
            // 
            // 数量
            // 
            this.数量.DataPropertyName = "num_num";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.数量.DefaultCellStyle = dataGridViewCellStyle3;
            this.数量.FillWeight = 43.21155F;
            this.数量.HeaderText = "数量";
            this.数量.Name = "数量";
            this.数量.ReadOnly = true;
            this.数量.Width = 60;
            // 
            // 售价
            // 
            this.售价.DataPropertyName = "num_price";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.售价.DefaultCellStyle = dataGridViewCellStyle4;
            this.售价.FillWeight = 37.07114F;
            this.售价.HeaderText = "售价";
            this.售价.Name = "售价";
            this.售价.ReadOnly = true;
            this.售价.Width = 80;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(387, 541);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 40);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "结算[Enter]";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "yyyy-MM-dd";
            this.dtpFrom.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(110, 61);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(107, 24);
            this.dtpFrom.TabIndex = 1;
            // 
            // lbFrom
            // 
            this.lbFrom.AutoSize = true;
            this.lbFrom.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbFrom.Location = new System.Drawing.Point(63, 66);
            this.lbFrom.Name = "lbFrom";
            this.lbFrom.Size = new System.Drawing.Size(52, 15);
            this.lbFrom.TabIndex = 33;
            this.lbFrom.Text = "日期：";
            // 
            // btnSerch
            // 
            this.btnSerch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSerch.Location = new System.Drawing.Point(808, 53);
            this.btnSerch.Name = "btnSerch";
            this.btnSerch.Size = new System.Drawing.Size(100, 40);
            this.btnSerch.TabIndex = 4;
            this.btnSerch.Text = "查询(Enter)";
            this.btnSerch.UseVisualStyleBackColor = true;
            this.btnSerch.Click += new System.EventHandler(this.btnSerch_Click);
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSearchKey.Location = new System.Drawing.Point(516, 61);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(286, 24);
            this.txtSearchKey.TabIndex = 3;
            this.txtSearchKey.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtSearchKey.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSearchKey_MouseClick);
            this.txtSearchKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchKey_KeyDown);
            this.txtSearchKey.Leave += new System.EventHandler(this.txtSearchKey_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(374, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 15);
            this.label2.TabIndex = 29;
            this.label2.Text = "订单号/手机号[F1]：";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(808, 541);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 40);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(314, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 15);
            this.label3.TabIndex = 41;
            this.label3.Text = "订单状态[F8]：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radonlineConfirmed);
            this.panel1.Controls.Add(this.radToRetAmt);
            this.panel1.Controls.Add(this.radOrderCanceled);
            this.panel1.Controls.Add(this.radOrderPaid);
            this.panel1.Controls.Add(this.radOrderToPay);
            this.panel1.Controls.Add(this.radOrderNew);
            this.panel1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel1.Location = new System.Drawing.Point(423, 100);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(485, 28);
            this.panel1.TabIndex = 42;
            // 
            // radonlineConfirmed
            // 
            this.radonlineConfirmed.AutoSize = true;
            this.radonlineConfirmed.Location = new System.Drawing.Point(352, 6);
            this.radonlineConfirmed.Name = "radonlineConfirmed";
            this.radonlineConfirmed.Size = new System.Drawing.Size(130, 19);
            this.radonlineConfirmed.TabIndex = 12;
            this.radonlineConfirmed.Text = "线上已确认退款";
            this.radonlineConfirmed.UseVisualStyleBackColor = true;
            this.radonlineConfirmed.Visible = false;
            this.radonlineConfirmed.CheckedChanged += new System.EventHandler(this.radonlineConfirmed_CheckedChanged);
            // 
            // radToRetAmt
            // 
            this.radToRetAmt.AutoSize = true;
            this.radToRetAmt.Location = new System.Drawing.Point(276, 6);
            this.radToRetAmt.Name = "radToRetAmt";
            this.radToRetAmt.Size = new System.Drawing.Size(70, 19);
            this.radToRetAmt.TabIndex = 11;
            this.radToRetAmt.Text = "待退款";
            this.radToRetAmt.UseVisualStyleBackColor = true;
            this.radToRetAmt.CheckedChanged += new System.EventHandler(this.radToRetAmt_CheckedChanged);
            // 
            // radOrderCanceled
            // 
            this.radOrderCanceled.AutoSize = true;
            this.radOrderCanceled.Location = new System.Drawing.Point(200, 6);
            this.radOrderCanceled.Name = "radOrderCanceled";
            this.radOrderCanceled.Size = new System.Drawing.Size(70, 19);
            this.radOrderCanceled.TabIndex = 10;
            this.radOrderCanceled.Text = "已取消";
            this.radOrderCanceled.UseVisualStyleBackColor = true;
            this.radOrderCanceled.CheckedChanged += new System.EventHandler(this.radOrderCanceled_CheckedChanged);
            // 
            // radOrderPaid
            // 
            this.radOrderPaid.AutoSize = true;
            this.radOrderPaid.Location = new System.Drawing.Point(135, 6);
            this.radOrderPaid.Name = "radOrderPaid";
            this.radOrderPaid.Size = new System.Drawing.Size(70, 19);
            this.radOrderPaid.TabIndex = 9;
            this.radOrderPaid.Text = "已结算";
            this.radOrderPaid.UseVisualStyleBackColor = true;
            this.radOrderPaid.CheckedChanged += new System.EventHandler(this.radOrderPaid_CheckedChanged);
            // 
            // radOrderToPay
            // 
            this.radOrderToPay.AutoSize = true;
            this.radOrderToPay.Location = new System.Drawing.Point(70, 6);
            this.radOrderToPay.Name = "radOrderToPay";
            this.radOrderToPay.Size = new System.Drawing.Size(70, 19);
            this.radOrderToPay.TabIndex = 8;
            this.radOrderToPay.Text = "待结算";
            this.radOrderToPay.UseVisualStyleBackColor = true;
            this.radOrderToPay.CheckedChanged += new System.EventHandler(this.radOrderToPay_CheckedChanged);
            // 
            // radOrderNew
            // 
            this.radOrderNew.AutoSize = true;
            this.radOrderNew.Checked = true;
            this.radOrderNew.Location = new System.Drawing.Point(4, 6);
            this.radOrderNew.Name = "radOrderNew";
            this.radOrderNew.Size = new System.Drawing.Size(70, 19);
            this.radOrderNew.TabIndex = 7;
            this.radOrderNew.TabStop = true;
            this.radOrderNew.Text = "新订单";
            this.radOrderNew.UseVisualStyleBackColor = true;
            this.radOrderNew.CheckedChanged += new System.EventHandler(this.radOrderNew_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(1, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 15);
            this.label4.TabIndex = 43;
            this.label4.Text = "订单范围[F7]：";
            // 
            // panelEx1
            // 
            this.panelEx1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.rabAll);
            this.panelEx1.Controls.Add(this.rabLocal);
            this.panelEx1.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.panelEx1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new System.Drawing.Point(108, 100);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = eShop5POS.RoundStyle.None;
            this.panelEx1.Size = new System.Drawing.Size(189, 28);
            this.panelEx1.TabIndex = 44;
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
            this.lblTitle.Size = new System.Drawing.Size(917, 50);
            this.lblTitle.TabIndex = 45;
            this.lblTitle.Text = "外卖单";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
            this.panel2.Location = new System.Drawing.Point(-9, 134);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(933, 10);
            this.panel2.TabIndex = 113;
            // 
            // btnReceiveOrder
            // 
            this.btnReceiveOrder.ForeColor = System.Drawing.Color.Transparent;
            this.btnReceiveOrder.Location = new System.Drawing.Point(175, 541);
            this.btnReceiveOrder.Name = "btnReceiveOrder";
            this.btnReceiveOrder.Size = new System.Drawing.Size(100, 40);
            this.btnReceiveOrder.TabIndex = 15;
            this.btnReceiveOrder.Text = "接  单[F2]";
            this.btnReceiveOrder.UseVisualStyleBackColor = true;
            this.btnReceiveOrder.Click += new System.EventHandler(this.btnReceiveOrder_Click);
            // 
            // btnCanOrder
            // 
            this.btnCanOrder.ForeColor = System.Drawing.Color.Transparent;
            this.btnCanOrder.Location = new System.Drawing.Point(493, 541);
            this.btnCanOrder.Name = "btnCanOrder";
            this.btnCanOrder.Size = new System.Drawing.Size(100, 40);
            this.btnCanOrder.TabIndex = 18;
            this.btnCanOrder.Text = "取消订单[F4]";
            this.btnCanOrder.UseVisualStyleBackColor = true;
            this.btnCanOrder.Click += new System.EventHandler(this.btnCanOrder_Click);
            // 
            // btnConfirmRetAmt
            // 
            this.btnConfirmRetAmt.ForeColor = System.Drawing.Color.Transparent;
            this.btnConfirmRetAmt.Location = new System.Drawing.Point(596, 541);
            this.btnConfirmRetAmt.Name = "btnConfirmRetAmt";
            this.btnConfirmRetAmt.Size = new System.Drawing.Size(100, 40);
            this.btnConfirmRetAmt.TabIndex = 19;
            this.btnConfirmRetAmt.Text = "确认退款[F5]";
            this.btnConfirmRetAmt.UseVisualStyleBackColor = true;
            this.btnConfirmRetAmt.Click += new System.EventHandler(this.btnConfirmRetAmt_Click);
            // 
            // btnRejectRetAmt
            // 
            this.btnRejectRetAmt.ForeColor = System.Drawing.Color.Transparent;
            this.btnRejectRetAmt.Location = new System.Drawing.Point(702, 541);
            this.btnRejectRetAmt.Name = "btnRejectRetAmt";
            this.btnRejectRetAmt.Size = new System.Drawing.Size(100, 40);
            this.btnRejectRetAmt.TabIndex = 20;
            this.btnRejectRetAmt.Text = "拒绝退款[F6]";
            this.btnRejectRetAmt.UseVisualStyleBackColor = true;
            this.btnRejectRetAmt.Click += new System.EventHandler(this.btnRejectRetAmt_Click);
            // 
            // btnSendTicket
            // 
            this.btnSendTicket.ForeColor = System.Drawing.Color.Transparent;
            this.btnSendTicket.Location = new System.Drawing.Point(281, 541);
            this.btnSendTicket.Name = "btnSendTicket";
            this.btnSendTicket.Size = new System.Drawing.Size(100, 40);
            this.btnSendTicket.TabIndex = 16;
            this.btnSendTicket.Text = "配送小票[F3]";
            this.btnSendTicket.UseVisualStyleBackColor = true;
            this.btnSendTicket.Click += new System.EventHandler(this.btnSendTicket_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtSearchKey);
            this.panel3.Controls.Add(this.dtpFrom);
            this.panel3.Controls.Add(this.lblTitle);
            this.panel3.Controls.Add(this.btnSendTicket);
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnRejectRetAmt);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.btnConfirmRetAmt);
            this.panel3.Controls.Add(this.btnCanOrder);
            this.panel3.Controls.Add(this.btnSerch);
            this.panel3.Controls.Add(this.btnReceiveOrder);
            this.panel3.Controls.Add(this.lbFrom);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Controls.Add(this.panelEx1);
            this.panel3.Controls.Add(this.dgvOrderDetail);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.lbTo);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.dtpTo);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.dgvOrderMaster);
            this.panel3.Location = new System.Drawing.Point(8, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(917, 592);
            this.panel3.TabIndex = 119;
            // 
            // FrmCHOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(933, 609);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmCHOrder";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.FrmCHOrder_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCHOrder_FormClosing);
            this.Load += new System.EventHandler(this.FrmCHOrder_Load);
            this.Shown += new System.EventHandler(this.FrmCHOrder_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCHOrder_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderDetail)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MyDataGridView dgvOrderMaster;
        private System.Windows.Forms.RadioButton rabAll;
        private System.Windows.Forms.RadioButton rabLocal;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Label lbTo;
        private MyDataGridView dgvOrderDetail;
        private ButtonEx btnOK;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label lbFrom;
        private ButtonEx btnSerch;
        private TextBoxEx txtSearchKey;
        private System.Windows.Forms.Label label2;
        private ButtonEx btnCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radOrderToPay;
        private System.Windows.Forms.RadioButton radOrderNew;
        private System.Windows.Forms.Label label4;
        private PanelEx panelEx1;
        private LabelTitle lblTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn 货号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 品名;
        private System.Windows.Forms.DataGridViewTextBoxColumn 数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn 售价;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radOrderCanceled;
        private System.Windows.Forms.RadioButton radOrderPaid;
        private ButtonEx btnReceiveOrder;
        private ButtonEx btnCanOrder;
        private System.Windows.Forms.RadioButton radonlineConfirmed;
        private System.Windows.Forms.RadioButton radToRetAmt;
        private ButtonEx btnConfirmRetAmt;
        private ButtonEx btnRejectRetAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderno;
        private System.Windows.Forms.DataGridViewTextBoxColumn contact;
        private System.Windows.Forms.DataGridViewTextBoxColumn mobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn dt_operdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn diningtime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ch_branchno;
        private System.Windows.Forms.DataGridViewTextBoxColumn branch_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn payAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn vip_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn vch_address;
        private System.Windows.Forms.DataGridViewTextBoxColumn back_reason;
        private System.Windows.Forms.DataGridViewTextBoxColumn ch_state;
        private System.Windows.Forms.DataGridViewTextBoxColumn paymodeDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn note;
        private System.Windows.Forms.DataGridViewTextBoxColumn ch_payflag;
        private System.Windows.Forms.DataGridViewTextBoxColumn ch_billno;
        private System.Windows.Forms.DataGridViewTextBoxColumn returnFlowNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn refundStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn refundStatusDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn RefundReson;
        private System.Windows.Forms.DataGridViewTextBoxColumn RefundAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn BusinessType;
        private ButtonEx btnSendTicket;
        private System.Windows.Forms.Panel panel3;
    }
}
