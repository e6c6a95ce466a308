namespace eShop5POS
{
    partial class FrmGZCusFlow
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new ButtonEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.txtQuery = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvOrderMaster = new MyDataGridView();
            this.checkbox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.flow_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.temp_cust_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_addr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_tel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_other1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_other2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flow_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtBranchNo = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.dgvFlowDetail = new MyDataGridView();
            this.column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.btnKeyPad = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowDetail)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(666, 511);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 40);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(579, 511);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 40);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(666, 55);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 3;
            this.btnQuery.Text = "查询(F2)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(123, 56);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(345, 21);
            this.txtQuery.TabIndex = 1;
            this.txtQuery.Text = "可输入单号、客户、客户名称、联系人、电话关键字进行查询";
            this.txtQuery.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtQuery_MouseClick);
            this.txtQuery.Leave += new System.EventHandler(this.txtQuery_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "流水号或客户号[F1]：";
            // 
            // dgvOrderMaster
            // 
            this.dgvOrderMaster.AllowUserToAddRows = false;
            this.dgvOrderMaster.AllowUserToDeleteRows = false;
            this.dgvOrderMaster.AllowUserToOrderColumns = true;
            this.dgvOrderMaster.AllowUserToResizeRows = false;
            this.dgvOrderMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvOrderMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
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
            this.checkbox,
            this.flow_no,
            this.temp_cust_no,
            this.oper_date,
            this.oper_id,
            this.sale_amt,
            this.pay_amt0,
            this.pay_amt1,
            this.pay_amt,
            this.cust_name,
            this.cust_man,
            this.cust_addr,
            this.cust_tel,
            this.cust_other1,
            this.cust_other2,
            this.flow_id});
            this.dgvOrderMaster.Location = new System.Drawing.Point(-1, 100);
            this.dgvOrderMaster.Name = "dgvOrderMaster";
            this.dgvOrderMaster.RowHeadersVisible = false;
            this.dgvOrderMaster.RowTemplate.Height = 23;
            this.dgvOrderMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderMaster.Size = new System.Drawing.Size(768, 183);
            this.dgvOrderMaster.TabIndex = 4;
            this.dgvOrderMaster.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrderMaster_CellEnter);
            this.dgvOrderMaster.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvOrderMaster_CellValidating);
            this.dgvOrderMaster.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvOrderMaster_CurrentCellDirtyStateChanged);
            this.dgvOrderMaster.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvOrderMaster_DataError);
            this.dgvOrderMaster.SelectionChanged += new System.EventHandler(this.dgvOrderMaster_SelectionChanged);
            this.dgvOrderMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvOrderMaster_KeyDown);
            // 
            // checkbox
            // 
            this.checkbox.HeaderText = "选择";
            this.checkbox.Name = "checkbox";
            this.checkbox.Width = 50;
            // 
            // flow_no
            // 
            this.flow_no.DataPropertyName = "flow_no";
            this.flow_no.HeaderText = "单号";
            this.flow_no.Name = "flow_no";
            this.flow_no.ReadOnly = true;
            this.flow_no.Width = 150;
            // 
            // temp_cust_no
            // 
            this.temp_cust_no.DataPropertyName = "temp_cust_no";
            this.temp_cust_no.HeaderText = "客户号";
            this.temp_cust_no.Name = "temp_cust_no";
            this.temp_cust_no.ReadOnly = true;
            // 
            // oper_date
            // 
            this.oper_date.DataPropertyName = "oper_date";
            this.oper_date.HeaderText = "销售日期";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            // 
            // oper_id
            // 
            this.oper_id.DataPropertyName = "oper_id";
            this.oper_id.HeaderText = "收银员";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            this.oper_id.Width = 120;
            // 
            // sale_amt
            // 
            this.sale_amt.DataPropertyName = "sale_amt";
            this.sale_amt.HeaderText = "金额";
            this.sale_amt.Name = "sale_amt";
            this.sale_amt.ReadOnly = true;
            // 
            // pay_amt0
            // 
            this.pay_amt0.DataPropertyName = "pay_amt0";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle2.Format = "N3";
            dataGridViewCellStyle2.NullValue = "0.000";
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pay_amt0.DefaultCellStyle = dataGridViewCellStyle2;
            this.pay_amt0.HeaderText = "本次回款金额";
            this.pay_amt0.Name = "pay_amt0";
            this.pay_amt0.Width = 150;
            // 
            // pay_amt1
            // 
            this.pay_amt1.DataPropertyName = "pay_amt1";
            dataGridViewCellStyle3.Format = "N3";
            dataGridViewCellStyle3.NullValue = "0.000";
            this.pay_amt1.DefaultCellStyle = dataGridViewCellStyle3;
            this.pay_amt1.HeaderText = "未回款金额";
            this.pay_amt1.Name = "pay_amt1";
            this.pay_amt1.ReadOnly = true;
            // 
            // pay_amt
            // 
            this.pay_amt.DataPropertyName = "pay_amt";
            dataGridViewCellStyle4.Format = "N3";
            dataGridViewCellStyle4.NullValue = "0.000";
            this.pay_amt.DefaultCellStyle = dataGridViewCellStyle4;
            this.pay_amt.HeaderText = "已回款金额";
            this.pay_amt.Name = "pay_amt";
            this.pay_amt.ReadOnly = true;
            // 
            // cust_name
            // 
            this.cust_name.DataPropertyName = "cust_name";
            this.cust_name.HeaderText = "客户名称";
            this.cust_name.Name = "cust_name";
            this.cust_name.ReadOnly = true;
            // 
            // cust_man
            // 
            this.cust_man.DataPropertyName = "cust_man";
            this.cust_man.HeaderText = "联系人";
            this.cust_man.Name = "cust_man";
            this.cust_man.ReadOnly = true;
            // 
            // cust_addr
            // 
            this.cust_addr.DataPropertyName = "cust_addr";
            this.cust_addr.HeaderText = "客户地址";
            this.cust_addr.Name = "cust_addr";
            this.cust_addr.ReadOnly = true;
            // 
            // cust_tel
            // 
            this.cust_tel.DataPropertyName = "cust_tel";
            this.cust_tel.HeaderText = "客户电话";
            this.cust_tel.Name = "cust_tel";
            this.cust_tel.ReadOnly = true;
            // 
            // cust_other1
            // 
            this.cust_other1.DataPropertyName = "cust_other1";
            this.cust_other1.HeaderText = "客户备注1";
            this.cust_other1.Name = "cust_other1";
            this.cust_other1.ReadOnly = true;
            // 
            // cust_other2
            // 
            this.cust_other2.DataPropertyName = "cust_other2";
            this.cust_other2.HeaderText = "客户备注2";
            this.cust_other2.Name = "cust_other2";
            this.cust_other2.ReadOnly = true;
            // 
            // flow_id
            // 
            this.flow_id.DataPropertyName = "flow_id";
            this.flow_id.HeaderText = "";
            this.flow_id.Name = "flow_id";
            this.flow_id.ReadOnly = true;
            this.flow_id.Visible = false;
            // 
            // txtBranchNo
            // 
            this.txtBranchNo.Location = new System.Drawing.Point(538, 56);
            this.txtBranchNo.Name = "txtBranchNo";
            this.txtBranchNo.Size = new System.Drawing.Size(122, 21);
            this.txtBranchNo.TabIndex = 2;
            this.txtBranchNo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(480, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "分店[F3]：";
            // 
            // dgvFlowDetail
            // 
            this.dgvFlowDetail.AllowUserToAddRows = false;
            this.dgvFlowDetail.AllowUserToDeleteRows = false;
            this.dgvFlowDetail.AllowUserToOrderColumns = true;
            this.dgvFlowDetail.AllowUserToResizeRows = false;
            this.dgvFlowDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvFlowDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFlowDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvFlowDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFlowDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column12,
            this.column15,
            this.column16,
            this.column17,
            this.sale_man,
            this.column18,
            this.column19,
            this.column20});
            this.dgvFlowDetail.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvFlowDetail.Location = new System.Drawing.Point(-1, 294);
            this.dgvFlowDetail.MultiSelect = false;
            this.dgvFlowDetail.Name = "dgvFlowDetail";
            this.dgvFlowDetail.ReadOnly = true;
            this.dgvFlowDetail.RowHeadersVisible = false;
            this.dgvFlowDetail.RowTemplate.Height = 23;
            this.dgvFlowDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFlowDetail.Size = new System.Drawing.Size(768, 206);
            this.dgvFlowDetail.TabIndex = 5;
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
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            this.column17.DefaultCellStyle = dataGridViewCellStyle6;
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
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.column18.DefaultCellStyle = dataGridViewCellStyle7;
            this.column18.HeaderText = "售价";
            this.column18.Name = "column18";
            this.column18.ReadOnly = true;
            this.column18.Width = 90;
            // 
            // column19
            // 
            this.column19.DataPropertyName = "sale_qnty";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            this.column19.DefaultCellStyle = dataGridViewCellStyle8;
            this.column19.HeaderText = "数量";
            this.column19.Name = "column19";
            this.column19.ReadOnly = true;
            this.column19.Width = 85;
            // 
            // column20
            // 
            this.column20.DataPropertyName = "sale_money";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N2";
            this.column20.DefaultCellStyle = dataGridViewCellStyle9;
            this.column20.HeaderText = "金额";
            this.column20.Name = "column20";
            this.column20.ReadOnly = true;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(6, 511);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 40);
            this.btnSelectAll.TabIndex = 6;
            this.btnSelectAll.Text = "全选(F5)";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(87, 511);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 40);
            this.button1.TabIndex = 7;
            this.button1.Text = "全不选(F6)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.panel3.Location = new System.Drawing.Point(-3, 84);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(773, 10);
            this.panel3.TabIndex = 112;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnKeyPad);
            this.panel1.Controls.Add(this.txtQuery);
            this.panel1.Controls.Add(this.txtBranchNo);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.dgvOrderMaster);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnSelectAll);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.dgvFlowDetail);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(770, 564);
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
            this.labelTitle1.Size = new System.Drawing.Size(770, 50);
            this.labelTitle1.TabIndex = 113;
            this.labelTitle1.Text = "挂账查询";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.Location = new System.Drawing.Point(168, 511);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.Size = new System.Drawing.Size(75, 40);
            this.btnKeyPad.TabIndex = 114;
            this.btnKeyPad.Text = "键盘(F10)";
            this.btnKeyPad.UseVisualStyleBackColor = true;
            this.btnKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
            // 
            // FrmGZCusFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(786, 579);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmGZCusFlow";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.FrmGZCusFlow_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGZCusFlow_FormClosing);
            this.Load += new System.EventHandler(this.FrmGZCusFlow_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGZCusFlow_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowDetail)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtQuery;
        private ButtonEx btnCancel;
        private ButtonEx btnOK;
        private ButtonEx btnQuery;
        private MyDataGridView dgvOrderMaster;
        private TextBoxEx txtBranchNo;
        private System.Windows.Forms.Label label1;
        private MyDataGridView dgvFlowDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_man;
        private System.Windows.Forms.DataGridViewTextBoxColumn column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn column20;
        private System.Windows.Forms.DataGridViewCheckBoxColumn select_box;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkbox;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn temp_cust_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_amt0;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_amt1;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_man;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_addr;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_tel;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_other1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_other2;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_id;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.Button btnKeyPad;
    }
}
