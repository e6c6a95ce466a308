/*
 * Handles taking, refunding and looking up deposits at the till, and also covers stock checks and
 * custom painting and layout for the sale screen. Collecting and refunding follow the same path.
 * Precondition checks run first. A dialog then fills a customer order, and a one-row sale-flow
 * table goes to the server. A local pay-flow record mirrors it, the flow number advances, and a
 * receipt prints. That receipt goes either to a balance device's printer or to the POS printer.
 * The handlers share the form's _needSpecial flag, the sale-flow binding and the global retail
 * settings. The remaining handlers draw borders, tile backgrounds, size fonts and open VIP or
 * message windows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using eShop5POS.WebServicePosInfo;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using EVMETOR.Balance;
using System.IO;
using System.Data;


namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region Remark
        /// <summary>
        /// 备注:
        /// bindingSaleFlow：销售流水数据绑定
        /// </summary>
        #endregion

        #region 变量

        #region 非触摸界面到该方法
        public void DepositReturn()
        {
            // Refund of a collected deposit. The guards below run in order: server reachable, not
            // in return mode, not in training mode, not mid-payment, no items entered. Each one
            // ends the method before any dialog opens, and the server connection is tested first.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            //退货方式下不可用
            if (CurSaleWay == PosSaleWay.Return)
            {
                _needSpecial = false;
                MessageBox.Show("退货状态下订金返还不可用！", RetailGlobal.AppTitle);
                return;
            }
            //学习模式下不可用
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                MessageBox.Show("订金返还在培训模式下不可用", RetailGlobal.AppTitle);
                return;
            }
            // This condition is true only when the state is PAY, so the cashier gets a status
            // message instead of the refund dialog; every other state, PLU included, goes on.
            if ((_posState != PosOpState.PLU) && (_posState == PosOpState.PAY))
            {
                ShowMessage(Language.GetString("#0022")); return; //正在收银中不允许该操作
            }
            // Any line already in the sale-flow binding blocks the refund, so a deposit refund is
            // always its own receipt with no goods on it.
            bool blnHaveData = bindingSaleFlow.Count > 0 ? true : false;
            //如果已经录入销售数据，则不可用了
            if (blnHaveData)
            {
                _needSpecial = false;
                MessageBox.Show("已有商品在销售，不能订金返还操作！", RetailGlobal.AppTitle);
                return;
            }

            // The input dialog only collects the deposit number, which may be partial; the server
            // lookup below resolves it to one full number or rejects it.
            FrmRetInputFlowNo frmInput = new FrmRetInputFlowNo();
            _needSpecial = false;
            frmInput.ShowDialog();
            string flowNo = frmInput.FlowNo;
            //如果取消，则退出并给出提示
            if (!frmInput.IsCancel)
            {
                ShowMessage("订金返还操作取消");
                return;
            }
            // An empty number stops here, before any server query is made.
            if (flowNo == "")
            {
                ShowMessage("请输入正确的订金单号!");
                return;
            }
            //根据订金单号查询订金小票信息
            DataTable dt = RetailGlobal.ServerBll.GetDepositQuery(RetailGlobal.BranchNo, flowNo, "DJ");
            if (dt == null || dt.Rows.Count <= 0)
            {
                MessageBox.Show("请输入正确的订金单号!", RetailGlobal.AppTitle);
                return;
            }
            // More than one hit means the entered text matched several deposits, so the cashier
            // must type the number in full. Exactly one row lets the code replace the typed text
            // with that row's stored flow_no.
            if (dt.Rows.Count > 1)
            {
                MessageBox.Show("查询出有多条记录，请录入完整订金单号来返还订金", RetailGlobal.AppTitle);
                return;
            }
            flowNo = dt.Rows[0]["flow_no"].ToString();
            // Opening the collect dialog with true and the resolved number loads that deposit for
            // refunding; only an OK result leads on to saving.
            FrmDepositCollect frmCollect = new FrmDepositCollect(true, flowNo);
            DialogResult result = frmCollect.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Answering No returns with nothing saved and the flow number unchanged.
                DialogResult dr = MessageBox.Show("确认前请选择付款方式，确认是否已选择付款方式操作退款？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
                if (dr == DialogResult.No)
                {
                    return;
                }
                #region 收款指针
                t_rm_salespe_info cus_order = new t_rm_salespe_info();
                cus_order = frmCollect.CusOrder;
                // The tender chosen in the dialog is kept aside before the order's pay way is
                // overwritten. The sale-flow row and the local pay-flow record need the real
                // tender, while the saved order carries "RDJ".
                string pay_way = cus_order.pay_way;
                //为保存的时候用rdj当订金返还的付款方式
                cus_order.pay_way = "RDJ";
                bool ret = true;
                // The flow number read here is only advanced by Gfunc.SetFlowNo after a successful
                // save, so a failed save leaves the same number for the next receipt.
                string flow_no = Gfunc.GetFlowNo();
                // Every column is created untyped, so the decimal amount and the integer flags are
                // stored through the DataTable's conversion. The table is renamed "DepositCollect"
                // before it is sent.
                DataTable saleflow = new DataTable("");
                saleflow.Columns.Add(new DataColumn("flow_id"));
                saleflow.Columns.Add(new DataColumn("flow_no"));
                saleflow.Columns.Add(new DataColumn("branch_no"));
                saleflow.Columns.Add(new DataColumn("sell_way"));
                saleflow.Columns.Add(new DataColumn("sale_amount"));
                saleflow.Columns.Add(new DataColumn("pay_way"));
                saleflow.Columns.Add(new DataColumn("coin_no"));
                saleflow.Columns.Add(new DataColumn("coin_rate"));
                saleflow.Columns.Add(new DataColumn("pay_amount"));
                saleflow.Columns.Add(new DataColumn("oper_date"));
                saleflow.Columns.Add(new DataColumn("oper_id"));
                saleflow.Columns.Add(new DataColumn("counter_no"));
                saleflow.Columns.Add(new DataColumn("sale_man"));
                saleflow.Columns.Add(new DataColumn("cashier_no"));
                saleflow.Columns.Add(new DataColumn("memo"));
                saleflow.Columns.Add(new DataColumn("pay_flag"));
                saleflow.Columns.Add(new DataColumn("com_flag"));
                saleflow.Columns.Add(new DataColumn("other1"));
                saleflow.Columns.Add(new DataColumn("pay_card"));
                DataRow dr1 = saleflow.NewRow();
                dr1["flow_id"] = 1;
                dr1["flow_no"] = flow_no;
                // branch_no here comes from StoreNo, while the local pay-flow record below takes
                // BranchNo.
                dr1["branch_no"] = RetailGlobal.StoreNo.Trim();
                dr1["sell_way"] = "B";//销售方式退款
                dr1["sale_amount"] = cus_order.sale_amt;
                dr1["pay_way"] = pay_way;
                dr1["coin_no"] = "RMB";
                dr1["coin_rate"] = 1.00M;
                dr1["pay_amount"] = cus_order.sale_amt;
                dr1["oper_date"] = RetailGlobal.Bll.GetOperDataTime();
                dr1["oper_id"] = RetailGlobal.CashierNo.Trim();
                dr1["counter_no"] = RetailGlobal.CounterNo.Trim();
                dr1["sale_man"] = RetailGlobal.SaleMan.Trim();
                dr1["cashier_no"] = RetailGlobal.CashierNo.Trim();
                dr1["memo"] = "#订金返还";
                dr1["pay_flag"] = 1;
                dr1["com_flag"] = 1;
                dr1["other1"] = "";
                dr1["pay_card"] = frmCollect.PayCard;
                saleflow.Rows.Add(dr1);
                saleflow.TableName = "DepositCollect";
                // The server save takes the order and the one-row table together. Its result
                // decides whether the local record is written, whether the deposit is marked and
                // whether a receipt prints.
                ret = RetailGlobal.ServerBll.SaveDepositCollect(cus_order, saleflow);
                if (ret)
                {
                    t_rm_payflow dt_rm_payflow = new t_rm_payflow();
                    dt_rm_payflow.rdm_no = Gfunc.GetRandNo();
                    dt_rm_payflow.flow_no = flow_no;
                    dt_rm_payflow.flow_id = 1; ;
                    dt_rm_payflow.branch_no = RetailGlobal.BranchNo.Trim();
                    dt_rm_payflow.counter_no = RetailGlobal.CounterNo.Trim();
                    dt_rm_payflow.sale_man = RetailGlobal.SaleMan.Trim();
                    dt_rm_payflow.oper_id = RetailGlobal.CashierNo.Trim();
                    dt_rm_payflow.sell_way = 'B'; //销售方式退款
                    dt_rm_payflow.pay_way = pay_way;
                    dt_rm_payflow.coin_rate = 1.00M;
                    dt_rm_payflow.sale_amount = cus_order.sale_amt;
                    dt_rm_payflow.pay_amount = cus_order.sale_amt;
                    dt_rm_payflow.card_id = "";
                    dt_rm_payflow.vip_no = "";
                    dt_rm_payflow.memo = "#订金返还";
                    dt_rm_payflow.oper_date = RetailGlobal.Bll.GetOperDataTime();
                    // The local copy is written only after the server accepted the save. Its
                    // result is not examined, so ret reflects the server save alone.
                    RetailGlobal.Bll.SaveDepositCollect(dt_rm_payflow);
                    dt_rm_payflow = null;
                }
                // On a failed server save the method stops before the deposit status update and
                // before SetFlowNo.
                if (!ret)
                {
                    MessageBox.Show("订金返还保存失败！", RetailGlobal.AppTitle);
                    return;
                }
                // Links the deposit number to the new refund flow number, with zero passed as the
                // amount. This runs only after the save succeeded.
                RetailGlobal.ServerBll.UpdateDepositStatus(flowNo, flow_no, 0M, RetailGlobal.CashierNo);
                // Advancing the flow number after the status update means a number is used up only
                // by a refund that reached the server.
                Gfunc.SetFlowNo();
                #endregion
                #region 打印小票

                List<string> colTop = new List<string>();
                List<string> colLeft = new List<string>();
                string s2;
                // The amount text follows the POS amount format string, so its length, and thus
                // the padding below, changes with that setting.
                string pay_amt = cus_order.sale_amt.ToString(RetailGlobal.PosSaleAmtPoint);
                string branchInfo = "分店：" + RetailGlobal.BranchName;
                string oper = "收银员：" + RetailGlobal.CashierName;
                string operTime = RetailGlobal.DefDateTime.ToString("yyyy.MM.dd HH:mm") + "\r\n";
                s2 = "订金返还：";
                // The padding width is PrtLen minus the byte counts of the label and the amount,
                // measured in the default code page, where double-byte characters count twice.
                // With PrtLen 32, a 10-byte label and amount "100.00" (6 bytes), the width is 16
                // and PadLeft adds 10 spaces. A width at or below the amount length adds none, and
                // a negative width makes PadLeft throw.
                s2 = s2 + pay_amt.PadLeft(RetailGlobal.PrtLen - Encoding.Default.GetByteCount(s2) - Encoding.Default.GetByteCount(pay_amt), ' ');
                // colTop holds the header lines (branch and cashier, flow number, time) and
                // colLeft the body lines; both printing routes receive the same two lists.
                colTop.Add(branchInfo + "   " + oper);
                colTop.Add(flow_no);
                colTop.Add(operTime);
                colLeft.Add(s2);
                colLeft.Add("客户编码:" + cus_order.temp_cust_no);
                colLeft.Add("客户名称:" + cus_order.cust_name);
                colLeft.Add("客户电话:" + cus_order.cust_tel);
                colLeft.Add("联系人:" + cus_order.cust_man);
                colLeft.Add("客户备注1:" + cus_order.cust_other1);
                colLeft.Add("客户备注2:" + cus_order.cust_other2);

                // When a printer name is set and the balance device reports itself as a PC
                // balance, that device prints through its printer and cash-drawer interface. The
                // method then returns without opening the POS printer.
                BalanceBase bEquipment = BalanceFatory.GetBll(BalanceFatory.Balance);
                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bEquipment != null && bEquipment._isPCBalance)
                {
                    ((IPCPrinterCashDrawerBase)bEquipment).FJYPrint(flow_no, colTop, colLeft);
                    return;
                }

                // Otherwise the POS printer is opened and the pending print buffer is cleared. The
                // header, the two line lists and the send follow in that order, and the printer is
                // then closed.
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader(flow_no, false);
                Gfunc.PrintFJYAtOnce(colTop, colLeft);
                Gfunc.SendToPrint(true);

                RetailGlobal.PosPrinter.ClosePrinter();
                #endregion
            }
        }

        /// <summary>
        /// 操作订金收取
        /// </summary>
        public void DepositCollect()
        {

            // Taking a deposit passes the same guards in the same order as DepositReturn, then
            // opens the collect dialog in new-deposit mode with no number.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                //非触摸模式下赋值变量
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            //退货方式下不可用
            if (CurSaleWay == PosSaleWay.Return)
            {
                //非触摸模式下赋值变量
                _needSpecial = false;
                MessageBox.Show("退货状态下订金收取不可用！", RetailGlobal.AppTitle);
                return;
            }
            //学习模式下不可用
            if (RetailGlobal.IsStudyFlag)
            {
                //非触摸模式下赋值变量
                _needSpecial = false;
                MessageBox.Show("订金收取在培训模式下不可用", RetailGlobal.AppTitle);
                return;
            }
            // As in DepositReturn, this is true only in the PAY state.
            if ((_posState != PosOpState.PLU) && (_posState == PosOpState.PAY))
            {
                ShowMessage(Language.GetString("#0022")); return; //正在收银中不允许该操作
            }
            bool blnHaveData = bindingSaleFlow.Count > 0 ? true : false;
            //如果已经录入销售数据，则不可用了
            if (blnHaveData)
            {
                _needSpecial = false;
                MessageBox.Show("已有商品在销售，不能订金收取操作！", RetailGlobal.AppTitle);
                return;
            }

            //收款指针
            FrmDepositCollect frmCollect = new FrmDepositCollect(false, "");
            DialogResult result = frmCollect.ShowDialog();
            if (result == DialogResult.OK)
            {
                #region 收款指针
                t_rm_salespe_info cus_order = new t_rm_salespe_info();
                cus_order = frmCollect.CusOrder;
                string pay_way = cus_order.pay_way;
                // The order is stored with pay way "DJ", the value DepositReturn passes to its
                // lookup. The tender chosen in the dialog goes into the sale-flow row and the
                // local pay-flow record.
                cus_order.pay_way = "DJ";
                bool ret = true;
                string flow_no = Gfunc.GetFlowNo();
                DataTable saleflow = new DataTable("");
                saleflow.Columns.Add(new DataColumn("flow_id"));
                saleflow.Columns.Add(new DataColumn("flow_no"));
                saleflow.Columns.Add(new DataColumn("branch_no"));
                saleflow.Columns.Add(new DataColumn("sell_way"));
                saleflow.Columns.Add(new DataColumn("sale_amount"));
                saleflow.Columns.Add(new DataColumn("pay_way"));
                saleflow.Columns.Add(new DataColumn("coin_no"));
                saleflow.Columns.Add(new DataColumn("coin_rate"));
                saleflow.Columns.Add(new DataColumn("pay_amount"));
                saleflow.Columns.Add(new DataColumn("oper_date"));
                saleflow.Columns.Add(new DataColumn("oper_id"));
                saleflow.Columns.Add(new DataColumn("counter_no"));
                saleflow.Columns.Add(new DataColumn("sale_man"));
                saleflow.Columns.Add(new DataColumn("cashier_no"));
                saleflow.Columns.Add(new DataColumn("memo"));
                saleflow.Columns.Add(new DataColumn("pay_flag"));
                saleflow.Columns.Add(new DataColumn("com_flag"));
                saleflow.Columns.Add(new DataColumn("other1"));
                saleflow.Columns.Add(new DataColumn("pay_card"));
                DataRow dr1 = saleflow.NewRow();
                dr1["flow_id"] = 1;
                dr1["flow_no"] = flow_no;
                dr1["branch_no"] = RetailGlobal.StoreNo.Trim();
                // Sell way "A" marks a collection; the refund path writes "B" in both its row and
                // its local record.
                dr1["sell_way"] = "A";
                dr1["sale_amount"] = cus_order.sale_amt;
                dr1["pay_way"] = pay_way;
                dr1["coin_no"] = "RMB";
                dr1["coin_rate"] = 1.00M;
                dr1["pay_amount"] = cus_order.sale_amt;
                dr1["oper_date"] = RetailGlobal.Bll.GetOperDataTime();
                dr1["oper_id"] = RetailGlobal.CashierNo.Trim();
                dr1["counter_no"] = RetailGlobal.CounterNo.Trim();
                dr1["sale_man"] = RetailGlobal.SaleMan.Trim();
                dr1["cashier_no"] = RetailGlobal.CashierNo.Trim();
                dr1["memo"] = "#订金收取";
                dr1["pay_flag"] = 1;
                dr1["com_flag"] = 1;
                // other1 carries the trade number from the collect dialog, where the refund row
                // leaves it empty.
                dr1["other1"] = frmCollect.TradeNo;
                dr1["pay_card"] = frmCollect.PayCard;
                saleflow.Rows.Add(dr1);
                saleflow.TableName = "DepositCollect";
                // Everything after the server save happens only inside the success branch: local
                // record, flow-number advance and receipt. A false result leaves the method with
                // nothing else done and no message shown.
                ret = RetailGlobal.ServerBll.SaveDepositCollect(cus_order, saleflow);
                if (ret)
                {
                    t_rm_payflow dt_rm_payflow = new t_rm_payflow();
                    dt_rm_payflow.rdm_no = Gfunc.GetRandNo();
                    dt_rm_payflow.flow_no = flow_no;
                    dt_rm_payflow.flow_id = 1; ;
                    dt_rm_payflow.branch_no = RetailGlobal.BranchNo.Trim();
                    dt_rm_payflow.counter_no = RetailGlobal.CounterNo.Trim();
                    dt_rm_payflow.sale_man = RetailGlobal.SaleMan.Trim();
                    dt_rm_payflow.oper_id = RetailGlobal.CashierNo.Trim();
                    dt_rm_payflow.sell_way = 'A';
                    dt_rm_payflow.pay_way = pay_way;
                    dt_rm_payflow.coin_rate = 1.00M;
                    dt_rm_payflow.sale_amount = cus_order.sale_amt;
                    dt_rm_payflow.pay_amount = cus_order.sale_amt;
                    dt_rm_payflow.card_id = "";
                    dt_rm_payflow.vip_no = "";
                    dt_rm_payflow.memo = "#订金收取";
                    dt_rm_payflow.oper_date = RetailGlobal.Bll.GetOperDataTime();
                    RetailGlobal.Bll.SaveDepositCollect(dt_rm_payflow);
                    dt_rm_payflow = null;
                    // Here the flow number advances before printing, and no deposit status update
                    // follows, unlike the refund path.
                    Gfunc.SetFlowNo();
                    #endregion
                    #region 打印小票

                    List<string> colTop = new List<string>();
                    List<string> colLeft = new List<string>();
                    string s2;
                    string pay_amt = cus_order.sale_amt.ToString(RetailGlobal.PosSaleAmtPoint);
                    string branchInfo = "分店：" + RetailGlobal.BranchName;
                    string oper = "收银员：" + RetailGlobal.CashierName;
                    string operTime = RetailGlobal.DefDateTime.ToString("yyyy.MM.dd HH:mm") + "\r\n";
                    s2 = "订金收取：";
                    // Same right-aligned padding rule as the refund receipt: the width is PrtLen
                    // minus the label and amount byte counts.
                    s2 = s2 + pay_amt.PadLeft(RetailGlobal.PrtLen - Encoding.Default.GetByteCount(s2) - Encoding.Default.GetByteCount(pay_amt), ' ');
                    colTop.Add(branchInfo + "   " + oper);
                    colTop.Add(flow_no);
                    colTop.Add(operTime);
                    colLeft.Add(s2);
                    colLeft.Add("客户编码:" + cus_order.temp_cust_no);
                    colLeft.Add("客户名称:" + cus_order.cust_name);
                    colLeft.Add("客户电话:" + cus_order.cust_tel);
                    colLeft.Add("联系人:" + cus_order.cust_man);
                    colLeft.Add("客户备注1:" + cus_order.cust_other1);
                    colLeft.Add("客户备注2:" + cus_order.cust_other2);

                    // Same printer choice as the refund receipt. A PC balance device with a
                    // printer name set prints and returns; otherwise the POS printer is used.
                    BalanceBase bEquipment = BalanceFatory.GetBll(BalanceFatory.Balance);
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bEquipment != null && bEquipment._isPCBalance)
                    {
                        ((IPCPrinterCashDrawerBase)bEquipment).FJYPrint(flow_no, colTop, colLeft);
                        return;
                    }

                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    Gfunc.ListWinPrtStrClear();
                    Gfunc.PrintHeader(flow_no, false);
                    Gfunc.PrintFJYAtOnce(colTop, colLeft);
                    Gfunc.SendToPrint(true);

                    RetailGlobal.PosPrinter.ClosePrinter();

                    #endregion

                    return;
                }
            }
        }

        /// <summary>
        /// 操作订金查询
        /// </summary>
        public void DepositQuery()
        {
            // Only the server connection is checked. The query window opens whatever the sale
            // mode, training mode or entered items, and _needSpecial is left untouched when the
            // connection is up.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                //非触摸模式下赋值变量
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            FrmDepositQuery frmOrderQuery = new FrmDepositQuery();
            frmOrderQuery.ShowDialog();
        }

        #region GetKXOtherValidity    
        /// <summary>
        /// 获取KX其它支付方式的有效性   
        /// </summary>    
        /// <returns>返回1说明有效:0无效</returns>    
        public string GetKXOtherValidity()
        {
            // The result stays "0" unless a branch below sets it. Since the catch is empty, any
            // exception returns whatever value had been reached.
            string isHave = "0";
            try
            {
                if (RetailGlobal.ServerBll.TestConnection())
                {
                    // With the server reachable, its answer is returned as it comes.
                    isHave = RetailGlobal.ServerBll.GetPayMethodValidity();
                }
                else
                {
                    string szAlipayDirName = Application.StartupPath + "\\alipaylog";
                    string szWxPayDirName = Application.StartupPath + "\\WxLog";
                    string szHisOrderDirName = Application.StartupPath + "\\EvmetorPayHistoryOrder";
                    // Offline, any one of three log folders under the program folder counts as
                    // valid: only WxLog existing gives "1", none existing gives "0". Folder
                    // contents are not examined.
                    if (Directory.Exists(szAlipayDirName) || Directory.Exists(szWxPayDirName) || Directory.Exists(szHisOrderDirName))
                    {
                        isHave = "1";
                    }
                    else
                    {
                        isHave = "0";
                    }
                }
            }
            catch (Exception)
            {

            }
            return isHave;
        }
        #endregion
        #endregion
        #endregion
        #region 方法
        //功能:拾遗抽奖
        public void LotteryLoss()
        {
        }
        #region CheckStockQty
        private bool CheckItemStockQty(decimal countQty, t_rm_saleflow saleflow, string barcode)
        {
            // With the stock check setting off, the method returns true without consulting stock.
            if (RetailGlobal.ChkStockQty)
            {
                // A copy of the cashier number is passed by ref to the grant check, so that check
                // can change it without altering RetailGlobal.CashierNo.
                string tmpOper = RetailGlobal.CashierNo;
                // _msgString is cleared first because the business layer fills it by ref, and both
                // tests below require it to be non-empty.
                _msgString = "";
                bool blMinusSale = RetailGlobal.Bll.CheckItemStockQtyKeyNum(countQty, saleflow, saleflow.sale_qnty, ref _msgString);
                // When selling without stock is not allowed, a false result that comes with a
                // message blocks the line outright.
                if (!RetailGlobal.IsNonStockSale)
                {
                    if (!blMinusSale && _msgString != "")
                    {
                        _msgString = _msgString + ",不允许销售!";
                        MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                        return false;
                    }
                }
                // With the shortage alert on, a true result with a message means stock is short
                // but the sale may proceed. The cashier must confirm, with Cancel as the default
                // button, and then pass the minus-sale grant check. Every other combination falls
                // through to true.
                if (RetailGlobal.IsNonStockAlert)
                {
                    if (blMinusSale && _msgString != "")
                    {
                        _msgString = _msgString + ",不足本单销售!";
                        if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                        {
                            return false;
                        }
                        if (!Gfunc.PosCheckGrant(ref tmpOper, PosGrant.GMinusSale, ref _msgString))
                        {
                            return false;
                        }
                        return true;
                    }
                }
            }
            return true;
        }
        #endregion

        #region 经典界面菜单-->标记
        //销售详细窗口行位置发生变化
        private void GvSaleFlow_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Removing rows changes the totals behind the discount display, so it is recomputed on
            // each removal.
            SetDiscountValue();
        }
        private void btnFastNum_Paint(object sender, PaintEventArgs e)
        {
            // Draws a white separator on the right edge from y 20 to 50. The x value comes from
            // the clip rectangle, the area being repainted, so on a full repaint it is the
            // control's last column.
            e.Graphics.DrawLine(Pens.White, new Point(e.ClipRectangle.Width - 1, 20), new Point(e.ClipRectangle.Width - 1, 50));
        }
        private void btnClsSmallLeft_Paint(object sender, PaintEventArgs e)
        {
            // The sender is cast as a Label, so this handler serves label controls.
            Label curLable = sender as Label;
            // When the label has either of the two highlight colours, the separator uses the
            // label's own colour and blends in; any other colour gets a light grey separator. Both
            // lines stop 8 pixels short of the top and bottom.
            if ((curLable.BackColor == Color.FromArgb(174, 159, 120)) || (curLable.BackColor == Color.FromArgb(174, 180, 120)))
            {
                e.Graphics.DrawLine(new Pen(curLable.BackColor), new Point(e.ClipRectangle.Right - 1, e.ClipRectangle.Y + 8), new Point(e.ClipRectangle.Right - 1, e.ClipRectangle.Bottom - 8));
            }
            else
            {
                e.Graphics.DrawLine(new Pen(Color.FromArgb(228, 228, 228)), new Point(e.ClipRectangle.Right - 1, e.ClipRectangle.Y + 8), new Point(e.ClipRectangle.Right - 1, e.ClipRectangle.Bottom - 8));
            }
        }
        private void plClsSmall_Paint(object sender, PaintEventArgs e)
        {
        } 
        private void lbSaleManTips_Paint(object sender, PaintEventArgs e)
        {
            Color lineColor = System.Drawing.Color.Black;
            System.Drawing.Pen pen = new Pen(lineColor, 1);
            System.Drawing.Rectangle clipRectangle = e.ClipRectangle;
            // Shrinking width and height by one keeps the right and bottom edges of the 1-pixel
            // border inside the painted area.
            clipRectangle.Width -= 1;
            clipRectangle.Height -= 1;
            // The 12 with RoundStyle.All asks the helper for a path rounded on all corners, and
            // high-quality smoothing antialiases those curves.
            GraphicsPath path = GraphicsPathHelper.CreatePath(clipRectangle, 12, RoundStyle.All, false);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.DrawPath(pen, path);
        }
        private void lbLastAmtText_TextChanged(object sender, EventArgs e)
        {
        }
        private void plSaleDown_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(228, 228, 228)))
            {
                // A 2-pixel light grey dashed line is drawn 8 pixels above the bottom of the clip
                // area. A near-white strip 8 pixels high follows, starting 7 pixels above the
                // bottom and painted over any part of the line it reaches. For clip Y 0 and height
                // 40, the line sits at y 32 and the strip covers y 33 to 40.
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen.Width = 2;
                e.Graphics.DrawLine(pen,
                    e.ClipRectangle.X,
                    e.ClipRectangle.Y + e.ClipRectangle.Height - 8,
                    e.ClipRectangle.X + e.ClipRectangle.Width,
                    e.ClipRectangle.Y + e.ClipRectangle.Height - 8);
            }
            {
                Rectangle rect = new Rectangle(new Point(e.ClipRectangle.X, e.ClipRectangle.Y + e.ClipRectangle.Height - 7), new Size(e.ClipRectangle.Width, 8));
                SolidBrush br = new SolidBrush(Color.FromArgb(250, 250, 250));
                e.Graphics.FillRectangle(br, rect);
                e.Graphics.Flush();
            }
        }
        private void lbVipTipsKb_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(228, 228, 228)))
            {
                // One-pixel light grey border along the bottom row of the clip area.
                e.Graphics.DrawLine(pen, e.ClipRectangle.X, e.ClipRectangle.Y + e.ClipRectangle.Height - 1,
                    e.ClipRectangle.X + e.ClipRectangle.Width,
                    e.ClipRectangle.Y + e.ClipRectangle.Height - 1);
            }
        }
        private void lbTotalAmt_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region 非触摸界面菜单-->标记
        private void plSumNt_Paint(object sender, PaintEventArgs e)
        {
            // With the local black_white parameter set to "1" and the non-touch panel showing,
            // nothing is filled.
            if (Gfunc.GetLocalSysParam("pos", "black_white", "0", RetailGlobal.InitFile) == "1" && this.plNotouch.Visible)
                return;
            Rectangle rect = e.ClipRectangle;
            // Only the upper half of the clip area is filled, in the panel's own back colour;
            // RoundStyle.None with 0 gives a plain rectangle path.
            rect.Height /= 2;
            GraphicsPath path = GraphicsPathHelper.CreatePath(rect, 0, RoundStyle.None, false);
            using (SolidBrush br = new SolidBrush(this.plSumNt.BackColor))
            {
                e.Graphics.FillPath(br, path);
            }
        }
        private void GvSaleFlowNt_Paint(object sender, PaintEventArgs e)
        {
            ////学习模式
            if (RetailGlobal.IsStudyFlag)
            {
                // Tiles the training background image down the grid, with the +1 covering the
                // remainder. A grid 500 high and an image 120 high give 500/120 = 4, plus 1 = 5
                // tiles reaching y 600.
                int num = GvSaleFlowNt.Height / Properties.Resources.sale_study_bac.Height + 1;
                for (int i = 0; i < num; i++)
                {
                    e.Graphics.DrawImage(Properties.Resources.sale_study_bac, new Point(0, i * Properties.Resources.sale_study_bac.Height));
                }
            }
        }
        private void GvSaleFlowNt_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // _rowSize is a form field, so setting it to 60 in the food edition stays in effect
            // for every later row.
            if (RetailGlobal.OpenFoodSale)
            {
                //把行高调为60 美食版需要显示进度条
                _rowSize.Height = 60;
            }
            // Every row, not only the added ones, is reset to the _rowSize height, and then the
            // discount display is refreshed.
            for (int i = 0; i < GvSaleFlowNt.RowCount; i++)
            {
                GvSaleFlowNt.Rows[i].Height = _rowSize.Height;
            }
            SetDiscountValue();
        }
        private void SetControlFont()
        {
            // These fonts use GraphicsUnit.World, so GetFontSize's value is in world units, not
            // points. The discount label shares the quantity label's Font object.
            this.lbBalQntyNt.Font = new Font("Arial", GetFontSize("TO"), FontStyle.Bold, GraphicsUnit.World);//数量
            this.lblDiscountNt.Font = this.lbBalQntyNt.Font;

            this.lbInputNt.Font = new Font("Arial", GetFontSize("INPUT"), FontStyle.Bold, GraphicsUnit.World);//输入行
            this.lbLastQtyTextNt.Font = new Font("Arial", GetFontSize("Prev"), FontStyle.Bold, GraphicsUnit.World);//previous
            this.pl_lbLastAmtTextNt.Font = new Font("Arial", GetFontSize("Prev"), FontStyle.Bold, GraphicsUnit.World);//金额
            this.lbLastChgTextNt.Font = new Font("Arial", GetFontSize("PrevChg"), FontStyle.Bold, GraphicsUnit.World);//找零
            // Compact sizing applies only when the primary screen is at most 1024 wide and the
            // non-touch panel is hidden. At most 800 wide, a second tier replaces the grid font
            // with a 9-point one and sets _newGridNameFont.
            if (Screen.PrimaryScreen.Bounds.Width <= 1024&&!this.plNotouch.Visible)
            {
                foreach (Control c in this.tblBottom.Controls)
                {
                    if (c is Label)
                    {
                        c.Font = new Font("Arial", 12, FontStyle.Bold);
                    }
                }
                foreach (Control c in this.tblMidderFastBtn.Controls)
                {
                    if (c is Label)
                    {
                        c.Font = new Font("Arial", 12, FontStyle.Bold);
                    }
                }

                this._gridFont = new Font("Arial", 16f, FontStyle.Bold, GraphicsUnit.World, ((byte)(134)));
                this._myClsFont = new Font("Arial", 11f, FontStyle.Bold, GraphicsUnit.World);
                if (Screen.PrimaryScreen.Bounds.Width <= 800)
                {
                    _newGridNameFont = new Font
                        ("Arial", 13f, FontStyle.Bold, GraphicsUnit.World, ((byte)(134)));
                    this._gridFont = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));

                }
            }

            {
                // When ItemDefault is false, the ini keys pos_rc_fontsize and pos_ls_fontsize
                // override the class and grid font sizes. The current sizes serve as defaults, so
                // a missing key keeps them, and the grid name font takes the grid size.
                if (!RetailGlobal.ItemDefault)
                {
                    float size = (float)SIString.TryDec(Gfunc.GetLocalSysParam("pos", "pos_rc_fontsize", this._myClsFont.Size.ToString(), RetailGlobal.InitFile));
                    this._myClsFont = new Font("Arial", size, FontStyle.Bold, GraphicsUnit.World);
                    size = (float)SIString.TryDec(Gfunc.GetLocalSysParam("pos", "pos_ls_fontsize", this._gridFont.Size.ToString(), RetailGlobal.InitFile));
                    this._gridFont = new Font("Arial", size, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                    this._gridNameFont = new Font("宋体", size, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                }
                // The two amount labels are refreshed so they repaint with the new fonts.
                this.pl_lbTotalAmtNt.Refresh();
                this.pl_lbLastAmtTextNt.Refresh();
            }
        }

        private int GetInputWidth(SmartLabel sb)
        {
            // Null or empty text gives a width of 0.
            if (string.IsNullOrEmpty(sb.Text)) return 0;
            int totalw = 0;
            TextGraphics tg = new TextGraphics(this.CreateGraphics());
            string s = string.Empty;
            // The width is the sum of each character measured on its own in the label's font; "12"
            // gives the width of "1" plus the width of "2".
            for (int i = 0; i < sb.Text.Length; i++)
            {
                s = sb.Text.Substring(i, 1);
                Size sz = tg.MeasureText(s, sb.Font);
                totalw += sz.Width;

            }
            return totalw;

        }

        private void btnRecentBuy_Click(object sender, EventArgs e)
        {
            // The server must be reachable and a VIP with a card flow number must be loaded before
            // any VIP window opens.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            if (this.VipInfo == null || string.IsNullOrEmpty(this.VipInfo.card_flowno))
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0362"), RetailGlobal.AppTitle);
                return;
            }
            SmartLabel bt = sender as SmartLabel;
            if (bt != null)
            {
                string title = bt.Text.Trim();
                string card_flowno = this.VipInfo.card_flowno;
                Form frmResult = null;
                // The clicked label's trimmed text picks one of four windows, each given the VIP
                // card flow number; any other text opens nothing.
                if (title == "近期购买")
                    frmResult = new FrmVipRecentOrder(card_flowno);
                else if (title == "常购品牌")
                    frmResult = new FrmVipUsualBrand(card_flowno);
                else if (title == "常购商品")
                    frmResult = new FrmVipUsualGoods(card_flowno);
                else if (title == "计次信息")
                    frmResult = new FrmVipJici(card_flowno);
                if (frmResult != null)
                {
                    _needSpecial = false;
                    frmResult.ShowDialog();
                }
            }
        }
        private void picNoticeNt_Click(object sender, EventArgs e)
        {
            GetMsgHandler();
        }

        private void picNoticeNt_MouseHover(object sender, EventArgs e)
        {
            try
            {
                PictureBox pb = sender as PictureBox;
                // Shows the stored notice text as the tooltip, or a fixed default text when none
                // is stored. Exceptions while showing are ignored.
                if (!string.IsNullOrEmpty(msg_notice))
                {
                    toolTip1.Show(msg_notice, pb);
                }
                else
                {
                    toolTip1.Show("系统公告、调价信息等", pb);
                }
            }
            catch (Exception)
            {
            }
        }

        private void picWxOrderNt_Click(object sender, EventArgs e)
        {
            // Passes today's midnight and the current time, so the range covers today up to now;
            // at 14:30 it runs from 00:00 to 14:30. The date is rebuilt from a date-only string to
            // drop the time part.
            FunKeyWRD(Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd")), System.DateTime.Now);
        }

        private void picWxOrderNt_MouseHover(object sender, EventArgs e)
        {
            try
            {
                PictureBox pb = sender as PictureBox;
                // Same pattern as the notice tooltip: the stored order message when present,
                // otherwise the fixed default text.
                if (!string.IsNullOrEmpty(msg_wxorder))
                {
                    toolTip1.Show(msg_wxorder, pb);
                }
                else
                {
                    toolTip1.Show("微订单", pb);
                }
            }
            catch (Exception)
            {
            }
        }

        private void lblRemainNumNt_TextChanged(object sender, EventArgs e)
        {
        }

        private void lblRemainNum_TextChanged(object sender, EventArgs e)
        {
            // Measures the text with a temporary form Graphics, then places lbVipRetAmt directly
            // right of the label's text. A label at Left 100 whose text measures 45.6 wide puts it
            // at 145, because the int cast drops the fraction.
            Graphics g = this.CreateGraphics();
            SizeF size = g.MeasureString(lblRemainNum.Text, lblRemainNum.Font);
            g.Dispose();
            this.lbVipRetAmt.Left = this.lblRemainNum.Left + (int)size.Width;
        }


        #endregion

        #endregion
    }
}
