namespace eShop5POS
{
    partial class FrmPlusVipRefund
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

        #region 组件设计器生成的代码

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
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.lbTitle = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxAmt = new eShop5POS.TextBoxEx(this.components);
            this.lbPlusStopDate = new System.Windows.Forms.Label();
            this.btnKeyBoard = new eShop5POS.ButtonEx(this.components);
            this.btnGetFaceId = new eShop5POS.ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbnCardNo2 = new System.Windows.Forms.RadioButton();
            this.rbnCardNo1 = new System.Windows.Forms.RadioButton();
            this.btnReadIC = new eShop5POS.ButtonEx(this.components);
            this.tbxCardNo = new eShop5POS.TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lbTel = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbId = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRefund = new eShop5POS.ButtonEx(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbInfo = new System.Windows.Forms.Label();
            this.lblaccflag = new System.Windows.Forms.Label();
            this.lbtips = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbPayment = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.chk_item = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.giftcert_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gift_type_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gift_money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labPlus = new System.Windows.Forms.TextBox();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(606, 503);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 29);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(9, 9);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(684, 35);
            this.lbTitle.TabIndex = 30;
            this.lbTitle.Text = "PLUS会员退款";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.tbxAmt);
            this.groupBox2.Controls.Add(this.lbPlusStopDate);
            this.groupBox2.Controls.Add(this.btnKeyBoard);
            this.groupBox2.Controls.Add(this.btnGetFaceId);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.btnReadIC);
            this.groupBox2.Controls.Add(this.tbxCardNo);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.groupBox2.Location = new System.Drawing.Point(280, 53);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(413, 114);
            this.groupBox2.TabIndex = 35;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "识别会员";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(32, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 61;
            this.label2.Text = "退款金额：";
            // 
            // tbxAmt
            // 
            this.tbxAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxAmt.ForeColor = System.Drawing.Color.Red;
            this.tbxAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxAmt.Location = new System.Drawing.Point(99, 79);
            this.tbxAmt.MaxLength = 64;
            this.tbxAmt.Name = "tbxAmt";
            this.tbxAmt.Size = new System.Drawing.Size(161, 26);
            this.tbxAmt.TabIndex = 60;
            this.tbxAmt.Text = "0.00";
            this.tbxAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxAmt.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // lbPlusStopDate
            // 
            this.lbPlusStopDate.AutoSize = true;
            this.lbPlusStopDate.Location = new System.Drawing.Point(97, 54);
            this.lbPlusStopDate.Name = "lbPlusStopDate";
            this.lbPlusStopDate.Size = new System.Drawing.Size(77, 12);
            this.lbPlusStopDate.TabIndex = 59;
            this.lbPlusStopDate.Text = "2019-2-28/无";
            this.lbPlusStopDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnKeyBoard
            // 
            this.btnKeyBoard.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.Location = new System.Drawing.Point(344, 46);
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
            this.btnGetFaceId.Location = new System.Drawing.Point(264, 78);
            this.btnGetFaceId.Name = "btnGetFaceId";
            this.btnGetFaceId.Size = new System.Drawing.Size(143, 29);
            this.btnGetFaceId.TabIndex = 57;
            this.btnGetFaceId.Text = "人脸识别(F12)";
            this.btnGetFaceId.UseVisualStyleBackColor = true;
            this.btnGetFaceId.Click += new System.EventHandler(this.btnGetFaceId_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbnCardNo2);
            this.panel1.Controls.Add(this.rbnCardNo1);
            this.panel1.Location = new System.Drawing.Point(264, 14);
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
            // btnReadIC
            // 
            this.btnReadIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnReadIC.Location = new System.Drawing.Point(264, 46);
            this.btnReadIC.Name = "btnReadIC";
            this.btnReadIC.Size = new System.Drawing.Size(74, 29);
            this.btnReadIC.TabIndex = 2;
            this.btnReadIC.Text = "读卡(F1)";
            this.btnReadIC.UseVisualStyleBackColor = true;
            this.btnReadIC.Click += new System.EventHandler(this.btnReadIC_Click);
            // 
            // tbxCardNo
            // 
            this.tbxCardNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxCardNo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxCardNo.Location = new System.Drawing.Point(99, 15);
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
            this.label1.Location = new System.Drawing.Point(32, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "卡    号：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "PLUS截止日期：";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lbTel);
            this.groupBox4.Controls.Add(this.lbName);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.lbId);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Location = new System.Drawing.Point(11, 53);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(263, 113);
            this.groupBox4.TabIndex = 34;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "会员信息";
            // 
            // lbTel
            // 
            this.lbTel.AutoSize = true;
            this.lbTel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTel.Location = new System.Drawing.Point(94, 52);
            this.lbTel.Name = "lbTel";
            this.lbTel.Size = new System.Drawing.Size(64, 16);
            this.lbTel.TabIndex = 1;
            this.lbTel.Text = "label14";
            this.lbTel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName.Location = new System.Drawing.Point(94, 20);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(64, 16);
            this.lbName.TabIndex = 0;
            this.lbName.Text = "label14";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "姓    名：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "电    话：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbId
            // 
            this.lbId.AutoSize = true;
            this.lbId.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbId.Location = new System.Drawing.Point(94, 84);
            this.lbId.Name = "lbId";
            this.lbId.Size = new System.Drawing.Size(152, 16);
            this.lbId.TabIndex = 0;
            this.lbId.Text = "450821147458147458";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "证 件 号：";
            // 
            // btnRefund
            // 
            this.btnRefund.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRefund.ForeColor = System.Drawing.Color.Transparent;
            this.btnRefund.Location = new System.Drawing.Point(520, 503);
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.Size = new System.Drawing.Size(86, 29);
            this.btnRefund.TabIndex = 67;
            this.btnRefund.Text = "退款(F3)";
            this.btnRefund.UseVisualStyleBackColor = true;
            this.btnRefund.Click += new System.EventHandler(this.btnRefund_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lbInfo
            // 
            this.lbInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfo.ForeColor = System.Drawing.Color.Blue;
            this.lbInfo.Location = new System.Drawing.Point(12, 502);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(276, 19);
            this.lbInfo.TabIndex = 68;
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblaccflag
            // 
            this.lblaccflag.AutoSize = true;
            this.lblaccflag.Location = new System.Drawing.Point(335, 479);
            this.lblaccflag.Name = "lblaccflag";
            this.lblaccflag.Size = new System.Drawing.Size(11, 12);
            this.lblaccflag.TabIndex = 70;
            this.lblaccflag.Text = "0";
            this.lblaccflag.Visible = false;
            // 
            // lbtips
            // 
            this.lbtips.AutoSize = true;
            this.lbtips.Location = new System.Drawing.Point(12, 479);
            this.lbtips.Name = "lbtips";
            this.lbtips.Size = new System.Drawing.Size(317, 12);
            this.lbtips.TabIndex = 69;
            this.lbtips.Tag = "0";
            this.lbtips.Text = "如果卡类型为IC卡，则读取卡号；PLUS会员退款只能退现金";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(87, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(329, 12);
            this.label7.TabIndex = 71;
            this.label7.Text = "以下是赠送的礼券信息，勾选则退款后礼券将变成终止状态。";
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(3, 3);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(78, 16);
            this.chkAll.TabIndex = 125;
            this.chkAll.Text = "全选/取消";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(317, 512);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 12);
            this.label8.TabIndex = 127;
            this.label8.Text = "付款方式(F10)：";
            // 
            // cmbPayment
            // 
            this.cmbPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayment.Enabled = false;
            this.cmbPayment.FormattingEnabled = true;
            this.cmbPayment.Location = new System.Drawing.Point(412, 508);
            this.cmbPayment.Name = "cmbPayment";
            this.cmbPayment.Size = new System.Drawing.Size(102, 20);
            this.cmbPayment.TabIndex = 126;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvList);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Location = new System.Drawing.Point(11, 235);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(682, 241);
            this.groupBox1.TabIndex = 128;
            this.groupBox1.TabStop = false;
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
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
            this.giftcert_no,
            this.gift_type_name,
            this.gift_money,
            this.memo,
            this.oper_date,
            this.status});
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.Location = new System.Drawing.Point(3, 41);
            this.dgvList.Name = "dgvList";
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.Size = new System.Drawing.Size(676, 197);
            this.dgvList.TabIndex = 125;
            // 
            // chk_item
            // 
            this.chk_item.DataPropertyName = "chk_item";
            this.chk_item.FalseValue = "0";
            this.chk_item.HeaderText = "终止礼券";
            this.chk_item.Name = "chk_item";
            this.chk_item.TrueValue = "1";
            this.chk_item.Width = 70;
            // 
            // giftcert_no
            // 
            this.giftcert_no.DataPropertyName = "giftcert_no";
            this.giftcert_no.HeaderText = "礼券号码";
            this.giftcert_no.Name = "giftcert_no";
            this.giftcert_no.ReadOnly = true;
            this.giftcert_no.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.giftcert_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.giftcert_no.Width = 120;
            // 
            // gift_type_name
            // 
            this.gift_type_name.DataPropertyName = "gift_type_name";
            this.gift_type_name.HeaderText = "券类型";
            this.gift_type_name.Name = "gift_type_name";
            this.gift_type_name.ReadOnly = true;
            this.gift_type_name.Width = 70;
            // 
            // gift_money
            // 
            this.gift_money.DataPropertyName = "gift_money";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gift_money.DefaultCellStyle = dataGridViewCellStyle3;
            this.gift_money.HeaderText = "面值/比率";
            this.gift_money.Name = "gift_money";
            this.gift_money.ReadOnly = true;
            this.gift_money.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.gift_money.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gift_money.Width = 80;
            // 
            // memo
            // 
            this.memo.DataPropertyName = "memo";
            this.memo.HeaderText = "备注";
            this.memo.Name = "memo";
            this.memo.ReadOnly = true;
            this.memo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.memo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.memo.Width = 150;
            // 
            // oper_date
            // 
            this.oper_date.DataPropertyName = "oper_date";
            dataGridViewCellStyle4.Format = "yyyy-MM-dd";
            this.oper_date.DefaultCellStyle = dataGridViewCellStyle4;
            this.oper_date.HeaderText = "发放日期";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            // 
            // status
            // 
            this.status.DataPropertyName = "status";
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.Width = 60;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkAll);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 17);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(676, 24);
            this.panel2.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labPlus);
            this.groupBox3.Location = new System.Drawing.Point(11, 170);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(679, 65);
            this.groupBox3.TabIndex = 129;
            this.groupBox3.TabStop = false;
            // 
            // labPlus
            // 
            this.labPlus.BackColor = System.Drawing.SystemColors.Control;
            this.labPlus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labPlus.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labPlus.Location = new System.Drawing.Point(3, 17);
            this.labPlus.Multiline = true;
            this.labPlus.Name = "labPlus";
            this.labPlus.ReadOnly = true;
            this.labPlus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.labPlus.Size = new System.Drawing.Size(673, 45);
            this.labPlus.TabIndex = 0;
            this.labPlus.Text = "Plus可退款金额(参考)：";
            // 
            // FrmPlusVipRefund
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(699, 543);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmbPayment);
            this.Controls.Add(this.lblaccflag);
            this.Controls.Add(this.lbtips);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.btnRefund);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmPlusVipRefund";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmPlusVipRefund";
            this.Activated += new System.EventHandler(this.FrmPlusVipRefund_Activated);
            this.Load += new System.EventHandler(this.FrmPlusVipRefund_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPlusVipRefund_KeyDown);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ButtonEx btnCancel;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbPlusStopDate;
        private ButtonEx btnKeyBoard;
        private ButtonEx btnGetFaceId;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbnCardNo2;
        private System.Windows.Forms.RadioButton rbnCardNo1;
        private ButtonEx btnReadIC;
        private TextBoxEx tbxCardNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lbTel;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbId;
        private System.Windows.Forms.Label label4;
        private ButtonEx btnRefund;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Label lblaccflag;
        private System.Windows.Forms.Label lbtips;
        private System.Windows.Forms.Label label2;
        private TextBoxEx tbxAmt;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbPayment;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chk_item;
        private System.Windows.Forms.DataGridViewTextBoxColumn giftcert_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn gift_type_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn gift_money;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox labPlus;
    }
}
