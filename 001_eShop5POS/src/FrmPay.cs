/*
 * A Windows Forms checkout window for the POS that shows the remaining and change amounts, takes
 * numeric input and closes itself once a payment has ended. Each constructor chains to the one
 * taking only the main form, which builds the controls, arranges the panels and calls
 * InitPayControls. The overloads then store the main form in _frmMain, set the total and disable
 * buttons. The owning FrmMain is shared state throughout: its _frmsale, _posState, _needSpecial
 * and ResetSaleState are read and changed here. A 300 ms timer and clicks on blank areas both lead
 * to the same close sequence, but only while isPayEnd is true. When RetailGlobal.IsPayfaster is
 * set, the rounding, click hooks and grid and data setup are left until the Load event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

using EVMETOR.Common;

using Evmetor.Payments;

using eShop5POS.WebServicePosInfo;
using System.Management;
using EVMETOR.ESHOP5.Kezhi;
using System.Reflection;

namespace eShop5POS
{
    /// <summary>
    /// 收银界面
    /// </summary>
    public partial class FrmPay : FrmBase, global::EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        public const string COIN_RMB = "RMB";
        /// <summary>
        /// Read by hideTotalAmt: when false, the remaining amount is blanked on hide; when true, it
        /// stays visible.
        /// </summary>
        private bool isShowTotalAmt;
        private bool blPicCdtSel;

        private FrmMain _frmMain;
        public FrmPayEx ex;

        public int RetType
        {
            get
            {
                return this._retType;
            }

            set
            {
                this._retType = value;
            }
        }

        /// <summary>
        /// Named flag values kept next to the imm32 imports below.
        /// </summary>
        private const int IME_CMODE_FULLSHAPE = 8;
        private const int IME_CHOTKEY_SHAPE_TOGGLE = 17;

        /// <summary>
        /// Input Method Manager imports from imm32.dll: get a window's input context, read or set
        /// its open state, read its conversion mode, and simulate an IME hotkey.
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

        public System.Data.DataTable _dtSavPayList { get; set; }
        public System.Data.DataTable _dtEktPayList { get; set; }

        public List<EVMETOR.MODEL.t_rm_vip_info> _lstSavVips { get; set; }

        /// <summary>
        /// Stores the flag and returns the stored value, so a caller can set it and test it in one
        /// expression.
        /// </summary>
        private bool setShowTotalAmt(bool isShow)
        {
            this.isShowTotalAmt = isShow;
            return this.isShowTotalAmt;
        }

        /// <summary>
        /// Puts back the value saved by hideTotalAmt, but only if the current text is empty, then
        /// repaints the panel. A value written in the meantime is not overwritten.
        /// </summary>
        private void showTotalAmt()
        {
            if (String.IsNullOrEmpty(this.pl_lbRemainAmt_val))
            {
                this.pl_lbRemainAmt_val = this.tempTotalAmt;
            }
            this.pl_lbRemainAmt.Refresh();
        }

        /// <summary>
        /// Always copies the current text into tempTotalAmt before any blanking, so showTotalAmt
        /// can restore it. Example: text "12.50" with isShowTotalAmt false gives temp "12.50" and
        /// text ""; the next showTotalAmt puts "12.50" back.
        /// </summary>
        private void hideTotalAmt()
        {
            this.tempTotalAmt = this.pl_lbRemainAmt_val;
            if (!this.isShowTotalAmt)
            {
                this.pl_lbRemainAmt_val = "";
            }
            this.pl_lbRemainAmt.Refresh();
        }

        public string ScanText { get; set; }

        public string RecordNo
        {
            get
            {
                return this._recordNo;
            }

            set
            {
                this._recordNo = value;
            }
        }

        public decimal TotalAmt
        {
            get
            {
                return this._totalAmt;
            }
        }

        public int PayCostTime
        {
            get
            {
                return this._payCostTime;
            }

            set
            {
                this._payCostTime = value;
            }
        }

        public string SaveDataMsg
        {
            get
            {
                return this._saveDataMsg;
            }

            set
            {
                this._saveDataMsg = value;
            }
        }

        private Color _gridBackColor = Color.FromArgb(255, 255, 255);//Row Background Color
        private Color _gridSelectRowColor = Color.FromArgb(255, 255, 255);//Row Selected Color
        private Color _gridLineColor = Color.Purple;//Row Line Color
        private System.Drawing.Font _gridFont = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));//DataGirdView Font

        private Color _highColor = Color.FromArgb(10, 25, 94);
        private Color _midColor = Color.FromArgb(18, 67, 125);
        private Color _lowColor = Color.FromArgb(244, 242, 248);
        private Color _minColor = Color.White;
        private Color _funcBeginColor = Color.FromArgb(26, 117, 206);
        private Color _funcBaseColor = Color.FromArgb(26, 117, 206);
        private Color _funcFontColor = Color.White;
        private Color _keyBoardBeginColor = Color.White;
        private Color _keyBoardBaseColor = Color.White;
        private Color _keyBoardFontColor = Color.Black;
        private Color _msgFontColor = Color.FromArgb(225, 242, 249);
        private Color _keyBoardEnterColor = Color.FromArgb(0, 183, 240);

        private string tempTotalAmt = "";
        /// <summary>
        /// Text shown on the remaining-amount panel. It is held as a string so it can be blanked
        /// with "" and later restored.
        /// </summary>
        private string pl_lbRemainAmt_val = "0.01";
        private string pl_lbBTotalAmt_val = "0.00";
        private int _retType = -1;
        private string _msgString = "";
        private string _retMsg = string.Empty;
        private string _recordNo = string.Empty;
        private string _saveDataMsg = string.Empty;
        public string _payWay = "";
        public string _planNo = string.Empty;
        public MODEL.GiftCertViewDic UsedGiftCert = new MODEL.GiftCertViewDic();
        public string _WOrderRetFlowNo = string.Empty;
        private decimal _currentRate = 0.0M;
        private decimal _balanceSmallPayAmt = 0.0M;
        public int typeNum = 0;
        public string PayInput;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, so its
        /// handler has to marshal UI work through Invoke.
        /// </summary>
        private System.Timers.Timer _tmScan = new System.Timers.Timer();
        /// <summary>
        /// Matches exactly one digit, a dot or the word "Back". For example "7" and "." match,
        /// while "00" and "Back1" do not.
        /// </summary>
        private Regex _regUIInput = new Regex("^(\\d|\\.|Back)$");

        //用户按键时钟更新计时器
        private DateTime _lastKD_Time = DateTime.Now;
        /// <summary>
        /// Key-down timing fields: the time of the previous and the current key press, a flag to
        /// reset them, and a gap in milliseconds.
        /// </summary>
        private DateTime _currentKD_Time = System.DateTime.Now;
        private bool _mustSet_KD_Time = true;
        public double keyDownTimeDif = 10000;

        private decimal _totalAmt = new decimal();
        public KeyEventArgs RetKeys;

        public bool isPoc;
        private bool _isSaleOver;

        public bool _bOnLoading;
        public bool _isQuckPay = false;

        public decimal _saveAmt = 0m;
        public decimal _sendAmt = 0m;
        private bool _isGZH = false;

        private object delayLock = new object();
        private Task _delayTask = null;

        private int _payCostTime = 0;

        public List<MODEL.t_rm_payflow> ListLevFlow
        {
            get { return _listLevFlow; }
            set { _listLevFlow = value; }
        }
        private List<MODEL.t_rm_payflow> _listLevFlow = null;

        private string _hostKey = string.Empty;
        private StringBuilder _inputSB = new StringBuilder();
        private int _afterEnterNum = 0;

        private Thread _backGroundThread;

        /// <summary>
        /// A code that starts with 25 to 30 and is followed by 14 to 22 more digits, so 16 to 24
        /// digits in all; "28" plus 16 digits (18 in total) matches.
        /// </summary>
        private Regex regZFB = new Regex("^((2[5-9])|(30))\\d{14,22}$");
        /// <summary>
        /// A "1", then one digit from 0 to 5, then exactly 16 digits: 18 digits in all.
        /// </summary>
        private Regex regWX = new Regex("^1[0-5]\\d{16}$");
        /// <summary>
        /// "62" followed by 17 to 25 digits: 19 to 27 digits in all.
        /// </summary>
        private Regex regSUP = new Regex("^62\\d{17,25}$");

        private Stopwatch _stwScan = null;

        private bool _tmScanRun;

        private static Thread upNoLogicPayFlowThread = null;

        private bool isWXRet = false;      //是否公账户下单成功

        private eShop5POS.WebServicePosInfo.t_rm_salespe_info CusOrderHide = null;

        List<EVMETOR.MODEL.t_rm_saleflow> cigaListSaleFlow = null;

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

        #region 初始化数据
        /// <summary>
        /// Gate for the timer handler and c_MouseClick. Neither closes the window while this is
        /// false; it starts as true.
        /// </summary>
        private bool isPayEnd = true;
        private bool payrunning = false;

        /// <summary>
        /// /弹出真正付款窗口
        /// </summary>
        /// <param name="frmMain"></param>
        public FrmPay(FrmMain frmMain)
        {
            InitializeComponent();
            // Layout option 1 swaps the places of the remaining-amount panel and the change panel.
            if (frmMain.payLocation == 1)
            {
                System.Drawing.Point location = this.pl_lbRemainAmt.Location;
                System.Drawing.Point location2 = this.pl_zl.Location;
                this.pl_zl.Location = location;
                this.pl_lbRemainAmt.Location = location2;
            }

            // The card-payment panel appears only when both the local ini setting and the server
            // parameter are "1".
            if (Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1" && RetailGlobal.Bll.GetSysParm("union_pay") == "1")
            {
                this.pl_cdt.Visible = true;
            }

            this.lb_versioninfo.Text = "[DN:" + RetailGlobal.LockNo + "][" + Gfunc.GetVersion() + "]";
            this.pl_top.BackColor = frmMain._bColor;

            // With AutoReset left at its default the timer would repeat, which is why the handler
            // stops it first. The interval is the 300 ms before a close is tried.
            _tmScan.Elapsed += new ElapsedEventHandler(_tmScan_Elapsed);
            _tmScan.Interval = 300;

            // In the normal path, rounding and click hooks are set up at construction. In the fast
            // path, FrmPay_Load does this together with the grid and data setup.
            if (!RetailGlobal.IsPayfaster)
            {
                SetFormRound();
                SetControl(this);
            }
            InitPayControls();
            this.FormClosed += new FormClosedEventHandler(FrmPay_FormClosed);
        }

        /// <summary>
        /// 扫码计时结束后，支付已完成则关闭收银窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _tmScan_Elapsed(object sender, ElapsedEventArgs e)
        {

            // Stopping first makes each Start give at most one close attempt, even if the close is
            // then refused.
            _tmScan.Stop();
            if (!isPayEnd)
            {
                return;
            }

            if (this == null)
            {
                return;
            }

            // Both branches run the same steps: clear the main form's sale-window marker, stop
            // timersale, reset the sale state, then close. Closing last means the main form is
            // already reset when FormClosed fires.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    _frmMain._frmsale = 0;
                    timersale.Enabled = false;
                    _frmMain.ResetSaleState();
                    this.Close();
                });
            }
            else
            {
                _frmMain._frmsale = 0;
                timersale.Enabled = false;
                _frmMain.ResetSaleState();
                this.Close();
            }
        }

        /// <summary>
        /// 设置点击空白继续收银功能
        /// </summary>
        /// <param name="father"></param>
        private void SetControl(Control father)
        {
            // The handler is attached when a control is visited. The Enter key and the named pay
            // buttons are never visited, so neither they nor their children get the blank-click
            // close; clicks on them keep their own actions.
            father.MouseClick += new MouseEventHandler(c_MouseClick);
            if (father.Controls.Count > 0)
            {
                foreach (Control f in father.Controls)
                {
                    if (!(f.Name == "btnNumEnter")
                        && !(f.Name == "ButtonForPay8"
                           || f.Name == "ButtonForPay2" || f.Name == "ButtonForPay4"
                           || f.Name == "ButtonForPay5" || f.Name == "ButtonForPay12"))
                    {
                        SetControl(f);
                    }
                }
            }
        }

        /// <summary>
        /// 控件显示设置为黑色
        /// </summary>
        /// <param name="father"></param>
        public void SetControlColorBlack(Control father)
        {
            // Applies a white-on-black style to the control and then to its children.
            father.ForeColor = Color.White;
            father.BackColor = Color.Black;

            // A button found by this check is given black fills and a white drawn border. Child
            // buttons are styled in the loop but not searched further, so controls nested inside a
            // button keep their colours.
            if (father is ButtonForPos)
            {
                ButtonForPay button = father as ButtonForPay;
                button.BackColor = Color.Black;
                button.BaseColor = Color.Black;
                button.BeginColor = Color.Black;
                button.MyForeColor = Color.White;
                button.BorderColor = Color.White;
                button.IsDrawBorder = true;
            }

            if (father.Controls.Count > 0)
            {
                foreach (Control f in father.Controls)
                {
                    if (f is ButtonForPos)
                    {
                        ButtonForPay button = f as ButtonForPay;
                        button.BackColor = Color.Black;
                        button.BaseColor = Color.Black;
                        button.BackColor = Color.Black;
                        button.BaseColor = Color.Black;
                        button.BeginColor = Color.Black;
                        button.MyForeColor = Color.White;
                        button.BorderColor = Color.White;
                        button.IsDrawBorder = true;
                    }
                    else
                    {
                        SetControlColorBlack(f);
                    }
                }
            }
        }

        private void c_MouseClick(object sender, MouseEventArgs e)
        {
            // A click closes the window only in the change state, and only when no kitchen print
            // is pending and the payment has ended. Otherwise the click does nothing.
            if (this._frmMain._posState == PosOpState.CHG)
            {
                if (!this._frmMain._isPrintEnd && RetailGlobal.Open_PrintKitchen)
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

        public FrmPay(FrmMain frmMain, bool bOnLoading, string payWay = "")
            : this(frmMain)
        {
            // this(frmMain) has already run here, so _frmMain becomes set only after
            // InitPayControls. Any non-empty payWay switches on quick pay.
            this._frmMain = frmMain;
            this._bOnLoading = bOnLoading;
            this._payWay = payWay;
            if (this._payWay != "")
            {
                this._isQuckPay = true;
            }
        }

        /// <summary>
        /// 微信小程序-收银
        /// </summary>
        /// <param name="frmMain"></param>
        /// <param name="sale_amt"></param>
        public FrmPay(FrmMain frmMain, decimal sale_amt)
            : this(frmMain)
        {
            // Puts the main form into the PAY state and fixes the total. With a positive amount
            // the three function buttons are disabled and the main form is flagged with IsGZHK. An
            // amount of zero or less leaves everything enabled.
            this._frmMain = frmMain;
            this._frmMain.SetPosState(PosOpState.PAY);
            this._totalAmt = sale_amt;
            if (sale_amt > 0)
            {
                ButtonForPay9.Enabled = false;
                ButtonForPay10.Enabled = false;
                ButtonForPay11.Enabled = false;
                this._frmMain.IsGZHK = true;
            }
        }

        public FrmPay(FrmMain frmMain, decimal sale_amt, bool isCustSend)
            : this(frmMain)
        {
            // Like the previous overload, but the buttons, including Esc, are locked only when the
            // amount is positive and isCustSend is true. Then the window can't be left with Esc.
            this._frmMain = frmMain;
            this._frmMain.SetPosState(PosOpState.PAY);
            this._totalAmt = sale_amt;
            if (sale_amt > 0 && isCustSend)
            {
                ButtonForPay9.Enabled = false;
                ButtonForPay10.Enabled = false;
                ButtonForPay11.Enabled = false;
                btnFuncEsc.Enabled = false;
                _frmMain.IsCustSend = true;
            }
        }
        #endregion

        #region 事件
        private void FrmPay_Activated(object sender, EventArgs e)
        {
            // Each activation brings back the hidden amount and turns off the IME so input stays
            // numeric. It focuses the input box and selects all of its text, so the next key
            // replaces it.
            this.showTotalAmt();
            this.txtPayInput.ImeMode = ImeMode.Disable;
            this.txtPayInput.Focus();
            this.txtPayInput.SelectAll();

            // Outside the change state the main form is marked so that Deactivate clears the
            // customer display.
            if (this._frmMain._posState != PosOpState.CHG)
            {
                _frmMain._needSpecial = true;
            }
        }
        private void FrmPay_Deactivate(object sender, EventArgs e)
        {
            // Sends the clear command with the main form's current state, only when the flag set
            // in Activated is still true.
            if (_frmMain._needSpecial)
            {
                RetailGlobal.PosDisplay.SendClearCmd(_frmMain._posState);
            }
        }

        private void FrmPay_Load(object sender, EventArgs e)
        {
            // The fast path defers the round shape, click hooks, grid setup, data load and screen
            // refresh until the form loads. The non-fast path did the first two in the
            // constructor.
            if (RetailGlobal.IsPayfaster)
            {
                SetFormRound();
                SetControl(this);
                InitPayDataGirdView();
                this.InitPayData(this._bOnLoading);
                this.RefreshPayScreen();
            }
        }
        #endregion
    }
}
