
namespace eShop5POS
{
	public partial class FrmMakeVipCard : System.Windows.Forms.Form
	{
		private void InitializeComponent_MomBaby()
		{
			components = new System.ComponentModel.Container();
			dateVipEnd = new System.Windows.Forms.DateTimePicker();
			dateBirthday = new System.Windows.Forms.DateTimePicker();
			dateVipStart = new System.Windows.Forms.DateTimePicker();
			dateSavStart = new System.Windows.Forms.DateTimePicker();
			dateSavEnd = new System.Windows.Forms.DateTimePicker();
			dateInDate = new System.Windows.Forms.DateTimePicker();
			btnSelectSaleMan = new eShop5POS.ButtonEx(components);
			label19 = new System.Windows.Forms.Label();
			label16 = new System.Windows.Forms.Label();
			label13 = new System.Windows.Forms.Label();
			label27 = new System.Windows.Forms.Label();
			label24 = new System.Windows.Forms.Label();
			label18 = new System.Windows.Forms.Label();
			label15 = new System.Windows.Forms.Label();
			label12 = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			label9 = new System.Windows.Forms.Label();
			label26 = new System.Windows.Forms.Label();
			label23 = new System.Windows.Forms.Label();
			label17 = new System.Windows.Forms.Label();
			label30 = new System.Windows.Forms.Label();
			label14 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			cmbBthFlag = new System.Windows.Forms.ComboBox();
			cmbSex = new System.Windows.Forms.ComboBox();
			cmbCardType = new System.Windows.Forms.ComboBox();
			label5 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			groupBox1 = new System.Windows.Forms.GroupBox();
			label25 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label31 = new System.Windows.Forms.Label();
			label28 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			txtCardID = new eShop5POS.TextBoxEx(components);
			txtSaleID = new eShop5POS.TextBoxEx(components);
			txtCardNO = new eShop5POS.TextBoxEx(components);
			txtName = new eShop5POS.TextBoxEx(components);
			txtMobile = new eShop5POS.TextBoxEx(components);
			txtEmail = new eShop5POS.TextBoxEx(components);
			cmbIDType = new System.Windows.Forms.ComboBox();
			label1 = new System.Windows.Forms.Label();
			txtPwd = new eShop5POS.TextBoxEx(components);
			txtPwd2 = new eShop5POS.TextBoxEx(components);
			txtTax = new eShop5POS.TextBoxEx(components);
			txtFatherCard = new eShop5POS.TextBoxEx(components);
			txtSocialID = new eShop5POS.TextBoxEx(components);
			lblMsg = new System.Windows.Forms.Label();
			bntExit = new eShop5POS.ButtonEx(components);
			btnSend = new eShop5POS.ButtonEx(components);
			btnMake = new eShop5POS.ButtonEx(components);
			btnQuery = new eShop5POS.ButtonEx(components);
			tbxCardNo = new System.Windows.Forms.TextBox();
			lbCardNo = new System.Windows.Forms.Label();
			lbTitle = new System.Windows.Forms.Label();
			btnAdd = new eShop5POS.ButtonEx(components);
			groupBox2 = new System.Windows.Forms.GroupBox();
			btnEdit = new eShop5POS.ButtonEx(components);
			txtTel = new eShop5POS.TextBoxEx(components);
			label11 = new System.Windows.Forms.Label();
			label22 = new System.Windows.Forms.Label();
			txtUseNum = new eShop5POS.TextBoxEx(components);
			txtOperName = new eShop5POS.TextBoxEx(components);
			label21 = new System.Windows.Forms.Label();
			txtOperBranch = new eShop5POS.TextBoxEx(components);
			label20 = new System.Windows.Forms.Label();
			groupBox3 = new System.Windows.Forms.GroupBox();
			label29 = new System.Windows.Forms.Label();
			txtBZ = new eShop5POS.TextBoxEx(components);
			groupBox4 = new System.Windows.Forms.GroupBox();
			cbxBrand = new System.Windows.Forms.ComboBox();
			cbxBabySex = new System.Windows.Forms.ComboBox();
			txtPowderedMilk3 = new System.Windows.Forms.TextBox();
			txtPowderedMilk2 = new System.Windows.Forms.TextBox();
			txtPowderedMilk1 = new System.Windows.Forms.TextBox();
			lblPowderedMilk3 = new System.Windows.Forms.Label();
			lblPowderedMilk2 = new System.Windows.Forms.Label();
			lblPowderedMilk1 = new System.Windows.Forms.Label();
			lblBrand = new System.Windows.Forms.Label();
			DateBabyBirthday = new System.Windows.Forms.DateTimePicker();
			lblBabyBrithday = new System.Windows.Forms.Label();
			lblBabySex = new System.Windows.Forms.Label();
			txtBabyName = new System.Windows.Forms.TextBox();
			lblBabyName = new System.Windows.Forms.Label();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox4.SuspendLayout();
			SuspendLayout();
			// 
			// dateVipEnd
			// 
			dateVipEnd.CustomFormat = "yyyy-MM-dd";
			dateVipEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dateVipEnd.Location = new System.Drawing.Point(188, 187);
			dateVipEnd.Name = "dateVipEnd";
			dateVipEnd.Size = new System.Drawing.Size(90, 21);
			dateVipEnd.TabIndex = 26;
			// 
			// dateBirthday
			// 
			dateBirthday.CustomFormat = "yyyy-MM-dd";
			dateBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dateBirthday.Location = new System.Drawing.Point(73, 238);
			dateBirthday.Name = "dateBirthday";
			dateBirthday.ShowCheckBox = true;
			dateBirthday.Size = new System.Drawing.Size(141, 21);
			dateBirthday.TabIndex = 16;
			// 
			// dateVipStart
			// 
			dateVipStart.CustomFormat = "yyyy-MM-dd";
			dateVipStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dateVipStart.Location = new System.Drawing.Point(76, 187);
			dateVipStart.Name = "dateVipStart";
			dateVipStart.Size = new System.Drawing.Size(93, 21);
			dateVipStart.TabIndex = 25;
			// 
			// dateSavStart
			// 
			dateSavStart.CustomFormat = "yyyy-MM-dd";
			dateSavStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dateSavStart.Location = new System.Drawing.Point(76, 215);
			dateSavStart.Name = "dateSavStart";
			dateSavStart.Size = new System.Drawing.Size(93, 21);
			dateSavStart.TabIndex = 27;
			// 
			// dateSavEnd
			// 
			dateSavEnd.CustomFormat = "yyyy-MM-dd";
			dateSavEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dateSavEnd.Location = new System.Drawing.Point(188, 215);
			dateSavEnd.Name = "dateSavEnd";
			dateSavEnd.Size = new System.Drawing.Size(90, 21);
			dateSavEnd.TabIndex = 28;
			// 
			// dateInDate
			// 
			dateInDate.CustomFormat = "yyyy-MM-dd";
			dateInDate.Enabled = false;
			dateInDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dateInDate.Location = new System.Drawing.Point(76, 274);
			dateInDate.Name = "dateInDate";
			dateInDate.Size = new System.Drawing.Size(141, 21);
			dateInDate.TabIndex = 22;
			dateInDate.Visible = false;
			// 
			// label19
			// 
			label19.AutoSize = true;
			label19.Location = new System.Drawing.Point(9, 84);
			label19.Name = "label19";
			label19.Size = new System.Drawing.Size(65, 12);
			label19.TabIndex = 34;
			label19.Text = "父 卡 ID：";
			// 
			// label16
			// 
			label16.AutoSize = true;
			label16.Location = new System.Drawing.Point(12, 279);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(65, 12);
			label16.TabIndex = 35;
			label16.Text = "入会日期：";
			label16.Visible = false;
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Location = new System.Drawing.Point(8, 163);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(65, 12);
			label13.TabIndex = 32;
			label13.Text = "  Email ：";
			// 
			// label27
			// 
			label27.AutoSize = true;
			label27.Location = new System.Drawing.Point(169, 219);
			label27.Name = "label27";
			label27.Size = new System.Drawing.Size(17, 12);
			label27.TabIndex = 29;
			label27.Text = "到";
			// 
			// label24
			// 
			label24.AutoSize = true;
			label24.Location = new System.Drawing.Point(169, 193);
			label24.Name = "label24";
			label24.Size = new System.Drawing.Size(17, 12);
			label24.TabIndex = 30;
			label24.Text = "到";
			// 
			// label18
			// 
			label18.AutoSize = true;
			label18.Location = new System.Drawing.Point(8, 215);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(65, 12);
			label18.TabIndex = 36;
			label18.Text = "公    历：";
			// 
			// label15
			// 
			label15.AutoSize = true;
			label15.Location = new System.Drawing.Point(10, 110);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(65, 12);
			label15.TabIndex = 41;
			label15.Text = "会    费：";
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(8, 136);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(65, 12);
			label12.TabIndex = 42;
			label12.Text = "手    机：";
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.Location = new System.Drawing.Point(9, 56);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(65, 12);
			label10.TabIndex = 43;
			label10.Text = "重复密码：";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(9, 28);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(65, 12);
			label9.TabIndex = 40;
			label9.Text = "密    码：";
			// 
			// label26
			// 
			label26.AutoSize = true;
			label26.Location = new System.Drawing.Point(3, 222);
			label26.Name = "label26";
			label26.Size = new System.Drawing.Size(77, 12);
			label26.TabIndex = 37;
			label26.Text = "储值有效期：";
			// 
			// label23
			// 
			label23.AutoSize = true;
			label23.Location = new System.Drawing.Point(3, 191);
			label23.Name = "label23";
			label23.Size = new System.Drawing.Size(77, 12);
			label23.TabIndex = 38;
			label23.Text = "积分有效期：";
			// 
			// label17
			// 
			label17.AutoSize = true;
			label17.Location = new System.Drawing.Point(8, 243);
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size(65, 12);
			label17.TabIndex = 28;
			label17.Text = "生    日：";
			// 
			// label30
			// 
			label30.AutoSize = true;
			label30.Location = new System.Drawing.Point(8, 268);
			label30.Name = "label30";
			label30.Size = new System.Drawing.Size(65, 12);
			label30.TabIndex = 28;
			label30.Text = "营 业 员：";
			// 
			// label14
			// 
			label14.AutoSize = true;
			label14.Location = new System.Drawing.Point(8, 188);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(65, 12);
			label14.TabIndex = 24;
			label14.Text = "性    别：";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(8, 56);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(65, 12);
			label7.TabIndex = 25;
			label7.Text = "会员卡号：";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(8, 109);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(65, 12);
			label8.TabIndex = 27;
			label8.Text = "姓    名：";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(8, 27);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(65, 12);
			label6.TabIndex = 26;
			label6.Text = "会 员 ID：";
			// 
			// cmbBthFlag
			// 
			cmbBthFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbBthFlag.DropDownWidth = 150;
			cmbBthFlag.FormattingEnabled = true;
			cmbBthFlag.Items.AddRange(new object[] { "公历", "农历" });
			cmbBthFlag.Location = new System.Drawing.Point(73, 211);
			cmbBthFlag.Name = "cmbBthFlag";
			cmbBthFlag.Size = new System.Drawing.Size(141, 20);
			cmbBthFlag.TabIndex = 15;
			// 
			// cmbSex
			// 
			cmbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbSex.DropDownWidth = 150;
			cmbSex.FormattingEnabled = true;
			cmbSex.Items.AddRange(new object[] { "男", "女" });
			cmbSex.Location = new System.Drawing.Point(73, 184);
			cmbSex.Name = "cmbSex";
			cmbSex.Size = new System.Drawing.Size(141, 20);
			cmbSex.TabIndex = 14;
			// 
			// cmbCardType
			// 
			cmbCardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbCardType.DropDownWidth = 150;
			cmbCardType.FormattingEnabled = true;
			cmbCardType.Location = new System.Drawing.Point(73, 77);
			cmbCardType.Name = "cmbCardType";
			cmbCardType.Size = new System.Drawing.Size(141, 20);
			cmbCardType.TabIndex = 10;
			cmbCardType.SelectedIndexChanged += new System.EventHandler(cmbCardType_SelectedIndexChanged);
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(8, 81);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(65, 12);
			label5.TabIndex = 19;
			label5.Text = "会员等级：";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(10, 164);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(65, 12);
			label2.TabIndex = 34;
			label2.Text = "证 件 号：";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(btnSelectSaleMan);
			groupBox1.Controls.Add(label25);
			groupBox1.Controls.Add(label4);
			groupBox1.Controls.Add(label31);
			groupBox1.Controls.Add(label28);
			groupBox1.Controls.Add(label3);
			groupBox1.Controls.Add(label18);
			groupBox1.Controls.Add(txtCardID);
			groupBox1.Controls.Add(txtSaleID);
			groupBox1.Controls.Add(txtCardNO);
			groupBox1.Controls.Add(dateBirthday);
			groupBox1.Controls.Add(txtName);
			groupBox1.Controls.Add(txtMobile);
			groupBox1.Controls.Add(label5);
			groupBox1.Controls.Add(label13);
			groupBox1.Controls.Add(txtEmail);
			groupBox1.Controls.Add(cmbCardType);
			groupBox1.Controls.Add(cmbSex);
			groupBox1.Controls.Add(label12);
			groupBox1.Controls.Add(cmbBthFlag);
			groupBox1.Controls.Add(label6);
			groupBox1.Controls.Add(label8);
			groupBox1.Controls.Add(label7);
			groupBox1.Controls.Add(label17);
			groupBox1.Controls.Add(label30);
			groupBox1.Controls.Add(label14);
			groupBox1.Enabled = false;
			groupBox1.Location = new System.Drawing.Point(16, 100);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(229, 303);
			groupBox1.TabIndex = 7;
			groupBox1.TabStop = false;
			groupBox1.Text = "基本资料";
			// 
			// label25
			// 
			label25.AutoSize = true;
			label25.ForeColor = System.Drawing.Color.Red;
			label25.Location = new System.Drawing.Point(215, 52);
			label25.Name = "label25";
			label25.Size = new System.Drawing.Size(11, 12);
			label25.TabIndex = 44;
			label25.Text = "*";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.ForeColor = System.Drawing.Color.Red;
			label4.Location = new System.Drawing.Point(215, 24);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(11, 12);
			label4.TabIndex = 44;
			label4.Text = "*";
			// 
			// label31
			// 
			label31.AutoSize = true;
			label31.ForeColor = System.Drawing.Color.Red;
			label31.Location = new System.Drawing.Point(214, 131);
			label31.Name = "label31";
			label31.Size = new System.Drawing.Size(11, 12);
			label31.TabIndex = 44;
			label31.Text = "*";
			label31.Visible = false;
			// 
			// label28
			// 
			label28.AutoSize = true;
			label28.ForeColor = System.Drawing.Color.Red;
			label28.Location = new System.Drawing.Point(215, 106);
			label28.Name = "label28";
			label28.Size = new System.Drawing.Size(11, 12);
			label28.TabIndex = 44;
			label28.Text = "*";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.ForeColor = System.Drawing.Color.Red;
			label3.Location = new System.Drawing.Point(215, 79);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(11, 12);
			label3.TabIndex = 44;
			label3.Text = "*";
			// 
			// txtCardID
			// 
			txtCardID.Location = new System.Drawing.Point(73, 23);
			txtCardID.MaxLength = 30;
			txtCardID.Name = "txtCardID";
			txtCardID.Size = new System.Drawing.Size(141, 21);
			txtCardID.TabIndex = 8;
			txtCardID.KeyUp += new System.Windows.Forms.KeyEventHandler(txtCardID_KeyUp);
			// 
			// txtSaleID
			// 
			txtSaleID.Location = new System.Drawing.Point(73, 265);
			txtSaleID.MaxLength = 30;
			txtSaleID.Name = "txtSaleID";
			txtSaleID.Size = new System.Drawing.Size(75, 21);
			txtSaleID.TabIndex = 8;
			txtSaleID.KeyUp += new System.Windows.Forms.KeyEventHandler(txtCardID_KeyUp);
			// 
			// btnSelectSaleMan
			// 
			btnSelectSaleMan.ForeColor = System.Drawing.Color.Transparent;
			btnSelectSaleMan.Location = new System.Drawing.Point(156, 265);
			btnSelectSaleMan.Name = "btnSelectSaleMan";
			btnSelectSaleMan.Size = new System.Drawing.Size(49, 21);
			btnSelectSaleMan.TabIndex = 45;
			btnSelectSaleMan.Tag = "1";
			btnSelectSaleMan.Text = "查 询";
			btnSelectSaleMan.UseVisualStyleBackColor = true;
			btnSelectSaleMan.MouseClick += new System.Windows.Forms.MouseEventHandler(btnSelectSaleMan_Click);
			// 
			// txtCardNO
			// 
			txtCardNO.Location = new System.Drawing.Point(73, 50);
			txtCardNO.MaxLength = 30;
			txtCardNO.Name = "txtCardNO";
			txtCardNO.Size = new System.Drawing.Size(141, 21);
			txtCardNO.TabIndex = 9;
			txtCardNO.KeyUp += new System.Windows.Forms.KeyEventHandler(txtCardNO_KeyUp);
			txtCardNO.Leave += new System.EventHandler(txtCardNO_Leave);
			// 
			// txtName
			// 
			txtName.Location = new System.Drawing.Point(73, 104);
			txtName.MaxLength = 0;
			txtName.Name = "txtName";
			txtName.Size = new System.Drawing.Size(141, 21);
			txtName.TabIndex = 11;
			txtName.Click += new System.EventHandler(txtName_Click);
			txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtName_KeyPress);
			txtName.TextChanged += new System.EventHandler(txtName_TextChanged);
			// 
			// txtMobile
			// 
			txtMobile.Location = new System.Drawing.Point(73, 131);
			txtMobile.MaxLength = 11;
			txtMobile.Name = "txtMobile";
			txtMobile.Size = new System.Drawing.Size(141, 21);
			txtMobile.TabIndex = 12;
			txtMobile.TextType = 1;
			// 
			// txtEmail
			// 
			txtEmail.Location = new System.Drawing.Point(73, 158);
			txtEmail.MaxLength = 50;
			txtEmail.Name = "txtEmail";
			txtEmail.Size = new System.Drawing.Size(141, 21);
			txtEmail.TabIndex = 13;
			// 
			// cmbIDType
			// 
			cmbIDType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbIDType.DropDownWidth = 150;
			cmbIDType.FormattingEnabled = true;
			cmbIDType.Items.AddRange(new object[] { "身份证", "军官证", "驾照", "护照", "学生证", "其它" });
			cmbIDType.Location = new System.Drawing.Point(76, 133);
			cmbIDType.Name = "cmbIDType";
			cmbIDType.Size = new System.Drawing.Size(141, 20);
			cmbIDType.TabIndex = 23;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(10, 137);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(65, 12);
			label1.TabIndex = 67;
			label1.Text = "证件类型：";
			// 
			// txtPwd
			// 
			txtPwd.Location = new System.Drawing.Point(76, 23);
			txtPwd.MaxLength = 50;
			txtPwd.Name = "txtPwd";
			txtPwd.PasswordChar = '*';
			txtPwd.Size = new System.Drawing.Size(141, 21);
			txtPwd.TabIndex = 18;
			// 
			// txtPwd2
			// 
			txtPwd2.Location = new System.Drawing.Point(76, 51);
			txtPwd2.MaxLength = 50;
			txtPwd2.Name = "txtPwd2";
			txtPwd2.PasswordChar = '*';
			txtPwd2.Size = new System.Drawing.Size(141, 21);
			txtPwd2.TabIndex = 19;
			// 
			// txtTax
			// 
			txtTax.Location = new System.Drawing.Point(76, 105);
			txtTax.MaxLength = 12;
			txtTax.Name = "txtTax";
			txtTax.Size = new System.Drawing.Size(141, 21);
			txtTax.TabIndex = 21;
			txtTax.TextType = 7;
			// 
			// txtFatherCard
			// 
			txtFatherCard.Location = new System.Drawing.Point(76, 79);
			txtFatherCard.MaxLength = 30;
			txtFatherCard.Name = "txtFatherCard";
			txtFatherCard.Size = new System.Drawing.Size(141, 21);
			txtFatherCard.TabIndex = 20;
			// 
			// txtSocialID
			// 
			txtSocialID.Location = new System.Drawing.Point(76, 159);
			txtSocialID.MaxLength = 18;
			txtSocialID.Name = "txtSocialID";
			txtSocialID.Size = new System.Drawing.Size(141, 21);
			txtSocialID.TabIndex = 24;
			// 
			// lblMsg
			// 
			lblMsg.AutoSize = true;
			lblMsg.ForeColor = System.Drawing.Color.Blue;
			lblMsg.Location = new System.Drawing.Point(32, 408);
			lblMsg.Name = "lblMsg";
			lblMsg.Size = new System.Drawing.Size(53, 12);
			lblMsg.TabIndex = 47;
			lblMsg.Text = "消息提示";
			// 
			// bntExit
			// 
			bntExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			bntExit.ForeColor = System.Drawing.Color.Transparent;
			bntExit.Location = new System.Drawing.Point(636, 20);
			bntExit.Name = "bntExit";
			bntExit.Size = new System.Drawing.Size(73, 30);
			bntExit.TabIndex = 6;
			bntExit.Tag = "";
			bntExit.Text = "退出(Esc)";
			bntExit.UseVisualStyleBackColor = true;
			bntExit.Click += new System.EventHandler(bntExit_Click);
			// 
			// btnSend
			// 
			btnSend.ForeColor = System.Drawing.Color.Transparent;
			btnSend.Location = new System.Drawing.Point(552, 20);
			btnSend.Name = "btnSend";
			btnSend.Size = new System.Drawing.Size(73, 30);
			btnSend.TabIndex = 5;
			btnSend.Tag = "";
			btnSend.Text = "保 存(F6)";
			btnSend.UseVisualStyleBackColor = true;
			btnSend.Click += new System.EventHandler(btnSend_Click);
			// 
			// btnMake
			// 
			btnMake.ForeColor = System.Drawing.Color.Transparent;
			btnMake.Location = new System.Drawing.Point(297, 20);
			btnMake.Name = "btnMake";
			btnMake.Size = new System.Drawing.Size(73, 30);
			btnMake.TabIndex = 2;
			btnMake.Tag = "0";
			btnMake.Text = "写IC卡(F3)";
			btnMake.UseVisualStyleBackColor = true;
			btnMake.Click += new System.EventHandler(btnMake_Click);
			// 
			// btnQuery
			// 
			btnQuery.ForeColor = System.Drawing.Color.Transparent;
			btnQuery.Location = new System.Drawing.Point(213, 20);
			btnQuery.Name = "btnQuery";
			btnQuery.Size = new System.Drawing.Size(73, 30);
			btnQuery.TabIndex = 1;
			btnQuery.Tag = "1";
			btnQuery.Text = "查 询(F2)";
			btnQuery.UseVisualStyleBackColor = true;
			btnQuery.Click += new System.EventHandler(btnQuery_Click);
			// 
			// tbxCardNo
			// 
			tbxCardNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			tbxCardNo.Location = new System.Drawing.Point(60, 22);
			tbxCardNo.Name = "tbxCardNo";
			tbxCardNo.Size = new System.Drawing.Size(142, 26);
			tbxCardNo.TabIndex = 0;
			tbxCardNo.Tag = "";
			// 
			// lbCardNo
			// 
			lbCardNo.AutoSize = true;
			lbCardNo.Location = new System.Drawing.Point(4, 30);
			lbCardNo.Name = "lbCardNo";
			lbCardNo.Size = new System.Drawing.Size(53, 12);
			lbCardNo.TabIndex = 48;
			lbCardNo.Text = "卡  号：";
			// 
			// lbTitle
			// 
			lbTitle.BackColor = System.Drawing.Color.White;
			lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
			lbTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			lbTitle.ForeColor = System.Drawing.Color.Blue;
			lbTitle.Location = new System.Drawing.Point(0, 0);
			lbTitle.Name = "lbTitle";
			lbTitle.Size = new System.Drawing.Size(733, 35);
			lbTitle.TabIndex = 53;
			lbTitle.Text = "发卡";
			lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnAdd
			// 
			btnAdd.ForeColor = System.Drawing.Color.Transparent;
			btnAdd.Location = new System.Drawing.Point(468, 20);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new System.Drawing.Size(73, 30);
			btnAdd.TabIndex = 4;
			btnAdd.Tag = "";
			btnAdd.Text = "新 增(F5)";
			btnAdd.UseVisualStyleBackColor = true;
			btnAdd.Click += new System.EventHandler(btnAdd_Click);
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(btnEdit);
			groupBox2.Controls.Add(btnMake);
			groupBox2.Controls.Add(btnAdd);
			groupBox2.Controls.Add(bntExit);
			groupBox2.Controls.Add(btnSend);
			groupBox2.Controls.Add(lbCardNo);
			groupBox2.Controls.Add(tbxCardNo);
			groupBox2.Controls.Add(btnQuery);
			groupBox2.Location = new System.Drawing.Point(12, 35);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(712, 59);
			groupBox2.TabIndex = 55;
			groupBox2.TabStop = false;
			// 
			// btnEdit
			// 
			btnEdit.ForeColor = System.Drawing.Color.Transparent;
			btnEdit.Location = new System.Drawing.Point(383, 20);
			btnEdit.Name = "btnEdit";
			btnEdit.Size = new System.Drawing.Size(73, 30);
			btnEdit.TabIndex = 3;
			btnEdit.Tag = "";
			btnEdit.Text = "修 改(F4)";
			btnEdit.UseVisualStyleBackColor = true;
			btnEdit.Click += new System.EventHandler(btnEdit_Click);
			// 
			// txtTel
			// 
			txtTel.Location = new System.Drawing.Point(346, 466);
			txtTel.Name = "txtTel";
			txtTel.Size = new System.Drawing.Size(141, 21);
			txtTel.TabIndex = 56;
			txtTel.Visible = false;
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(284, 471);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(53, 12);
			label11.TabIndex = 57;
			label11.Text = "电  话：";
			label11.Visible = false;
			// 
			// label22
			// 
			label22.AutoSize = true;
			label22.Location = new System.Drawing.Point(275, 502);
			label22.Name = "label22";
			label22.Size = new System.Drawing.Size(65, 12);
			label22.TabIndex = 62;
			label22.Text = "发卡门店：";
			label22.Visible = false;
			// 
			// txtUseNum
			// 
			txtUseNum.Location = new System.Drawing.Point(346, 556);
			txtUseNum.Name = "txtUseNum";
			txtUseNum.ReadOnly = true;
			txtUseNum.Size = new System.Drawing.Size(141, 21);
			txtUseNum.TabIndex = 58;
			// 
			// txtOperName
			// 
			txtOperName.Location = new System.Drawing.Point(346, 523);
			txtOperName.Name = "txtOperName";
			txtOperName.ReadOnly = true;
			txtOperName.Size = new System.Drawing.Size(141, 21);
			txtOperName.TabIndex = 59;
			txtOperName.Visible = false;
			// 
			// label21
			// 
			label21.AutoSize = true;
			label21.Location = new System.Drawing.Point(284, 528);
			label21.Name = "label21";
			label21.Size = new System.Drawing.Size(53, 12);
			label21.TabIndex = 61;
			label21.Text = "发卡人：";
			label21.Visible = false;
			// 
			// txtOperBranch
			// 
			txtOperBranch.Location = new System.Drawing.Point(346, 496);
			txtOperBranch.Name = "txtOperBranch";
			txtOperBranch.ReadOnly = true;
			txtOperBranch.Size = new System.Drawing.Size(141, 21);
			txtOperBranch.TabIndex = 60;
			txtOperBranch.Visible = false;
			// 
			// label20
			// 
			label20.AutoSize = true;
			label20.Location = new System.Drawing.Point(272, 561);
			label20.Name = "label20";
			label20.Size = new System.Drawing.Size(65, 12);
			label20.TabIndex = 63;
			label20.Text = "限用次数：";
			label20.Visible = false;
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(label29);
			groupBox3.Controls.Add(txtBZ);
			groupBox3.Controls.Add(cmbIDType);
			groupBox3.Controls.Add(dateVipStart);
			groupBox3.Controls.Add(label1);
			groupBox3.Controls.Add(label23);
			groupBox3.Controls.Add(label26);
			groupBox3.Controls.Add(label24);
			groupBox3.Controls.Add(label27);
			groupBox3.Controls.Add(dateSavEnd);
			groupBox3.Controls.Add(dateSavStart);
			groupBox3.Controls.Add(dateVipEnd);
			groupBox3.Controls.Add(label9);
			groupBox3.Controls.Add(txtPwd);
			groupBox3.Controls.Add(label10);
			groupBox3.Controls.Add(txtPwd2);
			groupBox3.Controls.Add(label19);
			groupBox3.Controls.Add(label2);
			groupBox3.Controls.Add(dateInDate);
			groupBox3.Controls.Add(txtFatherCard);
			groupBox3.Controls.Add(label15);
			groupBox3.Controls.Add(txtTax);
			groupBox3.Controls.Add(txtSocialID);
			groupBox3.Controls.Add(label16);
			groupBox3.Location = new System.Drawing.Point(247, 100);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(283, 301);
			groupBox3.TabIndex = 17;
			groupBox3.TabStop = false;
			groupBox3.Text = "其他资料";
			// 
			// label29
			// 
			label29.AutoSize = true;
			label29.Location = new System.Drawing.Point(11, 246);
			label29.Name = "label29";
			label29.Size = new System.Drawing.Size(65, 12);
			label29.TabIndex = 69;
			label29.Text = "备    注：";
			// 
			// txtBZ
			// 
			txtBZ.Location = new System.Drawing.Point(76, 241);
			txtBZ.MaxLength = 30;
			txtBZ.Name = "txtBZ";
			txtBZ.Size = new System.Drawing.Size(202, 21);
			txtBZ.TabIndex = 68;
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(cbxBrand);
			groupBox4.Controls.Add(cbxBabySex);
			groupBox4.Controls.Add(txtPowderedMilk3);
			groupBox4.Controls.Add(txtPowderedMilk2);
			groupBox4.Controls.Add(txtPowderedMilk1);
			groupBox4.Controls.Add(lblPowderedMilk3);
			groupBox4.Controls.Add(lblPowderedMilk2);
			groupBox4.Controls.Add(lblPowderedMilk1);
			groupBox4.Controls.Add(lblBrand);
			groupBox4.Controls.Add(DateBabyBirthday);
			groupBox4.Controls.Add(lblBabyBrithday);
			groupBox4.Controls.Add(lblBabySex);
			groupBox4.Controls.Add(txtBabyName);
			groupBox4.Controls.Add(lblBabyName);
			groupBox4.Location = new System.Drawing.Point(531, 100);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new System.Drawing.Size(193, 301);
			groupBox4.TabIndex = 64;
			groupBox4.TabStop = false;
			groupBox4.Text = "孕婴特性";
			// 
			// cbxBrand
			// 
			cbxBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cbxBrand.FormattingEnabled = true;
			cbxBrand.Location = new System.Drawing.Point(79, 107);
			cbxBrand.Name = "cbxBrand";
			cbxBrand.Size = new System.Drawing.Size(108, 20);
			cbxBrand.TabIndex = 18;
			// 
			// cbxBabySex
			// 
			cbxBabySex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cbxBabySex.FormattingEnabled = true;
			cbxBabySex.Items.AddRange(new object[] { "男", "女" });
			cbxBabySex.Location = new System.Drawing.Point(79, 53);
			cbxBabySex.Name = "cbxBabySex";
			cbxBabySex.Size = new System.Drawing.Size(108, 20);
			cbxBabySex.TabIndex = 17;
			// 
			// txtPowderedMilk3
			// 
			txtPowderedMilk3.Location = new System.Drawing.Point(79, 188);
			txtPowderedMilk3.MaxLength = 90;
			txtPowderedMilk3.Name = "txtPowderedMilk3";
			txtPowderedMilk3.Size = new System.Drawing.Size(108, 21);
			txtPowderedMilk3.TabIndex = 16;
			// 
			// txtPowderedMilk2
			// 
			txtPowderedMilk2.Location = new System.Drawing.Point(79, 158);
			txtPowderedMilk2.MaxLength = 90;
			txtPowderedMilk2.Name = "txtPowderedMilk2";
			txtPowderedMilk2.Size = new System.Drawing.Size(108, 21);
			txtPowderedMilk2.TabIndex = 15;
			// 
			// txtPowderedMilk1
			// 
			txtPowderedMilk1.Location = new System.Drawing.Point(79, 132);
			txtPowderedMilk1.MaxLength = 90;
			txtPowderedMilk1.Name = "txtPowderedMilk1";
			txtPowderedMilk1.Size = new System.Drawing.Size(108, 21);
			txtPowderedMilk1.TabIndex = 14;
			// 
			// lblPowderedMilk3
			// 
			lblPowderedMilk3.AutoSize = true;
			lblPowderedMilk3.Location = new System.Drawing.Point(9, 191);
			lblPowderedMilk3.Name = "lblPowderedMilk3";
			lblPowderedMilk3.Size = new System.Drawing.Size(65, 12);
			lblPowderedMilk3.TabIndex = 13;
			lblPowderedMilk3.Text = "三段奶粉：";
			// 
			// lblPowderedMilk2
			// 
			lblPowderedMilk2.AutoSize = true;
			lblPowderedMilk2.Location = new System.Drawing.Point(10, 164);
			lblPowderedMilk2.Name = "lblPowderedMilk2";
			lblPowderedMilk2.Size = new System.Drawing.Size(65, 12);
			lblPowderedMilk2.TabIndex = 12;
			lblPowderedMilk2.Text = "二段奶粉：";
			// 
			// lblPowderedMilk1
			// 
			lblPowderedMilk1.AutoSize = true;
			lblPowderedMilk1.Location = new System.Drawing.Point(10, 137);
			lblPowderedMilk1.Name = "lblPowderedMilk1";
			lblPowderedMilk1.Size = new System.Drawing.Size(65, 12);
			lblPowderedMilk1.TabIndex = 11;
			lblPowderedMilk1.Text = "一段奶粉：";
			// 
			// lblBrand
			// 
			lblBrand.AutoSize = true;
			lblBrand.Location = new System.Drawing.Point(6, 110);
			lblBrand.Name = "lblBrand";
			lblBrand.Size = new System.Drawing.Size(77, 12);
			lblBrand.TabIndex = 10;
			lblBrand.Text = "纸尿裤品牌：";
			// 
			// DateBabyBirthday
			// 
			DateBabyBirthday.CustomFormat = "yyyy-MM-dd";
			DateBabyBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			DateBabyBirthday.Location = new System.Drawing.Point(79, 81);
			DateBabyBirthday.Name = "DateBabyBirthday";
			DateBabyBirthday.ShowCheckBox = true;
			DateBabyBirthday.Size = new System.Drawing.Size(108, 21);
			DateBabyBirthday.TabIndex = 9;
			// 
			// lblBabyBrithday
			// 
			lblBabyBrithday.AutoSize = true;
			lblBabyBrithday.Location = new System.Drawing.Point(9, 84);
			lblBabyBrithday.Name = "lblBabyBrithday";
			lblBabyBrithday.Size = new System.Drawing.Size(65, 12);
			lblBabyBrithday.TabIndex = 7;
			lblBabyBrithday.Text = "宝宝生日：";
			// 
			// lblBabySex
			// 
			lblBabySex.AutoSize = true;
			lblBabySex.Location = new System.Drawing.Point(9, 56);
			lblBabySex.Name = "lblBabySex";
			lblBabySex.Size = new System.Drawing.Size(65, 12);
			lblBabySex.TabIndex = 4;
			lblBabySex.Text = "宝宝性别：";
			// 
			// txtBabyName
			// 
			txtBabyName.Location = new System.Drawing.Point(79, 25);
			txtBabyName.MaxLength = 4;
			txtBabyName.Name = "txtBabyName";
			txtBabyName.Size = new System.Drawing.Size(108, 21);
			txtBabyName.TabIndex = 1;
			txtBabyName.TextChanged += new System.EventHandler(txtBabyName_TextChanged);
			// 
			// lblBabyName
			// 
			lblBabyName.AutoSize = true;
			lblBabyName.Location = new System.Drawing.Point(9, 28);
			lblBabyName.Name = "lblBabyName";
			lblBabyName.Size = new System.Drawing.Size(65, 12);
			lblBabyName.TabIndex = 0;
			lblBabyName.Text = "宝宝姓名：";
			// 
			// FrmMakeVipCard
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.FromArgb(224, 227, 232);
			CancelButton = bntExit;
			ClientSize = new System.Drawing.Size(733, 433);
			Controls.Add(groupBox4);
			Controls.Add(groupBox3);
			Controls.Add(label22);
			Controls.Add(lblMsg);
			Controls.Add(txtUseNum);
			Controls.Add(txtOperName);
			Controls.Add(label21);
			Controls.Add(txtOperBranch);
			Controls.Add(label20);
			Controls.Add(txtTel);
			Controls.Add(label11);
			Controls.Add(groupBox2);
			Controls.Add(lbTitle);
			Controls.Add(groupBox1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmMakeVipCard";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "FrmMakeVipCard";
			Load += new System.EventHandler(FrmMakeVipCard_Load);
			KeyDown += new System.Windows.Forms.KeyEventHandler(FrmMakeVipCard_KeyDown);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			InitializeComponent_More();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
