/*
 * Handles delivery orders, their settlement and returns, item lookup by sub-code, and changing the
 * salesman on the till's main form. AddWsData reads delivery details from a dialog, saves the
 * current sale lines with one negative RMB pay line for the change taken along, records the
 * delivery entry, may open the cash drawer, prints one or more slips and then clears the sale.
 * QueryAndSaveWsData loads a saved delivery by flow number. It then either moves the till into
 * payment for that delivery's total or saves the delivery's lines again as a return under a new
 * flow number. All methods share the form's input text, sale and pay line lists, VIP state and the
 * global settings in RetailGlobal, and most of them set _needSpecial to false before showing a
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Management;


using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS;
using eShop5POS.WebServicePosInfo;
using eShop5POS.MODEL;


using PrintString = eShop5POS.Gfunc.PrintString;
using t_rm_vip_info = EVMETOR.MODEL.t_rm_vip_info;

namespace eShop5POS
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class FrmMainNew : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        /// <summary>
        /// 外送零钞
        /// </summary>
        private bool AddWsData() {
            // The dialog starts empty and is replaced by one seeded with the member's info only
            // while a VIP sale is active; the entered delivery record comes back through
            // RetSaleCust. Returns false on Cancel or a lost connection, and true otherwise,
            // including when the dialog closes with a result other than OK or Cancel, in which
            // case nothing is saved.
            FrmCustSendInfo frmSend = new FrmCustSendInfo();
            if (VipInfo != null && _vipSaleState)
            {
                frmSend = new FrmCustSendInfo(VipInfo);
            }
            
            // _needSpecial is cleared before the modal dialog opens and again after it closes.
            _needSpecial = false;
            DialogResult result = frmSend.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                ShowMessage("取消外送操作！");
                ClearInput();
                return false;
            }
            _needSpecial = false;
            if (result == DialogResult.OK)
            {
                // The connection is tested before anything is written, so a lost connection leaves
                // the sale lines and state untouched and the operator can try again.
                if (RetailGlobal.ServerBll.TestConnection() == false)
                {
                    ShowMessage("网络已经断开，请重试！");
                    ClearInput();
                    return false;
                }
                // One flow number is taken here and used for both the saved bill and the delivery
                // record.
                string flowno = Gfunc.GetFlowNo();
                //被销售单信息
                t_rm_salecust_send sendEntity = frmSend.RetSaleCust;
                //流水
                decimal payAmt = 0;
                decimal qtyAmt = 0;
                decimal hyzkAmt = 0;

                // One pass over the sale lines stamps the delivery operator as salesman on each
                // line when an operator was entered, and totals money and quantity. Lines sold
                // below source price add their discount, e.g. source 10.00, sale 8.00 and qty 3
                // add 6.00.
                foreach (t_rm_saleflow s in _listSaleFlow)
                {
                    if (!String.IsNullOrEmpty(sendEntity.send_oper))
                    {
                        s.sale_man = sendEntity.send_oper;
                    }
                    payAmt += s.sale_money;
                    qtyAmt += s.sale_qnty;

                    if (s.sale_price != s.source_price)
                    {
                        hyzkAmt += (s.source_price - s.sale_price) * s.sale_qnty;
                    }
                }
                hyzkAmt = Math.Round(hyzkAmt, 2);
                // A single pay line carries the whole settlement: sale_amount is the summed line
                // money and pay_amount is the absolute change taken along, made negative. E.g.
                // take_change 50 or -50 both give -50.
                eShop5POS.MODEL.t_rm_payflow payFlowInfo = new eShop5POS.MODEL.t_rm_payflow();

                payFlowInfo.flow_id = 1;
                payFlowInfo.sale_amount = payAmt; //原价金额
                payFlowInfo.branch_no = RetailGlobal.BranchNo;
                payFlowInfo.pay_way = "RMB";
                payFlowInfo.sell_way = 'A';
                payFlowInfo.card_no = string.Empty;
                payFlowInfo.coin_no = "RMB";
                payFlowInfo.coin_rate = 1;
                payFlowInfo.pay_amount = -Math.Abs(SIString.TryDec(sendEntity.take_change));
                // Formatting the time to whole seconds and parsing it back drops fractions of a
                // second from the stored time.
                payFlowInfo.oper_date = Convert.ToDateTime(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                payFlowInfo.oper_id = RetailGlobal.CashierName;
                payFlowInfo.counter_no = string.Empty;
                // The pay line's salesman is the delivery operator when one was entered, otherwise
                // the global salesman.
                payFlowInfo.sale_man = String.IsNullOrEmpty(sendEntity.send_oper) ? RetailGlobal.SaleMan : sendEntity.send_oper;
                payFlowInfo.shift_no = string.Empty;

                payFlowInfo.card_id = "";
                payFlowInfo.vip_no = "";
                // Card fields are filled only during an active VIP sale with a non-blank card id;
                // otherwise they stay empty strings.
                if (_vipInfo != null && _vipSaleState && !string.IsNullOrEmpty(_vipInfo.card_id.Trim()))
                {
                    payFlowInfo.card_id = _vipInfo.card_id.Trim();
                    payFlowInfo.vip_no = _vipInfo.card_id.Trim();
                }

                payFlowInfo.memo = "外送零钱";
                // The delivery record is stamped with the bill's flow number, branch, cashier,
                // current time and the summed sale money.
                sendEntity.flow_no = flowno;
                sendEntity.branch_no = RetailGlobal.BranchNo;
                sendEntity.oper_id = RetailGlobal.CashierName;
                sendEntity.oper_date = System.DateTime.Now;
                sendEntity.real_date = System.DateTime.Now;
                sendEntity.sale_amt = payAmt;
                // payList holds only the new pay line; it is also added to bindingPayFlow.
                // SavePosBill saves the current sale lines with this list, and VIP info is passed
                // only for an active VIP sale, before the delivery record is inserted.
                List<eShop5POS.MODEL.t_rm_payflow> payList = new List<eShop5POS.MODEL.t_rm_payflow>();
                payList.Add(payFlowInfo);
                bindingPayFlow.Add(payFlowInfo);
                

                //保存流水
                RetailGlobal.Bll.SavePosBill(
                    flowno.Trim(),
                    RetailGlobal.StoreNo,
                    RetailGlobal.CounterNo.Trim(),
                    RetailGlobal.SaleMan.Trim(),
                    RetailGlobal.ShiftNumber.Trim(),
                    RetailGlobal.PosId,
                    RetailGlobal.CashierNo,
                    _vipSaleState == true && _vipInfo != null ? _vipInfo : null,
                    _listSaleFlow,
                    payList
                    );
                RetailGlobal.Bll.InsertCSFlow(sendEntity);
                // hasPayInt becomes true when any entry in _listPayFlow uses a way other than SAV,
                // CRD or CHQ; an empty list leaves it false and keeps the drawer shut.
                bool hasPayInt = false;
                string excludeWays = "JD,MT,WZF,WXF,ZFB,DZ,SWX,SZF,SUP";
                foreach (eShop5POS.MODEL.t_rm_payflow t in _listPayFlow)
                {
                    if (t.pay_way != "SAV" && t.pay_way != "CRD" && t.pay_way != "CHQ")
                    {
                        hasPayInt = true;
                        break;
                    }
                }
                // justWsZfb starts true and is cleared as soon as any pay way is found as a
                // substring of the excludeWays text.
                bool justWsZfb = true;
                foreach (eShop5POS.MODEL.t_rm_payflow t in _listPayFlow)
                {
                    if (excludeWays.Contains(t.pay_way))
                    {
                        justWsZfb = false;
                        break;
                    }
                }
                // 整单支付含非储值支付
                if (hasPayInt && RetailGlobal.IsOpenDrawerAfterPay)
                {
                    // The drawer opens only when all three conditions hold, and the POS printer is
                    // closed right after it opens.
                    if (justWsZfb)
                    {
                        OpenCashbox(true);
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                }
                // 是否为客户外送打印小票
                RetailGlobal.IsCustSendPrint = true;
                //打印小票
                if (!this.IsVeilPrint)
                {
                    // Nothing is printed when IsVeilPrint is set. Otherwise the printer is opened
                    // once here: through the balance object when a printer name is set and the
                    // balance is a PC balance, or else through the POS printer with the configured
                    // name and port.
                    int printtime = 1;//补打次数
                    int lp = 1;
                    string strPrinterName = RetailGlobal.PrinterName;//打印机名称
                    string strPrinterPort = RetailGlobal.PrinterPort;//打印机端口
                    eShop5POS.Commen.BalanceBase balance = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);
                    if (!string.IsNullOrEmpty(strPrinterName) && balance != null && balance._isPCBalance)
                    {
                        // PC收银
                        IPCPrinterCashDrawerBase printcommon = balance as IPCPrinterCashDrawerBase;
                        printcommon.OpenPrinter();// 打开打印机(通过设备类型)
                    }
                    else
                    {
                        // POS打印
                        RetailGlobal.PosPrinter.OpenPrinter(strPrinterName, strPrinterPort);//打开打印机
                    }
                    // printtime starts at BillPrtNum plus one and can only be raised by the
                    // payment-specific counts below, each taken only when it is larger and a
                    // matching pay way exists. E.g. BillPrtNum 1 gives 2, SavePrtNum 3 with a SAV
                    // line gives 3, and a WxfZfbPrtNum of 2 then no longer applies.
                    printtime = RetailGlobal.BillPrtNum + lp;
                    if (RetailGlobal.SavePrtNum > printtime)
                    {
                        //查询是否有储值卡付款
                        foreach (eShop5POS.MODEL.t_rm_payflow v in _listPayFlow)
                        {
                            if (v.pay_way.ToUpper() == "SAV")
                            {
                                printtime = RetailGlobal.SavePrtNum;
                                break;
                            }
                        }
                    }

                    // WXF and ZFB lines raise the count to WxfZfbPrtNum, and SWX, SZF or SUP lines
                    // raise it to SISSPAYPrtNum, with the pay way compared in upper case.
                    if (RetailGlobal.WxfZfbPrtNum > printtime)
                    {
                        //查询是否有微信或者支付宝付款
                        foreach (eShop5POS.MODEL.t_rm_payflow v in _listPayFlow)
                        {
                            if (v.pay_way.ToUpper() == "WXF" || v.pay_way.ToUpper() == "ZFB")
                            {
                                printtime = RetailGlobal.WxfZfbPrtNum;
                                break;
                            }
                        }
                    }

                    if (RetailGlobal.SISSPAYPrtNum > printtime)
                    {
                        //查询是否有聚合支付付款
                        foreach (eShop5POS.MODEL.t_rm_payflow v in _listPayFlow)
                        {
                            if (v.pay_way.ToUpper() == "SWX" || v.pay_way.ToUpper() == "SZF" || v.pay_way.ToUpper() == "SUP")
                            {
                                printtime = RetailGlobal.SISSPAYPrtNum;
                                break;
                            }
                        }
                    }
                    // The YZF count also needs the IsYZFPrt switch, and pay lines with an empty
                    // way are skipped before the upper-case comparison.
                    if (RetailGlobal.IsYZFPrt && RetailGlobal.YZFPrtTime > printtime)
                    {
                        //查询是否有优掌付
                        foreach (eShop5POS.MODEL.t_rm_payflow v in _listPayFlow)
                        {
                            if (!string.IsNullOrEmpty(v.pay_way) && v.pay_way.ToUpper() == "YZF")
                            {
                                printtime = Math.Max(printtime, RetailGlobal.YZFPrtTime);
                                break;
                            }
                        }
                    }
                    // Each pass prints one full slip and then closes or finishes the printer, and
                    // the POS printer is reopened before each further pass.
                    while (printtime > 0)
                    {
                        // When tax printing is on, a tax print of the current lists under a newly
                        // fetched flow number replaces the whole normal slip for that pass.
                        if (RetailGlobal.gb_print_tax)
                        {
                            string Msg = "";
                            Msg = " " + Language.GetString("#0289");
                            ShowMessage(Msg);
                            List<string> returnFlow = new List<string>();
                            Gfunc.TaxPrint(false, _listSaleFlow, _listPayFlow, Gfunc.GetFlowNo(), ref returnFlow);
                            Msg = "  " + Language.GetString("#0290");
                            ShowMessage(Msg);
                        }
                        else
                        {
                            // Header and item lines print here only when printing after payment
                            // and not printing at once; the pay, delivery and footer sections
                            // below print in every pass without tax printing.
                            if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
                            {
                             //打印表头
                                if (!_bIsPrintTitle)
                                {
                                    //windows模拟打印数据时打印机头空行
                                    if (RetailGlobal.PosPrinter.IsWindowPrinter)
                                    {
                                        // When the title has not been printed yet, a Windows
                                        // printer gets NumHeaderNL newline entries queued in
                                        // _listWinPrtStr, while another printer gets
                                        // HeaderEmptyLine.
                                        for (int i = 0; i < RetailGlobal.NumHeaderNL; i++)
                                            _listWinPrtStr.Add(new t_pos_printer_out() { BigFont = false, Text = "\r\n" });
                                    }
                                    else
                                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                                }
                                // 检查是否有多笔导购员
                                this.saleMore = this.DiffSaleItem(_listSaleFlow);
                                // When the bill does not have several salesmen and its last line's
                                // salesman differs from the global one, the global salesman is
                                // switched to that line's salesman before PrintHeader runs.
                                if (_listSaleFlow != null
                                    && _listSaleFlow.Count > 0
                                    && _listSaleFlow[_listSaleFlow.Count - 1].sale_man != RetailGlobal.SaleMan
                                    && !this.saleMore)
                                {
                                    RetailGlobal.SaleMan = _listSaleFlow[_listSaleFlow.Count - 1].sale_man;
                                }
                                PrintHeader();
                                 //打印销售商品
                                PrintSaleItem(_listSaleFlow);
                            }

                            // Points are refreshed only for sale or return ways during a VIP sale
                            // while connected to the server. The result goes into _vipCurPoint and
                            // _isOnlinePoint, and the finally block shows the end message even
                            // when the lookup throws.
                            if (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return)
                            {
                                if (_vipSaleState && RetailGlobal.IsConnectonServer)
                                {
                                    try
                                    {
                                        ShowMessage("正在获取会员积分......");
                                        bool isManalCalc = false;
                                        // isManalCalc is passed as false, and the dataset is built
                                        // from the current sale and pay lists under this
                                        // delivery's flow number.
                                        DataSet payAndSaleFlowdt = GenSaleAndPayFlowDs(
                                            flowno.Trim(),
                                            RetailGlobal.StoreNo,
                                            RetailGlobal.CounterNo.Trim(),
                                            RetailGlobal.SaleMan.Trim(),
                                            RetailGlobal.ShiftNumber.Trim(),
                                            RetailGlobal.PosId,
                                            RetailGlobal.CashierNo,
                                            _vipSaleState == true ? VipInfo : null,
                                            _listSaleFlow,
                                            _listPayFlow
                                        );
                                        // 查询手工获取实时积分
                                        _vipCurPoint = GetVipCurConsumeAcc(payAndSaleFlowdt, isManalCalc, ref _isOnlinePoint);

                                    }
                                    finally
                                    {
                                        ShowMessage("获取会员积分结束......");
                                    }
                                }
                            }
                            // 打印付款信息
                            PrintPayInfo(payList, _listSaleFlow, false, false);
                            // 打印订货信息
                            List<PrintString> pList = new List<PrintString>();
                            // The delivery block prints a newly fetched flow number, the summed
                            // sale money and the absolute change amount with two decimals.
                            pList.Add(new PrintString("交易类型:外送"));
                            pList.Add(new PrintString("交易编号:" + Gfunc.GetFlowNo()));
                            pList.Add(new PrintString("销售金额:" + payAmt.ToString("0.00")));
                            pList.Add(new PrintString("零钞金额:" + Math.Abs(SIString.TryDec(sendEntity.take_change)).ToString("0.00")));
                            pList.Add(new PrintString("客户名称:" + sendEntity.cust_name));
                            pList.Add(new PrintString("客户电话:" + sendEntity.cust_tel));
                            // 客户地址分行打印
                            string strCustAddr = "客户地址:" + sendEntity.cust_addr;
                            // Long addresses are measured in bytes of the default encoding but cut
                            // into 16-character pieces. E.g. 40 characters give mcount 2 and
                            // pieces 0-16, 16-32 and 32-40; at exactly 32 characters the third
                            // pass has nothing left and adds no line.
                            if (System.Text.Encoding.Default.GetByteCount(strCustAddr) > RetailGlobal.PrtLen)
                            {
                                int mcount = strCustAddr.Length / 16;
                                for (int i = 0; i < mcount + 1; i++)
                                {
                                    if (strCustAddr.Length - (16 * i) > 0)
                                    {
                                        pList.Add(new PrintString(
                                            strCustAddr.Substring(
                                                i * 16,
                                                (strCustAddr.Length - (16 * i)) > 16 ? 16 : (strCustAddr.Length - (16 * i))
                                                )
                                            )
                                        );
                                    }
                                }
                            }
                            else
                            {
                                pList.Add(new PrintString("客户地址:" + sendEntity.cust_addr));
                            }
                            // The contact line ends the block, and PrintOut sends all collected
                            // lines before the footer.
                            pList.Add(new PrintString("联 系 人:" + sendEntity.cust_man));
                            PrintOut(pList);
                            //打印尾巴
                            PrintFooter(true);
                        }
                        // After each pass the count drops by one and input is cleared. A PC
                        // balance then gets FooterPrint, while the POS printer is closed and
                        // reopened only if another pass remains.
                        printtime--;
                        ClearInput();
                        if (!string.IsNullOrEmpty(strPrinterName) && balance != null && balance._isPCBalance)
                        {
                            // PC收银
                            IPCPrinterCashDrawerBase printcommon = balance as IPCPrinterCashDrawerBase;
                            printcommon.FooterPrint();// 打印结尾
                        }
                        else
                        {
                            // POS打印
                            RetailGlobal.PosPrinter.ClosePrinter();//关闭打印机
                            if (printtime > 0)
                            {
                                RetailGlobal.PosPrinter.OpenPrinter(strPrinterName, strPrinterPort);//打开打印机
                            }
                        }
                    }
                }

                // After printing, or when printing was skipped, the global salesman is set back to
                // "9999", VIP points and member state are cleared, ResetSaleState empties the
                // sale, and the delivery print flag is turned off.
                RetailGlobal.SaleMan = "9999";
                this._vipCurPoint = 0;
                this._vipCurVipPoint = 0;
                ClearInput();

                //流水干净                           
                ResetSaleState(false, true);
                this._vipSaleState = false;
                this._vipInfo = new t_rm_vip_info();
                RetailGlobal.IsCustSendPrint = false;
            }
            return true;
        }
        /// <summary>
        /// 查询并处理外送数据
        /// </summary>
        /// <returns></returns>
        private bool QueryAndSaveWsData()
        {
            // Works on a saved delivery chosen in FrmCustSendQuery. Cancel, the dialog's IsCancel
            // flag, a lost connection or an unknown flow number each end with false, and an
            // operation type other than the two handled here returns true with nothing changed.
            FrmCustSendQuery frmSend = new FrmCustSendQuery();
            _needSpecial = false;
            DialogResult dr = frmSend.ShowDialog();
            if (dr == DialogResult.Cancel || frmSend.IsCancel)
            {
                ShowMessage("取消外送操作！");
                ClearInput();
                return false;
            }
            if (RetailGlobal.ServerBll.TestConnection() == false)
            {
                ShowMessage("网络已经断开，请重试！");
                ClearInput();
                return false;
            }
            //此处进行查询操作
            string retFlowno = frmSend.RetFlowNo;
            string operType = frmSend.OperType;
            t_rm_salecust_send sendInfo = RetailGlobal.ServerBll.GetCusSendEntity(RetailGlobal.BranchNo, retFlowno);
            if (sendInfo == null)
            {
                ShowMessage("外送单号不存在！");
                ClearInput();
                return false;
            }
            if (operType == "外送回款")
            {
                _needSpecial = false;
                // The settlement total is built from take_change and sale_amt through
                // SIString.TryDec; answering No to the confirmation returns false without clearing
                // input.
                decimal sendTotalAmt = SIString.TryDec(sendInfo.take_change + sendInfo.sale_amt);
                if (MessageBox.Show("是否确认外送回款为[" + SIString.TryStr(sendTotalAmt) + "]元!确定后将不可取消外送回款操作",
                        RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
                //可以进行回款,需要进行处理
                bool updateFlag = false;
                // For a positive total the till enters PAY state with that amount as the sale
                // total and recalculates the balance. The delivery flow number is stored in
                // CustSendFlowNo. A zero or negative total skips this step.
                if (sendTotalAmt > 0)
                {
                    SetPosState(PosOpState.PAY);
                    _saleTotalAmt = sendTotalAmt;
                    CalcBalancePayAmt();
                    ClearInput();
                    this.SuspendLayout();
                    this.ResumeLayout();

                    //设置客户外送流水号
                    CustSendFlowNo = retFlowno;
                }
                //进行更新
                try
                {
                    if (updateFlag)
                    {
                        sendInfo.pay_flag = "1";
                        RetailGlobal.ServerBll.CusSend_Update(sendInfo);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                //保存交易结束
                OpenCashbox(true);
                // The drawer is opened and VIP state cleared whether or not the till entered PAY
                // state above.
                ShowMessage("外送回款成功,开始新的交易.....");
                _vipSaleState = false;
                _vipInfo = new t_rm_vip_info();
                ClearInput();
            }
            else if (operType == "外送退单")
            {
                // The return copies the original sale and pay lines under a new flow number with
                // sell_way 'B' and absolute quantities and amounts, e.g. a line with qty -2 and
                // money -20 becomes 2 and 20, stamped with the current time and this POS.
                string flowno = Gfunc.GetFlowNo();
                List<t_rm_saleflow> l_saleflow = RetailGlobal.Bll.GetSaleFlowInfo(RetailGlobal.BranchNo, retFlowno);
                List<eShop5POS.MODEL.t_rm_payflow> l_payflow = RetailGlobal.Bll.GetPayFlowInfo(RetailGlobal.BranchNo, retFlowno);
                foreach (t_rm_saleflow s in l_saleflow)
                {
                    s.flow_no = flowno;
                    s.flow_id = s.flow_id;
                    s.sell_way = 'B';
                    s.sale_qnty = Math.Abs(s.sale_qnty);
                    s.sale_money = Math.Abs(s.sale_money);
                    s.oper_date = System.DateTime.Now;
                    s.posid = RetailGlobal.PosId;
                    // stock_type becomes "B" when the barcode is blank and "P" otherwise; the card
                    // fields on every sale line come from the query dialog.
                    s.stock_type = s.item_barcode.Trim() == "" ? "B" : "P";
                    s.card_id = frmSend.RetVipId;
                    s.card_no = frmSend.RetVipNo;
                }
                foreach (eShop5POS.MODEL.t_rm_payflow p in l_payflow)
                {
                    // voucher_no keeps the original flow number before flow_no is replaced. Card
                    // data on any pay line turns on VIP state, so SavePosBill gets a member built
                    // from that card id and number.
                    p.voucher_no = p.flow_no;
                    p.flow_no = flowno;
                    p.sell_way = 'B';
                    p.memo = operType;
                    p.card_id = frmSend.RetVipId;
                    p.card_no = frmSend.RetVipNo;
                    if (!string.IsNullOrEmpty(p.card_id) || !string.IsNullOrEmpty(p.card_no))
                    {
                        _vipSaleState = true;
                        _vipInfo = new t_rm_vip_info();
                        _vipInfo.card_id = p.card_id;
                        _vipInfo.card_flowno = p.card_no;
                    }
                }
                // The return is saved before pay_flag "1" is written to the server record; an
                // exception from either call goes out of the method before the sale is reset.
                try
                {
                    RetailGlobal.Bll.SavePosBill(flowno.Trim(),
                        RetailGlobal.StoreNo,
                        RetailGlobal.CounterNo.Trim(),
                        RetailGlobal.SaleMan.Trim(),
                        RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId,
                        RetailGlobal.CashierNo,
                       _vipSaleState == true && _vipInfo != null ? _vipInfo : null,
                        l_saleflow, l_payflow);
                    sendInfo.pay_flag = "1";
                    RetailGlobal.ServerBll.CusSend_Update(sendInfo);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // Clears the sale and the VIP state set from the card data, then starts a new
                // transaction.
                ResetSaleState(false, true);
                _vipSaleState = false;
                _vipInfo = new t_rm_vip_info();
                ShowMessage("外送退单成功,开始新的交易.....");
                ClearInput();
            }
            return true;
        }

        // 52.按自编码查询商品。
        /// <summary>自编码商品查询
        /// </summary>
        /// <returns>int：1：查询框，0：录入有误或取消操作后重新录入，-2：无查询商品返回继续录入，可继续弹出框</returns>
        private int FunKeyZBM()
        {
            // Returns 0 when the till is not in PLU state with a sale or return way, or when input
            // is empty. Returns -2 when nothing matches, and 1 when there are too many matches or
            // the selection is empty. Otherwise it returns the result of FunKeyPLU(true) for the
            // chosen item.
            if (_posState != PosOpState.PLU || (CurSaleWay != PosSaleWay.Sale && CurSaleWay != PosSaleWay.Return))
            {
                ShowMessage(Language.GetString("#0022"));
                return 0;
            }
            if (_inputText.Length == 0)
            {
                ShowMessage("请输入自编码");
                return 0;
            }

            System.Data.DataTable dt = RetailGlobal.Bll.GetItemInfoFromSubNo(_inputText);
            int count = 0;
            if (dt != null)
                count = dt.Rows.Count;
            // When QueryItem is on, the sub-code is looked up with GetItemInfoFromSubNo. Otherwise
            // getItemInfoBySubNoLike is used, and a single hit is then mapped to an item number
            // through GetItemNoFromSubNo.
            if (RetailGlobal.QueryItem)
            {
                // With no match, ZbmSearchFirst or IsSaleByZjm return -2 at once without clearing
                // input.
                if (count == 0)
                {
                    //不查询货号
                    if (RetailGlobal.ZbmSearchFirst)
                    {
                        return -2;
                    }
                    if (RetailGlobal.IsSaleByZjm)
                    {
                        return -2;
                    }
                    if (RetailGlobal.IsItemNotExistTip)
                    {
                        _msgString = string.Format(Language.GetString("#00211"), _inputText);
                        _needSpecial = false;
                        if (RetailGlobal.NoItemtoOK)
                        {
                            // The prompt repeats as long as OK is pressed and only Cancel leaves
                            // it; NoItemtoOK only makes OK the default button.
                            do { } while (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK);
                        }
                        else
                        {
                            do { } while (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK);
                        }
                    }
                    ClearInput();
                    return -2;
                }
                if (count == 1)//直接跳过弹框
                {
                    // A single hit replaces the input with the first column of that row and goes
                    // straight to FunKeyPLU without a selection dialog.
                    _inputText = dt.Rows[0][0].ToString();
                    return FunKeyPLU(true);
                }

                var itemTable = dt;
                // More than 100 hits only shows a warning and returns 1, whichever button is
                // pressed.
                if (itemTable.Rows.Count > 100)
                {
                    _msgString = string.Format(Language.GetString("#0023"), _inputText);
                    ShowMessage(_msgString);
                    _needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    ClearInput();
                    return 1;
                }
                // The selection dialog returns the chosen item number in upper case; an empty
                // result means nothing was chosen and returns 1.
                FrmSelectItem frmSel = new FrmSelectItem(_inputText, false);
                _needSpecial = false;
                frmSel.ShowDialog();
                _inputText = frmSel.ReturnItemNo.ToUpper();
                if (_inputText.Length == 0)
                {
                    ShowMessage(string.Format(Language.GetString("#0024")));
                    ClearInput();
                    return 1;
                }
                return FunKeyPLU(true);
            }
            else
            {
                dt = RetailGlobal.Bll.getItemInfoBySubNoLike(_inputText);
                if (dt != null)
                    count = dt.Rows.Count;
                if (count == 0)
                {
                    if (RetailGlobal.IsSaleByZjm)
                    {
                        return -2;
                    }
                    // _isCancel only changes which message is shown and is reset to false once
                    // used.
                    if (_isCancel)
                    {//需要排销
                        _msgString = string.Format(Language.GetString("#0196"), _inputText);
                        _isCancel = false;//排销成功置否
                    }
                    else
                    {
                        _msgString = string.Format(Language.GetString("#0021"), _inputText);
                    }
                    ShowMessage(_msgString);
                    if (RetailGlobal.IsItemNotExistTip)
                    {
                        _msgString = string.Format(Language.GetString("#00211"), _inputText);
                        _needSpecial = false;
                        if (RetailGlobal.NoItemtoOK)
                        {
                            do
                            {
                            } while (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                                               MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK);
                        }
                        else
                        {
                            do
                            {
                            } while (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                                               MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK);
                        }
                    }
                    ClearInput();
                    return -2;//防止停止
                }
                if (count == 1)
                {
                    _inputText = dt.Rows[0][0].ToString();
                    _inputText = RetailGlobal.Bll.GetItemNoFromSubNo(_inputText).ToUpper();
                    return FunKeyPLU(true);
                }
                // A one-character input with two or more hits returns 0 so the operator types a
                // longer code; a single hit for one character is still accepted just above.
                if (_inputText.Length == 1)
                {
                    ShowMessage("请输入两位及两位以上编码进行检索");
                    return 0;
                }
                var itemTable = dt;
                if (itemTable.Rows.Count > 100)
                {
                    _msgString = string.Format(Language.GetString("#0023"), _inputText);
                    ShowMessage(_msgString);
                    _needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    ClearInput();
                    return 1;
                }
                FrmSelectItem frmSel = new FrmSelectItem(_inputText);
                _needSpecial = false;
                frmSel.ShowDialog();
                _inputText = frmSel.ReturnItemNo.ToUpper();
                if (_inputText.Length == 0)
                {
                    ShowMessage(string.Format(Language.GetString("#0024")));
                    ClearInput();
                    return 1;
                }
                return FunKeyPLU(true);
            }
        }

        /// <summary>
        /// 日志记录
        /// </summary>
        public void LogDataQuery()
        {
            // Opens the log query dialog modally; nothing is read back from it.
            FrmLogQuery log = new FrmLogQuery();
            log.ShowDialog();
        }

        // F12.输入营业员
        /// <summary>
        /// 修改进行修改，接收面板返回值，自动判断非指定营业员的情况
        /// </summary>
        private void FunKeySaleMan()
        {
            // Refuses the change while paying, while a VIP with a default salesman is active under
            // IsVipPosDefaultSaleMan, and when a bill that already has lines allows only one
            // salesman.
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (RetailGlobal.IsVipPosDefaultSaleMan && _vipSaleState && _vipHaveSaleMan)
            {
                ShowMessage("当前为会员指定默认营业员，暂不支持更改！");
                return;
            }
            if (!RetailGlobal.IgnoreSaleManMore && !RetailGlobal.SaleManMore && _listSaleFlow.Count > 0)
            {
                ShowMessage("当前单据不允许多营业员操作！");
                return;
            }
            string sCurrency;//营业员
            string msg = "";
            string sSaleMan;
            using (FrmInputSaler frm = new FrmInputSaler())
            {
                _needSpecial = false;
                DialogResult result = frm.ShowDialog();
                // Cancel only sets the cancel message; the final ShowMessage and ClearInput run on
                // both paths.
                if (result == DialogResult.Cancel)
                {//若是取消键 则直接返回
                    msg = Language.GetString("#0171");
                }
                else
                {
                    sSaleMan = frm.SaleMan; //得到营业员编码
                    sCurrency = frm.SaleName;
                    // The chosen code becomes the global salesman for later lines, SetSaleMan
                    // updates the form, and the change is written to the system log.
                    RetailGlobal.SaleMan = sSaleMan;
                    SetSaleMan();
                    msg = string.Format("{0}[{1}]{2}", Language.GetString("#0172"), sSaleMan, sCurrency);
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msg, msg, (int)logSource.POS);
                    // 可以多导购员操作时
                    if (RetailGlobal.IgnoreSaleManMore && !RetailGlobal.SaleManMore && _listSaleFlow.Count > 0)
                    {
                        foreach (t_rm_saleflow s in _listSaleFlow)
                        {
                            s.sale_man = RetailGlobal.SaleMan;
                        }
                    }
                }
            }
            ShowMessage(msg);
            ClearInput();
        }
    }
}
