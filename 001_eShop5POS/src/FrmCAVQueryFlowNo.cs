/*
 * Lets the cashier pick a flagged sale flow and hand its flow number back to the caller. Load sets
 * up the receipt-number or flow-number mode and fills the master grid through LoadFlowNO.
 * Searching or stepping with the up and down buttons refills it through SearchData, and each
 * master load, like each master selection change, refreshes the detail grid from the current
 * master row. Confirming stores the flow number, clears the cancel flag and closes, so the caller
 * reads IsCancel and FlowNo after the form is gone.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Common;

namespace eShop5POS
{
    public partial class FrmCAVQueryFlowNo : FrmBase
    {
        /// <summary>
        /// Stays true unless btnCav_Click confirms a non-empty flow number, so closing by Esc or
        /// the cancel button reports a cancel.
        /// </summary>
        private bool _isCancel = true;
        private string _flowNo = "";
        private bool _rePrint = false;

        FrmMask _frmMask = null;

        public FrmCAVQueryFlowNo()
        {
            InitializeComponent();
        }
        public bool IsCancel
        {
            get { return _isCancel; }
        }
        public string FlowNo
        {
            get { return _flowNo; }
        }
        public bool RePrint
        {
            get { return _rePrint; }
        }

        /// <summary>
        /// Both branches show master column 1 (rdm_no) and hide column 0 (flow_no). Only receipt
        /// mode, where both RetailGlobal flags are true, also hides the detail flow_no column and
        /// swaps the input boxes.
        /// </summary>
        private void FrmCAVQueryFlowNo_Load(object sender, EventArgs e)
        {
            MaximizeBox = false;
            MinimizeBox = false;
            // Reset here so a reused instance starts out as cancelled again.
            _isCancel = true;
            //是否启用小票号操作
            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                dgvFlowMaster.Columns[1].Visible = true;
                dgvFlowMaster.Columns[0].Visible = false;
                dgvFlowDetail.Columns[0].Visible = false;
                label1.Text = "小票号(F1)：";
                txtRdmNO.Visible = true;
                txtFlowNO.Visible = false;
            }
            else
            {
                dgvFlowMaster.Columns[1].Visible = true;
                dgvFlowMaster.Columns[0].Visible = false;
                dgvFlowDetail.Columns[0].Visible = true;
                txtRdmNO.Visible = false;
                txtFlowNO.Visible = true;
            }
            LoadFlowNO();
        }

        /// <summary>
        /// Fills the master grid with this branch and cashier's records and preselects the current
        /// row's flow number. Receipt mode also fills its receipt number.
        /// </summary>
        private void LoadFlowNO()
        {
            DataTable dt = RetailGlobal.Bll.GetCavSaleMaxFlowAllId(RetailGlobal.BranchNo, RetailGlobal.CashierNo);
            string[] strs = new string[] { "flow_no", "rdm_no", "oper_date", "cashier_no","card_no","vip_name", "mobile", "sale_amount", "pay_name", "pay_amount" };
            // ToTable(false, ...) keeps duplicate rows and only narrows the table to the ten
            // columns the grid binds by DataPropertyName.
            dgvFlowMaster.DataSource = dt.DefaultView.ToTable(false, strs);
            // With no rows, CurrentRow would be null, so the text boxes and detail grid are left
            // as they were.
            if (dgvFlowMaster.Rows.Count == 0)
                return;
            int index = dgvFlowMaster.CurrentRow.Index;
            // Cell 0 is the flow_no column; it is hidden but still holds the value used for
            // lookups.
            string id = dgvFlowMaster.Rows[index].Cells[0].Value.ToString();
            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                string rdm_no = dgvFlowMaster.Rows[index].Cells[1].Value.ToString();
                txtRdmNO.Text = rdm_no;
            }
            txtFlowNO.Text = id;
            LoadFlowDetails();
        }
        /// <summary>
        /// Loads the detail lines for the flow number in the current master row. It runs after
        /// every master load and on each selection change.
        /// </summary>
        private void LoadFlowDetails()
        {
            if (dgvFlowMaster.Rows.Count == 0)
                return;
            int index = dgvFlowMaster.CurrentRow.Index;
            string id = dgvFlowMaster.Rows[index].Cells[0].Value.ToString();
            DataTable dt = RetailGlobal.Bll.GetCavSaleFlowDetails(id);
            // Non-blank salesperson codes are replaced by the name from GetSalerName, and "9999"
            // is kept as a code. For example " 9999 " becomes "9999", a code such as "0012"
            // becomes the returned name, and a blank cell is untouched.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["sale_man"].ToString().Trim() != "")
                {
                    if (dt.Rows[i]["sale_man"].ToString().Trim() == "9999")
                    {
                        dt.Rows[i]["sale_man"] =  "9999";
                    }
                    else
                    {
                        dt.Rows[i]["sale_man"] = RetailGlobal.Bll.GetSalerName(dt.Rows[i]["sale_man"].ToString().Trim());
                    }
                }
            }
            string[] strs = new string[] { "flow_no", "item_no", "item_name", "sale_man", "source_price", "sale_price", "sale_qnty", "sale_money", "item_barcode" };
            // The array order differs from the grid's column order; columns match by
            // DataPropertyName, so the order here does not set the display order.
            dgvFlowDetail.DataSource = dt.DefaultView.ToTable(false, strs);
        }

        private void FrmCAVQueryFlowNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                
                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                {
                    txtRdmNO.Focus();
                }
                else
                {
                    txtFlowNO.Focus();
                }
            }
            else if (e.KeyCode == Keys.F2)
            { 
                btnSearch_Click(null, null);
            }
            else if (e.KeyCode == Keys.F3)
            {
                btnAutoCav_Click(null, null);
            }
            else if (e.KeyCode == Keys.F6)
            {
                btnCav_Click(null, null);
            }
            else if (e.KeyCode == Keys.F4)
            {
                btnUp_Click(btnUp, null);
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnDown_Click(btnDown, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

        }

        /// <summary>
        /// Asks GetCavHistoryFlowNo for the neighbouring flow (flag true here, false in
        /// btnDown_Click) of this store and POS relative to the typed flow number. If the result is
        /// empty, it shows a message and leaves the current flow in place.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            string flow_no = txtFlowNO.Text;
            string r_flow_no = RetailGlobal.Bll.GetCavHistoryFlowNo(true, RetailGlobal.StoreNo, RetailGlobal.PosId, flow_no);
            if (string.IsNullOrEmpty(r_flow_no))
            {
                MessageBox.Show("已是最后一条", RetailGlobal.AppTitle);
                return;
            }
            // Writing the new number to the box first matters, because SearchData reads its query
            // key from txtFlowNO.
            txtFlowNO.Text = r_flow_no;
            SearchData();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            string flow_no = txtFlowNO.Text;
            string r_flow_no = RetailGlobal.Bll.GetCavHistoryFlowNo(false, RetailGlobal.StoreNo, RetailGlobal.PosId, flow_no);
            if (string.IsNullOrEmpty(r_flow_no))
            {
                MessageBox.Show("已是最后一条", RetailGlobal.AppTitle);
                return;
            }
            txtFlowNO.Text = r_flow_no;
            SearchData();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cbxPrint_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dgvFlowMaster_SelectionChanged(object sender, EventArgs e)
        {
            LoadFlowDetails();
        }
        /// <summary>
        /// In receipt mode the receipt number is first turned into a flow number (GetFlowNo with
        /// true), so both modes end on the same flow-number check before searching.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                if (string.IsNullOrEmpty(txtRdmNO.Text.Trim()))
                {
                    MessageBox.Show("请输入小票号", RetailGlobal.AppTitle);
                    return;
                }
                txtFlowNO.Text = RetailGlobal.Bll.GetFlowNo(txtRdmNO.Text.Trim(), true);
            }
            if (string.IsNullOrEmpty(txtFlowNO.Text.Trim()))
            {
                MessageBox.Show("请输入流水号", RetailGlobal.AppTitle);
                return;
            }
            SearchData();
        }

        /// <summary>
        /// Loads the master row or rows for the typed flow number and then its details. In receipt
        /// mode it also fills the receipt box back in by the reverse lookup, GetFlowNo with false.
        /// </summary>
        private void SearchData()
        {
            DataTable dt = RetailGlobal.Bll.GetCavSaleFlow(txtFlowNO.Text.Trim());
            string[] strs = new string[] { "flow_no", "rdm_no", "oper_date", "cashier_no", "card_no", "vip_name", "mobile", "sale_amount", "pay_name", "pay_amount" };
            // ToTable(true, ...) drops rows that are identical in all ten columns, so two
            // identical rows returned for one flow show as a single line.
            dgvFlowMaster.DataSource = dt.DefaultView.ToTable(true, strs);
            LoadFlowDetails();

            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                string rdm_no = RetailGlobal.Bll.GetFlowNo(txtFlowNO.Text.Trim(),false);
                txtRdmNO.Text = rdm_no;
            }

        }

        /// <summary>
        /// The flow number is taken from the text box, not from the grid selection. _flowNo is set
        /// even when empty, but IsCancel stays true in that case.
        /// </summary>
        private void btnCav_Click(object sender, EventArgs e)
        {
            _flowNo = txtFlowNO.Text.Trim();
            if (_flowNo == "")
            {
                MessageBox.Show("请先选择一笔核销的记录！",RetailGlobal.AppTitle);
                return;
            }
            _isCancel = false;
            Close();
        }

        private void btnAutoCav_Click(object sender, EventArgs e)
        {
        }

  
        /// <summary>
        /// This is the handler the designer wires to KeyDown. With KeyPreview on, these function
        /// keys reach it whichever control has focus.
        /// </summary>
        private void FrmCAVQueryFlowNo_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                txtFlowNO.Focus();
            }
            else if (e.KeyCode == Keys.F2)
            {
                btnSearch_Click(null, null);
            }
            else if (e.KeyCode == Keys.F3)
            {
                btnAutoCav_Click(null, null);
            }
            else if (e.KeyCode == Keys.F4)
            {
                btnUp_Click(null, null);
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnDown_Click(null, null);
            }
            else if (e.KeyCode == Keys.F6)
            {
                btnCav_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void FrmCAVQueryFlowNo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
                _frmMask.Close();
        }
    }
}
