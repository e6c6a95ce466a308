/*
 * Shows a modal dialog in which the cashier types one decimal value whose kind depends on the
 * title: a coupon count starting at 1, a wallet payment or deposit capped at and starting from the
 * amount passed as text, or any other price or discount starting at 0.00. The constructors fill
 * the labels and the starting value, and Load, Activated, F6 and keypad clicks keep focus on the
 * input box. Enter or OK runs CheckPrice, which sets the cancel flag on any failure; FormClosing
 * reads that flag and blocks the close until a value passes or Cancel or Escape clears it.
 */
using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 输入价格
    /// </summary>
    public partial class FrmPriceInput : FrmBase
    {
        /// <summary>
        /// Upper limit for wallet modes, set from the constructor's text; stays 0 in other modes,
        /// where it is not checked.
        /// </summary>
        decimal _MaxReturnNum = 0.00M;

        private decimal _returnNumber = 0.00M;
        //2018-9-18 控制只有取消按钮才可取消
        private bool _isCancel;
        private FrmMask _frmMask;
        /// <summary>
        /// Read by the caller after an OK result; starts at 1.00 for coupon counts, the cap for
        /// wallet modes, otherwise 0.00.
        /// </summary>
        public decimal ReturnNumber
        {
            get
            {
                return _returnNumber;
            }
        }

        public bool IsCancel
        {
            get
            {
                return _isCancel;
            }
        }
        #region 构造函数
        public FrmPriceInput(string title, string text, string amt)
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;

            lbTitle.Text = title;
            
            // Drops the last character of text, e.g. "折扣值:" becomes "折扣值[F6]：", so text must not
            // be empty or Substring throws.
            lbText.Text = text.Substring(0, text.Length - 1) + "[F6]：";

            if (title.Contains("优惠券数量输入"))
            {
                this._returnNumber = 1.00M;
            }
            else if (title.Contains("零钱包付款") || title.Contains("零钱包存卡"))
            {
                // In wallet modes text carries the amount, not a label; decimal.Parse throws if it
                // is not a number, and the label is replaced below.
                this._MaxReturnNum = decimal.Parse(text.Trim());
                this._returnNumber = this._MaxReturnNum;
                lbText.Text = "金额[F6]：";
            }

            // Writes the starting value with its scale, e.g. 1.00M shows "1.00".
            tbxInput.Text = this._returnNumber.ToString();

            // The range hint is shown only when the label came out as the discount label.
            if (lbText.Text == "折扣值[F6]：")
            {
                lbl3.Visible = true;
            }
            // The original-amount tip appears only when amt is given.
            if (!string.IsNullOrEmpty(amt))
            {
                this.lblTip.Visible = true;
                this.lblTip.Text = string.Format("操作前原金额：  {0}", amt);
            }
        }

        /// <summary>
        /// Same setup as the other constructor, but the tip line always shows the item and its
        /// original price.
        /// </summary>
        public FrmPriceInput(string title, string text, string itemNo, string amt)
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
           
            lbTitle.Text = title;

            lbText.Text = text.Substring(0, text.Length - 1) + "[F6]：";

            if (title.Contains("优惠券数量输入"))
            {
                this._returnNumber = 1.00M;
            }
            else if (title.Contains("零钱包付款") || title.Contains("零钱包存卡"))
            {
                this._MaxReturnNum = decimal.Parse(text.Trim());
                this._returnNumber = this._MaxReturnNum;
                lbText.Text = "金额[F6]：";
            }
            if (lbText.Text == "折扣值[F6]：")
            {
                lbl3.Visible = true;
            }
            tbxInput.Text = this._returnNumber.ToString();

            this.lblTip.Visible = true;
            this.lblTip.Text = string.Format("{0}    原价：{1}", itemNo, amt);
        }
        #endregion

        private void FrmPriceInput_Load(object sender, EventArgs e)
        {
            // Selecting all lets the first keystroke replace the starting value.
            tbxInput.Focus();
            tbxInput.SelectAll();
           
        }

        private void FrmPriceInput_Activated(object sender, EventArgs e)
        {
            tbxInput.Focus();
        }

        private void keyBoard1_Click(object sender, EventArgs e)
        {
            // Returns focus to the input box after the on-screen keypad is clicked.
            tbxInput.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // On failure the button's own DialogResult still tries to close the form; FormClosing
            // stops it because CheckPrice set the cancel flag.
            bool flag = this.CheckPrice();
            if (flag)
            {
                _isCancel = false;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clearing the flag lets FormClosing allow the close.
            _isCancel = false;
            this.DialogResult = DialogResult.Cancel;
        }

        private void tbxInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bool flag = this.CheckPrice();
                if (flag)
                {
                    _isCancel = false;
                    this.DialogResult = DialogResult.OK;
                }
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                // With KeyPreview on, the form's KeyDown also handles Escape; running the cancel
                // twice sets the same values.
                btnCancel_Click(null, null);
            }
        }

        private void tbxInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the minus sign is suppressed, so negative values cannot be typed; digits and
            // other characters reach the box.
            if (!Char.IsNumber(e.KeyChar))
            {
                if (e.KeyChar == '-')
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 检查用户输入的价格
        /// </summary>
        /// <returns></returns>
        private bool CheckPrice()
        {
            if (string.IsNullOrEmpty(tbxInput.Text.Trim()))
            {
                MessageBox.Show("价格不能为空!", RetailGlobal.AppTitle);
                // Refills the empty box with zero in the configured price format.
                tbxInput.Text = 0.ToString(RetailGlobal.PosSalePrcPoint);
                tbxInput.SelectAll();
                _isCancel = true;
                return false;
                
            }

            // Text that is not a number, such as a lone "." or "1.2.3", is refused here.
            // The value is stored in ReturnNumber even when a later check rejects it.
            decimal parsed;
            if (!decimal.TryParse(tbxInput.Text.Trim(), out parsed))
            {
                MessageBox.Show("价格格式不正确，请重新输入！", RetailGlobal.AppTitle);
                tbxInput.SelectAll();
                _isCancel = true;
                return false;
            }
            _returnNumber = parsed;
            // 999999 passes; 999999.01 is refused and the box reset to 0.00.
            if (_returnNumber > 999999)
            {
                MessageBox.Show("价格值过大，请重新输入！", RetailGlobal.AppTitle);
                tbxInput.Text = "0.00";
                tbxInput.SelectAll();
                _isCancel = true;
                return false;
            }
            
            //2015-5-5 增加价格为0的控制
            if (_returnNumber == 0 && !RetailGlobal.IsSaleZeroPrice)
            {
                MessageBox.Show("不允许销售售价为零的商品，可在[销售设置]中进行配置!", RetailGlobal.AppTitle);
                _isCancel = true;
                return false;
            }
            if (lbTitle.Text.Contains("零钱包付款") || lbTitle.Text.Contains("零钱包存卡"))
            {
                // Example: with a cap of 50.00, entering 60 shows the message and returns false;
                // 50 passes.
                if (this._returnNumber > this._MaxReturnNum)
                {
                    MessageBox.Show("零钱金额不应大于" + this._MaxReturnNum.ToString(RetailGlobal.PosSaleAmtPoint), RetailGlobal.AppTitle);
                    _isCancel = true;
                    return false;
                }
            }

            return true;
        }

        private void FrmPriceInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.F6)
            {
                this.tbxInput.Focus();
                return;
            }
        }

        private void tbxInput_Enter(object sender, EventArgs e)
        {
            this.tbxInput.SelectAll();
        }

        private void FrmPriceInput_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                this._frmMask.Close();
            }
            // After a failed check any close attempt, including the OK button's, is cancelled
            // until a later check passes or Cancel clears the flag.
            if (this.IsCancel)
            {
                e.Cancel = true;
            }
        }
    }
}
