using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.Common;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 已付款单据结单
        /// <summary>
        /// 已付款的单据(外送、已付微订单)结单：保存、会员积分、开钱箱、按份数打印(附单据信息)
        /// </summary>
        private void SaveAndPrintPaidBill(string flowNo, List<t_rm_payflow> lstPay, List<PrintString> billInfo, bool recordPoints, Action afterSave)
        {
            RetailGlobal.Bll.SavePosBill(flowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(),
                RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, _vipSaleState ? _vipInfo : null, _listSaleFlow, lstPay);
            afterSave();
            if ((CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return) && _vipSaleState && (!recordPoints || !GetIsVipPay()))
            {
                _vipCurPoint = RetailGlobal.Bll.GetVipCurConsumeAcc(flowNo, true, ref _isOnlinePoint);
                // 积分付款的单不记积分流水
                if (recordPoints)
                {
                    RetailGlobal.Bll.InsertAccList(flowNo, _vipCurPoint, VipInfo);
                    _vipCurVipPoint = VipInfo.accCurKj;
                    RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = Gfunc.GetFlowNo(false), operType = "TOT", money = 0, strMemo = "增加本地积分流水记录.", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                }
            }
            // 现金类付款才开钱箱(按付款方式开钱箱时按设置)
            string noDrawerWays = RetailGlobal.OpenDrawerByPayWay ? string.Empty : "JD,MT,WZF,WXF,ZFB,DZ,SWX,SZF,SUP";
            bool openDrawer = _listPayFlow.Exists(p => RetailGlobal.OpenDrawerByPayWay ? RetailGlobal.Bll.GetOpenDrawerByPayWay("0", p.pay_way)
                : p.pay_way != "SAV" && p.pay_way != "CRD" && p.pay_way != "CHQ");
            if (openDrawer && RetailGlobal.IsOpenDrawerAfterPay && !_listPayFlow.Exists(p => noDrawerWays != "" && noDrawerWays.Contains(p.pay_way)))
            {
                OpenCashbox(true);
                RetailGlobal.PosPrinter.ClosePrinter();
            }
            if (IsVeilPrint)
                return;
            BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
            bool pcPrinter = !string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance;
            if (pcPrinter)
                ((IPCPrinterCashDrawerBase)bll).OpenPrinter();
            else
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            for (int copies = BillPrintCopies(); copies > 0; copies--)
            {
                if (RetailGlobal.gb_print_tax)
                {
                    ShowMessage(" " + Language.GetString("#0289"));
                    List<string> serialNoList = new List<string>();
                    Gfunc.TaxPrint(false, _listSaleFlow, lstPay, Gfunc.GetFlowNo(), ref serialNoList);
                    ShowMessage("  " + Language.GetString("#0290"));
                    continue;
                }
                if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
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
                    if (_listSaleFlow.Count > 0 && _listSaleFlow[_listSaleFlow.Count - 1].sale_man != RetailGlobal.SaleMan && !saleMore)
                    {
                        RetailGlobal.SaleMan = _listSaleFlow[_listSaleFlow.Count - 1].sale_man;
                    }
                    PrintHeader();
                    PrintSaleItem(_listSaleFlow);
                }
                PrintPayInfo(lstPay, _listSaleFlow, false, false);
                PrintOut(new List<PrintString>(billInfo));
                PrintFooter(true);
            }
            if (pcPrinter)
                ((IPCPrinterCashDrawerBase)bll).FooterPrint();
            else
                RetailGlobal.PosPrinter.ClosePrinter();
        }

        /// <summary>
        /// 小票份数：按付款方式取设置的最大份数
        /// </summary>
        private int BillPrintCopies()
        {
            int copies = RetailGlobal.BillPrtNum + 1;
            Func<string, bool> paidBy = ways => _listPayFlow.Exists(p => !string.IsNullOrEmpty(p.pay_way) && ways.Split(',').Contains(p.pay_way.ToUpper()));
            if (RetailGlobal.SavePrtNum > copies && paidBy("SAV"))
                copies = RetailGlobal.SavePrtNum;
            if (RetailGlobal.WxfZfbPrtNum > copies && paidBy("WXF,ZFB"))
                copies = RetailGlobal.WxfZfbPrtNum;
            if (RetailGlobal.SISSPAYPrtNum > copies && paidBy("SWX,SZF,SUP"))
                copies = RetailGlobal.SISSPAYPrtNum;
            if (RetailGlobal.IsYZFPrt && RetailGlobal.YZFPrtTime > copies && paidBy("YZF"))
                copies = RetailGlobal.YZFPrtTime;
            return copies;
        }

        /// <summary>
        /// 地址超过纸宽时每 16 字一行
        /// </summary>
        private static void AddAddress(List<PrintString> list, string caption, string address)
        {
            string text = caption + address;
            if (Encoding.Default.GetByteCount(text) <= RetailGlobal.PrtLen)
            {
                list.Add(new PrintString(text));
                return;
            }
            for (int i = 0; i * 16 < text.Length; i++)
            {
                list.Add(new PrintString(text.Substring(i * 16, Math.Min(16, text.Length - i * 16))));
            }
        }
        #endregion

        #region 外送
        /// <summary>
        /// 外送：有商品时录入外送信息并结单；无商品时查外送单(回款或退单)
        /// </summary>
        public void FunKeyCSD()
        {
            if (!RetailGlobal.IsCustSend)
                return;
            if (CurSaleWay == PosSaleWay.Return)
            {
                ShowMessage("退货状态，此功能键无效!");
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                ShowMessage("该功能必须在联网下才可使用！");
                ClearInput();
                return;
            }
            string refuse = RetailGlobal.IsStudyFlag ? "练习模式下该功能不能使用！" : _listSaleFlow.Exists(t => t.IsJC) ? "寄存下该外送功能不能使用！" : null;
            if (refuse != null)
            {
                _needSpecial = false;
                MessageBox.Show(refuse, RetailGlobal.AppTitle);
                ClearInput();
                return;
            }
            if (_posState == PosOpState.PLU && bindingSaleFlow.Count > 0)
                AddWsData();
            else
                QueryAndSaveWsData();
        }

        /// <summary>
        /// 本单外送：记外送单与找零(负的现金付款)，结单并打印外送信息
        /// </summary>
        private void AddWsData()
        {
            FrmCustSendInfo frmSend = VipInfo != null && _vipSaleState ? new FrmCustSendInfo(VipInfo) : new FrmCustSendInfo();
            _needSpecial = false;
            if (frmSend.ShowDialog() != DialogResult.OK)
            {
                ShowMessage("取消外送操作！");
                ClearInput();
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                ShowMessage("网络已经断开，请重试！");
                ClearInput();
                return;
            }
            string flowno = Gfunc.GetFlowNo();
            t_rm_salecust_send sendEntity = frmSend.RetSaleCust;
            decimal payAmt = 0;
            foreach (t_rm_saleflow s in _listSaleFlow)
            {
                if (!string.IsNullOrEmpty(sendEntity.send_oper))
                    s.sale_man = sendEntity.send_oper;
                payAmt += s.sale_money;
            }
            // 找零由送货员带出，记为负的现金
            t_rm_payflow payFlowInfo = new t_rm_payflow();
            payFlowInfo.flow_id = 1;
            payFlowInfo.sale_amount = payAmt;
            payFlowInfo.branch_no = RetailGlobal.BranchNo;
            payFlowInfo.pay_way = "RMB";
            payFlowInfo.sell_way = 'A';
            payFlowInfo.card_no = string.Empty;
            payFlowInfo.coin_no = "RMB";
            payFlowInfo.coin_rate = 1;
            payFlowInfo.pay_amount = -Math.Abs(SIString.TryDec(sendEntity.take_change));
            payFlowInfo.oper_date = Convert.ToDateTime(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
            payFlowInfo.oper_id = RetailGlobal.CashierName;
            payFlowInfo.counter_no = string.Empty;
            payFlowInfo.sale_man = string.IsNullOrEmpty(sendEntity.send_oper) ? RetailGlobal.SaleMan : sendEntity.send_oper;
            payFlowInfo.shift_no = string.Empty;
            payFlowInfo.card_id = "";
            payFlowInfo.vip_no = "";
            if (_vipInfo != null && _vipSaleState && !string.IsNullOrEmpty(_vipInfo.card_id.Trim()))
            {
                payFlowInfo.card_id = _vipInfo.card_id.Trim();
                payFlowInfo.vip_no = _vipInfo.card_id.Trim();
            }
            payFlowInfo.memo = "外送零钱";
            sendEntity.flow_no = flowno;
            sendEntity.branch_no = RetailGlobal.BranchNo;
            sendEntity.oper_id = RetailGlobal.CashierName;
            sendEntity.oper_date = DateTime.Now;
            sendEntity.real_date = DateTime.Now;
            sendEntity.sale_amt = payAmt;
            List<t_rm_payflow> payList = new List<t_rm_payflow> { payFlowInfo };
            bindingPayFlow.Add(payFlowInfo);
            RetailGlobal.IsCustSendPrint = true;
            List<PrintString> info = new List<PrintString>();
            info.Add(new PrintString("交易类型:外送"));
            info.Add(new PrintString("交易编号:" + flowno));
            info.Add(new PrintString("销售金额:" + payAmt.ToString("0.00")));
            info.Add(new PrintString("零钞金额:" + Math.Abs(SIString.TryDec(sendEntity.take_change)).ToString("0.00")));
            info.Add(new PrintString("客户名称:" + sendEntity.cust_name));
            info.Add(new PrintString("客户电话:" + sendEntity.cust_tel));
            AddAddress(info, "客户地址:", sendEntity.cust_addr);
            info.Add(new PrintString("联 系 人:" + sendEntity.cust_man));
            SaveAndPrintPaidBill(flowno, payList, info, false, () => RetailGlobal.Bll.InsertCSFlow(sendEntity));
            RetailGlobal.SaleMan = "9999";
            _vipCurPoint = 0;
            _vipCurVipPoint = 0;
            ClearInput();
            ResetSaleState(false, true);
            _vipSaleState = false;
            _vipInfo = new t_rm_vip_info();
            RetailGlobal.IsCustSendPrint = false;
        }

        /// <summary>
        /// 外送单：回款(按外送金额收款)或退单(整单退回)
        /// </summary>
        private void QueryAndSaveWsData()
        {
            FrmCustSendQuery frmSend = new FrmCustSendQuery();
            _needSpecial = false;
            if (frmSend.ShowDialog() == DialogResult.Cancel || frmSend.IsCancel)
            {
                ShowMessage("取消外送操作！");
                ClearInput();
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                ShowMessage("网络已经断开，请重试！");
                ClearInput();
                return;
            }
            string retFlowno = frmSend.RetFlowNo;
            t_rm_salecust_send sendInfo = RetailGlobal.ServerBll.GetCusSendEntity(RetailGlobal.BranchNo, retFlowno);
            if (sendInfo == null)
            {
                ShowMessage("外送单号不存在！");
                ClearInput();
                return;
            }
            if (frmSend.OperType == "外送回款")
            {
                decimal sendTotalAmt = SIString.TryDec(sendInfo.take_change + sendInfo.sale_amt);
                _needSpecial = false;
                if (MessageBox.Show("是否确认外送回款为[" + SIString.TryStr(sendTotalAmt) + "]元!确定后将不可取消外送回款操作",
                        RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
                if (sendTotalAmt > 0)
                {
                    SetPosState(PosOpState.PAY);
                    _saleTotalAmt = sendTotalAmt;
                    CalcBalancePayAmt();
                    ClearInput();
                    CustSendFlowNo = retFlowno;
                    // 外送回款在付款界面收款
                    using (FrmPay frmPay = new FrmPay(this, sendTotalAmt, true))
                    {
                        _needSpecial = false;
                        frmPay.ShowDialog();
                    }
                }
                OpenCashbox(true);
                ShowMessage("外送回款成功,开始新的交易.....");
            }
            else if (frmSend.OperType == "外送退单")
            {
                string flowno = Gfunc.GetFlowNo();
                List<t_rm_saleflow> saleflows = RetailGlobal.Bll.GetSaleFlowInfo(RetailGlobal.BranchNo, retFlowno);
                List<t_rm_payflow> payflows = RetailGlobal.Bll.GetPayFlowInfo(RetailGlobal.BranchNo, retFlowno);
                foreach (t_rm_saleflow s in saleflows)
                {
                    s.flow_no = flowno;
                    s.sell_way = 'B';
                    s.sale_qnty = Math.Abs(s.sale_qnty);
                    s.sale_money = Math.Abs(s.sale_money);
                    s.oper_date = DateTime.Now;
                    s.posid = RetailGlobal.PosId;
                    s.stock_type = s.item_barcode.Trim() == "" ? "B" : "P";
                    s.card_id = frmSend.RetVipId;
                    s.card_no = frmSend.RetVipNo;
                }
                foreach (t_rm_payflow p in payflows)
                {
                    p.voucher_no = p.flow_no;
                    p.flow_no = flowno;
                    p.sell_way = 'B';
                    p.memo = frmSend.OperType;
                    p.card_id = frmSend.RetVipId;
                    p.card_no = frmSend.RetVipNo;
                    if (!string.IsNullOrEmpty(p.card_id) || !string.IsNullOrEmpty(p.card_no))
                    {
                        _vipSaleState = true;
                        _vipInfo = new t_rm_vip_info { card_id = p.card_id, card_flowno = p.card_no };
                    }
                }
                RetailGlobal.Bll.SavePosBill(flowno.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(),
                    RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, _vipSaleState && _vipInfo != null ? _vipInfo : null, saleflows, payflows);
                sendInfo.pay_flag = "1";
                RetailGlobal.ServerBll.CusSend_Update(sendInfo);
                ResetSaleState(false, true);
                ShowMessage("外送退单成功,开始新的交易.....");
            }
            _vipSaleState = false;
            _vipInfo = new t_rm_vip_info();
            ClearInput();
        }
        #endregion

        #region 微订单
        /// <summary>
        /// 微订单：选订单带出商品；已付款的按订单付款结单，未付款的进入结算
        /// </summary>
        public void FunKeyWRD(DateTime dtStart, DateTime dtEnd)
        {
            if (!CheckServer())
                return;
            if (_curSaleWay == PosSaleWay.Return)
            {
                _needSpecial = false;
                MessageBox.Show("退货状态下不允许使用微订单功能！", RetailGlobal.AppTitle);
                return;
            }
            if (!_isWNew)
            {
                FrmWOrder frmOld = new FrmWOrder(dtStart, dtEnd);
                _needSpecial = false;
                if (frmOld.ShowDialog() != DialogResult.OK)
                    return;
                LoadOrderLines(frmOld.lstSaleFlow, null, null);
                _returnSrcFlowNo = frmOld.OldFlowNo;
                if (frmOld.OperType.Equals("tot"))
                {
                    IsWRD = true;
                    CallKeyFunc(GetKeyFunc("tot"));
                }
                else
                {
                    // 商城微支付付清
                    FunKeyTOT("WZF");
                }
                return;
            }
            FrmWOrderNew frmWOrder = new FrmWOrderNew(dtStart, dtEnd);
            _needSpecial = false;
            if (frmWOrder.ShowDialog() != DialogResult.OK)
                return;
            _order_status = frmWOrder.order_status;
            if (!string.IsNullOrEmpty(frmWOrder.SaleMan))
            {
                RetailGlobal.SaleMan = frmWOrder.SaleMan;
                SetSaleMan();
                string msg = Language.GetString("#0172") + "[" + frmWOrder.SaleMan + "]" + frmWOrder.SaleName;
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msg, msg, 1);
                ShowMessage(msg);
                ClearInput();
            }
            _isOpenCusOrderFlow = false;
            LoadOrderLines(frmWOrder.lstSaleFlow, frmWOrder.WCardID, frmWOrder.WCardNO);
            _returnSrcFlowNo = frmWOrder.OldFlowNo;
            _isWPayed = frmWOrder.IsPayed;
            _wPayType = frmWOrder.PayType;
            _wSheetNo = frmWOrder.OldFlowNo;
            _isSendToHome = frmWOrder.IsSendToHome;
            _wMemo = frmWOrder.WMemo;
            t_rm_vip_info vip = CommonMethod.GetVipInfo(frmWOrder.WCardID, 0, RetailGlobal.VipdctType);
            if (vip != null)
            {
                _vipSaleState = true;
                _vipInfo = vip;
                SetVip();
            }
            IsWRD = true;
            bindingSaleFlow.DataSource = _listSaleFlow;
            if (!_isWPayed)
            {
                CallKeyFunc(GetKeyFunc("tot"));
                return;
            }
            if (!checkWOrderNewState(_wSheetNo))
                return;
            List<t_rm_payflow> lstPay = GetWOrderPays(frmWOrder);
            if (lstPay == null)
                return;
            try
            {
                string paytype = _listPayFlow[0].pay_way;
                if (RetailGlobal.Bll.ExistPayFlowno(_wSheetNo, paytype) || RetailGlobal.ServerBll.ExistPayFlowno(_wSheetNo, paytype))
                {
                    MessageBox.Show("微订单[" + _wSheetNo + "]已结算过，不允许再次结算！请重新查询微订单.", RetailGlobal.AppTitle);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("验证微订单[" + _wSheetNo + "]付款流水异常！", RetailGlobal.AppTitle);
                Gfunc.WriteErrorLog("验证微订单[" + _wSheetNo + "]付款流水异常，错误消息:" + ex.Message + "，时间：" + DateTime.Now);
                return;
            }
            string flowno = Gfunc.GetFlowNo();
            List<PrintString> info = new List<PrintString>();
            info.Add(new PrintString("微单号:" + frmWOrder.OldFlowNo));
            if (_isSendToHome)
            {
                info.Add(new PrintString("收货人:" + frmWOrder.WOrderMan));
                info.Add(new PrintString("收货人电话:" + frmWOrder.WOrderTel));
                AddAddress(info, "收货地址:", frmWOrder.WAddress);
                info.Add(new PrintString("送货时间:" + frmWOrder.WDealTime));
            }
            else
            {
                info.Add(new PrintString("收货地址:客人自提"));
            }
            SaveAndPrintPaidBill(flowno, lstPay, info, true, () =>
            {
                RetailGlobal.Bll.UpdateWOrderNewState("2", _wSheetNo, flowno.Trim(), RetailGlobal.CashierNo);
                _posState = PosOpState.CHG;
                // 打印的付款备注带上订单备注
                lstPay.ForEach(p => p.memo = p.memo + "," + frmWOrder.WMemo);
                _balancePayAmt = frmWOrder.OrderAmt;
                _balanceAllPayAmt = _balancePayAmt;
            });
            if (RetailGlobal.Open_PrintKitchen && CurSaleWay != PosSaleWay.Return)
            {
                _isPrintEnd = false;
                Thread.Sleep(500);
                KitchenPrint();
                _isPrintEnd = true;
            }
            RetailGlobal.SaleMan = "9999";
            CallKeyFunc(GetKeyFunc("tot"));
            _vipCurPoint = 0;
            _vipCurVipPoint = 0;
        }

        /// <summary>
        /// 订单商品入单(套餐带出明细)，cardId 非空时记会员卡
        /// </summary>
        private void LoadOrderLines(List<t_rm_saleflow> lines, string cardId, string cardNo)
        {
            _listSaleFlow.Clear();
            foreach (t_rm_saleflow info in lines)
            {
                if (cardId != null)
                {
                    info.flow_id = _listSaleFlow.Count + 1;
                    info.card_id = cardId;
                    info.card_no = cardNo;
                }
                _listSaleFlow.Add(info);
                if (info.combine_sta == "8" && GetSuitItems(info) && info.suit_flag == "Y" && info.suit_items != null)
                {
                    foreach (t_rm_saleflow suitItem in info.suit_items)
                    {
                        suitItem.suit_flag = "N";
                        suitItem.suit_item_no = info.item_no;
                        suitItem.parent_flowid = info.flow_id;
                        _listSaleFlow.Add(suitItem);
                        suitItem.flow_id = _listSaleFlow.Count + 1;
                    }
                }
            }
            ResetSaleFlowData();
            bindingSaleFlow.ResetBindings(false);
            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
            GvSaleFlow.Refresh();
            SetTotalAmt();
            ShowMessage(_msgString);
            ClearInput();
            bindingSaleFlow.DataSource = _listSaleFlow;
        }

        /// <summary>
        /// 已付微订单的付款行：多付款方式按订单付款明细(优惠券取券号)，否则一行订单金额；
        /// 后台未启用的付款方式不能结算(返回 null)
        /// </summary>
        private List<t_rm_payflow> GetWOrderPays(FrmWOrderNew frmWOrder)
        {
            List<t_rm_payflow> lstPay = new List<t_rm_payflow>();
            DataTable dt = RetailGlobal.ServerBll.GetWOrderPayList(_wSheetNo);
            decimal totalamt = 0;
            decimal otherAmt = 0;
            bool hasShpAmt = false;
            if (dt != null)
            {
                foreach (DataRow payrow in dt.Rows)
                {
                    decimal amount = SIString.TryDec(payrow["amount"].ToString());
                    if (payrow["paymode"].ToString() != "SHP")
                        otherAmt += amount;
                    else if (amount >= frmWOrder.OrderAmt && frmWOrder.OrderAmt != 0)
                        hasShpAmt = true;
                    totalamt += amount;
                }
            }
            // 优惠券承担订单金额减去其他付款
            decimal shpAmt = frmWOrder.OrderAmt - otherAmt;
            bool multi = dt != null && dt.Rows.Count > 1 && (hasShpAmt || totalamt == frmWOrder.OrderAmt || shpAmt > 0);
            List<t_bd_payment_info> payments = multi ? RetailGlobal.Bll.GetPaymentInfo("") : null;
            int rows = multi ? dt.Rows.Count : 1;
            for (int i = 0; i < rows; i++)
            {
                string payWay = multi ? dt.Rows[i]["paymode"].ToString() : frmWOrder.OperType;
                string remark = multi ? SIString.TryStr(dt.Rows[i]["remark"]).Trim() : "";
                decimal payAmt = multi ? SIString.TryDec(dt.Rows[i]["amount"].ToString()) : frmWOrder.OrderAmt;
                if (payWay == "SHP" && payAmt == 0 && remark == "1")
                    continue;
                string payName = payWay == "SAV" ? "储值卡" : "商城微支付";
                if (multi)
                {
                    t_bd_payment_info payment = payments.Find(t => t.pay_way == payWay);
                    if (payment == null)
                    {
                        MessageBox.Show("后台未启用" + payWay + "付款方式,无法正常结算，请在后台启用该付款方式后再结算！");
                        ResetSaleState();
                        return null;
                    }
                    payName = payment.pay_name;
                }
                string shpCode = multi && payWay == "SHP" ? (remark.Contains("；") ? remark.Substring(0, remark.IndexOf("；")) : remark) : null;
                t_rm_payflow pay = new t_rm_payflow();
                pay.pay_way = payWay;
                pay.pay_name = payName;
                pay.coin_no = "RMB";
                pay.coin_rate = 1;
                pay.sale_amount = SaleTotalAmt;
                pay.pay_amount = multi && payWay == "SHP" ? shpAmt : payAmt;
                pay.card_no = frmWOrder.WCardNO;
                pay.pay_card = shpCode ?? frmWOrder.WCardID;
                pay.convert_amt = pay.pay_amount;
                pay.sell_way = 'A';
                pay.vip_no = frmWOrder.WCardNO;
                pay.card_id = frmWOrder.WCardID;
                pay.oper_id = RetailGlobal.CashierNo;
                pay.oper_date = RetailGlobal.DefDateTime;
                pay.voucher_no = _wSheetNo;
                pay.memo = "微商城微订单" + (multi && payWay == "SHP" ? "(线上优惠券)" : "");
                pay.pay_card_name = frmWOrder.WVipName;
                pay.remainMoney = frmWOrder.WResidualAmt;
                pay.flow_id = i + 1;
                lstPay.Add(pay);
                bindingPayFlow.Add(pay);
            }
            return lstPay;
        }
        #endregion
    }
}
