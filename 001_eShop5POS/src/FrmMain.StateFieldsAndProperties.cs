using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmMain : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        #region 成员变量

        /// <summary>
        /// 临时批次号（无需录入批次的商品）
        /// </summary>
        public readonly string TMPPC = "TMPPC";

        public bool _blCancelOper = false;
        public bool _isShowWddNum = false;
        public bool IsWRD;
        public bool _isWPayed = false;
        public bool _isSendToHome = false;
        public bool IsCRD;
        public decimal crdOrderAmt = 0;
        public bool isMsgShow = false;
        public bool IsInputNum = false;
        public System.Data.DataTable dtGzPay;
        public Size _sizeInputText;
        public Size _sizeInputTextNt;

        public bool _bIsPrintHeader = false;
        public bool _bIsPrintAgaint = false;
        public decimal _saleTotalAmt;
        public decimal _saleTotalPreAmt;
        public decimal _balancePayAmt;
        public decimal _balanceAllPayAmt;
        public bool _isCancel = false;
        public bool _isLock = false;
        public FrmLogin _frmLogin = null;
        public int _frmsale = 0;
        public int _intIdle = 0;
        public FrmDoubleDisplay frmdouble = null;

        public decimal _minusMoney = 0;
        public List<t_rm_saleflow> _backupSalesBeforeTOT;
        public int _checkNetIdle = 0;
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
        public bool Price = false;
        public bool PromotionProject = false;
        public int MsgOrWorderOrPrice = 0;

        public List<eShop5POS.MODEL.t_rm_tend_vip_info> _lstTendVipInfo;
        public decimal _ZfbdiscountAmt = 0;
        public WebServicePosInfo.t_rm_gzcustomer _gzcustomer_info = null;
        public bool _islocalremain = false;
        public decimal _vipRePrintRemainPoint = 0;
        public bool _isWStorePrintScore = false;
        public bool _isWxfBarCode = false;
        public bool _isVipScoreRefund = false;
        public bool _vipHaveSaleMan = false;
        public decimal _lastVipPrice = 0;
        public Thread _threadBalance = null;
        public decimal _weight = 0;
        public bool _blChangeLocation = false;
        public bool _recoverGoodsSalePrice = false;
        public bool _isDelAllItem = false;
        public decimal _totalWeight = 0;
        public decimal _totalAmt = 0;
        public bool isJCItemNo = false;
        public BLL.SpePriceBll speBll = null;
        public bool _isOpenCusOrderFlow = false;

        /// <summary>
        /// 自助收银模式：只放行结算、会员、商品、删除等键
        /// </summary>
        private bool _autoPos = false;
        /// <summary>
        /// 自助收银正在扫码结算
        /// </summary>
        private bool _autoPosChecking = false;

        /// <summary>
        /// 盘点单（PosStatus.PD 时有值）
        /// </summary>
        private CheckNoDTO _checkNo = null;
        private PosStatus _posStatus = PosStatus.SALE;
        private List<t_rm_plan_master> listMasterMage = null;
        /// <summary>
        /// 会员汇总查询缓存的数据（赠品、累计赠品、礼券、挂账）
        /// </summary>
        public DataSet VipSumDs = new DataSet();

        private bool _searchflag = false;
        private int _xItemCxNum = 0;
        private int _yItemCxNum = 0;
        private int _plItemSize = 0;
        private int othercout = 0;

        #endregion

        #region 属性

        public bool IsGZHK { get; set; }

        public bool IsCustSend { get; set; }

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
        /// 挂账回款的流水号，形如 'A','B'
        /// </summary>
        public string gz_flow_no
        {
            get
            {
                List<string> flows = new List<string>();
                foreach (DataRow row in DtGzPay.Rows)
                {
                    flows.Add("'" + SIString.TryStr(row["flow_no"]) + "'");
                }
                return string.Join(",", flows);
            }
        }

        public string InputText
        {
            get { return _inputText; }
            set { _inputText = value; }
        }

        public bool VipIsFirst
        {
            get { return _vipIsFirst; }
            set { _vipIsFirst = value; }
        }

        public List<t_rm_vip_cls_discount> VipTypeClsDiscount
        {
            get { return _lstVipTypeClsDis; }
        }

        public bool IsReturnBySheet
        {
            get { return _IsReturnBySheet; }
        }

        public string ReturnPayWay
        {
            get { return _returnPayWay; }
        }

        public string ReturnSavCardNo
        {
            get { return _returnSavCardNo; }
        }

        public decimal SaleTotalPreAmt
        {
            get { return _saleTotalPreAmt; }
            set { _saleTotalPreAmt = value; }
        }

        public decimal BalancePayAmt
        {
            get { return _balancePayAmt; }
            set { _balancePayAmt = value; }
        }

        public decimal BalanceAllPayAmt
        {
            get { return _balanceAllPayAmt; }
            set { _balanceAllPayAmt = value; }
        }

        public bool IsLock
        {
            get { return _isLock; }
            set { _isLock = value; }
        }

        public bool IsTendReturnState { get; set; }

        public DataTable VipSaleTendList { get; set; }

        public WebServicePosInfo.t_rm_gzcustomer gzcustomer_info
        {
            get { return _gzcustomer_info; }
            set { _gzcustomer_info = value; }
        }

        public decimal Weight
        {
            get { return _weight; }
        }

        public bool IsOpenCusOrderFlow
        {
            get { return _isOpenCusOrderFlow; }
        }

        #endregion
    }
}
