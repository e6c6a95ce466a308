namespace eShop5POS
{
    partial class FrmLogin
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            this.cbShift = new System.Windows.Forms.ComboBox();
            this.mtxtDate = new System.Windows.Forms.MaskedTextBox();
            this.lbCompany = new System.Windows.Forms.Label();
            this.lblTips = new System.Windows.Forms.Label();
            this.picLoginLogo = new System.Windows.Forms.PictureBox();
            this.pMain = new System.Windows.Forms.Panel();
            this.prb = new eShop5POS.PanelEx(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.rdoTouch = new System.Windows.Forms.CheckBox();
            this.lblUserLogin = new eShop5POS.LabelEx(this.components);
            this.prt = new eShop5POS.PanelEx(this.components);
            this.picEvmetorLogo = new System.Windows.Forms.PictureBox();
            this.plb = new eShop5POS.PanelEx(this.components);
            this.picSetup = new System.Windows.Forms.PictureBox();
            this.lblSetUp = new System.Windows.Forms.Label();
            this.plt = new eShop5POS.PanelEx(this.components);
            this.lblVersion1 = new System.Windows.Forms.Label();
            this.picProductName = new System.Windows.Forms.PictureBox();
            this.plKeyboard = new eShop5POS.PanelEx(this.components);
            this.panelPass = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelUser = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblNumLogin2 = new eShop5POS.LabelEx(this.components);
            this.lblNumLogin = new eShop5POS.LabelEx(this.components);
            this.lblNumExist = new eShop5POS.LabelEx(this.components);
            this.lblNumReset = new eShop5POS.LabelEx(this.components);
            this.lblNumBack = new eShop5POS.LabelEx(this.components);
            this.lblNum0 = new eShop5POS.LabelEx(this.components);
            this.lblNum3 = new eShop5POS.LabelEx(this.components);
            this.lblNum2 = new eShop5POS.LabelEx(this.components);
            this.lblNum1 = new eShop5POS.LabelEx(this.components);
            this.lblNum6 = new eShop5POS.LabelEx(this.components);
            this.lblNum5 = new eShop5POS.LabelEx(this.components);
            this.lblNum4 = new eShop5POS.LabelEx(this.components);
            this.lblNum9 = new eShop5POS.LabelEx(this.components);
            this.lblNum8 = new eShop5POS.LabelEx(this.components);
            this.lblNum7 = new eShop5POS.LabelEx(this.components);
            this.tpMain = new eShop5POS.TableLayoutPanelEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picLoginLogo)).BeginInit();
            this.pMain.SuspendLayout();
            this.prb.SuspendLayout();
            this.prt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEvmetorLogo)).BeginInit();
            this.plb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).BeginInit();
            this.plt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProductName)).BeginInit();
            this.plKeyboard.SuspendLayout();
            this.panelPass.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelUser.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbShift
            // 
            this.cbShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShift.Font = new System.Drawing.Font("宋体", 16F);
            this.cbShift.FormattingEnabled = true;
            this.cbShift.Items.AddRange(new object[] {
            "1-早班",
            "2-中班",
            "3-晚班",
            "4-预留班"});
            this.cbShift.Location = new System.Drawing.Point(396, 133);
            this.cbShift.Name = "cbShift";
            this.cbShift.Size = new System.Drawing.Size(58, 30);
            this.cbShift.TabIndex = 22;
            // 
            // mtxtDate
            // 
            this.mtxtDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mtxtDate.Font = new System.Drawing.Font("宋体", 15F);
            this.mtxtDate.Location = new System.Drawing.Point(458, 137);
            this.mtxtDate.Mask = "00009090";
            this.mtxtDate.Name = "mtxtDate";
            this.mtxtDate.Size = new System.Drawing.Size(83, 23);
            this.mtxtDate.TabIndex = 5;
            this.mtxtDate.Text = "20101226";
            // 
            // lbCompany
            // 
            this.lbCompany.AutoSize = true;
            this.lbCompany.BackColor = System.Drawing.Color.Transparent;
            this.lbCompany.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCompany.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbCompany.Location = new System.Drawing.Point(346, 702);
            this.lbCompany.Name = "lbCompany";
            this.lbCompany.Size = new System.Drawing.Size(282, 21);
            this.lbCompany.TabIndex = 4;
            this.lbCompany.Text = "示例软件有限公司";
            this.lbCompany.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.BackColor = System.Drawing.Color.Transparent;
            this.lblTips.ForeColor = System.Drawing.Color.White;
            this.lblTips.Location = new System.Drawing.Point(105, 443);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(353, 12);
            this.lblTips.TabIndex = 0;
            this.lblTips.Text = "本机已经由收银员（XXXX）锁定，如需解锁，输入该操作员密码。";
            this.lblTips.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picLoginLogo
            // 
            this.picLoginLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLoginLogo.BackgroundImage = global::eShop5POS.Properties.Resources.login_logo_bzb;
            this.picLoginLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picLoginLogo.Location = new System.Drawing.Point(53, 158);
            this.picLoginLogo.Margin = new System.Windows.Forms.Padding(0);
            this.picLoginLogo.Name = "picLoginLogo";
            this.picLoginLogo.Size = new System.Drawing.Size(448, 275);
            this.picLoginLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLoginLogo.TabIndex = 23;
            this.picLoginLogo.TabStop = false;
            // 
            // pMain
            // 
            this.pMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(180)))));
            this.pMain.Controls.Add(this.prb);
            this.pMain.Controls.Add(this.rdoTouch);
            this.pMain.Controls.Add(this.lblUserLogin);
            this.pMain.Controls.Add(this.prt);
            this.pMain.Controls.Add(this.plb);
            this.pMain.Controls.Add(this.plt);
            this.pMain.Controls.Add(this.lbCompany);
            this.pMain.Controls.Add(this.lblTips);
            this.pMain.Controls.Add(this.picLoginLogo);
            this.pMain.Controls.Add(this.plKeyboard);
            this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMain.Location = new System.Drawing.Point(15, 12);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(994, 744);
            this.pMain.TabIndex = 25;
            // 
            // prb
            // 
            this.prb.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.prb.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.prb.BorderType = System.Windows.Forms.DockStyle.None;
            this.prb.Controls.Add(this.btnCancel);
            this.prb.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.prb.IsFastTot = false;
            this.prb.Location = new System.Drawing.Point(779, 556);
            this.prb.Name = "prb";
            this.prb.RoundeStyle = eShop5POS.RoundStyle.None;
            this.prb.Size = new System.Drawing.Size(119, 67);
            this.prb.TabIndex = 31;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(55, 38);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 29);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Visible = false;
            // 
            // rdoTouch
            // 
            this.rdoTouch.AutoSize = true;
            this.rdoTouch.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoTouch.ForeColor = System.Drawing.Color.White;
            this.rdoTouch.Location = new System.Drawing.Point(724, 128);
            this.rdoTouch.Name = "rdoTouch";
            this.rdoTouch.Size = new System.Drawing.Size(199, 20);
            this.rdoTouch.TabIndex = 30;
            this.rdoTouch.Text = "启用非触摸屏模式(F4)";
            this.rdoTouch.UseVisualStyleBackColor = true;
            this.rdoTouch.Visible = false;
            // 
            // lblUserLogin
            // 
            this.lblUserLogin.BackColor = System.Drawing.Color.Transparent;
            this.lblUserLogin.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblUserLogin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblUserLogin.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblUserLogin.IsMatchLbl = false;
            this.lblUserLogin.Location = new System.Drawing.Point(551, 128);
            this.lblUserLogin.Name = "lblUserLogin";
            this.lblUserLogin.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblUserLogin.Size = new System.Drawing.Size(341, 23);
            this.lblUserLogin.TabIndex = 29;
            this.lblUserLogin.Text = "用户登录";
            this.lblUserLogin.UserProperty = "";
            // 
            // prt
            // 
            this.prt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.prt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.prt.BorderType = System.Windows.Forms.DockStyle.None;
            this.prt.Controls.Add(this.picEvmetorLogo);
            this.prt.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.prt.IsFastTot = false;
            this.prt.Location = new System.Drawing.Point(724, 59);
            this.prt.Name = "prt";
            this.prt.RoundeStyle = eShop5POS.RoundStyle.None;
            this.prt.Size = new System.Drawing.Size(199, 50);
            this.prt.TabIndex = 28;
            // 
            // picEvmetorLogo
            // 
            this.picEvmetorLogo.BackColor = System.Drawing.Color.Transparent;
            this.picEvmetorLogo.BackgroundImage = global::eShop5POS.Properties.Resources.evmetor_log;
            this.picEvmetorLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picEvmetorLogo.Location = new System.Drawing.Point(2, 0);
            this.picEvmetorLogo.Margin = new System.Windows.Forms.Padding(0);
            this.picEvmetorLogo.Name = "picEvmetorLogo";
            this.picEvmetorLogo.Size = new System.Drawing.Size(156, 33);
            this.picEvmetorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picEvmetorLogo.TabIndex = 3;
            this.picEvmetorLogo.TabStop = false;
            this.picEvmetorLogo.Tag = "jalvinoLogo";
            // 
            // plb
            // 
            this.plb.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.plb.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plb.BorderType = System.Windows.Forms.DockStyle.None;
            this.plb.Controls.Add(this.picSetup);
            this.plb.Controls.Add(this.lblSetUp);
            this.plb.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.plb.IsFastTot = false;
            this.plb.Location = new System.Drawing.Point(53, 436);
            this.plb.Name = "plb";
            this.plb.RoundeStyle = eShop5POS.RoundStyle.None;
            this.plb.Size = new System.Drawing.Size(97, 82);
            this.plb.TabIndex = 26;
            // 
            // picSetup
            // 
            this.picSetup.BackColor = System.Drawing.Color.Transparent;
            this.picSetup.BackgroundImage = global::eShop5POS.Properties.Resources.login_setup;
            this.picSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picSetup.Location = new System.Drawing.Point(23, 0);
            this.picSetup.Margin = new System.Windows.Forms.Padding(0);
            this.picSetup.Name = "picSetup";
            this.picSetup.Size = new System.Drawing.Size(48, 48);
            this.picSetup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSetup.TabIndex = 8;
            this.picSetup.TabStop = false;
            this.picSetup.Tag = "setup";
            this.picSetup.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picSetup_MouseClick);
            // 
            // lblSetUp
            // 
            this.lblSetUp.BackColor = System.Drawing.Color.Transparent;
            this.lblSetUp.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblSetUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSetUp.Location = new System.Drawing.Point(3, 48);
            this.lblSetUp.Name = "lblSetUp";
            this.lblSetUp.Size = new System.Drawing.Size(93, 22);
            this.lblSetUp.TabIndex = 9;
            this.lblSetUp.Tag = "setup";
            this.lblSetUp.Text = "设置(F1)";
            this.lblSetUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSetUp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picSetup_MouseClick);
            // 
            // plt
            // 
            this.plt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.plt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plt.BorderType = System.Windows.Forms.DockStyle.None;
            this.plt.Controls.Add(this.lblVersion1);
            this.plt.Controls.Add(this.picProductName);
            this.plt.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.plt.IsFastTot = false;
            this.plt.Location = new System.Drawing.Point(53, 59);
            this.plt.Name = "plt";
            this.plt.RoundeStyle = eShop5POS.RoundStyle.None;
            this.plt.Size = new System.Drawing.Size(374, 61);
            this.plt.TabIndex = 25;
            // 
            // lblVersion1
            // 
            this.lblVersion1.AutoSize = true;
            this.lblVersion1.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblVersion1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblVersion1.Location = new System.Drawing.Point(188, 15);
            this.lblVersion1.Name = "lblVersion1";
            this.lblVersion1.Size = new System.Drawing.Size(76, 16);
            this.lblVersion1.TabIndex = 3;
            this.lblVersion1.Text = "烘焙之星";
            this.lblVersion1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVersion1.Visible = false;
            // 
            // picProductName
            // 
            this.picProductName.BackColor = System.Drawing.Color.Transparent;
            this.picProductName.BackgroundImage = global::eShop5POS.Properties.Resources.login_title;
            this.picProductName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picProductName.Location = new System.Drawing.Point(0, 0);
            this.picProductName.Margin = new System.Windows.Forms.Padding(0);
            this.picProductName.Name = "picProductName";
            this.picProductName.Size = new System.Drawing.Size(185, 33);
            this.picProductName.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picProductName.TabIndex = 2;
            this.picProductName.TabStop = false;
            this.picProductName.Tag = "picProductName";
            // 
            // plKeyboard
            // 
            this.plKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.plKeyboard.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(180)))));
            this.plKeyboard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.plKeyboard.BorderColor = System.Drawing.Color.Transparent;
            this.plKeyboard.BorderType = System.Windows.Forms.DockStyle.None;
            this.plKeyboard.Controls.Add(this.panelPass);
            this.plKeyboard.Controls.Add(this.panelUser);
            this.plKeyboard.Controls.Add(this.lblNumLogin2);
            this.plKeyboard.Controls.Add(this.lblNumLogin);
            this.plKeyboard.Controls.Add(this.lblNumExist);
            this.plKeyboard.Controls.Add(this.lblNumReset);
            this.plKeyboard.Controls.Add(this.lblNumBack);
            this.plKeyboard.Controls.Add(this.lblNum0);
            this.plKeyboard.Controls.Add(this.lblNum3);
            this.plKeyboard.Controls.Add(this.lblNum2);
            this.plKeyboard.Controls.Add(this.lblNum1);
            this.plKeyboard.Controls.Add(this.lblNum6);
            this.plKeyboard.Controls.Add(this.lblNum5);
            this.plKeyboard.Controls.Add(this.lblNum4);
            this.plKeyboard.Controls.Add(this.lblNum9);
            this.plKeyboard.Controls.Add(this.lblNum8);
            this.plKeyboard.Controls.Add(this.lblNum7);
            this.plKeyboard.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.plKeyboard.IsFastTot = false;
            this.plKeyboard.Location = new System.Drawing.Point(512, 158);
            this.plKeyboard.Margin = new System.Windows.Forms.Padding(0);
            this.plKeyboard.Name = "plKeyboard";
            this.plKeyboard.Radius = 0;
            this.plKeyboard.RoundeStyle = eShop5POS.RoundStyle.None;
            this.plKeyboard.Size = new System.Drawing.Size(411, 382);
            this.plKeyboard.TabIndex = 24;
            // 
            // panelPass
            // 
            this.panelPass.Controls.Add(this.panel3);
            this.panelPass.Controls.Add(this.pictureBox2);
            this.panelPass.Location = new System.Drawing.Point(43, 61);
            this.panelPass.Name = "panelPass";
            this.panelPass.Size = new System.Drawing.Size(333, 43);
            this.panelPass.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtPwd);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(43, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(290, 43);
            this.panel3.TabIndex = 32;
            // 
            // txtPwd
            // 
            this.txtPwd.BackColor = System.Drawing.Color.White;
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPwd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPwd.Font = new System.Drawing.Font("宋体", 28.25F);
            this.txtPwd.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPwd.Location = new System.Drawing.Point(0, 0);
            this.txtPwd.Margin = new System.Windows.Forms.Padding(0);
            this.txtPwd.MaxLength = 25;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(290, 43);
            this.txtPwd.TabIndex = 2;
            this.txtPwd.UseSystemPasswordChar = true;
            this.txtPwd.Enter += new System.EventHandler(this.txtPwd_Enter);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox2.Image = global::eShop5POS.Properties.Resources.login_pass;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(43, 43);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Tag = "";
            // 
            // panelUser
            // 
            this.panelUser.Controls.Add(this.panel2);
            this.panelUser.Controls.Add(this.pictureBox1);
            this.panelUser.Location = new System.Drawing.Point(43, 12);
            this.panelUser.Name = "panelUser";
            this.panelUser.Size = new System.Drawing.Size(333, 43);
            this.panelUser.TabIndex = 31;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtUser);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(43, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(290, 43);
            this.panel2.TabIndex = 32;
            // 
            // txtUser
            // 
            this.txtUser.BackColor = System.Drawing.Color.White;
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtUser.Font = new System.Drawing.Font("宋体", 28.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUser.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtUser.Location = new System.Drawing.Point(0, 0);
            this.txtUser.Margin = new System.Windows.Forms.Padding(0);
            this.txtUser.MaxLength = 4;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(290, 43);
            this.txtUser.TabIndex = 1;
            this.txtUser.Enter += new System.EventHandler(this.txtUser_Enter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = global::eShop5POS.Properties.Resources.login_user;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(43, 43);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Tag = "";
            // 
            // lblNumLogin2
            // 
            this.lblNumLogin2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(143)))), ((int)(((byte)(54)))));
            this.lblNumLogin2.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(143)))), ((int)(((byte)(54)))));
            this.lblNumLogin2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(143)))), ((int)(((byte)(54)))));
            this.lblNumLogin2.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNumLogin2.ForeColor = System.Drawing.Color.White;
            this.lblNumLogin2.IsMatchLbl = false;
            this.lblNumLogin2.Location = new System.Drawing.Point(323, 120);
            this.lblNumLogin2.Name = "lblNumLogin2";
            this.lblNumLogin2.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNumLogin2.Size = new System.Drawing.Size(31, 161);
            this.lblNumLogin2.TabIndex = 31;
            this.lblNumLogin2.Tag = "login";
            this.lblNumLogin2.Text = "登  录";
            this.lblNumLogin2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNumLogin2.UserProperty = "";
            this.lblNumLogin2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNumLogin
            // 
            this.lblNumLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(143)))), ((int)(((byte)(54)))));
            this.lblNumLogin.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(143)))), ((int)(((byte)(54)))));
            this.lblNumLogin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(143)))), ((int)(((byte)(54)))));
            this.lblNumLogin.IsMatchLbl = false;
            this.lblNumLogin.Location = new System.Drawing.Point(298, 115);
            this.lblNumLogin.Name = "lblNumLogin";
            this.lblNumLogin.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNumLogin.Size = new System.Drawing.Size(78, 174);
            this.lblNumLogin.TabIndex = 30;
            this.lblNumLogin.Tag = "login";
            this.lblNumLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNumLogin.UserProperty = "";
            this.lblNumLogin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNumExist
            // 
            this.lblNumExist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(172)))), ((int)(((byte)(104)))));
            this.lblNumExist.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(172)))), ((int)(((byte)(104)))));
            this.lblNumExist.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(172)))), ((int)(((byte)(104)))));
            this.lblNumExist.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.lblNumExist.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNumExist.IsMatchLbl = false;
            this.lblNumExist.Location = new System.Drawing.Point(298, 293);
            this.lblNumExist.Name = "lblNumExist";
            this.lblNumExist.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNumExist.Size = new System.Drawing.Size(78, 55);
            this.lblNumExist.TabIndex = 29;
            this.lblNumExist.Tag = "exist";
            this.lblNumExist.Text = "退出";
            this.lblNumExist.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNumExist.UserProperty = "";
            this.lblNumExist.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNumReset
            // 
            this.lblNumReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(172)))), ((int)(((byte)(104)))));
            this.lblNumReset.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(172)))), ((int)(((byte)(104)))));
            this.lblNumReset.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(172)))), ((int)(((byte)(104)))));
            this.lblNumReset.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.lblNumReset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNumReset.IsMatchLbl = false;
            this.lblNumReset.Location = new System.Drawing.Point(214, 293);
            this.lblNumReset.Name = "lblNumReset";
            this.lblNumReset.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNumReset.Size = new System.Drawing.Size(78, 55);
            this.lblNumReset.TabIndex = 28;
            this.lblNumReset.Tag = "reset";
            this.lblNumReset.Text = "清空";
            this.lblNumReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNumReset.UserProperty = "";
            this.lblNumReset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNumBack
            // 
            this.lblNumBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(172)))), ((int)(((byte)(104)))));
            this.lblNumBack.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(172)))), ((int)(((byte)(104)))));
            this.lblNumBack.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(172)))), ((int)(((byte)(104)))));
            this.lblNumBack.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.lblNumBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNumBack.IsMatchLbl = false;
            this.lblNumBack.Location = new System.Drawing.Point(41, 293);
            this.lblNumBack.Name = "lblNumBack";
            this.lblNumBack.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNumBack.Size = new System.Drawing.Size(79, 55);
            this.lblNumBack.TabIndex = 27;
            this.lblNumBack.Tag = "back";
            this.lblNumBack.Text = "退格";
            this.lblNumBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNumBack.UserProperty = "";
            this.lblNumBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNum0
            // 
            this.lblNum0.BackColor = System.Drawing.Color.White;
            this.lblNum0.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNum0.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum0.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum0.IsMatchLbl = false;
            this.lblNum0.Location = new System.Drawing.Point(127, 293);
            this.lblNum0.Name = "lblNum0";
            this.lblNum0.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum0.Size = new System.Drawing.Size(78, 55);
            this.lblNum0.TabIndex = 26;
            this.lblNum0.Tag = "0";
            this.lblNum0.Text = "0";
            this.lblNum0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum0.UserProperty = "";
            this.lblNum0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNum3
            // 
            this.lblNum3.BackColor = System.Drawing.Color.White;
            this.lblNum3.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(217)))), ((int)(((byte)(180)))));
            this.lblNum3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum3.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum3.IsMatchLbl = false;
            this.lblNum3.Location = new System.Drawing.Point(214, 233);
            this.lblNum3.Name = "lblNum3";
            this.lblNum3.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum3.Size = new System.Drawing.Size(78, 55);
            this.lblNum3.TabIndex = 25;
            this.lblNum3.Tag = "3";
            this.lblNum3.Text = "3";
            this.lblNum3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum3.UserProperty = "";
            this.lblNum3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNum2
            // 
            this.lblNum2.BackColor = System.Drawing.Color.White;
            this.lblNum2.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(217)))), ((int)(((byte)(180)))));
            this.lblNum2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum2.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum2.IsMatchLbl = false;
            this.lblNum2.Location = new System.Drawing.Point(127, 233);
            this.lblNum2.Name = "lblNum2";
            this.lblNum2.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum2.Size = new System.Drawing.Size(78, 55);
            this.lblNum2.TabIndex = 24;
            this.lblNum2.Tag = "2";
            this.lblNum2.Text = "2";
            this.lblNum2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum2.UserProperty = "";
            this.lblNum2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNum1
            // 
            this.lblNum1.BackColor = System.Drawing.Color.White;
            this.lblNum1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(217)))), ((int)(((byte)(180)))));
            this.lblNum1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum1.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum1.IsMatchLbl = false;
            this.lblNum1.Location = new System.Drawing.Point(41, 233);
            this.lblNum1.Name = "lblNum1";
            this.lblNum1.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum1.Size = new System.Drawing.Size(79, 55);
            this.lblNum1.TabIndex = 23;
            this.lblNum1.Tag = "1";
            this.lblNum1.Text = "1";
            this.lblNum1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum1.UserProperty = "";
            this.lblNum1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNum6
            // 
            this.lblNum6.BackColor = System.Drawing.Color.White;
            this.lblNum6.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(217)))), ((int)(((byte)(180)))));
            this.lblNum6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum6.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum6.IsMatchLbl = false;
            this.lblNum6.Location = new System.Drawing.Point(214, 175);
            this.lblNum6.Name = "lblNum6";
            this.lblNum6.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum6.Size = new System.Drawing.Size(78, 55);
            this.lblNum6.TabIndex = 22;
            this.lblNum6.Tag = "6";
            this.lblNum6.Text = "6";
            this.lblNum6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum6.UserProperty = "";
            this.lblNum6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNum5
            // 
            this.lblNum5.BackColor = System.Drawing.Color.White;
            this.lblNum5.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(217)))), ((int)(((byte)(180)))));
            this.lblNum5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum5.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum5.IsMatchLbl = false;
            this.lblNum5.Location = new System.Drawing.Point(127, 175);
            this.lblNum5.Name = "lblNum5";
            this.lblNum5.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum5.Size = new System.Drawing.Size(78, 55);
            this.lblNum5.TabIndex = 21;
            this.lblNum5.Tag = "5";
            this.lblNum5.Text = "5";
            this.lblNum5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum5.UserProperty = "";
            this.lblNum5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNum4
            // 
            this.lblNum4.BackColor = System.Drawing.Color.White;
            this.lblNum4.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(217)))), ((int)(((byte)(180)))));
            this.lblNum4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum4.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum4.IsMatchLbl = false;
            this.lblNum4.Location = new System.Drawing.Point(41, 175);
            this.lblNum4.Name = "lblNum4";
            this.lblNum4.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum4.Size = new System.Drawing.Size(79, 55);
            this.lblNum4.TabIndex = 20;
            this.lblNum4.Tag = "4";
            this.lblNum4.Text = "4";
            this.lblNum4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum4.UserProperty = "";
            this.lblNum4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNum9
            // 
            this.lblNum9.BackColor = System.Drawing.Color.White;
            this.lblNum9.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(217)))), ((int)(((byte)(180)))));
            this.lblNum9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum9.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum9.IsMatchLbl = false;
            this.lblNum9.Location = new System.Drawing.Point(214, 114);
            this.lblNum9.Name = "lblNum9";
            this.lblNum9.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum9.Size = new System.Drawing.Size(78, 55);
            this.lblNum9.TabIndex = 19;
            this.lblNum9.Tag = "9";
            this.lblNum9.Text = "9";
            this.lblNum9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum9.UserProperty = "";
            this.lblNum9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNum8
            // 
            this.lblNum8.BackColor = System.Drawing.Color.White;
            this.lblNum8.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(217)))), ((int)(((byte)(180)))));
            this.lblNum8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum8.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum8.IsMatchLbl = false;
            this.lblNum8.Location = new System.Drawing.Point(127, 114);
            this.lblNum8.Name = "lblNum8";
            this.lblNum8.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum8.Size = new System.Drawing.Size(78, 55);
            this.lblNum8.TabIndex = 18;
            this.lblNum8.Tag = "8";
            this.lblNum8.Text = "8";
            this.lblNum8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum8.UserProperty = "";
            this.lblNum8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // lblNum7
            // 
            this.lblNum7.BackColor = System.Drawing.Color.White;
            this.lblNum7.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(217)))), ((int)(((byte)(180)))));
            this.lblNum7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum7.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum7.IsMatchLbl = false;
            this.lblNum7.Location = new System.Drawing.Point(40, 114);
            this.lblNum7.Name = "lblNum7";
            this.lblNum7.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum7.Size = new System.Drawing.Size(79, 55);
            this.lblNum7.TabIndex = 17;
            this.lblNum7.Tag = "7";
            this.lblNum7.Text = "7";
            this.lblNum7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum7.UserProperty = "";
            this.lblNum7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNum_MouseDown);
            // 
            // tpMain
            // 
            this.tpMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(180)))));
            this.tpMain.ColumnCount = 3;
            this.tpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1000F));
            this.tpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpMain.Controls.Add(this.pMain, 1, 1);
            this.tpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpMain.Location = new System.Drawing.Point(0, 0);
            this.tpMain.Name = "tpMain";
            this.tpMain.RowCount = 3;
            this.tpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 750F));
            this.tpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpMain.Size = new System.Drawing.Size(1024, 768);
            this.tpMain.TabIndex = 31;
            // 
            // FrmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.tpMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FrmLogin_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLogin_FormClosing);
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLogin_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picLoginLogo)).EndInit();
            this.pMain.ResumeLayout(false);
            this.pMain.PerformLayout();
            this.prb.ResumeLayout(false);
            this.prt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picEvmetorLogo)).EndInit();
            this.plb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).EndInit();
            this.plt.ResumeLayout(false);
            this.plt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProductName)).EndInit();
            this.plKeyboard.ResumeLayout(false);
            this.panelPass.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelUser.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tpMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.MaskedTextBox mtxtDate;
        private System.Windows.Forms.ComboBox cbShift;
        private System.Windows.Forms.Label lbCompany;
        private System.Windows.Forms.PictureBox picSetup;
        private System.Windows.Forms.PictureBox picEvmetorLogo;
        private System.Windows.Forms.PictureBox picLoginLogo;
        private System.Windows.Forms.Label lblTips;

        private eShop5POS.PanelEx plKeyboard;
        private System.Windows.Forms.Label lblSetUp;
        private System.Windows.Forms.Panel pMain;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;

        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern System.IntPtr FindWindow(string lpClassName, string lpWindowName);

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        static extern bool ShowWindow(System.IntPtr hWnd, uint nCmdShow);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern void SetForegroundWindow(System.IntPtr hwnd);
        private eShop5POS.PanelEx plt;
        private eShop5POS.PanelEx plb;
        private eShop5POS.PanelEx prt;
        private System.Windows.Forms.PictureBox picProductName;
        private eShop5POS.LabelEx lblUserLogin;
        private eShop5POS.LabelEx lblNum7;
        private eShop5POS.LabelEx lblNum8;
        private eShop5POS.LabelEx lblNum9;
        private eShop5POS.LabelEx lblNum0;
        private eShop5POS.LabelEx lblNum3;
        private eShop5POS.LabelEx lblNum2;
        private eShop5POS.LabelEx lblNum1;
        private eShop5POS.LabelEx lblNum6;
        private eShop5POS.LabelEx lblNum5;
        private eShop5POS.LabelEx lblNum4;
        private eShop5POS.LabelEx lblNumLogin;
        private eShop5POS.LabelEx lblNumExist;
        private eShop5POS.LabelEx lblNumReset;
        private eShop5POS.LabelEx lblNumBack;
        private eShop5POS.LabelEx lblNumLogin2;
        private System.Windows.Forms.CheckBox rdoTouch;
        private System.Windows.Forms.Label lblVersion1;
        private System.Windows.Forms.Panel panelUser;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelPass;
        private System.Windows.Forms.Panel panel3;
        private eShop5POS.TableLayoutPanelEx tpMain;
        private eShop5POS.PanelEx prb;
        private System.Windows.Forms.Button btnCancel;
    }
}
