using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 商品查询：按货号、名称、自编码查询本地商品，选中的货号在 itemF5
    /// </summary>
    public partial class FrmItemQuery : FrmBase
    {
        public string itemF5 = string.Empty;

        public FrmItemQuery() : this(string.Empty)
        {
        }

        public FrmItemQuery(string key)
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
            txtKey.Text = key;
        }

        private void FrmItemQuery_Shown(object sender, EventArgs e)
        {
            if (txtKey.Text.Trim() != "")
            {
                btnSearch_Click(null, null);
            }
            txtKey.Focus();
            txtKey.SelectAll();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                dgvList.DataSource = RetailGlobal.Bll.GetItemByItemsCondition(RetailGlobal.BranchNo, txtKey.Text.Trim());
                if (dgvList.Rows.Count > 0)
                {
                    dgvList.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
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
            if (keyData == Keys.F2 || (keyData == Keys.Enter && txtKey.Focused))
            {
                btnSearch_Click(null, null);
                return true;
            }
            if (keyData == Keys.Enter && dgvList.Focused)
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
            itemF5 = SIString.TryStr(dgvList.CurrentRow.Cells["colItemNo"].Value).Trim().ToUpper();
            DialogResult = DialogResult.OK;
        }
    }
}
