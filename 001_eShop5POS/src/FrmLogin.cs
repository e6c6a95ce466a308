/*
 * Runs the full-screen cashier login. It checks a four-character cashier number and password
 * against server, database-version and licence checks, then hides itself while a modal sales
 * window runs and shows itself again when that window closes. The mode string in LoginParm decides
 * whether the form acts as a first login, a lock or screen-saver unlock, a shift change or a
 * return, and the key handler, the closing handler and the logout path all read it. initSysInfo
 * fills the form from global retail state, including the current shift and its start date, and
 * runs again after each sales session. Keys and the on-screen keypad both lead into LoginProcess
 * and LogoutProcess. The cashier number, shift number and online thread it writes into
 * RetailGlobal are shared with the rest of the program.
 */
using System;
using eShop5POS.Common;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using eShop5POS.Commen;

namespace eShop5POS
{
    public partial class FrmLogin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Show command passed to ShowWindow when the closing handler brings another window to the
        /// front.
        /// </summary>
        const int SW_SHOWNORMAL = 1;
        /// <summary>
        /// Set from the constructor argument by an 'as' cast, so it is null when the caller passes
        /// any other kind of form; the logout path writes IsLogined on it before closing.
        /// </summary>
        private FrmBackground _frmBack;
        public FrmMain FormMain { get; set; }

        /// <summary>
        /// Mode of this login screen; the code compares it with "LOCK", "SCREEN", "RETURN",
        /// "CHANGE" and "RETURN LOGIN", and SetupSelectedEnter clears it.
        /// </summary>
        private string _loginParm;
        public string LoginParm { get => _loginParm; set => _loginParm = value; }

        /// <summary>
        /// Status text handed to the user-login call: set to the screen-saver value when a cashier
        /// is already known, otherwise empty.
        /// </summary>
        private string _posStatus;
        /// <summary>
        /// Failed-password count that lasts for the life of the form; the fourth failure forces a
        /// logout.
        /// </summary>
        private int _tryPwdTimes;
        /// <summary>
        /// Set by F1 so that a successful login opens the setup chooser instead of the sales
        /// window.
        /// </summary>
        private bool _isEnterSetup;
        /// <summary>
        /// Set by F2 and consumed in SetupSelectedEnter, which downloads data before opening the
        /// sales window.
        /// </summary>
        private bool _isEnterToDownloadData;
        public FrmLogin(System.Windows.Forms.Form frm)
        {
            // Controls must exist before initSysInfo and the logo code below touch them.
            InitializeComponent();
            // Kept so that logout can mark the background form as no longer logged in.
            _frmBack = frm as FrmBackground;
            Text = "登录";
            Icon = Properties.Resources.Main64;

            // LoginParm can only be assigned after this constructor returns, so this pass always
            // sees it as null; the Load handler runs the pass again for lock and screen modes.
            initSysInfo(true);

            TVersionsImg();
            // An empty setting keeps the built-in logo image.
            var LoginPageLogoPath = RetailGlobal.Bll.GetSystemVarValue("SysLoginPageLogo");
            if (LoginPageLogoPath != "")
            {
                picLoginLogo.BackgroundImage = null;
                // The first character of the configured path is dropped and the rest is appended
                // to the program folder.
                picLoginLogo.ImageLocation = Application.StartupPath + LoginPageLogoPath.Substring(1);
            }

            // The operation logger is shared program-wide and created only once, by the first
            // login form; later instances reuse it.
            if (RetailGlobal.OperLogger == null)
            {
                RetailGlobal.LogAutoResetEvent = new AutoResetEvent(false);
                RetailGlobal.OperLogger = new eShop5POS.Common.LoggerQueue<eShop5POS.Common.LoggerModel>(RetailGlobal.LogAutoResetEvent);
                // Each queued log entry is handed to the business layer for writing once the queue
                // thread is started.
                RetailGlobal.OperLogger.Handler += RetailGlobal.Bll.WriteRetailLog;
                RetailGlobal.OperLogger.Start();
            }
            if (!RetailGlobal.IsJSFInitSuccess && RetailGlobal.IsOpenJsf)
            {
                MessageBox.Show("慧眼识人初始化失败！");
            }
        }
        private void TVersionsImg()
        {
            int hgh = Screen.PrimaryScreen.Bounds.Height;
            var color = RetailGlobal.SysColorChoose;
        }
        private void controlOffsets(Control col, double offset, double rate, string direction)
        {//自适应
            int toth = Screen.PrimaryScreen.Bounds.Height;                                        //获取屏幕高度
            int totw = Screen.PrimaryScreen.Bounds.Width;                                         //获取屏幕宽度
            int x = col.Location.X;
            int y = col.Location.Y;
            switch (direction)
            {
                case "right":
                case "left":
                    x = System.Convert.ToInt32(x * totw / (800 * rate));                         //rate0.7时，图片放大坐标放大，1.3
                    break;
                case "up":
                case "down":
                    y = System.Convert.ToInt32(y * toth / (600 * rate));
                    break;
            }
            col.Location = new Point(x, y);
        }
        private void initControlSize(Control col, double r, double offsetx, double offsety)
        {//图片自适应
            #region 菜单、Label控件的离屏幕尺寸小于整体尺寸
            //图片缩放
            int center_x = col.Location.X + col.Width / 2;                                                                //获取中心点X坐标
            int center_y = col.Location.Y + col.Height / 2;                                                               //获取中心点Y坐标
            double x_new = r * center_x;
            double y_new = r * center_y;
            double width_new = col.Width * r;
            double height_new = col.Height * r;
            double offset_x = x_new - width_new / 2.0;
            double offset_y = y_new - height_new / 2.0;
            #endregion
            // Only direct children of the main panel get the extra offsets; nested controls stay
            // relative to their own parent.
            if (col.Parent.Name == "pMain")
            {
                if (col.Name == "lbCompany")
                {
                    // The company label is centred horizontally on the whole screen rather than
                    // scaled.
                    col.Location = new Point((Screen.PrimaryScreen.Bounds.Width - col.Width) / 2, System.Convert.ToInt32(offset_y + offsety));
                }
                else
                {
                    col.Location = new Point(System.Convert.ToInt32(offset_x + offsetx), System.Convert.ToInt32(offset_y + offsety));
                }

            }
            else
            {
                col.Location = new Point(System.Convert.ToInt32(offset_x), System.Convert.ToInt32(offset_y));
            }
            col.Width = System.Convert.ToInt32(width_new);
            col.Height = System.Convert.ToInt32(height_new);
            foreach (Control control in col.Controls)
            {
                // Recursion applies the same factor to nested controls, so sizes stay proportional
                // inside each panel.
                initControlSize(control, r, offsetx, offsety);
            }
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            // Focus goes to the cashier number first; the lock branch below moves it to the
            // password because the number is already filled in.
            txtUser.Focus();
            if (_loginParm == "LOCK" || _loginParm == "SCREEN")
            {
                // Repeats the form setup now that LoginParm is known, which disables the cashier
                // number and shows the lock message.
                initSysInfo(false);
                txtPwd.Focus();
            }
        }

