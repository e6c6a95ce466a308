using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 按自编码选择商品：FrmSelectItem(编码)模糊查询，FrmSelectItem(编码, false)精确查询；未选择时 ReturnItemNo 为空
    /// </summary>
    public partial class FrmSelectItem : FrmBase
    {
        private readonly string _itemSubNo;
        private readonly bool _isLike;
        private string _returnItemNo = string.Empty;

        public FrmSelectItem(string itemSubNo) : this(itemSubNo, true)
        {
        }

        public FrmSelectItem(string itemSubNo, bool isLike)
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
            _itemSubNo = itemSubNo ?? "";
            _isLike = isLike;
            lbTitle.Text = string.Format("选择商品 [{0}]", _itemSubNo);
        }

        public string ReturnItemNo
        {
            get { return _returnItemNo; }
        }

        private void FrmSelectItem_Shown(object sender, EventArgs e)
        {
            try
            {
                dgvList.DataSource = _isLike
                    ? RetailGlobal.Bll.GetSelectItems(_itemSubNo)
                    : RetailGlobal.Bll.GetSelectItemsByitemSubNo(_itemSubNo);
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
            _returnItemNo = SIString.TryStr(dgvList.CurrentRow.Cells["colItemNo"].Value).Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
