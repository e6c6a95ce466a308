using System;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 订金收取：输入客户信息和订金金额，确定后在 CusOrder
    /// </summary>
    public partial class FrmCustomerAmt : FrmBase
    {
        private t_rm_cusorder _cusOrder;

        public FrmCustomerAmt()
        {
            InitializeComponent();
        }

        public t_rm_cusorder CusOrder
        {
            get { return _cusOrder; }
        }

        private void FrmCustomerAmt_Shown(object sender, EventArgs e)
        {
            txtName.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal amt;
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("请输入客户名称！", RetailGlobal.AppTitle);
                txtName.Focus();
                return;
            }
            if (!decimal.TryParse(txtAmt.Text.Trim(), out amt) || amt <= 0)
            {
                MessageBox.Show("请输入正确的订金金额！", RetailGlobal.AppTitle);
                txtAmt.Focus();
                txtAmt.SelectAll();
                return;
            }
            _cusOrder = new t_rm_cusorder();
            _cusOrder.CusName = txtName.Text.Trim();
            _cusOrder.CusTel = txtTel.Text.Trim();
            _cusOrder.CusAddr = txtAddr.Text.Trim();
            _cusOrder.CusOrdAmt = amt;
            _cusOrder.Memo = txtMemo.Text.Trim();
            _cusOrder.OrdDate = RetailGlobal.DefDateTime;
            DialogResult = DialogResult.OK;
        }
    }
}
