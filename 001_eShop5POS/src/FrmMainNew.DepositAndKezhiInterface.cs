/*
 * Adds deposit collection and deposit lookup, a toggle that hides printing, the members of the
 * Kezhi IFrmMain interface, and the touch-screen class panels to the main sales form.
 * DepositCollect runs a chain of guard checks, opens FrmDepositCollect, saves the order and a
 * one-row pay table to the server, saves a local pay flow, and prints a slip. The interface
 * members wrap the form's own lists and fields as Kezhi types, and PrintPayInfo reloads a stored
 * bill by flow number and prints it through the normal receipt routines. The class panels work as
 * a chain: a big-class click loads a page of small classes or items, and a small-class click loads
 * items. Both panels rely on the class number held in plClsBig.Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using eShop5POS.MODEL;
using eShop5POS.WebServicePosInfo;
using EVMETOR.Common;
using EVMETOR.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;
using t_rm_vip_info = EVMETOR.MODEL.t_rm_vip_info;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        /// <summary>
        /// Guards run in a fixed order: server connection, return mode, training mode, pay state,
        /// then an empty sale list. Only after all of them pass does the deposit dialog open, so a
        /// deposit is never mixed into a sale that is in progress.
        /// </summary>
        public void DepositCollect()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                this._needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (this.CurSaleWay == PosSaleWay.Return)
            {
                this._needSpecial = false;
                MessageBox.Show("退货状态下订金收取不可用！", RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                this._needSpecial = false;
                MessageBox.Show("订金收取在培训模式下不可用", RetailGlobal.AppTitle);
                return;
            }
            // Taken together, the two tests stop only when the form is in PAY state. Unlike the
            // other exits, this one leaves _needSpecial as it is.
            if (this._posState != PosOpState.PLU && this._posState == PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }
            // A deposit is recorded as its own flow number. It is refused while bindingSaleFlow
            // holds any line.
            bool hasSaleItems = this.bindingSaleFlow.Count > 0;
            if (hasSaleItems)
            {
                this._needSpecial = false;
                MessageBox.Show("已有商品在销售，不能订金收取操作！", RetailGlobal.AppTitle);
                return;
            }
            FrmDepositCollect frmDepositCollect = new FrmDepositCollect(false, "");
            DialogResult dialogResult = frmDepositCollect.ShowDialog();
            bool confirmed = dialogResult == DialogResult.OK;
            // Cancelling the dialog returns without saving or printing anything.
            if (confirmed)
            {
                t_rm_salespe_info order = new t_rm_salespe_info();
                order = frmDepositCollect.CusOrder;
                // The dialog's chosen pay way is kept in payWay before the order is marked "DJ".
                // The order goes to the server as a deposit, while the pay row and the local pay
                // flow still carry the real pay way.
                string payWay = order.pay_way;
                order.pay_way = "DJ";
                bool saved = true;
                // This flow number is shared by the server pay row, the local pay flow and the
                // printed slip, which ties the three records together.
                string random_flow_no = Gfunc.GetFlowNo();
                // The table holds exactly one pay row. Sale and pay amounts are both the order
                // total, in RMB at rate 1.00, with flow_id 1 and sell way "A". TradeNo and PayCard
                // from the dialog go into other1 and pay_card.
                DataTable mTable = new DataTable("");
                mTable.Columns.Add(new DataColumn("flow_id"));
                mTable.Columns.Add(new DataColumn("flow_no"));
                mTable.Columns.Add(new DataColumn("branch_no"));
                mTable.Columns.Add(new DataColumn("sell_way"));
                mTable.Columns.Add(new DataColumn("sale_amount"));
                mTable.Columns.Add(new DataColumn("pay_way"));
                mTable.Columns.Add(new DataColumn("coin_no"));
                mTable.Columns.Add(new DataColumn("coin_rate"));
                mTable.Columns.Add(new DataColumn("pay_amount"));
                mTable.Columns.Add(new DataColumn("oper_date"));
                mTable.Columns.Add(new DataColumn("oper_id"));
                mTable.Columns.Add(new DataColumn("counter_no"));
                mTable.Columns.Add(new DataColumn("sale_man"));
                mTable.Columns.Add(new DataColumn("cashier_no"));
                mTable.Columns.Add(new DataColumn("memo"));
                mTable.Columns.Add(new DataColumn("pay_flag"));
                mTable.Columns.Add(new DataColumn("com_flag"));
                mTable.Columns.Add(new DataColumn("other1"));
                mTable.Columns.Add(new DataColumn("pay_card"));
                DataRow dataRow = mTable.NewRow();
                dataRow["flow_id"] = 1;
                dataRow["flow_no"] = random_flow_no;
                dataRow["branch_no"] = RetailGlobal.StoreNo.Trim();
                dataRow["sell_way"] = "A";
                dataRow["sale_amount"] = order.sale_amt;
                dataRow["pay_way"] = payWay;
                dataRow["coin_no"] = "RMB";
                dataRow["coin_rate"] = 1.00m;
                dataRow["pay_amount"] = order.sale_amt;
                dataRow["oper_date"] = RetailGlobal.Bll.GetOperDataTime();
                dataRow["oper_id"] = RetailGlobal.CashierNo.Trim();
                dataRow["counter_no"] = RetailGlobal.CounterNo.Trim();
                dataRow["sale_man"] = RetailGlobal.SaleMan.Trim();
                dataRow["cashier_no"] = RetailGlobal.CashierNo.Trim();
                dataRow["memo"] = "#订金收取";
                dataRow["pay_flag"] = 1;
                dataRow["com_flag"] = 1;
                dataRow["other1"] = frmDepositCollect.TradeNo;
                dataRow["pay_card"] = frmDepositCollect.PayCard;
                mTable.Rows.Add(dataRow);
                mTable.TableName = "DepositCollect";
                // When the server save returns false, the method ends silently: no local pay flow
                // is written, SetFlowNo is not called and nothing is printed.
                saved = RetailGlobal.ServerBll.SaveDepositCollect(order, mTable);
                bool isSaved = saved;
                if (isSaved)
                {
                    t_rm_payflow payFlow = new t_rm_payflow();
                    payFlow.rdm_no = Gfunc.GetRandNo();
                    payFlow.flow_no = random_flow_no;
                    payFlow.flow_id = 1m;
                    // The local flow takes its branch from BranchNo, while the server row above
                    // used StoreNo.
                    payFlow.branch_no = RetailGlobal.BranchNo.Trim();
                    payFlow.counter_no = RetailGlobal.CounterNo.Trim();
                    payFlow.sale_man = RetailGlobal.SaleMan.Trim();
                    payFlow.oper_id = RetailGlobal.CashierNo.Trim();
                    payFlow.sell_way = 'A';
                    payFlow.pay_way = payWay;
                    payFlow.coin_rate = 1.00m;
                    payFlow.sale_amount = order.sale_amt;
                    payFlow.pay_amount = order.sale_amt;
                    payFlow.card_id = "";
                    payFlow.vip_no = "";
                    payFlow.memo = "#订金收取";
                    payFlow.oper_date = RetailGlobal.Bll.GetOperDataTime();
                    RetailGlobal.Bll.SaveDepositCollect(payFlow);
                    payFlow = null;
                    // SetFlowNo runs only after both saves, so the flow number from GetFlowNo is
                    // reached again only on a successful deposit.
                    Gfunc.SetFlowNo();
                    List<string> headerLines = new List<string>();
                    List<string> bodyLines = new List<string>();
                    string amountText = order.sale_amt.ToString(RetailGlobal.PosSaleAmtPoint);
                    string branchLine = "分店：" + RetailGlobal.BranchName;
                    string cashierLine = "收银员：" + RetailGlobal.CashierName;
                    // The trailing CRLF leaves a blank line after the date in the header block.
                    string dateLine = RetailGlobal.DefDateTime.ToString("yyyy.MM.dd HH:mm") + "\r\n";
                    string depositLine = "订金收取：";
                    // The pad width is PrtLen minus the byte counts of the label and the amount
                    // under the system ANSI encoding. For example, with PrtLen 32, a 10-byte label
                    // and "12.50" (5 bytes), the width is 17, so PadLeft puts 12 spaces before the
                    // amount. If the width falls below zero, PadLeft throws
                    // ArgumentOutOfRangeException.
                    depositLine += amountText.PadLeft(RetailGlobal.PrtLen - Encoding.Default.GetByteCount(depositLine) - Encoding.Default.GetByteCount(amountText), ' ');
                    headerLines.Add(branchLine + "   " + cashierLine);
                    headerLines.Add(random_flow_no);
                    headerLines.Add(dateLine);
                    bodyLines.Add(depositLine);
                    bodyLines.Add("客户编码:" + order.temp_cust_no);
                    bodyLines.Add("客户名称:" + order.cust_name);
                    bodyLines.Add("客户电话:" + order.cust_tel);
                    bodyLines.Add("联系人:" + order.cust_man);
                    bodyLines.Add("客户备注1:" + order.cust_other1);
                    bodyLines.Add("客户备注2:" + order.cust_other2);
                    // When a printer name is set and the balance factory returns a PC-balance
                    // object, that object prints the slip through FJYPrint and the method returns.
                    // Otherwise the slip goes through RetailGlobal.PosPrinter.
                    var bllBase = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName))
                    {
                        if (bllBase != null)
                        {
                            if (bllBase._isPCBalance)
                            {
                                ((eShop5POS.Commen.IPCPrinterCashDrawerBase)(object)bllBase).FJYPrint(random_flow_no, headerLines, bodyLines);
                                return;
                            }
                        }
                    }
                    // The printer must be opened before the buffered lines are cleared, filled and
                    // sent, and closed afterwards. Gfunc builds the slip as header, then the FJY
                    // body, then SendToPrint.
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    Gfunc.ListWinPrtStrClear();
                    Gfunc.PrintHeader(random_flow_no, false);
                    Gfunc.PrintFJYAtOnce(headerLines, bodyLines);
                    Gfunc.SendToPrint(true);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
            }
        }

        /// <summary>
        /// Lookup needs the server as well, so it repeats the connection check before the query
        /// dialog opens.
        /// </summary>
        public void DepositQuery()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            var form = new FrmDepositQuery();
            form.ShowDialog();
        }

        /// <summary>
        /// Toggles IsVeilPrint. Turning hiding on asks for confirmation, and answering No leaves
        /// the flag false.
        /// </summary>
        public void FunKeyVEL()
        {
            if (!IsVeilPrint)
            {
                _needSpecial = false;
                if (MessageBox.Show("确定要屏蔽打印功能吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    IsVeilPrint = true;
                    ShowMessage("已屏蔽打印功能");
                    return;
                }
            }
            else
            {
                // When print-at-once is used with a Windows printer, lines collected in
                // _listWinPrtStr while printing was hidden are discarded here rather than printed
                // later.
                if (RetailGlobal.IsPrintAtOnce && RetailGlobal.PosPrinter.IsWindowPrinter)
                {
                    _listWinPrtStr.Clear();
                }
                IsVeilPrint = false;
                ShowMessage("已取消屏蔽打印功能");
            }
        }

        /// <summary>
        /// Explicit interface members hand the form's own RetInfo and VipInfo to Kezhi under the
        /// interface types.
        /// </summary>
        EVMETOR.ESHOP5.Kezhi.It_rm_ret_info EVMETOR.ESHOP5.Kezhi.IFrmMain.RetInfo
        {
            get
            {
                return this.RetInfo;
            }
        }

        /// <summary>
        /// The cast turns the PosSaleWay value into a char using its numeric value.
        /// </summary>
        public char GetCurSaleWay()
        {
            return (char)this.CurSaleWay;
        }

        /// <summary>
        /// Exposes the PosState value as its underlying int, so Kezhi can compare states without
        /// using PosOpState.
        /// </summary>
        public int GetPosState()
        {
            return (int)this.PosState;
        }

        /// <summary>
        /// Each read converts _listSaleFlow to the Kezhi interface type through
        /// ExtensionMethod.Get. The result reflects the list at the moment it is read.
        /// </summary>
        List<EVMETOR.ESHOP5.Kezhi.It_rm_saleflow> EVMETOR.ESHOP5.Kezhi.IFrmMain.ListSaleFlow
        {
            get
            {
                return EVMETOR.ESHOP5.Kezhi.ExtensionMethod.Get<t_rm_saleflow, EVMETOR.ESHOP5.Kezhi.It_rm_saleflow>(this._listSaleFlow);
            }
        }

        List<EVMETOR.ESHOP5.Kezhi.It_rm_payflow> EVMETOR.ESHOP5.Kezhi.IFrmMain.ListPayFlow
        {
            get
            {
                return EVMETOR.ESHOP5.Kezhi.ExtensionMethod.Get<t_rm_payflow, EVMETOR.ESHOP5.Kezhi.It_rm_payflow>(this._listPayFlow);
            }
        }

        EVMETOR.ESHOP5.Kezhi.It_rm_vip_info EVMETOR.ESHOP5.Kezhi.IFrmMain.VipInfo
        {
            get
            {
                return this.VipInfo;
            }
        }

        /// <summary>
        /// Lets Kezhi build print lines with the POS's own PrintString type without referring to it
        /// directly.
        /// </summary>
        public EVMETOR.ESHOP5.Kezhi.IKezhiPrintString CreatePrintStringHandler(string prtSrt)
        {
            return new PrintString(prtSrt);
        }

        public EVMETOR.ESHOP5.Kezhi.It_rm_saleflow CreateSaleFlow()
        {
            return new t_rm_saleflow();
        }

        /// <summary>
        /// Clear and Add are split so that callers can replace the class discounts by clearing
        /// first and then adding.
        /// </summary>
        public void ClearVipTypeClsDiscount()
        {
            this.VipTypeClsDiscount.Clear();
        }

        /// <summary>
        /// The incoming list is converted to t_rm_vip_cls_discount. It is appended only when it is
        /// non-null and non-empty. Nothing is removed here, so repeated calls without
        /// ClearVipTypeClsDiscount add to the existing entries.
        /// </summary>
        public void AddVipTypeClsDiscount(List<EVMETOR.ESHOP5.Kezhi.It_rm_vip_cls_discount> clsDis)
        {
            List<t_rm_vip_cls_discount> list = EVMETOR.ESHOP5.Kezhi.ExtensionMethod.Convert<t_rm_vip_cls_discount, EVMETOR.ESHOP5.Kezhi.It_rm_vip_cls_discount>(clsDis);
            bool hasItems = list != null && list.Count > 0;
            if (hasItems)
            {
                this.VipTypeClsDiscount.AddRange(list.ToArray());
            }
        }

        public void ClearVipDayClsDiscount()
        {
            this.VipDayClsDiscount.Clear();
        }

        /// <summary>
        /// Same rule as the type discounts: convert, then append only a non-empty list, without
        /// clearing.
        /// </summary>
        public void AddVipDayClsDiscount(List<EVMETOR.ESHOP5.Kezhi.It_rm_vipday_itemcls> clsDis)
        {
            List<t_rm_vipday_itemcls> list = EVMETOR.ESHOP5.Kezhi.ExtensionMethod.Convert<t_rm_vipday_itemcls, EVMETOR.ESHOP5.Kezhi.It_rm_vipday_itemcls>(clsDis);
            bool hasItems = list != null && list.Count > 0;
            if (hasItems)
            {
                this.VipDayClsDiscount.AddRange(list.ToArray());
            }
        }

        /// <summary>
        /// Returns the form itself, so Kezhi code can reach the IFrmMain members through this
        /// property.
        /// </summary>
        public EVMETOR.ESHOP5.Kezhi.IFrmMain KezhiMain
        {
            get
            {
                return this;
            }
        }

        public EVMETOR.ESHOP5.Kezhi.It_rm_payflow CreatePayFlow()
        {
            return new t_rm_payflow();
        }

        /// <summary>
        /// Only the IsKezhiDelivery flag counts as the add-on's printer.
        /// </summary>
        bool EVMETOR.ESHOP5.Kezhi.IFrmMain.IsKezhiPrinter(EVMETOR.ESHOP5.Kezhi.KezhiPrinterFlag printerFlag)
        {
            // The flag is compared with IsKezhiDelivery, and any other flag value yields false.
            bool isDelivery = printerFlag == EVMETOR.ESHOP5.Kezhi.KezhiPrinterFlag.IsKezhiDelivery;
            bool result;
            if (isDelivery)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reprints a stored bill for Kezhi. The bill named by printer.FlowNo is loaded into the
        /// sale and pay bindings, the form is put in LOOK state, and the bill goes through the same
        /// header, item, pay and footer routines as a normal receipt. Failures are reported through
        /// printer.Message and printer.Success instead of dialogs.
        /// </summary>
        bool EVMETOR.ESHOP5.Kezhi.IFrmMain.PrintPayInfo(EVMETOR.ESHOP5.Kezhi.KezhiPrinterDTO printer)
        {
            bool result = false;
            try
            {
                this.ShowMessage("正在准备打印客至自提单据......");
                // IsKezhiDelivery stays set only while this method runs; the finally block clears
                // it again.
                this.IsKezhiDelivery = (printer.PringFlag == EVMETOR.ESHOP5.Kezhi.KezhiPrinterFlag.IsKezhiDelivery);
                this._lookBillFlowNo = printer.FlowNo;
                this._bIsPrintAgaint = false;
                // Both lists are loaded by StoreNo and LookBillFlowNo, which was just set from
                // printer.FlowNo.
                this._listSaleFlow = RetailGlobal.Bll.GetListSaleFlow(RetailGlobal.StoreNo, this.LookBillFlowNo);
                this._listPayFlow = RetailGlobal.Bll.GetListPayFlow(RetailGlobal.StoreNo, this.LookBillFlowNo);
                string sale_man = string.Empty;
                // The loop keeps overwriting sale_man, so the salesperson of the last sale line is
                // the one used. A blank value leaves the current salesperson unchanged.
                foreach (t_rm_saleflow saleFlow in this._listSaleFlow)
                {
                    sale_man = saleFlow.sale_man;
                }
                bool hasSaleMan = !string.IsNullOrWhiteSpace(sale_man);
                if (hasSaleMan)
                {
                    RetailGlobal.SaleMan = sale_man;
                    this.SetSaleMan();
                }
                // For each line up to and including the first 'A' line, a card id (when the server
                // is connected) triggers a member lookup. The member's pay points, remaining
                // points and points for this flow are then loaded. A null or unparsable server
                // value leaves the point at 0.
                foreach (t_rm_saleflow flow in this._listSaleFlow)
                {
                    bool isVipCard = !string.IsNullOrEmpty(flow.card_id) && RetailGlobal.IsConnectonServer;
                    if (isVipCard)
                    {
                        var card_id = flow.card_id;
                        int vipType = 0;
                        var vipdctType = RetailGlobal.VipdctType;
                        t_rm_vip_info vipInfo = eShop5POS.Commen.CommonMethod.GetVipInfo(card_id, vipType, vipdctType);
                        bool vipFound = vipInfo != null;
                        if (vipFound)
                        {
                            this._vipInfo = vipInfo;
                            this._vipSaleState = true;
                            decimal payPoint = 0m;
                            object vipPayPoint = RetailGlobal.ServerBll.GetVipPayPoint(this._lookBillFlowNo, flow.branch_no, flow.card_id);
                            bool hasPayPoint = vipPayPoint != null;
                            if (hasPayPoint)
                            {
                                decimal.TryParse(vipPayPoint.ToString(), out payPoint);
                            }
                            this._vipCurPoint = payPoint;
                            decimal remainPoint = 0m;
                            object vipPayRemainPoint = RetailGlobal.ServerBll.GetVipPayRemainPoint(this._lookBillFlowNo, flow.branch_no, flow.card_id);
                            bool hasRemainPoint = vipPayRemainPoint != null;
                            if (hasRemainPoint)
                            {
                                decimal.TryParse(vipPayRemainPoint.ToString(), out remainPoint);
                            }
                            this._vipRePrintRemainPoint = remainPoint;
                            decimal vipPoint = 0m;
                            object vipVpoint = RetailGlobal.ServerBll.GetVipPVpoint(this._lookBillFlowNo, flow.branch_no, flow.card_id);
                            bool hasVipPoint = vipVpoint != null;
                            if (hasVipPoint)
                            {
                                decimal.TryParse(vipVpoint.ToString(), out vipPoint);
                            }
                            this._vipCurVipPoint = vipPoint;
                        }
                    }
                    // The first 'A' line ends the loop with sale mode. A 'B' line sets return mode
                    // but the loop carries on, so a later 'A' line still wins. For example, lines
                    // B, A give Sale; lines B, B give Return.
                    bool isSale = flow.sell_way == 'A';
                    if (isSale)
                    {
                        this._curSaleWay = PosSaleWay.Sale;
                        break;
                    }
                    bool isReturn = flow.sell_way == 'B';
                    if (isReturn)
                    {
                        this._curSaleWay = PosSaleWay.Return;
                    }
                }
                this.bindingSaleFlow.DataSource = this._listSaleFlow;
                this.bindingPayFlow.DataSource = this._listPayFlow;
                this.bindingSaleFlow.ResetBindings(false);
                this.bindingPayFlow.ResetBindings(false);
                // A bill with no sale lines or no pay lines is not printed: both bindings are
                // cleared and false is returned. The finally block still restores the salesperson
                // and flags.
                bool isEmpty = this.bindingSaleFlow.Count == 0 || this.bindingPayFlow.Count == 0;
                if (isEmpty)
                {
                    this.ShowMessage(Language.GetString("#0189"));
                    this.bindingPayFlow.Clear();
                    this.bindingSaleFlow.Clear();
                    printer.Message = "打印商品明细为空";
                    printer.Success = false;
                    return false;
                }
                // The positions are moved to the last rows before SetTotalAmt runs, which matches
                // how a finished bill is shown.
                this._posState = PosOpState.LOOK;
                this.bindingSaleFlow.Position = this.bindingSaleFlow.Count - 1;
                this.bindingPayFlow.Position = this.bindingPayFlow.Count - 1;
                this.SetTotalAmt();
                var bllBase = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);
                // The same PC-balance test as the deposit slip decides which printer object is
                // opened here and which one closes it at the end. The choice is held in print so
                // that open and close stay paired.
                var print = !string.IsNullOrEmpty(RetailGlobal.PrinterName) && bllBase != null && bllBase._isPCBalance;
                if (print)
                {
                    ((eShop5POS.Commen.IPCPrinterCashDrawerBase)(object)bllBase).OpenPrinter();
                }
                else
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                }
                // With advance title printing, a title not yet printed is fed, cut and printed
                // ahead of the header, and _bIsPrintTitle marks it as done.
                if (RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                {
                    RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                    RetailGlobal.PosPrinter.PrintCut();
                    RetailGlobal.PosPrinter.HeaderEmptyLine();
                    this.PrintTitle(true);
                    this._bIsPrintTitle = true;
                }
                if (!this._bIsPrintHeader)
                {
                    if (!this._bIsPrintTitle)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                    }
                    result = this.PrintHeader(this._listSaleFlow, this._listPayFlow, true);
                    this._bIsPrintHeader = true;
                }
                // Each step overwrites result, so only the PrintFooter outcome reaches
                // printer.Success.
                result = this.PrintSaleItem(this._listSaleFlow);
                result = this.PrintPayInfo(this._listPayFlow, this._listSaleFlow, false, false);
                result = this.PrintFooter(true);
                RetailGlobal.PosPrinter.FooterEmptyLine();
                // With advance title printing, the title for the next receipt is printed right
                // after this one's footer.
                if (RetailGlobal.IsAdvancePrintTitle)
                {
                    RetailGlobal.PosPrinter.HeaderEmptyLine();
                    this.PrintTitle(true);
                    this._bIsPrintTitle = true;
                }
                if (print)
                {
                    ((eShop5POS.Commen.IPCPrinterCashDrawerBase)(object)bllBase).StartPrintAndClose();
                }
                else
                {
                    RetailGlobal.PosPrinter.PrintCut();
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
            }
            catch (Exception ex)
            {
                // Any exception during loading or printing is stored in printer.ExMessage and
                // reported as a failed print. The finally block still runs.
                printer.ExMessage = ex;
                printer.Message = "打印出错";
                printer.Success = false;
                return false;
            }
            finally
            {
                // Runs on every exit, including the early empty-bill return. It clears the reprint
                // and delivery flags, sets the salesperson to the fixed value "9999" and shows the
                // end message.
                this._bIsPrintAgaint = false;
                this.IsKezhiDelivery = false;
                RetailGlobal.SaleMan = "9999";
                this.SetSaleMan();
                this.ShowMessage("打印客至自提单据结束......");
            }
            printer.Success = result;
            return result;
        }

        /// <summary>
        /// Clears the Kezhi member and refreshes both the member sale state and the screen, so the
        /// form no longer shows member pricing.
        /// </summary>
        public void ClearMemberKezhi()
        {
            this.MemberKeZhi = null;
            this.SetKeZhiMemberSaleState(null);
            this.SetScreenForKeZhiMember();
        }

        /// <summary>
        /// Each call adds the click and paint handlers again, so a second call would make each
        /// click run its handler twice. Colours are copied from RetailGlobal, and the fonts are
        /// replaced only when a size or custom fonts are configured.
        /// </summary>
        public void InitDish()
        {
            this.btnClsBigUp.Click += this.btnTouchScreenForBigCls_Click;
            this.btnClsBigUp.Paint += this.btnClsSmallLeft_Paint;
            this.btnClsBigDown.Click += this.btnTouchScreenForBigCls_Click;
            this.btnClsSmallLeft.Click += this.btnTouchScreenForSmallCls_Click;
            this.btnClsSmallLeft.Paint += this.btnClsSmallLeft_Paint;
            this.btnClsSmallRight.Click += this.btnTouchScreenForSmallCls_Click;
            this._itemColor = RetailGlobal.ItemColor;
            this._itemColorOS = RetailGlobal.ItemColor;
            this._clsColor = RetailGlobal.ItemClsColor;
            // A positive LSaleFontSize sets the grid font. A later custom-font branch can still
            // replace it.
            bool hasSaleFontSize = RetailGlobal.LSaleFontSize > 0;
            if (hasSaleFontSize)
            {
                this._gridFont = new Font("微软雅黑", (float)RetailGlobal.LSaleFontSize, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            }
            // When ItemDefault is off, class and grid font sizes are read from the local "pos"
            // settings in InitFile, with the default fonts' sizes as fallbacks. Item name and
            // price fonts use ItemFontSize.
            bool customFont = !RetailGlobal.ItemDefault;
            if (customFont)
            {
                float fontSize = (float)(decimal)SIString.TryDec(Gfunc.GetLocalSysParam("pos", "pos_rc_fontsize", eShop5POS.Commen.GDefaultParam._DefaultClsFont.Size.ToString(), RetailGlobal.InitFile));
                this._myClsFont = new Font(eShop5POS.Commen.GDefaultParam._DefaultClsFont.FontFamily.Name, fontSize, eShop5POS.Commen.GDefaultParam._DefaultClsFont.Style);
                fontSize = (float)(decimal)SIString.TryDec(Gfunc.GetLocalSysParam("pos", "pos_ls_fontsize", eShop5POS.Commen.GDefaultParam._DefaultGridFont.Size.ToString(), RetailGlobal.InitFile));
                this._gridFont = new Font(eShop5POS.Commen.GDefaultParam._DefaultGridFont.FontFamily.Name, fontSize, eShop5POS.Commen.GDefaultParam._DefaultGridFont.Style);
                this._myButtonFont = new Font(eShop5POS.Commen.GDefaultParam._DefaultItemNameFont.FontFamily.Name, (float)RetailGlobal.ItemFontSize, eShop5POS.Commen.GDefaultParam._DefaultItemNameFont.Style);
                fontSize = (float)(decimal)SIString.TryDec(Gfunc.GetLocalSysParam("pos", "pos_ri_fontsize", eShop5POS.Commen.GDefaultParam._DefaultItemPriceFont.Size.ToString(), RetailGlobal.InitFile));
                this._myPriceButtonFont = new Font(eShop5POS.Commen.GDefaultParam._DefaultItemPriceFont.FontFamily.Name, (float)RetailGlobal.ItemFontSize, eShop5POS.Commen.GDefaultParam._DefaultItemPriceFont.Style);
                this._itemColor = RetailGlobal.ItemColor;
                this._itemColorOS = RetailGlobal.ItemColor;
                this._clsColor = RetailGlobal.ItemClsColor;
            }
        }

        /// <summary>
        /// Fills plClsBig with as many hidden placeholder labels as fit across its width; a later
        /// page load fills them in. Returns false, leaving the panel untouched, when not even one
        /// fits.
        /// </summary>
        private bool InitTouchScreenForClsBig()
        {
            // Integer division sets the slot count. For example, a width of 600 with buttons of 80
            // and a spacing of 10 gives 600 / 90 = 6 labels. A zero divisor would throw
            // DivideByZeroException.
            this._bigClsNum = this.plClsBig.Width / (this.btnClsBigDown.Width + this._spaceLen);
            bool hasButtons = this._bigClsNum > 0;
            if (hasButtons)
            {
                this.plClsBig.Controls.Clear();
                for (int i = 0; i < this._bigClsNum; i++)
                {
                    Label label = new Label();
                    label.BackColor = Color.Transparent;
                    label.Font = this._myClsFont;
                    label.ForeColor = Color.FromArgb(73, 76, 79);
                    label.Width = this.btnClsBigDown.Width;
                    label.Height = this.btnClsBigUp.Height - 4;
                    // Label i sits at x = i × (button width + spacing), so with 80 and 10 the
                    // labels start at 0, 90, 180, and so on.
                    label.Location = new Point(this.btnClsBigDown.Width * i + this._spaceLen * i, 2);
                    label.Text = "大类" + i.ToString();
                    label.Click += this.btnTouchScreenForBigCls_Click;
                    label.Visible = false;
                    label.BackColor = Color.Transparent;
                    label.TextAlign = ContentAlignment.MiddleCenter;
                    label.Paint += this.btnClsSmallLeft_Paint;
                    this.plClsBig.Controls.Add(label);
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tags decide the action: the two page tags move the big-class page back or forward, and
        /// any other non-empty tag is a class number that becomes the selection. Labels without a
        /// label sender, without a tag or with an empty tag do nothing.
        /// </summary>
        private void btnTouchScreenForBigCls_Click(object sender, EventArgs e)
        {
            this._searchflag = false;
            Label label = sender as Label;
            bool noLabel = label == null;
            if (!noLabel)
            {
                bool noTag = label.Tag == null;
                if (!noTag)
                {
                    string tag = SIString.TryStr(label.Tag).Trim();
                    bool isPriorPage = tag == "BigCls&PriorPage";
                    if (isPriorPage)
                    {
                        this.ClsBigPage(false, false);
                    }
                    else
                    {
                        bool isNextPage = tag == "BigCls&NextPage";
                        if (isNextPage)
                        {
                            this.ClsBigPage(true, false);
                        }
                        else
                        {
                            bool isEmpty = tag == string.Empty;
                            if (!isEmpty)
                            {
                                // plClsBig.Tag must be set before small classes load, because
                                // ClsSmallPage reads the selected big class from it.
                                this.plClsBig.Tag = tag;
                                // Every label is reset to the plain colour at Top 0 before the
                                // clicked one is highlighted and dropped by one pixel, so only one
                                // label shows as selected.
                                foreach (object obj in this.plClsBig.Controls)
                                {
                                    Control control = (Control)obj;
                                    bool isLabel = control is Label;
                                    if (isLabel)
                                    {
                                        ((Label)control).ForeColor = Color.FromArgb(73, 76, 79);
                                        ((Label)control).BackColor = Color.Transparent;
                                        ((Label)control).Top = 0;
                                    }
                                }
                                label.ForeColor = Color.White;
                                label.BackColor = this._clsColor;
                                label.Top = 1;
                                this.btnClsSmallLeft_Paint(sender, new PaintEventArgs(this.CreateGraphics(), new Rectangle(label.Location.X, label.Location.Y, label.Width, label.Height)));
                                // When ClsShowType is "1", items for the class are shown directly.
                                // Otherwise the first page of its small classes is loaded, and
                                // that load selects a small class in turn.
                                bool showItemsDirectly = RetailGlobal.ClsShowType == "1";
                                if (showItemsDirectly)
                                {
                                    bool paged = this.ItemPage(true, true, 2);
                                    if (paged)
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    this.ClsSmallPage(true, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads a page of big classes and then selects the first one by simulating its click.
        /// isFirst starts from an empty key. Otherwise the key comes from the label returned by
        /// GetPanelButton in the paging direction, or from the last label when that is null. Every
        /// path returns false.
        /// </summary>
        private bool ClsBigPage(bool isNextPage, bool isFirst)
        {
            string lastTag = string.Empty;
            bool notFirst = !isFirst;
            if (notFirst)
            {
                Label panelButton = this.GetPanelButton(this.plClsBig, isNextPage);
                // A missing button, or a panel with no controls at all, ends paging without a
                // query.
                bool useLast = panelButton == null && this.plClsBig.Controls.Count > 0;
                if (useLast)
                {
                    panelButton = (this.plClsBig.Controls[this.plClsBig.Controls.Count - 1] as Label);
                }
                bool noTag = panelButton == null || panelButton.Tag == null;
                if (noTag)
                {
                    return false;
                }
                lastTag = SIString.TryStr(panelButton.Tag).Trim();
            }
            // The query asks for at most _bigClsNum rows after or before lastTag. An empty result
            // leaves the current labels unchanged.
            DataTable bigClsPage = RetailGlobal.Bll.GetBigClsPage(lastTag, this._bigClsNum, isNextPage);
            bool hasRows = bigClsPage.Rows.Count > 0;
            if (hasRows)
            {
                this.SetTouchScreen(this.plClsBig, bigClsPage, "item_clsno", "item_clsname", 0);
            }
            else
            {
                return false;
            }
            bool noControls = this.plClsBig.Controls.Count <= 0;
            if (noControls)
            {
                return false;
            }
            // The first label's tag must be non-empty before it is clicked. Clicking it resets
            // Tag-based selection and cascades into the small-class or item load.
            string firstTag = SIString.TryStr((this.plClsBig.Controls[0] as Label).Tag).Trim();
            bool isEmpty = firstTag == string.Empty;
            if (isEmpty)
            {
                return false;
            }
            this.btnTouchScreenForBigCls_Click(this.plClsBig.Controls[0] as Label, null);
            return false;
        }

        /// <summary>
        /// Builds the small-class placeholder labels the same way as the big-class panel: the count
        /// is width over button width plus spacing, and each label starts hidden. Returns false
        /// when none fit.
        /// </summary>
        private bool InitTouchScreenForClsSmall()
        {
            this._smallClsNum = this.plClsSmall.Width / (this.btnClsSmallRight.Width + this._spaceLen);
            this.plClsSmall.BackColor = Color.Transparent;
            bool hasButtons = this._smallClsNum > 0;
            if (hasButtons)
            {
                this.plClsSmall.Controls.Clear();
                for (int i = 0; i < this._smallClsNum; i++)
                {
                    Label label = new Label();
                    label.Width = this.btnClsSmallRight.Width;
                    label.Height = this.btnClsSmallLeft.Height - 2;
                    label.Location = new Point(this.btnClsSmallRight.Width * i + this._spaceLen * i, 1);
                    label.Font = this._myClsFont;
                    label.ForeColor = Color.FromArgb(73, 76, 79);
                    label.Text = "小类" + i.ToString();
                    label.Click += this.btnTouchScreenForSmallCls_Click;
                    label.Visible = false;
                    label.BackColor = Color.Transparent;
                    label.TextAlign = ContentAlignment.MiddleCenter;
                    label.Paint += this.btnClsSmallLeft_Paint;
                    this.plClsSmall.Controls.Add(label);
                }
            }
            else
            {
                return false;
            }
            bool isDisplayCXItem = RetailGlobal.IsDisplayCXItem;
            if (isDisplayCXItem)
            {
                // With IsDisplayCXItem, one label is created beyond the count that page queries
                // ask for. For example, 7 labels give a count of 6, so 6 classes are requested per
                // page.
                this._smallClsNum--;
            }
            return true;
        }

        /// <summary>
        /// Works like the big-class click: page tags page, and a non-empty class tag is stored in
        /// plClsBig's small counterpart, highlighted and used to load the first item page. The
        /// result of ItemPage is not used.
        /// </summary>
        private void btnTouchScreenForSmallCls_Click(object sender, EventArgs e)
        {
            this._searchflag = false;
            Label label = sender as Label;
            bool noLabel = label == null;
            if (!noLabel)
            {
                bool noTag = label.Tag == null;
                if (!noTag)
                {
                    string tag = SIString.TryStr(label.Tag).Trim();
                    bool isPriorPage = tag == "SmallCls&PriorPage";
                    if (isPriorPage)
                    {
                        this.ClsSmallPage(false, false);
                    }
                    else
                    {
                        bool isNextPage = tag == "SmallCls&NextPage";
                        if (isNextPage)
                        {
                            this.ClsSmallPage(true, false);
                        }
                        else
                        {
                            bool isEmpty = tag == string.Empty;
                            if (!isEmpty)
                            {
                                // plClsSmall.Tag holds the selected small class, just as
                                // plClsBig.Tag holds the big one.
                                this.plClsSmall.Tag = tag;
                                foreach (object obj in this.plClsSmall.Controls)
                                {
                                    Control control = (Control)obj;
                                    bool isLabel = control is Label;
                                    if (isLabel)
                                    {
                                        ((Label)control).ForeColor = Color.FromArgb(73, 76, 79);
                                        ((Label)control).BackColor = Color.Transparent;
                                        ((Label)control).Top = 0;
                                    }
                                }
                                label.ForeColor = Color.White;
                                label.BackColor = this._clsColor;
                                label.Top = 1;
                                this.btnClsSmallLeft_Paint(sender, new PaintEventArgs(this.CreateGraphics(), new Rectangle(label.Location.X, label.Location.Y, label.Width, label.Height)));
                                this.ItemPage(true, true, 2);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads a page of small classes under the big class in plClsBig.Tag, then selects one by
        /// simulating its click. The paging key comes from GetPanelButton, or from the last label
        /// when that is null. A panel with no labels, or a key label without a tag, stops without a
        /// query. Every path returns false.
        /// </summary>
        private bool ClsSmallPage(bool isNextPage, bool isFirst)
        {
            string lastTag = string.Empty;
            bool notFirst = !isFirst;
            if (notFirst)
            {
                Label panelButton = this.GetPanelButton(this.plClsSmall, isNextPage);
                bool noButton = panelButton == null;
                if (noButton)
                {
                    bool hasControls = this.plClsSmall.Controls.Count > 0;
                    if (hasControls)
                    {
                        panelButton = (this.plClsSmall.Controls[this.plClsSmall.Controls.Count - 1] as Label);
                    }
                    else
                    {
                        return false;
                    }
                }
                bool noTag = panelButton.Tag == null;
                if (noTag)
                {
                    return false;
                }
                lastTag = SIString.TryStr(panelButton.Tag).Trim();
            }
            // The parent big class comes from plClsBig.Tag, so a big class must have been selected
            // before this runs.
            DataTable clsPage = RetailGlobal.Bll.GetClsPage(SIString.TryStr(this.plClsBig.Tag).Trim(), lastTag, this._smallClsNum, isNextPage);
            bool hasRows = clsPage.Rows.Count > 0;
            if (hasRows)
            {
                this.SetTouchScreen(this.plClsSmall, clsPage, "item_clsno", "item_clsname", 0);
            }
            else
            {
                return false;
            }
            bool noControls = this.plClsSmall.Controls.Count <= 0;
            if (noControls)
            {
                return false;
            }
            string tag = string.Empty;
            int index = 0;
            // Selects the first label whose tag is neither "Hot" nor "ZH". If all of them are, the
            // loop ends on the last label and that one is clicked. For example, tags Hot, ZH
            // select index 1 with tag "ZH", while tags Hot, 01 select index 1 with tag "01".
            for (int i = 0; i < this.plClsSmall.Controls.Count; i++)
            {
                index = i;
                tag = SIString.TryStr((this.plClsSmall.Controls[i] as Label).Tag).Trim();
                bool isNormalCls = tag != "Hot" && tag != "ZH";
                if (isNormalCls)
                {
                    break;
                }
            }
            // Only an empty tag on the chosen label stops the automatic click.
            bool isEmpty = tag == string.Empty;
            if (isEmpty)
            {
                return false;
            }
            this.btnTouchScreenForSmallCls_Click(this.plClsSmall.Controls[index] as Label, null);
            return false;
        }
    }
}
