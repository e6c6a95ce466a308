using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 缴款单列表：按单号、审核状态和缴款日期查本店缴款单；新增、查看（修改、审核）经 FrmJKSheetDetail，未审核的单据可删除
    /// </summary>
    public partial class FrmJKSheet : FrmBase
    {
        public FrmJKSheet()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmJKSheet_Load(object sender, EventArgs e)
        {
            cboStatus.Items.AddRange(new object[] { "全部", "未审核", "已审核" });
            cboStatus.SelectedIndex = 1;
            dtpFrom.Value = DateTime.Today.AddDays(-7);
            dtpTo.Value = DateTime.Today;
            dgvList.AutoGenerateColumns = false;
            AddColumn("sheet_no", "单号", 160);
            AddColumn("payin_date", "缴款日期", 110);
            AddColumn("selldate", "销售日期", 110);
            AddColumn("sheet_amt", "缴款金额", 100);
            AddColumn("approve_flag", "审核状态", 80);
            AddColumn("oper_id", "操作员", 80);
            AddColumn("memo", "备注", 130);
            dgvList.CellFormatting += dgvList_CellFormatting;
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

        private void dgvList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvList.Columns[e.ColumnIndex].Name == "approve_flag" && e.Value != null)
            {
                e.Value = e.Value.ToString() == "0" ? "未审核" : "已审核";
                e.FormattingApplied = true;
            }
        }

        private void QueryList()
        {
            string approve = cboStatus.SelectedIndex == 1 ? "0" : cboStatus.SelectedIndex == 2 ? "1" : "";
            DataTable dt = RetailGlobal.ServerBll.GetJKSheet(txtSheetNo.Text.Trim(), approve, dtpFrom.Value.ToString("yyyy-MM-dd"),
                dtpTo.Value.ToString("yyyy-MM-dd"), 0, "", "", RetailGlobal.BranchNo, "");
            if (dt == null)
            {
                MessageBox.Show("查询缴款单失败，请检查网络！", RetailGlobal.AppTitle);
                return;
            }
            dgvList.DataSource = dt;
        }

        private string CurrentSheetNo()
        {
            return dgvList.CurrentRow == null ? "" : Convert.ToString(dgvList.CurrentRow.Cells["sheet_no"].Value);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryList();
        }

        private void txtSheetNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                QueryList();
                e.SuppressKeyPress = true;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            new FrmJKSheetDetail(true).ShowDialog();
            QueryList();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            string sheetNo = CurrentSheetNo();
            if (sheetNo == "")
            {
                MessageBox.Show("请选择缴款单！", RetailGlobal.AppTitle);
                return;
            }
            try
            {
                DataTable detail = new DataTable();
                t_rm_payin_master mst = RetailGlobal.ServerBll.GetJKSheetDetail(sheetNo, ref detail);
                if (mst == null)
                {
                    MessageBox.Show("取缴款单失败，请检查网络！", RetailGlobal.AppTitle);
                    return;
                }
                new FrmJKSheetDetail(false, mst, detail).ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            QueryList();
        }

        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                btnOpen_Click(null, null);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string sheetNo = CurrentSheetNo();
            if (sheetNo == "")
            {
                MessageBox.Show("请选择缴款单！", RetailGlobal.AppTitle);
                return;
            }
            if (Convert.ToString(dgvList.CurrentRow.Cells["approve_flag"].Value) != "0")
            {
                MessageBox.Show("已审核的缴款单不能删除！", RetailGlobal.AppTitle);
                return;
            }
            if (MessageBox.Show("确定删除缴款单[" + sheetNo + "]？", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            if (!RetailGlobal.ServerBll.DeleteJKSheet(sheetNo))
            {
                MessageBox.Show("删除失败！", RetailGlobal.AppTitle);
                return;
            }
            QueryList();
        }

        private void FrmJKSheet_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1: txtSheetNo.Focus(); break;
                case Keys.F2: QueryList(); break;
                case Keys.F3: btnAdd_Click(null, null); break;
                case Keys.F4: btnDelete_Click(null, null); break;
                case Keys.Enter:
                    if (!txtSheetNo.Focused)
                    {
                        btnOpen_Click(null, null);
                        e.SuppressKeyPress = true;
                    }
                    break;
            }
        }
    }
}
