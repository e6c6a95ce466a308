/*
 * Main cash-register form. Both constructors size the window to the primary screen and subscribe
 * the window, keyboard and sale-grid handlers. The Load handler then lays out the UI, restores the
 * sale and payment rows saved in temporary storage, binds them to the grid, and starts the timers,
 * sounds, scale reader and background download thread. The sale list and payment list are shared
 * state: other forms reach them through the IFrmMain properties, and those properties return the
 * same list objects that the grid is bound to. Any exception during load initialisation shows a
 * message and closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Common;
using EVMETOR.MODEL;
using EVMETOR.Balance;
using System.Media;
using eShop5POS.MODEL;
using eShop5POS.PosFrm;
using eShop5POS.Commen;
using eShop5POS.Download;
using eShop5POS.WebServicePosInfo;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using EVMETOR.ESHOP5.Kezhi;
using PubPromotionFunc;
using EvmetorPayCore;
using System.Security.Policy;
using t_rm_vip_info = EVMETOR.MODEL.t_rm_vip_info;


namespace eShop5POS
{
    /// <summary>
    /// 收银主界面（新）
    /// </summary>
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 构造函数
        /// <summary>
        /// Random.Next excludes its upper bound, so each form instance gets 0 or 1 here.
        /// </summary>
        public int payLocation = new Random().Next(0, 2);
        /// <summary>
        /// True whenever Va25 is set. Otherwise a draw of 0..8 must be at least
        /// ControlShowAmtPoint. For example, a setting of 3 makes draws 3 through 8 (6 of 9) give
        /// true, a setting of 0 or less always gives true, and 9 or more always gives false.
        /// </summary>
        public Boolean _blAmtHavePoint = RetailGlobal.Va25 || !(new Random().Next(0, 9) < RetailGlobal.ControlShowAmtPoint);

        /// <summary>
        /// 自动单据打印队列
        /// </summary>
        public ConcurrentQueue<AutoPrint> autoPrintQueue = new ConcurrentQueue<AutoPrint>();
        /// <summary>
        /// Starts as the inverse of IsSelectKeyboard, so a keyboard-select configuration begins in
        /// shortcut-key entry rather than barcode entry.
        /// </summary>
        public bool _itemOrKeyFlag = !RetailGlobal.IsSelectKeyboard;//条码录入或快捷键录入
        public Color _bColor = Color.FromArgb(233, 143, 54);

        public Color _newClsColor = Color.FromArgb(255, 255, 255);
        public Color _btnColor = Color.FromArgb(31, 135, 0);
        public Color _chkInColor = Color.FromArgb(52, 102, 103);
        public Color _btnPayColor = Color.FromArgb(83, 177, 103);
        public Color _btnPayPicColor = Color.FromArgb(137, 201, 151);
        public Color _gridHeadColor = Color.FromArgb(216, 216, 216);
        public Color _gridBackColor = Color.FromArgb(250, 250, 250);
        public Color _gridLineColor = Color.FromArgb(80, 156, 144);
        public Size _rowSize = new Size(50, 45);
        public Font _gridHeadFont = new Font("黑体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        public Font _gridNameFont = new Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        public Font _newGridNameFont = new Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
        /// <summary>
        /// Taken from the shared GDefaultParam default, so changing that default changes this grid
        /// font for every form that reads it.
        /// </summary>
        public Font _gridFont = GDefaultParam._DefaultGridFont;

        public Color _colorGridBackGround = Color.FromArgb(242, 244, 245);
        public Color _colorGridRowSelected = Color.FromArgb(205, 240, 233);
        public Color _gridSelectRowColor = Color.FromArgb(255, 245, 230);
        public Color _lineColor = Color.Silver;

        public List<string> _pdjFlowNoList = new List<string>();//盘点的小票号

        public string _wPayType = "";
        public string _wSheetNo = "";
        public bool _isWNew = true;
        public string _wMemo = "";
        public string msg_wxorder = "";
        public string msg_notice = "";
        public string msg_gzorder = "";
        public string _order_status = "2";

        public string _cHPayType = "";
        public string _cHSheetNo = "";

        public bool IsDJNoItem = true;



        public string pl_lbTotalAmtNt_val = "0.00";
        public string pl_lbLastAmtTextNt_val = "0.00";
        public string pl_lbTotalAmt_val = "0.00";

        public string _custSendFlowNo = "";

        public string System_Version_Id = "iShop20111102";

        public int _inputDisplayMax = 13;
        public int _inputNoTouchDisplayMax = 18;
        public int _inputPayDisplayMax = 15;


        public float _sizeSale = 400.0F;
        /// <summary>
        /// Scale factors against a 1024x768 base design. A 1920-pixel-wide screen gives 1920/1024 =
        /// 1.875 here.
        /// </summary>
        public float _selfWidth = Screen.PrimaryScreen.Bounds.Width / 1024F;
        public float _selfHeight = Screen.PrimaryScreen.Bounds.Height / 768F;
        /// <summary>
        /// Scales the area right of a fixed 500-pixel column against its 524-pixel base width. A
        /// 1024-wide screen gives 1.0, and a 1920-wide screen gives 1420/524, about 2.71.
        /// </summary>
        public float _selfRight = (Screen.PrimaryScreen.Bounds.Width - 500) / 524F;
        /// <summary>
        /// Same idea against an 800-pixel base, used for the non-touch layout; 1024 pixels gives
        /// 1.28.
        /// </summary>
        public float _selfNoTouchWidth = Screen.PrimaryScreen.Bounds.Width / 800F;

        /// <summary>
        /// -1 means no sale row is current yet.
        /// </summary>
        private int _currentrow = -1;

        public string _inputText = "";
        public string _msgString = "";
        public string _lastKeyFunId = "";
        public Decimal _defaultItemQnty = 1M;
        public PosSaleWay _curSaleWay = PosSaleWay.Sale;
        public String _lookBillFlowNo = "";

        private int _showWarnTime = 200;
        private string _showWarnMsg = "";

        //会员
        public t_rm_vip_info _vipInfo = new t_rm_vip_info();
        public bool _vipIsFirst = true;
        public List<t_rm_vip_cls_discount> _lstVipTypeClsDis = new List<t_rm_vip_cls_discount>();
        public List<t_rm_vipday_itemcls> _lstVipDayClsDis = new List<t_rm_vipday_itemcls>();
        public bool _isOnlinePoint = true;

        //退货
        public string _returnSrcFlowNo = "";
        public string _returnMemo = "";
        public string _returnPayWay = "";
        public string _returnSavCardNo = "";

        public bool _isPrintEnd = true;
        public bool _isPayEnd = true;

        public List<eShop5POS.MODEL.t_pos_printer_out> _listWinPrtStr = new List<eShop5POS.MODEL.t_pos_printer_out>();
        public int checkNumber = 1;

        /// <summary>
        /// Both counters start at SaleGetMsgTime multiplied by 60, so a setting of 5 gives 300 and
        /// a setting of 0 gives 0. The order-polling timer set up during load multiplies the same
        /// setting by 60 and then by 1000 to get milliseconds.
        /// </summary>
        public int _testNetWorkTime = RetailGlobal.SaleGetMsgTime * 60;
        public int _testNetIdle = RetailGlobal.SaleGetMsgTime * 60;
        public string GlobalNum = "0";
        public string _preMsgType = string.Empty;
        public string WSourceId = "";

        //卡券使用限制
        public Dictionary<string, int> certUseNum = new Dictionary<string, int>();
        public string _CavFlowNo = "";

        //餐厅
        public string FoodCardNo = "";
        public string FoodStyle = "";
        public string FoodMark = "";

        //钱柜
        public string notJcItemMsg = "";


        // 退货方式
        int _retType = -1;
        // 退货单
        t_rm_ret_info _retInfo = new t_rm_ret_info();

        // 后台下载的进程
        BackgroundWorker worker = new BackgroundWorker();

        // 声音
        SoundPlayer tipSoundPlayer = new SoundPlayer();
        /// <summary>
        /// Public so other code can play it; it is only loaded during initialisation when
        /// IsJalviNoPaySuccessTip is on.
        /// </summary>
        public SoundPlayer JalviNoPaySoundPlayer = new SoundPlayer();

        /// <summary>
        ///  有些其他原因导到发票未打印完,因间隔时间比较短,故用按键来打
        /// </summary>
        bool _blinit = true;

        public string _otherPayMemo = string.Empty;
        public string _sPayWay = string.Empty;

        /// <summary>
        /// 防止界面显示有问题,当再次加载此界面时,还原类型与图片
        /// </summary>
        public string oldcardType = string.Empty;

        /// <summary>
        /// 第一次启动
        /// </summary>
        private bool initFrm = true;

        private t_rm_last_sheet _lastSheetInfo = new t_rm_last_sheet();

        /// <summary>
        /// 防止开发票不成功后都继续打印,导到出现空白发票
        /// </summary>
        private bool miscontince = true;

        /// <summary>
        /// Created unsignalled, so the first WaitOne on it blocks until some code calls Set. Being
        /// an auto-reset event, each Set releases one waiter and then resets.
        /// </summary>
        public AutoResetEvent _jsfAutoResetEvent = new AutoResetEvent(false);
        private int _spaceLen = 3;
        private int _spaceItemLen = 4;
        Font _myButtonFont = GDefaultParam._DefaultItemNameFont;
        Font _myPriceButtonFont = GDefaultParam._DefaultItemPriceFont;
        Font _myClsFont = GDefaultParam._DefaultClsFont;
        private Size _myButtonSize = new Size(110, 76);
        private Size _myNewButtonSize = new Size(120, 76);
        private Size _bigSmallCLSButtonSize = new Size(78, 80);
        private Color _itemColor = GDefaultParam._DefaultItemColor;
        private Color _itemColorOS = GDefaultParam._DefaultItemColor;
        private Color _clsColor = GDefaultParam._DefaultClsColor;//图标品类颜色

        /// <summary>
        /// 商品各字段所占比例
        /// </summary>
        public float _flowLen = 0.1F, _itemnameLen = 0.9F, _itemnoLen = 0.24F, _totalmoneyLen = 0.28F, _qtyLen = 0.18F, _priceLen = 0.2F;

        private bool topFlag = true;

        private string _strItemRem = string.Empty;
        public string _planNo = string.Empty;
        /// <summary>
        /// Holds the gift certificates applied to the current sale.
        /// </summary>
        public GiftCertViewDic UsedGiftCert = new GiftCertViewDic();

        /// <summary>
        /// Both constructors repeat the same setup; the other one also stores the login form. A
        /// change to sizing or event wiring must be made in both, or the form will behave
        /// differently depending on how it was created.
        /// </summary>
        public FrmMainNew()
        {
            InitializeComponent();

            // With KeyPreview on, the form's key handlers run before the focused control's, so
            // shortcut keys work wherever focus is.
            KeyPreview = true;

            // Manual start position makes WinForms honour the SetBounds call below instead of
            // placing the form itself.
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;

            // Width always comes from the working area. Height uses the full screen bounds when
            // the taskbar should not be kept, so the form covers the taskbar, and the working-area
            // height when it should be kept.
            if (!RetailGlobal.IsKeepTaskbar)
            {
                this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.Bounds.Height); //设置大小和位置
            }
            else
            {
                this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height); //设置大小和位置
            }

            // Shows the global default date and time until the clock is refreshed by other code.
            lbTime.Text = RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss");

            this.ResumeLayout();
            // Columns are set up before the grid events are subscribed below.
            SetGridViewColumns();

            this.Deactivate += new EventHandler(FrmMainNew_Deactivate);
            this.Activated += new EventHandler(FrmMainNew_Activated);

            this.FormClosed += new FormClosedEventHandler(FrmMainNew_FormClosed);
            this.FormClosing += new FormClosingEventHandler(FrmMainNew_FormClosing);

            this.KeyDown += new KeyEventHandler(FrmMainNew_KeyDown);
            this.KeyUp += new KeyEventHandler(FrmMainNew_KeyUp);
            this.Shown += new EventHandler(FrmMainNew_Shown);
            this.KeyPress += new KeyPressEventHandler(FrmMainNew_KeyPress);

            plSaleTitle.Paint += new PaintEventHandler(plSaleTitle_Paint);

            // These grid handlers react to rows being added, removed and painted, so they fire
            // once the sale list is bound during load.
            GvSaleFlow.RowsAdded += new DataGridViewRowsAddedEventHandler(GvSaleFlow_RowsAdded);
            GvSaleFlow.RowPostPaint += new DataGridViewRowPostPaintEventHandler(GvSaleFlow_RowPostPaint);
            GvSaleFlow.RowEnter += new DataGridViewCellEventHandler(GvSaleFlow_RowEnter);
            GvSaleFlow.Paint += new PaintEventHandler(GvSaleFlow_Paint);

            GvSaleFlow.CellFormatting += new DataGridViewCellFormattingEventHandler(GvSaleFlow_CellFormatting);
            GvSaleFlow.RowsRemoved += new DataGridViewRowsRemovedEventHandler(GvSaleFlow_RowsRemoved);
            GvSaleFlow.RowPrePaint += new DataGridViewRowPrePaintEventHandler(GvSaleFlow_RowPrePaint);

            // Runs after the event wiring and before the form is shown; Load does the rest of the
            // setup.
            InitDish();
            lblStatus.Click += new EventHandler(lblStatus_Click);
        }

        /// <summary>
        /// Same setup as the parameterless constructor, except that it also keeps the login form
        /// for later use.
        /// </summary>
        public FrmMainNew(FrmLogin frmLogin)
        {
            InitializeComponent();
            _frmLogin = frmLogin;

            KeyPreview = true;

            StartPosition = System.Windows.Forms.FormStartPosition.Manual;

            if (!RetailGlobal.IsKeepTaskbar)
            {
                this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.Bounds.Height); //设置大小和位置
            }
            else
            {
                this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height); //设置大小和位置
            }


            lbTime.Text = RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss");

            this.ResumeLayout();
            SetGridViewColumns();

            this.Deactivate += new EventHandler(FrmMainNew_Deactivate);
            this.Activated += new EventHandler(FrmMainNew_Activated);

            this.FormClosed += new FormClosedEventHandler(FrmMainNew_FormClosed);
            this.FormClosing += new FormClosingEventHandler(FrmMainNew_FormClosing);
            this.KeyDown += new KeyEventHandler(FrmMainNew_KeyDown);
            this.KeyUp += new KeyEventHandler(FrmMainNew_KeyUp);
            this.Shown += new EventHandler(FrmMainNew_Shown);
            this.KeyPress += new KeyPressEventHandler(FrmMainNew_KeyPress);

            plSaleTitle.Paint += new PaintEventHandler(plSaleTitle_Paint);

            GvSaleFlow.RowsAdded += new DataGridViewRowsAddedEventHandler(GvSaleFlow_RowsAdded);
            GvSaleFlow.RowPostPaint += new DataGridViewRowPostPaintEventHandler(GvSaleFlow_RowPostPaint);
            GvSaleFlow.RowEnter += new DataGridViewCellEventHandler(GvSaleFlow_RowEnter);
            GvSaleFlow.Paint += new PaintEventHandler(GvSaleFlow_Paint);

            GvSaleFlow.CellFormatting += new DataGridViewCellFormattingEventHandler(GvSaleFlow_CellFormatting);
            GvSaleFlow.RowsRemoved += new DataGridViewRowsRemovedEventHandler(GvSaleFlow_RowsRemoved);
            GvSaleFlow.RowPrePaint += new DataGridViewRowPrePaintEventHandler(GvSaleFlow_RowPrePaint);


            InitDish();
            lblStatus.Click += new EventHandler(lblStatus_Click);
        }
        #endregion

        #region LoadInitDefault

        /// <summary>
        /// Order matters here. The sale list is given an empty instance before InitUIDefault runs,
        /// and it is later replaced by the restored temporary rows in FrmMainLoadInitDefault.
        /// </summary>
        private void FrmMainNew_Load(object sender, EventArgs e)
        {
            _listSaleFlow = new List<t_rm_saleflow>();

            InitUIDefault();

            // BeginInvoke posts this to the message queue, so plItem.Width is read after Load
            // returns and the layout has settled, not during loading.
            BeginInvoke(new MethodInvoker(() => { _plItemSize = plItem.Width; ChangeItemSelect(); }));

            btnSelectVip.Dock = DockStyle.Fill;//选择会员按钮拉伸
            ShowSelectVipBtn(true);//选择会员按钮显示

            FrmMainLoadInitDefault();
            // Automatic printing is polled every 60,000 ms, that is once a minute, only when
            // WddAutoDeal is on.
            if (RetailGlobal.WddAutoDeal)
            {
                timer_AutoPrint.Interval = 60 * 1000;
                timer_AutoPrint.Enabled = true;
            }

            if (!RetailGlobal.Va25)
            {
                // A draw of 0..8 is even for 0, 2, 4, 6 and 8, so the flag is true 5 times in 9.
                // With Va25 set the field is left as it was.
                _blChangeLocation = new Random().Next(0, 9) % 2 == 0;
            }

            // The location timer gets a 60-second interval here; the pay-location timer starts
            // with whatever interval it already has.
            timer_changelocation.Interval = 60 * 1000;
            timer_changelocation.Start();
            timer_changepaylocation.Start();


            // Focus goes to the sale grid so the first keystrokes land there.
            GvSaleFlow.Focus();
        }

        #region 属性
        /// <summary>
        /// Returns the live list that the grid is bound to, not a copy, so callers that change it
        /// change the current sale.
        /// </summary>
        public List<t_rm_saleflow> ListSaleFlow
        {
            get { return _listSaleFlow; }
        }

        public List<t_rm_payflow> ListPayFlow
        {
            get { return _listPayFlow; }
        }

        public eShop5POS.NumAbcKeyBoard FrmAbcKey
        {
            get { return frmAbcKey; }
            set { frmAbcKey = value; }
        }

        public Boolean IsGZHK { get; set; }

        public Boolean IsCustSend { get; set; }

        public String CustSendFlowNo
        {
            get { return _custSendFlowNo; }
            set { _custSendFlowNo = value; }
        }

        /// <summary>
        /// Never returns null: a missing table is created empty on first read, including after null
        /// has been assigned.
        /// </summary>
        public DataTable DtGzPay
        {
            get
            {
                if (dtGzPay == null)
                {
                    dtGzPay = new DataTable("dtGzPay");
                }
                return dtGzPay;
            }
            set { dtGzPay = value; }
        }

        /// <summary>
        /// Joins every flow_no value of DtGzPay as a quoted, comma-separated list. Rows "A1" and
        /// "B2" give 'A1','B2'; a table with no rows gives an empty string.
        /// </summary>
        public String gz_flow_no
        {
            get
            {
                string strRet = "";
                if (DtGzPay != null)
                {
                    for (int i = 0; i < DtGzPay.Rows.Count; i++)
                    {
                        string sFlow_no = SIString.TryStr(DtGzPay.Rows[i]["flow_no"]);
                        if (strRet == "")
                        {
                            strRet = "'" + sFlow_no + "'";
                        }
                        else
                        {
                            strRet += ",'" + sFlow_no + "'";
                        }
                    }
                }
                return strRet;
            }
        }

        public String InputText
        {
            get { return _inputText; }
            set { _inputText = value; }
        }

        /// <summary>
        /// Read-only outside the form, so the sale mode can only be changed through this form's own
        /// code.
        /// </summary>
        public PosSaleWay CurSaleWay
        {
            get { return _curSaleWay; }
        }

        public String LookBillFlowNo
        {
            get { return _lookBillFlowNo; }
        }

        //会员
        public t_rm_vip_info VipInfo
        {
            get { return _vipInfo; }
        }

        public Boolean VipIsFirst
        {
            get { return _vipIsFirst; }
            set { _vipIsFirst = value; }
        }

        public List<t_rm_vip_cls_discount> VipTypeClsDiscount
        {
            get { return _lstVipTypeClsDis; }
        }

        public List<t_rm_vipday_itemcls> VipDayClsDiscount
        {
            get { return _lstVipDayClsDis; }
        }

        //退货
        public Boolean IsReturnBySheet
        {
            get { return _IsReturnBySheet; }
        }

        public String ReturnSrcFlowNo
        {
            get { return _returnSrcFlowNo; }
            set { _returnSrcFlowNo = value; }
        }
        public String ReturnMemo
        {
            get { return _returnMemo; }
            set { _returnMemo = value; }
        }
        public String ReturnPayWay
        {
            get { return _returnPayWay; }
        }
        public String ReturnSavCardNo
        {
            get { return _returnSavCardNo; }
        }


        // 本单金额
        public Decimal SaleTotalAmt
        {
            get { return _saleTotalAmt; }
            set { _saleTotalAmt = value; }
        }
        // 本单金额_原价
        public Decimal SaleTotalPreAmt
        {
            get { return _saleTotalPreAmt; }
            set { _saleTotalPreAmt = value; }
        }

        /// <summary>
        /// 专卖店用, 改变价格只影响结算后及日结用,故单开一个属性
        /// </summary>
        public Decimal SaleTotalPreAmtForZkl { set; get; }

        // 找零
        public Decimal BalancePayAmt
        {
            get { return _balancePayAmt; }
            set { _balancePayAmt = value; }
        }

        //付款合计(非现金,现金,消费卡)换行
        public Decimal BalanceAllPayAmt
        {
            get { return _balanceAllPayAmt; }
            set { _balanceAllPayAmt = value; }
        }
        //现金领取,一结算就锁住键盘
        public bool IsLock
        {
            get { return _isLock; }
            set { _isLock = value; }
        }

        public Boolean IsVeilPrint { get; set; }

        public Boolean IsTendReturnState { get; set; }

        public DataTable VipSaleTendList { get; set; }
        public WebServicePosInfo.t_rm_gzcustomer gzcustomer_info
        {
            get { return _gzcustomer_info; }
            set { _gzcustomer_info = value; }
        }

        public string PreMsgType
        {
            get { return _preMsgType; }
        }

        public decimal Weight
        {
            get { return _weight; }
        }

        public string CavFlowNo
        {
            get { return _CavFlowNo; }
            set { _CavFlowNo = value; }
        }

        public bool IsOpenCusOrderFlow
        {
            get { return _isOpenCusOrderFlow; }
        }

        public bool IsPickUp
        {
            get { return _isPickUp; }
        }

        #endregion

        /// <summary>
        /// Runs once from Load. It applies the branch cashier style and shortcut keys, restores and
        /// binds pending rows, then starts sounds, timers, background work, the scale and stocktake
        /// state, in that order. Any exception is caught at the end and closes the form.
        /// </summary>
        private void FrmMainLoadInitDefault()
        {
            try
            {
                RetailGlobal.Bll.SetBranchCashierStyle();

                SetBtnKey();//设置快捷键

                // The label only reflects the connection flag as it stands at load time.
                if (RetailGlobal.IsConnectonServer)//联网
                {
                    lblStatus.Text = "联网";
                    lblStatus.ForeColor = Color.Green;
                }
                else//断网
                {
                    lblStatus.Text = "断网";
                    lblStatus.ForeColor = Color.Red;
                }

                //如果没有食品模块
                if (!RetailGlobal.OpenFoodSale)
                {
                    // Without the food module, the VIP name label is widened to 313 by 18.
                    lbVipName.Size = new Size(313, 18);
                }

                // The return-amount label is hidden when EnableVipShowRetAmt is on and shown when
                // it is off.
                if (RetailGlobal.EnableVipShowRetAmt)
                {
                    lbVipRetAmt.Visible = false;
                }
                else
                {
                    lbVipRetAmt.Visible = true;
                }

                //启动时异常退出
                ResetSaleCursor();
                // The cursors are reset before the lists are reloaded, so no row index from an
                // earlier state points into the new lists.
                ResetPayCursor();
                // These rows replace the empty list created in Load. Binding must therefore come
                // after this, or the grid would show the old empty list.
                _listSaleFlow = RetailGlobal.Bll.GetTempSaleRow();
                _listPayFlow = RetailGlobal.Bll.GetTempPayRow();

                // Only the sale list is attached to a visible grid here; the payment list is bound
                // to its binding source alone.
                bindingSaleFlow.DataSource = _listSaleFlow;
                GvSaleFlow.DataSource = bindingSaleFlow;
                bindingPayFlow.DataSource = _listPayFlow;

                ResetSaleState(true, false);

                // The flow number is reset after the pending rows are restored, not before.
                Gfunc.SetFlowNo();//重新设置小票流水号

                // The sound is loaded only when a path is configured and the file exists.
                // LoadAsync is given 20,000 ms, and any error is swallowed so that a bad sound
                // file cannot stop the rest of initialisation.
                if (RetailGlobal.TipVoiceFile != string.Empty && File.Exists(RetailGlobal.TipVoiceFile))
                {

                    try
                    {
                        tipSoundPlayer.SoundLocation = RetailGlobal.TipVoiceFile;
                        tipSoundPlayer.LoadTimeout = 20000;
                        tipSoundPlayer.LoadAsync();
                    }
                    catch { }
                }

                if (RetailGlobal.IsJalviNoPaySuccessTip)
                {
                    //支付成功语音播报
                    InitJalviNoPaySuccessVoice(JalviNoPaySoundPlayer);
                }

                // Polling needs both the system variable to equal the exact string "是" and a
                // positive SaleGetMsgTime. The interval is minutes times 60 times 1000, so 5 gives
                // 300,000 ms; the positive check keeps the interval from being zero.
                if (RetailGlobal.Bll.GetSystemVarValue("pos_n_chorder") == "是" && RetailGlobal.SaleGetMsgTime > 0)
                {
                    timer_CHOrder.Interval = RetailGlobal.SaleGetMsgTime * 60 * 1000;
                    timer_CHOrder.Enabled = true;
                }


                //打开空闲间隔时间
                timerIdle.Enabled = true;
                // The idle timer and the cursor timer start on every load, regardless of
                // configuration.
                timer_cursor.Start();

                // A locked form does not write the startup log entry.
                if (!IsLock)
                {
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "开始进入系统", "开始进入系统", 2);
                }

                // The thread is kept in RetailGlobal, so the null check starts at most one
                // data-check thread per process. It also needs a positive download interval and
                // the new download mode to be off. As a background thread, it does not keep the
                // process alive when the form closes.
                if (RetailGlobal.threadDataCheck == null && RetailGlobal.ItemPriceGetTime > 0 && !GfuncDownload.Down.New_Download)
                {
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "启用了自动下载 " + String.Format("下载间隔:{0}", RetailGlobal.ItemPriceGetTime), "", 2);
                    RetailGlobal.threadDataCheck = new Thread(RetailGlobal.workDataCheck.doWork);
                    RetailGlobal.threadDataCheck.IsBackground = true;
                    RetailGlobal.threadDataCheck.Start();
                }

                //隐藏logo
                if (RetailGlobal.IsHiddenEvmetorLogo)
                {
                    picLogo.Visible = false;
                }

                if (BalanceFatory.IsDisplayWgt)
                {
                    // The scale API is initialised only when it is in use, before the weight label
                    // is reset to 0.00.
                    if (RetailGlobal.IsUseScaleAPI)
                    {
                        RetailGlobal.EvmetorBalanceFactory.Init();
                    }
                    lblWeight.Text = "0.00";

                    //初始显示重量
                    if (!RetailGlobal.IsShowWeight)
                    {
                        // Inside this branch IsDisplayWgt is true, so both labels become visible
                        // and the weight and error events are subscribed before the reading thread
                        // starts.
                        lblWeight.Visible = BalanceFatory.IsDisplayWgt;
                        lblMoney.Visible = BalanceFatory.IsDisplayWgt;

                        BalanceFatory.OnWgtChange += new BalanceFatory.dlgWgtChange(BalanceFatory_OnWgtChange);
                        BalanceFatory.OnError += new BalanceFatory.dlgError(BalanceFatory_OnError);
                        // The reading thread is created only once and started only when it is not
                        // already running.
                        if (_threadBalance == null)
                        {
                            _threadBalance = new Thread(BalanceFatory.DoWork);
                            _threadBalance.IsBackground = true;
                        }

                        if (_threadBalance.ThreadState != System.Threading.ThreadState.Running)
                        {
                            _threadBalance.Start();//这一句如果程序出异常，就退出
                        }
                    }
                }

                // Promotion messages are fetched once, on the first load, when IsSaleitemMsg is
                // on; a list that is already loaded is kept.
                if (listMasterMage == null && RetailGlobal.IsSaleitemMsg)
                {
                    listMasterMage = RetailGlobal.Bll.GetPromoteMasterMage(RetailGlobal.BranchNo, "");
                }

                //VIPDAY按大类打折扣
                if (RetailGlobal.Vipday_discount.Split('/')[0].ToString() == "1")
                {
                    // Enabled when the first '/'-separated part of Vipday_discount is "1", as in
                    // "1/...". The list is cleared and refilled in place, so references already
                    // returned by VipDayClsDiscount see the new contents.
                    List<t_rm_vipday_itemcls> lstVipClsDis = RetailGlobal.Bll.GetVipDayClsDiscount();
                    _lstVipDayClsDis.Clear();
                    _lstVipDayClsDis.AddRange(lstVipClsDis);
                }

                // A saved stocktake sheet with a sheet number puts the form into the PD state. An
                // empty result is turned into null, so later code only has to test for null.
                _checkNo = RetailGlobal.Bll.GetTempCheckNoDTO();
                if (_checkNo != null && !string.IsNullOrEmpty(_checkNo.sheet_no))
                {
                    _posStatus = PosStatus.PD;
                }
                else
                {
                    _checkNo = null;
                }
            }
            catch (Exception ex)
            {
                // The flag is cleared before the form closes after any initialisation failure. The
                // message shows the localised text followed by the exception message.
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0002") + "\r\n" + ex.Message, RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);//载入初始值出错！
                this.Close();
            }
        }

        #endregion

    }
}
