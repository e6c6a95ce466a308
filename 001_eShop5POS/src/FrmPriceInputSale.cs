using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 付款界面改价：输入新的单价或小计金额
    /// </summary>
    public partial class FrmPriceInputSale : FrmBase
    {
        private decimal _returnNumber;

        public FrmPriceInputSale(string title, string msg)
        {
            InitializeComponent();
            lbTitle.Text = title;
            lblMsg.Text = msg;
        }

        public decimal ReturnNumber
        {
            get { return _returnNumber; }
        }

        private void FrmPriceInputSale_Shown(object sender, EventArgs e)
        {
            tbxInput.Focus();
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
