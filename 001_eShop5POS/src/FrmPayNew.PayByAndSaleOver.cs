using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.Common;
using eShop5POS.MODEL;
using eShop5POS.MODEL.Account.ChargeAccount;
using EVMETOR.ESHOP5.Kezhi;
using Evmetor.Payments.Core;
using Evmetor.Payments.Model;

namespace eShop5POS
{
    /// <summary>
    /// 收款与结算
    /// </summary>
    public partial class FrmPayNew : FrmBase, IFrmPay
    {
        /// <summary>
        /// 收款：按付款方式取得付款金额(储值卡、积分、券窗口或支付通道)，记一行付款流水，
        /// 刷新已收/余额；付清后结单(SaleOver)。所有付款键都经 PosPayAmt 到这里。
        /// </summary>
        private bool PosPayAmt1(t_bd_payment_info payInfo, decimal payAmt, string payCode = "")
        {
            if (payInfo == null || string.IsNullOrEmpty(payInfo.pay_way))
            {
                return false;
            }
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            bool isReturn = _frmMain.CurSaleWay == PosSaleWay.Return;
            string payWay = payInfo.pay_way.Trim().ToUpper();
            string flowNo = Gfunc.GetFlowNo();
            decimal payedAmt = _frmMain.GetTotalPayedAmt();
            decimal needPay = getPayWayBlanAmt(payInfo.pay_way.Trim(), _frmMain.BalancePayAmt) - payedAmt;
            t_rm_payflow pay = new t_rm_payflow();
            pay.memo = SIString.TryStr(payInfo.PayMemo);
            pay.pay_card = "";
            bool isKezhi = !string.IsNullOrEmpty(payInfo.pay_name) && KzMemberFactory.IsKezhiPay(payWay);

            string payName = "";
            decimal rate = 1;
            if (payWay != "SPAY" && !RetailGlobal.Bll.GetPaymentInfo(payWay == "LYQA" ? "SHP" : payWay, ref payName, ref rate) && !isKezhi)
            {
                ShowMessage(string.Format(Language.GetString("#0070"), payWay));
                return false;
            }
            if (rate <= 0)
            {
                rate = 1;
            }
            int point = Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1));
            bool hasDialog = payWay == "SAV" || payWay == "VIP" || payWay == "SHP" || payWay == "LDF" || payWay == "DBQ" || payWay == "LDC" || payWay == "GARVEDEX" || payWay == "CHQ" || (payWay == "DJF" && !_frmMain.IsCRD) || (payWay == "HBP" && IsCLoseStandardPayQWindow(payWay));

