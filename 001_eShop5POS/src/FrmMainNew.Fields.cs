using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        #region 成员变量
        public const string TMPPC = "TMPPC";

        public bool _needSpecial = false;                       //是否需要特价验证
        public PosOpState _posState = PosOpState.PLU;           //收银状态
        public PosStatus _posStatus = PosStatus.SALE;           //销售/盘点
        public List<t_rm_saleflow> _listSaleFlow = new List<t_rm_saleflow>();
        public List<t_rm_payflow> _listPayFlow = new List<t_rm_payflow>();
        public List<t_rm_saleflow> _lstReturnFlow = null;      //通过流水号查询出来的流水
        public List<t_rm_saleflow> _backupSalesBeforeTOT;
        public List<t_rm_saleflow> cigaListSaleFlow;
        public List<t_rm_plan_master> listMasterMage = null;    //促销提示用的方案
        public List<eShop5POS.MODEL.t_rm_tend_vip_info> _lstTendVipInfo;
        public DataSet VipSumDs = new DataSet();                //会员输入时取得的会员汇总信息
        public DataTable dtGzPay;
        public BLL.SpePriceBll speBll = null;
        public WebServicePosInfo.t_rm_gzcustomer _gzcustomer_info = null;
        private CheckNoDTO _checkNo;
        private static SpeechLib.SpVoice voice;

        //会员
        public bool _vipSaleState = false;
        public bool _vipHaveSaleMan = false;
        public decimal _vipCurPoint = 0;
        public decimal _vipCurVipPoint = 0;
        public decimal _vipRePrintRemainPoint = 0;
        public decimal _lastVipPrice = 0;
        public bool _islocalremain = false;
        public bool _isVipScoreRefund = false;
        public bool _isWStorePrintScore = false;

        //金额
        public decimal _saleTotalAmt;
        public decimal _saleTotalPreAmt;
        public decimal _balancePayAmt;
        public decimal _balanceAllPayAmt;
        public decimal _totalAmt = 0;
        public decimal _totalWeight = 0;
        public decimal _weight = 0;
        public decimal _minusMoney = 0;
        public decimal _ZfbdiscountAmt = 0;
        public decimal crdOrderAmt = 0;

        //状态
        public bool _IsReturnBySheet = false;
        public bool _bIsPrintHeader = false;
        public bool _bIsPrintAgaint = false;
        public bool _blCancelOper = false;
        public bool _blChangeLocation = false;
        public bool _isCancel = false;
        public bool _isLock = false;
        public bool _isCHG = false;
        public bool _isDelAllItem = false;
        public bool _isOpenCusOrderFlow = false;
        public bool _isPickUp = false;
        public bool _isSendToHome = false;
        public bool _isWPayed = false;
        public bool _isCHPayed = false;
        public bool _recoverGoodsSalePrice = false;
        public bool _isHeadOffice = false;
        public bool _autoPos = false;
        public bool _autoPosChecking = false;
        public bool _searchflag = false;
        public bool IsWRD;
        public bool IsCHRD;
        public bool IsCRD;
        public bool IsInputNum = false;
        public bool isMsgShow = false;
        public bool payrunning;
        public bool isOriJCFlow = false;
        public bool isJCItemNo = false;
        public bool isALLJCItem = false;
        public bool Price = false;
        public bool PromotionProject = false;
        private bool _showWarnForm;
        private bool _isPluginOffline;

        public bool IsKezhiDelivery { get; set; }
        public bool IsTotStatus { get; set; }
        public bool IsRestrictZFB { get; set; }
        public bool IsRestrictWX { get; set; }

        //消息计数
        public int MsgCount = 0;
        public int MsgOrWorderOrPrice = 0;
        public int WorderCount = 0;
        public int WorderTipCount = 0;
        public int WorderTipCount_total = 0;
        public int _WorderCount_total = 0;
        public int _GdorderCount_total = 0;
        public int _ChOrderCount_total = 0;
        public int ChOrderCount = 0;
        public int ChOrderTipCount = 0;
        public int _frmsale = 0;
        public int _intIdle = 0;
        public int _checkNetIdle = 0;

        //界面
        public int _bigClsNum;
        public int _smallClsNum;
        public int _xItemNum;
        public int _yItemNum;
        public int _plItemSize;
        public FrmLogin _frmLogin = null;
        public FrmDoubleDisplay frmdouble = null;
        public NumAbcKeyBoard frmAbcKey = null;
        public Thread _threadBalance = null;
        #endregion
    }
}
