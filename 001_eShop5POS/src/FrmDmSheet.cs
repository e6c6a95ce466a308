using System;
using System.Data;
using System.Windows.Forms;
using eShop5POS.WebServicePosInfo;

namespace eShop5POS
{
    /// <summary>
    /// 要货单（DY）列表：按单号、审核状态和日期查本店要货单；新增、查看（修改）经 FrmDmSheetDetail，未审核的单据可删除、审核
    /// </summary>
    public partial class FrmDmSheet : FrmBase
    {
        private const string TransNo = "DY";

        public FrmDmSheet()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmDmSheet_Load(object sender, EventArgs e)
        {
            cboStatus.Items.AddRange(new object[] { "全部", "未审核", "已审核" });
            cboStatus.SelectedIndex = 1;
            dtpFrom.Value = DateTime.Today.AddDays(-7);
            dtpTo.Value = DateTime.Today;
            dgvList.AutoGenerateColumns = false;
            AddColumn("sheet_no", "单号", 170);
            AddColumn("oper_date", "制单日期", 150);
            AddColumn("approve_flag", "审核状态", 80);
            AddColumn("oper_id", "制单人", 90);
            AddColumn("memo", "备注", 270);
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

        /// <summary>
        /// 状态：-1 全部，0 未审核，1 已审核
        /// </summary>
        private void QueryList()
        {
            try
            {
                dgvList.DataSource = RetailGlobal.ServerBll.GetSheetList(TransNo, RetailGlobal.BranchNo, txtSheetNo.Text.Trim(),
                    cboStatus.SelectedIndex - 1, dtpFrom.Value.Date, dtpTo.Value.Date.AddDays(1).AddSeconds(-1));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private string CurrentSheetNo()
        {
            return dgvList.CurrentRow == null ? "" : Convert.ToString(dgvList.CurrentRow.Cells["sheet_no"].Value);
        }

        private bool CurrentApproved()
        {
            return Convert.ToString(dgvList.CurrentRow.Cells["approve_flag"].Value) != "0";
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
            new FrmDmSheetDetail(null, null).ShowDialog();
            QueryList();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            string sheetNo = CurrentSheetNo();
            if (sheetNo == "")
            {
                MessageBox.Show("请选择要货单！", RetailGlobal.AppTitle);
                return;
            }
            try
            {
                DataTable detail = new DataTable();
                t_pm_sheet_master mst = RetailGlobal.ServerBll.GetDYSheet(sheetNo, ref detail);
                if (mst == null)
                {
                    MessageBox.Show("要货单[" + sheetNo + "]不存在！", RetailGlobal.AppTitle);
                    return;
                }
                new FrmDmSheetDetail(mst, detail).ShowDialog();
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
                MessageBox.Show("请选择要货单！", RetailGlobal.AppTitle);
                return;
            }
            if (CurrentApproved())
            {
                MessageBox.Show("已审核的要货单不能删除！", RetailGlobal.AppTitle);
                return;
            }
            if (MessageBox.Show("确定删除要货单[" + sheetNo + "]？", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            try
            {
                if (RetailGlobal.ServerBll.DelSheet(TransNo, sheetNo) <= 0)
                {
                    MessageBox.Show("删除失败！", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            QueryList();
        }

        private void btnApprove_Click(object sender, EventArgs e)
        {
            string sheetNo = CurrentSheetNo();
            if (sheetNo == "")
            {
                MessageBox.Show("请选择要货单！", RetailGlobal.AppTitle);
                return;
            }
            if (CurrentApproved())
            {
                MessageBox.Show("该要货单已审核！", RetailGlobal.AppTitle);
                return;
            }
            if (MessageBox.Show("确定审核要货单[" + sheetNo + "]？审核后不能修改。", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            try
            {
                if (RetailGlobal.ServerBll.ApproveSheet(TransNo, sheetNo, RetailGlobal.CashierNo) <= 0)
                {
                    MessageBox.Show("审核失败！", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            QueryList();
        }

        private void FrmDmSheet_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1: txtSheetNo.Focus(); break;
                case Keys.F2: QueryList(); break;
                case Keys.F3: btnAdd_Click(null, null); break;
                case Keys.F4: btnDelete_Click(null, null); break;
                case Keys.F5: btnApprove_Click(null, null); break;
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
