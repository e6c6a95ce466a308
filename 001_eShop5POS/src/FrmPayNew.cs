/*
 * A checkout payment dialog for the POS main form, one part of a larger class. The constructors
 * arrange the panels, show the union-pay panel if both settings allow it, and start a 300 ms scan
 * timer. Once the sale reaches the change state (CHG), a click anywhere on the form, or the timer
 * firing, resets the main form's sale state and closes the dialog, but only after payment and
 * kitchen printing have finished. External payment callers enter through SetPayAmt, which marks a
 * payment as running, logs the request, hands off to PosPayAmt1 and clears the running flags
 * afterward. The remaining-amount text can be blanked and restored with hideTotalAmt and
 * showTotalAmt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using eShop5POS.BLL;
using eShop5POS.Common;
using eShop5POS.MODEL;
using eShop5POS.WebServicePosInfo;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using WxPayInfo = eShop5POS.MODEL.WxPayInfo;
using EVMETOR.UnionPay;
using System.Xml.Serialization;

namespace eShop5POS
{
    public partial class FrmPayNew : FrmBase, IFrmPay
    {
        #region ColorSet

        private Color _highColor = Color.FromArgb(10, 25, 94);
        private Color _midColor = Color.FromArgb(18, 67, 125);
        private Color _lowColor = Color.FromArgb(244, 242, 248);
        private Color _minColor = Color.White;

        private Color _gridBackColor = Color.FromArgb(255, 255, 255);

        private Color _gridSelectRowColor = Color.FromArgb(255, 255, 255);
        private Color _gridLineColor = Color.Purple;
        /// <summary>
        /// GDI charset 134 is the GB2312 character set, matching the Chinese font face.
        /// </summary>
        private Font _gridFont = new Font("微软雅黑", 10F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);

        private Color _funcBeginColor = Color.FromArgb(26, 117, 206);
        private Color _funcBaseColor = Color.FromArgb(26, 117, 206);
        private Color _funcFontColor = Color.White;

        private Color _keyBoardBeginColor = Color.White;
        private Color _keyBoardBaseColor = Color.White;
        private Color _keyBoardFontColor = Color.Black;

        private Color _msgFontColor = Color.FromArgb(225, 242, 249);
        private Color _keyBoardEnterColor = Color.FromArgb(0, 183, 240);

        #endregion

        #region 控件

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tblPanelBalance;
        private System.Windows.Forms.DataGridView GvPayFlow;
        private ButtonForPosNew btnFuncEsc;
        private ButtonForPosNew ButtonForPay10;
        private ButtonForPosNew ButtonForPay11;
        private System.Windows.Forms.Panel plMsg;
        private LabelEx lbMsg;
        private LabelEx labelEx6;
        private LabelEx labelEx4;
        private System.Windows.Forms.Label lbDctAmt;
        private System.Windows.Forms.Label lbPaedAmt;
        private TableLayoutPanelEx tableLayoutPanelEx1;
        private ButtonForPay btnNumEnter;
        private ButtonForPay btnNum8;
        private ButtonForPay btnNumDot;
        private ButtonForPay btnNumReset;
        private ButtonForPay btnNum9;
        private ButtonForPay btnNumBack;
        private ButtonForPay btnNum4;
        private ButtonForPay btnNum00;
        private ButtonForPay btnNum5;
        private ButtonForPay btnNum0;
        private ButtonForPay btnNum3;
        private ButtonForPay btnNum6;
        private ButtonForPay btnNum2;
        private ButtonForPay btnNum1;
        private System.Windows.Forms.TextBox txtPayInput;
        private ButtonForPosNew ButtonForPay9;
        private TableLayoutPanelEx tblBalance;
        private TableLayoutPanelEx tblPayinput;
        private PictureBoxEx pictureBoxEx3;
        private PanelExt plPayInput1;
        private System.Windows.Forms.Timer timersale;
        private System.Windows.Forms.Label lbChgAmt;
        private ButtonForPay btnNum7;
        private SmartLabel btnSmallReserve;
        private PanelEx pl_lbRemainAmt;
        private PanelEx pl_down;
        private PanelEx pl_top;
        private PictureBoxEx pictureBoxEx4;
        private PanelEx pl_payzyinfo;
        private PanelEx pl_zl;
        private PictureBoxEx pictureBoxEx5;
        private PictureBoxEx pic_fkf;
        private PictureBoxEx pic_gwq;
        private PictureBoxEx pic_csc;
        private PanelExt panelExt1;
        private PanelExt pl_center;
        private LabelEx labelEx3;
        private PanelExt pl_cdt;
        private PictureBoxEx pic_cdt;
        private LabelEx lb_versioninfo;

        #endregion

        public const string COIN_RMB = "RMB";
        /// <summary>
        /// Win32 IMM values: the full-width conversion-mode bit, and the hotkey id that toggles
        /// between full- and half-width character shape.
        /// </summary>
        private const int IME_CMODE_FULLSHAPE = 8;
        private const int IME_CHOTKEY_SHAPE_TOGGLE = 17;

        /// <summary>
        /// isPayEnd starts true, meaning no payment is in progress; the close paths return early
        /// while it is false.
        /// </summary>
        bool blPicCdtSel;
        bool isWXRet;
        bool payrunning;
        FrmMainNew _frmMain;
        public FrmPayEx ex;
        bool isPayEnd = true;

        /// <summary>
        /// This constructor does not set _frmMain; the overloads that chain to it assign it right
        /// after. With payLocation 1 the remaining-amount panel and the change panel swap places.
        /// </summary>
        public FrmPayNew(FrmMainNew frmMain)
        {
            InitializeComponent();
            //根据按键位置判断面板左右
            if (frmMain.payLocation == 1)
            {
                var l = this.pl_lbRemainAmt.Location;
                var r = this.pl_zl.Location;
                this.pl_zl.Location = l;
                this.pl_lbRemainAmt.Location = r;
            }
            // The union-pay panel appears only when both the local ini setting and the server
            // parameter "union_pay" equal "1".
            if (Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1"
                && RetailGlobal.Bll.GetSysParm("union_pay") == "1")
            {
                this.pl_cdt.Visible = true;
            }
            lb_versioninfo.Text = "[DN:" + RetailGlobal.LockNo + "][" + Gfunc.GetVersion() + "]";
            pl_top.BackColor = frmMain._bColor;
            _tmScan.Elapsed += _tmScan_Elapsed;
            _tmScan.Interval = 300;
            // When IsPayfaster is set, the round shape and click hooks are applied in FrmPay_Load
            // instead, so they are attached only once in either case.
            if (!RetailGlobal.IsPayfaster)
            {
                SetFormRound();

                SetControl(this);
            }
            InitPayControls();
            FormClosed += FrmPay_FormClosed;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the close work is
        /// marshalled to the UI thread through Invoke. Stopping the timer first makes each start
        /// fire at most once.
        /// </summary>
        void _tmScan_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _tmScan.Stop();

            // A payment still running keeps the dialog open; the timer is not restarted here.
            if (!isPayEnd)
            {
                return;
            }
            if (this == null)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    // Setting _frmsale to 0 and stopping timersale before ResetSaleState leaves
                    // the main form with no sale attached once this dialog closes.
                    _frmMain._frmsale = 0;
                    timersale.Enabled = false;
                    _frmMain.ResetSaleState();
                    this.Close();
                    return;
                }));
            }
            else
            {
                _frmMain._frmsale = 0;
                timersale.Enabled = false;
                _frmMain.ResetSaleState();
                this.Close();
                return;
            }
        }
        /// <summary>
        /// 遍历所有控件设置
        /// </summary>
        /// <param name="father"></param>
        private void SetControl(Control father)
        {
            father.MouseClick += new System.Windows.Forms.MouseEventHandler(c_MouseClick);
            if (father.Controls.Count > 0)
            {
                foreach (Control c in father.Controls)
                {
                    if (c.Name == "btnNumEnter" || c.Name == "ButtonForPay8" || c.Name == "ButtonForPay2" || c.Name == "ButtonForPay4" || c.Name == "ButtonForPay5"
                        || c.Name == "ButtonForPay12")
                    {
                        continue;
                    }
                    SetControl(c);
                }
            }

        }
        /// <summary>
        /// Recolours a control tree to white-on-black. Buttons get black fills, a white border and
        /// border drawing turned on, and their children are not visited; every other control is
        /// recursed into.
        /// </summary>
        public void SetControlColorBlack(Control father)
        {
            father.ForeColor = Color.White;
            father.BackColor = Color.Black;
            if (father is ButtonForPos)
            {
                ButtonForPay btn = (father as ButtonForPay);
                btn.BackColor = Color.Black;
                btn.BaseColor = Color.Black;
                btn.BeginColor = Color.Black;
                btn.MyForeColor = Color.White;
                btn.BorderColor = Color.White;
                btn.IsDrawBorder = true;
            }
            if (father.Controls.Count > 0)
            {
                foreach (Control c in father.Controls)
                {
                    if (c is ButtonForPos)
                    {
                        ButtonForPay btn = (c as ButtonForPay);
                        btn.BackColor = Color.Black;
                        btn.BaseColor = Color.Black;
                        btn.BackColor = Color.Black;
                        btn.BaseColor = Color.Black;
                        btn.BeginColor = Color.Black;
                        btn.MyForeColor = Color.White;
                        btn.BorderColor = Color.White;
                        btn.IsDrawBorder = true;
                    }
                    else
                    {
                        SetControlColorBlack(c);
                    }
                }
            }
        }

        /// <summary>
        /// 控件鼠标点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void c_MouseClick(object sender, MouseEventArgs e)
        {
            if (_frmMain._posState == PosOpState.CHG)
            {
                if (!_frmMain._isPrintEnd && RetailGlobal.Open_PrintKitchen)
                {
                    return;
                }
                if (!isPayEnd)
                {
                    return;
                }
                _frmMain._frmsale = 0;
                timersale.Enabled = false;
                _frmMain.ResetSaleState();
                this.Close();
            }

        }
        /// <summary>
        /// A non-empty payWay marks this as a quick pay opened for one specific payment method.
        /// </summary>
        public FrmPayNew(FrmMainNew frmMain, bool bOnLoading, string payWay = "")
            : this(frmMain)
        {
            _frmMain = frmMain;
            this._bOnLoading = bOnLoading;
            _payWay = payWay;
            if (_payWay != "")
            {
                this._isQuckPay = true;
            }
        }

        /// <summary>
        /// A positive amount opens the dialog straight into the PAY state, disables the three
        /// function buttons and flags the main form with IsGZHK. Zero or a negative amount leaves
        /// them enabled.
        /// </summary>
        public FrmPayNew(FrmMainNew frmMain, decimal sale_amt)
            : this(frmMain)
        {
            _frmMain = frmMain;
            _frmMain.SetPosState(PosOpState.PAY);
            _totalAmt = sale_amt;
            if (sale_amt > 0)
            {
                ButtonForPay9.Enabled = false;
                ButtonForPay10.Enabled = false;
                ButtonForPay11.Enabled = false;
                _frmMain.IsGZHK = true;
            }
        }

        /// <summary>
        /// The buttons are disabled only when the amount is positive and isCustSend is true; Esc is
        /// also disabled, so the dialog cannot be backed out of.
        /// </summary>
        public FrmPayNew(FrmMainNew frmMain, decimal sale_amt,bool isCustSend)
            : this(frmMain)
        {
            _frmMain = frmMain;
            _frmMain.SetPosState(PosOpState.PAY);
            _totalAmt = sale_amt;
            if (sale_amt > 0)
            {
                if (isCustSend)
                {
                    ButtonForPay9.Enabled = false;
                    ButtonForPay10.Enabled = false;
                    ButtonForPay11.Enabled = false;
                    btnFuncEsc.Enabled = false;
                    _frmMain.IsCustSend = true;
                }
            }
        }

        //判定是否输出金额总数
        bool isShowTotalAmt = false;
        //false表示不隐藏
        bool setShowTotalAmt(bool isShow)
        {
            isShowTotalAmt = isShow;
            return isShowTotalAmt;
        }

        /// <summary>
        /// Backing text for the remaining-amount panel; Refresh makes the panel repaint with the
        /// current value.
        /// </summary>
        string tempTotalAmt = "";//传递变量
        string pl_lbRemainAmt_val = "0.01";//余额
        string pl_lbBTotalAmt_val = "0.00";//余值总和
        //show总钱数值
        void showTotalAmt()
        {
            // Only a blanked value is restored. Example: "12.50" hidden becomes "" with "12.50"
            // saved, and showTotalAmt puts "12.50" back. Calling hideTotalAmt twice in a row saves
            // "" on the second call, so the amount cannot be restored.
            if (string.IsNullOrEmpty(pl_lbRemainAmt_val))
            {
                pl_lbRemainAmt_val = tempTotalAmt;
            }
            pl_lbRemainAmt.Refresh();
        }
        void hideTotalAmt()
        {
            // The current text is saved before blanking so showTotalAmt can bring it back.
            tempTotalAmt = pl_lbRemainAmt_val;
            if (!isShowTotalAmt)
                pl_lbRemainAmt_val = "";
            pl_lbRemainAmt.Refresh();
        }

        #region 接口实现


        /// <summary>
        /// The form itself implements IFrmPay, so callers get this instance.
        /// </summary>
        public IFrmPay KezhiPay
        {
            get { return this; }
        }

        /// <summary>
        /// 接口设置付款金额
        /// </summary>
        /// <param name="info"></param>
        /// <param name="pay_amt"></param>
        /// <returns></returns>
        public bool SetPayAmt(It_bd_payment_info info, decimal pay_amt)
        {
            bool result = false;

            try
            {
                payrunning = true;
                this.isPayEnd = false;
                _frmMain._isPayEnd = false;
                var sheetNo = Gfunc.GetFlowNo();
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    sheetNo = sheetNo,
                    operType = "KZ",
                    money = pay_amt,
                    strMemo = string.Format("客至传入付款信息 {0}|{1}..", info.pay_way, info.PayMemo),
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });
                // The cast with "as" passes null to PosPayAmt1 when info is not a
                // t_bd_payment_info.
                result = PosPayAmt1(info as t_bd_payment_info, pay_amt);
            }
            catch (Exception ex)
            {
                result = false;
                var sheetNo = Gfunc.GetFlowNo();
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    sheetNo = sheetNo,
                    operType = "KZ",
                    money = pay_amt,
                    strMemo = string.Format("客至传入付款信息 {0}|{1} 报错..", info.pay_way, info.PayMemo),
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });
                // The failure is logged and then rethrown, so the caller still sees the exception;
                // result is never returned in that case.
                throw ex;
            }
            finally
            {
                this.isPayEnd = true;
                payrunning = false;
                _frmMain._isPayEnd = true;
            }
            return result;
        }

        /// <summary>
        /// Factories that let the interface caller build payflow and payment objects of this form's
        /// concrete model types.
        /// </summary>
        public It_rm_payflow CreatePayFlow()
        {
            return new t_rm_payflow();
        }

        public It_bd_payment_info CreatePayment()
        {
            return new t_bd_payment_info();
        }
        #endregion
        /// <summary>
        /// 键盘记忆值
        /// </summary>
        public string PayInput = "";
        /// <summary>
        /// Holds the key event result handed back to the caller.
        /// </summary>
        public KeyEventArgs RetKeys;


        public bool isPoc;
        /// <summary>
        /// IMM32 imports for reading and changing the input method's open and conversion state of a
        /// window.
        /// </summary>
        [DllImport("imm32.dll")]
        public static extern IntPtr ImmGetContext(IntPtr hwnd);
        [DllImport("imm32.dll")]
        public static extern bool ImmGetOpenStatus(IntPtr himc);
        [DllImport("imm32.dll")]
        public static extern bool ImmSetOpenStatus(IntPtr himc, bool b);
        [DllImport("imm32.dll")]
        public static extern bool ImmGetConversionStatus(IntPtr himc, ref int lpdw, ref int lpdw2);
        [DllImport("imm32.dll")]
        public static extern int ImmSimulateHotKey(IntPtr hwnd, int lngHotkey);

        /// <summary>
        /// -1 means no return type has been set yet.
        /// </summary>
        int _retType = -1;

        public int RetType
        {
            get { return _retType; }
            set { _retType = value; }
        }

        public decimal TotalAmt
        {
            get { return _totalAmt; }
        }
        string _msgString = "";
        string _retMsg = string.Empty;
        string _recordNo = string.Empty;
        string _saveDataMsg = string.Empty;

        public string RecordNo
        {
            get { return _recordNo; }
            set { _recordNo = value; }
        }
        //付款时间
        int _payCostTime;
        public int PayCostTime
        {
            get { return _payCostTime; }
            set { _payCostTime = value; }
        }
        public new string SaveDataMsg
        {
            get { return _saveDataMsg; }
            set { _saveDataMsg = value; }
        }
        public string ScanText
        {
            get;
            set;
        }
        public DataTable _dtSavPayList
        {
            get;
            set;
        }
        public DataTable _dtEktPayList
        {
            get;
            set;
        }
        public List<EVMETOR.MODEL.t_rm_vip_info> _lstSavVips
        {
            get;
            set;
        }
        public bool _bOnLoading = false;
        public bool _isQuckPay;
        public string _payWay = "";
        public string _planNo = string.Empty;
        public GiftCertViewDic UsedGiftCert = new GiftCertViewDic();
        public string _WOrderRetFlowNo = string.Empty;
        public int typeNum;
        public decimal _saveAmt;
        public decimal _sendAmt;

        Thread _backGroundThread;
        System.Diagnostics.Stopwatch _stwScan;
        bool _tmScanRun;

        /// <summary>
        /// 判断是不是键盘输入
        /// </summary>
        private Regex _regUIInput = new Regex(@"^(\d|\.|Back)$");
        /// <summary>
        /// 记录时间
        /// </summary>
        private DateTime _lastKD_Time = DateTime.Now;
        /// <summary>
        /// Key-down timestamps and a reset flag used to measure the interval between keystrokes
        /// when separating scanner bursts from typing.
        /// </summary>
        private DateTime _currentKD_Time = DateTime.Now;
        private bool _mustSet_KD_Time = true;
        System.Timers.Timer _tmScan = new System.Timers.Timer();
        /// <summary>
        /// 记录扫描枪输入
        /// </summary>
        private string _hostKey = string.Empty;
        /// <summary>
        /// Accumulates the characters of one scan.
        /// </summary>
        private StringBuilder _inputSB = new StringBuilder();
        public double keyDownTimeDif = 10000;

        /// <summary>
        /// 判断支付宝
        /// </summary>
        Regex regZFB = new Regex("^((2[5-9])|(30))\\d{14,22}$");
        /// <summary>
        /// 判断微信
        /// </summary>
        Regex regWX = new Regex("^1[0-5]\\d{16}$");
        /// <summary>
        /// 判断新大陆
        /// </summary>
        Regex regSUP = new Regex("^62\\d{17,25}$");



        /// <summary>
        /// Starts at 0 until a rate is applied.
        /// </summary>
        decimal _currentRate = 0;

        //一键支付金额(超过整数返易付乐)
        decimal _balanceSmallPayAmt = 0;//余额
        decimal _totalAmt = 0;
        bool _isSaleOver = false;//交易完成标记
        bool _isGZH;

        /// <summary>
        /// Starts at 0; counts Enter presses after input.
        /// </summary>
        int _afterEnterNum = 0;


        object delayLock = new object();

        void FrmPay_Load(object sender, EventArgs e)
        {
            // Fast-pay mode defers rounding, click hooks, grid setup, data loading and the first
            // screen refresh to Load; otherwise the constructor has already done the rounding and
            // hooks.
            if (RetailGlobal.IsPayfaster)
            {
                SetFormRound();

                SetControl(this);

                InitPayDataGirdView();
                InitPayData(_bOnLoading);
                RefreshPayScreen();
            }
        }
        /// <summary>
        /// Static, so one reference is shared by every instance of the form.
        /// </summary>
        static Thread upNoLogicPayFlowThread = null;//非逻辑支付保存数据库线程

        List<t_rm_saleflow> cigaListSaleFlow;
        t_rm_salespe_info CusOrderHide;
        //返券
        List<t_rm_payflow> _listLevFlow;
        public List<t_rm_payflow> ListLevFlow
        {
            get { return _listLevFlow; }
            set { _listLevFlow = value; }
        }

        Task _delayTask;
        /// <summary>
        /// Each activation restores the remaining amount and disables the IME on the input box, so
        /// digits from the keypad or a scanner arrive as plain characters. SelectAll makes the next
        /// entry replace the old text. Outside the change state the main form is marked as needing
        /// special handling.
        /// </summary>
        void FrmPay_Activated(object sender, EventArgs e)
        {
            showTotalAmt();
            txtPayInput.ImeMode = ImeMode.Disable;
            txtPayInput.Focus();
            txtPayInput.SelectAll();
            if (_frmMain._posState != PosOpState.CHG)
            {

                _frmMain._needSpecial = true;
            }
        }

        /// <summary>
        /// When that mark is set, leaving the dialog sends a clear command to the customer display
        /// for the current POS state.
        /// </summary>
        void FrmPay_Deactivate(object sender, EventArgs e)
        {
            if (_frmMain._needSpecial)
            {
                RetailGlobal.PosDisplay.SendClearCmd(_frmMain._posState);
            }
        }
    }
}
