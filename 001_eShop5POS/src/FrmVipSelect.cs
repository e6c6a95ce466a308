/*
 * Lets the cashier pick a member card from a grid and hands its card ID and member flag back to
 * the caller as a dialog result. The caller passes an initial DataTable, which Load binds to the
 * grid through bindingVipList after SetGridViewColumns builds the fixed columns. A keyword query
 * replaces that binding with a fresh server result and keeps it for VipList. Enter, double-click
 * and the OK button all funnel into SelectVipAndReturn, which reads the current row and sets
 * DialogResult to OK. Because KeyPreview is on, the form's F3 and F5 handling sees keys first,
 * while arrow keys typed in the keyword box move the grid's current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
namespace eShop5POS
{
    public partial class FrmVipSelect : FrmBase
    {

        
        /// <summary>
        /// Card ID taken from the chosen row's card_id column, not card_no; stays null until
        /// SelectVipAndReturn runs on a grid with rows.
        /// </summary>
        private string _cardNo;

        /// <summary>
        /// Backing field for IsKZ; holds the trimmed isKZ cell text of the chosen row.
        /// </summary>
        private string isKZ;

        /// <summary>
        /// Initial member list supplied by the caller and bound on Load; it must not be null,
        /// because the constructor reads its row count.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Records the constructor's stored-value flag; the same flag chooses the title text.
        /// </summary>
        private bool _isSave;

      

        /// <summary>
        /// 如果当前卡是客至会员，则该方法返回为1， 如果是普通会员，则该方法返回为0
        /// </summary>
        public string IsKZ
        {
            get { return isKZ; }
            set { isKZ = value; }
        }

        

        /// <summary>
        /// 卡号 如果当前没有选择，则返回为空
        /// </summary>
        public string CardNo
        {
            // Read-only for callers; check DialogResult first, since after Cancel it keeps
            // whatever it held before.
            get { return this._cardNo; }           
        }

        public FrmVipSelect(DataTable dtVip,bool isSav)
        {
            
            this.InitializeComponent();
            if (isSav)
            {
                this.lblTitle.Text = "储值卡查询";
            }
            else
            {
                this.lblTitle.Text = "会员卡查询";
            }
            this._isSave = isSav;
            this.dt = dtVip;
            // The hint label under the grid is shown only when the initial list has 20 rows or
            // fewer, and hidden for 21 or more.
            if (this.dt.Rows.Count > 20)
            {
                this.label1.Visible = false;
            }
            else
            {
                this.label1.Visible = true;
            }
        }

     
        /// <summary>
        /// Builds every grid column in code; each DataPropertyName must match a column name in the
        /// bound table, and AutoGenerateColumns is switched off at the end so binding adds no
        /// columns of its own.
        /// </summary>
        private void SetGridViewColumns()
        {
            DataGridViewCellStyle columnStyle = null;

            #region VIP卡信息
            DataGridViewTextBoxColumn vipCId = new DataGridViewTextBoxColumn();
            vipCId.HeaderText = "卡ID";
            vipCId.Name = "card_id";
            vipCId.DataPropertyName = "card_id";
            vipCId.ReadOnly = false;
            vipCId.SortMode = DataGridViewColumnSortMode.NotSortable;
            vipCId.Width = 90;
            columnStyle = new DataGridViewCellStyle();
            columnStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnStyle.BackColor = this.BackColor;
            columnStyle.ForeColor = this.ForeColor;
            vipCId.DefaultCellStyle = columnStyle;

            // The card_id column is hidden when RetailGlobal.IsVipNoInvisible is set, but it still
            // exists so SelectVipAndReturn can read it, and its 90 px width still feeds the width
            // sums below.
            vipCId.Visible = !RetailGlobal.IsVipNoInvisible;
            

            DataGridViewTextBoxColumn vipCNo = new DataGridViewTextBoxColumn();
            vipCNo.HeaderText = "卡号";
            vipCNo.Name = "card_no";
            vipCNo.DataPropertyName = "card_no";
            vipCNo.ReadOnly = false;
            vipCNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            vipCNo.Width = 80;
            columnStyle = new DataGridViewCellStyle();
            columnStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnStyle.BackColor = this.BackColor;
            columnStyle.ForeColor = this.ForeColor;
            vipCNo.DefaultCellStyle = columnStyle;

            DataGridViewTextBoxColumn vipName = new DataGridViewTextBoxColumn();
            vipName.HeaderText = "名称";
            vipName.Name = "vip_name";
            vipName.DataPropertyName = "vip_name";
            vipName.ReadOnly = false;
            vipName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Width is a share of the grid width minus the card ID width; with the designer's 836
            // px grid, (836 - 90) * 0.12 = 89.52, and the int cast truncates it to 89.
            vipName.Width = (int)((this.gvVipList.Width - vipCId.Width) * 0.12M);
            columnStyle = new DataGridViewCellStyle();
            columnStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnStyle.BackColor = this.BackColor;
            columnStyle.ForeColor = this.ForeColor;
            vipName.DefaultCellStyle = columnStyle;

            DataGridViewTextBoxColumn vipZjm = new DataGridViewTextBoxColumn();
            vipZjm.HeaderText = "助记码";
            vipZjm.Name = "vip_zjm";
            vipZjm.DataPropertyName = "vip_zjm";
            vipZjm.ReadOnly = false;
            vipZjm.SortMode = DataGridViewColumnSortMode.NotSortable;
            vipZjm.Width = (int)((this.gvVipList.Width - vipCId.Width) * 0.12M);
            columnStyle = new DataGridViewCellStyle();
            columnStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnStyle.BackColor = this.BackColor;
            columnStyle.ForeColor = this.ForeColor;
            vipZjm.DefaultCellStyle = columnStyle;

            DataGridViewTextBoxColumn vipTypeName = new DataGridViewTextBoxColumn();
            vipTypeName.HeaderText = "类型";
            vipTypeName.Name = "type_name";
            vipTypeName.DataPropertyName = "type_name";
            vipTypeName.ReadOnly = false;
            vipTypeName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // This share is taken from the grid width minus the card number width instead: (836 -
            // 80) * 0.12 = 90.72, truncated to 90. The mobile and balance columns use the same
            // formula.
            vipTypeName.Width = (int)((this.gvVipList.Width - vipCNo.Width) * 0.12M);
            columnStyle = new DataGridViewCellStyle();
            columnStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnStyle.BackColor = this.BackColor;
            columnStyle.ForeColor = this.ForeColor;
            columnStyle.Format = "N2";
            vipTypeName.DefaultCellStyle = columnStyle;

            DataGridViewTextBoxColumn socialId = new DataGridViewTextBoxColumn();
            socialId.HeaderText = "身份证";
            socialId.Name = "social_id";
            socialId.DataPropertyName = "social_id";
            socialId.ReadOnly = false;
            socialId.SortMode = DataGridViewColumnSortMode.NotSortable;
            // An 18% share: (836 - 90) * 0.18 = 134.28, which gives 134.
            socialId.Width = (int) ((this.gvVipList.Width - vipCId.Width)*0.18M);
            columnStyle = new DataGridViewCellStyle();
            columnStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnStyle.BackColor = this.BackColor;
            columnStyle.ForeColor = this.ForeColor;
            socialId.DefaultCellStyle = columnStyle;

            DataGridViewTextBoxColumn mobile = new DataGridViewTextBoxColumn();
            mobile.HeaderText = "手机";
            mobile.Name = "mobile";
            mobile.DataPropertyName = "mobile";
            mobile.ReadOnly = false;
            mobile.SortMode = DataGridViewColumnSortMode.NotSortable;
            mobile.Width = (int)((this.gvVipList.Width - vipCNo.Width) * 0.12M);
            columnStyle = new DataGridViewCellStyle();
            columnStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnStyle.BackColor = this.BackColor;
            columnStyle.ForeColor = this.ForeColor;
            columnStyle.Format = "N2";
            mobile.DefaultCellStyle = columnStyle;

            DataGridViewTextBoxColumn residualAmt = new DataGridViewTextBoxColumn();
            residualAmt.HeaderText = "余额";
            residualAmt.Name = "residual_amt";
            residualAmt.DataPropertyName = "residual_amt";
            residualAmt.ReadOnly = false;
            residualAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            residualAmt.Width= (int)((this.gvVipList.Width - vipCNo.Width) * 0.12M); 
            columnStyle = new DataGridViewCellStyle();
            columnStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnStyle.BackColor = this.BackColor;
            columnStyle.ForeColor = this.ForeColor;
            // The balance and points columns use the format string held in
            // RetailGlobal.PosSaleAmtPoint.
            columnStyle.Format = RetailGlobal.PosSaleAmtPoint;
            residualAmt.DefaultCellStyle = columnStyle;

            DataGridViewTextBoxColumn nowAccNum = new DataGridViewTextBoxColumn();
            nowAccNum.HeaderText = "剩余积分";
            nowAccNum.Name = "now_acc_num";
            nowAccNum.DataPropertyName = "now_acc_num";
            nowAccNum.ReadOnly = false;
            nowAccNum.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The last column takes what is left: with the designer sizes, 836 - 90 - 80 - 89 - 90
            // - 134 - 90 - 90 - 22 = 151.
            nowAccNum.Width = this.gvVipList.Width- vipCId.Width - vipCNo.Width - vipName.Width-vipTypeName.Width-socialId.Width-mobile.Width-residualAmt.Width-22;
            columnStyle = new DataGridViewCellStyle();
            columnStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            columnStyle.BackColor = this.BackColor;
            columnStyle.ForeColor = this.ForeColor;
            columnStyle.Format = RetailGlobal.PosSaleAmtPoint;
            nowAccNum.DefaultCellStyle = columnStyle;
            #endregion


 

            this.gvVipList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.Padding = new Padding(0, 4, 0, 0);
            this.gvVipList.ColumnHeadersDefaultCellStyle = cellStyle;
            this.gvVipList.BorderStyle = BorderStyle.Fixed3D;
            // Row headers stay visible because gvVipList_RowStateChanged writes row numbers into
            // them.
            this.gvVipList.RowHeadersVisible = true;

            // The order here sets the initial display order; AllowUserToOrderColumns lets the user
            // rearrange the columns afterwards.
            this.gvVipList.Columns.AddRange(new DataGridViewColumn[] { 
             vipCId
            , vipCNo
            , vipName
            , vipZjm
            , vipTypeName
            , socialId
            , mobile
            , residualAmt
            , nowAccNum});



            // This combo column maps the stored isKZ codes "1" and "0" to display names through a
            // two-row lookup table, where Value holds the code and Name the text shown.
            System.Windows.Forms.DataGridViewComboBoxColumn isKZ = new System.Windows.Forms.DataGridViewComboBoxColumn();
            isKZ.HeaderText = "会员标识";
            isKZ.DefaultCellStyle.NullValue = "普通会员";
            isKZ.Name = "isKZ";
            isKZ.DataPropertyName = "isKZ";
            isKZ.ReadOnly = true;
            isKZ.Visible = false;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = this.BackColor;
            cellStyle.ForeColor = this.ForeColor;
            isKZ.DefaultCellStyle = cellStyle;
            DataTable isKZTable = new DataTable();
            isKZTable.Columns.Add("Value");
            isKZTable.Columns.Add("Name");

            DataRow row = isKZTable.NewRow();
            row["Value"] = "1";
            row["Name"] = "客至会员";
            isKZTable.Rows.Add(row);
            row = isKZTable.NewRow();
            row["Value"] = "0";
            row["Name"] = "普通会员";
            isKZTable.Rows.Add(row);
            isKZ.ValueMember = "Value";
            isKZ.DisplayMember = "Name";
            isKZ.DataSource = isKZTable;

            this.gvVipList.Columns.Add(isKZ);


            // The hidden column is added in every case, so SelectVipAndReturn can always read
            // Cells["isKZ"]; it is shown only when KzMemberFactory.EnableNewPayKeZhi is true.
            if (KzMemberFactory.EnableNewPayKeZhi)
                isKZ.Visible = true;


            this.gvVipList.AutoGenerateColumns = false;
            this.gvVipList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gvVipList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gvVipList.BackgroundColor = BackColor;
        }

   

        private void FrmVipSelect_Load(object sender, EventArgs e)
        {
            // Columns are built and AutoGenerateColumns is switched off before binding; binding
            // first would let the grid generate its own columns from the table.
            this.SetGridViewColumns();
            this.bindingVipList.DataSource = this.dt;
            this.gvVipList.DataSource = this.bindingVipList;
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult is None in the designer, so the dialog closes only if
            // SelectVipAndReturn sets OK.
            SelectVipAndReturn();
        }

        private void gvVipList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                  
                    SelectVipAndReturn();
                    break;
            }
        }


        private void gvVipList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores double-clicks on headers, where the row or column index is -1.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                SelectVipAndReturn();
            }
        }

        private void SelectVipAndReturn()
        {
            // Without a current row, the dialog stays open and shows a prompt.
            if (this.gvVipList.CurrentRow == null)
            {
                MessageBox.Show("请选择会员", RetailGlobal.AppTitle);
                return;
            }

            if (this.gvVipList.RowCount > 0)
            {
                // Reads the chosen row's isKZ and card_id cells; card_id is read through ToString,
                // so that cell must hold a value.
                this.IsKZ = SIString.TryStr(gvVipList.CurrentRow.Cells["isKZ"].Value).Trim();
                this._cardNo = this.gvVipList.CurrentRow.Cells["card_id"].Value.ToString().Trim();
            }
            else
            {
                this._cardNo = "";
            }
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Holds the last query result for VipList; it stays null until a query runs.
        /// </summary>
        public DataTable dtVipInfoNew;
        private void btnQuery_Click(object sender, EventArgs e)
        {
            string vipno = tbxVipno.Text;          
            // Passes the keyword box text unchanged, together with RetailGlobal.VipdctType and
            // fixed 0 and false arguments.
            DataTable dtVipinfo = RetailGlobal.ServerBll.GetListVipCard(vipno, 0, RetailGlobal.VipdctType,false,false);
            // Replaces the binding to the initial dt; dt itself is left as it was.
            this.bindingVipList.DataSource = dtVipinfo;
            this.gvVipList.DataSource = this.bindingVipList;
            this.dtVipInfoNew = dtVipinfo;
            // Focus moves to the grid, so Enter there selects the current row through
            // gvVipList_KeyDown.
            this.gvVipList.Focus();

        }

        private void FrmVipSelect_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so returning to the dialog puts the cursor back in the
            // keyword box.
            this.tbxVipno.Focus();
        }

        private void tbxVipno_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        this.Close();
                        break;
                    }
                case Keys.Up:
                    {
                        // Up moves the current cell in column 0 up one row while focus stays in
                        // the text box. With no current row it jumps to row 0, and at row 0
                        // nothing changes and the key is not marked handled.
                        if (this.gvVipList.Rows.Count > 0)
                        {
                            if (this.gvVipList.CurrentRow == null)
                            {
                                this.gvVipList.CurrentCell = this.gvVipList[0, 0];
                            }
                            else if (this.gvVipList.CurrentRow.Index != 0)
                            {
                                this.gvVipList.CurrentCell = this.gvVipList[0, this.gvVipList.CurrentRow.Index - 1];
                                e.Handled = true;
                            }
                        }
                        break;
                    }
                case Keys.Down:
                    {
                        // Down mirrors Up. For example, with 3 rows and current index 1, 1 + 1 !=
                        // 3, so the current row moves to index 2; at index 2, 2 + 1 == 3, so it
                        // stays.
                        if (this.gvVipList.Rows.Count > 0)
                        {
                            if (this.gvVipList.CurrentRow == null)
                            {
                                this.gvVipList.CurrentCell = this.gvVipList[0, 0];
                            }
                            else if (this.gvVipList.Rows.Count != this.gvVipList.CurrentRow.Index + 1)
                            {
                                this.gvVipList.CurrentCell = this.gvVipList[0, this.gvVipList.CurrentRow.Index + 1];
                                e.Handled = true;
                            }
                        }
                        break;
                    }
                case Keys.Return:
                    {
                        // Enter picks the selected row only when the keyword box is empty; with
                        // text typed, it runs the query instead, which moves focus to the grid, so
                        // the next Enter selects from there.
                        if (this.gvVipList.SelectedRows.Count > 0 && this.gvVipList.SelectedRows[0] != null && tbxVipno.Text == "")
                        {
                            SelectVipAndReturn();
                        }
                        else
                        {
                            if (tbxVipno.Focused)
                            {
                                btnQuery_Click(sender, e);
                                
                            }
                        }
                        break;
                    }
            }
        }

        private void gvVipList_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Writes the 1-based row number into the row header, so index 0 shows "1". It runs
            // whenever a row's state changes, such as on selection.
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void FrmVipSelect_KeyDown(object sender, KeyEventArgs e)
        {


            // With KeyPreview on, these keys are caught anywhere in the form: F3 returns focus to
            // the keyword box and selects its text, and F5 runs the query.
            switch (e.KeyCode)
            {
                case Keys.F3:
                    {
                        this.tbxVipno.Focus();
                        tbxVipno.SelectAll();
                        break;
                    }
                case Keys.F5:
                    {
                        // Passes nulls; btnQuery_Click does not use its arguments.
                        btnQuery_Click(null, null);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

     



        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also registers this button as the form's CancelButton.
            this.DialogResult = DialogResult.Cancel;
        }

        public DataTable VipList()
        {
            // Returns the last query result, or null if no query has run.
            return dtVipInfoNew;
        }

        private FrmMask _frmMask;
        private void FrmVipSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form if one is held, so it does not outlive the dialog.
            if (this._frmMask != null)
            {
                this._frmMask.Close();
            }
        }
    }
}
