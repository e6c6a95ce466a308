/*
 * Loads a takeaway order into the current sale and prints it, and opens the member-function menu.
 * FunKeyCH shows FrmCHOrder after a server connection check. An OK result replaces _listSaleFlow
 * with the order lines, switches to return mode when a source flow number comes back, and
 * optionally attaches the member. If the order is already paid, it saves the bill with one pay
 * line, posts member points, prints the receipt copies and triggers the "tot" key function. A Yes
 * result prints a delivery slip from the order and resets the sale state without saving a bill.
 * Both paths share the form's sale, pay and member fields, the printer opened once per print run,
 * and the global RetailGlobal.SaleMan, which each path sets back to "9999" at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using System.Web.Services.Protocols;
using eShop5POS.DAL;
using eShop5POS.MODEL;
using eShop5POS.Commen;
using eShop5POS.Common;
using EVMETOR.ESHOP5.Kezhi;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class FrmMain : Form, IFrmMain
    {
        #region 成员变量

        /// <summary>
        /// 是否出客户打印
        /// </summary>
        public bool IsCHRD = false;
        /// <summary>
        /// 是否已收款
        /// </summary>
        public bool _isCHPayed = false;
        /// <summary>
        /// 是否点单
        /// </summary>
        public bool saleMore = false;
        /// <summary>
        /// 是否特殊
        /// </summary>
        public bool _needSpecial = false;
        /// <summary>
        /// 收银状态
        /// </summary>
        public PosOpState _posState = PosOpState.PLU;
        /// <summary>
        /// 当前销售单
        /// </summary>
        public List<t_rm_saleflow> _listSaleFlow = new List<t_rm_saleflow>();
        /// <summary>
        /// 当前收款单
        /// </summary>
        public List<t_rm_payflow> _listPayFlow = new List<t_rm_payflow>();
        /// <summary>
        /// 会员销售
        /// </summary>
        public bool _vipSaleState = false;
        /// <summary>
        /// 会员当前积分
        /// </summary>
        public decimal _vipCurPoint = 0;
        /// <summary>
        /// 会员当前储值
        /// </summary>
        public decimal _vipCurVipPoint = 0;
        /// <summary>
        /// 是否凭单退货
        /// </summary>
        public bool _IsReturnBySheet = false;
        /// <summary>
        /// 是否打印标题
        /// </summary>
        public bool _bIsPrintTitle = false;
        /// <summary>
        /// 原小票退货列表
        /// </summary>
        public List<t_rm_saleflow> _lstReturnFlow;
        /// <summary>
        /// 数据绑定
        /// </summary>
        public BindingSource bindingSaleFlow;
        /// <summary>
        /// 收银台集合
        /// </summary>
        private DataGridView GvSaleFlow;
        /// <summary>
        /// 数据绑定
        /// </summary>
        public BindingSource bindingPayFlow;
        /// <summary>
        /// Second sale grid; FunKeyCH refreshes it together with GvSaleFlow after loading order
        /// lines.
        /// </summary>
        private DataGridView GvSaleFlowNt;

        #endregion
        #region 属性

        /// <summary>
        /// 收银台交易状态
        /// </summary>
        public PosSaleWay CurSaleWay
        {
            // Read-only here; FunKeyCH switches it to PosSaleWay.Return for a return order, and
            // the paid path reads it to decide whether to post member points.
            get { return _curSaleWay; }
        }
        /// <summary>
        /// Read-only view of _vipInfo, which FunKeyCH replaces when the order's card id resolves to
        /// a member.
        /// </summary>
        public t_rm_vip_info VipInfo
        {
            get { return this._vipInfo; }
        }
        /// <summary>
        /// FunKeyCH sets the backing field from FrmCHOrder.ReturnFlowNo; a non-empty value marks
        /// the loaded order as a return throughout the method.
        /// </summary>
        public string ReturnSrcFlowNo { get { return _returnSrcFlowNo; } set { _returnSrcFlowNo = value; } }

        /// <summary>
        /// 赋值当前总应收
        /// </summary>
        public decimal SaleTotalAmt { get { return _saleTotalAmt; } set { _saleTotalAmt = value; } }
        /// <summary>
        /// 是否隐藏打印
        /// </summary>
        public bool IsVeilPrint { get; set; }
        #endregion


        #region 出客户打印
        /// <summary>
        /// The date range is passed straight to FrmCHOrder, which lists orders in that range.
        /// </summary>
        public void FunKeyCH(DateTime dtStart, DateTime dtEnd)
        {
            // The order dialog needs the server, so with no connection the method shows message
            // #0111, clears _needSpecial and leaves the current sale untouched.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            FrmCHOrder fcho = new FrmCHOrder(dtStart, dtEnd);
            // _needSpecial is cleared before the dialog, so it is false whatever the dialog
            // returns.
            _needSpecial = false;
            DialogResult dr = fcho.ShowDialog();
            // OK loads the chosen order into the sale; Yes is the customer-order path further
            // down; any other result changes nothing.
            if (dr == DialogResult.OK)//销售
            {
                // These four dialog values drive the rest of the method: the return source,
                // whether the order is already paid, its pay type and the takeaway order number
                // used in memos and status updates.
                _returnSrcFlowNo = fcho.ReturnFlowNo;
                _isCHPayed = fcho.IsPayed;
                _cHPayType = fcho.PayType;
                _cHSheetNo = fcho.OldFlowNo;
                // A non-empty return number turns this into a return by sheet, and the original
                // sale lines are fetched by store and return number into _lstReturnFlow.
                if (!string.IsNullOrEmpty(_returnSrcFlowNo))//退货
                {
                    _curSaleWay = PosSaleWay.Return;
                    _IsReturnBySheet = true;
                    _returnPayWay = fcho.OperType;
                    _lstReturnFlow = RetailGlobal.Bll.GetListRetSaleFlow(RetailGlobal.StoreNo, ReturnSrcFlowNo);
                }
                // The current sale is replaced, not merged; each order line gets the order's card
                // id and card number before it is added.
                _listSaleFlow.Clear();

                foreach (t_rm_saleflow flow in fcho.lstSaleFlow)
                {
                    flow.card_id = fcho.WCardID;
                    flow.card_no = fcho.WCardNO;
                    _listSaleFlow.Add(flow);
                }
                // After the list is rebuilt the bindings are reset, and the grid cursor moves to
                // the last line, so it lands on the newest item.
                ResetSaleFlowData();
                bindingSaleFlow.ResetBindings(false);
               
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                GvSaleFlow.Refresh();
                GvSaleFlowNt.Refresh();

                // Totals and the message line are refreshed before any pay line is built, because
                // the pay line below reads SaleTotalAmt.
                SetTotalAmt();
                ShowMessage(_msgString);
                ClearInput();
                // The order's card id is looked up as a member; on a hit the sale becomes a member
                // sale, which later decides whether member info is saved and points are posted. On
                // no hit, any earlier member state stays as it was.
                t_rm_vip_info vip= CommonMethod.GetVipInfo(fcho.WCardID, 0, RetailGlobal.VipdctType);
                if (vip != null)
                {
                    this._vipSaleState = true;
                    this._vipInfo = vip;
                    this.SetVip();
                }

                // Marks the current sale as loaded from a takeaway order.
                IsCHRD = true;
                bindingSaleFlow.DataSource = _listSaleFlow;
                //向POS添加支付
                if (_isCHPayed)
                {
                    // A new flow number becomes the bill number; it is trimmed when saved and when
                    // written back to the takeaway order.
                    string billNo = Gfunc.GetFlowNo();
                    //向POS添加支付
                    t_rm_payflow df = new t_rm_payflow();
                    // Only SAV, EL, MT and BD get a display name here; any other pay code leaves
                    // pay_name unset.
                    df.pay_way = fcho.OperType;
                    if (fcho.OperType == "SAV")
                        df.pay_name = "储值卡";
                    else if (fcho.OperType == "EL")
                        df.pay_name = "饿了么";
                    else if (fcho.OperType == "MT")
                        df.pay_name = "美团支付";
                    else if (fcho.OperType == "BD")
                        df.pay_name = "百度支付";
                    df.coin_no = "RMB";
                    df.coin_rate = 1m;
                    
                    // Sell way 'B' marks a return pay line and 'A' a sale, following the same
                    // non-empty return-number test as above.
                    if (!string.IsNullOrEmpty(_returnSrcFlowNo))//退货
                        df.sell_way = 'B';
                    else
                        df.sell_way = 'A';
                    
                    // sale_amount is whatever SaleTotalAmt holds after SetTotalAmt, while
                    // pay_amount and convert_amt take the dialog's order amount, so the two can
                    // differ.
                    df.sale_amount = SaleTotalAmt;
                    df.pay_amount = fcho.OrderAmt;
                    df.card_no = fcho.WCardNO;

                    df.pay_card = fcho.WCardID; 
                    df.convert_amt = fcho.OrderAmt;//销售金额转换值

                    df.vip_no = fcho.WCardNO;
                    df.card_id = fcho.WCardID;
                    df.oper_id = RetailGlobal.CashierNo;
                    df.oper_date = RetailGlobal.DefDateTime;
                    // Only a return carries a voucher number, which points at the source flow
                    // being returned.
                    if (!string.IsNullOrEmpty(_returnSrcFlowNo))//退货
                        df.voucher_no = _returnSrcFlowNo;
                    df.memo = "外卖单号:" + this._cHSheetNo;
                    df.pay_card_name = fcho.WVipName;
                    df.remainMoney = fcho.WResidualAmt;
                    // The order is settled by this single pay line, so it is numbered 1 and sent
                    // to SavePosBill as a one-item list.
                    df.flow_id = 1;
                    List<t_rm_payflow> lt = new List<t_rm_payflow>();
                    lt.Add(df);
                    // The pay line is also shown in the pay grid; the saved bill uses lt, not the
                    // grid's data.
                    bindingPayFlow.Add(df);
                    // The card fields are stamped again so every saved sale line carries the
                    // order's card even after the member lookup above.
                    foreach(t_rm_saleflow flow in _listSaleFlow)
                    {
                        flow.card_id = fcho.WCardID;
                        flow.card_no = fcho.WCardNO;
                    }
                    // Saves the bill with the current lines and the single pay line; member info
                    // goes in only for a member sale, otherwise null.
                    RetailGlobal.Bll.SavePosBill(billNo.Trim(),
                        RetailGlobal.StoreNo,
                        RetailGlobal.CounterNo.Trim(),
                        RetailGlobal.SaleMan.Trim(),
                        RetailGlobal.ShiftNumber.Trim(),
                        RetailGlobal.PosId,
                        RetailGlobal.CashierNo,
                        _vipSaleState ? _vipInfo : null,
                        _listSaleFlow,
                        lt);

                    //更新未出客户打印的单的单据状态
                    if (string.IsNullOrEmpty(_returnSrcFlowNo))
                        RetailGlobal.Bll.UpdateCHOrderNewState("", _cHSheetNo, billNo.Trim(), RetailGlobal.CashierNo);

                    //更改收银台状态
                    _posState = PosOpState.CHG;
                    if (CurSaleWay == PosSaleWay.Sale ||
                        CurSaleWay == PosSaleWay.Return)
                    {
                        // Points are posted only for a member sale that GetIsVipPay does not
                        // report as paid by member funds; the bill's consumption points are read,
                        // written as a local points flow, and the member's current value is taken
                        // from VipInfo.accCurKj.
                        if (_vipSaleState && !GetIsVipPay())//是会员 并且是消费积分
                        {
                            _vipCurPoint = RetailGlobal.Bll.GetVipCurConsumeAcc(billNo, true, ref _isOnlinePoint);
                            //插入积分流水
                            RetailGlobal.Bll.InsertAccList(billNo, _vipCurPoint, VipInfo);

                            _vipCurVipPoint = VipInfo.accCurKj;
                            // A separate flow number is fetched only for the log entry;
                            // isGenFlowNo is false in the entry.
                            string flowNo = Gfunc.GetFlowNo(false);
                            //收银机操作信息
                            RetailGlobal.OperLogger.WriteLog(new LoggerModel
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
                    //出小票
                    //判断是否是收银余额
                    bool bIsPaySav = false;
                    
                    string openCashDraw = "JD,MT,WZF,WXF,ZFB,DZ,EL,BD,SWX,SZF,SUP";
                    //如果支付方式包含余额则不打印钱箱
                    bool bIsSav = true;
                    // Example: a single RMB line sets bIsPaySav, and RMB is not in openCashDraw,
                    // so the drawer opens; a single SAV line leaves bIsPaySav false; a single WXF
                    // line clears bIsSav. In both of the last two cases the drawer stays shut.
                    foreach (t_rm_payflow flow in _listPayFlow)
                    {
                        if (flow.pay_way != "SAV" && flow.pay_way != "CRD" && flow.pay_way !="CHQ")//不是余额支付方式
                        {
                            bIsPaySav = true;
                            break;
                        }
                    }

                    foreach (t_rm_payflow flow in _listPayFlow)
                    {
                        if (openCashDraw.Contains(flow.pay_way)) //代金券
                        {
                            bIsSav = false;
                            break;
                        }
                    }
                    if (bIsPaySav && RetailGlobal.IsOpenDrawerAfterPay)//如果使用余额则不打印
                    {
                        if (bIsSav)
                        {
                            // The printer opened for the drawer pulse is closed at once, so the
                            // print run below opens it afresh.
                            this.OpenCashbox(true);
                            RetailGlobal.PosPrinter.ClosePrinter();
                        }
                    }

                    // With IsVeilPrint set, nothing is printed, but the points reset and the "tot"
                    // call still run.
                    if (!IsVeilPrint)
                    {
                        int iPrtNum = 1;//默认打印份数

                        int iTemp = 1;
                        //去掉客户打印的2份
                        BalanceBase balancePay = BalanceFatory.GetBll(BalanceFatory.Balance);
                        if (!string.IsNullOrEmpty(RetailGlobal.PrinterName)
                            && balancePay != null && balancePay._isPCBalance)
                        {
                            ((IPCPrinterCashDrawerBase)(object)balancePay).OpenPrinter();
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        }

                        //设置打印份数.请根据需要 自己调整
                        iPrtNum = RetailGlobal.BillPrtNum + iTemp;
                        //储值卡单独设置打印联数
                        if (RetailGlobal.SavePrtNum > iPrtNum)
                        {
                            foreach (t_rm_payflow flow in _listPayFlow)
                            {
                                if (flow.pay_way.ToUpper() == "SAV")
                                {
                                    iPrtNum = RetailGlobal.SavePrtNum;
                                    break;
                                }
                            }
                        }
                        //智能机具支付设置根据需要的打印份数
                        if (RetailGlobal.WxfZfbPrtNum > iPrtNum)
                        {
                            foreach (t_rm_payflow flow in _listPayFlow)
                            {
                                if (flow.pay_way.ToUpper() == "WXF"
                                    || flow.pay_way.ToUpper() == "ZFB")
                                {
                                    iPrtNum = RetailGlobal.WxfZfbPrtNum;
                                    break;
                                }
                            }
                        }
                        if (RetailGlobal.SISSPAYPrtNum > iPrtNum)
                        {
                            foreach (t_rm_payflow flow in _listPayFlow)
                            {
                                if (flow.pay_way.ToUpper() == "SWX"
                                    ||flow.pay_way.ToUpper() == "SZF"
									|| flow.pay_way.ToUpper() == "SUP")
                                {
                                    iPrtNum = RetailGlobal.SISSPAYPrtNum;
                                    break;
                                }
                            }
                        }
                        //银联扫一扫支付设置根据需要的打印份数
                        if (RetailGlobal.IsYZFPrt && RetailGlobal.YZFPrtTime > iPrtNum)
                        {
                            foreach (var flow in _listPayFlow)
                            {
                                if (!String.IsNullOrEmpty(flow.pay_way) && flow.pay_way.ToUpper() == "YZF")
                                {
                                    iPrtNum = Math.Max(iPrtNum, RetailGlobal.YZFPrtTime);
                                    break;
                                }

                            }
                        }
                        // Each pass prints one full copy, either the tax print or the receipt with
                        // delivery details, with the printer left open across passes.
                        while (iPrtNum > 0)
                        {
                            // In tax-print mode the receipt and delivery lines are not printed;
                            // TaxPrint gets the sale and pay lists and a fresh flow number on each
                            // copy.
                            if (RetailGlobal.gb_print_tax)
                            {
                                string msginfo = "";
                                msginfo = " " + Language.GetString("#0289");
                                ShowMessage(msginfo);
                                List<string> Lstvar = new List<string>();
                                Gfunc.TaxPrint(false, _listSaleFlow, _listPayFlow, Gfunc.GetFlowNo(), ref Lstvar);
                                msginfo = "  " + Language.GetString("#0290");
                                ShowMessage(msginfo);
                            }
                            else
                            {
                                
                                // Header and item lines are printed only for print-after-pay that
                                // is not print-at-once; otherwise each copy has just the pay,
                                // delivery and footer parts.
                                if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)//结账打印，需要返回true
                                {
                                    // Unless a title is printed, the header is padded with blank
                                    // lines: NumHeaderNL line breaks are queued for a Windows
                                    // printer, or HeaderEmptyLine is called on the POS printer.
                                    if (!_bIsPrintTitle)
                                    {
                                        if (RetailGlobal.PosPrinter.IsWindowPrinter)
                                        {
                                            for (int i = 0; i < RetailGlobal.NumHeaderNL; i++)
                                                _listWinPrtStr.Add(new t_pos_printer_out { BigFont = false, Text = "\r\n" });
                                        }
                                        else
                                        {
                                            RetailGlobal.PosPrinter.HeaderEmptyLine();
                                        }
                                    }
                                    // When DiffSaleItem is false and the last line's sale_man
                                    // differs from the global one, the global value is switched to
                                    // it before PrintHeader runs. It is set back to "9999" after
                                    // printing.
                                    saleMore = DiffSaleItem(_listSaleFlow);
                                    if (_listSaleFlow != null && _listSaleFlow.Count > 0)
                                    {
                                        if (_listSaleFlow[_listSaleFlow.Count - 1].sale_man != RetailGlobal.SaleMan && !saleMore)
                                        {
                                            RetailGlobal.SaleMan = _listSaleFlow[_listSaleFlow.Count - 1].sale_man;
                                        }
                                    }

                                    PrintHeader();
                                    //打印销售数据
                                    PrintSaleItem(_listSaleFlow);
                                }
                                
                                //打印支付数据
                                PrintPayInfo(lt, _listSaleFlow, false, false);

                                //打印外送单 
                                List<PrintString> lists = new List<PrintString>();
                                lists.Add(new PrintString("订单号:" + fcho.OldFlowNo));
                                // The order number is always printed; recipient, phone and address
                                // follow only for home delivery.
                                if (fcho.IsSendToHome)
                                {
                                    lists.Add(new PrintString("收货人:" + fcho.WOrderMan));
                                    lists.Add(new PrintString("收货人电话:" + fcho.WOrderTel));
                                    string add = "收货地址:" + fcho.WAddress;
                                    // The byte count under the default encoding, not the character
                                    // count, is compared with PrtLen. A long address is then cut
                                    // into 16-character pieces: 40 characters give len 2 and
                                    // pieces of 16, 16 and 8; 32 characters give pieces of 16 and
                                    // 16, and the third pass is skipped because nothing remains.
                                    if (System.Text.Encoding.Default.GetByteCount(add) > RetailGlobal.PrtLen)
                                    {
                                        int len = add.Length / 16;
                                        for (int i = 0; i < (len + 1); i++)
                                        {
                                            if ((add.Length - 16 * i) > 0)
                                            {
                                                lists.Add(new PrintString(add.Substring(i * 16, add.Length - 16 * i > 16 ? 16 : add.Length - 16 * i)));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        lists.Add(new PrintString("收货地址:" + fcho.WAddress));
                                    }
                                }
                                PrintOut(lists);

                                PrintFooter(true);
                            }
                            iPrtNum--;
                        }

                        // Closes whichever printer path was opened before the loop.
                        if (!string.IsNullOrEmpty(RetailGlobal.PrinterName)
                        && balancePay != null && balancePay._isPCBalance)
                        {
                            ((IPCPrinterCashDrawerBase)(object)balancePay).FooterPrint();
                        }
                        else
                        {
                            RetailGlobal.PosPrinter.ClosePrinter();
                        }
                    }

                    RetailGlobal.SaleMan = "9999";
                    //重设积分变量
                    _vipCurPoint = 0;
                    _vipCurVipPoint = 0;
                    //自动结账
                    t_rm_function tf = GetKeyFunc("tot");
                    CallKeyFunc(tf);
                }
            }
            else if (dr == DialogResult.Yes)//客户下单
            {
                // The sale is rebuilt from the order lines with the card fields stamped on each,
                // the same as on the OK path.
                _listSaleFlow.Clear();
                foreach (t_rm_saleflow flow in fcho.lstSaleFlow)
                {
                    flow.card_id = fcho.WCardID;
                    flow.card_no = fcho.WCardNO;
                    _listSaleFlow.Add(flow);
                }

                // A zero-amount RMB pay line is built, with the member's trimmed card id filled in
                // only for a member sale with a non-blank card id.
                t_rm_payflow df = new t_rm_payflow();
                df.flow_id = 1;
                df.sale_amount = 0;
                df.branch_no = RetailGlobal.BranchNo;
                df.pay_way = "RMB";
                df.sell_way = 'A';
                df.card_no = string.Empty;
                df.coin_no = "RMB";
                df.coin_rate = 1m;
                df.pay_amount = 0;
                // Formatting and parsing DateTime.Now drops the fraction of a second from the
                // time.
                df.oper_date = Convert.ToDateTime(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                df.oper_id = RetailGlobal.CashierName;
                df.counter_no = string.Empty; 
                df.sale_man = RetailGlobal.SaleMan;
                df.shift_no = string.Empty; 
                df.card_id = "";
                df.vip_no = "";
                if (_vipInfo != null && _vipSaleState && !string.IsNullOrEmpty(_vipInfo.card_id.Trim()))
                {
                    df.card_id = _vipInfo.card_id.Trim();
                    df.vip_no = _vipInfo.card_id.Trim();
                }
                df.memo = "外送零钱";
                List<t_rm_payflow> lt = new List<t_rm_payflow>();
                lt.Add(df);    
                string openCashDraw = "JD,MT,WZF,WXF,ZFB,DZ,SWX,SZF,SUP";
                foreach (t_rm_payflow flow in _listPayFlow)
                {
                    if (flow.pay_way != "SAV" && flow.pay_way != "CRD" && flow.pay_way !="CHQ")
                    {
                        break;
                    }
                }
                foreach (t_rm_payflow flow in _listPayFlow)
                {
                    if (openCashDraw.Contains(flow.pay_way))
                    {
                        break;
                    }
                }
                // The flag is raised before printing so every copy printed below runs in
                // customer-send mode; it is lowered only after the state reset at the end.
                RetailGlobal.IsCustSendPrint = true;//无论是否打印。凡是客户下单的都打印出售
                if (!IsVeilPrint)
                {
                    int iPrtNum = 1;//默认打印份数

                    int iTemp = 1;
                    //去掉客户打印的2份
                    BalanceBase balancePay = BalanceFatory.GetBll(BalanceFatory.Balance);
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName)
                        && balancePay != null && balancePay._isPCBalance)
                    {
                        ((IPCPrinterCashDrawerBase)(object)balancePay).OpenPrinter();
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    }

                    //设置打印份数.请根据需要 自己调整
                    iPrtNum = RetailGlobal.BillPrtNum + iTemp;
                    //储值卡单独设置打印联数
                    if (RetailGlobal.SavePrtNum > iPrtNum)
                    {
                        foreach (t_rm_payflow flow in _listPayFlow)
                        {
                            if (flow.pay_way.ToUpper() == "SAV")
                            {
                                iPrtNum = RetailGlobal.SavePrtNum;
                                break;
                            }
                        }
                    }
                    //智能机具支付设置根据需要的打印份数
                    if (RetailGlobal.WxfZfbPrtNum > iPrtNum)
                    {
                        foreach (t_rm_payflow flow in _listPayFlow)
                        {
                            if (flow.pay_way.ToUpper() == "WXF"
                                || flow.pay_way.ToUpper() == "ZFB")
                            {
                                iPrtNum = RetailGlobal.WxfZfbPrtNum;
                                break;
                            }
                        }
                    }
                    if (RetailGlobal.SISSPAYPrtNum > iPrtNum)
                    {
                        foreach (t_rm_payflow flow in _listPayFlow)
                        {
                            if (flow.pay_way.ToUpper() == "SWX"
                                || flow.pay_way.ToUpper() == "SZF"
                                || flow.pay_way.ToUpper() == "SUP")
                            {
                                iPrtNum = RetailGlobal.SISSPAYPrtNum;
                                break;
                            }
                        }
                    }
                    //银联扫一扫支付设置根据需要的打印份数
                    if (RetailGlobal.IsYZFPrt && RetailGlobal.YZFPrtTime > iPrtNum)
                    {
                        foreach (var flow in _listPayFlow)
                        {
                            if (!String.IsNullOrEmpty(flow.pay_way) && flow.pay_way.ToUpper() == "YZF")
                            {
                                iPrtNum = Math.Max(iPrtNum, RetailGlobal.YZFPrtTime);
                                break;
                            }

                        }
                    }
                    while (iPrtNum > 0)
                    {
                        if (RetailGlobal.gb_print_tax)
                        {
                            string msginfo = "";
                            msginfo = " " + Language.GetString("#0289");
                            ShowMessage(msginfo);
                            List<string> Lstvar = new List<string>();
                            Gfunc.TaxPrint(false, _listSaleFlow, _listPayFlow, Gfunc.GetFlowNo(), ref Lstvar);
                            msginfo = "  " + Language.GetString("#0290");
                            ShowMessage(msginfo);
                        }
                        else
                        {

                            // Header and items follow the same print-after-pay condition and
                            // sale_man switch as the paid path.
                            if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)//结账打印，需要返回true
                            {
                                if (!_bIsPrintTitle)
                                {
                                    if (RetailGlobal.PosPrinter.IsWindowPrinter)
                                    {
                                        for (int i = 0; i < RetailGlobal.NumHeaderNL; i++)
                                            _listWinPrtStr.Add(new t_pos_printer_out { BigFont = false, Text = "\r\n" });
                                    }
                                    else
                                    {
                                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                                    }
                                }
                                saleMore = DiffSaleItem(_listSaleFlow);
                                if (_listSaleFlow != null && _listSaleFlow.Count > 0)
                                {
                                    if (_listSaleFlow[_listSaleFlow.Count - 1].sale_man != RetailGlobal.SaleMan && !saleMore)
                                    {
                                        RetailGlobal.SaleMan = _listSaleFlow[_listSaleFlow.Count - 1].sale_man;
                                    }
                                }

                                PrintHeader();
                                //打印销售数据
                                PrintSaleItem(_listSaleFlow);
                            }

                            //打印支付数据
                            PrintPayInfo(_listPayFlow, _listSaleFlow, false, false);

                            //打印外送单 
                            List<PrintString> lists = new List<PrintString>();
                            // The slip carries the fixed type line, the order amount rounded to 2
                            // places, the customer's name, phone and address, and the card number.
                            // The address uses the same 16-character split when it is too long in
                            // bytes.
                            lists.Add(new PrintString("交易类型:配送"));
                            lists.Add(new PrintString("订单金额:" + Math.Round(fcho.OrderAmt, 2) + "(含其它费)"));
                            lists.Add(new PrintString("客户名称:" + fcho.WOrderMan));
                            lists.Add(new PrintString("客户电话:" + fcho.WOrderTel));
                            string add = "客户地址:" + fcho.WAddress;
                            if (System.Text.Encoding.Default.GetByteCount(add) > RetailGlobal.PrtLen)
                            {
                                int len = add.Length / 16;
                                for (int i = 0; i < (len + 1); i++)
                                {
                                    if ((add.Length - 16 * i) > 0)
                                    {
                                        lists.Add(new PrintString(add.Substring(i * 16, add.Length - 16 * i > 16 ? 16 : add.Length - 16 * i)));
                                    }
                                }
                            }
                            else
                            {
                                lists.Add(new PrintString("客户地址:" + fcho.WAddress));
                            }
                            lists.Add(new PrintString("微 会 员:" + fcho.WCardNO));

                            PrintOut(lists);

                            PrintFooter(true);
                        }
                        // The printer is opened once before the loop and closed after it.
                        iPrtNum--;
                        // Input is cleared after every copy, not once after the loop.
                        ClearInput();
                    }

                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName)
                        && balancePay != null && balancePay._isPCBalance)
                    {
                        ((IPCPrinterCashDrawerBase)(object)balancePay).FooterPrint();
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                }
                //重设积分变量
                RetailGlobal.SaleMan = "9999";
                _vipCurPoint = 0;
                _vipCurVipPoint = 0;
                ClearInput();
                ResetSaleState(false, true);
                RetailGlobal.IsCustSendPrint = false;//处理完后恢复至正常模式
            }
        }
        #endregion
        
        /// <summary>
        /// 会员功能
        /// </summary>
        public void FunKeyGaltevoVip()
        {
            // Opens the member menu; on OK, the returned type picks one query, register or
            // settings form ("1", "2", "3", "4", "6", "9"). Any other type, or a cancel, opens
            // nothing.
            FrmGaltevoVip fgv = new FrmGaltevoVip();
            DialogResult dr = fgv.ShowDialog();

            if (dr == DialogResult.OK)
            {
                if (fgv.type == "1")//会员查询
                {
                    FrmGaltevoVipQuery fgq = new FrmGaltevoVipQuery();
                    fgq.ShowDialog();
                }
                else if (fgv.type == "2")//会员积分查询
                {
                    FrmGaltevoRecordQuery frq = new FrmGaltevoRecordQuery();
                    frq.ShowDialog();
                }
                else if (fgv.type == "3")//礼券查询
                {
                    FrmGaltevoGiftCertQuery fgc = new FrmGaltevoGiftCertQuery();
                    fgc.ShowDialog();
                }
                else if (fgv.type == "4")//礼券明细
                {
                    FrmGaltevoGiftCertDetail fgcd = new FrmGaltevoGiftCertDetail();
                    fgcd.ShowDialog();
                }
                else if (fgv.type == "6")//会员注册
                {
                    FrmGaltevoVipRegister fgr = new FrmGaltevoVipRegister();
                    fgr.ShowDialog();
                }
                else if (fgv.type == "9")//设置
                {
                    FrmGaltevoSet fgcd = new FrmGaltevoSet();
                    fgcd.ShowDialog();
                }
            }
        }
    }
}
