/*
 * Collects a card or voucher number, a memo and, in the amount overload, a payment amount, then
 * hands them back through read-only properties. Callers build the form with one of two
 * constructors and show it. After it closes they read IsCancel first, because only a completed OK
 * path clears it and fills ReturnId, ReturnMemo and payAmt. btnOk_Click also steps focus from the
 * number box to the memo and on to the amount before any validation runs. The KeyDown handler maps
 * Enter, Escape, F6, F8, F9 and R onto focus moves or that same click path. For "CRD" payments, a
 * reflected boolean flag from SIEnvironment and RetailGlobal.Va25 decide whether an extra
 * confirmation and the alternate key map apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;


namespace eShop5POS
{
    public class FrmPayCardNoNew : FrmBase
    {
        #region 构造函数

        /// <summary>
        /// Set on activation and cleared in FormClosing; Deactivate sends the customer display
        /// clear command only while this flag is set.
        /// </summary>
        bool _needSpecial;
        public FrmMainNew _frmMain;
        private FrmMask _frmMask;
        /// <summary>
        /// Upper bound for the entered amount on CRD and CHQ payments; only the amount overload
        /// sets it, so it stays 0 otherwise.
        /// </summary>
        private decimal _NeedPay;

        // 设置界面标题
        public FrmPayCardNoNew(string title, string input, FrmMainNew frmMain = null)
        {
            this.InitializeComponent();
            this._frmMain = frmMain;

            this.lbTitle.Text = title;
            // Drops the last character of the caller's label and appends the F6 hotkey hint, so
            // "卡号：" becomes "卡号[F6]："; input must therefore be non-empty.
            this.lbInput.Text = input.Substring(0, input.Length - 1) + "[F6]：";
            // The memo label is built the same way from a localized string, with the F9 hint.
            this.lbMemo.Text = Language.GetString("#0550").Substring(0, Language.GetString("#0550").Length - 1) + "[F9]：";

            _returnText = "";
            _isCancel = true;
            // With the amount row hidden, btnOk_Click skips the amount read and payAmt stays 0;
            // _curPayway also stays empty, so the CRD and CHQ checks never run.
            this.lbAmt.Visible = false;
            this.tBxAmt.Visible = false;

        }

        /// <summary>
        /// 重载查看支付金额
        /// </summary>
        public FrmPayCardNoNew(string title, string input, decimal payAmt, FrmMainNew frmMain = null, string payWay = "")
        {
            this.InitializeComponent();
            this._frmMain = frmMain;
            // The amount overload removes the window's control box, so the form closes through its
            // buttons or Escape.
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.lbTitle.Text = title;
            this.lbInput.Text = input.Substring(0, input.Length - 1) + "[F6]：";
            this.lbMemo.Text = Language.GetString("#0550").Substring(0, Language.GetString("#0550").Length - 1) + "[F9]：";
            _returnText = "";
            _isCancel = true;
            _NeedPay = payAmt;
            this.lbAmt.Visible = true;
            this.tBxAmt.Visible = true;
            this._curPayway = payWay;

            // When ControlShowPayAmt is off, CRD and CHQ start at 0.00 so the cashier must type
            // the amount; other pay ways prefill the amount due, formatted with PosSaleAmtPoint.
            // CRD also relabels OK to show the R hotkey that KeyDown maps to OK.
            if (payWay == "CRD" && !RetailGlobal.ControlShowPayAmt)
            {
                this.tBxAmt.Text = "0.00";
                btnOk.Text = "确认(R)";
            }
            else if (payWay == "CHQ" && !RetailGlobal.ControlShowPayAmt)
            {
                this.tBxAmt.Text = "0.00";
            }
            else
                this.tBxAmt.Text = payAmt.ToString(RetailGlobal.PosSaleAmtPoint);


        }

        #endregion

        #region 属性

        // 输入文字
        private string _returnText = "";
        /// <summary>
        /// Trimmed number text, passed through SIString.ToDBC on every read; empty until OK
        /// succeeds.
        /// </summary>
        public string ReturnId
        {
            get { return SIString.ToDBC(_returnText); }
        }

        private string _curPayway = "";
        private string _returnMemo = "";


        public string ReturnMemo
        {
            get { return _returnMemo; }
        }
        private decimal _payAmt;
        /// <summary>
        /// Amount parsed from the amount box on OK; stays 0 when the box is hidden.
        /// </summary>
        public decimal payAmt
        {
            get { return _payAmt; }
        }


        // 没有点击[取消]
        private bool _isCancel = true;
        /// <summary>
        /// True from construction until btnOk_Click completes; Escape, Cancel or any other close
        /// leaves it true.
        /// </summary>
        public bool IsCancel
        {
            get { return _isCancel; }
        }

        #endregion


        #region 初始化

        /// <summary>
        /// 显示，自动获得焦点
        /// </summary>
        private void FrmPayCardNoNew_Load(object sender, EventArgs e)
        {
            // With RightOtherPay off the form is centered. Otherwise it sits flush with the right
            // edge of the working area, a fifth of the spare height down: a 1080-high area and a
            // 450-high form give Y = (1080 - 450) / 5 = 126.
            if (!RetailGlobal.RightOtherPay)
            {
                StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                StartPosition = FormStartPosition.Manual;
                Point p = new Point(1, 1);
                p.X = System.Windows.Forms.SystemInformation.WorkingArea.Width - this.Width;
                p.Y = (System.Windows.Forms.SystemInformation.WorkingArea.Height - this.Height) / 5;
                Location = p;
            }

            // Clears any designer text, so the number box starts empty and focused.
            this.tbxInput.Text = "";
            this.tbxInput.Focus();
            this.tbxInput.SelectAll();
        }

        #endregion


        #region 按键

        //确定
        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult;

            // From the number box, OK acts as a step: an empty number needs a Yes confirmation,
            // then focus moves to the memo.
            if (tbxInput.Focused)
            {
                if (String.IsNullOrEmpty(tbxInput.Text.Trim()))
                {
                    dialogResult = MessageBox.Show(lbInput.Text + "信息为空，确定要进行付款？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult != DialogResult.Yes)
                    {
                        tbxInput.Focus();
                        return;
                    }  
                }
                tbxMemo.Focus();

            }
            // Because focus was just moved to the memo, a press from the number box also lands
            // here, moves on to the amount and returns. Validation only runs when OK is pressed
            // with neither text box focused.
            if (tbxMemo.Focused)
            {
                tBxAmt.Focus();
                return;
            }

            // BankRequireCardNo makes the number mandatory for every pay way, even after the Yes
            // to an empty number above.
            if (RetailGlobal.BankRequireCardNo)
            {
                if (this.tbxInput.Text == null || this.tbxInput.Text.Trim() == "")
                {
                    MessageBox.Show("请输入银行卡号或信用卡号！", RetailGlobal.AppTitle);
                    return;
                }
            }

            string msg = string.Empty;
            // Each box is checked by IsOverChar with its Tag as the field name and its MaxLength;
            // a true result shows msg and keeps the form open.
            if (Commen.CommonMethod.IsOverChar(tbxInput.Text.Trim(), tbxInput.Tag.ToString(), tbxInput.MaxLength, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }

            msg = string.Empty;
            if (Commen.CommonMethod.IsOverChar(tbxMemo.Text.Trim(), tbxMemo.Tag.ToString(), tbxMemo.MaxLength, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }


            // For CRD and CHQ the amount must parse and may not exceed _NeedPay: 120.00 against
            // 100 due is refused and reselected, while an equal amount passes.
            if (_curPayway == "CRD" || _curPayway == "CHQ")
            {
                decimal enteredAmt;
                if (!decimal.TryParse(tBxAmt.Text.Trim(), out enteredAmt))
                {
                    tBxAmt.SelectAll();
                    return;
                }
                if (enteredAmt > _NeedPay)
                {
                    MessageBox.Show("付款金额不能大于待付金额" + _NeedPay.ToString() + "！", RetailGlobal.AppTitle);
                    tBxAmt.SelectAll();
                    return;
                }

            }

            // For CRD, when the reflected flag is false and Va25 is off, the cashier must confirm
            // the amount; No is the default button.
            if (_curPayway == "CRD" && !ShowWGForm() && !RetailGlobal.Va25)
            {
                dialogResult = MessageBox.Show("请确定是否使用银行卡付款" + this.tBxAmt.Text.Trim() + "元？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                if (dialogResult == DialogResult.No)
                {
                    return;
                }
            }

            // The texts are stored before the amount check, so an empty amount returns with
            // ReturnId and ReturnMemo set but IsCancel still true.
            _returnText = tbxInput.Text.Trim();
            _returnMemo = tbxMemo.Text.Trim();

            if (tBxAmt.Visible)
            {
                if (tBxAmt.Text.Trim() == "")
                {
                    return;
                }

                // For pay ways other than CRD and CHQ, this is the only parse of the amount.
                _payAmt = Convert.ToDecimal(tBxAmt.Text.Trim());
            }

            // Only this line clears the cancel flag, which callers read to decide whether to use
            // the returned values.
            _isCancel = false;
            this.Close();
        }

        // 取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here leaves IsCancel true; the button also carries DialogResult.Cancel and
            // is the form's CancelButton.
            this.Close();
        }


        //控制只能输入数字和'.'
        private void tBxAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, control keys such as Backspace, and a single '.'; other
            // punctuation and symbols are dropped. Typing "12.5." rejects the second dot, because
            // LastIndexOf finds the first.
            if (!char.IsNumber(e.KeyChar) && !char.IsPunctuation(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            if (char.IsPunctuation(e.KeyChar))
            {
                if (e.KeyChar == '.')
                {
                    if (((TextBox)sender).Text.LastIndexOf('.') != -1)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        #endregion

        private void FrmPayCardNo_Activated(object sender, EventArgs e)
        {
            // Activation closes the IME on the number and amount boxes, arms the display-clear
            // flag, and asks the main form to refresh its total when one was passed.
            tbxInput.ImeMode = ImeMode.Close;
            this.tBxAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            _needSpecial = true;
            if (_frmMain != null)
            {
                _frmMain.SetTotalAmt();
            }

        }

        private void keyBoard1_Click(object sender, EventArgs e)
        {
            // A click on the on-screen keypad returns focus to the number box.
            this.tbxInput.Focus();
        }

        /// <summary>
        /// Defaults to true. It reads the non-public instance fields of SIEnvironment.Instance
        /// through reflection and takes the first one carrying an attribute derived from
        /// EvnInfoHelperAttribute. It returns that field's value only when the field is a Boolean.
        /// Otherwise, or when any step throws, the empty catch leaves true.
        /// </summary>
        private bool ShowWGForm()
        {
            bool isD = true;

            try
            {

                FieldInfo[] fs = Commen.SIEnvironment.Instance.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

                var pros = fs.Where(t => t.GetCustomAttributesData().Any(a => typeof(Commen.EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType)));

                FieldInfo res = pros.FirstOrDefault();

                if (res.FieldType.Name.Equals("Boolean"))
                {
                    isD = (bool)res.GetValue(Commen.SIEnvironment.Instance);
                }
            }
            catch { }
            return isD;

        }


        private void FrmPayCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Uses the same condition as the confirmation in btnOk_Click, reevaluated through
            // reflection on every key. Here Enter cycles number, amount, memo, amount and never
            // submits. R calls btnOk_Click from any focused field, because KeyPreview sends keys
            // to the form first.
            if (this._curPayway == "CRD" && !ShowWGForm() && !RetailGlobal.Va25)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        {
                            if (tbxInput.Focused)
                            {
                                tBxAmt.Focus();
                                break;
                            }
                            else if (tBxAmt.Focused)
                            {
                                tbxMemo.Focus();
                                break;
                            }
                            else if (tbxMemo.Focused)
                            {
                                tBxAmt.Focus();
                                break;
                            }

                            break;
                        }
                    case Keys.Escape:
                        Close();
                        break;
                    case Keys.F6:
                        tbxInput.Focus();
                        break;
                    case Keys.F8:
                        tBxAmt.Focus();
                        break;
                    case Keys.F9:
                        tbxMemo.Focus();
                        break;
                    case Keys.F7:
                        break;
                    case Keys.R:
                        btnOk_Click(null, null);
                        break;
                }
            }
            else
            {
                //确定键直接付款时，F7支付按钮就不响应了。
                switch (e.KeyCode)
                {
                    // In the other map, Enter in the number box moves to the amount. Elsewhere it
                    // calls btnOk_Click, which itself steps from the memo to the amount when the
                    // memo has focus. F7 does nothing in either map.
                    case Keys.Return:
                        {
                            if (tbxInput.Focused)
                            {
                                tBxAmt.Focus();
                                break;
                            }
                            btnOk_Click(null, null);
                            break;
                        }
                    case Keys.Escape:
                        Close();
                        break;
                    case Keys.F6:
                        tbxInput.Focus();
                        break;
                    case Keys.F8:
                        tBxAmt.Focus();
                        break;
                    case Keys.F9:
                        tbxMemo.Focus();
                        break;
                    case Keys.F7:
                        break;
                }
            }
        }

        private void FrmPayCardNo_Deactivate(object sender, EventArgs e)
        {
            if (_needSpecial)
            {
                // Clears the customer display for the pay state when the form loses activation
                // while open.
                RetailGlobal.PosDisplay.SendClearCmd(PosOpState.PAY);
            }
        }

        private void FrmPayCardNo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disarms the display clear once closing starts, then closes the mask form if one was
            // set.
            _needSpecial = false;
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        private void tBxAmt_Enter(object sender, EventArgs e)
        {
            // Entering or clicking the amount selects its whole text, so typing replaces it.
            this.tBxAmt.Focus();
            this.tBxAmt.SelectAll();

        }

        private void tBxAmt_MouseClick(object sender, MouseEventArgs e)
        {
            this.tBxAmt.Focus();
            this.tBxAmt.SelectAll();
        }

        #region 窗体设计

        private System.ComponentModel.IContainer components;
        private TextBoxEx tbxInput;
        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnOk;
        private System.Windows.Forms.Label lbInput;
        private System.Windows.Forms.Label lbMemo;
        private System.Windows.Forms.TextBox tbxMemo;
        private System.Windows.Forms.TextBox tBxAmt;
        private System.Windows.Forms.Label lbAmt;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle lbTitle;
        private SmartNumKeyBoard_64x64 smartNumKeyBoard_64x641;
        private System.Windows.Forms.Label label1;
        private PanelExt panelExt1;
        private PictureBoxEx pictureBoxEx4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The number box lowercases its input, and the number and memo are
        /// capped at 60 and 40 characters, the same limits IsOverChar receives. KeyPreview lets the
        /// form's KeyDown handler see keys before the focused box does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPayCardNo));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelExt1 = new PanelExt(this.components);
            this.pictureBoxEx4 = new PictureBoxEx(this.components);
            this.lbTitle = new LabelTitle(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new SmartButton_Cancel();
            this.btnOk = new SmartButton_OK();
            this.smartNumKeyBoard_64x641 = new SmartNumKeyBoard_64x64();
            this.lbInput = new System.Windows.Forms.Label();
            this.tBxAmt = new System.Windows.Forms.TextBox();
            this.tbxInput = new TextBoxEx(this.components);
            this.lbAmt = new System.Windows.Forms.Label();
            this.lbMemo = new System.Windows.Forms.Label();
            this.tbxMemo = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panelExt1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelExt1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.smartNumKeyBoard_64x641);
            this.panel1.Controls.Add(this.lbInput);
            this.panel1.Controls.Add(this.tBxAmt);
            this.panel1.Controls.Add(this.tbxInput);
            this.panel1.Controls.Add(this.lbAmt);
            this.panel1.Controls.Add(this.lbMemo);
            this.panel1.Controls.Add(this.tbxMemo);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(586, 434);
            this.panel1.TabIndex = 9;
            // 
            // panelExt1
            // 
            this.panelExt1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.panelExt1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelExt1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelExt1.Controls.Add(this.pictureBoxEx4);
            this.panelExt1.Controls.Add(this.lbTitle);
            this.panelExt1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExt1.Location = new System.Drawing.Point(0, 0);
            this.panelExt1.Name = "panelExt1";
            this.panelExt1.Size = new System.Drawing.Size(586, 54);
            this.panelExt1.TabIndex = 12;
            // 
            // pictureBoxEx4
            // 
            this.pictureBoxEx4.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_sixunpaylogo;
            this.pictureBoxEx4.Location = new System.Drawing.Point(4, 17);
            this.pictureBoxEx4.Name = "pictureBoxEx4";
            this.pictureBoxEx4.Size = new System.Drawing.Size(85, 20);
            this.pictureBoxEx4.TabIndex = 1;
            this.pictureBoxEx4.TabStop = false;
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(586, 54);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "<卡(券)>付款";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(0, 357);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(586, 1);
            this.label1.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(450, 372);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 44);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(309, 372);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 44);
            this.btnOk.TabIndex = 8;
            this.btnOk.TabStop = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // smartNumKeyBoard_64x641
            // 
            this.smartNumKeyBoard_64x641.Location = new System.Drawing.Point(300, 60);
            this.smartNumKeyBoard_64x641.Name = "smartNumKeyBoard_64x641";
            this.smartNumKeyBoard_64x641.Size = new System.Drawing.Size(280, 284);
            this.smartNumKeyBoard_64x641.TabIndex = 7;
            this.smartNumKeyBoard_64x641.Click += new System.EventHandler(this.keyBoard1_Click);
            // 
            // lbInput
            // 
            this.lbInput.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInput.Location = new System.Drawing.Point(13, 60);
            this.lbInput.Name = "lbInput";
            this.lbInput.Size = new System.Drawing.Size(77, 22);
            this.lbInput.TabIndex = 1;
            this.lbInput.Text = "券号[F6]：";
            this.lbInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tBxAmt
            // 
            this.tBxAmt.Font = new System.Drawing.Font("宋体", 28F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tBxAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.tBxAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tBxAmt.Location = new System.Drawing.Point(42, 174);
            this.tBxAmt.Name = "tBxAmt";
            this.tBxAmt.Size = new System.Drawing.Size(231, 50);
            this.tBxAmt.TabIndex = 4;
            this.tBxAmt.Text = "139.00";
            this.tBxAmt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tBxAmt_MouseClick);
            this.tBxAmt.Enter += new System.EventHandler(this.tBxAmt_Enter);
            this.tBxAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tBxAmt_KeyPress);
            // 
            // tbxInput
            // 
            this.tbxInput.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tbxInput.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxInput.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxInput.Location = new System.Drawing.Point(42, 85);
            this.tbxInput.MaxLength = 60;
            this.tbxInput.Name = "tbxInput";
            this.tbxInput.Size = new System.Drawing.Size(231, 35);
            this.tbxInput.TabIndex = 2;
            this.tbxInput.Tag = "券号";
            this.tbxInput.Text = "1233333333333333";
            this.tbxInput.TextMargin = new System.Windows.Forms.Padding(0, -6, 0, 0);
            // 
            // lbAmt
            // 
            this.lbAmt.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAmt.Location = new System.Drawing.Point(13, 149);
            this.lbAmt.Name = "lbAmt";
            this.lbAmt.Size = new System.Drawing.Size(77, 22);
            this.lbAmt.TabIndex = 3;
            this.lbAmt.Text = "金额[F8]：";
            this.lbAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMemo
            // 
            this.lbMemo.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMemo.Location = new System.Drawing.Point(13, 245);
            this.lbMemo.Name = "lbMemo";
            this.lbMemo.Size = new System.Drawing.Size(77, 22);
            this.lbMemo.TabIndex = 5;
            this.lbMemo.Text = "备注[F9]：";
            this.lbMemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxMemo
            // 
            this.tbxMemo.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxMemo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxMemo.Location = new System.Drawing.Point(42, 270);
            this.tbxMemo.MaxLength = 40;
            this.tbxMemo.Multiline = true;
            this.tbxMemo.Name = "tbxMemo";
            this.tbxMemo.Size = new System.Drawing.Size(231, 60);
            this.tbxMemo.TabIndex = 6;
            this.tbxMemo.Tag = "备注";
            // 
            // FrmPayCardNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmPayCardNo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Activated += new System.EventHandler(this.FrmPayCardNo_Activated);
            this.Deactivate += new System.EventHandler(this.FrmPayCardNo_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPayCardNo_FormClosing);
            this.Load += new System.EventHandler(this.FrmPayCardNoNew_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayCardNo_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelExt1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
