/*
 * Lets a cashier add counts and money to a member's stored-value service items and take payment
 * for the total. The constructor receives the member record, fills the payment-method list and
 * calls LoadData, which builds the grid columns and binds the member's items with two added
 * editable columns, tendQty and tendAmt; btnSerch_Click later rebinds the grid to a
 * keyword-filtered list. dataGridView1_CellEndEdit keeps count, amount and unit price consistent
 * on each row while the user edits. btnOk_Click needs a salesperson chosen through GetSaler,
 * gathers the non-zero rows, runs the chosen payment method, sends the sheet to the server,
 * records the payment flow and can print a receipt. FlowNo and the field dt are set during the
 * save and reused by every later reprint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.Common;
using eShop5POS.Commen;
using Evmetor.Payments.Core;
using Evmetor.Payments.Model;
using eShop5POS.BLL;
using ZXing;
using ZXing.Common;
using System.Drawing.Imaging;
using eShop5POS.WebServicePosInfo;
using static eShop5POS.ServerBll;
using PrintString = eShop5POS.Gfunc.PrintString;
using t_rm_vip_info = EVMETOR.MODEL.t_rm_vip_info;

namespace eShop5POS
{
    public partial class FrmTendRecharge : FrmBase
    {
        private bool isInit = false;
        /// <summary>
        /// Member passed to the constructor; its card_id and card_flowno key every item lookup, the
        /// saved sheet header, the payment-flow records and the printed receipt.
        /// </summary>
        private t_rm_vip_info VipInfo;
        /// <summary>
        /// Id and name of the salesperson set by GetSaler; btnOk_Click saves _saleMan as
        /// sale_man_id, and the four-argument Print shows _saleName.
        /// </summary>
        string _saleMan = "";
        string _saleName = "";
        /// <summary>
        /// Assigned from the grid's DataSource in btnOk_Click and read by both reprint paths
        /// (btnPrint_Click and the P key), so it holds the rows as they stood at the last save
        /// attempt.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// Taken from Gfunc.GetFlowNo at save time; it is the payment reference, the key of the
        /// payment-flow record and the number printed on the receipt.
        /// </summary>
        string FlowNo = string.Empty;//单据编号

        private FrmMask _frmMask = null;

        /// <summary>
        /// Placeholder hint; it must match the designer's initial txtSearchKey text exactly,
        /// because the search and the mouse/leave handlers compare against it to tell the hint from
        /// a real keyword.
        /// </summary>
        string TxtTitle = "可输入货号、助记码、自编码、商品名、类别编码、品牌编码关键字进行查询";
        public FrmTendRecharge(EVMETOR.MODEL.t_rm_vip_info info)
        {
            InitializeComponent();
            // With KeyPreview on, FrmTendRecharge_KeyDown sees keys before the focused control
            // does, which is what makes the F-key and Enter shortcuts work anywhere on the form.
            this.KeyPreview = true;

            // txtSale is hidden; it only holds the globally logged-in salesperson.
            this.txtSale.Text = RetailGlobal.SaleMan;

            VipInfo = info;
            (this.txtCardID as Control).Text = VipInfo.card_id;
            (this.txtCardName as Control).Text = VipInfo.vip_name;
            // Loads payment methods whose pay_flag is '0' and that are either one of the listed
            // codes or not marked as system default and not WZF. ZFB, WXF, SPY and SAV get their
            // own payment step in btnOk_Click; any other code is saved with no online payment
            // step.
            List<MODEL.t_bd_payment_info> PaymentInfoList = RetailGlobal.Bll.GetPaymentInfo(" (pay_way in('RMB','CRD','ZFB','WXF','SAV','SPY') OR (pay_memo<>'系统默认' and pay_way<>'WZF')) and pay_flag='0' ");
            this.cmbPayWay.ValueMember = "pay_way";
            this.cmbPayWay.DisplayMember = "pay_name";
            // Only methods whose acc_flag is not '1' are offered. The combo's value member is
            // pay_way, which btnOk_Click reads back as master.pay_way.
            this.cmbPayWay.DataSource = PaymentInfoList.FindAll(a => a.acc_flag != '1');
            this.cmbPayWay.SelectedValue = "RMB";
            // RMB is preferred as the default when it is among the offered methods; otherwise the
            // first entry is selected. With no methods at all a message is shown and the form
            // closes before the grid is loaded.
            if (PaymentInfoList.Count > 0)
            {
                if (PaymentInfoList.FindAll(a => a.pay_way == "RMB" && a.acc_flag != '1').Count > 0)
                {
                    this.cmbPayWay.SelectedValue = "RMB";
                }
                else
                {
                    this.cmbPayWay.SelectedIndex = 0;
                }
            }
            else
            {
                MessageBox.Show("没有可用的支付方式！", RetailGlobal.AppTitle);
                this.Close();
                return;
            }
            LoadData();
        }

        /// <summary>
        /// 加载界面显示数据
        /// </summary>
        private void LoadData()
        {
            // Restores the auto-print choice from the local init file, defaulting to "1"; changing
            // Checked here fires chkprint_CheckedChanged, which writes the same value back.
            string IsauotPrint = Gfunc.GetLocalSysParam("pos", "auto_print", "1", RetailGlobal.InitFile);
            this.chkprint.Checked = IsauotPrint == "1" ? true : false;

            //给充值明细的grid表格添加列
            DataGridViewCellStyle c = null;
            // The grid columns are built by hand and bound through DataPropertyName; only tendQty,
            // tendAmt and the two date columns are editable, the others show server data.
            DataGridViewTextBoxColumn col_item_no = new
            DataGridViewTextBoxColumn();
            col_item_no.HeaderText = "项目编号";
            col_item_no.Name = "item_no";
            col_item_no.DataPropertyName = "item_no";
            col_item_no.ReadOnly = true;
            col_item_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_item_no.Width = 120;
            col_item_no.Resizable = DataGridViewTriState.True;
            c = new DataGridViewCellStyle();
            c.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_item_no.DefaultCellStyle = c;


            DataGridViewTextBoxColumn col_item_name = new
            DataGridViewTextBoxColumn();
            col_item_name.HeaderText = "项目名称";
            col_item_name.Name = "item_name";
            col_item_name.DataPropertyName = "item_name";
            col_item_name.ReadOnly = true;
            col_item_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_item_name.Width = 180;
            col_item_name.Resizable = DataGridViewTriState.True;
            c = new DataGridViewCellStyle();
            c.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col_item_name.DefaultCellStyle = c;

            DataGridViewTextBoxColumn col_retprice = new
             DataGridViewTextBoxColumn();
            col_retprice.HeaderText = "消费价";
            col_retprice.Name = "sale_price";
            col_retprice.DataPropertyName = "sale_price";
            col_retprice.ReadOnly = true;
            col_retprice.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_retprice.Width = 80;
            col_retprice.Resizable = DataGridViewTriState.True;
            c = new DataGridViewCellStyle();
            c.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Price display format comes from the global POS price-precision setting.
            c.Format = RetailGlobal.PosSalePrcPoint;
            col_retprice.DefaultCellStyle = c;

            DataGridViewTextBoxColumn col_old_qty = new
            DataGridViewTextBoxColumn();
            col_old_qty.HeaderText = "原有次数";
            col_old_qty.Name = "old_qty";
            col_old_qty.DataPropertyName = "old_qty";
            col_old_qty.ReadOnly = true;
            col_old_qty.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_old_qty.Width = 65;
            col_old_qty.Resizable = DataGridViewTriState.True;
            col_old_qty.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            col_old_qty.DefaultCellStyle.Format = "0";


            // Recharge count: dataGridView1_CellEndEdit parses it as an integer and derives
            // tendAmt from it.
            DataGridViewTextBoxColumn col_qty = new
            DataGridViewTextBoxColumn();
            col_qty.HeaderText = "充值次数";
            col_qty.Name = "tendQty";
            col_qty.DataPropertyName = "tendQty";
            col_qty.ReadOnly = false;
            col_qty.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_qty.Width = 65;
            col_qty.Resizable = DataGridViewTriState.True;
            c = new DataGridViewCellStyle();
            c.Alignment = DataGridViewContentAlignment.MiddleRight;
            c.Format = "0";
            col_qty.DefaultCellStyle = c;

            DataGridViewTextBoxColumn col_old_amt = new
            DataGridViewTextBoxColumn();
            col_old_amt.HeaderText = "原有金额";
            col_old_amt.Name = "old_amt";
            col_old_amt.DataPropertyName = "old_amt";
            col_old_amt.ReadOnly = true;
            col_old_amt.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_old_amt.Width = 80;
            col_old_amt.Resizable = DataGridViewTriState.True;
            c = new DataGridViewCellStyle();
            c.Alignment = DataGridViewContentAlignment.MiddleRight;
            c.Format = "N2";
            col_old_amt.DefaultCellStyle = c;

            // Recharge amount: editing it recomputes sale_price as amount divided by count.
            DataGridViewTextBoxColumn col_amt = new
            DataGridViewTextBoxColumn();
            col_amt.HeaderText = "充值金额";
            col_amt.Name = "tendAmt";
            col_amt.DataPropertyName = "tendAmt";
            col_amt.ReadOnly = false;
            col_amt.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_amt.Width = 80;
            col_amt.Resizable = DataGridViewTriState.True;
            c = new DataGridViewCellStyle();
            c.Alignment = DataGridViewContentAlignment.MiddleRight;
            c.Format = "N2";
            col_amt.DefaultCellStyle = c;

            DataGridViewTextBoxColumn col_othamt = new DataGridViewTextBoxColumn();
            col_othamt.HeaderText = "备注";
            col_othamt.Name = "comments";
            col_othamt.DataPropertyName = "comments";
            col_othamt.ReadOnly = true;
            col_othamt.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_othamt.Resizable = DataGridViewTriState.True;
            c = new DataGridViewCellStyle();
            c.Alignment = DataGridViewContentAlignment.MiddleLeft;
            c.Format = "0";
            col_othamt.DefaultCellStyle = c;

            // Dates are edited as text shown as yyyy-MM-dd; DataError and CellEndEdit report bad
            // or reversed values, and btnOk_Click substitutes defaults for cells that cannot be
            // parsed.
            DataGridViewTextBoxColumn col_begin_date = new DataGridViewTextBoxColumn();
            col_begin_date.HeaderText = "开始有效时间";
            col_begin_date.Name = "begin_date";
            col_begin_date.DataPropertyName = "begin_date";
            col_begin_date.ReadOnly = false;
            col_begin_date.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_begin_date.Width = 100;
            col_begin_date.Resizable = DataGridViewTriState.True;
            c = new DataGridViewCellStyle();
            c.Alignment = DataGridViewContentAlignment.MiddleRight;
            c.Format = "yyyy-MM-dd";
            col_begin_date.DefaultCellStyle = c;

            DataGridViewTextBoxColumn col_end_date = new DataGridViewTextBoxColumn();
            col_end_date.HeaderText = "结束有效时间";
            col_end_date.Name = "end_date";
            col_end_date.DataPropertyName = "end_date";
            col_end_date.ReadOnly = false;
            col_end_date.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_end_date.Width = 100;
            col_end_date.Resizable = DataGridViewTriState.True;
            c = new DataGridViewCellStyle();
            c.Alignment = DataGridViewContentAlignment.MiddleRight;
            c.Format = "yyyy-MM-dd";
            col_end_date.DefaultCellStyle = c;

            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            this.dataGridView1.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.RowHeadersVisible = false;
            // Columns are cleared before adding so these ten are the only ones; with
            // AutoGenerateColumns off, any extra columns in the bound table stay hidden.
            this.dataGridView1.Columns.Clear();
            this.dataGridView1.Columns.AddRange(
                new DataGridViewColumn[] { col_item_no, col_item_name, col_retprice,  col_old_qty, col_qty, col_old_amt, col_amt, col_othamt, col_begin_date, col_end_date });
            this.dataGridView1.AutoGenerateColumns = false;
            // FullRowSelect here replaces the CellSelect mode set in the designer; EditOnEnter
            // opens the editor as soon as a cell gets focus.
            this.dataGridView1.SelectionMode =
                DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridView1.ScrollBars = ScrollBars.Both;

            // On the constructor's call the checkbox still has its designer state (unchecked), so
            // the first list leaves expired items out; F6 toggles it for later searches.
            bool isOverdue = false;
            if (chkContainOverdue.Checked)
                isOverdue = true;
            // This local table shadows the field dt, so the field stays unset until btnOk_Click
            // assigns it.
            DataTable dt = RetailGlobal.ServerBll.GetTendVipInfoList(VipInfo.card_id, VipInfo.card_flowno, isOverdue);
            // tendQty and tendAmt are not part of the server data; they are added with a default
            // of 0 so every row starts with nothing to recharge. DataTable rejects a duplicate
            // column name, so the returned table must not already contain them.
            DataColumn dc = new DataColumn();
            dc.DefaultValue = 0;
            dc.ColumnName = "tendQty";
            dt.Columns.Add(dc);
            DataColumn dc1 = new DataColumn();
            dc1.DefaultValue = 0;
            dc1.ColumnName = "tendAmt";
            dt.Columns.Add(dc1);

            this.dataGridView1.DataSource = dt;
        }


        /// <summary>
        /// 界面初始化
        /// </summary>
        private void CleanDisplay()
        {
            // Clears the member fields and puts focus back on the card number box.
            this.txtCardID.Text = ("");
            this.txtCardName.Text = ("");
            txtCardID.Focus();
        }
        /// <summary>
        /// 保存按钮即充值按钮触发事件
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Builds the sheet header from the member, cashier, branch and form fields; header
            // fields the recharge does not use are set to empty or zero.
            WebServicePosInfo.t_rm_tend_vip_conver_master master = new WebServicePosInfo.t_rm_tend_vip_conver_master();
            List<WebServicePosInfo.t_rm_tend_vip_conver_detail> listDetail = new List<WebServicePosInfo.t_rm_tend_vip_conver_detail>();
            //主表
            master.sheet_no = (this.txtSheetNO.Text);
            master.card_id = VipInfo.card_id;
            master.card_no = VipInfo.card_flowno;
            master.oper_date = RetailGlobal.DefDateTime;
            master.oper_id = (RetailGlobal.CashierNo);
            master.branch_no = (RetailGlobal.BranchNo);
            master.comments = (this.txtMemo.Text.Trim());
            master.sale_man_id = (this.tbSaleMan.Text);
            // tbSaleMan only contains "]" after btnSaleMan_Click has written a selection as
            // "[id]name", so this rejects an empty box; the stored sale_man_id is then replaced by
            // the bare id in _saleMan.
            if (string.IsNullOrEmpty(master.sale_man_id) || !tbSaleMan.Text.Trim().Contains(@"]"))
            {
                MessageBox.Show("请选择营业员！", RetailGlobal.AppTitle);
                return;
            }
            master.sale_man_id = _saleMan;
            master.pay_way = (cmbPayWay.SelectedValue.ToString());
            master.work_date = RetailGlobal.DefDateTime;
            master.confirm_man = ("");
            master.ori_item_no = ("");
            master.ori_qty = 0;
            master.remain_qty = 0;
            master.sale_price = 0;
            master.print_num = 0;
            master.approve_flag = ("0");
            master.sheet_amt = 0;
            // Takes the grid's current table, which after a search is the search result, into the
            // field dt used by printing and reprinting.
            dt = dataGridView1.DataSource as DataTable;
            string strNullSale = "";
            decimal dec_Qty = 0;
            decimal dec_TendAmt = 0;
            int iRowNum = 0;
            // Each row becomes a detail line. The count and amount totals are summed over every
            // row, including rows that add no detail line.
            foreach (DataRow dr in dt.Rows)
            {
                iRowNum += 1;
                if (dr != null)
                {
                    WebServicePosInfo.t_rm_tend_vip_conver_detail dv = new WebServicePosInfo.t_rm_tend_vip_conver_detail();
                    dv.item_no = SIString.TryStr(dr["item_no"]).Trim();
                    dv.real_qty = SIString.TryDec(dr["tendQty"], 0);
                    dv.num1 = SIString.TryDec(dr["tendAmt"], 0);
                    dv.sale_price = SIString.TryDec(dr["sale_price"], 0);
                    dv.comments = SIString.TryStr(dr["comments"]).Trim();
                    dv.old_qty = SIString.TryDec(dr["old_qty"], 0);
                    dv.old_amt = SIString.TryDec(dr["old_amt"], 0);
                    dv.other_amt = 0;
                    dv.remain_qty = 0;
                    dv.remain_amt = 0;
                    // Unparsable dates fall back to now for the start and now plus two years for
                    // the end; e.g. a row whose end cell is empty gets an end two years ahead and
                    // passes the order check below.
                    dv.begin_date = SIString.TryDateTime(dr["begin_date"], DateTime.Now);
                    dv.end_date = SIString.TryDateTime(dr["end_date"], DateTime.Now.AddYears(2));
                    DateTime beginTime = SIString.TryDateTime(dv.begin_date, DateTime.Now);
                    DateTime endTime = SIString.TryDateTime(dv.end_date, DateTime.Now);
                    // A start later than the end stops the whole save and names the row counted
                    // from 1; for the third row the message shows 3.
                    if (DateTime.Compare(beginTime, endTime) > 0)
                    {
                        MessageBox.Show(string.Format("第{0}行开始有效时间大于结束有效时间", iRowNum), RetailGlobal.AppTitle);
                        return;
                    }
                    // A row with both a count and an amount whose item IsSaleflag reports as not
                    // saleable is collected instead of added; all such item numbers are reported
                    // together below and the save stops.
                    if (dv.num1 != 0 && dv.real_qty != 0
                        && RetailGlobal.Bll.IsSaleflag(dv.item_no, RetailGlobal.BranchNo) == false)
                    {
                        strNullSale = strNullSale + dv.item_no + ",";
                        continue;
                    }

                    // Rows without an item number, or with count and amount both zero, are left
                    // out of the sheet.
                    if (!string.IsNullOrEmpty(dv.item_no) && !(dv.num1 == 0 && dv.real_qty == 0))
                    {
                        listDetail.Add(dv);
                    }
                }
                dec_Qty += SIString.TryDec(dr["tendQty"], 0);
                dec_TendAmt += SIString.TryDec(dr["tendAmt"], 0);
            }

            if (strNullSale != "")
            {
                MessageBox.Show("商品：[" + strNullSale.TrimEnd(',') + "]已停售或者淘汰不允许充值！", RetailGlobal.AppTitle);
                return;
            }

            // At least one detail line is required before anything is charged.
            if (listDetail.Count <= 0)
            {
                MessageBox.Show("没有单据数据，请检查单据数量或金额是否为0!", RetailGlobal.AppTitle);
                return;
            }

            // Confirmation shows the summed count and amount; any answer but Yes returns with
            // nothing charged or sent.
            if (System.Windows.Forms.MessageBox.Show(string.Format("确定充值? 本次充值总次数为{0}, 充值总金额为{1}",
                                                                    dec_Qty, dec_TendAmt), "提示",
                                    System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                return;

            // In study mode there is no payment, server write or payment flow; a flow number is
            // taken, success is shown and the receipt can still print.
            if (!RetailGlobal.IsStudyFlag)
            {
                FlowNo = Gfunc.GetFlowNo();

                // A zero total may only be saved with RMB.
                if (dec_TendAmt == 0 && master.pay_way.Trim().ToUpper() != "RMB")
                {
                    MessageBox.Show("金额为0时，付款方式必须为人民币现金", RetailGlobal.AppTitle);
                    return;
                }

                bool paySuccess = true;
                // Payment runs before the sheet is saved, and any false result returns with no
                // server write. ZFB receives the whole flow number, WXF and SPY receive tails of
                // it, and SAV charges the member's own card.
                if (master.pay_way.Trim().ToUpper() == "ZFB")
                {
                    paySuccess = PayZFB(dec_TendAmt, FlowNo);
                }
                else if (master.pay_way.Trim().ToUpper() == "WXF")
                {
                    //增加微支付
                    if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                    {
                        // WXF needs the server's sub-merchant id; without it the save stops before
                        // any charge.
                        MessageBox.Show("服务器微支付子商户号未设置，暂不能应用微支付付款！", RetailGlobal.AppTitle);
                        return;
                    }
                    paySuccess = PayWXF(dec_TendAmt, FlowNo, PosSaleWay.Sale);
                }
                else if (master.pay_way.Trim().ToUpper() == "SPY")
                {
                    string retMemo = "", realPayWay = "";
                    // SPY reports the method actually used through realPayWay, which replaces
                    // master.pay_way for the rest of the save, including the SAV check just below
                    // and the payment-flow record.
                    paySuccess = PayByEvmetorPay(dec_TendAmt, FlowNo.Substring(4), ref retMemo, ref realPayWay);
                    master.pay_way = realPayWay;
                }
                if (master.pay_way.Trim().ToUpper() == "SAV")
                {
                    paySuccess = SavPay(dec_TendAmt, master.card_id);
                }
                if (!paySuccess)
                    return;

                // InFillTendInfo returns the new sheet number; an empty result means no sheet was
                // created and the method stops with a failure message.
                string strSheetNo = (RetailGlobal.ServerBll.InFillTendInfo(master, listDetail));
                if (!string.IsNullOrEmpty(strSheetNo))
                {
                    // Once the sheet is saved its number is shown, and the button, payment method,
                    // memo and grid are locked.
                    this.txtSheetNO.Text = (strSheetNo);
                    this.btnOk.Enabled = false;
                    this.cmbPayWay.Enabled = false;
                    txtMemo.Enabled = false;
                    dataGridView1.ReadOnly = true;

                    decimal sheet_amt = dec_TendAmt;
                    string pay_way = master.pay_way;
                    // The payment flow is written on the server first; only when that succeeds is
                    // the same record written locally through SavTendCardPayflow.
                    if (RetailGlobal.ServerBll.InTendVipPayFlow(RetailGlobal.BranchNo, RetailGlobal.CashierNo,
                        RetailGlobal.ShiftNumber, FlowNo, VipInfo.card_id, VipInfo.card_flowno, pay_way, sheet_amt) == true)
                    {
                        RetailGlobal.Bll.SavTendCardPayflow(RetailGlobal.BranchNo, RetailGlobal.CashierNo,
                               RetailGlobal.ShiftNumber, FlowNo, VipInfo.card_id, VipInfo.card_flowno, pay_way, sheet_amt);
                    }
                    else
                    {
                        // When the server write fails, TestConnection picks the message: a
                        // reachable server gives a plain failure, an unreachable one reports that
                        // recharging offline is not allowed.
                        if (RetailGlobal.ServerBll.TestConnection())
                        {
                            MessageBox.Show("充值失败!", RetailGlobal.AppTitle);
                            return;
                        }
                        else
                        {
                            MessageBox.Show("断网情况下不能充值!", RetailGlobal.AppTitle);
                            return;
                        }
                    }
                    // SetFlowNo runs only on the full success path, after both the sheet and the
                    // payment flow are recorded.
                    Gfunc.SetFlowNo();
                    btnOk.Enabled = false;
                    // Reprinting becomes available only after a successful recharge.
                    btnPrint.Enabled = true;
                    MessageBox.Show("充值成功!", RetailGlobal.AppTitle);
                    if (chkprint.Checked)//打印
                    {
                        // The four-argument Print prints the cashier name and _saleName;
                        // sale_man_id here only decides, by being non-null, that _saleName is
                        // used.
                        Print(FlowNo, VipInfo.card_flowno, dt, master.sale_man_id);
                    }
                }
                else
                {
                    MessageBox.Show("充值失败!", RetailGlobal.AppTitle);
                    return;
                }
            }
            else
            {
                FlowNo = Gfunc.GetFlowNo();
                MessageBox.Show("充值成功!", RetailGlobal.AppTitle);
                if (chkprint.Checked)//打印
                {
                    Print(FlowNo, VipInfo.card_flowno, dt, master.sale_man_id);
                }
            }
        }
        /// <summary>
        /// 退出按钮触发事件
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form; Esc reaches here both through
            // CancelButton and through the key handler.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// 充值次数输入不符合要求
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Raised when the grid cannot store an edited value. For count and amount cells the
            // cell is reset to "0" after the message; for date cells only the message is shown and
            // the user must correct the value.
            if (dataGridView1 != null && dataGridView1.Rows.Count > 0)
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name == "tendQty")
                {
                    MessageBox.Show(Language.GetString("请输入正确的充值次数(数字)"), RetailGlobal.AppTitle);
                    dataGridView1.CurrentRow.Cells[e.ColumnIndex].Value = "0";
                    return;
                }
                else if (dataGridView1.Columns[e.ColumnIndex].Name == "tendAmt")
                {
                    MessageBox.Show(Language.GetString("请输入正确的充值金额"), RetailGlobal.AppTitle);
                    dataGridView1.CurrentRow.Cells[e.ColumnIndex].Value = "0";
                    return;
                }
                else if (dataGridView1.Columns[e.ColumnIndex].Name == "begin_date")
                {
                    MessageBox.Show(Language.GetString("请输入正确的开始有效时间(格式为\"年-月-日\")"), RetailGlobal.AppTitle);
                    return;
                }
                else if (dataGridView1.Columns[e.ColumnIndex].Name == "end_date")
                {
                    MessageBox.Show(Language.GetString("请输入正确的结束有效时间(格式为\"年-月-日\")"), RetailGlobal.AppTitle);
                    return;
                }
            }
        }

        #region 对datagridview结束编辑事件
        /// <summary>
        /// datagridview结束编辑事件
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after a cell edit is committed: a new count recalculates the amount, a new
            // amount recalculates the unit price, and a date edit is checked against the other
            // date.
            if (dataGridView1 != null && dataGridView1.Rows.Count > 0)
            {
                int tend_qty = 0;
                decimal tendAmt = 0, Amt = 0;
                DateTime time;
                decimal qty;
                switch (dataGridView1.Columns[e.ColumnIndex].Name)
                {
                    case "tendQty":
                        // The count must parse as an int; e.g. "2.5" or an empty cell fails and
                        // resets both count and amount to 0.
                        if (!int.TryParse(dataGridView1.Rows[e.RowIndex].Cells["tendQty"].Value.ToString(), out tend_qty))
                        {
                            MessageBox.Show("充值次数必须为整数！", RetailGlobal.AppTitle);
                            dataGridView1.CurrentRow.Cells["tendQty"].Value = "0";
                            dataGridView1.CurrentRow.Cells["tendAmt"].Value = "0";
                            return;
                        }
                        // Unless IsSavePlus allows it, zero and negative counts are rejected.
                        if (!RetailGlobal.IsSavePlus)
                        {
                            if (tend_qty <= 0)
                            {
                                MessageBox.Show("充值次数必须大于零！", RetailGlobal.AppTitle);
                                dataGridView1.CurrentRow.Cells["tendQty"].Value = "0";
                                dataGridView1.CurrentRow.Cells["tendAmt"].Value = "0";
                                return;
                            }
                        }

                        // Even when negatives are allowed, the count may not take the item below
                        // zero: with old_qty 3, a count of -5 resets the row while -3 is accepted.
                        qty = SIString.TryDec(dataGridView1.Rows[e.RowIndex].Cells["old_qty"].Value);
                        if ((qty + tend_qty) < 0)
                        {
                            dataGridView1.CurrentRow.Cells["tendQty"].Value = "0";
                            dataGridView1.CurrentRow.Cells["tendAmt"].Value = "0";
                            return;
                        }
                        // Amount equals count times sale_price, e.g. 3 × 25.50 = 76.50. The
                        // "##.00" format has no required integer digit, so 0.5 shows as ".50" and
                        // a zero total as ".00".
                        Amt = SIString.TryDec(dataGridView1.Rows[e.RowIndex].Cells["sale_price"].Value);
                        dataGridView1.CurrentRow.Cells["tendAmt"].Value = (tend_qty * Amt).ToString("##.00");
                        break;
                    case "tendAmt":
                        // Changing the amount needs a valid integer count already on the row.
                        if (!int.TryParse(dataGridView1.Rows[e.RowIndex].Cells["tendQty"].Value.ToString(), out tend_qty))
                        {
                            MessageBox.Show("充值次数必须为整数！", RetailGlobal.AppTitle);
                            dataGridView1.CurrentRow.Cells["tendQty"].Value = "0";
                            dataGridView1.CurrentRow.Cells["tendAmt"].Value = "0";
                            return;
                        }
                        tendAmt = SIString.TryDec(dataGridView1.Rows[e.RowIndex].Cells["tendAmt"].Value);

                        // A positive amount with no positive count asks for the count first and
                        // leaves the typed amount in place.
                        if (tendAmt > 0 && tend_qty <= 0)
                        {
                            MessageBox.Show("请先输入充值次数", RetailGlobal.AppTitle);
                            return;
                        }
                        // With a zero count the price is not recalculated, which also keeps the
                        // division below from dividing by zero.
                        if (tend_qty == 0) break;
                        // Unit price equals amount divided by count, e.g. 100 ÷ 3 = 33.33;
                        // sale_price is overwritten in code even though the column is read-only to
                        // the user.
                        dataGridView1.CurrentRow.Cells["sale_price"].Value = (tendAmt / tend_qty).ToString("##.00");
                        break;
                    case "begin_date":
                        #region 校验数据正确性
                        // The comparison only runs when both date cells parse; otherwise the edit
                        // is left to DataError or to the defaults used on save.
                        if (DateTime.TryParse((dataGridView1.Rows[e.RowIndex].Cells["end_date"].Value ?? "").ToString(), out time))
                        {
                            if (!DateTime.TryParse((dataGridView1.Rows[e.RowIndex].Cells["begin_date"].Value ?? "").ToString(), out time))
                                break;
                        }
                        else
                            break;
                        DateTime beginTime = SIString.TryDateTime(dataGridView1.Rows[e.RowIndex].Cells["begin_date"].Value, DateTime.Now);
                        DateTime endTime = SIString.TryDateTime(dataGridView1.Rows[e.RowIndex].Cells["end_date"].Value, DateTime.Now);
                        // A reversed range only shows a message here; the value stays, and
                        // btnOk_Click refuses it on save.
                        if (DateTime.Compare(beginTime, endTime) > 0)
                        {
                            MessageBox.Show("开始有效时间大于结束有效时间", RetailGlobal.AppTitle);
                            return;
                        }
                        break;
                        #endregion
                    case "end_date":
                        #region 校验数据正确性
                        // Same check as for begin_date, with the message worded for the end date.
                        if (DateTime.TryParse((dataGridView1.Rows[e.RowIndex].Cells["begin_date"].Value ?? "").ToString(), out time))
                        {
                            if (!DateTime.TryParse((dataGridView1.Rows[e.RowIndex].Cells["end_date"].Value ?? "").ToString(), out time))
                                break;
                        }
                        else
                            break;
                        DateTime beginTime1 = SIString.TryDateTime(dataGridView1.Rows[e.RowIndex].Cells["begin_date"].Value, DateTime.Now);
                        DateTime endTime1 = SIString.TryDateTime(dataGridView1.Rows[e.RowIndex].Cells["end_date"].Value, DateTime.Now);
                        if (DateTime.Compare(beginTime1, endTime1) > 0)
                        {
                            MessageBox.Show("结束有效时间小于开始有效时间", RetailGlobal.AppTitle);
                            return;
                        }
                        break;
                        #endregion
                }
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// Reprint version used by the Print button and the P key: the header always shows the
        /// branch number, the cashier number and _saleMan, followed by the recharged rows of
        /// listDt.
        /// </summary>
        private void Print(string strFlowNo, string cardId, DataTable listDt)
        {
            List<string> infos = new List<string>();
            infos.Add(new PrintString("项目储值[充值]", RetailGlobal.PrtLen, TextAlign.Center).PrtSrt);
            string titleBarnch = "分  店：" + RetailGlobal.BranchNo;
            if (RetailGlobal.PrtVipSavBranch == true)
            {
                string branch_name = RetailGlobal.BranchName;
                titleBarnch += string.Format("[{0}]", branch_name);
            }
            infos.Add(titleBarnch);
            // The fallback to RetailGlobal.SaleMan applies only when _saleMan is null; before any
            // selection it holds an empty string.
            infos.Add(string.Format("收银员：{0}   营业员：{1}", RetailGlobal.CashierNo, _saleMan == null ? RetailGlobal.SaleMan : _saleMan));
            infos.Add(string.Format("单  号：{0}", strFlowNo));
            // Separator of PrtLen dashes; a negative PrtLen is treated as zero because PadLeft
            // throws on a negative width.
            infos.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')).PrtSrt);

            // Width left after the name column is split between the count and amount columns; e.g.
            // PrtLen 32 and ItemLen 16 give 8 characters each.
            int halfPrtLen = (RetailGlobal.PrtLen - RetailGlobal.ItemLen) / 2;
            infos.Add(string.Format("{0}{1}{2}",
                     Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left),
                    Gfunc.PrintStrAlign("充值数量", halfPrtLen, TextAlign.Right),
                     Gfunc.PrintStrAlign("充值金额", halfPrtLen, TextAlign.Right)));
            foreach (DataRow dr in listDt.Rows)
            {
                if (string.IsNullOrEmpty(SIString.TryStr(dr["item_no"])))
                    continue;
                // Rows without an item number, or whose count and amount both read as zero through
                // TryInt, are left off the receipt.
                if (SIString.TryInt(dr["tendQty"]) == 0 && SIString.TryInt(dr["tendAmt"]) == 0)
                    continue;
                infos.Add(string.Format("{0}{1}{2}",
                    Gfunc.PrintStrAlign(SIString.TryStr(dr["item_name"]), RetailGlobal.ItemLen, TextAlign.Left),
                    Gfunc.PrintStrAlign(SIString.TryInt(dr["tendQty"]).ToString(), halfPrtLen, TextAlign.Right),
                    Gfunc.PrintStrAlign(SIString.TryDec(dr["tendAmt"]).ToString("##.00"), halfPrtLen, TextAlign.Right)));

            }
            infos.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')).PrtSrt);
            infos.Add(string.Format("会员卡号：{0}", cardId));
            infos.Add(string.Format("时间：{0}", RetailGlobal.DefDateTime));
            // A PC-side balance with a configured printer name prints through its own
            // VipProjectInPrint; otherwise the lines go to the POS printer, opened and closed
            // around one header, body, footer and send sequence.
            BalanceBase balanceSystem = BalanceFatory.GetBll(BalanceFatory.Balance);
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && balanceSystem != null && balanceSystem._isPCBalance)
            {
                (balanceSystem as IPCPrinterCashDrawerBase).VipProjectInPrint(infos);
            }
            else
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader("", true);
                Gfunc.PrintAtOnce(infos);
                Gfunc.PrintFooter();
                Gfunc.SendToPrint(true);
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }
        /// <summary>
        /// Used right after a successful save: unlike the reprint version it shows the cashier's
        /// name and _saleName, and adds the branch number only when PrintBranchNo is set.
        /// </summary>
        private void Print(string strFlowNo, string cardId, DataTable listDt, string saleMan)
        {
            List<string> infos = new List<string>();
            infos.Add(new PrintString("项目储值[充值]", RetailGlobal.PrtLen, TextAlign.Center).PrtSrt);
            string titleBarnch = "分  店：";
            if (RetailGlobal.PrintBranchNo)
                titleBarnch += string.Format("{0}", RetailGlobal.BranchNo);
            if (RetailGlobal.PrtVipSavBranch == true)
            {
                string branch_name = RetailGlobal.BranchName;
                titleBarnch += string.Format("[{0}]", branch_name);
            }

            infos.Add(titleBarnch);
            // saleMan is the sale_man_id from btnOk_Click; when it is not null the printed
            // salesperson is _saleName.
            infos.Add(string.Format("收银员：{0}   营业员：{1}", RetailGlobal.CashierName, saleMan == null ? RetailGlobal.SaleMan : this._saleName));
            infos.Add(string.Format("单  号：{0}", strFlowNo));
            infos.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')).PrtSrt);

            int halfPrtLen = (RetailGlobal.PrtLen - RetailGlobal.ItemLen) / 2;
            infos.Add(string.Format("{0}{1}{2}",
                     Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left),
                    Gfunc.PrintStrAlign("充值数量", halfPrtLen, TextAlign.Right),
                     Gfunc.PrintStrAlign("充值金额", halfPrtLen, TextAlign.Right)));
            foreach (DataRow dr in listDt.Rows)
            {
                if (string.IsNullOrEmpty(SIString.TryStr(dr["item_no"])))
                    continue;
                if (SIString.TryInt(dr["tendQty"]) == 0 && SIString.TryInt(dr["tendAmt"]) == 0)
                    continue;
                infos.Add(string.Format("{0}{1}{2}",
                    Gfunc.PrintStrAlign(SIString.TryStr(dr["item_name"]), RetailGlobal.ItemLen, TextAlign.Left),
                    Gfunc.PrintStrAlign(SIString.TryInt(dr["tendQty"]).ToString(), halfPrtLen, TextAlign.Right),
                    Gfunc.PrintStrAlign(SIString.TryDec(dr["tendAmt"]).ToString("##.00"), halfPrtLen, TextAlign.Right)));

            }
            infos.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')).PrtSrt);
            infos.Add(string.Format("会员卡号：{0}", cardId));
            infos.Add(string.Format("时间：{0}", RetailGlobal.DefDateTime));
            // Same printer routing as the reprint version.
            BalanceBase balanceSystem = BalanceFatory.GetBll(BalanceFatory.Balance);
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && balanceSystem != null && balanceSystem._isPCBalance)
            {
                (balanceSystem as IPCPrinterCashDrawerBase).VipProjectInPrint(infos);
            }
            else
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader("", true);
                Gfunc.PrintAtOnce(infos);
                Gfunc.PrintFooter();
                Gfunc.SendToPrint(true);
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }

        /// <summary>
        /// Reprints from the field dt and FlowNo left by the last save.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(FlowNo, VipInfo.card_flowno, dt);
        }

        /// <summary>
        /// Shared by the form's KeyDown and the KeyDown of the three bottom buttons; each key maps
        /// to the control whose caption names it, e.g. F5 searches, F8 picks the salesperson, F4
        /// toggles auto-print and F6 toggles including expired items.
        /// </summary>
        private void FrmTendRecharge_KeyDown(object sender, KeyEventArgs e)
        {
            // The form's key preview already handles every key once.
            if (sender != this) return;
            if (e.KeyCode == Keys.P)
            {
                // P prints only once btnPrint has been enabled by a successful save.
                if (btnPrint.Enabled == true)
                {
                    Print(FlowNo, VipInfo.card_flowno, dt);
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                btnSaleMan_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Enter triggers a save from anywhere on the form, because KeyPreview is on.
                this.btnOk_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnSerch_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F1)
            {
                cmbPayWay.Focus();
            }
            else if (e.KeyCode == Keys.F2)
            {
                txtMemo.Focus();
            }
            else if (e.KeyCode == Keys.F3)
            {
                txtSearchKey.Focus();
            }
            else if (e.KeyCode == Keys.F4)
            {
                // Toggling the box also saves the setting through chkprint_CheckedChanged.
                chkprint.Checked = !chkprint.Checked;
            }
            else if (e.KeyCode == Keys.F6)
            {
                // F6 only changes the checkbox; the list is reloaded with it on the next search.
                chkContainOverdue.Checked = !chkContainOverdue.Checked;
            }
        }

        /// <summary>
        /// Persists the auto-print choice in the local init file under section pos, key auto_print,
        /// as "1" or "0"; LoadData reads it back the next time the form opens.
        /// </summary>
        private void chkprint_CheckedChanged(object sender, EventArgs e)
        {
            if (chkprint.Checked)
            {
                Gfunc.SetLocalSysParam("pos", "auto_print", "1", RetailGlobal.InitFile);
            }
            else
            {
                Gfunc.SetLocalSysParam("pos", "auto_print", "0", RetailGlobal.InitFile);
            }
        }
        #endregion
        /// <summary>
        /// Reloads the grid for this member filtered by keyword, honouring the include-expired box;
        /// the hint text counts as no keyword. The new table replaces the grid's source, so counts
        /// and amounts typed before searching are discarded.
        /// </summary>
        private void btnSerch_Click(object sender, EventArgs e)
        {
            string strSearchKey = txtSearchKey.Text.Trim();
            if (strSearchKey.Equals(TxtTitle))
            {
                txtSearchKey.Text = string.Empty;
                strSearchKey = string.Empty;
            }
            bool isOverdue = false;
            if (chkContainOverdue.Checked)
                isOverdue = true;
            DataTable dtList = RetailGlobal.ServerBll.GetTendVipInfoListOfSearch(VipInfo.card_id, strSearchKey, isOverdue);
            // Same two editable columns as in LoadData, starting at 0.
            DataColumn dc = new DataColumn();
            dc.DefaultValue = 0;
            dc.ColumnName = "tendQty";
            dtList.Columns.Add(dc);
            DataColumn dc1 = new DataColumn();
            dc1.DefaultValue = 0;
            dc1.ColumnName = "tendAmt";
            dtList.Columns.Add(dc1);
            dataGridView1.DataSource = dtList;
        }

        /// <summary>
        /// Clicking the box removes the grey hint and switches to black text for typing.
        /// </summary>
        private void txtSearchKey_MouseClick(object sender, MouseEventArgs e)
        {
            if (txtSearchKey.Text.Equals(TxtTitle))
            {
                txtSearchKey.Text = string.Empty;
                txtSearchKey.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Leaving the box empty puts the grey hint back.
        /// </summary>
        private void txtSearchKey_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSearchKey.Text))
            {
                txtSearchKey.Text = TxtTitle;
                txtSearchKey.ForeColor = Color.Silver;
            }
        }


        #region 支付方式
        /// <summary>
        /// Charges payAmt through PayWx. Negative amounts are refused; the attempt is logged before
        /// paying and again on success or on an outer exception.
        /// </summary>
        private bool PayWXF(decimal payAmt, string curFlowNo, PosSaleWay CurSaleWay)
        {
            if (payAmt < 0)
            {
                MessageBox.Show("微支付付款金额不能为负数！", RetailGlobal.AppTitle);
                return false;
            }
            try
            {
                // Log entries use a fresh number from GetFlowNo(false), not curFlowNo.
                string idString = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    sheetNo = idString,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "微支付准备数据..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });

                try
                {
                    PayWx payWx = new PayWx();
                    Evmetor.Payments.Core.TradePayResponse outPayResponse;
                    // The trade number sent is the flow number from its 9th character on. The
                    // amount is sent in cents. For example, 12.5 gives 1250.
                    outPayResponse = payWx.Pay(false, 0, curFlowNo.Substring(8),
                                                Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * new decimal(100)),
                                                "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>(), "");
                    // Success also requires the returned OutTradeNo to contain the trade number
                    // that was sent; a mismatch counts as a failed payment and is logged.
                    if (outPayResponse.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        string dealno = outPayResponse.OutTradeNo;
                        if (!dealno.Contains(curFlowNo.Substring(8)))
                        {
                            string msg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", dealno, curFlowNo);
                            MessageBox.Show(msg, RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(msg);
                            return false;
                        }
                        else
                        {
                            payAmt = Math.Abs(payAmt);

                            string retFlowNo = Gfunc.GetFlowNo(false);
                            RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                            {
                                sheetNo = retFlowNo,
                                operType = "TOT",
                                money = payAmt,
                                strMemo = "微支付已完成..",
                                operId = RetailGlobal.CashierNo,
                                itemNo = "",
                                salePrice = 0,
                                isGenFlowNo = false
                            });
                            return true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("微支付付款失败或被取消！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                catch (System.Exception newEx)
                {
                    // Exceptions from the payment call itself are shown and logged here; the outer
                    // catch covers failures in the preparatory logging.
                    string msg = "微支付付款时异常:" + newEx.Message;
                    Gfunc.WriteErrorLog(msg);
                    MessageBox.Show(msg, RetailGlobal.AppTitle);
                    return false;
                }
            }
            catch (Exception ex)
            {
                string retFlowNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    sheetNo = retFlowNo,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "支付异常,微支付失败..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });
                MessageBox.Show("支付异常：" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        /// <summary>
        /// Two paths depending on RetailGlobal.Alipay_version: "1.0" shows FrmPayZfb and succeeds
        /// unless that dialog is cancelled; any other value calls PayAli directly after checking
        /// its configuration.
        /// </summary>
        private bool PayZFB(decimal payAmt, string sheetNo)
        {
            if (payAmt < 0)
            {
                MessageBox.Show("支付宝付款金额不能为负数！", RetailGlobal.AppTitle);
                return false;
            }
            if (RetailGlobal.Alipay_version != "1.0")
            {
                // When alipay_UseAuthoriza is "0" the app id and both keys must be set; otherwise
                // only the app id is required.
                if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                {
                    if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid)
                        || string.IsNullOrEmpty(RetailGlobal.Alipay_public_key)
                        || string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
                    {
                        MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                    {
                        MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                // subsidy_fee is 0 and buyer_logon_id carries the same value as payAmt; all three
                // reach PayAli in cents after rounding to two places, e.g. 8.006 becomes 8.01 and
                // then 801.
                decimal subsidy_fee = 0, buyer_logon_id = payAmt;
                try
                {
                    PayAli payAli = new PayAli();
                    Evmetor.Payments.Core.TradePayResponse outPayResponse =
                               payAli.Pay(false, sheetNo, Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * new decimal(100)),
                               Convert.ToInt32(Math.Round(Math.Abs(subsidy_fee), 2) * new decimal(100)),
                               Convert.ToInt32(Math.Round(Math.Abs(buyer_logon_id), 2) * new decimal(100)),
                               "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>(), "");
                    if (outPayResponse.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        string dealno = outPayResponse.OutTradeNo;
                        // As in PayWXF, the returned OutTradeNo must contain the number sent, here
                        // the whole flow number.
                        if (!dealno.Contains(sheetNo))
                        {
                            string msg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", dealno, sheetNo);
                            MessageBox.Show(msg, RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(msg);
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("支付宝付款失败或被取消!", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                catch (System.Exception newEx)
                {
                    string msg = "支付宝支付异常：" + newEx.Message;
                    Gfunc.WriteErrorLog(msg);
                    MessageBox.Show(msg, RetailGlobal.AppTitle);
                    return false;
                }
            }
            else
            {
                FrmPayZfb frm = new FrmPayZfb(ZfbPayState.PayAmt, payAmt, sheetNo, "");
                frm.ShowDialog();
                if (!frm.IsCancel)
                {
                    payAmt = frm.ReturnMoney;
                }
                else
                {
                    MessageBox.Show("取消付款!", RetailGlobal.AppTitle);
                    return false;
                }
            }
            // Reached after a verified PayAli success or a completed FrmPayZfb dialog.
            return true;
        }

        /// <summary>
        /// Charges the member's stored-value card through the FrmPaySavCard dialog shown topmost;
        /// only an OK result counts as paid.
        /// </summary>
        private bool SavPay(decimal payAmt, string vipNo)
        {
            FrmPaySavCard frm = new FrmPaySavCard(SavPayState.PayAmt, payAmt, vipNo, null, payAmt, 0, true, true, null, null,null,null , false);
            frm.TopMost = true;
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Checks the EvmetorPay setup first, showing its message if invalid, then hands the amount
        /// to SPayBLL.SPay, which fills retmemo and payWay through ref.
        /// </summary>
        private bool PayByEvmetorPay(decimal payAmt, string sheetNo,
            ref string retmemo, ref string payWay)
        {
            EvmetorPay evmetorPay = new EvmetorPay();
            string msg = string.Empty;
            if (!evmetorPay.IsValid(ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return false;
            }

            return SPayBLL.SPay(null, "", new decimal(0),
                sheetNo, "", DateTime.Now, payAmt, PosSaleWay.Sale,
                 ref retmemo, ref payWay, "");
        }
        #endregion

        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            // Shows the selection as "[id]name", the format btnOk_Click checks for with its "]"
            // test.
            if (GetSaler() && !string.IsNullOrEmpty(_saleMan))
                tbSaleMan.Text= "[" + _saleMan + "]" + _saleName;
        }

        //获取营业员
        private bool GetSaler()
        {
            // tbSaleMan is read-only and disabled in the designer, so its text is empty or a
            // previous "[id]name" selection; both give an empty id for the lookup.
            string _Sale_man = tbSaleMan.Text;
            string _Sale_man_id = string.Empty;
            if (string.IsNullOrEmpty(_Sale_man) || _Sale_man.Contains("[") || _Sale_man.Contains("]"))
            {
                _Sale_man_id = "";
            }
            else
            {
                _Sale_man_id = _Sale_man.Replace("[", "").Replace("]", "");
            }
            DataTable dt = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, _Sale_man_id);
            // More than one match opens FrmSalerList for a choice, and cancelling keeps any
            // previous selection; one match is taken directly from columns 0 and 1 as id and name;
            // no match shows a message and clears the box.
            if (dt != null && dt.Rows.Count > 1)
            {
                FrmSalerList Flist = new FrmSalerList(dt);
                DialogResult DR = Flist.ShowDialog();
                if (DR == DialogResult.OK)
                {
                    _saleMan = Flist.SaleMan;
                    _saleName = Flist.SaleName;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (dt.Rows.Count == 1)
            {
                _saleMan = dt.Rows[0][0].ToString();
                _saleName = dt.Rows[0][1].ToString();
                return true;
            }
            else
            {
                MessageBox.Show("没有找到相关营业员信息或该营业员已被禁用，请重新输入！", RetailGlobal.AppTitle);
                tbSaleMan.Clear();
                tbSaleMan.Focus();
                return false;
            }
        }

        private void FrmTendRecharge_Load(object sender, EventArgs e)
        {
        }

        private void FrmTendRecharge_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form when one has been set.
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }
    }
}
