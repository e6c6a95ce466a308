/*
 * Shows the customer orders of the current branch in two grids and returns one chosen order to the
 * caller, to be picked up, cancelled with a refund, or printed. BindCusMaster fetches every order
 * line into the shared table dt and collapses it into one row per order for the master grid.
 * BindCusDetail filters dt by flow number to fill the detail grid, and it runs again on selection
 * changes and on Up/Down keys. The pick-up, cancel and print buttons each copy the selected master
 * row into the read-only properties and rebuild lstSaleFlow from dt. Each then sets OperType and
 * closes with OK. dt must have been loaded by a successful query before any of these buttons can
 * work.
 */
namespace eShop5POS {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using EVMETOR.MODEL;

    /// <summary>
    /// Modal dialog opened by the caller. The caller reads the public properties only after
    /// DialogResult is OK, choosing its next step by OperType.
    /// </summary>
    public class FrmCusOrderDetail : FrmBase {
        /// <summary>
        /// Order lines from the last non-null query, with several rows per flow_no when an order
        /// has several items. The detail grid and every action filter it by flow_no, so it also
        /// needs the hidden columns the actions read, such as item_brand, sale_flag and spec_flag.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Master row whose lines are in the detail grid. It starts at -1, so the first selection
        /// always binds the detail.
        /// </summary>
        private int _selectIndex = -1;
        private string _oldFlowNo = "";
        public string OldFlowNo { get { return _oldFlowNo; } }
        private string _oldCustName = "";
        public string OldCustName { get { return _oldCustName; } }
        private string _oldCustTel = "";
        public string OldCustTel { get { return _oldCustTel; } }
        private string _oldCustAdder = "";
        public string OldCustAdder { get { return _oldCustAdder; } }
        /// <summary>
        /// "tot" after pick-up, "ret" after cancellation, "prt" after print. It defaults to "tot",
        /// so it has meaning only together with an OK result.
        /// </summary>
        private string _operType = "tot";
        public string OperType { get { return _operType; } }
        private string _oldSaleMan = "";
        public string OldSaleMan { get { return _oldSaleMan; } }
        private decimal _orderAmt;
        public decimal OrderAmt { get { return _orderAmt; } }
        private string _orderPayWay = "";
        public string OrderPayWay { get { return _orderPayWay; } }
        private string _orderCardId = "";
        public string OrderCardId { get { return _orderCardId; } }
        private string _orderCardNo = "";
        public string OrderCardNo { get { return _orderCardNo; } }
        /// <summary>
        /// Rebuilt from dt by each action for the order it acts on.
        /// </summary>
        private List<t_rm_saleflow> _lstSaleFlow;
        public List<t_rm_saleflow> lstSaleFlow { get { return _lstSaleFlow; } }

        /// <summary>
        /// Only the print action assigns this, as a new empty list. Until then it stays null.
        /// </summary>
        private List<eShop5POS.MODEL.t_rm_payflow> _lstPayFlow;
        public List<eShop5POS.MODEL.t_rm_payflow> lstPayFlow { get { return _lstPayFlow; } }

        private FrmMask _frmMask;

        /// <summary>
        /// Overwritten with the Sheet_flag_text of the chosen row by pick-up and by both cancel
        /// handlers. The cancel flow opens the refund dialog only when this is empty or equals this
        /// default offline-order label.
        /// </summary>
        public string SheetType = "线下订单";

        private IContainer components;
        private Panel panel2;
        private Label label2;
        private TextBox txtQuery;
        private ButtonEx btnCancel;
        private ButtonEx btnOK;
        private ButtonEx btnRetAmt;
        private ButtonEx btnQuery;
        private MyDataGridView dgvOrderMaster;
        private MyDataGridView dgvOrderDetail;
        private ButtonEx btnPrint;
        private DataGridViewTextBoxColumn column12;
        private DataGridViewTextBoxColumn column13;
        private DataGridViewTextBoxColumn column14;
        private DataGridViewTextBoxColumn column15;
        private DataGridViewTextBoxColumn column16;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn column17;
        private DataGridViewTextBoxColumn column18;
        private DataGridViewTextBoxColumn column19;
        private DataGridViewTextBoxColumn column20;
        private DataGridViewTextBoxColumn sale_man;
        private DataGridViewTextBoxColumn card_id;
        private DataGridViewTextBoxColumn card_no;
        private DataGridViewTextBoxColumn item_stock;
        private DataGridViewTextBoxColumn stock_type;
        private DataGridViewTextBoxColumn Column10;
        private LabelTitle lblTitle;
        private Panel panel1;
        private ButtonEx btnKeyPad;
        private DataGridViewTextBoxColumn memo;
        private ButtonEx btnError;
        private DataGridViewTextBoxColumn flow_no;
        private DataGridViewTextBoxColumn cust_no;
        private DataGridViewTextBoxColumn cust_name;
        private DataGridViewTextBoxColumn order_amt;
        private DataGridViewTextBoxColumn cust_addr;
        private DataGridViewTextBoxColumn cust_tel;
        private DataGridViewTextBoxColumn out_date;
        private DataGridViewTextBoxColumn pay_way;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewTextBoxColumn Column22;
        private DataGridViewTextBoxColumn pay_card;
        private DataGridViewTextBoxColumn oldTradeNo;
        private DataGridViewTextBoxColumn oper_date;
        private DataGridViewTextBoxColumn colSheettype;
        private DataGridViewTextBoxColumn colSheet_flag;

        #region 构造

        public FrmCusOrderDetail() {
            this.InitializeComponent();
        }

        #endregion

        #region 窗体事件

        /// <summary>
        /// Loads orders only if the server answers. Otherwise it shows the connection message and
        /// closes the form before the grids are ever filled.
        /// </summary>
        private void FrmCusOrderDetail_Load(object sender, EventArgs e) {
            if (RetailGlobal.ServerBll.TestConnection()) {
                BindCusMaster("");
            } else {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                this.Close();
            }
        }

