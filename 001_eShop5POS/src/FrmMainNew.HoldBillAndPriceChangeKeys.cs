using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 会员
        /// <summary>
        /// 会员键：无会员时输入会员卡号登录本单会员，已有会员时取消本单会员；isKeZhiMember 时输入客至会员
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
            // VipLogin asks to cancel the current member and reprices the sale without it.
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
        /// 本单是否用会员积分付款(积分付款的单不再累计积分)
        /// </summary>
        public bool GetIsVipPay()
        {
            return _listPayFlow != null && _listPayFlow.Exists(p => (p.pay_way ?? "").Trim().ToUpper() == "VIP");
        }
        #endregion

        #region 挂单/取单
        /// <summary>
        /// 挂单键：有商品时把本单挂起(sale.db t_rm_hungbill/t_rm_hungflow)，无商品时选择挂单取回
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
                string msg = "挂单成功，挂单号：" + flowNo;
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msg, msg, LogErrorLevel.Debug);
                // The held bill keeps its flow number; the next sale takes a new one. The lines
                // are cleared first so the reset does not treat the held bill as a finished sale.
                bindingSaleFlow.Clear();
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
                if (lines == null || lines.Count == 0)
                {
                    RetailGlobal.Bll.DelHungBill(bill.Flow_no);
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
                RetailGlobal.Bll.DelHungBill(bill.Flow_no);
                ResetSaleFlowId();
                bindingSaleFlow.ResetBindings(false);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                GvSaleFlow.Refresh();
                SetTotalAmt();
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                string msg = "取回挂单：" + bill.Flow_no;
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msg, msg, LogErrorLevel.Debug);
                ShowMessage(msg);
            }
        }
        #endregion

        #region 交易查询/重打
        /// <summary>
        /// 交易查询：按流水号调出已完成的小票查看(LOOK 状态)，可重打小票或按该单退货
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
            _lookBillFlowNo = frm.FlowNo;
            _bIsPrintAgaint = frm.RePrint;
            _listSaleFlow = RetailGlobal.Bll.GetListSaleFlow(string.Empty, LookBillFlowNo);
            _listPayFlow = RetailGlobal.Bll.GetListPayFlow(string.Empty, LookBillFlowNo);
            foreach (t_rm_saleflow sale in _listSaleFlow)
            {
                if (!_vipSaleState && !string.IsNullOrEmpty(sale.card_id) && RetailGlobal.IsConnectonServer)
                {
                    t_rm_vip_info vip = CommonMethod.GetVipInfo(sale.card_id, 0, RetailGlobal.VipdctType);
                    if (vip != null)
                    {
                        _vipInfo = vip;
                        _vipSaleState = true;
                        decimal point = 0;
                        object oPoint = RetailGlobal.ServerBll.GetVipPayPoint(LookBillFlowNo, sale.branch_no, sale.card_id);
                        if (oPoint != null)
                            decimal.TryParse(oPoint.ToString(), out point);
                        _vipCurPoint = point;
                    }
                }
                _curSaleWay = sale.sell_way == 'B' ? PosSaleWay.Return : PosSaleWay.Sale;
                if (sale.sell_way == 'A')
                    break;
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
                return;
            }
            _posState = PosOpState.LOOK;
            bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
            bindingPayFlow.Position = bindingPayFlow.Count - 1;
            SetVip();
            SetTotalAmt();
            if (_bIsPrintAgaint)
            {
                PrintSaleBill(true);
                _bIsPrintAgaint = false;
            }
            _msgString = "查询交易。交易流水号：" + LookBillFlowNo;
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _msgString, _msgString, LogErrorLevel.Debug);
            t_rm_payflow pay = (t_rm_payflow)bindingPayFlow.Current;
            ShowMessage(string.Format(Language.GetString("#0192"), LookBillFlowNo, pay.oper_date.ToString("yyyy.MM.dd HH:mm")));
        }

        #endregion

        #region 改价
        /// <summary>
        /// 改价键：修改当前商品行的售价(权限 Discount)，检查保底价、负毛利与收银员优惠额度
        /// </summary>
        private void FunKeyPRC()
        {
            if (IsGZHK || IsWRD || IsCHRD || _posState != PosOpState.PLU)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }
            t_rm_saleflow row = bindingSaleFlow.Current as t_rm_saleflow;
            if (row.sell_way == 'C' || row.Gift_type == "1" || row.suit_flag == "N")
            {
                ShowMessage(string.Format(Language.GetString("#0572_1"), row.item_no, "改价"));
                return;
            }
            if (row.is_saleprice)
            {
                ShowMessage(string.Format("商品[{0}]是定价商品，不允许改价", row.item_no));
                return;
            }
            if (!RetailGlobal.IsDctSpecPrc && row.source_price > row.sale_price)
            {
                ShowMessage(string.Format(Language.GetString("#0572"), row.item_no));
                return;
            }
            if (row.item_flag != "3" && !row.allowChgPrice.Equals("1"))
            {
                ShowMessage(string.Format(Language.GetString("#0005"), row.item_no));
                return;
            }
            string who = RetailGlobal.CashierNo;
            decimal newPrice;
            while (true)
            {
                if (!Gfunc.PosCheckGrant(ref who, PosGrant.Discount, ref _msgString))
                {
                    ShowMessage(_msgString);
                    ClearInput();
                    return;
                }
                decimal minPrice = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, row.item_no);
                string itemName = row.item_name + "[" + row.item_no + "]";
                string price = row.sale_price.ToString(RetailGlobal.PosSalePrcPoint);
                _msgString = string.Format(Language.GetString("#0029"), row.item_name, row.item_no);
                DialogResult dr;
                if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                {
                    FrmHidePriceInput input = new FrmHidePriceInput(_msgString, Language.GetString("#0030"), itemName, price);
                    _needSpecial = false;
                    dr = input.ShowDialog();
                    newPrice = input.ReturnNumber;
                }
                else
                {
                    FrmPriceInput input = new FrmPriceInput(_msgString, Language.GetString("#0030"), itemName, price);
                    _needSpecial = false;
                    dr = input.ShowDialog();
                    newPrice = input.ReturnNumber;
                }
                if (dr == DialogResult.Cancel)
                {
                    ShowMessage(Language.GetString("#0035"));
                    return;
                }
                if (newPrice < 0 || (newPrice == 0 && !RetailGlobal.IsSaleZeroPrice))
                {
                    ShowMessage(Language.GetString("#0036"));
                    return;
                }
                if (newPrice > 9999999)
                {
                    ShowMessage(Language.GetString("#02040"));
                    return;
                }
                if (minPrice > 0 && minPrice > newPrice)
                {
                    _needSpecial = false;
                    MessageBox.Show(string.Format(Language.GetString("#0038"), row.item_no), RetailGlobal.AppTitle);
                    return;
                }
                if (RetailGlobal.IsLowSalePrice && newPrice > row.source_price)
                {
                    ShowMessage("商品[" + row.item_no + "]价格不能高于原售价" + row.source_price.ToString("0.00"));
                    return;
                }
                if (RetailGlobal.IsNegPrcAlert && newPrice < row.in_price)
                {
                    _needSpecial = false;
                    if (MessageBox.Show(string.Format(Language.GetString("#0039"), row.item_name), RetailGlobal.AppTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        ShowMessage(Language.GetString("#0035"));
                        return;
                    }
                }
                // The cut from the list price must stay within the authorising cashier's limit,
                // otherwise another cashier may authorise.
                if (row.source_price - newPrice <= RetailGlobal.Bll.GetCashierMaxDctAmt(who))
                {
                    break;
                }
                _needSpecial = false;
                if (MessageBox.Show(string.Format(Language.GetString("#00382"), row.item_no) + "是否选择其他的收银员?", RetailGlobal.AppTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    ShowMessage(Language.GetString("#0035"));
                    return;
                }
                who = string.Empty;
            }
            int prcPoint = Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1));
            int amtPoint = Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1));
            row.sale_price = Math.Round(newPrice, prcPoint);
            row.sale_money = Math.Round(row.sale_qnty * row.sale_price, amtPoint);
            row.pref_amt = Math.Round(row.sale_qnty * (row.source_price - row.sale_price), amtPoint);
            row.spec_flag = row.sale_price == row.source_price ? "" : "pc";
            bindingSaleFlow.ResetCurrentItem();
            SetTotalAmt();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            string log = string.Format(Language.GetString("#02028"), row.sale_price.ToString());
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, log, log, 1);
            ClearInput();
        }
        #endregion

        #region 下载、查询、备注、套餐换货
        /// <summary>
        /// 数据下载：手工增量下载资料(新下载器或 FrmDataExchange)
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
            // Downloaded plans and keys are read again on next use.
            listMasterMage = null;
            ShowMessage("数据下载完成");
            ClearInput();
        }

        /// <summary>
        /// 库存查询：isOtherStock 为查他店库存(权限 OtherStockQuery)，否则本店(LocalStockQuery)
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
        /// 套餐换货：把当前套餐明细行换成同一明细位可替换的商品(另加价 add_price)
        /// </summary>
        public void FunKeySuitChange()
        {
            if (_posState != PosOpState.PLU || bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            t_rm_saleflow cur = bindingSaleFlow.Current as t_rm_saleflow;
            if (cur == null || cur.suit_flag != "N")
            {
                ShowMessage("请选择套餐明细商品！");
                return;
            }
            DataTable dt = RetailGlobal.Bll.GetSuitItemChange(cur.suit_item_no, cur.suit_no.ToString());
            List<t_bd_item_info> items = new List<t_bd_item_info>();
            foreach (DataRow dr in dt.Rows)
            {
                t_bd_item_info item = new t_bd_item_info();
                item.item_no = dr["item_no"].ToString().Trim();
                item.item_name = dr["item_name"].ToString().Trim();
                item.sale_price = SIString.TryDec(dr["add_price"]);
                if (item.item_no != cur.item_no)
                    items.Add(item);
            }
            if (items.Count == 0)
            {
                ShowMessage("该套餐明细没有可换的商品！");
                return;
            }
            FrmZJMSel frm = new FrmZJMSel(items);
            _needSpecial = false;
            frm.ShowDialog();
            if (string.IsNullOrEmpty(frm.ItemNo))
            {
                ShowMessage(Language.GetString("#0087"));
                return;
            }
            DataRow sel = null;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["item_no"].ToString().Trim() == frm.ItemNo)
                {
                    sel = dr;
                    break;
                }
            }
            if (sel == null)
            {
                return;
            }
            t_rm_saleflow line = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, frm.ItemNo, cur.sale_qnty, true, "0");
            if (line == null)
            {
                ShowMessage(string.Format("套餐明细商品[{0}]不存在！", frm.ItemNo));
                return;
            }
            line.flow_id = cur.flow_id;
            line.flow_no = cur.flow_no;
            line.sell_way = cur.sell_way;
            line.sale_man = cur.sale_man;
            line.suit_flag = "N";
            line.suit_no = cur.suit_no;
            line.suit_item_no = cur.suit_item_no;
            line.parent_flowid = cur.parent_flowid;
            line.suit_item_qty = SIString.TryDec(sel["item_qty"]);
            line.sale_qnty = cur.sale_qnty;
            line.add_price = SIString.TryDec(sel["add_price"]);
            line.sale_price = line.add_price + line.maf_add_price;
            line.sale_money = Math.Round(line.sale_qnty * line.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            int index = _listSaleFlow.IndexOf(cur);
            _listSaleFlow[index] = line;
            bindingSaleFlow.ResetBindings(false);
            bindingSaleFlow.Position = index;
            GvSaleFlow.Refresh();
            SetTotalAmt();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            ShowMessage(string.Format("套餐明细[{0}]已换为[{1}]", cur.item_no, line.item_no));
        }
        #endregion

        #region 其他功能
        /// <summary>
        /// 微订单(当天)
        /// </summary>
        public void FunKeyWRD()
        {
            FunKeyWRD(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), DateTime.Now);
        }

        /// <summary>
        /// 扫码购订单
        /// </summary>
        public void FunKeySMG()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            string oper = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref oper, PosGrant.SMGOrder, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            FrmSOrder frm = new FrmSOrder(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), DateTime.Now);
            _needSpecial = false;
            frm.ShowDialog();
        }

        /// <summary>
        /// 断电恢复销售数据(系统参数 cashier_rec_data 为 1 时)
        /// </summary>
        public void RecoverySaleData()
        {
            if (RetailGlobal.Bll.GetSysParm("cashier_rec_data").Trim() != "1")
            {
                return;
            }
            FrmRecoverySaleData frm = new FrmRecoverySaleData();
            _needSpecial = false;
            frm.ShowDialog();
        }

        /// <summary>
        /// 助记码：打开输入框的字母键盘
        /// </summary>
        public void ShowZjmPanel()
        {
            uC_Code1.ShowKeyBoard();
        }

        /// <summary>
        /// 打开钱箱；结算状态(isTotStatus)不需要开钱箱权限
        /// </summary>
        public void OpenCashbox(bool isTotStatus = false)
        {
            string usrId = RetailGlobal.CashierNo;
            if (!isTotStatus && !Gfunc.PosCheckGrant(ref usrId, PosGrant.OpenDraw, ref _msgString))
            {
                ShowMessage(_msgString);
                return;
            }
            Gfunc.OpenCash();
        }

        /// <summary>
        /// 运行外部支付程序 fileName(参数 arguments)；noWait 为假时等它结束
        /// </summary>
        public void OpenPortCbs(string fileName, string arguments, bool hideWindow, bool noWait)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            if (hideWindow)
            {
                info.WindowStyle = ProcessWindowStyle.Hidden;
                info.CreateNoWindow = true;
            }
            _needSpecial = false;
            using (Process process = Process.Start(info))
            {
                if (!noWait && process != null)
                {
                    process.WaitForExit();
                }
            }
        }
        #endregion
    }
}
