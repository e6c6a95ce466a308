using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region IFrmMain(客至)
        public IFrmMain KezhiMain
        {
            get { return this; }
        }

        It_rm_ret_info IFrmMain.RetInfo
        {
            get { return RetInfo; }
        }

        It_rm_vip_info IFrmMain.VipInfo
        {
            get { return VipInfo; }
        }

        List<It_rm_saleflow> IFrmMain.ListSaleFlow
        {
            get { return ExtensionMethod.Get<t_rm_saleflow, It_rm_saleflow>(_listSaleFlow); }
        }

        List<It_rm_payflow> IFrmMain.ListPayFlow
        {
            get { return ExtensionMethod.Get<t_rm_payflow, It_rm_payflow>(_listPayFlow); }
        }

        public char GetCurSaleWay()
        {
            return (char)CurSaleWay;
        }

        public int GetPosState()
        {
            return (int)PosState;
        }

        public IKezhiPrintString CreatePrintStringHandler(string prtSrt)
        {
            return new PrintString(prtSrt);
        }

        public It_rm_saleflow CreateSaleFlow()
        {
            return new t_rm_saleflow();
        }

        public It_rm_payflow CreatePayFlow()
        {
            return new t_rm_payflow();
        }

        public void ClearVipTypeClsDiscount()
        {
            _lstVipTypeClsDis.Clear();
        }

        public void AddVipTypeClsDiscount(List<It_rm_vip_cls_discount> clsDis)
        {
            List<t_rm_vip_cls_discount> list = ExtensionMethod.Convert<t_rm_vip_cls_discount, It_rm_vip_cls_discount>(clsDis);
            if (list != null)
                _lstVipTypeClsDis.AddRange(list);
        }

        public void ClearVipDayClsDiscount()
        {
            _lstVipDayClsDis.Clear();
        }

        public void AddVipDayClsDiscount(List<It_rm_vipday_itemcls> clsDis)
        {
            List<t_rm_vipday_itemcls> list = ExtensionMethod.Convert<t_rm_vipday_itemcls, It_rm_vipday_itemcls>(clsDis);
            if (list != null)
                _lstVipDayClsDis.AddRange(list);
        }

        /// <summary>
        /// 客至只用自提单打印
        /// </summary>
        bool IFrmMain.IsKezhiPrinter(KezhiPrinterFlag printerFlag)
        {
            return printerFlag == KezhiPrinterFlag.IsKezhiDelivery;
        }

        /// <summary>
        /// 客至：按单号调出已存小票，打印为自提单
        /// </summary>
        bool IFrmMain.PrintPayInfo(KezhiPrinterDTO printer)
        {
            bool result = false;
            try
            {
                ShowMessage("正在准备打印客至自提单据......");
                IsKezhiDelivery = printer.PringFlag == KezhiPrinterFlag.IsKezhiDelivery;
                _bIsPrintAgaint = false;
                if (!LoadLookBill(printer.FlowNo, RetailGlobal.StoreNo, true))
                {
                    printer.Message = "打印商品明细为空";
                    printer.Success = false;
                    return false;
                }
                result = RePrintLookBill();
            }
            catch (Exception ex)
            {
                printer.ExMessage = ex;
                printer.Message = "打印出错";
                printer.Success = false;
                return false;
            }
            finally
            {
                _bIsPrintAgaint = false;
                IsKezhiDelivery = false;
                RetailGlobal.SaleMan = "9999";
                SetSaleMan();
                ShowMessage("打印客至自提单据结束......");
            }
            printer.Success = result;
            return result;
        }

        public void ClearMemberKezhi()
        {
            MemberKeZhi = null;
            SetKeZhiMemberSaleState(null);
            SetScreenForKeZhiMember();
        }
        #endregion

        #region 查看已存小票
        /// <summary>
        /// 调出已存小票到查看(LOOK)状态：取销售与付款流水、会员与积分；无明细时返回 false
        /// </summary>
        private bool LoadLookBill(string flowNo, string branchNo, bool takeSaleMan)
        {
            _lookBillFlowNo = flowNo;
            _listSaleFlow = RetailGlobal.Bll.GetListSaleFlow(branchNo, _lookBillFlowNo);
            _listPayFlow = RetailGlobal.Bll.GetListPayFlow(branchNo, _lookBillFlowNo);
            if (takeSaleMan && _listSaleFlow.Count > 0 && !string.IsNullOrWhiteSpace(_listSaleFlow[_listSaleFlow.Count - 1].sale_man))
            {
                RetailGlobal.SaleMan = _listSaleFlow[_listSaleFlow.Count - 1].sale_man;
                SetSaleMan();
            }
            foreach (t_rm_saleflow flow in _listSaleFlow)
            {
                if (!string.IsNullOrEmpty(flow.card_id) && RetailGlobal.IsConnectonServer)
                {
                    t_rm_vip_info vipInfo = CommonMethod.GetVipInfo(flow.card_id, 0, RetailGlobal.VipdctType);
                    if (vipInfo != null)
                    {
                        _vipInfo = vipInfo;
                        _vipSaleState = true;
                        _vipCurPoint = ServerDec(RetailGlobal.ServerBll.GetVipPayPoint(_lookBillFlowNo, flow.branch_no, flow.card_id));
                        _vipRePrintRemainPoint = ServerDec(RetailGlobal.ServerBll.GetVipPayRemainPoint(_lookBillFlowNo, flow.branch_no, flow.card_id));
                        _vipCurVipPoint = ServerDec(RetailGlobal.ServerBll.GetVipPVpoint(_lookBillFlowNo, flow.branch_no, flow.card_id));
                    }
                }
                // 有销售行即按销售单，只有退货行时按退货单
                if (flow.sell_way == 'B')
                    _curSaleWay = PosSaleWay.Return;
                if (flow.sell_way == 'A')
                {
                    _curSaleWay = PosSaleWay.Sale;
                    break;
                }
            }
            bindingSaleFlow.DataSource = _listSaleFlow;
            bindingPayFlow.DataSource = _listPayFlow;
            bindingSaleFlow.ResetBindings(false);
            bindingPayFlow.ResetBindings(false);
            if (bindingSaleFlow.Count == 0 || bindingPayFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0189"));
                bindingPayFlow.Clear();
                bindingSaleFlow.Clear();
                return false;
            }
            _posState = PosOpState.LOOK;
            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
            bindingPayFlow.Position = bindingPayFlow.Count - 1;
            SetTotalAmt();
            return true;
        }

        private static decimal ServerDec(object value)
        {
            decimal d = 0;
            if (value != null)
                decimal.TryParse(value.ToString(), out d);
            return d;
        }

        /// <summary>
        /// 重打查看中的小票：票眼、表头、明细、付款、表尾
        /// </summary>
        private bool RePrintLookBill()
        {
            BalanceBase balance = BalanceFatory.GetBll(BalanceFatory.Balance);
            bool pcPrinter = !string.IsNullOrEmpty(RetailGlobal.PrinterName) && balance != null && balance._isPCBalance;
            if (pcPrinter)
                ((IPCPrinterCashDrawerBase)balance).OpenPrinter();
            else
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            if (RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
            {
                RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                RetailGlobal.PosPrinter.PrintCut();
                RetailGlobal.PosPrinter.HeaderEmptyLine();
                PrintTitle(true);
                _bIsPrintTitle = true;
            }
            if (!_bIsPrintTitle)
            {
                RetailGlobal.PosPrinter.HeaderEmptyLine();
            }
            PrintHeader(_listSaleFlow, _listPayFlow, true);
            PrintSaleItem(_listSaleFlow);
            PrintPayInfo(_listPayFlow, _listSaleFlow, RetailGlobal.PrtVipReprint, false);
            bool result = PrintFooter(true);
            RetailGlobal.PosPrinter.FooterEmptyLine();
            if (RetailGlobal.IsAdvancePrintTitle)
            {
                RetailGlobal.PosPrinter.HeaderEmptyLine();
                PrintTitle(true);
                _bIsPrintTitle = true;
            }
            if (pcPrinter)
            {
                ((IPCPrinterCashDrawerBase)balance).StartPrintAndClose();
            }
            else
            {
                RetailGlobal.PosPrinter.PrintCut();
                RetailGlobal.PosPrinter.ClosePrinter();
            }
            _bIsPrintAgaint = false;
            return result;
        }

        /// <summary>
        /// 交易查询：按流水号调出已完成的小票查看，可重打或按该单退货
        /// </summary>
        private void FunKeyLOK()
        {
            if (_posState == PosOpState.PAY || (_posState == PosOpState.PLU && bindingSaleFlow.Count > 0))
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            string operId = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref operId, PosGrant.BillQuery, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            FrmBillQueryFlowNo frm = new FrmBillQueryFlowNo();
            _needSpecial = false;
            frm.ShowDialog();
            if (frm.IsCancel)
            {
                ShowMessage(Language.GetString("#0087"));
                return;
            }
            if (frm.Return)
            {
                ShowMessage("按单退货：" + frm.FlowNo);
                FunKeyRET();
                return;
            }
            _bIsPrintAgaint = frm.RePrint;
            if (!LoadLookBill(frm.FlowNo, string.Empty, false))
                return;
            SetVip();
            if (_bIsPrintAgaint)
            {
                RePrintLookBill();
            }
            _msgString = "查询交易。交易流水号：" + _lookBillFlowNo;
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _msgString, _msgString, 2);
            t_rm_payflow pay = (t_rm_payflow)bindingPayFlow.Current;
            ShowMessage(string.Format(Language.GetString("#0192"), _lookBillFlowNo, pay.oper_date.ToString("yyyy.MM.dd HH:mm")));
        }
        #endregion

        #region 会员、营业员、备注
        /// <summary>
        /// 会员键：无会员时输入会员卡号，已有会员时取消；isKeZhiMember 时输入客至会员
        /// </summary>
        public void FunKeyVipSale(bool isKeZhiMember, LoginMemberHandler memberHandler = null)
        {
            if (isKeZhiMember)
            {
                if (RetailGlobal.IsConnectonServer)
                    InputKeZhiMember(memberHandler);
                else
                    InputKeZhiMember_Offline();
                return;
            }
            if (_vipSaleState)
            {
                VipLogin(string.Empty);
                return;
            }
            if ((_posState != PosOpState.PLU && _posState != PosOpState.PAY) || _curSaleWay != PosSaleWay.Sale)
            {
                ShowMessage(Language.GetString("#0022"));
                ClearInput();
                return;
            }
            using (FrmInputVip frm = new FrmInputVip())
            {
                _needSpecial = false;
                if (frm.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(frm.CardNo))
                {
                    if (RetailGlobal.IsVipMustFirst)
                    {
                        ShowMessage(Language.GetString("#01993_2"));
                        _vipIsFirst = false;
                    }
                    ClearInput();
                    return;
                }
                VipSumDs = frm.VipSumDs ?? new DataSet();
                LogVipInput("会员输入:" + frm.CardNo);
                VipLogin(frm.CardNo);
            }
            if (!_vipSaleState)
            {
                return;
            }
            SetVip();
            FunKeyVipSaleVipBabyBirthdayAlert(_vipInfo);
            FunKeyVipSalePart(_vipInfo);
            JSFVipCommit(_vipInfo);
            ClearInput();
        }

        /// <summary>
        /// 营业员键：选择本单营业员
        /// </summary>
        private void FunKeySaleMan()
        {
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
            string msg;
            using (FrmInputSaler frm = new FrmInputSaler())
            {
                _needSpecial = false;
                if (frm.ShowDialog() == DialogResult.Cancel)
                {
                    msg = Language.GetString("#0171");
                }
                else
                {
                    RetailGlobal.SaleMan = frm.SaleMan;
                    SetSaleMan();
                    msg = string.Format("{0}[{1}]{2}", Language.GetString("#0172"), frm.SaleMan, frm.SaleName);
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msg, msg, (int)logSource.POS);
                    if (RetailGlobal.IgnoreSaleManMore && !RetailGlobal.SaleManMore)
                    {
                        _listSaleFlow.ForEach(s => s.sale_man = RetailGlobal.SaleMan);
                    }
                }
            }
            ShowMessage(msg);
            ClearInput();
        }

        /// <summary>
        /// 做法：为当前商品行选择做法(FrmPractices，基础代码 WD，最多 8 种)，写在该行的 memo，厨打标签按它打印做法
        /// </summary>
        private void FunKeyDoMemo()
        {
            if (_posState != PosOpState.PLU)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }
            using (FrmPractices frm = new FrmPractices())
            {
                _needSpecial = false;
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    _listSaleFlow[bindingSaleFlow.Position].memo = frm.KitchenPractices;
                    bindingSaleFlow.ResetCurrentItem();
                    ShowMessage(frm.KitchenPractices);
                }
            }
            ClearInput();
        }

        /// <summary>
        /// 屏蔽打印开关；取消屏蔽时丢掉屏蔽期间缓存的小票行
        /// </summary>
        public void FunKeyVEL()
        {
            if (!IsVeilPrint)
            {
                _needSpecial = false;
                if (MessageBox.Show("确定要屏蔽打印功能吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    IsVeilPrint = true;
                    ShowMessage("已屏蔽打印功能");
                }
                return;
            }
            if (RetailGlobal.IsPrintAtOnce && RetailGlobal.PosPrinter.IsWindowPrinter)
            {
                _listWinPrtStr.Clear();
            }
            IsVeilPrint = false;
            ShowMessage("已取消屏蔽打印功能");
        }
        #endregion

        #region 挂单/取单
        /// <summary>
        /// 挂单键：有商品时挂起本单，无商品时选择挂单取回
        /// </summary>
        private void FunKeyGDJ()
        {
            if (_posState != PosOpState.PLU || IsWRD || IsCHRD || IsGZHK)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            string operId = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref operId, PosGrant.HangUp, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            string msg;
            if (bindingSaleFlow.Count > 0)
            {
                if (_curSaleWay == PosSaleWay.Return || _IsReturnBySheet)
                {
                    ShowMessage("退货状态不能挂单！");
                    return;
                }
                // [pos] gd_maxnumber：最大挂单单数，0 为不限
                if (RetailGlobal.HungBillMaxNo > 0 && RetailGlobal.Bll.GetHungBills().Count >= RetailGlobal.HungBillMaxNo)
                {
                    ShowMessage("挂单数已达上限(" + RetailGlobal.HungBillMaxNo + ")，请先取单！");
                    return;
                }
                string flowNo = Gfunc.GetFlowNo();
                foreach (t_rm_saleflow sale in _listSaleFlow)
                {
                    sale.flow_no = flowNo;
                    sale.oper_id = RetailGlobal.CashierNo;
                }
                t_rm_hungbill bill = new t_rm_hungbill();
                bill.Flow_no = flowNo;
                bill.Counter_no = RetailGlobal.CounterNo;
                bill.Sale_man = RetailGlobal.SaleMan;
                bill.Vip_mode = _vipSaleState ? "1" : "0";
                bill.Vip_cardid = _vipSaleState ? _vipInfo.card_id : "";
                bill.Vip_saleway = _vipSaleState ? _vipInfo.sale_way : "";
                bill.Vip_discount = _vipSaleState ? _vipInfo.discount : 0;
                bill.IsKz = MemberKeZhi != null ? "1" : "0";
                RetailGlobal.Bll.InsertHungBill(_listSaleFlow, bill);
                msg = "挂单成功，挂单号：" + flowNo;
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msg, msg, 2);
                ResetSaleState();
                ShowMessage(msg);
                return;
            }
            using (FrmHungBill frm = new FrmHungBill())
            {
                if (frm.BillCount <= 0)
                {
                    ShowMessage("没有挂单！");
                    return;
                }
                _needSpecial = false;
                frm.ShowDialog();
                t_rm_hungbill bill = frm.GetHungBill();
                if (bill == null || string.IsNullOrEmpty(bill.Flow_no))
                {
                    ShowMessage(Language.GetString("#0087"));
                    return;
                }
                List<t_rm_saleflow> lines = RetailGlobal.Bll.GetHungBillSaleFlow(bill.Flow_no);
                RetailGlobal.Bll.DelHungBill(bill.Flow_no);
                if (lines == null || lines.Count == 0)
                {
                    ShowMessage("挂单没有商品明细！");
                    return;
                }
                string flowNo = Gfunc.GetFlowNo();
                bindingSaleFlow.Clear();
                foreach (t_rm_saleflow sale in lines)
                {
                    sale.flow_no = flowNo;
                    bindingSaleFlow.Add(sale);
                }
                _curSaleWay = PosSaleWay.Sale;
                if (!string.IsNullOrEmpty(bill.Sale_man))
                {
                    RetailGlobal.SaleMan = bill.Sale_man;
                    SetSaleMan();
                }
                if (bill.Vip_mode == "1" && !string.IsNullOrEmpty(bill.Vip_cardid))
                {
                    t_rm_vip_info vip = CommonMethod.GetVipInfo(bill.Vip_cardid, 0, RetailGlobal.VipdctType);
                    if (vip != null)
                    {
                        _vipInfo = vip;
                        _vipSaleState = true;
                        SetVip();
                    }
                }
                ResetSaleFlowId();
                bindingSaleFlow.ResetBindings(false);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                GvSaleFlow.Refresh();
                SetTotalAmt();
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                msg = "取回挂单：" + bill.Flow_no;
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msg, msg, 2);
                ShowMessage(msg);
            }
        }
        #endregion

        #region 下载、查询
        /// <summary>
        /// 数据下载：手工下载资料
        /// </summary>
        public void FunKeyDWN()
        {
            if (_posState != PosOpState.PLU || bindingSaleFlow.Count > 0)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            _needSpecial = false;
            if (eShop5POS.Download.GfuncDownload.Down.New_Download)
            {
                eShop5POS.Download.GfuncDownload.RunDownload(false, false);
            }
            else
            {
                using (FrmDataExchange frm = new FrmDataExchange(false, false))
                {
                    frm.ShowDialog();
                }
            }
            // 下载后重新读取促销方案
            listMasterMage = null;
            ShowMessage("数据下载完成");
            ClearInput();
        }

        /// <summary>
        /// 库存查询：isOtherStock 查他店库存
        /// </summary>
        public void StockQuery(bool isOtherStock)
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            string operId = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref operId, isOtherStock ? PosGrant.OtherStockQuery : PosGrant.LocalStockQuery, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            using (FrmItemStockQuery frm = new FrmItemStockQuery())
            {
                _needSpecial = false;
                frm.ShowDialog();
            }
            ClearInput();
        }

        /// <summary>
        /// 微订单(当天)
        /// </summary>
        public void FunKeyWRD()
        {
            FunKeyWRD(DateTime.Today, DateTime.Now);
        }

        /// <summary>
        /// 助记码：按已输入的助记码在商品键盘列出商品
        /// </summary>
        public void ShowZjmPanel()
        {
            if (_inputText.Trim().Length == 0)
            {
                ShowMessage(Language.GetString("#0068"));
                return;
            }
            _strItemRem = _inputText.Trim();
            _searchflag = true;
            ItemPage(true, true, 1);
            ClearInput();
        }
        #endregion
    }
}
