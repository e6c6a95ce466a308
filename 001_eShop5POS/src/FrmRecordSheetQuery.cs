using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 接待记录选择：列出调用方查到的多条接待记录，确定后 _recepNo 为所选接待记录号
    /// </summary>
    public partial class FrmRecordSheetQuery : FrmBase
    {
        public string _recepNo;

        private DataTable _recordDt;

        public FrmRecordSheetQuery(DataTable recordDt)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _recordDt = recordDt;
        }

        private void FrmRecordSheetQuery_Load(object sender, EventArgs e)
        {
            dgvList.AutoGenerateColumns = false;
            AddColumn("record_no", "接待记录号", 150);
            AddColumn("reception_no", "接待单号", 110);
            AddColumn("agency_name", "旅行社", 120);
            AddColumn("driver_name", "司机", 70);
            AddColumn("person_num", "人数", 50);
            AddColumn("car_number", "车牌号", 80);
            dgvList.DataSource = _recordDt;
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

        private void SelectRow()
        {
            if (dgvList.CurrentRow == null)
            {
                MessageBox.Show("请选择接待记录!", RetailGlobal.AppTitle);
                return;
            }
            _recepNo = Cell("record_no");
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

        private void FrmRecordSheetQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    if (true)
                    {
                        SelectRow();
                        e.SuppressKeyPress = true;
                    }
                    break;
            }
        }
    }
}
