using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 多选类别、品牌或计次项目：勾选的编码在 ItemList
    /// </summary>
    public partial class FrmMultiSelect : FrmBase
    {
        private readonly MultiType _type;
        private readonly List<string> _itemList = new List<string>();

        public FrmMultiSelect(MultiType type)
        {
            InitializeComponent();
            dgvList.AutoGenerateColumns = false;
            _type = type;
            switch (type)
            {
                case MultiType.Class:
                    lbTitle.Text = "选择类别";
                    break;
                case MultiType.Brand:
                    lbTitle.Text = "选择品牌";
                    break;
                case MultiType.Jici:
                    lbTitle.Text = "选择计次项目";
                    break;
            }
        }

        public List<string> ItemList
        {
            get { return _itemList; }
        }

        private void FrmMultiSelect_Shown(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = null;
                switch (_type)
                {
                    case MultiType.Class:
                        dt = RetailGlobal.Bll.GetAllCls("");
                        break;
                    case MultiType.Brand:
                        dt = RetailGlobal.Bll.GetItemBrand();
                        break;
                    case MultiType.Jici:
                        dt = RetailGlobal.ServerBll.GetJiCiType();
                        break;
                }
                if (dt != null && dt.Columns.Count > 1)
                {
                    colCode.DataPropertyName = dt.Columns[0].ColumnName;
                    colName.DataPropertyName = dt.Columns[1].ColumnName;
                    dgvList.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            dgvList.Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Space && dgvList.CurrentRow != null)
            {
                DataGridViewCell cell = dgvList.CurrentRow.Cells["colChk"];
                cell.Value = !Convert.ToBoolean(cell.Value ?? false);
                return true;
            }
            if (keyData == Keys.Enter)
            {
                btnOk_Click(null, null);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            dgvList.EndEdit();
            _itemList.Clear();
            foreach (DataGridViewRow row in dgvList.Rows)
            {
                if (Convert.ToBoolean(row.Cells["colChk"].Value ?? false))
                {
                    _itemList.Add(SIString.TryStr(row.Cells["colCode"].Value).Trim());
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
