/*
 * Main point-of-sale window, built from a login form it keeps a reference to. The constructor sets
 * up fonts, colors, screen-scaled bounds and grid columns, then attaches event handlers to the two
 * sale grids and a background worker. Its fields hold the running state of a sale: member data,
 * return details, print and pay flags, message timers and a queue of auto-print jobs that can be
 * touched from more than one thread. Several fields take their starting values from RetailGlobal
 * settings when the form is created, and the constructor then overrides some of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.Properties;
using System.Threading;
using System.Timers;
using System.Collections.Concurrent;
using System.Runtime.Remoting.Messaging;
using eShop5POS.MODEL;
using System.Web;
using Newtonsoft.Json;
using eShop5POS.Commen;
using System.Drawing.Text;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;
namespace eShop5POS
{
    public partial class FrmMain : Form,IFrmMain
    {
        #region 颜色定义
        /// <summary>
        /// Read once when the form is created; it is the inverse of RetailGlobal.IsSelectKeyboard,
        /// so changing that setting later does not update this flag.
        /// </summary>
        private bool _itemOrKeyFlag = !RetailGlobal.IsSelectKeyboard;
        public Color _bColor = Color.FromArgb(233, 143, 54);
        private Color _newClsColor = Color.FromArgb(255, 255, 255);
        private Color _btnColor = Color.FromArgb(31, 135, 0);
        private Color _chkInColor = Color.FromArgb(52, 102, 103);
        private Color _btnPayColor = Color.FromArgb(83, 177, 103);
        private Color _btnPayPicColor = Color.FromArgb(137, 201, 151);
        private Color _gridHeadColor = Color.FromArgb(101, 173, 63);
        private Color _gridBackColor = Color.FromArgb(250, 250, 250);
        private Color _gridLineColor = Color.FromArgb(80, 156, 144);

        private Size _rowSize = new Size(50, 45);
        private Font _gridHeadFont = new Font("黑体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
        private Font _gridNameFont = new Font("宋体", 10f, FontStyle.Regular, GraphicsUnit.Point, 134);
        private Font _newGridNameFont = new Font("Arial", 16f, FontStyle.Bold, GraphicsUnit.World, 134);
        private Font _gridFont = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
        private Color _colorGridBackGround = Color.White;
        private Color _colorGridRowSelected = Color.FromArgb(205, 240, 233);
        private Color _gridSelectRowColor = Color.FromArgb(255, 245, 230);
        private Color _lineColor = System.Drawing.Color.Silver;
        private Font _myButtonFont = new Font("宋体", 15f, FontStyle.Bold);
        private Font _myClsFont = new Font("Arial", 13f, FontStyle.Bold, GraphicsUnit.World);
        private Size _myButtonSize = new Size(110, 76);
        private Size _myNewButtonSize = new Size(90, 68);
        private Size _bigSmallCLSButtonSize = new Size(78, 80);

        private Color _itemColor = eShop5POS.Commen.GDefaultParam._DefaultItemColor;
        private Color _itemColorOS = eShop5POS.Commen.GDefaultParam._DefaultItemColor;
        private Color _clsColor = System.Drawing.Color.FromArgb(31, 135, 0);

        #endregion

        #region 成员变量
        public List<string> _pdjFlowNoList = new List<string>();
        private string _wPayType = "";
        public string _wSheetNo = "";
        public bool _isWNew = true;
        public string _wMemo = "";
        private string msg_wxorder = "";
        private string msg_notice = "";
        private string msg_gzorder = "";
        public string _order_status = "2";  //是否已经支付   0未支付  1已支付超时  2已支付
        private String _cHPayType = "";
        public String _cHSheetNo = "";

        //[是否验证吊牌]值为[是]的行
        public bool IsDJNoItem = true;
        /// <summary>
        /// All three amount display texts start at "0.00" until a sale fills them in.
        /// </summary>
        private string pl_lbTotalAmtNt_val = "0.00",
                       pl_lbLastAmtTextNt_val = "0.00",
                       pl_lbTotalAmt_val = "0.00";

        private string _custSendFlowNo = "";
        public string System_Version_Id = "iShop20111102";
        //输入框最大长度
        private int _inputDisplayMax = 13;
        private int _inputNoTouchDisplayMax = 18;
        private int _inputPayDisplayMax = 15;
        private float _sizeSale = 400f;
        /// <summary>
        /// Scale factors relative to a 1024x768 layout, using float division; a 1920x1080 screen
        /// gives 1.875 and 1.40625.
        /// </summary>
        public float _selfWidth = Screen.PrimaryScreen.Bounds.Width / 1024f;
        public float _selfHeight = Screen.PrimaryScreen.Bounds.Height / 768f;
        /// <summary>
        /// Scale for the area to the right of a fixed 500-pixel block; at width 1920 this is
        /// (1920-500)/524, about 2.71.
        /// </summary>
        public float _selfRight = (Screen.PrimaryScreen.Bounds.Width - 500) / 524f;
        /// <summary>
        /// Scale for the non-touch layout against an 800-pixel base; width 1920 gives 2.4.
        /// </summary>
        public float _selfNoTouchWidth = Screen.PrimaryScreen.Bounds.Width / 800f;
        public string _inputText = "";
        public string _msgString = "";
        private string _lastKeyFunId = "";                  // 保存上次登录按钮功能
        private decimal _defaultItemQnty = 1;
        private PosSaleWay _curSaleWay = PosSaleWay.Sale;
        private string _lookBillFlowNo = "";                //上次查询的小票
        public t_rm_vip_info _vipInfo = new t_rm_vip_info(); // 会员信息
        private bool _vipIsFirst = true;                    //是否是第一是输入会员卡号

        // 会员特价
        private List<t_rm_vip_cls_discount> _lstVipTypeClsDis = new List<t_rm_vip_cls_discount>();
        private List<t_rm_vipday_itemcls> _lstVipDayClsDis = new List<t_rm_vipday_itemcls>();
        public bool _isOnlinePoint = true;
        private string _returnSrcFlowNo = "";
        private string _returnMemo = "";
        private string _returnPayWay = "";
        private string _returnSavCardNo = "";
        public bool _isPrintEnd = true;
        // 买单过程中,暂停买单
        public bool _isPayEnd = true;
        // 食券号
        public string FoodCardNo = "";
        // 上一次食券类别,单名称
        public string FoodStyle = "";
        public string FoodMark = "";

        // 打印预览的数组
        public List<t_pos_printer_out> _listWinPrtStr = new List<t_pos_printer_out>();
        private int checkNumber = 1;

        /// <summary>
        /// Both counters start at SaleGetMsgTime times 60, so a setting of 5 gives 300.
        /// </summary>
        private int _testNetWorkTime = RetailGlobal.SaleGetMsgTime * 60;
        private int _testNetIdle = RetailGlobal.SaleGetMsgTime * 60;
        public string GlobalNum = "0";
        private string _preMsgType = string.Empty;
        public string WSourceId = "";
        public string _otherPayMemo = string.Empty;
        public string _sPayWay = string.Empty;
        public Dictionary<string, int> certUseNum = new Dictionary<string, int>();

        //防扫描系统
        private string _CavFlowNo = "";
        //自动打小票 
        public string notJcItemMsg = "";

        /// <summary>
        /// ConcurrentQueue lets jobs be enqueued and dequeued from different threads without extra
        /// locking.
        /// </summary>
        public ConcurrentQueue<AutoPrint> autoPrintQueue = new ConcurrentQueue<AutoPrint>();

        /// <summary>
        /// Next(0,2) excludes its upper bound, so this is 0 or 1; the constructor forces 0 when
        /// Va25 is set.
        /// </summary>
        public int payLocation = new System.Random().Next(0,2);

        /// <summary>
        /// Next(0,9) yields 0 to 8, and the flag is false only when Va25 is off and that value is
        /// below ControlShowAmtPoint; with ControlShowAmtPoint 3, values 0 to 2 make it false, so
        /// it is true six times in nine.
        /// </summary>
        public bool _blAmtHavePoint = RetailGlobal.Va25 ||
                                      !(new System.Random().Next(0, 9) < RetailGlobal.ControlShowAmtPoint);


        /// <summary>
        /// Starts unsignaled; each Set releases one waiting thread and the event resets itself.
        /// </summary>
        public AutoResetEvent _jsfAutoResetEvent = new AutoResetEvent(false);
        BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// 创建提示声音播放对象
        /// </summary>
        private System.Media.SoundPlayer tipSoundPlayer = new System.Media.SoundPlayer();
        /// <summary>
        /// 创建停一下
        /// </summary>
        public System.Media.SoundPlayer JalviNoPaySoundPlayer = new System.Media.SoundPlayer();

        /// <summary>
        /// 是否开始初始化
        /// </summary>
        private bool _blinit = true;
        /// <summary>
        /// 显示警告信息的时间间隔
        /// </summary>
        private int _showWarnTime = 200;
        /// <summary>
        /// 警告信息
        /// </summary>
        private string _showWarnMsg = string.Empty;
        /// <summary>
        /// 物价信息
        /// </summary>
        private MODEL.t_rm_last_sheet _lastSheetInfo = new MODEL.t_rm_last_sheet();
        /// <summary>
        ///上一次卡类型
        /// </summary>
        public string oldcardType = string.Empty;

        /// <summary>
        ///商品代码的显示的格式限制下
        /// </summary>
        private int _spaceItemLen = 4;
        private bool topFlag = true;
        /// <summary>
        /// p平板信息是否显示
        /// </summary>
        private bool _isInit = true;

        private string _strItemRem = string.Empty;

        /// <summary>
        /// 是否是初始化界面窗体
        /// </summary>
        private bool initFrm = true;
        private int _currentrow = -1;

        #endregion

        private bool miscontince = true;
        private MODEL.t_rm_ret_info _retInfo = new MODEL.t_rm_ret_info();
        public FrmMain(FrmLogin frmLogin)
        {
            InitializeComponent();
            // Placeholder match text is set before the layout calls below.
            SetMatchItem("暂无", string.Empty);
            GetResultField();
            InitAllParColor();
            SetControlFont();
            lbMainVersionName.Text = RetailGlobal.TradeName;
            lblVersion1.Text = RetailGlobal.TradeName;
            // Layout is suspended while labels and bounds change, and resumed once they are set.
            SuspendLayout();
            _frmLogin = frmLogin;
            // KeyPreview makes the form receive key events before the focused control does.
            KeyPreview = true;
            tblMain.Dock = DockStyle.Fill;
            // Manual start position makes Windows keep the location given to SetBounds.
            StartPosition = FormStartPosition.Manual;

            // Width always follows the working area; when the taskbar is not kept, the height uses
            // the full screen bounds so the window covers the taskbar area.
            if (!RetailGlobal.IsKeepTaskbar)
            {
                SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.Bounds.Height);
            }
            else
            {
                SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            }
            BackColor = BackColor;
            lbCursor.Visible = false;
            // Both clock labels show RetailGlobal.DefDateTime until they are next updated.
            lbTime.Text = RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            lbTimeNt.Text = RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            // The second version label shows only when the lock number is blank after trimming.
            lblVersion2.Visible = (string.IsNullOrEmpty(RetailGlobal.LockNo.Trim()));
            vipPlusSign.Visible = false;
            vipPlusSignNt.Visible = false;
            vipPlusSignKb.Visible = false;
            lbCursor.Visible = false;
            lbCursorNt.Visible = false;
            ResumeLayout();
            //确定屏幕大小
            InitSize();
            SetGridViewColumns();

            this.Icon = eShop5POS.Properties.Resources.Main64;
            this.Text = RetailGlobal.TradeName;

            // RunWorkerCompleted is raised after DoWork finishes.
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            // Both sale grids share the same RowsAdded and RowPostPaint handlers.
            GvSaleFlow.RowsAdded += GvSaleFlow_RowsAdded;
            GvSaleFlowNt.RowsAdded += GvSaleFlow_RowsAdded;
            GvSaleFlow.RowPostPaint += GvSaleFlow_RowPostPaint;
            GvSaleFlowNt.RowPostPaint += GvSaleFlow_RowPostPaint;
            // RowEnter is attached only to GvSaleFlow, not to GvSaleFlowNt.
            GvSaleFlow.RowEnter += GvSaleFlow_RowEnter;

            MouseClickReset(this);
            InitDouble();
            InitControlsFont();
            InitSaleDataGirdView();

            // Overrides the field's default of true, so _isWNew is true only when StartWeiXin is
            // off.
            _isWNew = !RetailGlobal.StartWeiXin;

            // Gift certificate data lives in shared static state and is cleared each time this
            // form is built.
            RetailGlobal.GiftCertNos = "";
            RetailGlobal.GiftDS = null;
            // Va25 fixes the pay location at 0, replacing the random value chosen when the field
            // was initialized.
            if (RetailGlobal.Va25)
            {
                payLocation = 0;
            }
        }
    }
}
