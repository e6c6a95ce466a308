/*
 * Implements the cancel and extra-payment actions of the payment screen, working on the sale and
 * payment lists held by the main sale form `_frmMain`. `PayWayForAllCan` acts in one of two ways.
 * When payment rows exist, it removes the selected payment row and undoes that row's side effects,
 * such as stored-value card, coupon, points or deposit. When there are none, it cancels the whole
 * sale after a grant check, with an optional cancel slip, logs, temp-data cleanup and a sale
 * reset. `PayWayForOther` opens the extra-methods picker and routes the chosen key to `PosPayAmt`,
 * `PayWayForGua` or `PayWayForCHG`. `PayWayForVIP` and `PayWayForCHG` cap points and rounding-off
 * payments against configured ratios and amounts already paid before a row is recorded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Common;
using EVMETOR.MODEL;
using System.Data.SqlClient;

using eShop5POS.Commen;
using eShop5POS.Common;
using eShop5POS.MODEL;
using ViceController;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;

using eShop5POS.MODEL;
using EVMETOR.UnionPay;

namespace eShop5POS
{
    /// <summary>
    /// 付款
    /// </summary> 
    public partial class FrmPayNew : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {

        #region 取消

        #region 取消整单

        /// <summary>
        /// 取消整单
        /// </summary> 
        public bool PayWayForAllCan()
        {
            // `cashierNo` is passed by ref to `PosCheckGrant` in the whole-sale branch, so the
            // grant check can replace it. The value left after that check is what the ALD log rows
            // and the system log record.
            string cashierNo = RetailGlobal.CashierNo;
            this.ShowMessage("取消操作中！");
            // Nothing is done outside the PAY state except showing message #0022, and in that case
            // the method still returns true.
            if (_frmMain._posState == PosOpState.PAY)
            {
                // With at least one payment row, only the current row is cancelled and the method
                // returns false, so the pay screen stays open. With none, the whole sale is
                // cancelled and the method returns true.
                if (_frmMain.bindingPayFlow.Count > 0)
                {
                    #region 问题：如果存在翼支付付款，就不允许取消
                    // Each of these guards scans the whole payment list, not just the selected
                    // row. If any row with the listed code exists, no row can be cancelled, even a
                    // cash row.
                    if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                    {
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "YZF"))
                        {
                            // `_needSpecial` is cleared on the main form before each modal box or
                            // dialog throughout this file.
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在翼支付付款，不可以取消！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                    #endregion

                    #region 问题：如果存在微信付款，就不允许取消
                    if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                    {
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "WXF"))
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在微信付款，不可以取消！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                    #endregion

                    #region 问题：如果存在支付宝付款，就不允许取消
                    if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                    {
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "ZFB"))
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在支付宝付款，不可以取消！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                    #endregion

                    #region 问题：如果刷卡银联商务扫码付 付款，就不允许取消
                    if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                    {
                        // A row with any one of the four codes SWX, SPY, SZF or SUP blocks the
                        // cancel.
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
                    #endregion

                    #region 问题：如果存在WMF券付款，就不允许取消
                    // GARVEDEX coupon rows block cancelling only while GARVEDEXVipOpen is on. With it off
                    // they are cancelled like any other row.
                    if (RetailGlobal.GARVEDEXVipOpen && _frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                    {
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "GARVEDEX"))
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在WMF券付款，不可以取消！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                    #endregion

                    #region 设置是否客至取消
                    // When the new Kezhi pay mode is enabled, `KezhiValidateCancel` can veto the
                    // cancel before the cashier is even asked to confirm.
                    if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi)
                    {

                        if (!EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiValidateCancel(_frmMain, "整单取消"))
                        {

                            return false;
                        }
                    }

                    #endregion

                    _frmMain._needSpecial = false;
                    // Answering anything but Yes leaves every payment row untouched.
                    DialogResult result = MessageBox.Show("已有部分付款信息，确定要取消当前付款信息？取消后再按【取消】或【整单取消】返回销售！", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.Yes)
                    {
                        return false;
                    }
                    // Both totals are captured before the row is removed, so the closing message
                    // can add the removed amount back. For example, with a balance of 100 and 60
                    // paid including a removed 20 row, it shows 100 - 60 + 20 = 40 still to pay.
                    decimal _totalRecAmt = _frmMain.GetTotalPayedAmt();
                    decimal _balPayAmt = _frmMain.BalancePayAmt;

                    // `GetPaymentInfo` fills these defaults through ref. Only `_payDesc` is used
                    // afterwards, in the refusal messages.
                    decimal _exchgRate = 1;

                    string _payDesc = "";

                    // The row to cancel is whichever row is current in the binding source. A null
                    // result here would make the next line throw.
                    t_rm_payflow _currPayFlow = _frmMain.bindingPayFlow.Current as t_rm_payflow;

                    RetailGlobal.Bll.GetPaymentInfo(_currPayFlow.pay_way.ToUpper(), ref _payDesc, ref _exchgRate);

                    //特殊处理领用券

                    if ((_currPayFlow.pay_way.ToUpper() == "SHP") && (_currPayFlow.memo == "领用券"))
                    {
                        // An SHP row whose memo is exactly 领用券 is refused here, before the
                        // `IsCertUse` coupon branch below is reached.
                        ShowMessage("领用券付款信息不允许删除，如果信息只有此付款信息可点击直接退出");
                        return false;
                    }

                    #region 订金流水状态已经处理
                    // Only a DJF row with the memo 订金付款 is refused. Other DJF rows can still reach
                    // the cake-order branch further down.
                    if (_currPayFlow.pay_way.ToUpper() == "DJF" && _currPayFlow.memo == "订金付款")
                    {
                        //已经更新订金  取消的话  需要更新服务器订金信息
                        ShowMessage("订金流水状态已经更新，不允许取消付款");
                        return false;
                    }
                    #endregion

                    //特殊处理储值卡
                    if (_currPayFlow.pay_way.ToUpper() == "SAV")
                    {
                        // A memo of the form `x#n` yields `n` as `bnsid`. A memo without exactly
                        // one '#' leaves `bnsid` at -1, while a two-part memo with a non-numeric
                        // second part gives 0, because `TryParse` sets 0 on failure.
                        string[] memos = _currPayFlow.memo.Split(new char[] { '#' });
                        int bnsid = -1;
                        if (memos.Length == 2)
                        {
                            int.TryParse(memos[1], out bnsid);
                        }
                        decimal dzsr = 0;
                        // The total is read back from the label text. Unparseable text gives 0,
                        // which counts as non-negative.
                        decimal.TryParse(pl_lbBTotalAmt_val, out dzsr);

                        FrmPaySavCardNew frmSaving;
                        // A negative total, as in a return, makes both amounts passed to the card
                        // form negated. A -30 row is passed as 30.
                        if (dzsr < 0)
                        {
                            frmSaving = new FrmPaySavCardNew(
                                SavPayState.PayCancel,
                                -_currPayFlow.pay_amount,
                                _currPayFlow.pay_card,
                                _currPayFlow, _frmMain._listSaleFlow, -_currPayFlow.pay_amount, bnsid,_frmMain, false);
                        }
                        else
                        {
                            frmSaving = new FrmPaySavCardNew(
                           SavPayState.PayCancel,
                           _currPayFlow.pay_amount,
                              _currPayFlow.pay_card,
                              _currPayFlow, _frmMain._listSaleFlow, _currPayFlow.pay_amount, bnsid,_frmMain, false);
                        }
                        _frmMain._needSpecial = false;
                        frmSaving.ShowDialog();
                        // A `SavCardAmt` of 0 after the dialog is treated as a failed card
                        // reversal, and the row is kept.
                        if (frmSaving.SavCardAmt == 0)
                        {
                            ShowMessage(string.Format(Language.GetString("0077"), _payDesc));
                            return false;
                        }
                    }
                    else if (RetailGlobal.IsCertUse && _currPayFlow.pay_way.ToUpper() == "SHP")//特殊处理领购券
                    {
                        //线上优惠券
                        if (_currPayFlow.memo.Contains("线上优惠券"))
                        {
                            // The online refund is attempted only with a non-empty `pay_card` and
                            // a server connection. Otherwise no refund call is made, and the row
                            // is still removed further down.
                            if (!string.IsNullOrEmpty(_currPayFlow.pay_card) && RetailGlobal.IsConnectonServer)
                            {
                                try
                                {
                                    // The list holds only the current row, so the loop below runs
                                    // at most once.
                                    List<t_rm_payflow> refPayList = new List<t_rm_payflow>();

                                    refPayList.Add(_currPayFlow);

                                    foreach (t_rm_payflow curFlow in refPayList)
                                    {
                                        if (!string.IsNullOrEmpty(curFlow.memo) && curFlow.memo.IndexOf("线上优惠券") != -1)
                                        {
                                            string removeMsg = string.Empty;
                                            bool blRemove = false;
                                            string[] refMemo = curFlow.memo.Split(new char[] { '|' });

                                            // The store code is the third '|' field when present,
                                            // else the second. A memo with no '|' throws here and
                                            // lands in the catch, which logs it and keeps the row.
                                            string strStoreCode = refMemo.Length > 2 ? refMemo[2] : refMemo[1];

                                            // The refund uses the row's `card_id`, the parsed
                                            // store code and the main form's `ReturnSrcFlowNo`,
                                            // and `removeMsg` comes back by ref.
                                            blRemove = eShop5POS.Commen.WeChatStoreHelper.RefundDiscountVoucher(curFlow.card_id, strStoreCode, _frmMain.ReturnSrcFlowNo, ref removeMsg);

                                            Gfunc.WriteSHPLog(true, string.Format("退优惠券到线上时{0}！单号：{1}，劵号：{2}。{3}", blRemove ? "成功" : "失败", Gfunc.GetFlowNo(), curFlow.pay_card, removeMsg));

                                            // The outcome is judged by `removeMsg` alone. Any
                                            // non-empty message aborts even when `blRemove` is
                                            // true, and an empty message lets removal proceed even
                                            // when `blRemove` is false.
                                            if (removeMsg != string.Empty)
                                            {                                                
                                                MessageBox.Show("线上优惠券退券未成功,失败信息："+ removeMsg, RetailGlobal.AppTitle);
                                                return false;
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Only the stack trace is logged, not the exception message.
                                    // The row is kept and the method returns false.
                                    Gfunc.WriteSHPLog(true, string.Format("退优惠券到线上时失败，请检查网络连接。单号：{0}。异常：{1}", Gfunc.GetFlowNo(), ex.StackTrace));
                                    _frmMain._needSpecial = false;
                                    MessageBox.Show("线上优惠券退券未成功，请检查网络连接！", RetailGlobal.AppTitle);
                                    return false;
                                }

                            }
                        }
                        else //本地领购券
                        {
                            // A local coupon is first rolled back on the server against the
                            // current flow number, and then its certificate usage counter is
                            // adjusted.
                            if (!string.IsNullOrEmpty(_currPayFlow.pay_card))
                            {
                                string flowNo = Gfunc.GetFlowNo();
                                RetailGlobal.ServerBll.UpdateGiftInfoRoball(flowNo, _currPayFlow.pay_card);

                                if (RetailGlobal.IsCertUse)
                                {
                                    var refCert = RetailGlobal.ServerBll.GetGiftInfo(_currPayFlow.pay_card);

                                    if (refCert != null)
                                    {
                                        string certCode = refCert.cert_code;

                                        if (!string.IsNullOrEmpty(certCode))
                                        {
                                            // The counter for the coupon's cert code is
                                            // decremented but never below 0. Once it reaches 0,
                                            // the whole dictionary is replaced with an empty one,
                                            // which drops other codes' counts too: `{A:1, B:2}`
                                            // after cancelling an A coupon becomes empty.
                                            if (_frmMain.certUseNum.ContainsKey(certCode))
                                            {
                                                if (_frmMain.certUseNum[certCode] > 0)
                                                    _frmMain.certUseNum[certCode]--;

                                                if (_frmMain.certUseNum[certCode] <= 0)
                                                    _frmMain.certUseNum = new Dictionary<string, int>();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    } //积分
                    else if (_currPayFlow.pay_way.ToUpper() == "VIP")
                    {
                        // The member's card type decides the points form. `multiaccamt_flag` "1"
                        // selects the multi-level form, and a missing type row leaves the flag at
                        // "0".
                        DataTable cardinfoDT = RetailGlobal.ServerBll.GetVipTypeInfo(_frmMain.VipInfo.card_type);
                        string mulflag = "0";
                        if (cardinfoDT.Rows.Count > 0)
                        {
                            mulflag = cardinfoDT.Rows[0]["multiaccamt_flag"].ToString().Trim();
                        }
                        // On a return, multi-level points rows cannot be cancelled at all.
                        if (_frmMain.CurSaleWay == PosSaleWay.Return && mulflag == "1")
                        {
                            ShowMessage("退货时不允许取消积分多级额度付款方式");
                            return false;
                        }
                        if (mulflag == "1" && _frmMain.CurSaleWay != PosSaleWay.Return)
                        {
                            FrmPayScoreMulti frmDistribDisc = new FrmPayScoreMulti(_frmMain.VipInfo, _currPayFlow.pay_amount, _frmMain.CurSaleWay, false);
                            _frmMain._needSpecial = false;
                            DialogResult DistribDiscres = frmDistribDisc.ShowDialog();
                            if (DistribDiscres == DialogResult.Cancel)
                            {
                                _msgString = string.Format(Language.GetString("#0077"), _payDesc);
                                ShowMessage(_msgString);
                                return false;
                            }
                            // The form's `_decNum` is added to the member's `dec_num` only after
                            // the dialog is confirmed.
                            _frmMain.VipInfo.dec_num += frmDistribDisc._decNum;
                        }
                        else
                        {
                            // For every flag value other than "1", the single-level points form
                            // handles the reversal.
                            FrmPayScore frmDistribDisc = new FrmPayScore(_frmMain.VipInfo, _currPayFlow.pay_amount, _frmMain.CurSaleWay, false);
                            _frmMain._needSpecial = false;
                            DialogResult DistribDiscres = frmDistribDisc.ShowDialog();
                            if (DistribDiscres == DialogResult.Cancel)
                            {
                                _msgString = string.Format(Language.GetString("#0077"), _payDesc);
                                ShowMessage(_msgString);
                                return false;
                            }
                            _frmMain.VipInfo.dec_num += frmDistribDisc._decNum;
                        }
                        
                    }
                    else if (_currPayFlow.pay_way.ToUpper() == "DJF" && _frmMain.IsCRD)
                    {
                        // For a DJF row on a cake order, a Yes clears the order link: `IsCRD`
                        // becomes false, the order amount becomes 0 and `IsDJNoItem` is set.
                        DialogResult crdresult = MessageBox.Show("该小票属于蛋糕订货单，取消订金付款后该订货单与本次交易无关，可再次引入。是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (crdresult != DialogResult.Yes)
                        {
                            return false;
                        }
                        else
                        {
                            _frmMain.IsCRD = false;
                            _frmMain.crdOrderAmt = 0;//蛋糕订货单金额
                            _frmMain.IsDJNoItem = true;
                        }
                    }
                    #region 客至取消
                    // Kezhi rows are removed differently. `KezhiFunc` must succeed, and then every
                    // Kezhi row goes, not only the selected one. If it fails, no row is removed,
                    // yet the totals refresh and the logs below still run.
                    if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi && EVMETOR.ESHOP5.Kezhi.KzMemberFactory.IsKezhiPay(_currPayFlow.pay_way.ToUpper()))
                    {
                        if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiFunc(_frmMain, this, "客至取消"))
                        {
                            //删除list中KZ的付款信息
                            List<t_rm_payflow> lstkzpay = _frmMain._listPayFlow.FindAll(r => EVMETOR.ESHOP5.Kezhi.KzMemberFactory.IsKezhiPay(r.pay_way.ToUpper()));

                            if (lstkzpay != null && lstkzpay.Count > 0)
                            {
                                decimal _money = 0;
                                string strMemo = "取消客至付款:";

                                // This builds one log entry for all removed Kezhi rows. Cards C1
                                // for 20 and C2 for 5 give the memo 取消客至付款:#C1$20#C2$5 and a money
                                // total of 25.
                                lstkzpay.ForEach(cur =>
                                {
                                    strMemo += "#" + cur.pay_card + "$" + cur.pay_amount.ToString();
                                    _money += cur.pay_amount;
                                });

                                _frmMain._listPayFlow.RemoveAll(r => EVMETOR.ESHOP5.Kezhi.KzMemberFactory.IsKezhiPay(r.pay_way.ToUpper()));

                                //记录日志

                                string _saleNo1 = Gfunc.GetFlowNo(true);

                                // Unlike the other log calls in this branch, this one asks
                                // `GetFlowNo` for a new number and sets `isGenFlowNo` to true.
                                RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = _saleNo1, operType = "KZ", money = _money, strMemo = strMemo, operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = true });

                                // The Kezhi paying state is reset only after the rows are removed
                                // and logged.
                                EVMETOR.ESHOP5.Kezhi.KzMemberFactory.InitKezhiPaying();

                                // `RemoveAll` edits the list directly, and a `List<T>` raises no
                                // change events. Rebinding and `ResetBindings` make the binding
                                // source and grid pick up the removal.
                                _frmMain.bindingPayFlow.DataSource = _frmMain._listPayFlow;

                                _frmMain.bindingPayFlow.ResetBindings(false);

                                GvPayFlow.DataSource = _frmMain.bindingPayFlow;

                                GvPayFlow.Refresh();
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Non-Kezhi rows are removed through the binding source, which also
                        // removes the row from `_listPayFlow` when that list is its data source.
                        _frmMain.bindingPayFlow.RemoveCurrent();
                        GvPayFlow.Refresh();
                    }

                    // Totals are recalculated from the remaining rows before the screen is
                    // redrawn.
                    _frmMain.SetTotalAmt();
                    RefreshPayScreen();
                    //特殊处理储值卡
                    if (_currPayFlow.pay_way.ToUpper() == "SAV")
                    {
                        // Stored-value cancels get an extra operation-log line carrying the card
                        // number as the item.
                        string _saleNo1 = Gfunc.GetFlowNo(false);

                        RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = _saleNo1, operType = _currPayFlow.pay_way.ToUpper(), money = _currPayFlow.pay_amount, strMemo = "取消付款", operId = RetailGlobal.CashierNo, itemNo = _currPayFlow.pay_card, salePrice = 0, isGenFlowNo = false });
                    }
                    //这里要重新保存收款员模式中间表
                    string flowNo1 = Gfunc.GetFlowNo(false);
                    // The power-loss protection rows are logged, then rewritten from the current
                    // payment list under the same flow number, so a restart no longer sees the
                    // removed row.
                    RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = flowNo1, operType = _currPayFlow.pay_way.ToUpper(), money = _currPayFlow.pay_amount, strMemo = "开始修改断电保护数据", operId = RetailGlobal.CashierNo, itemNo = _currPayFlow.pay_card, salePrice = 0, isGenFlowNo = false });
                    RetailGlobal.Bll.ModifyTempPayRow(_frmMain._listPayFlow, flowNo1);
                    this.ShowMessage(string.Format(Language.GetString("#0137"), (_balPayAmt - _totalRecAmt + _currPayFlow.pay_amount).ToString(RetailGlobal.PosSaleAmtPoint)));
                    // A successful row cancel also returns false, the same as every refusal above.
                    // Only the whole-sale path and the non-PAY path return true.
                    return false;
                }
                else
                {
                    //权限控制
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DeleteAll, ref _msgString))
                    {
                        // A failed grant check shows the message returned by the check and stops
                        // before any confirmation is asked.
                        this.ShowMessage(_msgString);
                        return false;
                    }

                    // The default button is No, so pressing Enter does not cancel the sale.
                    if (MessageBox.Show("是否确认整单取消本次销售？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return false;
                    }

                    // The cancel slip is printed only when the local `print_cancel_all` setting is
                    // "1". Its default is "0".
                    if (Gfunc.GetLocalSysParam("pos", "print_cancel_all", "0", RetailGlobal.InitFile) == "1")//整单取消后打印单据 
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

                        // When printing at once is off, the header, items and payments are printed
                        // here. When it is on, only the cancel line and the footer are added.
                        if (!RetailGlobal.IsPrintAtOnce)//不马上打印标题时执行
                        {
                            if (!_frmMain._bIsPrintTitle)
                                RetailGlobal.PosPrinter.HeaderEmptyLine();
                            _frmMain.PrintHeader();
                            _frmMain.PrintSaleItem(_frmMain._listSaleFlow);

                            _frmMain.PrintPayInfo(_frmMain._listPayFlow, _frmMain._listSaleFlow, false, false);
                        }

                        _frmMain.PrintOut(Language.GetString("#0226") + RetailGlobal.CashierNo, false);

                        _frmMain.PrintFooter(false);

                        RetailGlobal.PosPrinter.ClosePrinter();
                    }

                    // One ALD log row is written per sale line, with money equal to price times
                    // quantity. Three items at 2.50 give 7.50.
                    foreach (t_rm_saleflow saleFlow in _frmMain.bindingSaleFlow)
                    {
                        //记录整单取消操作日志
                        string _saleNo = Gfunc.GetFlowNo(false);

                        RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = _saleNo, operType = "ALD", money = saleFlow.sale_price * saleFlow.sale_qnty, strMemo = "", operId = cashierNo, itemNo = saleFlow.item_no, salePrice = saleFlow.sale_price, isGenFlowNo = true });
                    }

                    string strlog = Language.GetString("#0140") + cashierNo;
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, strlog, strlog, 1);
                    // The state switches to CHG before the sale data is reset, so later calls in
                    // the PAY-state checks treat the screen as out of payment.
                    _frmMain._posState = PosOpState.CHG;

                    //先打印完整体后做相应清除
                    if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !_frmMain._bIsPrintTitle)
                    {
                        // The advance title for the next receipt is cut and printed once. Setting
                        // `_bIsPrintTitle` stops this from repeating.
                        RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                        RetailGlobal.PosPrinter.PrintCut();
                        _frmMain.PrintTitle(true);
                        _frmMain._bIsPrintTitle = true;
                    }

                    //清除零时文件
                    RetailGlobal.Bll.DeleteTempData();
                    // Temp data is deleted first, then the sale state is reset and the pay screen
                    // redrawn.
                    _frmMain.ResetSaleState();
                    RefreshPayScreen();
                    this.ShowMessage(Language.GetString("#0160"));

                    //退出结算日志
                    string _saleNo1 = Gfunc.GetFlowNo(false);

                    RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = _saleNo1, operType = "TOT", money = 0, strMemo = "退出结算", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });

                    //日志完毕
                    ViceManager viceManager = ViceManager.GetViceManager();
                    // The vice display always receives a `VipData`. In a member sale its fields
                    // are set to empty strings, otherwise a default instance is sent.
                    VipData vData = new VipData();
                    if (_frmMain._vipSaleState && _frmMain.VipInfo != null)
                    {
                        vData.VipId = "";
                        vData.VipName = "";
                        vData.VipAcc = "";
                    }
                    viceManager.SendVipData(vData);

                    if (RetailGlobal.GiftTempStr != "")  // 取消时 礼券单赠送的券 清空GiftCertNos在更换会员的时候使用
                    {
                        string cert = "";

                        // The comma list is turned into a quoted list for the delete call: "a,b"
                        // becomes 'a','b'.
                        foreach (var item in RetailGlobal.GiftTempStr.Split(','))
                        {
                            cert += (cert != "" ? "," : "") + "'" + item + "'";
                        }
                        
                        RetailGlobal.ServerBll.DeleteGiftCertNo(cert);

                        RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = _saleNo1, operType = "TOT", money = 0, strMemo = "删除赠送礼券：" + cert, operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });

                        // `GiftTempStr` is cleared after the delete and the log, so a later cancel
                        // will not delete the same certificates again.
                        RetailGlobal.GiftTempStr = "";
                    }


                    if (RetailGlobal.GiftCertNos != "")  // 取消时 礼券单赠送的券 清空GiftCertNos在更换会员的时候使用
                    {
                        // `GiftCertNos` and `GiftDS` are cleared together on a whole-sale cancel.
                        RetailGlobal.GiftCertNos = "";
                        RetailGlobal.GiftDS = null;
                    }
                }
            }
            else
            {
                ShowMessage(Language.GetString("#0022"));
            }

            // This is reached after a whole-sale cancel and after the non-PAY message.
            return true;
        }

        #endregion

        #region 其他付款方式
        /// <summary>
        /// 其他付款方式
        /// </summary>
        /// <returns></returns>
        public bool PayWayForOther()
        {
            // Unlike `PayWayForAllCan`, this returns false when the screen is not in PAY state.
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            // The picker gets the base currency code and "A" for a sale or "B" for any other sale
            // way.
            FrmPayWayMore frmPayWayMore = new FrmPayWayMore(COIN_RMB, (_frmMain.CurSaleWay == PosSaleWay.Sale ? "A" : "B"), _frmMain.IsGZHK, "");
            _frmMain._needSpecial = false;
            DialogResult result = frmPayWayMore.ShowDialog();
            if (result == DialogResult.OK && frmPayWayMore.SelectedItem != null)
            {
                #region 按键处理
                // These keys, plus any key that `IsCLoseStandardPayQWindow` accepts, skip the
                // amount dialog and pay the remaining balance, which is `BalancePayAmt` minus the
                // amount already paid.
                if (frmPayWayMore.SelectedItem.key == "SHP" || frmPayWayMore.SelectedItem.key == "SAV" || frmPayWayMore.SelectedItem.key == "CHQ" 
                    || frmPayWayMore.SelectedItem.key == "CRD" || frmPayWayMore.SelectedItem.key == "VIP" || IsCLoseStandardPayQWindow(frmPayWayMore.SelectedItem.key))
                {
                    // SHP is refused when the control map holds "0" for it and neither `Va25` nor
                    // `ControlShowNoLogicPayMethod` is set.
                    if (frmPayWayMore.SelectedItem.key == "SHP" && RetailGlobal.ControlDicPayMethod != null && RetailGlobal.ControlDicPayMethod.ContainsKey("SHP") && !RetailGlobal.Va25 && !RetailGlobal.ControlShowNoLogicPayMethod && RetailGlobal.ControlDicPayMethod["SHP"] == "0")
                    {
                        MessageBox.Show("请开通云付pay后再使用！", RetailGlobal.AppTitle);
                        return false;
                    }
                    if (!PosPayAmt(frmPayWayMore.SelectedItem.key, _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt(), ""))
                        return false;
                }
                else if (frmPayWayMore.SelectedItem.key == "DJF")
                {
                    // A deposit is started with amount 0, and the amount is left to `PosPayAmt`.
                    if (!PosPayAmt(frmPayWayMore.SelectedItem.key, 0, ""))
                        return false;
                }
                else if (frmPayWayMore.SelectedItem.key == "KZ")
                {
                    // The result of `KezhiFunc` is not checked, so this path returns true whatever
                    // it does.
                    if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi)
                        EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiFunc(_frmMain, this, "客至付款");
                }
                else if (frmPayWayMore.SelectedItem.key == "Spay")
                {
                    // Spay is handed to `CallKeyFunc` with the picked key and value, and no amount
                    // is entered here.
                    CallKeyFunc(frmPayWayMore.SelectedItem.key, frmPayWayMore.SelectedItem.value);
                }
                else
                {
                    // All other keys open the amount form with two remaining amounts:
                    // `BalancePayAmt` minus paid and `BalanceAllPayAmt` minus paid.
                    FrmPayWayNew frmPayWayNew = new FrmPayWayNew(
                        frmPayWayMore.SelectedItem.key,
                        frmPayWayMore.SelectedItem.value,
                        _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt(),
                        _frmMain.BalanceAllPayAmt - _frmMain.GetTotalPayedAmt(),
                        _frmMain.CurSaleWay == PosSaleWay.Sale ? "A" : "B",
                        frmPayWayMore.SelectedItem.hiddenObj,
                        this._frmMain.IsGZHK, _frmMain);

                    _frmMain._needSpecial = false;
                    result = frmPayWayNew.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        if (frmPayWayMore.SelectedItem.key == "GZH")
                        {
                            // The charge amount is capped by `getPayWayBlanAmt` for the field
                            // `_payWay` minus the amount already paid. `PayWayForGua` then runs
                            // its own checks on the entered amount.
                            if (frmPayWayNew.ReturnMoney > getPayWayBlanAmt(_payWay, _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt())
                            {
                                MessageBox.Show("挂账金额不能大于剩余应付金额！", RetailGlobal.AppTitle);
                                return false;
                            }

                            if (!PayWayForGua(frmPayWayNew.ReturnMoney.ToString()))
                                return false;
                        }
                        else if (frmPayWayMore.SelectedItem.key == "CHG")
                        {
                            // The manual rounding-off memo is set before `PayWayForCHG` enforces
                            // the configured limit.
                            _frmMain._otherPayMemo = "手工抹零";
                            if (!PayWayForCHG(frmPayWayMore.SelectedItem.key, frmPayWayNew.ReturnMoney))
                                return false;
                        }
                        else if (!PosPayAmt(frmPayWayMore.SelectedItem.key, frmPayWayNew.ReturnMoney, ""))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Cancelling the amount form shows #0068 and records nothing.
                        ShowMessage(Language.GetString("#0068"));
                        return false;
                    }
                }
                #endregion

            }
            else
            {
                ShowMessage(Language.GetString("#0068"));
                return false;
            }


            // True is returned on each route that did not fail, including the unchecked KZ path.
            return true;
        }

        #endregion

        #region  会员积分可抵扣金额卷控制
        /// <summary>
        /// 会员积分可抵扣金额卷控制
        /// </summary>
        /// <returns></returns>
        public bool PayWayForVIP(decimal payAmt)
        {
            //小于等于0时，不限制金额
            if (RetailGlobal.VipPayRMB <= 0 || RetailGlobal.VipPayAcc <= 0)
                return true;

            //计算可用会员积分抵扣金额
            decimal VIPAuth = 0;
            // A non-positive `VipPayRMB` or `VipPayAcc` in the check above disables this limit
            // entirely.
            decimal hasPayAmt = 0;

            // The cap is the balance scaled by `VipPayAcc` over `VipPayRMB`. With a balance of
            // 200, `VipPayAcc` 10 and `VipPayRMB` 100, the cap is 20. It is rounded to the digit
            // count taken from the second character of `PosSaleAmtPointF`, such as 2 for "F2".
            VIPAuth = _frmMain.BalancePayAmt * RetailGlobal.VipPayAcc / RetailGlobal.VipPayRMB;
            VIPAuth = System.Math.Round(VIPAuth, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

            //计算已经付款的会员积分抵扣金额
            foreach (t_rm_payflow payflow in _frmMain._listPayFlow)
            {
                // Existing points rows are matched case-insensitively and summed.
                if (payflow.pay_way.ToUpper() == "VIP")
                    hasPayAmt += payflow.pay_amount;
            }

            //合计判断
            if ((hasPayAmt + payAmt) > VIPAuth)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#02037"), RetailGlobal.VipPayRMB, RetailGlobal.VipPayAcc), RetailGlobal.AppTitle);
                return false;
            }

            return true;
        }
        #endregion

        #region  抹零金额控制
        /// <summary>
        /// 抹零金额控制
        /// </summary>
        /// <returns></returns>
        public bool PayWayForCHG(string payWay, decimal payAmt)
        {
            //获取抹除金额配置
            decimal chgAmt = SIString.TryDec(RetailGlobal.PosChgAmt, 1);
            // The configured limit is rounded to the same decimal places as sale amounts before it
            // is compared.
            chgAmt = System.Math.Round(chgAmt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

            //配置为0则没有该功能
            if (chgAmt == 0)
                return PosPayAmt(payWay, payAmt, "");

            //已付款抹零金额
            decimal hasAmt = 0;
            // Existing rounding-off rows are summed. The code comparison here is case-sensitive,
            // unlike the VIP sum.
            foreach (t_rm_payflow payflow in _frmMain._listPayFlow)
            {
                if (payflow.pay_way == "CHG")
                    hasAmt += payflow.pay_amount;
            }

            //计算剩余金额
            decimal lastAmt = chgAmt - hasAmt;

            //将要付款 大于 剩余金额  则不允许
            if (payAmt > lastAmt)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#02038"), chgAmt.ToString(RetailGlobal.PosSaleAmtPointF)), RetailGlobal.AppTitle);
                return false;
            }

            // Within the limit, the payment is recorded by `PosPayAmt` exactly as it is when the
            // limit is 0.
            return PosPayAmt(payWay, payAmt, "");
        }
        #endregion

        #region 领购券查询
        public void FunKeyLGQ()
        {
            // The coupon lookup needs a server connection and an entered member, and each failed
            // check shows its own message box.
            if (!RetailGlobal.IsConnectonServer)
            {
                MessageBox.Show("断网情况下无法查看领购券信息", RetailGlobal.AppTitle);
                return;
            }

            if (_frmMain.VipInfo.card_id.Trim() == "")
            {
                MessageBox.Show("必须先录入会员才能查看领购券信息", RetailGlobal.AppTitle);
                return;
            }

            //弹出领购券查询窗体  FrmGWQAmtQuery
            FrmGWQAmtQuery frmGWQAmtQuery = new FrmGWQAmtQuery(_frmMain.VipInfo, _frmMain._listSaleFlow);
            // The query form gets the member and the current sale lines and changes nothing in
            // this form.
            frmGWQAmtQuery.ShowDialog();
        }
        #endregion

        #region 挂账
        /// <summary>
        /// 挂账
        /// </summary>
        /// <returns></returns>
        public bool PayWayForGua(string dGZAmt = "")
        {
            // Charging to account is refused while the sale is itself a charge repayment or a
            // customer send.
            if (_frmMain.IsGZHK ||_frmMain.IsCustSend)
            {
                ShowMessage("当前挂账回款，此功能不可用!");
                return false;
            }

            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            //权限控制
            string _cashierNo = RetailGlobal.CashierNo;
            // If the HungAccount grant fails, a fixed cancel message is shown rather than
            // `_msgString`.
            if (!Gfunc.PosCheckGrant(ref _cashierNo, PosGrant.HungAccount, ref _msgString))
            {
                ShowMessage("挂账取消！");
                return false;
            }

            //停用付款检查
            string tsmsg = "";
            // The GZH payment type must not be disabled, and `tsmsg` supplies the reason shown
            // when it is.
            if (!RetailGlobal.Bll.IsPaymentAccFlag("GZH", ref tsmsg))
            {
                ShowMessage(string.Format(Language.GetString("#00701"), tsmsg));
                return false;
            }

            // The remaining amount is read from the label text. Zero or negative blocks charging,
            // with a return-specific message on returns.
            decimal receAmt = SIString.TryDec(this.pl_lbRemainAmt_val);
            if (receAmt <= 0)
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
            // Only one GZH row is allowed per sale.
            foreach (t_rm_payflow payflow in _frmMain._listPayFlow)
            {
                if (payflow.pay_way == "GZH")
                {
                    ShowMessage("当前已存在挂账付款,不允许继续使用挂账!");
                    return false;
                }
            }
            //如果当前付款方式为挂账，可挂金额为应付金额
            decimal gzAmt = receAmt;
            //如果参数不为空，则取传递的参数为挂账金额
            if (dGZAmt != "")
            {
                // A passed amount replaces the remaining amount. Only zero is rejected here, and
                // the caller in `PayWayForOther` does the upper-bound check.
                gzAmt = SIString.TryDec(dGZAmt);
                if (gzAmt == 0)
                {
                    ShowMessage("挂账金额需大于0！");
                    return false;
                }
            }
            FrmCustomerGua frmCustomerGua = new FrmCustomerGua(gzAmt);
            _frmMain._needSpecial = false;
            frmCustomerGua.ShowDialog();
            if (frmCustomerGua.DialogResult == DialogResult.OK)
            {
                // The customer chosen in the dialog is stored on the main form before the GZH
                // payment row is recorded.
                _frmMain.gzcustomer_info = frmCustomerGua.RetSaleflow;
                return PosPayAmt("GZH", gzAmt, "");
            }
            else
            {
                ShowMessage("取消挂账操作！");
                return false;
            }


        }

        #endregion

        #endregion

        #region 接口实现
        /// <summary>
        /// The interface method ignores both arguments and always reports success.
        /// </summary>
        public bool PayAmt(t_bd_payment_info payInfo, decimal payAmt)
        {
            return true;
        }
        #endregion

    }
}
