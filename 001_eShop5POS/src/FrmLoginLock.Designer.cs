namespace eShop5POS
{
    partial class FrmLoginLock
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private eShop5POS.PanelEx pMain;
        private System.Windows.Forms.Label lbCompany;
        private eShop5POS.PanelEx plKeyboard;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private eShop5POS.PanelEx plt;
        private System.Windows.Forms.PictureBox picProductName;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.PictureBox picLoginLogo;
        private System.Windows.Forms.MaskedTextBox mtxtDate;
        private eShop5POS.PanelEx prt;
        private System.Windows.Forms.PictureBox picEvmetorLogo;
        private eShop5POS.PanelEx prb;
        private eShop5POS.LabelEx lblUserLogin;
        private eShop5POS.LabelEx lblNumLogin2;
        private eShop5POS.LabelEx lblNumLogin;
        private eShop5POS.LabelEx lblNumExist;
        private eShop5POS.LabelEx lblNumReset;
        private eShop5POS.LabelEx lblNumBack;
        private eShop5POS.LabelEx lblNum0;
        private eShop5POS.LabelEx lblNum3;
        private eShop5POS.LabelEx lblNum2;
        private eShop5POS.LabelEx lblNum1;
        private eShop5POS.LabelEx lblNum6;
        private eShop5POS.LabelEx lblNum5;
        private eShop5POS.LabelEx lblNum4;
        private eShop5POS.LabelEx lblNum9;
        private eShop5POS.LabelEx lblNum8;
        private eShop5POS.LabelEx lblNum7;
        private System.Windows.Forms.Label lblVersion1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLoginLock));
            this.pMain = new eShop5POS.PanelEx(this.components);
            this.lblUserLogin = new eShop5POS.LabelEx(this.components);
            this.lbCompany = new System.Windows.Forms.Label();
            this.plKeyboard = new eShop5POS.PanelEx(this.components);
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
            this.txtUser = new System.Windows.Forms.TextBox();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.plt = new eShop5POS.PanelEx(this.components);
            this.lblVersion1 = new System.Windows.Forms.Label();
            this.picProductName = new System.Windows.Forms.PictureBox();
            this.lblTips = new System.Windows.Forms.Label();
            this.picLoginLogo = new System.Windows.Forms.PictureBox();
            this.prt = new eShop5POS.PanelEx(this.components);
            this.picEvmetorLogo = new System.Windows.Forms.PictureBox();
            this.prb = new eShop5POS.PanelEx(this.components);
            this.mtxtDate = new System.Windows.Forms.MaskedTextBox();
            this.pMain.SuspendLayout();
            this.plKeyboard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.plt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProductName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoginLogo)).BeginInit();
            this.prt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEvmetorLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pMain
            // 
            this.pMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(180)))));
            this.pMain.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(180)))));
            this.pMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pMain.Controls.Add(this.lblUserLogin);
            this.pMain.Controls.Add(this.lbCompany);
            this.pMain.Controls.Add(this.plKeyboard);
            this.pMain.Controls.Add(this.plt);
            this.pMain.Controls.Add(this.lblTips);
            this.pMain.Controls.Add(this.picLoginLogo);
            this.pMain.Controls.Add(this.prt);
            this.pMain.Controls.Add(this.prb);
            this.pMain.Controls.Add(this.mtxtDate);
            this.pMain.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.pMain.IsFastTot = false;
            this.pMain.Location = new System.Drawing.Point(0, 0);
            this.pMain.Name = "pMain";
            this.pMain.RoundeStyle = eShop5POS.RoundStyle.None;
            this.pMain.Size = new System.Drawing.Size(800, 600);
            this.pMain.TabIndex = 0;
            // 
            // lblUserLogin
            // 
            this.lblUserLogin.BackColor = System.Drawing.Color.Transparent;
            this.lblUserLogin.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblUserLogin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblUserLogin.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserLogin.ForeColor = System.Drawing.Color.White;
            this.lblUserLogin.IsMatchLbl = false;
            this.lblUserLogin.Location = new System.Drawing.Point(396, 121);
            this.lblUserLogin.Name = "lblUserLogin";
            this.lblUserLogin.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblUserLogin.Size = new System.Drawing.Size(341, 23);
            this.lblUserLogin.TabIndex = 48;
            this.lblUserLogin.Text = "用户登录";
            this.lblUserLogin.UserProperty = "";
            // 
            // lbCompany
            // 
            this.lbCompany.AutoSize = true;
            this.lbCompany.BackColor = System.Drawing.Color.Transparent;
            this.lbCompany.Font = new System.Drawing.Font("宋体", 12F);
            this.lbCompany.ForeColor = System.Drawing.Color.Black;
            this.lbCompany.Location = new System.Drawing.Point(248, 553);
            this.lbCompany.Name = "lbCompany";
            this.lbCompany.Size = new System.Drawing.Size(280, 16);
            this.lbCompany.TabIndex = 40;
            this.lbCompany.Text = "示例科技有限公司";
            this.lbCompany.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // plKeyboard
            // 
            this.plKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.plKeyboard.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.plKeyboard.BackgroundImage = global::eShop5POS.Properties.Resources.login_keyboard_red;
            this.plKeyboard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.plKeyboard.BorderColor = System.Drawing.Color.Transparent;
            this.plKeyboard.BorderType = System.Windows.Forms.DockStyle.None;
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
            this.plKeyboard.Controls.Add(this.txtUser);
            this.plKeyboard.Controls.Add(this.txtPwd);
            this.plKeyboard.Controls.Add(this.pictureBox2);
            this.plKeyboard.Controls.Add(this.pictureBox1);
            this.plKeyboard.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.plKeyboard.IsFastTot = false;
            this.plKeyboard.Location = new System.Drawing.Point(399, 151);
            this.plKeyboard.Margin = new System.Windows.Forms.Padding(0);
            this.plKeyboard.Name = "plKeyboard";
            this.plKeyboard.Radius = 0;
            this.plKeyboard.RoundeStyle = eShop5POS.RoundStyle.None;
            this.plKeyboard.Size = new System.Drawing.Size(343, 344);
            this.plKeyboard.TabIndex = 43;
            // 
            // lblNumLogin2
            // 
            this.lblNumLogin2.BackColor = System.Drawing.Color.Transparent;
            this.lblNumLogin2.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNumLogin2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNumLogin2.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNumLogin2.ForeColor = System.Drawing.Color.White;
            this.lblNumLogin2.IsMatchLbl = false;
            this.lblNumLogin2.Location = new System.Drawing.Point(284, 109);
            this.lblNumLogin2.Name = "lblNumLogin2";
            this.lblNumLogin2.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNumLogin2.Size = new System.Drawing.Size(31, 174);
            this.lblNumLogin2.TabIndex = 46;
            this.lblNumLogin2.Tag = "login";
            this.lblNumLogin2.Text = "登  录";
            this.lblNumLogin2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNumLogin2.UserProperty = "";
            this.lblNumLogin2.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNumLogin
            // 
            this.lblNumLogin.BackColor = System.Drawing.Color.Transparent;
            this.lblNumLogin.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNumLogin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNumLogin.IsMatchLbl = false;
            this.lblNumLogin.Location = new System.Drawing.Point(262, 109);
            this.lblNumLogin.Name = "lblNumLogin";
            this.lblNumLogin.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNumLogin.Size = new System.Drawing.Size(78, 174);
            this.lblNumLogin.TabIndex = 45;
            this.lblNumLogin.Tag = "login";
            this.lblNumLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNumLogin.UserProperty = "";
            this.lblNumLogin.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNumExist
            // 
            this.lblNumExist.BackColor = System.Drawing.Color.Transparent;
            this.lblNumExist.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNumExist.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNumExist.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNumExist.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNumExist.IsMatchLbl = false;
            this.lblNumExist.Location = new System.Drawing.Point(261, 288);
            this.lblNumExist.Name = "lblNumExist";
            this.lblNumExist.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNumExist.Size = new System.Drawing.Size(78, 55);
            this.lblNumExist.TabIndex = 44;
            this.lblNumExist.Tag = "exist";
            this.lblNumExist.Text = "退出";
            this.lblNumExist.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNumExist.UserProperty = "";
            this.lblNumExist.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNumReset
            // 
            this.lblNumReset.BackColor = System.Drawing.Color.Transparent;
            this.lblNumReset.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNumReset.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNumReset.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNumReset.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNumReset.IsMatchLbl = false;
            this.lblNumReset.Location = new System.Drawing.Point(175, 287);
            this.lblNumReset.Name = "lblNumReset";
            this.lblNumReset.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNumReset.Size = new System.Drawing.Size(78, 55);
            this.lblNumReset.TabIndex = 43;
            this.lblNumReset.Tag = "reset";
            this.lblNumReset.Text = "清空";
            this.lblNumReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNumReset.UserProperty = "";
            this.lblNumReset.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNumBack
            // 
            this.lblNumBack.BackColor = System.Drawing.Color.Transparent;
            this.lblNumBack.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNumBack.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNumBack.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNumBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNumBack.IsMatchLbl = false;
            this.lblNumBack.Location = new System.Drawing.Point(2, 288);
            this.lblNumBack.Name = "lblNumBack";
            this.lblNumBack.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNumBack.Size = new System.Drawing.Size(79, 55);
            this.lblNumBack.TabIndex = 42;
            this.lblNumBack.Tag = "back";
            this.lblNumBack.Text = "退格";
            this.lblNumBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNumBack.UserProperty = "";
            this.lblNumBack.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNum0
            // 
            this.lblNum0.BackColor = System.Drawing.Color.Transparent;
            this.lblNum0.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNum0.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum0.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum0.IsMatchLbl = false;
            this.lblNum0.Location = new System.Drawing.Point(88, 289);
            this.lblNum0.Name = "lblNum0";
            this.lblNum0.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum0.Size = new System.Drawing.Size(78, 55);
            this.lblNum0.TabIndex = 41;
            this.lblNum0.Tag = "0";
            this.lblNum0.Text = "0";
            this.lblNum0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum0.UserProperty = "";
            this.lblNum0.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNum3
            // 
            this.lblNum3.BackColor = System.Drawing.Color.Transparent;
            this.lblNum3.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNum3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum3.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum3.IsMatchLbl = false;
            this.lblNum3.Location = new System.Drawing.Point(175, 227);
            this.lblNum3.Name = "lblNum3";
            this.lblNum3.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum3.Size = new System.Drawing.Size(78, 55);
            this.lblNum3.TabIndex = 40;
            this.lblNum3.Tag = "3";
            this.lblNum3.Text = "3";
            this.lblNum3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum3.UserProperty = "";
            this.lblNum3.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNum2
            // 
            this.lblNum2.BackColor = System.Drawing.Color.Transparent;
            this.lblNum2.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNum2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum2.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum2.IsMatchLbl = false;
            this.lblNum2.Location = new System.Drawing.Point(88, 227);
            this.lblNum2.Name = "lblNum2";
            this.lblNum2.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum2.Size = new System.Drawing.Size(78, 55);
            this.lblNum2.TabIndex = 39;
            this.lblNum2.Tag = "2";
            this.lblNum2.Text = "2";
            this.lblNum2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum2.UserProperty = "";
            this.lblNum2.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNum1
            // 
            this.lblNum1.BackColor = System.Drawing.Color.Transparent;
            this.lblNum1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNum1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum1.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum1.IsMatchLbl = false;
            this.lblNum1.Location = new System.Drawing.Point(2, 227);
            this.lblNum1.Name = "lblNum1";
            this.lblNum1.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum1.Size = new System.Drawing.Size(79, 55);
            this.lblNum1.TabIndex = 38;
            this.lblNum1.Tag = "1";
            this.lblNum1.Text = "1";
            this.lblNum1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum1.UserProperty = "";
            this.lblNum1.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNum6
            // 
            this.lblNum6.BackColor = System.Drawing.Color.Transparent;
            this.lblNum6.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNum6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum6.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum6.IsMatchLbl = false;
            this.lblNum6.Location = new System.Drawing.Point(175, 169);
            this.lblNum6.Name = "lblNum6";
            this.lblNum6.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum6.Size = new System.Drawing.Size(78, 55);
            this.lblNum6.TabIndex = 37;
            this.lblNum6.Tag = "6";
            this.lblNum6.Text = "6";
            this.lblNum6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum6.UserProperty = "";
            this.lblNum6.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNum5
            // 
            this.lblNum5.BackColor = System.Drawing.Color.Transparent;
            this.lblNum5.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNum5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum5.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum5.IsMatchLbl = false;
            this.lblNum5.Location = new System.Drawing.Point(88, 169);
            this.lblNum5.Name = "lblNum5";
            this.lblNum5.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum5.Size = new System.Drawing.Size(78, 55);
            this.lblNum5.TabIndex = 36;
            this.lblNum5.Tag = "5";
            this.lblNum5.Text = "5";
            this.lblNum5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum5.UserProperty = "";
            this.lblNum5.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNum4
            // 
            this.lblNum4.BackColor = System.Drawing.Color.Transparent;
            this.lblNum4.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNum4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum4.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum4.IsMatchLbl = false;
            this.lblNum4.Location = new System.Drawing.Point(2, 169);
            this.lblNum4.Name = "lblNum4";
            this.lblNum4.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum4.Size = new System.Drawing.Size(79, 55);
            this.lblNum4.TabIndex = 35;
            this.lblNum4.Tag = "4";
            this.lblNum4.Text = "4";
            this.lblNum4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum4.UserProperty = "";
            this.lblNum4.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNum9
            // 
            this.lblNum9.BackColor = System.Drawing.Color.Transparent;
            this.lblNum9.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNum9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum9.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum9.IsMatchLbl = false;
            this.lblNum9.Location = new System.Drawing.Point(175, 108);
            this.lblNum9.Name = "lblNum9";
            this.lblNum9.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum9.Size = new System.Drawing.Size(78, 55);
            this.lblNum9.TabIndex = 34;
            this.lblNum9.Tag = "9";
            this.lblNum9.Text = "9";
            this.lblNum9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum9.UserProperty = "";
            this.lblNum9.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNum8
            // 
            this.lblNum8.BackColor = System.Drawing.Color.Transparent;
            this.lblNum8.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNum8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum8.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum8.IsMatchLbl = false;
            this.lblNum8.Location = new System.Drawing.Point(88, 108);
            this.lblNum8.Name = "lblNum8";
            this.lblNum8.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum8.Size = new System.Drawing.Size(78, 55);
            this.lblNum8.TabIndex = 33;
            this.lblNum8.Tag = "8";
            this.lblNum8.Text = "8";
            this.lblNum8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum8.UserProperty = "";
            this.lblNum8.Click += new System.EventHandler(this.picNum_Click);
            // 
            // lblNum7
            // 
            this.lblNum7.BackColor = System.Drawing.Color.Transparent;
            this.lblNum7.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.lblNum7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblNum7.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblNum7.IsMatchLbl = false;
            this.lblNum7.Location = new System.Drawing.Point(1, 108);
            this.lblNum7.Name = "lblNum7";
            this.lblNum7.RoundeStyle = eShop5POS.RoundStyle.None;
            this.lblNum7.Size = new System.Drawing.Size(79, 55);
            this.lblNum7.TabIndex = 32;
            this.lblNum7.Tag = "7";
            this.lblNum7.Text = "7";
            this.lblNum7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNum7.UserProperty = "";
            this.lblNum7.Click += new System.EventHandler(this.picNum_Click);
            // 
            // txtUser
            // 
            this.txtUser.BackColor = System.Drawing.Color.White;
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUser.Font = new System.Drawing.Font("宋体", 28.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUser.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtUser.Location = new System.Drawing.Point(65, 1);
            this.txtUser.Margin = new System.Windows.Forms.Padding(0);
            this.txtUser.MaxLength = 4;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(267, 43);
            this.txtUser.TabIndex = 1;
            this.txtUser.Enter += new System.EventHandler(this.txtUser_Enter);
            // 
            // txtPwd
            // 
            this.txtPwd.BackColor = System.Drawing.Color.White;
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPwd.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwd.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPwd.Location = new System.Drawing.Point(65, 61);
            this.txtPwd.Margin = new System.Windows.Forms.Padding(0);
            this.txtPwd.MaxLength = 25;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(267, 31);
            this.txtPwd.TabIndex = 2;
            this.txtPwd.UseSystemPasswordChar = true;
            this.txtPwd.Enter += new System.EventHandler(this.txtPwd_Enter);
            this.txtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPwd_KeyDown);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Location = new System.Drawing.Point(2, 54);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(59, 46);
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Tag = "7";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(2, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(59, 46);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Tag = "7";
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
            this.plt.Location = new System.Drawing.Point(28, 24);
            this.plt.Name = "plt";
            this.plt.RoundeStyle = eShop5POS.RoundStyle.None;
            this.plt.Size = new System.Drawing.Size(335, 61);
            this.plt.TabIndex = 44;
            // 
            // lblVersion1
            // 
            this.lblVersion1.AutoSize = true;
            this.lblVersion1.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblVersion1.ForeColor = System.Drawing.Color.White;
            this.lblVersion1.Location = new System.Drawing.Point(159, 34);
            this.lblVersion1.Name = "lblVersion1";
            this.lblVersion1.Size = new System.Drawing.Size(178, 16);
            this.lblVersion1.TabIndex = 4;
            this.lblVersion1.Text = "新零售门店管理系统统";
            this.lblVersion1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVersion1.Visible = false;
            // 
            // picProductName
            // 
            this.picProductName.BackColor = System.Drawing.Color.Transparent;
            this.picProductName.BackgroundImage = global::eShop5POS.Properties.Resources.login_title;
            this.picProductName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picProductName.Location = new System.Drawing.Point(0, 1);
            this.picProductName.Margin = new System.Windows.Forms.Padding(0);
            this.picProductName.Name = "picProductName";
            this.picProductName.Size = new System.Drawing.Size(150, 30);
            this.picProductName.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picProductName.TabIndex = 2;
            this.picProductName.TabStop = false;
            this.picProductName.Tag = "picProductName";
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.BackColor = System.Drawing.Color.Transparent;
            this.lblTips.ForeColor = System.Drawing.Color.Black;
            this.lblTips.Location = new System.Drawing.Point(39, 409);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(353, 12);
            this.lblTips.TabIndex = 39;
            this.lblTips.Text = "本机已经由收银员（XXXX）锁定，如需解锁，输入该操作员密码。";
            this.lblTips.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picLoginLogo
            // 
            this.picLoginLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLoginLogo.BackgroundImage = global::eShop5POS.Properties.Resources.login_logo_bzb;
            this.picLoginLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picLoginLogo.Location = new System.Drawing.Point(65, 194);
            this.picLoginLogo.Margin = new System.Windows.Forms.Padding(0);
            this.picLoginLogo.Name = "picLoginLogo";
            this.picLoginLogo.Size = new System.Drawing.Size(300, 200);
            this.picLoginLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLoginLogo.TabIndex = 42;
            this.picLoginLogo.TabStop = false;
            // 
            // prt
            // 
            this.prt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.prt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.prt.BorderType = System.Windows.Forms.DockStyle.None;
            this.prt.Controls.Add(this.picEvmetorLogo);
            this.prt.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.prt.IsFastTot = false;
            this.prt.Location = new System.Drawing.Point(559, 24);
            this.prt.Name = "prt";
            this.prt.RoundeStyle = eShop5POS.RoundStyle.None;
            this.prt.Size = new System.Drawing.Size(213, 50);
            this.prt.TabIndex = 47;
            // 
            // picEvmetorLogo
            // 
            this.picEvmetorLogo.BackColor = System.Drawing.Color.Transparent;
            this.picEvmetorLogo.BackgroundImage = global::eShop5POS.Properties.Resources.evmetor_log;
            this.picEvmetorLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picEvmetorLogo.Location = new System.Drawing.Point(10, 1);
            this.picEvmetorLogo.Margin = new System.Windows.Forms.Padding(0);
            this.picEvmetorLogo.Name = "picEvmetorLogo";
            this.picEvmetorLogo.Size = new System.Drawing.Size(203, 30);
            this.picEvmetorLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picEvmetorLogo.TabIndex = 3;
            this.picEvmetorLogo.TabStop = false;
            this.picEvmetorLogo.Tag = "jalvinoLogo";
            // 
            // prb
            // 
            this.prb.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.prb.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.prb.BorderType = System.Windows.Forms.DockStyle.None;
            this.prb.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.prb.IsFastTot = false;
            this.prb.Location = new System.Drawing.Point(638, 509);
            this.prb.Name = "prb";
            this.prb.RoundeStyle = eShop5POS.RoundStyle.None;
            this.prb.Size = new System.Drawing.Size(119, 67);
            this.prb.TabIndex = 46;
            // 
            // mtxtDate
            // 
            this.mtxtDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mtxtDate.Font = new System.Drawing.Font("宋体", 15F);
            this.mtxtDate.Location = new System.Drawing.Point(446, 155);
            this.mtxtDate.Mask = "00009090";
            this.mtxtDate.Name = "mtxtDate";
            this.mtxtDate.Size = new System.Drawing.Size(83, 23);
            this.mtxtDate.TabIndex = 41;
            this.mtxtDate.Text = "20101226";
            // 
            // FrmLoginLock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(157)))), ((int)(((byte)(173)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.pMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLoginLock";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FrmLoginLock_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLoginLock_FormClosing);
            this.Load += new System.EventHandler(this.FrmLoginLock_Load);
            this.pMain.ResumeLayout(false);
            this.pMain.PerformLayout();
            this.plKeyboard.ResumeLayout(false);
            this.plKeyboard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.plt.ResumeLayout(false);
            this.plt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProductName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoginLogo)).EndInit();
            this.prt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picEvmetorLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
