using System;
using System.Windows.Forms;
using EVMETOR.UnionPay;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 和包扫码付款前确认金额：修改后的金额写回 input.Amount
    /// </summary>
    public partial class FrmPayAmount : FrmBase
    {
        public BankParm input;

        public FrmPayAmount(string merName, BankParm input)
        {
            InitializeComponent();
            this.input = input;
            lblMer.Text = "商户：" + merName;
            tbxAmt.Text = input.Amount.ToString("0.00");
        }

        private void FrmPayAmount_Shown(object sender, EventArgs e)
        {
            tbxAmt.Focus();
            tbxAmt.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal amount;
            if (!decimal.TryParse(tbxAmt.Text.Trim(), out amount) || amount < 0)
            {
                MessageBox.Show("请输入正确的金额！", RetailGlobal.AppTitle);
                tbxAmt.SelectAll();
                return;
            }
            input.Amount = amount;
            DialogResult = DialogResult.OK;
        }
    }
}