        private void FrmLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While locked, closing is refused; SetupSelectedEnter clears the mode before it calls
            // Close, so only a successful unlock can close the form.
            if (_loginParm == "LOCK" || _loginParm == "SCREEN")
            {
                e.Cancel = true;
                return;
            }

            try
            {
                if (RetailGlobal.IsConnectonServer)
                {
                    // When records are still waiting for upload, the data-transfer window is found
                    // by its title and brought forward, and the cashier must confirm before the
                    // program exits.
                    decimal count = RetailGlobal.Bll.GetUnUploadCount();
                    if (count > 0)
                    {
                        IntPtr winHandle = FindWindow(null, "eShop考拉母婴6 数据传输");
                        // FindWindow returns zero when no window has that title; the confirmation
                        // below is still shown.
                        if (winHandle != IntPtr.Zero)
                        {
                            ShowWindow(winHandle, SW_SHOWNORMAL);
                            SetForegroundWindow(winHandle);
                        }
                        if (MessageBox.Show(
                            "为确保数据能成功同步至服务器，请等待数据传输程序将数据传输完毕，\r\n或手动点击[即时处理]进行上传数据后再退出！\r\n\r\n" + "                          确定要退出前台吗？ ", RetailGlobal.AppTitle, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
            catch { }
            //退出程序后处理[关机或关显示器]
            string Shutdown = Gfunc.GetLocalSysParam("pos", "posshutdown", "0", RetailGlobal.InitFile);
            // The setting is either a bare type or "type/minutes"; for example "1/30" gives type
            // "1" and 30 * 60 = 1800 seconds before shutdown.
            if (Shutdown.IndexOf('/') != -1)                                                                   //关机或关屏,有时间设定
            {
                string ShutType = Shutdown.Substring(0, 1);                                         //类型：1关机、2关屏
                // Substring(2) skips the type character and the slash, so the type must be exactly
                // one character.
                decimal sec = Shutdown.Substring(2).TryDec() * 60;
                if (ShutType.Equals("1"))
                {
                    // -f forces running programs to close, -s shuts down and -t gives the delay in
                    // seconds.
                    System.Diagnostics.Process.Start(new ProcessStartInfo
                    {
                        FileName = "shutdown.exe",
                        Arguments = "-f -s -t " + sec
                    });

                }
            }
            else
            {
                // Without a slash, only the value "1" shuts down at once; any other value leaves
                // the machine running.
                if (Shutdown.Equals("1"))
                {
                    System.Diagnostics.Process.Start(new ProcessStartInfo
                    {
                        FileName = "shutdown.exe",
                        Arguments = "-f -s -t 0"
                    });
                }
            }
        }

        private void FrmLogin_Activated(object sender, EventArgs e)
        {
            // Input-method conversion is switched off each time the form is activated, so only
            // direct key input reaches the cashier-number box.
            txtUser.ImeMode = ImeMode.Close;
        }

        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // In return mode no credentials are checked: Escape and Enter both reopen the sales
            // window, and every other key is ignored.
            if (LoginParm == "RETURN")
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        SetupSelectedEnter();
                        return;
                    case Keys.Return:
                        SetupSelectedEnter();
                        return;
                    default:
                        return;
                }
            }

            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        // Escape cannot log out of a locked screen.
                        if (_loginParm == "LOCK" || _loginParm == "SCREEN") { return; }
                        LogoutProcess();
                        return;
                    }
                case Keys.F1:
                    {
                        // The setup flag must be set before LoginProcess, which checks it after
                        // the credentials pass.
                        IsEnterSetupShift(true);
                        picSetup.Refresh();
                        LoginProcess();
                        return;
                    }
                case Keys.F2:                                   //下载数据
                    {
                        // The flag survives until SetupSelectedEnter reads it, so the download
                        // happens only after a successful login.
                        _isEnterToDownloadData = true;
                        LoginProcess();
                        return;
                    }
                case Keys.Return:
                    {
                        // Enter in the cashier-number box moves to the password box; Enter
                        // anywhere else submits.
                        if (txtUser.Focused)
                        {
                            txtPwd.Focus();
                            return;
                        }
                        LoginProcess();
                        break;
                    }
                case Keys.F3:
                    break;
                case Keys.F4:
                    break;
                default:
                    return;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            LoginProcess();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            LogoutProcess();
        }

