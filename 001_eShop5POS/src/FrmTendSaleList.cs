/*
 * Lets a cashier spend a member's prepaid service counts. The grid lists the member's stored
 * items, the cashier types a use count on each row, and btnOk_Click turns rows with a positive
 * count into sale lines, one payment line and a receipt table. Load and btnSerch_Click both bind a
 * server DataTable to the grid and add a use_qty column that starts at 0. btnOk_Click checks
 * dates, sale status, stock and the card password, has the server record the consumption, saves
 * the bill locally on success and keeps the receipt rows in dt for Print. The onPaying,
 * onPaySuccess and onPayFail helpers decide which controls stay usable, and btnCancel_Click's
 * result depends on whether btnOk has already been disabled.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using eShop5POS.UI;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmTendSaleList : FrmBase
    {
        #region 变量定义
        /// <summary>
        /// Receipt rows for Print. It stays an empty table until a payment (or a training-mode run)
        /// copies dtTendVipInfo into it, so printing before then outputs no item lines.
        /// </summary>
        private DataTable dt = new DataTable();
        /// <summary>
        /// Flow number for the current consumption. It is taken from Gfunc.GetFlowNo inside
        /// btnOk_Click and reused by the server call, the local bill and the printed receipt.
        /// </summary>
        private string strFlowNo = string.Empty;
        /// <summary>
        /// Member whose stored items are listed. card_id is used for lookups and payment, and
        /// card_flowno goes into vip_no, card_no and the printed card line.
        /// </summary>
        private t_rm_vip_info VipInfo;
        private FrmMask _frmMask;

        /// <summary>
        /// Placeholder shown in txtSearchKey. It must equal the designer's initial Text exactly,
        /// because the search and the mouse-click handler detect the placeholder by string
        /// comparison.
        /// </summary>
        private string TxtTitle = "可输入货号、助记码、自编码、商品名、类别编码、品牌编码关键字进行查询";
        #endregion

        public FrmTendSaleList(t_rm_vip_info vip)
        {
            InitializeComponent();
            // Lets the form's KeyDown see keys typed in child controls (grid, search box), which
            // the shortcut handling below depends on.
            this.KeyPreview = true;

            this.VipInfo = vip;
        }

        private void FrmTendList_Load(object sender, EventArgs e)
        {
            // Reads the saved auto-print flag with "1" as the default, so auto-print is on unless
            // the file stores another value. Setting Checked here can raise
            // chkprint_CheckedChanged, which writes the value back.
            string strAutoPrint = Gfunc.GetLocalSysParam("pos", "auto_tsprint", "1", RetailGlobal.InitFile);
            chkprint.Checked = (strAutoPrint == "1");
            
            txtCardID.Text = VipInfo.card_id;
            txtCardName.Text = VipInfo.vip_name;

            //标题
            DataGridViewCellStyle cellStyle = null;
            // Columns are built by hand with DataPropertyName bound to the server table's column
            // names. Only use_qty and comments are editable; every other column is read-only.
            DataGridViewTextBoxColumn item_no = new DataGridViewTextBoxColumn();
            item_no.HeaderText = "货号";
            item_no.Name = "item_no";
            item_no.DataPropertyName = "item_no";
            item_no.ReadOnly = true;
            item_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            item_no.Width = 120;
            item_no.Resizable = DataGridViewTriState.False;//不允许改变大小
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            item_no.DefaultCellStyle = cellStyle;

            DataGridViewTextBoxColumn itemName = new DataGridViewTextBoxColumn();
            itemName.HeaderText = "品名";
            itemName.Name = "item_name";
            itemName.DataPropertyName = "item_name";
            itemName.ReadOnly = true;
            itemName.SortMode = DataGridViewColumnSortMode.NotSortable;
            itemName.Width = 180;
            itemName.Resizable = DataGridViewTriState.False;//不允许改变大小
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            itemName.DefaultCellStyle = cellStyle;

            DataGridViewTextBoxColumn salePrice = new DataGridViewTextBoxColumn();
            salePrice.HeaderText = "消费价";
            salePrice.Name = "sale_price";
            salePrice.DataPropertyName = "sale_price";
            salePrice.ReadOnly = true;
            salePrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            salePrice.Width = 80;
            salePrice.Resizable = DataGridViewTriState.False;//不允许改变大小
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The price column shows the configured POS price format. btnOk_Click rounds prices
            // separately, so what is displayed and what is charged may differ in the last digits.
            cellStyle.Format = RetailGlobal.PosSalePrcPoint;
            salePrice.DefaultCellStyle = cellStyle;

            DataGridViewTextBoxColumn remainQty = new DataGridViewTextBoxColumn();
            remainQty.HeaderText = "剩余次数";
            remainQty.Name = "remain_qty";
            remainQty.DataPropertyName = "remain_qty";
            remainQty.ReadOnly = true;
            remainQty.SortMode = DataGridViewColumnSortMode.NotSortable;
            remainQty.Width = 80;
            remainQty.Resizable = DataGridViewTriState.False;
            remainQty.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            remainQty.DefaultCellStyle.Format = "0";

            // Start and end dates are hidden but stay in the grid, because btnOk_Click reads them
            // from the selected row by the names begin_date and end_date.
            DataGridViewTextBoxColumn app_date = new DataGridViewTextBoxColumn();
            app_date.HeaderText = "开始日期";
            app_date.Name = "begin_date";
            app_date.DataPropertyName = "begin_date";
            app_date.ReadOnly = true;
            app_date.SortMode = DataGridViewColumnSortMode.NotSortable;
            app_date.Visible = false;
            app_date.Width = 80;
            app_date.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.Format = "yyy-M-d";
            app_date.DefaultCellStyle = cellStyle;

            DataGridViewTextBoxColumn vld_date = new DataGridViewTextBoxColumn();
            vld_date.HeaderText = "结束日期";
            vld_date.Name = "end_date";
            vld_date.DataPropertyName = "end_date";
            vld_date.ReadOnly = true;
            vld_date.SortMode = DataGridViewColumnSortMode.NotSortable;
            vld_date.Visible = false;
            vld_date.Width = 80;
            vld_date.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.Format = "yyy-M-d";
            vld_date.DefaultCellStyle = cellStyle;

            DataGridViewTextBoxColumn useQty = new DataGridViewTextBoxColumn();
            useQty.HeaderText = "消费次数";
            useQty.Name = "use_qty";
            useQty.DataPropertyName = "use_qty";
            useQty.ReadOnly = false;
            useQty.SortMode = DataGridViewColumnSortMode.NotSortable;
            useQty.Width = 80;
            useQty.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.Format = "0";
            useQty.DefaultCellStyle = cellStyle;

            DataGridViewTextBoxColumn comments = new DataGridViewTextBoxColumn();
            comments.HeaderText = "备注";
            comments.Name = "comments";
            comments.DataPropertyName = "comments";
            comments.ReadOnly = false;
            comments.SortMode = DataGridViewColumnSortMode.NotSortable;
            comments.Resizable = DataGridViewTriState.True;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.Format = "0";
            comments.DefaultCellStyle = cellStyle;

            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            dataGridView1.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Columns.Clear();//先清掉
            // AddRange order sets column indexes: item_no 0, item_name 1, sale_price 2, remain_qty
            // 3, use_qty 4. btnSerch_Click relies on index 4 being the use count.
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { item_no, itemName, salePrice, remainQty, useQty, app_date, vld_date, comments });
            // Turned off before the DataSource is set, so extra columns in the server table do not
            // become visible columns.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // EditOnEnter starts editing as soon as a cell gets focus, so the cashier can type a
            // use count without double-clicking.
            dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView1.ScrollBars = ScrollBars.Both;

            bool containOverdue = false;
            // During Load the checkbox still has its designer state (unchecked), so the first list
            // normally leaves out overdue items. F3 plus a search reloads it with them.
            if (chkContainOverdue.Checked)
            {
                containOverdue = true;
            }

            DataTable _dt = RetailGlobal.ServerBll.GetTendVipInfo(VipInfo.card_id, containOverdue);

            //从0开始
            DataColumn countDc = new DataColumn();
            // When added to a table that already has rows, the column's default fills every
            // existing row. Each item therefore starts with 0 uses, and only rows the cashier
            // edits reach the payment loop.
            countDc.DefaultValue = 0;
            countDc.ColumnName = "use_qty";
            _dt.Columns.Add(countDc);

            dataGridView1.DataSource = _dt;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Needed because the Enter shortcut calls this method directly, bypassing the disabled
            // button. Once a payment attempt has disabled btnOk, Enter does nothing.
            if (!btnOk.Enabled) return;

            // Only the selected row's dates are checked at this point. The rows actually charged
            // are all rows with use_qty above zero, whether selected or not.
            if (this.dataGridView1.SelectedRows.Count <= 0)
            {
                MessageBox.Show("请选择一行！", RetailGlobal.AppTitle);
                return;
            }

            DateTime app_date = Convert.ToDateTime(this.dataGridView1.SelectedRows[0].Cells["begin_date"].Value);
            DateTime vld_date = Convert.ToDateTime(this.dataGridView1.SelectedRows[0].Cells["end_date"].Value);

            vld_date = vld_date.AddHours(23).AddMinutes(59).AddSeconds(59);//有效期是23点59分59秒到期，比如：2012-2-21至2012.2.22是指截止时间到2012-2-22 23:59:59 秒限止,结束时间截止到当天的24点
            DateTime nowDate = DateTime.Now;

            // Positive ts means the end moment is past. For example, end 2012-2-22 becomes
            // 2012-2-22 23:59:59, and a check at 2012-2-23 00:00:01 gives +2 seconds, so the item
            // is rejected.
            TimeSpan ts = nowDate - vld_date;//根据时间的秒计算
            TimeSpan ts2 = nowDate - app_date;

            // The selected row's dates are checked here, and every row with a use count above zero
            // is checked again below. A positive ts means the end time has passed, and a negative
            // ts2 means the start date is still in the future.
            if (ts.TotalSeconds > 0 || ts2.TotalSeconds < 0)
            {
                MessageBox.Show("消费项目的有效时期已失效！", RetailGlobal.AppTitle);
                return;
            }


            var saleFlows = new List<t_rm_saleflow>();

            List<t_rm_payflow> payFlows = new List<t_rm_payflow>();

            // Receipt and server table. It gets one row per consumed item and is sent to SVPPay,
            // then kept in dt for printing. The columns are untyped, so values are stored as
            // strings.
            DataTable dtTendVipInfo = new DataTable();
            dtTendVipInfo.TableName = "t_rm_vip_info";
            dtTendVipInfo.Columns.Add("item_no");
            dtTendVipInfo.Columns.Add("item_name");
            dtTendVipInfo.Columns.Add("real_qty");
            dtTendVipInfo.Columns.Add("sale_price");
            dtTendVipInfo.Columns.Add("remain_qty");
            dtTendVipInfo.Columns.Add("remain_amt");
            dtTendVipInfo.Columns.Add("memo");

            string isSaleflagOfItemNo = "";
            decimal sumAmt = 0;
            if (this.dataGridView1 != null && this.dataGridView1.Rows.Count > 0)
            {
                string itemNo;
                t_rm_saleflow saleFlow;
                int remainQty, tQty;
                decimal price;

                // Reads the bound DataTable rather than the grid rows. Rows hidden from view are
                // still included, and the cell edits already written to the table are what get
                // charged.
                DataTable _dt = this.dataGridView1.DataSource as DataTable;

                // flowId advances only after a row passes every check, so line numbers stay
                // consecutive (1, 2, 3…) even when a stopped item is skipped.
                int flowId = 1;
                foreach (DataRow row in _dt.Rows)
                {
                    remainQty = Convert.ToInt32(row["remain_qty"]);
                    tQty = Convert.ToInt32(row["use_qty"]);
                    if (tQty > 0)
                    {
                        // Each charged row gets the same end-of-day rule as the selected row. The
                        // first out-of-range row stops the whole payment, with nothing sent or
                        // saved.
                        DateTime rowVldDate = Convert.ToDateTime(row["end_date"]).AddHours(23).AddMinutes(59).AddSeconds(59);
                        if (nowDate > rowVldDate || nowDate < Convert.ToDateTime(row["begin_date"]))
                        {
                            MessageBox.Show("消费项目的有效时期已失效！", RetailGlobal.AppTitle);
                            return;
                        }
                        itemNo = row["item_no"].ToString();
                        // Items no longer sold are collected in a comma list and skipped rather
                        // than stopping at once. After the loop, any entry in this list still
                        // cancels the whole payment.
                        if (!RetailGlobal.Bll.IsSaleflag(itemNo, RetailGlobal.BranchNo))
                        {
                            //此商品已经停售/淘汰商品不允许销售
                            isSaleflagOfItemNo += itemNo + ",";
                            continue;
                        }
                        saleFlow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, itemNo, tQty, false, RetailGlobal.VipPriceType);
                        price = SIString.TryDec(row["sale_price"]);
                        // The second character of PosSaleAmtPointF is used as the number of
                        // decimal places. For a value such as "F2" this gives 2, so 12.345 rounds
                        // to 12.35. The same digit count is used for money, the discount and the
                        // total.
                        price = Math.Round(price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        saleFlow.flow_id = flowId;
                        saleFlow.item_no = itemNo;
                        saleFlow.sale_qnty = tQty;
                        saleFlow.sale_price = price;
                        saleFlow.sale_money = Math.Round(price * tQty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        saleFlow.sell_way = Convert.ToChar(PosSaleWay.Sale);
                        // Discount is the gap from the item's source price times the count. For
                        // example, source 30.00, price 25.00 and 2 uses give pref_amt 10.00.
                        saleFlow.pref_amt = Math.Round(tQty * (saleFlow.source_price - saleFlow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        sumAmt += saleFlow.sale_money;
                        saleFlow.oper_date = RetailGlobal.DefDateTime;
                        saleFlow.memo = row["comments"].ToString();
                        saleFlows.Add(saleFlow);

                        DataRow dr;
                        dr = dtTendVipInfo.NewRow();
                        dr["item_no"] = itemNo;
                        dr["item_name"] = saleFlow.item_name;
                        dr["real_qty"] = tQty;
                        dr["sale_price"] = price;
                        // Remaining count and value after this consumption. For example, 10
                        // remaining, 3 used at 25.00 gives remain_qty 7 and remain_amt 175.00.
                        dr["remain_qty"] = remainQty - tQty;
                        dr["remain_amt"] = (remainQty - tQty) * price;
                        dr["memo"] = row["comments"].ToString();

                        dtTendVipInfo.Rows.Add(dr);

                        // Items with stock_type "P" skip the stock check here and go through batch
                        // selection further down. Any other item must pass CheckItemStockQty, and
                        // a failure returns with nothing saved.
                        if (saleFlow.stock_type == "P" || CheckItemStockQty(0, saleFlow))
                        {
                            flowId++;
                            continue;
                        }
                        return;
                    }
                }
            }

            if (isSaleflagOfItemNo != "")
            {
                MessageBox.Show("商品：[" + isSaleflagOfItemNo.TrimEnd(',') + "]已停售或者淘汰不允许消费！", RetailGlobal.AppTitle);
                return;
            }

            // Reached when every row has a use count of 0, or all charged rows were filtered out
            // above.
            if (dtTendVipInfo.Rows.Count <= 0)
            {
                MessageBox.Show("没有选择消费项目或选择的项目消费次数不大于零！", RetailGlobal.AppTitle);
                return;
            }

            t_rm_payflow payFlow;

            // A password is asked for only when the system requires it and the card has a
            // non-blank password. Only a Cancel result aborts; any other dialog result continues
            // to payment.
            if (RetailGlobal.IsVipNeedPwd && SIString.TryStr(VipInfo.card_pass).Trim() != string.Empty)
            {
                FrmInputPwd frmInputPwd = new FrmInputPwd(VipInfo.card_pass);
                DialogResult inputPwdResult = frmInputPwd.ShowDialog();
                if (inputPwdResult == DialogResult.Cancel)
                {
                    return;
                }
            }


            sumAmt = Math.Round(sumAmt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

            // One payment line covers the whole rounded total of all sale lines, charged to the
            // member card. With coin_rate 1, convert_amt equals sumAmt.
            payFlow = new t_rm_payflow();
            payFlow.flow_id = 1;
            payFlow.pay_way = "CFP";
            payFlow.coin_no = "RMB";
            payFlow.coin_rate = 1;
            payFlow.sale_amount = sumAmt;
            payFlow.pay_amount = sumAmt;
            payFlow.pay_card = this.VipInfo.card_id;
            payFlow.convert_amt = sumAmt * 1;
            payFlow.sell_way = Convert.ToChar(PosSaleWay.Sale);
            payFlow.vip_no = this.VipInfo.card_flowno;
            payFlow.card_id = this.VipInfo.card_id;
            payFlow.card_no = this.VipInfo.card_flowno;

            payFlow.oper_id = RetailGlobal.CashierNo;
            payFlow.oper_date = RetailGlobal.DefDateTime;
            payFlow.memo = "项目储值消费";

            payFlows.Add(payFlow);
            try
            {
                //生成流水号
                this.strFlowNo = Gfunc.GetFlowNo();

                //培训模式
                if (RetailGlobal.IsStudyFlag)
                {
                    this.dt = dtTendVipInfo;
                    onPaySuccess();
                    MessageBox.Show("消费成功!(培训模式)", RetailGlobal.AppTitle);
                    if (this.chkprint.Checked)
                    {
                        btnPrint_Click(null, null);
                    }
                    return;
                }

                FrmItemBarCodeSelect fSelect;
                foreach (t_rm_saleflow saleFlow in saleFlows)
                {
                    // For batch-tracked items, a single batch is verified without a dialog, and
                    // several batches open a selection dialog. Failing verification or closing the
                    // dialog without OK returns before onPaying, so the form stays editable.
                    if (saleFlow.stock_type == "P")
                    {
                        fSelect = new FrmItemBarCodeSelect(saleFlow, PosSaleWay.Sale, saleFlows, false);
                        int Count = fSelect.GetBatchCount();

                        if (1 == Count)
                        {
                            if (fSelect.OneBatchVerification())
                            {
                                saleFlow.item_barcode = fSelect._itemBarCode;
                                saleFlow.produce_date = fSelect._produceDate;
                                saleFlow.valid_date = fSelect._validDate;
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (fSelect.ShowDialog() == DialogResult.OK)
                        {
                            saleFlow.item_barcode = fSelect._itemBarCode;
                            saleFlow.produce_date = fSelect._produceDate;
                            saleFlow.valid_date = fSelect._validDate;
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                //此位置锁定所有操作
                onPaying();
                bool isPaySuccess = false;

                //调用WEBSERVER SAVE数据(2012.12.01修改成和正常销售保存支付流程一致)
                using (eShop5POS.UI.FrmWaitingBox waitingBox = new eShop5POS.UI.FrmWaitingBox((obj, args) =>
                {
                    isPaySuccess = RetailGlobal.ServerBll.SVPPay(RetailGlobal.BranchNo, strFlowNo.Trim(), RetailGlobal.CashierNo, RetailGlobal.SaleMan, this.VipInfo.card_id, this.VipInfo.card_flowno, dtTendVipInfo);
                }, false, true))
                {
                    waitingBox.ShowDialog(this);
                }

                //支付成功
                if (isPaySuccess)
                {
                    //生成小票
                    RetailGlobal.Bll.SavePosBill(strFlowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, this.VipInfo, saleFlows, payFlows);

                    //保存完成 自动加1
                    Gfunc.SetFlowNo();

                    Gfunc.WriteSaleFlowLog(saleFlows);//保存销售流水零售销售写日志
                    Gfunc.WritePayFlowLog(payFlows);//保存付款流水零售销售写日志
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "数据保存成功!", "付款数据保存成功,交易完毕。", LogErrorLevel.Debug);

                    this.dt = dtTendVipInfo;
                    onPaySuccess();
                    MessageBox.Show("消费成功!", RetailGlobal.AppTitle);
                    //自动打印
                    if (this.chkprint.Checked)
                    {
                        btnPrint_Click(null, null);
                    }
                }
                //支付失败
                else
                {
                    // On failure the grid becomes editable again, but btnOk stays disabled. The
                    // connection test only decides which failure message is shown.
                    onPayFail();
                    if (!RetailGlobal.ServerBll.TestConnection())
                    {
                        MessageBox.Show("外网或内网【断网】，连不上服务器，消费失败!", RetailGlobal.AppTitle);
                    }
                    else
                    {
                        MessageBox.Show("消费失败!", RetailGlobal.AppTitle);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from flow-number generation through saving ends up here, and the
                // stack trace is shown in the message box.
                MessageBox.Show("消费失败!" + ex.StackTrace, RetailGlobal.AppTitle);
            }
        }

        #region 输入框的状态
        /// <summary>
        /// All three state helpers disable btnOk. They differ only in whether the grid is editable
        /// and whether Cancel and Print are enabled.
        /// </summary>
        private void onPaying() //执行付款中
        {
            dataGridView1.ReadOnly = true;
            btnOk.Enabled = false;
            btnPrint.Enabled = false;
            btnCancel.Enabled = false;
        }

        private void onPaySuccess() //付款成功
        {
            dataGridView1.ReadOnly = true;
            btnOk.Enabled = false;
            btnCancel.Enabled = true;
            btnPrint.Enabled = true;
        }

        private void onPayFail() //付款失败
        {
            dataGridView1.ReadOnly = false;
            btnOk.Enabled = false;
            btnCancel.Enabled = true;
            btnPrint.Enabled = true;
        }

        #endregion

        #region GridView一些控制
        /// <summary>
        /// Raised when a typed value cannot be stored in its cell. For the use-count column the
        /// value is reset to "0" so the row stays valid.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //输入数量非数字处理
            if (dataGridView1 != null && dataGridView1.Rows.Count > 0 && dataGridView1.Columns[e.ColumnIndex].Name == "use_qty")
            {
                MessageBox.Show(Language.GetString("请输入正确的退货数量(数字)"), RetailGlobal.AppTitle);
                dataGridView1.CurrentRow.Cells[e.ColumnIndex].Value = "0";
            }
        }


        /// <summary>
        /// Runs after each edit. A non-integer, or a count above the remaining count, is reset to
        /// "0". For example, remaining 5 and an entry of 7 gives a message and the count goes back
        /// to 0.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1 != null && dataGridView1.Rows.Count > 0 && dataGridView1.Columns[e.ColumnIndex].Name == "use_qty")
            {
                int _qty;
                if (!int.TryParse(dataGridView1.Rows[e.RowIndex].Cells["use_qty"].Value.ToString(), out _qty))
                {
                    MessageBox.Show("消费次数必须为整数！", RetailGlobal.AppTitle);
                    dataGridView1.CurrentRow.Cells["use_qty"].Value = "0";
                    return;
                }

                int remainQty = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["remain_qty"].Value);
                int tQty = SIString.TryInt(dataGridView1.Rows[e.RowIndex].Cells["use_qty"].Value);

                if (tQty > remainQty)
                {
                    MessageBox.Show(Language.GetString("消费次数不能大于剩余次数！"), RetailGlobal.AppTitle);
                    dataGridView1.CurrentRow.Cells[e.ColumnIndex].Value = "0";
                }
            }
        }
        #endregion


        #region 打印
        /// <summary>
        /// Builds the receipt as text lines: title, branch, cashier and sales staff, flow number,
        /// then two lines per item, then member data and time. The lines go either to a PC-balance
        /// printer or through the Gfunc print pipeline.
        /// </summary>
        private void Print(string strFlowNo, string cardId, string cardName, DataTable listDt)
        {
            List<string> prtLines = new List<string>();
            prtLines.Add(new PrintString("项目储值[消费]", RetailGlobal.PrtLen, TextAlign.Center).PrtSrt);

            #region 门店名称
            string _strBranch = "分  店：" + RetailGlobal.BranchNo;
            if (RetailGlobal.PrtVipSavBranch)
            {
                string strName = RetailGlobal.BranchName;
                _strBranch += string.Format("[{0}]", strName);
            }

            prtLines.Add(_strBranch);
            #endregion

            prtLines.Add(string.Format("收银员：{0}   营业员：{1}", RetailGlobal.CashierNo, RetailGlobal.SaleMan));
            prtLines.Add(string.Format("单  号：{0}", strFlowNo));

            // The negative check keeps PadLeft from throwing when PrtLen is below zero. Otherwise
            // the separator is PrtLen dashes.
            prtLines.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')).PrtSrt);

            // The space left after the item column is split evenly between the two quantity
            // columns. For example, PrtLen 32 and ItemLen 16 give 8 characters each.
            int len = (RetailGlobal.PrtLen - RetailGlobal.ItemLen) / 2;
            prtLines.Add(string.Format("{0}{1}{2}", Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left),
                                                    Gfunc.PrintStrAlign("消费数量", len, TextAlign.Right),
                                                    Gfunc.PrintStrAlign("剩余数量", len, TextAlign.Right)));

            foreach (DataRow dr in listDt.Rows)
            {
                string itemNo = SIString.TryStr(dr["item_no"]).Trim();
                string itemName = SIString.TryStr(dr["item_name"]);

                // Each item prints its item number with used and remaining counts on one line,
                // then its name on a separate full-width line.
                prtLines.Add(string.Format("{0}{1}{2}", Gfunc.PrintStrAlign(itemNo, RetailGlobal.ItemLen, TextAlign.Left),
                                                   Gfunc.PrintStrAlign(SIString.TryDec(dr["real_qty"]).ToString("0.00"), len, TextAlign.Right),
                                                    Gfunc.PrintStrAlign(SIString.TryDec(dr["remain_qty"]).ToString("0.00"), len, TextAlign.Right)
                    ));
                prtLines.Add(Gfunc.PrintStrAlign(itemName, RetailGlobal.PrtLen, TextAlign.Left));
            }


            prtLines.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')).PrtSrt);

            #region VIP信息
            prtLines.Add(string.Format("会员卡号：{0}", cardId));
            #region 显示名称
            if (RetailGlobal.PrtVipSavName)
            {
                prtLines.Add(string.Format("会员名称：{0}", cardName));
            }
            #endregion

            prtLines.Add(string.Format("时间：{0}", RetailGlobal.DefDateTime));
            #endregion

            eShop5POS.Commen.BalanceBase balanceBase = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);
            // When a printer name is set and the configured balance device prints from the PC, the
            // lines go to that device and the POS printer path below is skipped.
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && balanceBase != null && balanceBase._isPCBalance)
            {
                ((eShop5POS.Commen.IPCPrinterCashDrawerBase)balanceBase).VipProjectOutPrint(prtLines);
                return;
            }

            // The POS printer is opened first, and the shared print buffer is cleared before
            // header, body and footer are added. SendToPrintNoOpenCashBox then outputs it without
            // opening the cash drawer.
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            Gfunc.ListWinPrtStrClear();//打印前清空该集合

            Gfunc.PrintHeader("", true);//打印表头
            Gfunc.PrintAtOnce(prtLines);
            Gfunc.PrintFooter();

            Gfunc.SendToPrintNoOpenCashBox();
            RetailGlobal.PosPrinter.ClosePrinter();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The member's card_flowno is passed as the card number for the receipt, and dt holds
            // the rows of the last successful consumption.
            Print(strFlowNo, VipInfo.card_flowno, VipInfo.vip_name, dt);
        }

        #endregion

        #region 快捷键
        private void FrmTendSaleList_KeyDown(object sender, KeyEventArgs e)
        {
            // Checked before all other shortcuts and always returns. P prints only while btnPrint
            // is enabled, and the key is handled whichever child control has focus, because
            // KeyPreview is on.
            if (e.KeyCode == Keys.P)
            {
                if (btnPrint.Enabled)
                {
                    Print(strFlowNo, VipInfo.card_flowno, VipInfo.vip_name, dt);
                }
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter goes straight to btnOk_Click, whose own btnOk.Enabled guard stops repeat
                // submissions.
                btnOk_Click(sender, e);
            }
            //查询
            else if (e.KeyCode == Keys.F5)
            {
                btnSerch_Click(sender, e);
            }
            //定位光标
            else if (e.KeyCode == Keys.F1)
            {
                txtSearchKey.Focus();
            }
            else if (e.KeyCode == Keys.F2)
            {
                chkprint.Checked = !chkprint.Checked;
            }
            else if (e.KeyCode == Keys.F3)
            {
                // Only toggles the filter. The grid reloads with overdue items after the next
                // search (F5).
                chkContainOverdue.Checked = !chkContainOverdue.Checked;
            }
        }
        #endregion


        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The dialog result tells the caller whether a payment was attempted. While btnOk is
            // still enabled nothing was submitted, so the result is Cancel; after any attempt
            // (success, failure or training mode) it is OK.
            if (btnOk.Enabled)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 库存检查
        /// </summary>
        private bool CheckItemStockQty(decimal countQty, t_rm_saleflow saleflow)
        {
            // Returns true to allow the sale and false to block it. It returns true when stock
            // checking is off, for simple items that do not track stock, when the server cannot be
            // reached, when neither blocking nor alerting is configured, and on any exception.
            string strMsg = "";

            try
            {
                decimal stockQty, unUploadQty = 0;
                string strItemNo, strItemNoDel, strSupSaleWay;

                if (RetailGlobal.ChkStockQty)
                {
                    // For component or small-package items the master item number differs from the
                    // line's own, and stock is then read from the master.
                    string masF6ItemNo = RetailGlobal.Bll.GetMasterItemNoForComb4(saleflow.item_no);
                    bool isF6 = masF6ItemNo != saleflow.item_no;//是否组合商品明细行，配置F6销售成分或小包装商品 是为true
                    //成分商品自身的库存检查  || 配置销售小包装的检查
                    if (saleflow.combine_sta.Equals("0") && saleflow.item_stock.Equals("0") && !isF6)
                    {
                        return true;
                    }

                    //联机时
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        // The stock check runs only when alerts are on or selling without stock is
                        // forbidden.
                        if (RetailGlobal.IsNonStockAlert || (!RetailGlobal.IsNonStockSale))
                        {
                            stockQty = 0;
                            strSupSaleWay = RetailGlobal.ServerBll.GetItemSupSaleWay(RetailGlobal.BranchNo, saleflow.item_no);

                            //自身库存判断
                            //[A]经营  [B]配送    [C]赠品   [D]批发   [E]加盟   [F]租赁
                            if (strSupSaleWay.IndexOfAny(new char[] { 'A', 'B', 'E', 'F' }) >= 0 && saleflow.combine_sta.IndexOfAny(new char[] { '0', '2', '3', '4' }) >= 0)
                            {
                                // Available stock is server stock minus quantities sold locally
                                // but not yet uploaded. For example, 10 in stock and 4 not
                                // uploaded leave 6, so selling 7 fails the check.
                                stockQty = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, masF6ItemNo);
                                unUploadQty = RetailGlobal.Bll.GetUnUploadQty(masF6ItemNo);
                                //非母单需要乘以数量
                                if (isF6)
                                {
                                    // Un-uploaded master quantity is divided by the pack factor to
                                    // convert it into this item's units before it is subtracted.
                                    decimal makePackage = RetailGlobal.Bll.GetMasterItemQtyForComb4(saleflow.item_no);
                                    unUploadQty = unUploadQty / makePackage;
                                }
                                stockQty = stockQty - unUploadQty;
                                if (countQty + saleflow.sale_qnty > stockQty)
                                {
                                    // Blocking mode shows a message and refuses. Alert mode asks
                                    // OK/Cancel with Cancel as the default button, and only Cancel
                                    // refuses.
                                    if (!RetailGlobal.IsNonStockSale)
                                    {
                                        if (countQty > 0)
                                        {
                                            strMsg = string.Format(Language.GetString("#0020"), saleflow.item_no, RetailGlobal.StoreNo, stockQty.ToString("0.00"), countQty.ToString("0.00"));
                                            MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                                        }
                                        else
                                        {
                                            strMsg = string.Format(Language.GetString("#0019"), saleflow.item_no, RetailGlobal.StoreNo, stockQty.ToString("0.00"));
                                            MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                                        }

                                        return false;
                                    }

                                    if (RetailGlobal.IsNonStockAlert)
                                    {
                                        strMsg = string.Format(Language.GetString("#0018"), saleflow.item_no, RetailGlobal.StoreNo, stockQty.ToString("0.00"));
                                        if (MessageBox.Show(strMsg, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                                            return false;
                                        else
                                            return true;
                                    }
                                }
                            }
                            else if (saleflow.combine_sta.IndexOf('1') >= 0)
                            {//成分商品库存循环判断
                                strItemNoDel = string.Empty;

                                //小于设置日期的历史零售数量
                                decimal daysum = RetailGlobal.ServerBll.GetItemDaysum(RetailGlobal.StoreNo, saleflow.item_no);

                                // Components are checked against the line quantity plus countQty.
                                // Each component needs that total times its own per-unit quantity:
                                // for example, 2 units with 3 parts each need 6 in stock.
                                countQty = saleflow.sale_qnty + countQty;

                                List<t_bd_item_combsplit> iclist = RetailGlobal.Bll.GetListCombsplit(saleflow.item_no);

                                foreach (t_bd_item_combsplit t in iclist)
                                {
                                    strItemNo = t.item_no;
                                    decimal fqty = t.item_qty;
                                    stockQty = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, strItemNo);//获取门店某个商品的库存计算

                                    unUploadQty = RetailGlobal.Bll.GetUnUploadQty(strItemNo);
                                    stockQty = stockQty - unUploadQty;

                                    if (countQty * fqty > stockQty)
                                    {
                                        if (!RetailGlobal.IsNonStockSale)
                                        {
                                            // In blocking mode every short component is collected
                                            // into one message. When selling without stock is
                                            // allowed, each short component gets its own message
                                            // and the sale still continues.
                                            if (strItemNoDel != string.Empty)
                                            {
                                                strItemNoDel += "[" + strItemNo + "]的库存为：" + stockQty.ToString("0.00") + "；";
                                            }
                                            else
                                            {
                                                strItemNoDel += "商品[" + saleflow.item_no + "]的成分商品:[" + strItemNo + "]的库存为：" + stockQty.ToString("0.00") + "；";
                                            }
                                        }
                                        else
                                        {
                                            strMsg = string.Format(Language.GetString("#0017"), saleflow.item_no, strItemNo, stockQty.ToString("0.00"));
                                            MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                                        }
                                    }
                                }

                                // In blocking mode the OK/Cancel box is informational only: the
                                // method returns false whichever button is pressed.
                                if (!RetailGlobal.IsNonStockSale && strItemNoDel != string.Empty)
                                {
                                    strItemNoDel += "库存不足,不允许销售!";
                                    MessageBox.Show(strItemNoDel, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                    return false;
                                }
                            }
                        }

                        return true;
                    }

                    return true;
                }

                return true;
            }
            catch
            {
                return true;
            }
        }

        #region 控制自动打印小票
        /// <summary>
        /// Saves the checkbox state to the local ini file at once, so the next opening of this form
        /// starts with the same auto-print choice.
        /// </summary>
        private void chkprint_CheckedChanged(object sender, EventArgs e)
        {
            //写文件
            if (chkprint.Checked)
            {
                Gfunc.SetLocalSysParam("pos", "auto_tsprint", "1", RetailGlobal.InitFile);
            }
            else
            {
                Gfunc.SetLocalSysParam("pos", "auto_tsprint", "0", RetailGlobal.InitFile);
            }
        }

        #endregion

        private void btnSerch_Click(object sender, EventArgs e)
        {
            string keywhere = this.txtSearchKey.Text.Trim();
            // The placeholder counts as an empty keyword, so searching without typing lists all of
            // the member's items.
            if (keywhere.Equals(TxtTitle))
            {
                txtSearchKey.Text = string.Empty;
                keywhere = string.Empty;//输入框的默认文本为空
            }

            bool containOverdue = false;
            if (chkContainOverdue.Checked)
            {
                containOverdue = true;
            }

            DataTable _dt = RetailGlobal.ServerBll.GetTendVipInfoOfSearch(VipInfo.card_id, keywhere, containOverdue);

            #region 执行查询后初始化必要的列
            // Both columns are added only when the server table lacks them, so a table that
            // already has them keeps its own values. Use counts start at 0 after each search, as
            // on load.
            if (!_dt.Columns.Contains("comments"))
            {
                DataColumn commentsDc = new DataColumn();
                commentsDc.DefaultValue = string.Empty;
                commentsDc.ColumnName = "comments";
                _dt.Columns.Add(commentsDc);
            }

            if (!_dt.Columns.Contains("use_qty"))
            {
                DataColumn countDc = new DataColumn();
                countDc.DefaultValue = 0;
                countDc.ColumnName = "use_qty";
                _dt.Columns.Add(countDc);
            }
            #endregion

            this.dataGridView1.DataSource = _dt;

            if (this.dataGridView1.SelectedRows.Count > 0)
            {
                // Index 4 is the use-count column, so after a search the cursor lands in the
                // editable count of the selected row, ready for typing.
                this.dataGridView1.CurrentCell = this.dataGridView1.SelectedRows[0].Cells[4];
                this.dataGridView1.BeginEdit(true);
            }

            // A new search clears the print option, because dt may no longer match what the grid
            // shows.
            btnPrint.Enabled = false;
        }

        #region 输入框默认值的处理
        private void txtSearchKey_MouseClick(object sender, MouseEventArgs e)
        {
            // The placeholder is cleared only by a mouse click. Focusing the box with F1 leaves it
            // in place until the cashier deletes it, and searching still treats it as empty.
            if (this.txtSearchKey.Text.Equals(TxtTitle))
            {
                this.txtSearchKey.Text = string.Empty;
                this.txtSearchKey.ForeColor = Color.Black;
            }
        }

        private void txtSearchKey_Leave(object sender, EventArgs e)
        {
            // Restores the grey placeholder when the box is left empty, which keeps the text equal
            // to TxtTitle for the search check.
            if (string.IsNullOrEmpty(txtSearchKey.Text))
            {
                txtSearchKey.Text = TxtTitle;
                txtSearchKey.ForeColor = Color.Silver;
            }
        }

        #endregion

        private void FrmTendSaleList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
            }

        }
    }
}
