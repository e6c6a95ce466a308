using System;
using eShop5POS.MODEL;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 选择本地付款方式，SelectedItem：key 编码，value 名称，hiddenObj 汇率
    /// </summary>
    public partial class FrmPayInfo : FrmBase
    {
        private KeyValuePair<decimal> _selectedItem;

        public FrmPayInfo()
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
        }

        public KeyValuePair<decimal> SelectedItem
        {
            get { return _selectedItem; }
        }

        private void FrmPayInfo_Shown(object sender, EventArgs e)
        {
            try
            {
                dgvList.DataSource = RetailGlobal.Bll.GetPaymentInfo("");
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
            _selectedItem = new KeyValuePair<decimal>
            {
                key = SIString.TryStr(dgvList.CurrentRow.Cells["colPayWay"].Value).Trim(),
                value = SIString.TryStr(dgvList.CurrentRow.Cells["colPayName"].Value).Trim(),
                hiddenObj = SIString.TryDec(dgvList.CurrentRow.Cells["colRate"].Value)
            };
            DialogResult = DialogResult.OK;
        }
    }
}
