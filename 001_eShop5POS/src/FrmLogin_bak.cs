/*
 * Runs the cashier login screen of the POS front end. The cashier enters a four-character code and
 * a password, by keyboard or by the on-screen keypad labels, and LoginProcess checks them through
 * RetailGlobal.Bll.UserLogin, then checks version, licence and lock state, records the shift and
 * hands on to SetupSelectedEnter. LoginParm, set by the caller after construction, picks the mode:
 * LOCK and SCREEN only unlock the cashier already in RetailGlobal.CashierNo and refuse to close,
 * RETURN makes Esc and Enter skip the checks, and other values run a normal login. F1 and F2 set
 * flags that the login path consumes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.Common;

namespace eShop5POS
{
    /// <summary>
    /// 登陆窗体
    /// </summary>
    public partial class FrmLogin_bak : Form
    {
        /// <summary>
        /// Background form passed to the constructor; LogoutProcess clears its IsLogined flag
        /// before closing. It is null when the passed form is not a FrmBackground.
        /// </summary>
        private FrmBackground _frmBack;

        private FrmMain _formMain;
        /// <summary>
        /// Mode string set by the caller after construction; the code compares it with "LOCK",
        /// "SCREEN", "RETURN", "RETURN LOGIN" and "CHANGE", and SetupSelectedEnter sets it to an
        /// empty string once the cashier is through.
        /// </summary>
        private string _loginParm;
        /// <summary>
        /// Passed as the third argument to UserLogin; initSysInfo sets it to the screen-saver login
        /// text when the code is fixed to the current cashier, and to an empty string when any
        /// cashier may log in.
        /// </summary>
        private String _posStatus;
        /// <summary>
        /// Counts -2 results from UserLogin for the life of this form; the fourth one logs out.
        /// </summary>
        private int _tryPwdTimes;
        /// <summary>
        /// Set by F1 or by a click on the setup picture or its label, before LoginProcess runs;
        /// after a successful login it routes to the setup dialog instead of the front end, and it
        /// is cleared there.
        /// </summary>
        private bool _isEnterSetup;
        /// <summary>
        /// Set by F2 before LoginProcess; SetupSelectedEnter clears it and downloads data, so it
        /// only takes effect once a login has passed every check.
        /// </summary>
        private bool _isEnterToDownloadData;
        /// <summary>
        /// Finds a top-level window by its exact title; FormClosing uses it to bring the data
        /// transfer program forward when unsent records remain.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Called with 1, the Win32 SW_SHOWNORMAL value, which restores a minimized window before
        /// it is brought to the foreground.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);
        [DllImport("user32.dll")]
        public static extern void SetForegroundWindow(IntPtr hwnd);

        #region 属性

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
        /// Must be set before the form loads, because FrmLogin_Load, the key handler and
        /// FormClosing read it, while the constructor's initSysInfo call runs before any value can
        /// be set.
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

        #endregion

        #region 初始化

        /// <summary>
        /// Builds the controls, then fills cashier, date and shift with initSysInfo(true) while
        /// _loginParm is still null, so the lock layout here depends only on
        /// RetailGlobal.CashierStatus; FrmLogin_Load repeats the setup for LOCK and SCREEN.
        /// </summary>
        public FrmLogin_bak(Form frm)
        {
            InitializeComponent();
            // The as cast yields null for any form that is not a FrmBackground.
            _frmBack = frm as FrmBackground;
            this.Text = @"登录";
            this.Icon = Properties.Resources.Main64;
            //设置标题
            initSysInfo(true);
            TVersionsImg();
            // SysLoginPageLogo replaces the built-in logo: the first character of the stored value
            // is dropped and the rest is appended to Application.StartupPath, which has no
            // trailing separator, so ".\img\logo.png" loads StartupPath + "\img\logo.png". An
            // empty value keeps the built-in image.
            String PageLogo = RetailGlobal.Bll.GetSystemVarValue("SysLoginPageLogo");
                if (PageLogo != "")
                {
                    // Clearing the background image stops the built-in logo from showing behind
                    // the loaded picture.
                    picLoginLogo.BackgroundImage = null;
                    picLoginLogo.ImageLocation = Application.StartupPath + PageLogo.Substring(1);
                }            
            InitSize();
            //设置操作日志
            if (RetailGlobal.OperLogger == null)
            {
                // The operation logger is shared through RetailGlobal and built only while it is
                // null, so opening the login form again reuses the running queue instead of
                // starting a second one; WriteRetailLog handles each queued LoggerModel, and
                // LogoutProcess writes to this logger.
                RetailGlobal.LogAutoResetEvent=new System.Threading.AutoResetEvent(false);
                RetailGlobal.OperLogger = new Common.LoggerQueue<LoggerModel>(RetailGlobal.LogAutoResetEvent);
                RetailGlobal.OperLogger.Handler += RetailGlobal.Bll.WriteRetailLog;
                RetailGlobal.OperLogger.Start();
            }

            //慧眼识人初始化检查
            if (!RetailGlobal.IsJSFInitSuccess && RetailGlobal.IsOpenJsf)
            {
                // Shown only when the recognition feature is switched on but its start-up flag
                // reports failure; the form still opens.
                MessageBox.Show(@"慧眼识人初始化失败！");
            }
        }

        //不再根据后台图片设定
        private void TVersionsImg()
        {
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            string colorChoose = RetailGlobal.SysColorChoose;
        }

        private void InitSize()
        {
        }

        /// <summary>
        /// Moves a control along one axis in proportion to the primary screen against an 800 x 600
        /// layout, divided by rate; "up" and "down" scale Y, "right" and "left" scale X, and any
        /// other direction keeps the location. Example: Y = 100 on a 1080-pixel-high screen with
        /// rate 1 becomes 100 * 1080 / 600 = 180.
        /// </summary>
        private void controlOffsets(Control col,double offset,double rate,string direction) { 
            int h,w,x,y;
            h = Screen.PrimaryScreen.Bounds.Height;
            w = Screen.PrimaryScreen.Bounds.Width;
            x = col.Location.X;
            y = col.Location.Y;
            switch(direction){
                case "up":
                    // y * h is integer arithmetic, then divided as a double; Convert.ToInt32
                    // rounds halves to the even integer.
                    y = Convert.ToInt32(y * h / (600d * rate));
                    break;
                case "right":
                    x = Convert.ToInt32(x * w / (800d * rate));
                    break;
                case "down":
                    y = Convert.ToInt32(y * h / (600d * rate));
                    break;
                case "left":
                    x = Convert.ToInt32(x * w / (800d * rate));
                break;
                default:
                break;
            }
            col.Location = new Point(x, y);
        }

        /// <summary>
        /// 初始化对件大小
        /// </summary>
        /// <param name="col"></param>
        /// <param name="r"></param>
        private void initControlSize(Control col, double r, double offsetx, double offsety)
        {
            // The centre, not the corner, is scaled by r: a control at (100, 50) sized 40 x 20
            // with r = 1.5 has its centre (120, 60) moved to (180, 90), grows to 60 x 30, and gets
            // the new corner (150, 75). Width / 2 is integer division, so an odd width drops half
            // a pixel.
            int orgX, orgY;
            orgX = col.Location.X + col.Width / 2;
            orgY = col.Location.Y + col.Height / 2;

            double newOrgX, newOrgY, newW, newH, newAX, newAY;
            newOrgX = r * orgX;
            newOrgY = r * orgY;
            newW = col.Width * r;
            newH = col.Height * r;
            newAX = newOrgX - newW / 2;
            newAY = newOrgY - newH / 2;
            // Only direct children of pMain receive offsetx and offsety; deeper controls are
            // placed relative to their own parent, which has already moved. lbCompany ignores
            // offsetx and is centred across the primary screen width, using its width before
            // scaling.
            if (col.Parent.Name == "pMain")
                if (col.Name == "lbCompany")
                {
                    col.Location = new Point((Screen.PrimaryScreen.Bounds.Width - col.Width) / 2, Convert.ToInt32(newAY + offsety));
                }
                else
                    col.Location = new Point(Convert.ToInt32(newAX + offsetx), Convert.ToInt32(newAY + offsety));
            else
                col.Location = new Point(Convert.ToInt32(newAX), Convert.ToInt32(newAY));
            col.Width = Convert.ToInt32(newW);
            col.Height = Convert.ToInt32(newH);

            // Recursing after the parent is resized scales every nested control by the same r, so
            // the whole tree keeps its proportions.
            foreach (Control c in col.Controls)
            {
                initControlSize(c, r, offsetx, offsety);
            }
        }

        #endregion 

        #region 事件

        /// <summary>
        /// The code box is focused first; in LOCK and SCREEN mode initSysInfo runs again now that
        /// _loginParm is set, which fixes the code to the current cashier, and focus moves to the
        /// password.
        /// </summary>
        private void FrmLogin_Load(object sender, EventArgs e)
        {
            txtUser.Focus();
            if (_loginParm == "LOCK" || _loginParm == "SCREEN")
            {
                initSysInfo(false);
                txtPwd.Focus();
            }
        }

        private void FrmLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A locked or screen-saver login cannot be closed; SetupSelectedEnter clears LoginParm
            // before calling Close so that its own close goes through.
            if (_loginParm == "LOCK" || _loginParm == "SCREEN")
            {
                e.Cancel = true;
            }

            // Any failure while counting unsent records or showing the prompt is swallowed, so
            // closing goes on as if nothing were pending.
            try
            {
                //退出时检查数据库中是否有未上传的数据
                if (RetailGlobal.IsConnectonServer)
                {
                    // Only a positive count of unsent records makes the cashier confirm; answering
                    // No cancels the close.
                    decimal decCnt = RetailGlobal.Bll.GetUnUploadCount();
                    if (decCnt > 0)
                    {
                        //判断数据传输进程是否在运行中
                        IntPtr hWnd = FindWindow(null, "eShop考拉母婴6 数据传输");
                        // A zero handle means no window with that title is open, and the prompt
                        // appears without raising anything.
                        if (hWnd != IntPtr.Zero)
                        {
                            ShowWindow(hWnd, 1);
                            SetForegroundWindow(hWnd);
                        }
                        if (MessageBox.Show("为确保数据能成功同步至服务器，请等待数据传输程序将数据传输完毕，\r\n或手动点击[即时处理]进行上传数据后再退出！\r\n\r\n                          确定要退出前台吗？ ", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch
            {
                
            }            

            // Once the close is cancelled the shutdown setting below is never reached.
            if (e.Cancel)
            {
                return;
            }
            
            // The posshutdown entry in the local ini file is either a plain flag or a flag, a
            // slash and minutes, and only a flag of "1" shuts down. Example: "1/5" gives 5 * 60 =
            // 300, so shutdown.exe runs with -f -s -t 300, a forced power-off after 300 seconds;
            // "1" alone powers off at once, and the default "0" does nothing.
            string strVenRefund = Gfunc.GetLocalSysParam("pos", "posshutdown", "0", RetailGlobal.InitFile);

            if (strVenRefund.IndexOf('/') != -1)
            {
                // The flag is the first character and the minutes start at index 2, so this
                // expects a single-character flag followed directly by the slash.
                string no = strVenRefund.Substring(0, 1);
                decimal hour = SIString.TryDec(strVenRefund.Substring(2)) * 60;

                if (no.Equals("1"))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = "shutdown.exe",
                        Arguments = "-f -s -t " + hour
                    });
                }
            }
            else
            {
                if (strVenRefund.Equals("1"))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = "shutdown.exe",
                        Arguments = "-f -s -t 0"
                    });
                }
            }
        }

        private void FrmLogin_Activated(object sender, EventArgs e)
        {
            // Keeps the input method closed for the cashier code each time the form becomes
            // active, as txtUser_Enter does on focus.
            txtUser.ImeMode = ImeMode.Close;
        }

        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // In RETURN mode only Esc and Enter act, and both skip every login check and go
            // straight to SetupSelectedEnter; every other key is ignored, F1 and F2 included.
            if (LoginParm == "RETURN")
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        SetupSelectedEnter();
                        break;
                    case Keys.Enter:
                        SetupSelectedEnter();
                        break;
                    default:
                        break;
                }
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    //退出
                    if (_loginParm == "LOCK" || _loginParm == "SCREEN")
                    {
                        // Esc does nothing while locked or in screen-saver mode, so the cashier
                        // cannot leave without the password.
                        return;
                    }
                    LogoutProcess();
                    break;
                case Keys.F1:
                    //设置
                    IsEnterSetupShift(true);
                    // Refresh paints the picture at once, before LoginProcess and any message
                    // boxes it opens hold the UI thread.
                    picSetup.Refresh();
                    // With _isEnterSetup set, a successful LoginProcess opens the setup dialog and
                    // stays on this form instead of entering the front end.
                    LoginProcess();
                    break;
                case Keys.F2:
                    //下载
                    _isEnterToDownloadData = true;
                    LoginProcess();
                    break;
                    
                case Keys.Enter:
                    // Enter in the code box only moves to the password; from anywhere else it
                    // submits.
                    if (txtUser.Focused)
                    {
                        txtPwd.Focus();
                    }
                    else
                    {
                        LoginProcess();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The login keypad labels call it with null arguments, which it ignores.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            LoginProcess();
        }

        /// <summary>
        /// The exit keypad label calls it with null arguments, which it ignores.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            LogoutProcess();
        }

        private void txtUser_Enter(object sender, EventArgs e)
        {
            txtUser.ImeMode = ImeMode.Close;
            // Selecting the whole code lets the next digit replace it instead of being refused by
            // the four-character limit.
            txtUser.SelectAll();
        }

        private void txtPwd_Enter(object sender, EventArgs e)
        {
            // Selecting all lets the first digit typed overwrite any leftover password.
            txtPwd.SelectAll();
        }

        /// <summary>
        /// Clicking the setup picture takes the same path as pressing F1.
        /// </summary>
        private void picSetup_Click(object sender, EventArgs e)
        {
            KeyEventArgs arg = new KeyEventArgs(Keys.F1);
            FrmLogin_KeyDown(sender, arg);
        }

        /// <summary>
        /// Takes the same path as pressing F2.
        /// </summary>
        private void labelDownLoad_Click(object sender, EventArgs e)
        {
            KeyEventArgs arg = new KeyEventArgs(Keys.F2);
            FrmLogin_KeyDown(sender, arg);
        }

        //屏幕小键盘鼠标事件
        private void picNum_MouseDown(object sender, MouseEventArgs e)
        {
            // LabelEx converts to Label, so the standard Tag is read; a sender that is not a
            // LabelEx is ignored.
            Label label = sender as LabelEx;
            if (label == null)//非Label返回
            {
                return;
            }

            // The Tag, not the text, picks the action, so both tall login labels, one of which has
            // no text, act as login.
            string keyValue = SIString.TryStr(label.Tag).Trim();
            if (keyValue == string.Empty)
            {
                return;
            }

            switch (keyValue.ToLower())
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
                    // Labels cannot take focus, so pressing a key leaves focus on the code or
                    // password box and SendKeys types the digit there; as the input arrives as
                    // keystrokes, MaxLength still applies.
                    SendKeys.Send(keyValue.ToLower());
                    break;
                case "back":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                case "reset":
                    // Clearing empties only the box that has focus; if neither has focus, nothing
                    // changes.
                    if (txtUser.Focused)
                    {
                        txtUser.Text = String.Empty;
                    }
                    if (txtPwd.Focused)
                    {
                        txtPwd.Text = String.Empty;
                    }
                    break;
                case "login":
                    btnOK_Click(null, null);
                    break;
                case "exist":
                    btnCancel_Click(null, null);
                    break;
                default:
                    break;
            }
        }
        #endregion
        
        /// <summary>
        /// Sets up the form for the current cashier and mode, and when shift control is on works
        /// out the shift date and number. isOnLoad is true only from the constructor; later calls
        /// leave the cancel text and window title alone and skip the first-call hiding of date and
        /// shift.
        /// </summary>
        private void initSysInfo(bool isOnLoad)
        {
            lblVersion1.Text = RetailGlobal.TradeName;

            // 这一段是控制当换班管理停用时，不显示日期和班次。
            if(RetailGlobal.IsShiftCtrl == false)
            { 
                // Hidden only on the first call; nothing in this class shows them again, so they
                // stay hidden for the life of the form.
                if (isOnLoad == true) { 
                    this.mtxtDate.Visible = false;
                    this.cbShift.Visible = false;
                }
              }

            //提示信息
            lblTips.Visible = false;

            // A four-character RetailGlobal.CashierNo means a cashier is already logged on: LOCK,
            // SCREEN or a locked cashier status fixes the code to that cashier, hides date and
            // shift and shows the tip with the cashier's code; CHANGE lets another code be typed;
            // any other mode fixes the code without the tip.
            if (RetailGlobal.CashierNo.Length == 4)
            {
                if (RetailGlobal.CashierStatus.ToUpper() == "LOCK" || LoginParm == "LOCK" ||
                    LoginParm == "SCREEN")
                {
                    //应关闭屏保
                    btnCancel.Visible = false;
                    // Removes any Esc mapping to a cancel button while locked.
                    CancelButton = null;
                    lblTips.Text = string.Format(Language.GetString("#0253"), RetailGlobal.CashierNo);
                    lblTips.Visible = true;
                    txtUser.Enabled = false;
                    txtUser.Text = RetailGlobal.CashierNo;
                    mtxtDate.Visible = false;
                    cbShift.Visible = false;
                    _posStatus = "屏保登录";
                }
                else if (LoginParm == "CHANGE")
                {
                    btnCancel.Text = Language.GetString("#0256");
                    txtUser.Enabled = true;
                    _posStatus = "";
                }
                else
                {
                    txtUser.Text = RetailGlobal.CashierNo;
                    txtUser.Enabled = false;
                    _posStatus = "屏保登录";
                }
            }
            else
            {
                // With no cashier logged on, the first call sets the cancel text to the #0256
                // string, which makes LogoutProcess close the form without asking.
                if (isOnLoad)
                {
                    btnCancel.Text = Language.GetString("#0256");
                    _posStatus = "";
                }
            }

            // The practice-mode suffix is added only on the first call, so later calls do not
            // append it again.
            if (isOnLoad && RetailGlobal.IsStudyFlag && _loginParm != "LOCK" && _loginParm != "SCREEN")
            {
                Text = Text + Language.GetString("#0255"); //"(练习模式)";
            }

            // Picks the current shift by testing shifts 1 to 4 in order against the time of day
            // from RetailGlobal.DefDateTime, stopping at the first match. The day of month of each
            // stored time is compared with 1 and 2: start day 1 with end day 2 takes the branches
            // for a shift that ends after midnight.
            if (RetailGlobal.IsShiftCtrl)
            {
                DateTime dtmNow = RetailGlobal.DefDateTime;

                DateTime StartTime;
                DateTime EndTime;
                DateTime forTime = new DateTime();
                String shiftTime ="";
                String shiftType ="";

                for (int i = 1; i <= 4; i++)
                {
                    switch (i)
                    {
                        case 1:
                            StartTime = RetailGlobal.ShiftStartTimeM;
                            EndTime = RetailGlobal.ShiftEndTimeM;
                            break;
                        case 2:
                            StartTime = RetailGlobal.ShiftStartTimeA;
                            EndTime = RetailGlobal.ShiftEndTimeA;
                            break;
                        case 3:
                            StartTime = RetailGlobal.ShiftStartTimeN;
                            EndTime = RetailGlobal.ShiftEndTimeN;
                            break;
                        case 4:
                            StartTime = RetailGlobal.ShiftStartTimeR;
                            EndTime = RetailGlobal.ShiftEndTimeR;
                            break;
                        default:
                            StartTime = RetailGlobal.ShiftStartTimeM;
                            EndTime = RetailGlobal.ShiftEndTimeM;
                            break;
                    }
                    // A shift is skipped when its start day of month is after its end day or when
                    // its start or end hour is 0, so a shift starting or ending between 00:00 and
                    // 00:59 falls to the default below.
                    if (StartTime.Day <= EndTime.Day && EndTime.Hour > 0 && StartTime.Hour > 0)
                    {
                        // Shift 1 starting at noon or later is dated the next day, except that
                        // with day values 1 and 2 a time before its end is dated today; a start
                        // before noon is always dated today.
                        if (i == 1)
                        {
                            if (StartTime.Hour >= 12 )//跨夜
                            {
                                if (dtmNow.TimeOfDay > StartTime.TimeOfDay)
                                {
                                    shiftTime = dtmNow.Date.AddDays(1).ToString("yyyyMMdd");
                                }
                                if (StartTime.Day == 1 && EndTime.Day == 2)
                                {
                                    if (dtmNow.TimeOfDay < EndTime.TimeOfDay)
                                    {
                                        shiftTime = dtmNow.ToString("yyyyMMdd");
                                    }
                                }
                                else
                                {
                                    shiftTime = dtmNow.Date.AddDays(1).ToString("yyyyMMdd");
                                }
                            }
                            else
                            {
                                shiftTime = dtmNow.ToString("yyyyMMdd");
                            }
                        }
                        // Shifts 2 and 3 with equal start and end times are dated today.
                        if ((i == 2 || i == 3) && StartTime.TimeOfDay == EndTime.TimeOfDay)
                        {
                            shiftTime = dtmNow.ToString("yyyyMMdd");
                        }
                        if (i == 2 || i == 3)
                        {
                            // For shifts 2 and 3 with day values 1 and 2 the later test wins:
                            // shift 2 is dated tomorrow from its start and today before its end,
                            // shift 3 today from its start and yesterday before its end.
                            if (StartTime.Day == 1 && EndTime.Day == 2)
                            {
                                if (i == 2)
                                {
                                    if (dtmNow.TimeOfDay >= StartTime.TimeOfDay)
                                    {
                                        shiftTime = dtmNow.Date.AddDays(1).ToString("yyyyMMdd");
                                    }
                                    if (dtmNow.TimeOfDay < EndTime.TimeOfDay)
                                    {
                                        shiftTime = dtmNow.ToString("yyyyMMdd");
                                    }
                                }
                                if (i == 3)
                                {
                                    if (dtmNow.TimeOfDay >= StartTime.TimeOfDay)
                                    {
                                        shiftTime = dtmNow.ToString("yyyyMMdd");
                                    }
                                    if (dtmNow.TimeOfDay < EndTime.TimeOfDay)
                                    {
                                        shiftTime = dtmNow.Date.AddDays(-1).ToString("yyyyMMdd");
                                    }
                                }
                                
                            }
                        }
                        // Shift 4 is dated today when its end hour is after 12; otherwise day
                        // values 2 and 2 give yesterday, day values 1 and 2 give today after the
                        // start and yesterday before the end, and any other days give today.
                        if (i == 4)
                        {
                            if (EndTime.TimeOfDay == forTime.TimeOfDay)
                            {
                                shiftTime = dtmNow.ToString("yyyyMMdd");
                            }
                            if (EndTime.Hour > 12)
                            {
                                shiftTime = dtmNow.ToString("yyyyMMdd");
                            }
                            else if (StartTime.Day == 1 && EndTime.Day == 2)
                            {
                                if (dtmNow.TimeOfDay > StartTime.TimeOfDay)
                                {
                                    shiftTime = dtmNow.ToString("yyyyMMdd");
                                }
                                if (dtmNow.TimeOfDay < EndTime.TimeOfDay)
                                {
                                    shiftTime = dtmNow.Date.AddDays(-1).ToString("yyyyMMdd");
                                }
                            }else if(StartTime.Day == 2 && EndTime.Day == 2){
                                shiftTime = dtmNow.Date.AddDays(-1).ToString("yyyyMMdd");
                            }
                            else
                                shiftTime = dtmNow.ToString("yyyyMMdd");
                        }
                        // A shift whose start is not after its end matches the half-open range
                        // from start to end; one whose start is later wraps past midnight and
                        // matches from its start onward or up to and including its end. Example:
                        // shift 3 from 22:00 to 06:00 at 02:00 fails the first test, then 02:00 <=
                        // 06:00 selects index 2 and type "3", dated yesterday. shiftTime keeps the
                        // date written by the last shift visited.
                        if (StartTime.TimeOfDay <= EndTime.TimeOfDay)
                        {
                            if (dtmNow.TimeOfDay >= StartTime.TimeOfDay && dtmNow.TimeOfDay < EndTime.TimeOfDay)
                            {
                                cbShift.SelectedIndex = i - 1;
                                shiftType = i.ToString();
                                break;
                            }
                        }
                        else if (dtmNow.TimeOfDay >= StartTime.TimeOfDay)
                        {
                            cbShift.SelectedIndex = i - 1;
                            shiftType = i.ToString();
                            break;
                        }
                        else if (dtmNow.TimeOfDay <= EndTime.TimeOfDay)
                        {
                            cbShift.SelectedIndex = i - 1;
                            shiftType = i.ToString();
                            break;
                        }
                    }
                }

                // A matched shift without a date takes today's. If no shift matched, both are
                // replaced with today's date and shift 1.
                if (shiftType == "" || shiftTime == "")
                {
                    shiftTime = dtmNow.ToString("yyyyMMdd");
                    if (shiftType == "")
                    {
                        shiftType = "1";
                        cbShift.SelectedIndex = 0;
                    }
                }
                mtxtDate.Text = shiftTime;
                // ShiftNumber is the eight-digit date followed by the shift digit, nine
                // characters; for the example above, yesterday's yyyyMMdd followed by 3.
                // LoginProcess may rebuild it from the controls.
                RetailGlobal.ShiftNumber = shiftTime + shiftType;
            }

            // Focus goes to the password whenever the code box was disabled for a fixed cashier.
            if (txtUser.Enabled)
            {
                txtUser.Focus();
            }
            else
            {
                txtPwd.Focus();
            }

            // TouchMode in the local ini file sets the hidden check box; any value other than "0"
            // checks it.
            if (Gfunc.GetLocalSysParam("pos", "TouchMode", "0", RetailGlobal.InitFile)=="0")//0 非触屏 1触屏
            {
                rdoTouch.Checked = false;
            }
            else
            {
                rdoTouch.Checked = true;
            }
        }

        //登陆程序
        private void LoginProcess()
        {
            //验证收银员代号
            if (txtUser.Text.Length != 4)
            {
                // A code that is not exactly four characters is cleared and the box is enabled
                // again, even when it had been fixed to a cashier.
                MessageBox.Show(Language.GetString("#0257"), RetailGlobal.AppTitle);
                txtUser.Text = "";
                txtUser.Enabled = true;
                txtUser.Focus();
                return;
            }
            // 验证收银员代号的长度是否超过4位
            if (System.Text.Encoding.Default.GetByteCount(txtUser.Text) > 4)
            {
                // Four characters can still be more than four bytes in Encoding.Default, so a code
                // with any character that takes two bytes there is refused too; only four
                // single-byte characters pass both checks.
                MessageBox.Show(Language.GetString("#0547"), RetailGlobal.AppTitle);
                txtUser.Text = "";
                txtUser.Enabled = true;
                txtUser.Focus();
                return;
            }

            //验证密码
            if (txtPwd.Text.Length == 0)
            {
                // Only an empty password is caught here; leading and trailing spaces are trimmed
                // afterwards, before it is sent.
                MessageBox.Show("请输入收银员密码！", RetailGlobal.AppTitle);
                txtPwd.Focus();
                return;
            }

            #region 用户登陆

            string operCode = txtUser.Text.Trim();
            string operPwd = txtPwd.Text.Trim();

            //系统进入管控状态时，给用户提示
            if (RetailGlobal.ControlBl == "1")
            {
                // ControlBl "1" shows the message and ends the process at once; "2" only warns,
                // and the login goes on.
                MessageBox.Show(RetailGlobal.ControlBlMsg, RetailGlobal.AppTitle);
                Process.GetCurrentProcess().Kill();
            }
            else if (RetailGlobal.ControlBl == "2")
            {
                MessageBox.Show(RetailGlobal.ControlBlMsg, RetailGlobal.AppTitle);
            }
            
            try
            {
                // A newer database version blocks login: the stored value is split on spaces and
                // its second word taken, then it and Gfunc.GetVersion() are read as integers, and
                // the check runs only when both are non-zero. Example: "V 105" against 104 blocks;
                // "V 103" or an unreadable value lets login go on. Any exception, a missing server
                // included, is swallowed.
                if (RetailGlobal.ServerBll.TestConnection())
                {
                    //服务器数据库版本号检查
                    String DBVersion = RetailGlobal.ServerBll.GetDBSystemValue("DataBase_Version", "");
                    if (DBVersion.Split(' ').Length > 1)
                        DBVersion = DBVersion.Split(' ')[1];

                    String FruntVersion = Gfunc.GetVersion();

                    if (SIString.TryInt(DBVersion, 0) != 0 && SIString.TryInt(FruntVersion, 0) != 0)
                        if (SIString.TryInt(DBVersion, 0) > SIString.TryInt(FruntVersion, 0))
                        {
                            MessageBox.Show("警告：前台程序版本与数据库版本不一致，请重新升级前台系统！", RetailGlobal.AppTitle);
                            return;
                        }
                }
            }
            catch (Exception)
            { }

            long results;
            try
            {
                // UserLogin returns a status code; 2, -1, -2, -3 and -4 are refusals handled below
                // and any other value counts as success. A thrown exception clears both boxes and
                // enables the code box.
                results = RetailGlobal.Bll.UserLogin(operCode, operPwd, _posStatus);
            }
            catch (Exception err)
            {
                MessageBox.Show(Language.GetString("#0264") + err.Message, RetailGlobal.AppTitle);
                txtUser.Text = "";
                txtPwd.Text = "";
                txtUser.Focus();
                txtUser.Enabled = true;
                return;
            }


            switch (results)
            {
                case 2:
                    MessageBox.Show(Language.GetString("#0258"), RetailGlobal.AppTitle);
                    txtUser.Text = "";
                    txtPwd.Text = "";
                    txtUser.Focus();
                    return;
                case -1:
                    MessageBox.Show(Language.GetString("#0259"), RetailGlobal.AppTitle);
                    txtUser.Text = "";
                    txtPwd.Text = "";
                    txtUser.Focus();
                    txtUser.Enabled = true;
                    return;
                case -2:
                    //尝试太多次数，退出程序
                    _tryPwdTimes++;
                    // On the fourth -2 result the cancel text becomes the #0256 string before
                    // LogoutProcess, so the form closes without a confirmation unless the mode
                    // blocks it; the first three only clear the password.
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
                    txtPwd.Text = "";
                    txtPwd.Focus();
                    return;
                case -3:
                    MessageBox.Show(string.Format(Language.GetString("#0263"), operCode), RetailGlobal.AppTitle);
                    txtUser.Text = "";
                    txtPwd.Text = "";
                    txtUser.Enabled = true;
                    txtUser.Focus();
                    return;

                case -4:
                    MessageBox.Show(Language.GetString("#02621"), RetailGlobal.AppTitle);
                    txtUser.Text = "";
                    txtPwd.Text = "";
                    txtUser.Enabled = true;
                    txtUser.Focus();
                    return;
                default:
                    break;
            }

            //除退出随时登陆，其它登陆需要提醒练习模式信息
            if (_loginParm != "LOCK" && _loginParm != "SCREEN" && !_isEnterSetup)
            {
                // Practice mode is announced on a normal login, not when unlocking or entering
                // setup.
                if (RetailGlobal.IsStudyFlag)
                {
                    MessageBox.Show(Language.GetString("#0254"), RetailGlobal.AppTitle);
                }
            }

            try
            {
                //如果连网销售，执行登陆
                if (RetailGlobal.IsConnectonServer)
                {
                    //3.收银员登陆
                    string ver = Gfunc.GetVersion();
                    // Server login and payment initialisation run only after the local login has
                    // passed; their failures are ignored, so the cashier still gets in without the
                    // server.
                    RetailGlobal.ServerBll.PosLogin(RetailGlobal.BranchNo, RetailGlobal.PosId, operCode, ver);
                }

                //如果启动数据库类型为可中支付，则进行程序初始化
                if (KzMemberFactory.EnableNewPayKeZhi)
                {
                    Kezhi.KzMemberConvertFactory.Init();
                }
            } catch
            {
                //ignore
            }


            //记录当前班次
            if (mtxtDate.Visible && RetailGlobal.IsShiftCtrl)
            {
                // Only when the date box is visible do the typed date and shift replace
                // ShiftNumber; the leading digit of the selected shift item is appended to the
                // date.
                string posShiftNo = mtxtDate.Text.Trim();
                if (cbShift.Text == string.Empty)
                {
                    MessageBox.Show(Language.GetString("#02651"), RetailGlobal.AppTitle);
                    return;
                }
                posShiftNo += cbShift.Text.Substring(0, 1);
                // Eight date characters plus the shift digit make nine (7 + 2); anything else is
                // refused.
                if (posShiftNo.Length != (7 + 2))
                {
                    MessageBox.Show(Language.GetString("#0265"), RetailGlobal.AppTitle);
                    return;
                }
                //是否今天或前一天收银的限制
                if ((posShiftNo.Substring(0, 8) != DateTime.Today.ToString("yyyyMMdd")) &&
                    (posShiftNo.Substring(0, 8) != DateTime.Today.Date.AddDays(-1).ToString("yyyyMMdd")))
                {
                    // Dates other than today or yesterday by the system clock are refused; this
                    // uses DateTime.Today, not the RetailGlobal.DefDateTime that initSysInfo uses.
                    MessageBox.Show(Language.GetString("#0266"), RetailGlobal.AppTitle);
                    return;
                }

                // The last character must be one of 1 to 4.
                if ("1234".IndexOf(posShiftNo.Substring(posShiftNo.Length - 1)) < 0)
                {
                    MessageBox.Show(Language.GetString("#0267"), RetailGlobal.AppTitle);
                    return;
                }
                RetailGlobal.ShiftNumber = posShiftNo;
            }

            try
            {
                // The code and trimmed password become the current cashier only after every check
                // above, and before the setup or front-end branch.
                RetailGlobal.CashierNo = operCode;
                RetailGlobal.CashierPassword = operPwd;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message +"\r\n\r\n不能连网销售！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            txtPwd.Text = "";
            // Replacing the #0256 text makes the next LogoutProcess ask for confirmation instead
            // of closing at once.
            btnCancel.Text = "取消";
            
            #endregion

            // The setup path needs the PosSetting grant for this cashier, and the local parameters
            // are reloaded when the dialog returns OK. Either way the flag is cleared and the form
            // stays open for another login, so the front end is not entered.
            if (_isEnterSetup)
            {
                string strMsg = "";
                string strNo = RetailGlobal.CashierNo;                
                if (!Gfunc.PosCheckGrant(ref strNo, PosGrant.PosSetting, ref strMsg))
                {
                    MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                    _isEnterSetup = false;
                    return;
                }

                FrmLoginSelectSetup frmLoginSelectSetup = new FrmLoginSelectSetup();
                DialogResult dialogResult = frmLoginSelectSetup.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    Gfunc.InitSysVar(InitParamType.LocalParam, true);
                }

                _isEnterSetup = false;
                return;
            }

            //未连网时不下载数据，直接登录系统
            if (RetailGlobal.ServerBll.TestConnection())
            {
                //检查客户端版本信息，版本低于[最低要求规定的许可证服务版本]不允许登入
                String lv = Commen.Register.LICENSEV();
                // The licence version is compared as a string with MinLicenseV, and an empty value
                // skips the check; this and the lock check run only when the server answers.
                if (!string.IsNullOrEmpty(lv) && lv.CompareTo(RetailGlobal.MinLicenseV) < 0)
                {
                    MessageBox.Show(string.Format("许可证服务版本过低,禁止登录,请升级[{0}]", RetailGlobal.MinLicenseV), RetailGlobal.AppTitle);
                    return;
                }
                if (Gfunc.LockCheck(false)<0)
                {
                    MessageBox.Show(RetailGlobal.ErrMsg, RetailGlobal.AppTitle);
                    return;
                }
            }

            //在线更新
            if (RetailGlobal.IsConnectonServer && RetailGlobal.ThreadOnline == null)
            {
                // The online update thread is started once and reused by later logins;
                // LogoutProcess stops it and sets ThreadOnline back to null, which lets the next
                // login start a new one. As a background thread it does not keep the process
                // alive.
                try
                {
                    Commen.Register.IsRunning = true;
                    RetailGlobal.ThreadOnline = new Thread(Commen.Register.ONLINE);
                    RetailGlobal.ThreadOnline.IsBackground = true;
                    RetailGlobal.ThreadOnline.Priority = ThreadPriority.Highest;
                    RetailGlobal.ThreadOnline.Start();
                }
                catch (Exception ex)
                {                    
                    Commen.Register.IsRunning = false;
                    Commen.Register.WriteLcokLog("在线更新线程出错：" + ex.Message);
                }
            }

            //登陆进行检查
            Commen.UnionPay Upay = new Commen.UnionPay();
            Upay.CheckUnionPayByLogin();

            //转入系统前台
            SetupSelectedEnter();
        }

        //退出程序
        private void LogoutProcess()
        {
            // LOCK mode never logs out; the cashier only gets the message.
            if (_loginParm == "LOCK")
            {
                MessageBox.Show(Language.GetString("#0571").Trim(), RetailGlobal.AppTitle);
                return;
            }

            // Hung bills block logout only when IsExitHangBill is on and the mode is RETURN LOGIN;
            // any positive count for the cashier is shown and logout stops.
            if (_loginParm == "LOCK" || _loginParm == "RETURN LOGIN")
            {
                if (RetailGlobal.IsExitHangBill)
                {
                    //判断当前操作员是否挂单 
                    int hungCnt = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                    if (hungCnt > 0)
                    {
                        MessageBox.Show(string.Format(Language.GetString("#0515"), hungCnt), RetailGlobal.AppTitle);
                        return;
                    }
                }
            }

            //操作记录
            var strNo = Gfunc.GetFlowNo(true);
            // The OUT record is queued before any prompt, so it is also written in SCREEN mode,
            // where the cashier only sees a notice.
            RetailGlobal.OperLogger.WriteLog(new LoggerModel
            {
                sheetNo = strNo,
                operType = "OUT",
                money = 0,
                strMemo = "",         //内容摘要
                operId = RetailGlobal.CashierNo,
                itemNo = "",
                salePrice = 0,        //现价
                isGenFlowNo = true,
            });

            // 退出程序 
            if (btnCancel.Text != Language.GetString("#0256"))
            {

                string messageBoxText;
                // The question depends on whether other cashiers may log in; SCREEN mode replaces
                // it with a plain notice and neither logs out nor closes.
                if (RetailGlobal.IsNoOtherLogin)
                {
                    messageBoxText = Language.GetString("#0268");
                }
                else
                {
                    messageBoxText = string.Format(Language.GetString("#0269"), RetailGlobal.CashierNo);
                }
                if (_loginParm == "SCREEN")
                {
                    messageBoxText = Language.GetString("#02691");
                    MessageBox.Show(messageBoxText, RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // No logs the cashier out and stops the update thread; if other cashiers may
                    // log in the boxes are cleared for a new code, otherwise the form simply stays
                    // open. Yes marks the background form as not logged in and closes, which runs
                    // FrmLogin_FormClosing.
                    if (MessageBox.Show(messageBoxText, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        Gfunc.UserLogOut();
                        //收银员退出终止在线更新线程
                        Commen.Register.IsRunning = false;
                        try
                        {
                            // Abort can throw, for example where the runtime does not support it;
                            // the finally clears ThreadOnline regardless, so the next login can
                            // start a fresh thread.
                            if (RetailGlobal.ThreadOnline != null && RetailGlobal.ThreadOnline.IsAlive)
                                RetailGlobal.ThreadOnline.Abort();
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            RetailGlobal.ThreadOnline = null;
                        }

                        //允许其他收银员登录时，清空输入等待再次登陆
                        if (!RetailGlobal.IsNoOtherLogin)
                        {
                            txtPwd.Text = "";
                            txtUser.Text = "";
                            txtUser.Enabled = true;
                            txtUser.Focus();
                            return;
                        }
                    }
                    else
                    {
                        _frmBack.IsLogined = false;
                        this.Close();
                        return;
                    }
                }
            }
            else
            {
                // The #0256 text is set when no cashier was logged on at start or after too many
                // wrong passwords, and the form then closes without asking.
                _frmBack.IsLogined = false;
                this.Close();
            }
        }

        private void IsEnterSetupShift(bool isTrue)
        {
            _isEnterSetup = isTrue;
        }

        /// <summary>
        /// Hands control on after login: an unlock just closes this form; otherwise the per-login
        /// globals are reset, the form is hidden while any requested download runs, then shown
        /// again and refreshed by initSysInfo(false).
        /// </summary>
        private void SetupSelectedEnter()
        {
            // LoginParm is cleared before Close because FrmLogin_FormClosing cancels any close
            // while it is LOCK or SCREEN.
            if (this.LoginParm == "SCREEN" || this.LoginParm == "LOCK")
            {
                this.LoginParm = "";
                this.Close();
                return;
            }

            //初始化参数
            RetailGlobal.IsInitLogin = false;
            RetailGlobal.Record_Sheet_No = "";
            RetailGlobal.RecepNo = ""; 

            this.Visible = false;
            // With _loginParm empty, later initSysInfo calls and key handling treat the form as a
            // normal login.
            _loginParm = "";
            try
            {
                // F2 or the download-data label: the data is downloaded once the login succeeds.
                if (_isEnterToDownloadData)
                {
                    _isEnterToDownloadData = false;
                    Gfunc.DownloadData();
                }
                bool openOldFrmMain = RetailGlobal.OpenOldFrmMain;
            }
            catch (System.Exception ex)
            {
                // Errors from the download are logged and shown; the form is still made visible
                // again afterwards.
                RetailGlobal.Bll.WriteErrorLog(String.Format("销售过程中发生异常：{0}", ex.ToString()));
                MessageBox.Show(String.Format("系统运行过程中出现异常：{0}\r\n请重新登录！", ex.Message));
            }

            this.Visible = true;
            initSysInfo(false);
        }

        /// <summary>
        /// Wired to both the setup picture and its label, so either click takes the F1 path.
        /// </summary>
        private void picSetup_MouseClick(object sender, MouseEventArgs e)
        {
            this.FrmLogin_KeyDown(null, new KeyEventArgs(Keys.F1));
        }
    }
}
