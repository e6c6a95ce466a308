using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 确认付款金额，默认为剩余应付金额
    /// </summary>
    public partial class FrmPayConfirm : FrmBase
    {
        private decimal _returnMoney;

        public FrmPayConfirm(string payName, decimal payAmt)
        {
            InitializeComponent();
            lblPayName.Text = "付款方式：" + payName;
            tbxInput.Text = payAmt.ToString("0.00");
        }

        public decimal ReturnMoney
        {
            get { return _returnMoney; }
        }

        private void FrmPayConfirm_Shown(object sender, EventArgs e)
        {
            tbxInput.Focus();
            tbxInput.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!decimal.TryParse(tbxInput.Text.Trim(), out _returnMoney) || _returnMoney <= 0)
            {
                MessageBox.Show("请输入正确的付款金额！", RetailGlobal.AppTitle);
                tbxInput.SelectAll();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
