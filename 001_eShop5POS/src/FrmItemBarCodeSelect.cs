/*
 * Lets the cashier pick a batch (batch number, production date and valid date) for one sale line,
 * validates it, and hands the result back through public fields. The constructor points the web
 * service at the server, enables or disables searching from a live connection test, fills the item
 * fields and runs a first search, so the grid is filled before Load; Load then restores a batch
 * already on the line. Choosing a grid row copies its values into the edit fields, and OK runs the
 * date, not-sale-days and stock checks before closing with DialogResult.OK. Callers can instead
 * call GetBatchCount, which runs the same checks without showing the dialog when exactly one batch
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using eShop5POS.WebServicePosInfo;
using EVMETOR.MODEL;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmItemBarCodeSelect : FrmBase
    {
        /// <summary>
        /// The chosen production date, valid date and batch number (_itemBarCode) are the results.
        /// They are set by btnOK_Click, or by OneBatchVerification when the dialog is skipped, and
        /// the caller reads them afterwards.
        /// </summary>
        public DateTime _produceDate;
        public DateTime _validDate;
        /// <summary>
        /// The line being given a batch. It supplies item_no, valid_days, sale_qnty and the stock
        /// flags used by the checks, and its item_barcode is restored on Load.
        /// </summary>
        public t_rm_saleflow _saleFlow;
        /// <summary>
        /// Lines already on the current sale. Their quantities for the same item and batch are
        /// summed into the stock check.
        /// </summary>
        public List<t_rm_saleflow> _listSaleFlow;

        public PosSaleWay CurSaleWay { get { return this._curSaleWay; } }
        public String _itemBarCode = "";
        /// <summary>
        /// Cleared while a grid row is copied into both date pickers, so that the ValueChanged
        /// handlers do not recompute one date from the other.
        /// </summary>
        private bool isChange = true;
        String _msgString = "";
        /// <summary>
        /// Its Url is set in the constructor only when RetailGlobal reports a server connection.
        /// </summary>
        private PosService _ws = new PosService();

        private FrmMask _frmMask;
        private PosSaleWay _curSaleWay = PosSaleWay.Sale;
        /// <summary>
        /// Filled by GetBatchCount and read by OneBatchVerification, so GetBatchCount must run
        /// first.
        /// </summary>
        private DataTable dtBatchs;

        public FrmItemBarCodeSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// blNeed disables the cancel button. The search at the end runs before Load, so the grid
        /// may already hold rows when InitSelectedBarcode runs.
        /// </summary>
        public FrmItemBarCodeSelect(t_rm_saleflow saleFlow, PosSaleWay curSaleWay, List<t_rm_saleflow> _listSaleFlow, bool blNeed = false)
        {
            InitializeComponent();
            this._curSaleWay = curSaleWay;
            this._listSaleFlow = _listSaleFlow;
            //获取web Url
            if (!RetailGlobal.IsConnectonServer)
            {
                MessageBox.Show("网络断开，无法加载批次数据，请先联网！", RetailGlobal.AppTitle);
            }
            else
            {
                try
                {
                    _ws.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebPosServicePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            // A second, live test sets the search controls and shows the red offline label when
            // the server cannot be reached.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                btnSearch.Enabled = false;
                txtQryBarCode.Enabled = false;
                lbStatus.Visible = true;
            }
            else
            {
                btnSearch.Enabled = true;
                txtQryBarCode.Enabled = true;
                lbStatus.Visible = false;
            }
            this._saleFlow = saleFlow;
            this.txtItemNo.Text = saleFlow.item_no;
            this.txtItemName.Text = saleFlow.item_name;
            if (blNeed) this.btnCancel.Enabled = false;
            // With NoBatchEnter set, a batch cannot be typed and has to come from the grid.
            if (RetailGlobal.NoBatchEnter)
                this.txtSelBarCode.Enabled = false;
            else this.txtSelBarCode.Enabled = true;

            // The first search uses an empty query. Binding rows raises SelectionChanged, which
            // fills the batch and date fields from the first row.
            this.btnSearch_Click(null, null);

        }

        private void FrmItemBarCodeSelect_Load(object sender, EventArgs e)
        {

            // Runs after the constructor's search, so a batch already stored on the line takes
            // precedence over the first grid row.
            this.InitSelectedBarcode();
        }

        public void InitSelectedBarcode()
        {
            // isChange stays true here. With a positive valid_days, writing the pickers can
            // trigger the ValueChanged handlers, which may rewrite the production date from the
            // valid date.
            if (this._saleFlow.item_barcode != "")
            {

                if (dgvBarCode.Rows.Count > 0)
                {
                    dgvBarCode.SelectedRows[0].Selected = false;
                }
                txtSelBarCode.Text = this._saleFlow.item_barcode;
                dtpProduceDate.Text = this._saleFlow.produce_date.ToString();
                dtpValidDate.Text = this._saleFlow.valid_date.ToString();
            }
        }
        #region 绑定批次号查询grid
        /// <summary>
        /// Queries batches of the line's item at this store. When offline or when nothing is found,
        /// it only moves focus to the batch box for manual entry and leaves the grid's previous
        /// contents in place.
        /// </summary>
        public void BindItemBarCodeInfo()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                setSelBarcodeFocus();
                return;
            }
            String barcode = txtQryBarCode.Text.Trim();
            // Passed to the service as the include flag, which the checkbox label ties to batches
            // whose stock is at or below zero.
            bool blinclude = chkEmpty.Checked;

            DataTable dt = _ws.GetItemBarCodeInfo(this._saleFlow.item_no, barcode, RetailGlobal.StoreNo, blinclude);

            if (dt == null || dt.Rows.Count <= 0)
            {
                setSelBarcodeFocus();
                return;
            }

            string[] selectedCulumns = new string[] { "item_barcode", "produce_date", "valid_date", "stock_qty", "not_sale_days" };
            // ToTable(true, ...) keeps these five columns and drops rows that repeat across all of
            // them.
            DataTable resultTable = dt.DefaultView.ToTable(true, selectedCulumns);

            // The designer's four bound columns come first, and not_sale_days is added after them
            // as the fifth column. SelectionChanged reads Cells[4] for it, so this column order
            // must be kept.
            this.dgvBarCode.DataSource = resultTable;
            this.dgvBarCode.Columns["stock_qty"].DefaultCellStyle.Format = RetailGlobal.PosSaleNumPoint;
            this.dgvBarCode.Columns["not_sale_days"].Visible = false;

            // Focuses the grid and selects its first row, so Enter or F5 confirms that batch at
            // once.
            if (dgvBarCode != null && dgvBarCode.Rows.Count > 0)
            {
                dgvBarCode.Focus();
                if (dgvBarCode.CurrentCell != null)
                {
                    dgvBarCode.CurrentCell = dgvBarCode.Rows[0].Cells[0];
                    dgvBarCode.Rows[0].Selected = true;
                    dgvBarCode.SelectedRows[0].Selected = true;
                }
            }

        }

        private void setSelBarcodeFocus()
        {
            this.txtSelBarCode.Select();
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Each check shows a message and returns, leaving the dialog open. Only when all pass does
        /// it close with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The untrimmed text is checked first, and the trimmed text next, so input made only
            // of spaces is also rejected.
            if (this.txtSelBarCode.Text == "")
            {
                MessageBox.Show("请输入或选择批次号！", RetailGlobal.AppTitle);
                return;
            }

            string itembarco = txtSelBarCode.Text.Trim();
            if (string.IsNullOrEmpty(itembarco))
            {
                MessageBox.Show("请输入或选择批次号！", RetailGlobal.AppTitle);
                return;
            }

            if (this.dtpProduceDate.Text == "")
            {
                MessageBox.Show("请选择生产日期！", RetailGlobal.AppTitle);
                return;
            }
            if (this.dtpValidDate.Text == "")
            {
                MessageBox.Show("请选择有效期！", RetailGlobal.AppTitle);
                return;
            }

            // The pickers use the yyyy-MM-dd format, so both parsed values fall at midnight.
            this._produceDate = Convert.ToDateTime(this.dtpProduceDate.Text);
            this._validDate = Convert.ToDateTime(this.dtpValidDate.Text);
            this._itemBarCode = this.txtSelBarCode.Text.Trim();

            if (this._produceDate > this._validDate)
            {
                MessageBox.Show("生产日期不能大于有效期！", RetailGlobal.AppTitle);
                return;
            }

            if (this._produceDate > Convert.ToDateTime(DateTime.Now))
            {
                MessageBox.Show("生产日期不能大于当前日期！", RetailGlobal.AppTitle);
                return;
            }

            // The not-sale-days value in the hidden label comes from the last selected row. If the
            // typed batch matches no grid row, that value belongs to a different batch, so the
            // check is skipped. With an empty grid, isNeedCheck stays true.
            bool isNeedCheck = true;
            if (this.dgvBarCode != null && this.dgvBarCode.Rows.Count > 0)
            {
                int n = 0;
                for (int i = 0; i < this.dgvBarCode.Rows.Count; i++)
                {
                    if (this.dgvBarCode.Rows[i].Cells[0].Value.ToString() == this._itemBarCode)
                    {
                        n++;
                    }
                }
                if (n == 0)
                {
                    isNeedCheck = false;
                }
            }

            // Example: with notSaleDays 30 and the valid date 20 days ahead, now plus 30 days is
            // past the valid date, so the sale is refused. A value of 0 turns the check off.
            if (isNeedCheck && this.hidLabNotSaleDays.Text != null && !String.IsNullOrEmpty(this.hidLabNotSaleDays.Text.Trim()))
            {
                int notSaleDays = Convert.ToInt32(this.hidLabNotSaleDays.Text.Trim());

                if (notSaleDays != 0)
                {
                    DateTime dtNow = DateTime.Now;

                    if (dtNow.AddDays(notSaleDays) >= this._validDate)
                    {
                        MessageBox.Show("批次" + this._itemBarCode + "已经到了设置的剩余天数了，不允许销售！", RetailGlobal.AppTitle);
                        return;
                    }
                }
            }

            // The stock check runs only when a shortage alert is on or negative sales are not
            // allowed.
            if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
            {
                decimal countQty = 0;
                // Counts the quantity already on the sale for this item and batch. Only lines with
                // a positive price are counted, plus lines whose sell_way is 'C' while the sale
                // way is Sale.
                foreach (t_rm_saleflow sf in _listSaleFlow)
                {
                    if (sf.item_no == this._saleFlow.item_no && sf.item_barcode == this._itemBarCode)
                    {
                        if (sf.sale_price > 0 || (_curSaleWay == PosSaleWay.Sale && sf.sell_way == 'C'))
                        {
                            countQty = countQty + sf.sale_qnty;
                        }
                    }
                }
                if (!CheckItemStockQty(countQty, _saleFlow, _itemBarCode)) return;
            }

            //有效期< 当前日期时提示
            if (DateTime.Compare(_validDate, DateTime.Now.Date) < 0
                && MessageBox.Show("批次有效期已小于当前日期，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Copies the current row's batch number, dates and not-sale-days into the edit fields. An
        /// empty grid clears the batch box instead.
        /// </summary>
        private void dgvBarCode_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvBarCode == null || dgvBarCode.Rows.Count == 0)
            {
                txtSelBarCode.Text = "";
                return;
            }
            this.isChange = false;
            int index = dgvBarCode.CurrentRow.Index;
            this.txtSelBarCode.Text = dgvBarCode.Rows[index].Cells[0].Value.ToString();
            this.dtpProduceDate.Text = dgvBarCode.Rows[index].Cells[1].Value.ToString();
            this.dtpValidDate.Text = dgvBarCode.Rows[index].Cells[2].Value.ToString();
            this.hidLabNotSaleDays.Text = dgvBarCode.Rows[index].Cells[4].Value.ToString();
            this.isChange = true;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            BindItemBarCodeInfo();
            return;
        }

        /// <summary>
        /// Enter in the query box runs the search again.
        /// </summary>
        private void txtQryBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    BindItemBarCodeInfo();
                    break;
            }
        }

        /// <summary>
        /// Inside the grid, F5 and Enter confirm the highlighted batch and Escape closes the
        /// dialog.
        /// </summary>
        private void dgvBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    this.btnOK_Click(null, null);
                    break;
                case Keys.Return:
                    this.btnOK_Click(null, null);
                    break;
                case Keys.Escape:
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// Keeps the two dates valid_days apart when that field parses to a positive number.
        /// Example: with valid_days 180, a new production date sets the valid date 180 days later.
        /// The other picker's handler is detached during the write so it cannot write back.
        /// </summary>
        private void dtpProduceDate_ValueChanged(object sender, EventArgs e)
        {
            if (isChange && SIString.TryInt(_saleFlow.valid_days) > 0)
            {
                dtpValidDate.ValueChanged -= new EventHandler(dtpValidDate_ValueChanged);
                dtpValidDate.Text = System.Convert.ToDateTime(dtpProduceDate.Text).AddDays(System.Convert.ToDouble(_saleFlow.valid_days)).ToString();
                dtpValidDate.ValueChanged += new EventHandler(dtpValidDate_ValueChanged);
            }
        }

        /// <summary>
        /// Mirrors the handler above. Example: with valid_days 180, a new valid date sets the
        /// production date 180 days earlier.
        /// </summary>
        private void dtpValidDate_ValueChanged(object sender, EventArgs e)
        {
            if (isChange && SIString.TryInt(_saleFlow.valid_days) > 0)
            {
                dtpProduceDate.ValueChanged -= new EventHandler(dtpProduceDate_ValueChanged);
                dtpProduceDate.Text = System.Convert.ToDateTime(dtpValidDate.Text).AddDays(-System.Convert.ToDouble(_saleFlow.valid_days)).ToString();
                dtpProduceDate.ValueChanged += new EventHandler(dtpProduceDate_ValueChanged);
            }
        }

        private void txtSelBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs the Leave logic first so dates read from the batch number are in place before
            // the OK checks.
            if (e.KeyCode == Keys.Return)
            {
                this.txtSelBarCode_Leave(sender, e);
                this.btnOK_Click(null, null);
            }
        }

        /// <summary>
        /// 库存验证
        /// </summary>
        /// <returns></returns>
        private bool CheckItemStockQty(Decimal countQty, t_rm_saleflow saleflow, string barcode)
        {
            // Returns true, letting the batch pass, when ChkStockQty is off, the server is
            // unreachable, the sale way is not Sale, the supplier or combine conditions do not
            // match, or any exception is thrown. It returns false only when a shortage is refused
            // or not approved.
            try
            {
                if (RetailGlobal.ChkStockQty)
                {
                    string gm_id = RetailGlobal.CashierNo;
                    //判断是否组合明细子项
                    string masterItem = RetailGlobal.Bll.GetMasterItemNoForComb4(saleflow.item_no);

                    bool isCombMain = masterItem != saleflow.item_no;

                    // With combine_sta and item_stock both "0", and no different master item, no
                    // stock check is made.
                    if (saleflow.combine_sta.Equals("0") && saleflow.item_stock.Equals("0") && (!isCombMain))
                    {
                        return true;
                    }

                    if (RetailGlobal.ServerBll.TestConnection())
                    {

                        if (this.CurSaleWay == PosSaleWay.Sale)
                        {

                            if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                            {
                                decimal stock = 0;
                                // 检查门店供应商
                                String itemsupsalewaysta = RetailGlobal.ServerBll.GetItemSupSaleWay(RetailGlobal.BranchNo, saleflow.item_no);

                                // Stock is checked only when the supplier sale-way string contains
                                // A, B, E or F and combine_sta contains 0, 2, 3 or 4.
                                if (itemsupsalewaysta.IndexOfAny(new char[] { 'A', 'B', 'E', 'F' }) >= 0 && saleflow.combine_sta.IndexOfAny(new char[] { '0', '2', '3', '4' }) >= 0)
                                {
                                    t_rm_saleflow tempFlow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, masterItem, 1, RetailGlobal.PrtItemName.Equals("4"), "0");
                                    // Per-batch stock is used when the line, or the master of a
                                    // component, has stock_type "P". Otherwise the item's total
                                    // store stock is used.
                                    if ((saleflow.stock_type == "P") || (isCombMain && tempFlow.stock_type == "P"))
                                    {
                                        stock = RetailGlobal.ServerBll.GetItemBarcodeStockQty(RetailGlobal.StoreNo, masterItem, barcode);
                                    }
                                    else
                                    {
                                        stock = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, masterItem);
                                    }

                                    // Quantity sold locally but not yet uploaded is taken off the
                                    // server figure. Whether to count it per batch follows only
                                    // the line's own stock_type.
                                    decimal unuploadQty = 0;
                                    if (saleflow.stock_type == "P")
                                    {
                                        unuploadQty = RetailGlobal.Bll.GetUnUploadBarcodeQty(masterItem, barcode);
                                    }
                                    else
                                    {
                                        unuploadQty = RetailGlobal.Bll.GetUnUploadQty(masterItem);
                                    }

                                    // Converts the master's pending quantity into component units.
                                    // Example: 12 pending with a ratio of 4 gives 3. A ratio of 0
                                    // throws, and the catch below then returns true.
                                    if (isCombMain)
                                    {
                                        decimal qty = RetailGlobal.Bll.GetMasterItemQtyForComb4(saleflow.item_no);
                                        unuploadQty = unuploadQty / qty;
                                    }
                                    stock = stock - unuploadQty;
                                    // Example: stock 10, 6 already on the sale and 5 now entered
                                    // gives 11 > 10, so the line is short.
                                    if ((countQty + saleflow.sale_qnty) > stock)//当前批次已售（现售+扫描）+现在输入 
                                    {
                                        // When negative sales are not allowed, the batch is
                                        // refused. The message also shows the quantity already on
                                        // the sale when that quantity is above zero.
                                        if (!RetailGlobal.IsNonStockSale)
                                        {
                                            if (countQty > 0)
                                            {
                                                _msgString = string.Format((saleflow.stock_type == "P" ? "批次号[" + barcode + "]的" : "") + Language.GetString("#0020"),
                                                saleflow.item_no, RetailGlobal.StoreNo, stock.ToString("0.00"), countQty.ToString("0.00"));
                                                MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                                            }
                                            else
                                            {
                                                _msgString = string.Format((saleflow.stock_type == "P" ? "批次号[" + barcode + "]的" : "") + Language.GetString("#0019"),
                                                saleflow.item_no, RetailGlobal.StoreNo, stock.ToString("0.00"));
                                                MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                                            }
                                            return false;
                                        }
                                        else
                                        {
                                            // With negative sales allowed and the alert on, Cancel
                                            // is the default button. Choosing OK still requires
                                            // the negative-sale grant for the cashier number
                                            // passed by reference.
                                            if (RetailGlobal.IsNonStockAlert)
                                            {
                                                _msgString = string.Format("请注意：{3}商品[{0}]在[{1}]的库存为：{2}, 已不足销售！", saleflow.item_no, RetailGlobal.StoreNo, stock.ToString("0.00"),
                                                    (saleflow.stock_type == "P" ? "批次号[" + barcode + "]的" : ""));
                                                if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                                                  MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                                                {
                                                    return false;
                                                }
                                                //检查负销售权限
                                                if (!Gfunc.PosCheckGrant(ref gm_id, PosGrant.GMinusSale, ref _msgString)) return false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        return true;
                    }
                    else
                    {
                        return true;
                    }

                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return true;
            }
        }

        // 获取批次条数
        public int GetBatchCount()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                return -1;
            }
            string item_no = this._saleFlow.item_no;
            string barcode = string.Empty;
            bool blinclude = false;
            if (this._curSaleWay == PosSaleWay.Return)
            {
                blinclude = true;
            }

            this.dtBatchs = _ws.GetItemBarCodeInfo(item_no, barcode, RetailGlobal.StoreNo, blinclude);

            if (dtBatchs == null || 0 >= dtBatchs.Rows.Count)
            {
                return -1;
            }
            int intCount = -1;
            intCount = this.OneBatchVerification() ? dtBatchs.Rows.Count : -1;
            return intCount;
        }

        // 仅只一批次记录下时的验证
        public bool OneBatchVerification()
        {
            if (this.dtBatchs == null || 1 != this.dtBatchs.Rows.Count)
            {
                return false;
            }
            DataRow row = this.dtBatchs.Rows[0];
            this._itemBarCode = !DBNull.Value.Equals(row["item_barcode"]) ? SIString.TryStr(row["item_barcode"]) : string.Empty;
            this._produceDate = !DBNull.Value.Equals(row["produce_date"]) ? SIString.TryDateTime(row["produce_date"], DateTime.MinValue) : DateTime.MinValue;
            this._validDate = !DBNull.Value.Equals(row["valid_date"]) ? SIString.TryDateTime(row["valid_date"], DateTime.MinValue) : DateTime.MinValue;
            int notSaleDays = SIString.TryInt(row["not_sale_days"]);

            if (this._produceDate > this._validDate)
            {
                MessageBox.Show("生产日期不能大于有效期！", RetailGlobal.AppTitle);
                return false;
            }
            if (this._produceDate > Convert.ToDateTime(DateTime.Now))
            {
                MessageBox.Show("生产日期不能大于当前日期！", RetailGlobal.AppTitle);
                return false;
            }
            if (notSaleDays != 0 && !String.IsNullOrEmpty(this._itemBarCode))
            {
                DateTime dtNow = DateTime.Now;
                if (dtNow.AddDays(notSaleDays) >= this._validDate)
                {
                    MessageBox.Show("批次" + this._itemBarCode + "已经到了设置的剩余天数了，不允许销售！", RetailGlobal.AppTitle);
                    return false;
                }
            }

            if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
            {
                decimal countQty = 0;
                foreach (t_rm_saleflow sf in _listSaleFlow)
                {
                    if (sf.item_no == this._saleFlow.item_no && sf.item_barcode == this._itemBarCode)
                    {
                        if (sf.sale_price > 0 || (_curSaleWay == PosSaleWay.Sale && sf.sell_way == 'C'))
                        {
                            countQty = countQty + sf.sale_qnty;
                        }
                    }
                }
                if (!CheckItemStockQty(countQty, _saleFlow, _itemBarCode)) return false;
            }

            //有效期< 当前日期时提示
            if (DateTime.Compare(_validDate, DateTime.Now.Date) < 0
                && MessageBox.Show("批次有效期已小于当前日期，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return false;
            }

            return true;
        }

        private void txtSelBarCode_Leave(object sender, EventArgs e)
        {
            // 自动读取生产、有效日期
            string openBarcodeDate = RetailGlobal.Bll.GetSystemVarValue("OpenBarcodeDate");

            if (openBarcodeDate == "1")
            {
                string barcodeTxt = txtSelBarCode.Text.Trim();
                // The first eight characters are read as year, month and day. Shorter or
                // non-numeric text leaves the dates unchanged.
                if (barcodeTxt.Length < 8) return;

                string batchSet = barcodeTxt.Substring(0, 8);
                int result = 0;
                if (!int.TryParse(batchSet, out result))
                {
                    return;
                }

                string itemNo = this.txtItemNo.Text.Trim();
                // Looks up the item shown on the form, doubling single quotes in the filter text.
                // When no item is found, the dates stay as they are.
                List<t_bd_item_info> itemInfoList = RetailGlobal.Bll.GetItemInfoByOne(string.Format(" and A.item_no= '{0}'", itemNo.Replace("'", "''")), 0);
                if (itemInfoList.Count >= 1)
                {
                    int year = System.Convert.ToInt32(barcodeTxt.Substring(0, 4));
                    int month = System.Convert.ToInt32(barcodeTxt.Substring(4, 2));
                    int day = System.Convert.ToInt32(barcodeTxt.Substring(6, 2));

                    // February 29 is always rejected, along with years outside 1753 to 5000 and
                    // days that do not exist in the month.
                    if (month == 2 && day >= 29)
                    {
                        return;
                    }

                    if (year < 1753 || year > 5000 || month < 1 || month > 12 || day < 1 || day > 31)
                    {
                        return;
                    }

                    if (day > DateTime.DaysInMonth(year, month))
                    {
                        return;
                    }

                    DateTime produceDate = new DateTime(year, month, day);//年 月 日
                    DateTime validDate;

                    // A positive valid_days adds that many days, so 180 gives the production date
                    // plus 180 days. Zero or less always adds three months.
                    decimal validDays = itemInfoList[0].valid_days; //有效天数/有效月(>0有效天数 =0有效月)
                    int monthNum = 0;
                    int dayNum = 0;
                    if (validDays > 0)
                    {
                        dayNum = (int)validDays; //dayNum 有效保质期天数
                        validDate = produceDate.AddDays(dayNum);
                    }
                    else
                    {
                        monthNum = 3;
                        validDate = produceDate.AddMonths(monthNum);
                    }

                    // isChange is true here, so the ValueChanged handlers may adjust these dates
                    // again using _saleFlow.valid_days rather than the item record's value.
                    this.dtpProduceDate.Text = produceDate.ToString();
                    this.dtpValidDate.Text = validDate.ToString();
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Enter
        /// refreshes the search from any field except the selected batch box and the batch grid.
        /// </summary>
        private void FrmItemBarCodeSelect_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the batch box or the grid is left to their own handlers, which confirm
            // instead of searching.
            if (e.KeyCode == Keys.Return && !this.txtSelBarCode.Focused && !this.dgvBarCode.Focused)
            {
                this.btnSearch_Click(null, null);
            }
            else if (e.KeyCode == Keys.F1)
            {
                this.txtQryBarCode.Focus();
            }
            else if (e.KeyCode == Keys.F2)
            {
                // F2 only toggles the option. The new setting takes effect on the next search.
                this.chkEmpty.Checked = !this.chkEmpty.Checked;
            }
            else if (e.KeyCode == Keys.F3)
            {
                this.txtSelBarCode.Focus();
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.btnOK_Click(null, null);
            }
            else if (e.KeyCode == Keys.F10)
            {
                this.btnKeyPad_Click(null, null);
            }
        }


        private void FrmItemBarCodeSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form together with this dialog when one is set.
            if (this._frmMask != null)
            {
                this._frmMask.Close();
            }
        }

        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            // Puts the keypad value into whichever of the item number, item name or query box has
            // focus. The search runs again after any OK from the keypad.
            FrmKeyPad dlg = new FrmKeyPad();
            dlg.ShowDialog();
            if (dlg.DialogResult == DialogResult.OK)
            {
                if (this.txtItemNo.Focused)
                {
                    this.txtItemNo.Text = dlg.cardNo;
                }
                else if (this.txtItemName.Focused)
                {
                    this.txtItemName.Text = dlg.cardNo;
                }
                else if (this.txtQryBarCode.Focused)
                {
                    this.txtQryBarCode.Text = dlg.cardNo;
                }
                this.btnSearch_Click(null, null);
            }
        }
    }
}
