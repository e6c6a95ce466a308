/*
 * Handles the takeaway-order key: after a server connection check it opens FrmCHOrder and acts on
 * how the dialog closed. A Yes result copies the order lines into the current sale and prints
 * delivery receipts straight away, then resets the sale. An OK result loads the order into the
 * sale grid and, when the dialog reports the order as paid, builds one payment line. That branch
 * saves the bill, posts member points, prints receipts, runs kitchen and label printing, and
 * finishes by calling the "tot" key function. Both branches share the form's sale-flow list,
 * pay-flow list, member fields and the global printer and sale-man settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eShop5POS.Commen;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using System.Text;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        #region 外卖头单(饿了么等)

        /// <summary>
        ///  外卖头单
        /// </summary>
        public void FunKeyCH()
        {
            // With no server connection nothing is opened: the special-handling flag is cleared, a
            // localized message is shown and the method returns.
            if (! RetailGlobal.ServerBll.TestConnection())
            {
                this._needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle); 
                return;
            }
            // Any open customer-order flow is switched off before the takeaway dialog takes over
            // the sale.
            if (_isOpenCusOrderFlow)
            {
                _isOpenCusOrderFlow = false;
            }
            FrmCHOrder f = new FrmCHOrder();                                     //外卖订单弹出窗口
            _needSpecial = false;
            // ShowDialog blocks until the dialog closes. Only Yes and OK are acted on, so any
            // other result leaves the sale untouched.
            DialogResult dr = f.ShowDialog();
            if (dr == DialogResult.Yes)
            {
                // The current sale is replaced, not appended to. Each line object from the dialog
                // is stamped with the dialog's card id and number before it joins the list, so the
                // objects in the dialog's list change as well.
                _listSaleFlow.Clear();
                foreach (var flow in f.lstSaleFlow)
                {
                    flow.card_id = f.WCardID;
                    flow.card_no = f.WCardNO;
                    _listSaleFlow.Add(flow);
                }

                //-------------------------------------外卖手动结单--------------------------------------
                RetailGlobal.IsCustSendPrint = true;
                // When printing is suppressed, no receipt is produced; the user only gets a
                // notice, and the sale is still reset below.
                if (!IsVeilPrint)
                {

                    // 打开电子称上的打印机） 
                    int i = 1, j = 1;
                    // The balance object decides the print path. A PC-attached balance with a
                    // configured printer name opens its own printer; otherwise the global POS
                    // printer is opened with the configured name and port.
                    BalanceBase bllBalance = eShop5POS.Commen.BalanceFatory.GetBll(BalanceFatory.Balance);

                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bllBalance != null && bllBalance._isPCBalance)
                    {
                        ((eShop5POS.Commen.IPCPrinterCashDrawerBase)bllBalance).OpenPrinter();
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    }

                    //判断是否多打印小票
                    i = RetailGlobal.BillPrtNum + j;
                    // The copy count starts at BillPrtNum + 1. Each payment-type setting below can
                    // only raise it, and only if a matching pay way exists in _listPayFlow.
                    // Example: BillPrtNum 1 gives 2; SavePrtNum 3 with a "SAV" payment gives 3;
                    // WxfZfbPrtNum 2 is then not greater than 3 and is skipped.
                    if (RetailGlobal.SavePrtNum > i)
                    {
                        foreach (t_rm_payflow pay in _listPayFlow)
                        {
                            // The comparison is on the upper-cased pay way, so lower-case codes
                            // match too. A null pay_way here would throw, unlike in the YZF check
                            // further down.
                            if (pay.pay_way.ToUpper() == "SAV")
                            {
                                i = RetailGlobal.SavePrtNum;
                                break;
                            }
                        }
                    }
                    // These checks run in a fixed order, and each compares against the count left
                    // by the ones before it, so the result is the largest applicable setting.
                    if (RetailGlobal.WxfZfbPrtNum > i)
                    {
                        foreach (t_rm_payflow pay in _listPayFlow)
                        {
                            if (pay.pay_way.ToUpper() == "WXF" || pay.pay_way.ToUpper() == "ZFB")
                            {
                                i = RetailGlobal.WxfZfbPrtNum;
                                break;
                            }
                        }
                    }
                    if (RetailGlobal.SISSPAYPrtNum > i)
                    {
                        foreach (t_rm_payflow pay in _listPayFlow)
                        {
                            // The three codes listed here share the single SISSPAYPrtNum setting.
                            if (pay.pay_way.ToUpper() == "SWX" || pay.pay_way.ToUpper() == "SZF" || pay.pay_way.ToUpper() == "SUP")
                            {
                                i = RetailGlobal.SISSPAYPrtNum;
                                break;
                            }
                        }
                    }

                    // 支付方式为一账付，且默认打印小票次数大于本身
                    if (RetailGlobal.IsYZFPrt && RetailGlobal.YZFPrtTime > i)
                    {
                        foreach (t_rm_payflow pay in _listPayFlow)
                        {
                            if (!string.IsNullOrEmpty(pay.pay_way) && pay.pay_way.ToUpper() == "YZF")
                            {
                                i = Math.Max(i, RetailGlobal.YZFPrtTime);
                                break;
                            }
                        }
                    }


                     


                    // Each pass prints one full copy and decrements i, so the loop runs exactly
                    // the computed number of times. A count of zero or less prints nothing.
                    while (i > 0)
                    {
                        // In tax-print mode the copy goes through Gfunc.TaxPrint with a fresh flow
                        // number, between two localized status messages. The header, items and
                        // delivery details below are not printed in this mode.
                        if (RetailGlobal.gb_print_tax)
                        {
                            string sline = "";

                            sline = " " + Language.GetString("#0289");
                            ShowMessage(sline);
                            List<string> lstTaxStr = new List<string>();
                            Gfunc.TaxPrint(false, _listSaleFlow, _listPayFlow, Gfunc.GetFlowNo(), ref lstTaxStr);

                            sline = "  " + Language.GetString("#0290");
                            ShowMessage(sline);
                        }
                        else
                        {
                            // Header and item lines are printed here only when printing after
                            // payment is on and immediate printing is off; otherwise each copy
                            // starts at the payment section.
                            if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
                            {
                                // Blank header lines are added only when the title has not already
                                // been printed. A Windows printer gets NumHeaderNL buffered "\r\n"
                                // entries in _listWinPrtStr, while other printers are sent
                                // HeaderEmptyLine directly.
                                if (!_bIsPrintTitle)
                                {
                                    if (RetailGlobal.PosPrinter.IsWindowPrinter)
                                    {
                                        for (int pp = 0; pp < RetailGlobal.NumHeaderNL; pp++)
                                        {
                                            _listWinPrtStr.Add(new t_pos_printer_out() { BigFont = false, Text = "\r\n" });
                                        }
                                    }
                                    else
                                    {
                                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                                    }
                                }
                                saleMore = DiffSaleItem(_listSaleFlow);
                                // When the list is non-empty, DiffSaleItem returns false and the
                                // last line's sale_man differs from the global one, the global
                                // sale man is switched to that value before the header prints.
                                if (_listSaleFlow != null && _listSaleFlow.Count > 0 && _listSaleFlow[_listSaleFlow.Count - 1].sale_man != RetailGlobal.SaleMan && !saleMore)
                                {
                                    RetailGlobal.SaleMan = _listSaleFlow[_listSaleFlow.Count - 1].sale_man;                   //当前打印小票是最后一笔
                                }
                                PrintHeader();
                                PrintSaleItem(_listSaleFlow);
                            }
                            PrintPayInfo(_listPayFlow, _listSaleFlow, false, false);
                            var description = new List<PrintString>();
                            description.Add(new PrintString("交易类型:配送"));
                            // The order amount is rounded to two decimals for display and labelled
                            // as including other fees.
                            description.Add(new PrintString("订单金额:" + Math.Round(f.OrderAmt, 2) + "(含其它费)"));
                            description.Add(new PrintString("客户名称:" + f.WOrderMan));
                            description.Add(new PrintString("客户电话:" + f.WOrderTel));
                            var strAddress = "客户地址:" + f.WAddress;
                            // Width is measured in bytes with Encoding.Default, so under a
                            // double-byte code page a wide character counts as two. The split that
                            // follows cuts by 16 characters, not by PrtLen.
                            if (Encoding.Default.GetByteCount(strAddress) > RetailGlobal.PrtLen)
                            {
                                // Worked split: a 40-character address gives ncount = 2, and s
                                // runs from 0 to 2, producing chunks of 16, 16 and 8 characters. A
                                // 32-character address also gives ncount = 2, but at s = 2 nothing
                                // is left, so that pass adds no line.
                                var ncount = strAddress.Length / 16;
                                for (int s = 0; s < ncount + 1; s++)
                                {
                                    if ((strAddress.Length - 16 * (s)) > 0)
                                    {
                                        description.Add(new PrintString(strAddress.Substring(s * 16, ((strAddress.Length - 16 * (s)) > 16) ? 16 : (strAddress.Length - 16 * (s)))));
                                    }
                                }
                            }
                            else
                            {
                                description.Add(new PrintString("客户地址:" + f.WAddress));
                            }
                            description.Add(new PrintString("微 会 员:" + f.WCardNO));
                            // The delivery lines are sent after the payment info and before the
                            // footer, so they appear at the bottom of every copy.
                            PrintOut(description);
                            PrintFooter(true);
                        }
                        i--;
                        // ClearInput runs after every copy in this branch, not only once the loop
                        // ends.
                        ClearInput();

                        // The scale printer footer is sent after each copy; the receipt printer,
                        // opened once before the loop, is closed after the last copy.
                        if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bllBalance != null && bllBalance._isPCBalance)
                        {
                            ((eShop5POS.Commen.IPCPrinterCashDrawerBase)bllBalance).FooterPrint();
                        }
                        else if (i == 0)
                        {
                            RetailGlobal.PosPrinter.ClosePrinter();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("已经屏蔽打印，本次不打印!");
                }

                // With printing done or skipped, the sale man goes back to the fixed value "9999"
                // and both point counters are zeroed. The sale is then reset and the customer-send
                // print flag set earlier is cleared.
                RetailGlobal.SaleMan = "9999";
                _vipCurPoint = 0;
                _vipCurVipPoint = 0;
                ClearInput();
                ResetSaleState(false, true);
                RetailGlobal.IsCustSendPrint = false;
            }
            else if (dr == DialogResult.OK)
            {
                // These fields carry the dialog's return-source flow number, paid flag, pay type
                // and original order number into later steps of the form's sale handling.
                _returnSrcFlowNo = f.ReturnFlowNo;
                _isCHPayed = f.IsPayed;//外卖单是否支付
                _cHPayType = f.PayType;
                _cHSheetNo = f.OldFlowNo;
                // A non-empty return-source flow number switches the sale into return-by-sheet
                // mode. The original flows are then loaded for the store so the return can be
                // checked against them.
                if (!string.IsNullOrEmpty(_returnSrcFlowNo))
                {
                    _curSaleWay = PosSaleWay.Return;
                    _IsReturnBySheet = true;
                    _returnPayWay = f.OperType;
                    _lstReturnFlow = RetailGlobal.Bll.GetListRetSaleFlow(RetailGlobal.StoreNo, ReturnSrcFlowNo);

                }
                // As in the manual-close branch, the sale list is rebuilt from the dialog's lines,
                // and each line gets the dialog's card id and number.
                _listSaleFlow.Clear();
                foreach (var flow in f.lstSaleFlow)
                {
                    flow.card_id = f.WCardID;
                    flow.card_no = f.WCardNO;
                    _listSaleFlow.Add(flow);
                }
                // The order matters here: sale data is recalculated before the binding is
                // refreshed, the grid selects the last row, and the total is recomputed.
                // SaleTotalAmt, which the payment line reads, is therefore taken after SetTotalAmt
                // has run.
                ResetSaleFlowData();
                bindingSaleFlow.ResetBindings(false);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                GvSaleFlow.Refresh();
                SetTotalAmt();
                ShowMessage(_msgString);
                ClearInput();
                // The member is looked up by the dialog's card id. When the lookup returns null,
                // member state and _vipInfo keep their previous values.
                t_rm_vip_info vipInfo = CommonMethod.GetVipInfo(f.WCardID, 0, RetailGlobal.VipdctType);
                if (vipInfo != null)
                {
                    _vipSaleState = true;
                    _vipInfo = vipInfo;
                    SetVip();
                }
                IsCHRD = true;

                // The binding is pointed at _listSaleFlow again after the refresh above.
                bindingSaleFlow.DataSource = _listSaleFlow;
                // Only an order the dialog marks as paid is saved and printed here. An unpaid
                // order stays loaded in the grid for normal checkout.
                if (_isCHPayed)
                {
                    // A single flow number is fetched once and used for the saved bill, the
                    // order-state update and the points calculation, so all three refer to the
                    // same sale.
                    string fl_no = Gfunc.GetFlowNo();
                    t_rm_payflow pay = new t_rm_payflow();
                    pay.pay_way = f.OperType;
                    // Only the four pay codes listed get a display name; any other OperType leaves
                    // pay_name unset.
                    if (f.OperType == "SAV")
                        pay.pay_name = "储值卡";
                    else if (f.OperType == "EL")
                        pay.pay_name = "饿了么";
                    else if (f.OperType == "MT")
                        pay.pay_name = "美团支付";
                    else if (f.OperType == "BD")
                        pay.pay_name = "百度支付";
                     
                    pay.coin_no = "RMB";
                    pay.coin_rate = 1;
                    // sell_way is 'B' when a return source flow exists and 'A' otherwise. The same
                    // test decides whether voucher_no carries the source flow number.
                    if (!string.IsNullOrEmpty(_returnSrcFlowNo))
                        pay.sell_way = 'B';
                    else
                        pay.sell_way = 'A';
                    pay.sale_amount = SaleTotalAmt;
                    // Both pay_amount and convert_amt take the dialog's order amount, while
                    // sale_amount takes the grid total. The two can differ when the order includes
                    // other fees.
                    pay.pay_amount = f.OrderAmt;//外送订单金额
                    pay.card_no = f.WCardNO;
                    pay.pay_card = f.WCardID;
                    pay.convert_amt = f.OrderAmt;//外送订单金额
                    pay.vip_no = f.WCardNO;
                    pay.card_id = f.WCardID;
                    pay.oper_id = RetailGlobal.CashierNo;
                    pay.oper_date = RetailGlobal.DefDateTime;
                    if (!string.IsNullOrEmpty(_returnSrcFlowNo))
                        pay.voucher_no = _returnSrcFlowNo;
                    pay.memo = "外卖单号:" + _cHSheetNo;
                    pay.pay_card_name = f.WVipName;
                    pay.remainMoney = f.WResidualAmt;
                    List<t_rm_payflow> lstPays = new List<t_rm_payflow>();
                    // The bill is saved with this one payment line, numbered 1. It is also added
                    // to the on-screen pay binding.
                    pay.flow_id = 1;
                    lstPays.Add(pay);
                    this.bindingPayFlow.Add(pay);
                    foreach (var saleFlow in _listSaleFlow)
                    {
                        saleFlow.card_id = f.WCardID;
                        saleFlow.card_no = f.WCardNO;
                    }
                    // The bill is saved with the flow number fetched above. Member info is passed
                    // only while member sale state is on, otherwise null.
                    RetailGlobal.Bll.SavePosBill(fl_no.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(),
                            RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId,
                            RetailGlobal.CashierNo, _vipSaleState ? _vipInfo : null, _listSaleFlow, lstPays);
                    // The takeaway order's state is updated with the new flow number only for
                    // sales; returns skip this step.
                    if (string.IsNullOrEmpty(_returnSrcFlowNo))
                        RetailGlobal.Bll.UpdateCHOrderNewState("", _cHSheetNo, fl_no.Trim(), RetailGlobal.CashierNo);
                    // The POS state is set to CHG after the save.
                    this._posState = PosOpState.CHG;

                    // 销售时候累加积分
                    if (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return)
                    {
                        // Points are calculated only for a member sale when GetIsVipPay returns
                        // false. The new point total is recorded as a point-flow row and then
                        // logged.
                        if (_vipSaleState && !GetIsVipPay())
                        {
                            // GetVipCurConsumeAcc also writes _isOnlinePoint through its ref
                            // argument.
                            _vipCurPoint = RetailGlobal.Bll.GetVipCurConsumeAcc(fl_no, true, ref _isOnlinePoint);                      //处理会员卡消费积分
                            RetailGlobal.Bll.InsertAccList(fl_no, _vipCurPoint, this.VipInfo);                             //增加会员积分流水
                            _vipCurVipPoint = this.VipInfo.accCurKj;	//调用后台产生流水算积分方法后,调用GOTACCT重新取该会员卡积分信息.
                            string flowNo = Gfunc.GetFlowNo(false);

                            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                            {
                                sheetNo = flowNo,
                                operType = "TOT",
                                money = 0,
                                strMemo = "增加本地积分流水记录.",
                                operId = RetailGlobal.CashierNo,
                                itemNo = "",
                                salePrice = 0,
                                isGenFlowNo = false
                            });

                        }
                    }
                    // IsToPayTotal is true if any entry in _listPayFlow uses a pay way other than
                    // SAV, CRD or CHQ. Note that it reads the form's pay list, not the single
                    // payment built above.
                    bool IsToPayTotal = false;
                    string stFlowType = "JD,MT,WZF,WXF,ZFB,DZ,EL,BD,SWX,SZF,SUP";
                    //用于判断结单是否打开钱箱
                    bool isZZFlag = true;
                    foreach (t_rm_payflow payFlow in _listPayFlow)
                    {
                        if (payFlow.pay_way != "SAV" && payFlow.pay_way != "CRD" && payFlow.pay_way != "CHQ")
                        {
                            IsToPayTotal = true;
                            break;
                        }
                    }
                    foreach (t_rm_payflow payFlow in _listPayFlow)
                    {
                        // This is a substring test against the comma-joined code list, so a
                        // matching code clears isZZFlag and stops the cash drawer from opening.
                        if (stFlowType.Contains(payFlow.pay_way))
                        {
                            isZZFlag = false;
                            break;
                        }
                    }
                    // The drawer opens only when the setting allows it and both flags above pass.
                    // The POS printer is then closed right away, before the print section below
                    // opens it again.
                    if (IsToPayTotal && RetailGlobal.IsOpenDrawerAfterPay)
                    {
                        if (isZZFlag)
                        {
                            OpenCashbox(true);        //打开钱箱
                            RetailGlobal.PosPrinter.ClosePrinter();
                        }
                    }
                    // The copy count here is worked out the same way as in the manual-close
                    // branch, from BillPrtNum + 1 and the matching pay ways in _listPayFlow.
                    if (!IsVeilPrint)
                    {

                        // 打开电子称上的打印机） 
                        int i = 1, j = 1;
                        BalanceBase bllBalance = eShop5POS.Commen.BalanceFatory.GetBll(BalanceFatory.Balance);

                        if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bllBalance != null && bllBalance._isPCBalance)
                        {
                            ((eShop5POS.Commen.IPCPrinterCashDrawerBase)bllBalance).OpenPrinter();
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        }
                        //判断是否多打印小票
                        i = RetailGlobal.BillPrtNum + j;
                        if (RetailGlobal.SavePrtNum > i)
                        {
                            foreach (t_rm_payflow payFlow in _listPayFlow)
                            {
                                if (payFlow.pay_way.ToUpper() == "SAV")
                                {
                                    i = RetailGlobal.SavePrtNum;
                                    break;
                                }
                            }
                        }
                        if (RetailGlobal.WxfZfbPrtNum > i)
                        {
                            foreach (t_rm_payflow payFlow in _listPayFlow)
                            {
                                if (payFlow.pay_way.ToUpper() == "WXF" || payFlow.pay_way.ToUpper() == "ZFB")
                                {
                                    i = RetailGlobal.WxfZfbPrtNum;
                                    break;
                                }
                            }
                        }
                        if (RetailGlobal.SISSPAYPrtNum > i)
                        {
                            foreach (t_rm_payflow payFlow in _listPayFlow)
                            {
                                if (payFlow.pay_way.ToUpper() == "SWX" || payFlow.pay_way.ToUpper() == "SZF" || payFlow.pay_way.ToUpper() == "SUP")
                                {
                                    i = RetailGlobal.SISSPAYPrtNum;
                                    break;
                                }
                            }
                        }

                        // 支付方式为一账付，且默认打印小票次数大于本身
                        if (RetailGlobal.IsYZFPrt && RetailGlobal.YZFPrtTime > i)
                        {
                            foreach (t_rm_payflow payFlow in _listPayFlow)
                            {
                                if (!string.IsNullOrEmpty(payFlow.pay_way) && payFlow.pay_way.ToUpper() == "YZF")
                                {
                                    i = Math.Max(i, RetailGlobal.YZFPrtTime);
                                    break;
                                }
                            }
                        }

                        // Unlike the manual-close loop, this loop does not clear input after each
                        // copy. The payment section prints from the single-entry lstPays.
                        while (i > 0)
                        {
                            if (RetailGlobal.gb_print_tax)
                            {
                                string sline = "";

                                sline = " " + Language.GetString("#0289");
                                ShowMessage(sline);
                                List<string> lstTaxStr = new List<string>();
                                Gfunc.TaxPrint(false, _listSaleFlow, _listPayFlow, Gfunc.GetFlowNo(), ref lstTaxStr);

                                sline = "  " + Language.GetString("#0290");
                                ShowMessage(sline);
                            }
                            else
                            {
                                if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
                                {
                                    if (!_bIsPrintTitle)
                                    {
                                        if (RetailGlobal.PosPrinter.IsWindowPrinter)
                                        {
                                            for (int pp = 0; pp < RetailGlobal.NumHeaderNL; pp++)
                                            {
                                                _listWinPrtStr.Add(new t_pos_printer_out() { BigFont = false, Text = "\r\n" });
                                            }
                                        }
                                        else
                                        {
                                            RetailGlobal.PosPrinter.HeaderEmptyLine();
                                        }
                                    }
                                    saleMore = DiffSaleItem(_listSaleFlow);
                                    if (_listSaleFlow != null && _listSaleFlow.Count > 0 && _listSaleFlow[_listSaleFlow.Count - 1].sale_man != RetailGlobal.SaleMan && !saleMore)
                                    {
                                        RetailGlobal.SaleMan = _listSaleFlow[_listSaleFlow.Count - 1].sale_man;                   //当前打印小票是最后一笔
                                    }
                                    PrintHeader();
                                    PrintSaleItem(_listSaleFlow);
                                }
                                // Passing lstPays puts only the takeaway payment line on the
                                // receipt, whatever is in _listPayFlow.
                                PrintPayInfo(lstPays, _listSaleFlow, false, false);
                                var description = new List<PrintString>();
                                // These copies show the order number, receiver name and phone, and
                                // address. They have no transaction-type, amount or member-card
                                // lines.
                                description.Add(new PrintString("外卖单号:" + f.OldFlowNo));
                                description.Add(new PrintString("收货人:" + f.WOrderMan));
                                description.Add(new PrintString("收货人电话:" + f.WOrderTel));
                                var strAddress = "收货地址:" + f.WAddress;
                                // The address is split by the same rule as in the manual-close
                                // branch: byte length is checked against PrtLen, then the text is
                                // cut into 16-character chunks.
                                if (Encoding.Default.GetByteCount(strAddress) > RetailGlobal.PrtLen)
                                {
                                    var ncount = strAddress.Length / 16;
                                    for (int s = 0; s < ncount + 1; s++)
                                    {
                                        if ((strAddress.Length - 16 * (s)) > 0)
                                        {
                                            description.Add(new PrintString(strAddress.Substring(s * 16, ((strAddress.Length - 16 * (s)) > 16) ? 16 : (strAddress.Length - 16 * (s)))));
                                        }
                                    }
                                }
                                else
                                {
                                    description.Add(new PrintString("收货地址:" + f.WAddress));
                                }
                                PrintOut(description);
                                PrintFooter(true);
                            }
                            // One copy has printed, so i is decremented; the loop ends when it
                            // reaches zero.
                            i--;
                        }

                        // Unlike the manual close branch, the scale printer footer is also sent
                        // once, after all copies have printed.
                        if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bllBalance != null && bllBalance._isPCBalance)
                        {
                            ((eShop5POS.Commen.IPCPrinterCashDrawerBase)bllBalance).FooterPrint();
                        }
                        else
                        {
                            // The POS printer is closed once, after all copies.
                            RetailGlobal.PosPrinter.ClosePrinter();
                        }
                    }

                    //厨房打印
                    if (RetailGlobal.Open_PrintKitchen && CurSaleWay != PosSaleWay.Return)
                    {
                        // _isPrintEnd stays false through the 500 ms pause and the kitchen print,
                        // and is set back to true after KitchenPrint returns.
                        _isPrintEnd = false;
                        System.Threading.Thread.Sleep(500);
                        KitchenPrint();
                        _isPrintEnd = true;
                    }


                    //小票标签打印
                    if (RetailGlobal.Open_PrintLabel && CurSaleWay != PosSaleWay.Return)
                    { 
                        CheckLabelPrinter();
                    }
                    //清空选中
                    ClearFoodSaleInfo();

                    // Sale man and point counters are reset before the "tot" key function runs, so
                    // that handler sees the reset values.
                    RetailGlobal.SaleMan = "9999";
                    _vipCurPoint = 0;
                    _vipCurVipPoint = 0;

                    // The function bound to the "tot" key is looked up and passed to CallKeyFunc
                    // to finish the sale flow.
                    t_rm_function func1 = this.GetKeyFunc("tot");
                    this.CallKeyFunc(func1);
                }
            }
        }

        #endregion

    }
}