        /// <summary>
        /// Shortcuts used while the master grid has focus. With KeyPreview on, the form's KeyDown
        /// sees the same keys first.
        /// </summary>
        private void dgvOrderMaster_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyData) {
                case Keys.Enter:
                    btnOK_Click(null, null);
                    break;
                case Keys.F2:
                    btnQuery_Click(null, null);
                    break;
                case Keys.F3:
                    btnRetAmt_Click(null, null);
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Form-wide shortcuts. KeyPreview is set in InitializeComponent, so these fire before the
        /// focused control handles the key.
        /// </summary>
        private void FrmCusOrderDetail_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyData) {
                case Keys.Enter:
                    btnOK_Click(null, null);
                    break;
                case Keys.F1:
                    txtQuery.Focus();
                    break;
                case Keys.F2:
                    btnQuery_Click(null, null);
                    // Marking the key handled keeps the master grid's own KeyDown from running the
                    // query a second time.
                    e.Handled = true;
                    break;
                case Keys.F3:
                    btnRetAmt_Click(null, null);
                    // Marking the key handled keeps the master grid's own KeyDown from starting a
                    // second cancellation.
                    e.Handled = true;
                    break;
                case Keys.F4:
                    btnPrint_Click(null, null);
                    break;
                case Keys.F10:
                    btnKeyPad_Click(null, null);
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
                case Keys.Up:
                case Keys.Down:
                    {
                        GridUpDown(e.KeyData);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Lets the arrow keys move the master selection while focus stays elsewhere, for example
        /// in txtQuery. When the grid itself is focused, it moves its own cell and this returns
        /// early.
        /// </summary>
        private void GridUpDown(Keys keyData) {
            if (dgvOrderMaster.Focused) {
                return;
            }
            if (dgvOrderMaster != null && dgvOrderMaster.Rows.Count > 0) {
                int irow = dgvOrderMaster.CurrentCell.RowIndex;

                if (keyData == Keys.Up) {   // 上移一行
                    // Stops at the edges. Up on row 0 and Down on the last row leave the selection
                    // unchanged.
                    if (irow > 0) {

                        dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[irow - 1].Cells[dgvOrderMaster.CurrentCell.ColumnIndex];
                    }
                } else if (keyData == Keys.Down) {  // 下移一行
                    if (irow < dgvOrderMaster.Rows.Count - 1) {
                        dgvOrderMaster.CurrentCell = dgvOrderMaster.Rows[irow + 1].Cells[dgvOrderMaster.CurrentCell.ColumnIndex];

                    }
                }
                // Rebinds the detail for the new row. If the SelectionChanged event has already
                // done so, the _selectIndex check makes this call a no-op.
                dgvOrderMaster_SelectionChanged(null, null);
            }
        }
        /// <summary>
        /// Returns focus to the query box each time the form activates, so typed or scanned numbers
        /// land there.
        /// </summary>
        private void FrmCusOrderDetail_Activated(object sender, EventArgs e) {
            txtQuery.Focus();
        }
        #endregion

        #region tool
        /// <summary>
        /// Builds a new table of string columns holding only the fixed detail fields, copied from
        /// the rows of dt whose flow_no matches. Every name in colHead must exist in dt, or
        /// row[str] throws. An empty flow_no normally matches no rows, which leaves the detail grid
        /// empty.
        /// </summary>
        private void BindCusDetail(string flow_no) {
            DataTable detTable = new DataTable();
            string[] colHead = new string[] { "flow_no", "flow_id", "branch_no", 
                "item_no", "item_name","item_barcode",
                "source_price", "sale_price", "sale_qnty",
                "sale_money", "sale_man",
                "card_id","card_no","item_stock","stock_type"};
            foreach (string str in colHead) {
                detTable.Columns.Add(new DataColumn(str));
            }
            // The flow number is placed inside single quotes in the DataTable filter expression.
            DataRow[] rows = dt.Select(string.Format(" flow_no='{0}' ", flow_no));
            foreach (DataRow row in rows) {
                DataRow drow = detTable.NewRow();
                foreach (string str in colHead) {
                    drow[str] = row[str].ToString();
                }
                detTable.Rows.Add(drow);
            }
            dgvOrderDetail.DataSource = detTable;
        }

        /// <summary>
        /// Queries the branch's orders, optionally filtered by flow_no, and replaces dt. On a null
        /// result it returns at once, so the grids and dt keep the previous query's data.
        /// </summary>
        private void BindCusMaster(string flow_no) {
            DataTable result = RetailGlobal.Bll.GetPosCusOrder(flow_no, RetailGlobal.BranchNo);
            if (result == null)
                return;
            dt = result;
            string[] colHead = new string[] { "flow_no", "cust_no", "cust_name", 
                "cust_addr","cust_tel", "order_amt",
                "out_date","pay_way","card_id","card_no","pay_card"
                ,"oldTradeNo"
                ,"oper_date","Sheet_flag_text"
            };
            //去掉重复行
            DataTable dtMaster = dt.DefaultView.ToTable(true, colHead);
            // Binding sets the master selection. The call below binds the first order's lines
            // directly, regardless of whether SelectionChanged rebinds.
            dgvOrderMaster.DataSource = dtMaster;
            string first_flow_no = "";
            // With zero orders, first_flow_no stays "" and the detail grid is bound empty.
            if (dtMaster != null && dtMaster.Rows.Count > 0) {
                first_flow_no = dtMaster.Rows[0]["flow_no"].ToString();
            }
            BindCusDetail(first_flow_no);
        }

        /// <summary>
        /// Rebinds the detail only when the current row index changes, so repeated events for the
        /// same row skip the filter and copy.
        /// </summary>
        private void dgvOrderMaster_SelectionChanged(object sender, EventArgs e) {
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) {
                return;
            }
            int nIndex = dgvOrderMaster.CurrentRow.Index;
            if (nIndex != _selectIndex) {
                _selectIndex = nIndex;
                // Reads by grid column name. The master column Name "flow_no" is bound to the data
                // column flow_no.
                string newFlowNo = dgvOrderMaster.Rows[nIndex].Cells["flow_no"].Value.ToString();
                BindCusDetail(newFlowNo);
            }
        }

        #endregion

        private void btnQuery_Click(object sender, EventArgs e) {
            // Uses the trimmed text as the filter. The label offers flow or customer number, and
            // an empty box reloads without a filter.
            BindCusMaster(txtQuery.Text.Trim());
        }

        /// <summary>
        /// Cancel flow. It checks the connection, the selection and the cashier's grant, then asks
        /// for confirmation. Next it captures the order fields and settles the refund pay way,
        /// letting an offline order change it in the refund dialog. Finally it builds the order's
        /// lines and closes with "ret".
        /// </summary>
        private void btnRetAmt_Click(object sender, EventArgs e) {
            if (!RetailGlobal.ServerBll.TestConnection()) {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) {
                MessageBox.Show("没有订货单据！", RetailGlobal.AppTitle);
                return;
            }
            int nIndex = dgvOrderMaster.CurrentRow.Index;
            if (nIndex < 0) {
                MessageBox.Show("请选择订货单据，然后再取消订单！", RetailGlobal.AppTitle);
                return;
            }
            // Sheet type is read before the grant check and confirmation, so it is already
            // overwritten even if the user stops below.
            SheetType = dgvOrderMaster.Rows[nIndex].Cells["colSheet_flag"].Value.ToString();

            string check_cashier = RetailGlobal.CashierNo;
            string memo = "";
            //权限控制
            if (!Gfunc.PosCheckGrant(ref check_cashier, PosGrant.CustOrderCancle, ref memo)) {
                MessageBox.Show(memo, RetailGlobal.AppTitle);
                return;
            }

            DialogResult drt = MessageBox.Show("确认是否要取消订单？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
            if (drt == DialogResult.No) {
                return;
            }

            _oldFlowNo = dgvOrderMaster.Rows[nIndex].Cells["flow_no"].Value.ToString();
            _oldCustName = dgvOrderMaster.Rows[nIndex].Cells["cust_name"].Value.ToString();
            _oldCustAdder = dgvOrderMaster.Rows[nIndex].Cells["cust_addr"].Value.ToString();
            _oldCustTel = dgvOrderMaster.Rows[nIndex].Cells["cust_tel"].Value.ToString();
            // Convert.ToDecimal throws if order_amt is empty or not numeric, and nothing here
            // catches it.
            _orderAmt = Convert.ToDecimal(dgvOrderMaster.Rows[nIndex].Cells["order_amt"].Value.ToString());
            _orderPayWay = dgvOrderMaster.Rows[nIndex].Cells["pay_way"].Value.ToString();
            // Column21 and Column22 are the hidden master columns bound to card_id and card_no.
            _orderCardId = dgvOrderMaster.Rows[nIndex].Cells["Column21"].Value.ToString();
            _orderCardNo = dgvOrderMaster.Rows[nIndex].Cells["Column22"].Value.ToString();
            //用老款接口
            if (string.IsNullOrEmpty(_orderCardId)) {
                _orderCardId = dgvOrderMaster.Rows[nIndex].Cells["pay_card"].Value.ToString();
            }
            //兼容老款储值
            if (!string.IsNullOrEmpty(_orderPayWay) && _orderPayWay.ToUpper() == "SAV" && string.IsNullOrEmpty(_orderCardId)) {
                _orderCardId = dgvOrderMaster.Rows[nIndex].Cells["pay_card"].Value.ToString();
            }

            bool isMorePay2Order;
            #region 交款问题:特殊处理
            // Only when the OrderPayMore setting is on does the server decide whether this order
            // was over-paid. If so, the refund goes back as RMB whatever the original pay way was.
            if (RetailGlobal.OrderPayMore) {
                isMorePay2Order = RetailGlobal.ServerBll.IsMorePayToOrder(_oldFlowNo);
                if (isMorePay2Order) {
                    _orderPayWay = "RMB";
                }
            }

            #endregion

            #region 退款判断
            // Any code outside these eight falls back to RMB, including an empty one. For example,
            // "CASH" becomes "RMB". The comparison is case-sensitive.
            if (_orderPayWay != "SWX"
                && _orderPayWay != "SUP"
                && _orderPayWay != "SZF"
                && _orderPayWay != "SAV"
                && _orderPayWay != "RMB"
                && _orderPayWay != "ZFB"
                && _orderPayWay != "WXF"
                && _orderPayWay != "CRD"
                ) {
                _orderPayWay = "RMB";
            }

            // Parses by member name, so each code that survives the check above must be a name of
            // OrderPayWay, or Enum.Parse throws.
            OrderPayWay PayWay = (OrderPayWay)Enum.Parse(typeof(OrderPayWay), _orderPayWay);
            decimal PayAmt = _orderAmt;
            string payTradeNo = string.Empty;
            payTradeNo = dgvOrderMaster.Rows[nIndex].Cells["oldTradeNo"].Value.ToString();
            DateTime oper_date = DateTime.Now;
            // An oper_date that is missing or unparsable falls back to the current time before it
            // goes to the refund dialog.
            if (!DateTime.TryParse(dgvOrderMaster.Rows[nIndex].Cells["oper_date"].Value.ToString(), out oper_date)) {
                oper_date = DateTime.Now;
            }
            FrmCustOrderPayWayByCancel frmBackPay;
            // Only offline orders, with an empty or default sheet type, go through the refund
            // dialog, which may replace the pay way and card. Cancelling that dialog returns with
            // the dialog still open and OperType unchanged. Other sheet types keep the pay way
            // computed above.
            if (string.IsNullOrEmpty(SheetType) || SheetType == "线下订单") {
                frmBackPay = new FrmCustOrderPayWayByCancel(PayAmt, PayWay, _orderCardId,
                    SavPayState.BackAmt,
                    payTradeNo,oper_date
                    );
                if (frmBackPay.ShowDialog() == DialogResult.OK) {
                    PayWay = frmBackPay.PayWay;
                    _orderPayWay = PayWay.ToString();
                    _orderCardId = frmBackPay.PayCard;
                }
                else
                    return;
            }
            #endregion
            // Cancellation copies only item, price and quantity fields. Card, salesman, batch and
            // suit data are not carried over, unlike pick-up.
            _lstSaleFlow = new List<t_rm_saleflow>();
            DataRow[] rows = dt.Select(string.Format(" flow_no='{0}' ", _oldFlowNo));
            foreach (DataRow row in rows) {
                t_rm_saleflow saleFlow = new t_rm_saleflow();
                saleFlow.flow_id = Convert.ToInt32(row["flow_id"].ToString());
                saleFlow.item_brand = row["item_brand"].ToString();
                saleFlow.item_clsno = row["item_clsno"].ToString();
                saleFlow.item_flag = row["item_flag"].ToString();
                saleFlow.item_name = row["item_name"].ToString();
                saleFlow.item_no = row["item_no"].ToString();
                saleFlow.item_saleflag = row["sale_flag"].ToString();
                saleFlow.item_subname = row["item_subname"].ToString();
                saleFlow.item_subno = row["item_subno"].ToString();
                saleFlow.measure_type = row["measure_type"].ToString();
                saleFlow.source_price = Convert.ToDecimal(row["source_price"].ToString());
                saleFlow.sale_money = Convert.ToDecimal(row["sale_money"].ToString());
                saleFlow.sale_price = Convert.ToDecimal(row["sale_price"].ToString());
                saleFlow.sale_qnty = Convert.ToDecimal(row["sale_qnty"].ToString());
                //名称处理
                saleFlow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleFlow.item_no, saleFlow.item_name);
                // Lines built by the cancel handlers are marked 'B'. Pick-up and print mark theirs
                // 'A'.
                saleFlow.sell_way = 'B';
                saleFlow.spec_flag = row["spec_flag"].ToString();
                _lstSaleFlow.Add(saleFlow);
            }

            _operType = "ret";
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Shorter cancel path. It has no grant check, no over-payment or pay-way normalization, no
        /// refund dialog and no pay_card fallback when card_id is empty, except for SAV. It
        /// confirms before reading SheetType and builds the same 'B' lines with "ret".
        /// </summary>
        private void btnRetAmt1_Click(object sender, EventArgs e) {
            if (!RetailGlobal.ServerBll.TestConnection()) {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) {
                MessageBox.Show("没有订货单据！", RetailGlobal.AppTitle);
                return;
            }

            int nIndex = dgvOrderMaster.CurrentRow.Index;
            if (nIndex < 0) {
                MessageBox.Show("请选择订货单据，然后再取消订单！", RetailGlobal.AppTitle);
                return;
            }
            DialogResult drt = MessageBox.Show("确认是否要取消订单？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
            if (drt == DialogResult.No) {
                return;
            }

            SheetType = dgvOrderMaster.Rows[nIndex].Cells["colSheet_flag"].Value.ToString();
            _oldFlowNo = dgvOrderMaster.Rows[nIndex].Cells["flow_no"].Value.ToString();
            _oldCustName = dgvOrderMaster.Rows[nIndex].Cells["cust_name"].Value.ToString();
            _oldCustAdder = dgvOrderMaster.Rows[nIndex].Cells["cust_addr"].Value.ToString();
            _oldCustTel = dgvOrderMaster.Rows[nIndex].Cells["cust_tel"].Value.ToString();
            _orderAmt = Convert.ToDecimal(dgvOrderMaster.Rows[nIndex].Cells["order_amt"].Value.ToString());
            _orderPayWay = dgvOrderMaster.Rows[nIndex].Cells["pay_way"].Value.ToString();
            _orderCardId = dgvOrderMaster.Rows[nIndex].Cells["Column21"].Value.ToString();
            _orderCardNo = dgvOrderMaster.Rows[nIndex].Cells["Column22"].Value.ToString();
            //兼容老款储值

            if (!string.IsNullOrEmpty(_orderPayWay) && _orderPayWay.ToUpper() == "SAV" && string.IsNullOrEmpty(_orderCardId)) {
                _orderCardId = dgvOrderMaster.Rows[nIndex].Cells["pay_card"].Value.ToString();
            }

            _lstSaleFlow = new List<t_rm_saleflow>();
            DataRow[] rows = dt.Select(string.Format(" flow_no='{0}' ", _oldFlowNo));
            foreach (DataRow row in rows) {
                t_rm_saleflow saleFlow = new t_rm_saleflow();
                saleFlow.flow_id = Convert.ToInt32(row["flow_id"].ToString());
                saleFlow.item_brand = row["item_brand"].ToString();
                saleFlow.item_clsno = row["item_clsno"].ToString();
                saleFlow.item_flag = row["item_flag"].ToString();
                saleFlow.item_name = row["item_name"].ToString();
                saleFlow.item_no = row["item_no"].ToString();
                saleFlow.item_saleflag = row["sale_flag"].ToString();
                saleFlow.item_subname = row["item_subname"].ToString();
                saleFlow.item_subno = row["item_subno"].ToString();
                saleFlow.measure_type = row["measure_type"].ToString();
                saleFlow.source_price = Convert.ToDecimal(row["source_price"].ToString());
                saleFlow.sale_money = Convert.ToDecimal(row["sale_money"].ToString());
                saleFlow.sale_price = Convert.ToDecimal(row["sale_price"].ToString());
                saleFlow.sale_qnty = Convert.ToDecimal(row["sale_qnty"].ToString());
                //名称处理
                saleFlow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleFlow.item_no, saleFlow.item_name);
                saleFlow.sell_way = 'B';
                saleFlow.spec_flag = row["spec_flag"].ToString();
                _lstSaleFlow.Add(saleFlow);
            }

            _operType = "ret";
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Pick-up. The list is emptied before any check, so declining or finding no order leaves
        /// lstSaleFlow empty. Customer fields are not read here and keep whatever an earlier action
        /// stored.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            _lstSaleFlow = new List<t_rm_saleflow>();
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) {
                MessageBox.Show("没有可结算的订货单据！", RetailGlobal.AppTitle);
                return;
            }
            int nIndex = dgvOrderMaster.CurrentRow.Index;
            if (nIndex < 0) {
                MessageBox.Show("请选择订货单据，然后结算", RetailGlobal.AppTitle);
                return;
            }
            DialogResult drt = MessageBox.Show("确认是否要取货？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
            if (drt == DialogResult.No) {
                return;
            }
            SheetType = dgvOrderMaster.Rows[nIndex].Cells["colSheet_flag"].Value.ToString();
            _oldFlowNo = dgvOrderMaster.Rows[nIndex].Cells["flow_no"].Value.ToString();
            _orderAmt = Convert.ToDecimal(dgvOrderMaster.Rows[nIndex].Cells["order_amt"].Value.ToString());

            DataRow[] rows = dt.Select(string.Format(" flow_no='{0}' ", _oldFlowNo));
            foreach (DataRow row in rows) {
                t_rm_saleflow saleFlow = new t_rm_saleflow();
                saleFlow.flow_id = Convert.ToInt32(row["flow_id"].ToString());
                saleFlow.item_brand = row["item_brand"].ToString();
                saleFlow.item_clsno = row["item_clsno"].ToString();
                saleFlow.item_flag = row["item_flag"].ToString();
                saleFlow.item_name = row["item_name"].ToString();
                saleFlow.item_no = row["item_no"].ToString();
                saleFlow.item_saleflag = row["sale_flag"].ToString();
                saleFlow.item_subname = row["item_subname"].ToString();
                saleFlow.item_subno = row["item_subno"].ToString();
                saleFlow.measure_type = row["measure_type"].ToString();
                saleFlow.card_id = row["card_id"].ToString();
                saleFlow.card_no = row["card_no"].ToString();
                saleFlow.sale_man = row["sale_man"].ToString();
                // Overwritten for each line, so it ends with the last line's salesman. An order
                // with no lines leaves the previous value.
                _oldSaleMan = saleFlow.sale_man;
                saleFlow.source_price = Convert.ToDecimal(row["source_price"].ToString());
                saleFlow.sale_money = Convert.ToDecimal(row["sale_money"].ToString());
                saleFlow.sale_price = Convert.ToDecimal(row["sale_price"].ToString());
                saleFlow.sale_qnty = Convert.ToDecimal(row["sale_qnty"].ToString());
                //名称处理
                saleFlow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleFlow.item_no, saleFlow.item_name);
                saleFlow.sell_way = 'A';
                saleFlow.spec_flag = row["spec_flag"].ToString();

                saleFlow.item_barcode = row["item_barcode"].ToString();
                // A line with a batch code gets stock type "P" and must have parseable produce and
                // valid dates. Convert.ToDateTime throws on an empty or unparsable value.
                if (saleFlow.item_barcode != "") {
                    saleFlow.stock_type = "P";
                    saleFlow.produce_date = Convert.ToDateTime(row["produce_date"].ToString());
                    saleFlow.valid_date = Convert.ToDateTime(row["valid_date"].ToString());
                }
                saleFlow.item_stock = row["item_stock"].ToString();

                // The presence of maf_price_memo also gates reading maf_add_price and memo, so the
                // query must return all three together or none.
                if (row.Table.Columns.Contains("maf_price_memo")) {
                    saleFlow.maf_add_price = SIString.TryDec(row["maf_add_price"]);
                    saleFlow.maf_price_memo = row["maf_price_memo"].ToString();
                    saleFlow.memo = row["memo"].ToString();
                }

                //套装标记
                if (row.Table.Columns.Contains("suit_flag")) {
                    saleFlow.suit_flag = SIString.TryStr(row["suit_flag"]);
                    saleFlow.suit_no = SIString.TryInt(row["suit_no"]);
                    saleFlow.suit_item_no = SIString.TryStr(row["suit_item_no"]);
                    saleFlow.suit_item_qty = SIString.TryDec(row["suit_item_qty"]);
                    saleFlow.add_price = SIString.TryDec(row["add_price"]);
                    saleFlow.parent_flowid = SIString.TryInt(row["parent_flowid"]);
                }

                _lstSaleFlow.Add(saleFlow);
            }

            // "tot" tells the caller to settle the order as a pick-up.
            _operType = "tot";
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Prepares the selected order's deposit slip data for the caller, copying customer fields,
        /// amount and item lines. It closes with "prt" and leaves the pay-flow list empty.
        /// SheetType is not updated here.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e) {
            if (dgvOrderMaster == null || dgvOrderMaster.Rows.Count == 0) {
                MessageBox.Show("没有可打印的订金单据！", RetailGlobal.AppTitle);
                return;
            }
            int nIndex = dgvOrderMaster.CurrentRow.Index;
            if (nIndex < 0) {
                MessageBox.Show("请选择订货单据，然后打印订金单据", RetailGlobal.AppTitle);
                return;
            }
            DialogResult drt = MessageBox.Show("确认是否要打印订金单据?", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
            if (drt == DialogResult.No) {
                return;
            }
            _oldFlowNo = dgvOrderMaster.Rows[nIndex].Cells["flow_no"].Value.ToString();
            _oldCustName = dgvOrderMaster.Rows[nIndex].Cells["cust_name"].Value.ToString();
            _oldCustAdder = dgvOrderMaster.Rows[nIndex].Cells["cust_addr"].Value.ToString();
            _oldCustTel = dgvOrderMaster.Rows[nIndex].Cells["cust_tel"].Value.ToString();
            _orderAmt = Convert.ToDecimal(dgvOrderMaster.Rows[nIndex].Cells["order_amt"].Value.ToString());
            _lstSaleFlow = new List<t_rm_saleflow>();
            _lstPayFlow = new List<MODEL.t_rm_payflow>();
            DataRow[] rows = dt.Select(string.Format(" flow_no='{0}' ", _oldFlowNo));
            foreach (DataRow row in rows) {
                t_rm_saleflow saleFlow = new t_rm_saleflow();
                saleFlow.flow_id = Convert.ToInt32(row["flow_id"].ToString());
                saleFlow.item_brand = row["item_brand"].ToString();
                saleFlow.item_clsno = row["item_clsno"].ToString();
                saleFlow.item_flag = row["item_flag"].ToString();
                saleFlow.item_name = row["item_name"].ToString();
                saleFlow.item_no = row["item_no"].ToString();
                saleFlow.item_saleflag = row["sale_flag"].ToString();
                saleFlow.item_subname = row["item_subname"].ToString();
                saleFlow.item_subno = row["item_subno"].ToString();
                saleFlow.measure_type = row["measure_type"].ToString();
                saleFlow.source_price = Convert.ToDecimal(row["source_price"].ToString());
                saleFlow.sale_money = Convert.ToDecimal(row["sale_money"].ToString());
                saleFlow.sale_price = Convert.ToDecimal(row["sale_price"].ToString());
                saleFlow.sale_qnty = Convert.ToDecimal(row["sale_qnty"].ToString());
                //名称处理
                saleFlow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleFlow.item_no, saleFlow.item_name);
                saleFlow.sell_way = 'A';
                saleFlow.spec_flag = row["spec_flag"].ToString();
                // Like pick-up, the markup columns are read only when present.
                if (row.Table.Columns.Contains("maf_price_memo")) {
                    saleFlow.memo = row["memo"].ToString();
                    saleFlow.maf_add_price = SIString.TryDec(row["maf_add_price"]);
                    saleFlow.maf_price_memo = row["maf_price_memo"].ToString();
                }
                saleFlow.sale_man = row["sale_man"].ToString();
                // As in pick-up, ends with the last line's salesman.
                _oldSaleMan = saleFlow.sale_man;
                _lstSaleFlow.Add(saleFlow);
            }
            _operType = "prt";
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes the mask form, if one is set, together with this dialog.
        /// </summary>
        private void FrmCusOrderDetail_FormClosing(object sender, FormClosingEventArgs e) {
            if (_frmMask != null) {
                _frmMask.Close();
            }
        }

        /// <summary>
        /// On-screen keypad for touch use. On OK its cardNo becomes the query text and the query
        /// runs immediately. Any other result changes nothing.
        /// </summary>
        private void btnKeyPad_Click(object sender, EventArgs e) {
            FrmKeyPad frmKeyPad = new FrmKeyPad();
            frmKeyPad.ShowDialog();
            if (frmKeyPad.DialogResult == DialogResult.OK) {
                txtQuery.Text = frmKeyPad.cardNo;
                btnQuery_Click(null, null);
            }
        }

        /// <summary>
        /// On screens narrower than the form, it shrinks the form to 760 and the panels and grids
        /// to 744. It then shifts and narrows the bottom buttons by growing amounts to pull the row
        /// left. For example, btnQuery goes from left 380, width 90 to left 350, width 70, ending
        /// at 420. btnKeyPad then starts at 421.
        /// </summary>
        private void FrmCusOrderDetail_Shown(object sender, EventArgs e) {
            if (Screen.PrimaryScreen.WorkingArea.Width < this.Width) {
                this.Width = 760;
                this.panel1.Width = this.Width - 16;
                this.panel2.Width = panel1.Width;
                this.dgvOrderMaster.Width = panel1.Width;
                this.dgvOrderDetail.Width = panel1.Width;

                this.txtQuery.Width -= 20;
                this.btnQuery.Left -= 30;
                this.btnQuery.Width -= 20;
                this.btnKeyPad.Left -= 50;
                this.btnKeyPad.Width -= 20;
                this.btnPrint.Left -= 70;
                this.btnPrint.Width -= 10;
                this.btnRetAmt.Left -= 80;
                this.btnRetAmt.Width -= 10;
                this.btnOK.Left -= 90;
                this.btnOK.Width -= 14;
                this.btnCancel.Left -= 104;
                this.btnCancel.Width -= 16;

                //最后居中处理
                CenterToScreen();
            }
        }

        /// <summary>
        /// Opens the payment-exception dialog with an empty argument and ignores its result. This
        /// dialog's state is not touched.
        /// </summary>
        private void btnError_Click(object sender, EventArgs e) {
            FrmPayErrorReturn frmPayErr = new FrmPayErrorReturn("");
            frmPayErr.ShowDialog();
        }

        /// <summary>
        /// Standard dispose that releases the designer container.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Name values of the master grid columns must match the Cells["..."]
        /// lookups in the handlers, and each DataPropertyName must match a column produced by the
        /// colHead lists. btnCancel is both CancelButton and DialogResult.Cancel, so Esc or a click
        /// closes with Cancel. KeyPreview routes keys to the form's KeyDown first.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            DataGridViewCellStyle detailHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle masterHeaderStyle = new DataGridViewCellStyle();
            this.lblTitle = new LabelTitle(this.components);
            this.panel2 = new Panel();
            this.dgvOrderDetail = new MyDataGridView();
            this.column12 = new DataGridViewTextBoxColumn();
            this.column13 = new DataGridViewTextBoxColumn();
            this.column14 = new DataGridViewTextBoxColumn();
            this.column15 = new DataGridViewTextBoxColumn();
            this.column16 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.column17 = new DataGridViewTextBoxColumn();
            this.column18 = new DataGridViewTextBoxColumn();
            this.column19 = new DataGridViewTextBoxColumn();
            this.column20 = new DataGridViewTextBoxColumn();
            this.sale_man = new DataGridViewTextBoxColumn();
            this.card_id = new DataGridViewTextBoxColumn();
            this.card_no = new DataGridViewTextBoxColumn();
            this.item_stock = new DataGridViewTextBoxColumn();
            this.stock_type = new DataGridViewTextBoxColumn();
            this.btnCancel = new ButtonEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnRetAmt = new ButtonEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.txtQuery = new TextBox();
            this.label2 = new Label();
            this.dgvOrderMaster = new MyDataGridView();
            this.flow_no = new DataGridViewTextBoxColumn();
            this.cust_no = new DataGridViewTextBoxColumn();
            this.cust_name = new DataGridViewTextBoxColumn();
            this.order_amt = new DataGridViewTextBoxColumn();
            this.cust_addr = new DataGridViewTextBoxColumn();
            this.cust_tel = new DataGridViewTextBoxColumn();
            this.out_date = new DataGridViewTextBoxColumn();
            this.pay_way = new DataGridViewTextBoxColumn();
            this.Column21 = new DataGridViewTextBoxColumn();
            this.Column22 = new DataGridViewTextBoxColumn();
            this.pay_card = new DataGridViewTextBoxColumn();
            this.oldTradeNo = new DataGridViewTextBoxColumn();
            this.oper_date = new DataGridViewTextBoxColumn();
            this.colSheettype = new DataGridViewTextBoxColumn();
            this.colSheet_flag = new DataGridViewTextBoxColumn();
            this.memo = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.btnPrint = new ButtonEx(this.components);
            this.panel1 = new Panel();
            this.btnError = new ButtonEx(this.components);
            this.btnKeyPad = new ButtonEx(this.components);
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.dgvOrderDetail)).BeginInit();
            ((ISupportInitialize)(this.dgvOrderMaster)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.FromArgb(153, 153, 153);
            this.lblTitle.BorderStyle = BorderStyle.FixedSingle;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(930, 50);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "订货信息";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgvOrderDetail);
            this.panel2.Location = new Point(1, 239);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(927, 227);
            this.panel2.TabIndex = 1;
            // 
            // dgvOrderDetail
            // 
            this.dgvOrderDetail.AllowUserToAddRows = false;
            this.dgvOrderDetail.AllowUserToDeleteRows = false;
            this.dgvOrderDetail.AllowUserToOrderColumns = true;
            this.dgvOrderDetail.AllowUserToResizeRows = false;
            this.dgvOrderDetail.BackgroundColor = Color.White;
            this.dgvOrderDetail.BorderStyle = BorderStyle.None;
            detailHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            detailHeaderStyle.BackColor = SystemColors.Control;
            detailHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            detailHeaderStyle.ForeColor = SystemColors.WindowText;
            detailHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            detailHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            detailHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvOrderDetail.ColumnHeadersDefaultCellStyle = detailHeaderStyle;
            this.dgvOrderDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderDetail.Columns.AddRange(new DataGridViewColumn[] {
            this.column12,
            this.column13,
            this.column14,
            this.column15,
            this.column16,
            this.Column9,
            this.column17,
            this.column18,
            this.column19,
            this.column20,
            this.sale_man,
            this.card_id,
            this.card_no,
            this.item_stock,
            this.stock_type});
            this.dgvOrderDetail.Dock = DockStyle.Top;
            this.dgvOrderDetail.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvOrderDetail.Location = new Point(0, 0);
            this.dgvOrderDetail.MultiSelect = false;
            this.dgvOrderDetail.Name = "dgvOrderDetail";
            this.dgvOrderDetail.ReadOnly = true;
            this.dgvOrderDetail.RowHeadersVisible = false;
            this.dgvOrderDetail.RowTemplate.Height = 40;
            this.dgvOrderDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderDetail.Size = new Size(927, 224);
            this.dgvOrderDetail.TabIndex = 3;
            // 
            // column12
            // 
            this.column12.DataPropertyName = "flow_no";
            this.column12.HeaderText = "流水号";
            this.column12.Name = "column12";
            this.column12.ReadOnly = true;
            this.column12.Width = 150;
            // 
            // column13
            // 
            this.column13.DataPropertyName = "flow_id";
            this.column13.HeaderText = "序号";
            this.column13.Name = "column13";
            this.column13.ReadOnly = true;
            // 
            // column14
            // 
            this.column14.DataPropertyName = "branch_no";
            this.column14.HeaderText = "分店";
            this.column14.Name = "column14";
            this.column14.ReadOnly = true;
            // 
            // column15
            // 
            this.column15.DataPropertyName = "item_no";
            this.column15.HeaderText = "货号";
            this.column15.Name = "column15";
            this.column15.ReadOnly = true;
            // 
            // column16
            // 
            this.column16.DataPropertyName = "item_name";
            this.column16.HeaderText = "品名";
            this.column16.Name = "column16";
            this.column16.ReadOnly = true;
            this.column16.Width = 150;
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "item_barcode";
            this.Column9.HeaderText = "批次号";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // column17
            // 
            this.column17.DataPropertyName = "source_price";
            this.column17.HeaderText = "原价";
            this.column17.Name = "column17";
            this.column17.ReadOnly = true;
            // 
            // column18
            // 
            this.column18.DataPropertyName = "sale_price";
            this.column18.HeaderText = "售价";
            this.column18.Name = "column18";
            this.column18.ReadOnly = true;
            // 
            // column19
            // 
            this.column19.DataPropertyName = "sale_qnty";
            this.column19.HeaderText = "数量";
            this.column19.Name = "column19";
            this.column19.ReadOnly = true;
            // 
            // column20
            // 
            this.column20.DataPropertyName = "sale_money";
            this.column20.HeaderText = "金额";
            this.column20.Name = "column20";
            this.column20.ReadOnly = true;
            // 
            // sale_man
            // 
            this.sale_man.DataPropertyName = "sale_man";
            this.sale_man.HeaderText = "营业员";
            this.sale_man.Name = "sale_man";
            this.sale_man.ReadOnly = true;
            this.sale_man.Visible = false;
            // 
            // card_id
            // 
            this.card_id.DataPropertyName = "card_id";
            this.card_id.HeaderText = "卡号";
            this.card_id.Name = "card_id";
            this.card_id.ReadOnly = true;
            this.card_id.Visible = false;
            // 
            // card_no
            // 
            this.card_no.DataPropertyName = "card_no";
            this.card_no.HeaderText = "卡面卡号";
            this.card_no.Name = "card_no";
            this.card_no.ReadOnly = true;
            this.card_no.Visible = false;
            // 
            // item_stock
            // 
            this.item_stock.DataPropertyName = "item_stock";
            this.item_stock.HeaderText = "是否管理库存";
            this.item_stock.Name = "item_stock";
            this.item_stock.ReadOnly = true;
            this.item_stock.Visible = false;
            // 
            // stock_type
            // 
            this.stock_type.DataPropertyName = "stock_type";
            this.stock_type.HeaderText = "库管类型";
            this.stock_type.Name = "stock_type";
            this.stock_type.ReadOnly = true;
            this.stock_type.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.Transparent;
            this.btnCancel.Location = new Point(835, 490);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 40);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = Color.Transparent;
            this.btnOK.Location = new Point(744, 490);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 40);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "取货(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnRetAmt
            // 
            this.btnRetAmt.ForeColor = Color.Transparent;
            this.btnRetAmt.Location = new Point(653, 490);
            this.btnRetAmt.Name = "btnRetAmt";
            this.btnRetAmt.Size = new Size(90, 40);
            this.btnRetAmt.TabIndex = 7;
            this.btnRetAmt.Text = "取消订单(F3)";
            this.btnRetAmt.UseVisualStyleBackColor = true;
            this.btnRetAmt.Click += new EventHandler(this.btnRetAmt_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = Color.Transparent;
            this.btnQuery.Location = new Point(380, 490);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(90, 40);
            this.btnQuery.TabIndex = 5;
            this.btnQuery.Text = "查询(F2)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.Font = new Font("宋体", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.Location = new Point(141, 498);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new Size(145, 24);
            this.txtQuery.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new Point(3, 501);
            this.label2.Name = "label2";
            this.label2.Size = new Size(145, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "流水(客户)号[F1]：";
            // 
            // dgvOrderMaster
            // 
            this.dgvOrderMaster.AllowUserToAddRows = false;
            this.dgvOrderMaster.AllowUserToDeleteRows = false;
            this.dgvOrderMaster.AllowUserToOrderColumns = true;
            this.dgvOrderMaster.AllowUserToResizeRows = false;
            this.dgvOrderMaster.BackgroundColor = Color.White;
            this.dgvOrderMaster.BorderStyle = BorderStyle.None;
            masterHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            masterHeaderStyle.BackColor = SystemColors.Control;
            masterHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            masterHeaderStyle.ForeColor = SystemColors.WindowText;
            masterHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            masterHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            masterHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvOrderMaster.ColumnHeadersDefaultCellStyle = masterHeaderStyle;
            this.dgvOrderMaster.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderMaster.Columns.AddRange(new DataGridViewColumn[] {
            this.flow_no,
            this.cust_no,
            this.cust_name,
            this.order_amt,
            this.cust_addr,
            this.cust_tel,
            this.out_date,
            this.pay_way,
            this.Column21,
            this.Column22,
            this.pay_card,
            this.oldTradeNo,
            this.oper_date,
            this.colSheettype,
            this.colSheet_flag});
            this.dgvOrderMaster.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvOrderMaster.Location = new Point(0, 51);
            this.dgvOrderMaster.MultiSelect = false;
            this.dgvOrderMaster.Name = "dgvOrderMaster";
            this.dgvOrderMaster.ReadOnly = true;
            this.dgvOrderMaster.RowHeadersVisible = false;
            this.dgvOrderMaster.RowTemplate.Height = 40;
            this.dgvOrderMaster.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderMaster.Size = new Size(927, 185);
            this.dgvOrderMaster.TabIndex = 2;
            this.dgvOrderMaster.SelectionChanged += new EventHandler(this.dgvOrderMaster_SelectionChanged);
            this.dgvOrderMaster.KeyDown += new KeyEventHandler(this.dgvOrderMaster_KeyDown);
            // 
            // flow_no
            // 
            this.flow_no.DataPropertyName = "flow_no";
            this.flow_no.HeaderText = "流水号";
            this.flow_no.Name = "flow_no";
            this.flow_no.ReadOnly = true;
            this.flow_no.Width = 150;
            // 
            // cust_no
            // 
            this.cust_no.DataPropertyName = "cust_no";
            this.cust_no.HeaderText = "客户号";
            this.cust_no.Name = "cust_no";
            this.cust_no.ReadOnly = true;
            // 
            // cust_name
            // 
            this.cust_name.DataPropertyName = "cust_name";
            this.cust_name.HeaderText = "客户名称";
            this.cust_name.Name = "cust_name";
            this.cust_name.ReadOnly = true;
            this.cust_name.Width = 120;
            // 
            // order_amt
            // 
            this.order_amt.DataPropertyName = "order_amt";
            this.order_amt.HeaderText = "订金";
            this.order_amt.Name = "order_amt";
            this.order_amt.ReadOnly = true;
            // 
            // cust_addr
            // 
            this.cust_addr.DataPropertyName = "cust_addr";
            this.cust_addr.HeaderText = "地址";
            this.cust_addr.Name = "cust_addr";
            this.cust_addr.ReadOnly = true;
            // 
            // cust_tel
            // 
            this.cust_tel.DataPropertyName = "cust_tel";
            this.cust_tel.HeaderText = "电话";
            this.cust_tel.Name = "cust_tel";
            this.cust_tel.ReadOnly = true;
            // 
            // out_date
            // 
            this.out_date.DataPropertyName = "out_date";
            this.out_date.HeaderText = "提货时间";
            this.out_date.Name = "out_date";
            this.out_date.ReadOnly = true;
            // 
            // pay_way
            // 
            this.pay_way.DataPropertyName = "pay_way";
            this.pay_way.HeaderText = "付款方式";
            this.pay_way.Name = "pay_way";
            this.pay_way.ReadOnly = true;
            this.pay_way.Visible = false;
            // 
            // Column21
            // 
            this.Column21.DataPropertyName = "card_id";
            this.Column21.HeaderText = "会员ID";
            this.Column21.Name = "Column21";
            this.Column21.ReadOnly = true;
            this.Column21.Visible = false;
            // 
            // Column22
            // 
            this.Column22.DataPropertyName = "card_no";
            this.Column22.HeaderText = "会员卡号";
            this.Column22.Name = "Column22";
            this.Column22.ReadOnly = true;
            this.Column22.Visible = false;
            // 
            // pay_card
            // 
            this.pay_card.DataPropertyName = "pay_card";
            this.pay_card.HeaderText = "付款卡ID";
            this.pay_card.Name = "pay_card";
            this.pay_card.ReadOnly = true;
            this.pay_card.Visible = false;
            // 
            // oldTradeNo
            // 
            this.oldTradeNo.DataPropertyName = "oldTradeNo";
            this.oldTradeNo.HeaderText = "原单号";
            this.oldTradeNo.Name = "oldTradeNo";
            this.oldTradeNo.ReadOnly = true;
            this.oldTradeNo.Visible = false;
            // 
            // oper_date
            // 
            this.oper_date.DataPropertyName = "oper_date";
            this.oper_date.HeaderText = "操作时间";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            this.oper_date.Visible = false;
            // 
            // colSheettype
            // 
            this.colSheettype.DataPropertyName = "Sheet_flag";
            this.colSheettype.HeaderText = "订单来源类型";
            this.colSheettype.Name = "colSheettype";
            this.colSheettype.ReadOnly = true;
            this.colSheettype.Visible = false;
            // 
            // colSheet_flag
            // 
            this.colSheet_flag.DataPropertyName = "Sheet_flag_text";
            this.colSheet_flag.HeaderText = "订单来源";
            this.colSheet_flag.Name = "colSheet_flag";
            this.colSheet_flag.ReadOnly = true;
            // 
            // memo
            // 
            this.memo.DataPropertyName = "memo";
            this.memo.HeaderText = "备注";
            this.memo.Name = "memo";
            this.memo.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.DataPropertyName = "sale_man";
            this.Column10.HeaderText = "营业员";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Visible = false;
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = Color.Transparent;
            this.btnPrint.Location = new Point(562, 490);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(90, 40);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "打印订单(F4)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnError);
            this.panel1.Controls.Add(this.btnKeyPad);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.txtQuery);
            this.panel1.Controls.Add(this.dgvOrderMaster);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.btnRetAmt);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(930, 540);
            this.panel1.TabIndex = 8;
            // 
            // btnError
            // 
            this.btnError.ForeColor = Color.Transparent;
            this.btnError.Location = new Point(289, 490);
            this.btnError.Name = "btnError";
            this.btnError.Size = new Size(90, 40);
            this.btnError.TabIndex = 11;
            this.btnError.Text = "异常付款处理";
            this.btnError.UseVisualStyleBackColor = true;
            this.btnError.Click += new EventHandler(this.btnError_Click);
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.ForeColor = Color.Transparent;
            this.btnKeyPad.Location = new Point(471, 490);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.Size = new Size(90, 40);
            this.btnKeyPad.TabIndex = 10;
            this.btnKeyPad.Text = "键盘(F10)";
            this.btnKeyPad.UseVisualStyleBackColor = true;
            this.btnKeyPad.Click += new EventHandler(this.btnKeyPad_Click);
            // 
            // FrmCusOrderDetail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(238, 238, 238);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(930, 540);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ImeMode = ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmCusOrderDetail";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Activated += new EventHandler(this.FrmCusOrderDetail_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FrmCusOrderDetail_FormClosing);
            this.Load += new EventHandler(this.FrmCusOrderDetail_Load);
            this.Shown += new EventHandler(this.FrmCusOrderDetail_Shown);
            this.KeyDown += new KeyEventHandler(this.FrmCusOrderDetail_KeyDown);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvOrderDetail)).EndInit();
            ((ISupportInitialize)(this.dgvOrderMaster)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
