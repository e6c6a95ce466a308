/*
 * Lets a cashier look up a member's past transactions by card number, date range, goods text and
 * consumption type, and pick one receipt to reprint. On load the card number given to the
 * constructor is filled in and, if not empty, searched at once. SearchData fills the master grid
 * with one row per receipt, and each selection change there reloads that receipt's item lines into
 * the detail grid through LoadFlowDetails. The up/down buttons and keys move the master selection,
 * which drives the same detail reload. Printing stores the selected flow_no, sets RePrint and
 * clears IsCancel before closing, so the caller reads those properties once the form has closed;
 * any other way of closing leaves IsCancel true.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmVipBillQueryFlowNo : FrmBase
    {
        /// <summary>
        /// True unless the form was closed through btnPrint_Click after a receipt was chosen.
        /// </summary>
        public bool IsCancel { get { return this._isCancel; } }

        /// <summary>
        /// The flow_no of the receipt chosen for reprint; stays empty when IsCancel is true.
        /// </summary>
        public string FlowNo { get { return this._flowNo; } }

        public bool RePrint { get { return this._rePrint; } }

        /// <summary>
        /// The card number from the constructor, passed through ToDBC before it is shown in the
        /// card number box.
        /// </summary>
        public string CardNo { get { return _cardNo.ToDBC(); } }

        /// <summary>
        /// Starts true so that closing with Esc, the cancel button or the window leaves the caller
        /// a cancel result.
        /// </summary>
        private bool _isCancel = true;

        private string _flowNo = "";

        private string _cardNo = string.Empty;

        private bool _rePrint = false;

        private FrmMask _frmMask;
        /// <summary>
        /// The card number taken here is only used in the Load handler, which fills it in and
        /// searches.
        /// </summary>
        public FrmVipBillQueryFlowNo(string cardNo)
        {        
            _cardNo = cardNo;
            InitializeComponent();
        }

        private void FrmBillQueryFlowNo_Load(object sender, EventArgs e)
        {
            // The placeholder entry means "no filter"; SearchData calls ToString on SelectedItem,
            // so a selection has to exist before the first search.
            cbxConsumeType.SelectedItem = "--请选择--";
            // Shows one of two labels that share the same spot in front of the card number box.
            if (RetailGlobal.IsVipLike)
            {
                label6.Visible = true;
                label1.Visible = false;
            }
            else
            {
                label6.Visible = false;
                label1.Visible = true;
            }
            //会员消费交易查询，显示小票号则不显示流水号
            if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
            {
                dgvFlowMaster.Columns[1].Visible = true;
                dgvFlowMaster.Columns[0].Visible = false;

                dgvFlowDetail.Columns[0].Visible = false;
            }
            else
            {
                dgvFlowMaster.Columns[1].Visible= true;
                dgvFlowMaster.Columns[0].Visible = false;

                dgvFlowDetail.Columns[0].Visible = true;
            }
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            txtFlowNO.Text = this.CardNo??"";
            txtFlowNO.Focus();
            // The end picker keeps its default of the current date, so the first search covers the
            // past month.
            startTimePicker.Value = DateTime.Now.AddMonths(-1);
            _isCancel = true;
            // Searches at once only when a card number was passed in, so an empty form does not
            // raise the "enter a card number" message.
            if (txtFlowNO.Text != "")
            {
                SearchData();
            }
        }
        /// <summary>
        /// 得先当天最后一笔单
        /// </summary>
        private void LoadFlowNO()
        {
            DataTable dt = RetailGlobal.Bll.GetSaleMaxFlowAllId(RetailGlobal.BranchNo, RetailGlobal.CashierNo);
            string[] filterFileds = new string[] { "flow_no", "rdm_no", "oper_date", "cashier_no", "card_no", "sale_amount","pay_name","pay_amount" };
            // Keeps only the listed columns; ToTable throws if the table returned lacks any of
            // them.
            dgvFlowMaster.DataSource = dt.DefaultView.ToTable(false, filterFileds);
            if (this.dgvFlowMaster.Rows.Count == 0)
            {
                return;
            }
            // Cells[0] is the flow_no column, which still holds its value while hidden.
            int RIndex = dgvFlowMaster.CurrentRow.Index;
            string flowno = this.dgvFlowMaster.Rows[RIndex].Cells[0].Value.ToString();
            txtFlowNO.Text = flowno;
            LoadFlowDetails();
        }
        /// <summary>
        /// 上单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            string cardNo = this.txtFlowNO.Text;
            if (string.IsNullOrEmpty(txtFlowNO.Text.Trim()))
            {
                MessageBox.Show("请输入会员卡号", RetailGlobal.AppTitle);
                return;
            }

            // CurrentRow is null when the grid has no rows, so this check must come before reading
            // the index.
            if (dgvFlowMaster.CurrentRow == null)
            {
                MessageBox.Show("当前没有选中的消费记录", RetailGlobal.AppTitle);
                return;
            }
            int RIndex = dgvFlowMaster.CurrentRow.Index;
            string flowno = this.dgvFlowMaster.Rows[RIndex].Cells[0].Value.ToString();
            string flowNoNew = string.Empty;
            // Example: at row 3 the selection moves to row 2; at row 0 no earlier row exists,
            // flowNoNew stays empty and the message is shown.
            if (RIndex - 1 >= 0)
            {
                this.dgvFlowMaster.Rows[RIndex - 1].Selected = true;
                flowNoNew = this.dgvFlowMaster.Rows[RIndex - 1].Cells[0].Value.ToString();
                // Column 1 is used because WinForms refuses to make a cell in a hidden column
                // current, and column 0 is hidden by the Load handler. Moving the current cell
                // fires SelectionChanged, which loads the new receipt's details.
                dgvFlowMaster.CurrentCell = this.dgvFlowMaster.Rows[RIndex - 1].Cells[1];
            }
            if (string.IsNullOrEmpty(flowNoNew))
            {
                MessageBox.Show("已是最后一条", RetailGlobal.AppTitle);
                return;
            }
            // With a flow number passed in, SearchData does not query again or rebind the grid; it
            // only re-checks the date range.
            SearchData(flowNoNew);
        }
        /// <summary>
        /// 下单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            string cardNo = this.txtFlowNO.Text;
            if (string.IsNullOrEmpty(txtFlowNO.Text.Trim()))
            {
                MessageBox.Show("请输入会员卡号", RetailGlobal.AppTitle);
                return;
            }

            if (dgvFlowMaster.CurrentRow == null)
            {
                MessageBox.Show("当前没有选中的消费记录", RetailGlobal.AppTitle);
                return;
            }
            int RIndex = dgvFlowMaster.CurrentRow.Index;
            string flowno = this.dgvFlowMaster.Rows[RIndex].Cells[0].Value.ToString();
            string flowNoNew = string.Empty;

            // True only when a row exists after the current one: with 5 rows, row 3 gives 5 >= 5
            // and moves to row 4, while row 4 gives 5 >= 6 and shows the message.
            if (this.dgvFlowMaster.Rows.Count >= RIndex + 2)
            {
                this.dgvFlowMaster.Rows[RIndex + 1].Selected = true;
                dgvFlowMaster.CurrentCell = this.dgvFlowMaster.Rows[RIndex + 1].Cells[1];
                flowNoNew = this.dgvFlowMaster.Rows[RIndex + 1].Cells[0].Value.ToString();

            }
            if (string.IsNullOrEmpty(flowNoNew))
            {
                MessageBox.Show("已是最后一条", RetailGlobal.AppTitle);
                return;
            }
            SearchData(flowNoNew);
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {            
            if (string.IsNullOrEmpty(txtFlowNO.Text.Trim()))
            {
                MessageBox.Show("请输入会员卡号", RetailGlobal.AppTitle);
                return;
            }
            SearchData();
        }
        /// <summary>
        /// 查询信息
        /// </summary>
        private void SearchData(string strFlowNo="")
        {
            string cardType = txtFlowNO.Text.Trim();

            #region 获取开始时间和结束时间
            
            // Widens the dates to whole days: picking the same day in both pickers gives that day
            // from 00:00:00 to 23:59:59.997, so one-day searches still match.
            string beginStringDate = startTimePicker.Value.ToString("yyyy-MM-dd") + " 00:00:00";
            string endStringDate = endTimePicker.Value.ToString("yyyy-MM-dd") + " 23:59:59.997";
            DateTime beginDateTime = DateTime.Parse(beginStringDate);
            DateTime endDateTime = DateTime.Parse(endStringDate);

            if (beginDateTime > endDateTime)
            {
                MessageBox.Show("开始日期不能大于结束日期", RetailGlobal.AppTitle);
                return;
            }
            #endregion

            #region 获取商品名和消费类型
            string GoodsName = textBoxEx1.Text.Trim();

            string consumetype = this.cbxConsumeType.SelectedItem.ToString();
            if (consumetype.Equals("--请选择--"))
            {
                consumetype = string.Empty;
            }
            #endregion
            #region 获取交易信息
            string isCardNo = "0";
            DataTable vipVipBillTable = null;
            if (string.IsNullOrEmpty(strFlowNo))
            {
                // isCardNo comes back as "1" when the card is missing or no matching goods were
                // found, and "2" when the card status is abnormal; it stays "0" when the query is
                // skipped.
                vipVipBillTable = RetailGlobal.Bll.GetVipBillFlow(cardType, beginStringDate, endStringDate, out isCardNo, GoodsName, consumetype);
            }
            if (vipVipBillTable != null && vipVipBillTable.Rows.Count>0)
            {
                // Sums sale_amount once per receipt, over the distinct flow_no and sale_amount rows.
                decimal vTotalAmt = SIString.TryDec(vipVipBillTable.DefaultView.ToTable(true, "flow_no", "sale_amount").Compute(" Sum(sale_amount) ", ""));
                lblSumAmount.Text = "单据金额汇总：" + vTotalAmt;
            }
            else
            {
                if (string.IsNullOrEmpty(strFlowNo))
                {
                    lblSumAmount.Text = "";
                }
            }
            #endregion            
            #region 异常信息处理
            if ("1".Equals(isCardNo))
            {
                MessageBox.Show("该会员卡不存在或未查到该商品的会员消费信息", RetailGlobal.AppTitle);
                return;
            }
            if ("2".Equals(isCardNo))
            {
                MessageBox.Show("该会员卡状态不正常", RetailGlobal.AppTitle);
                return;
            }
            #endregion
            #region 获取查找的类型(用以判断是哪一种查询)
            string[] filterFileds = new string[] { "flow_no", "rdm_no", "oper_date", "cashier_no", "card_no", "sale_amount" };
            if (string.IsNullOrEmpty(strFlowNo))
            {
                // Distinct on the six receipt fields turns item-level rows into one row per
                // receipt; rebinding moves the selection, and SelectionChanged then reloads the
                // details.
                dgvFlowMaster.DataSource = vipVipBillTable.DefaultView.ToTable(true, filterFileds);
            }
            #endregion

        }
        /// <summary>
        /// 查询交易明细
        /// </summary>
        private void LoadFlowDetails()
        {
            DataTable dt = new DataTable();
            string flowNO = string.Empty;
            // With no master rows there is no current row, so the else branch is taken instead of
            // reading an index.
            if (dgvFlowMaster.Rows.Count > 0)
            {
                int RIndex = dgvFlowMaster.CurrentRow.Index;
                flowNO = this.dgvFlowMaster.Rows[RIndex].Cells[0].Value.ToString();

                dt = RetailGlobal.Bll.GetSaleFlowDetails(flowNO);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Blank salesperson codes stay blank, and code 9999 is kept as it is instead
                    // of being looked up; every other code is replaced by the name from
                    // GetSalerName.
                    if (dt.Rows[i]["sale_man"].ToString().Trim() != "")
                    {
                        if (dt.Rows[i]["sale_man"].ToString().Trim() == "9999")
                        {
                            dt.Rows[i]["sale_man"] = "9999";
                        }
                        else
                        {
                            dt.Rows[i]["sale_man"] = RetailGlobal.Bll.GetSalerName(dt.Rows[i]["sale_man"].ToString().Trim());
                        }
                    }
                }
            }
            else
            {
                // Calls the query with an empty flow number only to get the column schema, then
                // clears the rows, because ToTable with named columns throws on a table lacking
                // them.
                dt = RetailGlobal.Bll.GetSaleFlowDetails(flowNO);
                dt.Clear();
            }
            string[] filterFileds = new string[] { "flow_no", "item_no", "item_name", "sale_man", "source_price", "sale_price", "sale_qnty", "sale_money", "memo" };
            dgvFlowDetail.DataSource = dt.DefaultView.ToTable(false, filterFileds);
        }

        /// <summary>
        /// KeyPreview is set, so these keys reach the form before the focused control.
        /// </summary>
        private void FrmVipBillQueryFlowNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                this.txtFlowNO.Focus();
            }
            else if (e.KeyCode == Keys.F2)
            {
                btnSearch_Click(null, null);
            }
            // This starts a second if chain, so after F1 or F2 these tests still run but match
            // nothing.
            if (e.KeyCode == Keys.F3)
            {
                this.textBoxEx1.Focus();
                this.textBoxEx1.SelectAll();
                return;
            }
            else if (e.KeyCode == Keys.F4)
            {
                btnUp_Click(btnUp, null);
                return;
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnDown_Click(btnDown, null);
                return;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (!this.dgvFlowMaster.Focused)
                {
                    btnDown_Click(btnDown, null);
                    return;
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (!this.dgvFlowMaster.Focused)
                {
                    btnUp_Click(btnUp, null);
                    return;
                }
            }
            else if (e.KeyCode == Keys.P && !this.txtFlowNO.Focused && !this.textBoxEx1.Focused)
            {
                btnPrint_Click(null, null);
            }
            else if (e.KeyCode == Keys.F10)
            {
                this.btnKeyPad_Click(null, null);
            }
        }

        private void dgvFlowMaster_SelectionChanged(object sender, EventArgs e)
        {
            LoadFlowDetails();
        }

        private void dgvFlowDetail_SelectionChanged(object sender, EventArgs e)
        {

        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Asks for the reprint grant for the current cashier; on refusal the message returned
            // by the check is shown and nothing changes.
            string checkU = RetailGlobal.CashierNo;
            string msg = string.Empty;
            if (!Gfunc.PosCheckGrant(ref checkU, PosGrant.RePrint, ref msg))
            {
                MessageBox.Show(msg,RetailGlobal.AppTitle );                
                return;
            }

            if (dgvFlowMaster.Rows.Count > 0)
            {
                int RIndex = dgvFlowMaster.CurrentRow.Index;
                _flowNo = this.dgvFlowMaster.Rows[RIndex].Cells[0].Value.ToString();
            }
            else {                
                msg = "没有可打印小票信息";
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return;
            }
            if (_flowNo == "")
            {
                return;
            }
            // These two flags, with _flowNo, are the form's result; the caller reads them after
            // Close.
            _rePrint = true;
            _isCancel = false;
            this.Close();
        }

        private void FrmVipBillQueryFlowNo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form together with this form when one has been set.
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            FrmKeyPad fk = new FrmKeyPad();
            fk.ShowDialog();
            // The entered value goes to whichever text box has focus, and the search runs either
            // way; it still needs a card number, or it shows the prompt.
            if (fk.DialogResult == DialogResult.OK)
            {
                if (txtFlowNO.Focused)
                {
                    this.txtFlowNO.Text = fk.cardNo;
                }
                else if (this.textBoxEx1.Focused)
                {
                    this.textBoxEx1.Text = fk.cardNo;
                }
                this.btnSearch_Click(null, null);
            }
        }

        private void dgvFlowMaster_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc in either grid closes the form, the same as the form-level Esc key.
            if (dgvFlowMaster.Focused && e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void dgvFlowDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvFlowDetail.Focused && e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
