using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 选择要获取设置的POS机，PosId 为门店编号+POS机号
    /// </summary>
    public partial class FrmPosSelect : FrmBase
    {
        private readonly DataTable _dt;
        private string _posId = string.Empty;

        public FrmPosSelect(DataTable dt)
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = true;
            _dt = dt;
        }

        public string PosId
        {
            get { return _posId; }
        }

        private void FrmPosSelect_Shown(object sender, EventArgs e)
        {
            try
            {
                dgvList.DataSource = _dt;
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
            DataRowView row = (DataRowView)dgvList.CurrentRow.DataBoundItem;
            string posId = SIString.TryStr(row[_dt.Columns.Contains("pos_id") ? "pos_id" : _dt.Columns[0].ColumnName]).Trim();
            _posId = _dt.Columns.Contains("branch_no") ? SIString.TryStr(row["branch_no"]).Trim() + posId : posId;
            DialogResult = DialogResult.OK;
        }
    }
}
