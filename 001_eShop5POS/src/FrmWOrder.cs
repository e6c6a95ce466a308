/*
 * Lets the cashier pick a web order ("微订单") at the POS and either check it out or print its
 * delivery slip. The branch's orders are loaded into one DataTable in which the order header
 * repeats on every item line. The master grid shows the distinct orders, and the detail grid is
 * rebuilt from the same table whenever the selected order changes. Search filters come from the
 * keyword box, the date pickers and two radio groups: F2 and F3 cycle the groups and Enter applies
 * them. Checkout turns the selected order's lines into t_rm_saleflow records and returns
 * DialogResult.OK. The caller then reads OldFlowNo, OperType, OrderAmt and lstSaleFlow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    /// <summary>
    /// 功能：微订单处理窗口
    /// 创建日期：2013-06-30
    /// </summary>
    public partial class FrmWOrder : FrmBase
    {
        /// <summary>
        /// Raw query result: each row carries both the order header columns and one item's columns,
        /// so several rows can share a sheet_no. The master grid, the detail grid, checkout and
        /// slip printing all select from this table.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Row index whose details are currently bound. It starts at -1 so the first selection
        /// always binds, and it lets repeated SelectionChanged events for the same row skip
        /// rebinding.
        /// </summary>
        private int _selectIndex = -1; //以前选中的行
        /// <summary>
        /// Set only by the date-range constructor, so that Load does not overwrite the pickers with
        /// the default month range.
        /// </summary>
        private bool _keepDateRange = false;
        
        #region 定义公有属性

        /// <summary>
        /// 原交易流水号
        /// </summary>
        public string OldFlowNo 
        {
            get { return _oldFlowNo;} 
        }
        /// <summary>
        /// 原客户姓名
        /// </summary>
        public string OldCustName
        {
            get { return _oldCustName; }
        }
        /// <summary>
        /// 原客户电话
        /// </summary>
        public string OldCustTel
        {
            get { return _oldCustTel; }
        }

        /// <summary>
        /// 操作类型"tot"未付款(按结算收款),"wzf"已付款(按微支付WZF付清)
        /// </summary>
        public string OperType
        {
            get { return _operType; }
        }
        /// <summary>
        /// 订单金额(可用于支付)
        /// </summary>
        public decimal OrderAmt
        {
            get { return _orderAmt; }
        }

        /// <summary>
        /// Reset to 0 at each checkout and summed from every line's sale_money only when the order
        /// is paid. For example, paid lines of 12.50 and 7.50 give 20.00, while an unpaid order
        /// leaves 0.
        /// </summary>
        private decimal _orderAmt;
        /// <summary>
        /// 返回订单商品行
        /// </summary>
        public List<t_rm_saleflow> lstSaleFlow 
        {
            get { return _lstSaleFlow; }
        }

        /// <summary>
        /// Replaced with a new list at the start of both checkout and slip printing. An early
        /// return therefore leaves it empty rather than holding the previous order's lines.
        /// </summary>
        private List<t_rm_saleflow> _lstSaleFlow;
        /// <summary>
        /// sheet_no of the grid row that checkout or slip printing last acted on. It is also
        /// printed on the slip and used to rebind the grid after sending.
        /// </summary>
        private string _oldFlowNo = "";
        private string _oldCustName = "";
        private string _oldCustTel = "";
        /// <summary>
        /// "tot"未付款(按结算收款),"wzf"已付款(按微支付WZF付清)
        /// </summary>
        private string _operType = "tot";

        #endregion

        /// <summary>
        /// Grey placeholder shown in the keyword box. The search compares against this exact text
        /// so that no keyword filter is added while it is showing.
        /// </summary>
        string TxtTitle = "可输入单号、客户姓名关键字进行查询";   

        /// <summary>
        /// With this constructor the grid stays empty until a search runs; Load fills the pickers
        /// with the first of the current month through now.
        /// </summary>
        public FrmWOrder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Queries right away, before Load runs its connection test. The pickers are set through
        /// Text, which parses the culture-formatted DateTime strings.
        /// </summary>
        public FrmWOrder(DateTime dtStart, DateTime dtEnd)
        {
            InitializeComponent();
            this.dtpFrom.Text = dtStart.ToString();
            this.dtpTo.Text = dtEnd.ToString();
            _keepDateRange = true;
            // The filter uses the same " and ..." fragment form that btnSerch_Click builds. The
            // dates go in through DateTime's default ToString.
            BindWOrderMaster(RetailGlobal.BranchNo, string.Format(" and oper_date between '{0}' and '{1}'", dtpFrom.Value, dtpTo.Value));
        }

        /// <summary>
        /// If the server check fails, the form closes after a message. Otherwise the placeholder is
        /// shown, and unless a range was passed in, the start becomes "year-month-1" (midnight of
        /// the first of the month) and the end becomes now.
        /// </summary>
        private void FrmWOrder_Load(object sender, EventArgs e)
        {
            if (RetailGlobal.ServerBll.TestConnection())
            {
                txtSearchKey.Text = TxtTitle;
                txtSearchKey.ForeColor = System.Drawing.Color.Silver;
                if (!_keepDateRange)
                {
                    this.dtpFrom.Text = DateTime.Now.Year + "-" + DateTime.Now.Month + "-1";
                    this.dtpTo.Text = System.DateTime.Now.ToString();
                }
            }
            else
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                this.Close();
            }
        }

        /// <summary>
        /// The form handler also sees these keys because KeyPreview is on. When the grid is focused
        /// it marks Enter handled, so this handler does not check out the order a second time.
        /// </summary>
        private void dgvOrderMaster_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Return:
                    btnOK_Click(null, null);
                    break;
                case Keys.Escape:
                    // On a modal dialog, setting DialogResult closes the form.
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
                case Keys.S://屏蔽快捷键S 
                    break;
            }
        }

        /// <summary>
        /// Runs for every key on the form because KeyPreview is true, whichever control has focus.
        /// Enter checks out when the grid has focus; otherwise it runs the search and moves focus
        /// to the grid.
        /// </summary>
        private void FrmWOrder_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Return:
                    if (dgvOrderMaster.Focused)
                    {
                        btnOK_Click(null, null);
                        e.Handled = true;
                    }
                    else
                    {
                        btnSerch_Click(null, null);
                        dgvOrderMaster.Focus();
                    }
                    break;
                case Keys.Escape:
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
                case Keys.Up:
                    // Arrow keys pressed outside the grid still move its selection, and focus then
                    // jumps to the grid.
                    GridUpDown(e.KeyData);
                    dgvOrderMaster.Focus();
                    break;
                case Keys.Down:
                    GridUpDown(e.KeyData);
                    dgvOrderMaster.Focus();
                    break;
                case Keys.F5:
                    if (btnSend.Enabled) btnSend_Click(null, null);
                    break;
                case Keys.F2:
                    // F2 cycles all → 门店自提 → 送货上门 → all, and F3 below cycles all → paid → unpaid →
                    // all. Neither key searches; the new choice applies on the next Enter or 查询.
                    if (rbDealAll.Checked)
                    {
                        rbDealMD.Checked=true;
                    }
                    else if (rbDealMD.Checked)
                    {
                        rbDealSH.Checked = true;
                    }
                    else
                    {
                        rbDealAll.Checked = true;
                    }
                    break;
                case Keys.F3:
                    if (radioButton1.Checked)
                    {
                        rbPayYse.Checked = true;
                    }
                    else if (rbPayYse.Checked)
                    {
                        rbPayNo.Checked = true;
                    }
                    else
                    {
                        radioButton1.Checked = true;
                    }
                    break;
                case Keys.F4:
                    txtSearchKey.Focus();
                    txtSearchKey.SelectAll();
                    break;
                case Keys.Right:
                    break;
            }
        }

        /// <summary>
        /// Skips when the grid has focus because the grid already moves on arrow keys itself.
        /// Otherwise it moves one row while keeping the column, stopping at the first and last
        /// rows. It then calls the selection handler so the details and send button follow; the
        /// _selectIndex guard stops a double bind if the grid has already raised SelectionChanged.
        /// </summary>
        private void GridUpDown(Keys keyData)
        {

            if (dgvOrderMaster.Focused == true)
                return;


            if (dgvOrderMaster != null && dgvOrderMaster.Rows.Count > 0)
            {
                int index = dgvOrderMaster.CurrentCell.RowIndex;
                int columnIndex = dgvOrderMaster.CurrentCell.ColumnIndex;

                if (keyData == Keys.Up)
                {
                    if (index > 0)
                    {
                        dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[index - 1].Cells[columnIndex];
                    }
                }
                else if (keyData == Keys.Down)
                {
                    if (index < (dgvOrderMaster.Rows.Count - 1))
                    {
                        dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[index + 1].Cells[columnIndex];
                    }
                }
                dgvOrderMaster_SelectionChanged(null, null);

            }

        }

        /// <summary>
        /// Rebuilds the detail table for one order. The five column names match the detail grid's
        /// DataPropertyName values, so each value lands in its designed column. All values are
        /// copied as strings.
        /// </summary>
        private void BindWOrderDetail(string sheet_no)
        {
            DataTable dtDetail = new DataTable();
            string[] str ={ "item_name", "real_qty", "item_no", "price", "amt" };

            foreach (string a in str)
            {
                dtDetail.Columns.Add(new DataColumn(a));
            }

            // Single quotes are doubled for the filter literal, so a'b becomes 'a''b'. An empty
            // sheet_no matches only rows whose sheet_no is empty, which normally clears the grid.
            DataRow[] drs = dt.Select(string.Format(" sheet_no='{0}' ", sheet_no.Replace("'", "''")));

            foreach (DataRow dr in drs)
            {
                DataRow newDr = dtDetail.NewRow();
                foreach (string a in str)
                {
                    newDr[a] = dr[a].ToString();
                }
                dtDetail.Rows.Add(newDr);
            }
            this.dgvOrderDetail.DataSource = dtDetail;
        }



        /// <summary>
        /// The branchNo argument is not read; RetailGlobal.BranchNo is passed instead. If the query
        /// returns null, both grids keep their previous contents.
        /// </summary>
        private void BindWOrderMaster(string branchNo, string strwhere)
        {
            dt = RetailGlobal.Bll.GetWOrderByWhere(RetailGlobal.BranchNo, strwhere);
            if (dt == null)
            {
                return;
            }
            string[] str = new string[] { "sheet_no", "orderman", "ordertel", "oper_date", "pay_type", "deal_type", "send_address", "status" };
            // The distinct projection over the eight header columns collapses an order's item
            // lines into one master row. For example, an order with three items gives three rows
            // in dt and one in dt2.
            DataTable dt2 = dt.DefaultView.ToTable(true, str);
            this.dgvOrderMaster.DataSource = dt2;

            #region 绑定本单明细

            string sheet_no = "";
            if (dt2 != null && dt2.Rows.Count > 0)
                sheet_no = dt2.Rows[0]["sheet_no"].ToString();

            // The first order's details are bound directly, because rebinding the grid does not go
            // through the _selectIndex check.
            BindWOrderDetail(sheet_no);
            #endregion
        }

        private void dgvOrderMaster_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0)
                return;
            // The details are rebound only when the current row index differs from the last bound
            // one.
            int index = this.dgvOrderMaster.CurrentRow.Index;
            //控制选择多次进行绑定
            if (!_selectIndex.Equals(index))
            {
                _selectIndex = index;
                // Cell 0 is the 微订单号 column, which is bound to sheet_no.
                string sheet_no = dgvOrderMaster.Rows[index].Cells[0].Value.ToString();
                BindWOrderDetail(sheet_no);
            }
            //判断是否允许发货
            if (dgvOrderMaster.Rows[index].Cells["已发货"].Value.ToString() == "true" || dgvOrderMaster.Rows[index].Cells["取货方式"].Value.ToString().Trim() == "门店自提")
            {
                // Sending is disabled when the shipped cell's text is exactly "true" or the pickup
                // type, trimmed, is 门店自提. Otherwise it is enabled.
                this.btnSend.Enabled = false;
            }else{
                this.btnSend.Enabled = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _lstSaleFlow = new List<t_rm_saleflow>();
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0)
            {
                MessageBox.Show("没有需处理的微订单！", RetailGlobal.AppTitle);
                return;
            }

            // Cell 0 of this row is the sheet_no used to pull all of the order's item lines from
            // dt.
            int index = this.dgvOrderMaster.CurrentRow.Index;
            if (index < 0)
            {
                MessageBox.Show("请选择微订单，然后结算", RetailGlobal.AppTitle);
                return;
            }
            this._oldFlowNo = dgvOrderMaster.Rows[index].Cells[0].Value.ToString();
            _orderAmt = 0.00M;
            DataRow[] drs = dt.Select(string.Format(" sheet_no='{0}' ", this._oldFlowNo.Replace("'", "''")));
            
            //该单是否已经付款
            bool ispay = false;
            // The paid flag and the delivery check read only the first matching row, since the
            // header values repeat on every line. A home-delivery order whose status is "false" is
            // refused unless slip printing has set IsPrintSend.
            if (SIString.TryStr(drs[0]["pay_type"]) == "true") ispay = true;
            //判断结帐交易是否需要发货
            if (SIString.TryStr(drs[0]["deal_type"]) == "送货上门" && SIString.TryStr(drs[0]["status"]) == "false" && !IsPrintSend)
            {
                MessageBox.Show("本单未发货,请先打印发货单再进行此操作！");
                return;
            }

            foreach (DataRow dr in drs)
            {
                // The current item record from the business layer supplies combine_sta and the
                // source price. If no item is found, combine_sta falls back to the order's
                // item_flag and the source price to 0.
                t_rm_saleflow item = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, dr["item_no"].ToString(),
                    Convert.ToDecimal(dr["real_qty"].ToString()), RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);
                
                t_rm_saleflow tmpflow = new t_rm_saleflow();
                #region 获取商品信息

                // The quantity, price, amount and cost come from the order row, not from the item
                // lookup. Convert throws FormatException if any of these strings is empty or not
                // numeric.
                tmpflow.flow_id = Convert.ToInt32(dr["flow_id"].ToString());
                tmpflow.item_brand = dr["item_brand"].ToString();
                tmpflow.item_clsno = dr["item_clsno"].ToString();
                tmpflow.item_flag = dr["item_flag"].ToString();
                tmpflow.combine_sta = item == null ? dr["item_flag"].ToString() : item.combine_sta;
                tmpflow.item_name = dr["item_name"].ToString();
                tmpflow.item_no = dr["item_no"].ToString();
                tmpflow.item_saleflag = dr["sale_flag"].ToString();
                tmpflow.item_subname = dr["item_subname"].ToString();
                tmpflow.item_subno = dr["item_subno"].ToString();
                tmpflow.measure_type = dr["measure_type"].ToString();
                tmpflow.source_price = item == null ? SIString.TryDec((object)0) : SIString.TryDec(item.sale_price);
                tmpflow.sale_money = Convert.ToDecimal(dr["amt"].ToString());
                tmpflow.sale_price = Convert.ToDecimal(dr["price"].ToString());
                tmpflow.sale_qnty = Convert.ToDecimal(dr["real_qty"].ToString());
                tmpflow.last_item_name = RetailGlobal.Bll.ItemNameFormat(tmpflow.item_no, tmpflow.item_name);
                tmpflow.sell_way = 'A';
                tmpflow.in_price = Convert.ToDecimal(dr["in_price"].ToString());
                tmpflow.cost_price = Convert.ToDecimal(dr["in_price"].ToString());

                #endregion 获取商品信息

                _lstSaleFlow.Add(tmpflow);
                if (ispay) _orderAmt += tmpflow.sale_money;
            }
            // _operType becomes "wzf" for a paid order; an unpaid order leaves its current value.
            if (ispay) _operType = "wzf";

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void dgvOrderMaster_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                string tempSJ = Convert.ToString(dgvOrderMaster.Rows[e.RowIndex].Cells["sheet_no"].Value);
                if (!string.IsNullOrEmpty(tempSJ))
                {
                    btnOK_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Any key strips the placeholder and switches to black text, so typing after the
        /// placeholder is shown does not append to it. Enter is handled by the form-level handler,
        /// and Escape closes the form.
        /// </summary>
        private void txtSearchKey_KeyDown(object sender, KeyEventArgs e)
        {
            
            txtSearchKey.Text = txtSearchKey.Text.Replace(TxtTitle, "");
            txtSearchKey.ForeColor = System.Drawing.Color.Black;
            switch (e.KeyCode)
            {
                case Keys.Return:
                    break;
                case Keys.Escape:
                    this.Close();
                    break;
                default:
                    txtSearchKey.Focus();
                    break;
            }
        }

        /// <summary>
        /// Builds the where fragment. For example, keyword A01 with paid and 送货上门 selected gives "
        /// and ( sheet_no like '%A01%' or orderman like '%A01%' ) and oper_date between 'from' and
        /// 'to' and isnull(pay_type,1) = 2 and isnull(deal_type,1) = 2".
        /// </summary>
        private void btnSerch_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            if (txtSearchKey.Text != TxtTitle)
            {
                // An emptied box gives like '%%', which matches every non-null sheet_no or
                // orderman.
                sb.AppendFormat(" and ( sheet_no like '%{0}%'", txtSearchKey.Text.Replace("'", "''"));
                sb.AppendFormat(" or orderman like '%{0}%'", txtSearchKey.Text.Replace("'", "''"));
                sb.AppendFormat(" )");
            }


            DateTime dtFrom = dtpFrom.Value;
            DateTime endTo = dtpTo.Value;
            sb.AppendFormat(" and oper_date between '{0}' and '{1}'", dtFrom, endTo);

            int pay = -1;
            if (rbPayYse.Checked) pay = 2;
            if (rbPayNo.Checked) pay = 1;
            // Paid is 2 and unpaid is 1; isnull counts a NULL pay_type as 1, that is unpaid.
            // Leaving 全部 selected adds no clause.
            if (pay != -1) sb.AppendFormat(" and isnull(pay_type,1) = {0}", pay);

            int deal = -1;
            if (rbDealMD.Checked) deal = 1;
            if (rbDealSH.Checked) deal = 2;
            // 门店自提 is 1 and 送货上门 is 2, and a NULL deal_type counts as 1.
            if (deal != -1) sb.AppendFormat(" and isnull(deal_type,1) = {0}", deal);

            BindWOrderMaster(RetailGlobal.BranchNo, sb.ToString());

            dgvOrderMaster.Focus();
        }

        /// <summary>
        /// Runs on every activation, including after a message box closes, so any typed keyword is
        /// replaced by the placeholder.
        /// </summary>
        private void FrmWOrder_Activated(object sender, EventArgs e)
        {
            this.txtSearchKey.Focus();
            txtSearchKey.Text = TxtTitle;
            txtSearchKey.ForeColor = System.Drawing.Color.Silver;
        }

        private void txtSearchKey_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSearchKey.Text))
            {
                txtSearchKey.Text = TxtTitle;
                txtSearchKey.ForeColor = System.Drawing.Color.Silver;
            }
        }

        private void txtSearchKey_MouseClick(object sender, MouseEventArgs e)
        {
            if (txtSearchKey.Text.Equals(TxtTitle))
            {
                txtSearchKey.Text = string.Empty;
                txtSearchKey.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Parses quantity, price and amount as decimals and shows them with two places, so "3"
        /// shows as 3.00 and "12.5" as 12.50. A non-numeric string makes Convert.ToDecimal throw.
        /// </summary>
        private void dgvOrderDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null)
                return;

            DataGridView item = (DataGridView)sender;
            if (e.ColumnIndex == item.Columns["数量"].Index && e.Value != null)
            {
                e.Value = Convert.ToDecimal(e.Value).ToString("0.00");
            }
            if (e.ColumnIndex == item.Columns["售价"].Index && e.Value != null)
            {
                e.Value = Convert.ToDecimal(e.Value).ToString("0.00");
            }
            if (e.ColumnIndex == item.Columns["金额"].Index && e.Value != null)
            {
                e.Value = Convert.ToDecimal(e.Value).ToString("0.00");
            }
        }

        private void dgvOrderMaster_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null)
                return;

            DataGridView item = (DataGridView)sender;
            // The Fill layout can cut the address short, so the full text is also placed in the
            // cell's tooltip.
            if (e.ColumnIndex == item.Columns["送货地址"].Index)
            {
                DataGridViewCell cell=item.Rows[e.RowIndex].Cells[e.ColumnIndex];

                if (e.Value != null)
                    cell.ToolTipText = e.Value.ToString();
            }


        }

        /// <summary>
        /// Set by slip printing just before it calls checkout, so an unshipped home-delivery order
        /// can pass. Once set, it stays true for the rest of the form's life.
        /// </summary>
        private bool IsPrintSend = false;
        private FrmMask _frmMask;
        /// <summary>
        /// 打印发货
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            _lstSaleFlow = new List<t_rm_saleflow>();
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0)
            {
                MessageBox.Show("没有需处理的微订单！", RetailGlobal.AppTitle);
                return;
            }

            int index = this.dgvOrderMaster.CurrentRow.Index;
            if (index < 0)
            {
                MessageBox.Show("请选择一笔订单进行操作！", RetailGlobal.AppTitle);
                return;
            }

            this._oldFlowNo = dgvOrderMaster.Rows[index].Cells[0].Value.ToString();
            // Prints the slip from these rows, then marks the order as handled through DealWOrder
            // before asking whether to settle it.
            DataRow[] drs = dt.Select(string.Format(" sheet_no='{0}' ", this._oldFlowNo.Replace("'", "''")));

            //打印配送单
            PrintWOrder(drs);

            //更新订单状态为已发货
            RetailGlobal.Bll.DealWOrder(this._oldFlowNo);

            // The question only changes the prompt text; both answers of Yes run the same
            // checkout, which returns OK when the checks pass.
            if (dgvOrderMaster.Rows[index].Cells["已付款"].Value.ToString() == "false")
            {
                if (MessageBox.Show("本单未付款,是否结算？", "提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.IsPrintSend = true;//表明是完成发货操作
                    btnOK_Click(null, null);
                }
            }
            else
            {
                if (MessageBox.Show("本单已付款,是否结束本单？", "提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.IsPrintSend = true;//表明是完成发货操作
                    btnOK_Click(null, null);
                }
            }
            // The rebind uses only the sheet_no, with no date or other filters, so the grid shows
            // just this order with its updated status.
            BindWOrderMaster(RetailGlobal.BranchNo, string.Format(" and sheet_no = '{0}'", this._oldFlowNo.Replace("'", "''")));
        }

        /// <summary>
        /// 打印微订单
        /// </summary>
        /// <param name="drs">订单商品行</param>
        public void PrintWOrder(DataRow[] drs)
        {

            // Builds the slip's text lines. The address is wrapped to RetailGlobal.PrtLen bytes in
            // the default ANSI encoding, which keeps double-byte characters counted at their
            // printed width.
            string head1 = "==========发货凭证==========";
            string msg1 = string.Format("微订单号:{0}", this._oldFlowNo.Trim());
            string msg2 = string.Format("客户姓名:{0}", drs[0]["orderman"].ToString().Trim());
            string msg3 = string.Format("联系电话:{0}", drs[0]["ordertel"].ToString().Trim());
            string msg4 = string.Format("地    址:{0}", drs[0]["send_address"].ToString().Trim());
            string msg5 = string.Format("下单日期:{0}", RetailGlobal.DefDateTime.ToString("yyyy-MM-dd  HH:mm:ss"));
            string msg6 = "签    收:";
            List<string> lstin = new List<string>();

            lstin.Add(head1);
            lstin.Add(msg1);
            lstin.Add(msg2);
            lstin.Add(msg3);

            #region 地址打印控制
            int body_len = System.Text.Encoding.Default.GetByteCount(msg4);
            byte[] bb = System.Text.Encoding.Default.GetBytes(msg4);
            int curLen = RetailGlobal.PrtLen;
            int Startlen = 0;
            string curin = "";
            while (body_len > curLen)
            {
                curin = System.Text.Encoding.Default.GetString(bb, Startlen, curLen);
                // A double-byte character split at the chunk end decodes as '?', so the chunk is
                // shortened one byte at a time until it ends cleanly. For example, with PrtLen 32
                // and a 70-byte address, the chunks are 32, 32 and 6 bytes when no character is
                // split.
                while (curin.EndsWith("?"))
                {
                    curLen--;
                    curin = System.Text.Encoding.Default.GetString(bb, Startlen, curLen);
                }
                body_len -= curLen;
                Startlen += curLen;
                curLen = RetailGlobal.PrtLen;
                new PrintString(curin, RetailGlobal.PrtLen, TextAlign.Left);
                lstin.Add(curin);
            }
            curin = System.Text.Encoding.Default.GetString(bb, Startlen, body_len);
            new PrintString(curin, RetailGlobal.PrtLen, TextAlign.Left);
            lstin.Add(curin);

            #endregion


            lstin.Add(msg5);
            lstin.Add(msg6);

            List<string> lstin2 = new List<string>();
            // The quantity column gets half of the width left after the item name. For example,
            // PrtLen 32 and ItemLen 16 give a right-aligned width of 8.
            int size_len1 = (RetailGlobal.PrtLen - RetailGlobal.ItemLen) / 2;

            lstin2.Add(string.Format("{0}{1}", Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign("数量", size_len1, TextAlign.Right)));
            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    string itemName = SIString.TryStr(dr["item_name"]);
                    decimal qty = SIString.TryDec(dr["real_qty"]);
                    lstin2.Add(string.Format("{0}{1}", Gfunc.PrintStrAlign(itemName, RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign(qty.ToString("0.00"), size_len1, TextAlign.Right)));
                }
            }


            // The printer is opened before the shared print buffer is cleared and filled, and it
            // is closed only after SendToPrint.
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            Gfunc.ListWinPrtStrClear();
            Gfunc.PrintHeader(string.Empty, false);
            Gfunc.PrintVipDecAtOnce(lstin, lstin2);
            Gfunc.SendToPrint(true);
            RetailGlobal.PosPrinter.ClosePrinter();
        }


        #region 窗体关闭
        /// <summary>
        /// Closes the mask form if one is set, so it does not outlive this dialog.
        /// </summary>
        private void FrmWOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }
        #endregion
    }
}
