/*
 * Shows a borderless pop-up of secondary cashier functions for one of two main sale windows, and
 * sends the chosen function back to that window. A constructor stores the owning window and loads
 * the function table and the key bindings. On load, InitFunc filters the table, sorts the names
 * into category dictionaries and builds a grid with one header label per category, then shrinks
 * the window to the rows it used. Clicks, Enter and hot keys go to sb_Click or
 * FrmOtherFunc_KeyDown. These hide the pop-up, try the main window's own key function, and
 * otherwise fall back to CallOtherFunc by name. Each constructor sets only one of _frm and
 * _frmNew, and every later handler branches on which one is non-null.
 */
#region 命名空间
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.BLL;
using eShop5POS.DAL;
using eShop5POS.MODEL;
using eShop5POS.Commen;
using System.Text.RegularExpressions;
using EVMETOR.ESHOP5.Kezhi;
using EvmetorWxpayCore;
using PubWShopForm;
#endregion 命名空间

namespace eShop5POS
{
    /// <summary>
    /// 功能二级菜单扩展界面
    /// </summary>
    public class FrmOtherFunc : FrmBase
    {
        #region
        /// <summary>
        /// posDal对象
        /// </summary>
        protected PosDal _dal;
        /// <summary>
        /// 收银机主界面模式1
        /// </summary>
        private FrmMain _frm;
        /// <summary>
        /// 收银机主界面模式2
        /// </summary>
        private FrmMainNew _frmNew;
        /// <summary>
        /// 按钮尺寸
        /// </summary>
        private Size _funcSize = new Size(100, 46);
        /// <summary>
        /// 按钮键名数组
        /// </summary>
        private List<string> _funcList = new List<string>();
        /// <summary>
        /// 二级菜单功能描述
        /// </summary>
        private DataTable _funcDt = new DataTable();
        /// <summary>
        /// PLU快捷键设置
        /// </summary>
        private DataTable _poskeyDt = new DataTable();
        /// <summary>
        /// 间距
        /// </summary>
        private int _spaceItemLen = 4;
        /// <summary>
        /// mask对象
        /// </summary>
        private FrmMask _frmMask;
        /// <summary>
        /// 业务
        /// </summary>
        private Dictionary<string, string> businessList = new Dictionary<string, string>();
        /// <summary>
        /// 单据
        /// </summary>
        private Dictionary<string, string> sheetList = new Dictionary<string, string>();
        /// <summary>
        /// 功能按键
        /// </summary>
        private Dictionary<string, string> funcbuttonList = new Dictionary<string, string>();
        /// <summary>
        /// 特殊业务
        /// </summary>
        private Dictionary<string, string> specialList = new Dictionary<string, string>();
        /// <summary>
        /// 外接功能
        /// </summary>
        private Dictionary<string, string> extList = new Dictionary<string, string>();
        /// <summary>
        /// 系统功能
        /// </summary>
        private Dictionary<string, string> sysList = new Dictionary<string, string>();
        /// <summary>
        /// 查询功能
        /// </summary>
        private Dictionary<string, string> queryList = new Dictionary<string, string>();
        /// <summary>
        /// 隐藏功能
        /// </summary>
        private Dictionary<string, string> hidList = new Dictionary<string, string>();
        /// <summary>
        /// 字体样式1
        /// </summary>
        private Font _btnFont = new Font("Arial", 16, FontStyle.Regular, GraphicsUnit.World);
        /// <summary>
        /// Smaller font used for the function buttons themselves; _btnFont above is used only for
        /// the category header labels. With GraphicsUnit.World the size follows the drawing
        /// transform rather than being given in points.
        /// </summary>
        private Font _btnFont1 = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.World);
        /// <summary>
        /// Bold font for the corner text of each function button. The corner shows the bound
        /// keyboard key that InitFunc reads from _poskeyDt, or nothing when the function has no
        /// binding.
        /// </summary>
        private Font _btnCornerFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.World);
        /// <summary>
        /// 当前状态(1:更多,其他)
        /// </summary>
        private int showMode = 0;
        /// <summary>
        /// 收银机类型支持列表
        /// </summary>
        private List<string> branchFormatSupports = new List<string>();
        /// <summary>
        /// 收银员样式
        /// </summary>
        private BranchStyle style = BranchStyle.AllShow;
        #endregion

        /// <summary>
        /// 构造函数1
        /// </summary>
        /// <param name="frm"></param>
        public FrmOtherFunc(FrmMain frm)
        {
            // InitializeComponent must run first. It creates plTop and plOtherFunc, which the Load
            // handler later recolours, measures and fills.
            this.InitializeComponent();
            // Passing false asks the business layer for the visible function rows of the first
            // main-window mode; the second constructor passes true. sb_Click's Back path repeats
            // this call with the same flag, chosen by whether _frm is set, so both pages stay tied
            // to the right mode.
            this._funcDt = RetailGlobal.Bll.GetOtherFuncKeyIsShow(false);//获得显示功能键
            // Key-binding table with func_name, func_id and pos_key columns. InitFunc reads
            // pos_key from it for the corner labels, and GetFuncId maps a button text to a func_id
            // through it.
            this._poskeyDt = RetailGlobal.Bll.GetFuncKeysDt();//获得键盘功能键列表
            // Storing only _frm leaves _frmNew null. InitBtnColor, GetSelectedColor, sb_Click, the
            // key handler and CallOtherFunc all use this null/non-null pair to pick the main
            // window they act on.
            this._frm = frm;
            this._dal = new PosDal();
            // Supported branch formats. InitFunc checks whether any entry contains 1 or 2 to
            // decide whether scale and order buttons stay, but only when the cashier style is not
            // AllShow.
            branchFormatSupports = RetailGlobal.Bll.GetBranchFormatList();
            style = RetailGlobal.Bll.GetCashierStyle();
            // Polling timer for click-outside detection. It is a WinForms timer, so T_Tick runs on
            // the UI thread and may call Close directly.
            Timer t = new Timer();
            // The timer is not added to components, so it is disposed through this form's Disposed
            // event instead. Without this handler it would keep ticking after the pop-up is gone.
            this.Disposed += (s, ev) => t.Dispose();
            // The mouse state is sampled every 100 ms, so a left click outside the window that is
            // released between two ticks is not seen.
            t.Interval = 100;
            t.Tick += T_Tick;
            t.Enabled = true;
        }

        /// <summary>
        /// 构造函数2
        /// </summary>
        /// <param name="frm"></param>
        public FrmOtherFunc(FrmMainNew frm)
        {
            // Same setup as the first constructor, but for the second main-window mode. Only the
            // flag passed to GetOtherFuncKeyIsShow and the field that stores the window differ.
            this.InitializeComponent();
            this._funcDt = RetailGlobal.Bll.GetOtherFuncKeyIsShow(true);//获得显示功能键
            this._poskeyDt = RetailGlobal.Bll.GetFuncKeysDt();//获得键盘功能键列表
            // Leaves _frm null, which sends every later branch down the _frmNew code paths.
            this._frmNew = frm;
            this._dal = new PosDal();
            branchFormatSupports = RetailGlobal.Bll.GetBranchFormatList();
            style = RetailGlobal.Bll.GetCashierStyle();
            // Same 100 ms click-outside polling as the first constructor, and it is disposed
            // together with the form.
            Timer t = new Timer();
            this.Disposed += (s, ev) => t.Dispose();
            t.Interval = 100;
            t.Tick += T_Tick;
            t.Enabled = true;
        }

        /// <summary>
        /// Closes the pop-up when the left button is down while the pointer is outside it. For a
        /// top-level form, Bounds and MousePosition are both in screen coordinates, so no
        /// conversion is needed. Clicks inside the form never close it here; they reach the button
        /// handlers instead.
        /// </summary>
        private void T_Tick(object sender, EventArgs e)
        {
            if (!Bounds.Contains(MousePosition) && MouseButtons == MouseButtons.Left)
            {
                Close();
            }
        }

        /// <summary>
        /// Load handler. It colours the top bar, builds the function grid and then hooks the wheel.
        /// The grid is built here rather than in the constructor because InitFunc measures
        /// plOtherFunc, which by now has its designer size.
        /// </summary>
        private void FrmOtherFunc_Load(object sender, EventArgs e)
        {
            // Runs before InitFunc. It only touches plTop, whose buttons come from the designer
            // and are never rebuilt.
            InitBtnColor();
            InitFunc();
            // The wheel handler is attached here rather than in the designer. Load runs once, so
            // the handler is attached only once, even though InitFunc runs again for More and
            // Back.
            MouseWheel += new MouseEventHandler(FrmOtherFunc_MouseWheel);
        }

        /// <summary>
        /// Repaints every SmartLabel in the top bar with the owning main window's _bColor for both
        /// fill and border, so the bar matches that window's theme. Controls of any other type in
        /// plTop are left unchanged.
        /// </summary>
        void InitBtnColor()
        {
            foreach (Control item in plTop.Controls)
            {
                if (item is SmartLabel)
                {
                    SmartLabel btn = item as SmartLabel;
                    // A set _frm means the first main-window mode. Otherwise _frmNew is read, so
                    // it must be non-null whenever _frm is null.
                    if (_frm != null)
                    {
                        btn.BaseColor = _frm._bColor;
                        btn.BorderColor = _frm._bColor;
                    }
                    else
                    {
                        btn.BaseColor = _frmNew._bColor;
                        btn.BorderColor = _frmNew._bColor;
                    }
                }
            }
        }

        /// <summary>
        /// Scrolls plOtherFunc by the wheel delta, but only while the pointer is over it. The form
        /// is borderless, so adding the form's Location to the event's client point gives a screen
        /// point that can be compared with the panel's screen rectangle.
        /// </summary>
        private void FrmOtherFunc_MouseWheel(object sender, MouseEventArgs e)
        {
            Point tmp = new Point(e.X, e.Y);
            Point basePoint = this.Location;
            // Shifts the point by the form's top-left corner. For example, client point (50, 200)
            // on a form at (300, 100) becomes screen point (350, 300).
            tmp.Offset(basePoint.X, Location.Y);
            // AutoScrollPosition is set with a positive offset here. Subtracting Delta means one
            // wheel notch down (Delta -120) moves the view 120 pixels further down, and one notch
            // up moves it back by the same amount.
            if (plOtherFunc.RectangleToScreen(plOtherFunc.DisplayRectangle).Contains(tmp))
                plOtherFunc.AutoScrollPosition = new Point(0, plOtherFunc.VerticalScroll.Value - e.Delta);
        }

        /// <summary>
        /// 初始化功能
        /// </summary>
        private void InitFunc()
        {
            // Builds the grid in stages: filter rows out of _funcDt, compute the cell size, sort
            // the names into category dictionaries, draw each category as a header plus rows of
            // buttons, select the first button, then resize the window to the rows used. sb_Click
            // calls it again after clearing the panel for More and Back, which is why every
            // dictionary is recreated here. Any exception shows its message and leaves the panel
            // partly built.
            try
            {
                #region
                // Highlight colour derived from the main window's colour. It is computed once per
                // build and given to every function button, but not to the headers.
                Color selectedColor = GetSelectedColor();

                //收银机类型
                if (style != BranchStyle.AllShow)//非全部显示样式时，按支持的类型隐藏电子秤、取重和微订单功能按键
                {
                    // Entries are matched by substring, so any supported-format string containing
                    // the character 1 keeps the scale and weighing buttons.
                    if (!branchFormatSupports.Exists(u => u.Contains("1")))
                    {
                        // Only the first matching row is removed for each name prefix. The LIKE
                        // pattern matches names that begin with the given text.
                        DataRow[] drs = _funcDt.Select("fun_name like '电子秤%'");
                        if (drs.Length > 0)
                        {
                            _funcDt.Rows.Remove(drs[0]);
                        }
                        // Weighing rows follow the same rule as the scale rows: the first one is
                        // removed when no supported format contains 1.
                        drs = _funcDt.Select("fun_name like '取重%'");
                        if (drs.Length > 0)
                        {
                            _funcDt.Rows.Remove(drs[0]);
                        }
                    }

                    // Order rows are kept only when some supported-format string contains 2;
                    // otherwise the first matching row is removed.
                    if (!branchFormatSupports.Exists(u => u.Contains("2")))
                    {
                        DataRow[] drs = _funcDt.Select("fun_name like '微订单%'");
                        if (drs.Length > 0)
                        {
                            _funcDt.Rows.Remove(drs[0]);
                        }
                    }
                }
                // Reads the local TouchMode setting from RetailGlobal.InitFile, with 0 as the
                // default. When it reads 1, the first mnemonic-code row is removed from the grid,
                // whatever the cashier style.
                if (Gfunc.GetLocalSysParam("pos", "TouchMode", "0", RetailGlobal.InitFile) == "1")
                {
                    DataRow[] drs = _funcDt.Select("fun_name like '助记码%'");
                    if (drs.Length > 0)
                    {
                        _funcDt.Rows.Remove(drs[0]);
                    }
                }

                // Number of cells that fit across, using the nominal 100×46 cell plus the 4-pixel
                // gap. At the designer width of 776: (776 - 12 + 4) / 104 = 768 / 104 = 7 columns.
                // Column 0 is kept for the category header, which leaves 6 for buttons.
                int column= (plOtherFunc.Width - 12 + _spaceItemLen) / (_funcSize.Width + _spaceItemLen);
                // Rows that fit vertically, by the same formula. At the designer height of 494:
                // (494 - 12 + 4) / 50 = 486 / 50 = 9 rows. This count only sizes the cells; the
                // grid may need more rows, and the panel then scrolls.
                int row= (plOtherFunc.Height - 12 + _spaceItemLen) / (_funcSize.Height + _spaceItemLen);

                // Actual cell width, which stretches the columns to fill the panel: (776 + 4) / 7
                // - 4 ≈ 107.4 pixels. Positions later step by (int)(107.4 + 4) = 111 pixels per
                // column.
                float btnWidth= (float)(plOtherFunc.Width + _spaceItemLen) / (float)column - _spaceItemLen;
                // Cell height, computed the same way: (494 + 4) / 9 - 4 ≈ 51.3 pixels, which gives
                // a row step of (int)(51.3 + 4) = 55 pixels.
                float btnHeight= (float)(plOtherFunc.Height + _spaceItemLen) / (float)row - _spaceItemLen;
                #region 初始化功能热键
                //初始化扩展键
                businessList = new Dictionary<string, string>();
                // Every category dictionary is replaced rather than cleared, so a rebuild after
                // More or Back starts empty and keeps nothing from the previous page.
                sheetList = new Dictionary<string, string>();
                funcbuttonList = new Dictionary<string, string>();
                specialList = new Dictionary<string, string>();
                extList = new Dictionary<string, string>();
                sysList = new Dictionary<string, string>();
                queryList = new Dictionary<string, string>();
                hidList = new Dictionary<string, string>();
                // Sorting by fun_name and copying the view back into _funcDt fixes the order in
                // which names are added. That order is the button order inside each category.
                _funcDt.DefaultView.Sort = "fun_name ASC";
                _funcDt = _funcDt.DefaultView.ToTable();
                foreach (DataRow dr in _funcDt.Rows)
                {
                    // Only the text before the first space is used as the function name. For a
                    // value such as "Name extra", funcs[0] is "Name"; a name with no space is used
                    // whole.
                    string[] funcs = dr["fun_name"].ToString().Split(' ');
                    {
                        /*对按键分类*/
                        if (RetailGlobal.Bussiness_List.Contains(funcs[0]))
                        {
                            // Each category accepts a name only once, so a second row with the
                            // same first word is ignored. The global lists are tested in a fixed
                            // order, and a name found in several of them lands only in the first:
                            // business, sheet, button, external, system, query, special, then
                            // hidden.
                            if (!businessList.ContainsKey(funcs[0]))
                            {
                                // The stored value is the bound keyboard key: pos_key from the
                                // first _poskeyDt row whose func_name equals the name, or an empty
                                // string when the name has no binding. It becomes the button's
                                // corner text. Each category below repeats the same lookup.
                                businessList.Add(funcs[0], _poskeyDt.Select("func_name = '" + funcs[0] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + funcs[0] + "'")[0]["pos_key"].ToString() : "");//业务功能按钮
                            }
                        }
                        else if (RetailGlobal.Sheet_List.Contains(funcs[0]))
                        {
                            if (!sheetList.ContainsKey(funcs[0]))
                            {
                                sheetList.Add(funcs[0], _poskeyDt.Select("func_name = '" + funcs[0] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + funcs[0] + "'")[0]["pos_key"].ToString() : "");//单据功能按钮
                            }
                        }
                        else if (RetailGlobal.Button_List.Contains(funcs[0]))
                        {
                            if (!funcbuttonList.ContainsKey(funcs[0]))
                            {
                                funcbuttonList.Add(funcs[0], _poskeyDt.Select("func_name = '" + funcs[0] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + funcs[0] + "'")[0]["pos_key"].ToString() : "");//功能按键按钮
                            }
                        }
                        else if (RetailGlobal.Ext_List.Contains(funcs[0]))
                        {
                            if (!extList.ContainsKey(funcs[0]))
                            {
                                extList.Add(funcs[0], _poskeyDt.Select("func_name = '" + funcs[0] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + funcs[0] + "'")[0]["pos_key"].ToString() : "");//外接设备功能按钮
                            }
                        }
                        else if (RetailGlobal.Sys_List.Contains(funcs[0]))
                        {
                            if (!sysList.ContainsKey(funcs[0]))
                            {
                                sysList.Add(funcs[0], _poskeyDt.Select("func_name = '" + funcs[0] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + funcs[0] + "'")[0]["pos_key"].ToString() : "");//系统功能按钮
                            }
                        }
                        else if (RetailGlobal.Query_List.Contains(funcs[0]))
                        {
                            if (!queryList.ContainsKey(funcs[0]))
                            {
                                queryList.Add(funcs[0], _poskeyDt.Select("func_name = '" + funcs[0] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + funcs[0] + "'")[0]["pos_key"].ToString() : "");//查询功能按钮
                            }
                        }
                        else if (RetailGlobal.Special_List.Contains(funcs[0]))
                        {
                            // Tare and zero are admitted to the special category only when the
                            // scale API is enabled. Any other special name is admitted whenever it
                            // is new.
                            if (!specialList.ContainsKey(funcs[0]) &&
                                ((funcs[0] != "去皮" && funcs[0] != "清零") || RetailGlobal.IsUseScaleAPI)
                                )
                            {
                                specialList.Add(funcs[0], _poskeyDt.Select("func_name = '" + funcs[0] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + funcs[0] + "'")[0]["pos_key"].ToString() : "");//特殊功能按钮
                            }
                        }
                        else if (RetailGlobal.Hid_List.Contains(funcs[0]))
                        {
                            if (!hidList.ContainsKey(funcs[0]))
                            {
                                hidList.Add(funcs[0], _poskeyDt.Select("func_name = '" + funcs[0] + "'").Length > 0 ? _poskeyDt.Select("func_name = '" + funcs[0] + "'")[0]["pos_key"].ToString() : "");//隐藏功能按钮
                            }
                        }
                    }
                }
                #endregion
                // Running count of grid rows used so far. Each category header is placed at this
                // row, and the count grows by the number of button lines the category takes.
                int row_count=0;

                #region 初始化功能按钮

                // Header for the business category, at column 0, row 0. Headers have Hover off and
                // no Click handler. TabKey and the focus search recognise them only by matching
                // their text.
                SmartLabel btmBussiness = new SmartLabel();
                btmBussiness.Text = "业务功能";
                btmBussiness.BaseColor = Color.FromArgb(238, 241, 248);
                btmBussiness.Font = this._btnFont;
                btmBussiness.ForeColor = Color.FromArgb(0, 0, 0);
                btmBussiness.BorderColor = Color.FromArgb(201, 201, 201);
                btmBussiness.Hover = false;
                btmBussiness.Location = new Point(0, 0);
                btmBussiness.Width = (int)btnWidth;
                btmBussiness.Height = (int)btnHeight;
                btmBussiness.TextAlign = ContentAlignment.MiddleCenter;
                plOtherFunc.Controls.Add(btmBussiness);

                #region 业务功能

                // The keys are copied to a list so that each button can be addressed by the flat
                // index j + btnPerRow * i.
                var businessKeyArray = new List<string>();
                foreach (var item in businessList.Keys)
                {
                    businessKeyArray.Add(item);
                }
                // One column goes to the header, so a line holds column - 1 buttons, which is 6 at
                // the designer size.
                int btnPerRow = column - 1;
                // Lines needed, rounded up: 13 names with 6 per line give ceil(13 / 6) = 3 lines.
                // An empty category still takes one line, so its header keeps a row of its own.
                int businessLine = businessKeyArray.Count == 0 ? 1 : (int)Math.Ceiling(((float)businessKeyArray.Count / (float)btnPerRow));
                for (int i = 0; i < businessLine; i++)
                {
                    for (int j = 0; j < btnPerRow; j++)
                    {
                        if (j + btnPerRow * i >= businessKeyArray.Count)
                        {
                            break;
                        }
                        SmartLabel btn = new SmartLabel();
                        btn.Text = businessKeyArray[j + btnPerRow * i];
                        // The corner shows the bound key, or stays empty when the function has no
                        // binding.
                        btn.TopRightText = businessList[businessKeyArray[j + btnPerRow * i]];
                        btn.BaseColor = Color.FromArgb(255, 255, 255);
                        btn.Font = this._btnFont1;
                        btn.CornerFont = this._btnCornerFont;
                        btn.TopRightTxtColor = Color.FromArgb(51, 153, 255);
                        btn.BorderColor = Color.FromArgb(201, 201, 201);
                        btn.ForeColor = Color.FromArgb(0, 0, 0);
                        btn.Hover = true;
                        // All function buttons share the colour from GetSelectedColor. Hover is on
                        // for them, while headers keep it off.
                        btn.SelectedColor = selectedColor;
                        // Column j + 1 skips the header column. With the sizes worked out above,
                        // each step is 111 pixels across and 55 down, so the third button of the
                        // first line sits at (333, 0).
                        btn.Location = new Point((int)(btnWidth + _spaceItemLen) * (j + 1), (int)(btnHeight + _spaceItemLen) * i);
                        btn.Width = (int)btnWidth;
                        btn.Height = (int)btnHeight;
                        btn.TextAlign = ContentAlignment.MiddleCenter;
                        // Every function button goes through sb_Click, which decides what to run
                        // from the button's Text alone.
                        btn.Click += new EventHandler(sb_Click);
                        plOtherFunc.Controls.Add(btn);
                    }
                }
                // Moves past this category's lines so the next header starts on a fresh row.
                row_count += businessLine;

                #endregion

                #region 单据功能

                // Header for the sheet category, built the same way as the business header but
                // placed at the current row_count.
                SmartLabel btmSheet = new SmartLabel();
                btmSheet.Text = "单据功能";
                btmSheet.BaseColor = Color.FromArgb(238, 241, 248);
                btmSheet.Font = this._btnFont;
                btmSheet.ForeColor = Color.FromArgb(0, 0, 0);
                btmSheet.BorderColor = Color.FromArgb(201, 201, 201);
                btmSheet.Hover = false;
                // The header is placed at the first free row. With 3 business lines it sits at y =
                // 55 * 3 = 165.
                btmSheet.Location = new Point(0, (int)(btnHeight + _spaceItemLen) * row_count);
                btmSheet.Width = (int)btnWidth;
                btmSheet.Height = (int)btnHeight;
                btmSheet.TextAlign = ContentAlignment.MiddleCenter;
                plOtherFunc.Controls.Add(btmSheet);

                var sheetKeyArray = new List<string>();
                foreach (var item in sheetList.Keys)
                {
                    sheetKeyArray.Add(item);
                }
                // businessLine is reused as the line count for this category and for each later
                // one.
                businessLine = sheetKeyArray.Count == 0 ? 1 : (int)Math.Ceiling(((float)sheetKeyArray.Count / (float)btnPerRow));
                for (int i = 0; i < businessLine; i++)
                {
                    for (int j = 0; j < btnPerRow; j++)
                    {
                        if (j + btnPerRow * i >= sheetKeyArray.Count)
                        {
                            break;
                        }
                        SmartLabel btn = new SmartLabel();
                        btn.Text = sheetKeyArray[j + btnPerRow * i];
                        btn.TopRightText = sheetList[sheetKeyArray[j + btnPerRow * i]];
                        // Sheet buttons use a grey fill, which alternates with the white of the
                        // categories before and after.
                        btn.BaseColor = Color.FromArgb(228, 228, 228);
                        btn.Font = this._btnFont1;
                        btn.CornerFont = this._btnCornerFont;
                        btn.TopRightTxtColor = Color.FromArgb(51, 153, 255);
                        btn.BorderColor = Color.FromArgb(201, 201, 201);
                        btn.ForeColor = Color.FromArgb(0, 0, 0);
                        btn.Hover = true;
                        btn.SelectedColor = selectedColor;
                        // Rows are offset by row_count, so this category's first line sits beside
                        // its header.
                        btn.Location = new Point((int)(btnWidth + _spaceItemLen) * (j + 1), (int)(btnHeight + _spaceItemLen) * (i + row_count));
                        btn.Width = (int)btnWidth;
                        btn.Height = (int)btnHeight;
                        btn.TextAlign = ContentAlignment.MiddleCenter;
                        btn.Click += new EventHandler(sb_Click);
                        plOtherFunc.Controls.Add(btn);
                    }
                }
                // After this, row_count covers the business and sheet lines together.
                row_count += businessLine;
                #endregion

                #region 功能按键

                // Header for the function-key category; the same layout rules as the sections
                // above apply.
                SmartLabel btnFuncbutton= new SmartLabel();
                btnFuncbutton.Text = "功能按键";
                btnFuncbutton.BaseColor = Color.FromArgb(238, 241, 248);
                btnFuncbutton.Font = this._btnFont;
                btnFuncbutton.ForeColor = Color.FromArgb(0, 0, 0);
                btnFuncbutton.BorderColor = Color.FromArgb(201, 201, 201);
                btnFuncbutton.Hover = false;
                btnFuncbutton.Location = new Point(0, (int)(btnHeight + _spaceItemLen) * row_count);
                btnFuncbutton.Width = (int)btnWidth;
                btnFuncbutton.Height = (int)btnHeight;
                btnFuncbutton.TextAlign = ContentAlignment.MiddleCenter;
                plOtherFunc.Controls.Add(btnFuncbutton);

                var funcbuttonKeyArray = new List<string>();
                foreach (var item in funcbuttonList.Keys)
                {
                    funcbuttonKeyArray.Add(item);
                }
                // The line count is worked out the same way: an empty list still reserves one line
                // for the header.
                businessLine = funcbuttonKeyArray.Count == 0 ? 1 : (int)Math.Ceiling(((float)funcbuttonKeyArray.Count / (float)btnPerRow));
                for (int i = 0; i < businessLine; i++)
                {
                    for (int j = 0; j < btnPerRow; j++)
                    {
                        if (j + btnPerRow * i >= funcbuttonKeyArray.Count)
                        {
                            break;
                        }
                        SmartLabel btn = new SmartLabel();
                        btn.Text = funcbuttonKeyArray[j + btnPerRow * i];
                        btn.TopRightText = funcbuttonList[funcbuttonKeyArray[j + btnPerRow * i]];
                        btn.BaseColor = Color.FromArgb(255, 255, 255);
                        btn.Font = this._btnFont1;
                        btn.CornerFont = this._btnCornerFont;
                        btn.TopRightTxtColor = Color.FromArgb(51, 153, 255);
                        btn.BorderColor = Color.FromArgb(201, 201, 201);
                        btn.ForeColor = Color.FromArgb(0, 0, 0);
                        btn.Hover = true;
                        btn.SelectedColor = selectedColor;
                        // Button position uses the same 111 × 55 step, offset by the rows already
                        // used.
                        btn.Location = new Point((int)(btnWidth + _spaceItemLen) * (j + 1), (int)(btnHeight + _spaceItemLen) * (i + row_count));
                        btn.Width = (int)btnWidth;
                        btn.Height = (int)btnHeight;
                        btn.TextAlign = ContentAlignment.MiddleCenter;
                        btn.Click += new EventHandler(sb_Click);
                        plOtherFunc.Controls.Add(btn);
                    }
                }
                // row_count now includes the function-key lines.
                row_count += businessLine;

                #endregion

                #region 特殊业务

                // Header for the special-business category. Tare and zero appear under it only if
                // they passed the scale-API check during classification.
                SmartLabel btnSpecial = new SmartLabel();
                btnSpecial.Text = "特殊业务";
                btnSpecial.BaseColor = Color.FromArgb(238, 241, 248);
                btnSpecial.Font = this._btnFont;
                btnSpecial.ForeColor = Color.FromArgb(0, 0, 0);
                btnSpecial.BorderColor = Color.FromArgb(201, 201, 201);
                btnSpecial.Hover = false;
                btnSpecial.Location = new Point(0, (int)(btnHeight + _spaceItemLen) * row_count);
                btnSpecial.Width = (int)btnWidth;
                btnSpecial.Height = (int)btnHeight;
                btnSpecial.TextAlign = ContentAlignment.MiddleCenter;
                plOtherFunc.Controls.Add(btnSpecial);

                var specialKeyArray = new List<string>();
                foreach (var item in specialList.Keys)
                {
                    specialKeyArray.Add(item);
                }
                // Line count for the special category, computed in the same way as for the earlier
                // categories.
                businessLine = specialKeyArray.Count == 0 ? 1 : (int)Math.Ceiling(((float)specialKeyArray.Count / (float)btnPerRow));
                for (int i = 0; i < businessLine; i++)
                {
                    for (int j = 0; j < btnPerRow; j++)
                    {
                        if (j + btnPerRow * i >= specialKeyArray.Count)
                        {
                            break;
                        }
                        SmartLabel btn = new SmartLabel();
                        btn.Text = specialKeyArray[j + btnPerRow * i];
                        btn.TopRightText = specialList[specialKeyArray[j + btnPerRow * i]];
                        // Special buttons take the grey fill, keeping the alternation between
                        // categories.
                        btn.BaseColor = Color.FromArgb(228, 228, 228);
                        btn.Font = this._btnFont1;
                        btn.CornerFont = this._btnCornerFont;
                        btn.TopRightTxtColor = Color.FromArgb(51, 153, 255);
                        btn.BorderColor = Color.FromArgb(201, 201, 201);
                        btn.ForeColor = Color.FromArgb(0, 0, 0);
                        btn.Hover = true;
                        btn.SelectedColor = selectedColor;
                        btn.Location = new Point((int)(btnWidth + _spaceItemLen) * (j + 1), (int)(btnHeight + _spaceItemLen) * (i + row_count));
                        btn.Width = (int)btnWidth;
                        btn.Height = (int)btnHeight;
                        btn.TextAlign = ContentAlignment.MiddleCenter;
                        btn.Click += new EventHandler(sb_Click);
                        plOtherFunc.Controls.Add(btn);
                    }
                }
                row_count += businessLine;

                #endregion

                #region 外接设备功能

                // Header for the external-device category.
                SmartLabel btnExt= new SmartLabel();
                btnExt.Text = "外接功能";
                btnExt.BaseColor = Color.FromArgb(238, 241, 248);
                btnExt.Font = this._btnFont;
                btnExt.ForeColor = Color.FromArgb(0, 0, 0);
                btnExt.BorderColor = Color.FromArgb(201, 201, 201);
                btnExt.Hover = false;
                btnExt.Location = new Point(0, (int)(btnHeight + _spaceItemLen) * row_count);
                btnExt.Width = (int)btnWidth;
                btnExt.Height = (int)btnHeight;
                btnExt.TextAlign = ContentAlignment.MiddleCenter;
                plOtherFunc.Controls.Add(btnExt);

                var extKeyArray = new List<string>();
                foreach (var item in extList.Keys)
                {
                    extKeyArray.Add(item);
                }
                // Line count for the external category; at least one line is kept for its header.
                businessLine = extKeyArray.Count == 0 ? 1 : (int)Math.Ceiling(((float)extKeyArray.Count / (float)btnPerRow));
                for (int i = 0; i < businessLine; i++)
                {
                    for (int j = 0; j < btnPerRow; j++)
                    {
                        if (j + btnPerRow * i >= extKeyArray.Count)
                        {
                            break;
                        }
                        SmartLabel btn = new SmartLabel();
                        btn.Text = extKeyArray[j + btnPerRow * i];
                        btn.TopRightText = extList[extKeyArray[j + btnPerRow * i]];
                        btn.BaseColor = Color.FromArgb(255, 255, 255);
                        btn.Font = this._btnFont1;
                        btn.CornerFont = this._btnCornerFont;
                        btn.TopRightTxtColor = Color.FromArgb(51, 153, 255);
                        btn.BorderColor = Color.FromArgb(201, 201, 201);
                        btn.ForeColor = Color.FromArgb(0, 0, 0);
                        btn.Hover = true;
                        btn.SelectedColor = selectedColor;
                        btn.Location = new Point((int)(btnWidth + _spaceItemLen) * (j + 1), (int)(btnHeight + _spaceItemLen) * (i + row_count));
                        btn.Width = (int)btnWidth;
                        btn.Height = (int)btnHeight;
                        btn.TextAlign = ContentAlignment.MiddleCenter;
                        btn.Click += new EventHandler(sb_Click);
                        plOtherFunc.Controls.Add(btn);
                    }
                }
                row_count += businessLine;

                #endregion

                #region 系统功能

                // Header for the system category.
                SmartLabel btnSys = new SmartLabel();
                btnSys.Text = "系统功能";
                btnSys.BaseColor = Color.FromArgb(238, 241, 248);
                btnSys.Font = this._btnFont;
                btnSys.ForeColor = Color.FromArgb(0, 0, 0);
                btnSys.BorderColor = Color.FromArgb(201, 201, 201);
                btnSys.Hover = false;
                btnSys.Location = new Point(0, (int)(btnHeight + _spaceItemLen) * row_count);
                btnSys.Width = (int)btnWidth;
                btnSys.Height = (int)btnHeight;
                btnSys.TextAlign = ContentAlignment.MiddleCenter;
                plOtherFunc.Controls.Add(btnSys);

                var sysKeyArray = new List<string>();
                foreach (var item in sysList.Keys)
                {
                    sysKeyArray.Add(item);
                }
                // Line count for the system category, computed in the same way.
                businessLine = sysKeyArray.Count == 0 ? 1 : (int)Math.Ceiling(((float)sysKeyArray.Count / (float)btnPerRow));
                for (int i = 0; i < businessLine; i++)
                {
                    for (int j = 0; j < btnPerRow; j++)
                    {
                        if (j + btnPerRow * i >= sysKeyArray.Count)
                        {
                            break;
                        }
                        SmartLabel btn = new SmartLabel();
                        btn.Text = sysKeyArray[j + btnPerRow * i];
                        btn.TopRightText = sysList[sysKeyArray[j + btnPerRow * i]];
                        btn.BaseColor = Color.FromArgb(228, 228, 228);
                        btn.Font = this._btnFont1;
                        btn.CornerFont = this._btnCornerFont;
                        btn.TopRightTxtColor = Color.FromArgb(51, 153, 255);
                        btn.BorderColor = Color.FromArgb(201, 201, 201);
                        btn.ForeColor = Color.FromArgb(0, 0, 0);
                        btn.Hover = true;
                        btn.SelectedColor = selectedColor;
                        btn.Location = new Point((int)(btnWidth + _spaceItemLen) * (j + 1), (int)(btnHeight + _spaceItemLen) * (i + row_count));
                        btn.Width = (int)btnWidth;
                        btn.Height = (int)btnHeight;
                        btn.TextAlign = ContentAlignment.MiddleCenter;
                        btn.Click += new EventHandler(sb_Click);
                        plOtherFunc.Controls.Add(btn);
                    }
                }
                row_count += businessLine;

                #endregion

                #region 查询功能

                // Header for the query category, which is the last category drawn.
                SmartLabel btnQuery = new SmartLabel();
                btnQuery.Text = "查询功能";
                btnQuery.BaseColor = Color.FromArgb(238, 241, 248);
                btnQuery.Font = this._btnFont;
                btnQuery.ForeColor = Color.FromArgb(0, 0, 0);
                btnQuery.BorderColor = Color.FromArgb(201, 201, 201);
                btnQuery.Hover = false;
                btnQuery.Location = new Point(0, (int)(btnHeight + _spaceItemLen) * row_count);
                btnQuery.Width = (int)btnWidth;
                btnQuery.Height = (int)btnHeight;
                btnQuery.TextAlign = ContentAlignment.MiddleCenter;
                plOtherFunc.Controls.Add(btnQuery);

                var queryKeyArray = new List<string>();
                foreach (var item in queryList.Keys)
                {
                    queryKeyArray.Add(item);
                }
                // On the hidden-functions page, a Back entry is added to the end of the query list
                // so the user can return. It is always the last button in the grid.
                if (showMode == 1)//更多
                {
                    queryKeyArray.Add("返回");
                }
                businessLine = queryKeyArray.Count == 0 ? 1 : (int)Math.Ceiling(((float)queryKeyArray.Count / (float)btnPerRow));
                for (int i = 0; i < businessLine; i++)
                {
                    for (int j = 0; j < btnPerRow; j++)
                    {
                        if (j + btnPerRow * i >= queryKeyArray.Count)
                        {
                            break;
                        }
                        SmartLabel btn = new SmartLabel();
                        btn.Text = queryKeyArray[j + btnPerRow * i];
                        // Back has no entry in queryList, so the corner lookup is skipped for it;
                        // indexing the dictionary with that text would throw.
                        if (btn.Text != "返回")
                        {
                            btn.TopRightText = queryList[queryKeyArray[j + btnPerRow * i]];
                        }
                        btn.BaseColor = Color.FromArgb(255, 255, 255);
                        // More and Back get a pale orange fill that sets them apart from the
                        // ordinary query buttons.
                        if (btn.Text == "更多" || btn.Text == "返回")
                        {
                            btn.BaseColor = Color.FromArgb(255, 245, 230);
                        }
                        btn.Font = this._btnFont1;
                        btn.CornerFont = this._btnCornerFont;
                        btn.TopRightTxtColor = Color.FromArgb(51, 153, 255);
                        btn.BorderColor = Color.FromArgb(201, 201, 201);
                        btn.ForeColor = Color.FromArgb(0, 0, 0);
                        btn.Hover = true;
                        btn.SelectedColor = selectedColor;
                        btn.Location = new Point((int)(btnWidth + _spaceItemLen) * (j + 1), (int)(btnHeight + _spaceItemLen) * (i + row_count));
                        btn.Width = (int)btnWidth;
                        btn.Height = (int)btnHeight;
                        btn.TextAlign = ContentAlignment.MiddleCenter;
                        btn.Click += new EventHandler(sb_Click);
                        plOtherFunc.Controls.Add(btn);
                    }
                }
                // row_count now holds the total number of grid rows, which the resize below uses.
                row_count += businessLine;

                #endregion

                // Selects the first control whose text is not found inside the combined header
                // string. The test is a substring search, so a button text that happens to be part
                // of that string counts as a header too. If every category is empty, no button is
                // selected.
                foreach (Control ctl in plOtherFunc.Controls)//定位焦点
                {
                    SmartLabel operatorBtn = ctl as SmartLabel;
                    if ("业务功能/单据功能/功能按键/特殊业务/外接功能/系统功能/查询功能".IndexOf(operatorBtn.Text) <= -1)
                    {
                        operatorBtn.Selected = true;
                        break;
                    }
                }

                // Height the panel does not need. With 7 rows used: 494 - 7 * (51 + 4) = 109. The
                // panel is set to exactly the used rows, and the form shrinks by the same amount.
                // When more rows are used than fit, h is negative and the form grows instead. On a
                // rebuild after More or Back, the panel already has its new height, so the row
                // count and cell height are worked out again from it.
                int h = plOtherFunc.Height - (row_count) * ((int)btnHeight + _spaceItemLen);
                plOtherFunc.Height = (row_count) * ((int)btnHeight + _spaceItemLen);//设置自适应窗体
                this.Height -= h;
                // Recentres the form, which was centred at its designer height before the resize.
                CenterToScreen();

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                // A failure while building is reported with the exception text; any buttons added
                // before the failure stay on the panel.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 根据主界面颜色计算选中颜色
        /// </summary>
        /// <returns></returns>
        private Color GetSelectedColor()
        {
            // Brightens the main window's colour by adding 50 to each channel and capping at 255.
            // For example, (101, 173, 63) becomes (151, 223, 113), and a channel of 230 becomes
            // 255. The three-argument FromArgb makes the result fully opaque.
            Color btnColor = Color.White;
            int maxColor = 50;
            if (_frm != null)
            {
                btnColor = _frm._bColor;
            }
            else
            {
                btnColor = _frmNew._bColor;
            }
            int r = btnColor.R + maxColor > 255 ? 255 : btnColor.R + maxColor;
            int g = btnColor.G + maxColor > 255 ? 255 : btnColor.G + maxColor;
            int b = btnColor.B + maxColor > 255 ? 255 : btnColor.B + maxColor;
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// 功能按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sb_Click(object sender, EventArgs e)
        {
            // Shared handler for grid buttons, top-bar buttons and the Enter key. More and Back
            // rebuild the grid in place; any other text hides the pop-up, runs the function on the
            // main window and then closes. The sender must be a SmartLabel. Enter passes one with
            // null EventArgs, which this handler never reads.
            SmartLabel btn = sender as SmartLabel;
            if (btn.Text == "更多")
            {
                // showMode 1 makes InitFunc add the Back button. The table is swapped for the
                // not-shown functions before the panel is cleared and rebuilt.
                showMode = 1;
                _funcDt = RetailGlobal.Bll.GetOtherFuncKeyNotShow();
                // Clearing is needed because InitFunc only adds controls; without it the old
                // buttons would stay alongside the new ones.
                plOtherFunc.Controls.Clear();
                InitFunc();

                return;
            }
            else if (btn.Text == "返回")
            {
                showMode = 0;
                // Reloads the shown set with the same flag the constructors used: false for the
                // first main-window mode, true for the second.
                _funcDt = RetailGlobal.Bll.GetOtherFuncKeyIsShow(_frm != null ? false : true);
                plOtherFunc.Controls.Clear();
                InitFunc();

                return;
            }

            // The pop-up is hidden before the function runs, so any dialog it opens is not
            // covered. The form is closed once the call returns.
            this.Hide();
            // Maps the button text to its key-binding func_id, which is an empty string when the
            // name has no binding.
            string func_id = GetFuncId(btn.Text);            

            if (_frm != null)
            {
                // The main window's own key function for that id is preferred. Only when
                // GetKeyFunc returns null is the name sent through CallOtherFunc.
                var func = _frm.GetKeyFunc(func_id);
                if (func != null)
                {
                    _frm.CallKeyFunc(func);
                }
                else
                {
                    CallOtherFunc(btn.Text);
                }
            }
            else
            {
                var func = _frmNew.GetKeyFunc(func_id);
                if (func != null)
                {
                    _frmNew.CallKeyFunc(func);
                }
                else
                {
                    CallOtherFunc(btn.Text);
                }
            }
            // Closing fires FormClosing, which also closes the mask window if one is held.
            this.Close();
            return;
        }

        /// <summary>
        /// FrmOtherFunc上按键的响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmOtherFunc_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard handler for the pop-up. Escape closes the form, F1 to F12 do the same jobs
            // as the top-bar buttons, and Enter activates the selected grid button. Other keys are
            // parsed as POS hot keys, barcode characters, PLU shortcuts or Tab. At the end the
            // form closes, unless Tab moved the selection or Enter hit More or Back.
            try
            {
                bool isTabKeyEvent = false;
                bool isMoreOrReturnEvent = false;
                string key = "";

                // ParseKeyCode turns the key and the Shift state into the POS key string; the
                // default branches repeat the same call.
                key = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);
                // The form hides for every key except an unbound tab. Tab navigation keeps the
                // grid on screen, while any other key takes the pop-up off the screen before its
                // action runs.
                if (RetailGlobal.FunKeys.ContainsKey(key)||key != "tab")
                {
                    this.Hide();
                }
                if (_frm != null)
                {
                    // Branch for the first main-window mode. The else branch below repeats the
                    // same cases against _frmNew.
                    switch (e.KeyCode)
                    {
                        case Keys.Escape:
                            Close();
                            break;
                        // F1 opens help, and an OK result minimises the main window. _needSpecial
                        // on the main window is cleared before the dialog opens.
                        case Keys.F1:
                            FrmHelpInfo frm = new FrmHelpInfo();
                            _frm._needSpecial = false;
                            frm.ShowDialog();
                            if (frm.DialogResult == DialogResult.OK)
                            {
                                this._frm.WindowState = FormWindowState.Minimized;
                            }
                            break;
                        // F2 repeats the last sold item, but only in PLU state. It puts the item
                        // number of the last sale-flow line into the input and runs the PLU entry.
                        // An empty flow shows a message. Early returns like these skip the closing
                        // step at the end of the handler.
                        case Keys.F2:
                            if (_frm._posState == PosOpState.PLU)
                            {
                                if (_frm._listSaleFlow.Count > 0)
                                {
                                    _frm._inputText = _frm._listSaleFlow[_frm._listSaleFlow.Count - 1].item_no.ToString();
                                    _frm.FunKeyPLU(false);
                                }
                                else
                                {
                                    _frm.ShowMessage(Language.GetString("#0522"));//小票流水中无商品记录。
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                            break;
                        // F3 minimises the main window unless the local windowskey setting reads
                        // 1.
                        case Keys.F3:
                            if (Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile) != "1")
                            {
                                this._frm.WindowState = FormWindowState.Minimized;
                            }
                            break;
                        // F4 to F10 call, in order, the main window's member query, item query,
                        // stock query, warehouse change, cash reconciliation, password change and
                        // message view.
                        case Keys.F4:
                            _frm.VipQuery();
                            break;
                        case Keys.F5:
                            _frm.ItemQuery();
                            break;
                        case Keys.F6:
                            _frm.StockQuery(false);
                            break;
                        case Keys.F7:
                            this._frm.ChangeStock();
                            break;
                        case Keys.F8:
                            this._frm.CashAccount();
                            break;
                        case Keys.F9:
                            this._frm.ChangePwd();
                            break;
                        case Keys.F10:
                            this._frm.GetMsgHandler();
                            break;
                        // F11 locks the screen. It refuses while the sale flow has lines (the form
                        // still closes afterwards), refuses while paying (returns early), and,
                        // when IsExitHangBill is on, refuses while the cashier has hung bills,
                        // showing how many.
                        case Keys.F11:
                            if (_frm.bindingSaleFlow.Count > 0)
                            {
                                _frm.ShowMessage(Language.GetString("#0360"));//已经在操作中的交易无法使用屏幕保护功能。
                                break;
                            }
                            if (_frm._posState == PosOpState.PAY)
                            {
                                _frm.ShowMessage(Language.GetString("#0022"));	//收银员交易状态下,不允许访问功能.
                                return;
                            }
                            if (RetailGlobal.IsExitHangBill)
                            {
                                int hungCount = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                                if (hungCount > 0)
                                {
                                    _frm._needSpecial = false;
                                    MessageBox.Show(
                                        string.Format(Language.GetString("#0515"), hungCount), RetailGlobal.AppTitle);
                                    break;
                                }
                            }
                            // The lock dialog is told to run in LOCK mode before the idle state is
                            // reset.
                            FrmLoginLock frmlogin = new FrmLoginLock();
                            frmlogin.LoginParm = "LOCK";
                            _frm._intIdle = 0;
                            // The idle counter is reset and the idle timer paused around the modal
                            // lock dialog, so idle handling does not fire while the lock screen is
                            // open; the timer is turned back on afterwards.
                            this._frm.timerIdle.Enabled = false;
                            _frm._needSpecial = false;
                            frmlogin.ShowDialog();
                            this._frm.timerIdle.Enabled = true;
                            break;
                        // F12 opens system setup on the main window.
                        case Keys.F12:
                            this._frm.SysSetUp();
                            break;
                        // Enter activates every selected grid button. More and Back rebuild the
                        // grid instead of running a function, so the flag is set to show the form
                        // again instead of closing it.
                        case Keys.Enter:
                            foreach (Control ctl in plOtherFunc.Controls)
                            {
                                SmartLabel operatorBtn = ctl as SmartLabel;
                                if (operatorBtn.Selected)
                                {
                                    if (operatorBtn.Text == "更多" || operatorBtn.Text == "返回")
                                    {
                                        isMoreOrReturnEvent = true;
                                    }
                                    // Passing null EventArgs is fine because sb_Click reads only
                                    // the sender.
                                    sb_Click(operatorBtn, null);
                                }
                            }
                            break;
                        default:
                            key = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);//将按键参数义为键盘热键
                            if (key.Length > 0)
                            {
                                // Bound function key. The input-length message is reset first,
                                // then checks decide whether the key may run.
                                if (RetailGlobal.FunKeys.ContainsKey(key))
                                {
                                    _frm.ShowMessage(string.Format(Language.GetString("#0011"), "0"));//商品条码清空
                                    // A function bound to the decimal point is refused with a
                                    // message, and nothing runs.
                                    if (key.Equals("."))
                                    {
                                        _frm.ShowMessage("小数点\".\"不允许使用该功能键，请更改POS功能键设置。");
                                        return;
                                    }
                                    // In cancel mode, only the num, plu, zbm and bul functions may
                                    // run with empty input. Any other function clears cancel mode
                                    // and the input, shows a message and stops. Ids are compared
                                    // in lower case.
                                    if (_frm._isCancel)
                                    {
                                        string func_id = RetailGlobal.FunKeys[key].func_id.ToLower();
                                        if (func_id != "num" && func_id != "plu" && func_id != "zbm" && func_id != "bul" && _frm.InputText == "")
                                        {
                                            _frm._isCancel = false;
                                            _frm.ShowMessage(Language.GetString("#0195"));
                                            _frm.ClearInput();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Outside cancel mode, + is refused when there are no sale
                                        // lines but typed input remains. A function whose id is
                                        // ret is refused while sale lines exist.
                                        if (key.Equals("+") && _frm.bindingSaleFlow.Count <= 0 && _frm._inputText.Length > 0)
                                        {
                                            _frm.ShowMessage(string.Format(Language.GetString("#0011"), _frm._inputText.Length.ToString()));//未完成交易不允许开启新交易
                                            return;
                                        }
                                        if (RetailGlobal.FunKeys[key].func_id.ToLower() == "ret" && _frm.bindingSaleFlow.Count > 0)
                                        {
                                            _frm.ShowMessage(Language.GetString("#0127"));//未完成的交易不能进行退货！
                                            return;
                                        }
                                    }

                                    // The current input is handed over as GlobalNum just before
                                    // the main window runs the bound function.
                                    _frm.GlobalNum = _frm._inputText;
                                    _frm.CallKeyFunc(RetailGlobal.FunKeys[key]);
                                }
                                else
                                {
                                    // An unbound single character feeds the main window's input.
                                    // Unless IsUseKLDScanner is set, it is appended only if it is
                                    // a letter, digit, dot or hyphen. For example, A and 7 are
                                    // kept, but / is dropped.
                                    if (key.Length == 1)
                                    {
                                        if (!RetailGlobal.IsUseKLDScanner)
                                        {
                                            // The pattern matches any character outside A–Z, a–z,
                                            // 0–9, dot and hyphen, so a false IsMatch means the
                                            // key is allowed.
                                            Regex regex = new Regex("[^A-Za-z0-9\\.-]");
                                            if (!regex.IsMatch(key))
                                            {
                                                _frm._inputText += key;//条码处理
                                            }
                                            regex = null;
                                        }

                                        //检查PLU快捷键中是否包含当前输入按键
                                        if (RetailGlobal.PluKeys.Count > 0)
                                        {
                                            // If the character is a PLU shortcut, the input is
                                            // replaced by that item's number. Only the first
                                            // matching shortcut is used.
                                            foreach (KeyValuePair<string, t_sys_plukey> item in RetailGlobal.PluKeys)
                                            {
                                                t_sys_plukey _keyPlu = item.Value;
                                                //存在快捷键按下，则并执行输单操作
                                                if (_keyPlu.plu_key.ToString() == key)
                                                {
                                                    _frm._inputText = _keyPlu.item_no;
                                                    // A Return is simulated on the main window's key
                                                    // handler, with this pop-up as sender, which enters
                                                    // the item as if it had been typed.
                                                    _frm.FrmMain_KeyDown(this, new KeyEventArgs(Keys.Return));
                                                    break;
                                                }
                                            }
                                        }

                                        // Refreshes the input display and shows the input length;
                                        // with IsUseKLDScanner the length shown is one more than
                                        // the stored text.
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
                                    else if (key == "tab")
                                    {
                                        // Tab moves the selection. isTabKeyEvent stops the close
                                        // at the end, so the pop-up stays open.
                                        TabKey();
                                        isTabKeyEvent = true;
                                    }
                                    else
                                    {
                                        // Any other multi-character key name is reported as a key
                                        // the terminal does not have.
                                        _frm._msgString = string.Format(Language.GetString("#0012"), key);//POS终端没有此按键!
                                        _frm.ShowMessage(_frm._msgString);
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // Second main-window mode: the same cases as above, acting on _frmNew.
                    switch (e.KeyCode)
                    {
                        case Keys.Escape:
                            Close();
                            break;
                        // F1 help for the second mode; an OK result minimises _frmNew.
                        case Keys.F1:
                            FrmHelpInfo frm = new FrmHelpInfo();
                            _frmNew._needSpecial = false;
                            frm.ShowDialog();
                            if (frm.DialogResult == DialogResult.OK)
                            {
                                this._frmNew.WindowState = FormWindowState.Minimized;
                            }
                            break;
                        // F2 repeats the last sold item on _frmNew, with the same PLU-state and
                        // empty-flow rules as the first mode.
                        case Keys.F2:
                            if (_frmNew._posState == PosOpState.PLU)
                            {
                                if (_frmNew._listSaleFlow.Count > 0)
                                {
                                    _frmNew._inputText = _frmNew._listSaleFlow[_frmNew._listSaleFlow.Count - 1].item_no.ToString();
                                    _frmNew.FunKeyPLU(false);
                                }
                                else
                                {
                                    _frmNew.ShowMessage(Language.GetString("#0522"));//小票流水中无商品记录。
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                            break;
                        case Keys.F3:
                            if (Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile) != "1")
                            {
                                this._frmNew.WindowState = FormWindowState.Minimized;
                            }
                            break;
                        case Keys.F4:
                            _frmNew.VipQuery();
                            break;
                        case Keys.F5:
                            _frmNew.ItemQuery();
                            break;
                        case Keys.F6:
                            _frmNew.StockQuery(false);
                            break;
                        case Keys.F7:
                            this._frmNew.ChangeStock();
                            break;
                        case Keys.F8:
                            this._frmNew.CashAccount();
                            break;
                        case Keys.F9:
                            this._frmNew.ChangePwd();
                            break;
                        case Keys.F10:
                            this._frmNew.GetMsgHandler();
                            break;
                        // F11 screen lock for the second mode, with the same refusal checks and
                        // idle-timer pause as above.
                        case Keys.F11:
                            if (_frmNew.bindingSaleFlow.Count > 0)
                            {
                                _frmNew.ShowMessage(Language.GetString("#0360"));//已经在操作中的交易无法使用屏幕保护功能。
                                break;
                            }
                            if (_frmNew._posState == PosOpState.PAY)
                            {
                                _frmNew.ShowMessage(Language.GetString("#0022"));	//收银员交易状态下,不允许访问功能.
                                return;
                            }
                            if (RetailGlobal.IsExitHangBill)
                            {
                                int hungCount = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                                if (hungCount > 0)
                                {
                                    _frmNew._needSpecial = false;
                                    MessageBox.Show(
                                        string.Format(Language.GetString("#0515"), hungCount), RetailGlobal.AppTitle);
                                    break;
                                }
                            }
                            FrmLoginLock frmlogin = new FrmLoginLock();
                            frmlogin.LoginParm = "LOCK";
                            _frmNew._intIdle = 0;
                            this._frmNew.timerIdle.Enabled = false;
                            _frmNew._needSpecial = false;
                            frmlogin.ShowDialog();
                            this._frmNew.timerIdle.Enabled = true;
                            break;
                        case Keys.F12:
                            this._frmNew.SysSetUp();
                            break;
                        // Enter in the second mode: the same selection and More/Back handling as
                        // the first mode.
                        case Keys.Enter:
                            foreach (Control ctl in plOtherFunc.Controls)
                            {
                                SmartLabel operatorBtn = ctl as SmartLabel;
                                if (operatorBtn.Selected)
                                {
                                    if (operatorBtn.Text == "更多" || operatorBtn.Text == "返回")
                                    {
                                        isMoreOrReturnEvent = true;
                                    }
                                    sb_Click(operatorBtn, null);
                                }
                            }
                            break;
                        default:
                            key = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);//将按键参数义为键盘热键
                            if (key.Length > 0)
                            {
                                // Bound function key in the second mode, with the same
                                // decimal-point, cancel-mode, + and ret checks.
                                if (RetailGlobal.FunKeys.ContainsKey(key))
                                {
                                    _frmNew.ShowMessage(string.Format(Language.GetString("#0011"), "0"));//商品条码清空
                                    if (key.Equals("."))
                                    {
                                        _frmNew.ShowMessage("小数点\".\"不允许使用该功能键，请更改POS功能键设置。");
                                        return;
                                    }
                                    if (_frmNew._isCancel)
                                    {
                                        string func_id = RetailGlobal.FunKeys[key].func_id.ToLower();
                                        if (func_id != "num" && func_id != "plu" && func_id != "zbm" && func_id != "bul" && _frmNew.InputText == "")
                                        {
                                            _frmNew._isCancel = false;
                                            _frmNew.ShowMessage(Language.GetString("#0195"));
                                            _frmNew.ClearInput();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (key.Equals("+") && _frmNew.bindingSaleFlow.Count <= 0 && _frmNew._inputText.Length > 0)
                                        {
                                            _frmNew.ShowMessage(string.Format(Language.GetString("#0011"), _frmNew._inputText.Length.ToString()));//未完成交易不允许开启新交易
                                            return;
                                        }
                                        if (RetailGlobal.FunKeys[key].func_id.ToLower() == "ret" && _frmNew.bindingSaleFlow.Count > 0)
                                        {
                                            _frmNew.ShowMessage(Language.GetString("#0127"));//未完成的交易不能进行退货！
                                            return;
                                        }
                                    }

                                    _frmNew.GlobalNum = _frmNew._inputText;
                                    _frmNew.CallKeyFunc(RetailGlobal.FunKeys[key]);
                                }
                                else
                                {
                                    // Unbound single characters in the second mode go to _frmNew's
                                    // input and PLU shortcuts, by the same rules.
                                    if (key.Length == 1)
                                    {
                                        if (!RetailGlobal.IsUseKLDScanner)
                                        {
                                            Regex regex = new Regex("[^A-Za-z0-9\\.-]");
                                            if (!regex.IsMatch(key))
                                            {
                                                _frmNew._inputText += key;//条码处理
                                            }
                                            regex = null;
                                        }

                                        //检查PLU快捷键中是否包含当前输入按键
                                        if (RetailGlobal.PluKeys.Count > 0)
                                        {
                                            foreach (KeyValuePair<string, t_sys_plukey> item in RetailGlobal.PluKeys)
                                            {
                                                t_sys_plukey _keyPlu = item.Value;
                                                //当前存在快捷键按下，则并执行输单操作
                                                if (_keyPlu.plu_key.ToString() == key)
                                                {
                                                    _frmNew._inputText = _keyPlu.item_no;
                                                    _frmNew.FrmMain_KeyDown(this, new KeyEventArgs(Keys.Return));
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
                                    else if (key == "tab")
                                    {
                                        TabKey();
                                        isTabKeyEvent = true;
                                    }
                                    else
                                    {
                                        _frmNew._msgString = string.Format(Language.GetString("#0012"), key);//POS终端没有此按键!
                                        _frmNew.ShowMessage(_frmNew._msgString);
                                    }
                                }
                            }
                            break;
                    }
                }

                // Closes unless Tab moved the selection or Enter triggered More or Back. In that
                // case Show brings back the form that was hidden at the start, now with the
                // rebuilt grid. Any exception is dropped by the empty catch, and the form stays as
                // it was when the failure happened.
                if (!isTabKeyEvent && !isMoreOrReturnEvent)
                {
                    Close();
                }
                else if (isMoreOrReturnEvent)
                {
                    Show();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// TAB键处理
        /// </summary>
        private void TabKey()
        {
            // Moves the keyboard selection to the next non-header button, wrapping to the first. i
            // tracks the index of the control being visited, because every control increments it,
            // header or not. With controls [H, A, B, H2, C]: B selected at i = 2 moves past H2 to
            // C; C selected at i = 4, the last index, wraps to A at index 1.
            int i = 0;
            foreach (Control ctl in plOtherFunc.Controls)
            {
                SmartLabel operatorBtn = ctl as SmartLabel;
                // Headers are recognised by the same substring search in the combined header
                // string that InitFunc uses.
                if ("业务功能/单据功能/功能按键/特殊业务/外接功能/系统功能/查询功能".IndexOf(operatorBtn.Text) > -1)
                {
                    ++i;
                }
                else
                {
                    if (operatorBtn.Selected)
                    {
                        operatorBtn.Selected = false;

                        // The selected button is the last control, so the search restarts at index
                        // 0 and skips the leading headers.
                        if (i == this.plOtherFunc.Controls.Count - 1)
                        {
                            i = 0;
                            while ("业务功能/单据功能/功能按键/特殊业务/外接功能/系统功能/查询功能".IndexOf(((SmartLabel)this.plOtherFunc.Controls[i]).Text) > -1)
                            {
                                ++i;
                            }
                            ((SmartLabel)this.plOtherFunc.Controls[i]).Selected = true;
                        }
                        else
                        {
                            // Otherwise the search looks ahead from the next index, skips headers,
                            // and selects the first button it finds.
                            while ("业务功能/单据功能/功能按键/特殊业务/外接功能/系统功能/查询功能".IndexOf(((SmartLabel)this.plOtherFunc.Controls[i + 1]).Text) > -1)
                            {
                                ++i;
                            }
                            ((SmartLabel)this.plOtherFunc.Controls[i + 1]).Selected = true;
                        }

                        // Only one step is taken per Tab, and the loop ends once the new selection
                        // is made. If no button is selected, nothing changes.
                        break;
                    }
                    else
                    {
                        ++i;
                    }
                }
            }
        }

        /// <summary>
        /// 根据按键名转换成按键ID
        /// </summary>
        /// <param name="func_name"></param>
        /// <returns></returns>
        private string GetFuncId(string func_name)
        {
            // Looks up the key-binding row by exact function name and returns its func_id, or an
            // empty string when no row matches. When several rows match, the first in table order
            // wins.
            DataRow[] drs = _poskeyDt.Select("func_name = '" + func_name + "'");
            if (drs.Length > 0)
            {
                return drs[0]["func_id"].ToString();
            }
            return "";
        }

        /// <summary>
        /// 按功能名调用其他功能
        /// </summary>
        public void CallOtherFunc(string func_name)
        {
            // Fallback dispatcher, used when the main window has no key function for a button's
            // id. It switches on the display name: most names call a main-window method directly,
            // while some set f to the main window's key function for a fixed id and run it after
            // the switch. Names not listed do nothing. Exceptions are dropped by the empty catch,
            // so a failing function ends silently apart from the log lines.
            RetailGlobal.Bll.LogInfo("CallOtherFunc开始功能键：" + func_name);
            try
            {
                // Set only by the cases that map a name to a key-function id. A non-null value
                // after the switch means that function is run through CallKeyFunc.
                t_rm_function f = null;
                if (_frm != null)
                {
                    RetailGlobal.Bll.LogInfo("CallOtherFunc开始FrmMain功能键：" + func_name);
                    // First main-window mode. The else branch repeats the cases for _frmNew, where
                    // some names are empty cases that do nothing.
                    switch (func_name)
                    {
                        case "好友邦会员":
                            this._frm.VELREVIAVipQuery(); //好友邦会员信息查询
                            break;
                        case "增值服务":
                            this._frm.VASQuery();    //增值服务查询
                            break;
                        case "租借服务":
                            this._frm.RentQuery();  //租借服务查询
                            break;
                        case "接待":
                            this._frm.Reception();       //会员接待
                            break;
                        case "接待记录":
                            this._frm.Record();          //查询会员接待记录
                            break;
                        case "会员查询":
                            this._frm.VipQuery();        //会员查询
                            break;
                        case "商品查询":
                            this._frm.ItemQuery();       //商品查询
                            break;
                        case "商品促销查询":
                            this._frm.PromotionPlanQuery(); //商品促销查询
                            break;
                        case "交易查询":
                            // Transaction query goes through the key function with id lok instead
                            // of a direct call, so it runs under CallKeyFunc like a key press.
                            f = _frm.GetKeyFunc("lok");      //交易查询
                            break;
                        case "收银对账":
                            this._frm.CashAccount();    //收银员对账
                            break;
                        case "库存查询":
                            this._frm.StockQuery(false); //商品库存查询
                            break;
                        case "项目储值":
                            this._frm.ValueTend();   //项目储值
                            break;
                        case "更改仓库":
                            this._frm.ChangeStock(); //修改仓库
                            break;
                        case "更改密码":
                            this._frm.ChangePwd();   //修改密码
                            break;
                        case "数据下载":
                            this._frm.FunKeyDWN();   //数据下载
                            break;
                        case "开钱箱":
                            this._frm.FunKeyOPD();   //开钱箱
                            break;
                        case "会员交易":
                            this._frm.VipBillQuery();//会员交易查询
                            break;
                        case "自编码":
                            // Self-code entry and non-transaction entry use key-function ids zbm
                            // and fjy, run after the switch.
                            f = _frm.GetKeyFunc("zbm");      //自编码
                            break;
                        case "非交易":
                            f = _frm.GetKeyFunc("fjy");      //辅币交易
                            break;
                        case "计次充值":
                            this._frm.JiCiRecharge();   //计次卡充值
                            break;
                        case "计次消费":
                            this._frm.JiCiConsume();   //计次卡消费
                            break;
                        case "蛋糕订货":
                            this._frm.ChangeCusOrderStatus();   //蛋糕订货
                            break;
                        case "蛋糕取货":
                            this._frm.CusPickUp();   //蛋糕取货
                            break;
                        case "订金收取":
                            this._frm.DepositCollect();   //订金收取
                            break;
                        case "订金查询":
                            this._frm.DepositQuery();   //订金查询
                            break;
                        case "订金返还":
                            this._frm.DepositReturn();   //订金返还
                            break;
                        case "线上积分订单":
                            this._frm.OLScoreOrder();   //线上积分订单
                            break;
                        case "换货":
                            // Exchange, return, weighing and gift go through key-function ids cha,
                            // ret, wgt and giv, so the same rules apply as when their keys are
                            // pressed.
                            f = _frm.GetKeyFunc("cha");      //销售换货
                            break;
                        case "退货":
                            f = _frm.GetKeyFunc("ret");      //销售退货
                            break;
                        case "取重":
                            f = _frm.GetKeyFunc("wgt");      //取重
                            break;
                        case "连称":
                            this._frm.FunKeyContiueWGT(); //连称
                            break;
                        case "赠送":
                            f = _frm.GetKeyFunc("giv");      //赠送
                            break;
                        case "挂账回款":
                            this._frm.FunKeyGsh();
                            break;
                        case "外送":
                            this._frm.FunKeyCSD();
                            break;
                        case "数据恢复":
                            this._frm.RecoverySaleData();
                            break;
                        case "日志查询":
                            this._frm.LogDataQuery();
                            break;
                        // Deposit and pickup first switch the mode. Then, when SalesCtrlDB is set,
                        // they force the salesperson to 9999 and refresh it on the main window.
                        case "寄存":
                            this._frm.FunKeyJCModeSelect();
                            if (RetailGlobal.SalesCtrlDB)
                            {
                                RetailGlobal.SaleMan = "9999";
                                _frm.SetSaleMan();
                            }
                            break;
                        case "取货":
                            this._frm.FunKeyJTH();
                            if (RetailGlobal.SalesCtrlDB)
                            {
                                RetailGlobal.SaleMan = "9999";
                                _frm.SetSaleMan();
                            }
                            break;
                        case "要货单":
                            this._frm.FunKeyDm();
                            break;
                        case "缴款单":
                            this._frm.FunKeyJK();
                            break;
                        case "存货盘点单":
                            this._frm.FunKeyPosCR();
                            break;
                        case "微订单":
                            this._frm.FunKeyWRD();
                            break;
                        case "扫码购订单":
                            this._frm.FunKeySMG();
                            break;
                        case "外卖单":
                            this._frm.FunKeyCH();
                            break;
                        case "预售单":
                            this._frm.FunKeyPdjFlow();
                            break;
                        case "核销":
                            this._frm.FunKeyCAVFlow();
                            break;
                        case "发票信息":
                            this._frm.FunKeyRTTFlow();
                            break;
                        case "绿地会员":
                            this._frm.FunKeyGaltevoVip();
                            break;
                        case "预包装":
                            this._frm.PrePackage();
                            break;
                        case "电子秤":
                            this._frm.FunKeyDZC();
                            break;
                        case "折扣券":
                            this._frm.FunKeyZKQ();
                            break;
                        case "商品领取":
                            this._frm.GiftVipGoods(false);
                            break;
                        case "批次修改":
                            // Batch modification is passed the main window's current sale way, so
                            // it works on the sale mode that is active.
                            this._frm.ItemBarCodeModify(this._frm.CurSaleWay);
                            break;
                        case "赠品领取":
                            this._frm.GiftVipCumalativeFullGiftGoods(false);
                            break;
                        case "套餐换项":
                            this._frm.FunKeySuitChange();
                            break;
                        // Sale-screen keys — total, quantity, discount, hold, price, member,
                        // salesperson and delete — are dispatched by their key-function ids: tot,
                        // num, dct, gdj, prc, vip, dou and can.
                        case "结算":
                            f = _frm.GetKeyFunc("tot");      //结算
                            break;
                        case "数量":
                            f = _frm.GetKeyFunc("num");      //数量
                            break;
                        case "折扣":
                            f = _frm.GetKeyFunc("dct");      //折扣
                            break;
                        case "挂单":
                            f = _frm.GetKeyFunc("gdj");      //挂单（暂存）
                            break;
                        case "单价":
                            f = _frm.GetKeyFunc("prc");      //单价
                            break;
                        case "会员":
                            f = _frm.GetKeyFunc("vip");      //会员
                            break;
                        case "营业员":
                            f = _frm.GetKeyFunc("dou");      //营业员
                            break;
                        case "删除":
                            f = _frm.GetKeyFunc("can");      //删除商品
                            break;
                        // Same help behaviour as F1 in the key handler.
                        case "帮助":
                            FrmHelpInfo frm = new FrmHelpInfo();
                            this._frm._needSpecial = false;
                            frm.ShowDialog();
                            if (frm.DialogResult == DialogResult.OK)
                            {
                                this._frm.WindowState = FormWindowState.Minimized;
                            }
                            break;
                        // Same as F2, except that an empty flow only shows the message, and
                        // outside PLU state nothing happens.
                        case "复制":
                            if (_frm._posState == PosOpState.PLU)
                            {
                                if (_frm._listSaleFlow.Count > 0)
                                {
                                    _frm._inputText = _frm._listSaleFlow[_frm._listSaleFlow.Count - 1].item_no.ToString();
                                    _frm.FunKeyPLU(false);
                                }
                                else
                                {
                                    _frm.ShowMessage(Language.GetString("#0522"));//小票流水中无商品记录。
                                }
                            }
                            break;
                        case "一键登录":
                            this._frm.FunKeyLogin();
                            break;
                        case "网络切换":
                            this._frm.ChangeNet();
                            break;
                        case "重启服务":
                            this._frm.FunReset();
                            break;
                        // Zero and tare talk to the scale through the main window. InitFunc shows
                        // these buttons only when the scale API is enabled.
                        case "清零":
                            _frm.BalanceQL();
                            break;
                        case "去皮":
                            _frm.BalanceQp();
                            break;
                        // Both documents open the same price-change screen; the argument 0 or 1
                        // selects which of the two.
                        case "调价单":
                            _frm.GoToChangeSalePrice("0");
                            break;
                        case "调货单":
                            _frm.GoToChangeSalePrice("1");
                            break;
                        // The 客至 cases run only when the factory's EnableNewPayKeZhi flag is set;
                        // otherwise they do nothing. The name is passed through unchanged as the
                        // function to perform.
                        case "客至功能":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frm, "客至功能");
                            }
                            break;
                        case "客至会员":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frm, "客至会员");
                            }
                            break;
                        case "领用券":
                            _frm.LeadingCertifiCate();
                            break;
                        case "回到桌面":
                            // Same desktop rule as F3: the window is minimised unless the
                            // windowskey setting reads 1.
                            if (Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile) != "1")
                            {
                                this._frm.WindowState = FormWindowState.Minimized;
                            }
                            break;
                        case "恢复商品售价":
                            _frm.RecoverGoodsSalePrice();
                            break;
                        // Card function. On failure the returned message is shown, the input is
                        // cleared, and the method returns without reaching the f dispatch.
                        case "银联卡":
                            UnionPay unionPay = new UnionPay();
                            string msg = string.Empty;
                            if (!unionPay.Other(ref msg))
                            {
                                _frm.ShowMessage(msg);
                                _frm.ClearInput();
                                return;
                            }
                            break;
                        case "助记码":
                            _frm.ShowZjmPanel();
                            break;
                        case "客至寄存":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frm, "客至寄存");
                            }
                            break;
                        case "客至取货":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frm, "客至取货");
                            }
                            break;
                        case "客至订单自提":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frm, "客至订单自提");
                            }
                            break;
                        case "客至自提退货":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frm, "客至自提退货");
                            }
                            break;
                        case "客至测试":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frm, "客至测试");
                            }
                            break;
                        case "券包销售":
                            _frm.CertBagSale();
                            break;
                        // Same lock flow as F11. Here the hung-bill count is queried twice, once
                        // for the test and once for the message.
                        case "屏幕保护":
                            if (_frm.bindingSaleFlow.Count > 0)
                            {
                                _frm.ShowMessage(Language.GetString("#0360"));//已经在操作中的交易无法使用屏幕保护功能。
                                break;
                            }
                            if (_frm._posState == PosOpState.PAY)
                            {
                                _frm.ShowMessage(Language.GetString("#0022"));	//收银员交易状态下,不允许访问功能.
                                return;
                            }
                            if (RetailGlobal.IsExitHangBill)
                            {
                                if (RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo) > 0)
                                {
                                    _frm._needSpecial = false;
                                    MessageBox.Show(
                                        string.Format(Language.GetString("#0515"), RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo).ToString()), RetailGlobal.AppTitle);
                                    break;
                                }
                            }
                            FrmLoginLock frmlogin = new FrmLoginLock();
                            frmlogin.LoginParm = "LOCK";
                            _frm._intIdle = 0;
                            this._frm.timerIdle.Enabled = false;
                            _frm._needSpecial = false;
                            frmlogin.ShowDialog();
                            this._frm.timerIdle.Enabled = true;
                            break;
                        // Opens FrmSYZChoose modally; nothing more happens here after it closes.
                        case "电信商户翼支付":
                            FrmSYZChoose frmSYZChoose = new FrmSYZChoose();
                            frmSYZChoose.ShowDialog();
                            break;
                        case "屏蔽打印":
                            this._frm.FunKeyVEL();
                            break;
                        case "系统设置":
                            this._frm.SysSetUp();
                            break;
                        case "查看消息":
                            this._frm.GetMsgHandler();
                            break;
                        // These four names open a further sub-menu window, non-modally, passing
                        // the name along. The deposit-management entry first checks that the
                        // cashier holds the CustAmt grant; a refusal shows the grant message and
                        // stops.
                        case "辅助功能":
                        case "订金管理":      
                        case "客至管理":
                        case "更多":
                            string userId = RetailGlobal.CashierNo;
                            string msg1 = "";
                            if (func_name == "订金管理" && !Gfunc.PosCheckGrant(ref userId, PosGrant.CustAmt, ref msg1))
                            {
                                MessageBox.Show(msg1, RetailGlobal.AppTitle);
                                return;
                            }
                            FrmOtherFuncMore frmOtherFuncMore = new FrmOtherFuncMore(_frm, func_name);
                            frmOtherFuncMore.Show();
                            break;
                    }
                    // Runs the key function chosen by the switch, if one was set.
                    if (f != null)
                    {
                        this._frm.CallKeyFunc(f);
                    }
                }
                else
                {
                    // Second main-window mode, with the same name list as above; the log line
                    // records which mode handled the call.
                    RetailGlobal.Bll.LogInfo("CallOtherFunc开始FrmMainNew功能键：" + func_name);
                    switch (func_name)
                    {
                        // Several names, this one included, are accepted in this mode but do
                        // nothing.
                        case "好友邦会员":
                            break;
                        case "增值服务":
                            this._frmNew.VASQuery();    //增值服务查询
                            break;
                        case "租借服务":
                            this._frmNew.RentQuery();  //租借服务查询
                            break;
                        case "接待":
                            break;
                        case "接待记录":
                            break;
                        case "会员查询":
                            this._frmNew.VipQuery();        //会员查询
                            break;
                        case "商品查询":
                            this._frmNew.ItemQuery();       //商品查询
                            break;
                        case "商品促销查询":
                            this._frmNew.PromotionPlanQuery(); //商品促销查询
                            break;
                        case "交易查询":
                            f = _frmNew.GetKeyFunc("lok");      //交易查询
                            break;
                        case "收银对账":
                            this._frmNew.CashAccount();    //收银员对账
                            break;
                        case "库存查询":
                            this._frmNew.StockQuery(false); //商品库存查询
                            break;
                        case "项目储值":
                            this._frmNew.ValueTend();   //项目储值
                            break;
                        case "更改仓库":
                            this._frmNew.ChangeStock(); //修改仓库
                            break;
                        case "更改密码":
                            this._frmNew.ChangePwd();   //修改密码
                            break;
                        case "数据下载":
                            this._frmNew.FunKeyDWN();   //数据下载
                            break;
                        case "开钱箱":
                            this._frmNew.FunKeyOPD();   //开钱箱
                            break;
                        case "会员交易":
                            this._frmNew.VipBillQuery();//会员交易查询
                            break;
                        case "自编码":
                            f = _frmNew.GetKeyFunc("zbm");      //自编码
                            break;
                        case "非交易":
                            f = _frmNew.GetKeyFunc("fjy");      //辅币交易
                            break;
                        case "计次充值":
                            this._frmNew.JiCiRecharge();   //计次卡充值
                            break;
                        case "计次消费":
                            this._frmNew.JiCiConsume();   //计次卡消费
                            break;
                        case "蛋糕订货":
                            this._frmNew.ChangeCusOrderStatus();   //蛋糕订货
                            break;
                        case "蛋糕取货":
                            this._frmNew.CusPickUp();   //蛋糕取货
                            break;
                        case "订金收取":
                            this._frmNew.DepositCollect();   //订金收取
                            break;
                        case "订金查询":
                            this._frmNew.DepositQuery();   //订金查询
                            break;
                        case "订金返还":
                            this._frmNew.DepositReturn();   //订金返还
                            break;
                        case "线上积分订单":
                            this._frmNew.OLScoreOrder();   //线上积分订单
                            break;
                        case "换货":
                            f = _frmNew.GetKeyFunc("cha");      //销售换货
                            break;
                        case "退货":
                            f = _frmNew.GetKeyFunc("ret");      //销售退货
                            break;
                        case "取重":
                            f = _frmNew.GetKeyFunc("wgt");      //取重
                            break;
                        case "连称":
                            this._frmNew.FunKeyContiueWGT(); //连称
                            break;
                        case "赠送":
                            f = _frmNew.GetKeyFunc("giv");      //赠送
                            break;
                        case "挂账回款":
                            this._frmNew.FunKeyGsh();
                            break;
                        case "外送":
                            this._frmNew.FunKeyCSD();
                            break;
                        case "数据恢复":
                            this._frmNew.RecoverySaleData();
                            break;
                        case "日志查询":
                            this._frmNew.LogDataQuery();
                            break;
                        case "寄存":
                            this._frmNew.FunKeyJCModeSelect();
                            if (RetailGlobal.SalesCtrlDB)
                            {
                                RetailGlobal.SaleMan = "9999";
                                _frmNew.SetSaleMan();
                            }
                            break;
                        case "取货":
                            this._frmNew.FunKeyJTH();
                            if (RetailGlobal.SalesCtrlDB)
                            {
                                RetailGlobal.SaleMan = "9999";
                                _frmNew.SetSaleMan();
                            }
                            break;
                        case "要货单":
                            this._frmNew.FunKeyDm();
                            break;
                        case "缴款单":
                            this._frmNew.FunKeyJK();
                            break;
                        // The stock-count sheet is an empty case in this mode, although the first
                        // mode opens it.
                        case "存货盘点单":
                            break;
                        case "微订单":
                            this._frmNew.FunKeyWRD();
                            break;
                        case "扫码购订单":
                            this._frmNew.FunKeySMG();
                            break;
                        case "外卖单":
                            this._frmNew.FunKeyCH();
                            break;
                        case "预售单":
                            this._frmNew.FunKeyPdjFlow();
                            break;
                        case "核销":
                            this._frmNew.FunKeyCAVFlow();
                            break;
                        case "发票信息":
                            break;
                        case "绿地会员":
                            break;
                        case "预包装":
                            this._frmNew.PrePackage();
                            break;
                        case "电子秤":
                            this._frmNew.FunKeyDZC();
                            break;
                        case "折扣券":
                            this._frmNew.FunKeyZKQ();
                            break;
                        case "商品领取":
                            this._frmNew.GiftVipGoods(false);
                            break;
                        case "批次修改":
                            this._frmNew.ItemBarCodeModify(this._frmNew.CurSaleWay);
                            break;
                        case "赠品领取":
                            this._frmNew.GiftVipCumalativeFullGiftGoods(false);
                            break;
                        case "套餐换项":
                            this._frmNew.FunKeySuitChange();
                            break;
                        case "结算":
                            f = _frmNew.GetKeyFunc("tot");      //结算
                            break;
                        case "数量":
                            f = _frmNew.GetKeyFunc("num");      //数量
                            break;
                        case "折扣":
                            f = _frmNew.GetKeyFunc("dct");      //折扣
                            break;
                        case "挂单":
                            f = _frmNew.GetKeyFunc("gdj");      //挂单（暂存）
                            break;
                        case "单价":
                            f = _frmNew.GetKeyFunc("prc");      //单价
                            break;
                        case "会员":
                            f = _frmNew.GetKeyFunc("vip");      //会员
                            break;
                        case "营业员":
                            f = _frmNew.GetKeyFunc("dou");      //营业员
                            break;
                        case "删除":
                            f = _frmNew.GetKeyFunc("can");      //删除商品
                            break;
                        case "帮助":
                            FrmHelpInfo frm = new FrmHelpInfo();
                            this._frmNew._needSpecial = false;
                            frm.ShowDialog();
                            if (frm.DialogResult == DialogResult.OK)
                            {
                                this._frmNew.WindowState = FormWindowState.Minimized;
                            }
                            break;
                        case "复制":
                            if (_frmNew._posState == PosOpState.PLU)
                            {
                                if (_frmNew._listSaleFlow.Count > 0)
                                {
                                    _frmNew._inputText = _frmNew._listSaleFlow[_frmNew._listSaleFlow.Count - 1].item_no.ToString();
                                    _frmNew.FunKeyPLU(false);
                                }
                                else
                                {
                                    _frmNew.ShowMessage(Language.GetString("#0522"));//小票流水中无商品记录。
                                }
                            }
                            break;
                        case "一键登录":
                            this._frmNew.FunKeyLogin();
                            break;
                        case "网络切换":
                            this._frmNew.ChangeNet();
                            break;
                        case "重启服务":
                            this._frmNew.FunReset();
                            break;
                        case "清零":
                            _frmNew.BalanceQL();
                            break;
                        case "去皮":
                            _frmNew.BalanceQp();
                            break;
                        case "调价单":
                            _frmNew.GoToChangeSalePrice("0");
                            break;
                        case "调货单":
                            _frmNew.GoToChangeSalePrice("1");
                            break;
                        case "客至功能":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frmNew, "客至功能");
                            }
                            break;
                        case "客至会员":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frmNew, "客至会员");
                            }
                            break;
                        case "领用券":
                            _frmNew.LeadingCertifiCate();
                            break;
                        case "回到桌面":
                            if (Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile) != "1")
                            {
                                this._frmNew.WindowState = FormWindowState.Minimized;
                            }
                            break;
                        case "恢复商品售价":
                            _frmNew.RecoverGoodsSalePrice();
                            break;
                        case "银联卡":
                            UnionPay unionPay = new UnionPay();
                            string msg = string.Empty;
                            if (!unionPay.Other(ref msg))
                            {
                                _frmNew.ShowMessage(msg);
                                _frmNew.ClearInput();
                                return;
                            }
                            break;
                        case "助记码":
                            _frmNew.ShowZjmPanel();
                            break;
                        case "客至寄存":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frmNew, "客至寄存");
                            }
                            break;
                        case "客至取货":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frmNew, "客至取货");
                            }
                            break;
                        case "客至订单自提":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frmNew, "客至订单自提");
                            }
                            break;
                        case "客至自提退货":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frmNew, "客至自提退货");
                            }
                            break;
                        case "客至测试":
                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                KzMemberFactory.KezhiFunc(_frmNew, "客至测试");
                            }
                            break;
                        case "券包销售":
                            _frmNew.CertBagSale();
                            break;
                        // Same lock flow as the first mode's screen-protection case, acting on
                        // _frmNew.
                        case "屏幕保护":
                            if (_frmNew.bindingSaleFlow.Count > 0)
                            {
                                _frmNew.ShowMessage(Language.GetString("#0360"));//已经在操作中的交易无法使用屏幕保护功能。
                                break;
                            }
                            if (_frmNew._posState == PosOpState.PAY)
                            {
                                _frmNew.ShowMessage(Language.GetString("#0022"));	//收银员交易状态下,不允许访问功能.
                                return;
                            }
                            if (RetailGlobal.IsExitHangBill)
                            {
                                if (RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo) > 0)
                                {
                                    _frmNew._needSpecial = false;
                                    MessageBox.Show(
                                        string.Format(Language.GetString("#0515"), RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo).ToString()), RetailGlobal.AppTitle);
                                    break;
                                }
                            }
                            FrmLoginLock frmlogin = new FrmLoginLock();
                            frmlogin.LoginParm = "LOCK";
                            _frmNew._intIdle = 0;
                            this._frmNew.timerIdle.Enabled = false;
                            _frmNew._needSpecial = false;
                            frmlogin.ShowDialog();
                            this._frmNew.timerIdle.Enabled = true;
                            break;
                        case "电信商户翼支付":
                            FrmSYZChoose frmSYZChoose = new FrmSYZChoose();
                            frmSYZChoose.ShowDialog();
                            break;
                        case "屏蔽打印":
                            this._frmNew.FunKeyVEL();
                            break;
                        case "系统设置":
                            this._frmNew.SysSetUp();
                            break;
                        case "查看消息":
                            this._frmNew.GetMsgHandler();
                            break;
                        // Same sub-menu routing and deposit-grant check as the first mode, opened
                        // for _frmNew.
                        case "辅助功能":
                        case "订金管理":
                        case "客至管理":
                        case "更多":
                            string userId = RetailGlobal.CashierNo;
                            string msg1 = "";
                            if (func_name == "订金管理" && !Gfunc.PosCheckGrant(ref userId, PosGrant.CustAmt, ref msg1))
                            {
                                MessageBox.Show(msg1, RetailGlobal.AppTitle);
                                return;
                            }
                            FrmOtherFuncMore frmOtherFuncMore = new FrmOtherFuncMore(_frmNew, func_name);
                            frmOtherFuncMore.Show();
                            break;
                    }
                    // Runs the key function chosen by the second-mode switch, if one was set.
                    if (f != null)
                    {
                        this._frmNew.CallKeyFunc(f);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 窗体关闭时关闭遮罩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void FrmOtherFunc_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask window when one is held, so it does not stay on screen after the
            // pop-up.
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        #region 设计器生成代码

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Top bar holding the twelve F1–F12 shortcut buttons from the designer. InitBtnColor
        /// recolours them to the main window's colour.
        /// </summary>
        private PanelEx plTop;
        /// <summary>
        /// Scrollable panel that InitFunc fills at runtime. Its width sets the column count, and
        /// its height is shrunk to the rows actually used.
        /// </summary>
        private PanelEx plOtherFunc;
        /// <summary>
        /// Top-bar help button. Like every top-bar button, it goes through sb_Click, which matches
        /// on its Text and not on its variable name.
        /// </summary>
        private SmartLabel btnHelp;
        private SmartLabel btnCopy;
        private SmartLabel btnBackDesk;
        private SmartLabel btnVipQuery;
        private SmartLabel btnItemQuery;
        private SmartLabel btnStockQuery;
        private SmartLabel btnChangeStock;
        private SmartLabel btnCR;
        private SmartLabel btnChangePsw;
        private SmartLabel btnShowMsg;
        private SmartLabel btnWindowProtect;
        /// <summary>
        /// Last top-bar button, for system setup, with F12 shown as its corner text.
        /// </summary>
        private SmartLabel btnSysSetting;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container. The click-outside timer is not in it and is
            // disposed through the Disposed event instead.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.plTop = new eShop5POS.PanelEx(components);
            this.btnSysSetting = new eShop5POS.SmartLabel();
            this.btnWindowProtect = new eShop5POS.SmartLabel();
            this.btnShowMsg = new eShop5POS.SmartLabel();
            this.btnChangePsw = new eShop5POS.SmartLabel();
            this.btnCR = new eShop5POS.SmartLabel();
            this.btnChangeStock = new eShop5POS.SmartLabel();
            this.btnStockQuery = new eShop5POS.SmartLabel();
            this.btnItemQuery = new eShop5POS.SmartLabel();
            this.btnVipQuery = new eShop5POS.SmartLabel();
            this.btnBackDesk = new eShop5POS.SmartLabel();
            this.btnCopy = new eShop5POS.SmartLabel();
            this.btnHelp = new eShop5POS.SmartLabel();
            this.plOtherFunc = new eShop5POS.PanelEx(components);
            this.plTop.SuspendLayout();
            this.SuspendLayout();
           
            this.plTop.BackgroundColor = Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.plTop.BorderColor = Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.plTop.Controls.Add(this.btnSysSetting);
            this.plTop.Controls.Add(this.btnWindowProtect);
            this.plTop.Controls.Add(this.btnShowMsg);
            this.plTop.Controls.Add(this.btnChangePsw);
            this.plTop.Controls.Add(this.btnCR);
            this.plTop.Controls.Add(this.btnChangeStock);
            this.plTop.Controls.Add(this.btnStockQuery);
            this.plTop.Controls.Add(this.btnItemQuery);
            this.plTop.Controls.Add(this.btnVipQuery);
            this.plTop.Controls.Add(this.btnBackDesk);
            this.plTop.Controls.Add(this.btnCopy);
            this.plTop.Controls.Add(this.btnHelp);
            this.plTop.DisplayBorder = ((DisplayBorder)(DisplayBorder.Hide));
            this.plTop.IsFastTot = false;
            this.plTop.Location = new Point(12, 12);
            this.plTop.Name = "plTop";
            this.plTop.RoundeStyle = ((RoundStyle)(RoundStyle.None));
            this.plTop.Size = new Size(776, 76);
            this.plTop.TabIndex = 0;
            // 
            // btnSysSetting
            // 
            this.btnSysSetting.BackColor = Color.Transparent;
            this.btnSysSetting.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnSysSetting.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnSysSetting.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnSysSetting.ForeColor = Color.White;
            this.btnSysSetting.HoverColor = Color.DarkGray;
            this.btnSysSetting.ImageWidth = 30;
            this.btnSysSetting.Location = new Point(715, 6);
            this.btnSysSetting.Name = "btnSysSetting";
            this.btnSysSetting.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnSysSetting.NextLineTxt = "";
            this.btnSysSetting.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnSysSetting.Size = new Size(61, 64);
            this.btnSysSetting.TabIndex = 11;
            this.btnSysSetting.Text = "系统设置";
            this.btnSysSetting.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSysSetting.TopRightText = "F12";
            this.btnSysSetting.TopRightTxtColor = Color.White;
            this.btnSysSetting.Click += new EventHandler(this.sb_Click);
            // 
            // btnWindowProtect
            // 
            this.btnWindowProtect.BackColor = Color.Transparent;
            this.btnWindowProtect.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnWindowProtect.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnWindowProtect.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnWindowProtect.ForeColor = Color.White;
            this.btnWindowProtect.HoverColor = Color.DarkGray;
            this.btnWindowProtect.ImageWidth = 30;
            this.btnWindowProtect.Location = new Point(650, 6);
            this.btnWindowProtect.Name = "btnWindowProtect";
            this.btnWindowProtect.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnWindowProtect.NextLineTxt = "";
            this.btnWindowProtect.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnWindowProtect.Size = new Size(61, 64);
            this.btnWindowProtect.TabIndex = 10;
            this.btnWindowProtect.Text = "屏幕保护";
            this.btnWindowProtect.TextAlign = ContentAlignment.MiddleCenter;
            this.btnWindowProtect.TopRightText = "F11";
            this.btnWindowProtect.TopRightTxtColor = Color.White;
            this.btnWindowProtect.Click += new EventHandler(this.sb_Click);
            // 
            // btnShowMsg
            // 
            this.btnShowMsg.BackColor = Color.Transparent;
            this.btnShowMsg.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnShowMsg.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnShowMsg.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnShowMsg.ForeColor = Color.White;
            this.btnShowMsg.HoverColor = Color.DarkGray;
            this.btnShowMsg.ImageWidth = 30;
            this.btnShowMsg.Location = new Point(585, 6);
            this.btnShowMsg.Name = "btnShowMsg";
            this.btnShowMsg.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnShowMsg.NextLineTxt = "";
            this.btnShowMsg.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnShowMsg.Size = new Size(61, 64);
            this.btnShowMsg.TabIndex = 9;
            this.btnShowMsg.Text = "查看消息";
            this.btnShowMsg.TextAlign = ContentAlignment.MiddleCenter;
            this.btnShowMsg.TopRightText = "F10";
            this.btnShowMsg.TopRightTxtColor = Color.White;
            this.btnShowMsg.Click += new EventHandler(this.sb_Click);
            // 
            // btnChangePsw
            // 
            this.btnChangePsw.BackColor = Color.Transparent;
            this.btnChangePsw.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnChangePsw.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnChangePsw.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnChangePsw.ForeColor = Color.White;
            this.btnChangePsw.HoverColor = Color.DarkGray;
            this.btnChangePsw.ImageWidth = 30;
            this.btnChangePsw.Location = new Point(520, 6);
            this.btnChangePsw.Name = "btnChangePsw";
            this.btnChangePsw.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnChangePsw.NextLineTxt = "";
            this.btnChangePsw.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnChangePsw.Size = new Size(61, 64);
            this.btnChangePsw.TabIndex = 8;
            this.btnChangePsw.Text = "更改密码";
            this.btnChangePsw.TextAlign = ContentAlignment.MiddleCenter;
            this.btnChangePsw.TopRightText = "F9";
            this.btnChangePsw.TopRightTxtColor = Color.White;
            this.btnChangePsw.Click += new EventHandler(this.sb_Click);
            // 
            // btnCR
            // 
            this.btnCR.BackColor = Color.Transparent;
            this.btnCR.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnCR.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnCR.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnCR.ForeColor = Color.White;
            this.btnCR.HoverColor = Color.DarkGray;
            this.btnCR.ImageWidth = 30;
            this.btnCR.Location = new Point(455, 6);
            this.btnCR.Name = "btnCR";
            this.btnCR.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnCR.NextLineTxt = "";
            this.btnCR.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnCR.Size = new Size(61, 64);
            this.btnCR.TabIndex = 7;
            this.btnCR.Text = "收银对账";
            this.btnCR.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCR.TopRightText = "F8";
            this.btnCR.TopRightTxtColor = Color.White;
            this.btnCR.Click += new EventHandler(this.sb_Click);
            // 
            // btnChangeStock
            // 
            this.btnChangeStock.BackColor = Color.Transparent;
            this.btnChangeStock.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnChangeStock.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnChangeStock.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnChangeStock.ForeColor = Color.White;
            this.btnChangeStock.HoverColor = Color.DarkGray;
            this.btnChangeStock.ImageWidth = 30;
            this.btnChangeStock.Location = new Point(390, 6);
            this.btnChangeStock.Name = "btnChangeStock";
            this.btnChangeStock.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnChangeStock.NextLineTxt = "";
            this.btnChangeStock.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnChangeStock.Size = new Size(61, 64);
            this.btnChangeStock.TabIndex = 6;
            this.btnChangeStock.Text = "更改仓库";
            this.btnChangeStock.TextAlign = ContentAlignment.MiddleCenter;
            this.btnChangeStock.TopRightText = "F7";
            this.btnChangeStock.TopRightTxtColor = Color.White;
            this.btnChangeStock.Click += new EventHandler(this.sb_Click);
            // 
            // btnStockQuery
            // 
            this.btnStockQuery.BackColor = Color.Transparent;
            this.btnStockQuery.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnStockQuery.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnStockQuery.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnStockQuery.ForeColor = Color.White;
            this.btnStockQuery.HoverColor = Color.DarkGray;
            this.btnStockQuery.ImageWidth = 30;
            this.btnStockQuery.Location = new Point(325, 6);
            this.btnStockQuery.Name = "btnStockQuery";
            this.btnStockQuery.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnStockQuery.NextLineTxt = "";
            this.btnStockQuery.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnStockQuery.Size = new Size(61, 64);
            this.btnStockQuery.TabIndex = 5;
            this.btnStockQuery.Text = "库存查询";
            this.btnStockQuery.TextAlign = ContentAlignment.MiddleCenter;
            this.btnStockQuery.TopRightText = "F6";
            this.btnStockQuery.TopRightTxtColor = Color.White;
            this.btnStockQuery.Click += new EventHandler(this.sb_Click);
            // 
            // btnItemQuery
            // 
            this.btnItemQuery.BackColor = Color.Transparent;
            this.btnItemQuery.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnItemQuery.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnItemQuery.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnItemQuery.ForeColor = Color.White;
            this.btnItemQuery.HoverColor = Color.DarkGray;
            this.btnItemQuery.ImageWidth = 30;
            this.btnItemQuery.Location = new Point(260, 6);
            this.btnItemQuery.Name = "btnItemQuery";
            this.btnItemQuery.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnItemQuery.NextLineTxt = "";
            this.btnItemQuery.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnItemQuery.Size = new Size(61, 64);
            this.btnItemQuery.TabIndex = 4;
            this.btnItemQuery.Text = "商品查询";
            this.btnItemQuery.TextAlign = ContentAlignment.MiddleCenter;
            this.btnItemQuery.TopRightText = "F5";
            this.btnItemQuery.TopRightTxtColor = Color.White;
            this.btnItemQuery.Click += new EventHandler(this.sb_Click);
            // 
            // btnVipQuery
            // 
            this.btnVipQuery.BackColor = Color.Transparent;
            this.btnVipQuery.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnVipQuery.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnVipQuery.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnVipQuery.ForeColor = Color.White;
            this.btnVipQuery.HoverColor = Color.DarkGray;
            this.btnVipQuery.ImageWidth = 30;
            this.btnVipQuery.Location = new Point(195, 6);
            this.btnVipQuery.Name = "btnVipQuery";
            this.btnVipQuery.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnVipQuery.NextLineTxt = "";
            this.btnVipQuery.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnVipQuery.Size = new Size(61, 64);
            this.btnVipQuery.TabIndex = 3;
            this.btnVipQuery.Text = "会员查询";
            this.btnVipQuery.TextAlign = ContentAlignment.MiddleCenter;
            this.btnVipQuery.TopRightText = "F4";
            this.btnVipQuery.TopRightTxtColor = Color.White;
            this.btnVipQuery.Click += new EventHandler(this.sb_Click);
            // 
            // btnBackDesk
            // 
            this.btnBackDesk.BackColor = Color.Transparent;
            this.btnBackDesk.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnBackDesk.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnBackDesk.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnBackDesk.ForeColor = Color.White;
            this.btnBackDesk.HoverColor = Color.DarkGray;
            this.btnBackDesk.ImageWidth = 30;
            this.btnBackDesk.Location = new Point(130, 6);
            this.btnBackDesk.Name = "btnBackDesk";
            this.btnBackDesk.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnBackDesk.NextLineTxt = "";
            this.btnBackDesk.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnBackDesk.Size = new Size(61, 64);
            this.btnBackDesk.TabIndex = 2;
            this.btnBackDesk.Text = "回到桌面";
            this.btnBackDesk.TextAlign = ContentAlignment.MiddleCenter;
            this.btnBackDesk.TopRightText = "F3";
            this.btnBackDesk.TopRightTxtColor = Color.White;
            this.btnBackDesk.Click += new EventHandler(this.sb_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.BackColor = Color.Transparent;
            this.btnCopy.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnCopy.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnCopy.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnCopy.ForeColor = Color.White;
            this.btnCopy.HoverColor = Color.DarkGray;
            this.btnCopy.ImageWidth = 30;
            this.btnCopy.Location = new Point(65, 6);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnCopy.NextLineTxt = "";
            this.btnCopy.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnCopy.Size = new Size(61, 64);
            this.btnCopy.TabIndex = 1;
            this.btnCopy.Text = "复制";
            this.btnCopy.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCopy.TopRightText = "F2";
            this.btnCopy.TopRightTxtColor = Color.White;
            this.btnCopy.Click += new EventHandler(this.sb_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = Color.Transparent;
            this.btnHelp.BaseColor = Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(173)))), ((int)(((byte)(63)))));
            this.btnHelp.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnHelp.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnHelp.ForeColor = Color.White;
            this.btnHelp.HoverColor = Color.DarkGray;
            this.btnHelp.ImageWidth = 30;
            this.btnHelp.Location = new Point(0, 6);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnHelp.NextLineTxt = "";
            this.btnHelp.SelectedColor = Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnHelp.Size = new Size(61, 64);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "帮助";
            this.btnHelp.TextAlign = ContentAlignment.MiddleCenter;
            this.btnHelp.TopRightText = "F1";
            this.btnHelp.TopRightTxtColor = Color.White;
            this.btnHelp.Click += new EventHandler(this.sb_Click);
           
            // 
            // plOtherFunc
            // 
            this.plOtherFunc.AutoScroll = true;
            
            this.plOtherFunc.BackgroundColor = Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.plOtherFunc.BorderColor = Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plOtherFunc.BorderType = System.Windows.Forms.DockStyle.None;
            this.plOtherFunc.DisplayBorder = ((DisplayBorder)(DisplayBorder.Hide));
            this.plOtherFunc.IsFastTot = false;
            this.plOtherFunc.Location = new Point(12, 94);
            this.plOtherFunc.Name = "plOtherFunc";
            this.plOtherFunc.RoundeStyle = ((RoundStyle)(RoundStyle.None));
            this.plOtherFunc.Size = new Size(776, 494);
            this.plOtherFunc.TabIndex = 1;
            //
            // FrmOtherFunc
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.plOtherFunc);
            this.Controls.Add(this.plTop);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmOtherFunc";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmOtherFunc";
            this.FormClosing += new FormClosingEventHandler(this.FrmOtherFunc_FormClosing);
            this.Load += new EventHandler(this.FrmOtherFunc_Load);
            this.KeyDown += new KeyEventHandler(this.FrmOtherFunc_KeyDown);
            this.plTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
