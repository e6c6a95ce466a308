/*
 * Loads a micro-mall order into the POS sale and, with the newer order form, settles an
 * already-paid order right away. FunKeyWRD stops without a server connection or in return mode. It
 * then shows FrmWOrderNew or the older FrmWOrder, copies the chosen order's lines into
 * _listSaleFlow and rebinds the grid. For a paid order from the new form, it rebuilds the payment
 * rows from the server's pay list and refuses orders already settled locally or on the server. It
 * then saves the bill, marks the order state, handles VIP points, the cash drawer and receipt and
 * kitchen printing, and ends by invoking the "tot" key function. checkCHOrderNewState maps a
 * stored order state to an allow or deny answer with a message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Threading;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using eShop5POS;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using EVMETOR.MODEL;
using System.Data.SQLite;
using eShop5POS.Common;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using PubPromotionFunc;
using System.Web.Services.Description;
using EVMETOR.ESHOP5.Kezhi;
using EvmetorPayCore;

using PubWShopForm;
using System.Security.Policy;
using System.Security.Authentication;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew
    {
        /// <summary>
        ///  微订单处理
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        public void FunKeyWRD(DateTime dtStart, DateTime dtEnd)
        {
            // The order data comes from the server, so the function exits here, before any form is
            // shown, when the server cannot be reached.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            // Micro orders can only be brought in as sales; in return mode the function stops
            // before any form is shown.
            if (_curSaleWay == PosSaleWay.Return)
            {
                _needSpecial = false;
                MessageBox.Show("退货状态下不允许使用微订单功能！", RetailGlobal.AppTitle);
                return;
            }



            // _isWNew chooses between the new order form, which can also settle paid orders here,
            // and the older form, which only loads lines and passes payment on to other key
            // functions.
            if (_isWNew)
            {
                FrmWOrderNew frmWOrder = new FrmWOrderNew(dtStart, dtEnd);
                _needSpecial = false;
                DialogResult dr = frmWOrder.ShowDialog();
                // Cancelling the dialog leaves the current sale untouched; everything below runs
                // only on OK.
                if (dr == DialogResult.OK)
                {
                    _order_status = frmWOrder.order_status;
                    //设置营业员
                    var SaleMan = frmWOrder.SaleMan;
                    var SaleName = frmWOrder.SaleName;
                    // An empty salesman from the form keeps the current default salesman.
                    if (!string.IsNullOrEmpty(SaleMan))
                    {
                        RetailGlobal.SaleMan = SaleMan;
                        SetSaleMan();
                        string sHistoryMsg = Language.GetString("#0172") + "[" + SaleMan + "]" + SaleName;//"设置默认营业员为 ";
                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, sHistoryMsg, sHistoryMsg, 1);
                        ShowMessage(sHistoryMsg);
                        ClearInput();
                    }


                    //重     置
                    _listSaleFlow.Clear();

                    // Together with the clear above, this makes the order replace the current sale
                    // instead of adding to it.
                    _isOpenCusOrderFlow = false;

                    foreach (t_rm_saleflow info in frmWOrder.lstSaleFlow)
                    {
                        // Parent rows are renumbered from 1 in the order they arrive, so the
                        // form's own flow ids are replaced. Each row is also stamped with the
                        // order's card id and number.
                        info.flow_id = _listSaleFlow.Count + 1;

                        info.card_id = frmWOrder.WCardID;
                        info.card_no = frmWOrder.WCardNO;

                        _listSaleFlow.Add(info);
                        // Combination items (combine_sta "8") whose children GetSuitItems can load
                        // are expanded. Each child is appended right after its parent, marked as a
                        // non-suit row and linked back through suit_item_no and parent_flowid.
                        if (info.combine_sta == "8" && GetSuitItems(info))
                        {
                            if (info.suit_flag == "Y" && info.suit_items != null && info.suit_items.Count > 0)
                            {
                                foreach (t_rm_saleflow rmSaleflow in info.suit_items)
                                {
                                    rmSaleflow.suit_flag = "N";
                                    rmSaleflow.suit_item_no = info.item_no;
                                    rmSaleflow.parent_flowid = info.flow_id;
                                    _listSaleFlow.Add(rmSaleflow);
                                    rmSaleflow.flow_id = _listSaleFlow.Count + 1;
                                }
                            }
                        }
                    }
                    // Once the list is rebuilt, the grid binding, the position on the last row,
                    // the totals and the message area are refreshed in this order, so they all
                    // reflect the new lines.
                    ResetSaleFlowData();

                    //DataGrid重新绑定属性，加载任务
                    bindingSaleFlow.ResetBindings(false);
                    bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                    GvSaleFlow.Refresh();
                    SetTotalAmt();
                    ShowMessage(_msgString);
                    ClearInput();

                    // OldFlowNo is kept both as the return source number and as _wSheetNo, the key
                    // used below for the pay list, the duplicate check and the state update.
                    _returnSrcFlowNo = frmWOrder.OldFlowNo;
                    _isWPayed = frmWOrder.IsPayed;
                    _wPayType = frmWOrder.PayType;
                    _wSheetNo = frmWOrder.OldFlowNo;
                    _isSendToHome = frmWOrder.IsSendToHome;
                    _wMemo = frmWOrder.WMemo;
                    // The VIP lookup uses the order's card id; when no member is found, the
                    // existing VIP state is left as it was.
                    t_rm_vip_info info1 = CommonMethod.GetVipInfo(frmWOrder.WCardID, 0, RetailGlobal.VipdctType);
                    if (null != info1)
                    {
                        _vipSaleState = true;
                        _vipInfo = info1;
                        SetVip();
                    }
                    // IsWRD marks the current sale as coming from a micro order, and the grid's
                    // data source is pointed at the rebuilt list.
                    IsWRD = true;
                    bindingSaleFlow.DataSource = _listSaleFlow;
                    //微订单已支付， 处理付款方式
                    if (_isWPayed)
                    {
                        //判断微订单是否可以使用

                        if (!checkWOrderNewState(_wSheetNo))
                        {
                            // When checkWOrderNewState returns false, the lines stay loaded but
                            // nothing is paid, saved or printed.
                            return;
                        }

                        // This one new POS flow number is used for the saved bill, the order state
                        // update and the point records.
                        string flowno = Gfunc.GetFlowNo();
                        List<t_rm_payflow> lstPay = new List<t_rm_payflow>();
                        var pay = new t_rm_payflow();
                        var dt = RetailGlobal.ServerBll.GetWOrderPayList(_wSheetNo);

                        // One pass over the pay list yields three figures. totalamt sums every
                        // row, shpamt first sums the non-SHP rows, and hasshpamt notes an SHP row
                        // that alone covers a non-zero order amount.
                        decimal totalamt = 0;
                        decimal shpamt = 0;
                        bool hasshpamt = false;
                        if (dt != null)
                        {
                            foreach (DataRow payrow in dt.Rows)
                            {
                                if (payrow["paymode"].ToString() != "SHP")
                                    shpamt += SIString.TryDec(payrow["amount"].ToString());
                                if (payrow["paymode"].ToString() == "SHP" && (SIString.TryDec(payrow["amount"].ToString()) >= frmWOrder.OrderAmt && frmWOrder.OrderAmt != 0))
                                    hasshpamt = true;
                                totalamt += SIString.TryDec(payrow["amount"].ToString());
                            }
                        }

                        // shpamt becomes the part of the order amount not covered by other modes,
                        // and the SHP row is later charged that amount. Example: order 100 with
                        // WXF 70 and SHP 40 gives totalamt 110, shpamt 30 and hasshpamt false. The
                        // multi-mode branch then runs and records the SHP row as 30, not 40.
                        shpamt = frmWOrder.OrderAmt - shpamt;
                        // Several payment rows are rebuilt only when the list has more than one
                        // row and the amounts pass one of these tests. Otherwise the order is
                        // recorded as a single payment of the full order amount, using the form's
                        // OperType.
                        if (dt != null && dt.Rows.Count > 1 && (hasshpamt || totalamt == frmWOrder.OrderAmt || shpamt > 0)) //多付款方式
                        {
                            // The configured payment modes are read once, so each server pay mode
                            // can be checked and given its display name.
                            var lstpaymentinfo = RetailGlobal.Bll.GetPaymentInfo("");

                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                var tPayWay = dt.Rows[i]["paymode"].ToString();
                                decimal tPayAmt = SIString.TryDec(dt.Rows[i]["amount"]);
                                string remark = SIString.TryStr(dt.Rows[i]["remark"]).Trim();

                                // An SHP row with zero amount and remark "1" produces no payment
                                // row; since flow_id comes from the row index, such a skip leaves
                                // a gap in the numbering.
                                if (tPayWay == "SHP" && tPayAmt == 0 && remark == "1") continue;

                                pay = new t_rm_payflow();
                                pay.pay_way = tPayWay;
                                var paymentinfo = lstpaymentinfo.Find(t => t.pay_way == pay.pay_way);
                                // A server pay mode not found among the configured modes stops the
                                // settlement with a message and a call to ResetSaleState.
                                if (paymentinfo == null)
                                {
                                    MessageBox.Show("后台未启用" + tPayWay + "付款方式,无法正常结算，请在后台启用该付款方式后再结算！");
                                    ResetSaleState();
                                    return;
                                }
                                pay.pay_name = paymentinfo.pay_name;
                                pay.coin_no = "RMB";
                                pay.coin_rate = 1;
                                pay.sale_amount = SaleTotalAmt;
                                pay.pay_amount = SIString.TryDec(dt.Rows[i]["amount"].ToString());
                                string shpcode = String.Empty;
                                // For the SHP row the amount is replaced by the uncovered part
                                // computed above. The remark is cut at the first full-width
                                // semicolon, and only the code before it is kept as pay_card.
                                if (tPayWay == "SHP")
                                {
                                    shpcode = dt.Rows[i]["remark"].ToString();
                                    pay.pay_amount = shpamt;
                                    if (shpcode.Contains("；"))
                                        shpcode = shpcode.Substring(0, shpcode.IndexOf("；"));
                                }
                                pay.card_no = frmWOrder.WCardNO;
                                pay.pay_card = tPayWay == "SHP" ? shpcode : frmWOrder.WCardID;
                                pay.convert_amt = pay.pay_amount;
                                pay.sell_way = 'A';
                                pay.vip_no = frmWOrder.WCardNO;
                                pay.card_id = frmWOrder.WCardID;
                                pay.oper_id = RetailGlobal.CashierNo;
                                pay.oper_date = RetailGlobal.DefDateTime;
                                pay.voucher_no = _wSheetNo;
                                pay.memo = "微商城微订单" + (tPayWay == "SHP" ? "(线上优惠券)" : "");
                                pay.pay_card_name = frmWOrder.WVipName;
                                pay.remainMoney = frmWOrder.WResidualAmt;
                                pay.flow_id = i + 1;

                                lstPay.Add(pay);
                                bindingPayFlow.Add(pay);
                            }
                        }
                        else//单付款方式
                        {
                            pay = new t_rm_payflow();
                            pay.pay_way = frmWOrder.OperType;
                            // The display name depends only on whether OperType is SAV; the
                            // payment and converted amounts are both the full order amount.
                            pay.pay_name = frmWOrder.OperType == "SAV" ? "储值卡" : "商城微支付";
                            pay.coin_no = "RMB";
                            pay.coin_rate = 1;
                            pay.sale_amount = SaleTotalAmt;
                            pay.pay_amount = frmWOrder.OrderAmt;
                            pay.card_no = frmWOrder.WCardNO;
                            pay.pay_card = frmWOrder.WCardID;
                            pay.convert_amt = frmWOrder.OrderAmt;
                            pay.sell_way = 'A';
                            pay.vip_no = frmWOrder.WCardNO;
                            pay.card_id = frmWOrder.WCardID;
                            pay.oper_id = RetailGlobal.CashierNo;
                            pay.oper_date = RetailGlobal.DefDateTime;
                            pay.voucher_no = _wSheetNo;
                            pay.memo = "微商城微订单";
                            pay.pay_card_name = frmWOrder.WVipName;
                            pay.remainMoney = frmWOrder.WResidualAmt;
                            pay.flow_id = 1;

                            lstPay.Add(pay);
                            bindingPayFlow.Add(pay);
                        }
                        // Every line, expanded suit children included, gets the order card so the
                        // saved bill refers to it.
                        foreach (t_rm_saleflow info in _listSaleFlow)
                        {
                            info.card_id = frmWOrder.WCardID;
                            info.card_no = frmWOrder.WCardNO;
                        }
                        try
                        {
                            bool isPayed1 = false;
                            //判断是否已经结算过了
                            string paytype = _listPayFlow[0].pay_way;
                            isPayed1 = RetailGlobal.Bll.ExistPayFlowno(_wSheetNo, paytype);
                            if (!isPayed1)
                            {
                                isPayed1 = RetailGlobal.ServerBll.ExistPayFlowno(_wSheetNo, paytype);
                            }

                            if (isPayed1)
                            {
                                MessageBox.Show("微订单[" + _wSheetNo + "]已结算过，不允许再次结算！请重新查询微订单.", RetailGlobal.AppTitle);
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception during the check stops the settlement; the message and
                            // the order number are written to the error log.
                            MessageBox.Show("验证微订单[" + _wSheetNo + "]付款流水异常！", RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog("验证微订单[" + _wSheetNo + "]付款流水异常，错误消息:" + ex.Message + "，时间：" + DateTime.Now);
                            return;
                        }




                        // The bill is saved with the member only when VIP state is set. The order
                        // is then marked with state "2" against the new flow number, and the POS
                        // moves to the CHG state.
                        RetailGlobal.Bll.SavePosBill(flowno.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(),
                            RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo,
                            _vipSaleState ? _vipInfo : null, _listSaleFlow, lstPay);
                        RetailGlobal.Bll.UpdateWOrderNewState("2", _wSheetNo, flowno.Trim(), RetailGlobal.CashierNo);
                        _posState = PosOpState.CHG;
                        // The order memo is appended to each payment after the bill has been
                        // saved, before the printing steps below.
                        foreach (var orderinfo in lstPay)
                        {
                            orderinfo.memo = orderinfo.memo + "," + frmWOrder.WMemo;
                        }
                        if ((CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return))
                        {
                            // Points are computed and stored only for a member sale that
                            // GetIsVipPay does not report as a member payment. A TOT operation log
                            // entry is written under a separate flow number.
                            if (_vipSaleState && !GetIsVipPay())
                            {
                                _vipCurPoint = RetailGlobal.Bll.GetVipCurConsumeAcc(flowno, true, ref _isOnlinePoint);
                                RetailGlobal.Bll.InsertAccList(flowno, _vipCurPoint, VipInfo);
                                _vipCurVipPoint = VipInfo.accCurKj;
                                string subflowno = Gfunc.GetFlowNo(false);
                                RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = subflowno, operType = "TOT", money = 0, strMemo = "增加本地积分流水记录.", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                            }
                        }


                        // Both balance fields take the order amount before printing and the tot
                        // call.
                        _balancePayAmt = frmWOrder.OrderAmt;
                        _balanceAllPayAmt = _balancePayAmt;

                        bool opendrawer1 = false;
                        //电子支付方式不弹钱箱
                        string eWay = "JD,MT,WZF,WXF,ZFB,DZ,SWX,SZF,SUP";

                        // Two flags decide the drawer: opendrawer1 says some payment calls for it,
                        // and isOpenDrawer1 is cleared when any payment code is found in eWay.
                        bool isOpenDrawer1 = true;

                        //不判断电子付款方式，改成根据付款方式的后台设置判断
                        if (RetailGlobal.OpenDrawerByPayWay)
                        {
                            // With per-mode drawer settings the electronic list is emptied, so
                            // only each payment mode's own setting decides.
                            eWay = string.Empty; ;
                        }

                        foreach (t_rm_payflow payFlow in _listPayFlow)
                        {
                            if (RetailGlobal.OpenDrawerByPayWay)
                            {
                                bool isOpen = RetailGlobal.Bll.GetOpenDrawerByPayWay("0", payFlow.pay_way);
                                if (isOpen)
                                {
                                    opendrawer1 = true;
                                    break;
                                }
                                else
                                    continue;
                            }

                            // Without per-mode settings, any payment other than SAV, CRD or CHQ
                            // calls for the drawer.
                            if (payFlow.pay_way != "SAV" && payFlow.pay_way != "CRD" && payFlow.pay_way != "CHQ")
                            {
                                opendrawer1 = true;
                                break;
                            }
                        }

                        foreach (t_rm_payflow payFlow in _listPayFlow)
                        {
                            // This is a substring test against the comma-separated list, so a code
                            // matches wherever it appears in the string.
                            if (eWay.Contains(payFlow.pay_way))
                            {
                                isOpenDrawer1 = false;
                                break;
                            }
                        }

                        // The drawer opens only when a payment calls for it, no listed electronic
                        // mode was used and IsOpenDrawerAfterPay is on; the POS printer is closed
                        // right after.
                        if (opendrawer1 && RetailGlobal.IsOpenDrawerAfterPay)
                        {
                            if (isOpenDrawer1)
                            {
                                OpenCashbox(true);
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }
                        }

                        // When IsVeilPrint is set, no receipt is printed, but the kitchen print
                        // and the final tot call below still run.
                        if (!IsVeilPrint)
                        {
                            int iPrtTime = 1;//打印小票次数
                            int tmpTime = 1;//排除销售单打印次数
                            BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
                            // With a printer name set and a PC-based balance device, that device's
                            // printer is used; otherwise the POS printer is opened by name and
                            // port.
                            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance)
                            {
                                ((IPCPrinterCashDrawerBase)bll).OpenPrinter();
                            }
                            else
                            {
                                //设置打印机
                                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                            }

                            // The copy count starts at the bill print count plus one, and each
                            // payment-mode setting can only raise it. Example: BillPrtNum 1 gives
                            // 2. A SAV payment with SavePrtNum 3 raises it to 3, and WxfZfbPrtNum
                            // 2 then leaves it at 3.
                            iPrtTime = RetailGlobal.BillPrtNum + tmpTime;

                            if (RetailGlobal.SavePrtNum > iPrtTime)
                            {
                                foreach (t_rm_payflow pitem in _listPayFlow)
                                {
                                    if (pitem.pay_way.ToUpper() == "SAV")
                                    {
                                        iPrtTime = RetailGlobal.SavePrtNum;
                                        break;
                                    }
                                }
                            }

                            //微信支付宝打印小票
                            if (RetailGlobal.WxfZfbPrtNum > iPrtTime)
                            {
                                foreach (t_rm_payflow pitem in _listPayFlow)
                                {
                                    if (pitem.pay_way.ToUpper() == "WXF" || pitem.pay_way.ToUpper() == "ZFB")
                                    {
                                        iPrtTime = RetailGlobal.WxfZfbPrtNum;
                                        break;
                                    }
                                }
                            }

                            if (RetailGlobal.SISSPAYPrtNum > iPrtTime)
                            {
                                foreach (t_rm_payflow pitem in _listPayFlow)
                                {
                                    if (pitem.pay_way.ToUpper() == "SWX" || pitem.pay_way.ToUpper() == "SZF" || pitem.pay_way.ToUpper() == "SUP")
                                    {
                                        iPrtTime = RetailGlobal.SISSPAYPrtNum;
                                        break;
                                    }
                                }
                            }

                            if (RetailGlobal.IsYZFPrt && RetailGlobal.YZFPrtTime > iPrtTime)
                            {
                                foreach (t_rm_payflow pitem in _listPayFlow)
                                {
                                    if (!string.IsNullOrEmpty(pitem.pay_way) && pitem.pay_way.ToUpper() == "YZF")
                                    {
                                        iPrtTime = Math.Max(iPrtTime, RetailGlobal.YZFPrtTime);
                                        break;
                                    }
                                }
                            }

                            // Each pass prints one copy. With gb_print_tax on, each copy is a tax
                            // print with a new flow number instead of the normal receipt.
                            while (iPrtTime > 0)
                            {
                                //打印税票
                                if (RetailGlobal.gb_print_tax)
                                {
                                    string smsg = "";
                                    smsg = " " + Language.GetString("#0289");
                                    ShowMessage(smsg);
                                    List<string> serialNoList = new List<string>();
                                    Gfunc.TaxPrint(false, this._listSaleFlow, lstPay, Gfunc.GetFlowNo(), ref serialNoList);
                                    smsg = "  " + Language.GetString("#0290");
                                    ShowMessage(smsg);
                                }
                                else
                                {
                                    // Header and item lines are printed here only when
                                    // IsPrtAfterPay is on and IsPrintAtOnce is off; the payment
                                    // section, micro-order block and footer are printed in every
                                    // non-tax pass.
                                    if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
                                    {
                                        // Blank header lines are added only when _bIsPrintTitle is
                                        // false: as text lines for a Windows printer, otherwise
                                        // through HeaderEmptyLine.
                                        if (!_bIsPrintTitle)
                                            if (RetailGlobal.PosPrinter.IsWindowPrinter)
                                            {
                                                for (int i = 0; i < RetailGlobal.NumHeaderNL; i++)//打印空行
                                                {
                                                    _listWinPrtStr.Add(new t_pos_printer_out
                                                    {
                                                        BigFont = false,
                                                        Text = "\r\n"
                                                    });
                                                }
                                            }
                                            else
                                                RetailGlobal.PosPrinter.HeaderEmptyLine(); //单据抬头上移
                                        // When saleMore is false and the last line's salesman
                                        // differs from the global one, the global salesman is
                                        // switched to that line's before the header is printed.
                                        saleMore = DiffSaleItem(_listSaleFlow);
                                        if (_listSaleFlow != null && _listSaleFlow.Count > 0 && _listSaleFlow[_listSaleFlow.Count - 1].sale_man != RetailGlobal.SaleMan && !saleMore)
                                        {
                                            RetailGlobal.SaleMan = _listSaleFlow[_listSaleFlow.Count - 1].sale_man;
                                        }
                                        PrintHeader();
                                        PrintSaleItem(_listSaleFlow);
                                    }
                                    PrintPayInfo(lstPay, _listSaleFlow);
                                    //打印微单信息
                                    #region 打印微单信息
                                    var wprint = new List<PrintString>();
                                    // The micro-order block always shows the order number.
                                    // Delivery orders add receiver, phone, address and delivery
                                    // time; other orders get a fixed pick-up address line.
                                    wprint.Add(new PrintString("微单号:" + frmWOrder.OldFlowNo));
                                    if (_isSendToHome)
                                    {
                                        wprint.Add(new PrintString("收货人:" + frmWOrder.WOrderMan));
                                        wprint.Add(new PrintString("收货人电话:" + frmWOrder.WOrderTel));
                                        string Address = "收货地址:" + frmWOrder.WAddress;
                                        // An address longer than PrtLen, counted in
                                        // default-encoding bytes, is printed in 16-character
                                        // pieces of the labelled string. Example: 40 characters
                                        // give num 2 and pieces of 16, 16 and 8; at exactly 32 the
                                        // third piece would be empty and is skipped.
                                        if (Encoding.Default.GetByteCount(Address) > RetailGlobal.PrtLen)
                                        {
                                            int num = Address.Length / 16;
                                            for (int i = 0; i < num + 1; i++)
                                            {
                                                if (Address.Length - 16 * i > 0)
                                                    wprint.Add(new PrintString(Address.Substring(i * 16, (Address.Length - 16 * i) > 16 ? 16 : (Address.Length - 16 * i))));
                                            }
                                        }
                                        else
                                            wprint.Add(new PrintString("收货地址:" + frmWOrder.WAddress));
                                        wprint.Add(new PrintString("送货时间:" + frmWOrder.WDealTime));
                                    }
                                    else
                                        wprint.Add(new PrintString("收货地址:客人自提"));
                                    PrintOut(wprint);
                                    #endregion
                                    PrintFooter(true);
                                }
                                iPrtTime--;
                            }
                            // The printer opened before the loop is closed through the same path
                            // it was opened with.
                            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance)
                            {
                                ((IPCPrinterCashDrawerBase)bll).FooterPrint();
                            }
                            else
                            {
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }
                        }
                        // Kitchen tickets are printed for non-return sales after a 500 ms pause,
                        // with _isPrintEnd false while they run.
                        if (RetailGlobal.Open_PrintKitchen && CurSaleWay != PosSaleWay.Return)
                        {
                            _isPrintEnd = false;
                            Thread.Sleep(500);
                            KitchenPrint();
                            _isPrintEnd = true;
                        }

                        // The global salesman is set to "9999" before the tot call.
                        RetailGlobal.SaleMan = "9999";

                        // The tot key function completes the sale; the current VIP point fields
                        // are cleared after it returns.
                        t_rm_function Function = GetKeyFunc("tot");
                        CallKeyFunc(Function);


                        _vipCurPoint = 0;
                        _vipCurVipPoint = 0;
                    }
                }
            }
            else
            {
                // The older form only loads lines, without renumbering or card stamping; payment
                // is left to tot or to a single WZF payment.
                FrmWOrder frmWOrder = new FrmWOrder(dtStart, dtEnd);
                _needSpecial = false;
                DialogResult dr = frmWOrder.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    //重     置
                    _listSaleFlow.Clear();

                    _isOpenCusOrderFlow = false;

                    foreach (t_rm_saleflow info in frmWOrder.lstSaleFlow)
                    {
                        _listSaleFlow.Add(info);
                        // In this branch parent rows keep the flow ids the form gave them.
                        if (info.combine_sta == "8" && GetSuitItems(info))//计算加载组合商品子项信息
                        {
                            if (info.suit_flag == "Y" && info.suit_items != null && info.suit_items.Count > 0)
                            {
                                foreach (t_rm_saleflow rmSaleflow in info.suit_items)
                                {
                                    rmSaleflow.suit_flag = "N";
                                    rmSaleflow.suit_item_no = info.item_no;
                                    rmSaleflow.parent_flowid = info.flow_id;
                                    _listSaleFlow.Add(rmSaleflow);
                                    rmSaleflow.flow_id = _listSaleFlow.Count + 1;
                                }
                            }
                        }
                    }
                    ResetSaleFlowData();

                    //DataGrid重新绑定属性，加载任务
                    bindingSaleFlow.ResetBindings(false);
                    bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                    GvSaleFlow.Refresh();
                    SetTotalAmt();
                    ShowMessage(_msgString);
                    ClearInput();

                    _returnSrcFlowNo = frmWOrder.OldFlowNo;
                    bindingSaleFlow.DataSource = _listSaleFlow;
                    // OperType "tot" completes the order through the tot key function; any other
                    // value computes the balance and pays the whole order amount as WZF.
                    if (frmWOrder.OperType.Equals("tot"))
                    {
                        IsWRD = true;
                        //完成微商品导购操作
                        t_rm_function Function = GetKeyFunc("tot");
                        CallKeyFunc(Function);
                    }
                    else
                    {
                        CalcBalancePayAmt();
                        PosPayAmt("WZF", frmWOrder.OrderAmt, "");
                    }

                }
            }
        }

        /// <summary>
        /// 检查微支付系统订单是否为新订单
        /// </summary>
        /// <param name="sheetNo"></param>
        public bool checkCHOrderNewState(string sheetNo)
        {
            // Returns true unless the stored state marks the order settled or cancelled; an empty
            // or unknown state counts as usable.
            bool result = true;
            string ordersta = string.Empty;
            //判断是否已经结算过了 2-已支付,5-已取消
            ordersta = RetailGlobal.Bll.checkCHOrderNewState(sheetNo);
            // State "2" is reported as settled, and "4" and "5" both as cancelled; in each case
            // _needSpecial is cleared and false is returned.
            if (ordersta == "2")
            {
                result = false;
                _needSpecial = false;
                MessageBox.Show("您所引用的单据" + sheetNo + "已经被结算，请取消交易！", RetailGlobal.AppTitle);
            }
            else if (ordersta == "4" || ordersta == "5")
            {
                result = false;
                _needSpecial = false;
                MessageBox.Show("您所引用的单据" + sheetNo + "已经被取消，请取消交易！", RetailGlobal.AppTitle);
            }
            return result;
        }




    }

}
