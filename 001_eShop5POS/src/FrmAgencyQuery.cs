using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 旅行社选择：按关键字查后台旅行社，确定后 agencyStr 为 "[编码]名称"
    /// </summary>
    public partial class FrmAgencyQuery : FrmBase
    {
        public string agencyStr;

        /// <summary>
        /// 只列一级旅行社（选上级旅行社时）
        /// </summary>
        private bool _oneLevel;

        public FrmAgencyQuery()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        /// <summary>
        /// 以录入的内容作关键字打开
        /// </summary>
        public FrmAgencyQuery(string keyword) : this()
        {
            txtKeyword.Text = keyword;
        }

        public FrmAgencyQuery(bool oneLevel) : this()
        {
            _oneLevel = oneLevel;
        }

        private void FrmAgencyQuery_Load(object sender, EventArgs e)
        {
            dgvList.AutoGenerateColumns = false;
            AddColumn("agency_no", "旅行社编码", 100);
            AddColumn("agency_name", "旅行社名称", 180);
            AddColumn("contact_person", "联系人", 90);
            AddColumn("phone", "电话", 110);
            QueryList();
        }

        private void AddColumn(string name, string header, int width)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.DataPropertyName = name;
            col.HeaderText = header;
            col.Width = width;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvList.Columns.Add(col);
        }

        private string Cell(string name)
        {
            return Convert.ToString(dgvList.CurrentRow.Cells[name].Value).Trim();
        }

        /// <summary>
        /// 后台查询失败时返回 null，与查无数据一样清空列表
        /// </summary>
        private void QueryList()
        {
            try
            {
                DataTable dt = RetailGlobal.ServerBll.GetAgencyList(txtKeyword.Text.Trim(), RetailGlobal.CashierNo, _oneLevel);
                dgvList.DataSource = dt != null && dt.Rows.Count > 0 ? dt : null;
                if (dgvList.DataSource != null)
                {
                    dgvList.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryList();
        }

        private void txtKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                QueryList();
                e.SuppressKeyPress = true;
            }
        }

        private void SelectRow()
        {
            if (dgvList.CurrentRow == null)
            {
                MessageBox.Show("请选择旅行社!", RetailGlobal.AppTitle);
                return;
            }
            agencyStr = "[" + Cell("agency_no") + "]" + Cell("agency_name");
            this.DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectRow();
        }

        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                SelectRow();
            }
        }

        private void FrmAgencyQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    txtKeyword.Focus();
                    break;
                case Keys.F2:
                    QueryList();
                    break;
                case Keys.Enter:
                    if (!txtKeyword.Focused)
                    {
                        SelectRow();
                        e.SuppressKeyPress = true;
                    }
                    break;
            }
        }
    }
}
