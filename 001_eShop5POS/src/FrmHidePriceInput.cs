using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 改价输入(设置了 PriceDiscount 时使用)：输入值以 PriceDiscount 标记开头或结尾时按折扣率(百分数)处理
    /// </summary>
    public partial class FrmHidePriceInput : FrmBase
    {
        private decimal _returnNumber;
        private bool _isHideRate;

        public FrmHidePriceInput(string title, string text, string amt)
        {
            InitializeComponent();
            lbTitle.Text = title;
            lbText.Text = text;
            tbxInput.Text = amt;
            if (!string.IsNullOrEmpty(amt))
            {
                lblTip.Visible = true;
                lblTip.Text = string.Format("操作前原金额：  {0}", amt);
            }
        }

        public FrmHidePriceInput(string title, string text, string itemNo, string amt) : this(title, text, amt)
        {
            lblTip.Visible = true;
            lblTip.Text = string.Format("{0}    原价：{1}", itemNo, amt);
        }

        public decimal ReturnNumber
        {
            get { return _returnNumber; }
        }

        /// <summary>
        /// 输入的是折扣率(如85表示85%)而不是金额
        /// </summary>
        public bool IsHideRate
        {
            get { return _isHideRate; }
        }

        private void FrmHidePriceInput_Shown(object sender, EventArgs e)
        {
            tbxInput.Focus();
            tbxInput.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string text = tbxInput.Text.Trim();
            string mark = RetailGlobal.PriceDiscount ?? "";
            _isHideRate = mark != "" && (text.StartsWith(mark) || text.EndsWith(mark));
            if (_isHideRate)
            {
                text = text.StartsWith(mark) ? text.Substring(mark.Length) : text.Substring(0, text.Length - mark.Length);
            }
            decimal value;
            if (!decimal.TryParse(text.Trim(), out value))
            {
                MessageBox.Show("请输入正确的数值！", RetailGlobal.AppTitle);
                tbxInput.SelectAll();
                return;
            }
            if (_isHideRate ? (value <= 0 || value > 100) : value > 999999)
            {
                MessageBox.Show(_isHideRate ? "折扣率应在0-100之间！" : "价格值过大，请重新输入！", RetailGlobal.AppTitle);
                tbxInput.SelectAll();
                return;
            }
            _returnNumber = value;
            DialogResult = DialogResult.OK;
        }
    }
}