            #region 金额确认与检查：只有现金类可以找零
            if (!hasDialog && !isKezhi)
            {
                // 未给金额的付款方式(自定义付款等)确认金额，外币按汇率折算
                if (payAmt == 0)
                {
                    FrmPayConfirm frmConfirm = new FrmPayConfirm(payName, Math.Round(needPay / rate, point));
                    _frmMain._needSpecial = false;
                    if (frmConfirm.ShowDialog() != DialogResult.OK)
                    {
                        ShowMessage(Language.GetString("#0068"));
                        return false;
                    }
                    payAmt = frmConfirm.ReturnMoney;
                }
                if (payAmt == 0)
                {
                    ShowMessage("请输入付款金额!");
                    return false;
                }
                decimal amt = Math.Round(payAmt * rate, point, MidpointRounding.AwayFromZero);
                if (needPay >= 0 && amt > needPay)
                {
                    if (isReturn || !GetChangePayWays().Contains(payWay))
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("现付金额不能大于应付金额。", RetailGlobal.AppTitle);
                        return false;
                    }
                    if (RetailGlobal.GivChgMaxAmt > 0 && amt - needPay > RetailGlobal.GivChgMaxAmt)
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show(string.Format("找零金额不能大于最大找零额{0}！", RetailGlobal.GivChgMaxAmt.ToString(RetailGlobal.PosSaleAmtPoint)), RetailGlobal.AppTitle);
                        return false;
                    }
                }
            }
            #endregion

            #region 按付款方式收款：储值卡、积分、券窗口，支付通道
            if (!isKezhi)
            {
                switch (payWay)
                {
                    case "SAV":
                        if (!PayBySavCard(pay, ref payAmt, needPay))
                            return false;
                        break;
                    case "VIP":
                        if (!PayByScore(pay, ref payAmt, needPay))
                            return false;
                        break;
                    case "LDF":
                        if (!PayByLDF(pay, ref payAmt, needPay))
                            return false;
                        break;
                    case "DBQ":
                        if (!PayByStorePlay(pay, ref payAmt, needPay))
                            return false;
                        break;
                    case "SHP":
                        if (!PayByGiftCert(pay, ref payAmt, needPay))
                            return false;
                        break;
                    case "LDC":
                        if (!PayByGaltevoCert(pay, ref payAmt, needPay))
                            return false;
                        break;
                    case "GARVEDEX":
                        if (!PayByGarvedexCert(pay, ref payAmt, needPay, flowNo))
                            return false;
                        break;
                    case "LYQA":
                        //领用券按代金券记
                        payWay = "SHP";
                        pay.memo = "领用券";
                        pay.pay_card = SIString.TryStr(RetailGlobal.GiftTempStr);
                        break;
                    case "SPAY":
                        if (!FunKeyEVMETORPay(payedAmt, payCode))
                            return false;
                        payWay = string.IsNullOrEmpty(_frmMain._sPayWay) ? "SPY" : _frmMain._sPayWay.ToUpper();
                        pay.memo = _frmMain._otherPayMemo;
                        if (!RetailGlobal.Bll.GetPaymentInfo(payWay, ref payName, ref rate))
                        {
                            payName = "扫码付";
                            rate = 1;
                        }
                        break;
                    case "YZF":
                        if (!FunKeyYZFPay(payedAmt))
                            return false;
                        pay.memo = _frmMain._otherPayMemo;
                        break;
                    case "WXF":
                        if (!PayByWx(pay, payAmt, flowNo, payCode))
                            return false;
                        break;
                    case "ZFB":
                        if (!PayByAli(pay, payAmt, flowNo, payCode))
                            return false;
                        break;
                    case "CRD":
                        if (!PayByCard(pay, ref payAmt, flowNo, payCode))
                            return false;
                        break;
                    case "WYF":
                        if (!WYPay.Pay(pay, payAmt, _frmMain.CurSaleWay, _frmMain.SaleTotalAmt, isReturn ? FindReturnPay(FrmPayNew.IsUnionPayFlow) : null))
                            return false;
                        break;
                    case "HBP":
                        if (IsCLoseStandardPayQWindow(payWay))
                        {
                            UnionPayOutputDTO hbp = new CMHBPay().Pay(new UnionPayInputDTO() { MainNew = _frmMain, CurFlowNo = flowNo, TotalPayedAmt = payedAmt });
                            if (!hbp.success)
                            {
                                ShowMessage(hbp.Mess);
                                return false;
                            }
                            payAmt = hbp.PayAmt;
                            pay.pay_card = hbp.PayCardNo;
                            pay.memo = hbp.PayMemo;
                        }
                        break;
                    case "GZH":
                        if (_frmMain.gzcustomer_info != null)
                        {
                            pay.pay_card = SIString.TryStr(_frmMain.gzcustomer_info.flow_no);
                            pay.pay_card_name = SIString.TryStr(_frmMain.gzcustomer_info.cust_name);
                        }
                        break;
                    case "CHQ":
                        using (FrmPayCardNoNew frmChq = new FrmPayCardNoNew(payName, "支票号：", Math.Abs(payAmt), _frmMain, "CHQ"))
                        {
                            _frmMain._needSpecial = false;
                            frmChq.ShowDialog();
                            if (frmChq.IsCancel)
                            {
                                ShowMessage(Language.GetString("#0068"));
                                return false;
                            }
                            payAmt = payAmt < 0 ? -frmChq.payAmt : frmChq.payAmt;
                            pay.pay_card = frmChq.ReturnId;
                            pay.memo = frmChq.ReturnMemo;
                        }
                        break;
                    case "DJF":
                        // 订金付款(蛋糕取货的订金行除外)：选中的订金按其金额付款，后台记为本单已用
                        if (!_frmMain.IsCRD)
                        {
                            using (FrmDepositQuery frmDeposit = new FrmDepositQuery(needPay))
                            {
                                _frmMain._needSpecial = false;
                                if (frmDeposit.ShowDialog() != DialogResult.OK)
                                {
                                    ShowMessage(Language.GetString("#0068"));
                                    return false;
                                }
                                payAmt = frmDeposit.ReturnMoney;
                                pay.memo = "订金付款";
                            }
                        }
                        break;
                    case "RM":
                        {
                            // 红山卡：读卡器扣款，卡号与扣后余额(小票打印)记在付款行
                            string rmMsg = "";
                            decimal rmBalance = 0;
                            if (!new Device.Red_Mountain().payment(payAmt, ref rmMsg, ref rmBalance))
                            {
                                _frmMain._needSpecial = false;
                                MessageBox.Show(rmMsg, RetailGlobal.AppTitle);
                                return false;
                            }
                            pay.pay_card = rmMsg;
                            pay.remainMoney = rmBalance;
                        }
                        break;
                    case "CHG":
                        pay.memo = string.IsNullOrEmpty(_frmMain._otherPayMemo) ? "手工抹零" : _frmMain._otherPayMemo;
                        break;
                    case "LEP":
                        pay.pay_card = SIString.TryStr(_frmMain.VipInfo.card_id);
                        break;
                }
            }
            #endregion
            if (!string.IsNullOrEmpty(payInfo.pay_name))
            {
                payName = payInfo.pay_name;
            }
            if (rate <= 0)
            {
                rate = 1;
            }
            decimal convertAmt = Math.Round(payAmt * rate, point, MidpointRounding.AwayFromZero);

            #region 付款流水
            pay.flow_id = getMaxFlowId() + 1;
            pay.flow_no = flowNo;
            pay.branch_no = RetailGlobal.BranchNo;
            pay.pay_way = payWay;
            pay.pay_name = payName;
            pay.coin_no = rate == 1 ? COIN_RMB : payWay;
            pay.coin_rate = rate;
            pay.pay_amount = payAmt;
            pay.convert_amt = convertAmt;
            pay.sale_amount = _frmMain.SaleTotalAmt;
            pay.sell_way = Convert.ToChar(_frmMain.CurSaleWay);
            if (_frmMain._vipSaleState && _frmMain.VipInfo != null)
            {
                pay.card_id = SIString.TryStr(_frmMain.VipInfo.card_id).Trim();
                pay.vip_no = SIString.TryStr(_frmMain.VipInfo.card_flowno).Trim();
            }
            if (string.IsNullOrEmpty(pay.card_no))
            {
                pay.card_no = pay.vip_no ?? "";
            }
            if (_frmMain.IsGZHK)
            {
                pay.memo = "#挂账回款";
            }
            if (isReturn || payWay == "DJF")   // a deposit used (DJF) names its cake order, as a return names its receipt
            {
                pay.voucher_no = _frmMain.ReturnSrcFlowNo;
            }
            pay.oper_id = RetailGlobal.CashierNo;
            pay.oper_date = DateTime.Now;
            pay.sale_man = string.IsNullOrEmpty(RetailGlobal.SaleMan) ? "9999" : RetailGlobal.SaleMan;
            pay.counter_no = RetailGlobal.CounterNo;
            pay.shift_no = RetailGlobal.ShiftNumber;
            pay.posid = RetailGlobal.PosId;
            _frmMain.bindingPayFlow.Add(pay);
            GvPayFlow.Refresh();
            #endregion

            RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = flowNo, operType = payWay, money = payAmt, strMemo = "付款:" + payName, operId = RetailGlobal.CashierNo, itemNo = pay.pay_card, salePrice = 0, isGenFlowNo = false });
            //断电保护
            RetailGlobal.Bll.ModifyTempPayRow(_frmMain._listPayFlow, flowNo);
            _frmMain.SetTotalAmt();
            RefreshPayScreen();
            txtPayInput.Text = "";
            if (payWay == "SHP" && UsedGiftCert.Count > 0)   // 会员券列表选中的下一张券
            {
                return PosPayAmt1(payInfo, 0);
            }

            // 整单付款方式(AllPayWAY)按未抹零的应付判断是否付清
            decimal target = getPayWayBlanAmt(payInfo.pay_way.Trim(), _frmMain.BalancePayAmt);
            decimal remain = target - _frmMain.GetTotalPayedAmt();
            if ((target >= 0 && remain > 0) || (target < 0 && remain < 0))
            {
                ShowMessage(string.Format(Language.GetString("#0137"), remain.ToString(RetailGlobal.PosSaleAmtPoint)));
                return true;
            }
            return SaleOver(flowNo);
        }

        /// <summary>
        /// 可找零的付款方式：人民币及现金类(pay_flag 1、6)付款方式
        /// </summary>
        private List<string> GetChangePayWays()
        {
            List<string> ways = new List<string>() { COIN_RMB };
            List<t_bd_payment_info> cashWays = RetailGlobal.Bll.GetPaymentInfo(" pay_flag = '1' or pay_flag='6' ");
            if (cashWays != null)
            {
                ways.AddRange(cashWays.Select(p => SIString.TryStr(p.pay_way).Trim().ToUpper()));
            }
            return ways;
        }

        #region 付款方式
        /// <summary>
        /// 储值卡付款/退款：储值卡窗口扣(退)款后带回卡号、金额
        /// </summary>
        private bool PayBySavCard(t_rm_payflow pay, ref decimal payAmt, decimal needPay)
        {
            bool isBack = _frmMain.CurSaleWay == PosSaleWay.Return || payAmt < 0;
            decimal amt = payAmt != 0 ? Math.Abs(payAmt) : Math.Abs(needPay);
            if (amt == 0)
            {
                ShowMessage(Language.GetString("#0068"));
                return false;
            }
            string cardNo = _frmMain.CurSaleWay == PosSaleWay.Return ? _frmMain.ReturnSavCardNo : "";
            using (FrmPaySavCardNew frmSav = new FrmPaySavCardNew(isBack ? SavPayState.BackAmt : SavPayState.PayAmt, amt, cardNo, null,
                _frmMain._listSaleFlow, _frmMain.SaleTotalAmt, 0, _frmMain, false))
            {
                _frmMain._needSpecial = false;
                if (frmSav.ShowDialog() != DialogResult.OK || frmSav.SavCardAmt == 0)
                {
                    ShowMessage(Language.GetString("#0068"));
                    return false;
                }
                if (RetailGlobal.SavPayUseOtherCard && !CheckSavUseOtherAccount(frmSav, frmSav.SavCardId, frmSav.RemainMoney))
                {
                    return false;
                }
                payAmt = isBack && payAmt < 0 ? -frmSav.SavCardAmt : frmSav.SavCardAmt;
                pay.pay_card = frmSav.SavCardId;
                pay.card_no = frmSav.SavCardNo;
                pay.pay_card_name = frmSav.PayCardName;
                pay.remainMoney = frmSav.RemainMoney;
                pay.memo = string.Format("储值卡付款{0}#{1}", Math.Abs(payAmt).ToString("0.00"), RetailGlobal.PayCardNum);
            }
            return true;
        }

        /// <summary>
        /// 积分抵现/积分退款
        /// </summary>
        private bool PayByScore(t_rm_payflow pay, ref decimal payAmt, decimal needPay)
        {
            if (_frmMain.VipInfo == null || string.IsNullOrEmpty(_frmMain.VipInfo.card_id))
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            decimal amt = payAmt != 0 ? Math.Abs(payAmt) : needPay;
            if (_frmMain.CurSaleWay == PosSaleWay.Sale && !PayWayForVIP(amt))
            {
                return false;
            }
            DataTable dtType = RetailGlobal.ServerBll.GetVipTypeInfo(_frmMain.VipInfo.card_type);
            bool isMulti = dtType != null && dtType.Rows.Count > 0 && SIString.TryStr(dtType.Rows[0]["multiaccamt_flag"]).Trim() == "1";
            _frmMain._needSpecial = false;
            if (isMulti && _frmMain.CurSaleWay != PosSaleWay.Return)
            {
                FrmPayScoreMulti frmScore = new FrmPayScoreMulti(_frmMain.VipInfo, amt, _frmMain.CurSaleWay, true);
                if (frmScore.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                payAmt = frmScore.ReturnMoney;
                _frmMain.VipInfo.dec_num += frmScore._decNum;
                pay.pay_card = frmScore.ReturnId;
                pay.memo = frmScore.ReturnMemo;
            }
            else
            {
                FrmPayScore frmScore = new FrmPayScore(_frmMain.VipInfo, amt, _frmMain.CurSaleWay, true);
                if (frmScore.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                payAmt = frmScore.ReturnMoney;
                _frmMain.VipInfo.dec_num += frmScore._decNum;
                pay.pay_card = frmScore.ReturnId;
                pay.memo = frmScore.ReturnMemo;
            }
            return true;
        }

        /// <summary>
        /// 众享积分付款/退款：积分窗口在众享下单(退货时按原单的众享积分付款行退单)后带回金额与备注(积分|众享积分付款|手机号)
        /// </summary>
        private bool PayByLDF(t_rm_payflow pay, ref decimal payAmt, decimal needPay)
        {
            t_rm_payflow srcPay = null;
            if (_frmMain.CurSaleWay == PosSaleWay.Return && (srcPay = FindReturnPay(RefundCouponLDFCallFlowDef2)) == null)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show("原单中没有使用众享积分付款，不允许退款到众享积分！", RetailGlobal.AppTitle);
                return false;
            }
            using (FrmPayLDF frmLdf = new FrmPayLDF(_frmMain.SaleTotalAmt, needPay, _frmMain.CurSaleWay, _frmMain.ReturnSrcFlowNo,
                srcPay == null ? 0 : srcPay.pay_amount, srcPay == null ? 0 : SIString.TryDec(srcPay.memo.Split('|')[0])))
            {
                _frmMain._needSpecial = false;
                if (frmLdf.ShowDialog() != DialogResult.OK || frmLdf.ReturnMoney == 0)
                {
                    ShowMessage(Language.GetString("#0068"));
                    return false;
                }
                payAmt = payAmt < 0 ? -frmLdf.ReturnMoney : frmLdf.ReturnMoney;
                pay.memo = frmLdf.ReturnMemo;
            }
            return true;
        }

        /// <summary>
        /// 店播券付款/退款：店播券窗口在店播核销会员选中的券(退货时按原单的店播券付款行退券)后带回金额，券记录号记入备注
        /// </summary>
        private bool PayByStorePlay(t_rm_payflow pay, ref decimal payAmt, decimal needPay)
        {
            bool isBack = _frmMain.CurSaleWay == PosSaleWay.Return;
            t_rm_payflow srcPay = null;
            if (isBack && (srcPay = FindReturnPay(RefundCouponCallFlowDef2)) == null)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show("原单中没有使用店播券付款，不允许退店播券！", RetailGlobal.AppTitle);
                return false;
            }
            using (FrmStorePlayPayNew frmDbq = new FrmStorePlayPayNew(isBack ? SavPayState.BackAmt : SavPayState.PayAmt, payAmt != 0 ? Math.Abs(payAmt) : Math.Abs(needPay),
                isBack ? srcPay.pay_card : SIString.TryStr(_frmMain.VipInfo.card_id), srcPay, _frmMain._listSaleFlow, _frmMain.SaleTotalAmt, 0, _frmMain, false))
            {
                _frmMain._needSpecial = false;
                if (frmDbq.ShowDialog() != DialogResult.OK || frmDbq.SavCardAmt == 0)
                {
                    ShowMessage(Language.GetString("#0068"));
                    return false;
                }
                payAmt = payAmt < 0 ? -frmDbq.SavCardAmt : frmDbq.SavCardAmt;
                pay.pay_card = frmDbq.SavCardNo;
                pay.memo = string.Join(",", frmDbq.CouponIdList.Select(c => c.id.ToString()).ToArray());
            }
            return true;
        }

        /// <summary>
        /// 代金券(购物券)：券窗口录券后带回券号与金额；从会员的券列表选中的券(UsedGiftCert)每张各记一行
        /// </summary>
        private bool PayByGiftCert(t_rm_payflow pay, ref decimal payAmt, decimal needPay)
        {
            if (UsedGiftCert.Count == 0)
            {
                using (FrmPayGWQ frmGwq = new FrmPayGWQ(_frmMain.SaleTotalAmt, needPay, _frmMain._listSaleFlow, _frmMain.VipInfo, _frmMain.certUseNum))
                {
                    _frmMain._needSpecial = false;
                    frmGwq.ShowDialog();
                    if (frmGwq.DialogResult != DialogResult.OK || frmGwq.ReturnMoney == 0)
                    {
                        ShowMessage(Language.GetString("#0068"));
                        return false;
                    }
                    payAmt = frmGwq.ReturnMoney;
                    pay.pay_card = frmGwq.ReturnId;
                    pay.memo = frmGwq.ReturnMemo;
                    _gwqUpCertFlag = frmGwq.UpCertFlag;
                    UsedGiftCert = frmGwq.ReturnedGift ?? UsedGiftCert;
                    if (frmGwq.CertUseNum != null)
                    {
                        _frmMain.certUseNum = frmGwq.CertUseNum;
                    }
                }
            }
            if (UsedGiftCert.Count > 0)
            {
                GiftCertViewModel gift = UsedGiftCert.Pop();
                payAmt = gift.gift_money;
                pay.pay_card = gift.gift_no;
                pay.memo = gift.memo;
            }
            pay.upcert_flag = _gwqUpCertFlag;
            // 线上优惠券确定付款即在微商城核销(退货时取消该付款退回线上)
            string[] online = pay.memo.Split('|');
            string info = string.Empty;
            if (pay.memo.Contains("线上优惠券") && _frmMain.CurSaleWay != PosSaleWay.Return && !FrmScanCode.UseDiscountVoucherInfo(online.Length > 2 ? online[2] : online[1], ref info))
            {
                UsedGiftCert.Clear();
                ShowMessage(info);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 券窗口的上传券记录标志，用于其选中的各券
        /// </summary>
        private string _gwqUpCertFlag = "1";

        /// <summary>
        /// 绿地券：券窗口查券并核销(退货时撤销原单绿地券的核销)后带回券号、金额与备注
        /// </summary>
        private bool PayByGaltevoCert(t_rm_payflow pay, ref decimal payAmt, decimal needPay)
        {
            t_rm_payflow srcPay = null;
            if (_frmMain.CurSaleWay == PosSaleWay.Return && !FindCouponReturnPay(RefundCouponLDCCallFlowDef, RefundCouponLDCCallFlowDef2, "绿地券", out srcPay))
            {
                return false;
            }
            using (FrmGaltevoGiftCertPay frmCert = new FrmGaltevoGiftCertPay(_frmMain.SaleTotalAmt, needPay, _frmMain._listSaleFlow, _frmMain.CurSaleWay, _frmMain.ReturnSrcFlowNo, srcPay))
            {
                _frmMain._needSpecial = false;
                if (frmCert.ShowDialog() != DialogResult.OK || frmCert.ReturnMoney == 0)
                {
                    ShowMessage(Language.GetString("#0068"));
                    return false;
                }
                payAmt = frmCert.ReturnMoney;
                pay.pay_card = frmCert.ReturnId;
                pay.memo = frmCert.ReturnMemo;
            }
            return true;
        }

        /// <summary>
        /// GARVEDEX 会员券：券窗口核销会员的券并建销售单(退货时建原单的退货单)后带回券号、金额与备注
        /// </summary>
        private bool PayByGarvedexCert(t_rm_payflow pay, ref decimal payAmt, decimal needPay, string flowNo)
        {
            if (_frmMain.VipInfo == null || string.IsNullOrEmpty(_frmMain.VipInfo.card_id))
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            t_rm_payflow srcPay = null;
            if (_frmMain.CurSaleWay == PosSaleWay.Return && !FindCouponReturnPay(RefundCouponGARVEDEXCallFlowDef, RefundCouponGARVEDEXCallFlowDef2, "WMF券", out srcPay))
            {
                return false;
            }
            using (FrmGARVEDEXGiftCertPay frmCert = new FrmGARVEDEXGiftCertPay(_frmMain.SaleTotalAmt, needPay, _frmMain._listSaleFlow, _frmMain.CurSaleWay,
                _frmMain.ReturnSrcFlowNo, srcPay, flowNo, _frmMain.VipInfo))
            {
                _frmMain._needSpecial = false;
                if (frmCert.ShowDialog() != DialogResult.OK || frmCert.ReturnMoney == 0)
                {
                    ShowMessage(Language.GetString("#0068"));
                    return false;
                }
                payAmt = frmCert.ReturnMoney;
                pay.pay_card = frmCert.ReturnId;
                pay.memo = frmCert.ReturnMemo;
            }
            return true;
        }

        /// <summary>
        /// 按单退货时原单的券付款行(paid)；原单该券已退过(returned)或原单没有该券付款时不能退
        /// </summary>
        private bool FindCouponReturnPay(Predicate<t_rm_payflow> returned, Predicate<t_rm_payflow> paid, string payName, out t_rm_payflow srcPay)
        {
            srcPay = FindReturnPay(returned) == null ? FindReturnPay(paid) : null;
            if (srcPay == null)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show(string.Format("原单中没有可退的{0}付款，不允许退{0}！", payName), RetailGlobal.AppTitle);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 微信付款；退货按原单微信流水退款
        /// </summary>
        private bool PayByWx(t_rm_payflow pay, decimal payAmt, string flowNo, string payCode)
        {
            PayWx wxPay = new PayWx();
            string msg = "";
            if (!wxPay.IsValid(ref msg))
            {
                _frmMain._needSpecial = false;
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return false;
            }
            int cents = Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100);
            string title = "条码支付-" + RetailGlobal.BranchName;
            try
            {
                TradePayResponse response;
                if (_frmMain.CurSaleWay == PosSaleWay.Return)
                {
                    t_rm_payflow srcPay = FindReturnPay(RefundWXFCallFlowDef);
                    if (srcPay == null)
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("原单中没有使用微信付款，不允许退款到微信！", RetailGlobal.AppTitle);
                        return false;
                    }
                    response = wxPay.ReFund(RetailGlobal.IsHX_WXANDZFB, 0, flowNo.Substring(8), Convert.ToInt32(Math.Round(Math.Abs(srcPay.pay_amount), 2) * 100), cents, srcPay.memo.Split('|')[0], title, new List<Good>());
                }
                else
                {
                    if (!wxPay.VerificationBeforePay(_frmMain.GetTotalPayedAmt() + payAmt, _frmMain.GetTotalPayedAmt(), ref msg))
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show(msg, RetailGlobal.AppTitle);
                        return false;
                    }
                    response = wxPay.Pay(RetailGlobal.IsHX_WXANDZFB, 0, flowNo.Substring(8), cents, title, new List<Good>(), payCode);
                }
                if (response == null || response.TradeStatus != Evmetor.Payments.Model.TradeStatus.Success)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("微支付付款失败或被取消！", RetailGlobal.AppTitle);
                    return false;
                }
                pay.memo = response.OutTradeNo;
                return true;
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog("微支付付款时异常:" + ex.Message);
                _frmMain._needSpecial = false;
                MessageBox.Show("微支付付款时异常:" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        /// <summary>
        /// 支付宝付款；1.0 版用支付宝窗口，退货按原单支付宝交易号退款
        /// </summary>
        private bool PayByAli(t_rm_payflow pay, decimal payAmt, string flowNo, string payCode)
        {
            bool isReturn = _frmMain.CurSaleWay == PosSaleWay.Return;
            t_rm_payflow srcPay = null;
            if (isReturn)
            {
                srcPay = FindReturnPay(RefundCallFlowDef);
                if (srcPay == null)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("原单中没有使用支付宝付款，不允许退款到支付宝！", RetailGlobal.AppTitle);
                    return false;
                }
            }
            if (RetailGlobal.Alipay_version == "1.0")
            {
                using (FrmPayZfb frmZfb = new FrmPayZfb(isReturn ? ZfbPayState.BackAmt : ZfbPayState.PayAmt, Math.Abs(payAmt), flowNo, srcPay == null ? "" : srcPay.memo))
                {
                    _frmMain._needSpecial = false;
                    frmZfb.ShowDialog();
                    if (frmZfb.IsCancel)
                    {
                        ShowMessage(Language.GetString("#0068"));
                        return false;
                    }
                    pay.memo = frmZfb.ReturnMemo;
                }
                return true;
            }
            int cents = Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100);
            string title = "条码支付-" + RetailGlobal.BranchName;
            try
            {
                PayAli aliPay = new PayAli();
                TradePayResponse response = isReturn
                    ? aliPay.ReFund(RetailGlobal.IsHX_WXANDZFB, flowNo, Convert.ToInt32(Math.Round(Math.Abs(srcPay.pay_amount), 2) * 100), cents, "", srcPay.memo.Split('|')[0], title, new List<Good>())
                    : aliPay.Pay(RetailGlobal.IsHX_WXANDZFB, flowNo, cents, 0, cents, title, new List<Good>(), payCode);
                if (response == null || response.TradeStatus != Evmetor.Payments.Model.TradeStatus.Success)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("支付宝付款失败或被取消!", RetailGlobal.AppTitle);
                    return false;
                }
                pay.memo = response.TradeNo;
                return true;
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog("支付宝支付异常：" + ex.Message);
                _frmMain._needSpecial = false;
                MessageBox.Show("支付宝支付异常：" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        /// <summary>
        /// 银行卡：开通银联时走银联终端，否则录入卡号
        /// </summary>
        private bool PayByCard(t_rm_payflow pay, ref decimal payAmt, string flowNo, string payCode)
        {
            if (Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1" && RetailGlobal.Bll.GetSysParm("union_pay") == "1")
            {
                UnionPayOutputDTO result = new UnionPay().Pay(new UnionPayInputDTO()
                {
                    MainNew = _frmMain,
                    CurFlowNo = flowNo,
                    TotalPayedAmt = _frmMain.GetTotalPayedAmt()
                }, payCode, Math.Abs(payAmt));
                if (result == null || !result.success)
                {
                    ShowMessage(result == null ? Language.GetString("#0068") : result.Mess);
                    return false;
                }
                payAmt = result.PayAmt;
                pay.pay_card = result.PayCardNo;
                pay.memo = result.PayMemo;
                return true;
            }
            FrmPayCardNoNew frmCard = new FrmPayCardNoNew(Language.GetString("#0075"), Language.GetString("#0079"), Math.Abs(payAmt), _frmMain, "CRD");
            _frmMain._needSpecial = false;
            frmCard.ShowDialog();
            if (frmCard.IsCancel)
            {
                ShowMessage(Language.GetString("#0068"));
                return false;
            }
            payAmt = payAmt < 0 ? -frmCard.payAmt : frmCard.payAmt;
            pay.pay_card = frmCard.ReturnId;
            pay.memo = frmCard.ReturnMemo;
            return true;
        }

        /// <summary>
        /// 按单退货时取原单中符合条件的付款流水
        /// </summary>
        private t_rm_payflow FindReturnPay(Predicate<t_rm_payflow> match)
        {
            if (!_frmMain.IsReturnBySheet || string.IsNullOrEmpty(_frmMain.ReturnSrcFlowNo))
            {
                return null;
            }
            string srcFlowNo = string.Empty;
            List<t_rm_payflow> listPay = RetailGlobal.Bll.GetReturnPay(RetailGlobal.BranchNo, _frmMain.ReturnSrcFlowNo, ref srcFlowNo);
            if (!string.IsNullOrEmpty(srcFlowNo))
            {
                _frmMain.ReturnSrcFlowNo = srcFlowNo;
            }
            return listPay == null ? null : listPay.Find(match);
        }
        #endregion

        #region 结单
        /// <summary>
        /// 付清后结单：找零/抹零流水、客至确认、保存销售与付款流水、挂账、积分与礼券、开钱箱、
        /// 打印小票、厨打标签，最后显示找零并按设置关闭付款界面
        /// </summary>
        private bool SaleOver(string flowNo)
        {
            if (_frmMain.IsCustSend && !string.IsNullOrEmpty(_frmMain.CustSendFlowNo))
            {
                flowNo = _frmMain.CustSendFlowNo;
            }
            bool isReturn = _frmMain.CurSaleWay == PosSaleWay.Return;
            int point = Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1));
            //客至确认上传
            if (KzMemberFactory.EnableNewPayKeZhi && !KzMemberFactory.KezhiFunc(_frmMain, this, "确认上传"))
            {
                return false;
            }
            decimal balanceAmt = _frmMain.BalancePayAmt;
            decimal chgAmt = 0;
            int payCount = _frmMain._listPayFlow.Count;
            if (!isReturn && balanceAmt >= 0)
            {
                chgAmt = _frmMain.GetTotalPayedAmt() - balanceAmt;
                //找零存零钱包
                if (chgAmt > 0 && RetailGlobal.IsRecordGivChg && _frmMain._vipSaleState && !string.IsNullOrEmpty(_frmMain.VipInfo.card_id))
                {
                    _frmMain._needSpecial = false;
                    if (MessageBox.Show(string.Format("是否将找零{0}元存入会员零钱包？", chgAmt.ToString(RetailGlobal.PosSaleAmtPoint)), RetailGlobal.AppTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && VipSmallManage(true, chgAmt))
                    {
                        chgAmt = _frmMain.GetTotalPayedAmt() - balanceAmt;
                    }
                }
                if (chgAmt > 0)
                {
                    // 现金类多收的找零付现金；券多收的可找零时也找现金，否则记礼券溢收(SHC)
                    List<string> cashWays = GetChangePayWays();
                    decimal cashAmt = _frmMain._listPayFlow.Where(p => p.sell_way != 'D' && cashWays.Contains(p.pay_way)).Sum(p => p.convert_amt);
                    decimal shpAmt = _frmMain._listPayFlow.Where(p => p.sell_way != 'D' && p.pay_way == "SHP").Sum(p => p.convert_amt);
                    decimal cashChg = Math.Min(chgAmt, cashAmt);
                    decimal shpChg = Math.Min(chgAmt - cashChg, shpAmt);
                    if (RetailGlobal.IsShpPayChg)
                    {
                        cashChg += shpChg;
                    }
                    else if (shpChg > 0)
                    {
                        AddSettleRow(flowNo, "SHC", shpChg, 'D', "礼券溢收");
                    }
                    chgAmt = cashChg;
                    if (chgAmt > 0)
                    {
                        AddSettleRow(flowNo, COIN_RMB, chgAmt, 'D', "找零");
                    }
                }
                else
                {
                    chgAmt = 0;
                }
            }
            //抹零：付款合计与销售金额的差额
            decimal netPayAmt = 0;
            foreach (t_rm_payflow p in _frmMain._listPayFlow)
            {
                if (p.pay_way == "LEV")
                    netPayAmt -= p.convert_amt;
                else if (p.sell_way == 'D')
                    netPayAmt -= p.convert_amt;
                else
                    netPayAmt += p.convert_amt;
            }
            decimal roundAmt = Math.Round(_frmMain.SaleTotalAmt - netPayAmt, point);
            if (roundAmt != 0 && !_frmMain.IsGZHK)
            {
                AddSettleRow(flowNo, "CHG", roundAmt, Convert.ToChar(_frmMain.CurSaleWay), "抹零");
            }

            #region 保存单据
            try
            {
                if (!RetailGlobal.IsStudyFlag)
                {
                    RetailGlobal.Bll.SavePosBill(flowNo.Trim(), RetailGlobal.StoreNo, SIString.TryStr(RetailGlobal.CounterNo).Trim(), SIString.TryStr(RetailGlobal.SaleMan).Trim(),
                        SIString.TryStr(RetailGlobal.ShiftNumber).Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, _frmMain._vipSaleState ? _frmMain._vipInfo : null,
                        _frmMain.IsGZHK ? new List<EVMETOR.MODEL.t_rm_saleflow>() : _frmMain._listSaleFlow, _frmMain._listPayFlow);
                    if (RetailGlobal.SavPayBefore)
                    {
                        RetailGlobal.Bll.UpdateCAVData(flowNo);
                    }
                }
            }
            catch (Exception ex)
            {
                RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = flowNo, operType = "TOT", money = 0, strMemo = "保存销售付款数据失败:" + ex.Message, operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                //撤回本次追加的找零、抹零流水
                while (_frmMain.bindingPayFlow.Count > payCount)
                {
                    _frmMain.bindingPayFlow.RemoveAt(_frmMain.bindingPayFlow.Count - 1);
                }
                RefreshPayScreen();
                _frmMain._needSpecial = false;
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }
            if (RetailGlobal.IsBillflowLog)
            {
                Gfunc.WriteSaleFlowLog(_frmMain._listSaleFlow);
                Gfunc.WritePayFlowLog(_frmMain._listPayFlow);
            }
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "数据保存成功!", "付款数据保存成功,交易完毕。", 2);
            _isSaleOver = true;
            _frmMain.SetPosState(PosOpState.CHG);
            #endregion

            #region 服务器：挂账、挂账回款、积分、礼券
            if (!RetailGlobal.IsStudyFlag)
            {
                try
                {
                    SaleOverServer(flowNo);
                }
                catch (Exception ex)
                {
                    Gfunc.WriteErrorLog("结算后更新服务器数据失败:" + ex.ToString());
                }
            }
            #endregion

            //开钱箱：有现金类付款且无线上/平台付款时
            bool isExistCash = _frmMain._listPayFlow.Exists(p => p.pay_way != "SAV" && p.pay_way != "CRD" && p.pay_way != "CHQ");
            bool isOnlyCashPay = !_frmMain._listPayFlow.Exists(p => "JD,MT,WZF,WXF,ZFB,DZ,EL,BD,SWX,SZF,SUP".Contains(p.pay_way));
            if (isExistCash && isOnlyCashPay && RetailGlobal.IsOpenDrawerAfterPay)
            {
                OpenCashbox(true);
            }

            _frmMain.LastSheetInfo.sheet_no = flowNo;
            _frmMain.LastSheetInfo.amt = isReturn ? -balanceAmt : balanceAmt;
            _frmMain.LastSheetInfo.chgAmt = chgAmt;
            _frmMain.LastSheetInfo.preAmt = _frmMain.SaleTotalPreAmt;
            _frmMain.SetScreenForLastSheet();

            PrintSaleBill(flowNo);

            if (!_frmMain.IsGZHK && !isReturn)
            {
                if (RetailGlobal.Open_PrintKitchen)
                {
                    _frmMain._isPrintEnd = false;
                    Thread.Sleep(500);
                    _frmMain.KitchenPrint();
                    _frmMain._isPrintEnd = true;
                }
                if (RetailGlobal.Open_PrintLabel)
                {
                    _frmMain.CheckLabelPrinter();
                }
            }
            _frmMain.ClearFoodSaleInfo();

            RetailGlobal.SaleMan = "9999";
            _frmMain._vipCurPoint = 0;
            _frmMain._vipCurVipPoint = 0;
            RetailGlobal.GiftTempStr = "";
            RetailGlobal.GiftCertNos = "";
            RetailGlobal.GiftDS = null;
            _frmMain.IsGZHK = false;

            RefreshPayScreen();
            RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = flowNo, operType = "TOT", money = balanceAmt, strMemo = "结算完成", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
            ShowMessage(string.Format("交易完成，找零：{0}", chgAmt.ToString(RetailGlobal.PosSaleAmtPoint)));

            if (RetailGlobal.IsPayAmtCloseToT)
            {
                if (RetailGlobal.IsPayAmtCloseToTtime > 0)
                {
                    timersale.Enabled = true;
                }
                else
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        _frmMain.ResetSaleState();
                        Close();
                    }));
                }
            }
            return true;
        }

        /// <summary>
        /// 结单时追加的找零(D)、礼券溢收、抹零流水
        /// </summary>
        private void AddSettleRow(string flowNo, string payWay, decimal amt, char sellWay, string memo)
        {
            t_rm_payflow p = new t_rm_payflow();
            p.flow_id = getMaxFlowId() + 1;
            p.flow_no = flowNo;
            p.branch_no = RetailGlobal.BranchNo;
            p.pay_way = payWay;
            p.pay_name = RetailGlobal.Bll.GetPayName(payWay);
            p.coin_no = COIN_RMB;
            p.coin_rate = 1;
            p.pay_amount = amt;
            p.convert_amt = amt;
            p.sale_amount = _frmMain.SaleTotalAmt;
            p.sell_way = sellWay;
            p.card_id = _frmMain._vipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : "";
            p.vip_no = _frmMain._vipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_flowno).Trim() : "";
            p.card_no = p.vip_no;
            p.pay_card = "";
            p.memo = memo;
            p.voucher_no = _frmMain.CurSaleWay == PosSaleWay.Return ? _frmMain.ReturnSrcFlowNo : "";
            p.oper_id = RetailGlobal.CashierNo;
            p.oper_date = DateTime.Now;
            p.sale_man = string.IsNullOrEmpty(RetailGlobal.SaleMan) ? "9999" : RetailGlobal.SaleMan;
            p.counter_no = RetailGlobal.CounterNo;
            p.shift_no = RetailGlobal.ShiftNumber;
            p.posid = RetailGlobal.PosId;
            _frmMain.bindingPayFlow.Add(p);
        }

        /// <summary>
        /// 结单后的服务器数据：挂账客户流水、挂账回款核销、零钱包、代金券状态、终止礼券、会员积分与赠品
        /// </summary>
        private void SaleOverServer(string flowNo)
        {
            List<t_rm_payflow> listPay = _frmMain._listPayFlow;
            if (_frmMain.IsGZHK)
            {
                List<ReceiveAccountFlow> flows = new List<ReceiveAccountFlow>();
                DataTable dtGz = _frmMain.DtGzPay;
                List<t_rm_payflow> gzPays = listPay.FindAll(p => p.sell_way != 'D' && p.pay_way != "CHG");
                int payIndex = 0;
                decimal payLeft = gzPays.Count > 0 ? gzPays[0].convert_amt : 0;
                foreach (DataRow dr in dtGz.Rows)
                {
                    decimal needAmt = SIString.TryDec(dr["pay_amt0"]);
                    while (needAmt > 0 && payIndex < gzPays.Count)
                    {
                        decimal amt = Math.Min(needAmt, payLeft);
                        flows.Add(new ReceiveAccountFlow() { ChargeFlowNo = SIString.TryStr(dr["flow_no"]), PayNo = flowNo, PayAmt = amt, PayWay = gzPays[payIndex].pay_way });
                        needAmt -= amt;
                        payLeft -= amt;
                        if (payLeft <= 0 && ++payIndex < gzPays.Count)
                        {
                            payLeft = gzPays[payIndex].convert_amt;
                        }
                    }
                }
                RetailGlobal.ServerBll.UpdateGZFlow(flowNo, dtGz, RetailGlobal.CashierNo, flows);
                return;
            }
            // an online order settled at the till leaves the platform's open orders, as the paid ones do when taken in
            if (_frmMain.IsWRD && !_frmMain._isWPayed)
            {
                RetailGlobal.Bll.UpdateWOrderNewState("2", _frmMain._wSheetNo, flowNo.Trim(), RetailGlobal.CashierNo);
            }
            if (_frmMain.IsCHRD && !_frmMain._isCHPayed && _frmMain.CurSaleWay == PosSaleWay.Sale)
            {
                RetailGlobal.Bll.UpdateCHOrderNewState("", _frmMain._cHSheetNo, flowNo.Trim(), RetailGlobal.CashierNo);
            }
            if (listPay.Exists(p => p.pay_way == "GZH") && _frmMain.gzcustomer_info != null)
            {
                _frmMain.gzcustomer_info.flow_no = flowNo;
                RetailGlobal.ServerBll.InsertGZFlow(_frmMain.gzcustomer_info);
            }
            List<t_rm_payflow> levPays = listPay.FindAll(p => p.pay_way == "LEV" || p.pay_way == "LEP");
            if (levPays.Count > 0 && RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
            {
                RetailGlobal.Bll.UpdateVipChangeAmt(levPays);
            }
            if (RetailGlobal.IsCertUse && listPay.Exists(p => p.pay_way == "SHP"))
            {
                RetailGlobal.Bll.UpdateGift(listPay, _frmMain.VipInfo == null ? "" : _frmMain.VipInfo.card_id);
            }
            if (!string.IsNullOrEmpty(RetailGlobal.GiftCertNos_Ter))
            {
                string certNos = string.Join(",", RetailGlobal.GiftCertNos_Ter.Split(',').Select(c => "'" + c + "'").ToArray());
                RetailGlobal.ServerBll.UpdateGiftCertStatus(certNos, "2");
                RetailGlobal.GiftCertNos_Ter = "";
            }
            if (_frmMain._vipSaleState && !_frmMain.GetIsVipPay())
            {
                _frmMain._vipCurPoint = RetailGlobal.Bll.GetVipCurConsumeAcc(flowNo, true, ref _frmMain._isOnlinePoint);
                RetailGlobal.Bll.InsertAccList(flowNo, _frmMain._vipCurPoint, _frmMain.VipInfo);
                _frmMain._vipCurVipPoint = _frmMain.VipInfo.accCurKj;
                RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = flowNo, operType = "TOT", money = 0, strMemo = "增加本地积分流水记录.", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
            }
            _frmMain.UpdateVipGiftGoodsStatus();
            _frmMain.SaveVipCumalativeFullGiftGoods();
        }

        /// <summary>
        /// 结单小票：份数按付款方式取最大设置；未即时打印时补打表头与商品，再打付款信息与表尾
        /// </summary>
        private void PrintSaleBill(string flowNo)
        {
            if (_frmMain.IsVeilPrint)
            {
                return;
            }
            List<t_rm_payflow> listPay = _frmMain._listPayFlow;
            BalanceBase balance = BalanceFatory.GetBll(BalanceFatory.Balance);
            bool isPCPrinter = !string.IsNullOrEmpty(RetailGlobal.PrinterName) && balance != null && balance._isPCBalance;
            if (isPCPrinter)
            {
                ((IPCPrinterCashDrawerBase)balance).OpenPrinter();
            }
            else
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            }
            if (_frmMain.IsGZHK)
            {
                _frmMain.PrintGZHK();
            }
            else
            {
                int printTime = RetailGlobal.BillPrtNum + 1;
                if (RetailGlobal.SavePrtNum > printTime && listPay.Exists(p => p.pay_way.ToUpper() == "SAV"))
                    printTime = RetailGlobal.SavePrtNum;
                if (RetailGlobal.WxfZfbPrtNum > printTime && listPay.Exists(p => p.pay_way.ToUpper() == "WXF" || p.pay_way.ToUpper() == "ZFB"))
                    printTime = RetailGlobal.WxfZfbPrtNum;
                if (RetailGlobal.SISSPAYPrtNum > printTime && listPay.Exists(p => p.pay_way.ToUpper() == "SWX" || p.pay_way.ToUpper() == "SZF" || p.pay_way.ToUpper() == "SUP"))
                    printTime = RetailGlobal.SISSPAYPrtNum;
                if (RetailGlobal.IsYZFPrt && RetailGlobal.YZFPrtTime > printTime && listPay.Exists(p => SIString.TryStr(p.pay_way).ToUpper() == "YZF"))
                    printTime = RetailGlobal.YZFPrtTime;
                while (printTime > 0)
                {
                    if (RetailGlobal.gb_print_tax)
                    {
                        ShowMessage(" " + Language.GetString("#0289"));
                        List<string> taxList = new List<string>();
                        Gfunc.TaxPrint(false, _frmMain._listSaleFlow, listPay, flowNo, ref taxList);
                        ShowMessage("  " + Language.GetString("#0290"));
                    }
                    else
                    {
                        if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
                        {
                            if (!_frmMain._bIsPrintTitle)
                            {
                                RetailGlobal.PosPrinter.HeaderEmptyLine();
                            }
                            _frmMain.saleMore = DiffSaleItem(_frmMain._listSaleFlow);
                            if (_frmMain._listSaleFlow.Count > 0 && !_frmMain.saleMore)
                            {
                                RetailGlobal.SaleMan = _frmMain._listSaleFlow[_frmMain._listSaleFlow.Count - 1].sale_man;
                            }
                            _frmMain.PrintHeader();
                            _frmMain.PrintSaleItem(_frmMain._listSaleFlow);
                        }
                        _frmMain.PrintPayInfo(listPay, _frmMain._listSaleFlow, false, false);
                        _frmMain.PrintFooter(true);
                    }
                    printTime--;
                }
            }
            if (isPCPrinter)
            {
                ((IPCPrinterCashDrawerBase)balance).FooterPrint();
            }
            else
            {
                RetailGlobal.PosPrinter.ClosePrinter();
            }
        }
        #endregion
    }
}
