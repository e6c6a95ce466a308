using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.BLL;
using eShop5POS.Commen;
using eShop5POS.Common;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 会员交易查询
        /// <summary>
        /// 会员交易查询：选会员的小票查看，可重打(项目储值单按储值小票打)
        /// </summary>
        public void VipBillQuery()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0022"), RetailGlobal.AppTitle);
                return;
            }
            FrmVipBillQueryFlowNo frmQuery = new FrmVipBillQueryFlowNo(VipInfo != null ? VipInfo.card_flowno : string.Empty);
            _needSpecial = false;
            frmQuery.ShowDialog();
            if (frmQuery.IsCancel)
            {
                ShowMessage(Language.GetString("#0087"));
                return;
            }
            _bIsPrintAgaint = frmQuery.RePrint;
            if (!LoadLookBill(frmQuery.FlowNo, string.Empty, false))
                return;
            // 会员信息取本机记录的当时积分
            t_rm_vip_info info = string.IsNullOrEmpty(_listPayFlow[0].vip_no) ? null : CommonMethod.GetVipInfo(_listPayFlow[0].vip_no, 0, RetailGlobal.VipdctType);
            if (info != null)
            {
                t_rm_vip_acclist acclist = RetailGlobal.Bll.GetAccList(frmQuery.FlowNo);
                _islocalremain = acclist != null;
                if (acclist != null)
                {
                    info.acc_num = acclist.Acc_Num;
                    info.dec_num = acclist.Dec_Num;
                    info.use_num = Convert.ToInt32(acclist.Use_Num);
                    _vipCurPoint = acclist.Cur_Num;
                    info.residual_amt = acclist.Residual_Amt.ToString("0.00");
                    _vipCurVipPoint = acclist.Vip_acc;
                }
                _vipInfo = info;
                _vipSaleState = true;
                SetVip();
            }
            if (_bIsPrintAgaint)
            {
                if (_listPayFlow[0].pay_way.Equals("CFP"))
                {
                    TendPrint(_lookBillFlowNo, VipInfo.card_flowno, VipInfo.vip_name, _listSaleFlow, _listPayFlow[0].sell_way.ToString());
                }
                else
                {
                    gzcustomer_info = GetGzCustomer(_listPayFlow);
                    RePrintLookBill();
                }
            }
            _msgString = "查询交易。交易流水号：" + _lookBillFlowNo;
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _msgString, _msgString, 2);
            t_rm_saleflow fs = (t_rm_saleflow)bindingSaleFlow.Current;
            t_rm_payflow gd = (t_rm_payflow)bindingPayFlow.Current;
            _msgString = Language.GetString("#0192");
            if (fs.spec_flag.ToLower() == "pv")
            {
                _msgString = "会员[" + fs.card_id.Trim() + "]消费->" + _msgString;
            }
            ShowMessage(string.Format(_msgString, _lookBillFlowNo, gd.oper_date.ToString("yyyy.MM.dd HH:mm")));
        }

        /// <summary>
        /// 挂账付款的小票取挂账客户资料(打印用)
        /// </summary>
        private static WebServicePosInfo.t_rm_gzcustomer GetGzCustomer(List<t_rm_payflow> listPayFlow)
        {
            if (!RetailGlobal.IsConnectonServer || !listPayFlow.Exists(t => t.pay_way == "GZH"))
                return null;
            DataTable dgzh = RetailGlobal.ServerBll.GetGZHCustomer("and flow_no='" + (listPayFlow[0].flow_no ?? string.Empty).Replace("'", "''") + "'");
            if (dgzh.Rows.Count == 0)
                return null;
            DataRow row = dgzh.Rows[0];
            return new WebServicePosInfo.t_rm_gzcustomer
            {
                flow_no = row["flow_no"].ToString().Trim(),
                cust_name = row["cust_name"].ToString().Trim(),
                cust_man = row["cust_man"].ToString().Trim(),
                cust_tel = row["cust_tel"].ToString().Trim(),
                cust_addr = row["cust_addr"].ToString().Trim(),
                cust_other1 = row["cust_other1"].ToString().Trim(),
                cust_other2 = row["cust_other2"].ToString().Trim()
            };
        }
        #endregion

        #region 蛋糕订货与取货
        /// <summary>
        /// 订货：有商品时按本单收订金下订货单；无商品时处理已有订单(结尾款、重打、取消)
        /// </summary>
        private void FunKeyORD()
        {
            if (!CheckServer())
                return;
            _needSpecial = false;
            if (CurSaleWay == PosSaleWay.Return)
            {
                MessageBox.Show("退货状态下订货功能不可用！", RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                MessageBox.Show("蛋糕订货在培训模式下不可用", RetailGlobal.AppTitle);
                return;
            }
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                CusOrderDetail(false);
                return;
            }
            bool isVip = _vipInfo != null && _vipSaleState;
            FrmCustomerOrderForCake frm = new FrmCustomerOrderForCake(SaleTotalAmt, isVip ? VipInfo.card_flowno : "", isVip ? VipInfo.vip_name : "",
                isVip ? VipInfo.mobile : "", isVip ? VipInfo.Vip_add : "", _listSaleFlow);
            _needSpecial = false;
            if (frm.ShowDialog() != DialogResult.OK)
                return;
            t_rm_cusorder cusOrder = frm.CusOrder;
            string orderFlowNo = string.Empty;
            t_rm_payflow pay = null;
            List<t_rm_payflow> pays = new List<t_rm_payflow>();
            if (RetailGlobal.OrderPayMore && frm.payWayQuery != null && frm.payWayQuery.Count > 0)
            {
                string commonFlowNo = Gfunc.GetFlowNo();
                foreach (PayWayAndAmount payWay in frm.payWayQuery)
                {
                    pays.Add(NewOrderPay(payWay.payWay, CommonMethod.GetEnumAlias(typeof(OrderPayWay), payWay.payWay), payWay.payAmount, frm, commonFlowNo, ref orderFlowNo));
                }
            }
            else if (!RetailGlobal.OrderPayMore)
            {
                string payName = RetailGlobal.OrderDiyPayment
                    ? RetailGlobal.Bll.GetPaymentInfo("").Find(t => t.pay_way == cusOrder.PayWay).pay_name
                    : CommonMethod.GetEnumAlias(typeof(OrderPayWay), cusOrder.PayWay);
                pay = NewOrderPay(cusOrder.PayWay, payName, cusOrder.CusOrdAmt, frm, null, ref orderFlowNo);
            }
            try
            {
                if (pay == null)
                    RetailGlobal.Bll.SavePosCusOrder1(orderFlowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(),
                        RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, cusOrder, _listSaleFlow, pays);
                else
                    RetailGlobal.Bll.SavePosCusOrder(orderFlowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(),
                        RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, cusOrder, _listSaleFlow, pay);
            }
            catch (Exception ex)
            {
                _needSpecial = false;
                MessageBox.Show("远程连接出错,详细信息如下：" + "\r\n" + ex.Message, RetailGlobal.AppTitle);
                // 已付款(非现金)的可立即做异常退款
                if ((pay == null || pay.pay_way != "RMB")
                    && MessageBox.Show("保存订货数据发生异常,已经进行过付款操作的是否需要立即进行异常处理？ 后续也可以在[取货]-[异常处理]中进行退款 ！", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    new FrmPayErrorReturn(pay == null ? orderFlowNo : pay.flow_no).ShowDialog();
                }
                return;
            }
            List<string> lines = new List<string>();
            if (RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1")
            {
                lines.Add("客户签字:".PadLeft(RetailGlobal.PrtLen - 25 < 0 ? 25 : RetailGlobal.PrtLen - 25, ' '));
                PrintOrderSlip(_listSaleFlow, lines, true);
            }
            else
            {
                lines.Add("总 金 额:" + SaleTotalAmt.ToString("0.00"));
                lines.Add("交易类型:预付订金");
                if (!RetailGlobal.OrderPayMore)
                    lines.Add("付款方式:" + CommonMethod.GetEnumAlias(typeof(OrderPayWay), cusOrder.PayWay));
                lines.Add("订金金额:" + cusOrder.CusOrdAmt.ToString("0.00"));
                lines.Add("未付金额:" + (SaleTotalAmt - cusOrder.CusOrdAmt).ToString("0.00"));
                lines.Add("客户编号:" + cusOrder.CusNo);
                lines.Add("客户名称:" + cusOrder.CusName);
                lines.Add("客户电话:" + cusOrder.CusTel);
                List<string> addr = SIString.GetCEStringList(cusOrder.CusAddr, RetailGlobal.PrtLen);
                if (addr != null && addr.Count > 0)
                {
                    lines.Add("客户地址:");
                    lines.AddRange(addr);
                }
                else
                {
                    lines.Add("客户地址:" + cusOrder.CusAddr);
                }
                lines.Add("提货日期:" + cusOrder.OrdDate.ToString());
                lines.Add("");
                lines.Add("客户备注:" + cusOrder.Memo);
                lines.Add("客户签名:");
                PrintOrderSlip(_listSaleFlow, lines, false);
            }
            RetailGlobal.SaleMan = "9999";
            SetSaleMan();
            ResetSaleState();
        }

        /// <summary>
        /// 订金付款行；扫码类付款用订货界面的单号与交易号，其余用 flowNo(空时取新单号)
        /// </summary>
        private t_rm_payflow NewOrderPay(string payWay, string payName, decimal amount, FrmCustomerOrderForCake frm, string flowNo, ref string orderFlowNo)
        {
            t_rm_payflow pay = new t_rm_payflow();
            pay.pay_way = payWay;
            pay.pay_name = payName;
            pay.coin_no = "RMB";
            pay.coin_rate = 1;
            pay.sale_amount = SaleTotalAmt;
            pay.sale_man = RetailGlobal.SaleMan;
            pay.pay_amount = amount;
            pay.sell_way = Convert.ToChar((char)CurSaleWay);
            pay.memo = "收订金";
            pay.card_id = VipInfo.card_id;
            pay.card_no = VipInfo.card_flowno;
            if ("SZF,SWX,SUP,WXF,ZFB".Split(',').Contains(payWay))
            {
                orderFlowNo = frm.FlowNo;
                pay.other1 = frm.TradeNo;
            }
            else
            {
                orderFlowNo = flowNo ?? Gfunc.GetFlowNo();
            }
            if (payWay == "SAV")
            {
                pay.pay_card = frm.PayCard;
            }
            return pay;
        }

        /// <summary>
        /// 订货单据打印：表头、商品、订单信息、表尾
        /// </summary>
        private void PrintOrderSlip(List<t_rm_saleflow> items, List<string> lines, bool custItems)
        {
            BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
            bool pcPrinter = !string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance;
            if (pcPrinter)
                ((IPCPrinterCashDrawerBase)bll).OpenPrinter();
            else
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            saleMore = DiffSaleItem(items);
            PrintHeaderO();
            if (custItems)
                PrintSaleItemCust(items);
            else
                PrintSaleItem(items);
            List<PrintString> lstPrint = new List<PrintString>();
            if (RetailGlobal.IsPrintAtOnce)
                lstPrint.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            lines.ForEach(s => lstPrint.Add(new PrintString(s)));
            PrintOut(lstPrint);
            PrintFooter(true);
            _bIsPrintHeader = false;
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, Language.GetString("#0178"), Language.GetString("#0178"), 1);
            if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
            {
                RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                RetailGlobal.PosPrinter.PrintCut();
                PrintTitle(true);
                _bIsPrintTitle = true;
            }
            if (pcPrinter)
            {
                RetailGlobal.PosPrinter.FooterEmptyLine();
                ((IPCPrinterCashDrawerBase)bll).StartPrintAndClose();
            }
            else
            {
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }

        /// <summary>
        /// 蛋糕取货：无商品时处理客户订单(取货结尾款、重打、取消返还订金)
        /// </summary>
        public void CusPickUp()
        {
            if (!CheckServer())
                return;
            _needSpecial = false;
            if (CurSaleWay == PosSaleWay.Return)
            {
                MessageBox.Show("退货状态下蛋糕取货功能不可用！", RetailGlobal.AppTitle);
                return;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                MessageBox.Show("蛋糕取货在培训模式下不可用", RetailGlobal.AppTitle);
                return;
            }
            if (_posState == PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            _isOpenCusOrderFlow = false;
            ShowMessage(Language.GetString("#9004"));
            CusOrderDetail(true);
        }

        /// <summary>
        /// 客户订单：选订单后按选择结尾款(带出商品结算)、重打订金单或取消订单返还订金；
        /// isPickUp 为取货(检查串号、批次与库存)
        /// </summary>
        private void CusOrderDetail(bool isPickUp)
        {
            if (bindingSaleFlow.Count > 0 || bindingPayFlow.Count > 0)
            {
                ShowMessage((bindingSaleFlow.Count > 0 ? "销售" : "付款") + "列表存在销售数据，本功能不能使用！");
                return;
            }
            if (RetailGlobal.OpenCustOrder)
                return;
            FrmCusOrderDetail frm = new FrmCusOrderDetail();
            _needSpecial = false;
            if (frm.ShowDialog() != DialogResult.OK)
                return;
            bool online = !string.IsNullOrEmpty(frm.SheetType) && frm.SheetType != "线下订单";
            if (frm.OperType.Equals("tot"))
            {
                // 线上订单只改状态
                if (online && UpdateOnlineOrder(frm, false))
                    return;
                if (frm.lstSaleFlow != null && frm.lstSaleFlow.Count > 0)
                {
                    t_rm_saleflow last = frm.lstSaleFlow[frm.lstSaleFlow.Count - 1];
                    RetailGlobal.SaleMan = last.sale_man;
                    SetSaleMan();
                    if (!string.IsNullOrEmpty(last.card_id))
                    {
                        _vipInfo = CommonMethod.GetVipInfo(last.card_id, 0, RetailGlobal.VipdctType);
                        _vipSaleState = true;
                        SetVip();
                    }
                }
                _listSaleFlow.Clear();
                bindingSaleFlow.Clear();
                List<t_rm_saleflow> lines = isPickUp ? CheckPickUpItems(frm) : frm.lstSaleFlow;
                if (lines == null)
                    return;
                lines.ForEach(item => _listSaleFlow.Add(isPickUp ? item.Clone() as t_rm_saleflow : item));
                ResetSaleFlowData();
                bindingSaleFlow.ResetBindings(false);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                GvSaleFlow.Refresh();
                SetTotalAmt();
                ShowMessage(_msgString);
                ClearInput();
                // 取货结算：已付订金计入付款
                _returnSrcFlowNo = frm.OldFlowNo;
                IsCRD = true;
                crdOrderAmt = frm.OrderAmt;
                IsDJNoItem = false;
                bindingSaleFlow.DataSource = _listSaleFlow;
                CallKeyFunc(GetKeyFunc("tot"));
            }
            else if (frm.OperType.Equals("prt"))
            {
                PrintOrderSlip(frm.lstSaleFlow, OrderSlipLines(frm, "订金重打"), false);
                ResetSaleState();
            }
            else
            {
                if (online && UpdateOnlineOrder(frm, true))
                    return;
                string orderPayWay = frm.OrderPayWay;
                string newFlowNo = Gfunc.GetFlowNo();
                bool ret;
                if (isPickUp)
                    ret = RetailGlobal.Bll.ReturnPosCusOrderWithPayWay1(newFlowNo, frm.OldFlowNo, RetailGlobal.StoreNo, RetailGlobal.CashierNo, RetailGlobal.CounterNo.Trim(),
                        RetailGlobal.SaleMan.Trim(), frm.OrderAmt, ref orderPayWay, frm.OrderCardId, frm.OrderCardNo);
                else if (RetailGlobal.CustOrderSavRet)
                    ret = RetailGlobal.Bll.ReturnPosCusOrderWithPayWay(newFlowNo, frm.OldFlowNo, RetailGlobal.StoreNo, RetailGlobal.CashierNo, RetailGlobal.CounterNo.Trim(),
                        RetailGlobal.SaleMan.Trim(), frm.OrderAmt, ref orderPayWay, frm.OrderCardId, frm.OrderCardNo);
                else
                    ret = RetailGlobal.Bll.ReturnPosCusOrder(newFlowNo, frm.OldFlowNo, RetailGlobal.StoreNo, RetailGlobal.CashierNo, RetailGlobal.CounterNo.Trim(),
                        RetailGlobal.SaleMan.Trim(), frm.OrderAmt);
                _needSpecial = false;
                if (ret)
                {
                    MessageBox.Show(frm.OrderAmt == 0 ? "取消订货单成功！" : "取消订货单,返还订金成功！", RetailGlobal.AppTitle);
                    PrintOrderSlip(frm.lstSaleFlow, OrderSlipLines(frm, "订金返还"), false);
                }
                else
                {
                    MessageBox.Show("取消订货单失败！", RetailGlobal.AppTitle);
                }
                ResetSaleState();
            }
        }

        private static List<string> OrderSlipLines(FrmCusOrderDetail frm, string tradeType)
        {
            return new List<string>
            {
                "交易类型:" + tradeType, "订金金额:" + frm.OrderAmt.ToString("0.00"), "客户名称:" + frm.OldCustName,
                "客户电话:" + frm.OldCustTel, "客户地址:" + frm.OldCustAdder, "", "客户签名:"
            };
        }

        /// <summary>
        /// 线上订单：取货或取消时只改订单状态；改成功返回 true
        /// </summary>
        private bool UpdateOnlineOrder(FrmCusOrderDetail frm, bool isCancel)
        {
            string what = isCancel ? "取消订货" : "取货";
            try
            {
                bool ok = isCancel ? RetailGlobal.Bll.UpdateCusOrderForCancel(frm.OldFlowNo, frm.OldFlowNo, DateTime.Now)
                    : RetailGlobal.Bll.UpdateCusOrder(frm.OldFlowNo, frm.OldFlowNo, DateTime.Now);
                if (!ok)
                    return false;
                string done = isCancel ? "取消客户订单处理成功！" : "客户订单处理成功！";
                ShowMessage(done);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = frm.OldFlowNo, operType = "TOT", money = 0, strMemo = frm.SheetType + " -" + done.TrimEnd('！') + ".", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                ClearInput();
                MessageBox.Show(isCancel ? frm.SheetType + "取消订货成功！ 如果需要退款请在交易查询里面进行退单处理，当前只处理订货状态！" : "客户订单处理成功！", RetailGlobal.AppTitle);
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.LogCheckout(string.Format("{0} {1} {2}修改状态时发生异常：{3}", frm.SheetType, frm.OldFlowNo, what, ex));
                MessageBox.Show(string.Format("{0} {1} {2}修改状态时发生异常：{3}", frm.SheetType, frm.OldFlowNo, what, ex.Message));
            }
            return true;
        }

        /// <summary>
        /// 取货商品：串号、批次与库存检查；取消时返回 null
        /// </summary>
        private List<t_rm_saleflow> CheckPickUpItems(FrmCusOrderDetail frm)
        {
            List<t_rm_saleflow> lstPayAgain = new List<t_rm_saleflow>();
            foreach (t_rm_saleflow item in frm.lstSaleFlow)
            {
                decimal sumQty = 0;
                frm.lstSaleFlow.FindAll(t => t.item_no == item.item_no).ForEach(t => sumQty += t.sale_qnty);
                t_rm_saleflow sf = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, item.item_no, item.sale_qnty, RetailGlobal.PrtItemName.Equals("4"), "0", true);
                if (sf == null)
                    continue;
                DialogResult snResult = ItemSnBLL.SnDialogByCustomer(this, lstPayAgain, sf, frm.OldFlowNo);
                if (snResult == DialogResult.No)
                    return null;
                if (snResult == DialogResult.OK)
                    item.Item_Sn_No = sf.Item_Sn_No;
                if (sf.stock_type == "P" && !IsOpenCusOrderFlow)
                {
                    FrmItemBarCodeSelect frmBarCode = new FrmItemBarCodeSelect(sf, CurSaleWay, new List<t_rm_saleflow>(), false);
                    if (frmBarCode.GetBatchCount() != 1)
                    {
                        _needSpecial = false;
                        if (frmBarCode.ShowDialog() != DialogResult.OK)
                            return null;
                    }
                    item.item_barcode = frmBarCode._itemBarCode;
                    item.produce_date = frmBarCode._produceDate;
                    item.valid_date = frmBarCode._validDate;
                }
                if ((RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale) && item.stock_type != "P" && !CheckItemStockQtyKeyNum(sumQty, item, 0))
                    return null;
                lstPayAgain.Add(item);
            }
            return lstPayAgain;
        }
        #endregion
    }
}
