namespace eShop5POS
{
    partial class FrmNewSavCardReverse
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblaccflag = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new ButtonEx(this.components);
            this.btnOk = new ButtonEx(this.components);
            this.lbInfo = new System.Windows.Forms.Label();
            this.txtSaleMan = new TextBoxEx(this.components);
            this.btnSaleMan = new ButtonEx(this.components);
            this.cmbMemo = new System.Windows.Forms.ComboBox();
            this.lbSaleMan = new System.Windows.Forms.Label();
            this.lbMemo1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cbPayName = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.chk_item = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.flow_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.consum_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ope_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.specsav_desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.other = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_des = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.specsav_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.avai_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.check_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.check_items = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnKeyBoard = new ButtonEx(this.components);
            this.btnGetFaceId = new ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbnCardNo2 = new System.Windows.Forms.RadioButton();
            this.rbnCardNo1 = new System.Windows.Forms.RadioButton();
            this.lbId1 = new TextBoxEx(this.components);
            this.lbRemain1 = new TextBoxEx(this.components);
            this.btnReadIC = new ButtonEx(this.components);
            this.tbxSavAmt = new TextBoxEx(this.components);
            this.lbCardType = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxAmt = new TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.tbxCardNo = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lbName2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbRemain2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbId2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblaccflag
            // 
            this.lblaccflag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblaccflag.AutoSize = true;
            this.lblaccflag.Location = new System.Drawing.Point(23, 523);
            this.lblaccflag.Name = "lblaccflag";
            this.lblaccflag.Size = new System.Drawing.Size(11, 12);
            this.lblaccflag.TabIndex = 28;
            this.lblaccflag.Text = "0";
            this.lblaccflag.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Controls.Add(this.lbInfo);
            this.panel2.Controls.Add(this.txtSaleMan);
            this.panel2.Controls.Add(this.btnSaleMan);
            this.panel2.Controls.Add(this.cmbMemo);
            this.panel2.Controls.Add(this.lbSaleMan);
            this.panel2.Controls.Add(this.lbMemo1);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.cbPayName);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.groupBox4);
            this.panel2.Controls.Add(this.lbTitle);
            this.panel2.Controls.Add(this.lblaccflag);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(680, 550);
            this.panel2.TabIndex = 29;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(577, 506);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 29);
            this.btnCancel.TabIndex = 135;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(485, 506);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(86, 29);
            this.btnOk.TabIndex = 134;
            this.btnOk.Text = "确认(F2)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfo.ForeColor = System.Drawing.Color.Blue;
            this.lbInfo.Location = new System.Drawing.Point(40, 516);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(394, 19);
            this.lbInfo.TabIndex = 133;
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSaleMan.Enabled = false;
            this.txtSaleMan.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSaleMan.Location = new System.Drawing.Point(491, 454);
            this.txtSaleMan.MaxLength = 4;
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.ReadOnly = true;
            this.txtSaleMan.Size = new System.Drawing.Size(135, 26);
            this.txtSaleMan.TabIndex = 131;
            this.txtSaleMan.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaleMan.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaleMan.ForeColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.Location = new System.Drawing.Point(630, 454);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(39, 26);
            this.btnSaleMan.TabIndex = 132;
            this.btnSaleMan.Text = "选择";
            this.btnSaleMan.UseVisualStyleBackColor = true;
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // cmbMemo
            // 
            this.cmbMemo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbMemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMemo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbMemo.FormattingEnabled = true;
            this.cmbMemo.Items.AddRange(new object[] {
            "储值卡充值"});
            this.cmbMemo.Location = new System.Drawing.Point(280, 454);
            this.cmbMemo.Name = "cmbMemo";
            this.cmbMemo.Size = new System.Drawing.Size(138, 24);
            this.cmbMemo.TabIndex = 129;
            // 
            // lbSaleMan
            // 
            this.lbSaleMan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbSaleMan.AutoSize = true;
            this.lbSaleMan.Location = new System.Drawing.Point(424, 461);
            this.lbSaleMan.Name = "lbSaleMan";
            this.lbSaleMan.Size = new System.Drawing.Size(65, 12);
            this.lbSaleMan.TabIndex = 130;
            this.lbSaleMan.Text = "营 业 员：";
            this.lbSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMemo1
            // 
            this.lbMemo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbMemo1.AutoSize = true;
            this.lbMemo1.Location = new System.Drawing.Point(214, 461);
            this.lbMemo1.Name = "lbMemo1";
            this.lbMemo1.Size = new System.Drawing.Size(65, 12);
            this.lbMemo1.TabIndex = 128;
            this.lbMemo1.Text = "备    注：";
            this.lbMemo1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 461);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 127;
            this.label9.Text = "付款方式：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbPayName
            // 
            this.cbPayName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbPayName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPayName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbPayName.FormattingEnabled = true;
            this.cbPayName.Location = new System.Drawing.Point(71, 454);
            this.cbPayName.Name = "cbPayName";
            this.cbPayName.Size = new System.Drawing.Size(137, 24);
            this.cbPayName.TabIndex = 126;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dgvList);
            this.groupBox1.Location = new System.Drawing.Point(0, 181);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(680, 267);
            this.groupBox1.TabIndex = 125;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "充值记录";
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(237)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.chk_item,
            this.flow_no,
            this.consum_amt,
            this.real_amt,
            this.pay_name,
            this.ope_date,
            this.specsav_desc,
            this.other,
            this.oper_des,
            this.pay_way,
            this.specsav_flag,
            this.card_id,
            this.avai_amt,
            this.check_flag,
            this.check_items});
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.Location = new System.Drawing.Point(6, 16);
            this.dgvList.Name = "dgvList";
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.Size = new System.Drawing.Size(667, 245);
            this.dgvList.TabIndex = 123;
            this.dgvList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellContentClick);
            // 
            // chk_item
            // 
            this.chk_item.DataPropertyName = "chk_item";
            this.chk_item.FalseValue = "0";
            this.chk_item.HeaderText = "选择";
            this.chk_item.Name = "chk_item";
            this.chk_item.TrueValue = "1";
            this.chk_item.Width = 50;
            // 
            // flow_no
            // 
            this.flow_no.DataPropertyName = "flow_no";
            this.flow_no.HeaderText = "充值流水号";
            this.flow_no.Name = "flow_no";
            this.flow_no.ReadOnly = true;
            this.flow_no.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.flow_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.flow_no.Width = 140;
            // 
            // consum_amt
            // 
            this.consum_amt.DataPropertyName = "consum_amt";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.consum_amt.DefaultCellStyle = dataGridViewCellStyle3;
            this.consum_amt.HeaderText = "充值金额";
            this.consum_amt.Name = "consum_amt";
            this.consum_amt.ReadOnly = true;
            this.consum_amt.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.consum_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.consum_amt.Width = 80;
            // 
            // real_amt
            // 
            this.real_amt.DataPropertyName = "real_amt";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.real_amt.DefaultCellStyle = dataGridViewCellStyle4;
            this.real_amt.HeaderText = "实付金额";
            this.real_amt.Name = "real_amt";
            this.real_amt.ReadOnly = true;
            this.real_amt.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.real_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.real_amt.Width = 80;
            // 
            // pay_name
            // 
            this.pay_name.DataPropertyName = "pay_name";
            this.pay_name.HeaderText = "付款方式";
            this.pay_name.Name = "pay_name";
            this.pay_name.ReadOnly = true;
            this.pay_name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.pay_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ope_date
            // 
            this.ope_date.DataPropertyName = "ope_date";
            this.ope_date.HeaderText = "充值日期";
            this.ope_date.Name = "ope_date";
            this.ope_date.ReadOnly = true;
            this.ope_date.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ope_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ope_date.Width = 110;
            // 
            // specsav_desc
            // 
            this.specsav_desc.DataPropertyName = "specsav_desc";
            this.specsav_desc.HeaderText = "专项储值";
            this.specsav_desc.Name = "specsav_desc";
            this.specsav_desc.ReadOnly = true;
            this.specsav_desc.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.specsav_desc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.specsav_desc.Width = 70;
            // 
            // other
            // 
            this.other.DataPropertyName = "other";
            this.other.HeaderText = "移动支付交易订单号";
            this.other.Name = "other";
            this.other.ReadOnly = true;
            this.other.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.other.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.other.Width = 200;
            // 
            // oper_des
            // 
            this.oper_des.DataPropertyName = "oper_des";
            this.oper_des.HeaderText = "业务说明";
            this.oper_des.Name = "oper_des";
            this.oper_des.ReadOnly = true;
            this.oper_des.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.oper_des.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pay_way
            // 
            this.pay_way.DataPropertyName = "pay_way";
            this.pay_way.HeaderText = "pay_way";
            this.pay_way.Name = "pay_way";
            this.pay_way.ReadOnly = true;
            this.pay_way.Visible = false;
            // 
            // specsav_flag
            // 
            this.specsav_flag.DataPropertyName = "specsav_flag";
            this.specsav_flag.HeaderText = "specsav_flag";
            this.specsav_flag.Name = "specsav_flag";
            this.specsav_flag.ReadOnly = true;
            this.specsav_flag.Visible = false;
            // 
            // card_id
            // 
            this.card_id.DataPropertyName = "card_id";
            this.card_id.HeaderText = "card_id";
            this.card_id.Name = "card_id";
            this.card_id.ReadOnly = true;
            this.card_id.Visible = false;
            // 
            // avai_amt
            // 
            this.avai_amt.DataPropertyName = "avai_amt";
            this.avai_amt.HeaderText = "avai_amt";
            this.avai_amt.Name = "avai_amt";
            this.avai_amt.ReadOnly = true;
            this.avai_amt.Visible = false;
            // 
            // check_flag
            // 
            this.check_flag.DataPropertyName = "check_flag";
            this.check_flag.HeaderText = "check_flag";
            this.check_flag.Name = "check_flag";
            this.check_flag.ReadOnly = true;
            this.check_flag.Visible = false;
            // 
            // check_items
            // 
            this.check_items.DataPropertyName = "check_items";
            this.check_items.HeaderText = "check_items";
            this.check_items.Name = "check_items";
            this.check_items.ReadOnly = true;
            this.check_items.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.btnKeyBoard);
            this.groupBox2.Controls.Add(this.btnGetFaceId);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.lbId1);
            this.groupBox2.Controls.Add(this.lbRemain1);
            this.groupBox2.Controls.Add(this.btnReadIC);
            this.groupBox2.Controls.Add(this.tbxSavAmt);
            this.groupBox2.Controls.Add(this.lbCardType);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.tbxAmt);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.tbxCardNo);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.groupBox2.Location = new System.Drawing.Point(286, 56);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(384, 119);
            this.groupBox2.TabIndex = 61;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "识别会员";
            // 
            // btnKeyBoard
            // 
            this.btnKeyBoard.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.Location = new System.Drawing.Point(240, 46);
            this.btnKeyBoard.Name = "btnKeyBoard";
            this.btnKeyBoard.Size = new System.Drawing.Size(63, 29);
            this.btnKeyBoard.TabIndex = 29;
            this.btnKeyBoard.Text = "键盘";
            this.btnKeyBoard.UseVisualStyleBackColor = true;
            this.btnKeyBoard.Click += new System.EventHandler(this.btnKeyBoard_Click);
            // 
            // btnGetFaceId
            // 
            this.btnGetFaceId.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetFaceId.Location = new System.Drawing.Point(241, 78);
            this.btnGetFaceId.Name = "btnGetFaceId";
            this.btnGetFaceId.Size = new System.Drawing.Size(139, 29);
            this.btnGetFaceId.TabIndex = 57;
            this.btnGetFaceId.Text = "人脸识别(F12)";
            this.btnGetFaceId.UseVisualStyleBackColor = true;
            this.btnGetFaceId.Click += new System.EventHandler(this.btnGetFaceId_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbnCardNo2);
            this.panel1.Controls.Add(this.rbnCardNo1);
            this.panel1.Location = new System.Drawing.Point(240, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(142, 27);
            this.panel1.TabIndex = 26;
            // 
            // rbnCardNo2
            // 
            this.rbnCardNo2.AutoSize = true;
            this.rbnCardNo2.Location = new System.Drawing.Point(93, 5);
            this.rbnCardNo2.Name = "rbnCardNo2";
            this.rbnCardNo2.Size = new System.Drawing.Size(47, 16);
            this.rbnCardNo2.TabIndex = 1;
            this.rbnCardNo2.Text = "扫码";
            this.rbnCardNo2.UseVisualStyleBackColor = true;
            // 
            // rbnCardNo1
            // 
            this.rbnCardNo1.AutoSize = true;
            this.rbnCardNo1.Checked = true;
            this.rbnCardNo1.Location = new System.Drawing.Point(4, 5);
            this.rbnCardNo1.Name = "rbnCardNo1";
            this.rbnCardNo1.Size = new System.Drawing.Size(83, 16);
            this.rbnCardNo1.TabIndex = 0;
            this.rbnCardNo1.TabStop = true;
            this.rbnCardNo1.Text = "读会员卡号";
            this.rbnCardNo1.UseVisualStyleBackColor = true;
            this.rbnCardNo1.CheckedChanged += new System.EventHandler(this.rbnCardNo1_CheckedChanged);
            // 
            // lbId1
            // 
            this.lbId1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbId1.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.lbId1.Location = new System.Drawing.Point(86, 280);
            this.lbId1.MaxLength = 10;
            this.lbId1.Multiline = true;
            this.lbId1.Name = "lbId1";
            this.lbId1.ReadOnly = true;
            this.lbId1.Size = new System.Drawing.Size(141, 27);
            this.lbId1.TabIndex = 22;
            this.lbId1.Text = "0.00";
            this.lbId1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lbId1.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // lbRemain1
            // 
            this.lbRemain1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRemain1.ForeColor = System.Drawing.Color.Red;
            this.lbRemain1.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.lbRemain1.Location = new System.Drawing.Point(85, 285);
            this.lbRemain1.MaxLength = 10;
            this.lbRemain1.Multiline = true;
            this.lbRemain1.Name = "lbRemain1";
            this.lbRemain1.ReadOnly = true;
            this.lbRemain1.Size = new System.Drawing.Size(122, 27);
            this.lbRemain1.TabIndex = 21;
            this.lbRemain1.Text = "0.00";
            this.lbRemain1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lbRemain1.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // btnReadIC
            // 
            this.btnReadIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnReadIC.Location = new System.Drawing.Point(305, 46);
            this.btnReadIC.Name = "btnReadIC";
            this.btnReadIC.Size = new System.Drawing.Size(74, 29);
            this.btnReadIC.TabIndex = 2;
            this.btnReadIC.Text = "读卡(F1)";
            this.btnReadIC.UseVisualStyleBackColor = true;
            this.btnReadIC.Click += new System.EventHandler(this.btnReadIC_Click);
            // 
            // tbxSavAmt
            // 
            this.tbxSavAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxSavAmt.ForeColor = System.Drawing.Color.Red;
            this.tbxSavAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxSavAmt.Location = new System.Drawing.Point(75, 49);
            this.tbxSavAmt.MaxLength = 10;
            this.tbxSavAmt.Name = "tbxSavAmt";
            this.tbxSavAmt.Size = new System.Drawing.Size(162, 26);
            this.tbxSavAmt.TabIndex = 3;
            this.tbxSavAmt.Text = "0.00";
            this.tbxSavAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxSavAmt.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxSavAmt.Leave += new System.EventHandler(this.tbxSavAmt_Leave);
            // 
            // lbCardType
            // 
            this.lbCardType.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardType.Location = new System.Drawing.Point(79, 298);
            this.lbCardType.Name = "lbCardType";
            this.lbCardType.Size = new System.Drawing.Size(125, 14);
            this.lbCardType.TabIndex = 0;
            this.lbCardType.Text = "label11";
            this.lbCardType.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(7, 298);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "卡 类 型：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Visible = false;
            // 
            // tbxAmt
            // 
            this.tbxAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxAmt.ForeColor = System.Drawing.Color.Red;
            this.tbxAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxAmt.Location = new System.Drawing.Point(75, 81);
            this.tbxAmt.MaxLength = 10;
            this.tbxAmt.Name = "tbxAmt";
            this.tbxAmt.Size = new System.Drawing.Size(162, 26);
            this.tbxAmt.TabIndex = 4;
            this.tbxAmt.TabStop = false;
            this.tbxAmt.Text = "0.00";
            this.tbxAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxAmt.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 9;
            this.label7.Text = "实退金额：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxCardNo
            // 
            this.tbxCardNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxCardNo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxCardNo.Location = new System.Drawing.Point(75, 15);
            this.tbxCardNo.MaxLength = 64;
            this.tbxCardNo.Name = "tbxCardNo";
            this.tbxCardNo.Size = new System.Drawing.Size(161, 26);
            this.tbxCardNo.TabIndex = 1;
            this.tbxCardNo.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxCardNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxCardNo_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "卡    号：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "反冲金额：";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lbName2);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.lbRemain2);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.lbId2);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Location = new System.Drawing.Point(4, 56);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(279, 119);
            this.groupBox4.TabIndex = 60;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "储值信息";
            // 
            // lbName2
            // 
            this.lbName2.AutoSize = true;
            this.lbName2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName2.Location = new System.Drawing.Point(94, 28);
            this.lbName2.Name = "lbName2";
            this.lbName2.Size = new System.Drawing.Size(64, 16);
            this.lbName2.TabIndex = 0;
            this.lbName2.Text = "label14";
            this.lbName2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "姓    名：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbRemain2
            // 
            this.lbRemain2.AutoSize = true;
            this.lbRemain2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRemain2.ForeColor = System.Drawing.Color.Red;
            this.lbRemain2.Location = new System.Drawing.Point(94, 57);
            this.lbRemain2.Name = "lbRemain2";
            this.lbRemain2.Size = new System.Drawing.Size(64, 16);
            this.lbRemain2.TabIndex = 0;
            this.lbRemain2.Text = "label13";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(30, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "卡 余 额：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbId2
            // 
            this.lbId2.AutoSize = true;
            this.lbId2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbId2.Location = new System.Drawing.Point(94, 85);
            this.lbId2.Name = "lbId2";
            this.lbId2.Size = new System.Drawing.Size(152, 16);
            this.lbId2.TabIndex = 0;
            this.lbId2.Text = "123456789012345678";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "证 件 号：";
            // 
            // lbTitle
            // 
            this.lbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(673, 43);
            this.lbTitle.TabIndex = 59;
            this.lbTitle.Text = "储值卡反冲";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmNewSavCardReverse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(693, 566);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmNewSavCardReverse";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "00";
            this.Activated += new System.EventHandler(this.FrmNewSavCardReverse_Activated);
            this.Load += new System.EventHandler(this.FrmNewSavCardReverse_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmNewSavCardReverse_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblaccflag;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lbName2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbRemain2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbId2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private ButtonEx btnKeyBoard;
        private ButtonEx btnGetFaceId;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbnCardNo2;
        private System.Windows.Forms.RadioButton rbnCardNo1;
        private TextBoxEx lbId1;
        private TextBoxEx lbRemain1;
        private ButtonEx btnReadIC;
        private TextBoxEx tbxSavAmt;
        private System.Windows.Forms.Label lbCardType;
        private System.Windows.Forms.Label label2;
        private TextBoxEx tbxAmt;
        private System.Windows.Forms.Label label7;
        private TextBoxEx tbxCardNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chk_item;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn consum_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn real_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ope_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn specsav_desc;
        private System.Windows.Forms.DataGridViewTextBoxColumn other;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_des;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_way;
        private System.Windows.Forms.DataGridViewTextBoxColumn specsav_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn avai_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn check_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn check_items;
        private TextBoxEx txtSaleMan;
        private ButtonEx btnSaleMan;
        private System.Windows.Forms.ComboBox cmbMemo;
        private System.Windows.Forms.Label lbSaleMan;
        private System.Windows.Forms.Label lbMemo1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbPayName;
        private System.Windows.Forms.Label lbInfo;
        private ButtonEx btnOk;
        private ButtonEx btnCancel;
    }
}
