/*
 * Lists sale orders from the server that still have an amount to collect, lets the user tick
 * orders and set each one's repayment amount, and hands the ticked orders back to the caller.
 * BindCusMaster builds a SQL where fragment from the keyword box, the branch box and the current
 * branch's trade type, and binds the result to dgvOrderMaster. Selecting a row calls
 * LoadFlowDetails, which fills dgvFlowDetail and updates Card_Id. btnOK_Click reads the ticked
 * rows into DtGzPay and closes with DialogResult.OK. DtGzPay is only created by BindCusMaster, so
 * a query must run before OK. Before every message box the code clears _needSpecial on whichever
 * main form was passed in.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.Common;

namespace eShop5POS
{
    public partial class FrmGZCusFlow : FrmBase
    {
        /// <summary>
        /// Result table for the caller, read after DialogResult.OK. BindCusMaster recreates it
        /// empty, and btnOK_Click adds one row for each ticked order, with columns in the order
        /// flow_no, pay_amt0, temp_cust_no, cust_name, cust_tel, source_price.
        /// </summary>
        public DataTable DtGzPay
        {
            get { return dtGzPay; }
            private set { dtGzPay = value; }
        }

        /// <summary>
        /// Holds the card_id of the first detail line of the last order loaded. It is only
        /// overwritten when that value is non-blank, so it can still carry a value from an earlier
        /// order.
        /// </summary>
        public string Card_Id
        {
            get { return card_id; }
            private set { card_id = value; }
        }

        /// <summary>
        /// Index of the row whose details were last loaded by SelectionChanged. It starts at -1 so
        /// the first selection always loads.
        /// </summary>
        private int _selectIndex = -1;
        /// <summary>
        /// Placeholder hint for txtQuery. It must match the designer's initial Text exactly,
        /// because MouseClick, Leave and btnQuery_Click compare against it or strip it out.
        /// </summary>
        private string TxtTitle = "可输入单号、客户、客户名称、联系人、电话关键字进行查询";
        /// <summary>
        /// Raw result of the last server query, before the distinct projection that is bound to the
        /// grid.
        /// </summary>
        private DataTable dt;
        private FrmMain _frmMain;
        private FrmMainNew _frmMainNew;
        private DataTable dtGzPay;
        private string card_id;
        /// <summary>
        /// Sum of source_price over the detail lines currently shown, set by LoadFlowDetails.
        /// </summary>
        private decimal source_price;
        FrmMask _frmMask;
        /// <summary>
        /// Trade type of the current branch, read on Load. BindCusMaster widens the branch scope
        /// for "0" and "1" and otherwise limits results to the current branch alone.
        /// </summary>
        private string currentTrade = "";
        /// <summary>
        /// Exactly one of _frmMain and _frmMainNew is set, depending on which constructor is used.
        /// Every _needSpecial assignment picks whichever one is non-null.
        /// </summary>
        public FrmGZCusFlow(FrmMain _frmMain)
        {
            this._frmMain = _frmMain;
            InitializeComponent();
        }

        public FrmGZCusFlow(FrmMainNew _frmMain)
        {
            this._frmMainNew = _frmMain;
            InitializeComponent();
        }

        /// <summary>
        /// The trade type is fetched first because BindCusMaster uses it. If the server connection
        /// test fails, the form shows a message and closes without querying.
        /// </summary>
        private void FrmGZCusFlow_Load(object sender, EventArgs e)
        {
            currentTrade = RetailGlobal.Bll.GetTradeType(RetailGlobal.BranchNo.Trim());
            if (RetailGlobal.ServerBll.TestConnection())
            {
                BindCusMaster("");
                dgvOrderMaster.ClearSelection();
                txtQuery.Select();
            }
            else
            {
                if (_frmMain != null)
                {
                    _frmMain._needSpecial = false;
                }
                else
                {
                    _frmMainNew._needSpecial = false;
                }
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                this.Close();
            }

            //如果不是总部或公司
            if (!(currentTrade == "0") && !(currentTrade == "1"))
            {
                // Other trade types cannot type a branch prefix, so their searches stay limited to
                // their own branch.
                txtBranchNo.Enabled = false;
            }
            
        }

        /// <summary>
        /// Key handling while the order grid has focus. It repeats the form-level Return, F2, Esc,
        /// F5 and F6 actions.
        /// </summary>
        private void dgvOrderMaster_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Return:
                    btnOK_Click(null, null);
                    break;
                case Keys.F2:
                    btnQuery_Click(null, null);
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case Keys.F5:
                    // Ticks the checkbox in column 0 of every row. Setting CurrentCell to null
                    // ends any edit in progress, so GridUpDown has to cope with a null current
                    // cell.
                    if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) return;
                    for (int i = 0; i < dgvOrderMaster.Rows.Count; i++)
                    {
                        dgvOrderMaster.Rows[i].Cells[0].Value = true;
                    }
                    dgvOrderMaster.CurrentCell = null;
                    break;
                case Keys.F6:
                    if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) return;
                    for (int i = 0; i < dgvOrderMaster.Rows.Count; i++)
                    {
                        dgvOrderMaster.Rows[i].Cells[0].Value = false;
                    }
                    dgvOrderMaster.CurrentCell = null;
                    break;
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so this handler sees keys whatever control has focus. F1
        /// and F3 jump to the filter boxes, F10 opens the keypad, and the arrow keys go through
        /// GridUpDown.
        /// </summary>
        private void FrmGZCusFlow_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.F1:
                    this.txtQuery.Focus();
                    break;
                case Keys.F3:
                    this.txtBranchNo.Focus();
                    break;

                case Keys.Return:
                    // Return runs a query while a filter box has focus, and confirms the ticked
                    // orders in every other case.
                    if ((txtQuery.Focused || txtBranchNo.Focused) && !dgvOrderMaster.Focused && !dgvFlowDetail.Focused)
                    {
                        this.btnQuery_Click(null, null);
                    }
                    else
                    {
                        this.btnOK_Click(null, null);
                    }
                    break;
                case Keys.F2:
                    btnQuery_Click(null, null);
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case Keys.Up:
                case Keys.Down:
                    GridUpDown(e.KeyData);
                    break;
                case Keys.F5:
                    if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) return;
                    for (int i = 0; i < dgvOrderMaster.Rows.Count; i++)
                    {
                        dgvOrderMaster.Rows[i].Cells[0].Value = true;
                    }
                    dgvOrderMaster.CurrentCell = null;
                    break;
                case Keys.F6:
                    if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) return;
                    for (int i = 0; i < dgvOrderMaster.Rows.Count; i++)
                    {
                        dgvOrderMaster.Rows[i].Cells[0].Value = false;
                    }
                    dgvOrderMaster.CurrentCell = null;
                    break;
                case Keys.F10:
                    btnKeyPad_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// An Up press on the focused grid's first row sends focus back to the query box, clears
        /// the placeholder and selects its text. Otherwise a focused grid is left to move its own
        /// rows.
        /// </summary>
        private void GridUpDown(Keys keyData)
        {
            //上下键选择单号，上下箭头在查询框输入，焦点定位到表格
            if (keyData == Keys.Up && !txtQuery.Focused && !txtBranchNo.Focused && dgvOrderMaster.Focused && dgvOrderMaster.Rows[0].Selected)
            {
                this.txtQuery.Focus();
                this.txtQuery_MouseClick(null, null);
                this.txtQuery.SelectAll();
                dgvOrderMaster.ClearSelection();
                return;
            }
            if (dgvOrderMaster.Focused)
            {
                return;
            }
            if (dgvOrderMaster != null && dgvOrderMaster.Rows.Count > 0)
            {
                // CurrentCell may be null here, because the select-all and clear-all actions set
                // it to null.
                int? rowIndex = dgvOrderMaster.CurrentCell == null ? (int?)null : dgvOrderMaster.CurrentCell.RowIndex;
                int? columnIndex = dgvOrderMaster.CurrentCell == null ? (int?)null : dgvOrderMaster.CurrentCell.ColumnIndex;

                if (keyData == Keys.Up)
                {
                    if (dgvOrderMaster.Focused && rowIndex > 0)
                    {
                        dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[rowIndex.Value - 1].Cells[columnIndex.Value];
                        dgvOrderMaster.Rows[rowIndex.Value - 1].Selected = true;
                    }
                }
                else if (keyData == Keys.Down)
                {
                    // A Down press from a filter box first restores the placeholder if the box is
                    // empty. It then moves into the grid's first row and calls SelectionChanged
                    // directly so that row's details load.
                    if (txtQuery.Focused || txtBranchNo.Focused)
                    {
                        this.txtQuery_Leave(null, null);
                        dgvOrderMaster.Focus();
                        dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[0].Cells[0];
                        dgvOrderMaster.Rows[0].Selected = true;
                        this.dgvOrderMaster_SelectionChanged(null, null);
                    }
                    else if (dgvOrderMaster.Focused && rowIndex < dgvOrderMaster.Rows.Count - 1)
                    {
                        dgvOrderMaster.Focus();
                        dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[rowIndex.Value + 1].Cells[columnIndex.Value];
                        dgvOrderMaster.Rows[rowIndex.Value + 1].Selected = true;
                    }
                }
            }
        }

        private void FrmGZCusFlow_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the where fragment, with single quotes doubled. The branch box is a prefix match,
        /// flow_no is a contains match, and name, contact, phone and customer number are prefix
        /// matches. For example, the keyword A1 gives flow_no like '%A1%' or cust_name like 'A1%'
        /// and so on. An empty keyword leaves the patterns as '%%' and '%', so the keyword puts no
        /// limit on non-null values.
        /// </summary>
        private void BindCusMaster(string flow_no)
        {
            StringBuilder where = new StringBuilder();
            if (!string.IsNullOrEmpty(txtBranchNo.Text))
            {
                where.Append(" and branch_no like '" + txtBranchNo.Text.Trim().Replace("'", "''") + "%'");
            }
            where.AppendFormat(@" and (flow_no like '%{0}%' or
                                cust_name like '{0}%' or
                                cust_man like '{0}%' or
                                cust_tel like '{0}%' or
                                temp_cust_no like '{0}%' ) ", (flow_no ?? string.Empty).Replace("'", "''"));

            // Recreated on every query, which discards any earlier selection. The six columns must
            // stay in the same order as the Rows.Add call in btnOK_Click.
            DtGzPay = new DataTable("dtGzPay");
            DtGzPay.Columns.Add("flow_no", typeof(string));
            DtGzPay.Columns.Add("pay_amt0", typeof(decimal));
            DtGzPay.Columns.Add("temp_cust_no", typeof(string));
            DtGzPay.Columns.Add("cust_name", typeof(string));
            DtGzPay.Columns.Add("cust_tel", typeof(string));
            DtGzPay.Columns.Add("source_price", typeof(decimal));
            string branck_No = RetailGlobal.BranchNo;
            // Compares the first four characters of branch_no. Type "0" takes branches whose
            // branch_header is this branch and whose trade_type is not '1'. Type "1" takes those
            // header-matched branches plus itself. Any other type takes only itself.
            if (currentTrade == "0")    //总部
            {
                where.AppendFormat(" and left(branch_no,4) in (select branch_no from t_bd_branch_info where t_bd_branch_info.branch_header='{0}' and t_bd_branch_info.trade_type<>'1' )", branck_No);
            }
            else if (currentTrade == "1")  //分公司
            {
                where.AppendFormat(" and left(branch_no,4) in (select branch_no from t_bd_branch_info where t_bd_branch_info.branch_header='{0}' union select '{0}' )", branck_No);
            }
            else     //单门店
            {
                where.AppendFormat(" and left(branch_no,4) = '{0}'", branck_No);
            }
            dt = RetailGlobal.ServerBll.GetGZCustomerFlow(where.ToString());

            // When the server returns no pay_amt0 column, the code adds pay_amt0 and pay_amt1 and
            // sets both to sale_amt minus pay_amt. For example, a sale of 100 with 30 already paid
            // gives 70, so the default repayment is the full outstanding amount.
            if (!dt.Columns.Contains("pay_amt0"))
            {
                dt.Columns.Add("pay_amt0", typeof(decimal));
                dt.Columns.Add("pay_amt1", typeof(decimal));
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    dt.Rows[j]["pay_amt0"] = SIString.TryDec(dt.Rows[j]["sale_amt"]) - SIString.TryDec(dt.Rows[j]["pay_amt"]);
                    dt.Rows[j]["pay_amt1"] = dt.Rows[j]["pay_amt0"];
                }
            }

            if (dt == null) { return; }
            string[] columnNames = { "flow_no", "temp_cust_no", "oper_date", "oper_id", "sale_amt", "pay_amt", "pay_amt0", "pay_amt1", "cust_name", "cust_man", "cust_addr", "cust_tel", "cust_other1", "cust_other2", "flow_id" };
            // Passing true makes ToTable keep only distinct rows over these columns, so identical
            // result rows collapse into one grid row. The grid columns bind by DataPropertyName,
            // not by position.
            DataTable dtView = dt.DefaultView.ToTable(true, columnNames);
            dgvOrderMaster.DataSource = dtView;

            string flowNo = string.Empty;
            // Selects the first row and shows its details. An empty result calls LoadFlowDetails
            // with an empty flow number.
            if (dtView != null && dtView.Rows.Count > 0)
            {
                flowNo = dtView.Rows[0]["flow_no"].ToString();
                dgvOrderMaster.Rows[0].Selected = true;
            }
            LoadFlowDetails(flowNo);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Strips the placeholder text so the hint itself is never searched. Clearing the
            // selection afterwards leaves the first row's details on screen with no row
            // highlighted.
            this.BindCusMaster(txtQuery.Text.Trim().Replace(TxtTitle, ""));
            dgvOrderMaster.ClearSelection();
        }

        /// <summary>
        /// Checks the server connection and requires a current row. It then rebuilds DtGzPay from
        /// every row whose checkbox is ticked. A single ticked row with a repayment of 0 or less
        /// discards everything collected so far and highlights that row.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                if (_frmMain != null)
                {
                    _frmMain._needSpecial = false;
                }
                else
                {
                    _frmMainNew._needSpecial = false;
                }
                MessageBox.Show("该功能必须在联网下才可使用！", RetailGlobal.AppTitle);
                return;
            }
            if (dgvOrderMaster.CurrentRow==null)
            {
                if (_frmMain!=null)
                {
                    _frmMain._needSpecial = false;
                }
                else
                {
                    _frmMainNew._needSpecial = false;
                }
                MessageBox.Show("您好，请选择对应单号！", RetailGlobal.AppTitle);
                return;
            }
            DtGzPay.Rows.Clear();
            string flow_nos = string.Empty;
            for (int i = 0; i < dgvOrderMaster.Rows.Count; i++)
            {
                // A null or unticked checkbox counts as not selected. Cells[0] and Cells[1] are
                // read by position, so the checkbox and flow_no columns must stay first and
                // second.
                if (SIString.TryBool(dgvOrderMaster.Rows[i].Cells[0].Value, false))
                {
                    string flow_no = SIString.TryStr(dgvOrderMaster.Rows[i].Cells[1].Value);
                    decimal pay_amt = SIString.TryDec(dgvOrderMaster.Rows[i].Cells["pay_amt0"].Value);
                    string temp_cust_no = SIString.TryStr(dgvOrderMaster.Rows[i].Cells["temp_cust_no"].Value);
                    string cust_name = SIString.TryStr(dgvOrderMaster.Rows[i].Cells["cust_name"].Value);
                    string cust_tel = SIString.TryStr(dgvOrderMaster.Rows[i].Cells["cust_tel"].Value);

                    if (pay_amt <= 0)
                    {
                        DtGzPay.Rows.Clear();
                        flow_nos = "";
                        dgvOrderMaster.Rows[i].Selected = true;
                        if (_frmMain != null)
                        {
                            _frmMain._needSpecial = false;
                        }
                        else
                        {
                            _frmMainNew._needSpecial = false;
                        }
                        MessageBox.Show("本次回款金额不能为0！", RetailGlobal.AppTitle);
                        return;
                    }

                    // source_price is the original-price total of this row's own order.
                    DtGzPay.Rows.Add(flow_no, pay_amt, temp_cust_no, cust_name, cust_tel, SumSourcePrice(RetailGlobal.Bll.GetSaleFlowDetails(flow_no)));

                    // Builds a comma-joined list such as "F1,F2". Here it is only used to tell
                    // whether any row was ticked.
                    flow_nos += flow_nos == "" ? flow_no : "," + flow_no;
                }
            }
            if (flow_nos == "")
            {
                if (_frmMain != null)
                {
                    _frmMain._needSpecial = false;
                }
                else
                {
                    _frmMainNew._needSpecial = false;
                }
                MessageBox.Show("请选择对应单据，然后结算", RetailGlobal.AppTitle);
                return;
            }
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void dgvOrderMaster_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with row index -1 and are ignored.
            if (e.RowIndex < 0) { return; }
            string flowNo = SIString.TryStr(dgvOrderMaster["flow_no", e.RowIndex].Value).Trim();
            // Double-clicking a row with a flow number confirms the ticked orders as OK does.
            if (flowNo == string.Empty) { return; }
            btnOK_Click(null, null);
        }

        /// <summary>
        /// An empty box gets the placeholder back in silver. Text equal to the placeholder is kept
        /// silver.
        /// </summary>
        private void txtQuery_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtQuery.Text))
            {
                txtQuery.Text = TxtTitle;
                txtQuery.ForeColor = Color.Silver;
            }
            else
            {
                if (txtQuery.Text == TxtTitle)
                {
                    txtQuery.ForeColor = Color.Silver;
                }
            }
        }

        /// <summary>
        /// Also called from GridUpDown with null arguments, so it must not use sender or e.
        /// </summary>
        private void txtQuery_MouseClick(object sender, MouseEventArgs e)
        {
            if (txtQuery.Text.Equals(TxtTitle))
            {
                txtQuery.Text = string.Empty;
                txtQuery.ForeColor = Color.Black;
            }

        }

        /// <summary>
        /// Details are reloaded only when the current row index differs from _selectIndex. The
        /// current cell is forced to the checkbox column of that row.
        /// </summary>
        private void dgvOrderMaster_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0 || dgvOrderMaster.CurrentRow == null)
                return;
            int index = dgvOrderMaster.CurrentRow.Index;
            if (index != _selectIndex)
            {
                _selectIndex = index;
                dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[index].Cells[0];
                dgvOrderMaster.Rows[index].Selected = true;
                string flowNo = dgvOrderMaster.Rows[index].Cells[1].Value.ToString();
                LoadFlowDetails(flowNo);
            }
        }

        /// <summary>
        /// Replaces each non-blank sale_man code with the name returned by GetSalerName. The code
        /// "9999" is kept as it is. The grid gets an eight-column projection, and passing false to
        /// ToTable keeps duplicate lines.
        /// </summary>
        private void LoadFlowDetails(string flowNo)
        {
            DataTable dtFlowDetail = RetailGlobal.Bll.GetSaleFlowDetails(flowNo);
            for (int i = 0; i < dtFlowDetail.Rows.Count; i++)
            {
                if (dtFlowDetail.Rows[i]["sale_man"].ToString().Trim() != "")
                {
                    if (dtFlowDetail.Rows[i]["sale_man"].ToString().Trim() == "9999")
                    {
                        dtFlowDetail.Rows[i]["sale_man"] = "9999";
                    }
                    else
                    {
                        dtFlowDetail.Rows[i]["sale_man"] = RetailGlobal.Bll.GetSalerName(dtFlowDetail.Rows[i]["sale_man"].ToString().Trim());
                    }
                }
            }
            source_price = SumSourcePrice(dtFlowDetail);
            if (dtFlowDetail.Rows.Count > 0 && dtFlowDetail.Rows[0]["card_id"].ToString().Trim() != "")
            {
                Card_Id = dtFlowDetail.Rows[0]["card_id"].ToString().Trim();
            }
            string[] columnNames = { "flow_no", "item_no", "item_name", "sale_man", "source_price", "sale_price", "sale_qnty", "sale_money" };
            dgvFlowDetail.DataSource = dtFlowDetail.DefaultView.ToTable(false, columnNames);
        }

        /// <summary>
        /// Adds up every non-blank source_price, parsing its string form with decimal.Parse. For
        /// example, 12.50, a blank and 7.5 give 20.00. Text that is not a number makes Parse throw
        /// a FormatException.
        /// </summary>
        private decimal SumSourcePrice(DataTable dtFlowDetail)
        {
            decimal total = 0;
            for (int i = 0; i < dtFlowDetail.Rows.Count; i++)
            {
                if (dtFlowDetail.Rows[i]["source_price"].ToString().Trim() != "")
                {
                    total += decimal.Parse(dtFlowDetail.Rows[i]["source_price"].ToString().Trim());
                }
            }
            return total;
        }

        /// <summary>
        /// Commits the edit as soon as a cell turns dirty, so a checkbox tick reaches the cell
        /// Value before btnOK_Click reads it.
        /// </summary>
        private void dgvOrderMaster_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //当复选框被使用者选中时就将该值提交
            dgvOrderMaster.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Ticks every row, then clears CurrentCell, just as F5 does.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) return;
            for (int i = 0; i < dgvOrderMaster.Rows.Count; i++)
            {
                dgvOrderMaster.Focus();
                dgvOrderMaster.Rows[i].Cells[0].Value = true;
            }

            dgvOrderMaster.CurrentCell = null;
        }

        /// <summary>
        /// Unticks every row and clears CurrentCell, just as F6 does.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) return;
            for (int i = 0; i < dgvOrderMaster.Rows.Count; i++)
            {
                dgvOrderMaster.Rows[i].Cells[0].Value = false;
            }
            dgvOrderMaster.CurrentCell = null;
        }

        /// <summary>
        /// Entering an editable cell, which is the checkbox or pay_amt0, starts editing at once
        /// with its content selected. Entering a read-only cell ends any edit.
        /// </summary>
        private void dgvOrderMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1) { return; }
            DataGridViewColumn col = dgvOrderMaster.Columns[e.ColumnIndex];
            if (!col.ReadOnly)
            {
                dgvOrderMaster.BeginEdit(true); return;
            }
            dgvOrderMaster.EndEdit();
        }

        /// <summary>
        /// Validates only pay_amt0. Setting e.Cancel keeps the user in the cell. The entry must
        /// parse as a decimal, must not exceed sale_amt minus pay_amt, and must not exceed 999999.
        /// For example, with a sale of 100 and 30 paid, 70.5 is rejected and 70 is accepted. Values
        /// of zero or less pass here and are rejected later by btnOK_Click.
        /// </summary>
        private void dgvOrderMaster_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // Clears any error text on the row before validating again.
                dgvOrderMaster.Rows[e.RowIndex].ErrorText = "";
                if (dgvOrderMaster.Columns[e.ColumnIndex].Name == "pay_amt0")
                {
                    decimal inputAmt = 0;
                    decimal saleAmt = 0;
                    decimal payAmt = 0;
                    //数字
                    
                    if (!decimal.TryParse(e.FormattedValue.ToString(), out inputAmt))
                    {
                        e.Cancel = true;
                        if (_frmMain != null)
                        {
                            _frmMain._needSpecial = false;
                        }
                        else
                        {
                            _frmMainNew._needSpecial = false;
                        }
                        MessageBox.Show("请输入数字!", RetailGlobal.AppTitle);
                        return;
                    }

                    saleAmt = SIString.TryDec(dgvOrderMaster.Rows[e.RowIndex].Cells["sale_amt"].Value);
                    payAmt = SIString.TryDec(dgvOrderMaster.Rows[e.RowIndex].Cells["pay_amt"].Value);
                    if (inputAmt > (saleAmt - payAmt))
                    {
                        e.Cancel = true;
                        if (_frmMain != null)
                        {
                            _frmMain._needSpecial = false;
                        }
                        else
                        {
                            _frmMainNew._needSpecial = false;
                        }
                        MessageBox.Show("回款金额不能大于为未回款金额!", RetailGlobal.AppTitle);
                        return;
                    }
                     // Checked after the outstanding limit, so it only rejects entries that are
                     // still within the outstanding amount.
                     if (inputAmt > 999999)
                    {
                        e.Cancel = true;
                        if (_frmMain != null)
                        {
                            _frmMain._needSpecial = false;
                        }
                        else
                        {
                            _frmMainNew._needSpecial = false;
                        }
                        MessageBox.Show("金额数值过大，不允许超过999999！", RetailGlobal.AppTitle);
                   }  
                }
            }
        }

        /// <summary>
        /// Runs when pay_amt0 gets a value the cell cannot convert. The cell is reset to sale_amt
        /// minus the pay_amt column, the error is cancelled so no exception dialog appears, and the
        /// exception text is added to the message.
        /// </summary>
        private void dgvOrderMaster_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && dgvOrderMaster.Columns[e.ColumnIndex].Name == "pay_amt0")
            {
                decimal payAmt = 0;
                decimal saleAmt = 0;
                decimal outstanding = 0;
                string msg = string.Empty;
                saleAmt = SIString.TryDec(dgvOrderMaster.Rows[e.RowIndex].Cells["sale_amt"].Value);
                outstanding = SIString.TryDec(dgvOrderMaster.Rows[e.RowIndex].Cells["pay_amt"].Value);
                payAmt = saleAmt - outstanding;
                DataGridViewCell cell = dgvOrderMaster.Rows[e.RowIndex].Cells["pay_amt0"];
                cell.Value = payAmt;
                if (e.Exception != null)
                {
                    msg = e.Exception.Message;
                }
                e.Cancel = true;
                if (_frmMain != null)
                {
                    _frmMain._needSpecial = false;
                }
                else
                {
                    _frmMainNew._needSpecial = false;
                }
                MessageBox.Show("请输入正确的数字!" + msg, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Closes the mask form, if one is set, together with this form.
        /// </summary>
        private void FrmGZCusFlow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        /// <summary>
        /// Shows the keypad modally. On OK it puts the returned cardNo into the query box and runs
        /// the query at once.
        /// </summary>
        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            FrmKeyPad frm = new FrmKeyPad();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                this.txtQuery.Text = frm.cardNo;
                this.btnQuery_Click(null, null);
            }
        }
    }
}
