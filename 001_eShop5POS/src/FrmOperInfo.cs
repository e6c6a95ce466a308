using System;
using eShop5POS.MODEL;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 选择收银员，SelectedItem：key 编号，value 姓名
    /// </summary>
    public partial class FrmOperInfo : FrmBase
    {
        private KeyValuePair<string> _selectedItem;

        public FrmOperInfo()
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
        }

        public KeyValuePair<string> SelectedItem
        {
            get { return _selectedItem; }
        }

        private void FrmOperInfo_Shown(object sender, EventArgs e)
        {
            try
            {
                dgvList.DataSource = RetailGlobal.Bll.GetCashierInfo(RetailGlobal.BranchNo);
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
            _selectedItem = new KeyValuePair<string>
            {
                key = SIString.TryStr(dgvList.CurrentRow.Cells["colOperId"].Value).Trim(),
                value = SIString.TryStr(dgvList.CurrentRow.Cells["colOperName"].Value).Trim()
            };
            DialogResult = DialogResult.OK;
        }
    }
}