        private void txtUser_Enter(object sender, EventArgs e)
        {
            txtUser.ImeMode = ImeMode.Close;
            txtUser.SelectAll();
        }

        private void txtPwd_Enter(object sender, EventArgs e)
        {
            txtPwd.SelectAll();
        }

        private void picSetup_Click(object sender, EventArgs e)
        {
            // Clicking setup behaves exactly like pressing F1.
            var key = new KeyEventArgs(Keys.F1);
            FrmLogin_KeyDown(sender, key);
        }
        /// <summary>
        /// 下载数据按钮事件
        /// </summary>
        private void labelDownLoad_Click(object sender, EventArgs e)
        {
            // Behaves exactly like pressing F2.
            var key = new KeyEventArgs(Keys.F2);
            FrmLogin_KeyDown(sender, key);
        }

        /// <summary>
        /// Handles every keypad label, told apart by its Tag. MouseDown is used because a label
        /// cannot take focus, so the text box that had focus keeps it and receives the keys sent.
        /// </summary>
        private void picNum_MouseDown(object sender, MouseEventArgs e)
        {
            LabelEx temp = sender as LabelEx;
            if (temp == null)
            {
                return;
            }
            // Labels with no tag text are ignored.
            var tag = temp.Tag.TryStr().Trim();
            if (tag == string.Empty)
            {
                return;
            }
            switch (tag.ToLower())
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
                    // The digit is typed into whichever text box has focus.
                    SendKeys.Send(tag.ToLower());
                    break;
                case "back":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                case "reset":
                    {
                        // Only the box that has focus is cleared; if neither has focus, nothing
                        // changes.
                        if (txtUser.Focused)
                        {
                            txtUser.Text = string.Empty;
                        }
                        if (txtPwd.Focused)
                        {
                            txtPwd.Text = string.Empty;
                        }
                        break;
                    }
                case "login":
                    {
                        // The button handlers ignore both arguments, so passing null is enough
                        // here.
                        btnOK_Click(null, null);
                        break;
                    }
                case "exist":
                    {
                        btnCancel_Click(null, null);
                        break;
                    }
            }
        }

        /// <summary>
        /// Fills the form from global state. isOnLoad is true only on the first call from the
        /// constructor; later calls after Load or after a sales session skip the steps meant only
        /// for first display.
        /// </summary>
        private void initSysInfo(bool isOnLoad)
        {
            lblVersion1.Text = RetailGlobal.TradeName;

            //班次或日期登陆
            if (!RetailGlobal.IsShiftCtrl)
            {
                if (isOnLoad)
                {
                    mtxtDate.Visible = false;
                    cbShift.Visible = false;
                }
            }

            //可登陆信息
            lblTips.Visible = false;
            // A four-character cashier number means a cashier is already signed in, so the screen
            // either unlocks for that cashier or is locked to that cashier number.
            if (RetailGlobal.CashierNo.Length == 4)                                                                         //有登陆人员，格式是数字的，
            {
                if (RetailGlobal.CashierStatus.ToUpper() == "LOCK" || LoginParm == "LOCK" || LoginParm == "SCREEN")         //且是屏保登陆
                {
                    btnCancel.Visible = false;
                    // Removing the cancel button stops Escape from closing the form through it
                    // while locked.
                    CancelButton = null;
                    // The localised text is a format string that receives the locked cashier
                    // number.
                    lblTips.Text = string.Format(Language.GetString("#0253"), RetailGlobal.CashierNo);
                    lblTips.Visible = true;
                    txtUser.Enabled = false;
                    txtUser.Text = RetailGlobal.CashierNo;
                    mtxtDate.Visible = false;
                    cbShift.Visible = false;
                    _posStatus = "屏保登录";
                }
                else if (LoginParm == "CHANGE")
                {//交班登录
                    // In shift-change mode another cashier may sign in, so the number box stays
                    // editable and the cancel button gets the text that LogoutProcess treats as
                    // close-without-asking.
                    btnCancel.Text = Language.GetString("#0256");
                    txtUser.Enabled = true;
                    _posStatus = "";
                }
                else                                                                        //有登陆人员，非屏保登陆，锁定用户
                {
                    txtUser.Text = RetailGlobal.CashierNo;
                    txtUser.Enabled = false;
                    _posStatus = "屏保登录";
                }
            }
            else
            {
                if (isOnLoad)
                {
                    // With no cashier signed in, the cancel button gets the same text, so exit
                    // closes without a confirmation question.
                    btnCancel.Text = Language.GetString("#0256");
                    _posStatus = "";
                }
            }
            //培训状态
            if (isOnLoad && RetailGlobal.IsStudyFlag && _loginParm != "LOCK" && _loginParm != "SCREEN")
            {
                // The training-mode suffix is added only once, on first display, and never to the
                // lock screen.
                this.Text = this.Text + Language.GetString("#0255");
            }
            //班次名称
            if (RetailGlobal.IsShiftCtrl)
            {
                // Shift detection uses the program's reference time, not a fresh clock reading.
                DateTime dt = RetailGlobal.DefDateTime;
                DateTime st;
                DateTime et;
                DateTime dtBegin = new DateTime();
                string startDate = "";
                string shiftCode = "";
                // Shifts 1 to 4 are tried in order and the first whose time range contains the
                // current time is selected.
                for (int i = 1; i <= 4; i++)                                                                                                        //先由服务器取 4个班制的起止时间
                {
                    switch (i)
                    {
                        case 1:
                            st = RetailGlobal.ShiftStartTimeM;
                            et = RetailGlobal.ShiftEndTimeM;
                            break;
                        case 2:
                            st = RetailGlobal.ShiftStartTimeA;
                            et = RetailGlobal.ShiftEndTimeA;
                            break;
                        case 3:
                            st = RetailGlobal.ShiftStartTimeN;
                            et = RetailGlobal.ShiftEndTimeN;
                            break;
                        case 4:
                            st = RetailGlobal.ShiftStartTimeR;
                            et = RetailGlobal.ShiftEndTimeR;
                            break;
                        default:
                            st = RetailGlobal.ShiftStartTimeM;
                            et = RetailGlobal.ShiftEndTimeM;
                            break;
                    }
                    // A shift whose start or end hour is 0 is treated as not configured and
                    // skipped; day 1 or 2 on the stored times shows whether that time falls on the
                    // first day or the next one.
                    if (st.Day <= et.Day && et.Hour > 0 && st.Hour > 0)                                                                             //等于0，说明未设置班次时间
                    {
                        // The start date is rewritten on every configured shift, and the loop
                        // stops right after the matching one. If the matching shift's own branch
                        // sets nothing, the date set for an earlier shift is kept.
                        if (i == 1)
                        {                                                                                                                   //早班第1天对齐,人员设置最大为晚上11:59，最小值为01:01
                            // A first shift starting at noon or later belongs to the next business
                            // day once the current time passes its start.
                            if (st.Hour >= 12)
                            {                                                                                        //08:00:00~08:00:00 24小时
                                if (dt.TimeOfDay > st.TimeOfDay)
                                {
                                    startDate = dt.Date.AddDays(1).ToString("yyyyMMdd");
                                }
                                if (st.Day == 1 && et.Day == 2)
                                {                                                                                 //当前班制为早班，并且起止时间已是隔天并且当前前台时间小于交班时间，则当前就是早班
                                    if (dt.TimeOfDay < et.TimeOfDay)
                                    {
                                        startDate = dt.ToString("yyyyMMdd");
                                    }
                                }
                                else
                                {
                                    startDate = dt.Date.AddDays(1).ToString("yyyyMMdd");
                                }
                            }
                            else
                            {                                                                                                               //23:00:00~08:00:00
                                // A first shift starting before noon is dated today.
                                startDate = dt.ToString("yyyyMMdd");
                            }
                        }
                        if (i == 2 || i == 3)
                        {                                                                                                            //中班、晚班第1天对齐
                            // Equal start and end times of day give today as the start date.
                            if (st.TimeOfDay == et.TimeOfDay)
                            {                                                                                                    //如果早班交班时间与中班上班时间相同，则开班日期相同
                                startDate = dt.ToString("yyyyMMdd");
                            }
                        }
                        if (i == 2 || i == 3)
                        {                                                                                                            //中班、晚班开始日期
                            if (st.Day == 1 && et.Day == 2)
                            {                                                                                                //06:00:00~22:00:00
                                // Shift 2 spanning into the next day: after its start it is dated
                                // tomorrow, but before its end the date goes back to today.
                                if (i == 2)
                                {
                                    if (dt.TimeOfDay >= st.TimeOfDay)
                                    {
                                        startDate = dt.Date.AddDays(1).ToString("yyyyMMdd");
                                    }
                                    if (dt.TimeOfDay < et.TimeOfDay)
                                    {
                                        startDate = dt.ToString("yyyyMMdd");
                                    }
                                }
                                // Shift 3 spanning into the next day: after its start it is dated
                                // today, and in the early hours before its end it belongs to
                                // yesterday.
                                if (i == 3)
                                {
                                    if (dt.TimeOfDay >= st.TimeOfDay)
                                    {
                                        startDate = dt.ToString("yyyyMMdd");
                                    }
                                    if (dt.TimeOfDay < et.TimeOfDay)
                                    {
                                        startDate = dt.Date.AddDays(-1).ToString("yyyyMMdd");
                                    }
                                }
                            }
                        }
                        if (i == 4)
                        {                                                                                                            //预留班次开始日期
                            // dtBegin is a default DateTime, so its time of day is midnight; this
                            // branch fires when shift 4 ends exactly at midnight.
                            if (et.TimeOfDay == dtBegin.TimeOfDay)
                            {                                                                               //如果晚班交班时间与预留班上班时间相同
                                startDate = dt.ToString("yyyyMMdd");
                            }
                            if (et.Hour > 12)
                            {
                                startDate = dt.ToString("yyyyMMdd");
                            }
                            else
                                if (st.Day == 1 && et.Day == 2)
                            {
                                if (dt.TimeOfDay > st.TimeOfDay)
                                {
                                    startDate = dt.ToString("yyyyMMdd");
                                }
                                if (dt.TimeOfDay < et.TimeOfDay)
                                {
                                    startDate = dt.Date.AddDays(-1).ToString("yyyyMMdd");
                                }
                            }
                            else
                                if (st.Day == 2 && et.Day == 2)
                            {
                                startDate = dt.Date.AddDays(-1).ToString("yyyyMMdd");
                            }
                            else
                            {
                                startDate = dt.ToString("yyyyMMdd");
                            }
                        }
                        // A range that does not cross midnight matches when start <= now < end;
                        // for example, 08:00 to 16:00 at 10:30 selects index 0 and shift code "1".
                        if (st.TimeOfDay <= et.TimeOfDay)
                        {
                            if (dt.TimeOfDay >= st.TimeOfDay && dt.TimeOfDay < et.TimeOfDay)
                            {                                                   //当前时间大于等于开班时间，并小于交班时间
                                cbShift.SelectedIndex = i - 1;
                                shiftCode = i.ToString();
                                break;
                            }
                        }
                        else
                        {
                            // A range crossing midnight, such as 22:00 to 06:00, matches at 23:00
                            // because now is past the start, or at 05:00 because now is before the
                            // end.
                            if (dt.TimeOfDay >= st.TimeOfDay)
                            {                                                   //当前时间大于等于开班时间，并小于交班时间
                                cbShift.SelectedIndex = i - 1;
                                shiftCode = i.ToString();
                                break;
                            }
                            if (dt.TimeOfDay <= et.TimeOfDay)
                            {                                                   //当前时间大于等于开班时间，并小于交班时间
                                cbShift.SelectedIndex = i - 1;
                                shiftCode = i.ToString();
                                break;
                            }
                        }
                    }
                }//for(
                // If no shift matched, the shift becomes 1 and the date becomes today. A matched
                // shift without a date takes today's.
                if (shiftCode == string.Empty || startDate == string.Empty)
                {                                                                                                        //如果当前日期对不上班次时间，则默认第1个班次
                    startDate = dt.ToString("yyyyMMdd");
                    if (shiftCode == string.Empty)
                    {
                        shiftCode = "1";
                        cbShift.SelectedIndex = 0;
                    }
                }
                mtxtDate.Text = startDate;                                      //开班日期
                // The shift number is the eight-digit date followed by the shift digit, nine
                // characters in total.
                RetailGlobal.ShiftNumber = startDate + shiftCode;                 //班次号 
            }
            // Focus lands on the first editable field: the password when the cashier number is
            // locked.
            if (txtUser.Enabled)
            {
                txtUser.Focus();
            }
            else
            {
                txtPwd.Focus();
            }

            // Any stored value other than "0" checks the non-touch-mode box.
            if (Gfunc.GetLocalSysParam("pos", "TouchMode", "0", RetailGlobal.InitFile) == "0")
            {
                rdoTouch.Checked = false;
            }
            else
            {
                rdoTouch.Checked = true;
            }
        }
        /// <summary>
        /// 登录
        /// </summary>
        private void LoginProcess()
        {
            // Checks run in this order, and each failure returns before the server is contacted:
            // exactly four characters, at most four bytes, and a non-empty password.
            if (txtUser.Text.Length != 4)
            {
                MessageBox.Show(Language.GetString("#0257"), RetailGlobal.AppTitle);
                txtUser.Text = "";
                txtUser.Enabled = true;
                txtUser.Focus();
                return;
            }

            // Four characters that take more than one byte each in the system code page, such as
            // CJK characters, are rejected here even though they passed the length check.
            if (System.Text.Encoding.Default.GetByteCount(txtUser.Text) > 4)
            {
                MessageBox.Show(Language.GetString("#0547"), RetailGlobal.AppTitle);
                txtUser.Text = "";
                txtUser.Enabled = true;
                txtUser.Focus();
                return;
            }

            if (txtPwd.Text.Length == 0)
            {
                MessageBox.Show("请输入收银员密码！", RetailGlobal.AppTitle);
                txtPwd.Focus();
                return;
            }

            // Trimming happens after the length checks, so a number padded with spaces reaches the
            // login call shorter than four characters.
            string userNo = txtUser.Text.Trim();
            string userPwd = txtPwd.Text.Trim();

            if (RetailGlobal.ControlBl == "1")                       //用户名密码错误禁用操作
            {
                MessageBox.Show(RetailGlobal.ControlBlMsg, RetailGlobal.AppTitle);
                // Mode "1" ends the whole process after the message; mode "2" only warns and lets
                // login continue.
                Process.GetCurrentProcess().Kill();
            }
            else if (RetailGlobal.ControlBl == "2")
            {
                MessageBox.Show(RetailGlobal.ControlBlMsg, RetailGlobal.AppTitle);
            }
            //版本校验
            try
            {
                if (RetailGlobal.ServerBll.TestConnection())
                {
                    string DB_Version = RetailGlobal.ServerBll.GetDBSystemValue("DataBase_Version", "");
                    // A version value such as "X 123" keeps only the second word; a value without
                    // a space is used as it stands.
                    if (DB_Version.Split(' ').Length > 1)
                    {
                        DB_Version = DB_Version.Split(' ')[1];
                    }
                    string POS_Version = Gfunc.GetVersion();
                    // Both versions must convert to non-zero integers; only a database version
                    // newer than the program blocks login, and an equal or older one passes.
                    if (DB_Version.TryInt(0) != 0 && POS_Version.TryInt(0) != 0)//有值
                    {
                        if (DB_Version.TryInt(0) > POS_Version.TryInt(0))
                        {
                            MessageBox.Show("警告：前台程序版本与数据库版本不一致，请重新升级前台系统！", RetailGlobal.AppTitle);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            long CheckValue;
            try
            {
                // The result code decides what follows; any value not handled in the switch below
                // is taken as success.
                CheckValue = RetailGlobal.Bll.UserLogin(userNo, userPwd, _posStatus);                       //接收用户密码返回值
            }
            catch (Exception er)
            {
                MessageBox.Show(Language.GetString("#0264") + er.Message, RetailGlobal.AppTitle);
                txtUser.Text = "";
                txtPwd.Text = "";
                txtUser.Focus();
                txtUser.Enabled = true;
                return;
            }

            switch (CheckValue)
            {
                // This code clears both fields but leaves the number box's enabled state as it
                // was.
                case 2:
                    {
                        MessageBox.Show(Language.GetString("#0258"), RetailGlobal.AppTitle);
                        txtUser.Text = "";
                        txtPwd.Text = "";
                        txtUser.Focus();
                        return;
                    }
                case -1:
                    {
                        MessageBox.Show(Language.GetString("#0259"), RetailGlobal.AppTitle);
                        txtUser.Text = "";
                        txtPwd.Text = "";
                        txtUser.Focus();
                        txtUser.Enabled = true;
                        return;
                    }
                case -2:
                    {
                        _tryPwdTimes += 1;
                        // The fourth wrong password forces a logout. Setting the cancel text first
                        // makes LogoutProcess close the form without asking.
                        if (_tryPwdTimes > 3)
                        {
                            if (RetailGlobal.CashierNo.Length > 0)
                            {
                                MessageBox.Show(Language.GetString("#0260"), RetailGlobal.AppTitle);
                            }
                            else
                            {
                                MessageBox.Show(Language.GetString("#0261"), RetailGlobal.AppTitle);
                            }
                            btnCancel.Text = Language.GetString("#0256");
                            LogoutProcess();
                            return;
                        }
                        MessageBox.Show(Language.GetString("#0262"), RetailGlobal.AppTitle);
                        // Only the password is cleared, so the same cashier can try again.
                        txtPwd.Text = "";
                        txtPwd.Focus();
                        return;
                    }
                case -3:
                    {
                        MessageBox.Show(string.Format(Language.GetString("#0263"), userNo), RetailGlobal.AppTitle);
                        txtUser.Text = "";
                        txtPwd.Text = "";
                        txtUser.Enabled = true;
                        txtUser.Focus();
                        return;
                    }
                case -4:
                    {
                        MessageBox.Show(Language.GetString("#02621"), RetailGlobal.AppTitle);
                        txtUser.Text = "";
                        txtPwd.Text = "";
                        txtUser.Enabled = true;
                        txtUser.Focus();
                        return;
                    }
            }

            if (_loginParm != "LOCK" && _loginParm != "SCREEN")
            {
                // The training-mode warning is not shown when entering setup or when unlocking.
                if (_isEnterSetup == false && RetailGlobal.IsStudyFlag == true)
                {
                    MessageBox.Show(Language.GetString("#0254"), RetailGlobal.AppTitle);
                }
            }
            #region 上传状态(后台采集门店配置)
            try
            {
                if (RetailGlobal.IsConnectonServer)
                {
                    string version = Gfunc.GetVersion();
                    RetailGlobal.ServerBll.PosLogin(RetailGlobal.BranchNo, RetailGlobal.PosId, userNo, version);
                }
                // Any failure while reporting the login or setting up the payment member code is
                // ignored.
                if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi)
                {
                    Kezhi.KzMemberConvertFactory.Init();
                }
            }
            catch { }
            #endregion
            //开班日期
            if (mtxtDate.Visible && RetailGlobal.IsShiftCtrl)
            {
                string iShiftNumber = mtxtDate.Text.Trim();
                if (cbShift.Text == string.Empty)
                {
                    MessageBox.Show(Language.GetString("#02651"), RetailGlobal.AppTitle);
                    return;
                }
                // The first character of the shift entry, such as "2" from "2-中班", is appended to
                // the date.
                iShiftNumber += cbShift.Text.Substring(0, 1);
                // The masked date allows fewer than eight digits, and any date that is not exactly
                // eight digits fails this nine-character check.
                if (iShiftNumber.Length != 9)
                {
                    MessageBox.Show(Language.GetString("#0265"), RetailGlobal.AppTitle);
                    return;
                }
                // Only today or yesterday is accepted as the shift date.
                if (iShiftNumber.Substring(0, 8) != DateTime.Today.ToString("yyyyMMdd"))
                {
                    if (iShiftNumber.Substring(0, 8) != DateTime.Today.Date.AddDays(-1).ToString("yyyyMMdd"))
                    {
                        MessageBox.Show(Language.GetString("#0266"), RetailGlobal.AppTitle);
                        return;
                    }
                }
                // The last character must be one of the digits 1 to 4.
                if ("1234".IndexOf(iShiftNumber.Substring(iShiftNumber.Length - 1)) < 0)
                {
                    MessageBox.Show(Language.GetString("#0267"), RetailGlobal.AppTitle);
                    return;
                }
                RetailGlobal.ShiftNumber = iShiftNumber;
            }
            try
            {
                // The cashier is recorded as signed in here, before the licence and lock checks
                // below; later failures return without undoing it.
                RetailGlobal.CashierNo = userNo;
                RetailGlobal.CashierPassword = userPwd;
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message + "\r\n\r\n不能连网销售！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            txtPwd.Text = "";
            // Replacing the close-without-asking text means a later logout will ask for
            // confirmation.
            btnCancel.Text = "取消";
            if (_isEnterSetup)                                                     //进入设置界面
            {
                string outErrMsg = "";
                string userNum = RetailGlobal.CashierNo;
                // The setup chooser opens only for cashiers holding the POS-setting grant; in both
                // cases the flag is cleared and the sales window is not opened.
                if (!Gfunc.PosCheckGrant(ref userNum, PosGrant.PosSetting, ref outErrMsg))
                {
                    MessageBox.Show(outErrMsg, RetailGlobal.AppTitle);
                    _isEnterSetup = false;
                    return;
                }
                else
                {
                    FrmLoginSelectSetup frmLoginSelectsetup = new FrmLoginSelectSetup();
                    DialogResult setupResult = frmLoginSelectsetup.ShowDialog();
                    if (setupResult == DialogResult.OK)
                    {
                        // Local parameters are reloaded only when the setup dialog returns OK.
                        Gfunc.InitSysVar(InitParamType.LocalParam, true);
                    }
                    _isEnterSetup = false;
                    return;
                }
            }
            //加锁
            if (RetailGlobal.ServerBll.TestConnection())
            {
                string licenseVersion = Register.LICENSEV();
                // The licence version is compared as text, not as a number; an empty value skips
                // the check.
                if (!string.IsNullOrEmpty(licenseVersion) && licenseVersion.CompareTo(RetailGlobal.MinLicenseV) < 0)
                {
                    MessageBox.Show($"许可证服务版本过低,禁止登录,请升级[{RetailGlobal.MinLicenseV}]", RetailGlobal.AppTitle);
                    return;
                }
                if (Gfunc.LockCheck(false) < 0)
                {
                    MessageBox.Show(RetailGlobal.ErrMsg, RetailGlobal.AppTitle);
                    return;
                }
            }
            // The online thread is started once per login session; LogoutProcess stops it and sets
            // it to null, so a later login starts a new one.
            if (RetailGlobal.IsConnectonServer && RetailGlobal.ThreadOnline == null)
            {
                try
                {
                    // The running flag is set before the thread starts, since the background loop
                    // presumably checks it; it is cleared again if the start fails.
                    Register.IsRunning = true;
                    RetailGlobal.ThreadOnline = new Thread(Register.ONLINE);         //新线程允许激活功能
                    RetailGlobal.ThreadOnline.IsBackground = true;
                    RetailGlobal.ThreadOnline.Priority = ThreadPriority.Highest;
                    RetailGlobal.ThreadOnline.Start();
                }
                catch (Exception e)
                {
                    Register.IsRunning = false;
                    Register.WriteLcokLog("在线更新线程出错：" + e.Message);
                }
            }

            //判断是否存在还没退出的联机银行回调
            UnionPay unionPayBLL = new UnionPay();
            unionPayBLL.CheckUnionPayByLogin();

            // Every check has passed, so control moves on to unlocking or to the sales window.
            SetupSelectedEnter();
        }
        /// <summary>
        /// 退出
        /// </summary>
        private void LogoutProcess()
        {
            // Exit is refused on a locked screen.
            if (_loginParm == "LOCK")                                    //收银员锁定按键应该失效
            {
                MessageBox.Show(Language.GetString("#0571").Trim(), RetailGlobal.AppTitle);
                return;
            }
            if (_loginParm == "LOCK" || _loginParm == "RETURN LOGIN")
            {
                if (RetailGlobal.IsExitHangBill)
                {
                    // Exit is blocked while this cashier still has held bills, counted by the
                    // business layer.
                    int count = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                    if (count > 0)                                                 //还有款项等待消费
                    {
                        MessageBox.Show(string.Format(Language.GetString("#0515"), count), RetailGlobal.AppTitle);
                        return;
                    }
                }
            }

            string sheetNo = Gfunc.GetFlowNo(true);
            // The sign-out record is queued on the shared logger started in the constructor,
            // before any confirmation question below.
            RetailGlobal.OperLogger.WriteLog(new LoggerModel()
            {
                sheetNo = sheetNo,
                operType = "OUT",
                money = 0,
                strMemo = "",
                operId = RetailGlobal.CashierNo,
                itemNo = "",
                salePrice = 0,
                isGenFlowNo = true
            });

            string strlog;
            // The close-without-asking text, set when nobody is signed in, by a shift change or by
            // the password limit, skips straight to closing the form.
            if (btnCancel.Text != Language.GetString("#0256"))
            {
                if (RetailGlobal.IsNoOtherLogin)
                {
                    strlog = Language.GetString("#0268");
                }
                else
                {
                    strlog = string.Format(Language.GetString("#0269"), RetailGlobal.CashierNo);
                }
                // A screen-saver login cannot be exited; only a warning is shown.
                if (_loginParm == "SCREEN")
                {
                    strlog = Language.GetString("#02691");
                    MessageBox.Show(strlog, RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Answering No signs the cashier out but keeps the program running, leaving this
                // form open for the next login; answering Yes closes the form, and the closing
                // handler then checks for pending uploads and shutdown.
                if (MessageBox.Show(strlog, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    Gfunc.UserLogOut();
                    Register.IsRunning = false;
                    try
                    {
                        if (RetailGlobal.ThreadOnline != null && RetailGlobal.ThreadOnline.IsAlive)
                        {
                            // The online thread is aborted only if it is still alive, and the
                            // reference is cleared in every case so the next login starts a fresh
                            // one.
                            RetailGlobal.ThreadOnline.Abort();
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        RetailGlobal.ThreadOnline = null;
                    }
                    //判断是否有其他人进行登录操作
                    if (!RetailGlobal.IsNoOtherLogin)
                    {
                        txtPwd.Text = "";
                        txtUser.Text = "";
                        txtUser.Enabled = true;
                        txtUser.Focus();
                    }
                }
                else
                {
                    // The background form is marked as logged out before Close, so its state is
                    // already updated when the closing handler runs.
                    _frmBack.IsLogined = false;
                    Close();
                    return;
                }
            }
            else
            {
                _frmBack.IsLogined = false;
                Close();
            }
        }
        private void IsEnterSetupShift(bool isTrue)
        {
            // Read by LoginProcess after the credentials pass and cleared there after the setup
            // chooser closes or is refused.
            _isEnterSetup = isTrue;
        }
        private void SetupSelectedEnter()
        {
            if (LoginParm == "SCREEN" || LoginParm == "LOCK")
            {
                // The mode must be cleared before Close, because the closing handler cancels any
                // close while the mode is LOCK or SCREEN.
                LoginParm = "";
                Close();
            }
            else
            {
                RetailGlobal.IsInitLogin = false;
                RetailGlobal.Record_Sheet_No = "";
                RetailGlobal.RecepNo = "";
                // The login form is hidden rather than closed, and the ShowDialog calls below
                // block until the sales window closes.
                Visible = false;
                _loginParm = "";

                try
                {
                    // F2: the data is downloaded before the sales window opens.
                    if (_isEnterToDownloadData)
                    {
                        _isEnterToDownloadData = false;
                        // The flag is cleared before the download, so a failure inside it does not
                        // cause a repeat download on the next login.
                        Gfunc.DownloadData();
                    }
                    // A global setting chooses between the two sales windows; each one receives
                    // this form.
                    bool fg = RetailGlobal.OpenOldFrmMain;
                    if (!fg)
                    {//打开新界面
                        var main = new FrmMainNew(this);
                        main.ShowDialog();
                    }
                    else
                    {
                        FormMain = new FrmMain(this);
                        FormMain.ShowDialog();
                    }
                }
                catch (Exception e)
                {
                    // Any exception escaping the sales window is logged and shown, and the login
                    // screen comes back instead of the program ending.
                    RetailGlobal.Bll.WriteErrorLog($"销售过程中发生异常：{e.ToString()}");
                    MessageBox.Show($"系统运行过程中出现异常：{e.Message}\r\n请重新登录！");
                }
                Visible = true;
                // After the sales session the form is shown again and refreshed from global state,
                // for example locked to the cashier who is still signed in.
                initSysInfo(false);
            }
        }

        private void picSetup_MouseClick(object sender, MouseEventArgs e)
        {
            // Both the setup picture and its label use this handler, which behaves like pressing
            // F1.
            FrmLogin_KeyDown(null, new KeyEventArgs(Keys.F1));
        }
    }

}
