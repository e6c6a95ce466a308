using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 选择商品批次(商品取自 FrmJCSelect._itemNo)，选中的批次号在 barcode
    /// </summary>
    public partial class FrmSheetBarCodeSelect : FrmBase
    {
        public static string barcode = string.Empty;

        public FrmSheetBarCodeSelect()
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
            lbTitle.Text = string.Format("选择批次 [{0}]{1}", FrmJCSelect._itemNo, FrmJCSelect._itemName);
        }

        private void FrmSheetBarCodeSelect_Shown(object sender, EventArgs e)
        {
            try
            {
                dgvList.DataSource = RetailGlobal.ServerBll.GetItemBarCodeInfo(FrmJCSelect._itemNo, string.Empty, FrmJCSelect._brachNo, true);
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
            barcode = SIString.TryStr(dgvList.CurrentRow.Cells["colBarcode"].Value).Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
