/*
 * Shows a borderless popup grid of function buttons for one of four menu groups picked by the
 * showType string, and labels each button with the shortcut key found for that name in the POS
 * function-key table. Clicking a button hides the popup, passes the button text to
 * FrmOtherFunc.CallOtherFunc and then closes. Either constructor stores one main sales form
 * (FrmMain or FrmMainNew) and sets _isNewFrmMain, which decides which key switch runs. While open,
 * the form passes keystrokes on to that main form much as the sales screen handles them, and a 100
 * ms timer closes it when the left button is pressed outside its bounds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmOtherFuncMore : FrmBase
    {
        #region    成员变量
        #region    界面版
        /// <summary>
        /// Main form passed by the FrmMain constructor; it stays null when the FrmMainNew
        /// constructor is used, which is why the key handlers test it for null before choosing a
        /// target.
        /// </summary>
        private FrmMain _frm;
        #endregion

        #region    新界面版
        /// <summary>
        /// Main form passed by the FrmMainNew constructor; it stays null when the FrmMain
        /// constructor is used.
        /// </summary>
        private FrmMainNew _frmNew;
        /// <summary>
        /// 是否为新界面
        /// </summary> 
        private bool _isNewFrmMain;
        #endregion

        #region    公共变量
        //按键的系统功能
        private FrmOtherFunc _frmOF;
        /// <summary>
        /// Smallest button size the grid allows; InitControls uses it only to decide how many
        /// columns and rows fit, then stretches the buttons to fill the panel.
        /// </summary>
        private Size _funcSize = new Size(150, 44);
        /// <summary>
        /// Gap in pixels between buttons, and also the margin from the panel's top and left edges.
        /// </summary>
        private int _spaceItemLen = 10;
        /// <summary>
        /// Shared button fonts; every generated button reuses these two instances rather than
        /// creating its own.
        /// </summary>
        private Font _btnFont1 = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.World);
        private Font _btnCornerFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.World); 
        /// <summary>
        /// Fixed button names for the "辅助功能" group; each name is passed unchanged to CallOtherFunc
        /// and is also the func_name looked up in _poskeyDt for the corner shortcut.
        /// </summary>
        static List<string> _supList = new List<string>() { "重启服务", "屏蔽打印", "网络切换", "核销", "数据恢复", "日志查询", "租借服务", "增值服务" };
        /// <summary>
        /// Fixed button names for the "订金管理" group, used the same way as _supList.
        /// </summary>
        static List<string> _depList = new List<string>() { "订金收取", "订金返还", "订金查询" };

        /// <summary>
        /// Button names for the "更多" group, read from the fun_name column of
        /// RetailGlobal.Bll.GetOtherFuncKeyNotShow(). Because this is a static initializer, the
        /// query runs once, when the class is first used, and every later popup shows the same
        /// list.
        /// </summary>
        static List<string> _moreList = (from d in RetailGlobal.Bll.GetOtherFuncKeyNotShow().AsEnumerable() select d.Field<string>("fun_name")).ToList();
        /// <summary>
        /// Names for the "客至管理" group; the list is static and shared, so InitControls clears it and
        /// has KzMemberFactory refill it each time that group loads.
        /// </summary>
        static List<string> _kezhiList = new List<string>();
        /// <summary>
        /// Menu group name from the constructor; InitControls compares it to four literals, and any
        /// other value leaves the button panel empty.
        /// </summary>
        private string _showType = string.Empty;
        /// <summary>
        /// Shortcut table loaded in the constructor; InitControls reads its func_name and pos_key
        /// columns to fill each button's top-right text.
        /// </summary>
        private DataTable _poskeyDt = new DataTable();
        #endregion

        #endregion

        #region    构造函数
        /// <summary>
        /// 原始界面版 构造函数
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="showType"></param>
        public FrmOtherFuncMore(FrmMain frm, string showType)
        {
            // InitializeComponent must run first, because lblHead is created there and is written
            // a few lines later.
            InitializeComponent();
            _isNewFrmMain = false;
            this._frm = frm; 
            this._showType = showType;
            // The header shows the group name, so the same string both titles the popup and
            // selects its buttons.
            this.lblHead.Text = showType;
            //界面上面的快捷键提示
            this._poskeyDt = RetailGlobal.Bll.GetFuncKeysDt();
            // Dispatcher for button clicks, built around the same main form so that the chosen
            // function acts on that sales screen.
            _frmOF = new FrmOtherFunc(frm);
            // Watches for clicks outside the popup; a Windows Forms timer ticks on the UI thread,
            // so t_Tick can call Close directly.
            Timer t = new Timer();
            // The timer is disposed when the form closes, which stops further ticks once the form
            // is gone.
            this.FormClosed += (s, ev) => t.Dispose();
            t.Interval = 100;
            t.Tick += new EventHandler(t_Tick);
            // Enabling the timer starts it at once, from the constructor; t_Tick then checks the
            // mouse against Bounds every 100 ms.
            t.Enabled = true;
            this.TopMost = false;
        }

        /// <summary>
        /// 新界面 构造函数
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="showType"></param>
        public FrmOtherFuncMore(FrmMainNew frm, string showType)
        {
            // Same setup as the FrmMain constructor, but marks the popup as belonging to
            // FrmMainNew so that FrmOtherFuncMore_KeyDown uses its second switch.
            InitializeComponent();
            _isNewFrmMain = true;
            _frmNew = frm;
            _showType = showType;
            lblHead.Text = showType;
            //界面上面的快捷键提示
            _poskeyDt = RetailGlobal.Bll.GetFuncKeysDt();
            // Dispatcher built around the new main form.
            _frmOF = new FrmOtherFunc(frm);
            Timer t = new Timer();
            this.FormClosed += (s, ev) => t.Dispose();
            t.Interval = 100;
            t.Tick += new EventHandler(t_Tick);
            t.Enabled = true;
            this.TopMost = false; 
        }
        #endregion

        /// <summary>
        /// Closes the popup when the user clicks anywhere outside it. Both conditions are sampled
        /// on each tick, so a left button held down while the cursor is outside the form closes it
        /// within about 100 ms. A press inside the form, or a move outside it with no button down,
        /// keeps it open.
        /// </summary>
        void t_Tick(object sender, EventArgs e)
        {
            // For a top-level form, Bounds and Control.MousePosition are both in screen
            // coordinates, so they can be compared directly.
            if (!this.Bounds.Contains(Control.MousePosition))
            {
                if (Control.MouseButtons == MouseButtons.Left)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// The buttons are built once per form, when it loads.
        /// </summary>
        private void FrmOtherFuncMore_Load(object sender, EventArgs e)
        {
            InitControls();
        }

        #region 界面初始化
        /// <summary>
        /// Fills plFunc with one SmartLabel per name in the list chosen by _showType, laid out row
        /// by row in a fixed number of columns. Each button's text is the function name, its
        /// top-right corner shows the first pos_key found for that name in _poskeyDt (empty if
        /// there is none), and every button shares sb_Click. The four branches differ only in the
        /// list they read.
        /// </summary>
        private void InitControls()
        {
            // Counts how many minimum-size buttons, with gaps, fit after a 12-pixel allowance;
            // adding one gap to the width allows for one gap fewer than there are buttons. For a
            // 600 by 358 panel, integer division gives (600 - 12 + 10) / 160 = 3 columns and (358
            // - 12 + 10) / 54 = 6 rows.
            int countCol = (plFunc.Width - 12 + _spaceItemLen) / (_funcSize.Width + _spaceItemLen);
            int countRow = (plFunc.Height - 12 + _spaceItemLen) / (_funcSize.Height + _spaceItemLen);

            // Stretches the buttons to fill the panel evenly. For 600 by 358, width = 610 / 3 - 20
            // = 183.33 and height = 368 / 6 - 10 = 51.33. The width subtracts two gaps rather than
            // one, so with the 5-pixel offset the third column ends at 584, inside the 600-pixel
            // panel.
            float euWidth = (plFunc.Width + _spaceItemLen) * 1f / (float)countCol - _spaceItemLen * 2;
            float euHeight = (plFunc.Height + _spaceItemLen) * 1f / (float)countRow - _spaceItemLen;

            // Buttons per row equals the column count; countRow only shapes the button height and
            // does not limit how many rows are made.
            int curCount = countCol;
            int rows = 0;
            // This is an exact string match, so the caller must pass one of these four literals
            // for any buttons to appear.
            if (_showType == "更多")
            {
                // Rows needed for the list, rounded up; for example, 8 names in 3 columns give
                // ceil(8 / 3) = 3 rows, with the last row holding 2 buttons.
                rows = (int)Math.Ceiling((double)_moreList.Count / curCount);
                for (int r = 0; r < rows; r++)
                {
                    for (int i = 0; i < curCount; i++)
                    {
                        // Stops the partial last row once the flat index i + curCount * r passes
                        // the end of the list; with 8 names, r = 2 and i = 2 give index 8, which
                        // breaks.
                        if (i + curCount * r >= _moreList.Count)
                        {
                            break;
                        }
                        SmartLabel sb = new SmartLabel();

                        sb.Text = _moreList[i + curCount * r];
                        // Looks up the shortcut for this name in the key table; the filter
                        // compares func_name with the button text, and when several rows match,
                        // only the first pos_key is shown.
                        sb.TopRightText = _poskeyDt.Select("func_name = '" + _moreList[i + curCount * r] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + _moreList[i + curCount * r] + "'")[0]["pos_key"].ToString() : "";

                        sb.BaseColor = Color.FromArgb(255, 255, 255);
                        sb.Font = _btnFont1;
                        sb.CornerFont = _btnCornerFont;
                        sb.TopRightTxtColor = Color.FromArgb(51, 153, 255);
                        sb.BorderColor = Color.FromArgb(201, 201, 201);
                        sb.ForeColor = Color.FromArgb(0, 0, 0);
                        sb.Hover = true;
                        // Places the button on a grid whose pitch is the stretched size plus one
                        // gap, truncated to whole pixels, with 5 extra pixels on x. For 183.33 by
                        // 51.33 buttons, x = 193 * i + 15 gives 15, 208 and 401, and y = 61 * r +
                        // 10 gives 10, 71 and 132.
                        sb.Location = new Point((int)(euWidth + _spaceItemLen) * i + _spaceItemLen + 5, (int)(euHeight + _spaceItemLen) * r + _spaceItemLen);
                        // Width and height are truncated the same way as the pitch, so
                        // neighbouring buttons keep a 10-pixel gap (pitch 193 and width 183, pitch
                        // 61 and height 51).
                        sb.Width = (int)euWidth;
                        sb.Height = (int)euHeight;
                        sb.TextAlign = ContentAlignment.MiddleCenter;
                        // All buttons share one handler, which identifies the function by the
                        // clicked button's Text.
                        sb.Click += new EventHandler(sb_Click);
                        plFunc.Controls.Add(sb);
                    }
                }
            }
            else if (_showType == "订金管理")
            {
                // Same layout as the "更多" branch, over the fixed list _depList.
                rows = (int)Math.Ceiling((double)_depList.Count / curCount);
                for (int r = 0; r < rows; r++)
                {
                    for (int i = 0; i < curCount; i++)
                    {
                        if (i + curCount * r >= _depList.Count)
                        {
                            break;
                        }
                        SmartLabel sb = new SmartLabel();

                        sb.Text = _depList[i + curCount * r];
                        sb.TopRightText = _poskeyDt.Select("func_name = '" + _depList[i + curCount * r] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + _depList[i + curCount * r] + "'")[0]["pos_key"].ToString() : "";

                        sb.BaseColor = Color.FromArgb(255, 255, 255);
                        sb.Font = _btnFont1;
                        sb.CornerFont = _btnCornerFont;
                        sb.TopRightTxtColor = Color.FromArgb(51, 153, 255);
                        sb.BorderColor = Color.FromArgb(201, 201, 201);
                        sb.ForeColor = Color.FromArgb(0, 0, 0);
                        sb.Hover = true;
                        sb.Location = new Point((int)(euWidth + _spaceItemLen) * i + _spaceItemLen + 5, (int)(euHeight + _spaceItemLen) * r + _spaceItemLen);
                        sb.Width = (int)euWidth;
                        sb.Height = (int)euHeight;
                        sb.TextAlign = ContentAlignment.MiddleCenter;
                        sb.Click += new EventHandler(sb_Click);
                        plFunc.Controls.Add(sb);
                    }
                }
            }
            else if (_showType == "辅助功能")
            {
                // Same layout over _supList; its 8 names fill 3 rows in a 3-column grid.
                rows = (int)Math.Ceiling((double)_supList.Count / curCount);
                for (int r = 0; r < rows; r++)
                {
                    for (int i = 0; i < curCount; i++)
                    {
                        if (i + curCount * r >= _supList.Count)
                        {
                            break;
                        }
                        SmartLabel sb = new SmartLabel();

                        sb.Text = _supList[i + curCount * r];
                        sb.TopRightText = _poskeyDt.Select("func_name = '" + _supList[i + curCount * r] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + _supList[i + curCount * r] + "'")[0]["pos_key"].ToString() : "";

                        sb.BaseColor = Color.FromArgb(255, 255, 255);
                        sb.Font = _btnFont1;
                        sb.CornerFont = _btnCornerFont;
                        sb.TopRightTxtColor = Color.FromArgb(51, 153, 255);
                        sb.BorderColor = Color.FromArgb(201, 201, 201);
                        sb.ForeColor = Color.FromArgb(0, 0, 0);
                        sb.Hover = true;
                        sb.Location = new Point((int)(euWidth + _spaceItemLen) * i + _spaceItemLen + 5, (int)(euHeight + _spaceItemLen) * r + _spaceItemLen);
                        sb.Width = (int)euWidth;
                        sb.Height = (int)euHeight;
                        sb.TextAlign = ContentAlignment.MiddleCenter;
                        sb.Click += new EventHandler(sb_Click);
                        plFunc.Controls.Add(sb);
                    }
                }
            }
            else if (_showType == "客至管理")
            {
                // The list is static, so it is cleared before refilling; otherwise names from an
                // earlier popup would be added twice.
                _kezhiList.Clear();
                // KzMemberFactory fills the list in place; the layout below then uses whatever
                // names it added, and an empty list yields no rows.
                KzMemberFactory.KezhiInitMenu(_kezhiList);
                rows = (int)Math.Ceiling((double)_kezhiList.Count / curCount);
                for (int r = 0; r < rows; r++)
                {
                    for (int i = 0; i < curCount; i++)
                    {
                        if (i + curCount * r >= _kezhiList.Count)
                        {
                            break;
                        }
                        SmartLabel sb = new SmartLabel();

                        sb.Text = _kezhiList[i + curCount * r];
                        sb.TopRightText = _poskeyDt.Select("func_name = '" + _kezhiList[i + curCount * r] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + _kezhiList[i + curCount * r] + "'")[0]["pos_key"].ToString() : "";

                        sb.BaseColor = Color.FromArgb(255, 255, 255);
                        sb.Font = _btnFont1;
                        sb.CornerFont = _btnCornerFont;
                        sb.TopRightTxtColor = Color.FromArgb(51, 153, 255);
                        sb.BorderColor = Color.FromArgb(201, 201, 201);
                        sb.ForeColor = Color.FromArgb(0, 0, 0);
                        sb.Hover = true;
                        sb.Location = new Point((int)(euWidth + _spaceItemLen) * i + _spaceItemLen + 5, (int)(euHeight + _spaceItemLen) * r + _spaceItemLen);
                        sb.Width = (int)euWidth;
                        sb.Height = (int)euHeight;
                        sb.TextAlign = ContentAlignment.MiddleCenter;
                        sb.Click += new EventHandler(sb_Click);
                        plFunc.Controls.Add(sb);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs the function whose name is on the clicked button. The popup is hidden first, so it
        /// is not on screen while CallOtherFunc works, and it closes afterwards, unless that call
        /// throws.
        /// </summary>
        void sb_Click(object sender, EventArgs e)
        {
            this.Hide();
            // sender is one of the SmartLabels made in InitControls, the only place this handler
            // is attached.
            SmartLabel sb = sender as SmartLabel;
            _frmOF.CallOtherFunc(sb.Text);
            Close();

        }

        /// <summary>
        /// Lets the popup act like the sales screen's keyboard; KeyPreview is on, so keys reach
        /// this handler even when a button has focus. Escape and F1 to F12 run main-form commands,
        /// Enter is ignored, and any other key goes through the POS function-key and PLU-key
        /// tables. A case that ends in break reaches the Close below, while a case that returns
        /// leaves the popup open, and any exception is shown in a message box and also leaves it
        /// open.
        /// </summary>
        private void FrmOtherFuncMore_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Chooses the switch for the form that built the popup; in this branch the FrmMain
                // constructor ran, and each case still tests _frm for null before turning to
                // _frmNew.
                if (!_isNewFrmMain)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Escape:
                            Close();
                            break;
                        // F1 opens the help dialog; an OK result minimizes the main form, and
                        // either way the popup then closes.
                        case Keys.F1:
                            using (var frmHelp = new FrmHelpInfo())
                            {
                                if (_frm != null)
                                {
                                    // The main form's _needSpecial flag is cleared before each
                                    // modal dialog opened from here; the same step comes before
                                    // the lock dialog under F11.
                                    _frm._needSpecial = false;
                                }
                                else
                                {
                                    _frmNew._needSpecial = false;
                                }
                                frmHelp.ShowDialog();
                                if (frmHelp.DialogResult == DialogResult.OK)
                                {
                                    if (_frm != null)
                                    {
                                        _frm.WindowState = FormWindowState.Minimized;
                                    }
                                    else
                                    {
                                        _frmNew.WindowState = FormWindowState.Minimized;
                                    }
                                }
                            }
                            break;
                        // F2 repeats the last sold item. It needs the main form in PLU state with
                        // at least one sale line, then loads that line's item_no as input and runs
                        // FunKeyPLU.
                        case Keys.F2:
                            if (_frm != null)
                            {
                                // Returning here, rather than breaking, keeps the popup open when
                                // the main form is not in PLU state.
                                if (_frm._posState != PosOpState.PLU)
                                {
                                    return;
                                }
                                // With no sale lines there is nothing to repeat, so the message is
                                // shown and the popup stays open.
                                if (_frm._listSaleFlow.Count <= 0)
                                {
                                    _frm.ShowMessage(Language.GetString("#0522"));
                                    return;
                                }
                                // The last element of _listSaleFlow is the line that gets
                                // repeated; for lines A, B and C the input becomes C's item_no.
                                _frm._inputText = _frm._listSaleFlow[_frm._listSaleFlow.Count - 1].item_no.ToString();
                                _frm.FunKeyPLU(false);
                            }
                            else
                            {
                                if (_frmNew._posState != PosOpState.PLU)
                                {
                                    return;
                                }
                                if (_frmNew._listSaleFlow.Count <= 0)
                                {
                                    _frmNew.ShowMessage(Language.GetString("#0522"));
                                    return;
                                }
                                _frmNew._inputText = _frmNew._listSaleFlow[_frmNew._listSaleFlow.Count - 1].item_no.ToString();
                                _frmNew.FunKeyPLU(false);
                               
                            }
                            break;
                        // F3 minimizes the main form unless the local setting pos/windowskey in
                        // RetailGlobal.InitFile reads "1"; "0" is passed as the default value.
                        case Keys.F3:
                            if (Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile) == "1")
                            {
                                break;
                            }
                            if (_frm != null)
                            {
                                _frm.WindowState = FormWindowState.Minimized;
                            }
                            else
                            {
                                _frmNew.WindowState = FormWindowState.Minimized;
                            }
                            break;
                        // F4 to F10 and F12 each call one main-form command, and the popup closes
                        // after the call returns.
                        case Keys.F4:
                            if (_frm != null)
                            {
                                _frm.VipQuery();
                            }
                            else
                            {
                                _frmNew.VipQuery();
                            }
                            break;
                        case Keys.F5:
                            if (_frm != null)
                            {
                                _frm.ItemQuery();
                            }
                            else
                            {
                                _frmNew.ItemQuery();
                            }
                            break;
                        // On FrmMain, F6 runs VipQuery and then StockQuery(false).
                        case Keys.F6:
                            if (_frm != null)
                            {
                                _frm.VipQuery();
                                _frm.StockQuery(false);
                            }
                            else
                            {
                                _frmNew.VipQuery();
                                _frm.StockQuery(false);
                            }
                            break;
                        case Keys.F7:
                            if (_frm != null)
                            {
                                _frm.ChangeStock();
                            }
                            else
                            {
                                _frmNew.ChangeStock();
                            }
                            break;
                        case Keys.F8:
                            if (_frm != null)
                            {
                                _frm.CashAccount();
                            }
                            else
                            {
                                _frmNew.CashAccount();
                            }
                            break;
                        case Keys.F9:
                            if (_frm != null)
                            {
                                _frm.ChangePwd();
                            }
                            else
                            {
                                _frmNew.ChangePwd();
                            }
                            break;
                        case Keys.F10:
                            if (_frm != null)
                            {
                                _frm.GetMsgHandler();
                            }
                            else
                            {
                                _frmNew.GetMsgHandler();
                            }
                            break;
                        // F11 locks the register. It refuses when there are sale lines, in which
                        // case the popup closes, or when the main form is in PAY state, in which
                        // case the popup stays open. When RetailGlobal.IsExitHangBill is set, it
                        // also refuses if CheckOperIdHungFlow returns a positive number for the
                        // cashier, and that number is shown in the message.
                        case Keys.F11:
                            // posState here holds the number returned by CheckOperIdHungFlow, not
                            // a PosOpState value.
                            int posState = 0;
                            if (_frm != null)
                            {
                                if (_frm.bindingSaleFlow.Count > 0)
                                {
                                    _frm.ShowMessage(Language.GetString("#0360"));
                                    break;
                                }
                                if (_frm._posState == PosOpState.PAY)
                                {
                                    _frm.ShowMessage(Language.GetString("#0022"));
                                    return;
                                }
                                if (RetailGlobal.IsExitHangBill)
                                {
                                    posState = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                                    if (posState > 0)
                                    {
                                        _frm._needSpecial = false;
                                        MessageBox.Show(string.Format(Language.GetString("#0515"), posState), RetailGlobal.AppTitle);
                                        break;
                                    }
                                }
                                // The lock dialog is modal; the main form's idle counter is reset
                                // and its idle timer stopped while the dialog is open, and the
                                // timer restarts once it closes.
                                FrmLoginLock frmLock = new FrmLoginLock();
                                frmLock.LoginParm = "LOCK";
                                _frm._intIdle = 0;
                                // Disabling timerIdle before ShowDialog keeps the idle timer from
                                // ticking while the lock dialog is up.
                                _frm.timerIdle.Enabled = false;
                                _frm._needSpecial = false;
                                frmLock.ShowDialog();
                                _frm.timerIdle.Enabled = true;
                            }
                            else
                            {
                                if (_frmNew.bindingSaleFlow.Count > 0)
                                {
                                    _frmNew.ShowMessage(Language.GetString("#0360"));
                                    break;
                                }
                                if (_frmNew._posState == PosOpState.PAY)
                                {
                                    _frmNew.ShowMessage(Language.GetString("#0022"));
                                    return;
                                }
                                if (RetailGlobal.IsExitHangBill)
                                {
                                    posState = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                                    if (posState > 0)
                                    {
                                        _frmNew._needSpecial = false;
                                        MessageBox.Show(string.Format(Language.GetString("#0515"), posState), RetailGlobal.AppTitle);
                                        break;
                                    }
                                }
                                FrmLoginLock frmLock = new FrmLoginLock();
                                frmLock.LoginParm = "LOCK";
                                _frmNew._intIdle = 0;
                                _frmNew.timerIdle.Enabled = false;
                                _frmNew._needSpecial = false;
                                frmLock.ShowDialog();
                                _frmNew.timerIdle.Enabled = true;
                            }
                            break;
                        case Keys.F12:
                            if (_frm != null)
                            {
                                _frm.SysSetUp();
                            }
                            else
                            {
                                _frmNew.SysSetUp();
                            }
                            break;
                        // Enter is swallowed here and still closes the popup, so it is not passed
                        // on to the main form as input.
                        case Keys.Enter:
                            break;
                        // Any other key is first turned into a key string by Gfunc.ParseKeyCode,
                        // which also takes the Shift state. A string found in RetailGlobal.FunKeys
                        // runs that POS function on the main form after several guards. A
                        // one-character string that is not a function key is added to the main
                        // form's input and checked against RetailGlobal.PluKeys, and anything
                        // longer is reported with message #0012 and the key string.
                        default:
                            if (_frm != null)
                            {
                                {
                                    string inputPi = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);
                                    // An empty key string maps to nothing; break ends the case and
                                    // the popup closes.
                                    if (inputPi.Length <= 0)
                                        break;
                                    if (RetailGlobal.FunKeys.ContainsKey(inputPi))
                                    {
                                        //可以触发
                                        _frm.ShowMessage(string.Format(Language.GetString("#0011"), "0"));

                                        // "." cannot serve as a function key, since it is the
                                        // decimal point; the message asks for the POS key setup to
                                        // be changed, and the popup stays open.
                                        if (inputPi.Equals(".")) //小数点号
                                        {
                                            _frm.ShowMessage("小数点\".\"不允许使用该功能键，请更改POS功能键设置。");
                                            return;
                                        }

                                        // While the main form is in its _isCancel mode, a function
                                        // key other than num, plu, zbm or bul, pressed with empty
                                        // InputText, ends that mode, shows message #0195 and
                                        // clears the input instead of running. If text has been
                                        // typed, it goes on to run.
                                        if (_frm._isCancel) //错
                                        {
                                            string fun_id = RetailGlobal.FunKeys[inputPi].func_id.ToLower();
                                            if (!(fun_id == "num" || fun_id == "plu" || fun_id == "zbm" || fun_id == "bul"))
                                            {
                                                if (_frm.InputText == "")
                                                {
                                                    _frm._isCancel = false;
                                                    _frm.ShowMessage(Language.GetString("#0195"));
                                                    _frm.ClearInput();
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Outside _isCancel mode, "+" is refused when
                                            // something is typed but there are no sale lines yet,
                                            // and a function whose func_id is "ret" is refused
                                            // once sale lines exist; both cases show a message and
                                            // keep the popup open.
                                            if (inputPi.Equals("+") && _frm.bindingSaleFlow.Count <= 0 && _frm._inputText.Length > 0)
                                            {
                                                _frm.ShowMessage(string.Format(Language.GetString("#0011"), _frm._inputText.Length.ToString()));
                                                return;
                                            }
                                            if (RetailGlobal.FunKeys[inputPi].func_id.ToLower() == "ret" && _frm.bindingSaleFlow.Count > 0)
                                            {
                                                _frm.ShowMessage(Language.GetString("#0127"));
                                                return;
                                            }
                                        }
                                        _frm.GlobalNum = _frm._inputText; //保存输入的数
                                        // CallKeyFunc receives the whole configured key entry, not
                                        // the key string; GlobalNum is set first, so the typed
                                        // text is stored before it runs.
                                        _frm.CallKeyFunc(RetailGlobal.FunKeys[inputPi]);
                                    }
                                    else if (inputPi.Length == 1)
                                    {
                                        // Unless a KLD scanner is in use, the character is
                                        // appended only when it is a letter, digit, "." or "-".
                                        // The pattern matches any character outside that set, so
                                        // "A" or "7" is added and "*" is not.
                                        if (!RetailGlobal.IsUseKLDScanner)
                                        {
                                            Regex regex = new Regex("[^A-Za-z0-9\\.-]");
                                            if (!regex.IsMatch(inputPi))
                                            {
                                                _frm._inputText += inputPi;
                                            }
                                            regex = null;
                                        }
                                        // A character bound to a PLU key replaces the input with
                                        // that item's number and sends Enter to the main form's
                                        // key handler, so the item is entered as if it had been
                                        // typed and confirmed; the first matching key wins.
                                        if (RetailGlobal.PluKeys.Count > 0)
                                        {
                                            foreach (KeyValuePair<string, t_sys_plukey> plukey in RetailGlobal.PluKeys)
                                            {
                                                t_sys_plukey pk = plukey.Value;
                                                if (pk.plu_key.ToString() == inputPi)
                                                {
                                                    _frm._inputText = pk.item_no;
                                                    _frm.FrmMain_KeyDown(this, new KeyEventArgs(Keys.Enter));
                                                    break;
                                                }
                                            }
                                        }

                                        // After any single-character key, the cursor text is
                                        // refreshed and message #0011 reports the input length;
                                        // with the KLD scanner the count is one more than the
                                        // stored length, while the character itself was not
                                        // appended above.
                                        _frm.SetCursorText();
                                        if (RetailGlobal.IsUseKLDScanner)
                                        {
                                            _frm.ShowMessage(string.Format(Language.GetString("#0011"), (_frm._inputText.Length + 1).ToString()));
                                        }
                                        else
                                        {
                                            _frm.ShowMessage(string.Format(Language.GetString("#0011"), _frm._inputText.Length.ToString()));
                                        }
                                    }
                                    else
                                    {
                                        // The message text is also kept in the main form's
                                        // _msgString.
                                        _frm._msgString = string.Format(Language.GetString("#0012"), inputPi);
                                        _frm.ShowMessage(_frm._msgString);
                                    }
                                }
                            }
                            else
                            {
                                {
                                    // Same handling as above, applied to the FrmMainNew form.
                                    string inputPi = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);
                                    if (inputPi.Length <= 0)
                                        break;
                                    if (RetailGlobal.FunKeys.ContainsKey(inputPi))
                                    {
                                        //可以触发
                                        _frmNew.ShowMessage(string.Format(Language.GetString("#0011"), "0"));

                                        if (inputPi.Equals(".")) //小数点号
                                        {
                                            _frmNew.ShowMessage("小数点\".\"不允许使用该功能键，请更改POS功能键设置。");
                                            return;
                                        }

                                        if (_frmNew._isCancel) //错
                                        {
                                            string fun_id = RetailGlobal.FunKeys[inputPi].func_id.ToLower();
                                            if (!(fun_id == "num" || fun_id == "plu" || fun_id == "zbm" || fun_id == "bul"))
                                            {
                                                if (_frmNew.InputText == "")
                                                {
                                                    _frmNew._isCancel = false;
                                                    _frmNew.ShowMessage(Language.GetString("#0195"));
                                                    _frmNew.ClearInput();
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (inputPi.Equals("+") && _frmNew.bindingSaleFlow.Count <= 0 && _frmNew._inputText.Length > 0)
                                            {
                                                _frmNew.ShowMessage(string.Format(Language.GetString("#0011"), _frmNew._inputText.Length.ToString()));
                                                return;
                                            }
                                            if (RetailGlobal.FunKeys[inputPi].func_id.ToLower() == "ret" && _frmNew.bindingSaleFlow.Count > 0)
                                            {
                                                _frmNew.ShowMessage(Language.GetString("#0127"));
                                                return;
                                            }
                                        }
                                        _frmNew.GlobalNum = _frmNew._inputText; //保存输入的数
                                        _frmNew.CallKeyFunc(RetailGlobal.FunKeys[inputPi]);
                                    }
                                    else if (inputPi.Length == 1)
                                    {
                                        if (!RetailGlobal.IsUseKLDScanner)
                                        {
                                            Regex regex = new Regex("[^A-Za-z0-9\\.-]");
                                            if (!regex.IsMatch(inputPi))
                                            {
                                                _frmNew._inputText += inputPi;
                                            }
                                            regex = null;
                                        }
                                        if (RetailGlobal.PluKeys.Count > 0)
                                        {
                                            foreach (KeyValuePair<string, t_sys_plukey> plukey in RetailGlobal.PluKeys)
                                            {
                                                t_sys_plukey pk = plukey.Value;
                                                if (pk.plu_key.ToString() == inputPi)
                                                {
                                                    _frmNew._inputText = pk.item_no;
                                                    _frmNew.FrmMain_KeyDown(this, new KeyEventArgs(Keys.Enter));
                                                    break;
                                                }
                                            }
                                        }


                                        _frmNew.SetCursorText();
                                        if (RetailGlobal.IsUseKLDScanner)
                                        {
                                            _frmNew.ShowMessage(string.Format(Language.GetString("#0011"), (_frmNew._inputText.Length + 1).ToString()));
                                        }
                                        else
                                        {
                                            _frmNew.ShowMessage(string.Format(Language.GetString("#0011"), _frmNew._inputText.Length.ToString()));
                                        }
                                    }
                                    else
                                    {
                                        _frmNew._msgString = string.Format(Language.GetString("#0012"), inputPi);
                                        _frmNew.ShowMessage(_frmNew._msgString);
                                    }
                                }
                            }
                            break;
                    }
                }

                else
                {
                    // Popup built by the FrmMainNew constructor; every key goes to _frmNew, and
                    // the cases mostly follow the other switch.
                    switch (e.KeyCode)
                    {
                        case Keys.Escape:
                            Close();
                            break;
                        // F1 shows the help dialog and minimizes the main form when the result is
                        // OK.
                        case Keys.F1:
                            using (var frmHelp = new FrmHelpInfo())
                            {
                               
                                _frmNew._needSpecial = false;
                                frmHelp.ShowDialog();
                                if (frmHelp.DialogResult == DialogResult.OK)
                                {
                                    _frmNew.WindowState = FormWindowState.Minimized;
                                }
                            }
                            break;
                        case Keys.F2:
                            // F2 keeps the popup open unless the main form is in PLU state with at
                            // least one sale line; it then re-enters the last line's item_no.
                            if (_frmNew._posState != PosOpState.PLU)
                            {
                                return;
                            }
                            if (_frmNew._listSaleFlow.Count <= 0)
                            {
                                _frmNew.ShowMessage(Language.GetString("#0522"));
                                return;
                            }
                            _frmNew._inputText = _frmNew._listSaleFlow[_frmNew._listSaleFlow.Count - 1].item_no.ToString();
                            _frmNew.FunKeyPLU(false);
                            break;
                        // The same windowskey setting as in the FrmMain branch decides whether
                        // minimizing is allowed.
                        case Keys.F3:
                            if (Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile) == "1")
                            {
                                break;
                            }
                            _frmNew.WindowState = FormWindowState.Minimized;
                            break;
                        case Keys.F4:
                            _frmNew.VipQuery();
                            break;
                        case Keys.F5:
                            _frmNew.ItemQuery();
                            break;
                        // Only StockQuery(false) runs here.
                        case Keys.F6:
                            _frmNew.StockQuery(false);
                            break;
                        case Keys.F7:
                            _frmNew.ChangeStock();
                            break;
                        case Keys.F8:
                            _frmNew.CashAccount();
                            break;
                        case Keys.F9:
                            _frmNew.ChangePwd();
                            break;
                        case Keys.F10:
                            _frmNew.GetMsgHandler();
                            break;
                        // Same lock sequence as in the FrmMain branch: sale lines or a positive
                        // CheckOperIdHungFlow result break and close the popup, while PAY state
                        // returns and keeps it open.
                        case Keys.F11:
                            if (_frmNew.bindingSaleFlow.Count > 0)
                            {
                                _frmNew.ShowMessage(Language.GetString("#0360"));
                                break;
                            }
                            if (_frmNew._posState == PosOpState.PAY)
                            {
                                _frmNew.ShowMessage(Language.GetString("#0022"));
                                return;
                            }
                            if (RetailGlobal.IsExitHangBill)
                            {
                                int posState = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                                if (posState > 0)
                                {
                                    _frmNew._needSpecial = false;
                                    MessageBox.Show(string.Format(Language.GetString("#0515"), posState), RetailGlobal.AppTitle);
                                    break;
                                }
                            }
                            // The idle counter is reset, and the idle timer paused, only while the
                            // modal lock dialog is open.
                            FrmLoginLock frmLock = new FrmLoginLock();
                            frmLock.LoginParm = "LOCK";
                            _frmNew._intIdle = 0;
                            _frmNew.timerIdle.Enabled = false;
                            _frmNew._needSpecial = false;
                            frmLock.ShowDialog();
                            _frmNew.timerIdle.Enabled = true;
                            break;
                        case Keys.F12:
                            _frmNew.SysSetUp();
                            break;
                        case Keys.Enter:
                            break;
                        // Keys not covered above go through the same FunKeys and PluKeys steps as
                        // in the FrmMain branch.
                        default:
                            string inputp = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);
                            if (inputp.Length <= 0)
                                break;
                            if (RetailGlobal.FunKeys.ContainsKey(inputp))
                            {
                                //可以触发
                                _frmNew.ShowMessage(string.Format(Language.GetString("#0011"), "0"));

                                // "." is refused as a function key, and the popup stays open.
                                if (inputp.Equals(".")) //小数点号
                                {
                                    _frmNew.ShowMessage("小数点\".\"不允许使用该功能键，请更改POS功能键设置。");
                                    return;
                                }

                                // In _isCancel mode, any function other than num, plu, zbm or bul
                                // pressed with empty InputText ends the mode and clears the input
                                // instead of running.
                                if (_frmNew._isCancel) //错
                                {
                                    string fun_id = RetailGlobal.FunKeys[inputp].func_id.ToLower();
                                    if (!(fun_id == "num" || fun_id == "plu" || fun_id == "zbm" || fun_id == "bul"))
                                    {
                                        if (_frmNew.InputText == "")
                                        {
                                            _frmNew._isCancel = false;
                                            _frmNew.ShowMessage(Language.GetString("#0195"));
                                            _frmNew.ClearInput();
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // "+" with typed text but no sale lines, and "ret" with sale
                                    // lines, are refused before anything runs.
                                    if (inputp.Equals("+") && _frmNew.bindingSaleFlow.Count <= 0 && _frmNew._inputText.Length > 0)
                                    {
                                        _frmNew.ShowMessage(string.Format(Language.GetString("#0011"), _frmNew._inputText.Length.ToString()));
                                        return;
                                    }
                                    if (RetailGlobal.FunKeys[inputp].func_id.ToLower() == "ret" && _frmNew.bindingSaleFlow.Count > 0)
                                    {
                                        _frmNew.ShowMessage(Language.GetString("#0127"));
                                        return;
                                    }
                                }
                                _frmNew.GlobalNum = _frmNew._inputText; //保存输入的数
                                _frmNew.CallKeyFunc(RetailGlobal.FunKeys[inputp]);
                            }
                            else if (inputp.Length == 1)
                            {
                                // Same filter for letters, digits, "." and "-"; it is skipped when
                                // a KLD scanner is in use.
                                if (!RetailGlobal.IsUseKLDScanner)
                                {
                                    Regex regex = new Regex("[^A-Za-z0-9\\.-]");
                                    if (!regex.IsMatch(inputp))
                                    {
                                        _frmNew._inputText += inputp;
                                    }
                                    regex = null;
                                }
                                // The first PluKeys entry whose plu_key matches the character sets
                                // the input to its item_no and sends Enter to the main form's key
                                // handler.
                                if (RetailGlobal.PluKeys.Count > 0)
                                {
                                    foreach (KeyValuePair<string, t_sys_plukey> plukey in RetailGlobal.PluKeys)
                                    {
                                        t_sys_plukey pk = plukey.Value;
                                        if (pk.plu_key.ToString() == inputp)
                                        {
                                            _frmNew._inputText = pk.item_no;
                                            _frmNew.FrmMain_KeyDown(this, new KeyEventArgs(Keys.Enter));
                                            break;
                                        }
                                    }
                                }


                                // Refreshes the cursor text and reports the input length, counting
                                // one extra in scanner mode.
                                _frmNew.SetCursorText();
                                if (RetailGlobal.IsUseKLDScanner)
                                {
                                    _frmNew.ShowMessage(string.Format(Language.GetString("#0011"), (_frmNew._inputText.Length + 1).ToString()));
                                }
                                else
                                {
                                    _frmNew.ShowMessage(string.Format(Language.GetString("#0011"), _frmNew._inputText.Length.ToString()));
                                }
                            }
                            else
                            {
                                // A multi-character key string that is not a function key is only
                                // reported.
                                _frmNew._msgString = string.Format(Language.GetString("#0012"), inputp);
                                _frmNew.ShowMessage(_frmNew._msgString);
                            }
                            break;
                    }
                }
                // Reached after any case that ends in break, so most keys, handled or not, close
                // the popup; cases that return skip this line.
                Close();
            }
            catch (Exception ex)
            {
                // An exception from any main-form call is shown with its message only; Close is
                // skipped, so the popup stays open.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// The exit button in the bottom bar closes the popup without running any function.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
