using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 付款界面改价，可选按单价或按小计改：EnumChgPriceType 返回所选方式
    /// </summary>
    public partial class FrmPriceInput1 : FrmBase
    {
        private readonly string _msg;
        private readonly string _itemName;
        private readonly string _salePrice;
        private readonly string _saleAmt;
        private decimal _returnNumber;

        /// <param name="msg">提示格式：{0}商品，{1}改价方式说明，{2}原价或原金额</param>
        public FrmPriceInput1(string title, string msg, string itemName, string salePrice, string saleAmt)
        {
            InitializeComponent();
            lbTitle.Text = string.IsNullOrEmpty(title) ? "改价" : title;
            _msg = msg;
            _itemName = itemName;
            _salePrice = salePrice;
            _saleAmt = saleAmt;
            rbSum.Checked = RetailGlobal.PosTotalPriceType == "1";
            rbMode_CheckedChanged(null, null);
        }

        public decimal ReturnNumber
        {
            get { return _returnNumber; }
        }

        public ChgPriceType EnumChgPriceType
        {
            get { return rbSum.Checked ? ChgPriceType.SumPrice : ChgPriceType.SinglePrice; }
        }

        private void rbMode_CheckedChanged(object sender, EventArgs e)
        {
            lblMsg.Text = rbSum.Checked
                ? string.Format(_msg, _itemName, "改小计金额，原金额为：", _saleAmt)
                : string.Format(_msg, _itemName, "改单价金额，原售价为：", _salePrice);
        }

        private void FrmPriceInput1_Shown(object sender, EventArgs e)
        {
            tbxInput.Focus();
        }

        private void FrmPriceInput1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                rbSingle.Checked = true;
            }
            else if (e.KeyCode == Keys.F3)
            {
                rbSum.Checked = true;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!decimal.TryParse(tbxInput.Text.Trim(), out _returnNumber))
            {
                MessageBox.Show("请输入正确的价格！", RetailGlobal.AppTitle);
                tbxInput.SelectAll();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
