/*
 * Handles the order key on the cashier form, and every path first passes four guards: server
 * reachable, not in return mode, not in training mode, not in the PAY state. When the sale grid
 * has lines, an order dialog takes a deposit. The method then builds one or several pay-flow
 * records, saves the order with the current sale lines, prints a slip and resets the sale. When
 * the grid is empty, an order-detail dialog returns an OperType. "tot" loads the stored order
 * lines into _listSaleFlow and invokes the "tot" key function to collect the balance; "prt"
 * reprints the deposit slip; anything else cancels the order and returns the deposit. All paths
 * share _listSaleFlow, bindingSaleFlow, the VIP fields, RetailGlobal.SaleMan and the print flags
 * _bIsPrintHeader and _bIsPrintTitle.
 */
#region using
using System;
using System.Collections.Generic;
using System.Data;
using System.Media;
using System.Text;
using System.Windows.Forms;
using System.Security;
using eShop5POS.Commen;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using System.Data.SqlClient;
using System.Data.Common;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;
#endregion

namespace eShop5POS
{
    /// <summary>
    /// 收银主窗体，含主要的收银过程 无按钮模式下面的键盘操作等功能
    /// </summary>
    public partial class FrmMainNew : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        #region 键盘处理 键盘映射操作方式
        /// <summary>
        /// 订货处理
        /// </summary>
        private void FunKeyORD()
        {
            // Every path below ends in remote Bll calls, so the key is refused unless the server
            // connection test passes. Each guard that shows a message box clears _needSpecial
            // first and returns before any sale data is touched.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            // Orders only make sense on a normal sale; in return mode the key is rejected
            // outright.
            if (CurSaleWay == PosSaleWay.Return)
            {
                _needSpecial = false;
                MessageBox.Show(@"退货状态下订货功能不可用！", RetailGlobal.AppTitle);
                return;
            }
            // Training mode is blocked because saving an order writes real order and payment
            // records.
            if (RetailGlobal.IsStudyFlag) //培训方式下不允许操作.
            {
                _needSpecial = false;
                MessageBox.Show(@"蛋糕订货在培训模式下不可用", RetailGlobal.AppTitle);
                return;
            }
            //数据都是存在销售数据里面的.
            if (_posState == PosOpState.PAY)
            {
                // Unlike the guards above, a sale already in the payment stage only gets a
                // status-line message, and _needSpecial is left as it was.
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            // Errors that are not handled inside a branch reach the catch at the end of the method
            // and are rethrown to whoever called the key handler. This includes an Enum.Parse
            // failure on an unknown pay-way code.
            try
            {

                // The number of rows in the grid picks the mode. Any row means a new order with a
                // deposit is being taken for the current lines. An empty grid means an existing
                // order is being settled, reprinted or cancelled.
                bool bIsSale = (bindingSaleFlow.Count > 0 ? true : false);
                if (bIsSale) //需要预定
                {
                    //只有存在销售数据的时候才能进入
                    bool isVip = (_vipInfo != null && _vipSaleState);
                    // VIP number, name, phone and address are filled in only when a VIP is loaded
                    // and VIP sale state is on; otherwise the dialog gets empty strings. It always
                    // receives the full sale total and the live sale-line list.
                    FrmCustomerOrderForCake frm = new FrmCustomerOrderForCake(
                        SaleTotalAmt,
                        isVip ? VipInfo.card_flowno : "",
                        isVip ? VipInfo.vip_name : "",
                        isVip ? VipInfo.mobile : "",
                         isVip ? VipInfo.Vip_add : "",
                        _listSaleFlow
                        );
                    _needSpecial = false;
                    // Only OK continues. Cancel or close returns from the method with the sale
                    // lines and payments unchanged.
                    DialogResult ret = frm.ShowDialog();
                    if (ret == DialogResult.OK)
                    {
                        // CusOrder holds the order header entered in the dialog (customer, deposit
                        // CusOrdAmt, pay way, pick-up date). The single pay record is used by
                        // every path except a non-empty combined payment list.
                        t_rm_cusorder cusOrder = frm.CusOrder;
                        eShop5POS.MODEL.t_rm_payflow pay = new eShop5POS.MODEL.t_rm_payflow();

                        //组合付款时预付金额的操作
                        string OrderFlowno = string.Empty;
                        // OrderFlowno becomes the flow number under which the order is saved, and
                        // the combined-payment refund prompt opens with it. Its value depends on
                        // the pay way chosen below.
                        string OrderTradeno = string.Empty;
                        // With combined payment on, the dialog's payWayQuery list yields one pay
                        // record per entry, and they are saved together through SavePosCusOrder1.
                        // If that list is null or empty, the code falls back to the single pay way
                        // in cusOrder.
                        if (RetailGlobal.OrderPayMore)
                        {
                            //组合付款
                            List<eShop5POS.MODEL.t_rm_payflow> lst = new List<eShop5POS.MODEL.t_rm_payflow>();
                            // One flow number is generated up front so that every non-electronic
                            // entry in this order shares it instead of each getting its own.
                            string lstFlow = Gfunc.GetFlowNo(); //创建一个共用的流水号
                            //读取组合付款方式信息
                            List<PayWayAndAmount> payWayList = frm.payWayQuery;
                            // An empty or missing list drops to the else branch. That branch
                            // builds one record from cusOrder.PayWay and saves with
                            // SavePosCusOrder instead of SavePosCusOrder1.
                            if (payWayList != null && payWayList.Count > 0)
                            {
                                // OrderFlowno is reassigned on every pass, so the value used for
                                // saving is the one set by the last entry. Example: entries [SWX,
                                // RMB] leave it as lstFlow; entries [RMB, SWX] leave it as
                                // frm.FlowNo.
                                for (int i = 0; i < payWayList.Count; i++)
                                {
                                    eShop5POS.MODEL.t_rm_payflow payMore = new eShop5POS.MODEL.t_rm_payflow();
                                    // Enum.Parse throws ArgumentException when the code is not a
                                    // member of OrderPayWay.
                                    OrderPayWay enumOrderPayWay = (OrderPayWay)Enum.Parse(typeof(OrderPayWay), payWayList[i].payWay);

                                    payMore.pay_way = payWayList[i].payWay;
                                    // The printed pay name comes from the enum alias of the code,
                                    // not from the payment table used in the custom-payment
                                    // branch.
                                    payMore.pay_name = CommonMethod.GetEnumAlias(typeof(OrderPayWay), payWayList[i].payWay);
                                    // Deposits are always booked in one fixed currency code at
                                    // rate 1, so pay_amount needs no conversion.
                                    payMore.coin_no = "RMB";
                                    payMore.coin_rate = 1;
                                    // Every entry carries the whole sale total, while pay_amount
                                    // is that entry's own share. Example: total 200 paid as 50 +
                                    // 30 gives two rows with sale_amount 200 and pay_amount 50 and
                                    // 30.
                                    payMore.sale_amount = SaleTotalAmt;
                                    payMore.sale_man = RetailGlobal.SaleMan;
                                    payMore.pay_amount = payWayList[i].payAmount;
                                    // CurSaleWay is cast to char for sell_way; the return-mode
                                    // guard above means it is never Return here.
                                    payMore.sell_way = Convert.ToChar((char)CurSaleWay);
                                    // Each record is tagged as a deposit receipt, so these
                                    // payments can be told apart from final sale payments.
                                    payMore.memo = "收订金";
                                    payMore.card_id = VipInfo.card_id;
                                    payMore.card_no = VipInfo.card_flowno;

                                    // For these five codes the dialog has already produced its own
                                    // flow number and trade number. The order is therefore saved
                                    // under frm.FlowNo with the trade number kept in other1. Every
                                    // other code uses the shared lstFlow.
                                    if (enumOrderPayWay == OrderPayWay.SZF || enumOrderPayWay == OrderPayWay.SWX || enumOrderPayWay == OrderPayWay.SUP
                                    || enumOrderPayWay == OrderPayWay.WXF || enumOrderPayWay == OrderPayWay.ZFB)
                                    {
                                        ///科技型的所有付款方式都需要在这里处理。
                                        OrderFlowno = frm.FlowNo;
                                        OrderTradeno = frm.TradeNo;
                                        payMore.other1 = OrderTradeno;  //联联的交易号根据前置判断是否撤销的依据

                                    }
                                    else
                                    {
                                        OrderFlowno = lstFlow;
                                    }

                                    // Only SAV entries get pay_card, filled from the card number
                                    // captured in the dialog; the field keeps its default on every
                                    // other entry.
                                    if (enumOrderPayWay == OrderPayWay.SAV)
                                    {
                                        // 储蓄卡卡号在这里添加。
                                        payMore.pay_card = frm.PayCard;
                                    }
                                    // Records are added in dialog order; SavePosCusOrder1 receives
                                    // them all in one call together with the header and sale
                                    // lines.
                                    lst.Add(payMore);
                                }
                                #region 保存录入的订货单信息

                                try
                                {
                                    // Store, counter, salesman and shift are trimmed before
                                    // saving; the sale lines passed are the live _listSaleFlow the
                                    // dialog was built from.
                                    RetailGlobal.Bll.SavePosCusOrder1(OrderFlowno.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(),
                                        RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, cusOrder, _listSaleFlow, lst);
                                }
                                catch (Exception ex)
                                {
                                    // A failed save shows the exception message and then returns.
                                    // Nothing is printed and the sale is not reset, so the lines
                                    // stay on screen.
                                    _needSpecial = false;
                                    MessageBox.Show(@"远程连接出错,详细信息如下：" + "\r\n" + ex.Message, RetailGlobal.AppTitle);
                                    // The refund prompt appears only if at least one entry has a
                                    // pay way other than the fixed code "RMB". If every entry is
                                    // "RMB", no prompt is shown.
                                    if (lst.Exists(p => p.pay_way != "RMB"))
                                    {
                                        DialogResult d = MessageBox.Show(string.Format("保存订货数据发生异常,已经进行过付款操作的是否需要立即进行异常处理？ 后续也可以在[取货]-[异常处理]中进行退款 ！"), "提示", MessageBoxButtons.YesNo);
                                        if (DialogResult.Yes == d)
                                        {
                                            // 提示操作者确认是否退款后进行处理
                                            FrmPayErrorReturn _frm_paybefore = new FrmPayErrorReturn(OrderFlowno.Trim());
                                            // The refund form is modal and its result is ignored;
                                            // the method returns either way. The existing message
                                            // also points to a later refund route.
                                            _frm_paybefore.ShowDialog(); // 打开指示的流水订单的退单页面 
                                        }
                                    }
                                    return;
                                }

                                #endregion

                            }
                            else
                            {
                                //方式同上，
                                OrderPayWay enumOrderPayWay = (OrderPayWay)Enum.Parse(typeof(OrderPayWay), cusOrder.PayWay);

                                // Same fields as the combined path, but only one record, and
                                // pay_amount is the order's deposit CusOrdAmt.
                                pay.pay_way = cusOrder.PayWay;
                                pay.pay_name = CommonMethod.GetEnumAlias(typeof(OrderPayWay), cusOrder.PayWay);
                                pay.coin_no = "RMB";
                                pay.coin_rate = 1;
                                pay.sale_amount = SaleTotalAmt;
                                pay.sale_man = RetailGlobal.SaleMan;
                                pay.pay_amount = cusOrder.CusOrdAmt;
                                pay.sell_way = Convert.ToChar((char)CurSaleWay);
                                pay.memo = "收订金";
                                pay.card_id = VipInfo.card_id;
                                pay.card_no = VipInfo.card_flowno;
                                if (enumOrderPayWay == OrderPayWay.SZF || enumOrderPayWay == OrderPayWay.SWX || enumOrderPayWay == OrderPayWay.SUP
                                 || enumOrderPayWay == OrderPayWay.WXF || enumOrderPayWay == OrderPayWay.ZFB)
                                {
                                    ///科技型的所有付款方式都需要在这里处理。
                                    OrderFlowno = frm.FlowNo;
                                    OrderTradeno = frm.TradeNo;
                                    pay.other1 = OrderTradeno;
                                }
                                else
                                {
                                    // A fresh flow number is generated here, because no shared one
                                    // exists outside the combined path.
                                    OrderFlowno = Gfunc.GetFlowNo();
                                }
                                if (enumOrderPayWay == OrderPayWay.SAV)
                                {
                                    // 储蓄卡卡号在这里添加。
                                    pay.pay_card = frm.PayCard;
                                }
                                #region 保存录入的订货单信息

                                try
                                {
                                    // SavePosCusOrder takes a single pay record rather than a
                                    // list.
                                    RetailGlobal.Bll.SavePosCusOrder(OrderFlowno.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(),
                                        RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, cusOrder, _listSaleFlow, pay);
                                }
                                catch (Exception ex)
                                {
                                    _needSpecial = false;
                                    MessageBox.Show(@"远程连接出错,详细信息如下：" + "\r\n" + ex.Message, RetailGlobal.AppTitle);
                                    // This is the same failure handling as the combined path,
                                    // except that the refund prompt depends only on this one
                                    // record's pay way.
                                    if (pay.pay_way != "RMB")
                                    {
                                        DialogResult d = MessageBox.Show(string.Format("保存订货数据发生异常,已经进行过付款操作的是否需要立即进行异常处理？ 后续也可以在[取货]-[异常处理]中进行退款 ！"), "提示", MessageBoxButtons.YesNo);
                                        if (DialogResult.Yes == d)
                                        {
                                            // 提示操作者确认是否退款后进行处理
                                            FrmPayErrorReturn _frm_paybefore = new FrmPayErrorReturn(pay.flow_no);
                                            _frm_paybefore.ShowDialog(); // 打开指示的流水订单的退单页面 
                                        }
                                    }
                                    // As in the other failure paths, the sale stays untouched and
                                    // no slip is printed.
                                    return;
                                }

                                #endregion


                            }
                        }
                        else
                        {
                            //读取配置文件中是否使用自定义付款方式标志 
                            if (RetailGlobal.OrderDiyPayment)
                            {
                                // Custom-payment mode compares the code as a string instead of
                                // parsing it into OrderPayWay, so codes outside that enum do not
                                // throw here.
                                string payWayName = cusOrder.PayWay;
                                pay.pay_way = cusOrder.PayWay;
                                List<t_bd_payment_info> lstPay = RetailGlobal.Bll.GetPaymentInfo("");
                                // The display name comes from the payment table returned by
                                // GetPaymentInfo(""). List.Find gives null when no row matches,
                                // and reading pay_name then throws into the outer catch.
                                pay.pay_name = lstPay.Find(t => t.pay_way == pay.pay_way).pay_name;
                                pay.coin_no = "RMB";
                                pay.coin_rate = 1;
                                pay.sale_amount = SaleTotalAmt;
                                pay.sale_man = RetailGlobal.SaleMan;
                                pay.pay_amount = cusOrder.CusOrdAmt;
                                pay.sell_way = Convert.ToChar((char)CurSaleWay);
                                pay.memo = "收订金";
                                pay.card_id = VipInfo.card_id;
                                pay.card_no = VipInfo.card_flowno;

                                // These are the same five codes as the enum check in the other
                                // branches, written as string literals.
                                if (payWayName == "SZF" || payWayName == "SWX" || payWayName == "SUP" || payWayName == "WXF" || payWayName == "ZFB")
                                {
                                    ///科技型的所有付款方式都需要在这里处理。
                                    OrderFlowno = frm.FlowNo;
                                    OrderTradeno = frm.TradeNo;
                                    pay.other1 = OrderTradeno;
                                }
                                else
                                {
                                    OrderFlowno = Gfunc.GetFlowNo();
                                }

                                // Again only SAV carries the card number from the dialog.
                                if (payWayName == "SAV")
                                {
                                    // 储蓄卡卡号在这里添加。
                                    pay.pay_card = frm.PayCard;
                                }
                            }
                            else
                            {
                                // This is the standard single-payment path without custom
                                // payments, identical to the fallback inside the combined branch.
                                OrderPayWay enumOrderPayWay = (OrderPayWay)Enum.Parse(typeof(OrderPayWay), cusOrder.PayWay);

                                pay.pay_way = cusOrder.PayWay;
                                pay.pay_name = CommonMethod.GetEnumAlias(typeof(OrderPayWay), cusOrder.PayWay);
                                pay.coin_no = "RMB";
                                pay.coin_rate = 1;
                                pay.sale_amount = SaleTotalAmt;
                                pay.sale_man = RetailGlobal.SaleMan;
                                pay.pay_amount = cusOrder.CusOrdAmt;
                                pay.sell_way = Convert.ToChar((char)CurSaleWay);
                                pay.memo = "收订金";
                                pay.card_id = VipInfo.card_id;
                                pay.card_no = VipInfo.card_flowno;
                                if (enumOrderPayWay == OrderPayWay.SZF || enumOrderPayWay == OrderPayWay.SWX || enumOrderPayWay == OrderPayWay.SUP
                                    || enumOrderPayWay == OrderPayWay.WXF || enumOrderPayWay == OrderPayWay.ZFB)
                                {
                                    ///科技型的所有付款方式都需要在这里处理。
                                    OrderFlowno = frm.FlowNo;
                                    OrderTradeno = frm.TradeNo;
                                    pay.other1 = OrderTradeno;
                                }
                                else
                                {
                                    OrderFlowno = Gfunc.GetFlowNo();
                                }
                                if (enumOrderPayWay == OrderPayWay.SAV)
                                {
                                    // 储蓄卡卡号在这里添加。
                                    pay.pay_card = frm.PayCard;
                                }
                            }
                            #region 保存录入的订货单信息

                            try
                            {

                                // Both non-combined branches share this one save. Their only
                                // difference is how pay_way and pay_name were filled.
                                RetailGlobal.Bll.SavePosCusOrder(OrderFlowno.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(),
                                    RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, cusOrder, _listSaleFlow, pay);
                            }
                            catch (Exception ex)
                            {
                                _needSpecial = false;
                                MessageBox.Show(@"远程连接出错,详细信息如下：" + "\r\n" + ex.Message, RetailGlobal.AppTitle);
                                // The refund offer again depends on whether the single pay way
                                // differs from "RMB".
                                if (pay.pay_way != "RMB")
                                {
                                    DialogResult d = MessageBox.Show(string.Format("保存订货数据发生异常,已经进行过付款操作的是否需要立即进行异常处理？ 后续也可以在[取货]-[异常处理]中进行退款 ！"), "提示", MessageBoxButtons.YesNo);
                                    if (DialogResult.Yes == d)
                                    {
                                        // 提示操作者确认是否退款后进行处理
                                        FrmPayErrorReturn _frm_paybefore = new FrmPayErrorReturn(pay.flow_no);
                                        _frm_paybefore.ShowDialog(); // 打开指示的流水订单的退单页面 
                                    }
                                }
                                return;
                            }
                            #endregion

                        }

                        //打印
                        bool isPrint = (RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1");
                        //存在打印机的情况
                        if (isPrint)
                        {
                            #region 请客户签名打印
                            // The printer is opened through the balance object only when a printer
                            // name is set, the object exists and it reports _isPCBalance;
                            // otherwise RetailGlobal.PosPrinter is used. The same test decides how
                            // the printer is closed at the end, so the open and close conditions
                            // must stay identical.
                            BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
                            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance)
                            {
                                ((IPCPrinterCashDrawerBase)bll).OpenPrinter();
                            }
                            else
                            {
                                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                            }
                            // saleMore is recomputed from the current lines before the header and
                            // item lines are printed, so the item printing sees this sale's value.
                            saleMore = DiffSaleItem(_listSaleFlow); //增加销售个数判断.
                            PrintHeaderOCust(cusOrder, SaleTotalAmt);
                            PrintSaleItemCust(_listSaleFlow);

                            //现在数据都在一个List里面了
                            List<PrintString> lstPrint = new List<PrintString>();

                            //支付信息统一放到最后打印，不用再计算宽度

                            if (RetailGlobal.IsPrintAtOnce)
                                lstPrint.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                            // nSpace is the printer width minus 25, or 25 if that would be
                            // negative. Example: PrtLen 40 gives 15; PrtLen 20 gives 25.
                            int nSpace = RetailGlobal.PrtLen - 25 < 0 ? 25 : RetailGlobal.PrtLen - 25;
                            string strVipDcgh = string.Empty;

                            //增加销售的头部打印信息
                            PrintHeaderDetail(lstPrint, "", strVipDcgh);

                            // PadLeft right-aligns the signature label inside nSpace characters.
                            // With PrtLen 40 the five-character label gets ten leading spaces.
                            lstPrint.Add(new PrintString("客户签字:".PadLeft(nSpace, ' ')));

                            // Body lines, then footer, then _bIsPrintHeader is cleared and a
                            // system log entry is written. Every slip in this method follows the
                            // same order.
                            PrintOut(lstPrint);
                            PrintFooter(true);
                            _bIsPrintHeader = false;
                            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);
                            //如果预打印抬头，则需要完成打印
                            if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                            {
                                // When slips print immediately and the title is meant to be
                                // pre-printed but has not been yet, the paper is fed three lines
                                // and cut. The title is then printed and _bIsPrintTitle is set, so
                                // later slips skip this block while the flag stays set.
                                RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                                RetailGlobal.PosPrinter.PrintCut();
                                PrintTitle(true);
                                _bIsPrintTitle = true;
                            }

                            // The close path mirrors the open path chosen above:
                            // StartPrintAndClose for the balance object, ClosePrinter for the POS
                            // printer.
                            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance)
                            {
                                ((IPCPrinterCashDrawerBase)bll).StartPrintAndClose();
                            }
                            else
                            {
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }

                            //SaleMan 恢复
                            RetailGlobal.SaleMan = "9999";
                            // SaleMan is set back to the fixed code and the display is refreshed
                            // inside the print block. The same reset is repeated after both print
                            // branches.
                            this.SetSaleMan();
                            #endregion
                        }
                        else
                        {
                            #region 不请客户签名
                            // Non-signature layout: the header and item lines use PrintHeaderO and
                            // PrintSaleItem instead of the Cust variants.
                            BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
                            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance)
                            {
                                ((IPCPrinterCashDrawerBase)bll).OpenPrinter();
                            }
                            else
                            {
                                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                            }
                            saleMore = DiffSaleItem(_listSaleFlow); //增加销售个数判断.
                            PrintHeaderO();
                            PrintSaleItem(_listSaleFlow);

                            //现在数据都在一个List里面了
                            List<PrintString> lstPrint = new List<PrintString>();

                            //支付信息统一放到最后打印，不用再计算宽度
                            if (RetailGlobal.IsPrintAtOnce)
                                lstPrint.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                            // All amounts are printed with two decimals, using the sale total, not
                            // the deposit.
                            lstPrint.Add(new PrintString(@"总 金 额:" + SaleTotalAmt.ToString("0.00")));
                            lstPrint.Add(new PrintString(@"交易类型:预付订金"));
                            // The pay way line is left out in combined mode, because a single
                            // cusOrder.PayWay does not describe several payments.
                            if (!RetailGlobal.OrderPayMore)
                            {
                                lstPrint.Add(new PrintString(@"付款方式:" + CommonMethod.GetEnumAlias(typeof(OrderPayWay), cusOrder.PayWay)));
                            }
                            lstPrint.Add(new PrintString(@"订金金额:" + cusOrder.CusOrdAmt.ToString("0.00")));
                            // The unpaid amount is the total minus the deposit. Example: total
                            // 200.00 and deposit 50.00 print 150.00.
                            lstPrint.Add(new PrintString(@"未付金额:" + (SaleTotalAmt - cusOrder.CusOrdAmt).ToString("0.00")));
                            lstPrint.Add(new PrintString(@"客户编号:" + cusOrder.CusNo));
                            lstPrint.Add(new PrintString(@"客户名称:" + cusOrder.CusName));
                            lstPrint.Add(new PrintString(@"客户电话:" + cusOrder.CusTel));
                            // The address is split into lines that fit PrtLen. If no lines come
                            // back, it is printed inline after the label instead.
                            List<string> lstString = SIString.GetCEStringList(cusOrder.CusAddr, RetailGlobal.PrtLen);
                            if (lstString != null && lstString.Count > 0)
                            {
                                lstPrint.Add(new PrintString(@"客户地址:"));
                                foreach (string item in lstString)
                                {
                                    lstPrint.Add(new PrintString(item));
                                }
                            }
                            else
                            {
                                lstPrint.Add(new PrintString(@"客户地址:" + cusOrder.CusAddr));
                            }
                            // The pick-up date is printed with the default DateTime string format.
                            lstPrint.Add(new PrintString(@"提货日期:" + cusOrder.OrdDate.ToString()));
                            lstPrint.Add(new PrintString(@""));
                            lstPrint.Add(new PrintString(@"客户备注:" + cusOrder.Memo));
                            lstPrint.Add(new PrintString(@"客户签名:"));

                            PrintOut(lstPrint);
                            PrintFooter(true);
                            _bIsPrintHeader = false;
                            // As in the signature layout, the log entry is written after the
                            // footer and before any title pre-print.
                            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);
                            //如果预打印抬头，则需要完成打印
                            if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                            {
                                RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                                RetailGlobal.PosPrinter.PrintCut();
                                PrintTitle(true);
                                _bIsPrintTitle = true;
                            }

                            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance)
                            {
                                ((IPCPrinterCashDrawerBase)bll).StartPrintAndClose();
                            }
                            else
                            {
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }

                            //SaleMan 恢复
                            RetailGlobal.SaleMan = "9999";
                            this.SetSaleMan();

                            #endregion
                        }
                        //SaleMan 恢复
                        RetailGlobal.SaleMan = "9999";
                        // ResetSaleState is reached only after a successful save and print. Every
                        // save failure returns earlier, so the lines stay available.
                        this.SetSaleMan();
                        this.ResetSaleState();

                    }
                }
                else
                {
                    //判断 一次性来处理 适用于加枪情况下处理
                    if (bindingSaleFlow.Count > 0)
                    {
                        this.ShowMessage("销售列表存在销售数据，本功能不能使用！");
                        return;
                    }


                    //存在付款记录 则不用相应操作位
                    if (bindingPayFlow.Count > 0)
                    {
                        // Settling or cancelling an order needs an empty sale; any payment row
                        // already present blocks the key.
                        this.ShowMessage("付款列表存在销售数据，本功能不能使用！");
                        return;
                    }


                    //不存在销售数据才能进入操作界面
                    if (!RetailGlobal.OpenCustOrder)
                    {
                        // The order-detail dialog opens only when OpenCustOrder is false;
                        // otherwise the key does nothing in this branch.
                        FrmCusOrderDetail frmDetail = new FrmCusOrderDetail();
                        _needSpecial = false;
                        DialogResult ret = frmDetail.ShowDialog();
                        // OperType "tot" settles the balance and "prt" reprints the deposit slip.
                        // Any other value is treated as a cancellation.
                        if (ret == DialogResult.OK)
                        {
                            #region 处理完成订单 尾款处理流程
                            // 这里进行订单的状态处理 订示订单状态已经完成
                            //1.进行订货单的状态修改
                            //2.自动把销售数据带出来
                            //3.跳转至收银付款界面进行付款处理(完成尾款的支付)
                            if (frmDetail.OperType.Equals("tot"))
                            {
                                #region 尾款结算
                                //如果是线上订单,则直接走线上取货接口
                                if (!string.IsNullOrEmpty(frmDetail.SheetType) && frmDetail.SheetType != "线下订单")
                                {
                                    try
                                    {
                                        // For orders whose SheetType is set and differs from the
                                        // offline marker, only the order status is updated, with
                                        // OldFlowNo passed in both positions. If UpdateCusOrder
                                        // returns false, no return happens and the code continues
                                        // into the offline settlement below.
                                        if (RetailGlobal.Bll.UpdateCusOrder(frmDetail.OldFlowNo, frmDetail.OldFlowNo, System.DateTime.Now))
                                        {
                                            //成功
                                            this.ShowMessage("客户订单处理成功！");
                                            RetailGlobal.OperLogger.WriteLog(new eShop5POS.Common.LoggerModel() { sheetNo = frmDetail.OldFlowNo, operType = "TOT", money = 0, strMemo = frmDetail.SheetType + " -客户订单处理成功.", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                                            //清空一下窗口                                    
                                            ClearInput();
                                            MessageBox.Show("客户订单处理成功！");
                                            return;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // The placeholders are out of order: {0} is SheetType, {2}
                                        // is the exception and {1} is OldFlowNo. The text
                                        // therefore reads type, exception, then "：" and the flow
                                        // number. The log gets ex.ToString() with the stack trace;
                                        // the box shows only ex.Message.
                                        RetailGlobal.Bll.LogCheckout(string.Format(@"{0} {2} 取货修改状态时发生异常：{1}", frmDetail.SheetType, frmDetail.OldFlowNo, ex.ToString()));
                                        MessageBox.Show(string.Format(@"{0} {2} 取货修改状态时发生异常：{1}", frmDetail.SheetType, frmDetail.OldFlowNo, ex.Message.ToString()));
                                        return;
                                    }

                                }

                                //读取会员号
                                string strVipFlow = string.Empty;

                                // The last stored line is cloned only so its card id and salesman
                                // can be read. The salesman is restored so the settlement is
                                // credited to the original seller.
                                if (frmDetail.lstSaleFlow != null && frmDetail.lstSaleFlow.Count > 0)
                                {
                                    var objSaleFlow = (t_rm_saleflow)frmDetail.lstSaleFlow[frmDetail.lstSaleFlow.Count - 1].Clone();
                                    strVipFlow = objSaleFlow.card_id;
                                    RetailGlobal.SaleMan = objSaleFlow.sale_man;
                                    this.SetSaleMan();
                                }

                                //如果存在则需要先处理会员
                                if (!string.IsNullOrEmpty(strVipFlow))
                                {
                                    // The VIP is reloaded from the stored card id, and VIP sale
                                    // state is switched on before ResetSaleFlowData. The
                                    // recalculation therefore runs with the VIP in place.
                                    t_rm_vip_info vipInfo = CommonMethod.GetVipInfo(strVipFlow, 0, RetailGlobal.VipdctType);
                                    _vipInfo = vipInfo;
                                    _vipSaleState = true;

                                    SetVip();
                                }
                                //1.清空当前的列表
                                _listSaleFlow.Clear();
                                //2.把数据拷贝过去
                                foreach (t_rm_saleflow item in frmDetail.lstSaleFlow)
                                {
                                    // The existing list instance is cleared and refilled with the
                                    // same objects held by the dialog, not copies.
                                    _listSaleFlow.Add(item);
                                }
                                //3.计算折扣数据

                                ResetSaleFlowData();

                                //4.往界面方法里面添加
                                bindingSaleFlow.ResetBindings(false);
                                // After the bindings are reset, the grid cursor moves to the last
                                // row and totals and messages are refreshed from the new lines.
                                this.bindingSaleFlow.Position = this.bindingSaleFlow.Count - 1;
                                GvSaleFlow.Refresh();

                                SetTotalAmt();
                                ShowMessage(_msgString);

                                ClearInput();


                                // The source order number, the IsCRD flag and the deposit amount
                                // are set before the "tot" function is invoked. The payment step
                                // therefore runs with them in place.
                                _returnSrcFlowNo = frmDetail.OldFlowNo;
                                this.IsCRD = true;
                                this.crdOrderAmt = frmDetail.OrderAmt;
                                IsDJNoItem = false;
                                this.bindingSaleFlow.DataSource = _listSaleFlow;
                                //5.跳转至收银付款界面
                                t_rm_function fun = this.GetKeyFunc("tot");                                
                                // The "tot" key function is looked up and called directly, which
                                // moves straight into payment for the remaining balance.
                                CallKeyFunc(fun);
#endregion
                            }
                            else if (frmDetail.OperType.Equals("prt"))
                            {
                                #region 重打印处理
                                //重打印 销售 数据和付款流水都在 打印的时候需要进行计算即可
                                BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
                                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance)
                                {
                                    ((IPCPrinterCashDrawerBase)bll).OpenPrinter();
                                }
                                else
                                {
                                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                }
                                saleMore = DiffSaleItem(frmDetail.lstSaleFlow); //增加销售个数判断.
                                PrintOldHeader(frmDetail.OldSaleMan, frmDetail.OldFlowNo);
                                PrintSaleItem(frmDetail.lstSaleFlow);

                                //现在数据都在一个List里面了
                                List<PrintString> lstPrint = new List<PrintString>();

                                if (RetailGlobal.IsPrintAtOnce)
                                    lstPrint.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                                lstPrint.Add(new PrintString(@"交易类型:订金重打"));
                                // The deposit and customer details come from the stored order
                                // returned by the dialog, not from the current sale.
                                lstPrint.Add(new PrintString(@"订金金额:" + frmDetail.OrderAmt.ToString("0.00")));
                                lstPrint.Add(new PrintString(@"客户名称:" + frmDetail.OldCustName));
                                lstPrint.Add(new PrintString(@"客户电话:" + frmDetail.OldCustTel));
                                lstPrint.Add(new PrintString(@"客户地址:" + frmDetail.OldCustAdder));
                                lstPrint.Add(new PrintString(@""));
                                lstPrint.Add(new PrintString(@"客户签名:"));

                                PrintOut(lstPrint);
                                PrintFooter(true);
                                _bIsPrintHeader = false;
                                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);
                                //如果预打印抬头，则需要完成打印
                                if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                                {
                                    RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                                    RetailGlobal.PosPrinter.PrintCut();
                                    PrintTitle(true);
                                    _bIsPrintTitle = true;
                                }

                                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance)
                                {
                                    // On the balance-object path an empty footer line is added
                                    // before StartPrintAndClose; the new-order print does not do
                                    // this.
                                    RetailGlobal.PosPrinter.FooterEmptyLine();
                                    ((IPCPrinterCashDrawerBase)bll).StartPrintAndClose();
                                }
                                else
                                {
                                    RetailGlobal.PosPrinter.ClosePrinter();
                                }
                                // The reprint changes no order data; the sale state is simply
                                // reset afterwards.
                                this.ResetSaleState();



                                #endregion
                            }
                            else
                            {
                                #region 订货取消
                                // A new flow number identifies the return record. The old number,
                                // pay way and card fields identify the order and deposit being
                                // reversed.
                                string strFlowNo = Gfunc.GetFlowNo();
                                string strOldFlowNo = frmDetail.OldFlowNo;
                                string strOrderPayWay = frmDetail.OrderPayWay;
                                string strOrderCardId = frmDetail.OrderCardId;
                                string strOrderCardNo = frmDetail.OrderCardNo;

                                //如果是线上订单,则直接走线上退单接口
                                if (!string.IsNullOrEmpty(frmDetail.SheetType) && frmDetail.SheetType != "线下订单")
                                {
                                    try
                                    {
                                        // Online orders only have their status set to cancelled,
                                        // and the message tells the operator that refunds go
                                        // through the transaction query. A false result falls
                                        // through to the offline return below.
                                        if (RetailGlobal.Bll.UpdateCusOrderForCancel(frmDetail.OldFlowNo, frmDetail.OldFlowNo, System.DateTime.Now))
                                        {
                                            //成功
                                            this.ShowMessage("取消客户订单处理成功！");
                                            RetailGlobal.OperLogger.WriteLog(new eShop5POS.Common.LoggerModel() { sheetNo = frmDetail.OldFlowNo, operType = "TOT", money = 0, strMemo = frmDetail.SheetType + " -取消客户订单处理成功.", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                                            //清空一下窗口                                    
                                            ClearInput();
                                            MessageBox.Show(frmDetail.SheetType + "取消订货成功！ 如果需要退款请在交易查询里面进行退单处理，当前只处理订货状态！", RetailGlobal.AppTitle);

                                            return;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        RetailGlobal.Bll.LogCheckout(string.Format(@"{0} {2} 取消订货修改状态时发生异常：{1}", frmDetail.SheetType, frmDetail.OldFlowNo, ex.ToString()));
                                        MessageBox.Show(string.Format(@"{0} {2} 取消订货修改状态时发生异常：{1}", frmDetail.SheetType, frmDetail.OldFlowNo, ex.Message.ToString()));
                                        return;
                                    }

                                }

                                bool bRet = false;
                                // CustOrderSavRet picks the variant that also receives the
                                // original pay way (passed by ref) and the card id and number;
                                // otherwise the plain return is used.
                                if (RetailGlobal.CustOrderSavRet)
                                {
                                    bRet = RetailGlobal.Bll.ReturnPosCusOrderWithPayWay(strFlowNo, strOldFlowNo, RetailGlobal.StoreNo, RetailGlobal.CashierNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(), frmDetail.OrderAmt, ref strOrderPayWay, strOrderCardId, strOrderCardNo);
                                }
                                else
                                {
                                    bRet = RetailGlobal.Bll.ReturnPosCusOrder(strFlowNo, strOldFlowNo, RetailGlobal.StoreNo, RetailGlobal.CashierNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(), frmDetail.OrderAmt);
                                }
                                if (bRet)
                                {
                                    // A zero deposit gives a plain cancellation message; any other
                                    // amount reports that the deposit was returned.
                                    if (frmDetail.OrderAmt == 0)
                                    {
                                        _needSpecial = false;
                                        MessageBox.Show(@"取消订货单成功！", RetailGlobal.AppTitle);
                                    }
                                    else
                                    {
                                        _needSpecial = false;
                                        MessageBox.Show(@"取消订货单,返还订金成功！", RetailGlobal.AppTitle);
                                    }
                                    // The return slip is printed only when the return succeeded,
                                    // with the same open, body, footer and close order as the
                                    // reprint.
                                    BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
                                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance)
                                    {
                                        ((IPCPrinterCashDrawerBase)bll).OpenPrinter();
                                    }
                                    else
                                    {
                                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                    }
                                    saleMore = DiffSaleItem(frmDetail.lstSaleFlow); //增加销售个数判断.                                                       
                                    PrintHeaderO();
                                    PrintSaleItem(frmDetail.lstSaleFlow);

                                    List<PrintString> lstPrint = new List<PrintString>();
                                    if (RetailGlobal.IsPrintAtOnce)
                                        lstPrint.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                                    lstPrint.Add(new PrintString(@"交易类型:订金返还"));
                                    lstPrint.Add(new PrintString(@"订金金额:" + frmDetail.OrderAmt.ToString("0.00")));
                                    lstPrint.Add(new PrintString(@"客户名称:" + frmDetail.OldCustName));
                                    lstPrint.Add(new PrintString(@"客户电话:" + frmDetail.OldCustTel));
                                    lstPrint.Add(new PrintString(@"客户地址:" + frmDetail.OldCustAdder));
                                    lstPrint.Add(new PrintString(@""));
                                    lstPrint.Add(new PrintString(@"客户签名:"));



                                    PrintOut(lstPrint);
                                    PrintFooter(true);
                                    _bIsPrintHeader = false;
                                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);
                                    //如果预打印抬头，则需要完成打印
                                    if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                                    {
                                        RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                                        RetailGlobal.PosPrinter.PrintCut();
                                        PrintTitle(true);
                                        _bIsPrintTitle = true;
                                    }

                                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance)
                                    {
                                        RetailGlobal.PosPrinter.FooterEmptyLine();
                                        ((IPCPrinterCashDrawerBase)bll).StartPrintAndClose();
                                    }
                                    else
                                    {
                                        RetailGlobal.PosPrinter.ClosePrinter();
                                    }
                                }
                                else
                                {
                                    // On failure nothing is printed, but the sale state is still
                                    // reset below.
                                    _needSpecial = false;
                                    MessageBox.Show(@"取消订货单失败！", RetailGlobal.AppTitle);
                                }
                                this.ResetSaleState();

                                #endregion
                            }
                            #endregion
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception not handled earlier leaves the method here and is passed on to the
                // caller.
                throw ex;
            }
        }

        #endregion        
    }
}
