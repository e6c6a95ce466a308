/*
 * A lookup dialog for past sales. On load it fills the master grid with the latest sales for the
 * branch and cashier, and each change of selection in that grid reloads the detail lines for the
 * selected flow number. The user searches by flow number or, when both PrintRdmNo and EnRandomNum
 * are on, by ticket number, which is first translated into a flow number. The previous and next
 * buttons step through history with GetHistoryFlowNo. The caller reads the outcome from IsCancel,
 * FlowNo, RePrint and Return after the dialog closes, not from DialogResult, because the print,
 * return and Esc buttons all carry DialogResult.Cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmBillQueryFlowNo : FrmBase
    {
        #region Fields

        /// <summary>
        /// Starts true and is set to false only by the print and return handlers, so closing with
        /// Esc or the window's close reports a cancel.
        /// </summary>
        private bool _isCancel = true;
        public bool IsCancel
        {
            get
            {
                return _isCancel;
            }
        }

        /// <summary>
        /// The flow number handed back to the caller. Print takes it from the text box; return
        /// takes it from the current master row.
        /// </summary>
        private string _flowNo = "";
        public String FlowNo
        {
            get
            {
                return _flowNo;
            }
        }

        /// <summary>
        /// Closed in FormClosing when it is set.
        /// </summary>
        private FrmMask _frmMask;

        #endregion

        public FrmBillQueryFlowNo()
        {
            InitializeComponent();
        }

        private void FrmBillQueryFlowNo_Load(object sender, EventArgs e)
        {
            MaximizeBox = false;
            MinimizeBox = false;
            _isCancel = true;
            // Ticket-number mode swaps the ticket box in for the flow box and hides the detail
            // grid's flow column. Both branches show the ticket column in the master grid and hide
            // its flow column.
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

            // The initial load of the latest sales runs only while RePrint is false.
            if (!this.RePrint)
            {
                LoadFlowNO();
            }
        }

        private void LoadFlowNO()
        {
            DataTable ds = RetailGlobal.Bll.GetSaleMaxFlowAllId(RetailGlobal.BranchNo,RetailGlobal.CashierNo);
            // Same column order as the master grid, so Cells[0] is flow_no and Cells[1] is rdm_no.
            // ToTable(false, …) keeps duplicate rows here, unlike the distinct projection in
            // SearchData.
            string[] columns = new string[] { "flow_no", "rdm_no", "oper_date", "cashier_no", "card_no", "vip_name", "mobile", "sale_amount", "pay_name", "pay_amount" };
            dgvFlowMaster.DataSource = ds.DefaultView.ToTable(false, columns);

            // An empty result leaves the text boxes and the detail grid as they were.
            if (dgvFlowMaster.Rows.Count == 0)
            {
                return;
            }

            // CurrentRow can be null right after binding, so the first row is used as the
            // fallback.
            int index = 0;
            if (dgvFlowMaster.CurrentRow != null)
            {
                index = dgvFlowMaster.CurrentRow.Index;
            }

            string flowNO = dgvFlowMaster.Rows[index].Cells[0].Value.ToString();

            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                string fNO = dgvFlowMaster.Rows[index].Cells[1].Value.ToString();

                txtRdmNO.Text = fNO;
            }

            txtFlowNO.Text = flowNO;

            LoadFlowDetails();
        }

        /// <summary>
        /// Takes the flow number from the current master row (or row 0), fetches its lines and
        /// replaces each non-blank sale_man code with the salesperson's name from GetSalerName.
        /// </summary>
        private void LoadFlowDetails()
        {
            if (dgvFlowMaster.Rows.Count == 0)
            {
                return;
            }

            int index = 0;
            if (dgvFlowMaster.CurrentRow != null)
            {
                index = dgvFlowMaster.CurrentRow.Index;
            }

            string flow_no = dgvFlowMaster.Rows[index].Cells[0].Value.ToString();

            DataTable ds = RetailGlobal.Bll.GetSaleFlowDetails(flow_no);
            for (int i = 0; i < ds.Rows.Count; i++)
            {
                if (ds.Rows[i]["sale_man"].ToString().Trim() != "")
                {
                    // Code 9999 is kept as the trimmed code instead of being looked up. For
                    // example, " 9999 " becomes "9999". Blank codes are left untouched.
                    if (ds.Rows[i]["sale_man"].ToString().Trim() == "9999")
                    {
                        ds.Rows[i]["sale_man"] = "9999";
                    }
                    else
                    {
                        ds.Rows[i]["sale_man"] = RetailGlobal.Bll.GetSalerName(ds.Rows[i]["sale_man"].ToString().Trim());
                    }
                }
            }

            // The order here differs from the grid's columns. That is harmless, because each grid
            // column binds through its DataPropertyName.
            string[] columns = new string[] { "flow_no", "item_no", "item_name", "sale_man", "source_price", "sale_price", "sale_qnty", "sale_money", "item_barcode" };
            dgvFlowDetail.DataSource = ds.DefaultView.ToTable(false, columns);
        }

        /// <summary>
        /// The form has KeyPreview on and both grids also subscribe to this handler. Function keys
        /// map onto the button handlers, and F1 focuses whichever number box the current mode
        /// shows.
        /// </summary>
        private void FrmBillQueryFlowNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                {
                    this.txtRdmNO.Focus();
                }
                else
                {
                    this.txtFlowNO.Focus();
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                btnSearch_Click(null, null);
            }
            else if (e.KeyCode == Keys.F3)
            {
                btnPrint_Click(null, null);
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
                this.Close();
            }
            else if (e.KeyCode == Keys.F10)
            {
                btnKeyPad_Click(null, null);
            }
        }

        /// <summary>
        /// GetHistoryFlowNo(true, …) returns the flow number next to the one in the box. An empty
        /// result keeps the box unchanged and shows a message. This path skips the store-prefix
        /// check in btnSearch_Click.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            string flow_no = this.txtFlowNO.Text;
            string nrec = RetailGlobal.Bll.GetHistoryFlowNo(true, RetailGlobal.StoreNo, RetailGlobal.PosId, flow_no);
            if (string.IsNullOrEmpty(nrec))
            {
                MessageBox.Show("已是最后一条", RetailGlobal.AppTitle);
                return;
            }
            this.txtFlowNO.Text = nrec;
            this.SearchData();
        }

        /// <summary>
        /// Same as btnUp_Click but with false as the direction flag.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            string flow_no = this.txtFlowNO.Text;
            string nrec = RetailGlobal.Bll.GetHistoryFlowNo(false, RetailGlobal.StoreNo, RetailGlobal.PosId, flow_no);
            if (string.IsNullOrEmpty(nrec))
            {
                MessageBox.Show("已是最后一条", RetailGlobal.AppTitle);
                return;
            }
            this.txtFlowNO.Text = nrec;
            this.SearchData();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cbxPrint_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// SearchData does not call LoadFlowDetails itself, so the detail grid is refreshed only
        /// through this event.
        /// </summary>
        private void dgvFlowMaster_SelectionChanged(object sender, EventArgs e)
        {
            LoadFlowDetails();
        }

        /// <summary>
        /// In ticket mode the ticket number is converted with GetFlowNo(…, true) and overwrites
        /// txtFlowNO. The flow number must then be non-blank.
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
            // The first four characters must equal the trimmed BranchNo. With BranchNo "0001", a
            // flow number starting "0002" is rejected. Numbers shorter than four characters skip
            // this check.
            if (txtFlowNO.Text.Trim().Length >= 4)
            {
                string stop_no = RetailGlobal.BranchNo.Trim();
                string strStoreNo = txtFlowNO.Text.Trim().Substring(0, 4);

                if (stop_no != strStoreNo)
                {
                    MessageBox.Show("当前仅支持查询本门店下的销售小票信息！", RetailGlobal.AppTitle);
                    return;
                }
            }
            this.SearchData();
        }

        /// <summary>
        /// Public, so the caller can drive a search after setting txtFlowNO.
        /// </summary>
        public void SearchData()
        {
            DataTable ds = RetailGlobal.Bll.GetSaleFlow(txtFlowNO.Text.Trim());
            string[] columns = new string[] { "flow_no", "rdm_no", "oper_date", "cashier_no", "card_no", "vip_name", "mobile", "sale_amount", "pay_name", "pay_amount" };
            // Unlike LoadFlowNO, this binds distinct rows: rows identical in all ten columns
            // collapse into one, while rows that differ in, for example, pay_name or pay_amount
            // stay separate.
            dgvFlowMaster.DataSource = ds.DefaultView.ToTable(true,columns);

            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                // Reverse lookup (false flag) that fills the ticket box from the flow number just
                // searched.
                string rdmNO = RetailGlobal.Bll.GetFlowNo(txtFlowNO.Text.Trim(), false);
                txtRdmNO.Text = rdmNO;
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            string strEmpNO = RetailGlobal.CashierNo;
            string strMsg = string.Empty;
            // PosCheckGrant receives the cashier number by ref and fills strMsg. On refusal the
            // message is shown and no outcome flags change.
            if (!Gfunc.PosCheckGrant(ref strEmpNO, PosGrant.RePrint, ref strMsg))
            {
                MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                return;
            }
            _flowNo = txtFlowNO.Text.Trim();
            // A blank flow number leaves the form open with no flags set.
            if (_flowNo == "") return;
            _rePrint = true;
            _isCancel = false;
            this.Close();
        }

        private void FrmBillQueryFlowNo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            // The keypad's cardNo is routed into the box the current mode uses, and then the
            // normal search runs as if F2 were pressed.
            FrmKeyPad kpPad = new FrmKeyPad();
            kpPad.ShowDialog();

            if (kpPad.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Keypad input goes into the ticket box in ticket-number mode, else into the flow number box.
                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                {
                    txtRdmNO.Text = kpPad.cardNo;
                }
                else
                {
                    txtFlowNO.Text = kpPad.cardNo;
                }
                btnSearch_Click(null, null);
            }

        }

        /// <summary>
        /// Set only by btnPrint_Click. It also suppresses the initial load in
        /// FrmBillQueryFlowNo_Load.
        /// </summary>
        private bool _rePrint = false;
        public bool RePrint
        {
            get
            {
                return _rePrint;
            }
        }

        /// <summary>
        /// When the form is wider than the primary screen's working area, it shrinks to 700 wide.
        /// Each later button moves 20 further left and narrows by 20 so the row stays packed. For
        /// example, btnSearch 361→301 (width 59) and btnKeyPad 444→364, each ending about 4 pixels
        /// before the next.
        /// </summary>
        private void FrmBillQueryFlowNo_Shown(object sender, EventArgs e)
        {
            if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width < this.Width)
            {
                this.Width = 700;
                this.panel1.Width = this.Width - 18;


                this.txtFlowNO.Width -= 60;
                this.txtRdmNO.Width -= 60;

                this.btnSearch.Left -= 60;
                this.btnSearch.Width -= 20;

                this.btnKeyPad.Left -= 80;
                this.btnKeyPad.Width -= 20;

                this.btnUp.Left -= 100;
                this.btnUp.Width -= 20;

                this.btnDown.Left -= 120;
                this.btnDown.Width -= 20;

                this.btnPrint.Left -= 140;
                this.btnPrint.Width -= 20;

                this.btnEsc.Left -= 160;
                this.btnEsc.Width -= 20;

                this.lbTitle.Width = this.Width - 18;

                this.dgvFlowMaster.Width = this.Width - 18;
                this.dgvFlowDetail.Width = this.Width - 18;
                this.CenterToScreen();
            }
        }

        /// <summary>
        /// Set only by btnRET_Click, alongside FlowNo and IsCancel.
        /// </summary>
        private bool _return = false;
        public bool Return
        {
            get
            {
                return _return;
            }
        }

        private void btnRET_Click(object sender, EventArgs e)
        {
            string strEmpNO = RetailGlobal.CashierNo;
            string strMsg = string.Empty;
            // Same grant check as printing, but against PosGrant.Return.
            if (!Gfunc.PosCheckGrant(ref strEmpNO, PosGrant.Return, ref strMsg))
            {
                MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                return;
            }
            if (dgvFlowMaster.CurrentRow == null)
            {
                MessageBox.Show("没有数据", RetailGlobal.AppTitle);
                return;
            }
            // Unlike printing, the flow number comes from the selected master row rather than from
            // the text box.
            string flowNo = dgvFlowMaster.CurrentRow.Cells[0].Value.ToString();

            _flowNo = flowNo;
            _return = true;
            _isCancel = false;
            this.Close();
        }
    }
}
