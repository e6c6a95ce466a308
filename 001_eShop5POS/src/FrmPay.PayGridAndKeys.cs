/*
 * Handles the payment form's grid of payment rows, its start-up state, the dispatch of function
 * keys and the filtering of typed or scanned input. InitPayDataGirdView builds the grid columns.
 * InitPayData then binds the payment-flow list owned by the main form, may post a deposit row,
 * moves the till to the change state when the sale is already covered, and can print the receipt
 * header and items. FrmPay_KeyDown records each key in a shared buffer under delayLock and starts
 * a wait task that later presses Enter, so a scanned code is submitted; txtPayInput_KeyPress
 * limits what reaches the amount box. CallKeyFunc maps a function id to the handler for that
 * payment way, after a restriction check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using eShop5POS.BLL;
using eShop5POS.Commen;
using eShop5POS.DAL;
using eShop5POS.MODEL;
using System.Text.RegularExpressions;
using EVMETOR.ESHOP5.Kezhi;
using Exception = System.Exception;
using System.Data.SqlClient;
using FaceRecognition;
using System.Reflection;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using EvmetorWxpayCore;

namespace eShop5POS
{
    public partial class FrmPay : FrmBase, IFrmPay
    {
        #region 扫描输入相关
        /// <summary>
        /// Tells whether the settings a payment type needs are present. The type is trimmed and
        /// lowercased first, so " ZFB " is treated as "zfb"; a null type throws on Trim. Types
        /// other than zfb, wxf and spay are always reported as enabled.
        /// </summary>
        private bool IsPaymentEnabled(string payType) {
            switch (payType.Trim().ToLower()) {
                case "zfb":
                    // Alipay version "1.0" needs the partner id and the MD5 key; any other version
                    // is checked through the alipay_UseAuthoriza parameter below.
                    if (RetailGlobal.Alipay_version == "1.0") {
                        if (string.IsNullOrEmpty(RetailGlobal.UserPID) || string.IsNullOrEmpty(RetailGlobal.MD5Key)) {
                            return false;
                        }
                    } else {
                        // With that parameter at "0", the app id and both keys are required; with
                        // any other value, only the app id is checked.
                        if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0") {
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid) || string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) || string.IsNullOrEmpty(RetailGlobal.Alipay_private_key)) {
                                return false;
                            }
                        } else {
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid)) {
                                return false;
                            }
                        }
                    }
                    break;
                case "wxf":
                    // WeChat pay is judged only by whether the sub-merchant id is set.
                    if (string.IsNullOrEmpty(RetailGlobal.WSubMchID)) {
                        return false;
                    }
                    break;
                case "spay":
                    // Both the shop number and the API setting must be non-empty.
                    if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno) || string.IsNullOrEmpty(RetailGlobal.SPay_sisspayapi)) {
                        return false;
                    }
                    break;
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Has an empty body, so calling it changes nothing.
        /// </summary>
        private void ResetFuncKey() {
        }

        /// <summary>
        /// Always returns null, whatever name is passed.
        /// </summary>
        private t_rm_function GetKeyFunc(string funcName) {
            return null;
        }
        #endregion

        #region 付款初始化
        /// <summary>
        /// Prepares the payment rows when the form opens or is re-entered. With bOnLoading true it
        /// compares the balance with what is already paid; with false it only shows message #0068.
        /// Orders already settled as micro-orders or take-away orders end in the change state and
        /// may close the form at once. The list is created first, so the grid and the PosPayAmt
        /// call below have a list to work on.
        /// </summary>
        private void InitPayData(bool bOnLoading) {
            if (_frmMain._listPayFlow == null) {
                _frmMain._listPayFlow = new List<t_rm_payflow>();
            }
            if (_frmMain.IsCRD) {
                // For a deposit order with a positive deposit amount, that amount is entered as a
                // "DJF" payment row before the grid is bound, so it shows in the grid and counts
                // toward the paid total.
                if (_frmMain.crdOrderAmt > 0) {
                    PosPayAmt("DJF", _frmMain.crdOrderAmt, "");
                }
            }
            // The grid shows the main form's bindingPayFlow, so rows added through the main form
            // appear here.
            this.GvPayFlow.DataSource = _frmMain.bindingPayFlow;
            this.GvPayFlow.Refresh();
            if (bOnLoading) {
                // Change state is entered once the paid total reaches or passes the balance, e.g.
                // a balance of 50 with 50 or 60 paid; an overpayment also counts as settled.
                if (_frmMain.BalancePayAmt <= _frmMain.GetTotalPayedAmt())
                {
                    _frmMain.SetPosState(PosOpState.CHG);
                }
            } else {
                ShowMessage(Language.GetString("#0068"));
            }
            if (_frmMain._isWPayed) {
                _frmMain.SetPosState(PosOpState.CHG);
                ShowMessage("微订单结算完毕！");
                // With auto-close on, a positive delay hands the close to timersale; a delay of
                // zero or less resets the sale and closes the form straight away.
                if (RetailGlobal.IsPayAmtCloseToT && _frmMain._posState == PosOpState.CHG) {
                    if (RetailGlobal.IsPayAmtCloseToTtime > 0) { this.timersale.Enabled = true; }
                    else {
                        _frmMain.ResetSaleState();
                        this.Close();
                    }
                }
            }

            if (_frmMain._isCHPayed) {
                _frmMain.SetPosState(PosOpState.CHG);
                ShowMessage("外卖单结算完毕！");
                // Same close rule as for micro-orders above.
                if (RetailGlobal.IsPayAmtCloseToT && _frmMain._posState == PosOpState.CHG) {
                    if (RetailGlobal.IsPayAmtCloseToTtime > 0) { this.timersale.Enabled = true; }
                    else {
                        _frmMain.ResetSaleState();
                        this.Close();
                    }
                }
            }

            // The header and item lines are printed here only when the sale is not marked for
            // veiled printing and neither print-after-pay nor print-at-once is set.
            if (!_frmMain.IsVeilPrint) {
                if (!RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce) {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    // The empty header line goes out only when the title has not already been
                    // printed.
                    if (!_frmMain._bIsPrintTitle)
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                    // saleMore is set from the sale list before the header and items are printed.
                    _frmMain.saleMore = DiffSaleItem(_frmMain._listSaleFlow);
                    _frmMain.PrintHeader();
                    _frmMain.PrintSaleItem(_frmMain._listSaleFlow);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
            }
        }
        #endregion
        #region FrmPay初始化
        /// <summary>
        /// Builds the four payment-flow columns and the grid's look, and always returns true. Each
        /// column's DataPropertyName ties it to the property of the same name on the bound rows.
        /// </summary>
        private bool InitPayDataGirdView() {
            DataGridViewCellStyle dvs = null;
            Font gridFont = _gridFont;

            DataGridViewTextBoxColumn dgvPayway = new DataGridViewTextBoxColumn();
            dgvPayway.HeaderText = "付款方式";
            dgvPayway.Name = "pay_name";
            dgvPayway.DataPropertyName = "pay_name";
            dgvPayway.ReadOnly = true;
            dgvPayway.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPayway.Width = 100;
            dgvPayway.Resizable = DataGridViewTriState.False;
            dvs = new DataGridViewCellStyle();
            dvs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dvs.BackColor = _gridBackColor;
            dvs.ForeColor = this.ForeColor;
            dvs.SelectionBackColor = _gridSelectRowColor;
            dvs.SelectionForeColor = this.ForeColor;
            dvs.Font = gridFont;
            dgvPayway.DefaultCellStyle = dvs;

            DataGridViewTextBoxColumn dgvExchangeRate = new DataGridViewTextBoxColumn();
            dgvExchangeRate.HeaderText = "汇率";
            dgvExchangeRate.Name = "coin_rate";
            dgvExchangeRate.DataPropertyName = "coin_rate";
            dgvExchangeRate.ReadOnly = true;
            dgvExchangeRate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvExchangeRate.Width = 5; // 隐藏列：列宽不能小于 MinimumWidth(5)
            dgvExchangeRate.Resizable = DataGridViewTriState.False;
            dvs = new DataGridViewCellStyle();
            dvs.Alignment = DataGridViewContentAlignment.MiddleRight;
            dvs.BackColor = _gridBackColor;
            dvs.ForeColor = this.ForeColor;
            dvs.SelectionBackColor = _gridSelectRowColor;
            dvs.SelectionForeColor = this.ForeColor;
            // N2 shows the rate with two decimals and group separators, e.g. 1234.5 becomes
            // "1,234.50".
            dvs.Format = "N2";
            dvs.Font = gridFont;
            dgvExchangeRate.DefaultCellStyle = dvs;

            DataGridViewTextBoxColumn dgvPayAmount = new DataGridViewTextBoxColumn();
            dgvPayAmount.HeaderText = "付款金额";
            dgvPayAmount.Name = "pay_amount";
            dgvPayAmount.DataPropertyName = "pay_amount";
            dgvPayAmount.ReadOnly = true;
            dgvPayAmount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPayAmount.Width = 126;
            dgvPayAmount.Resizable = DataGridViewTriState.False;
            dvs = new DataGridViewCellStyle();
            dvs.Alignment = DataGridViewContentAlignment.MiddleRight;
            dvs.BackColor = _gridBackColor;
            dvs.ForeColor = this.ForeColor;
            dvs.SelectionBackColor = _gridSelectRowColor;
            dvs.SelectionForeColor = this.ForeColor;
            dvs.Font = gridFont;
            dgvPayAmount.DefaultCellStyle = dvs;

            DataGridViewTextBoxColumn dgvConvertAmt = new DataGridViewTextBoxColumn();
            dgvConvertAmt.HeaderText = "折算金额";
            dgvConvertAmt.Name = "convert_amt";
            dgvConvertAmt.DataPropertyName = "convert_amt";
            dgvConvertAmt.ReadOnly = true;
            dgvConvertAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvConvertAmt.Width = 5; // 隐藏列：列宽不能小于 MinimumWidth(5)
            dgvConvertAmt.Resizable = DataGridViewTriState.False;
            dvs = new DataGridViewCellStyle();
            dvs.Alignment = DataGridViewContentAlignment.MiddleRight;
            dvs.BackColor = _gridBackColor;
            dvs.ForeColor = this.ForeColor;
            dvs.SelectionBackColor = _gridSelectRowColor;
            dvs.SelectionForeColor = this.ForeColor;
            dvs.Font = gridFont;
            dgvConvertAmt.DefaultCellStyle = dvs;

            GvPayFlow.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 4);
            columnHeaderStyle.Font = gridFont;
            GvPayFlow.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            GvPayFlow.RowHeadersVisible = false;
            // Columns are added in the order name, amount, rate, converted amount, not in
            // declaration order, so the two narrow columns sit at the right edge.
            GvPayFlow.Columns.AddRange(
                    dgvPayway, dgvPayAmount, dgvExchangeRate, dgvConvertAmt
                );
            this.GvPayFlow.ScrollBars = ScrollBars.Vertical;
            // Turning off auto-generation matters only while no DataSource is set yet; otherwise
            // the grid would add its own columns for the row properties beside these four.
            GvPayFlow.AutoGenerateColumns = false;

            this.GvPayFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            GvPayFlow.Enabled = true;
            GvPayFlow.CellBorderStyle = DataGridViewCellBorderStyle.None;
            return true;
        }

        /// <summary>
        /// Lists every paint part except Focus, so rows are drawn without the dotted focus
        /// rectangle around the current cell.
        /// </summary>
        private void GvPayFlow_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) {
            e.PaintParts =
                DataGridViewPaintParts.Background |
                DataGridViewPaintParts.Border |
                DataGridViewPaintParts.ContentBackground |
                DataGridViewPaintParts.ContentForeground |
                DataGridViewPaintParts.ErrorIcon |
                DataGridViewPaintParts.SelectionBackground;
        }

        /// <summary>
        /// Formats the two amount columns row by row. On a return sale both amounts get a leading
        /// minus and two decimals, e.g. 12.5 becomes "-12.50". Otherwise the row is read from
        /// _listPayFlow by row index, which relies on the grid rows matching that list one to one
        /// and in the same order.
        /// </summary>
        private void GvPayFlow_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (GvPayFlow.Columns[e.ColumnIndex].Name == "pay_amount" ||
                GvPayFlow.Columns[e.ColumnIndex].Name == "convert_amt") {
                if (_frmMain.CurSaleWay == PosSaleWay.Return) {
                    e.Value = "-" + SIString.TryDec(e.Value).ToString("0.00");
                    e.FormattingApplied = true;
                } else {
                    var model = _frmMain._listPayFlow[e.RowIndex];
                    // For rows with sell_way "D", only an SHC row's converted amount is changed,
                    // to "0.00"; every other "D" cell keeps its bound value.
                    if (model.sell_way.Equals("D"))
                    {
                        if (model.pay_way == "SHC" && GvPayFlow.Columns[e.ColumnIndex].Name == "convert_amt")
                        {
                            e.Value = "0.00";
                            e.FormattingApplied = true;
                        }
                    }
                    else
                    {
                        e.Value = SIString.TryDec(e.Value).ToString("0.00");
                    }
                }
            }

            // When the grid holds more rows than it displays, the vertical scroll bar is showing.
            // Three trailing spaces then shift the right-aligned converted amount to the left,
            // e.g. 8 becomes "8.00   ".
            if (GvPayFlow.Columns[e.ColumnIndex].Name.ToLower() == "convert_amt") {
                if (GvPayFlow.DisplayedRowCount(true) < GvPayFlow.Rows.Count) {
                    e.Value = SIString.TryDec(e.Value).ToString("0.00") + "   ";
                    e.FormattingApplied = true;
                }
            }
        }
        #endregion

        #region 扫描框按键操作处理

        /// <summary>
        /// Handles each key of the payment form, whether typed or sent by a scanner that acts as a
        /// keyboard. Each accepted key is written into _inputSB followed by "★", and _hostKey holds
        /// the latest key. The two key timestamps are shifted so that the times of the last two
        /// keys are kept.
        /// </summary>
        private void FrmPay_KeyDown(object sender, KeyEventArgs e) {
            // 229 is the key code Windows reports while an IME is processing the key.
            if (e.KeyValue == 229) {//微信扫码回来后，输入法处于点击“ESC“后返回到英文输入，导致输入框无法输入，这里做个切换处理。
                // With the IME open, the key is consumed here. When the conversion mode has the
                // full-shape bit set, the shape toggle hotkey is sent first.
                IntPtr hIMC = ImmGetContext(Handle);
                if (ImmGetOpenStatus(hIMC)) {
                    Int32 iimode = 0, isentence = 0;
                    bool bSuccess = ImmGetConversionStatus(hIMC, ref iimode, ref isentence);
                    if (bSuccess && (iimode & IME_CMODE_FULLSHAPE) > 0) // 中文输入法
                    {
                        ImmSimulateHotKey(Handle, IME_CHOTKEY_SHAPE_TOGGLE);
                    }
                    // Returning here leaves typeNum and the key buffer untouched for keys that the
                    // IME takes.
                    return;
                }
            }
            typeNum = 0;//扫描枪或键盘操作

            // Keys are recorded only once isPayEnd is true.
            if (!isPayEnd) {
                return;
            }

            lock (delayLock) {
                // A single printable character is upper-cased when Caps Lock is on, e.g. "a"
                // becomes "A"; anything else is stored by its Keys name, such as "Enter".
                string currKey = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);

                if (!string.IsNullOrWhiteSpace(currKey) && currKey.Length == 1) {
                    if (Control.IsKeyLocked(Keys.Capital)) {
                        currKey = currKey.ToUpper();
                    }
                }
                else {
                    currKey = Enum.GetName(typeof(Keys), e.KeyCode);
                }

                // Clearing _mustSet_KD_Time tells txtPayInput_KeyPress that this key's time is
                // already recorded, so it does not shift the timestamps a second time.
                _lastKD_Time = _currentKD_Time;
                _currentKD_Time = DateTime.Now;
                _mustSet_KD_Time = false;

                _inputSB.Append(currKey);
                _inputSB.Append("★");
                var pays = string.Empty;
                // After Enter, a non-Enter key arriving while the input already matches regZFB,
                // regWX or regSUP counts toward _afterEnterNum, and from the second such key on
                // the host key is cleared. A key matching _regUIInput also clears it, and any
                // other key becomes the new host key.
                if (_hostKey == "Enter" && currKey != "Enter" &&
                    !string.IsNullOrWhiteSpace(pays = SIString.TryStr(txtPayInput.Text)) &&
                    (regZFB.IsMatch(pays) || regWX.IsMatch(pays) || regSUP.IsMatch(pays))) {
                    _afterEnterNum++;
                    //续刷枪时会出现支付宝和微信同时触发，这里做一次过滤处理
                    if (_afterEnterNum > 1)
                        _hostKey = "";            //支付宝和微信扫描仪触发这里清除
                }
                else if (_regUIInput.IsMatch(currKey)) {
                    _hostKey = "";
                }else {
                    _hostKey = currKey;
                }
            }

            // The wait task is started only while _delayTask is null. It sleeps PayCodeWaitMs,
            // then presses Enter on the UI thread, so a scanned code is submitted without a manual
            // Enter. It holds no lock while it sleeps or waits for the UI thread, so further keys
            // of the scan are taken meanwhile.
            if (_delayTask == null) {
                try {
                    _delayTask = Task.Factory.StartNew(() => {
                        Thread.Sleep(RetailGlobal.PayCodeWaitMs);
                        // The automatic Enter is skipped while any of the three password or check
                        // forms is flagged as shown. In restaurant mode the invoked delegate does
                        // nothing. The buffers are cleared in every case.
                        if (!FrmPCheckVA.IsPwdInput && !FrmStartDialog.IsPwdInput && !FrmPCheck.IsFormShow) {
                            Invoke(new EventHandler(delegate {
                                if (!RetailGlobal.IsRestaurant)
                                    btnNumEnter_Click(btnNumEnter, null);
                            }));
                        }
                        // These resets run under delayLock, as KeyDown fills the same buffers, so
                        // the key buffer, host key and after-Enter count start empty for the next
                        // burst of keys.
                        lock (delayLock) {
                            _hostKey = string.Empty;
                            _inputSB.Clear();
                            _afterEnterNum = 0;
                        }
                    });
                }
                catch (Exception ee) {
                    // If the task cannot be started, _delayTask is set back to null so the next
                    // key tries again; the error is only logged.
                    _delayTask = null;
                    Gfunc.WriteErrorLog("启动延迟触发任务出错:" + ee.Message.ToString());
                }
            }
        }
        #endregion

        /// <summary>
        /// Reads, through reflection, the first non-public instance field of SIEnvironment.Instance
        /// that carries an attribute assignable to EvnInfoHelperAttribute. It returns that field's
        /// value when the field is a Boolean. If no such field exists, or any step throws, the
        /// exception is swallowed and the result stays true; a non-Boolean field also leaves it
        /// true.
        /// </summary>
        private bool ShowWGForm()
        {
            bool bRlt = true;
            try
            {
                var fieldInfos = SIEnvironment.Instance.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
                var fields = fieldInfos.Where(t =>
                        t.GetCustomAttributesData().Any(a => typeof(EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType)));
                var field = fields.FirstOrDefault();
                if (field.FieldType.Name.Equals("Boolean"))
                {
                    bRlt = (bool)field.GetValue(SIEnvironment.Instance);
                }
            }
            catch
            {

            }
            return bRlt;
        }

        //调用对应付款方式
        private void CallKeyFunc(string funID, string funName) {
            // Runs the handler for a payment function id; funName is not read. A null id does
            // nothing, and the id is lowercased, so "ZFB" and "zfb" reach the same case. Any
            // exception from a handler is thrown on to the caller.
            try {
                if (funID == null) return;
                var id = funID.ToLower();

                // When ShowWGForm returns true and Va25 is off, the fourteen ids listed below are
                // refused: a log line of the form "[id]受限" is written and no handler runs. All
                // other ids pass through.
                if (ShowWGForm() && !RetailGlobal.Va25)
                {
                    if (id == "cdt" || id == "oct" || id == "ekt" || id == "cek" || id == "wxf" || id == "vip" || id == "fkf" || id == "zfb" || id == "yhq" || id == "gwq" || id == "hkd" || id == "usd" || id == "yzf" || id == "sco")
                    {
                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "[" + id + "]" + "受限", "[" + id + "]" + "受限", 0);
                        return;
                    }
                }
                switch (id)
                {
                    case "rmb": {
                        // "rmb" reuses the numeric Enter path by passing btnNumEnter to
                        // picPayNum_Click.
                        this.picPayNum_Click(btnNumEnter, null);
                    }
                    break;
                case "cdt": {
                        PayWayForCRD("");
                    }
                    break;
                case "wxf": {
                            // In a sale with customer scan pay enabled, the cashier first picks
                            // the mode in FrmWXFSelect. OK sets _isWxfBarCode to true and No sets
                            // it to false. Every result other than None or Cancel goes on to
                            // PayWayForWX. Any other sale way, or scan pay turned off, goes
                            // straight to PayWayForWX.
                            if (_frmMain.CurSaleWay == PosSaleWay.Sale && RetailGlobal.EnableCustScanPay ) {
                                FrmWXFSelect frm = new FrmWXFSelect();
                                frm.TopLevel = true;
                                _frmMain._needSpecial = false;
                                frm.ShowDialog();
                                if(frm.DialogResult == DialogResult.OK)
                                {
                                    _frmMain._isWxfBarCode = true;
                                }
                                if (frm.DialogResult == DialogResult.No)
                                {
                                    _frmMain._isWxfBarCode = false;
                                }
                                if (frm.DialogResult != DialogResult.None && frm.DialogResult != DialogResult.Cancel)
                                {
                                    PayWayForWX("");
                                }
                            }
                            else {
                        PayWayForWX("");
                            }
                    }
                    break;
            case "zfb": {
                PayWayForZFB("");
            }
            break;
            case "csc": {
                        // csc, gua and sco all test the server link first. On failure,
                        // _needSpecial is cleared, message #0111 is shown and the handler is
                        // skipped.
                        if (!RetailGlobal.ServerBll.TestConnection()) {
                            _frmMain._needSpecial = false;
                            MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                            break;
                        }
                        FunKeyCSC();
                    }
                    break;
                case "gwq": {
                        PayWayForGWQ();
                    }
                    break;
                case "fkf": {
                        // fkf, dct, prc, can and pes are run by passing their form button to
                        // picPayNum_Click, as if it had been clicked.
                        picPayNum_Click(pic_fkf, null);
                    }
                    break;
                case "dct": {
                        picPayNum_Click(ButtonForPay9, null);
                    }
                    break;
                case "prc": {
                        picPayNum_Click(ButtonForPay11, null);
                    }
                    break;
                case "can": {
                        picPayNum_Click(ButtonForPay10, null);
                    }
                    break;
                case "pes": {
                        picPayNum_Click(btnFuncEsc, null);
                    }
                    break;
                case "yzf": {
                        FunKeyYZF();
                    }
                    break;
                case "spay": {
                    PayWayForSPay("");
                }
                    break;
                case "opd": {
                        FunKeyOPD();
                    }
                    break;
                case "vel": {
                        FunKeyVEL();
                    }
                    break;

                #region 新加付款方式
                case "gua": {
                    if (!RetailGlobal.ServerBll.TestConnection()) {
                        _frmMain._needSpecial = false;
                        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                        break;
                    }
                    PayWayForGua("");
                }
                break;
                case "lgq": {
                    FunKeyLGQ();
                }
                break;
                case "sco": {
                    if (!RetailGlobal.ServerBll.TestConnection()) {
                        _frmMain._needSpecial = false;
                        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                        break;
                    }
                    FunKeyScore();
                }
                break;
                case "srv": {
                    // Reserve runs only while its button is visible, so a hidden button also
                    // disables this key.
                    if (!btnSmallReserve.Visible) break;
                    btnSmallReserve_Click(null,null);
                }
                break;
                case "kzp":
                {
                    // kzp does nothing unless KzMemberFactory.EnableNewPayKeZhi is true.
                    if (!KzMemberFactory.EnableNewPayKeZhi)
                        break;
                    KzMemberFactory.KezhiFunc(_frmMain, this, "客至付款");
                }
                break;
                #endregion
                default: {
                        // Ids that start with "#" name a custom function, and the rest of the id
                        // is passed on. For example, "#A1" is lowercased to "#a1", so FunKeyCUST
                        // gets "a1". Other unknown ids are ignored.
                        if (id.Length > 0 && id.Substring(0, 1) == "#") {
                            FunKeyCUST(id.Substring(1, id.Length - 1));
                        }

                    }
                    break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Always returns false, for any id.
        /// </summary>
        public bool GetPayOther(string funID) {
            return false;
        }


        //扫描框输入限制

        private void txtPayInput_KeyPress(object sender, KeyPressEventArgs e) {
            // Filters the characters typed into the amount box, letting through only digits, '.'
            // and Backspace. The key time is shifted here only when KeyDown has not already done
            // so for this key. The flag is then set, so a later KeyPress that has no KeyDown
            // before it does shift the time.
            if (_mustSet_KD_Time) {
                _lastKD_Time = _currentKD_Time;
                _currentKD_Time = DateTime.Now;
            }

            _mustSet_KD_Time = true;

            // 全角字符转换为半角
            if ((int)e.KeyChar >= (int)'\xFF10' && (int)e.KeyChar <= (int)'\xFF19')
            {
                e.KeyChar = (char)(e.KeyChar - '\xFF10' + (int)'0');
            }

            // 只允许输入数字
            string key = e.KeyChar.ToString();
            if (typeNum != 0) {
                if (e.KeyChar > 128) {
                    e.Handled = true;
                    return;
                }
                e.KeyChar = SIString.TryChar(e.KeyChar);

                // ss is the text as it would be after the key replaces the current selection, e.g.
                // "1234" with "23" selected and '9' typed gives "194".
                var ss = txtPayInput.Text.Substring(0, txtPayInput.SelectionStart) + e.KeyChar +
                         txtPayInput.Text.Substring(txtPayInput.SelectionStart + txtPayInput.SelectionLength,
                             txtPayInput.Text.Length - txtPayInput.SelectionStart - txtPayInput.SelectionLength);
                // A '.' is refused when it would be the whole text or a second point, e.g. typing
                // '.' after "1.2" gives "1.2.". Otherwise the '.' is left alone and the checks
                // below are skipped.
                if (e.KeyChar.Equals('.')) {
                    if (ss == e.KeyChar.ToString())
                        e.Handled = true;
                    var firstLoc = ss.IndexOf(".");
                    if (firstLoc >= 0) {
                        var p0 = ss.IndexOf(".", firstLoc + 1);
                        if (p0 > 0) e.Handled = true;
                    }
                    return;
                }
                var s = Regex.Match(ss, @"^[-+]?[0-9]+(\.[0-9]+)?$");
                if (!s.Success || typeNum != 0) {
                    e.Handled = true;
                }
            }
            // Only digits, '.' and Backspace (char 8) are checked further; every other character
            // is refused.
            if (key == "0" || key == "1" || key == "2" || key == "3" || key == "4" || key == "5" || key == "6" ||
                key == "7" || key == "8" || key == "9" || key == "." || e.KeyChar == 8) {
                var str = string.Empty;
                // For Backspace, str is the text after the deletion. With the caret at the start,
                // only the selection is removed; otherwise the character before the caret goes
                // together with the selection, e.g. "123" with the caret after "2" gives "13".
                if (e.KeyChar == 8) {

                    if (txtPayInput.SelectionStart == 0)
                        str = txtPayInput.Text.Substring(txtPayInput.SelectionLength, txtPayInput.Text.Length - txtPayInput.SelectionLength);
                    else
                        str = txtPayInput.Text.Substring(0, txtPayInput.SelectionStart - 1) +
                              txtPayInput.Text.Substring(txtPayInput.SelectionStart + txtPayInput.SelectionLength, txtPayInput.Text.Length - txtPayInput.SelectionStart - txtPayInput.SelectionLength);
                } else {
                    str = txtPayInput.Text.Substring(0, txtPayInput.SelectionStart) + e.KeyChar +
                          txtPayInput.Text.Substring(txtPayInput.SelectionStart + txtPayInput.SelectionLength,
                          txtPayInput.Text.Length - txtPayInput.SelectionStart - txtPayInput.SelectionLength);
                }

                // A leading zero must be followed by a point, so "05" is refused while "0.5" is
                // kept.
                if (str.Length >= 2 && str.Substring(0, 1) == "0" && str.Substring(1, 1) != ".") {
                    e.Handled = true;
                    return;
                }
                // A result that TryDec reads as zero is kept only when it is made of '0' and '.'
                // characters, so "0.0" is allowed. An empty result also passes, since the loop
                // finds no other character.
                if (SIString.TryDec(str) == 0) {
                    bool b = true;
                    for (int i = 0; i < str.Length; i++) {
                        if (str.Substring(i, 1) != "." && str.Substring(i, 1) != "0") {
                            b = false;
                            break;
                        }
                    }
                    if (!b) {
                        e.Handled = true;
                    }

                }
            } else {
                e.Handled = true;
            }
        }
    }
}
