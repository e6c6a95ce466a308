using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 选择门店，BranchNO 为选中的门店编号
    /// </summary>
    public partial class FrmBranchSelect : FrmBase
    {
        private string _branchNO = string.Empty;

        public FrmBranchSelect(int branchType)
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
        }

        public string BranchNO
        {
            get { return _branchNO; }
        }

        private void FrmBranchSelect_Shown(object sender, EventArgs e)
        {
            try
            {
                dgvList.DataSource = RetailGlobal.Bll.GetBranchInfo("");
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
            _branchNO = SIString.TryStr(dgvList.CurrentRow.Cells["colBranchNo"].Value).Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
