/*
 * Keeps the point-of-sale screen locked until the cashier who locked it enters their password
 * again. The constructor applies the theme, the logos and screen scaling. Load marks the cashier
 * as locked and fills in their number. Every keypad label feeds picNum_Click by its Tag, and its
 * "login" case runs LoginProcess. LoginProcess checks the password through
 * RetailGlobal.Bll.OperPwd and then compares the local program version with the server's version.
 * LoginParm is shared with FormClosing: closing is cancelled while it is "LOCK" or "SCREEN", so
 * LoginProcess must clear it before calling Close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Diagnostics;
using System.Xml;
using System.IO;

namespace eShop5POS
{
    public partial class FrmLoginLock : Form
    {
        /// <summary>
        /// Stored and returned through FormMain; nothing else in this form reads it.
        /// </summary>
        private FrmMain _formMain;
        /// <summary>
        /// Read by FrmLoginLock_FormClosing to decide whether the window may close; LoginProcess
        /// resets it to an empty string on success.
        /// </summary>
        private string _loginParm;

        #region windwos API
        //锁屏所使用的win32API函数
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern void SetForegroundWindow(IntPtr hwnd);
        #endregion

        /// <summary>
        /// 返回主窗口实例
        /// </summary>
        public FrmMain FormMain
        {
            get
            {
                return _formMain;
            }
            set
            {
                _formMain = value;
            }
        }

        /// <summary>
        /// While this is "LOCK" or "SCREEN", every attempt to close the form is cancelled.
        /// </summary>
        public string LoginParm
        {
            get
            {
                return _loginParm;
            }
            set
            {
                _loginParm = value;
            }
        }

        public FrmLoginLock()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle + " " + Language.GetString("#0251");
            this.Icon = eShop5POS.Properties.Resources.Main64;
            // Fills the primary screen's working area; InitSize later lays out the controls
            // against the full screen bounds.
            this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            //拖动背景反复出
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // Fills the hidden version label with the trade name; the designer sets it invisible.
            lblVersion1.Text = RetailGlobal.TradeName;
            TVersionsImg();

            //根据参数设置隐藏LOGO
            if (RetailGlobal.IsHiddenEvmetorLogo)
            {
                this.picProductName.Visible = false;
                this.lbCompany.Visible = false;
            }

            //自定义登录页LOGO
            TVersionsImg();
            // A non-empty value replaces the bundled logo with an image file. Its first character
            // is dropped and the rest is appended directly to the startup folder with no separator
            // added, so "x\logo.png" becomes StartupPath + "\logo.png".
            string Path = RetailGlobal.Bll.GetSystemVarValue("SysLoginPageLogo");
            if (Path != "")
            {
                this.picLoginLogo.BackgroundImage = null;
                this.picLoginLogo.ImageLocation = Application.StartupPath + Path.Substring(1);
            }

            // Runs last so the scaling works from the final designer positions and the chosen
            // images.
            this.InitSize();
        }

        /// <summary>
        /// Scales the 800x600 design to the primary screen using one uniform factor, the smaller of
        /// the two axis ratios, so nothing is stretched. For 1920x1080 the ratios are 2.4 and 1.8,
        /// so scale = 1.8 and the 1440-wide layout is centred with offsetx = 240.
        /// </summary>
        private void InitSize()
        {
            double scalex = Screen.PrimaryScreen.Bounds.Width / 800d;
            double scaley = Screen.PrimaryScreen.Bounds.Height / 600d;
            double scale = scaley > scalex ? scalex : scaley;

            int height = Screen.PrimaryScreen.Bounds.Height;
            int width = Screen.PrimaryScreen.Bounds.Width;

            // Corner anchors are computed from the unscaled design coordinates before
            // initControlSize moves anything. For 1920x1080, plt at (28,24) maps by integer
            // division to (67,43).
            Point p7 = new Point(this.plt.Location.X * width / 800, this.plt.Location.Y * height / 600);
            // Only the Y of this point is used; the X is recomputed after prt has been resized.
            Point p8 = new Point(width - p7.X - this.prt.Width, this.prt.Location.Y * height / 600);
            Point p9 = new Point((this.prb.Location.X + this.prb.Width) * width / 800, (this.prb.Location.Y + this.prb.Height) * height / 600);

            // Screens 600 pixels high or less skip all scaling and only get the small text-box
            // adjustment at the end of this method.
            if (height > 600)
            {
                double offsetx = (width - 800 * scale) / 2;

                //初始化控件大小
                this.initControlSize(this.pMain, scale, offsetx, 0);
                // Vertical centre of the user icon box after scaling; the user text box is
                // re-centred on it because its height follows its font, not the scale.
                int scaley1 = this.pictureBox1.Location.Y + this.pictureBox1.Height / 2;

                //调整文本的位置
                this.txtUser.Location = new Point(this.txtUser.Location.X, scaley1 - this.txtUser.Height / 2);

                int scaley2 = this.pictureBox2.Location.Y + this.pictureBox2.Height / 2;

                //调整文本的位置
                this.txtPwd.Location = new Point(this.txtPwd.Location.X, scaley2 - this.txtPwd.Height / 2);

                // pMain is stretched to the full screen width while its height stays at 600 *
                // scale, so the side anchors below can sit at the screen edges.
                this.pMain.Location = new Point(0, 0);
                this.pMain.Width = width;

                this.plt.Location = p7;
                this.prt.Location = new Point(width - p7.X - this.prt.Width, p8.Y);
                this.prb.Location = new Point(p9.X - this.prb.Width, p9.Y - this.prb.Height);
                // Keeps the company label 2.5 of its own heights above the bottom of the screen,
                // overriding its scaled Y.
                this.lbCompany.Location = new Point(this.lbCompany.Location.X, Convert.ToInt32(height - 2.5 * this.lbCompany.Height));
                // Puts the tips label under the logo, left-aligned with it, with a gap of 2.5
                // label heights.
                this.lblTips.Location = new Point(picLoginLogo.Location.X, Convert.ToInt32(picLoginLogo.Location.Y + picLoginLogo.Height + 2.5 * this.lblTips.Height));

                // Fonts do not scale with the controls, so they are enlarged by a fixed step
                // instead: +8 points above 768 pixels high, otherwise +5. The digit font goes from
                // 20 to 28 or 25.
                if (height > 768)
                {
                    // The new Font is built from lblNum0's current font before any of the chained
                    // assignments replace it.
                    this.lblNum0.Font = this.lblNum1.Font = this.lblNum2.Font = this.lblNum3.Font = this.lblNum4.Font =
                    this.lblNum5.Font = this.lblNum6.Font = this.lblNum7.Font = this.lblNum8.Font = this.lblNum9.Font =
                    new Font(this.lblNum0.Font.Name, this.lblNum0.Font.Size + 8, this.lblNum0.Font.Style);

                    // The action keys, the vertical login caption and the heading share one font
                    // derived from lblNumBack; lblNumLogin has no text and is left alone.
                    this.lblNumBack.Font = this.lblNumReset.Font = this.lblNumExist.Font = this.lblNumLogin2.Font = this.lblUserLogin.Font =
                    new Font(this.lblNumBack.Font.Name, this.lblNumBack.Font.Size + 8, this.lblNumBack.Font.Style);
                }
                else
                {
                    this.lblNum0.Font = this.lblNum1.Font = this.lblNum2.Font = this.lblNum3.Font = this.lblNum4.Font =
                    this.lblNum5.Font = this.lblNum6.Font = this.lblNum7.Font = this.lblNum8.Font = this.lblNum9.Font =
                    new Font(this.lblNum0.Font.Name, this.lblNum0.Font.Size + 5, this.lblNum0.Font.Style);

                    this.lblNumBack.Font = this.lblNumReset.Font = this.lblNumExist.Font = this.lblNumLogin2.Font = this.lblUserLogin.Font =
                    new Font(this.lblNumBack.Font.Name, this.lblNumBack.Font.Size + 5, this.lblNumBack.Font.Style);
                }

                // Returns so the small-screen nudge below is not applied on top of the scaled
                // layout.
                return;
            }

            // Small-screen case: moves the user text box down 3 pixels and reduces its 28.25-point
            // design font by 5 points.
            this.txtUser.Location = new Point(this.txtUser.Location.X, this.txtUser.Location.Y + 3);
            this.txtUser.Font = new Font(this.txtUser.Font.Name, this.txtUser.Font.Size - 5, FontStyle.Regular);

        }

        /// <summary>
        /// Scales a control and its children about their centres by r. The top-left ends up near
        /// Location * r, with Convert.ToInt32 rounding. For example, lblNum1 at (2,227) sized 79x55
        /// with r = 1.8 has centre (41,254), which becomes (73.8,457.2); its size becomes 142.2x99,
        /// so it lands at (3,408) with size 142x99.
        /// </summary>
        private void initControlSize(Control col, double r, double offsetx, double offsety)
        {
            int x = col.Location.X + col.Width / 2;
            int y = col.Location.Y + col.Height / 2;

            double newx = r * x;
            double newy = r * y;

            double newSizeWidth = col.Width * r;
            double newSizeHeight = col.Height * r;

            double x1 = newx - newSizeWidth / 2;
            double y1 = newy - newSizeHeight / 2;

            // Only direct children of pMain get the horizontal offset that centres the layout;
            // nested controls use coordinates relative to their already scaled parent. pMain
            // itself has the form as its parent and is placed without an offset.
            if (col.Parent.Name == "pMain")
            {
                if (col.Name == "lbCompany")
                {
                    // The company label is centred on the full screen width using its width before
                    // this call resizes it.
                    col.Location = new Point((Screen.PrimaryScreen.Bounds.Width - col.Width) / 2,Convert.ToInt32( y1 + offsety));
                }
                else
                {
                    col.Location = new Point(Convert.ToInt32(x1 + offsetx), Convert.ToInt32(y1 + offsety));
                }
            }
            else
            {
                col.Location = new Point(Convert.ToInt32( x1 ), Convert.ToInt32(y1));
            }

            col.Width = Convert.ToInt32( newSizeWidth );
            col.Height = Convert.ToInt32( newSizeHeight );

            // Children are scaled after the parent so their positions stay relative to its new
            // size.
            foreach (Control ctl in col.Controls)
            {
                initControlSize(ctl, r, offsetx, offsety);
            }
        }

        #region 私有函数

        /// <summary>
        /// 根据设置界面中，回显用户选择的界面背景、LOGO、流量版等信息
        /// </summary>
        private void TVersionsImg()
        {
            // Sets the form colour and keypad image from PosColorChoose. This first test is not
            // chained to the rest, so for "0" the else-if chain still runs. It then overrides the
            // colour when TradeVersions is "2" (red keypad) or "6" (blue with the yellow keypad).
            if (RetailGlobal.PosColorChoose == "0")
            {
                this.BackColor = System.Drawing.Color.FromArgb(255, 218, 180);
                this.plKeyboard.BackgroundImage = eShop5POS.Properties.Resources.login_keyboard_green;

            }
            // "1" falls into this branch and skips the remaining alternatives.
            if (RetailGlobal.PosColorChoose == "1")
            {
                this.BackColor = System.Drawing.Color.FromArgb(101, 173, 63);
                this.plKeyboard.BackgroundImage = eShop5POS.Properties.Resources.login_keyboard_green;

            }

            else if ((RetailGlobal.TradeVersions == "2" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "2")
            {
                this.BackColor = System.Drawing.Color.FromArgb(255, 0, 100);
                this.plKeyboard.BackgroundImage = eShop5POS.Properties.Resources.login_keyboard_red;

            }
            else if (RetailGlobal.PosColorChoose == "7")
            {
                this.BackColor = System.Drawing.Color.FromArgb(230, 148, 26); 
                this.plKeyboard.BackgroundImage =   eShop5POS.Properties.Resources.login_keyboard_yellow ;
            }
            else if (RetailGlobal.PosColorChoose == "8")//黑色主题
            {
                this.BackColor = System.Drawing.Color.FromArgb(54, 54, 52);
                this.plKeyboard.BackgroundImage = eShop5POS.Properties.Resources.login_keyboard_yellow;
            }

            else if (RetailGlobal.PosColorChoose == "99")
            {
                // PosColorDiy is expected as "r,g,b", such as "30,144,255". Unparseable parts
                // become 0 through SIString.TryInt. Any other number of parts gives the default
                // green. Color.FromArgb throws for a component outside 0–255.
                string colorl = RetailGlobal.PosColorDiy;
                string[] colorss = colorl.Split(',');
                // Clears the form's own background image, not the keypad image.
                this.BackgroundImage = null;
                if (colorss.Length == 3)
                {

                    int colorR = SIString.TryInt(colorss[0]);
                    int colorG = SIString.TryInt(colorss[1]);
                    int colorB = SIString.TryInt(colorss[2]);
                    this.BackColor = System.Drawing.Color.FromArgb(colorR, colorG, colorB);
                }
                else
                {
                    this.BackColor = System.Drawing.Color.FromArgb(101, 173, 63);

                }
                this.plKeyboard.BackgroundImage = Properties.Resources.login_keyboard_green;
            }
            else if (RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0" || RetailGlobal.PosColorChoose == "6")
            {
                this.BackColor = System.Drawing.Color.FromArgb(10, 100, 200);
                this.plKeyboard.BackgroundImage = Properties.Resources.login_keyboard_yellow;
            }

            //logo
            switch (RetailGlobal.TradeVersions)
            {

                // The logo follows TradeVersions alone. Values not listed keep the designer's
                // image, and the constructor can still replace it with the custom SysLoginPageLogo
                // file.
                case "2":
                    this.picLoginLogo.BackgroundImage = Properties.Resources.login_logo_myb;
                    break;
                case "3":
                    this.picLoginLogo.BackgroundImage = Properties.Resources.login_logo_bzb;
                    break;
                case "4":
                    this.picLoginLogo.BackgroundImage = Properties.Resources.login_logo_bzb;
                    break;
                case "5":
                    this.picLoginLogo.BackgroundImage = Properties.Resources.login_logo_bzb;
                    break;
                case "6":
                    this.picLoginLogo.BackgroundImage =Properties.Resources. login_logo_bldb;
                    break;
                case "7":
                    this.picLoginLogo.BackgroundImage = Properties.Resources.login_logo_bzb;
                    break;
                case "8":
                    this.picLoginLogo.BackgroundImage = Properties.Resources.login_logo_xls;
                    break;
                default:
                    break;
            }
        }
        #endregion

        private void FrmLoginLock_Load(object sender, EventArgs e)
        {
            // Global lock flag; LoginProcess resets it to an empty string after a successful
            // unlock.
            RetailGlobal.CashierStatus = "LOCK";
            lblTips.Visible = true;
            // The tips text is a localized format string that receives the locked cashier's
            // number.
            lblTips.Text = string.Format(Language.GetString("#0253"), RetailGlobal.CashierNo);
            // Pre-fills the cashier number; txtUser_Enter moves focus away from it, so only the
            // password is typed.
            txtUser.Text = RetailGlobal.CashierNo;
            txtPwd.Focus();
        }

        /// <summary>
        /// Blocks every close path, including Alt+F4, while the lock parameter is set.
        /// </summary>
        private void FrmLoginLock_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._loginParm == "LOCK" || this._loginParm == "SCREEN")
                e.Cancel = true;
        }


        private void FrmLoginLock_Activated(object sender, EventArgs e)
        {
            this.txtUser.ImeMode = ImeMode.Close;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.LoginProcess();
        }

        /// <summary>
        /// The exit key only shows a message; the form stays open.
        /// </summary>
        private void btnEsc_Click(object sender, EventArgs e)
        {
            MessageBox.Show("锁屏状态下不允许退出！", RetailGlobal.AppTitle);
        }
        private void txtPwd_Enter(object sender, EventArgs e)
        {
            this.txtPwd.SelectAll();
            // The sender here is the text box, not a LabelEx, so picNum_Click returns at once.
            this.picNum_Click(sender, e);
        }

        /// <summary>
        /// The on-screen keypad handler. Each key is identified by its Tag, and a Tag that is
        /// missing or blank is ignored.
        /// </summary>
        private void picNum_Click(object sender, EventArgs e)
        {
            LabelEx pboxSender = sender as LabelEx;
            if (pboxSender == null)
                return;

            string intNumber = SIString.TryStr(pboxSender.Tag).Trim();
            if (intNumber == string.Empty)
                return;

            switch (intNumber.ToLower())
            {
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                    // Digits are sent as keystrokes to whichever control has focus, normally
                    // txtPwd, so MaxLength and password masking still apply.
                    SendKeys.Send(intNumber.ToLower());
                    break;
                case "back":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                case "reset":
                    // Clears only the box that currently has focus; if neither has focus, nothing
                    // is cleared.
                    if (this.txtUser.Focused)
                        this.txtUser.Text = string.Empty;

                    if (this.txtPwd.Focused)
                        this.txtPwd.Text = string.Empty;
                    break;
                // Both lblNumLogin and lblNumLogin2 carry this tag, so the overlapping caption and
                // the key area behave the same.
                case "login":
                    btnOK_Click(null, null);
                    break;
                case "exist":
                    btnEsc_Click(null, null);
                    break;
                default:
                    break;
            }
        }

        private void LoginProcess()
        {
            // Only a truly empty box is rejected here; the text is trimmed only when passed to
            // OperPwd.
            if (this.txtPwd.Text.Length == 0)
            {
                MessageBox.Show("请输入收银员密码！", RetailGlobal.AppTitle);
                this.txtPwd.Focus();
                return;
            }

            int state = RetailGlobal.Bll.OperPwd(RetailGlobal.CashierNo, this.txtPwd.Text.Trim());
            // OperPwd returns -1 for a wrong password. The box is cleared so the next attempt
            // starts empty.
            if (state == -1)
            {
                MessageBox.Show("密码输入错误，请重新输入！", RetailGlobal.AppTitle);
                this.txtPwd.Focus();
                this.txtPwd.Text = "";
                return;
            }

            #region 检查网站最新程序版本
            string newVersion = "";
            // GetCheckVersion returns false only when the server reports a newer version. In that
            // case the whole process is killed after the message instead of unlocking.
            if (!this.GetCheckVersion(ref newVersion))
            {
                if (MessageBox.Show("检测到有新版本程序[" + newVersion + "]，将关闭系统，请重新登录升级！", RetailGlobal.AppTitle
                    , MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    System.Diagnostics.Process curProcess =System.Diagnostics.Process.GetCurrentProcess();
                    curProcess.Kill();
                    return;
                }
            }
            #endregion

            // Must be cleared before Close, or FrmLoginLock_FormClosing would cancel the close.
            this.LoginParm = "";
            RetailGlobal.CashierStatus = "";
            // Setting DialogResult lets a caller that showed this form modally see the unlock as
            // OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void txtUser_Enter(object sender, EventArgs e)
        {
            // Focus is handed to the password box at once, so the cashier number cannot be edited
            // from the keyboard or keypad.
            this.txtUser.ImeMode = ImeMode.Close;
            this.txtPwd.Focus();
        }

        private void txtPwd_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits the password, the same as the login key.
            if (e.KeyCode == Keys.Enter)
                btnOK_Click(null, null);
        }
        /// <summary>
        /// 获取服务端信息
        /// </summary>
        /// <returns>服务器版本号</returns>
        private static string GetServerVersion(string serverUrl, string fileName)
        {
            // The proxy is disposed in the finally block whether the call succeeds or throws.
            eShop5POS.WebServicePosInfo.PosService posService = new eShop5POS.WebServicePosInfo.PosService();
            try
            {
                bool isFor4DotVersion = CheckFor4DotVersion();

                posService.Url = serverUrl + "ProCode/Rtm/PosService.asmx";
                // serverUrl must end with a slash because the service path is appended directly. A
                // URL containing "/eshop4ws/", in any case, gets PosService.asmx appended to it
                // directly; any other URL gets ProCode/Rtm/PosService.asmx.
                if (serverUrl.ToLower().Contains("/eshop4ws/"))
                    posService.Url = serverUrl + "PosService.asmx";
                else
                    posService.Url = serverUrl + "ProCode/Rtm/PosService.asmx";

                // The framework flag is sent along with the file name, so the server can choose
                // which version to report.
                return posService.GetPosVersionByFramework(fileName, isFor4DotVersion);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posService.Dispose();
            }
        }



        /// <summary>
        /// 比较服务器与本机版本号是否一致
        /// </summary>
        /// <param name="severV">服务器版本</param>
        /// <param name="localV">本地版本</param>
        /// <returns></returns>
        private bool CheckVersion(string severV, string localV)
        {
            // Returns true only when both strings, with "V4" and "V3" removed, parse as non-zero
            // ints and the server value is larger. For example, "V4 20130501" against "20120101"
            // is true, and equal values are false.
            if (severV == null || localV == null)
            {
                return false;
            }

            //去掉V3 去掉V4
            severV = severV.Replace("V4", string.Empty).Replace("V3", string.Empty).Trim();
            localV = localV.Replace("V4", string.Empty).Replace("V3", string.Empty).Trim();

            // Values that do not fit in an int, or are not plain digits, parse as 0 here and so
            // never signal an upgrade.
            if (TryInt(severV, 0) == 0 || TryInt(localV, 0) == 0)
            {
                return false;
            }

            if (TryInt(severV, 0) > TryInt(localV, 0))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Reads the last subkey name under the NDP registry key, removes its first character and
        /// parses the rest as a number. For example, "v4.0" gives 4.0, so the result is true. A
        /// name that does not parse gives false.
        /// </summary>
        private static bool CheckFor4DotVersion()
        {
            //判断有没有.net framework 4.0 
            Microsoft.Win32.RegistryKey parentKey = Microsoft.Win32.Registry.LocalMachine.
                 OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP");
            string[] keys = parentKey.GetSubKeyNames();
            int SP = Convert.ToInt32(parentKey.OpenSubKey(keys[keys.Length - 1]).GetValue("SP", 0));
            double frameworkVersion = 0;

            bool isFor4DotNet = double.TryParse(keys[keys.Length - 1].Remove(0, 1), out frameworkVersion) ? frameworkVersion >= 4 : false;

            return isFor4DotNet;
        }

        /// <summary>
        /// 尝试将object转换为int，转换不成功的用decInt值代替
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="decInt">当前转换出错所代替的Int默认值</param>
        /// <returns></returns>
        public int TryInt(object obj, int decInt)
        {
            int returnDec = 0;
            // null, DBNull and the empty string all return the supplied default without trying to
            // parse.
            if (object.Equals(obj, DBNull.Value) || obj == null || object.Equals(obj, string.Empty))
            {
                return decInt;
            }

            if (int.TryParse(obj.ToString(), out returnDec))
            {
                return returnDec;
            }
            else
            {
                return decInt;
            }
        }

        /// <summary>
        /// Returns an empty string when Application.xml is not in the startup folder;
        /// GetCheckVersion treats that as "no check needed".
        /// </summary>
        private string GetServerName()
        {

            string serverUrl = "";
            string filepath = Application.StartupPath;

            if (File.Exists(filepath + "\\Application.xml"))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Stops the loader from resolving external resources referenced by the file.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filepath + "\\Application.xml");
                XmlNamespaceManager mgr = new XmlNamespaceManager(xmlDoc.NameTable);
                // Reads the ServerUrl element directly under applicationConfig.
                XmlNode node = xmlDoc.SelectSingleNode("applicationConfig/ServerUrl", mgr);
                serverUrl = node.InnerText;
            }

            return serverUrl;
        }

        private string GetProductVersion()
        {
            string fileName = "POS.net.exe";
            string filepath = Application.StartupPath;
            string updatefilename = "AutoUpdate.xml";
            string version = "20120101";

            if (File.Exists(filepath + "\\" + fileName))
            {
                FileVersionInfo FVI = FileVersionInfo.GetVersionInfo(filepath + "\\" + fileName);
                // The local version string is taken from the Comments field of the executable's
                // version info, not from its file version.
                return FVI.Comments;
            }
            else
            {
                // When the executable is missing, the update descriptor is deleted and a fixed
                // fallback version is returned.
                if (File.Exists(filepath + "\\" + updatefilename))
                    File.Delete(filepath + "\\" + updatefilename);
                return version;
            }
        }

        /// <summary>
        /// Returns true when no upgrade is needed. That covers a missing server URL, a failed
        /// service call (the exception is swallowed and serverVersion stays empty) and an empty
        /// reply. It returns false only when CheckVersion finds the server newer, and serverVersion
        /// passes the reported version back for the message.
        /// </summary>
        private bool GetCheckVersion(ref string serverVersion)
        {
            string fileName = "POS.net.exe";

            //连接服务器
            string serverUrl = GetServerName();

            if (serverUrl == string.Empty)
            {
                return true;
            }

            try
            {
                serverVersion = GetServerVersion(serverUrl, fileName);

            }
            catch
            { }
            if (serverVersion == string.Empty)
            {
                return true;
            }
            //检测本地版本
            string localVersion = this.GetProductVersion();

            if (this.CheckVersion(serverVersion, localVersion))
                return false;
            else
                return true;
        }
    }
}
