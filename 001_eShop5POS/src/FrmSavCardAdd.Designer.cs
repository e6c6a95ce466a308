namespace eShop5POS
{
    partial class FrmSavCardAdd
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSavCardAdd));
            this.lbRemain2 = new System.Windows.Forms.Label();
            this.lbName2 = new System.Windows.Forms.Label();
            this.lbCardType = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnMoreSendInfo = new SmartLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtGiftCnt = new LabelEx(this.components);
            this.txtGiftQty = new LabelEx(this.components);
            this.label32 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtGiftAmt = new LabelEx(this.components);
            this.txtsendCode = new LabelEx(this.components);
            this.label25 = new System.Windows.Forms.Label();
            this.txtSendCnt = new LabelEx(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.txtSendAcc = new LabelEx(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.lbId1 = new TextBoxEx(this.components);
            this.lbRemain1 = new TextBoxEx(this.components);
            this.txtSendAmt = new LabelEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnKeyBoard = new SmartLabel();
            this.btnGetFaceId = new SmartLabel();
            this.lbSaleMan = new System.Windows.Forms.Label();
            this.lbMemo1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.rbnCardNo2 = new System.Windows.Forms.RadioButton();
            this.rbnCardNo1 = new System.Windows.Forms.RadioButton();
            this.btnReadIC = new SmartLabel();
            this.tbxSavAmt = new TextBoxEx(this.components);
            this.tbxAmt = new TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.lbId2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbxCardNo = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnCancel = new SmartButton_Cancel();
            this.btnOk = new SmartButton_OK();
            this.lblaccflag = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnClearItemsSend = new ButtonEx(this.components);
            this.btnCheckItemsSend = new ButtonEx(this.components);
            this.txtCheckItemsSend = new TextBoxEx(this.components);
            this.chkIsSpecialSend = new System.Windows.Forms.CheckBox();
            this.cboSaleItemsSend = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnClearItems = new ButtonEx(this.components);
            this.btnCheckItems = new ButtonEx(this.components);
            this.txtCheckItems = new TextBoxEx(this.components);
            this.chkIsSpecial = new System.Windows.Forms.CheckBox();
            this.cboSaleItems = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtMemoNew = new TextBoxEx(this.components);
            this.label14 = new System.Windows.Forms.Label();
            this.txtSaleman = new TextBoxEx(this.components);
            this.btnSaleman = new SmartLabel();
            this.btnPaymentType = new SmartLabel();
            this.rbnRemark2 = new System.Windows.Forms.RadioButton();
            this.rbnRemark1 = new System.Windows.Forms.RadioButton();
            this.lblPaymentType = new System.Windows.Forms.Label();
            this.labelTitle1 = new LabelTitle(this.components);
            this.lbInfo = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbRemain2
            // 
            this.lbRemain2.AutoSize = true;
            this.lbRemain2.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRemain2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.lbRemain2.Location = new System.Drawing.Point(197, 52);
            this.lbRemain2.Name = "lbRemain2";
            this.lbRemain2.Size = new System.Drawing.Size(94, 22);
            this.lbRemain2.TabIndex = 0;
            this.lbRemain2.Text = "1360.00";
            // 
            // lbName2
            // 
            this.lbName2.AutoSize = true;
            this.lbName2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName2.Location = new System.Drawing.Point(71, 56);
            this.lbName2.Name = "lbName2";
            this.lbName2.Size = new System.Drawing.Size(52, 14);
            this.lbName2.TabIndex = 0;
            this.lbName2.Text = "王小明";
            // 
            // lbCardType
            // 
            this.lbCardType.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardType.Location = new System.Drawing.Point(84, 320);
            this.lbCardType.Name = "lbCardType";
            this.lbCardType.Size = new System.Drawing.Size(125, 14);
            this.lbCardType.TabIndex = 0;
            this.lbCardType.Text = "label11";
            this.lbCardType.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.btnMoreSendInfo);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.txtGiftCnt);
            this.groupBox2.Controls.Add(this.txtGiftQty);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.txtGiftAmt);
            this.groupBox2.Controls.Add(this.txtsendCode);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.txtSendCnt);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.txtSendAcc);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.lbId1);
            this.groupBox2.Controls.Add(this.lbRemain1);
            this.groupBox2.Controls.Add(this.txtSendAmt);
            this.groupBox2.Controls.Add(this.lbCardType);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.groupBox2.Location = new System.Drawing.Point(423, 127);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(260, 226);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // btnMoreSendInfo
            // 
            this.btnMoreSendInfo.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreSendInfo.BaseColor = System.Drawing.Color.Transparent;
            this.btnMoreSendInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnMoreSendInfo.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnMoreSendInfo.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnMoreSendInfo.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnMoreSendInfo.ForeColor = System.Drawing.Color.Black;
            this.btnMoreSendInfo.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnMoreSendInfo.ImageWidth = 30;
            this.btnMoreSendInfo.Location = new System.Drawing.Point(14, 179);
            this.btnMoreSendInfo.Name = "btnMoreSendInfo";
            this.btnMoreSendInfo.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnMoreSendInfo.NextLineTxt = "";
            this.btnMoreSendInfo.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnMoreSendInfo.Size = new System.Drawing.Size(110, 23);
            this.btnMoreSendInfo.TabIndex = 55;
            this.btnMoreSendInfo.Text = "更多优惠信息";
            this.btnMoreSendInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMoreSendInfo.Click += new System.EventHandler(this.btnMoreSendInfo_Click);
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.Gray;
            this.label13.Location = new System.Drawing.Point(5, 82);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(119, 14);
            this.label13.TabIndex = 54;
            this.label13.Text = "礼券赠送总期数：";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.Gray;
            this.label12.Location = new System.Drawing.Point(5, 59);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(119, 14);
            this.label12.TabIndex = 53;
            this.label12.Text = "每次赠送张数：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGiftCnt
            // 
            this.txtGiftCnt.BackColor = System.Drawing.Color.Transparent;
            this.txtGiftCnt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.txtGiftCnt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.txtGiftCnt.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiftCnt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtGiftCnt.IsMatchLbl = false;
            this.txtGiftCnt.Location = new System.Drawing.Point(122, 82);
            this.txtGiftCnt.Name = "txtGiftCnt";
            this.txtGiftCnt.RoundeStyle = RoundStyle.None;
            this.txtGiftCnt.Size = new System.Drawing.Size(75, 14);
            this.txtGiftCnt.TabIndex = 52;
            this.txtGiftCnt.Text = "0";
            this.txtGiftCnt.UserProperty = "";
            // 
            // txtGiftQty
            // 
            this.txtGiftQty.BackColor = System.Drawing.Color.Transparent;
            this.txtGiftQty.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.txtGiftQty.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.txtGiftQty.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiftQty.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtGiftQty.IsMatchLbl = false;
            this.txtGiftQty.Location = new System.Drawing.Point(122, 59);
            this.txtGiftQty.Name = "txtGiftQty";
            this.txtGiftQty.RoundeStyle = RoundStyle.None;
            this.txtGiftQty.Size = new System.Drawing.Size(75, 14);
            this.txtGiftQty.TabIndex = 51;
            this.txtGiftQty.Text = "0";
            this.txtGiftQty.UserProperty = "";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label32.Location = new System.Drawing.Point(196, 36);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(56, 14);
            this.label32.TabIndex = 50;
            this.label32.Text = "(元/折)";
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label30.ForeColor = System.Drawing.Color.Gray;
            this.label30.Location = new System.Drawing.Point(5, 36);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(119, 14);
            this.label30.TabIndex = 49;
            this.label30.Text = "赠送金额：";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGiftAmt
            // 
            this.txtGiftAmt.BackColor = System.Drawing.Color.Transparent;
            this.txtGiftAmt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.txtGiftAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.txtGiftAmt.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiftAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtGiftAmt.IsMatchLbl = false;
            this.txtGiftAmt.Location = new System.Drawing.Point(122, 36);
            this.txtGiftAmt.Name = "txtGiftAmt";
            this.txtGiftAmt.RoundeStyle = RoundStyle.None;
            this.txtGiftAmt.Size = new System.Drawing.Size(75, 14);
            this.txtGiftAmt.TabIndex = 48;
            this.txtGiftAmt.Text = "0.00";
            this.txtGiftAmt.UserProperty = "";
            // 
            // txtsendCode
            // 
            this.txtsendCode.BackColor = System.Drawing.Color.Transparent;
            this.txtsendCode.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.txtsendCode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.txtsendCode.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtsendCode.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtsendCode.IsMatchLbl = false;
            this.txtsendCode.Location = new System.Drawing.Point(123, 13);
            this.txtsendCode.Name = "txtsendCode";
            this.txtsendCode.RoundeStyle = RoundStyle.None;
            this.txtsendCode.Size = new System.Drawing.Size(126, 14);
            this.txtsendCode.TabIndex = 47;
            this.txtsendCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtsendCode.UserProperty = "";
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label25.ForeColor = System.Drawing.Color.Gray;
            this.label25.Location = new System.Drawing.Point(5, 13);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(119, 14);
            this.label25.TabIndex = 42;
            this.label25.Text = "赠送礼券类型：";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSendCnt
            // 
            this.txtSendCnt.BackColor = System.Drawing.Color.Transparent;
            this.txtSendCnt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.txtSendCnt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.txtSendCnt.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSendCnt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtSendCnt.IsMatchLbl = false;
            this.txtSendCnt.Location = new System.Drawing.Point(122, 128);
            this.txtSendCnt.Name = "txtSendCnt";
            this.txtSendCnt.RoundeStyle = RoundStyle.None;
            this.txtSendCnt.Size = new System.Drawing.Size(75, 14);
            this.txtSendCnt.TabIndex = 30;
            this.txtSendCnt.Text = "0";
            this.txtSendCnt.UserProperty = "";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.Gray;
            this.label11.Location = new System.Drawing.Point(5, 128);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(119, 14);
            this.label11.TabIndex = 29;
            this.label11.Text = "赠送期数：";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSendAcc
            // 
            this.txtSendAcc.BackColor = System.Drawing.Color.Transparent;
            this.txtSendAcc.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.txtSendAcc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.txtSendAcc.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSendAcc.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtSendAcc.IsMatchLbl = false;
            this.txtSendAcc.Location = new System.Drawing.Point(122, 151);
            this.txtSendAcc.Name = "txtSendAcc";
            this.txtSendAcc.RoundeStyle = RoundStyle.None;
            this.txtSendAcc.Size = new System.Drawing.Size(75, 14);
            this.txtSendAcc.TabIndex = 28;
            this.txtSendAcc.Text = "0.00";
            this.txtSendAcc.UserProperty = "";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.Gray;
            this.label10.Location = new System.Drawing.Point(5, 151);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(119, 14);
            this.label10.TabIndex = 27;
            this.label10.Text = "赠送积分：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbId1
            // 
            this.lbId1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbId1.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.lbId1.Location = new System.Drawing.Point(91, 302);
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
            this.lbRemain1.Location = new System.Drawing.Point(90, 307);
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
            // txtSendAmt
            // 
            this.txtSendAmt.BackColor = System.Drawing.Color.Transparent;
            this.txtSendAmt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.txtSendAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.txtSendAmt.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSendAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtSendAmt.IsMatchLbl = false;
            this.txtSendAmt.Location = new System.Drawing.Point(122, 105);
            this.txtSendAmt.Name = "txtSendAmt";
            this.txtSendAmt.RoundeStyle = RoundStyle.None;
            this.txtSendAmt.Size = new System.Drawing.Size(75, 14);
            this.txtSendAmt.TabIndex = 5;
            this.txtSendAmt.Text = "0.00";
            this.txtSendAmt.UserProperty = "";
            this.txtSendAmt.Leave += new System.EventHandler(this.tbxSavAmt_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(12, 320);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "卡 类 型：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Visible = false;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.Gray;
            this.label8.Location = new System.Drawing.Point(5, 105);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(119, 14);
            this.label8.TabIndex = 0;
            this.label8.Text = "赠送金额：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnKeyBoard
            // 
            this.btnKeyBoard.BackColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.BaseColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnKeyBoard.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyBoard.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyBoard.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.ForeColor = System.Drawing.Color.Black;
            this.btnKeyBoard.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnKeyBoard.ImageWidth = 30;
            this.btnKeyBoard.Location = new System.Drawing.Point(548, 17);
            this.btnKeyBoard.Name = "btnKeyBoard";
            this.btnKeyBoard.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnKeyBoard.NextLineTxt = "";
            this.btnKeyBoard.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnKeyBoard.Size = new System.Drawing.Size(70, 29);
            this.btnKeyBoard.TabIndex = 29;
            this.btnKeyBoard.Text = "键盘(F10)";
            this.btnKeyBoard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKeyBoard.Click += new System.EventHandler(this.btnKeyBoard_Click);
            // 
            // btnGetFaceId
            // 
            this.btnGetFaceId.BackColor = System.Drawing.Color.Transparent;
            this.btnGetFaceId.BaseColor = System.Drawing.Color.Transparent;
            this.btnGetFaceId.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnGetFaceId.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnGetFaceId.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnGetFaceId.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnGetFaceId.ForeColor = System.Drawing.Color.Black;
            this.btnGetFaceId.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnGetFaceId.ImageWidth = 30;
            this.btnGetFaceId.Location = new System.Drawing.Point(459, 17);
            this.btnGetFaceId.Name = "btnGetFaceId";
            this.btnGetFaceId.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnGetFaceId.NextLineTxt = "";
            this.btnGetFaceId.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnGetFaceId.Size = new System.Drawing.Size(86, 29);
            this.btnGetFaceId.TabIndex = 57;
            this.btnGetFaceId.Text = "人脸识别(F4)";
            this.btnGetFaceId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGetFaceId.Click += new System.EventHandler(this.btnGetFaceId_Click);
            // 
            // lbSaleMan
            // 
            this.lbSaleMan.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSaleMan.ForeColor = System.Drawing.Color.Gray;
            this.lbSaleMan.Location = new System.Drawing.Point(32, 117);
            this.lbSaleMan.Name = "lbSaleMan";
            this.lbSaleMan.Size = new System.Drawing.Size(84, 14);
            this.lbSaleMan.TabIndex = 55;
            this.lbSaleMan.Text = "营业员：";
            this.lbSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMemo1
            // 
            this.lbMemo1.AutoSize = true;
            this.lbMemo1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMemo1.ForeColor = System.Drawing.Color.Gray;
            this.lbMemo1.Location = new System.Drawing.Point(39, 194);
            this.lbMemo1.Name = "lbMemo1";
            this.lbMemo1.Size = new System.Drawing.Size(77, 14);
            this.lbMemo1.TabIndex = 31;
            this.lbMemo1.Text = "功能[F9]：";
            this.lbMemo1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.rbnCardNo2);
            this.panel1.Controls.Add(this.rbnCardNo1);
            this.panel1.Location = new System.Drawing.Point(263, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(194, 27);
            this.panel1.TabIndex = 26;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.label9.Location = new System.Drawing.Point(137, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 2;
            this.label9.Text = "(F2切换)";
            // 
            // rbnCardNo2
            // 
            this.rbnCardNo2.AutoSize = true;
            this.rbnCardNo2.Location = new System.Drawing.Point(91, 5);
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
            this.btnReadIC.BackColor = System.Drawing.Color.Transparent;
            this.btnReadIC.BaseColor = System.Drawing.Color.Transparent;
            this.btnReadIC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnReadIC.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnReadIC.ForeColor = System.Drawing.Color.Black;
            this.btnReadIC.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnReadIC.ImageWidth = 30;
            this.btnReadIC.Location = new System.Drawing.Point(190, 15);
            this.btnReadIC.Name = "btnReadIC";
            this.btnReadIC.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.NextLineTxt = "";
            this.btnReadIC.Selected = true;
            this.btnReadIC.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnReadIC.Size = new System.Drawing.Size(70, 32);
            this.btnReadIC.TabIndex = 2;
            this.btnReadIC.Text = "读卡(F1)";
            this.btnReadIC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReadIC.Click += new System.EventHandler(this.btnReadIC_Click);
            // 
            // tbxSavAmt
            // 
            this.tbxSavAmt.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxSavAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxSavAmt.Location = new System.Drawing.Point(111, 12);
            this.tbxSavAmt.MaxLength = 10;
            this.tbxSavAmt.Name = "tbxSavAmt";
            this.tbxSavAmt.Size = new System.Drawing.Size(135, 32);
            this.tbxSavAmt.TabIndex = 3;
            this.tbxSavAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxSavAmt.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxSavAmt.Leave += new System.EventHandler(this.tbxSavAmt_Leave);
            // 
            // tbxAmt
            // 
            this.tbxAmt.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(89)))), ((int)(((byte)(0)))));
            this.tbxAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxAmt.Location = new System.Drawing.Point(111, 62);
            this.tbxAmt.MaxLength = 10;
            this.tbxAmt.Name = "tbxAmt";
            this.tbxAmt.Size = new System.Drawing.Size(135, 32);
            this.tbxAmt.TabIndex = 4;
            this.tbxAmt.TabStop = false;
            this.tbxAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbxAmt.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Gray;
            this.label4.Location = new System.Drawing.Point(360, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 14);
            this.label4.TabIndex = 0;
            this.label4.Text = "证件号：";
            // 
            // lbId2
            // 
            this.lbId2.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbId2.Location = new System.Drawing.Point(417, 56);
            this.lbId2.Name = "lbId2";
            this.lbId2.Size = new System.Drawing.Size(139, 14);
            this.lbId2.TabIndex = 0;
            this.lbId2.Text = "56329536102563XXX";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Gray;
            this.label3.Location = new System.Drawing.Point(31, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 14);
            this.label3.TabIndex = 0;
            this.label3.Text = "姓名：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(159, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 14);
            this.label5.TabIndex = 0;
            this.label5.Text = "余额：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Gray;
            this.label7.Location = new System.Drawing.Point(32, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 14);
            this.label7.TabIndex = 9;
            this.label7.Text = "实付[F7]：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxCardNo
            // 
            this.tbxCardNo.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxCardNo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxCardNo.Location = new System.Drawing.Point(74, 16);
            this.tbxCardNo.MaxLength = 64;
            this.tbxCardNo.Name = "tbxCardNo";
            this.tbxCardNo.Size = new System.Drawing.Size(113, 30);
            this.tbxCardNo.TabIndex = 1;
            this.tbxCardNo.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxCardNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxCardNo_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(3, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "卡号[F5]：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Gray;
            this.label6.Location = new System.Drawing.Point(12, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 14);
            this.label6.TabIndex = 0;
            this.label6.Text = "充值金额[F6]：";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(566, 518);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 41);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(437, 518);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 41);
            this.btnOk.TabIndex = 25;
            this.btnOk.TabStop = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblaccflag
            // 
            this.lblaccflag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblaccflag.AutoSize = true;
            this.lblaccflag.Location = new System.Drawing.Point(23, 542);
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
            this.panel2.Controls.Add(this.groupBox5);
            this.panel2.Controls.Add(this.groupBox4);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.labelTitle1);
            this.panel2.Controls.Add(this.lblaccflag);
            this.panel2.Controls.Add(this.lbInfo);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(686, 569);
            this.panel2.TabIndex = 29;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnClearItemsSend);
            this.groupBox5.Controls.Add(this.btnCheckItemsSend);
            this.groupBox5.Controls.Add(this.txtCheckItemsSend);
            this.groupBox5.Controls.Add(this.chkIsSpecialSend);
            this.groupBox5.Controls.Add(this.cboSaleItemsSend);
            this.groupBox5.Location = new System.Drawing.Point(2, 437);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(682, 74);
            this.groupBox5.TabIndex = 58;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "储值专项赠送设定";
            this.groupBox5.Visible = false;
            // 
            // btnClearItemsSend
            // 
            this.btnClearItemsSend.ForeColor = System.Drawing.Color.Transparent;
            this.btnClearItemsSend.Location = new System.Drawing.Point(569, 41);
            this.btnClearItemsSend.Name = "btnClearItemsSend";
            this.btnClearItemsSend.Size = new System.Drawing.Size(38, 26);
            this.btnClearItemsSend.TabIndex = 63;
            this.btnClearItemsSend.Text = "清除";
            this.btnClearItemsSend.UseVisualStyleBackColor = true;
            this.btnClearItemsSend.Click += new System.EventHandler(this.btnClearItemsSend_Click);
            // 
            // btnCheckItemsSend
            // 
            this.btnCheckItemsSend.ForeColor = System.Drawing.Color.Transparent;
            this.btnCheckItemsSend.Location = new System.Drawing.Point(531, 41);
            this.btnCheckItemsSend.Name = "btnCheckItemsSend";
            this.btnCheckItemsSend.Size = new System.Drawing.Size(38, 26);
            this.btnCheckItemsSend.TabIndex = 62;
            this.btnCheckItemsSend.Text = "选择";
            this.btnCheckItemsSend.UseVisualStyleBackColor = true;
            this.btnCheckItemsSend.Click += new System.EventHandler(this.btnCheckItemsSend_Click);
            // 
            // txtCheckItemsSend
            // 
            this.txtCheckItemsSend.Enabled = false;
            this.txtCheckItemsSend.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCheckItemsSend.Location = new System.Drawing.Point(155, 41);
            this.txtCheckItemsSend.Name = "txtCheckItemsSend";
            this.txtCheckItemsSend.ReadOnly = true;
            this.txtCheckItemsSend.Size = new System.Drawing.Size(376, 26);
            this.txtCheckItemsSend.TabIndex = 60;
            this.txtCheckItemsSend.Tag = "C";
            this.txtCheckItemsSend.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // chkIsSpecialSend
            // 
            this.chkIsSpecialSend.AutoSize = true;
            this.chkIsSpecialSend.Checked = true;
            this.chkIsSpecialSend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsSpecialSend.Enabled = false;
            this.chkIsSpecialSend.Location = new System.Drawing.Point(13, 20);
            this.chkIsSpecialSend.Name = "chkIsSpecialSend";
            this.chkIsSpecialSend.Size = new System.Drawing.Size(204, 16);
            this.chkIsSpecialSend.TabIndex = 0;
            this.chkIsSpecialSend.Text = "本次充值赠送金额可用于以下项目";
            this.chkIsSpecialSend.UseVisualStyleBackColor = true;
            this.chkIsSpecialSend.CheckedChanged += new System.EventHandler(this.chkIsSpecialSend_CheckedChanged);
            // 
            // cboSaleItemsSend
            // 
            this.cboSaleItemsSend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSaleItemsSend.Enabled = false;
            this.cboSaleItemsSend.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboSaleItemsSend.FormattingEnabled = true;
            this.cboSaleItemsSend.Location = new System.Drawing.Point(13, 42);
            this.cboSaleItemsSend.Name = "cboSaleItemsSend";
            this.cboSaleItemsSend.Size = new System.Drawing.Size(141, 24);
            this.cboSaleItemsSend.TabIndex = 58;
            this.cboSaleItemsSend.SelectedValueChanged += new System.EventHandler(this.cboSaleItemsSend_SelectedValueChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnClearItems);
            this.groupBox4.Controls.Add(this.btnCheckItems);
            this.groupBox4.Controls.Add(this.txtCheckItems);
            this.groupBox4.Controls.Add(this.chkIsSpecial);
            this.groupBox4.Controls.Add(this.cboSaleItems);
            this.groupBox4.Location = new System.Drawing.Point(2, 359);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(682, 76);
            this.groupBox4.TabIndex = 31;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "储值专项设定";
            this.groupBox4.Visible = false;
            // 
            // btnClearItems
            // 
            this.btnClearItems.ForeColor = System.Drawing.Color.Transparent;
            this.btnClearItems.Location = new System.Drawing.Point(569, 41);
            this.btnClearItems.Name = "btnClearItems";
            this.btnClearItems.Size = new System.Drawing.Size(38, 26);
            this.btnClearItems.TabIndex = 61;
            this.btnClearItems.Text = "清除";
            this.btnClearItems.UseVisualStyleBackColor = true;
            this.btnClearItems.Click += new System.EventHandler(this.btnClearItems_Click);
            // 
            // btnCheckItems
            // 
            this.btnCheckItems.ForeColor = System.Drawing.Color.Transparent;
            this.btnCheckItems.Location = new System.Drawing.Point(531, 41);
            this.btnCheckItems.Name = "btnCheckItems";
            this.btnCheckItems.Size = new System.Drawing.Size(38, 26);
            this.btnCheckItems.TabIndex = 60;
            this.btnCheckItems.Text = "选择";
            this.btnCheckItems.UseVisualStyleBackColor = true;
            this.btnCheckItems.Click += new System.EventHandler(this.btnCheckItems_Click);
            // 
            // txtCheckItems
            // 
            this.txtCheckItems.Enabled = false;
            this.txtCheckItems.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCheckItems.Location = new System.Drawing.Point(155, 41);
            this.txtCheckItems.Name = "txtCheckItems";
            this.txtCheckItems.ReadOnly = true;
            this.txtCheckItems.Size = new System.Drawing.Size(376, 26);
            this.txtCheckItems.TabIndex = 59;
            this.txtCheckItems.Tag = "C";
            this.txtCheckItems.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // chkIsSpecial
            // 
            this.chkIsSpecial.AutoSize = true;
            this.chkIsSpecial.Location = new System.Drawing.Point(13, 20);
            this.chkIsSpecial.Name = "chkIsSpecial";
            this.chkIsSpecial.Size = new System.Drawing.Size(156, 16);
            this.chkIsSpecial.TabIndex = 0;
            this.chkIsSpecial.Text = "本次充值可用于以下项目";
            this.chkIsSpecial.UseVisualStyleBackColor = true;
            this.chkIsSpecial.CheckedChanged += new System.EventHandler(this.chkIsSpecial_CheckedChanged);
            // 
            // cboSaleItems
            // 
            this.cboSaleItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSaleItems.Enabled = false;
            this.cboSaleItems.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboSaleItems.FormattingEnabled = true;
            this.cboSaleItems.Location = new System.Drawing.Point(13, 42);
            this.cboSaleItems.Name = "cboSaleItems";
            this.cboSaleItems.Size = new System.Drawing.Size(141, 24);
            this.cboSaleItems.TabIndex = 58;
            this.cboSaleItems.SelectedValueChanged += new System.EventHandler(this.cboSaleItems_SelectedValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtMemoNew);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.txtSaleman);
            this.groupBox3.Controls.Add(this.btnSaleman);
            this.groupBox3.Controls.Add(this.btnPaymentType);
            this.groupBox3.Controls.Add(this.rbnRemark2);
            this.groupBox3.Controls.Add(this.rbnRemark1);
            this.groupBox3.Controls.Add(this.lbSaleMan);
            this.groupBox3.Controls.Add(this.lblPaymentType);
            this.groupBox3.Controls.Add(this.tbxSavAmt);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.tbxAmt);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.lbMemo1);
            this.groupBox3.Location = new System.Drawing.Point(3, 127);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(413, 226);
            this.groupBox3.TabIndex = 30;
            this.groupBox3.TabStop = false;
            // 
            // txtMemoNew
            // 
            this.txtMemoNew.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemoNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemoNew.Location = new System.Drawing.Point(110, 151);
            this.txtMemoNew.MaxLength = 15;
            this.txtMemoNew.Name = "txtMemoNew";
            this.txtMemoNew.Size = new System.Drawing.Size(136, 26);
            this.txtMemoNew.TabIndex = 62;
            this.txtMemoNew.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.Gray;
            this.label14.Location = new System.Drawing.Point(31, 156);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(84, 14);
            this.label14.TabIndex = 61;
            this.label14.Text = "备注：";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSaleman
            // 
            this.txtSaleman.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSaleman.Location = new System.Drawing.Point(111, 112);
            this.txtSaleman.Name = "txtSaleman";
            this.txtSaleman.Size = new System.Drawing.Size(136, 26);
            this.txtSaleman.TabIndex = 60;
            this.txtSaleman.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtSaleman.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSaleman_KeyDown);
            // 
            // btnSaleman
            // 
            this.btnSaleman.BackColor = System.Drawing.Color.Transparent;
            this.btnSaleman.BaseColor = System.Drawing.Color.Transparent;
            this.btnSaleman.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSaleman.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSaleman.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSaleman.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnSaleman.ForeColor = System.Drawing.Color.Black;
            this.btnSaleman.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSaleman.ImageWidth = 30;
            this.btnSaleman.Location = new System.Drawing.Point(252, 111);
            this.btnSaleman.Name = "btnSaleman";
            this.btnSaleman.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSaleman.NextLineTxt = "";
            this.btnSaleman.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSaleman.Size = new System.Drawing.Size(80, 29);
            this.btnSaleman.TabIndex = 59;
            this.btnSaleman.Text = "选择(F8)";
            this.btnSaleman.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleman.Click += new System.EventHandler(this.btnSaleman_Click);
            // 
            // btnPaymentType
            // 
            this.btnPaymentType.BackColor = System.Drawing.Color.Transparent;
            this.btnPaymentType.BaseColor = System.Drawing.Color.Transparent;
            this.btnPaymentType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnPaymentType.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPaymentType.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPaymentType.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPaymentType.ForeColor = System.Drawing.Color.Black;
            this.btnPaymentType.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPaymentType.ImageWidth = 30;
            this.btnPaymentType.Location = new System.Drawing.Point(252, 65);
            this.btnPaymentType.Name = "btnPaymentType";
            this.btnPaymentType.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPaymentType.NextLineTxt = "";
            this.btnPaymentType.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPaymentType.Size = new System.Drawing.Size(80, 29);
            this.btnPaymentType.TabIndex = 58;
            this.btnPaymentType.Text = "付款方式(F3)";
            this.btnPaymentType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPaymentType.Click += new System.EventHandler(this.btnPaymentType_Click);
            // 
            // rbnRemark2
            // 
            this.rbnRemark2.AutoSize = true;
            this.rbnRemark2.Location = new System.Drawing.Point(205, 193);
            this.rbnRemark2.Name = "rbnRemark2";
            this.rbnRemark2.Size = new System.Drawing.Size(83, 16);
            this.rbnRemark2.TabIndex = 1;
            this.rbnRemark2.Text = "储值卡退款";
            this.rbnRemark2.UseVisualStyleBackColor = true;
            this.rbnRemark2.CheckedChanged += new System.EventHandler(this.rbnRemark_CheckedChanged);
            // 
            // rbnRemark1
            // 
            this.rbnRemark1.AutoSize = true;
            this.rbnRemark1.Checked = true;
            this.rbnRemark1.Location = new System.Drawing.Point(116, 193);
            this.rbnRemark1.Name = "rbnRemark1";
            this.rbnRemark1.Size = new System.Drawing.Size(83, 16);
            this.rbnRemark1.TabIndex = 0;
            this.rbnRemark1.TabStop = true;
            this.rbnRemark1.Text = "储值卡充值";
            this.rbnRemark1.UseVisualStyleBackColor = true;
            this.rbnRemark1.CheckedChanged += new System.EventHandler(this.rbnRemark_CheckedChanged);
            // 
            // lblPaymentType
            // 
            this.lblPaymentType.AutoSize = true;
            this.lblPaymentType.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPaymentType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(134)))), ((int)(((byte)(223)))));
            this.lblPaymentType.Location = new System.Drawing.Point(11, 80);
            this.lblPaymentType.Name = "lblPaymentType";
            this.lblPaymentType.Size = new System.Drawing.Size(98, 14);
            this.lblPaymentType.TabIndex = 10;
            this.lblPaymentType.Text = "(人民币现金)";
            this.lblPaymentType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.labelTitle1.Size = new System.Drawing.Size(686, 50);
            this.labelTitle1.TabIndex = 29;
            this.labelTitle1.Text = "储值卡充值";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTitle1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelTitle1_MouseDown);
            this.labelTitle1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelTitle1_MouseMove);
            // 
            // lbInfo
            // 
            this.lbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfo.ForeColor = System.Drawing.Color.Blue;
            this.lbInfo.Location = new System.Drawing.Point(23, 523);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(240, 19);
            this.lbInfo.TabIndex = 11;
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lbId2);
            this.groupBox1.Controls.Add(this.lbName2);
            this.groupBox1.Controls.Add(this.lbRemain2);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btnKeyBoard);
            this.groupBox1.Controls.Add(this.btnGetFaceId);
            this.groupBox1.Controls.Add(this.tbxCardNo);
            this.groupBox1.Controls.Add(this.btnReadIC);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(680, 81);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            // 
            // FrmSavCardAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(700, 589);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmSavCardAdd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "00";
            this.Activated += new System.EventHandler(this.FrmSavCardAdd_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSavCardAdd_FormClosing);
            this.Load += new System.EventHandler(this.FrmSavCardAdd_Load);
            this.Shown += new System.EventHandler(this.FrmSavCardAdd_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSavCardAdd_KeyDown);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbRemain2;
        private System.Windows.Forms.Label lbName2;
        private System.Windows.Forms.Label lbCardType;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private TextBoxEx tbxAmt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbId2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private TextBoxEx tbxCardNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Timer timer1;
        private TextBoxEx tbxSavAmt;
        private SmartLabel btnReadIC;
        private LabelEx txtSendAmt;
        private System.Windows.Forms.Label label8;
        private TextBoxEx lbRemain1;
        private TextBoxEx lbId1;
        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnOk;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbnCardNo2;
        private System.Windows.Forms.RadioButton rbnCardNo1;
        private LabelEx txtSendAcc;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblaccflag;
        private SmartLabel btnKeyBoard;
        private LabelEx txtSendCnt;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lbMemo1;
        private System.Windows.Forms.Label label30;
        private LabelEx txtGiftAmt;
        private LabelEx txtsendCode;
        private System.Windows.Forms.Label label25;
        private LabelEx txtGiftCnt;
        private LabelEx txtGiftQty;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lbSaleMan;
        private SmartLabel btnGetFaceId;
        private System.Windows.Forms.Panel panel2;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblPaymentType;
        private System.Windows.Forms.RadioButton rbnRemark2;
        private System.Windows.Forms.RadioButton rbnRemark1;
        private SmartLabel btnSaleman;
        private SmartLabel btnPaymentType;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkIsSpecial;
        private System.Windows.Forms.ComboBox cboSaleItems;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chkIsSpecialSend;
        private System.Windows.Forms.ComboBox cboSaleItemsSend;
        private TextBoxEx txtCheckItems;
        private TextBoxEx txtCheckItemsSend;
        private ButtonEx btnCheckItems;
        private ButtonEx btnClearItems;
        private ButtonEx btnClearItemsSend;
        private ButtonEx btnCheckItemsSend;
        private TextBoxEx txtSaleman;
        private SmartLabel btnMoreSendInfo;
        private TextBoxEx txtMemoNew;
        private System.Windows.Forms.Label label14;
    }
}
