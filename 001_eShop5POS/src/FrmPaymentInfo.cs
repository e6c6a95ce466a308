using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 选择服务器上的付款方式，pay_way 为“[编码]名称”
    /// </summary>
    public partial class FrmPaymentInfo : FrmBase
    {
        public string pay_way = string.Empty;

        public FrmPaymentInfo()
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
        }

        private void FrmPaymentInfo_Shown(object sender, EventArgs e)
        {
            try
            {
                dgvList.DataSource = RetailGlobal.ServerBll.GetPayWay("");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            dgvList.Focus();
        }

        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                btnOk_Click(null, null);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                btnOk_Click(null, null);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow == null)
            {
                return;
            }
            pay_way = "[" + SIString.TryStr(dgvList.CurrentRow.Cells["colPayWay"].Value).Trim() + "]" + SIString.TryStr(dgvList.CurrentRow.Cells["colPayName"].Value).Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
