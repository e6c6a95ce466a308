using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using PubPromotionFunc;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 主界面收款
        /// <summary>
        /// 主界面收款(PosPayAmt 调用)：按付款方式取款、记付款行；收足后保存小票、积分、开钱箱、打印，
        /// 返回 true 表示本单已结算完成
        /// </summary>
        private bool PosPayAmt1(t_bd_payment_info payInfo, decimal payAmt, string payCode = "")
        {
            string payWay = payInfo.pay_way;
            string upper = payWay.Trim().ToUpper();
            decimal payed = GetTotalPayedAmt();
            decimal remain = BalancePayAmt - payed;
            string memo = string.Empty;
            string payCard = string.Empty;
            string payCardName = string.Empty;
            decimal remainMoney = 0;
            switch (upper)
            {
                case "SPAY":
                    if (!FunKeyEVMETORPay(payed, payCode))
                        return false;
                    payAmt = getPayWayBlanAmt("SPay", BalancePayAmt) - payed;
                    if (!string.IsNullOrEmpty(_sPayWay))
                        payWay = _sPayWay;
                    memo = _otherPayMemo;
                    break;
                case "YZF":
                    if (!FunKeyYZFPay(payed))
                        return false;
                    payAmt = remain;
                    break;
                case "VIP":
                    if (!PayWayForVIP(payAmt))
                        return false;
                    break;
                case "SAV":
                    if (!_vipSaleState && !RetailGlobal.ServerBll.TestConnection())
                    {
                        _needSpecial = false;
                        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                        return false;
                    }
                    using (FrmPaySavCardNew sav = new FrmPaySavCardNew(SavPayState.PayAmt, remain, _vipSaleState ? _vipInfo.card_id : "",
                        (t_rm_payflow)null, _listSaleFlow, SaleTotalAmt, 0, this, false))
                    {
                        _needSpecial = false;
                        if (sav.ShowDialog() != DialogResult.OK || sav.SavCardAmt == 0)
                        {
                            ShowMessage(Language.GetString("#0087"));
                            return false;
                        }
                        if (!CheckSavUseOtherAccount(sav, sav.SavCardId, sav.RealMoney))
                            return false;
                        payAmt = sav.SavCardAmt;
                        payCard = sav.SavCardId;
                        payCardName = sav.PayCardName;
                        remainMoney = sav.RealMoney;
                    }
                    break;
                case "CHQ":
                    using (FrmPayCardNoNew chq = new FrmPayCardNoNew("支票付款", "支票号：", remain, this, "CHQ"))
                    {
                        _needSpecial = false;
                        chq.ShowDialog();
                        if (chq.IsCancel)
                        {
                            ShowMessage(Language.GetString("#0068"));
                            return false;
                        }
                        payAmt = chq.payAmt;
                        payCard = chq.ReturnId;
                        memo = chq.ReturnMemo;
                    }
                    break;
                case "DJF":
                    // 订金付款：选中的订金按其金额付款，后台记为本单已用
                    using (FrmDepositQuery deposit = new FrmDepositQuery(remain))
                    {
                        _needSpecial = false;
                        if (deposit.ShowDialog() != DialogResult.OK)
                        {
                            ShowMessage(Language.GetString("#0068"));
                            return false;
                        }
                        payAmt = deposit.ReturnMoney;
                        memo = "订金付款";
                    }
                    break;
                case "RM":
                    {
                        // 红山卡：先查金额(扣款后不能再退回)，读卡器扣款，卡号与扣后余额(小票打印)记在付款行
                        string msg = "";
                        if (payAmt > remain)
                        {
                            ShowMessage("付款金额不能大于应付金额！");
                            return false;
                        }
                        if (!new Device.Red_Mountain().payment(payAmt, ref msg, ref remainMoney))
                        {
                            _needSpecial = false;
                            MessageBox.Show(msg, RetailGlobal.AppTitle);
                            return false;
                        }
                        payCard = msg;
                    }
                    break;
                case "WYF":
                    t_rm_payflow wyf = new t_rm_payflow();
                    if (!WYPay.Pay(wyf, payAmt, _curSaleWay, SaleTotalAmt, _curSaleWay == PosSaleWay.Return && RetInfo != null && RetInfo.PayWayDt != null ? RetInfo.PayWayDt.Find(FrmPayNew.IsUnionPayFlow) : null))
                        return false;
                    memo = wyf.memo;
                    payCard = wyf.pay_card;
                    break;
                case "HBP":
                    if (RetailGlobal.Bll.GetSysParm("hbp_pay") == "1")
                    {
                        UnionPayOutputDTO hbp = new CMHBPay().Pay(new UnionPayInputDTO() { MainNew = this, CurFlowNo = Gfunc.GetFlowNo(), TotalPayedAmt = payed });
                        if (!hbp.success)
                        {
                            ShowMessage(hbp.Mess);
                            return false;
                        }
                        payAmt = hbp.PayAmt;
                        payCard = hbp.PayCardNo;
                        memo = hbp.PayMemo;
                    }
                    break;
            }

            string payName = payWay;
            decimal rate = 1;
            RetailGlobal.Bll.GetPaymentInfo(payWay, ref payName, ref rate);
            int amtPoint = Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1));
            decimal convertAmt = Math.Round(payAmt * rate, amtPoint, MidpointRounding.AwayFromZero);
            bool isCash = upper == "RMB" || upper == "HKD" || upper == "USD";
            // Only cash gives change; any other tender may not exceed what is still due.
            if (convertAmt > remain && !isCash)
            {
                ShowMessage("付款金额不能大于应付金额！");
                ClearInput();
                return false;
            }
            t_rm_payflow pay = new t_rm_payflow();
            pay.flow_id = getMaxFlowId() + 1;
            pay.flow_no = Gfunc.GetFlowNo();
            pay.pay_way = payWay;
            pay.pay_name = payName;
            pay.coin_no = isCash ? upper : "RMB";
            pay.coin_rate = rate;
            pay.pay_amount = payAmt;
            pay.convert_amt = convertAmt;
            pay.sale_amount = BalancePayAmt;
            pay.chg_amt = convertAmt > remain ? remain - convertAmt : 0;
            pay.sell_way = Convert.ToChar(_curSaleWay);
            pay.oper_id = RetailGlobal.CashierNo;
            pay.oper_date = RetailGlobal.DefDateTime;
            pay.voucher_no = payCode ?? "";
            pay.memo = memo ?? "";
            pay.pay_card = payCard;
            pay.pay_card_name = payCardName;
            pay.remainMoney = remainMoney;
            if (_vipSaleState)
            {
                pay.card_id = _vipInfo.card_id;
                pay.vip_no = _vipInfo.card_flowno;
            }
            bindingPayFlow.Add(pay);
            RetailGlobal.Bll.ModifyTempPayRow(_listPayFlow, pay.flow_no);
            SetTotalAmt();

            decimal left = BalancePayAmt - GetTotalPayedAmt();
            if (left > 0)
            {
                ShowMessage(string.Format("已收{0}，还需收款{1}", convertAmt.ToString(RetailGlobal.PosSaleAmtPoint), left.ToString(RetailGlobal.PosSaleAmtPoint)));
                ClearInput();
                return false;
            }
            return FinishMainPay(-pay.chg_amt);
        }

        /// <summary>
        /// 收足款后的结算：保存销售、付款流水，会员积分，开钱箱，打印小票，进入找零状态
        /// </summary>
        private bool FinishMainPay(decimal chgAmt)
        {
            string flowNo = Gfunc.GetFlowNo();
            if (!GetCustPayProc(flowNo))
            {
                return false;
            }
            if (!RetailGlobal.IsStudyFlag)
            {
                RetailGlobal.Bll.SavePosBill(flowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(),
                    RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, _vipSaleState ? _vipInfo : null, _listSaleFlow, _listPayFlow);
            }
            SetPosState(PosOpState.CHG);
            _isCHG = true;
            if (_vipSaleState && !GetIsVipPay() && !RetailGlobal.IsStudyFlag)
            {
                _vipCurPoint = RetailGlobal.Bll.GetVipCurConsumeAcc(flowNo, true, ref _isOnlinePoint);
                RetailGlobal.Bll.InsertAccList(flowNo, _vipCurPoint, VipInfo);
                _vipCurVipPoint = VipInfo.accCurKj;
            }
            Gfunc.WriteSaleFlowLog(_listSaleFlow);
            Gfunc.WritePayFlowLog(_listPayFlow);
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "数据保存成功!", "付款数据保存成功,交易完毕。", LogErrorLevel.Debug);
            if (RetailGlobal.IsOpenDrawerAfterPay && _listPayFlow.Exists(p => p.pay_way == "RMB" || p.pay_way == "HKD" || p.pay_way == "USD"))
            {
                OpenCashbox(true);
            }
            if (!IsVeilPrint)
            {
                PrintSaleBill(false);
            }
            ShowMessage(string.Format("交易完成，找零：{0}", chgAmt.ToString(RetailGlobal.PosSaleAmtPoint)));
            return true;
        }

        /// <summary>
        /// 打印小票(表头、明细、付款、表尾)；isRePrint 为重打查看中的小票
        /// </summary>
        private void PrintSaleBill(bool isRePrint)
        {
            BalanceBase balance = BalanceFatory.GetBll(BalanceFatory.Balance);
            bool pcPrinter = !string.IsNullOrEmpty(RetailGlobal.PrinterName) && balance != null && balance._isPCBalance;
            if (pcPrinter)
                ((IPCPrinterCashDrawerBase)balance).OpenPrinter();
            else
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            if (!_bIsPrintHeader)
            {
                if (!_bIsPrintTitle)
                    RetailGlobal.PosPrinter.HeaderEmptyLine();
                if (isRePrint)
                    PrintHeader(_listSaleFlow, _listPayFlow, true);
                else
                    PrintHeader();
                _bIsPrintHeader = true;
            }
            // Lines already went out one by one when printing at once.
            if (isRePrint || !RetailGlobal.IsPrintAtOnce)
            {
                PrintSaleItem(_listSaleFlow);
            }
            PrintPayInfo(_listPayFlow, _listSaleFlow, isRePrint && RetailGlobal.PrtVipReprint, false);
            PrintFooter(true);
            RetailGlobal.PosPrinter.FooterEmptyLine();
            if (pcPrinter)
            {
                ((IPCPrinterCashDrawerBase)balance).StartPrintAndClose();
            }
            else
            {
                RetailGlobal.PosPrinter.PrintCut();
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }

        public List<PrintString> PrintTitleSolidForZkl(bool isPrint, int index = 0)
        {
            string tempTitle = CurSaleWay == PosSaleWay.Return ? "退货" : "销货";
            string stitle = "*****************" + tempTitle + "******************";
            if (index == 1)
                stitle = "***************************************";
            if (RetailGlobal.PrtLen > 4)
            {
                string strStar = "".PadLeft(Convert.ToInt32((RetailGlobal.PrtLen - 4) / 2), '*');
                stitle = strStar + tempTitle + strStar;
                if (index == 1)
                    stitle = "".PadLeft(RetailGlobal.PrtLen, '*');
            }
            List<PrintString> listTitle = new List<PrintString>();
            string stitlePrint = Gfunc.GetRealString(stitle);
            if (!string.IsNullOrEmpty(stitlePrint))
            {
                listTitle.Add(new PrintString(stitlePrint, RetailGlobal.PrtLen, Gfunc.GetTextAlign(RetailGlobal.TitleAlpha4)));
            }
            return listTitle;
        }
        #endregion

        #region 商品价格处理(DM 特价单、导购折扣、折扣券)
        private static bool IsKeepPrice(t_rm_saleflow sale)
        {
            return sale.sale_price == 0 || sale.Gift_type == "1" || sale.sell_way == 'C'
                || sale.spec_flag == "pd" || sale.spec_flag == "pc" || sale.spec_flag == "pv";
        }

        private static void SetLinePrice(t_rm_saleflow sale, decimal price)
        {
            sale.sale_price = Math.Round(price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
            sale.sale_money = Math.Round(sale.sale_price * sale.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            sale.pref_amt = Math.Round(sale.sale_qnty * (sale.source_price - sale.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
        }

        /// <summary>
        /// DM 特价单(t_dm_sheet_*)：本行商品有适用会员类别的特价单且本单该商品总数不超过限量时按特价卖，
        /// spec_sheet_no 记特价单号
        /// </summary>
        private void DealDMSheetSpec(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow)
        {
            if (saleflow == null || IsKeepPrice(saleflow) || saleflow.sell_way != 'A' || saleflow.suit_flag == "N" || saleflow.maf_add_price > 0)
            {
                return;
            }
            decimal specPrice = 0;
            decimal limitQty = 0;
            string sheetNo = RetailGlobal.Bll.GetDMSheetData(saleflow.item_no, _vipSaleState ? _vipInfo.card_type : "", ref specPrice, ref limitQty);
            decimal totalQty = listSaleFlow.Where(s => s.item_no == saleflow.item_no && s.sell_way == 'A').Sum(s => s.sale_qnty);
            if (string.IsNullOrEmpty(sheetNo) || specPrice <= 0 || specPrice >= saleflow.source_price || totalQty > limitQty)
            {
                return;
            }
            saleflow.spec_sheet_no = sheetNo;
            SetLinePrice(saleflow, specPrice);
        }

        /// <summary>
        /// 接待记录号(导购)：各行记上记录号，并按记录号的零售价折扣打折(只降价)
        /// </summary>
        private void RecordGuideDiscount(ref List<t_rm_saleflow> listSaleFlow)
        {
            decimal discount = RetailGlobal.Guide_Sale_Discount;
            foreach (t_rm_saleflow sale in listSaleFlow)
            {
                sale.record_no = RetailGlobal.Record_Sheet_No;
                if (IsKeepPrice(sale) || discount <= 0 || discount >= 1)
                {
                    continue;
                }
                decimal price = sale.source_price * discount;
                if (price < sale.sale_price)
                {
                    SetLinePrice(sale, price);
                }
            }
        }

        /// <summary>
        /// 折扣券(RetailGlobal.GiftCertNos，"券号|折扣率"逗号分隔)：重算价格后重新按券打折；
        /// 已记券号的行按该券，手工录入的券(IsCertUse 关)对全单有效。onlyLine 非空时只处理该行
        /// </summary>
        private void DoneGiftCert(t_rm_saleflow onlyLine)
        {
            if (string.IsNullOrEmpty(RetailGlobal.GiftCertNos))
            {
                return;
            }
            foreach (string cert in RetailGlobal.GiftCertNos.Split(','))
            {
                string[] parts = cert.Split('|');
                if (parts.Length < 2)
                    continue;
                string certNo = parts[0];
                decimal rate = SIString.TryDec(parts[1]);
                if (rate <= 0 || rate >= 1)
                    continue;
                foreach (t_rm_saleflow sale in _listSaleFlow)
                {
                    if ((onlyLine != null && sale != onlyLine) || sale.sale_price == 0 || sale.Gift_type == "1")
                        continue;
                    bool ofCert = sale.giftcert_no == certNo || (string.IsNullOrEmpty(sale.giftcert_no) && !RetailGlobal.IsCertUse);
                    decimal zkqAmt = sale.source_price * rate;
                    if (!ofCert || sale.sale_price <= zkqAmt)
                        continue;
                    sale.ListPlan.Clear();
                    sale.spec_flag = string.Empty;
                    sale.CurPlan = null;
                    SetLinePrice(sale, zkqAmt);
                    sale.source_money = Math.Round(sale.source_price * sale.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    sale.giftcert_no = certNo;
                }
            }
        }
        #endregion

        #region 结算前整单促销
        /// <summary>
        /// 结算前的最低消费(MS)方案
        /// </summary>
        private void MSAmtBeforeTOT(List<t_rm_saleflow> listSaleFlow)
        {
            foreach (KeyValuePair<t_rm_plan_master, t_rm_saleflow> plan in GetTotPlans(listSaleFlow, r => r == "MS"))
            {
                GroupModel allModel = PubGetModel.GetALLModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
                List<GroupModel> clsModel = PubGetModel.GetClsModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
                List<GroupModel> brandModel = PubGetModel.GetBrandModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
                GroupModel itemModel = PubGetModel.GetItemModel(listSaleFlow, plan.Value.item_no, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
                if (PubConditionJudge.JudgeCondition(listSaleFlow, allModel, clsModel, brandModel, itemModel, plan.Value, plan.Key.rule_condition, plan.Key.DicParm))
                {
                    PromotionHelper.ExecMSAmtBeforeTOT(listSaleFlow, allModel, clsModel, brandModel, itemModel, plan.Value, plan.Key, null);
                }
            }
        }

        /// <summary>
        /// 结算前的整单满额方案(满赠、搭配、满减、满折等，PromotionHelper.ExecResultOfTOT 处理的规则)
        /// </summary>
        private void FullAmtBeforeTOT(List<t_rm_saleflow> listSaleFlow)
        {
            string[] totRules = { "FG", "FF", "FI", "FN", "FO", "FT", "FH", "FC", "FD", "FK" };
            foreach (KeyValuePair<t_rm_plan_master, t_rm_saleflow> plan in GetTotPlans(listSaleFlow, r => totRules.Contains(r)))
            {
                GroupModel allModel = PubGetModel.GetALLModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
                List<GroupModel> clsModel = PubGetModel.GetClsModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
                List<GroupModel> brandModel = PubGetModel.GetBrandModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
                GroupModel itemModel = PubGetModel.GetItemModel(listSaleFlow, plan.Value.item_no, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
                if (PubConditionJudge.JudgeCondition(listSaleFlow, allModel, clsModel, brandModel, itemModel, plan.Value, plan.Key.rule_condition, plan.Key.DicParm))
                {
                    PromotionHelper.ExecResultOfTOT(listSaleFlow, allModel, clsModel, brandModel, itemModel, plan.Key, _vipInfo);
                }
            }
        }

        /// <summary>
        /// 购物车各行适用的方案中规则符合 ruleMatch 的(每个方案明细行一次)，连同带出它的销售行
        /// </summary>
        private List<KeyValuePair<t_rm_plan_master, t_rm_saleflow>> GetTotPlans(List<t_rm_saleflow> listSaleFlow, Func<string, bool> ruleMatch)
        {
            string vipGrade = _vipSaleState ? VipInfo.card_type : "";
            if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
            {
                vipGrade = MemberKeZhi.levelCode;
            }
            List<KeyValuePair<t_rm_plan_master, t_rm_saleflow>> plans = new List<KeyValuePair<t_rm_plan_master, t_rm_saleflow>>();
            List<string> keys = new List<string>();
            List<string> itemDone = new List<string>();
            foreach (t_rm_saleflow sale in listSaleFlow.ToList())
            {
                if (IsKeepPrice(sale) || itemDone.Contains(sale.item_no))
                    continue;
                itemDone.Add(sale.item_no);
                // Whole-bill rules may be kept under either item flag, so both are read.
                foreach (string pluFlag in new[] { "0", "1" })
                {
                    foreach (t_rm_plan_master master in PubPromotionMain.GetPromoteMaster(RetailGlobal.BranchNo, vipGrade, pluFlag, sale.item_clsno, sale.item_brand, sale.item_no))
                    {
                        string key = master.plan_no + "|" + master.row_id;
                        if (!ruleMatch(master.rule_no) || keys.Contains(key))
                            continue;
                        keys.Add(key);
                        plans.Add(new KeyValuePair<t_rm_plan_master, t_rm_saleflow>(master, sale));
                    }
                }
            }
            return plans;
        }
        #endregion
    }
}
