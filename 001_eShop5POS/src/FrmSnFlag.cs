using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 录入商品序列号：确定返回OK，不录入返回No，取消返回Cancel
    /// </summary>
    public partial class FrmSnFlag : FrmBase
    {
        private string _itemSn = string.Empty;

        public FrmSnFlag(string itemNo, string itemName, PosSaleWay saleWay, string srcFlowNo)
        {
            InitializeComponent();
            lblItem.Text = string.Format("商品：[{0}]{1}", itemNo, itemName);
            lblWay.Text = saleWay == PosSaleWay.Return
                ? "退货" + (string.IsNullOrEmpty(srcFlowNo) ? "" : "  原单号：" + srcFlowNo)
                : "销售";
        }

        public string ItemSn
        {
            get { return _itemSn; }
        }

        private void FrmSnFlag_Shown(object sender, EventArgs e)
        {
            txtSn.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtSn.Text.Trim() == "")
            {
                MessageBox.Show("请输入序列号！", RetailGlobal.AppTitle);
                txtSn.Focus();
                return;
            }
            _itemSn = txtSn.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void FrmSnFlag_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                DialogResult = DialogResult.No;
            }
        }
    }
}
