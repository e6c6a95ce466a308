/*
 * Handles the cake-order and storage actions of the main sales form. ChangeCusOrderStatus turns
 * the customer-order mode flag (_isOpenCusOrderFlow) on or off. CusPickUp opens the customer-order
 * dialog and then does one of three things: loads a picked-up order into the sale list and hands
 * it to the "tot" key function, reprints a deposit receipt, or cancels an order and refunds its
 * deposit. FunKeyJCModeSelect checks the grant, asks for a salesperson if needed and takes a
 * storage mode from a dialog. For the original-receipt and all-item modes it calls FunKeyJC, which
 * rebuilds lines from an earlier receipt, resolves the customer, saves the storage record and
 * prints it. These methods share form state: the order-mode flag, _needSpecial, _listSaleFlow with
 * bindingSaleFlow, _returnSrcFlowNo and the storage-mode fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using eShop5POS.BLL;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using eShop5POS.DAL;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 蛋糕业务

        /// <summary>
        /// Switches customer-order mode after checking the OrderItem grant. If the sale list has
        /// lines, the mode is forced on and FunKeyORD runs. With an empty list in sale mode, the
        /// first press turns the mode on and a later press asks whether to turn it off. In return
        /// mode, the mode is forced on with no question.
        /// </summary>
        public void ChangeCusOrderStatus()
       {
           // Both values are passed by ref, so the grant check can write back into them; msg
           // carries the text shown when the grant is refused.
           string grantCashierNo = RetailGlobal.CashierNo;
           string msg = "";
           if (!Gfunc.PosCheckGrant(ref grantCashierNo, PosGrant.OrderItem, ref msg))
           {
               MessageBox.Show(msg, RetailGlobal.AppTitle);
               return;
           }

           // Which branch runs depends only on whether the current sale list already holds lines.
           if (_listSaleFlow.Count > 0)
           {
               if (!_isOpenCusOrderFlow)
               {

                   // _needSpecial is cleared before almost every dialog or message in this file,
                   // so each new path here resets it the same way.
                   _needSpecial = false;
                   _isOpenCusOrderFlow = true;//第一次设置标记为真
                   FunKeyORD();
               }
               else
               {
                   _needSpecial = false;
                   FunKeyORD();//如果为真，则不做改变，直接执行订货功能
               }
           }
           else
           {

               // With no lines entered, the result depends on the sale way: the return way never
               // offers the cancel question below.
               if (CurSaleWay != PosSaleWay.Return)
               {

                   if (!_isOpenCusOrderFlow)
                   {

                       _isOpenCusOrderFlow = true;//第一次设置标记为真
                       _needSpecial = false;
                       ShowMessage(Language.GetString("#9001"));
                   }
                   else
                  {

                       // The question asks whether to leave cake-order mode; only a Yes answer
                       // clears the flag, and No leaves the mode on.
                       msg = "当前是处于蛋糕订货状态，是否取消蛋糕订货？";
                       _needSpecial = false;
                       if (DialogResult.Yes == MessageBox.Show(msg, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                       {
                           _isOpenCusOrderFlow = false;
                           _needSpecial = false;
                           ShowMessage(Language.GetString("#900"));
                       }
                      
                   }
               }
               else
               {
                   // In return mode the flag is set to true whatever its earlier value, so
                   // pressing again never turns the mode off here.
                   _isOpenCusOrderFlow = true;
                   _needSpecial = false;
                   ShowMessage(Language.GetString("#9005"));
               }
               
              
           }
       }

        /// <summary>
        /// Runs a customer-order pickup. It first requires a server connection, no return way, no
        /// training mode, no PAY state, and empty sale and payment lists. It then turns order mode
        /// off and, unless RetailGlobal.OpenCustOrder is set, shows FrmCusOrderDetail. After OK,
        /// frm.OperType picks the action: "tot" loads the order for checkout, "prt" reprints the
        /// deposit slip, and any other value cancels the order and returns the deposit.
        /// </summary>
        public void CusPickUp()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {

                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (CurSaleWay == PosSaleWay.Return)
            {

                _needSpecial = false;
                MessageBox.Show("退货状态下蛋糕取货功能不可用！", RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {

                _needSpecial = false;
                MessageBox.Show("蛋糕取货在培训模式下不可用", RetailGlobal.AppTitle);
                return;
            }
            // Only the PAY state is blocked here; states other than PLU and PAY pass this check.
            if (_posState != PosOpState.PLU)
            {
                if (_posState == PosOpState.PAY)
                {
                    ShowMessage(Language.GetString("#0022"));
                    return;
                }

            }
            try
            {
                // Both lists must be empty because the pickup path clears and rebuilds
                // _listSaleFlow from the chosen order.
                int saleItemCount = this.bindingSaleFlow.Count;
                if (bindingSaleFlow.Count > 0)
                {
                    ShowMessage("销售列表存在销售数据，本功能不能使用！");
                    return;
                }
                else
                {
                    if (bindingPayFlow.Count > 0)
                    {
                        ShowMessage("付款列表存在销售数据，本功能不能使用！");
                        return;


                    }
                }

                // Pickup always leaves order mode off, even when this method returns early further
                // down.
                _isOpenCusOrderFlow = false;//取消订货状态
                _needSpecial = false;
                ShowMessage(Language.GetString("#9004"));
                // When OpenCustOrder is set, no dialog opens and the method ends after the message
                // above.
                if (!RetailGlobal.OpenCustOrder)
                {
                    FrmCusOrderDetail frm = new FrmCusOrderDetail();
                    _needSpecial = false;
                    DialogResult drd = frm.ShowDialog();
                    if (drd == DialogResult.OK)
                    {
                        #region 处理客户订单自动带出信息
                        // "tot" means pickup and "prt" means reprint; every other OperType value
                        // reaches the refund branch at the end.
                        if (frm.OperType.Equals("tot"))
                        {
                            #region 线上订单 取货
                            // An order whose SheetType is set and is not "线下订单" only has its
                            // status updated on the server, followed by a log entry and a return.
                            // No sale lines are loaded for it. If UpdateCusOrder returns false,
                            // execution continues into the line-loading path below.
                            if (!string.IsNullOrEmpty(frm.SheetType) && frm.SheetType != "线下订单")
                            {
                                try
                                {
                                    // The old flow number is passed as both of the first two
                                    // arguments, with the current time as the pickup time.
                                    if (RetailGlobal.Bll.UpdateCusOrder(frm.OldFlowNo, frm.OldFlowNo, DateTime.Now))
                                    {
                                        ShowMessage("客户订单处理成功！");
                                        //添加日志
                                        RetailGlobal.OperLogger.WriteLog(new eShop5POS.Common.LoggerModel
                                        {
                                            sheetNo = frm.OldFlowNo,
                                            operType = "TOT",
                                            money = 0,
                                            strMemo = frm.SheetType + " -客户订单处理成功.",
                                            operId = RetailGlobal.CashierNo,
                                            itemNo = "",
                                            salePrice = 0,
                                            isGenFlowNo = false
                                        });

                                        ClearInput();
                                        MessageBox.Show("客户订单处理成功！");
                                        return;
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // The checkout log receives the full exception text, while the
                                    // cashier only sees the exception message.
                                    RetailGlobal.Bll.LogCheckout(string.Format("{0} {1} 取货修改状态时发生异常：{2}", frm.SheetType, frm.OldFlowNo, ex.ToString()));
                                    MessageBox.Show(string.Format("{0} {1} 取货修改状态时发生异常：{2}", frm.SheetType, frm.OldFlowNo, ex.Message.ToString()));
                                    return;
                                }
                            }
                            #endregion

                            string cardNo = string.Empty; //会员卡号
                            // The last line of the order supplies the member card and salesperson
                            // that are carried into the new sale.
                            if (frm.lstSaleFlow != null && frm.lstSaleFlow.Count > 0)
                            {
                                //自动带出会员卡号
                                t_rm_saleflow tmpSale = frm.lstSaleFlow[frm.lstSaleFlow.Count - 1].Clone() as t_rm_saleflow;
                                // The card id comes from a clone of the last line, so the order's
                                // own list is not changed by this read.
                                cardNo = tmpSale.card_id;

                                //自动带出营业员
                                RetailGlobal.SaleMan = tmpSale.sale_man;
                                SetSaleMan();
                            }
                            // The member lookup runs only when the order carried a card id;
                            // otherwise the current VIP state is left as it is.
                            if (!string.IsNullOrEmpty(cardNo))
                            {
                                //查询会员信息括会员等级
                                t_rm_vip_info vipInfo = eShop5POS.Commen.CommonMethod.GetVipInfo(cardNo, 0, RetailGlobal.VipdctType);
                                _vipInfo = vipInfo;
                                _vipSaleState = true;
                                //显示会员信息
                                SetVip();
                            }

                            // The current sale list and its binding are emptied before rebuilding.
                            // Any early return in the loop below therefore leaves the sale list
                            // empty.
                            _listSaleFlow.Clear();
                            bindingSaleFlow.Clear();
                            // lstPayAgain collects the accepted order lines. It is also passed to
                            // the serial-number dialog, which can see the lines accepted so far.
                            List<t_rm_saleflow> lstPayAgain = new List<t_rm_saleflow>();

                            foreach (t_rm_saleflow item in frm.lstSaleFlow)
                            {
                                // SumQty totals every order line with the same item_no, and the
                                // stock check uses that total. For example, two lines of one item
                                // with quantities 2 and 3 each give SumQty = 5, so that item is
                                // checked twice against 5.
                                decimal SumQty = 0;
                                List<t_rm_saleflow> lstCheck = new List<t_rm_saleflow>();
                                // FindAll always matches at least the current line, so dd is never
                                // below 1 here.
                                lstCheck = frm.lstSaleFlow.FindAll(t => t.item_no == item.item_no);

                                int dd = lstCheck.Count;

                                if (dd > 0)
                                {
                                    //销售小票中相同货品累积数量
                                    foreach (t_rm_saleflow fitem in lstCheck)
                                    {
                                        SumQty = SumQty + fitem.sale_qnty; ;
                                    }
                                }

                                #region 查询货品
                                // The lookup uses this line's own quantity. When it returns null,
                                // the line is dropped without a message and is not added to
                                // lstPayAgain.
                                t_rm_saleflow sf = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, item.item_no, item.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0", true);

                                if (sf != null)
                                {
                                    #region 串号
                                    DialogResult isDialogOK = DialogResult.OK;
                                    // An OK result copies the chosen serial onto the order line. A
                                    // No result aborts the whole pickup with the sale list still
                                    // empty. Any other result keeps the line without changing its
                                    // serial.
                                    isDialogOK = ItemSnBLL.SnDialogByCustomer(this, lstPayAgain, sf, frm.OldFlowNo);
                                    if (isDialogOK == DialogResult.OK)
                                    {
                                        item.Item_Sn_No = sf.Item_Sn_No;
                                    }
                                    else if (isDialogOK == DialogResult.No)
                                    {
                                        return;
                                    }
                                    #endregion
                                    #region

                                    //货品条码选择
                                    if (sf.stock_type == "P" && !this.IsOpenCusOrderFlow)
                                    {
                                        FrmItemBarCodeSelect frmBarCode = new FrmItemBarCodeSelect(sf, CurSaleWay, new List<t_rm_saleflow>(), false);
                                        if (1 == frmBarCode.GetBatchCount())
                                        {
                                            item.item_barcode = frmBarCode._itemBarCode;
                                            item.produce_date = frmBarCode._produceDate;
                                            item.valid_date = frmBarCode._validDate;
                                        }
                                        else
                                        {
                                            _needSpecial = false;
                                            if (frmBarCode.ShowDialog() == DialogResult.OK)
                                            {
                                                item.item_barcode = frmBarCode._itemBarCode;
                                                item.produce_date = frmBarCode._produceDate;
                                                item.valid_date = frmBarCode._validDate;
                                            }
                                            else
                                            {
                                                //土特产验证失败，返回
                                                return;
                                            }
                                        }
                                    }
                                    #endregion

                                    // The stock check runs when non-stock alerts are on or
                                    // non-stock sales are not allowed. "P" lines skip it, and a
                                    // failed check aborts the pickup.
                                    if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                                    {
                                        if (item.stock_type != "P" && !CheckItemStockQtyKeyNum(SumQty, item, 0))
                                        {
                                            //非土特产货品库存不足，返回
                                            return;
                                        }
                                    }

                                    // The order line itself, not the looked-up sf, is kept, so the
                                    // order's prices and quantities are used along with the serial
                                    // and barcode set above.
                                    lstPayAgain.Add(item);

                                }
                                #endregion
                                
                            }
                            //重置货品行号
                            foreach (t_rm_saleflow _item in lstPayAgain)
                            {
                                // Clones are added so that _listSaleFlow holds separate objects
                                // from the dialog's list.
                                _listSaleFlow.Add(_item.Clone() as t_rm_saleflow);
                            }

                            // After the list is rebuilt, line data is reset, the grid is rebound
                            // and moved to the last row, and the totals are recalculated.
                            ResetSaleFlowData();
                            bindingSaleFlow.ResetBindings(false);
                            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                            GvSaleFlow.Refresh();
                            SetTotalAmt();
                            ShowMessage(_msgString);

                            ClearInput();
                            // The source order number, the IsCRD flag and the deposit amount are
                            // set before CallKeyFunc, so they are already in place when the "tot"
                            // key function runs.
                            _returnSrcFlowNo = frm.OldFlowNo;
                            IsCRD = true;
                            crdOrderAmt = frm.OrderAmt;
                            IsDJNoItem = false;
                            // The binding is pointed at _listSaleFlow again after the list
                            // contents were replaced.
                            bindingSaleFlow.DataSource = _listSaleFlow;
                            t_rm_function fun = GetKeyFunc("tot");
                            CallKeyFunc(fun);
                        }
                        #endregion
                        #region 处理客户订单重打
                        else if (frm.OperType.Equals("prt"))
                        {
                            #region 打印
                            // If a printer name is set and the balance factory returns a device
                            // with _isPCBalance, printing goes through that device; otherwise the
                            // POS printer is opened. The same test at the end picks the matching
                            // close call.
                            BalanceBase des = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);
                            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && des != null && des._isPCBalance)
                            {
                                ((IPCPrinterCashDrawerBase)des).OpenPrinter();
                            }
                            else
                            {
                                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                            }
                            //打印头
                            saleMore = DiffSaleItem(frm.lstSaleFlow);
                            PrintOldHeader(frm.OldSaleMan, frm.OldFlowNo);
                            //打印销售明细
                            PrintSaleItem(frm.lstSaleFlow);
                            List<PrintString> lstPrintSaleString = new List<PrintString>();
                            //打印分割线
                            if (RetailGlobal.IsPrintAtOnce)
                            {
                                // Padding an empty string gives a dash line PrtLen characters
                                // wide, for example 32 dashes when PrtLen is 32. A negative PrtLen
                                // is clamped to 0 because PadLeft rejects a negative width.
                                lstPrintSaleString.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                            }


                            // The reprint block lists the transaction type, the deposit in
                            // two-decimal format, the customer name, phone and address, then a
                            // blank line and a signature line.
                            lstPrintSaleString.Add(new PrintString("交易类型:订金重打"));

                            lstPrintSaleString.Add(new PrintString("订金金额:" + frm.OrderAmt.ToString("0.00")));
                            lstPrintSaleString.Add(new PrintString("客户名称:" + frm.OldCustName));
                            lstPrintSaleString.Add(new PrintString("客户电话:" + frm.OldCustTel));
                            lstPrintSaleString.Add(new PrintString("客户地址:" + frm.OldCustAdder));
                            lstPrintSaleString.Add(new PrintString(""));
                            lstPrintSaleString.Add(new PrintString("客户签名:"));
                            PrintOut(lstPrintSaleString);

                            //打印小票尾
                            PrintFooter(true);
                            // The header flag is cleared after the footer, so the next receipt
                            // prints its own header.
                            _bIsPrintHeader = false;
                            //回写日志
                            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);

                            // When receipts print immediately and the title is printed in advance,
                            // the paper is fed three lines and cut, and then the next title is
                            // printed. _bIsPrintTitle stops this from happening twice.
                            if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                            {
                                RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                                RetailGlobal.PosPrinter.PrintCut();

                                PrintTitle(true);
                                _bIsPrintTitle = true;
                            }
                            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && des != null && des._isPCBalance)
                            {
                                RetailGlobal.PosPrinter.FooterEmptyLine();//打印机下走纸5行

                                ((IPCPrinterCashDrawerBase)des).StartPrintAndClose();

                            }
                            else
                            {
                                //关闭打印机
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }

                            // Form sale state is reset once the reprint has finished.
                            ResetSaleState();

                            #endregion
                        }
                        #endregion
                        #region 处理订金退款
                        else
                        {
                            // A fresh flow number identifies the refund transaction, while
                            // oldFlowNo still points to the original order.
                            string newFlowNo = Gfunc.GetFlowNo();  //是新的单号
                            string oldFlowNo = frm.OldFlowNo;
                            string OrderPayWay = frm.OrderPayWay;
                            string OrderCardId = frm.OrderCardId;
                            string OrderCardNo = frm.OrderCardNo;

                            #region 线上订单 取消订货

                            // Online orders are handled the same way as in pickup: only the status
                            // changes, then the method returns. A false result from
                            // UpdateCusOrderForCancel falls through to the deposit refund below.
                            if (!string.IsNullOrEmpty(frm.SheetType) && frm.SheetType != "线下订单")
                            {
                                try
                                {
                                    if (RetailGlobal.Bll.UpdateCusOrderForCancel(frm.OldFlowNo, frm.OldFlowNo, DateTime.Now))
                                    {
                                        ShowMessage("取消客户订单处理成功！");
                                        //添加日志

                                        RetailGlobal.OperLogger.WriteLog(new eShop5POS.Common.LoggerModel
                                        {
                                            sheetNo = frm.OldFlowNo,
                                            operType = "TOT",
                                            money = 0,
                                            strMemo = frm.SheetType + " -取消客户订单处理成功.",
                                            operId = RetailGlobal.CashierNo,
                                            itemNo = "",
                                            salePrice = 0,
                                            isGenFlowNo = false
                                        });
                                        ClearInput();
                                        // This message tells the cashier that only the order
                                        // status was changed and that any refund must be done
                                        // separately.
                                        MessageBox.Show(frm.SheetType + "取消订货成功！ 如果需要退款请在交易查询里面进行退单处理，当前只处理订货状态！ ", RetailGlobal.AppTitle);

                                        return;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    RetailGlobal.Bll.LogCheckout(string.Format("{0} {1} 取消订货修改状态时发生异常：{2}", frm.SheetType, frm.OldFlowNo, ex.ToString()));
                                    MessageBox.Show(string.Format("{0} {1} 取消订货修改状态时发生异常：{2}", frm.SheetType, frm.OldFlowNo, ex.Message.ToString()));
                                    return;
                                }
                            }
                            #endregion
                            bool flag = false;
                            // The refund is recorded under newFlowNo with the store, cashier,
                            // counter and salesperson. OrderPayWay is passed by ref, so the call
                            // can write back to it.
                            flag = RetailGlobal.Bll.ReturnPosCusOrderWithPayWay1(newFlowNo, oldFlowNo, RetailGlobal.StoreNo,
                              RetailGlobal.CashierNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(),
                               frm.OrderAmt, ref OrderPayWay, OrderCardId, OrderCardNo);
                            if (flag)
                            {
                                // A zero deposit gets a cancellation-only message; a positive one
                                // reports that the deposit was returned.
                                if (frm.OrderAmt == 0)
                                {
                                    _needSpecial = false;
                                    MessageBox.Show("取消订货单成功！", RetailGlobal.AppTitle);
                                }
                                else
                                {
                                    _needSpecial = false;
                                    MessageBox.Show("取消订货单,返还订金成功！", RetailGlobal.AppTitle);
                                }
                                #region 打印
                                BalanceBase des = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);
                                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && des != null && des._isPCBalance)
                                {
                                    ((IPCPrinterCashDrawerBase)des).OpenPrinter();
                                }
                                else
                                {
                                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                }
                                //打印头
                                saleMore = DiffSaleItem(frm.lstSaleFlow);
                                // This branch prints the header with PrintHeaderO, while the
                                // reprint branch uses PrintOldHeader with the old salesperson and
                                // flow number.
                                PrintHeaderO();//退货原单号打印
                                //打印销售明细
                                PrintSaleItem(frm.lstSaleFlow);
                                List<PrintString> lstPrintSaleString = new List<PrintString>();
                                //打印分割线
                                if (RetailGlobal.IsPrintAtOnce)
                                {
                                    lstPrintSaleString.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
                                }


                                // The slip layout matches the reprint, except that the transaction
                                // type names a deposit refund.
                                lstPrintSaleString.Add(new PrintString("交易类型:订金返还"));

                                lstPrintSaleString.Add(new PrintString("订金金额:" + frm.OrderAmt.ToString("0.00")));
                                lstPrintSaleString.Add(new PrintString("客户名称:" + frm.OldCustName));
                                lstPrintSaleString.Add(new PrintString("客户电话:" + frm.OldCustTel));
                                lstPrintSaleString.Add(new PrintString("客户地址:" + frm.OldCustAdder));
                                lstPrintSaleString.Add(new PrintString(""));
                                lstPrintSaleString.Add(new PrintString("客户签名:"));
                                PrintOut(lstPrintSaleString);

                                //打印小票尾
                                PrintFooter(true);
                                _bIsPrintHeader = false;
                                //回写日志
                                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);

                                if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                                {
                                    RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                                    RetailGlobal.PosPrinter.PrintCut();

                                    PrintTitle(true);
                                    _bIsPrintTitle = true;
                                }
                                if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && des != null && des._isPCBalance)
                                {
                                    RetailGlobal.PosPrinter.FooterEmptyLine();//打印机下走纸5行

                                    ((IPCPrinterCashDrawerBase)des).StartPrintAndClose();

                                }
                                else
                                {
                                    //关闭打印机
                                    RetailGlobal.PosPrinter.ClosePrinter();
                                }
                                #endregion


                            }
                            else
                            {
                                // If the refund call fails, nothing is printed and only the
                                // failure message is shown.
                                _needSpecial = false;
                                MessageBox.Show("取消订货单失败！", RetailGlobal.AppTitle);
                            }
                            // Sale state is reset whether the refund succeeded or failed.
                            ResetSaleState();
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is passed on to the caller.
                throw ex;
            }
        }


        #endregion


        #region 寄存业务
        /// <summary>
        /// Stores items from an earlier receipt. FrmRetInputCusNo returns the receipt number and
        /// its lines. Each line that is not skipped is looked up again and rebuilt with the
        /// original price, quantity, barcode and serial. The customer is resolved, SavePosCusJC
        /// saves the record, and the slip is printed. The isALLJCItem value set by
        /// FunKeyJCModeSelect is passed to the dialog and decides whether the screen is reset
        /// afterwards.
        /// </summary>
        private void FunKeyJC()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {

                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            //如果是退货，不允许寄存功能
            if (_posState == PosOpState.PLU)
            {

                if (CurSaleWay == PosSaleWay.Return)
                {

                    _needSpecial = false;
                    MessageBox.Show("退货状态下寄存功能不可用！", RetailGlobal.AppTitle);
                    return;
                }
            }
            if (_posState == PosOpState.PAY)
            {

                if (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return)
                {
                    ShowMessage(Language.GetString("#0022"));
                    return;
                }
            }

            if (RetailGlobal.IsStudyFlag)
            {
                ShowMessage("寄存功能在培训模式下不可用！");
                return;
            }

            if (_posState != PosOpState.PLU && _posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            // Storage only starts from an empty sale list.
            if (bindingSaleFlow.Count > 0)
            {
                ShowMessage("销售列表存在销售数据，本功能不能使用！");
                return;
            }

            // Any open customer-order mode is switched off before storage starts.
            if (_isOpenCusOrderFlow)
            {
                _isOpenCusOrderFlow = false;//更改为非订货状态
            }




            try
            {

                // The first argument is true and isALLJCItem chooses the dialog's mode; the form
                // reference is given to the dialog.
                FrmRetInputCusNo frmReturnInputNo = new FrmRetInputCusNo(true, isALLJCItem);
                frmReturnInputNo._frmMainNew = this; //加入frmmain的指针作为参数

                _needSpecial = false;
                frmReturnInputNo.ShowDialog();



                // When GetLstDialogJCByLike returns false, the method ends without a message.
                if (!frmReturnInputNo.GetLstDialogJCByLike())
                {
                    return;
                }

                // The receipt number and its lines are read from the dialog only after it closes.
                _returnSrcFlowNo = frmReturnInputNo.FlowNo;
                _lstReturnFlow = frmReturnInputNo._lstReturnFlow;

                //判断原始单小票输入框是否为空
                if (ReturnSrcFlowNo == "")
                {
                    ShowMessage("请输入正确的小票单号!");
                    return;
                }

                if (ReturnSrcFlowNo != "")
                {

                    // A receipt with no lines returned by the dialog is reported as missing or
                    // having nothing that can be stored.
                    if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
                    {
                        ShowMessage(string.Format("小票单号{0}不存在或无有效可寄存项！", ReturnSrcFlowNo));
                        return;
                    }

                    DialogResult isDialogOK = DialogResult.OK;
                    if (isDialogOK == DialogResult.OK)
                    {
                        string cardNo = "";
                        string cardcXh = "";

                        List<t_rm_saleflow> results = new List<t_rm_saleflow>();

                        // lngRows numbers only the kept lines, starting at 1. For example, if the
                        // second of three lines is skipped, the kept lines get flow_id 1 and 2.
                        int lngRows = 1; //行数
                        foreach (t_rm_saleflow item in _lstReturnFlow)
                        {
                            // Lines with item_flag "0" or with a negative BarcodeQty are skipped.
                            if (item.item_flag.Equals("0") || item.BarcodeQty < 0) //如果状态为线下又是退货，不显示
                            {
                                continue;
                            }

                            //根据货品编号和数量查询相关货品信息
                            t_rm_saleflow drow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, item.item_no, item.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0");

                            // Lines whose item lookup returns null are dropped without a message.
                            if (drow != null)
                            {
                                drow.flow_id = lngRows;
                                drow.BarcodeQty = item.BarcodeQty;
                                drow.sale_man = item.sale_man;
                                drow.sale_price = item.sale_price;
                                drow.source_price = item.source_price;
                                // The stored amount is the original sale price times BarcodeQty,
                                // for example 12.50 × 2 = 25.00.
                                drow.sale_money = item.sale_price * item.BarcodeQty;
                                // cardNo and cardcXh are overwritten on each kept line, so the
                                // values from the last kept line are used.
                                cardNo = item.card_id;
                                cardcXh = item.card_no;

                                // sale_man ends up as the original line's oper_id, because this
                                // assignment replaces the value copied from item.sale_man above.
                                drow.sale_man = item.oper_id;//营业员
                                drow.item_barcode = item.item_barcode;
                                drow.produce_date = item.produce_date;
                                drow.valid_date = item.valid_date;

                                drow.Item_Sn_No = item.Item_Sn_No;
                                drow.Item_Sn_Flag = item.Item_Sn_Flag;

                                lngRows += 1;
                                results.Add(drow);
                            }
                        }

                        //没有数据
                        if (results.Count == 0)
                        {
                            // If every line was skipped or not found, nothing is saved or printed.
                            return;
                        }

                        // The customer fields start empty, with the memo "寄存", and are filled
                        // below only when a card was found on the receipt.
                        MODEL.t_rm_cusorder cusOrderInfo = new MODEL.t_rm_cusorder();
                        cusOrderInfo.CusNo = "";   //客户编号
                        cusOrderInfo.CusName = ""; //卡号
                        cusOrderInfo.CusTel = ""; //手机号码
                        cusOrderInfo.Memo = "寄存"; //备注
                        // The customer is resolved in order: first the server VIP record. If that
                        // fails and new Kezhi payment is enabled, the raw card id is used with
                        // card_no as the phone. Then a Kezhi member lookup that returns a memberId
                        // replaces both with its mobile number and name.
                        if (cardNo != "")
                        {
                            bool isNotVipKZInfo = true;
                            DataTable dtVip = RetailGlobal.ServerBll.GetListVipCardNotStatus(cardNo, 0, "");
                            if (dtVip != null && dtVip.Rows.Count > 0)
                            {
                                bool newPayKzFlag = KzMemberFactory.EnableNewPayKeZhi;
                                t_rm_vip_info vipInfo = eShop5POS.Commen.CommonMethod.GetVipInfoByRow(cardNo, dtVip, newPayKzFlag,true);

                                if (vipInfo != null)
                                {
                                    isNotVipKZInfo = false;

                                    cusOrderInfo.CusNo = vipInfo.card_id;   //客户编号
                                    cusOrderInfo.CusName = vipInfo.vip_name; //客名称
                                    cusOrderInfo.CusTel = vipInfo.mobile; //手机号码
                                    cusOrderInfo.Memo = "寄存"; //备注
                                }
                            }

                            if (KzMemberFactory.EnableNewPayKeZhi)
                            {
                                if (isNotVipKZInfo)
                                {
                                    cusOrderInfo.CusNo = cardNo;   //客户编号
                                    cusOrderInfo.CusName = ""; //客名称
                                    cusOrderInfo.CusTel = cardcXh; //手机号码
                                    cusOrderInfo.Memo = "寄存"; //备注


                                    MemberKeZhiDTO kezhiInfo = KzMemberFactory.KezhiGetMemberInfo(this, cardNo);
                                    if (kezhiInfo != null && !string.IsNullOrEmpty(kezhiInfo.memberId))
                                    {
                                        cusOrderInfo.CusNo = kezhiInfo.mobileNo;   //客户编号
                                        cusOrderInfo.CusName = kezhiInfo.name; //客名称
                                        cusOrderInfo.CusTel = kezhiInfo.mobileNo; //手机号码
                                        cusOrderInfo.Memo = "寄存"; //备注
                                    }
                                }
                            }
                           
                        }

                        // A non-empty memo typed in the dialog replaces every memo set above.
                        if (frmReturnInputNo.diymemo != "")
                        {
                            cusOrderInfo.Memo = frmReturnInputNo.diymemo; //备注
                        }


                        bool flag = false;
                        // Success is reported only through the out flag. The receipt number is
                        // passed once trimmed as the first argument and once as entered.
                        RetailGlobal.Bll.SavePosCusJC(ReturnSrcFlowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.SaleMan.Trim(),
                             RetailGlobal.PosId, RetailGlobal.CashierNo, cusOrderInfo, results, true, ReturnSrcFlowNo, out flag);

                        #region 打印
                        if (flag == true)
                        {
                            // At least one copy is printed. For example, JcPrtNum 0 gives 1 copy
                            // and JcPrtNum 3 gives 3 copies.
                            int num = RetailGlobal.JcPrtNum;
                            if (num <= 0)
                            {
                                num = 1;//默认打印一张
                            }
                            PrintJc(results, cusOrderInfo, num);
                            SetSaleMan();//更新营业员
                            // Sale state is reset only when all items were stored; otherwise only
                            // the salesperson display is refreshed.
                            if (isALLJCItem)
                            {
                                ResetSaleState();//全部寄存后清空界面
                            }
                        }

                        #endregion


                    }
                    else
                    {
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions from the dialog, lookup, save or printing are passed on to the
                // caller.
                throw ex;
            }

        }

        /// <summary>
        /// Entry point for storage. It requires a server connection, no return way, no training
        /// mode and the PLU state, then checks the GJcSet grant. If no salesperson is set, or the
        /// value is "9999", and SalesCtrlDB is on, it asks for one. FrmJCModeSelect then sets the
        /// three mode fields. Original-receipt and all-item modes call FunKeyJC; the remaining mode
        /// is refused while order mode is on.
        /// </summary>
        public void FunKeyJCModeSelect()
        {

            if (!RetailGlobal.ServerBll.TestConnection())
            {

                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            //如果是退货，不允许寄存功能
            if (_posState == PosOpState.PLU)
            {

                if (CurSaleWay == PosSaleWay.Return)
                {

                    _needSpecial = false;
                    MessageBox.Show("退货状态下寄存功能不可用！", RetailGlobal.AppTitle);
                    return;
                }
            }
            // This PAY-state check comes before the rule below that allows only PLU, so PAY is
            // rejected either way.
            if (_posState == PosOpState.PAY)
            {

                if (CurSaleWay == PosSaleWay.Return)
                {
                    ShowMessage(Language.GetString("#0022"));
                    return;
                }
            }

            if (RetailGlobal.IsStudyFlag)
            {

                ShowMessage("寄存功能在培训模式下不可用！");
                return;
            }

            if (_posState != PosOpState.PLU)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }




            try
            {

                // The grant check works on a copy of the cashier number, passed by ref together
                // with msg.
                string grantCashierNo = RetailGlobal.CashierNo;
                string msg = string.Empty;

                //检查当前收银员是否有授权
                if (!Gfunc.PosCheckGrant(ref grantCashierNo, PosGrant.GJcSet, ref msg))
                {
                    MessageBox.Show(msg, RetailGlobal.AppTitle);
                    return;
                }
                // An empty salesperson and the value "9999" are treated the same. A salesperson is
                // only asked for when SalesCtrlDB is on.
                if (string.IsNullOrEmpty(RetailGlobal.SaleMan) || RetailGlobal.SaleMan == "9999")
                {
                    //要求输入营业员
                    if (RetailGlobal.SalesCtrlDB)
                    {
                        FrmInputSaler fis = new FrmInputSaler();

                        _needSpecial = false;
                        DialogResult ddr = fis.ShowDialog();
                        string saleMan = fis.SaleMan;
                        string saleName = fis.SaleName;
                        // Cancelling the salesperson dialog clears the input and ends storage
                        // without opening the mode dialog.
                        if (ddr == DialogResult.Cancel)
                        {
                            ShowMessage("取消输入营业员");
                            ClearInput();
                            return;
                        }
                        //否则，取得营业员并调用键值函数
                        RetailGlobal.SaleMan = saleMan;
                        SetSaleMan();
                        string msgInput = Language.GetString("#0172") + "[" + saleMan + "]" + saleName;
                        //记录操作日志
                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msgInput, msgInput, 1);
                        //保存输入信息
                        ShowMessage(msgInput);
                        ClearInput();
                    }
                }

                FrmJCModeSelect frmModSel = new FrmJCModeSelect();
                frmModSel._frmMainNew = this; 
                _needSpecial = false;
                frmModSel.ShowDialog();
                // If the mode dialog reports isCancelJC, none of the mode fields are changed.
                if (frmModSel.isCancelJC) //判断是否剔除未寄存
                {
                    return;
                }

                // The mode fields are assigned before FunKeyJC is called, because FunKeyJC reads
                // isALLJCItem both for its dialog and for resetting the screen.
                isOriJCFlow = frmModSel.IsOriJCFlow;//保存原始小票寄存状态
                isJCItemNo = frmModSel.IsJCItemNo;
                isALLJCItem = frmModSel.IsAllItemJC;
                if (isOriJCFlow || isALLJCItem)
                {
                    this.FunKeyJC();
                }
                else
                {
                    // In the remaining mode, storage is refused while customer-order mode is on,
                    // and isJCItemNo is cleared again.
                    if (_isOpenCusOrderFlow)
                    {

                        isJCItemNo = false;
                        _needSpecial = false;
                        ShowMessage("当前是订货状态，不允许发生本单销售寄存！");
                        return;

                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the grant check, the dialogs or FunKeyJC are passed on to the
                // caller.
                throw ex;
            }

        }
        #endregion
    }
}
