/*
 * Shows a searchable list of narrators and returns the one the user picks. On Load the grid
 * columns are built first and then filled from the server, using the keyword box together with the
 * branch and cashier numbers held in RetailGlobal. Query, double-click, OK and the keys all lead
 * to one of two methods: SetGridViewData re-queries, and SelectNarratorNo writes narratorStr and
 * sets DialogResult to OK. Because KeyPreview is on, F1, F2 and Enter are handled at form level as
 * well as by the keyword box and the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmNarratorQuery : FrmBase
    {
        /// <summary>
        /// Result read by the caller after DialogResult.OK, in the form "[code]name": cells "N01"
        /// and "Sample" give "[N01]Sample". It stays null if the user cancels.
        /// </summary>
        public string narratorStr;

        public FrmNarratorQuery()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        /// <summary>
        /// The keyword is only placed in the box here; the first query runs on Load, so the grid
        /// opens already filtered by it.
        /// </summary>
        public FrmNarratorQuery(string keyword)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            txtKeyword.Text = keyword;
        }

        /// <summary>
        /// Builds six fixed, unsortable, read-only text columns whose DataPropertyName values must
        /// match the column names of the table the server returns. Each cell style copies the
        /// form's own colors.
        /// </summary>
        private void SetGridViewColumns()
        {
            DataGridViewCellStyle cs = null;

            //解说员编码
            DataGridViewTextBoxColumn dgvTbCol1 = new DataGridViewTextBoxColumn();
            dgvTbCol1.HeaderText = "解说员编码";
            dgvTbCol1.Name = "narrator_no";
            dgvTbCol1.DataPropertyName = "narrator_no";
            dgvTbCol1.ReadOnly = true;
            dgvTbCol1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvTbCol1.Width = 100;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cs.BackColor = this.BackColor;
            cs.ForeColor = this.ForeColor;
            dgvTbCol1.DefaultCellStyle = cs;

            //解说员名称
            DataGridViewTextBoxColumn dgvTbCol2 = new DataGridViewTextBoxColumn();
            dgvTbCol2.HeaderText = "解说员名称";
            dgvTbCol2.Name = "narrator_name";
            dgvTbCol2.DataPropertyName = "narrator_name";
            dgvTbCol2.ReadOnly = true;
            dgvTbCol2.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvTbCol2.Width = 140;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cs.BackColor = this.BackColor;
            cs.ForeColor = this.ForeColor;
            dgvTbCol2.DefaultCellStyle = cs;

            //性别
            DataGridViewTextBoxColumn dgvTbCol3 = new DataGridViewTextBoxColumn();
            dgvTbCol3.HeaderText = "性别";
            dgvTbCol3.Name = "sex";
            dgvTbCol3.DataPropertyName = "sex";
            dgvTbCol3.ReadOnly = true;
            dgvTbCol3.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvTbCol3.Width = 60;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cs.BackColor = this.BackColor;
            cs.ForeColor = this.ForeColor;
            dgvTbCol3.DefaultCellStyle = cs;

            //公司
            DataGridViewTextBoxColumn dgvTbCol4 = new DataGridViewTextBoxColumn();
            dgvTbCol4.HeaderText = "公司";
            dgvTbCol4.Name = "company";
            dgvTbCol4.DataPropertyName = "company";
            dgvTbCol4.ReadOnly = true;
            dgvTbCol4.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvTbCol4.Width = 150;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cs.BackColor = this.BackColor;
            cs.ForeColor = this.ForeColor;
            dgvTbCol4.DefaultCellStyle = cs;

            //备注
            DataGridViewTextBoxColumn dgvTbCol5 = new DataGridViewTextBoxColumn();
            dgvTbCol5.HeaderText = "备注";
            dgvTbCol5.Name = "memo";
            dgvTbCol5.DataPropertyName = "memo";
            dgvTbCol5.ReadOnly = true;
            dgvTbCol5.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvTbCol5.Width = 140;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cs.BackColor = this.BackColor;
            cs.ForeColor = this.ForeColor;
            dgvTbCol5.DefaultCellStyle = cs;

            //电话
            DataGridViewTextBoxColumn dgvTbCol6 = new DataGridViewTextBoxColumn();
            dgvTbCol6.HeaderText = "电话";
            dgvTbCol6.Name = "phone";
            dgvTbCol6.DataPropertyName = "phone";
            dgvTbCol6.ReadOnly = true;
            dgvTbCol6.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvTbCol6.Width = 100;
            cs = new DataGridViewCellStyle();
            cs.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cs.BackColor = this.BackColor;
            cs.ForeColor = this.ForeColor;
            dgvTbCol6.DefaultCellStyle = cs;

            dgvNarratorList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            dgvNarratorList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            dgvNarratorList.BorderStyle = BorderStyle.Fixed3D;
            dgvNarratorList.RowHeadersVisible = false;
            // Phone is added before memo, so the display order differs from the declaration order.
            // SelectNarratorNo reads Cells[0] and Cells[1], so code and name must stay the first
            // two columns.
            dgvNarratorList.Columns.AddRange(dgvTbCol1, dgvTbCol2, dgvTbCol3, dgvTbCol4, dgvTbCol6, dgvTbCol5);
            // Turning off auto-generation before any DataSource is set means only the six columns
            // above appear, even if the returned table has more columns.
            dgvNarratorList.AutoGenerateColumns = false;
            dgvNarratorList.SelectionMode = DataGridViewSelectionMode.FullRowSelect; 
            dgvNarratorList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgvNarratorList.BackgroundColor = this.BackColor;
        }

        private void FrmNarratorQuery_Load(object sender, EventArgs e)
        {
            SetGridViewColumns();
            SetGridViewData();
        }

        /// <summary>
        /// Sends the trimmed keyword to the server; an empty keyword is passed as "" and it is left
        /// to the server how to treat it.
        /// </summary>
        private void SetGridViewData()
        {
            try
            {
                DataTable dt = RetailGlobal.ServerBll.GetNarratorList(txtKeyword.Text.Trim(), RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                if (dt.Rows.Count > 0)
                {
                    // Moving focus to the grid means the next Enter confirms a row instead of
                    // running the query again.
                    dgvNarratorList.DataSource = dt;
                    dgvNarratorList.Focus();
                }
                else
                {
                    // Clearing the source on an empty result removes rows from an earlier query,
                    // so none of them can still be selected.
                    dgvNarratorList.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void SelectNarratorNo()
        {
            // Takes the code and name from the current row when at least one row is selected.
            // Otherwise it shows a prompt and leaves the form open.
            if (dgvNarratorList.SelectedRows.Count > 0)
            {
                narratorStr = "[" + dgvNarratorList.CurrentRow.Cells[0].Value.ToString() + "]" + dgvNarratorList.CurrentRow.Cells[1].Value.ToString();
                // Setting DialogResult closes the form when it is shown as a dialog, and the
                // caller then reads narratorStr.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("请选择解说员!", RetailGlobal.AppTitle);
            }
        }
       
        private void btnQuery_Click(object sender, EventArgs e)
        {
            SetGridViewData();
        }
        
        private void dgvNarratorList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SelectNarratorNo();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectNarratorNo();
        }

        /// <summary>
        /// Form-level keys. With KeyPreview on, this runs before the focused control's own KeyDown
        /// handler.
        /// </summary>
        private void FrmNarratorQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    this.txtKeyword.Focus();
                    break;
                case Keys.F2:
                    this.btnQuery_Click(null, null);
                    break;
                case Keys.Enter:
                    // Inside the keyword box, Enter belongs to txtKeyword_KeyDown, which runs the
                    // query. Anywhere else, Enter confirms the current row.
                    if(!this.txtKeyword.Focused)
                        this.btnOK_Click(null, null);
                    break;
            }
        }

        private void dgvNarratorList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    this.btnOK_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// Esc also reaches this button because the designer sets it as the form's CancelButton
        /// with DialogResult Cancel, so narratorStr is not set.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter re-queries. If rows come back, focus moves to the grid, so a second Enter selects
        /// the highlighted narrator.
        /// </summary>
        private void txtKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    this.btnQuery_Click(null, null);
                    break;
            }
        }

    }
}
