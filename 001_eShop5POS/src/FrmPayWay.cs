using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 其他付款方式输入付款金额(FrmPay/FrmMainNew 调用)：默认金额为剩余应付金额按汇率折算后的数，确定后在 ReturnMoney
    /// </summary>
    public partial class FrmPayWay : FrmBase
    {
        private decimal _returnMoney;

        /// <param name="payAmt">剩余应付金额</param>
        /// <param name="allPayAmt">含不可用其他方式付款部分的剩余金额</param>
        /// <param name="saleFlag">A 销售，B 退货</param>
        /// <param name="rate">付款方式汇率(外币金额×汇率=本币金额)</param>
        public FrmPayWay(string payWay, string payName, decimal payAmt, decimal allPayAmt, string saleFlag, decimal rate, bool isGZHK, FrmMain frmMain = null)
        {
            InitializeComponent();
            if (rate <= 0)
            {
                rate = 1;
            }
            lblPayName.Text = string.Format("付款方式：[{0}]{1}{2}", payWay, payName, saleFlag == "B" ? "  (退货)" : "");
            lblDue.Text = string.Format("剩余应付：{0}", payAmt.ToString("0.00"));
            tbxInput.Text = Math.Round(payAmt / rate, 2).ToString("0.00");
        }

        public decimal ReturnMoney
        {
            get { return _returnMoney; }
        }

        private void FrmPayWay_Shown(object sender, EventArgs e)
        {
            tbxInput.Focus();
            tbxInput.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!decimal.TryParse(tbxInput.Text.Trim(), out _returnMoney) || _returnMoney == 0)
            {
                MessageBox.Show("请输入正确的付款金额！", RetailGlobal.AppTitle);
                tbxInput.SelectAll();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
