namespace eShop5POS
{
    partial class FrmReception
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnQuery = new eShop5POS.ButtonEx(this.components);
            this.dtpRecepDate = new System.Windows.Forms.DateTimePicker();
            this.ckbRecepDate = new System.Windows.Forms.CheckBox();
            this.txtKeyword = new eShop5POS.TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtSaleDiscount = new eShop5POS.TextBoxEx(this.components);
            this.label18 = new System.Windows.Forms.Label();
            this.txtLostcardAmt = new eShop5POS.TextBoxEx(this.components);
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.ckbExtractRate = new System.Windows.Forms.CheckBox();
            this.txtExtractRate = new eShop5POS.TextBoxEx(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.txtPersonPrice = new eShop5POS.TextBoxEx(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.btnDriver = new eShop5POS.ButtonEx(this.components);
            this.btnNarrator = new eShop5POS.ButtonEx(this.components);
            this.btnAgency = new eShop5POS.ButtonEx(this.components);
            this.btnReceptionNo = new eShop5POS.ButtonEx(this.components);
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.txtCarType = new eShop5POS.TextBoxEx(this.components);
            this.txtCarNumber = new eShop5POS.TextBoxEx(this.components);
            this.txtNum = new eShop5POS.TextBoxEx(this.components);
            this.txtDriver = new eShop5POS.TextBoxEx(this.components);
            this.txtNarrator = new eShop5POS.TextBoxEx(this.components);
            this.txtAgency = new eShop5POS.TextBoxEx(this.components);
            this.txtReceptionNo = new eShop5POS.TextBoxEx(this.components);
            this.txtRecordNo = new eShop5POS.TextBoxEx(this.components);
            this.lblStatus = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.dgvGuideList = new System.Windows.Forms.DataGridView();
            this.btnDelAgencyGuide = new eShop5POS.ButtonEx(this.components);
            this.btnUpdateAgencyGuide = new eShop5POS.ButtonEx(this.components);
            this.btnAddAgencyGuide = new eShop5POS.ButtonEx(this.components);
            this.btnAddGuide = new eShop5POS.ButtonEx(this.components);
            this.btnAddAgency = new eShop5POS.ButtonEx(this.components);
            this.btnAdd = new eShop5POS.ButtonEx(this.components);
            this.btnStop = new eShop5POS.ButtonEx(this.components);
            this.btnSave = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.btnWriteCard = new eShop5POS.ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbxGuideNo = new eShop5POS.TextBoxEx(this.components);
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGuideList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(735, 50);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "接待";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.dtpRecepDate);
            this.groupBox1.Controls.Add(this.ckbRecepDate);
            this.groupBox1.Controls.Add(this.txtKeyword);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(735, 53);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(629, 19);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 4;
            this.btnQuery.Text = "查询[F8]";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dtpRecepDate
            // 
            this.dtpRecepDate.CustomFormat = "yyyy-MM-dd";
            this.dtpRecepDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpRecepDate.Location = new System.Drawing.Point(496, 20);
            this.dtpRecepDate.Name = "dtpRecepDate";
            this.dtpRecepDate.Size = new System.Drawing.Size(115, 21);
            this.dtpRecepDate.TabIndex = 3;
            // 
            // ckbRecepDate
            // 
            this.ckbRecepDate.AutoSize = true;
            this.ckbRecepDate.Checked = true;
            this.ckbRecepDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbRecepDate.Location = new System.Drawing.Point(419, 22);
            this.ckbRecepDate.Name = "ckbRecepDate";
            this.ckbRecepDate.Size = new System.Drawing.Size(84, 16);
            this.ckbRecepDate.TabIndex = 2;
            this.ckbRecepDate.Text = "接待时间：";
            this.ckbRecepDate.UseVisualStyleBackColor = true;
            // 
            // txtKeyword
            // 
            this.txtKeyword.ForeColor = System.Drawing.Color.LightGray;
            this.txtKeyword.Location = new System.Drawing.Point(78, 20);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(327, 21);
            this.txtKeyword.TabIndex = 1;
            this.txtKeyword.Text = "可输入接待记录号、接待单号、旅行社名称、导游名称、解说员、司机进行查询";
            this.txtKeyword.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtKeyword.Enter += new System.EventHandler(this.txtKeyword_Enter);
            this.txtKeyword.Leave += new System.EventHandler(this.txtKeyword_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "关键字[F1]：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtSaleDiscount);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.txtLostcardAmt);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.ckbExtractRate);
            this.groupBox2.Controls.Add(this.txtExtractRate);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.txtPersonPrice);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.btnDriver);
            this.groupBox2.Controls.Add(this.btnNarrator);
            this.groupBox2.Controls.Add(this.btnAgency);
            this.groupBox2.Controls.Add(this.btnReceptionNo);
            this.groupBox2.Controls.Add(this.txtMemo);
            this.groupBox2.Controls.Add(this.txtCarType);
            this.groupBox2.Controls.Add(this.txtCarNumber);
            this.groupBox2.Controls.Add(this.txtNum);
            this.groupBox2.Controls.Add(this.txtDriver);
            this.groupBox2.Controls.Add(this.txtNarrator);
            this.groupBox2.Controls.Add(this.txtAgency);
            this.groupBox2.Controls.Add(this.txtReceptionNo);
            this.groupBox2.Controls.Add(this.txtRecordNo);
            this.groupBox2.Controls.Add(this.lblStatus);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(0, 103);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(735, 229);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // txtSaleDiscount
            // 
            this.txtSaleDiscount.Location = new System.Drawing.Point(463, 179);
            this.txtSaleDiscount.Name = "txtSaleDiscount";
            this.txtSaleDiscount.Size = new System.Drawing.Size(228, 21);
            this.txtSaleDiscount.TabIndex = 30;
            this.txtSaleDiscount.Text = "1";
            this.txtSaleDiscount.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtSaleDiscount.TextType = (int)eShop5POS.TextBoxEx.TextBoxType.DecimalNum;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.Location = new System.Drawing.Point(397, 183);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 31;
            this.label18.Text = "本单折扣：";
            // 
            // txtLostcardAmt
            // 
            this.txtLostcardAmt.Location = new System.Drawing.Point(463, 152);
            this.txtLostcardAmt.Name = "txtLostcardAmt";
            this.txtLostcardAmt.Size = new System.Drawing.Size(228, 21);
            this.txtLostcardAmt.TabIndex = 28;
            this.txtLostcardAmt.Text = "0";
            this.txtLostcardAmt.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtLostcardAmt.TextType = (int)eShop5POS.TextBoxEx.TextBoxType.MoneyNum;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new System.Drawing.Point(373, 156);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(89, 12);
            this.label17.TabIndex = 29;
            this.label17.Text = "单个缺卡金额：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(377, 75);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(11, 12);
            this.label16.TabIndex = 27;
            this.label16.Text = "*";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(377, 48);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(11, 12);
            this.label15.TabIndex = 26;
            this.label15.Text = "*";
            // 
            // ckbExtractRate
            // 
            this.ckbExtractRate.AutoSize = true;
            this.ckbExtractRate.Location = new System.Drawing.Point(350, 155);
            this.ckbExtractRate.Name = "ckbExtractRate";
            this.ckbExtractRate.Size = new System.Drawing.Size(15, 14);
            this.ckbExtractRate.TabIndex = 20;
            this.ckbExtractRate.UseVisualStyleBackColor = true;
            // 
            // txtExtractRate
            // 
            this.txtExtractRate.Location = new System.Drawing.Point(109, 152);
            this.txtExtractRate.Name = "txtExtractRate";
            this.txtExtractRate.Size = new System.Drawing.Size(228, 21);
            this.txtExtractRate.TabIndex = 19;
            this.txtExtractRate.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtExtractRate.TextType = (int)eShop5POS.TextBoxEx.TextBoxType.DecimalNum;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(33, 156);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 12);
            this.label13.TabIndex = 21;
            this.label13.Text = "本团提成率：";
            // 
            // txtPersonPrice
            // 
            this.txtPersonPrice.Location = new System.Drawing.Point(463, 125);
            this.txtPersonPrice.Name = "txtPersonPrice";
            this.txtPersonPrice.Size = new System.Drawing.Size(228, 21);
            this.txtPersonPrice.TabIndex = 18;
            this.txtPersonPrice.Text = "0";
            this.txtPersonPrice.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtPersonPrice.TextType = (int)eShop5POS.TextBoxEx.TextBoxType.MoneyNum;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(385, 129);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 19;
            this.label12.Text = "单个人头费：";
            // 
            // btnDriver
            // 
            this.btnDriver.ForeColor = System.Drawing.Color.Transparent;
            this.btnDriver.Location = new System.Drawing.Point(344, 124);
            this.btnDriver.Name = "btnDriver";
            this.btnDriver.Size = new System.Drawing.Size(27, 23);
            this.btnDriver.TabIndex = 17;
            this.btnDriver.Text = "...";
            this.btnDriver.UseVisualStyleBackColor = true;
            this.btnDriver.Click += new System.EventHandler(this.btnDriver_Click);
            // 
            // btnNarrator
            // 
            this.btnNarrator.ForeColor = System.Drawing.Color.Transparent;
            this.btnNarrator.Location = new System.Drawing.Point(344, 97);
            this.btnNarrator.Name = "btnNarrator";
            this.btnNarrator.Size = new System.Drawing.Size(27, 23);
            this.btnNarrator.TabIndex = 14;
            this.btnNarrator.Text = "...";
            this.btnNarrator.UseVisualStyleBackColor = true;
            this.btnNarrator.Click += new System.EventHandler(this.btnNarrator_Click);
            // 
            // btnAgency
            // 
            this.btnAgency.ForeColor = System.Drawing.Color.Transparent;
            this.btnAgency.Location = new System.Drawing.Point(344, 70);
            this.btnAgency.Name = "btnAgency";
            this.btnAgency.Size = new System.Drawing.Size(27, 23);
            this.btnAgency.TabIndex = 11;
            this.btnAgency.Text = "...";
            this.btnAgency.UseVisualStyleBackColor = true;
            this.btnAgency.Click += new System.EventHandler(this.btnAgency_Click);
            // 
            // btnReceptionNo
            // 
            this.btnReceptionNo.ForeColor = System.Drawing.Color.Transparent;
            this.btnReceptionNo.Location = new System.Drawing.Point(344, 43);
            this.btnReceptionNo.Name = "btnReceptionNo";
            this.btnReceptionNo.Size = new System.Drawing.Size(27, 23);
            this.btnReceptionNo.TabIndex = 8;
            this.btnReceptionNo.Text = "...";
            this.btnReceptionNo.UseVisualStyleBackColor = true;
            this.btnReceptionNo.Click += new System.EventHandler(this.btnReceptionNo_Click);
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(109, 182);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(228, 41);
            this.txtMemo.TabIndex = 21;
            // 
            // txtCarType
            // 
            this.txtCarType.Location = new System.Drawing.Point(463, 98);
            this.txtCarType.Name = "txtCarType";
            this.txtCarType.Size = new System.Drawing.Size(228, 21);
            this.txtCarType.TabIndex = 15;
            this.txtCarType.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // txtCarNumber
            // 
            this.txtCarNumber.Location = new System.Drawing.Point(463, 71);
            this.txtCarNumber.Name = "txtCarNumber";
            this.txtCarNumber.Size = new System.Drawing.Size(228, 21);
            this.txtCarNumber.TabIndex = 12;
            this.txtCarNumber.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // txtNum
            // 
            this.txtNum.Location = new System.Drawing.Point(463, 44);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(228, 21);
            this.txtNum.TabIndex = 9;
            this.txtNum.Text = "0";
            this.txtNum.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtNum.TextType = (int)eShop5POS.TextBoxEx.TextBoxType.IntNum;
            // 
            // txtDriver
            // 
            this.txtDriver.Location = new System.Drawing.Point(109, 125);
            this.txtDriver.Name = "txtDriver";
            this.txtDriver.Size = new System.Drawing.Size(228, 21);
            this.txtDriver.TabIndex = 16;
            this.txtDriver.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtDriver.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReceptionNo_KeyDown);
            // 
            // txtNarrator
            // 
            this.txtNarrator.Location = new System.Drawing.Point(109, 98);
            this.txtNarrator.Name = "txtNarrator";
            this.txtNarrator.Size = new System.Drawing.Size(228, 21);
            this.txtNarrator.TabIndex = 13;
            this.txtNarrator.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtNarrator.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReceptionNo_KeyDown);
            // 
            // txtAgency
            // 
            this.txtAgency.Location = new System.Drawing.Point(109, 71);
            this.txtAgency.Name = "txtAgency";
            this.txtAgency.Size = new System.Drawing.Size(228, 21);
            this.txtAgency.TabIndex = 10;
            this.txtAgency.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtAgency.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReceptionNo_KeyDown);
            // 
            // txtReceptionNo
            // 
            this.txtReceptionNo.Location = new System.Drawing.Point(109, 44);
            this.txtReceptionNo.Name = "txtReceptionNo";
            this.txtReceptionNo.Size = new System.Drawing.Size(228, 21);
            this.txtReceptionNo.TabIndex = 7;
            this.txtReceptionNo.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtReceptionNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReceptionNo_KeyDown);
            // 
            // txtRecordNo
            // 
            this.txtRecordNo.Enabled = false;
            this.txtRecordNo.Location = new System.Drawing.Point(109, 17);
            this.txtRecordNo.Name = "txtRecordNo";
            this.txtRecordNo.ReadOnly = true;
            this.txtRecordNo.Size = new System.Drawing.Size(228, 21);
            this.txtRecordNo.TabIndex = 5;
            this.txtRecordNo.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtRecordNo.TextChanged += new System.EventHandler(this.txtRecordNo_TextChanged);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStatus.Location = new System.Drawing.Point(460, 19);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(39, 15);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "正常";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(409, 102);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "车类型：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(397, 75);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 8;
            this.label10.Text = "车牌号码：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(421, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 7;
            this.label9.Text = "人数：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(421, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 6;
            this.label8.Text = "状态：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(69, 185);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 5;
            this.label7.Text = "备注：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(69, 129);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "司机：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(57, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "解说员：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(57, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "旅行社：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(45, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "接待单号：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(33, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "接待记录号：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.tbxGuideNo);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.dgvGuideList);
            this.groupBox3.Controls.Add(this.btnDelAgencyGuide);
            this.groupBox3.Controls.Add(this.btnUpdateAgencyGuide);
            this.groupBox3.Controls.Add(this.btnAddAgencyGuide);
            this.groupBox3.Location = new System.Drawing.Point(0, 338);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(735, 174);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "导游信息　　";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(60, 1);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 25;
            this.label14.Text = "*";
            // 
            // dgvGuideList
            // 
            this.dgvGuideList.AllowUserToAddRows = false;
            this.dgvGuideList.AllowUserToDeleteRows = false;
            this.dgvGuideList.AllowUserToResizeRows = false;
            this.dgvGuideList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.dgvGuideList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGuideList.Location = new System.Drawing.Point(12, 58);
            this.dgvGuideList.Name = "dgvGuideList";
            this.dgvGuideList.ReadOnly = true;
            this.dgvGuideList.RowHeadersVisible = false;
            this.dgvGuideList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvGuideList.RowTemplate.Height = 23;
            this.dgvGuideList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGuideList.Size = new System.Drawing.Size(711, 105);
            this.dgvGuideList.TabIndex = 22;
            // 
            // btnDelAgencyGuide
            // 
            this.btnDelAgencyGuide.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelAgencyGuide.Location = new System.Drawing.Point(648, 20);
            this.btnDelAgencyGuide.Name = "btnDelAgencyGuide";
            this.btnDelAgencyGuide.Size = new System.Drawing.Size(75, 23);
            this.btnDelAgencyGuide.TabIndex = 24;
            this.btnDelAgencyGuide.Text = "删除[F4]";
            this.btnDelAgencyGuide.UseVisualStyleBackColor = true;
            this.btnDelAgencyGuide.Click += new System.EventHandler(this.btnDelAgencyGuide_Click);
            // 
            // btnUpdateAgencyGuide
            // 
            this.btnUpdateAgencyGuide.ForeColor = System.Drawing.Color.Transparent;
            this.btnUpdateAgencyGuide.Location = new System.Drawing.Point(567, 20);
            this.btnUpdateAgencyGuide.Name = "btnUpdateAgencyGuide";
            this.btnUpdateAgencyGuide.Size = new System.Drawing.Size(75, 23);
            this.btnUpdateAgencyGuide.TabIndex = 23;
            this.btnUpdateAgencyGuide.Text = "修改[F3]";
            this.btnUpdateAgencyGuide.UseVisualStyleBackColor = true;
            this.btnUpdateAgencyGuide.Click += new System.EventHandler(this.btnUpdateAgencyGuide_Click);
            // 
            // btnAddAgencyGuide
            // 
            this.btnAddAgencyGuide.ForeColor = System.Drawing.Color.Transparent;
            this.btnAddAgencyGuide.Location = new System.Drawing.Point(486, 20);
            this.btnAddAgencyGuide.Name = "btnAddAgencyGuide";
            this.btnAddAgencyGuide.Size = new System.Drawing.Size(75, 23);
            this.btnAddAgencyGuide.TabIndex = 22;
            this.btnAddAgencyGuide.Text = "增加[F2]";
            this.btnAddAgencyGuide.UseVisualStyleBackColor = true;
            this.btnAddAgencyGuide.Click += new System.EventHandler(this.btnAddAgencyGuide_Click);
            // 
            // btnAddGuide
            // 
            this.btnAddGuide.ForeColor = System.Drawing.Color.Transparent;
            this.btnAddGuide.Location = new System.Drawing.Point(12, 522);
            this.btnAddGuide.Name = "btnAddGuide";
            this.btnAddGuide.Size = new System.Drawing.Size(92, 44);
            this.btnAddGuide.TabIndex = 25;
            this.btnAddGuide.Text = "新增导游[F10]";
            this.btnAddGuide.UseVisualStyleBackColor = true;
            this.btnAddGuide.Click += new System.EventHandler(this.btnAddGuide_Click);
            // 
            // btnAddAgency
            // 
            this.btnAddAgency.ForeColor = System.Drawing.Color.Transparent;
            this.btnAddAgency.Location = new System.Drawing.Point(110, 522);
            this.btnAddAgency.Name = "btnAddAgency";
            this.btnAddAgency.Size = new System.Drawing.Size(104, 44);
            this.btnAddAgency.TabIndex = 26;
            this.btnAddAgency.Text = "新增旅行社[F11]";
            this.btnAddAgency.UseVisualStyleBackColor = true;
            this.btnAddAgency.Click += new System.EventHandler(this.btnAddAgency_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnAdd.Location = new System.Drawing.Point(393, 522);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 44);
            this.btnAdd.TabIndex = 28;
            this.btnAdd.Text = "新增[F6]";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnStop
            // 
            this.btnStop.ForeColor = System.Drawing.Color.Transparent;
            this.btnStop.Location = new System.Drawing.Point(480, 522);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 44);
            this.btnStop.TabIndex = 29;
            this.btnStop.Text = "终止[F7]";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(567, 522);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 44);
            this.btnSave.TabIndex = 30;
            this.btnSave.Text = "保存[F9]";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(654, 522);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 44);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "退出[ESC]";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnWriteCard
            // 
            this.btnWriteCard.ForeColor = System.Drawing.Color.Transparent;
            this.btnWriteCard.Location = new System.Drawing.Point(306, 522);
            this.btnWriteCard.Name = "btnWriteCard";
            this.btnWriteCard.Size = new System.Drawing.Size(75, 44);
            this.btnWriteCard.TabIndex = 27;
            this.btnWriteCard.Text = "写卡[F5]";
            this.btnWriteCard.UseVisualStyleBackColor = true;
            this.btnWriteCard.Click += new System.EventHandler(this.btnWriteCard_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnWriteCard);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.btnStop);
            this.panel1.Controls.Add(this.btnAddGuide);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.btnAddAgency);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(735, 572);
            this.panel1.TabIndex = 13;
            // 
            // tbxGuideNo
            // 
            this.tbxGuideNo.Location = new System.Drawing.Point(337, 21);
            this.tbxGuideNo.Name = "tbxGuideNo";
            this.tbxGuideNo.Size = new System.Drawing.Size(143, 21);
            this.tbxGuideNo.TabIndex = 26;
            this.tbxGuideNo.TextMargin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tbxGuideNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxGuideNo_KeyDown);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.Location = new System.Drawing.Point(242, 25);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(95, 12);
            this.label19.TabIndex = 27;
            this.label19.Text = "导游编号[F12]：";
            // 
            // FrmReception
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(751, 588);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmReception";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmReception";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmReception_FormClosing);
            this.Load += new System.EventHandler(this.FrmReception_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmReception_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGuideList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtKeyword;
        private System.Windows.Forms.CheckBox ckbRecepDate;
        private System.Windows.Forms.DateTimePicker dtpRecepDate;
        private ButtonEx btnQuery;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtMemo;
        private TextBoxEx txtCarType;
        private TextBoxEx txtCarNumber;
        private TextBoxEx txtNum;
        private TextBoxEx txtDriver;
        private TextBoxEx txtNarrator;
        private TextBoxEx txtAgency;
        private TextBoxEx txtReceptionNo;
        private TextBoxEx txtRecordNo;
        private ButtonEx btnReceptionNo;
        private ButtonEx btnDriver;
        private ButtonEx btnNarrator;
        private ButtonEx btnAgency;
        private System.Windows.Forms.GroupBox groupBox3;
        private ButtonEx btnAddAgencyGuide;
        private ButtonEx btnUpdateAgencyGuide;
        private ButtonEx btnDelAgencyGuide;
        private System.Windows.Forms.DataGridView dgvGuideList;
        private ButtonEx btnAddGuide;
        private ButtonEx btnAddAgency;
        private ButtonEx btnAdd;
        private ButtonEx btnStop;
        private ButtonEx btnSave;
        private ButtonEx btnCancel;
        private ButtonEx btnWriteCard;
        private System.Windows.Forms.Panel panel1;
        private TextBoxEx txtPersonPrice;
        private System.Windows.Forms.Label label12;
        private TextBoxEx txtExtractRate;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox ckbExtractRate;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private TextBoxEx txtLostcardAmt;
        private System.Windows.Forms.Label label17;
        private TextBoxEx txtSaleDiscount;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private TextBoxEx tbxGuideNo;
    }
}
