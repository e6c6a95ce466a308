/*
 * Handles the takeaway-order function key. It first tests the server connection, then opens
 * FrmCHOrder as a modal dialog and branches on its result. On Yes, it replaces the current sale
 * lines with the dialog's lines, prints receipts with delivery details, and resets the sale state.
 * On OK, it loads the order into the sale grid, optionally sets up a return against a source flow
 * number, and attaches the member. If the order is already paid, it also saves the bill, records
 * points, may open the drawer, prints receipts and kitchen or label tickets, and then runs the
 * "tot" key function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Web;
using System.Threading;
using System.Media;
using eShop5POS.Commen;
using Newtonsoft.Json;
using eShop5POS.Common;
using System.Collections.Concurrent;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 功能键
        /// <summary>
        /// 餐盒功能
        /// </summary>
        public void FunKeyCH()
        {
            // All of the dialog handling runs only when the server connection test succeeds.
            // Otherwise the else branch at the end resets _needSpecial and shows a message.
            if (RetailGlobal.ServerBll.TestConnection())
            {
                // Clears the customer-order-flow flag before the dialog opens.
                if (_isOpenCusOrderFlow)
                {
                    _isOpenCusOrderFlow = false;
                }
                FrmCHOrder frmCH = new FrmCHOrder();
                // _needSpecial is reset before the dialog regardless of its result. The failure
                // branch resets it as well.
                _needSpecial = false;
                // Only Yes and OK are handled below. Any other result returns with the sale state
                // unchanged.
                DialogResult result = frmCH.ShowDialog();


                // Yes branch: the current sale list is emptied first, so the grid holds only the
                // order's lines.
                if (result == DialogResult.Yes)
                {
                    //配送零钱处理
                    _listSaleFlow.Clear();
                    #region
                    // Every line from the dialog is stamped with the dialog's card id and card
                    // number before it joins _listSaleFlow.
                    foreach (var item in frmCH.lstSaleFlow)
                    {
                        item.card_id = frmCH.WCardID;
                        item.card_no = frmCH.WCardNO;
                        _listSaleFlow.Add(item);
                    }
                    // Builds a single zero-amount payment record in RMB at rate 1, with flow_id 1
                    // and sell_way 'A', and places it in its own list.
                    t_rm_payflow _payFlow = new t_rm_payflow();
                    _payFlow.flow_id = 1;
                    _payFlow.sale_amount = 0;
                    _payFlow.branch_no = RetailGlobal.BranchNo;
                    _payFlow.pay_way = "RMB";
                    _payFlow.sell_way = 'A';
                    _payFlow.card_no = string.Empty;
                    _payFlow.coin_no = "RMB";
                    _payFlow.coin_rate = 1;
                    _payFlow.pay_amount = 0;
                    // Formatting to seconds and parsing back drops the fractional part of the
                    // current time.
                    _payFlow.oper_date = Convert.ToDateTime(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                    _payFlow.oper_id = RetailGlobal.CashierName;
                    _payFlow.counter_no = string.Empty;
                    _payFlow.sale_man = RetailGlobal.SaleMan;
                    _payFlow.shift_no = string.Empty;
                    _payFlow.card_id = "";
                    _payFlow.vip_no = "";
                    // The member card goes onto the payment only when member info exists, the
                    // member sale state is on, and the trimmed card id is not empty. Otherwise
                    // card_id and vip_no stay empty.
                    if (_vipInfo != null && _vipSaleState && !string.IsNullOrEmpty(_vipInfo.card_id.Trim()))
                    {
                        _payFlow.card_id = _vipInfo.card_id.Trim();
                        _payFlow.vip_no = _vipInfo.card_id.Trim();
                    }
                    _payFlow.memo = "外送零钱";
                    List<t_rm_payflow> lstpay = new List<t_rm_payflow>();
                    lstpay.Add(_payFlow);
                    #endregion

                 


                    // IsCustSendPrint stays true while the receipt is produced and is reset to
                    // false just before the method returns.
                    RetailGlobal.IsCustSendPrint = true;
                    #region 打印
                    // With IsVeilPrint set, nothing is printed and a message box is shown instead.
                    // The reset steps after the region still run.
                    if (!IsVeilPrint)
                    {
                        #region 存储打印判断
                        int iPrintNum = 1;//打印总次数
                        int num = 1;//消费小票打印1次
                        BalanceBase balance = BalanceFatory.GetBll(BalanceFatory.Balance);
                        // A PC balance with a configured printer name prints through its own
                        // printer interface. In every other case, PosPrinter is opened with the
                        // configured name and port.
                        if (!String.IsNullOrEmpty(RetailGlobal.PrinterName) && balance != null && balance._isPCBalance)
                        {
                            ((IPCPrinterCashDrawerBase)balance).OpenPrinter();
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        }
                        // The base number of copies is the bill print count plus one receipt copy.
                        // For example, BillPrtNum 1 gives 2 copies.
                        iPrintNum = RetailGlobal.BillPrtNum + num;
                        // Each rule raises the count only when its configured number is larger
                        // than the current count and a matching pay way is in _listPayFlow. The
                        // first match ends the scan. Because each rule compares against the count
                        // already raised, the result is the largest applicable value. For example,
                        // base 2, SavePrtNum 3 with a SAV payment, and WxfZfbPrtNum 4 with no WXF
                        // or ZFB payment gives 3.
                        if (RetailGlobal.SavePrtNum > iPrintNum)
                        {
                            foreach (var item in _listPayFlow)
                            {
                                // ToUpper makes the pay-way comparison case-insensitive.
                                if (item.pay_way.ToUpper() == "SAV")
                                {
                                    iPrintNum = RetailGlobal.SavePrtNum;
                                    break;
                                }
                            }
                        }
                        // Applies the WXF and ZFB count under the same rule.
                        if (RetailGlobal.WxfZfbPrtNum > iPrintNum)
                        {
                            foreach (var item in _listPayFlow)
                            {
                                if (item.pay_way.ToUpper() == "WXF" || item.pay_way.ToUpper() == "ZFB")
                                {
                                    iPrintNum = RetailGlobal.WxfZfbPrtNum;
                                    break;
                                }
                            }
                        }
                        // Applies the SWX, SZF and SUP count under the same rule.
                        if (RetailGlobal.SISSPAYPrtNum > iPrintNum)
                        {
                            foreach (var item in _listPayFlow)
                            {
                                if (item.pay_way.ToUpper() == "SWX" || item.pay_way.ToUpper() == "SZF" || item.pay_way.ToUpper() == "SUP")
                                {
                                    iPrintNum = RetailGlobal.SISSPAYPrtNum;
                                    break;
                                }
                            }
                        }
                        // The YZF count applies only when IsYZFPrt is on. Null or empty pay ways
                        // are skipped before the comparison.
                        if (RetailGlobal.IsYZFPrt && RetailGlobal.YZFPrtTime > iPrintNum)
                        {//越秀付多打次数
                            foreach (var item in _listPayFlow)
                            {
                                if (!string.IsNullOrEmpty(item.pay_way) && item.pay_way.ToUpper() == "YZF")
                                {
                                    iPrintNum = Math.Max(iPrintNum, RetailGlobal.YZFPrtTime);
                                    break;
                                }
                            }
                        }
                        #endregion
                        #region 是否税控打印
                        // Each pass prints one full copy. It either goes through the tax printer
                        // or builds header, items, payment and delivery details.
                        while (iPrintNum > 0)
                        {
                            // In tax-print mode, each copy goes through Gfunc.TaxPrint with a
                            // fresh flow number and an empty list passed by reference. A status
                            // message is shown before and after.
                            if (RetailGlobal.gb_print_tax)
                            {
                                string sMsg = "";
                                sMsg = " " + Language.GetString("#0289");
                                ShowMessage(sMsg);
                                List<string> strFlowNo = new List<string>();
                                Gfunc.TaxPrint(false, _listSaleFlow, _listPayFlow, Gfunc.GetFlowNo(), ref strFlowNo);
                                sMsg = "  " + Language.GetString("#0290");
                                ShowMessage(sMsg);
                            }
                            else
                            {
                                // Header and item lines are printed only when IsPrtAfterPay is on
                                // and IsPrintAtOnce is off. Otherwise each copy carries only
                                // payment info and delivery details.
                                if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
                                {
                                    // Blank lines are added above an untitled receipt. A window
                                    // printer buffers NumHeaderNL "\r\n" entries in
                                    // _listWinPrtStr, while other printers call HeaderEmptyLine.
                                    if (!_bIsPrintTitle)
                                    {
                                        if (RetailGlobal.PosPrinter.IsWindowPrinter)
                                        {
                                            for (int ilp = 0; ilp < RetailGlobal.NumHeaderNL; ilp++)
                                            {
                                                _listWinPrtStr.Add(new MODEL.t_pos_printer_out { BigFont = false, Text = "\r\n" });
                                            }
                                        }
                                        else
                                        {
                                            RetailGlobal.PosPrinter.HeaderEmptyLine();
                                        }
                                    }

                                    // When DiffSaleItem returns false and the last line's sale_man
                                    // differs, the global SaleMan takes that value so the header
                                    // shows it. It is reset to "9999" once printing ends.
                                    saleMore = DiffSaleItem(_listSaleFlow);//is tableback            
                                    if (_listSaleFlow != null && _listSaleFlow.Count > 0 && _listSaleFlow[_listSaleFlow.Count - 1].sale_man != RetailGlobal.SaleMan && !saleMore)
                                    {
                                        RetailGlobal.SaleMan = _listSaleFlow[_listSaleFlow.Count - 1].sale_man;
                                    }
                                    PrintHeader();
                                    PrintSaleItem(_listSaleFlow);
                                }
                                // Payment info here comes from _listPayFlow, the form's current
                                // payment list.
                                PrintPayInfo(_listPayFlow, _listSaleFlow, false, false);
                                // Adds the delivery block from the dialog: order amount rounded to
                                // two decimals, customer name, phone, address and member card
                                // number.
                                List<PrintString> lis = new List<PrintString>();
                                lis.Add(new PrintString("交易类型:配送"));
                                lis.Add(new PrintString("订单金额:" + Math.Round(frmCH.OrderAmt, 2) + "(含其它费)"));
                                lis.Add(new PrintString("客户名称:" + frmCH.WOrderMan));
                                lis.Add(new PrintString("客户电话:" + frmCH.WOrderTel));
                                string address = "客户地址:" + frmCH.WAddress;
                                // If the labelled address takes more bytes under Encoding.Default
                                // than PrtLen, it is cut into 16-character chunks with the label
                                // included. A 40-character string gives num2 = 2 and chunks of 16,
                                // 16 and 8. A 32-character string gives a third pass with nothing
                                // left, which the guard below skips.
                                if (System.Text.Encoding.Default.GetByteCount(address) > RetailGlobal.PrtLen)
                                {
                                    int num2 = address.Length / 16;
                                    for (int i = 0; i < num2 + 1; i++)
                                    {
                                        if (address.Length - 16 * i > 0)
                                            lis.Add(new PrintString(address.Substring(i * 16, address.Length - 16 * i > 16 ? 16 : address.Length - 16 * i)));
                                    }
                                }
                                else
                                {
                                    lis.Add(new PrintString("客户地址:" + frmCH.WAddress));
                                }
                                lis.Add(new PrintString("微 会 员:" + frmCH.WCardNO));
                                // PrintOut sends the delivery lines, and PrintFooter(true) closes
                                // the receipt body for this copy.
                                PrintOut(lis);
                                PrintFooter(true);
                            }
                            // ClearInput and the scale printer's footer run after every copy;
                            // the receipt printer is closed after the last one.
                            iPrintNum--;
                            ClearInput();
                            if (!String.IsNullOrEmpty(RetailGlobal.PrinterName) && balance != null && balance._isPCBalance)
                            {
                                ((IPCPrinterCashDrawerBase)balance).FooterPrint();
                            }
                            else if (iPrintNum == 0)
                            {
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        MessageBox.Show("已经屏蔽打印，本次不打印!");
                    }
                    #endregion
                    // After printing, the sales person is set back to "9999" and both point
                    // counters are zeroed. ResetSaleState(false, true) then clears the sale before
                    // the print flag is dropped and the method returns.
                    RetailGlobal.SaleMan = "9999";
                    _vipCurPoint = 0.00M;
                    _vipCurVipPoint = 0.00M;
                    ClearInput();
                    ResetSaleState(false, true);
                    RetailGlobal.IsCustSendPrint = false;
                    return;
                }
                else if (result == DialogResult.OK)
                {
                    // OK branch: copies the dialog's return source, paid flag, pay type and
                    // original order number into form fields that the save and print steps below
                    // read.
                    _returnSrcFlowNo = frmCH.ReturnFlowNo;
                    _isCHPayed = frmCH.IsPayed;
                    _cHPayType = frmCH.PayType;
                    _cHSheetNo = frmCH.OldFlowNo;
                    //餐盒退货，对比原小票将_curSaleWay 改为作废退货
                    if (!string.IsNullOrEmpty(_returnSrcFlowNo))
                    {
                        // A non-empty return source switches the sale to a sheet-based return. The
                        // return pay way comes from the dialog's OperType, and the original sale
                        // lines are loaded by store and source flow number.
                        _curSaleWay = PosSaleWay.Return;
                        _IsReturnBySheet = true;
                        //根据付款时类型判断
                        _returnPayWay = frmCH.OperType;
                        _lstReturnFlow = RetailGlobal.Bll.GetListRetSaleFlow(RetailGlobal.StoreNo, _returnSrcFlowNo);
                    }


                    // Replaces the sale lines the same way as the Yes branch, stamping each line
                    // with the dialog's card.
                    _listSaleFlow.Clear();
                    foreach (var item in frmCH.lstSaleFlow)
                    {
                        item.card_id = frmCH.WCardID;
                        item.card_no = frmCH.WCardNO;
                        _listSaleFlow.Add(item);
                    }
                    // Refreshes both grids from the rebuilt list and moves the cursor to the last
                    // row. It then recomputes totals and shows the current message.
                    ResetSaleFlowData();
                    bindingSaleFlow.ResetBindings(false);
                    bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                    GvSaleFlow.Refresh();
                    GvSaleFlowNt.Refresh();
                    SetTotalAmt();
                    ShowMessage(_msgString);
                    ClearInput();

                    // The member is looked up by the dialog's card id. Only a found member turns
                    // on member sale state and calls SetVip. Otherwise any earlier member state is
                    // left as it was.
                    t_rm_vip_info vipF = CommonMethod.GetVipInfo(frmCH.WCardID, 0, RetailGlobal.VipdctType);
                    if (vipF != null)
                    {
                        _vipSaleState = true;
                        _vipInfo = vipF;
                        SetVip();
                    }

                    // IsCHRD marks that the current sale was taken from a takeaway order.
                    IsCHRD = true;//是否从外送订单取货标志
                    bindingSaleFlow.DataSource = _listSaleFlow;
                    #region 保存当前数据
                    // Only orders the dialog reports as paid are saved here. Unpaid orders stay in
                    // the grid for the normal checkout keys.
                    if (_isCHPayed)
                    {
                        // A new flow number is taken for the saved bill.
                        string flowNo = Gfunc.GetFlowNo();
                        t_rm_payflow payflow = new t_rm_payflow();
                        payflow.pay_way = frmCH.OperType;
                        // pay_name is set only for the four OperType codes below. Any other code
                        // leaves it at the model's default.
                        if (
                          frmCH.OperType == "SAV")
                        {
                            payflow.pay_name = "储值卡";
                        }
                        else if (frmCH.OperType == "EL")
                        {
                            payflow.pay_name = "饿了么";
                        }
                        else if (frmCH.OperType == "MT")
                        {
                            payflow.pay_name = "美团支付";
                        }
                        else if (frmCH.OperType == "BD")
                        {
                            payflow.pay_name = "百度支付";
                        }
                        payflow.coin_no = "RMB";
                        payflow.coin_rate = 1;
                        // sell_way is 'B' for a return against a source flow and 'A' otherwise.
                        // Only a return also gets voucher_no set to that source flow number.
                        if (!string.IsNullOrEmpty(_returnSrcFlowNo))
                        {
                            payflow.sell_way = 'B';
                        }
                        else
                        {
                            payflow.sell_way = 'A';
                        }
                        // sale_amount is the grid total. The paid and converted amounts both come
                        // from the dialog's order amount.
                        payflow.sale_amount = SaleTotalAmt;
                        payflow.pay_amount = frmCH.OrderAmt;
                        payflow.card_no = frmCH.WCardNO;
                        payflow.pay_card = frmCH.WCardID;
                        payflow.convert_amt = frmCH.OrderAmt;
                        payflow.vip_no = frmCH.WCardNO;
                        payflow.card_id = frmCH.WCardID;
                        payflow.oper_id = RetailGlobal.CashierNo;
                        payflow.oper_date = RetailGlobal.DefDateTime;
                        if (!string.IsNullOrEmpty(_returnSrcFlowNo))
                        {
                            payflow.voucher_no = _returnSrcFlowNo;
                        }
                        // The memo carries the takeaway order's original number, so the payment
                        // can be traced back to the order.
                        payflow.memo = "外卖单号:" + _cHSheetNo;
                        payflow.pay_card_name = frmCH.WVipName;
                        payflow.remainMoney = frmCH.WResidualAmt;
                        List<t_rm_payflow> lp = new List<t_rm_payflow>();
                        // The single payment, with flow_id 1, goes into its own list for saving
                        // and printing. It is also added to bindingPayFlow so it shows in the
                        // payment grid.
                        payflow.flow_id = 1;
                        lp.Add(payflow);
                        bindingPayFlow.Add(payflow);
                        foreach (var item in _listSaleFlow)
                        {
                            item.card_id = frmCH.WCardID;
                            item.card_no = frmCH.WCardNO;
                        }
                        // Saves the lines and the one payment under the new flow number. The
                        // member is passed only while member sale state is on.
                        RetailGlobal.Bll.SavePosBill(flowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, _vipSaleState ? _vipInfo : null, _listSaleFlow, lp);
                        // Only a normal sale links the takeaway order to the new flow number.
                        // Returns leave the order record untouched.
                        if (string.IsNullOrEmpty(_returnSrcFlowNo))
                        {
                            RetailGlobal.Bll.UpdateCHOrderNewState("", _cHSheetNo, flowNo.Trim(), RetailGlobal.CashierNo);
                        }
                        // Moves the POS into the CHG state after the save.
                        _posState = PosOpState.CHG;
                        // 此处获取积分消息
                        if (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return)
                        {
                            // Points are computed and stored only for a member sale not paid by a
                            // member method. A log entry is written under a second flow number
                            // taken with GetFlowNo(false), with isGenFlowNo false.
                            if (_vipSaleState && !GetIsVipPay())
                            {
                                _vipCurPoint = RetailGlobal.Bll.GetVipCurConsumeAcc(flowNo, true, ref _isOnlinePoint);
                                RetailGlobal.Bll.InsertAccList(flowNo, _vipCurPoint, VipInfo);
                                _vipCurVipPoint = VipInfo.accCurKj;
                                string flowNo2 = Gfunc.GetFlowNo(false);
                                RetailGlobal.OperLogger.WriteLog(new LoggerModel
                                {
                                    sheetNo = flowNo2,
                                    operType = "TOT",
                                    money = 0.00M,
                                    strMemo = "增加本地积分流水记录.",
                                    operId = RetailGlobal.CashierNo,
                                    itemNo = "",
                                    salePrice = 0.00M,
                                    isGenFlowNo = false
                                });
                            }
                        }

                        // HasSave becomes true when any row in _listPayFlow has a pay way other
                        // than SAV, CRD or CHQ. isOpenCash becomes false when any row's pay way is
                        // found by Contains in the comma-joined text. That is a substring test, so
                        // a code matches wherever it appears in that text.
                        bool HasSave = false;
                        string payWay = "JD,MT,WZF,WXF,ZFB,DZ,EL,BD,SWX,SZF,SUP";
                        bool isOpenCash = true;
                        foreach (var item in _listPayFlow)
                        {
                            if (item.pay_way != "SAV"
                              && item.pay_way != "CRD"
                              && item.pay_way != "CHQ")
                            {
                                HasSave = true;
                                break;
                            }
                        }
                        foreach (var item in _listPayFlow)
                        {
                            if (payWay.Contains(item.pay_way))
                            {
                                isOpenCash = false;
                                break;
                            }
                        }
                        // The drawer opens only when HasSave, IsOpenDrawerAfterPay and isOpenCash
                        // all hold. The receipt printer is then closed.
                        if (HasSave && RetailGlobal.IsOpenDrawerAfterPay)
                        {
                            if (isOpenCash)
                            {
                                OpenCashbox(true);
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }

                        }
                        #region 改为与结算一样
                        // The copy count is computed by the same rules as the Yes branch, also
                        // reading _listPayFlow.
                        if (!IsVeilPrint)
                        {
                            #region 存储打印判断

                            int iPrintNum = 1;//打印总次数
                            int num = 1;//消费小票打印1次
                            BalanceBase balance2 = BalanceFatory.GetBll(BalanceFatory.Balance);
                            if (!String.IsNullOrEmpty(RetailGlobal.PrinterName) && balance2 != null && balance2._isPCBalance)
                            {
                                ((IPCPrinterCashDrawerBase)balance2).OpenPrinter();
                            }
                            else
                            {
                                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                            }
                            // For example, BillPrtNum 0 gives 1 copy unless a matching payment
                            // raises it.
                            iPrintNum = RetailGlobal.BillPrtNum + num;
                            if (RetailGlobal.SavePrtNum > iPrintNum)
                            {
                                foreach (var item in _listPayFlow)
                                {
                                    if (item.pay_way.ToUpper() == "SAV")
                                    {
                                        iPrintNum = RetailGlobal.SavePrtNum;
                                        break;
                                    }
                                }
                            }  
                            if (RetailGlobal.WxfZfbPrtNum > iPrintNum)
                            {
                                foreach (var item in _listPayFlow)
                                {
                                    if (item.pay_way.ToUpper() == "WXF" || item.pay_way.ToUpper() == "ZFB")
                                    {
                                        iPrintNum = RetailGlobal.WxfZfbPrtNum;
                                        break;
                                    }
                                }
                            }
                            if (RetailGlobal.SISSPAYPrtNum > iPrintNum)
                            {
                                foreach (var item in _listPayFlow)
                                {
                                    if (item.pay_way.ToUpper() == "SWX" || item.pay_way.ToUpper() == "SZF" || item.pay_way.ToUpper() == "SUP")
                                    {
                                        iPrintNum = RetailGlobal.SISSPAYPrtNum;
                                        break;
                                    }
                                }
                            }
                            if (RetailGlobal.IsYZFPrt && RetailGlobal.YZFPrtTime > iPrintNum)
                            {//越秀付多打次数
                                foreach (var item in _listPayFlow)
                                {
                                    if (!string.IsNullOrEmpty(item.pay_way) && item.pay_way.ToUpper() == "YZF")
                                    {
                                        iPrintNum = Math.Max(iPrintNum, RetailGlobal.YZFPrtTime);
                                        break;
                                    }
                                }
                            }

                            #endregion
                            #region 打印

                            // The printer is opened once before this loop and closed once after
                            // it. Unlike the change-float loop, the scale printer footer is sent
                            // once, and ClearInput is not called between copies.
                            while (iPrintNum > 0)
                            {
                                // Tax-print mode works as in the Yes branch, with a fresh flow
                                // number for each copy.
                                if (RetailGlobal.gb_print_tax)
                                {
                                    string sMsg = "";
                                    sMsg = " " + Language.GetString("#0289");
                                    ShowMessage(sMsg);
                                    List<string> strFlowNo = new List<string>();
                                    Gfunc.TaxPrint(false, _listSaleFlow, _listPayFlow, Gfunc.GetFlowNo(), ref strFlowNo);
                                    sMsg = "  " + Language.GetString("#0290");
                                    ShowMessage(sMsg);
                                }
                                else
                                {
                                    if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
                                    {
                                        if (!_bIsPrintTitle)
                                        {
                                            if (RetailGlobal.PosPrinter.IsWindowPrinter)
                                            {
                                                for (int ilp = 0; ilp < RetailGlobal.NumHeaderNL; ilp++)
                                                {
                                                    _listWinPrtStr.Add(new MODEL.t_pos_printer_out { BigFont = false, Text = "\r\n" });
                                                }
                                            }
                                            else
                                            {
                                                RetailGlobal.PosPrinter.HeaderEmptyLine();
                                            }
                                        }

                                        saleMore = DiffSaleItem(_listSaleFlow);//is tableback            
                                        if (_listSaleFlow != null && _listSaleFlow.Count > 0 && _listSaleFlow[_listSaleFlow.Count - 1].sale_man != RetailGlobal.SaleMan && !saleMore)
                                        {
                                            RetailGlobal.SaleMan = _listSaleFlow[_listSaleFlow.Count - 1].sale_man;
                                        }
                                        PrintHeader();
                                        PrintSaleItem(_listSaleFlow);
                                    }
                                    // Payment info here comes from lp, the single saved payment,
                                    // not from _listPayFlow.
                                    PrintPayInfo(lp, _listSaleFlow, false, false);
                                    // Adds the order's original number, the receiver's name and
                                    // phone, and the address.
                                    List<PrintString> lis = new List<PrintString>();
                                    lis.Add(new PrintString("外卖单号:" + frmCH.OldFlowNo));
                                    lis.Add(new PrintString("收货人:" + frmCH.WOrderMan));
                                    lis.Add(new PrintString("收货人电话:" + frmCH.WOrderTel));
                                    string address = "收货地址:" + frmCH.WAddress;
                                    // Wraps the address the same way, into 16-character chunks,
                                    // when its byte count exceeds PrtLen.
                                    if (System.Text.Encoding.Default.GetByteCount(address) > RetailGlobal.PrtLen)
                                    {
                                        int num2 = address.Length / 16;
                                        for (int i = 0; i < num2 + 1; i++)
                                        {
                                            if (address.Length - 16 * i > 0)
                                                lis.Add(new PrintString(address.Substring(i * 16, address.Length - 16 * i > 16 ? 16 : address.Length - 16 * i)));
                                        }
                                    }
                                    else
                                    {
                                        lis.Add(new PrintString("收货地址:" + frmCH.WAddress));
                                    }
                                    PrintOut(lis);
                                    PrintFooter(true);
                                }
                                // Each pass prints one full copy. The loop ends when the count
                                // reaches zero.
                                iPrintNum--;
                            }
                            #endregion

                            if (!String.IsNullOrEmpty(RetailGlobal.PrinterName) && balance2 != null && balance2._isPCBalance)
                            {
                                ((IPCPrinterCashDrawerBase)balance2).FooterPrint();
                            }
                            else
                            {
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }
                        }
                        #endregion

                        // Kitchen tickets print only when enabled and the sale is not a return.
                        // _isPrintEnd stays false from before the 500 ms pause until KitchenPrint
                        // returns.
                        if (RetailGlobal.Open_PrintKitchen
                            && CurSaleWay != PosSaleWay.Return)
                        {
                            _isPrintEnd = false;
                            System.Threading.Thread.Sleep(500);
                            KitchenPrint();
                            _isPrintEnd = true;
                        }
                        // Label printing follows the same rule: only when enabled and not for a
                        // return.
                        if (RetailGlobal.Open_PrintLabel
                            && CurSaleWay != PosSaleWay.Return)
                        {
                            CheckLabelPrinter();
                        }

                        // Clears the food sale details once the bill is saved and printed.
                        ClearFoodSaleInfo();

                        // Resets the sales person and point counters, then looks up the function
                        // bound to "tot" and runs it through CallKeyFunc.
                        RetailGlobal.SaleMan = "9999";
                        _vipCurPoint = 0.00M;
                        _vipCurVipPoint = 0.00M;
                        t_rm_function fi = GetKeyFunc("tot");
                        CallKeyFunc(fi);
                    }
                    #endregion
                }
            }
            else
            {
                // Connection failure: resets _needSpecial and shows the localized message "#0111"
                // under the application title. The dialog is never opened.
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
            }
        }
        #endregion
    }

}
