/*
 * FrmMain is the cashier window that takes one AlipayV2PayInfo request and writes its outcome into
 * the Ali2ReturnToProduct object RT supplied by the caller. FrmMain_Load dispatches on
 * payinfo.interface_type. Pay mode keeps the window open for a barcode sale, a refund or a manual
 * order check. The QR-image, QR-pay, query, cancel, create-only and bill-download modes each run
 * one operation and then close. Most server requests pass through MakeModel, which packs key
 * fields into request_data on a copy, and most interactive steps run in a modal FrmWaitWx. EnvExit
 * fills RT, sets tradeflag from _isCancel, and closes the form.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Imaging;
using ObneNex.Properties;
using System.IO;

namespace ObneNex
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Starts true, so any exit that does not explicitly record success reports tradeflag 0
        /// through EnvExit.
        /// </summary>
        public bool _isCancel = true;
        public string _trade_no = string.Empty;
        public string _out_trade_no = string.Empty;
        /// <summary>
        /// EnvExit hands this to RT.refund_id on a successful exit whose sell_way is not "A", but
        /// only when it is non-empty.
        /// </summary>
        public string _refund_id = string.Empty;
        public string _receipt_amount = "0"; //实收金额
        public string _buyer_pay_amount = "0";//用户实付金额
        string strRst = String.Empty;
        string reqExStr = "";
        /// <summary>
        /// Holds the last request copy built by MakeModel. It starts as an empty object, and that
        /// empty object is what FrmMain_Shown passes to the pre-pay network test unless the resume
        /// query in FrmMain_Load has replaced it first.
        /// </summary>
        AlipayV2PayInfo _copyPay = new AlipayV2PayInfo();
        string _strRefund = string.Empty;
        string _strPrecreate = string.Empty;

        public string _send_pay_date = string.Empty;
        public string _total_amount = "0";

        /// <summary>
        /// The caller's request. Several steps write into it (out_trade_no, out_request_no,
        /// auth_code, timeout_express) before MakeModel reads it, so its state at each call
        /// matters.
        /// </summary>
        public AlipayV2PayInfo payinfo;

        /// <summary>
        /// 返的金额是唯一标记，所以使用时在 负数变为正数 如： ReturnMoney =  Math.Abs(ReturnMoney)
        /// </summary>
        decimal _returnMoney;
        /// <summary>
        /// btnOk_Click sets this from txtAmt before validating it. A sale that goes on to
        /// submission has it above 0, and a refund that goes on to submission has it below 0.
        /// </summary>
        public decimal ReturnMoney
        {
            get { return this._returnMoney; }
        }
 



        /// <summary>
        /// The result object shared with the caller. This form fills its fields, and EnvExit sets
        /// tradeflag and PayClientOperType on it.
        /// </summary>
        Ali2ReturnToProduct RT;
        public FrmMain(AlipayV2PayInfo inpayinfo, Ali2ReturnToProduct inrt)
        {
            // Controls must exist before the button relocation below can copy btnGoQueryOrder's
            // location.
            InitializeComponent();
            payinfo = inpayinfo;
            RT = inrt;
            try
            {
                // GParam.interface_type is a shared static copy of the mode; the error handler in
                // FrmMain_Load reads it to decide whether to show a message box.
                GParam.interface_type = payinfo.interface_type;

                // Non-interactive modes hide and minimise the window, because their work runs
                // inside FrmMain_Load and ends with EnvExit.
                if (GParam.interface_type != EnmPayClientInterfaceType.Pay)
                {
                    this.Visible = false;
                    WindowState = FormWindowState.Minimized;
                }
                // btnGoPay takes btnGoQueryOrder's position. The two panel-switch handlers show
                // one button and hide the other, so the pair toggles in a single spot.
                this.btnGoPay.Location = this.btnGoQueryOrder.Location;
                this.btnGoPay.Visible = false;

            }
            catch (Exception ex)
            {
                MU.ShowOK_top("FrmMain:" + ex.Message);
            }

            // Manual positioning is required for the Left and Top values set below to replace the
            // designer's CenterScreen placement.
            this.StartPosition = FormStartPosition.Manual;
            // Centres the form on the primary working area by hand, because StartPosition is
            // switched to Manual just above. Example: width 1366 minus form width 553 is 813; 813
            // / 2 = 406.5, which "F0" rounds to "407".
            this.Left = int.Parse(((decimal)(Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2).ToString("F0"));
            this.Top = int.Parse(((decimal)(Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2).ToString("F0"));

        }




        /// <summary>
        /// 这个事件是在FrmMain_Shown前触发的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The assembly file version is appended to the title. FindWindow in FrmMain_Shown and
            // BarCodePay looks the window up by this full title, so it has to be set before either
            // of them runs.
            this.Text = this.Text + " [程序：" + GetAppVer() + "]";
            GLog.WLog("FrmMain_Load   this.Text:" + this.Text);
            try
            {

                // QR-image mode only renders payinfo.qr_code to a JPEG named after out_trade_no
                // and reports its path. The path is reported even when qr_code is empty and no
                // file is written.
                if (payinfo.interface_type == EnmPayClientInterfaceType.ViewQrCode)
                {
                    //只显示二维码
                    string fileFullName = "";
                    GenQrCodeFromUrl(payinfo.qr_code, payinfo.out_trade_no, out fileFullName);
                    RT.qr_code_img_full_name = fileFullName;
                    // Recording success lets EnvExit set tradeflag 1, so the caller can rely on
                    // qr_code_img_full_name.
                    this._isCancel = false;
                    EnvExit();
                    return;
                }

                // The second test catches an app_id made only of whitespace; in either case the
                // application exits before any server call.
                if (string.IsNullOrEmpty(payinfo.app_id) || string.IsNullOrEmpty(payinfo.app_id.Trim()))
                {
                    MessageBox.Show("app_id参数为空！"); Application.Exit(); return;
                }

                // The mere presence of logPtn.txt in the startup folder turns on logging of
                // app_id.
                string strLogPtn = System.IO.Path.Combine(Application.StartupPath, "logPtn.txt");
                if (System.IO.File.Exists(strLogPtn))
                {
                    GLog.WLog("app_id:" + payinfo.app_id);
                }



                // This reads the string flag GParam.EnableQueryOrderBtn, while the F1 and F2 keys
                // check the separate integer payinfo.EnableQueryOrderBtn.
                if (GParam.EnableQueryOrderBtn == "1")
                {
                    //加载时判断
                    btnGoQueryOrder.Visible = true;
                }
                // In Pay mode, sell_way "A" means a sale the cashier completes by scanning. Any
                // other non-empty value sets up a refund, which is submitted at once.
                if (payinfo.interface_type == EnmPayClientInterfaceType.Pay)
                {
                    if (string.IsNullOrEmpty(payinfo.sell_way) || string.IsNullOrEmpty(payinfo.sell_way.Trim()))
                    {
                        GLog.WLog("参数sell_way为空。");
                        MU.ShowOK_top("参数sell_way为空。"); Application.Exit(); return;
                    }

                    if (payinfo.sell_way.Trim().ToUpper() == "A")
                    {
                        //如果存在 最后查询的结果文件
                        if (File.Exists(GParam.LastQueryOrderIniFname))
                        {
                            // The resume file stores the out_trade_no, flow_no and total_amount of
                            // an earlier sale that was left in the query state.
                            var _oldOutTradeNo = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "out_trade_no", "", GParam.LastQueryOrderIniFname);
                            var _oldflow_no = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "flow_no", "", GParam.LastQueryOrderIniFname);
                            var _oldam = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "total_amount", "", GParam.LastQueryOrderIniFname);
                            GLog.WLog("有未完成的查询单据:flow_no:" + _oldflow_no + " 金额：" + _oldam);
                            // Resume is offered only when both flow_no (trimmed, case-insensitive)
                            // and the amount match. Amounts are compared as decimals, so "10" and
                            // "10.00" count as equal.
                            if (_oldflow_no.Trim().ToLower() == payinfo.flow_no.Trim().ToLower() && SIString.TryDec(_oldam) == SIString.TryDec(payinfo.total_amount))
                            {
                                GLog.WLog("当前传入的flow_no和金额与最后的查询单据匹配");
                                string strQD = "有一笔未完成的{0}交易，商户单号{1},流水号{2},金额{3},是否继续查询交易状态来完成此单？\r\n是：继续查询交易状态，完成此单（建议）。\r\n否：进行新的{0}交易。";

                                strQD = string.Format(strQD, GParam._payWayName, _oldOutTradeNo, _oldflow_no, _oldam);
                                var rst = MU.ShowYNtop(strQD);
                                GLog.WLog(string.Format("当前对话内容是：\r\n{0} \r\n收银员的选择是：{1}", strQD, rst.ToString()));
                                if (rst == DialogResult.Yes)
                                {
                                    //查询此单
                                    GLog.WLog("转入查询逻辑");
                                    // The stored out_trade_no replaces the current one so that the
                                    // query targets the pending order; MakeModel then builds the
                                    // copy from it.
                                    payinfo.out_trade_no = _oldOutTradeNo;
                                    this._copyPay = MakeModel(payinfo);
                                    // The main form gives up TopMost while the modal query window
                                    // is open, so that window can sit on top; TopMost is restored
                                    // after ShowDialog returns.
                                    this.TopMost = false;

                                    FrmWaitWx frmQuery = new FrmWaitWx(payinfo, this._copyPay, MyTradeType.payquery, RT);
                                    frmQuery.TopMost = true;
                                    frmQuery.ShowDialog();

                                    this.TopMost = true;
                                    //收到查询结果
                                    if (frmQuery.trade_status == alipayv2_trade_state.SUCCESS)
                                    {
                                        // A resumed order found paid ends the session as a
                                        // success, and EnvExit copies the resumed out_trade_no
                                        // into RT.
                                        _isCancel = false;
                                        EnvExit();
                                        return;
                                    }
                                    if (!string.IsNullOrEmpty(frmQuery.LabelReturnMsg))
                                    {
                                        this.lblMessage.Visible = true;
                                        this.lblMessage.Text = frmQuery.LabelReturnMsg;
                                    }
                                    // A cancel inside the query window ends the whole session as
                                    // cancelled. Any other outcome falls through to a normal sale
                                    // entry for the same flow_no.
                                    if (frmQuery.ManualCancel)
                                    {
                                        _isCancel = true;
                                        EnvExit();
                                        return;
                                    }
                                    //其他情况 ,继续交易
                                }
                            }
                            else
                            {
                                // On a mismatch the stale resume file is deleted, so later sales
                                // are not offered it again.
                                string strErrMsg = string.Format("传入的flow_no {0}和金额{1}与最后的查询单据对不上，准备删除：", payinfo.flow_no ?? "", payinfo.total_amount ?? "");

                                GLog.WLog(strErrMsg + GParam.LastQueryOrderIniFname);

                                File.Delete(GParam.LastQueryOrderIniFname);
                            }
                        }

                        // txtAmt is ReadOnly in the designer, so the amount comes only from
                        // payinfo.total_amount.
                        txtAmt.Text = payinfo.total_amount;//把实际的金额敲进去
                    }
                    else
                    {
                        // For refunds the barcode box is disabled and the amount is shown
                        // negative. For example, refund_amount "12.50" becomes "-12.50", which
                        // btnOk_Click accepts because it is below 0.
                        txtBarCode.Enabled = false;
                        txtAmt.Text = "-" + payinfo.refund_amount;
                        // The refund is submitted immediately, with null sender and args, instead
                        // of waiting for Enter.
                        btnOk_Click(null, null);
                    }
                }
                else if (payinfo.interface_type == EnmPayClientInterfaceType.PayWithQrCode)
                {
                    //扫码付
                    ScanBarCodePay();
                }
                else if (payinfo.interface_type == EnmPayClientInterfaceType.OrderQuery)
                {
                    // Each one-shot mode calls EnvExit after its worker returns; whatever
                    // _isCancel holds at that point decides the tradeflag written.
                    TransQuery();
                    EnvExit();
                }
                else if (payinfo.interface_type == EnmPayClientInterfaceType.CancelTrade)
                {
                    TransCancel();
                    EnvExit();
                }
                else if (payinfo.interface_type == EnmPayClientInterfaceType.CreatePayOnly)
                {
                    CreatePayOnly();
                    EnvExit();
                }
                else if (payinfo.interface_type == EnmPayClientInterfaceType.DownloadBill)
                {
                    // Both values are blanked so the bill request carries no order number and a
                    // zero amount into MakeModel's request_data.
                    payinfo.out_trade_no = "";//设置空值避免影响后期对账
                    payinfo.total_amount = "0";
                    DownloadBill();
                    EnvExit();
                }
            }
            catch (Exception exp)
            {
                string strErr = "load:" + exp.Message;
                GLog.WLog(strErr);
                // In Pay mode the error is only logged; other modes also show it in a message box.
                // The application exits in both cases.
                if (GParam.interface_type != EnmPayClientInterfaceType.Pay)
                {
                    MU.ShowOK_top(strErr);
                }
                Application.Exit();
            }
        }


        /// <summary>
        /// Both Escape and the cancel picture end here. DialogResult is set to Cancel before
        /// EnvExit closes the form.
        /// </summary>
        protected virtual void btnEsc_Click(object sender, EventArgs e)
        {
            _isCancel = true;
            this.DialogResult = DialogResult.Cancel;
            EnvExit();

        }


        #region 主窗口
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                // Example for the centring below: a maximised width of 1366 and a panel width of
                // 551 give 815 / 2 = 407.5, which "F0" formats as "408".
                if (!string.IsNullOrEmpty(GParam.WindowMax) && GParam.WindowMax == "1")
                {
                    this.WindowState = FormWindowState.Maximized;
                    int fw = this.Width;
                    int fh = this.Height;

                    // Re-centres the fixed-size panel inside the maximized form. "F0" rounds
                    // without a group separator, so int.Parse reads it back.
                    int pnlleft = int.Parse(((decimal)(fw - pnlMain.Width) / 2).ToString("F0"));
                    int pnltop = int.Parse(((decimal)(fh - pnlMain.Height) / 2).ToString("F0"));
                    pnlMain.Location = new Point(pnlleft, pnltop);

                }
                // FindWindow matches the exact title built in FrmMain_Load. The window it finds is
                // brought to the foreground and txtBarCode gets focus, so typed input lands there.
                this.TopMost = true;
                IntPtr hwnd = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(hwnd);
                txtBarCode.Focus();

                // When TestBeforePay is set, a sale first runs a network test in a modal
                // FrmWaitWx. If the test fails, the user is told and the form closes through Close
                // rather than EnvExit, so RT.tradeflag is not written on this path.
                if (payinfo.interface_type == EnmPayClientInterfaceType.Pay && payinfo.TestBeforePay == 1)
                {
                    if (!string.IsNullOrEmpty(payinfo.sell_way) && payinfo.sell_way.ToUpper() == "A")
                    {
                        FrmWaitWx frmWatingOrder;
                        frmWatingOrder = new FrmWaitWx(payinfo, _copyPay, MyTradeType.testbeforepay, RT);
                        frmWatingOrder.TopMost = true;
                        frmWatingOrder.ShowDialog();

                        if (!frmWatingOrder.NetTestRst)
                        {
                            MU.ShowOK_top("网络检查未通过！");
                            this.Close();
                        }
                    }
                }




            }
            catch (Exception exp)
            {
                GLog.WLog("FrmMain_Shown:" + exp.Message);
            }
        }

        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on in the designer, so these keys reach the form before the focused
            // text box handles them.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    {
                        // Enter with focus on the amount box first moves focus to the barcode box;
                        // Enter anywhere else submits. isBusy drops presses that arrive while a
                        // submit is running.
                        if (pnlBarcode.Visible)
                        {
                            if (this.txtAmt.Focused && this.txtBarCode.Enabled)
                            {
                                this.txtBarCode.Focus();
                                break;
                            }

                            if (this.isBusy) break;


                            btnOk_Click(sender, e);
                            this.isBusy = false;
                        }
                        else
                        {
                            // When the query panel is showing instead, Enter runs the manual order
                            // check.
                            CheckOder();
                        }
                        break;
                    }
                case Keys.Escape:
                    {
                        GLog.WLog("主窗口ESC被按下");
                        // Escape is ignored while a submit is in progress.
                        if ((this.isBusy))
                        {
                            break;
                        }
                        GLog.WLog("主窗口isBusy pass");

                        // With _MainEscCfm set to "1", a Yes/No prompt appears with No as the
                        // default button, so a stray Enter keeps the window open.
                        if (GParam._MainEscCfm == "1")
                        {
                            System.Windows.Forms.DialogResult rstQ = System.Windows.Forms.MessageBox.Show("是否退出？", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                            if (rstQ == System.Windows.Forms.DialogResult.No)
                            {
                                break;
                            }

                        }
                        btnEsc_Click(sender, e);

                        break;
                    }
                case Keys.F2:
                    {
                        // F2 opens the query panel and F1 goes back to the sale panel; both are
                        // gated on payinfo.EnableQueryOrderBtn being 1.
                        if (this.payinfo.EnableQueryOrderBtn == 1)
                        {
                            btnGoQueryOrder_Click(null, null);//手工核销按钮
                        }
                        break;
                    }
                case Keys.F1:
                    {
                        if (this.payinfo.EnableQueryOrderBtn == 1)
                        {
                            btnGoPay_Click(null, null);//查询返回按钮
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Set for the whole of btnOk_Click. Enter, Escape and the cancel picture check it before
        /// acting.
        /// </summary>
        bool isBusy; //防止超速手工点击在付款界面
        /// <summary>
        /// Validates input and submits either a sale or a refund. For a refund, the order number is
        /// used as out_request_no. isBusy is set first and cleared when this method returns.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //注意二维码付款时没有这个控件
            this.isBusy = true;
            try
            {
            // Each submit hides the previous message and marks the operation as a normal payment
            // in both GParam and RT.
            this.lblMessage.Visible = false;
            GParam._curPayCliOperType = PayClientOperType.Common;
            RT.PayClientOperType = PayClientOperType.Common;

            // A missing server address or app_id stops the submit with a message; the finally
            // block still clears isBusy.
            if (string.IsNullOrEmpty(payinfo.server_ip))
            {
                this.lblMessage.Text = "服务地址未设置，付款失败！";
                this.lblMessage.Visible = true;
                return;
            }
            if (string.IsNullOrEmpty(payinfo.app_id))
            {
                this.lblMessage.Text = "app_id未设置，付款失败！";
                this.lblMessage.Visible = true;
                return;
            }


            // Only sell_way "B" is treated as a refund here; an empty value or any other value is
            // handled as a sale.
            bool isMainPayString = true;
            if (!string.IsNullOrEmpty(payinfo.sell_way) && payinfo.sell_way.Trim().ToUpper() == "B")
            {
                isMainPayString = false;
            }



            // A refund skips the barcode check, since on that path the barcode box is disabled and
            // left empty.
            string barcode = this.txtBarCode.Text.Trim();
            if (isMainPayString)
            {
                if (string.IsNullOrEmpty(barcode))
                {
                    this.lblMessage.Text = "手机条码不能为空！";
                    this.lblMessage.Visible = true;

                    this.txtBarCode.Focus();
                    this.txtBarCode.SelectAll();
                    return;
                }
            }

            // Sign rules: a sale needs an amount above 0 and a refund needs one below 0, so an
            // amount of 0 fails on both paths.
            _returnMoney = SIString.TryDec(txtAmt.Text.Trim());
            if (isMainPayString)
            {
                if (_returnMoney <= 0)
                {
                    this.lblMessage.Text = "销售付款金额不能小于等于0";
                    this.lblMessage.Visible = true;

                    this.txtAmt.Focus();
                    this.txtAmt.SelectAll();
                    return;
                }
            }
            else
            {
                if (_returnMoney >= 0)
                {
                    this.lblMessage.Text = "退货付款金额不能大于等于0";
                    this.lblMessage.Visible = true;

                    this.txtAmt.Focus();
                    this.txtAmt.SelectAll();
                    return;
                }
            }

            string out_trade_no = "";
            try
            {
                // One generated number becomes out_trade_no for a sale or out_request_no for a
                // refund. The scanned code goes into auth_code before MakeModel packs it into
                // request_data.
                out_trade_no = MakeOutTradeNo(payinfo);
                payinfo.auth_code = barcode;
                if (isMainPayString)
                {
                    payinfo.out_trade_no = out_trade_no;
                }
                else
                {
                    payinfo.out_request_no = out_trade_no;
                }
                // The field _copyPay is assigned here, and BarCodePay and BarCodeReturn build
                // their dialogs from that field, so it has to be set before either call.
                this._copyPay = MakeModel(payinfo);
                if (isMainPayString)
                {
                    BarCodePay(payinfo, _copyPay);
                }
                else
                {
                    BarCodeReturn(payinfo, _copyPay);
                }
            }
            catch (Exception exp)
            {
                // Errors from number generation, packing or the dialog are logged and shown, and
                // the form stays open for another attempt.
                GLog.WLog("btnok:" + exp.Message);
                MU.ShowOK_top(exp.Message);
            }
            }
            finally
            {
                this.isBusy = false;
            }
        }


        /// <summary>
        /// 创建交易
        /// </summary>
        void CreateTrans(AlipayV2PayInfo copyPay)
        {
            GLog.WLog("进入CreateTrans");
            // The URL is built from payinfo.server_ip, because MakeModel nulls server_ip on the
            // copy. The raw reply is kept in the field strRst.
            string strXmlToWX = Newtonsoft.Json.JsonConvert.SerializeObject(copyPay);

            string reqEx = "http://" + payinfo.server_ip + ":" + GParam.serverPort + "/PayServer/AlipayV2pay";
            GLog.WLog("创建交易，通讯开始");
            strRst = MU.HttpReq(reqEx, strXmlToWX);
            GLog.WLog("创建交易，通讯结束:" + strRst);
        }

        /// <summary>
        /// 条码付款逻辑
        /// </summary>
        public void BarCodePay(AlipayV2PayInfo payinfo, AlipayV2PayInfo copyPay)
        {
            try
            {
                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    GLog.WLog(" 商户单号：" + payinfo.out_trade_no);
                }
                // Same TopMost hand-off as the resume query: lowered while the modal FrmWaitWx is
                // open, raised again afterwards.
                this.TopMost = false;
                FrmWaitWx frmWaitWx = new FrmWaitWx(payinfo, _copyPay, MyTradeType.pay, RT);
                frmWaitWx.TopMost = true;
                frmWaitWx.ShowDialog();

                this.TopMost = true;
                // The barcode box is cleared and refocused after every attempt, so a retry needs a
                // fresh scan.
                this.txtBarCode.Clear();
                this.txtBarCode.Focus();
                GLog.WLog("重新顶置本窗口");

                IntPtr hwnd = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(hwnd);

                // SUCCESS ends the session as paid. TRADE_CLOSED replaces the dialog's message
                // with a prompt to scan again. A manual cancel ends the session as cancelled. Any
                // other result keeps the form open for another try.
                if (frmWaitWx.trade_status == alipayv2_trade_state.SUCCESS)
                {
                    _isCancel = false;
                    EnvExit();
                    return;
                }
                if (!string.IsNullOrEmpty(frmWaitWx.LabelReturnMsg))
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = frmWaitWx.LabelReturnMsg;
                }
                if (frmWaitWx.trade_status == alipayv2_trade_state.TRADE_CLOSED)
                {
                    this.lblMessage.Text = "交易已关闭，顾客未付款。若要收款，请重新扫码！(若顾客未绑定银行卡，请顾客先绑定银行卡再付款。)";
                }
                if (frmWaitWx.ManualCancel)
                {
                    _isCancel = true;
                    EnvExit();
                    return;
                }
            }
            catch (Exception exp)
            {
                GLog.WLog("barcodepay:" + exp.Message);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        AlipayV2PayInfo MakeModel(AlipayV2PayInfo payinfo)
        {
            // A missing timeout_express is filled in on payinfo itself: "1h" for QR payment and
            // "1m" for every other mode.
            if (string.IsNullOrEmpty(payinfo.timeout_express) || string.IsNullOrEmpty(payinfo.timeout_express.Trim()))
            {
                if (payinfo.interface_type == EnmPayClientInterfaceType.PayWithQrCode)
                {
                    payinfo.timeout_express = "1h";
                }
                else
                {
                    payinfo.timeout_express = "1m";
                }
            }

            string _privite_key_str_p1 = payinfo.privite_key_str_p1 ?? "";
            string _alipay_publick_key_str_p1 = payinfo.alipay_publick_key_str_p1 ?? "";

            // This local _copyPay hides the field of the same name; callers store the returned
            // object themselves when they need it.
            AlipayV2PayInfo _copyPay = payinfo.ShallowCopy();

            StringBuilder sbVer = new StringBuilder(2000);
            // The seven values are joined with the literal "[sp]" in a fixed order, and null
            // members concatenate as empty text. For example, app_id "A", store_id "S", amount "1"
            // and the rest empty give "A[sp]S[sp]1[sp][sp][sp][sp]".
            string plainStr = payinfo.app_id + "[sp]" + payinfo.store_id + "[sp]" + payinfo.total_amount + "[sp]" + payinfo.trade_no + "[sp]" + _privite_key_str_p1 + "[sp]" + _alipay_publick_key_str_p1 + "[sp]" + payinfo.auth_code;//[sp]4个英文


            // auth_code is blanked on the copy, so it reaches the server only inside request_data.
            _copyPay.auth_code = "";

            // sbVer first receives the version text, which is read out before the same builder is
            // passed to GetEnc. Both calls are given the capacity 2000.
            RsaHelper.GetVer(sbVer, 2000);
            _copyPay.version = sbVer.ToString();
            RsaHelper.GetEnc(plainStr, sbVer, 2000);
            _copyPay.request_data = sbVer.ToString();


            //字段置空


            _copyPay.app_id = null;
            // The values packed into request_data, plus server_ip and the full key strings, are
            // nulled on the copy. URLs are therefore built from payinfo.server_ip instead.
            _copyPay.store_id = null;
            _copyPay.total_amount = null;
            _copyPay.trade_no = null;
            _copyPay.server_ip = null;
            _copyPay.privite_key_str = null;
            _copyPay.privite_key_str_p1 = null;
            _copyPay.alipay_publick_key_str = null;
            _copyPay.alipay_publick_key_str_p1 = null;
            return _copyPay;
        }

        /// <summary>
        /// 退款逻辑
        /// </summary>
        /// <returns></returns>
        public void BarCodeReturn(AlipayV2PayInfo payinfo, AlipayV2PayInfo copyPay)
        {
            try
            { 

                if (!string.IsNullOrEmpty(payinfo.out_request_no) && !string.IsNullOrEmpty(payinfo.trade_no))
                {
                    GLog.WLog("商户退款单号：" + payinfo.out_request_no + " trade_no：" + payinfo.trade_no);
                }
                this.TopMost = false;
                // As in BarCodePay, the dialog takes the field _copyPay that btnOk_Click assigned
                // just before the call.
                FrmWaitWx frmWaitWx = new FrmWaitWx(payinfo, _copyPay, MyTradeType.refund, RT);
                frmWaitWx.TopMost = true;
                frmWaitWx.ShowDialog();

                this.TopMost = true;
                if (frmWaitWx.trade_status == alipayv2_trade_state.SUCCESS)
                {
                    _isCancel = false;
                    EnvExit();
                    return;
                }
                if (!string.IsNullOrEmpty(frmWaitWx.LabelReturnMsg))
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = frmWaitWx.LabelReturnMsg;
                }
                if (frmWaitWx.ManualCancel)
                {
                    _isCancel = true;
                    EnvExit();
                    return;
                }

                // Unlike a sale, any refund result other than SUCCESS closes the form as
                // cancelled, so a failed refund is not retried in this window.
                _isCancel = true;
                EnvExit();


            }
            catch (Exception exp)
            {
                GLog.WLog("barcodereturn:" + exp.Message);
            }

        }


        /// <summary>
        /// The cancel picture does nothing while a submit runs; otherwise it acts like Escape,
        /// without the confirmation prompt.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            GLog.WLog("主窗口'取消'被按下");
            if ((this.isBusy))
            {
                return;
            }
            GLog.WLog("主窗口isBusy pass");
            btnEsc_Click(sender, e);

        }

        public void EnvExit()
        {

            try
            {
                try
                {
                    // On success, tradeflag is 1. A sale ("A") also passes back its auth_code, and
                    // any other sell_way passes back refund_id. out_trade_no is copied only when
                    // RT has none yet, so a value already set from a query reply is kept.
                    if (!_isCancel)
                    {
                        RT.tradeflag = 1;
                        GLog.WLog("tradeflag：1");
                        if (!string.IsNullOrEmpty(payinfo.sell_way) && payinfo.sell_way.Trim().ToUpper() == "A")
                        {
                            if (!string.IsNullOrEmpty(payinfo.auth_code))
                            {
                                RT.auth_code = payinfo.auth_code;
                            }

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(this._refund_id))
                            {
                                //退款接口返回 refund_id
                                RT.refund_id = this._refund_id;
                            }
                        }
                        if (string.IsNullOrEmpty(RT.out_trade_no) && !string.IsNullOrEmpty(payinfo.out_trade_no))
                        {
                            //查询订单不赋值 RT.out_trade_no
                            RT.out_trade_no = payinfo.out_trade_no;

                        }
                    }
                    else
                    {
                        RT.tradeflag = 0;
                        GLog.WLog("tradeflag：0");
                    }

                    // PayClientOperType tells the caller whether the last action was a normal
                    // payment or a manual order query.
                    RT.PayClientOperType = GParam._curPayCliOperType;
                }
                catch (Exception exp)
                {
                    string strErr = "EnvExit时异常：" + exp.Message;
                    GLog.WLog(strErr);
                    MU.ShowOK_top(strErr);
                }
            }
            finally
            {
                GLog.WLog("EnvExit");
                // Close sits in finally, so the form closes even if filling RT threw.
                this.Close();
            }
        }
       /// <summary>
       /// Dropping WM_NCLBUTTONDOWN when the hit-test is HTCAPTION stops the window being dragged
       /// by its caption; every other message goes to the base handler.
       /// </summary>
       protected override void WndProc(ref Message m)
       {
        const int WM_NCLBUTTONDOWN = 0xA1;
        const int HTCAPTION = 2;//标题栏

        if (m.Msg == WM_NCLBUTTONDOWN)
                {
            if (m.WParam.ToInt32() == HTCAPTION)
            {
                return;

                        }
                    }

                    base.WndProc(ref m);
                }

        #endregion




        /// <summary>
        /// 生成二维码图片，返回图片的完整文件名
        /// </summary>
        /// <param name="qr_code"></param>
        /// <param name="theFileName"></param>
        /// <param name="fileFullName"></param>
        public static void GenQrCodeFromUrl(string qr_code, string theFileName, out string fileFullName)
        {

            // The image goes into an ali_qrcode folder beside the assembly, named after
            // theFileName plus ".jpg".
            string outKMExePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName); //c:\
            fileFullName = "";

            string filename = theFileName + ".jpg";
            GLog.WLog("filename;" + filename);
            string filepath = System.IO.Path.Combine(outKMExePath, "ali_qrcode");
            GLog.WLog("filepath;" + filepath);
            string fFullName = System.IO.Path.Combine(filepath, filename);
            fileFullName = fFullName;
            GLog.WLog("fFullName;" + fFullName);
            // An existing file is reused as is, so a repeated call for the same order returns its
            // path without encoding again.
            if (System.IO.File.Exists(fFullName))
            {
                return;
            }


            if (!string.IsNullOrEmpty(qr_code))
            {
                GLog.WLog("qr_code 不为空;");
                ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();


                // Byte mode, scale 4, version 8 and correction level M fix the symbol size.
                // Because the version is fixed, it also caps how much qr_code text fits.
                qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                //图片信息量
                qrCodeEncoder.QRCodeScale = 4;
                //版本
                qrCodeEncoder.QRCodeVersion = 8;
                //错误强度
                qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;

                Image iMg = qrCodeEncoder.Encode(qr_code);

                //保存图片
                try
                {
                    // Folder-creation errors are swallowed here; if the folder is still missing,
                    // the failure surfaces when the FileStream is opened.
                    if (!System.IO.Directory.Exists(filepath))
                    {
                        System.IO.Directory.CreateDirectory(filepath);
                    }
                }
                catch (Exception)
                {
                }


                // This write path is reached only when the file did not exist; the stream is
                // closed and the image disposed after saving.
                System.IO.FileStream imgSavePath = new System.IO.FileStream(fFullName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);

                iMg.Save(imgSavePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                imgSavePath.Close();
                iMg.Dispose();

            }

        }



        /// <summary>
        /// 
        /// </summary>
        public void ScanBarCodePay()
        {

            try
            { 

                // A fresh out_trade_no is generated. MakeModel sets timeout_express to "1h" when
                // it is empty, because interface_type is PayWithQrCode here.
                payinfo.out_trade_no = MakeOutTradeNo(payinfo);
                _copyPay = this.MakeModel(payinfo);
                this.TopMost = false;
                FrmWaitWx frmWaitWx = new FrmWaitWx(payinfo, _copyPay, MyTradeType.precreate, RT);
                frmWaitWx.TopMost = true;
                frmWaitWx.ShowDialog();

                this.TopMost = true;
                // Outcome handling matches BarCodeReturn: SUCCESS exits as paid, and every other
                // result exits as cancelled after showing any message.
                if (frmWaitWx.trade_status == alipayv2_trade_state.SUCCESS)
                {
                    _isCancel = false;
                    EnvExit();
                    return;
                }
                if (!string.IsNullOrEmpty(frmWaitWx.LabelReturnMsg))
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = frmWaitWx.LabelReturnMsg;
                }
                if (frmWaitWx.ManualCancel)
                {
                    _isCancel = true;
                    EnvExit();
                    return;
                }
                _isCancel = true;
                EnvExit();
            }
            catch (Exception exp)
            {
                // An exception is shown to the user and the form exits with _isCancel left as it
                // was.
                this.lblMessage.Text = "支付失败" + exp.Message;
                MU.ShowOK_top(lblMessage.Text);
                EnvExit();
            }


        }



        /// <summary>
        /// The number is softdog_id cut to 8 characters ("00000000" when blank), then branch_no,
        /// flow_no and random digits. Example: softdog "ABCDEFGHIJ", branch "01", flow "12345" and
        /// three digits give "ABCDEFGH0112345" followed by something like "507".
        /// </summary>
        public string MakeOutTradeNo(AlipayV2PayInfo payinfo)
        {
            System.Random rd = new Random();
            string s = payinfo.softdog_id;
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(s.Trim()))
            {
                s = "00000000";
            }

            if (s.Length > 8)
            {
                s = s.Substring(0, 8);

            }

            string flow_no = payinfo.flow_no;//MmyyFFFFFFnnnnn
            string random_part = string.Empty;
            // GParam.RandomNoLen digits are appended, each from rd.Next(9) and so in the range 0
            // to 8.
            for (int index = 1; index <= GParam.RandomNoLen; index++)
            {
                random_part += rd.Next(9);
            }
            return s + payinfo.branch_no + flow_no + random_part;
        }

        /// <summary>
        /// 
        /// </summary>
        public void TransQuery()
        {
            // The query runs directly through FrmWaitWx.QueryCore; the window itself is never
            // shown.
            GLog.WLog("TransQuery - out trade no:" + (payinfo.out_trade_no ?? "") + "  trade no:" + (payinfo.trade_no ?? ""));
            AlipayV2PayInfo _copyPay = MakeModel(payinfo);

            FrmWaitWx _frm = new FrmWaitWx(payinfo, _copyPay, MyTradeType.payquery, RT);
            AlipayV2QueryResult rstObj = _frm.QueryCore();
            if (rstObj != null && rstObj.alipay_trade_query_response != null)
            {
                alipay_trade_query_response queryResponse = rstObj.alipay_trade_query_response;
                RT.code = queryResponse.code;
                RT.msg = queryResponse.msg;
                RT.sub_code = queryResponse.sub_code;
                RT.sub_msg = queryResponse.sub_msg;
                // Code "10000" means the query itself succeeded. trade_state defaults to
                // WAIT_BUYER_PAY when the reply has no status, so only an explicit TRADE_SUCCESS
                // fills in the amounts and marks success.
                if (!string.IsNullOrEmpty(queryResponse.code))
                {
                    if (queryResponse.code.Trim().ToUpper() == "10000")
                    {

                        RT.trade_no = queryResponse.trade_no;
                        RT.out_trade_no = queryResponse.out_trade_no;
                        string trade_state = "WAIT_BUYER_PAY";

                        if (!string.IsNullOrEmpty(queryResponse.trade_status) && !string.IsNullOrEmpty(queryResponse.trade_status.Trim()))
                        {
                            trade_state = queryResponse.trade_status.Trim().ToUpper();

                            RT.trade_status = trade_state;
                            GParam.trade_status = trade_state;
                            GLog.WLog("PayExpProc,trade_state:" + trade_state);
                        }
                        //收到查询结果
                        if (trade_state == "TRADE_SUCCESS")
                        {
                            // The amounts are converted to decimal through their text. If that
                            // text does not parse, the exception propagates to the catch in
                            // FrmMain_Load.
                            RT.receipt_amount = decimal.Parse(queryResponse.receipt_amount.ToString());
                            RT.buyer_pay_amount = decimal.Parse(queryResponse.buyer_pay_amount.ToString());
                            RT.send_pay_date = queryResponse.send_pay_date;
                            _isCancel = false;
                            EnvExit();
                        }
                    }
                }
            }
        }

        private void TransCancel()
        {
            //撤销交易
            AlipayV2PayInfo _copyPay = MakeModel(payinfo);

            AlipayV2CancelResult rstObj = CancelCore(_copyPay);
            if (rstObj != null && rstObj.alipay_trade_cancel_response != null)
            {
                alipay_trade_cancel_response cancelResponse = rstObj.alipay_trade_cancel_response;
                RT.code = cancelResponse.code;
                RT.msg = cancelResponse.msg;
                RT.sub_code = cancelResponse.sub_code;
                RT.sub_msg = cancelResponse.sub_msg;
                // retry_flag "Y" takes priority: the message asks for the cancel to be retried,
                // and the method returns before looking at code, so the session ends as cancelled.
                if (!string.IsNullOrEmpty(cancelResponse.retry_flag) && cancelResponse.retry_flag.Trim().ToUpper() == "Y")
                {
                    GParam.cancel_err_msg = "需要重试撤销";
                    RT.cancel_err_msg = "需要重试撤销";
                    return;
                }

                // Otherwise "10000" means success. Any other reply joins the non-empty code, msg,
                // sub_code and sub_msg after the prefix; for example, code "C1" and msg "M1" give
                // the prefix followed by " C1 M1".
                if (!string.IsNullOrEmpty(cancelResponse.code) && cancelResponse.code.Trim().ToUpper() == "10000")
                {
                    _isCancel = false;
                    EnvExit();
                    return;
                }
                else
                {
                    string strMsg = "撤销失败：";
                    if (!string.IsNullOrEmpty(cancelResponse.code))
                    {
                        strMsg = strMsg + " " + cancelResponse.code;
                    }
                    if (!string.IsNullOrEmpty(cancelResponse.msg))
                    {
                        strMsg = strMsg + " " + cancelResponse.msg;
                    }
                    if (!string.IsNullOrEmpty(cancelResponse.sub_code))
                    {
                        strMsg = strMsg + " " + cancelResponse.sub_code;
                    }
                    if (!string.IsNullOrEmpty(cancelResponse.sub_msg))
                    {
                        strMsg = strMsg + " " + cancelResponse.sub_msg;
                    }

                    GParam.cancel_err_msg = strMsg;
                    RT.cancel_err_msg = strMsg;
                }



            }
        }


        /// <summary>
        /// 执行撤销交易操作
        /// </summary>
        /// <returns></returns>
        public AlipayV2CancelResult CancelCore(AlipayV2PayInfo copyPay)
        {
            // The copy is posted as UTF-8 JSON to AlipayV2cancel. WebClient throws on connection
            // or HTTP errors, and the reply text is deserialized straight into
            // AlipayV2CancelResult.
            using (System.Net.WebClient l_oWebCLient = new System.Net.WebClient())
            {
                l_oWebCLient.Headers["Content-Type"] = "application/json";
                l_oWebCLient.Encoding = Encoding.UTF8;
                string strXmlToProduct = "";

                strXmlToProduct = Newtonsoft.Json.JsonConvert.SerializeObject(copyPay);
                string retXml = "";
                GLog.WLog("撤销交易开始");
                retXml = l_oWebCLient.UploadString("http://" + payinfo.server_ip + ":" + GParam.serverPort + "/PayServer/AlipayV2cancel", "POST", strXmlToProduct);
                GLog.WLog("撤销交易结束：" + retXml);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<AlipayV2CancelResult>(retXml);
            }
        }



        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static string GetAppVer()
        {
            string strVer = "1.0.0.0";
            try
            {
                object[] attributesc = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
                if (attributesc.Length > 0)
                {
                    strVer = ((System.Reflection.AssemblyFileVersionAttribute)attributesc[0]).Version;
                }
            }
            catch (Exception)
            { }
            return strVer;
        }



        /// <summary>
        /// Creates a payment order through FrmWaitWx.CreateTrans without showing any window, writes
        /// the reply's non-empty code, msg, sub_code and sub_msg to the result ini, and copies them
        /// to RT.
        /// </summary>
        private void CreatePayOnly()
        {
            try
            { 
                payinfo.out_trade_no = MakeOutTradeNo(payinfo);
                AlipayV2PayInfo _copyPay = MakeModel(payinfo);

                FrmWaitWx frmWaitWx = new FrmWaitWx(payinfo, _copyPay, MyTradeType.pay, RT);

                // A reply without alipay_trade_pay_response makes the following lines throw, which
                // sends control to the catch below.
                string retJson = frmWaitWx.CreateTrans();
                AlipayV2PayResult rstObj = Newtonsoft.Json.JsonConvert.DeserializeObject<AlipayV2PayResult>(retJson);
                alipay_trade_pay_response rstPayObj = rstObj.alipay_trade_pay_response;


                if (!string.IsNullOrEmpty(rstPayObj.code))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", rstPayObj.code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(rstPayObj.msg))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "msg", rstPayObj.msg, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(rstPayObj.sub_code))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "sub_code", rstPayObj.sub_code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(rstPayObj.sub_msg))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "sub_msg", rstPayObj.sub_msg, GParam.ResultIniFullName);
                }

                RT.code = rstPayObj.code;
                RT.msg = rstPayObj.msg;
                RT.sub_code = rstPayObj.sub_code;
                RT.sub_msg = rstPayObj.sub_msg;
                // On "10000", RT gets the locally generated out_trade_no rather than the one in
                // the reply, and trade_no only when the reply has one.
                if (rstPayObj.code.Trim().ToUpper() == "10000")
                {
                    RT.out_trade_no = payinfo.out_trade_no; //不要使用返回的
                    if (!string.IsNullOrEmpty(rstPayObj.trade_no))
                    {
                        RT.trade_no = rstPayObj.trade_no;
                    }
 
                    RT.receipt_amount = rstPayObj.receipt_amount;
                    RT.buyer_pay_amount = rstPayObj.buyer_pay_amount;
                    RT.send_pay_date = rstPayObj.gmt_payment;

                    _isCancel = false;
                }

            }
            catch (Exception exp)
            {
                // Every failure first records code "error". A WebException whose status is
                // anything other than connect or name-resolution failure is then recorded as
                // "10003" instead, so failures where no connection was made keep "error".
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", "error", GParam.ResultIniFullName);
                RT.code = "error";


                if (exp is System.Net.WebException)
                {
                    System.Net.WebException eExp = (System.Net.WebException)exp;
                    if (eExp.Status != System.Net.WebExceptionStatus.ConnectFailure
                        && eExp.Status != System.Net.WebExceptionStatus.NameResolutionFailure)
                    {
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", "10003", GParam.ResultIniFullName);
                        RT.code = "10003";
                    }
                }

                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "msg", exp.Message, GParam.ResultIniFullName);
                RT.msg = exp.Message;




                GLog.WLog("CreatePayOnly ex:" + MU.GED(exp));
            }

        }


        /// <summary>
        /// 20140825版协议
        /// </summary>
        /// <param name="inputstr"></param>
        void splitInput2014(string inputstr)
        {
            // Expects at least four "[sp]"-separated parts in the order app_id, total_amount,
            // trade_no, server_ip. Fewer parts throw IndexOutOfRangeException; extra parts are
            // ignored.
            string[] tmpS = new string[1] { "[sp]" };
            string[] d = inputstr.Split(tmpS, StringSplitOptions.None);
            payinfo.app_id = d[0];
            payinfo.total_amount = d[1];
            payinfo.trade_no = d[2];
            payinfo.server_ip = d[3];
        }

        void splitInput2016(string inputstr)
        {
            string[] tmpS = new string[1] { "\n" };
            string[] d = inputstr.Split(tmpS, StringSplitOptions.None);
            // Lines are split on "\n" and keys are matched by a case-insensitive prefix; when a
            // key appears more than once, the last line wins.
            foreach (string item in d)
            {
                if (item.ToLower().StartsWith("app_id"))
                {
                    payinfo.app_id = GetKValue(item);
                }
                if (item.ToLower().StartsWith("total_amount"))
                {
                    payinfo.total_amount = GetKValue(item);
                }
                if (item.ToLower().StartsWith("trade_no"))
                {
                    payinfo.trade_no = GetKValue(item);
                }
                if (item.ToLower().StartsWith("server_ip"))
                {
                    payinfo.server_ip = GetKValue(item);
                }

            }
        }


        /// <summary>
        /// Returns the text after the last "=", or empty when the input is blank, has no "=", or
        /// ends with "=". Examples: "app_id=123" gives "123", "k=" gives "", and "a=b=c" gives "c".
        /// </summary>
        string GetKValue(string kv)
        {
            string rv = string.Empty;
            if (string.IsNullOrEmpty(kv) || string.IsNullOrEmpty(kv.Trim()))
            {
                return rv;
            }

            if (kv.Contains("="))
            {
                if (kv.Length == kv.LastIndexOf("=") + 1)
                {
                    return rv;
                }

                rv = kv.Substring(kv.LastIndexOf("=") + 1);

            }
            else
            {
                return rv;
            }

            return rv;
        }

        /// <summary>
        /// Replaces the sale panel with the query panel in the same spot and swaps which header
        /// button is visible.
        /// </summary>
        private void btnGoQueryOrder_Click(object sender, EventArgs e)
        {
            this.pnlBarcode.Visible = false;
            this.pnlQueryOrder.Visible = true;
            this.pnlQueryOrder.Location = this.pnlBarcode.Location;
            this.txtOutTradeNo.Focus();
            this.btnGoQueryOrder.Visible = false;
            this.btnGoPay.Visible = true;

        }

        private void btnGoPay_Click(object sender, EventArgs e)
        {
            this.pnlBarcode.Visible = true;
            this.pnlQueryOrder.Visible = false;
            this.txtBarCode.Focus();
            // Going back to the sale panel clears the message text but leaves lblMessage's
            // visibility unchanged.
            this.lblMessage.Text = "";
            this.btnGoQueryOrder.Visible = true;
            this.btnGoPay.Visible = false;

        }
        private void CheckOder()
        {
            GParam._curPayCliOperType = PayClientOperType.QueryOrder;
            RT.PayClientOperType = PayClientOperType.QueryOrder;
            this.lblMessage.Visible = false;
            // At least one of the two numbers is required. When both are typed, trade_no wins and
            // out_trade_no is cleared, as the following steps show.
            if (string.IsNullOrEmpty(this.txtOutTradeNo.Text.Trim()) && string.IsNullOrEmpty(this.txtTradeNo.Text.Trim()))
            {
                this.lblMessage.Visible = true;
                this.lblMessage.Text = "商户单号或交易单号不能为空！仅用输入其中一个即可";
                return;
            }
            try
            {
                // evmetor_is_checkorder is set on payinfo before MakeModel copies it, so the flag
                // is part of the request copy.
                payinfo.evmetor_is_checkorder = "1";
                if (!string.IsNullOrEmpty(this.txtOutTradeNo.Text.Trim()))
                {
                    payinfo.out_trade_no = this.txtOutTradeNo.Text.Trim();
                }
                if (!string.IsNullOrEmpty(this.txtTradeNo.Text.Trim()))
                {
                    payinfo.trade_no = this.txtTradeNo.Text.Trim();
                    payinfo.out_trade_no = string.Empty;
                }
                GLog.WLog(string.Format("手工核销，商户单号：{0} ,交易单号：{1}", payinfo.out_trade_no ?? "", payinfo.trade_no ?? ""));

                this._copyPay = MakeModel(payinfo);
                this.TopMost = false;


                FrmWaitWx frmQuery = new FrmWaitWx(payinfo, this._copyPay, MyTradeType.payquery, RT);
                frmQuery.TopMost = true;
                // QueryThenCloseWin is set only for this manual check, not for the resume query in
                // FrmMain_Load.
                frmQuery.QueryThenCloseWin = true;  //手工核销时的参数
                frmQuery.ShowDialog();

                this.TopMost = true;
                if (frmQuery.trade_status == alipayv2_trade_state.SUCCESS)
                {
                    _isCancel = false;
                    EnvExit();
                    return;
                }
                if (!string.IsNullOrEmpty(frmQuery.LabelReturnMsg))
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = frmQuery.LabelReturnMsg;
                }
                if (frmQuery.ManualCancel)
                {
                    _isCancel = true;
                    EnvExit();
                    return;
                }
            }
            catch (Exception exp)
            {
                this.lblMessage.Visible = true;
                this.lblMessage.Text = exp.Message;
            }
        }

        private void DownloadBill()
        {
            try
            {


                this._copyPay = MakeModel(payinfo);

                var jsonSettings = new JsonSerializerSettings();
                // Properties holding default values are left out of the JSON, for this request
                // only.
                jsonSettings.DefaultValueHandling = DefaultValueHandling.Ignore;

                string json_req = JsonConvert.SerializeObject(_copyPay, jsonSettings);
                // This local reqExStr is separate from the field of the same name.
                string reqExStr = "http://" + payinfo.server_ip + ":" + GParam.serverPort + "/PayServer/AlipayV2billurl";

                GLog.WLog(" 通讯开始");
                DateTime _kbeginTime = DateTime.Now;
                strRst = MU.HttpReq(reqExStr, json_req);

                DateTime _kendTime = DateTime.Now;
                double k_usetime = (_kendTime - _kbeginTime).TotalSeconds;
                string use_strInfo = " 耗时：" + k_usetime.ToString("N2") + "秒";
                GLog.WLog(" 通讯结束:" + use_strInfo + " 。" + strRst);
                // A call taking 6 seconds or more gets an extra log line; processing continues
                // either way.
                if (k_usetime >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + use_strInfo);
                }


                AlipayV2BillUrlResult rstObj = Newtonsoft.Json.JsonConvert.DeserializeObject<AlipayV2BillUrlResult>(strRst);

                // Only a reply with code "10000" saves bill_download_url and its length to the
                // result ini, downloads the file to Temp\Ali2Bill\<bill_date>.zip under the
                // startup folder, and marks success.
                if (rstObj != null && rstObj.alipay_data_dataservice_bill_downloadurl_query_response != null &&
                    rstObj.alipay_data_dataservice_bill_downloadurl_query_response.code != null &&
                    rstObj.alipay_data_dataservice_bill_downloadurl_query_response.code == "10000")
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_download_url", rstObj.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url, GParam.ResultIniFullName);
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_download_url_len", rstObj.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url.Length.ToString(), GParam.ResultIniFullName);
                    //开始下载
                    string tempDir = Path.Combine(Application.StartupPath, "Temp");
                    tempDir = Path.Combine(tempDir, "Ali2Bill");
                    if (Directory.Exists(tempDir) == false)
                    {
                        Directory.CreateDirectory(tempDir);
                    }
                    string zipFullName = Path.Combine(tempDir, payinfo.bill_date + ".zip");
                    MU.DownLoadFile(rstObj.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url, zipFullName);
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_zip_fullname", zipFullName, GParam.ResultIniFullName);
                    this._isCancel = false;
                }
            }
            catch (Exception exp)
            {
                // A failure writes the exception message as err_code to the result ini. _isCancel
                // stays true, so EnvExit reports tradeflag 0.
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "err_code", exp.Message, GParam.ResultIniFullName);
                GLog.WLog("down bill ex:" + MU.GED(exp));

            }
        }
    }
}
