using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 畅销商品设置：维护本店的畅销商品按钮(t_sys_plukey_item)，保存后返回OK
    /// </summary>
    public partial class FrmSetupPopularGoods : FrmBase
    {
        private DataTable _dt;

        public FrmSetupPopularGoods()
        {
            InitializeComponent();
            dgvItem.AutoGenerateColumns = false;
        }

        private void FrmSetupPopularGoods_Load(object sender, EventArgs e)
        {
            _dt = RetailGlobal.Bll.GetPluKeyItem(RetailGlobal.StoreNo);
            dgvItem.DataSource = _dt;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (FrmItemSelect frm = new FrmItemSelect())
            {
                frm.ShowDialog();
                foreach (string itemNo in frm.ItemNoList)
                {
                    if (_dt.Select("item_no = '" + itemNo.Replace("'", "''") + "'").Length > 0)
                    {
                        continue;
                    }
                    DataRow row = _dt.NewRow();
                    row["branch_no"] = RetailGlobal.StoreNo;
                    row["item_no"] = itemNo;
                    row["item_name"] = RetailGlobal.Bll.GetItemName(itemNo);
                    row["memo"] = "";
                    _dt.Rows.Add(row);
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgvItem.CurrentRow != null)
            {
                dgvItem.Rows.Remove(dgvItem.CurrentRow);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            dgvItem.EndEdit();
            List<t_sys_plukey_item> list = new List<t_sys_plukey_item>();
            foreach (DataGridViewRow row in dgvItem.Rows)
            {
                t_sys_plukey_item item = new t_sys_plukey_item();
                item.branch_no = RetailGlobal.StoreNo;
                item.item_no = SIString.TryStr(row.Cells["colItemNo"].Value).Trim();
                item.item_name = SIString.TryStr(row.Cells["colItemName"].Value).Trim();
                item.memo = SIString.TryStr(row.Cells["colMemo"].Value).Trim();
                list.Add(item);
            }
            try
            {
                RetailGlobal.Bll.SetPluKeyItem(list);
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败：" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void FrmSetupPopularGoods_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    btnAdd_Click(null, null);
                    break;
                case Keys.F3:
                    btnDel_Click(null, null);
                    break;
                case Keys.F5:
                    btnOk_Click(null, null);
                    break;
            }
        }
    }
}
