/*
 * Lets a cashier create, look up, edit and end a reception record: its header fields (reception
 * number, agency, narrator, driver, head count, car, prices and rates) plus a grid of guides
 * linked to the record. Lookups go through RetailGlobal.ServerBll; a single result fills the field
 * directly, and several open a query dialog. Agency, narrator and driver are held in their text
 * boxes as "[no]name", and save parses the number back out from between the brackets. txtRecordNo
 * is the shared state: empty means save inserts a new record, filled means save updates it. Its
 * TextChanged handler locks agency and guide editing once the record has consumption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmReception : FrmBase
    {
        /// <summary>
        /// Closed in FrmReception_FormClosing when it has been set.
        /// </summary>
        private FrmMask _frmMask;
        public FrmReception()
        {
            InitializeComponent();
            // The caption comes from RetailGlobal.AppTitle, the same title the message boxes in
            // this form use.
            Text = RetailGlobal.AppTitle;
        }

        /// <summary>
        /// Builds the guide grid's six text columns in a fixed order: guide number, name, temporary
        /// fee, phone, resident agency and guide class. The add, update and save code read cells by
        /// index (0 is the guide number, 2 is the fee), so reordering these columns changes what
        /// gets saved. Each column's DataPropertyName binds it to the same-named column of a
        /// DataTable assigned as DataSource.
        /// </summary>
        private void SetGridViewColumns()
        {
            // One style object is created per column, so changing one column's alignment does not
            // affect the others.
            DataGridViewCellStyle txtCellStyle = null;
            DataGridViewTextBoxColumn txtCol = new DataGridViewTextBoxColumn();
            txtCol.HeaderText = "导游编号"; txtCol.Name = "guide_no"; txtCol.DataPropertyName = "guide_no";
            txtCol.ReadOnly = true; txtCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtCol.Width = 100;
            txtCellStyle = new DataGridViewCellStyle();
            txtCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            txtCellStyle.BackColor = this.BackColor;
            txtCellStyle.ForeColor = this.ForeColor;
            txtCol.DefaultCellStyle = txtCellStyle;

            DataGridViewTextBoxColumn txtCol1 = new DataGridViewTextBoxColumn();
            txtCol1.HeaderText = "导游姓名"; txtCol1.Name = "guide_name"; txtCol1.DataPropertyName = "guide_name";
            txtCol1.ReadOnly = true; txtCol1.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtCol1.Width = 140;
            txtCellStyle = new DataGridViewCellStyle();
            txtCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            txtCellStyle.BackColor = this.BackColor;
            txtCellStyle.ForeColor = this.ForeColor;
            txtCol1.DefaultCellStyle = txtCellStyle;

            DataGridViewTextBoxColumn txtCol2 = new DataGridViewTextBoxColumn();
            txtCol2.HeaderText = "临时费用"; txtCol2.Name = "other_fee"; txtCol2.DataPropertyName = "other_fee";
            txtCol2.ReadOnly = true; txtCol2.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtCol2.Width = 120;
            txtCellStyle = new DataGridViewCellStyle();
            txtCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            txtCellStyle.BackColor = this.BackColor;
            txtCellStyle.ForeColor = this.ForeColor;
            txtCol2.DefaultCellStyle = txtCellStyle;

            DataGridViewTextBoxColumn txtCol3 = new DataGridViewTextBoxColumn();
            txtCol3.HeaderText = "电话"; txtCol3.Name = "phone"; txtCol3.DataPropertyName = "phone";
            txtCol3.ReadOnly = false; txtCol3.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtCol3.Width = 130;
            txtCellStyle = new DataGridViewCellStyle();
            txtCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            txtCellStyle.BackColor = this.BackColor;
            txtCellStyle.ForeColor = this.ForeColor;
            txtCol3.DefaultCellStyle = txtCellStyle;

            DataGridViewTextBoxColumn txtcol4 = new DataGridViewTextBoxColumn();
            txtcol4.HeaderText = "常驻旅行社"; txtcol4.Name = "agency_name"; txtcol4.DataPropertyName = "agency_name";
            txtcol4.ReadOnly = true; txtcol4.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtcol4.Width = 200;
            txtCellStyle = new DataGridViewCellStyle();
            txtCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            txtCellStyle.BackColor = this.BackColor;
            txtCellStyle.ForeColor = this.ForeColor;
            txtcol4.DefaultCellStyle = txtCellStyle;

            DataGridViewTextBoxColumn txtcol5 = new DataGridViewTextBoxColumn();
            txtcol5.HeaderText = "导游类别"; txtcol5.Name = "guide_cls_name"; txtcol5.DataPropertyName = "guide_cls_name";
            txtcol5.ReadOnly = true; txtcol5.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtcol5.Width = 100;
            txtcol5.Visible = true;
            txtCellStyle = new DataGridViewCellStyle();
            txtCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            txtCellStyle.BackColor = this.BackColor;
            txtCellStyle.ForeColor = this.ForeColor;
            txtcol5.DefaultCellStyle = txtCellStyle;

            this.dgvGuideList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            this.dgvGuideList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvGuideList.BorderStyle = BorderStyle.Fixed3D;
            this.dgvGuideList.RowHeadersVisible = false;
            this.dgvGuideList.Columns.AddRange(
                new DataGridViewColumn[] { 
                    txtCol,txtCol1,txtCol2,txtCol3,txtcol4,txtcol5
                });
            // With auto-generation off, binding a DataTable only fills these six columns and adds
            // none for the table's other columns, so the cell indexes used elsewhere stay valid.
            this.dgvGuideList.AutoGenerateColumns = false;
            this.dgvGuideList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvGuideList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvGuideList.BackgroundColor = this.BackColor;
        }

        //接待单查询
        private void ReceptionNo()
        {
            // Fetches every reception visible to this branch and cashier (empty filter). It fills
            // the number directly when there is one, and otherwise lets the user pick from
            // FrmReceptionQuery. It then checks whatever number the box now holds, which is the
            // previous text if the dialog was cancelled.
            try
            {
                DataTable receptionDt = RetailGlobal.ServerBll.GetReceptionList("", RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                if (receptionDt.Rows.Count > 0)
                {
                    if (receptionDt.Rows.Count == 1)
                    {
                        // With a single reception there is nothing to choose, so no dialog is
                        // shown.
                        txtReceptionNo.Text = receptionDt.Rows[0]["reception_no"].ToString();
                    }
                    else
                    {
                        FrmReceptionQuery frmReception = new FrmReceptionQuery();
                        DialogResult result = frmReception.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            txtReceptionNo.Text = frmReception.receptionNo;
                        }
                    }

                    //判断当前接待单号下是否存在未结算或未终止的接待记录号
                    if (RetailGlobal.ServerBll.CheckReceptionNo(txtReceptionNo.Text.Trim()))
                    {
                        MessageBox.Show("当前接待单号下存在未结算或未终止的接待记录号!", RetailGlobal.AppTitle);
                        // The number stays selected for retyping, and focus does not move on to
                        // the agency field.
                        txtReceptionNo.SelectAll();
                        return;
                    }

                    txtAgency.Focus();
                }
                else
                {
                    MessageBox.Show("没有接待单号信息!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, RetailGlobal.AppTitle);
            }

        }
        //旅行社查询
        private void GetAgencyList()
        {
            try
            {
                // The same one-row-or-dialog pattern as ReceptionNo, but with no open-record check
                // afterwards.
                DataTable agencyDt = RetailGlobal.ServerBll.GetAgencyList("", RetailGlobal.CashierNo, false);
                if (agencyDt.Rows.Count > 0)
                {
                    if (agencyDt.Rows.Count == 1)
                    {
                        // Builds the "[no]name" form that btnSave_Click parses; for example,
                        // agency_no A01 and name East gives "[A01]East".
                        txtAgency.Text = "[" + agencyDt.Rows[0]["agency_no"].ToString() + "]" + agencyDt.Rows[0]["agency_name"].ToString();
                    }
                    else
                    {
                        FrmAgencyQuery frmAgency = new FrmAgencyQuery();
                        DialogResult result = frmAgency.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            txtAgency.Text = frmAgency.agencyStr;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("没有旅行社信息!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, RetailGlobal.AppTitle);
            }
        }
        //解说员查询
        private void GetNarratorList()
        {
            try
            {
                // Same pattern for narrators; the text takes the "[no]name" form so save can
                // extract the narrator number.
                DataTable narratorDt = RetailGlobal.ServerBll.GetNarratorList("", RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                if (narratorDt.Rows.Count > 0)
                {
                    if (narratorDt.Rows.Count == 1)
                    {
                        txtNarrator.Text = "[" + narratorDt.Rows[0]["narrator_no"].ToString() + "]" + narratorDt.Rows[0]["narrator_name"].ToString();
                    }
                    else
                    {
                        FrmNarratorQuery frmNarrator = new FrmNarratorQuery();
                        DialogResult result = frmNarrator.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            txtNarrator.Text = frmNarrator.narratorStr;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("没有解说员信息!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, RetailGlobal.AppTitle);
            }

        }
        //司机查询
        private void GetDriverList()
        {
            try
            {
                // Same pattern for drivers, filtered by branch and cashier.
                DataTable driverDt = RetailGlobal.ServerBll.GetDriverList("", RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                if (driverDt.Rows.Count > 0)
                {
                    if (driverDt.Rows.Count == 1)
                    {
                        txtDriver.Text = "[" + driverDt.Rows[0]["driver_no"].ToString() + "]" + driverDt.Rows[0]["driver_name"].ToString();
                    }
                    else
                    {
                        FrmDriverQuery frmDriver = new FrmDriverQuery();
                        DialogResult result = frmDriver.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            txtDriver.Text = frmDriver.driverStr;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("没有司机信息!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, RetailGlobal.AppTitle);
            }
        }
        //接待记录查询
        private void GetRecordList()
        {
            try
            {
                // The status label goes back to the normal text on each query; the only other text
                // it is given is set by btnStop_Click.
                lblStatus.Text = "正常";

                string date = string.Empty;
                string keyword = txtKeyword.Text.Trim();
                if (ckbRecepDate.Checked)
                {
                    // The date filter is sent as yyyy-MM-dd when the checkbox is ticked, and as an
                    // empty string otherwise.
                    date = dtpRecepDate.Value.ToString("yyyy-MM-dd");
                }
                // The grey placeholder prompt counts as no keyword. This literal must match the
                // text in txtKeyword_Leave and the designer exactly, or the prompt would be sent
                // as a search term.
                if (txtKeyword.Text.Trim() == "可输入接待记录号、接待单号、旅行社名称、导游名称、解说员、司机进行查询")
                {
                    keyword = string.Empty;
                }
                DataTable recordDt = RetailGlobal.ServerBll.GetRecordSheetList(keyword, RetailGlobal.BranchNo, RetailGlobal.CashierNo, date);
                if (recordDt.Rows.Count > 0)
                {
                    if (recordDt.Rows.Count == 1)
                    {
                        // With one match the record loads straight away. Agency, narrator and
                        // driver become "[no]name", or stay empty when the number column is empty,
                        // so that save treats the optional ones as not chosen.
                        DataRow dr = recordDt.Rows[0];
                        SetTxtValue(
                            dr["record_no"].ToString(),
                            dr["reception_no"].ToString(),
                            dr["agency_no"].ToString() == "" ? "" : "[" + dr["agency_no"].ToString() + "]" + dr["agency_name"].ToString(),
                            dr["narrator_no"].ToString() == "" ? "" : "[" + dr["narrator_no"].ToString() + "]" + dr["narrator_name"].ToString(),
                            dr["driver_no"].ToString() == "" ? "" : "[" + dr["driver_no"].ToString() + "]" + dr["driver_name"].ToString(),
                            dr["person_num"].ToString(),
                            dr["car_number"].ToString(),
                            dr["car_type"].ToString(),
                            dr["memo"].ToString(),
                            dr["person_price"].ToString(),
                            Convert.ToDecimal(dr["extract_rate"]).ToString(),
                            dr["sale_discount"].ToString()
                            );
                        // This runs after SetTxtValue, which ticked the box whenever the rate was
                        // non-zero, so the stored is_extract flag wins. For example, a rate of
                        // 0.05 with is_extract 0 leaves the box unticked.
                        ckbExtractRate.Checked = Convert.ToInt32(dr["is_extract"]) == 1;

                        //查询接待记录关联的导游
                        dgvGuideList.DataSource = RetailGlobal.ServerBll.GetRecordGuideByNo(dr["record_no"].ToString());
                    }
                    else
                    {
                        // Several matches: the dialog gets the whole table, and the chosen record
                        // number is matched back with DataTable.Select. The first matching row is
                        // then loaded exactly as in the single-match case.
                        FrmRecordSheetQuery frmRcpRecepbill = new FrmRecordSheetQuery(recordDt);
                        DialogResult result = frmRcpRecepbill.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            DataRow dr = recordDt.Select("record_no like '" + frmRcpRecepbill._recepNo + "'")[0];
                            SetTxtValue(
                            dr["record_no"].ToString(),
                            dr["reception_no"].ToString(),
                            dr["agency_no"].ToString() == "" ? "" : "[" + dr["agency_no"].ToString() + "]" + dr["agency_name"].ToString(),
                            dr["narrator_no"].ToString() == "" ? "" : "[" + dr["narrator_no"].ToString() + "]" + dr["narrator_name"].ToString(),
                            dr["driver_no"].ToString() == "" ? "" : "[" + dr["driver_no"].ToString() + "]" + dr["driver_name"].ToString(),
                            dr["person_num"].ToString(),
                            dr["car_number"].ToString(),
                            dr["car_type"].ToString(),
                            dr["memo"].ToString(),
                            dr["person_price"].ToString(),
                            Convert.ToDecimal(dr["extract_rate"]).ToString(),
                            dr["sale_discount"].ToString()
                            );
                            ckbExtractRate.Checked = Convert.ToInt32(dr["is_extract"]) == 1;

                            //查询接待记录关联的导游
                            dgvGuideList.DataSource = RetailGlobal.ServerBll.GetRecordGuideByNo(dr["record_no"].ToString());
                        }
                    }
                }
                else
                {
                    MessageBox.Show("没有接待记录号信息!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// With no arguments this clears the form for a new record: text fields become empty, the
        /// extraction rate becomes "0" and the discount "1". The extractRate argument must parse as
        /// a decimal, because the checkbox is derived from it on the last line.
        /// </summary>
        private void SetTxtValue(string recordNo = "", string recepNo = "", string agency = "", string narrator = "", string driver = "", string personNum = "",
            string carNumber = "", string carType = "", string memo = "", string personPrice = "", string extractRate = "0", string saleDiscoun = "1")
        {
            txtRecordNo.Text = recordNo;
            txtReceptionNo.Text = recepNo;
            txtAgency.Text = agency;
            txtNarrator.Text = narrator;
            txtDriver.Text = driver;
            txtNum.Text = personNum;
            txtCarNumber.Text = carNumber;
            txtCarType.Text = carType;
            txtMemo.Text = memo;
            txtPersonPrice.Text = personPrice;
            txtExtractRate.Text = extractRate;
            txtSaleDiscount.Text = saleDiscoun;
            // For example, "0" leaves the box unticked and "0.1" ticks it.
            ckbExtractRate.Checked = Convert.ToDecimal(extractRate) != 0;
        }

        private void btnReceptionNo_Click(object sender, EventArgs e)
        {
            ReceptionNo();
        }

        /// <summary>
        /// The columns are built on Load, before any query can bind data. The lost-card amount
        /// replaces the designer's "0" with the configured RetailGlobal.LostcardPrice.
        /// </summary>
        private void FrmReception_Load(object sender, EventArgs e)
        {
            SetGridViewColumns();
            txtNum.Focus();
            txtLostcardAmt.Text = RetailGlobal.LostcardPrice;
        }

        private void btnAgency_Click(object sender, EventArgs e)
        {
            GetAgencyList();
        }

        private void btnNarrator_Click(object sender, EventArgs e)
        {
            GetNarratorList();
        }

        private void btnDriver_Click(object sender, EventArgs e)
        {
            GetDriverList();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            GetRecordList();
        }
        //添加导游信息
        private void btnAddAgencyGuide_Click(object sender, EventArgs e)
        {
            // Opens the guide dialog with no preset guide or fee. A guide whose number already
            // sits in cell 0 of any row is rejected before a row is added.
            try
            {
                FrmGuideInfo frmGuide = new FrmGuideInfo("", "");
                DialogResult result = frmGuide.ShowDialog();
                if (result == DialogResult.OK)
                {
                    for (int i = 0; i < dgvGuideList.Rows.Count; i++)
                    {
                        if (dgvGuideList.Rows[i].Cells[0].Value.ToString() == frmGuide._guideNo)
                        {
                            MessageBox.Show("该导游已存在，请不要重复添加!", RetailGlobal.AppTitle);
                            return;
                        }
                    }
                    // A grid bound to a DataTable cannot take rows through Rows.Add, so the row
                    // goes into the table instead. The string array is passed as the row's values
                    // in column order, which must match the table's column order.
                    if (dgvGuideList.DataSource != null)
                    {
                        string[] list = { frmGuide._guideNo, frmGuide._guideName, frmGuide._otherFee, frmGuide._phone, frmGuide._locateAgency, frmGuide._guideClsName };
                        ((DataTable)dgvGuideList.DataSource).Rows.Add(list);
                    }
                    else
                    {
                        // For an unbound grid, an empty row is added and its six cells are filled
                        // in the grid's column order.
                        int intIndex = dgvGuideList.Rows.Add();
                        dgvGuideList.Rows[intIndex].Cells[0].Value = frmGuide._guideNo;
                        dgvGuideList.Rows[intIndex].Cells[1].Value = frmGuide._guideName;
                        dgvGuideList.Rows[intIndex].Cells[2].Value = frmGuide._otherFee;
                        dgvGuideList.Rows[intIndex].Cells[3].Value = frmGuide._phone;
                        dgvGuideList.Rows[intIndex].Cells[4].Value = frmGuide._locateAgency;
                        dgvGuideList.Rows[intIndex].Cells[5].Value = frmGuide._guideClsName;
                    }
                    // If no agency is chosen yet, the guide's resident agency fills it in
                    // "[no]name" form; an agency that is already chosen is kept.
                    if (string.IsNullOrEmpty(txtAgency.Text.Trim()))
                    {
                        txtAgency.Text = "[" + frmGuide._agencyNo + "]" + frmGuide._locateAgency;
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, RetailGlobal.AppTitle);
            }
        }
        //修改导游信息
        private void btnUpdateAgencyGuide_Click(object sender, EventArgs e)
        {
            try
            {
                // Edits the current row. The dialog is seeded with "[no]name" and the current fee.
                // Identity cells are replaced only when the dialog reports _isChange, while the
                // fee cell is written back on every OK.
                if (dgvGuideList.SelectedRows.Count > 0)
                {
                    string guideNoName = "[" + dgvGuideList.CurrentRow.Cells[0].Value.ToString() + "]"
                        + dgvGuideList.CurrentRow.Cells[1].Value.ToString();
                    string otherFee = dgvGuideList.CurrentRow.Cells[2].Value.ToString();
                    FrmGuideInfo frmGuide = new FrmGuideInfo(guideNoName, otherFee);
                    DialogResult result = frmGuide.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        if (frmGuide._isChange)
                        {
                            dgvGuideList.CurrentRow.Cells[0].Value = frmGuide._guideNo;
                            dgvGuideList.CurrentRow.Cells[1].Value = frmGuide._guideName;
                            dgvGuideList.CurrentRow.Cells[3].Value = frmGuide._phone;
                            dgvGuideList.CurrentRow.Cells[4].Value = frmGuide._locateAgency;
                            dgvGuideList.CurrentRow.Cells[5].Value = frmGuide._guideClsName;
                        }
                        dgvGuideList.CurrentRow.Cells[2].Value = frmGuide._otherFee;
                    }
                }
                else
                {
                    MessageBox.Show("请选择要修改的导游!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception exp)
            {

                MessageBox.Show(exp.Message, RetailGlobal.AppTitle);
            }
        }
        //删除导游信息
        private void btnDelAgencyGuide_Click(object sender, EventArgs e)
        {
            try
            {
                // This only removes the row from the grid; the server link goes away at the next
                // save, which deletes all of the record's guides and re-inserts the grid's rows.
                if (dgvGuideList.SelectedRows.Count > 0)
                {
                    dgvGuideList.Rows.Remove(dgvGuideList.CurrentRow);
                }
                else
                {
                    MessageBox.Show("请选择要删除的导游!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }
        //新增
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Resets every field, and emptying txtRecordNo makes the next save insert a new record
            // and re-enables the edit buttons through TextChanged. DataSource is cleared before
            // Rows.Clear, because clearing rows directly is not allowed while the grid is bound.
            SetTxtValue();
            dgvGuideList.DataSource = null;
            dgvGuideList.Rows.Clear();
            lblStatus.Text = "正常";
        }
        //新增导游
        private void btnAddGuide_Click(object sender, EventArgs e)
        {
            // This only opens the dialog; its result does not change this form.
            FrmAddGuide frmAddGuide = new FrmAddGuide();
            frmAddGuide.ShowDialog();
        }
        //保存接待记录
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The required checks run in order (agency, at least one guide row, reception
                // number), and each stops at the first gap with a message.
                if (string.IsNullOrEmpty(txtAgency.Text.Trim()))
                {
                    MessageBox.Show("请选择旅行社!", RetailGlobal.AppTitle);
                    return;
                }
                if (dgvGuideList.Rows.Count == 0)
                {
                    MessageBox.Show("请选择导游!", RetailGlobal.AppTitle);
                    return;
                }
                if (string.IsNullOrEmpty(txtReceptionNo.Text.Trim()))
                {
                    MessageBox.Show("请选择接待单号!", RetailGlobal.AppTitle);
                    return;
                }
                string receptionNo = txtReceptionNo.Text.Trim();
                // IsExistNo is called with a kind string ("reception", "agency", "narrator",
                // "driver") and the branch, to confirm that the typed or picked number exists.
                if (!RetailGlobal.ServerBll.IsExistNo(receptionNo, "reception", RetailGlobal.BranchNo))
                {
                    MessageBox.Show("该接待单号不存在，请重新选择!", RetailGlobal.AppTitle);
                    return;
                }
                //判断当前接待单号下是否存在未结算或未终止的接待记录号
                if (RetailGlobal.ServerBll.CheckReceptionNo(receptionNo)
                    && string.IsNullOrEmpty(txtRecordNo.Text.Trim()))
                {
                    // This block applies only to new records (empty record number), so editing an
                    // existing record under a reception that still has an open record is allowed.
                    MessageBox.Show("当前接待单号下存在未结算或未终止的接待记录号!", RetailGlobal.AppTitle);
                    return;
                }
                // Extracts the number from "[no]name". For "[A01]East", Split(']')[0] is "[A01",
                // '[' is at index 0, and Substring(1) gives "A01". Text without a '[' is used
                // whole, so a typed "East" is checked as a number and fails.
                string agencyNo = txtAgency.Text.Trim() == "" ? "" : txtAgency.Text.Trim().Split(']')[0]
                    .Substring(txtAgency.Text.Trim().IndexOf('[') > -1 ? txtAgency.Text.Trim().IndexOf('[') + 1 : 0).Trim();
                if (!RetailGlobal.ServerBll.IsExistNo(agencyNo, "agency", RetailGlobal.BranchNo))
                {
                    MessageBox.Show("该旅行社不存在，请重新选择!", RetailGlobal.AppTitle);
                    return;
                }
                // An empty head count becomes 0; non-numeric text throws, and the catch below
                // shows the message.
                int number = txtNum.Text.Trim() == "" ? 0 : Convert.ToInt32(txtNum.Text.Trim());
                string narratorNo = txtNarrator.Text.Trim() == "" ? "" : txtNarrator.Text.Trim().Split(']')[0]
                    .Substring(txtNarrator.Text.Trim().IndexOf('[') > -1 ? txtNarrator.Text.Trim().IndexOf('[') + 1 : 0).Trim();
                // Narrator and driver are optional: the error appears only when a number was
                // entered and the server does not find it.
                if (!RetailGlobal.ServerBll.IsExistNo(narratorNo, "narrator", RetailGlobal.BranchNo) && !string.IsNullOrEmpty(narratorNo))
                {
                    MessageBox.Show("该解说员不存在，请重新选择!", RetailGlobal.AppTitle);
                    return;
                }
                string driverNo = txtDriver.Text.Trim() == "" ? "" : txtDriver.Text.Trim().Split(']')[0]
                    .Substring(txtDriver.Text.Trim().IndexOf('[') > -1 ? txtDriver.Text.Trim().IndexOf('[') + 1 : 0).Trim();
                if (!RetailGlobal.ServerBll.IsExistNo(driverNo, "driver", RetailGlobal.BranchNo) && !string.IsNullOrEmpty(driverNo))
                {
                    MessageBox.Show("该司机不存在，请重新选择!", RetailGlobal.AppTitle);
                    return;
                }
                string carNumber = txtCarNumber.Text.Trim();
                string carType = txtCarType.Text.Trim();
                string memo = txtMemo.Text.Trim();
                // Empty numeric fields fall back to 0, except the discount, which falls back to 1.
                decimal extractRate = string.IsNullOrEmpty(txtExtractRate.Text) ? 0 : Convert.ToDecimal(txtExtractRate.Text);
                int isExtract = ckbExtractRate.Checked ? 1 : 0;
                decimal perPrice = string.IsNullOrEmpty(txtPersonPrice.Text) ? 0 : Convert.ToDecimal(txtPersonPrice.Text);
                decimal lcostAmt = string.IsNullOrEmpty(txtLostcardAmt.Text) ? 0 : Convert.ToDecimal(txtLostcardAmt.Text);
                decimal saleDiscount = string.IsNullOrEmpty(txtSaleDiscount.Text) ? 1 : Convert.ToDecimal(txtSaleDiscount.Text);

                // An empty record number means insert. A new number is fetched from the server and
                // shown before the save, which also triggers the consumption check in
                // txtRecordNo_TextChanged.
                if (string.IsNullOrEmpty(txtRecordNo.Text.Trim()))
                {
                    //获取接待记录号
                    string recordNo = RetailGlobal.ServerBll.GetRecordNo();
                    if (string.IsNullOrEmpty(recordNo))
                    {
                        MessageBox.Show("生成接待记录号失败，请重试", RetailGlobal.AppTitle);
                        return;
                    }
                    txtRecordNo.Text = recordNo;
                    //保存接待记录
                    bool isSuccess=RetailGlobal.ServerBll.SaveRecordSheet(recordNo, receptionNo, agencyNo, number, narratorNo, driverNo,
                        carNumber, carType, RetailGlobal.BranchNo, memo, RetailGlobal.CashierNo,perPrice,extractRate,isExtract,lcostAmt,saleDiscount);
                    if (isSuccess)
                    {
                        //保存接待记录关联的导游
                        if (dgvGuideList.Rows.Count > 0)
                        {
                            // Each grid row is inserted as a link: cell 0 is the guide number, and
                            // cell 2 is the fee converted to decimal (for example "150" becomes
                            // 150).
                            for (int i = 0; i < dgvGuideList.Rows.Count; i++)
                            {
                                RetailGlobal.ServerBll.InsertRecordGuide(recordNo, dgvGuideList.Rows[i].Cells[0].Value.ToString(),
                                        Convert.ToDecimal(dgvGuideList.Rows[i].Cells[2].Value));
                            }
                        }
                        MessageBox.Show("保存成功!", RetailGlobal.AppTitle);
                    }
                    else
                    {
                        // Clearing the number after a failed insert makes the next save try a
                        // fresh insert, not an update.
                        txtRecordNo.Text = "";
                        MessageBox.Show("保存失败!", RetailGlobal.AppTitle);
                        return;
                    }
                }
                else
                {
                    //修改接待记录
                    bool isSuccess=RetailGlobal.ServerBll.UpdateRecordSheet(txtRecordNo.Text.Trim(), receptionNo, agencyNo, number, narratorNo,
                               driverNo, carNumber, carType, memo, RetailGlobal.CashierNo,perPrice,extractRate,isExtract,lcostAmt,saleDiscount);
                    // After the header update, all of the record's guide links are deleted (empty
                    // guide filter) and every grid row is inserted again, so the grid is the
                    // complete set.
                    if (isSuccess)
                    {
                        //修改接待记录关联的导游，逻辑上先删接待记录关联的导游，再保存所有关联的导游
                        if (RetailGlobal.ServerBll.DeleteRecordGuide(txtRecordNo.Text.Trim(), ""))
                        {
                            if (dgvGuideList.Rows.Count > 0)
                            {
                                for (int i = 0; i < dgvGuideList.Rows.Count; i++)
                                {
                                    RetailGlobal.ServerBll.InsertRecordGuide(txtRecordNo.Text.Trim(), dgvGuideList.Rows[i].Cells[0].Value.ToString(),
                                        Convert.ToDecimal(dgvGuideList.Rows[i].Cells[2].Value));
                                }
                            }
                        }
                        else
                        {
                            // The header change has already been saved at this point, so this
                            // return skips only the guide re-insert and the success message.
                            MessageBox.Show("保存接待记录成功，修改关联导游失败!", RetailGlobal.AppTitle);
                            return;
                        }
                        MessageBox.Show("保存成功!", RetailGlobal.AppTitle);
                    }
                    else
                    {
                        MessageBox.Show("保存失败!", RetailGlobal.AppTitle);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, RetailGlobal.AppTitle);
            }
        }
        //终止
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Ending a record needs a loaded or saved record number. On success the status label
            // shows the ended text until the next query or new-record reset.
            if (string.IsNullOrEmpty(txtRecordNo.Text.Trim()))
            {
                MessageBox.Show("请选择要终止的接待记录!", RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.ServerBll.StopRecordSheet(txtRecordNo.Text.Trim(), RetailGlobal.BranchNo, RetailGlobal.CashierNo))
            {
                lblStatus.Text = "已终止";
                MessageBox.Show("操作成功", RetailGlobal.AppTitle);
            }
            else
            {
                MessageBox.Show("操作失败", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form even while a child
        /// control has focus. Each key calls the matching click handler with null arguments, which
        /// works because none of these handlers reads sender or e. Escape is handled separately
        /// through CancelButton.
        /// </summary>
        private void FrmReception_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)  //关键字查询
            {
                this.txtKeyword.Focus();
            }
            if (e.KeyCode == Keys.F2)  //新增导游
            {
                this.btnAddAgencyGuide_Click(null, null);
            }
            if (e.KeyCode == Keys.F3)  //修改
            {
                this.btnUpdateAgencyGuide_Click(null, null);
            }
            if (e.KeyCode == Keys.F4)  //删除
            {
                this.btnDelAgencyGuide_Click(null, null);
            }
            if (e.KeyCode == Keys.F5)  //写卡
            {
                this.btnWriteCard_Click(null, null);
            }
            if (e.KeyCode == Keys.F6)  //新增
            {
                this.btnAdd_Click(null, null);
            }
            if (e.KeyCode == Keys.F7)  //终止
            {
                this.btnStop_Click(null, null);
            }
            if (e.KeyCode == Keys.F9)  //保存
            {
                this.btnSave_Click(null, null);
            }
            if (e.KeyCode == Keys.F8)  //查询
            {
                this.btnQuery_Click(null, null);
            }
            if (e.KeyCode == Keys.F10)  //新增导游
            {
                this.btnAddGuide_Click(null, null);
            }
            if (e.KeyCode == Keys.F11)  //新增旅行社
            {
                this.btnAddAgency_Click(null, null);
            }
            if (e.KeyCode == Keys.F12)  //导游编号
            {
                // F12 moves to the guide number box and selects its text, ready for typing a
                // number and pressing Enter.
                tbxGuideNo.Focus();
                tbxGuideNo.SelectAll();
            }
        }

        //新增旅行社
        private void btnAddAgency_Click(object sender, EventArgs e)
        {
            FrmAddAgency frmAddAgency = new FrmAddAgency();
            frmAddAgency.ShowDialog();
        }

        private void txtKeyword_Enter(object sender, EventArgs e)
        {
            // This is the placeholder text: entering the box clears the prompt and switches to
            // black text for real input.
            if (txtKeyword.Text.Trim() == "可输入接待记录号、接待单号、旅行社名称、导游名称、解说员、司机进行查询")
            {
                txtKeyword.Text = "";
                txtKeyword.ForeColor = Color.Black;
            }
        }

        private void txtKeyword_Leave(object sender, EventArgs e)
        {
            // Leaving the box empty or blank restores the grey prompt, which GetRecordList then
            // reads as no keyword.
            if (string.IsNullOrEmpty(txtKeyword.Text.Trim()))
            {
                txtKeyword.Text = "可输入接待记录号、接待单号、旅行社名称、导游名称、解说员、司机进行查询";
                txtKeyword.ForeColor = Color.LightGray;
            }
        }

        private void txtRecordNo_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change to the record number, including changes made by SetTxtValue and
            // save. A record with consumption (IsConsume true) gets agency selection and guide
            // add, update and delete buttons disabled; a new or unconsumed record gets them
            // enabled.
            if (!string.IsNullOrEmpty(txtRecordNo.Text.Trim()))
            {
                if (RetailGlobal.ServerBll.IsConsume(txtRecordNo.Text.Trim()))
                {
                    //判断接待记录是否存在交易信息，如果存在交易信息则不能修改
                    btnAgency.Enabled = false;
                    btnAddAgencyGuide.Enabled = false;
                    btnUpdateAgencyGuide.Enabled = false;
                    btnDelAgencyGuide.Enabled = false;
                }
                else
                {
                    btnAgency.Enabled = true;
                    btnAddAgencyGuide.Enabled = true;
                    btnUpdateAgencyGuide.Enabled = true;
                    btnDelAgencyGuide.Enabled = true;
                }
            }
            else
            {
                btnAgency.Enabled = true;
                btnAddAgencyGuide.Enabled = true;
                btnUpdateAgencyGuide.Enabled = true;
                btnDelAgencyGuide.Enabled = true;
            }
        }

        private void btnWriteCard_Click(object sender, EventArgs e)
        {
            try
            {
                // The card is written with the reception number, so a reception must be filled in
                // first.
                if (string.IsNullOrEmpty(txtReceptionNo.Text.Trim()))
                {
                    MessageBox.Show("没有接待单号信息！", RetailGlobal.AppTitle);
                    return;
                }
                string receptionNo = txtReceptionNo.Text.Trim();
                // If SetIcrwPass returns false, nothing is written to the card.
                if (!RetailGlobal.CardReadWirter.SetIcrwPass())
                {
                    MessageBox.Show("发卡失败", RetailGlobal.AppTitle);
                    return;
                }
                //判断当前卡是否已被使用
                string icrwCardNum = RetailGlobal.CardReadWirter.GetCardId();
                // A non-blank id read from the card means it is in use; the user must answer Yes
                // to overwrite it, and a whitespace-only id counts as unused.
                if (!string.IsNullOrEmpty(icrwCardNum) && icrwCardNum.Trim() != "")
                {
                    DialogResult result = MessageBox.Show("当前卡已被使用，接待单号是：" + icrwCardNum.Trim() + "，是否覆盖当前信息？",
                        RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result != DialogResult.Yes)
                    {
                        return;
                    }
                }
                // MakCard and then SetCardId are both called with the reception number, and the
                // success message is shown once both return without throwing.
                RetailGlobal.CardReadWirter.MakCard(receptionNo);
                RetailGlobal.CardReadWirter.SetCardId(receptionNo);
                MessageBox.Show("写卡成功！", RetailGlobal.AppTitle);

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, RetailGlobal.AppTitle);
            }
        }

        private void FrmReception_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._frmMask != null)
            {
                _frmMask.Close();
            }
        }

        /// <summary>
        /// One handler serves the reception, agency, narrator and driver boxes, and reacts only to
        /// Enter. It dispatches on the Name of the sending box, so renaming a box stops its lookup.
        /// </summary>
        private void txtReceptionNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                TextBox txtbox = sender as TextBox;
                if (txtbox.Name == "txtReceptionNo")
                {
                    // A by-number lookup for the typed reception is tried first, and the first row
                    // wins. When nothing matches, the query dialog opens with the typed text as
                    // its filter.
                    DataTable receptionDt = RetailGlobal.ServerBll.GetReceptionListByNo(txtReceptionNo.Text.Trim(), RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                    if (receptionDt.Rows.Count > 0)
                    {
                        txtReceptionNo.Text = receptionDt.Rows[0]["reception_no"].ToString();
                    }
                    else
                    {
                        FrmReceptionQuery frmReception = new FrmReceptionQuery(txtReceptionNo.Text.Trim());
                        DialogResult result = frmReception.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            txtReceptionNo.Text = frmReception.receptionNo;
                        }
                    }

                    //判断当前接待单号下是否存在未结算或未终止的接待记录号
                    if (RetailGlobal.ServerBll.CheckReceptionNo(txtReceptionNo.Text.Trim()))
                    {
                        // Unlike ReceptionNo, this shows the warning and keeps focus here instead
                        // of returning early. Focus moves to agency only when the check passes.
                        MessageBox.Show("当前接待单号下存在未结算或未终止的接待记录号!", RetailGlobal.AppTitle);
                        txtReceptionNo.SelectAll();
                    }
                    else
                    {
                        txtAgency.Focus();
                    }
                }
                if (txtbox.Name == "txtAgency")
                {
                    // Agency, narrator and driver always open their query dialog seeded with the
                    // typed text. No direct lookup is made, and the box is left unchanged if the
                    // dialog is cancelled.
                    FrmAgencyQuery frmAgency = new FrmAgencyQuery(txtAgency.Text.Trim());
                    DialogResult result = frmAgency.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        txtAgency.Text = frmAgency.agencyStr;
                    }
                }
                if (txtbox.Name == "txtNarrator")
                {
                    FrmNarratorQuery frmNarrator = new FrmNarratorQuery(txtNarrator.Text.Trim());
                    DialogResult result = frmNarrator.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        txtNarrator.Text = frmNarrator.narratorStr;
                    }
                }
                if (txtbox.Name == "txtDriver")
                {
                    FrmDriverQuery frmDriver = new FrmDriverQuery(txtDriver.Text.Trim());
                    DialogResult result = frmDriver.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        txtDriver.Text = frmDriver.driverStr;
                    }
                }
            }
        }

        /// <summary>
        /// Pressing Enter in the guide number box opens the guide dialog for that number. The same
        /// duplicate check, bound or unbound row insert, and agency fill-in as
        /// btnAddAgencyGuide_Click then follow.
        /// </summary>
        private void tbxGuideNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    string guideNo = tbxGuideNo.Text.Trim();
                    FrmGuideInfo frmGuide = new FrmGuideInfo(guideNo);
                    DialogResult result = frmGuide.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        for (int i = 0; i < dgvGuideList.Rows.Count; i++)
                        {
                            if (dgvGuideList.Rows[i].Cells[0].Value.ToString() == frmGuide._guideNo)
                            {
                                MessageBox.Show("该导游已存在，请不要重复添加!", RetailGlobal.AppTitle);
                                return;
                            }
                        }
                        // A bound grid takes the new row through its DataTable, as in the add
                        // button's handler.
                        if (dgvGuideList.DataSource != null)
                        {
                            string[] list = { frmGuide._guideNo, frmGuide._guideName, frmGuide._otherFee, frmGuide._phone, frmGuide._locateAgency, frmGuide._guideClsName };
                            ((DataTable)dgvGuideList.DataSource).Rows.Add(list);
                        }
                        else
                        {
                            int intIndex = dgvGuideList.Rows.Add();
                            dgvGuideList.Rows[intIndex].Cells[0].Value = frmGuide._guideNo;
                            dgvGuideList.Rows[intIndex].Cells[1].Value = frmGuide._guideName;
                            dgvGuideList.Rows[intIndex].Cells[2].Value = frmGuide._otherFee;
                            dgvGuideList.Rows[intIndex].Cells[3].Value = frmGuide._phone;
                            dgvGuideList.Rows[intIndex].Cells[4].Value = frmGuide._locateAgency;
                            dgvGuideList.Rows[intIndex].Cells[5].Value = frmGuide._guideClsName;
                        }
                        if (string.IsNullOrEmpty(txtAgency.Text.Trim()))
                        {
                            txtAgency.Text = "[" + frmGuide._agencyNo + "]" + frmGuide._locateAgency;
                        }
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, RetailGlobal.AppTitle);
                }
            }
        }
    }
}
