using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 司机选择：按关键字查本店司机，确定后 driverStr 为 "[编码]名称"
    /// </summary>
    public partial class FrmDriverQuery : FrmBase
    {
        public string driverStr;

        public FrmDriverQuery()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        /// <summary>
        /// 以录入的内容作关键字打开
        /// </summary>
        public FrmDriverQuery(string keyword) : this()
        {
            txtKeyword.Text = keyword;
        }

        private void FrmDriverQuery_Load(object sender, EventArgs e)
        {
            dgvList.AutoGenerateColumns = false;
            AddColumn("driver_no", "司机编码", 100);
            AddColumn("driver_name", "司机名称", 140);
            AddColumn("phone", "电话", 110);
            AddColumn("car_number", "车牌号", 100);
            AddColumn("memo", "备注", 100);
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
                DataTable dt = RetailGlobal.ServerBll.GetDriverList(txtKeyword.Text.Trim(), RetailGlobal.BranchNo, RetailGlobal.CashierNo);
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
                MessageBox.Show("请选择司机!", RetailGlobal.AppTitle);
                return;
            }
            driverStr = "[" + Cell("driver_no") + "]" + Cell("driver_name");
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

        private void FrmDriverQuery_KeyDown(object sender, KeyEventArgs e)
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
