/*
 * Holds the shared state that point-of-sale forms derived from this class read and write during a
 * sale: cart and payment lists, member data, return and order flags, message counters, and layout,
 * color and font settings. Every field except the component container is public, so other code
 * assigns values directly; most properties wrap those same fields, while a few auto-properties
 * keep their own separate storage. Screen scale factors, timing counts and two randomized display
 * choices are fixed once per instance, because field initializers run before the constructor body.
 * Print jobs pass through a concurrent queue that more than one thread can use. DtGzPay creates
 * its table lazily, so gz_flow_no can always read it and build a quoted list of flow numbers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.MODEL;
using EVMETOR.Common;
using System.Data;
using eShop5POS.WebServicePosInfo;
using eShop5POS.MODEL;
using eShop5POS.BLL;
using System.Threading;
using System.Collections.Concurrent;
using t_rm_vip_info = EVMETOR.MODEL.t_rm_vip_info;

namespace eShop5POS.PosFrm
{
    /// <summary>
    /// 父类窗体
    /// </summary>
    public class FrmMainBase : Form
    {
        /// <summary>
        /// Compile-time constants, so any code that reads them must be rebuilt when their values
        /// change.
        /// </summary>
        public const int QNTY_PRECISION = 2;
        public const int PRICE_PRECISION = 4;
        //声明组件
        #region
        public bool _blCancelOper = false;
        //判断是否是扫微店小票二维码，默认false，扫了二维码后改成true，取消返回小票点击输入小票号为true
        public bool _isShowWddNum = false;
        public string _wPayType = "";
        public string _wSheetNo = "";
        public bool _isWNew = true;
        public string _wMemo = "";

        public string msg_wxorder = "";//更新微信消息的周期
        public string msg_notice = "";//更新闪屏公告的周期
        public bool IsWRD;
        public bool _isWPayed = false;//是否已经支付成功
        public bool _isSendToHome = false;
        public string msg_gzorder = "";//更新挂账订单消息的周期
        public string _order_status = "2";//已完成

        public NumAbcKeyBoard frmAbcKey = null;

        public string _cHPayType = "";
        public string _cHSheetNo = "";
        public bool IsCHRD;
        public bool _isCHPayed = false;//是否已经支付成功
        public bool IsCRD;
        public decimal crdOrderAmt = 0;//储存发货单金额，用于刷卡支付使用
        public bool payrunning;

        public bool isMsgShow = false;
        public bool IsDJNoItem = true;       //单据退货获取销售明细是否成功
        public bool IsInputNum = false;     //保证数量不丢失

        public bool saleMore = false;       //是否在销售界面销售更多
        public bool ItemdisFlag = false;
        public bool _isGZHK = false;
        public bool _isCustSend = false;
        /// <summary>
        /// Backing field for DtGzPay; it stays null until that getter first runs or a table is
        /// assigned.
        /// </summary>
        public System.Data.DataTable dtGzPay;

        public string pl_lbTotalAmtNt_val = "0.00";
        public string pl_lbLastAmtTextNt_val = "0.00";
        public string pl_lbTotalAmt_val = "0.00";
   

        public string _custSendFlowNo = "";
        public string System_Version_Id = "iShop20111102";

        //输入窗口长度
        public int _inputDisplayMax = 13;
        public int _inputNoTouchDisplayMax = 18;
        public int _inputPayDisplayMax = 15;
        //键盘尺寸
        public float _sizeSale = 400F;
        /// <summary>
        /// Scale factors against a 1024x768 reference layout, read from the primary screen once per
        /// form instance. On a 1280x1024 screen, _selfWidth is 1.25 and _selfHeight is 1024/768,
        /// about 1.333. The float cast before dividing keeps the fraction instead of doing integer
        /// division.
        /// </summary>
        public float _selfWidth = ((float)(Screen.PrimaryScreen.Bounds.Width)) / 1024;
        public float _selfHeight = ((float)(Screen.PrimaryScreen.Bounds.Height)) / 768;
        /// <summary>
        /// Scales the width left over after a fixed 500-pixel part against 524 pixels. At 1024 wide
        /// this gives 524/524 = 1.0, at 1280 it gives 780/524, about 1.489, and below 500 pixels
        /// wide it turns negative.
        /// </summary>
        public float _selfRight = ((float)(Screen.PrimaryScreen.Bounds.Width - 500)) / 524;
        /// <summary>
        /// Same idea with an 800-pixel reference width, so a 1024-wide screen gives 1.28.
        /// </summary>
        public float _selfNoTouchWidth = ((float)(Screen.PrimaryScreen.Bounds.Width)) / 800;
        //输入框尺寸
        public Size _sizeInputText; 
        public Size _sizeInputTextNt; 
        public Size _sizeInputPayText;
        //购物车控件样式
        public bool _itemOrKeyFlag =  !RetailGlobal.IsSelectKeyboard ;          //功能按键盘
        //设置控件颜色
        public Color _bColor = Color.FromArgb(233, 143, 54);
        public Color _newClsColor = Color.FromArgb(255, 255, 255);
        public Color _btnColor = Color.FromArgb(31, 135, 0);
        public Color _chkInColor = Color.FromArgb(52, 102, 103);
        public Color _btnPayColor = Color.FromArgb(83, 177, 103);
        public Color _btnPayPicColor = Color.FromArgb(137, 201, 151);
        public Color _gridHeadColor = Color.FromArgb(255, 255, 255);
        public Color _gridBackColor = Color.FromArgb(250, 250, 250);
        public Color _gridLineColor = Color.FromArgb(80, 156, 144);
        public Size _rowSize = new System.Drawing.Size(50, 45);            //extGridSale 默认行高 (带ncode)
        /// <summary>
        /// Charset 134 is the GDI GB2312 code, so these fonts request Chinese glyphs; each form
        /// instance creates its own Font objects.
        /// </summary>
        public Font _gridHeadFont = new Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        public Font _gridNameFont = new Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        /// <summary>
        /// Unlike the other fonts, this size is in world units rather than points, so 16 here does
        /// not mean 16pt.
        /// </summary>
        public Font _newGridNameFont = new Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
        public Font _gridFont = new Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        public Color _colorGridBackGround = Color.White; //表头背景色--双色渐进窗体
        public Color _colorGridRowSelected = Color.FromArgb(205, 240, 233);     //表格背景色--双色渐进窗体 C0E8E4
        public Color _gridSelectRowColor = Color.FromArgb(255, 245, 230);       //行选中颜色 FFF5E6
        public Color _lineColor = Color.Silver;                                 //表格边框色--儿童视野(乳白)

        //商品基本参数查询
        public string _inputText = "";
        public string _msgString = "";
        public string _lastKeyFunId = "";
        public decimal _defaultItemQnty = 1;
        public PosSaleWay _curSaleWay = PosSaleWay.Sale;

        //查看小票
        public string _lookBillFlowNo = "";     //查看流水号
        //会员信息
        public t_rm_vip_info _vipInfo = new t_rm_vip_info();        //会员信息
        public bool _vipIsFirst = true;          //会员第一次获取

        //会员分类活动
        public List<t_rm_vip_cls_discount> _lstVipTypeClsDis = new List<t_rm_vip_cls_discount>();    //会员优惠
        //会员日商品分类优惠
        public List<t_rm_vipday_itemcls> _lstVipDayClsDis = new List<t_rm_vipday_itemcls>();  //会员日商品分类优惠

        //是否返回会员积分
        public bool _isOnlinePoint = true;

        //退货
        public string _returnSrcFlowNo = "";          //来源流水号
        /// <summary>
        /// ReturnSrcFlowNo and ReturnMemo expose these fields with setters, while ReturnPayWay and
        /// ReturnSavCardNo are read-only properties over fields that are still public.
        /// </summary>
        public string _returnMemo = "";               //退货原因
        public string _returnPayWay = "";             //退货结算方式
        public string _returnSavCardNo = "";          //储值卡返回的卡号
        public bool _IsReturnBySheet = false;       //退货选择按单退货

        //是否打印单据
        public bool _bIsPrintHeader = false;
        public bool _bIsPrintTitle = false;
        public bool _bIsPrintAgaint = false;
        //打印销售流水
        public decimal _saleTotalAmt;
        public decimal _saleTotalPreAmt;
        public decimal _balancePayAmt;
        public decimal _balanceAllPayAmt;
        //锁定界面
        public bool _isCancel = false;          //是否可以取消流水
        public bool _isPrintEnd = true;         //是否打印结束
        public bool _isPayEnd = true;           //是否结账完成
        public bool _isLock = false;            //锁定界面
        public FrmLogin _frmLogin = null;       //解锁
        //打印非固定报表数据行数
        public int _frmsale = 0;
        public int _intIdle = 0;
        /// <summary>
        /// Null until a double-display form is assigned.
        /// </summary>
        public FrmDoubleDisplay frmdouble = null;

        //WIN打印设备
        public List<t_pos_printer_out> _listWinPrtStr = new List<t_pos_printer_out>();

        public int checkNumber = 1;
        /// <summary>
        /// Both counters start at SaleGetMsgTime multiplied by 60, read once at construction, so a
        /// setting of 5 gives 300 for each. Later changes to RetailGlobal do not reach forms that
        /// already exist.
        /// </summary>
        public int _testNetWorkTime = RetailGlobal.SaleGetMsgTime * 60;
        public int _testNetIdle = RetailGlobal.SaleGetMsgTime * 60;

        public decimal _minusMoney = 0;//记录减免金额，用于移动支付中计算付款的单价和数量

        /// <summary>
        /// Null until assigned; unlike the member and discount lists above, no list is created
        /// here.
        /// </summary>
        public List<t_rm_saleflow> _backupSalesBeforeTOT;

        public int _checkNetIdle = 0;
        public string FoodCardNo = "";
        public string FoodStyle = "";
        public string FoodMark = "";

        public bool _isCHG = false;

        public int MsgCount = 0;
        public int WorderCount = 0;
        public int _WorderCount_total = 0;
        public int WorderTipCount = 0;
        public int WorderTipCount_total = 0;
        public int _GdorderCount_total = 0;
        public int _ChOrderCount_total = 0;
        public int ChOrderCount = 0;
        public int ChOrderTipCount = 0;
        public bool Price = false;//自营价消息提示
        public bool PromotionProject = false;//推广项目消息提示
        public int MsgOrWorderOrPrice = 0;

        public List<eShop5POS.MODEL.t_rm_tend_vip_info> _lstTendVipInfo;

        public decimal _ZfbdiscountAmt = 0;       //特价换购面额

        public List<t_rm_saleflow> _lstReturnFlow = null; //通过流水号查询出来的流水

        public WebServicePosInfo.t_rm_gzcustomer _gzcustomer_info = null;//记录挂账会员信息
        //当前积分及变动积分--积分抵现
        public decimal _vipCurPoint = 0;
        public decimal _vipCurVipPoint = 0;
        public bool _islocalremain = false;//是否积分抵现中a情况
        public decimal _vipRePrintRemainPoint = 0;//会员卡的积分信息、小票中
        public bool _isWStorePrintScore = false;
        public bool _isWxfBarCode = false;

        /// <summary>
        /// 记录前线面单号参数
        /// </summary>
        public List<string> _pdjFlowNoList = new List<string>();
        #endregion

        /// <summary>
        /// 是否需要特价验证
        /// </summary>
        public bool _needSpecial = false;

        /// <summary>
        /// 是否是积分退货2014-09-30
        /// </summary>
        public bool _isVipScoreRefund = false;

        public string WSourceId = "";

        public string GlobalNum = "0";

        public PosOpState _posState = PosOpState.PLU;

        public List<t_rm_saleflow> _listSaleFlow;

        /// <summary>
        /// ConcurrentQueue lets one thread enqueue print jobs while another dequeues them without
        /// extra locking. It is created with the form, so it is not null at construction.
        /// </summary>
        public System.Collections.Concurrent.ConcurrentQueue<eShop5POS.MODEL.AutoPrint> autoPrintQueue=new System.Collections.Concurrent.ConcurrentQueue<eShop5POS.MODEL.AutoPrint>();
        /// <summary>
        /// 付款明细
        /// </summary>
        public List<t_rm_payflow> _listPayFlow;
        /// <summary>
        /// 该会员是否有指定优惠促销员
        /// </summary>
        public bool _vipHaveSaleMan = false;
        /// <summary>
        /// 该会员是否已开启优惠促销员
        /// </summary>
        public bool _vipSaleState = false;
       
        public decimal _lastVipPrice = 0;
       
        /// <summary>
        /// 交易线程
        /// </summary>
        public Thread _threadBalance = null;

        /// <summary>
        /// Weight exposes this value without a setter, though the field itself is public.
        /// </summary>
        public decimal _weight = 0;
        public bool _blChangeLocation = false;
        public bool _recoverGoodsSalePrice = false;// 钜惠已经部分结账，结账成功后，需要恢复商品的零售价 ，因为触发钜惠时修改了商品的零售价
        public bool _isDelAllItem = false;//删除所有明细时回调功能
        public decimal _totalWeight = 0;
        public decimal _totalAmt = 0;
        public string _otherPayMemo = string.Empty;//其他付款方式备注
        public string _sPayWay = string.Empty;
        public bool isOriJCFlow = false;//挂机流程
        public bool isJCItemNo = false;//当前CODE开启挂机流程
        public string notJcItemMsg = "";//非挂机商品编码
        public bool isALLJCItem = false;//清单全部商品为挂机 

        #region 兑换券VA8
        public string _CavFlowNo = "";
        /// <summary>
        /// Maps a string key to an integer count and starts empty. Reading a missing key through
        /// the indexer throws KeyNotFoundException, so a lookup needs ContainsKey or TryGetValue
        /// first.
        /// </summary>
        public Dictionary<string, int> certUseNum = new Dictionary<string, int>();//几张兑换券支持使用多少张
        #endregion
        /// <summary>
        /// Null until a SpePriceBll is assigned.
        /// </summary>
        public BLL.SpePriceBll speBll = null;

        /// <summary>
        /// When RetailGlobal.Va25 is true the value is always true. Otherwise Random.Next(0,9)
        /// yields 0 to 8, and the result is false when that draw is below ControlShowAmtPoint. With
        /// ControlShowAmtPoint = 3, draws 0, 1 and 2 give false, so about 3 in 9 instances hide the
        /// decimals. A setting of 0 or less always gives true, and 9 or more always gives false.
        /// The choice is made once per instance.
        /// </summary>
        public bool _blAmtHavePoint = RetailGlobal.Va25 == true ? true : !(new Random().Next(0,9) < RetailGlobal.ControlShowAmtPoint);//是否显示小数点后的精确值
        /// <summary>
        /// Next(0, 2) excludes its upper bound, so payLocation is 0 or 1, picked once per instance.
        /// </summary>
        public int payLocation = new Random().Next(0, 2);
        /// <summary>
        /// 关注公众号获取积分，等待ShowMsgNet回调
        /// </summary>
        public bool _isOpenCusOrderFlow = false;

        public bool _isPickUp = false;      //是否帮扶店机器

        /// <summary>
        /// Container for designer-created components; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Calss
        /// <summary>
        /// The field initializers above, including the screen scaling and the random picks, have
        /// already run by the time this body calls InitializeComponent.
        /// </summary>
        public FrmMainBase()
        {
            InitializeComponent();
        }
        #endregion



        #region Property

        /// <summary>
        /// 销售批次明细
        /// </summary>
        public List<t_rm_saleflow> ListSaleFlow
        {
            // Returns the list reference itself, so callers change the same list the form holds.
            // It is null until _listSaleFlow is assigned.
            get { return _listSaleFlow; }
        }

        /// <summary>
        /// 付款批次明细
        /// </summary>
        public List<t_rm_payflow> ListPayFlow
        {
            // Shares the reference the same way as ListSaleFlow, and is null until _listPayFlow is
            // assigned.
            get { return _listPayFlow; }
        }
        /// <summary>
        /// 数量字母
        /// </summary>
        public NumAbcKeyBoard FrmAbcKey
        {
            get { return frmAbcKey; }
            set { frmAbcKey = value; }
        }


        /// <summary>
        /// Auto-property with its own hidden storage, not tied to the public _isGZHK field, so
        /// setting one leaves the other unchanged. The same holds for IsCustSend and _isCustSend.
        /// </summary>
        public bool IsGZHK
        {
            get;
            set;
        }
        /// <summary>
        /// 是否是发货
        /// </summary>
        public bool IsCustSend
        {
            get;
            set;
        }

        public string CustSendFlowNo
        {
            get
            {
                return _custSendFlowNo;
            }
            set
            {
                _custSendFlowNo = value;
            }
        }

        public DataTable DtGzPay
        {
            get
            {
                // Creates an empty table named dtGzPay, with no columns, on first read or after
                // null has been assigned, so readers never get null from this getter.
                if (dtGzPay == null)
                {
                    dtGzPay = new DataTable("dtGzPay");
                }
                return dtGzPay;
            }
            set { dtGzPay = value; }
        }

        /// <summary>
        /// Joins the flow_no value of every row in DtGzPay into one comma-separated string of
        /// single-quoted values, doubling any embedded single quote as in SQL string literals. Rows
        /// A1 and B'2 give 'A1','B''2'.
        /// </summary>
        public string gz_flow_no
        {
            get
            {
                string flow_no = "";

                if (DtGzPay != null)
                {
                    // With no rows the loop does not run and the empty string is returned. Any row
                    // must have a flow_no column, because indexing a missing column throws.
                    for (int i = 0; i < DtGzPay.Rows.Count; i++)
                    {
                        string tmp = SIString.TryStr(DtGzPay.Rows[i]["flow_no"]);
                        // A null from TryStr becomes an empty string, which still adds '' to the
                        // list.
                        tmp = tmp == null ? "" : tmp.Replace("'", "''");
                        // The first value is written without a leading comma; each later value is
                        // appended after one.
                        if (flow_no == "")
                        {
                            flow_no = "'" + tmp + "'";
                        }
                        else
                        {
                            flow_no = flow_no + ",'" + tmp + "'";
                        }
                    }
                }
                return flow_no;
            }
        }
        /// <summary>
        /// 输入文本
        /// </summary>
        public string InputText
        {
            get { return _inputText; }
            set { _inputText = value; }
        }

        /// <summary>
        /// 散客或会员销售
        /// </summary>
        public PosSaleWay CurSaleWay
        {
            get { return _curSaleWay; }
        }
        /// <summary>
        /// 查看小票流水号
        /// </summary>
        public string LookBillFlowNo
        {
            get { return _lookBillFlowNo; }
        }
        /// <summary>
        /// 会员信息
        /// </summary>
        public t_rm_vip_info VipInfo
        {
            // Returns the shared instance, which starts as a new t_rm_vip_info rather than null.
            get { return _vipInfo; }
        }
        /// <summary>
        /// 会员第一次获取
        /// </summary>
        public bool VipIsFirst
        {
            get { return _vipIsFirst; }
            set { _vipIsFirst = value; }
        }
        /// <summary>
        /// 会员优惠促销--分类
        /// </summary>
        public List<t_rm_vip_cls_discount> VipTypeClsDiscount
        {
            get { return _lstVipTypeClsDis; }
        }
        /// <summary>
        /// 会员日商品分类优惠
        /// </summary>
        public List<t_rm_vipday_itemcls> VipDayClsDiscount
        {
            get { return _lstVipDayClsDis; }
        }

        /// <summary>
        /// 是否按单退货
        /// </summary>
        public bool IsReturnBySheet
        {
            get { return _IsReturnBySheet; }
        }
        /// <summary>
        /// 退货来源流水号
        /// </summary>
        public string ReturnSrcFlowNo
        {
            get { return _returnSrcFlowNo; }
            set { _returnSrcFlowNo = value; }
        }
        /// <summary>
        /// 退货原因
        /// </summary>
        public string ReturnMemo
        {
            get { return _returnMemo; }
            set { _returnMemo = value; }
        }
        /// <summary>
        /// 退货结算方式
        /// </summary>
        public string ReturnPayWay
        {
            get { return _returnPayWay; }
        }
        /// <summary>
        /// 退货储值卡卡号
        /// </summary>
        public string ReturnSavCardNo
        {
            get { return _returnSavCardNo; }
        }

        /// <summary>
        /// 销售金额、数量
        /// </summary>
        public decimal SaleTotalAmt
        {
            get { return _saleTotalAmt; }
            set { _saleTotalAmt = value; }
        }

        public decimal SaleTotalPreAmt
        {
            get { return _saleTotalPreAmt; }
            set { _saleTotalPreAmt = value; }
        }

        /// <summary>
        /// Separate auto-property storage; it neither reads nor writes the _saleTotalPreAmt field
        /// behind SaleTotalPreAmt.
        /// </summary>
        public decimal SaleTotalPreAmtForZkl
        {
            get;
            set;
        }

        /// <summary>
        /// 支付发卡肌品金额
        /// </summary>
        public decimal BalancePayAmt
        {
            get { return _balancePayAmt; }
            set { _balancePayAmt = value; }
        }
        /// <summary>
        /// 支付的总金额
        /// </summary>
        public decimal BalanceAllPayAmt
        {
            get { return _balanceAllPayAmt; }
            set { _balanceAllPayAmt = value; }
        }
        /// <summary>
        /// 是否锁定界面
        /// </summary>
        public bool IsLock
        {
            get { return _isLock; }
            set { _isLock = value; }
        }
        /// <summary>
        /// 是否面单打印
        /// </summary>
        public bool IsVeilPrint { get; set; }

        /// <summary>
        /// IsTendReturnState starts false and VipSaleTendList starts null. gzcustomer_info reads
        /// and writes _gzcustomer_info, which also starts null.
        /// </summary>
        public bool IsTendReturnState { get; set; }
        public DataTable VipSaleTendList { get; set; }
        public WebServicePosInfo.t_rm_gzcustomer gzcustomer_info
        {
            get { return _gzcustomer_info; }
            set { _gzcustomer_info = value; }
        }
        //到逻辑类设置值
        public string PreMsgType
        {
            // Read-only view of the public _preMsgType field declared below, which starts as an
            // empty string; other code sets that field directly.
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
            get
            {
                return _isOpenCusOrderFlow;
            }
        }

        public bool IsPickUp
        {
            get { return _isPickUp; }
        }
        #endregion


        #region 窗口变量
        public string _preMsgType = string.Empty;
        #endregion

        #region 窗体设计
        /// <summary>
        /// Releases the component container when disposing is true and the container exists, then
        /// always calls base.Dispose so Form frees its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the borderless, centered 1008x730 window is set up, then
        /// resumed without forcing a layout pass. Font-based autoscaling records 6x12 as the
        /// design-time font size, and derived forms scale relative to it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmMainBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmMainBase";
            this.ResumeLayout(false);
        }
        #endregion

        //供aop调用
        #region 业务代理调用
        public delegate void UpConStatus();
        /// <summary>
        /// Callback signatures for the proxy layer: UpConStatus and UpMsg take no arguments,
        /// dlgDisplayErr passes a message string, and dlgDisplayWgt passes a weight as a decimal.
        /// </summary>
        public delegate void UpMsg();
        public delegate void dlgDisplayErr(string msg);
        public delegate void dlgDisplayWgt(decimal wgt);
        #endregion
        
    }
}
