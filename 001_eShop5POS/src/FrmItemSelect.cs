using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 多选商品：勾选的货号在 ItemNoList，取消时为空
    /// </summary>
    public partial class FrmItemSelect : FrmBase
    {
        private readonly List<string> _itemNoList = new List<string>();

        public FrmItemSelect()
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
        }

        public List<string> ItemNoList
        {
            get { return _itemNoList; }
        }

        private void FrmItemSelect_Shown(object sender, EventArgs e)
        {
            txtKey.Focus();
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

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F2 || (keyData == Keys.Enter && txtKey.Focused))
            {
                btnSearch_Click(null, null);
                return true;
            }
            if (keyData == Keys.Space && dgvList.Focused && dgvList.CurrentRow != null)
            {
                DataGridViewCell cell = dgvList.CurrentRow.Cells["colChk"];
                cell.Value = !Convert.ToBoolean(cell.Value ?? false);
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
            dgvList.EndEdit();
            _itemNoList.Clear();
            foreach (DataGridViewRow row in dgvList.Rows)
            {
                if (Convert.ToBoolean(row.Cells["colChk"].Value ?? false))
                {
                    _itemNoList.Add(SIString.TryStr(row.Cells["colItemNo"].Value).Trim());
                }
            }
            if (_itemNoList.Count == 0 && dgvList.CurrentRow != null)
            {
                _itemNoList.Add(SIString.TryStr(dgvList.CurrentRow.Cells["colItemNo"].Value).Trim());
            }
            DialogResult = DialogResult.OK;
        }
    }
}
