/*
 * Implements three things for the POS payment form: cancelling payments, choosing an extra payment
 * method, and enforcing limits on points, rounding-off and credit ("挂账") payments. PayWayForAllCan
 * works in two modes. While payment rows exist, it reverses only the selected row, running the
 * reversal its pay way needs. Otherwise it voids the whole sale and resets the main form.
 * PayWayForOther, PayWayForVIP, PayWayForCHG and PayWayForGua each check their own limits first,
 * then hand the amount to PosPayAmt. All of them read and change state held on _frmMain: the
 * pay-flow list and its binding, the POS state, VipInfo, and the _needSpecial flag, which is
 * cleared before each modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using ViceController;
using eShop5POS.Commen;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.MODEL;
using eShop5POS.BLL;
using eShop5POS.Common;
using System.Collections.Concurrent;
using eShop5POS.WebServicePosInfo;
using t_rm_gift_certificate = eShop5POS.WebServicePosInfo.t_rm_gift_certificate;





namespace eShop5POS
{
    /// <summary>
    /// 付款类
    /// </summary>
    public partial class FrmPay : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        #region 取消所有付款信息
        /// <summary>
        /// 取消所有付款
        /// </summary>
        public bool PayWayForAllCan()
        {
            #region 取消所有付款

            // PosCheckGrant takes this by ref in the whole-sale branch, so the ALD log entries and
            // the system log below use whatever cashier number the grant check leaves here.
            string cur = RetailGlobal.CashierNo;
            ShowMessage("取消操作中！");

            // Outside PAY state, only a message is shown, yet the method falls through to return
            // true.
            if (_frmMain._posState == PosOpState.PAY)
            {
                // Any bound payment row switches to single-row mode: only the current row is
                // reversed and the method ends with return false. The whole-sale void below runs
                // only when no payment rows remain.
                if (_frmMain.bindingPayFlow.Count > 0)
                {
                    if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                    {
                        // Each of these guards refuses the reversal when the list holds any row
                        // with the named pay way. That means one such row blocks cancelling every
                        // other row too. Each guard clears _needSpecial before showing its message
                        // box.
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "YZF"))
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在翼支付付款，不可以取消！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }

                    if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                    {
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "WXF"))
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在微信付款，不可以取消！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }

                    if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                    {
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "ZFB"))
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在支付宝付款，不可以取消！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }

                    if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                    {
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "SWX")
                            || _frmMain._listPayFlow.Exists(a => a.pay_way == "SPY")
                            || _frmMain._listPayFlow.Exists(a => a.pay_way == "SZF")
                            || _frmMain._listPayFlow.Exists(a => a.pay_way == "SUP"))
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在扫码付 付款，不可以取消！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                    //微盟券
                    if (RetailGlobal.GARVEDEXVipOpen)
                    {
                        if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                        {
                            if (_frmMain._listPayFlow.Exists(a => a.pay_way == "GARVEDEX"))
                            {
                                _frmMain._needSpecial = false;
                                MessageBox.Show("本单已存在WMF券付款，不可以取消！", RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                    }
                   
                    // With the new Kezhi payment enabled, KezhiValidateCancel can veto the cancel
                    // before the cashier is asked to confirm.
                    if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi && !EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiValidateCancel(_frmMain, "整单取消"))
                    {
                        return false;
                    }

                    _frmMain._needSpecial = false;
                    if (MessageBox.Show("已有部分付款信息，确定要取消当前付款信息？取消后再按【取消】或【整单取消】返回销售！", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }

                    // Both totals are taken before the row is removed. The closing message
                    // computes the remaining amount as payAmt - totalPayed + removed amount.
                    // Example: balance 100, paid 60, removed row 20 gives 60 still to pay.
                    decimal totalPayed = _frmMain.GetTotalPayedAmt();
                    decimal payAmt = _frmMain.BalancePayAmt;

                    //计算支付比（找零比）
                    decimal totalRate = 1;
                    string cointype = "";

                    // The row reversed is the one under the binding's cursor, that is, the row
                    // selected in the grid, not the last one added.
                    t_rm_payflow payFlow = _frmMain.bindingPayFlow.Current as t_rm_payflow;
                    // GetPaymentInfo fills cointype by ref. cointype supplies the payment name
                    // used in the abort messages below.
                    RetailGlobal.Bll.GetPaymentInfo(payFlow.pay_way.ToUpper(), ref cointype, ref totalRate);
                    // These two SHP and DJF memo cases are final: the row cannot be removed here
                    // at all.
                    if (payFlow.pay_way.ToUpper() == "SHP" && payFlow.memo == "领用券")
                    {
                        ShowMessage("领用券付款信息不允许删除，如果信息只有此付款信息可点击直接退出");
                        return false;
                    }
                    if (payFlow.pay_way.ToUpper() == "DJF" && payFlow.memo == "订金付款")
                    {
                        ShowMessage("订金流水状态已经更新，不允许取消付款");
                        return false;
                    }
                    // Stored-value rows encode an org code after '#' in memo. When the memo does
                    // not split into exactly two parts, or the number fails to parse, marOrgCode
                    // passes -1 and 0 respectively.
                    if (payFlow.pay_way.ToUpper() == "SAV")
                    {
                        string[] tmpArr = payFlow.memo.Split('#');
                        int marOrgCode = -1;
                        if (tmpArr.Length == 2)
                        {
                            int.TryParse(tmpArr[1], out marOrgCode);
                        }
                        decimal tmpBTotalAmt = 0;
                        // A negative total read from pl_lbBTotalAmt_val makes the card dialog
                        // receive the negated pay_amount. Example: pay_amount -30 on a negative
                        // total is passed as 30.
                        decimal.TryParse(pl_lbBTotalAmt_val, out tmpBTotalAmt);
                        FrmPaySavCard frmPaySav;
                        if (tmpBTotalAmt < 0)
                            frmPaySav = new FrmPaySavCard(SavPayState.PayCancel, -payFlow.pay_amount, payFlow.pay_card, payFlow, _frmMain._listSaleFlow, -payFlow.pay_amount, marOrgCode, _frmMain, false);
                        else
                            frmPaySav = new FrmPaySavCard(SavPayState.PayCancel, payFlow.pay_amount, payFlow.pay_card, payFlow, _frmMain._listSaleFlow, payFlow.pay_amount, marOrgCode, _frmMain, false);
                        _frmMain._needSpecial = false;
                        frmPaySav.ShowDialog();
                        // A SavCardAmt of 0 after the dialog means nothing was refunded to the
                        // card. The cancel stops and the row stays.
                        if (frmPaySav.SavCardAmt == 0)
                        {
                            ShowMessage(string.Format(Language.GetString("0077"), cointype));
                            return false;
                        }
                    }
                    else if (RetailGlobal.IsCertUse && payFlow.pay_way.ToUpper() == "SHP")
                    {
                        //使用过的礼券，都要恢复
                        if (payFlow.memo.Contains("线上优惠券") && !string.IsNullOrEmpty(payFlow.pay_card))
                        {
                            if (RetailGlobal.IsConnectonServer)
                            {
                                try
                                {
                                    List<t_rm_payflow> t_Rm_PayFlow = new List<t_rm_payflow>();
                                    t_Rm_PayFlow.Add(payFlow);
                                    foreach (t_rm_payflow item in t_Rm_PayFlow)
                                    {
                                        if (item != null)
                                        {
                                            if (!string.IsNullOrEmpty(item.memo) && item.memo.IndexOf("线上优惠券") != -1)
                                            {
                                                string result = string.Empty;
                                                bool res = false;
                                                string[] temp = item.memo.Split('|');
                                                // The coupon id is the third '|' field of memo when
                                                // present, otherwise the second.
                                                string cardId = temp.Length > 2 ? temp[2] : temp[1];
                                                res = WeChatStoreHelper.RefundDiscountVoucher(item.card_id, cardId, _frmMain.ReturnSrcFlowNo, ref result);
                                                Gfunc.WriteSHPLog(true, "退优惠券到线上时" + (res ? "成功" : "失败") + "！单号：" + Gfunc.GetFlowNo() + "，劵号：" + item.pay_card + "。" + result);
                                                // Any non-empty result aborts the cancel, even when
                                                // the refund call returned true. An exception is
                                                // logged and also aborts the cancel, keeping the
                                                // row.
                                                if (result != string.Empty)
                                                {
                                                    MessageBox.Show("线上优惠券退券未成功,失败信息：" + result, RetailGlobal.AppTitle);
                                                    return false;
                                                }
                                            }
                                        }

                                    }
                                }
                                catch (Exception ex)
                                {
                                    Gfunc.WriteSHPLog(true, "退优惠券到线上时失败，请检查网络连接。单号：" + Gfunc.GetFlowNo() + "。异常：" + ex.StackTrace);
                                    _frmMain._needSpecial = false;
                                    MessageBox.Show("线上优惠券退券未成功，请检查网络连接！", RetailGlobal.AppTitle);
                                    return false;
                                }
                            }
                        }
                        else if (!string.IsNullOrEmpty(payFlow.pay_card))
                        {
                            // Offline gift certificates are first rolled back on the server, keyed
                            // by the current flow number and card.
                            string flowno= Gfunc.GetFlowNo();
                          RetailGlobal.ServerBll.UpdateGiftInfoRoball(flowno, payFlow.pay_card);
                            if (RetailGlobal.IsCertUse)
                            {  
                                t_rm_gift_certificate gift = RetailGlobal.ServerBll.GetGiftInfo(payFlow.pay_card);
                                if (gift != null)
                                {
                                    string cert_code = gift.cert_code;
                                    // certUseNum counts uses per certificate code. The count is
                                    // decremented but never below zero. Once it reaches zero, the
                                    // whole dictionary is replaced with an empty one, which clears
                                    // the counts of every other code as well.
                                    if (!string.IsNullOrEmpty(cert_code) && _frmMain.certUseNum.ContainsKey(cert_code))
                                    {
                                        if (_frmMain.certUseNum[cert_code] > 0)
                                            _frmMain.certUseNum[cert_code] = _frmMain.certUseNum[cert_code] - 1;
                                        if (_frmMain.certUseNum[cert_code] <= 0)
                                            _frmMain.certUseNum = new Dictionary<string, int>();
                                    }
                                }
                            }
                        }
                    }
                    else if (payFlow.pay_way.ToUpper() == "VIP")
                    {
                        //退货时 不允许取消积分多级额度付款方式
                        DataTable dtbVipType = RetailGlobal.ServerBll.GetVipTypeInfo(_frmMain.VipInfo.card_type);
                        string multiaccamt_flag = "0";//1：积分多级额度
                        if (dtbVipType.Rows.Count > 0)
                        {
                            multiaccamt_flag = dtbVipType.Rows[0]["multiaccamt_flag"].ToString().Trim();
                        }
                        // During a return sale, multi-level points payments cannot be reversed.
                        if (_frmMain.CurSaleWay == PosSaleWay.Return && multiaccamt_flag == "1")
                        {
                            ShowMessage("退货时不允许取消积分多级额度付款方式");
                            return false;
                        }
                        if (multiaccamt_flag == "1"&& _frmMain.CurSaleWay != PosSaleWay.Return)
                        {


                            FrmPayScoreMulti frmPayScoreMulti = new FrmPayScoreMulti(_frmMain.VipInfo, payFlow.pay_amount, _frmMain.CurSaleWay,false);
                            _frmMain._needSpecial = false;
                            DialogResult dlgRet = frmPayScoreMulti.ShowDialog();
                            if (dlgRet == DialogResult.Cancel)
                            {
                                _msgString = string.Format(Language.GetString("#0077"), cointype);
                                ShowMessage(_msgString);
                                return false;
                            }
                            // The dialog's _decNum is added back onto VipInfo.dec_num, so the
                            // member's used-points counter follows the reversal. Cancelling the
                            // dialog aborts before anything is changed.
                            _frmMain.VipInfo.dec_num = _frmMain.VipInfo.dec_num + frmPayScoreMulti._decNum;
                        }
                        else
                        {
                            // Non-multi-level points, and any points row in a return sale, go
                            // through FrmPayScore.
                            FrmPayScore frmPayScore = new FrmPayScore(_frmMain.VipInfo, payFlow.pay_amount, _frmMain.CurSaleWay,false);
                            _frmMain._needSpecial = false;
                            DialogResult dlgRet = frmPayScore.ShowDialog();
                            if (dlgRet == DialogResult.Cancel)
                            {
                                _msgString = string.Format(Language.GetString("#0077"), cointype);
                                ShowMessage(_msgString);
                                return false;
                            }
                            _frmMain.VipInfo.dec_num = _frmMain.VipInfo.dec_num + frmPayScore._decNum;
                        }
                    }
                    else if (payFlow.pay_way.ToUpper() == "DJF" && _frmMain.IsCRD)
                    {
                        // Reversing a deposit on a cake order detaches the order from this sale.
                        // The three flags below are cleared or set so the order can be imported
                        // again.
                        if (MessageBox.Show("该小票属于蛋糕订货单，取消订金付款后该订货单与本次交易无关，可再次引入。是否继续？", RetailGlobal.AppTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return false;
                        }
                        _frmMain.IsCRD = false;
                        _frmMain.crdOrderAmt = 0;
                        _frmMain.IsDJNoItem = true;
                    }



                    // A Kezhi payment is reversed as a group. If KezhiFunc succeeds, every Kezhi
                    // row is removed at once, one KZ log entry records their summed pay_amount,
                    // and the grid is rebound to the list. If KezhiFunc fails, nothing is removed,
                    // but the totals refresh and logging below still run.
                    if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi && EVMETOR.ESHOP5.Kezhi.KzMemberFactory.IsKezhiPay(payFlow.pay_way.ToUpper()))
                    {
                        if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiFunc(_frmMain, this, "客至取消"))
                        {
                            List<t_rm_payflow> lst = _frmMain._listPayFlow.FindAll(r => EVMETOR.ESHOP5.Kezhi.KzMemberFactory.IsKezhiPay(r.pay_way.ToUpper()));
                            if (lst != null && lst.Count > 0)
                            {
                                decimal _money = 0;
                                string strMemo = "取消客至付款:";
                                lst.ForEach(r =>
                                {
                                    _money += r.pay_amount;
                                    strMemo += "卡号:" + r.pay_card + ",实付:" + r.convert_amt + ",积分:" + r.pay_amount + ";";
                                });
                                // RemoveAll works on the underlying list directly, so the binding
                                // is reset and reassigned afterwards to make the grid show the
                                // change.
                                _frmMain._listPayFlow.RemoveAll(r => EVMETOR.ESHOP5.Kezhi.KzMemberFactory.IsKezhiPay(r.pay_way.ToUpper()));
                                string _sheetNo = Gfunc.GetFlowNo(true);
                                RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = _sheetNo, operType = "KZ", money = _money, strMemo = strMemo, operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = true });
                                EVMETOR.ESHOP5.Kezhi.KzMemberFactory.InitKezhiPaying();
                                _frmMain.bindingPayFlow.DataSource = _frmMain._listPayFlow;
                                _frmMain.bindingPayFlow.ResetBindings(false);
                                GvPayFlow.DataSource = _frmMain.bindingPayFlow;
                                GvPayFlow.Refresh();
                            }

                        }
                    }
                    else
                    {
                        // All other pay ways remove just the selected row through the binding.
                        // This also removes it from the list the binding wraps.
                        _frmMain.bindingPayFlow.RemoveCurrent();
                        GvPayFlow.Refresh();
                    }
                    // Totals and the screen are recalculated after removal, so the displayed
                    // balance already excludes the cancelled row.
                    _frmMain.SetTotalAmt();
                    RefreshPayScreen();

                    if (payFlow.pay_way.ToUpper() == "SAV")
                    {
                        RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = Gfunc.GetFlowNo(), operType = payFlow.pay_way.ToUpper(), money = payFlow.pay_amount, strMemo = "取消付款", operId = RetailGlobal.CashierNo, itemNo = payFlow.pay_card, salePrice = 0, isGenFlowNo = false });
                    }
                    RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = Gfunc.GetFlowNo(), operType = payFlow.pay_way.ToUpper(), money = payFlow.pay_amount, strMemo = "开始修改断电保护数据", operId = RetailGlobal.CashierNo, itemNo = payFlow.pay_card, salePrice = 0, isGenFlowNo = false });
                    // The remaining payment rows are written back to the temporary store. The log
                    // line before this marks the write as the update of the power-failure
                    // protection data.
                    RetailGlobal.Bll.ModifyTempPayRow(_frmMain._listPayFlow, Gfunc.GetFlowNo());

                    ShowMessage(string.Format(Language.GetString("#0137"), (payAmt - totalPayed + payFlow.pay_amount).ToString(RetailGlobal.PosSaleAmtPoint)));
                    // Returns false even after a successful reversal, so the caller stays in
                    // payment mode.
                    return false;
                }
                // The whole-sale void needs the DeleteAll grant, and then a confirmation whose
                // default button is No.
                if (!Gfunc.PosCheckGrant(ref cur, PosGrant.DeleteAll, ref _msgString))
                {
                    ShowMessage(_msgString);
                    return false;
                }
                if (MessageBox.Show("是否确认整单取消本次销售？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return false;

                // Printing a void receipt is controlled by the local setting pos/print_cancel_all;
                // only "1" turns it on.
                if (Gfunc.GetLocalSysParam("pos", "print_cancel_all", "0", RetailGlobal.InitFile) == "1")
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

                    //Print小票
                    if (!RetailGlobal.IsPrintAtOnce)
                    {

                        if (!_frmMain._bIsPrintTitle)
                        {
                            RetailGlobal.PosPrinter.HeaderEmptyLine();
                        }

                        _frmMain.PrintHeader();
                        _frmMain.PrintSaleItem(_frmMain._listSaleFlow);
                        //付款信息
                        _frmMain.PrintPayInfo(_frmMain._listPayFlow, _frmMain._listSaleFlow, false, false);
                    }

                    _frmMain.PrintOut(Language.GetString("#0226") + RetailGlobal.CashierNo, false);
                    _frmMain.PrintFooter(false);

                    RetailGlobal.PosPrinter.ClosePrinter();
                }
                // One ALD log entry is written per sale line, with sale_price × sale_qnty as its
                // money.
                foreach (t_rm_saleflow subitem in _frmMain.bindingSaleFlow)
                {
                    RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = Gfunc.GetFlowNo(), operType = "ALD", money = subitem.sale_price * subitem.sale_qnty, strMemo = "", operId = cur, itemNo = subitem.item_no, salePrice = subitem.sale_price, isGenFlowNo = true });
                }
                string LogMsg = Language.GetString("#0140") + cur;
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, LogMsg, LogMsg, 1);

                // The state goes to CHG before the optional title print, and before temp data is
                // deleted and the sale is reset.
                _frmMain._posState = PosOpState.CHG;
                // When titles are printed in advance and this sale's title has not been printed
                // yet, paper is fed and cut, and the next title is printed. _bIsPrintTitle is then
                // set so the title is not printed twice.
                if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_frmMain._bIsPrintTitle)
                {
                    RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                    RetailGlobal.PosPrinter.PrintCut();
                    _frmMain.PrintTitle(true);
                    _frmMain._bIsPrintTitle = true;
                }
                RetailGlobal.Bll.DeleteTempData();
                _frmMain.ResetSaleState();
                RefreshPayScreen();
                ShowMessage(Language.GetString("#0160"));
                RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = Gfunc.GetFlowNo(), operType = "TOT", money = 0, strMemo = "退出结算", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                //收款完成后发收款完成的数据
                ViceController.ViceManager viceManager = ViceController.ViceManager.GetViceManager();
                ViceController.VipData vipData = new VipData();
                // The VIP fields are blanked only when a member sale was active. The data is sent
                // to the customer display either way.
                if (_frmMain._vipSaleState && _frmMain.VipInfo != null)
                {
                    vipData.VipId = "";
                    vipData.VipName = "";
                    vipData.VipAcc = "";
                }
                viceManager.SendVipData(vipData);
                if (RetailGlobal.GiftTempStr != "")
                {
                    string strcno = "";
                    // The gift certificate numbers issued during this sale are quoted and
                    // comma-joined before deletion. Example: "A1,B2" becomes "'A1','B2'".
                    string[] giftArr = RetailGlobal.GiftTempStr.Split(',');
                    foreach (string cno in giftArr)
                    {
                        strcno += (strcno != "" ? "," : "") + "'" + cno + "'";
                    }
                    RetailGlobal.ServerBll.DeleteGiftCertNo(strcno);
                    RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = Gfunc.GetFlowNo(), operType = "TOT", money = 0, strMemo = "删除赠送礼券：" + strcno, operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                    RetailGlobal.GiftTempStr = "";
                }
                // Clearing GiftCertNos also drops the cached GiftDS.
                if (RetailGlobal.GiftCertNos != "")
                {
                    RetailGlobal.GiftCertNos = "";
                    RetailGlobal.GiftDS = null;
                }
            }
            else
            {
                ShowMessage(Language.GetString("#0022"));
            }
            return true;
            #endregion
        }
        #endregion

        #region 付其他方式
        #region bool PayWayForOther()
        /// <summary>
        /// 付款其他方法
        /// </summary>
        public bool PayWayForOther()
        {
            // Works only in PAY state. Every path that does not complete a payment returns false.
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            // The method dialog receives "A" for a normal sale and "B" for any other sale way.
            FrmPayWayMore payway = new FrmPayWayMore(COIN_RMB, _frmMain.CurSaleWay == PosSaleWay.Sale ? "A" : "B", _frmMain.IsGZHK, "");
            _frmMain._needSpecial = false;
            DialogResult dlgRet = payway.ShowDialog();
            if (dlgRet == DialogResult.OK && payway.SelectedItem != null)
            {
                // 如果是全额支付方式，则直接支付剩余金额
                if (payway.SelectedItem.key == "SHP" || payway.SelectedItem.key == "SAV" || payway.SelectedItem.key == "CHQ" || payway.SelectedItem.key == "CRD" || payway.SelectedItem.key == "VIP" || IsCLoseStandardPayQWindow(payway.SelectedItem.key))
                {
                    // SHP is refused while the control table marks it "0", unless Va25 or
                    // ControlShowNoLogicPayMethod is set.
                    if (payway.SelectedItem.key == "SHP"
                          && RetailGlobal.ControlDicPayMethod != null
                          && RetailGlobal.ControlDicPayMethod.ContainsKey("SHP")
                          && !RetailGlobal.Va25
                          && !RetailGlobal.ControlShowNoLogicPayMethod
                          && RetailGlobal.ControlDicPayMethod["SHP"] == "0")
                    {
                        MessageBox.Show("请开通聚付pay后再使用！", RetailGlobal.AppTitle);
                        return false;
                    }
                    // Full-amount methods are sent the whole remaining amount, BalancePayAmt minus
                    // the total already paid, with no amount dialog.
                    if (!PosPayAmt(payway.SelectedItem.key, (_frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt()), ""))
                    {
                        return false;
                    }
                }
                else if (payway.SelectedItem.key == "DJF")
                {
                    // Deposit payments start at 0; PosPayAmt handles the amount from there.
                    if (!PosPayAmt(payway.SelectedItem.key, 0, ""))
                    {
                        return false;
                    }
                }
                //如果付款方式 KZ客至会员付款
                else if (payway.SelectedItem.key == "KZ")
                {
                    // When the new Kezhi payment is not enabled, choosing KZ does nothing, and the
                    // method still returns true. The KZ and Spay branches return true whatever
                    // their calls do.
                    if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi)
                    {
                        EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiFunc(_frmMain, this, "客至付款");
                    }
                }
                else if (payway.SelectedItem.key == "Spay")
                {
                    CallKeyFunc(payway.SelectedItem.key, payway.SelectedItem.value);
                }
                else
                {
                    // Other methods open FrmPayWay with two remaining amounts: one computed from
                    // BalancePayAmt and one from BalanceAllPayAmt, each less the amount already
                    // paid.
                    FrmPayWay payIn = new FrmPayWay(payway.SelectedItem.key, payway.SelectedItem.value, (_frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt()), (_frmMain.BalanceAllPayAmt - _frmMain.GetTotalPayedAmt()), _frmMain.CurSaleWay == PosSaleWay.Sale ? "A" : "B", payway.SelectedItem.hiddenObj, _frmMain.IsGZHK, _frmMain);
                    _frmMain._needSpecial = false;
                    dlgRet = payIn.ShowDialog();
                    if (dlgRet == DialogResult.OK)
                    {
                        if (payway.SelectedItem.key == "GZH")
                        {
                            //挂账金额是现在挂账金额,而不是传入的待付款金额
                            if (payIn.ReturnMoney > (getPayWayBlanAmt(_payWay, (_frmMain.BalancePayAmt)) - _frmMain.GetTotalPayedAmt()))
                            {
                                MessageBox.Show("挂账金额不能大于剩余应付金额！", RetailGlobal.AppTitle);
                                return false;
                            }
                            if (!PayWayForGua(payIn.ReturnMoney.ToString()))
                            {
                                return false;
                            }
                        }
                        else if (payway.SelectedItem.key == "CHG")
                        {
                            // The memo is set before PayWayForCHG runs, so it stays set even if
                            // the rounding limit then rejects the amount.
                            _frmMain._otherPayMemo = "手工抹零";
                            if (!PayWayForCHG(payway.SelectedItem.key, payIn.ReturnMoney))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (!PosPayAmt(payway.SelectedItem.key, payIn.ReturnMoney, ""))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        ShowMessage(Language.GetString("#0068"));
                        return false;
                    }
                }
            }
            else
            {
                ShowMessage(Language.GetString("#0068"));
                return false;
            }
            return true;
        }
        #endregion

        #region bool PayWayForVIP(decimal payAmt)
        /// <summary>
        /// 用积分方式付款
        /// </summary>
        public bool PayWayForVIP(decimal payAmt)
        {

            // When either conversion rate is zero or negative, no points cap applies and the
            // payment is allowed.
            if (RetailGlobal.VipPayRMB <= 0 || RetailGlobal.VipPayAcc <= 0)
            {
                return true;
            }
            decimal scoreBTotalAmt = 0;
            decimal scoreBTotalAmt1 = 0;
            // The cap is the balance converted to points at VipPayAcc points per VipPayRMB.
            // Example: balance 50 at 100 points per 1 gives 5000.
            scoreBTotalAmt = _frmMain.BalancePayAmt * (decimal)RetailGlobal.VipPayAcc / (decimal)RetailGlobal.VipPayRMB;
            //小数位根据posSaleAmtPoint而定
            scoreBTotalAmt = decimal.Round(scoreBTotalAmt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            foreach (t_rm_payflow payFlow in _frmMain._listPayFlow)
            {
                if (payFlow.pay_way.ToUpper() == "VIP")
                {
                    scoreBTotalAmt1 += payFlow.pay_amount;
                }
            }
            // Points already paid plus this request may reach the cap but not exceed it. Example:
            // cap 5000, paid 4000, request 1500 is refused.
            if (scoreBTotalAmt1 + payAmt > scoreBTotalAmt)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#02037"), RetailGlobal.VipPayRMB, RetailGlobal.VipPayAcc), RetailGlobal.AppTitle);
                return false;
            }
            return true;
        }
        #endregion

        #region bool PayWayForCHG(string payWay, decimal payAmt)
        /// <summary>
        /// 抹零付款
        /// </summary> 
        public bool PayWayForCHG(string payWay, decimal payAmt)
        {
            decimal posChgAmt = SIString.TryDec(RetailGlobal.PosChgAmt, 1);
            //小数位根据posSaleAmtPoint而定
            posChgAmt = decimal.Round(posChgAmt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            // A configured maximum of zero means rounding-off is unlimited.
            if (posChgAmt == 0)
            {
                return PosPayAmt(payWay, payAmt, "");
            }
            decimal chgBTotalAmt = 0;
            foreach (t_rm_payflow payFlow in _frmMain._listPayFlow)
            {
                // The check is exact and case-sensitive, unlike the ToUpper checks elsewhere. Only
                // "CHG" rows count toward the limit.
                if (payFlow.pay_way == "CHG")
                {
                    chgBTotalAmt += payFlow.pay_amount;
                }
            }
            decimal leftAmt = posChgAmt - chgBTotalAmt;
            // Example: a 1.00 limit with 0.30 already rounded off leaves 0.70, so a request of
            // 0.80 is refused with the limit shown.
            if (payAmt > leftAmt)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#02038"), posChgAmt.ToString(RetailGlobal.PosSaleAmtPointF)), RetailGlobal.AppTitle);
                return false;
            }
            return PosPayAmt(payWay, payAmt, "");
        }
        #endregion
        #endregion

        #region 本单礼券信息查询(领购券,赠送券)
        /// <summary>
        /// 本单礼券信息查询(领购券,赠送券)
        /// </summary>
        public void FunKeyLGQ()
        {

            //领購券
            if (!RetailGlobal.IsConnectonServer)
            {
                // Viewing coupons needs a server connection and a member card entered, checked in
                // that order.
                MessageBox.Show("断网情况下无法查看领购券信息", RetailGlobal.AppTitle);
                return;
            }
            if (_frmMain.VipInfo.card_id.Trim() == "")
            {
                MessageBox.Show("必须先录入会员才能查看领购券信息", RetailGlobal.AppTitle);
                return;
            }
            FrmGWQAmtQuery frmC = new FrmGWQAmtQuery(_frmMain.VipInfo, _frmMain._listSaleFlow);
            frmC.ShowDialog();


        }
        #endregion

        #region 挂账方法
        /// <summary>
        /// 挂账方法
        /// </summary>
        public bool PayWayForGua(string dGZAmt = "")
        {
            // Credit is refused during credit repayment or customer delivery mode. It also needs
            // PAY state and the HungAccount grant.
            if (_frmMain.IsGZHK || _frmMain.IsCustSend)
            {
                ShowMessage("当前挂账回款，此功能不可用!");
                return false;
            }
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            string cur = RetailGlobal.CashierNo;
            if (!Gfunc.PosCheckGrant(ref cur, PosGrant.HungAccount, ref _msgString))
            {
                ShowMessage("挂账取消！");
                return false;
            }

            string curAcc = "";
            // IsPaymentAccFlag returns a name in curAcc by ref for the refusal message.
            if (!RetailGlobal.Bll.IsPaymentAccFlag("GZH", ref  curAcc))
            {
                ShowMessage(string.Format(Language.GetString("#00701"), curAcc));
                return false;
            }
            // The default credit amount is the remaining amount shown in pl_lbRemainAmt_val. Zero
            // or less is refused, with a separate message for return sales.
            decimal decGZAmt = SIString.TryDec(pl_lbRemainAmt_val);
            if (decGZAmt <= 0)
            {
                if (_frmMain.CurSaleWay == PosSaleWay.Return)
                {
                    ShowMessage("退货时不能进行挂账！");
                }
                else
                {
                    ShowMessage("应收金额为0，无需挂账！");
                }
                return false;
            }
            //已经挂账的不能再次挂账
            foreach (t_rm_payflow payFlow in _frmMain._listPayFlow)
            {
                if (payFlow.pay_way == "GZH")
                {
                    ShowMessage("当前已存在挂账付款,不允许继续使用挂账!");
                    return false;
                }
            }
            decimal payAmt = decGZAmt;
            // An explicit amount from PayWayForOther replaces the remaining amount. An amount that
            // parses to 0 is refused.
            if (dGZAmt != "")
            {
                payAmt = SIString.TryDec(dGZAmt);
                if (payAmt == 0)
                {
                    ShowMessage("挂账金额需大于0！");
                    return false;
                }
            }

            FrmCustomerGua frmGua = new FrmCustomerGua(payAmt);
            _frmMain._needSpecial = false;
            frmGua.ShowDialog();
            if (frmGua.DialogResult == DialogResult.OK)
            {
                // The customer chosen in the dialog is kept on the main form before the GZH
                // payment is recorded.
                _frmMain.gzcustomer_info = frmGua.RetSaleflow;
                return PosPayAmt("GZH", payAmt, "");
            }
            else
            {
                ShowMessage("取消挂账操作！");
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 付款到服务器
        /// 这里用到了一个接口IFrmPay，因为客至的客户端与pos代码不是一起编译的。
        /// 这里只用常规方式是不行的，要用接口，向客至暴露的成员用接口实现就好。
        /// </summary>
        /// <param name="payInfo"></param>
        /// <param name="payAmt"></param>
        /// <returns></returns>
        public bool PayAmt(t_bd_payment_info payInfo, decimal payAmt)
        {
            // Returns true without using its arguments.
            return true;
        }

    }


}
