/*
 * Lets the user pick one guide from a grid and returns it through public fields, with DialogResult
 * set to OK. On Load the columns are built first, then filled by a server query that uses the
 * keyword box, which the one-argument constructor pre-fills; F2 or the query button runs that
 * query again. Enter, the OK button and a double click all go through SelectGuideNo, which copies
 * the current row's cells into the fields by column index, so the mapping depends on the order in
 * which the columns are added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmGuideQuery : FrmBase
    {
        #region 变量
        /// <summary>
        /// Set together by SelectGuideNo and left at their empty defaults unless the dialog ends
        /// with OK. guideStr holds the "[code]name" text that the caller puts in its box.
        /// </summary>
        public string guideStr = "";
        public string _guideNo = "";
        public string _guideName = "";
        public string _phone = "";
        public string _locateAgency = "";
        public string _agencyNo = "";
        public string _guideClsName = "";
        #endregion

        #region 构造函数
        public FrmGuideQuery()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        public FrmGuideQuery(string keyword)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            // The keyword is only stored here; it takes effect when Load runs the first query.
            txtKeyword.Text = keyword;
        }
        #endregion

        #region 功能函数
        /// <summary>
        /// Defines six read-only, unsortable text columns, each bound by DataPropertyName to a
        /// column name of the server table. The agency code column is hidden but still present, so
        /// SelectGuideNo can read it at index 4.
        /// </summary>
        private void SetGridViewColumns()
        {
            DataGridViewCellStyle style = null;
            DataGridViewTextBoxColumn colGuideNo = new DataGridViewTextBoxColumn();
            colGuideNo.HeaderText = "导游编码";
            colGuideNo.Name = "guide_no";
            colGuideNo.DataPropertyName = "guide_no";
            colGuideNo.ReadOnly = true;
            colGuideNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            colGuideNo.Width = 100;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            colGuideNo.DefaultCellStyle = style;

            DataGridViewTextBoxColumn colGuideName = new DataGridViewTextBoxColumn();
            colGuideName.HeaderText = "导游名称";
            colGuideName.Name = "guide_name";
            colGuideName.DataPropertyName = "guide_name";
            colGuideName.ReadOnly = true;
            colGuideName.SortMode = DataGridViewColumnSortMode.NotSortable;
            colGuideName.Width = 120;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            colGuideName.DefaultCellStyle = style;

            DataGridViewTextBoxColumn colAgency = new DataGridViewTextBoxColumn();
            colAgency.HeaderText = "常驻旅行社";
            colAgency.Name = "agency_name";
            colAgency.DataPropertyName = "agency_name";
            colAgency.ReadOnly = true;
            colAgency.SortMode = DataGridViewColumnSortMode.NotSortable;
            colAgency.Width = 130;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            colAgency.DefaultCellStyle = style;

            DataGridViewTextBoxColumn colPhone = new DataGridViewTextBoxColumn();
            colPhone.HeaderText = "电话";
            colPhone.Name = "phone";
            colPhone.DataPropertyName = "phone";
            colPhone.ReadOnly = true;
            colPhone.SortMode = DataGridViewColumnSortMode.NotSortable;
            colPhone.Width = 100;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            colPhone.DefaultCellStyle = style;

            DataGridViewTextBoxColumn colAgencyNo = new DataGridViewTextBoxColumn();
            colAgencyNo.HeaderText = "旅行社编码";
            colAgencyNo.Name = "agency_no";
            colAgencyNo.DataPropertyName = "agency_no";
            colAgencyNo.ReadOnly = true;
            colAgencyNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            colAgencyNo.Width = 100;
            colAgencyNo.Visible = false;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            colAgencyNo.DefaultCellStyle = style;

            DataGridViewTextBoxColumn colGuideCLs = new DataGridViewTextBoxColumn();
            colGuideCLs.HeaderText = "导游类别";
            colGuideCLs.Name = "guide_cls_name";
            colGuideCLs.DataPropertyName = "guide_cls_name";
            colGuideCLs.ReadOnly = true;
            colGuideCLs.SortMode = DataGridViewColumnSortMode.NotSortable;
            colGuideCLs.Width = 100;
            colGuideCLs.Visible = true;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = this.BackColor;
            style.ForeColor = this.ForeColor;
            colGuideCLs.DefaultCellStyle = style;

            //表格
            this.dgvGuideList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            dgvGuideList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvGuideList.BorderStyle = BorderStyle.Fixed3D;
            this.dgvGuideList.RowHeadersVisible = false;
            // The order guide_no, guide_name, agency_name, phone, agency_no, guide_cls_name is the
            // index order SelectGuideNo relies on; reordering it changes which field gets which
            // value.
            this.dgvGuideList.Columns.AddRange(new DataGridViewColumn[] { colGuideNo, colGuideName,colAgency,colPhone,colAgencyNo,colGuideCLs });
            // With generation off, binding the table shows only these six columns, whatever other
            // columns the server returns.
            this.dgvGuideList.AutoGenerateColumns = false;
            this.dgvGuideList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvGuideList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvGuideList.BackgroundColor = this.BackColor;
        }

        /// <summary>
        /// Runs the keyword query for the current branch and cashier. When rows come back, the grid
        /// is bound and focused so that Enter acts on its current row.
        /// </summary>
        private void SetGridViewData()
        {
            try
            {
                DataTable dt = RetailGlobal.ServerBll.GetGuideList(txtKeyword.Text.Trim(), RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                if (dt.Rows.Count > 0)
                {
                    dgvGuideList.DataSource = dt;
                    dgvGuideList.Focus();
                }
                else
                {
                    // An empty result clears the grid, so a later selection attempt shows the
                    // prompt instead of returning a row from an earlier search.
                    dgvGuideList.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions go on to whichever method called this one.
                throw ex;
            }
        }

        /// <summary>
        /// Copies the current row into the public fields by cell index and closes with OK; a row
        /// with G01 and xx in its first two cells gives guideStr "[G01]xx". Without a selected row
        /// it shows a prompt and the dialog stays open.
        /// </summary>
        private void SelectGuideNo()
        {
            if (dgvGuideList.SelectedRows.Count > 0)
            {
                guideStr = "[" + dgvGuideList.CurrentRow.Cells[0].Value.ToString() + "]" + dgvGuideList.CurrentRow.Cells[1].Value.ToString();
                _guideNo = dgvGuideList.CurrentRow.Cells[0].Value.ToString();
                _guideName = dgvGuideList.CurrentRow.Cells[1].Value.ToString();
                _locateAgency = dgvGuideList.CurrentRow.Cells[2].Value.ToString();
                _phone = dgvGuideList.CurrentRow.Cells[3].Value.ToString();
                _agencyNo = dgvGuideList.CurrentRow.Cells[4].Value.ToString();
                _guideClsName = dgvGuideList.CurrentRow.Cells[5].Value.ToString();
                this.DialogResult = DialogResult.OK;
            }
            else
                MessageBox.Show("请选择导游!", RetailGlobal.AppTitle);
        }
        #endregion

        #region 事件函数
        private void FrmGuideQuery_Load(object sender, EventArgs e)
        {
            // Columns must exist before the first binding, because automatic column generation is
            // switched off inside SetGridViewColumns.
            SetGridViewColumns();
            SetGridViewData();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            SetGridViewData();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectGuideNo();
        }

        private void dgvGuideList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SelectGuideNo();
        }

        private void FrmGuideQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // With KeyPreview on, Enter selects the current row from any control, the keyword
                // box included, so a new search needs F2 or the query button.
                case Keys.Enter:
                    this.btnOK_Click(null, null);
                    break;
                case Keys.F1:
                    this.txtKeyword.Focus();
                    break;
                case Keys.F2:
                    this.btnQuery_Click(null, null);
                    break;
            }
        }
        #endregion
    }
}
