/*
 * Checks whether a pay type has the settings it needs, fills and styles the grid of payments
 * already taken, and turns keystrokes on the payment form into input-box text or payment actions.
 * FrmPay_KeyDown records each key into state shared with a delayed task: _hostKey, _inputSB,
 * _afterEnterNum and the key times. It does this under delayLock, then queues at most one task on
 * the UI thread. That task reads the state and either appends to txtPayInput or tries the zfb, wx,
 * SUP and cash routes in turn. Those routes and the function keys go through CallKeyFunc, which
 * ShowWGForm can gate. txtPayInput_KeyPress filters what is typed into the amount box and shares
 * typeNum and the key-time fields with the key-down handler.
 */
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.MODEL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Drawing.Text;
using eShop5POS.Commen;
using System.Reflection;

namespace eShop5POS
{
    public partial class FrmPayNew : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        /// <summary>
        /// Returns false when a pay type lacks the settings its gateway needs, and true otherwise.
        /// Only zfb, wxf and spay are checked; any other type, including an unknown one, is
        /// reported as enabled.
        /// </summary>
        private bool IsPaymentEnabled(string payType)
        {
            // payType is trimmed and lower-cased, so " ZFB " matches the zfb case; a null payType
            // throws here.
            switch (payType.Trim().ToLower())
            {
                case "zfb": //支付宝
                    // For version "1.0" only UserPID and MD5Key are required; every other version
                    // string takes the app-id checks below.
                    if (RetailGlobal.Alipay_version == "1.0")
                    {
                        if (string.IsNullOrEmpty(RetailGlobal.UserPID) || string.IsNullOrEmpty(RetailGlobal.MD5Key))
                            return false;
                    }
                    else
                    {
                        // When the system parameter alipay_UseAuthoriza is anything but "0", only
                        // the app id is needed; with "0" the app id and both keys must all be set.
                        if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") != "0")
                        {
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                                return false;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid) || string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) || (string.IsNullOrEmpty(RetailGlobal.Alipay_private_key)))
                                return false;
                        }
                    }
                    break;
                case "wxf":  //微信
                    // wxf needs only a sub-merchant id; once that is set, the break leads to the
                    // final return true.
                    if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                        return false;
                    break;
                case "spay": //盛付通
                    // spay needs both the shop number and the API setting; either one empty
                    // disables it.
                    if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno) ||
                        string.IsNullOrEmpty(RetailGlobal.SPay_sisspayapi))
                        return false;
                    break;
            }
            return true;
        }

        private void ResetFuncKey()
        { }

        private MODEL.t_rm_function GetKeyFunc(string funcName)
        {
            return null;
        }

        /// <summary>
        /// Prepares the payment view: makes sure the shared payment list exists, adds a DJF payment
        /// for a CRD order amount, binds the grid, picks the POS state, handles orders already
        /// settled and may print the sale header and items. With bOnLoading false, message #0068 is
        /// shown instead of the paid-amount check.
        /// </summary>
        private void InitPayData(bool bOnLoading)
        {
            // _listPayFlow lives on the main form and the grid formatter indexes it by row, so it
            // is created here to keep later reads from seeing null.
            if (_frmMain._listPayFlow == null)
            {
                _frmMain._listPayFlow = new List<t_rm_payflow>();
            }

            // A positive crdOrderAmt on a CRD sale is posted as a DJF payment before binding, so
            // it shows in the grid and counts toward the paid total checked below; zero or
            // negative amounts add nothing.
            if(_frmMain.IsCRD && _frmMain.crdOrderAmt > 0)
            {
                PosPayAmt("DJF", _frmMain.crdOrderAmt, "");
            }
            // The grid binds to bindingPayFlow on the main form, and Refresh redraws it with any
            // payment just posted.
            GvPayFlow.DataSource = _frmMain.bindingPayFlow;
            GvPayFlow.Refresh();
            if (bOnLoading)
            {
                // When the amount due is already covered, e.g. a balance of 50.00 against 50.00
                // paid, the POS moves to the CHG state.
                if (_frmMain.BalancePayAmt <= _frmMain.GetTotalPayedAmt())
                {
                    _frmMain.SetPosState(PosOpState.CHG);
                }
            }
            else
            {
                ShowMessage(Language.GetString("#0068"));
            }

            // 如果微订单结算完毕,
            if (_frmMain._isWPayed)
            {
                _frmMain.SetPosState(PosOpState.CHG);

                ShowMessage("微订单结算完毕！");
                // With IsPayAmtCloseToT set, the form closes itself once paid. A positive
                // IsPayAmtCloseToTtime starts timersale instead; zero or less resets the sale and
                // closes at once. The _posState check tests the state left by the SetPosState call
                // above.
                if (RetailGlobal.IsPayAmtCloseToT && _frmMain._posState == PosOpState.CHG)
                {
                    if (RetailGlobal.IsPayAmtCloseToTtime > 0)
                    {
                        timersale.Enabled = true;
                    }
                    else
                    {
                        _frmMain.ResetSaleState();
                        Close();
                    }
                }
            }
            // 如果外卖单结算完毕
            if (_frmMain._isCHPayed)
            {
                // Runs independently of the block above; when both _isWPayed and _isCHPayed are
                // set, both messages are shown and both blocks may reset the sale and close.
                _frmMain.SetPosState(PosOpState.CHG);

                ShowMessage("外卖单结算完毕！");
                if (RetailGlobal.IsPayAmtCloseToT && _frmMain._posState == PosOpState.CHG)
                {
                    if (RetailGlobal.IsPayAmtCloseToTtime > 0)
                    {
                        timersale.Enabled = true;
                    }
                    else
                    {
                        _frmMain.ResetSaleState();
                        Close();
                    }
                }
            }

            // The sale is printed now only when none of IsVeilPrint, IsPrtAfterPay and
            // IsPrintAtOnce is set; the header and item calls must stay between OpenPrinter and
            // ClosePrinter.
            if ((_frmMain.IsVeilPrint == false) && (!RetailGlobal.IsPrtAfterPay) && (!RetailGlobal.IsPrintAtOnce))
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                if (!_frmMain._bIsPrintTitle)
                {
                    // A blank line is written at the top only while _bIsPrintTitle is false.
                    RetailGlobal.PosPrinter.HeaderEmptyLine();
                }
                // saleMore is recomputed from the current sale lines before the header and items
                // are printed.
                _frmMain.saleMore = DiffSaleItem(_frmMain._listSaleFlow);
                _frmMain.PrintHeader();
                _frmMain.PrintSaleItem(_frmMain._listSaleFlow);
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }

        /// <summary>
        /// Builds the four columns of the payment grid and its header style, and always returns
        /// true.
        /// </summary>
        private bool InitPayDataGirdView()
        {
            DataGridViewCellStyle dataGridViewCellStyle;

            Font _nGridFont = _gridFont;


            DataGridViewTextBoxColumn pay_name = new DataGridViewTextBoxColumn();
            pay_name.HeaderText = "付款方式";
            pay_name.Name = "pay_name";
            pay_name.DataPropertyName = "pay_name";
            pay_name.ReadOnly = true;
            pay_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Each column is read-only, not sortable and fixed in width, so the operator can
            // neither edit payments in the grid nor reorder them by sorting.
            pay_name.Width = 100;
            pay_name.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = _gridBackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _gridSelectRowColor;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            // All cell styles share _gridFont and the grid colours. Selected rows keep the form's
            // fore colour, so only the back colour marks the selection.
            dataGridViewCellStyle.Font = _nGridFont;
            pay_name.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn coin_rate = new DataGridViewTextBoxColumn();
            coin_rate.HeaderText = "汇率";
            coin_rate.Name = "coin_rate";
            coin_rate.DataPropertyName = "coin_rate";
            coin_rate.ReadOnly = true;
            coin_rate.SortMode = DataGridViewColumnSortMode.NotSortable;
            coin_rate.Width = 5; // 隐藏列：列宽不能小于 MinimumWidth(5)
            coin_rate.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _gridBackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _gridSelectRowColor;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            // coin_rate uses the N2 format here, while the two amount columns get their two
            // decimals from GvPayFlow_CellFormatting.
            dataGridViewCellStyle.Format = "N2";
            dataGridViewCellStyle.Font = _nGridFont;
            coin_rate.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn pay_amount = new DataGridViewTextBoxColumn();
            pay_amount.HeaderText = "付款金额";
            pay_amount.Name = "pay_amount";
            pay_amount.DataPropertyName = "pay_amount";
            pay_amount.ReadOnly = true;
            pay_amount.SortMode = DataGridViewColumnSortMode.NotSortable;
            pay_amount.Width = 126;
            pay_amount.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _gridBackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _gridSelectRowColor;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            dataGridViewCellStyle.Font = _nGridFont;
            pay_amount.DefaultCellStyle = dataGridViewCellStyle;

            DataGridViewTextBoxColumn convert_amt = new DataGridViewTextBoxColumn();
            convert_amt.HeaderText = "折算金额";
            convert_amt.Name = "convert_amt";
            convert_amt.DataPropertyName = "convert_amt";
            convert_amt.ReadOnly = true;
            convert_amt.SortMode = DataGridViewColumnSortMode.NotSortable;
            convert_amt.Width = 5; // 隐藏列：列宽不能小于 MinimumWidth(5)
            convert_amt.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _gridBackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _gridSelectRowColor;
            dataGridViewCellStyle.SelectionForeColor = this.ForeColor;
            dataGridViewCellStyle.Font = _nGridFont;
            convert_amt.DefaultCellStyle = dataGridViewCellStyle;

            GvPayFlow.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            var saleFlowGridHeadStyle = new DataGridViewCellStyle();
            saleFlowGridHeadStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Headers are centred, with 4 pixels of padding above and below the text.
            saleFlowGridHeadStyle.Padding = new Padding(0, 4, 0, 4);
            saleFlowGridHeadStyle.Font = _nGridFont;
            GvPayFlow.ColumnHeadersDefaultCellStyle = saleFlowGridHeadStyle;

            GvPayFlow.RowHeadersVisible = false;
            // Display order follows this array, not the order of construction: name and amount
            // first, then the two narrow columns coin_rate and convert_amt.
            GvPayFlow.Columns.AddRange(new DataGridViewColumn[]{
                pay_name, pay_amount, coin_rate, convert_amt});
            GvPayFlow.ScrollBars = ScrollBars.Vertical;
            // With AutoGenerateColumns off, assigning DataSource in InitPayData adds no columns
            // for the other properties of the bound rows. That only holds if this method runs
            // before the binding.
            GvPayFlow.AutoGenerateColumns = false;
            GvPayFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GvPayFlow.Enabled = true;
            GvPayFlow.CellBorderStyle = DataGridViewCellBorderStyle.None;

            return true;
        }

        /// <summary>
        /// Paints every row part except the focus rectangle, so the selected row shows only its
        /// selection colour, with no dotted border.
        /// </summary>
        private void GvPayFlow_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            e.PaintParts = DataGridViewPaintParts.Background |
                DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground |
                DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon |
                DataGridViewPaintParts.SelectionBackground;
        }

        /// <summary>
        /// Formats the two amount columns. Return sales show a leading minus; other values get two
        /// decimals; convert_amt also gets trailing spaces while not all rows fit.
        /// </summary>
        private void GvPayFlow_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if ((this.GvPayFlow.Columns[e.ColumnIndex].Name == "pay_amount" || this.GvPayFlow.Columns[e.ColumnIndex].Name == "convert_amt"))
            {
                if(this._frmMain.CurSaleWay == PosSaleWay.Return)
                {
                    // Example: a stored 12.5 on a return shows as "-12.50". Only the displayed
                    // text changes; the bound value does not.
                    e.Value = "-" + SIString.TryDec(e.Value).ToString("0.00");
                    e.FormattingApplied = true;
                }
                else
                {
                    // The row index is used directly on _listPayFlow, so that list must keep the
                    // same order and count as the rows bound through bindingPayFlow.
                    MODEL.t_rm_payflow pay = this._frmMain._listPayFlow[e.RowIndex];
                    //通宝销售没有折算金额
                    if (pay.sell_way.Equals("D"))
                    {
                        //上海通宝付款方式没有折算 202210-12
                        if (pay.pay_way == "SHC" && this.GvPayFlow.Columns[e.ColumnIndex].Name == "convert_amt")
                        {
                            // For a D sale only the SHC convert_amt cell is overridden; the other
                            // cells of a D sale keep the grid's default formatting of the raw
                            // value.
                            e.Value = "0.00";
                            e.FormattingApplied = true;
                        }
                    }
                    else
                    {
                        // FormattingApplied stays false here, so the grid still runs its own
                        // formatting on the new "0.00" text.
                        e.Value = SIString.TryDec(e.Value).ToString("0.00");
                    }
                }
            }


            // Runs after the block above and replaces its convert_amt text.
            // DisplayedRowCount(true) counts only fully visible rows, so with 10 rows bound and 8
            // fitting, a convert_amt of 3 shows as "3.00" followed by three spaces.
            if (this.GvPayFlow.Columns[e.ColumnIndex].Name.ToLower() == "convert_amt" && this.GvPayFlow.DisplayedRowCount(true) < this.GvPayFlow.Rows.Count)
            {
                e.Value = SIString.TryDec(e.Value).ToString("0.00") + "   ";
                e.FormattingApplied = true;
            }
        }



        /// <summary>
        /// Routes each key on the payment form. Every key is logged and may change _hostKey, but a
        /// new delayed task is started only while _delayTask is null, so keys arriving while a task
        /// is pending only add to the state it reads.
        /// </summary>
        private void FrmPay_KeyDown(object sender, KeyEventArgs e)
        {
            //输入的是"229",需关闭输入法,return
            if (e.KeyValue == 229)
            {
                //关掉输入法半角、全角两种状态
                IntPtr hWnd = ImmGetContext(this.Handle);
                // 229 is what Windows reports while an IME handles the key. The full-shape bit of the
                // conversion mode marks full width, so a full-width IME is switched to
                // half-width and the key is dropped. A closed IME falls through and the key is
                // processed.
                if (ImmGetOpenStatus(hWnd))
                {
                    int iMode = 0, iSentence = 0;
                    bool bSuccess = ImmGetConversionStatus(hWnd, ref iMode, ref iSentence);
                    if (bSuccess)
                    {
                        if ((iMode & IME_CMODE_FULLSHAPE) > 0)
                        {
                            ImmSimulateHotKey(this.Handle, IME_CHOTKEY_SHAPE_TOGGLE);
                        }
                    }
                    return;
                }
            }
            // Every key that gets past the IME check resets typeNum to 0, so txtPayInput_KeyPress
            // skips its typeNum branch for this key.
            typeNum = 0;
            // Keys are recorded and routed only while isPayEnd is true. The ESC path in the task
            // sets it to false, after which this handler ignores every key until isPayEnd is set
            // again.
            if (!isPayEnd)
            {
                return;
            }
            lock (delayLock)
            {
                var str = eShop5POS.Gfunc.ParseKeyCode(e.Shift, e.KeyCode);  //是"A~Z或0~9"的序列,不区分大小写
                string strOld = string.Empty;
                bool bAfterEnter = false;
                // A single character from ParseKeyCode is upper-cased when Caps Lock is on.
                // Anything else, empty or longer, is replaced by the Keys enum name such as
                // "Enter" or "PrintScreen", which is what _hostKey and the task compare against.
                if (!string.IsNullOrWhiteSpace(str) && 1 == str.Length)
                {
                    if (Control.IsKeyLocked(Keys.CapsLock))
                        str = str.ToUpper();
                }
                else
                    str = Enum.GetName(typeof(System.Windows.Forms.Keys), e.KeyCode);

                // Shifts the key times once per keystroke. Clearing _mustSet_KD_Time tells
                // txtPayInput_KeyPress not to shift them again for the same key.
                _lastKD_Time = _currentKD_Time;
                _currentKD_Time = DateTime.Now;
                _mustSet_KD_Time = false;

                // _inputSB logs every key, each followed by ★, e.g. "1★2★Enter★". The task moves
                // this log into k and clears it when it resets the input after a member or barcode
                // check.
                _inputSB.Append(str);
                _inputSB.Append("★");

                #region 进入支付宝微信特殊处理模式
                // 只要输入了非Enter键
                // _hostKey 当前非空
                // 当前内容 匹配
                // 之前 输入Enter时没有完成,但是包含了 条码开始如 user_id_2..  或 WxpayRecv_... 

                if (_hostKey == "Enter" && str != "Enter")
                {
                    // After an Enter, a key other than Enter is a continuation when the box
                    // already holds text matching regZFB, regWX or regSUP. The first such key
                    // leaves _hostKey as "Enter" with _afterEnterNum at 1. The second makes it 2
                    // and clears _hostKey, and from 2 on the task appends keys instead of acting.
                    strOld = SIString.TryStr(txtPayInput.Text);
                    if (!string.IsNullOrWhiteSpace(strOld))
                    {
                        if (regZFB.IsMatch(strOld) || regWX.IsMatch(strOld) || regSUP.IsMatch(strOld))
                        {
                            _afterEnterNum++;
                            if (_afterEnterNum > 1)
                            {
                                _hostKey = "";
                            }
                            bAfterEnter = true;
                        }
                    }
                }
                #endregion

                // Outside that mode, _hostKey holds the latest key that does not match
                // _regUIInput; a key that matches clears it.
                if (!bAfterEnter)
                {
                    if (_regUIInput.IsMatch(str))
                    {
                        _hostKey = "";
                    }
                    else
                    {
                        _hostKey = str;
                    }
                }
            }

            // Only one delayed task runs at a time. It runs on the UI thread once this key is
            // handled, and its finally clears _delayTask, also after an early return or an
            // exception, so a later key can start a new task.
            if (_delayTask == null)
            {
                try
                {
                    // The lambda captures e, so the checks below test the KeyCode of the key that
                    // started the task, not of any later key.
                    _delayTask = Task.Factory.StartNew(() =>
                    {
                      try
                      {
                        lock (delayLock)
                        {
                            // In the task, bin true means "append k to txtPayInput"; false means
                            // act on the box contents through the payment routes.
                            bool bin = false, bvip = false, bbarcode = false, bmatch = false, bpay = false, bUIinput = false;
                            string k = _hostKey, strOld = string.Empty;
                            // PrintScreen as _hostKey, or two or more continuation keys after
                            // Enter, always append. An empty k skips the checks and reaches the
                            // action path with bin false.
                            bin = (k == "PrintScreen") || (_afterEnterNum >= 2);
                            if (!bin)
                            {
                                if (!string.IsNullOrWhiteSpace(k))
                                {
                                    // k is classified against the configured vip-card key, the
                                    // barcode key, the zfb and wx patterns and the four pay keys;
                                    // several flags may be true at once.
                                    bvip = RetailGlobal.PV_VIPCARDDEFINE == k;
                                    bbarcode = (RetailGlobal.PV_BARDEFINE == k);
                                    bmatch = regZFB.IsMatch(k) || regWX.IsMatch(k);
                                    bpay = k == RetailGlobal.ZFB_KEY || k == RetailGlobal.WX_KEY || k == RetailGlobal.SUP_KEY || k == RetailGlobal.OPD_KEY;

                                    // For the vip key, bin starts true when no member is loaded.
                                    // When a member's VIPCode differs from the box, the box,
                                    // _hostKey, the continuation count and _inputSB are reset, and
                                    // k takes the key log. A matching code leaves bin false.
                                    if (bvip)
                                    {
                                        bin = (false) || this._frmMain._vipInfo == null;
                                        if (!bin)
                                        {
                                            bin = this._frmMain._vipInfo.VIPCode != this.txtPayInput.Text.Trim();
                                            if (bin)
                                            {
                                                this.txtPayInput.Text = "";
                                                this._hostKey = "";
                                                _afterEnterNum = 0;
                                                k += _inputSB.ToString();
                                                _inputSB.Clear();
                                            }
                                            else
                                                bin = false;
                                        }
                                    }

                                    if (!bin)
                                    {
                                        // For the barcode key, box text with a "~" prefix whose
                                        // rest matches regZFB, or a "*" prefix whose rest matches
                                        // regWX, has the prefix dropped. k becomes the rest, and
                                        // the case is treated as a pattern match instead of a
                                        // barcode.
                                        if (bbarcode)
                                        {
                                            strOld = SIString.TryStr(txtPayInput.Text);
                                            if (!string.IsNullOrWhiteSpace(strOld))
                                            {
                                                if (strOld.Substring(0, 1) == "~" && regZFB.IsMatch(strOld.Substring(1, strOld.Length - 1)))
                                                {
                                                    k = strOld.Substring(1, strOld.Length - 1);
                                                    bmatch = true;
                                                    bbarcode = false;
                                                }
                                                else if (strOld.Substring(0, 1) == "*" && regWX.IsMatch(strOld.Substring(1, strOld.Length - 1)))
                                                {
                                                    k = strOld.Substring(1, strOld.Length - 1);
                                                    bmatch = true;
                                                    bbarcode = false;
                                                }
                                            }
                                        }
                                    }
                                    if (!bmatch)
                                    {
                                        bUIinput = _regUIInput.IsMatch(k);
                                    }

                                    // bin is assigned afresh here. It is true when k matches
                                    // _regUIInput or fits none of the vip, barcode, pay-key and
                                    // pattern cases, and also when the box is blank and shorter
                                    // than 3 characters.
                                    bin = bUIinput || (!(bvip || bbarcode || bpay || bmatch));
                                    //键盘输入小于3时 且 之前未输入过需要延迟的时候，径直计算
                                    bin = bin || ((txtPayInput.Text.Length < 3) && string.IsNullOrWhiteSpace(txtPayInput.Text));
                                    if (!bin)
                                    {
                                        //之前输入数量大于3 防意外ESC
                                        if (_regUIInput.IsMatch(strOld)) //之前是功能键
                                        {
                                            // When the earlier text matches _regUIInput, 20 or
                                            // more matches switch to appending. Otherwise earlier
                                            // text of 3 or more characters ends the task without
                                            // acting.
                                            if (_regUIInput.Matches(strOld).Count >= 20)
                                                bin = true;
                                        }
                                        else //之前为正常键盘输入
                                        {
                                            if (strOld.Length >= 3)
                                            {
                                                // The finally clears _delayTask; _hostKey is
                                                // cleared here.
                                                this._delayTask = null;
                                                this._hostKey = "";
                                                return;
                                            }
                                        }
                                    }
                                    if (!bin)
                                    {
                                        //新加判断会员光扫描条码的时候 
                                        if (!string.IsNullOrWhiteSpace(strOld) && strOld.Length >= 3)
                                        {
                                            // A barcode key with 3 or more characters of earlier
                                            // text and no member loaded resets the box and the key
                                            // state, and moves the key log into k.
                                            if (bbarcode && this._frmMain._vipInfo == null)
                                            {
                                                //检查是否会员验证未通过消除原
                                                this.txtPayInput.Text = "";
                                                this._hostKey = "";
                                                _afterEnterNum = 0;
                                                k += _inputSB.ToString();
                                                _inputSB.Clear();
                                            }
                                        }
                                    }
                                    if (!bin && bmatch)
                                    {
                                        // For a pattern match, a box whose length equals
                                        // _hostKey's length is emptied and k appended alone; any
                                        // other length appends k to the existing text, so a
                                        // pattern match here always ends with bin true.
                                        bin = txtPayInput.Text.Length != _hostKey.Length;
                                        if (!bin)
                                        {
                                            this._hostKey = "";
                                            bin = true;
                                            txtPayInput.Text = "";
                                            strOld = "";

                                        }
                                    }
                                }
                            }

                            if (bin)
                            {
                                // A pay key that is not also the barcode key replaces the box
                                // content instead of adding to it.
                                if (bpay && !bbarcode)
                                {
                                    this.txtPayInput.Text = "";
                                }
                                this.txtPayInput.Text += k;
                                // The caret moves to the end so typing continues after k.
                                this.txtPayInput.Select(this.txtPayInput.TextLength, 0);
                            }
                            else
                            {
                                // ESC cancels the payment screen: routing stops, the POS returns
                                // to PLU and the dialog closes with Cancel. The finally clears
                                // _delayTask; the rest of the state is cleared here.
                                if ("ESC" == strOld)
                                {
                                    // strOld is filled from the box only in the barcode branch, so
                                    // this cancel runs when that text is exactly "ESC".
                                    isPayEnd = false;
                                    this._delayTask = null;
                                    this._hostKey = "";
                                    _afterEnterNum = 0;
                                    _frmMain.SetPosState(PosOpState.PLU);
                                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                                    return;
                                }

                                // The enter button is reset before any route runs, and again after
                                // the cash route below.
                                btnNumEnter.NoClock = true;
                                btnNumEnter.Status = false;
                                btnNumEnter.Refresh();
                                // Return sales skip the zfb route and go straight to the checks
                                // below.
                                if (_frmMain.CurSaleWay != PosSaleWay.Return)
                                {
                                    bmatch = regZFB.IsMatch(txtPayInput.Text.Trim());
                                    // bUIinput now tests the triggering key's code name, not the
                                    // box. A restricted code is paid as cash through
                                    // CallKeyFunc("rmb") when that key does not match _regUIInput,
                                    // and rejected with message #0100 when it does.
                                    bUIinput = _regUIInput.IsMatch(e.KeyCode.ToString());
                                    if (_frmMain.IsRestrictZFB && bmatch && !bUIinput)
                                    {
                                        CallKeyFunc("rmb", Language.GetString("#0099"));
                                        bmatch = false;
                                    }
                                    else if (_frmMain.IsRestrictZFB && bmatch && bUIinput)
                                    {
                                        MessageBox.Show(Language.GetString("#0100"), "支付宝/微信支付码支付受限");
                                        txtPayInput.Text = "";
                                        txtPayInput.Refresh();
                                    }
                                    if (bmatch)
                                    {
                                        PayWayForZFB(txtPayInput.Text.Trim());
                                    }
                                }
                                // Each later route runs only when isPayEnd is false at that point,
                                // so the wx, SUP and cash routes are tried in that order until one
                                // leaves isPayEnd true.
                                if (!isPayEnd)
                                {
                                    bmatch = regWX.IsMatch(txtPayInput.Text.Trim());
                                    bUIinput = _regUIInput.IsMatch(e.KeyCode.ToString());
                                    if (_frmMain.IsRestrictWX && bmatch && !bUIinput)
                                    {
                                        CallKeyFunc("rmb", Language.GetString("#0099"));
                                        bmatch = false;
                                    }
                                    else if (_frmMain.IsRestrictWX && bmatch && bUIinput)
                                    {
                                        MessageBox.Show(Language.GetString("#0100"), "支付宝/微信支付码支付受限");
                                        txtPayInput.Text = "";
                                        txtPayInput.Refresh();
                                    }

                                    if (bmatch)
                                    {
                                        // On a head-office POS with IsMemberSame set, a wx code is
                                        // not paid here, and the later checks run as if nothing
                                        // matched.
                                        if (!this._frmMain._isHeadOffice || !RetailGlobal.IsMemberSame)
                                        {
                                            PayWayForWX(txtPayInput.Text.Trim());
                                        }
                                    }
                                }
                                if (!isPayEnd)
                                {
                                    bmatch = regSUP.IsMatch(txtPayInput.Text.Trim());
                                    bUIinput = _regUIInput.IsMatch(e.KeyCode.ToString());
                                    // The SUP pattern is limited by IsRestrictZFB, the same flag
                                    // as the zfb route, and a match goes to PayWayForOPD.
                                    if (_frmMain.IsRestrictZFB && bmatch && !bUIinput)
                                    {
                                        CallKeyFunc("rmb", Language.GetString("#0099"));
                                        bmatch = false;
                                    }
                                    else if (_frmMain.IsRestrictZFB && bmatch && bUIinput)
                                    {
                                        MessageBox.Show(Language.GetString("#0100"), "支付宝/微信支付码支付受限");
                                        txtPayInput.Text = "";
                                        txtPayInput.Refresh();
                                    }
                                    if (bmatch)
                                    {
                                        PayWayForOPD(txtPayInput.Text.Trim());
                                    }
                                }
                                if (!isPayEnd)
                                {
                                    strOld = SIString.TryStr(txtPayInput.Text);//防止被功能键的赋值干掉
                                    // When no route ended the payment, the configured cash key
                                    // goes through CallKeyFunc, with the same restriction check
                                    // and dispatch as any function key.
                                    this.CallKeyFunc(RetailGlobal.RMB_KEY, "");
                                    btnNumEnter.Status = false;
                                    btnNumEnter.Refresh();
                                    txtPayInput.Text = strOld;
                                }
                            }//开始执行
                        }
                      }
                      catch (Exception ex)
                      {
                          // Any exception in the delayed work is logged with its message and not
                          // rethrown; the finally still clears _delayTask so the next key can
                          // start a task.
                          Gfunc.WriteErrorLog("延迟触发任务出错:" + ex.Message);
                      }
                      finally
                      {
                        this._delayTask = null;
                      }
                    }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                }
                catch (Exception Error)
                {
                    // If scheduling itself fails, e.g. when there is no synchronization context,
                    // _delayTask is cleared so a later key can try again.
                    _delayTask = null;
                    Gfunc.WriteErrorLog("启动延迟触发任务出错:" + Error.Message.ToString());
                }
            }
        }

        /// <summary>
        /// PosPay.dll对显示代金券处理功能开关
        /// </summary>
        bool ShowWGForm()
        {
            // Reads a flag from SIEnvironment.Instance by reflection: the first non-public
            // instance field that carries an attribute derived from EvnInfoHelperAttribute. If
            // that field is a bool, its value is returned; any other type, no such field or any
            // exception keeps the default true.
            bool bResult = true;
            try
            {
                FieldInfo[] fis = SIEnvironment.Instance.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
                IEnumerable<FieldInfo> pis = fis.Where(t =>
                    (t.GetCustomAttributesData()).Any(
                        a => typeof(EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType)
                            )
                        );
                FieldInfo id = pis.FirstOrDefault();
                if (id.FieldType.Name.Equals("Boolean"))
                    bResult = (bool)id.GetValue(SIEnvironment.Instance);
            }
            catch
            {

            }

            return bResult;
        }

        /// <summary>
        /// Dispatches a function-key id to its payment action. The id is lower-cased first, so
        /// "RMB" and "rmb" reach the same case.
        /// </summary>
        private void CallKeyFunc(string funID, string funName)
        {
            try
            {
                // A null id does nothing; an empty id reaches the default case and does nothing
                // there either.
                if (funID == null)
                {
                    return;
                }
                string tmp = funID.ToLower();
                // While ShowWGForm returns true and Va25 is false, the fourteen listed ids are
                // only logged as restricted and never run.
                if (ShowWGForm() && !RetailGlobal.Va25)
                {
                    //大于32位运算的功能目前无法走平台模式(使用的是客户端模式),只能暂时限制掉
                    if (tmp == "cdt" || tmp == "oct" || tmp == "ekt" || tmp == "cek" || tmp == "wxf" || tmp == "vip" || tmp == "fkf" || tmp == "zfb" || tmp == "yhq" || tmp == "gwq" || tmp == "hkd" || tmp == "usd" || tmp == "yzf" || tmp == "sco")
                    {
                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "[" + tmp + "]受限", "[" + tmp + "]受限");
                        return;
                    }
                }
                switch (tmp)
                {
                    case "rmb"://现金
                        // Cash is taken by calling picPayNum_Click with btnNumEnter as sender;
                        // fkf, dct, prc, can and pes reuse the same handler, each with its own
                        // button.
                        picPayNum_Click(btnNumEnter, null);
                        break;
                    case "cdt"://储值卡
                        PayWayForCRD("");
                        break;
                    case "wxf"://微信
                        // For a sale with EnableCustScanPay set, FrmWXFSelect chooses the mode. OK
                        // sets _isWxfBarCode true and No sets it false. Cancel or None stops
                        // without paying. Any other result keeps the previous flag and pays.
                        if (_frmMain.CurSaleWay == PosSaleWay.Sale && RetailGlobal.EnableCustScanPay)
                        {
                            FrmWXFSelect frmWXFSelect = new FrmWXFSelect();
                            frmWXFSelect.TopLevel = true;
                            _frmMain._needSpecial = false;
                            frmWXFSelect.ShowDialog();
                            if (frmWXFSelect.DialogResult == DialogResult.OK)
                            {
                                _frmMain._isWxfBarCode = true;
                            }
                            else if (frmWXFSelect.DialogResult == DialogResult.No)
                            {
                                _frmMain._isWxfBarCode = false;
                            }
                            if (frmWXFSelect.DialogResult == DialogResult.Cancel || frmWXFSelect.DialogResult == DialogResult.None)
                            {
                                return;
                            }
                        }
                        PayWayForWX("");
                        break;
                    case "zfb"://支付宝
                        PayWayForZFB("");
                        break;
                    case "csc"://储蓄卡
                        // csc, gua and sco first test the server connection. When it fails,
                        // _needSpecial is cleared and message #0111 is shown instead.
                        if (RetailGlobal.ServerBll.TestConnection())
                        {
                            FunKeyCSC();
                        }
                        else
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                        }
                        break;
                    case "gwq"://代金券
                        this.PayWayForGWQ();
                        break;
                    case "fkf"://赊账支付方式
                        picPayNum_Click(pic_fkf, null);
                        break;
                    case "dct"://抵充
                        picPayNum_Click(ButtonForPay9, null);
                        break;
                    case "prc"://奖扣
                        picPayNum_Click(ButtonForPay11, null);
                        break;
                    case "can"://作废
                        picPayNum_Click(ButtonForPay10, null);
                        break;
                    case "pes"://退出
                        picPayNum_Click(btnFuncEsc, null);
                        break;
                    case "yzf"://银联云闪付
                        this.FunKeyYZF();
                        break;
                    case "spay":     //盛付通支付
                        PayWayForSPay("");
                        break;
                    case "opd":     //开平德付通
                        FunKeyOPD();
                        break;
                    case "vel"://门市担保
                        this.FunKeyVEL();
                        break;
                    case "gua":
                        if (RetailGlobal.ServerBll.TestConnection())
                        {
                            PayWayForGua("");
                        }
                        else
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                        }
                        break;
                    case "lgq"://龙购券
                        FunKeyLGQ();
                        break;
                    case "sco"://社保卡
                        if (RetailGlobal.ServerBll.TestConnection())
                        {
                            FunKeyScore();
                        }
                        else
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                        }
                        break;
                    case "srv":
                        {
                            // srv acts only while btnSmallReserve is visible, so hiding that
                            // button also disables the key.
                            if (btnSmallReserve.Visible)
                            {
                                btnSmallReserve_Click(null, null);
                            }
                        }
                        break;
                    case "kzp"://客至付款
                        // kzp runs only when KzMemberFactory.EnableNewPayKeZhi is set, and it
                        // passes both the main form and this form to KezhiFunc.
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this._frmMain, this, "客至付款");
                        }
                        break;
                    default:
                        // Ids starting with "#" are custom keys: "#12" calls FunKeyCUST("12").
                        // Because the id was lower-cased above, "#AB" passes "ab".
                        if (tmp.Length > 0 && tmp.Substring(0, 1) == "#")
                        {
                            FunKeyCUST(tmp.Substring(1, tmp.Length - 1));
                        }
                        break;
                }
            }
            catch (Exception Error)
            {
                throw Error;
            }
        }

        public bool GetPayOther(string funID)
        {
            return false;
        }

        /// <summary>
        /// Filters characters typed into the amount box. Full-width digits become ASCII, and only
        /// digits, '.' and backspace pass, and only when the resulting text is an acceptable
        /// amount; setting e.Handled drops the character.
        /// </summary>
        private void txtPayInput_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Shifts the key times only when FrmPay_KeyDown has not already done so for this key.
            // Setting the flag makes the next KeyPress that has no KeyDown of its own shift them.
            if (_mustSet_KD_Time)
            {
                _lastKD_Time = _currentKD_Time;
                _currentKD_Time = DateTime.Now;
            }
            _mustSet_KD_Time = true;

            // Full-width digits start at 65296, and subtracting 65248 maps them to ASCII: 65301
            // becomes 53, the digit '5'.
            int DBCNumber = 65296;//全角数字0
            if (e.KeyChar >= DBCNumber && e.KeyChar <= (DBCNumber + 9))
            {
                e.KeyChar = (Char)(e.KeyChar - (DBCNumber - 48));
            }

            string text1 = e.KeyChar.ToString();
            //输入*或者.处理方式
            if (typeNum != 0)//typeNum=0允许输入一个"."如果typeNum>0,表示已输入过一次"."
            {
                // In this branch, any character above 128 is dropped outright.
                if (e.KeyChar > 128)
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    e.KeyChar = SIString.TryChar(e.KeyChar);
                }

                // strPrice1 is the box text with the current selection replaced by the typed
                // character: "12" with the caret at the end and '3' gives "123", and "12" fully
                // selected gives "3".
                string strPrice1 = this.txtPayInput.Text.Substring(0, (this.txtPayInput.SelectionStart)) + e.KeyChar.ToString() +
                          this.txtPayInput.Text.Substring(this.txtPayInput.SelectionStart + this.txtPayInput.SelectionLength, this.txtPayInput.Text.Length - this.txtPayInput.SelectionStart - this.txtPayInput.SelectionLength);

                switch (e.KeyChar)
                {
                    case '.':
                        // A '.' is dropped when it would be the whole text or a second dot: "1.2"
                        // plus '.' gives "1.2.", which has two. The return skips the digit checks
                        // below.
                        if (strPrice1 == e.KeyChar.ToString())
                        {
                            e.Handled = true;
                        }
                        int pos = strPrice1.IndexOf(".");
                        if (pos >= 0)
                        {
                            int pos1 = strPrice1.IndexOf(".", pos + 1);
                            if (pos1 > 0)
                            {
                                e.Handled = true;
                            }
                        }
                        return;
                    //非零正小数(含整数)
                    default:
                        // This branch is entered only when typeNum is non-zero, so every other
                        // character is dropped here whatever the regex result.
                        Match mstrPrice1 = System.Text.RegularExpressions.Regex.Match(strPrice1, @"^[-+]?[0-9]+(\.[0-9]+)?$");
                        if (!mstrPrice1.Success || typeNum != 0)
                        {
                            e.Handled = true;
                        }
                        break;
                }
            }

            //--用""")""")""")替换取return,当有上列验证通不过,直接"Handled=true"忽略后面代码,则计数不能用于追踪
            if (text1 == "0" || text1 == "1" || text1 == "2" || text1 == "3" || text1 == "4" ||
                text1 == "5" || text1 == "6" || text1 == "7" || text1 == "8" || text1 == "9"
                || text1 == "." || e.KeyChar == 8)
            {
                // strPrice is the text as it would be after the key. Backspace at position 0
                // removes only the selection; elsewhere it removes the character before the caret
                // together with the selection. Other keys replace the selection.
                string strPrice = string.Empty;
                if (e.KeyChar == 8)
                {
                    if (this.txtPayInput.SelectionStart == 0)
                    {
                        strPrice = txtPayInput.Text.Substring(this.txtPayInput.SelectionLength, this.txtPayInput.Text.Length - this.txtPayInput.SelectionLength);
                    }
                    else
                    {
                        strPrice = this.txtPayInput.Text.Substring(0, (this.txtPayInput.SelectionStart - 1)) +
                        this.txtPayInput.Text.Substring(this.txtPayInput.SelectionStart + this.txtPayInput.SelectionLength, this.txtPayInput.Text.Length - this.txtPayInput.SelectionStart - this.txtPayInput.SelectionLength);
                    }
                }
                else
                {
                    strPrice = this.txtPayInput.Text.Substring(0, (this.txtPayInput.SelectionStart)) + e.KeyChar.ToString() +
                        this.txtPayInput.Text.Substring(this.txtPayInput.SelectionStart + this.txtPayInput.SelectionLength, this.txtPayInput.Text.Length - this.txtPayInput.SelectionStart - this.txtPayInput.SelectionLength);
                }
                // A leading zero must be followed by '.': "05" is dropped, while "0.5" is kept.
                if (strPrice.Length >= 2 && strPrice.Substring(0, 1) == "0" && strPrice.Substring(1, 1) != ".")
                {
                    e.Handled = true;
                    return;
                }
                else if (SIString.TryDec(strPrice) == 0)
                {
                    // Text that TryDec reads as zero is kept only if it consists of '0' and '.'
                    // alone, e.g. "0.0", or the empty box after a backspace; other text with a
                    // zero value is dropped.
                    bool bZero = true;
                    for (int i = 0; i < strPrice.Length; i++)
                    {
                        if ((strPrice.Substring(i, 1) != ".") && (strPrice.Substring(i, 1) != "0"))
                        {
                            bZero = false;
                            break;
                        }
                    }
                    if (!bZero)
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            else
            {
                // Letters, signs and every other character are dropped, so typing can only add
                // digits and '.', or delete with backspace.
                e.Handled = true;
            }
        }
    }
}
