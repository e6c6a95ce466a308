/*
 * Collects a card or voucher number, an optional memo and, for split payments, an amount for one
 * payment line, then exposes them through read-only properties once the dialog closes. The caller
 * picks a constructor: the short one hides the amount box, while the split-payment one shows it
 * and takes the outstanding amount and a payment-way code. The OK button, the Enter key and, for
 * the CRD flow, the R key all go through btnOk_Click, which walks focus between fields before
 * validating. IsCancel stays true unless btnOk_Click gets all the way to Close, so the caller
 * should check it before reading the other properties.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;

namespace eShop5POS
{
    public partial class FrmPayCardNo : FrmBase
    {
        /// <summary>
        /// Set on activation and cleared when closing, so the deactivate handler sends the customer
        /// display clear command only while the dialog is live.
        /// </summary>
        private bool _needSpecial;
        public string ReturnId
        {
            get
            {
                // The trimmed number saved by btnOk_Click is passed through SIString.ToDBC on
                // every read; it is an empty string until OK succeeds.
                return SIString.ToDBC(_returnText);
            }
        }
        public string ReturnMemo
        {
            get
            {
                return _returnMemo;
            }
        }
        
        public decimal payAmt
        {
            get
            {
                // Only assigned when the amount box is visible, so with the short constructor this
                // stays 0.
                return _payAmt;
            }
        }

        public bool IsCancel
        {
            get
            {
                return _isCancel;
            }
        }

        private string _returnText = "";
        private string _curPayway = "";
        private string _returnMemo = "";
        private decimal _payAmt;
        /// <summary>
        /// Starts true and becomes false only on a successful OK; Escape, the Cancel button and any
        /// early return leave it true.
        /// </summary>
        private bool _isCancel = true;

        public FrmPayCardNo(string title, string input, FrmMain frmMain = null)
        {
            InitializeComponent();
            _frmMain = frmMain;
            lbTitle.Text = title;
            // Drops the caller's last character and appends the shortcut hint, e.g. "券号：" becomes
            // "券号[F6]："; an empty input string makes Substring throw.
            lbInput.Text = input.Substring(0, input.Length - 1) + "[F6]：";
            lbMemo.Text = Language.GetString("#0550").Substring(0, Language.GetString("#0550").Length - 1) + "[F9]：";
            _returnText = "";
            _isCancel = true;

            lbAmt.Visible = false;
            tBxAmt.Visible = false;
        }

        private FrmMask _frmMask;

        public FrmMain _frmMain;
        /// <summary>
        /// 多种付款方式专用
        /// </summary>
        public FrmPayCardNo(string title, string input, decimal payAmt, FrmMain frmMain = null, string payWay = "")
        {
            InitializeComponent();
            _frmMain = frmMain;

            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            lbTitle.Text = title;
            lbInput.Text = input.Substring(0, input.Length - 1) + "[F6]：";
            lbMemo.Text = Language.GetString("#0550").Substring(0, Language.GetString("#0550").Length - 1) + "[F9]：";
            _returnText = "";
            _isCancel = true;
            // Upper bound used by the CRD and CHQ amount check in btnOk_Click.
            this._NeedPay = payAmt;
            lbAmt.Visible = true;
            tBxAmt.Visible = true;
            this._curPayway = payWay;

            // When RetailGlobal.ControlShowPayAmt is off, CRD and CHQ start from 0.00 instead of
            // the outstanding amount; CRD also relabels OK to advertise the R shortcut handled in
            // the KeyDown handler.
            if (payWay == "CRD" && !RetailGlobal.ControlShowPayAmt)
            {
                this.tBxAmt.Text = "0.00";
                this.btnOk.Text = "确认(R)";
            }
            else if (payWay == "CHQ" && !RetailGlobal.ControlShowPayAmt)
            {
                this.tBxAmt.Text = "0.00";
            }
            else
            {
                // Otherwise shows the outstanding amount using the format string in
                // RetailGlobal.PosSaleAmtPoint.
                this.tBxAmt.Text = payAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            }
        }
        private decimal _NeedPay = 0;
        private void FrmPayCardNo_Load(object sender, EventArgs e)
        {
            if (!RetailGlobal.RightOtherPay)
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                this.StartPosition = FormStartPosition.Manual;
                // Docks the form to the right edge, a fifth of the way down the free height; with
                // a 1024x768 working area and this 600x450 form it lands at (424, 63).
                this.Location = new Point(SystemInformation.WorkingArea.Width - this.Width, (SystemInformation.WorkingArea.Height - this.Height) / 5);
            }
            // Clears the sample number left in the field by the designer before the cashier types.
            tbxInput.Text = "";
            tbxInput.Focus();
            tbxInput.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult tResult;

            // Enter on the number field lands here first: an empty number asks for confirmation,
            // and on Yes focus moves on to the memo field instead of submitting.
            if (this.tbxInput.Focused)
            {
                if (string.IsNullOrEmpty(this.tbxInput.Text.Trim()))
                {
                    tResult = MessageBox.Show(lbInput.Text + "信息为空，确定要进行付款？",
                        RetailGlobal.AppTitle,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (tResult != DialogResult.Yes)
                    {
                        tbxInput.Focus();
                        return;
                    }
                }

                this.tbxMemo.Focus();
            }

            // A press while the memo field has focus only advances to the amount box; validation
            // below runs only when neither earlier branch returns.
            if (this.tbxMemo.Focused)
            {
                this.tBxAmt.Focus();
                return;
            }

            if (RetailGlobal.BankRequireCardNo)
            {
                if (this.tbxInput.Text == null || this.tbxInput.Text.Trim() == "")
                {
                    MessageBox.Show("请输入银行卡号或信用卡号！", RetailGlobal.AppTitle);
                    return;
                }
            }

            string sErrInfo = string.Empty;

            // Rejects the number or memo when CommonMethod.IsOverChar reports it exceeds the
            // field's MaxLength (60 and 40), showing the message it fills in.
            if (CommonMethod.IsOverChar(this.tbxInput.Text.Trim(), this.tbxInput.Tag.ToString(), this.tbxInput.MaxLength, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo, RetailGlobal.AppTitle);
                return;
            }

            sErrInfo = string.Empty;
            if (CommonMethod.IsOverChar(this.tbxMemo.Text.Trim(), this.tbxMemo.Tag.ToString(), this.tbxMemo.MaxLength, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo, RetailGlobal.AppTitle);
                return;
            }

            if (_curPayway == "CRD" || _curPayway == "CHQ")
            {
                decimal inputAmt;
                // Only CRD and CHQ cap the amount: with 139.00 outstanding, typing 150 shows the
                // message and reselects the box; unparsable text passes here and is caught further
                // down.
                if (decimal.TryParse(tBxAmt.Text.Trim(), out inputAmt) && inputAmt > _NeedPay)
                {
                    MessageBox.Show("付款金额不能大于待付金额" + _NeedPay.ToString() + "！", RetailGlobal.AppTitle);
                    this.tBxAmt.SelectAll();
                    return;
                }
            }

            // For CRD, a final Yes/No confirmation with No preselected is shown only when both
            // ShowWGForm and RetailGlobal.Va25 are false.
            if (_curPayway == "CRD" && !ShowWGForm() && !RetailGlobal.Va25)
            {
                tResult = MessageBox.Show("请确定是否使用银行卡付款" + tBxAmt.Text.Trim() + "元？",
                RetailGlobal.AppTitle,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Asterisk,
                MessageBoxDefaultButton.Button2);

                if (tResult == DialogResult.No || tResult == DialogResult.Cancel || tResult == DialogResult.None)
                {
                    return;
                }
            }

            // Captured before the amount is parsed, so a blank or unparsable amount returns with
            // these already set while IsCancel stays true.
            _returnText = tbxInput.Text.Trim();
            _returnMemo = tbxMemo.Text.Trim();

            if (tBxAmt.Visible)
            {
                if (tBxAmt.Text.Trim() == "")
                {
                    return;
                }
                decimal parsedAmt;
                if (!decimal.TryParse(tBxAmt.Text.Trim(), out parsedAmt))
                {
                    this.tBxAmt.SelectAll();
                    return;
                }
                this._payAmt = parsedAmt;
            }
            _isCancel = false;
            Close();
        }

        /// <summary>
        /// Reads, by reflection, the first non-public instance field of SIEnvironment.Instance
        /// carrying an EvnInfoHelperAttribute or a subclass of it, and returns its value when it is
        /// Boolean. Any exception, including no matching field, is swallowed and the default true
        /// is returned.
        /// </summary>
        private bool ShowWGForm()
        {
            bool ShowWG = true;
            try
            {
                FieldInfo[] fieldHelp = SIEnvironment.Instance.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
                var tFinfo = fieldHelp.Where(t => t.GetCustomAttributesData().Any(a => typeof(EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType))).FirstOrDefault();

                if (tFinfo.FieldType.Name.Equals("Boolean"))
                {
                    ShowWG = Convert.ToBoolean(tFinfo.GetValue(SIEnvironment.Instance));
                }
            }
            catch
            {
            }
            return ShowWG;

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 只能输入数字或小数

        /// <summary>
        /// Lets through digits, control keys such as Backspace, and one decimal point; "12.5"
        /// followed by '.' is rejected, as are '-' and letters.
        /// </summary>
        private void tBxAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            //只能输入数字或小数
            if (!Char.IsNumber(e.KeyChar) && !Char.IsPunctuation(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            else
            {
                if (Char.IsPunctuation(e.KeyChar))
                {
                    if (e.KeyChar == '.')
                    {
                        if (((System.Windows.Forms.TextBox)sender).Text.LastIndexOf('.') != -1)
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
        }
        #endregion

        private void FrmPayCardNo_Activated(object sender, EventArgs e)
        {
            this.tbxInput.ImeMode = ImeMode.Close;
            this.tBxAmt.ImeMode = ImeMode.Close;
            // Arms the display clear in the deactivate handler and refreshes the main window's
            // total when a main form was supplied.
            this._needSpecial = true;
            if (this._frmMain != null) this._frmMain.SetTotalAmt();
        }

        private void keyBoard1_Click(object sender, EventArgs e)
        {
            // Returns focus to the number field after the on-screen keypad is clicked.
            tbxInput.Focus();
        }

        private void FrmPayCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Uses the same condition as the CRD confirmation in btnOk_Click, so that flow gets
            // its own key map, where R submits and Enter only moves between fields.
            if (_curPayway == "CRD" && !ShowWGForm() && !RetailGlobal.Va25)
            {                
                switch (e.KeyCode)
                {
                    case Keys.F7:
                        break;
                    case Keys.Enter:
                        {
                            if (this.tbxInput.Focused)
                            {
                                tBxAmt.Focus();
                                break;
                            }
                            else if (this.tBxAmt.Focus())
                            {
                                this.tbxMemo.Focus();
                                break;
                            }
                            else if (this.tbxMemo.Focus())
                            {
                                this.tBxAmt.Focus();
                                break;
                            }
                        }
                        break;
                    case Keys.Escape:
                        this.Close();
                        break;
                    case Keys.F6:
                        this.tbxInput.Focus();
                        break;
                    case Keys.F8:
                        this.tBxAmt.Focus();
                        break;
                    case Keys.F9:
                        this.tbxMemo.Focus();
                        break;
                    case Keys.R:
                        this.btnOk_Click(null, null);
                        break;
                }
            }
            else 
            {
                switch (e.KeyCode)
                {
                    // In the default map, Enter on the number field jumps to the amount box, and
                    // anywhere else it submits through btnOk_Click.
                    case Keys.Enter:
                        {
                            if (this.tbxInput.Focused)
                            {
                                tBxAmt.Focus();
                                break;
                            }
                            else
                            {
                                this.btnOk_Click(null, null);
                            }
                            break;
                        }
                    case Keys.Escape:
                        this.Close();
                        break;
                    case Keys.F6:
                        this.tbxInput.Focus();
                        break;
                    case Keys.F8:
                        this.tBxAmt.Focus();
                        break;
                    case Keys.F9:
                        this.tbxMemo.Focus();
                        break;
                    case Keys.F7:
                        break;
                }
            }
            

        }

        private void FrmPayCardNo_Deactivate(object sender, EventArgs e)
        {
            if (_needSpecial) RetailGlobal.PosDisplay.SendClearCmd(PosOpState.PAY);
        }

        private void FrmPayCardNo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleared first so the deactivation that follows closing does not send another display
            // clear.
            _needSpecial = false;
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        private void tBxAmt_Enter(object sender, EventArgs e)
        {
            tBxAmt.Focus();
            // Selecting everything on entry and on click lets a new amount overwrite the prefilled
            // one instead of appending to it.
            tBxAmt.SelectAll();
        }

        private void tBxAmt_MouseClick(object sender, MouseEventArgs e)
        {
            tBxAmt.Focus();
            tBxAmt.SelectAll();
        }
    }
}
