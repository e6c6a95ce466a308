/*
 * Lets a cashier on the payment screen either take back the selected payment line or, when no
 * payment lines exist, cancel the whole sale. Both paths work on the main sale form's shared
 * state: the payment binding source and list, sale rows, VIP info, coupon counters and flags. They
 * also write operation logs and refresh the totals and screen. Cancelling one line first runs
 * guards by payment code, then any undo dialog or remote refund for that payment type, then
 * removes the line, recalculates, rewrites the temporary payment data and shows the new amount.
 * The same partial class also holds VIP small-change helpers, cleanup when the form closes, and
 * paint handlers that give panels, controls and the form rounded shapes.
 */
using eShop5POS.MODEL;
using eShop5POS.WebServicePosInfo;
using FaceRecognition;
using Newtonsoft.Json;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using t_rm_vip_info = EVMETOR.MODEL.t_rm_vip_info;
using t_rm_gift_certificate = eShop5POS.WebServicePosInfo.t_rm_gift_certificate;

namespace eShop5POS
{
    #region FrmPayNew

    public partial class FrmPayNew : FrmBase, IFrmPay
    {
        #region PRIVATE METHOD
        /// <summary>
        /// Takes back the current payment line, or cancels the whole sale when no payment lines
        /// exist. Each early return leaves the sale and the payment list unchanged.
        /// </summary>
        private void DelPayDetail()
        {
            #region 外送回款不允许取消
            //外卖回款不允许取消
            if (this._frmMain.IsCustSend)
            {
                this.ShowMessage("外送回款时不允许取消！");
                return;
            }
            #endregion

            // With at least one payment line, only the selected line is taken back. With none,
            // control goes to the whole-sale cancel in the else branch.
            if (_frmMain.bindingPayFlow.Count > 0)
            {
                if (this._frmMain._listPayFlow != null && this._frmMain._listPayFlow.Count > 0)
                {
                    // Each check below blocks the whole action if any line in the list has one of
                    // the listed codes, even if the selected line is something else. _needSpecial
                    // is cleared before the message so the main form does not stay in its special
                    // state.
                    if (this._frmMain._listPayFlow.Exists(a => a.pay_way == "YZF"))
                    {
                        this._frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在翼支付付款，不可以取消！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                //翼支付结束


                if (this._frmMain._listPayFlow != null && this._frmMain._listPayFlow.Count > 0)
                {
                    if (this._frmMain._listPayFlow.Exists(a => a.pay_way == "WXF"))
                    {
                        this._frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在微信付款，不可以取消！", RetailGlobal.AppTitle);
                        return;
                    }
                }

                if (this._frmMain._listPayFlow != null && this._frmMain._listPayFlow.Count > 0)
                {
                    if (this._frmMain._listPayFlow.Exists(a => a.pay_way == "ZFB"))
                    {
                        this._frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在支付宝付款，不可以取消！", RetailGlobal.AppTitle);
                        return;
                    }
                }

                //扫码付
                if (this._frmMain._listPayFlow != null && this._frmMain._listPayFlow.Count > 0)
                {
                    // The four codes are checked together and share one message. Matching any one
                    // of them blocks the cancel.
                    if (this._frmMain._listPayFlow.Exists(a => a.pay_way == "SWX")
                        || this._frmMain._listPayFlow.Exists(a => a.pay_way == "SPY")
                            || this._frmMain._listPayFlow.Exists(a => a.pay_way == "SZF")
                                || this._frmMain._listPayFlow.Exists(a => a.pay_way == "SUP"))
                    {
                        this._frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在扫码付 付款，不可以取消！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                // The GARVEDEX code only blocks when the GARVEDEXVipOpen switch is on. With the
                // switch off, such a line can be taken back like any other.
                if (RetailGlobal.GARVEDEXVipOpen)
                {
                    if (this._frmMain._listPayFlow != null && this._frmMain._listPayFlow.Count > 0)
                    {
                        if (this._frmMain._listPayFlow.Exists(a => a.pay_way == "GARVEDEX"))
                        {
                            this._frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在WMF券付款，不可以取消！", RetailGlobal.AppTitle);
                            return;
                        }
                    }
                }

                // Runs only when EnableNewPayKeZhi is on. A false result from KezhiValidateCancel
                // stops the cancel before any state is changed.
                if (KzMemberFactory.EnableNewPayKeZhi && !KzMemberFactory.KezhiValidateCancel(this._frmMain, "明细取消"))
                {
                    return;
                }
                this._frmMain._needSpecial = false;

                // The paid total and the balance are read before the line is removed. The message
                // at the end is computed from these earlier values.
                decimal totalPayedAmt = this._frmMain.GetTotalPayedAmt();

                decimal inpayamt = this._frmMain.BalancePayAmt;
                decimal ldExRage = 1;
                string lsPayName = "";

                // The selected row of the binding source is the line being taken back.
                // GetPaymentInfo fills lsPayName by reference, and that name is used in the abort
                // messages below.
                eShop5POS.MODEL.t_rm_payflow pays = _frmMain.bindingPayFlow.Current as eShop5POS.MODEL.t_rm_payflow;
                RetailGlobal.Bll.GetPaymentInfo(pays.pay_way.ToUpper(), ref lsPayName, ref ldExRage);

                #region 判断删除付款的条件
                //1、a）如果当前选择的付款明细为SHP领用券，则直接提示：领用券付款信息不允许删除，如果信息只有此付款信息可点击直接退出
                if (pays.pay_way.ToUpper() == "SHP" && pays.memo == "领用券")
                {
                    this.ShowMessage("领用券付款信息不允许删除，如果信息只有此付款信息可点击直接退出");
                    return;
                }
                #endregion

                #region 订金
                // DJF lines with this exact memo are refused. A DJF line with any other memo can
                // reach the cake-order branch further down.
                if (pays.pay_way.ToUpper() == "DJF" && pays.memo == "订金付款")
                {
                    this.ShowMessage("订金流水状态已经更新，不允许取消付款");
                    return;
                }
                #endregion

                // Stored-value payment: a dialog undoes the charge on the card before the line is
                // removed.
                if (pays.pay_way.ToUpper() == "SAV")
                {
                    // The memo is split on '#'. For "x#3", productType becomes 3. With any other
                    // part count it stays -1. With two parts and a non-numeric second part,
                    // TryParse sets it to 0.
                    string[] savflag = pays.memo.Split('#');
                    int productType = -1;
                    if (savflag.Length == 2)
                    {
                        int.TryParse(savflag[1], out productType);
                    }

                    decimal plPayAmt = 0;
                    // A label text that does not parse leaves plPayAmt at 0, which takes the
                    // non-negative branch. When the total is negative, the dialog gets the amount
                    // negated, so -20 is passed as 20.
                    decimal.TryParse(this.pl_lbBTotalAmt_val, out plPayAmt);
                    FrmPaySavCardNew frmSavCard;

                    if (plPayAmt < 0)
                    {
                        frmSavCard = new FrmPaySavCardNew(SavPayState.PayCancel, (-pays.pay_amount), pays.pay_card, pays, _frmMain._listSaleFlow, (0 - pays.pay_amount), productType, this._frmMain, false);
                    }
                    else
                    {
                        frmSavCard = new FrmPaySavCardNew(SavPayState.PayCancel, (pays.pay_amount), pays.pay_card, pays, _frmMain._listSaleFlow, pays.pay_amount, productType, this._frmMain, false);
                    }

                    this._frmMain._needSpecial = false;
                    frmSavCard.ShowDialog();
                    // A SavCardAmt of 0 after the dialog closes counts as not undone: a message is
                    // shown and the line stays.
                    if (frmSavCard.SavCardAmt == 0)
                    {
                        ShowMessage(string.Format(Language.GetString("0077"), lsPayName));
                        return;
                    }
                }
                //代金券
                else if (RetailGlobal.IsCertUse && pays.pay_way.ToUpper() == "SHP")
                {
                    // 退优惠券回线上
                    if (pays.memo.Contains("线上优惠券") && !string.IsNullOrEmpty(pays.pay_card))
                    {
                        if (RetailGlobal.IsConnectonServer)
                        {
                            try
                            {
                                // The result and any message are written to the SHP log first. A
                                // non-empty msg then aborts and keeps the line. A false result
                                // with an empty msg does not abort.
                                if (pays != null && !string.IsNullOrEmpty(pays.memo) && pays.memo.IndexOf("线上优惠券") != -1)
                                {
                                    string msg = string.Empty;
                                    bool b = false;
                                    string[] shpmemo = pays.memo.Split('|');
                                    // With at least three '|' parts the code comes from the third,
                                    // otherwise from the second. A memo with no '|' throws here,
                                    // and the catch below logs and shows that and keeps the line.
                                    string promocode = shpmemo.Length > 2 ? shpmemo[2] : shpmemo[1];
                                    //退券
                                    b = Commen.WeChatStoreHelper.RefundDiscountVoucher(pays.card_id, promocode, this._frmMain.ReturnSrcFlowNo, ref msg);


                                    Gfunc.WriteSHPLog(true, string.Format("退优惠券到线上时{0}！单号：{1}，劵号：{2}。{3}", b ? "成功" : "失败", Gfunc.GetFlowNo(), pays.pay_card, msg));

                                    if (msg != string.Empty)
                                    {
                                        MessageBox.Show("线上优惠券退券未成功,失败信息：" + msg, RetailGlobal.AppTitle);
                                        return;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception is logged and shown, and the line is kept. With no
                                // server connection the online coupon is not returned at all.
                                Gfunc.WriteSHPLog(true, string.Format("退优惠券到线上时失败，请检查网络连接。单号：{0}。异常：{1}", Gfunc.GetFlowNo(), ex.StackTrace));
                                MessageBox.Show("线上优惠券退券未成功,请检查网络连接！", RetailGlobal.AppTitle);
                                return;
                            }
                        }

                    }
                    else if (!string.IsNullOrEmpty(pays.pay_card))
                    {
                        //更新本地的代金券流水信息
                        string sheetNo = Gfunc.GetFlowNo();
                        // Rolls back the certificate usage record for the current flow number and
                        // this card number.
                        RetailGlobal.ServerBll.UpdateGiftInfoRoball(sheetNo, pays.pay_card);

                        if (RetailGlobal.IsCertUse)
                        {
                            // Looks up the certificate's type code so the per-type use count kept
                            // on the main form can be lowered.
                            t_rm_gift_certificate shpGift = RetailGlobal.ServerBll.GetGiftInfo(pays.pay_card);//根据代金券编号获取当前代金券类型
                            if (shpGift != null)
                            {
                                string certCode = shpGift.cert_code;//代金券类型
                                if (!string.IsNullOrEmpty(certCode) && this._frmMain.certUseNum.ContainsKey(certCode))
                                {
                                    //使用数量减一
                                    if (this._frmMain.certUseNum[certCode] > 0)
                                    {
                                        this._frmMain.certUseNum[certCode] = this._frmMain.certUseNum[certCode] - 1;
                                    }
                                    //已使用量
                                    if (this._frmMain.certUseNum[certCode] <= 0)
                                    {
                                        //释放
                                        this._frmMain.certUseNum = new Dictionary<string, int>();
                                    }
                                }
                            }
                        }
                    }

                }
                #region 判断是否有会员优惠积分信息
                else if (pays.pay_way.ToUpper() == "VIP")
                {
                    //是否是储值会员
                    DataTable typedt = RetailGlobal.ServerBll.GetVipTypeInfo(this._frmMain.VipInfo.card_type);
                    string isSavMems = "0";
                    if (typedt.Rows.Count > 0)
                    {
                        isSavMems = typedt.Rows[0]["multiaccamt_flag"].ToString().Trim();
                    }
                    // The multi-account dialog is used only for a multi-account type when the sale
                    // is not a return. Return sales always use FrmPayScore.
                    if (isSavMems == "1" && _frmMain.CurSaleWay != PosSaleWay.Return)
                    {
                        FrmPayScoreMulti frmscrot = new FrmPayScoreMulti(_frmMain.VipInfo, pays.pay_amount, _frmMain.CurSaleWay, false);
                        this._frmMain._needSpecial = false;
                        DialogResult drslt = frmscrot.ShowDialog();
                        if (drslt == DialogResult.Cancel)
                        {
                            // Cancelling the dialog keeps the line. On success, the dialog's
                            // _decNum is added to VipInfo.dec_num.
                            _msgString = string.Format(Language.GetString("#0077"), lsPayName);
                            ShowMessage(_msgString);
                            return;
                        }
                        this._frmMain.VipInfo.dec_num += frmscrot._decNum;
                    }
                    else
                    {
                        //判断退款的操作类型是积分还是余额
                        FrmPayScore frmscrot = new FrmPayScore(_frmMain.VipInfo, pays.pay_amount, _frmMain.CurSaleWay, false);
                        this._frmMain._needSpecial = false;
                        DialogResult drslt = frmscrot.ShowDialog();
                        if (drslt == DialogResult.Cancel)
                        {
                            _msgString = string.Format(Language.GetString("#0077"), lsPayName);
                            ShowMessage(_msgString);
                            return;
                        }
                        this._frmMain.VipInfo.dec_num += frmscrot._decNum;
                    }
                }
                #endregion

                else if (pays.pay_way.ToUpper() == "DJF" && this._frmMain.IsCRD == true)
                {
                    DialogResult dr = MessageBox.Show("该小票属于蛋糕订货单，取消订金付款后该订货单与本次交易无关，可再次引入。是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.Yes)
                    {
                        return;
                    }

                    this._frmMain.IsCRD = false;
                    this._frmMain.crdOrderAmt = 0;
                    this._frmMain.IsDJNoItem = true;

                }

                // For Kezhi payment codes, every Kezhi line is removed, not just the selected one.
                // All other codes remove only the current row.
                if (KzMemberFactory.EnableNewPayKeZhi && KzMemberFactory.IsKezhiPay(pays.pay_way.ToUpper()))
                {
                    if (KzMemberFactory.KezhiFunc(_frmMain, this, "客至取消"))
                    {
                        // The amounts are summed for the log. For example, lines of 10 and 5 give
                        // money 15 and a memo listing "10[code];5[code];" after the prefix.
                        var lst = _frmMain._listPayFlow.FindAll(r => KzMemberFactory.IsKezhiPay(r.pay_way.ToUpper()));
                        if (lst != null && lst.Count > 0)
                        {
                            decimal _money = 0;
                            string strMemo = "取消客至付款:";
                            lst.ForEach(s =>
                            {
                                _money += s.pay_amount;
                                strMemo += s.pay_amount + "[" + s.pay_way + "];";
                            });
                            // Lines are removed from the list itself. The binding source is then
                            // re-pointed and reset so the grid shows the shorter list.
                            _frmMain._listPayFlow.RemoveAll(r => KzMemberFactory.IsKezhiPay(r.pay_way.ToUpper()));

                            string sheetNo = Gfunc.GetFlowNo(true);
                            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                                {
                                    sheetNo = sheetNo,
                                    operType = "KZ",
                                    money = _money,
                                    strMemo = strMemo,
                                    operId = RetailGlobal.CashierNo,
                                    itemNo = "",
                                    salePrice = 0,
                                    isGenFlowNo = true
                                });
                            KzMemberFactory.InitKezhiPaying();
                            _frmMain.bindingPayFlow.DataSource = _frmMain._listPayFlow;
                            _frmMain.bindingPayFlow.ResetBindings(false);
                            GvPayFlow.DataSource = _frmMain.bindingPayFlow;
                            GvPayFlow.Refresh();
                        }
                    }
                }
                else
                {
                    _frmMain.bindingPayFlow.RemoveCurrent();
                    GvPayFlow.Refresh();
                }
                // Totals are recalculated from the payment lines left after the removal, and then
                // the pay screen is redrawn.
                this._frmMain.SetTotalAmt();
                this.RefreshPayScreen();

                // Stored-value cancels get an extra retail log entry on top of the general
                // operation log below.
                if (pays.pay_way.ToUpper() == "SAV")
                {
                    RetailGlobal.Bll.WriteRetailLogOther(pays.pay_way.ToUpper(), pays.pay_amount, "取消付款", RetailGlobal.CashierNo, pays.pay_card, 0, false);
                }

                string str = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                {
                    sheetNo = str,
                    operType = pays.pay_way.ToUpper(),
                    money = pays.pay_amount,
                    strMemo = "开始修改断电保护数据",
                    operId = RetailGlobal.CashierNo,
                    itemNo = pays.pay_card,
                    salePrice = 0,
                    isGenFlowNo = false
                });
                // 修改断电保护数据 
                RetailGlobal.Bll.ModifyTempPayRow(this._frmMain._listPayFlow, str);
                // The amount shown is the balance minus the paid total, both read before the
                // removal, plus the removed amount. For example, 100 - 80 + 30 gives 50.
                ShowMessage(string.Format(Language.GetString("#0137"),
                    (inpayamt - totalPayedAmt + pays.pay_amount).ToString(RetailGlobal.PosSaleAmtPoint)));
                return;
            }
            else
            {
                // falsh starts as the cashier number and is passed by reference to the grant
                // check. The value that comes back is the operator id recorded in the ALD logs and
                // the system log.
                string lsMsg = string.Empty;
                string falsh = RetailGlobal.CashierNo;
                if (!Gfunc.PosCheckGrant(ref falsh, PosGrant.DeleteAll, ref lsMsg))
                {
                    this.ShowMessage(lsMsg);
                    return;
                }
                // The default button is the second one (No), so pressing Enter by accident does
                // not cancel the sale.
                if (MessageBox.Show("是否确认整单取消本次销售？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                // 整单取消的时候，打印小票
                if (Gfunc.GetLocalSysParam("pos", "print_cancel_all", "0", RetailGlobal.InitFile) == "1")
                {
                    // 断电保护和立即打印都是执行
                    if (!RetailGlobal.IsPrintAtOnce)
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);

                        // 打印表头
                        if (!this._frmMain._bIsPrintTitle)
                        {
                            RetailGlobal.PosPrinter.HeaderEmptyLine();
                        }
                        this._frmMain.PrintHeader();
                        // 打印商品明细、付款明细 
                        this._frmMain.PrintSaleItem(this._frmMain._listSaleFlow);
                        this._frmMain.PrintPayInfo(this._frmMain._listPayFlow, this._frmMain._listSaleFlow, false, false);
                    }
                    this._frmMain.PrintOut(Language.GetString("#0226") + RetailGlobal.CashierNo, false);

                    // 打印表尾 
                    this._frmMain.PrintFooter(false);

                    RetailGlobal.PosPrinter.ClosePrinter();
                }
                // One ALD log per sale row, with money equal to price times quantity. For example,
                // 3.50 × 2 gives 7.00.
                foreach (t_rm_saleflow salerow in this._frmMain.bindingSaleFlow)
                {
                    string sheetNo = Gfunc.GetFlowNo(true);
                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                    {
                        sheetNo = sheetNo,
                        operType = "ALD",
                        money = salerow.sale_price * salerow.sale_qnty,
                        strMemo = "",
                        operId = falsh,
                        itemNo = salerow.item_no,
                        salePrice = salerow.sale_price,
                        isGenFlowNo = true
                    });

                }

                string sOperStr = Language.GetString("#0140") + falsh;
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, sOperStr, sOperStr, 1);
                this._frmMain._posState = PosOpState.CHG;
                // 立即打印时,整单取消，重新打印小票单据
                if (RetailGlobal.IsPrintAtOnce && RetailGlobal.IsAdvancePrintTitle && !this._frmMain._bIsPrintTitle)
                {
                    RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                    RetailGlobal.PosPrinter.PrintCut();
                    // 打印表头
                    this._frmMain.PrintTitle(true);
                    this._frmMain._bIsPrintTitle = true;
                }
                // Temporary data is deleted before the sale state on the main form is reset.
                RetailGlobal.Bll.DeleteTempData();
                this._frmMain.ResetSaleState();

                this.ShowMessage(Language.GetString("#0160"));

                #region 物料计费WriteLog
                string sheetNo1 = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                {
                    sheetNo = sheetNo1,
                    operType = "TOT",
                    money = 0,
                    strMemo = "退出结算",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });
                #endregion

                // 双屏显示 
                ViceController.ViceManager Vicecontroller = ViceController.ViceManager.GetViceManager();
                // The customer display always gets a VIP data object. Its fields are set to empty
                // strings only when a VIP sale is active.
                ViceController.VipData Clearinfo = new ViceController.VipData();
                if (this._frmMain._vipSaleState && this._frmMain.VipInfo != null)
                {
                    Clearinfo.VipId = "";
                    Clearinfo.VipName = "";
                    Clearinfo.VipAcc = "";
                }

                Vicecontroller.SendVipData(Clearinfo);

                if (RetailGlobal.GiftTempStr != "")
                {
                    string giftNo = "";
                    // The comma list is turned into quoted values for the delete. For example,
                    // "A,B" becomes "'A','B'". The global list is then cleared so it is not
                    // reused.
                    string[] gift = RetailGlobal.GiftTempStr.Split(',');
                    foreach (string giftStr in gift)
                        giftNo += (giftNo != "" ? "," : "") + "'" + giftStr + "'";
                    RetailGlobal.ServerBll.DeleteGiftCertNo(giftNo);
                    #region 物料计费WriteLog
                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                    {
                        sheetNo = sheetNo1,
                        operType = "TOT",
                        money = 0,
                        strMemo = "删除赠送礼券：" + giftNo,
                        operId = RetailGlobal.CashierNo,
                        itemNo = "",
                        salePrice = 0,
                        isGenFlowNo = false
                    });
                    #endregion
                    RetailGlobal.GiftTempStr = "";
                }
                // Clears the global certificate numbers and their dataset so the next sale starts
                // without them.
                if (RetailGlobal.GiftCertNos != "")
                {
                    RetailGlobal.GiftCertNos = "";
                    RetailGlobal.GiftDS = null;
                }
                this.Close();
            }
        }

        private void ReturnAmtToSav()
        {
        }

        private void ReturnAmtToOCT()
        {

        }

        private void ReturnAmtToEKT()
        {

        }

        private void SetMornitorLog(string recordNo, int operOrder, string operDesc, int costTime, string operTime)
        {
        }

        /// <summary>
        /// Cleanup on close: it ends the customer-display pay session in dual-display mode, stops
        /// the background thread and the timers, resets _frmsale on the main form, and logs scan
        /// text longer than 40 characters before clearing it.
        /// </summary>
        private void FrmPay_FormClosed(object sender, EventArgs e)
        {
            if (RetailGlobal.IsDoubleModule)
            {
                ViceController.ViceManager.GetViceManager().EndPay();
            }

            if (this._isSaleOver && this._frmMain != null && this._frmMain._listSaleFlow != null)
            {
                //取消监控提醒功能
                List<string> lstWarningID = new List<string>();
            }
            // The thread is aborted and the field set to null so that a later close does not touch
            // it again.
            if (_backGroundThread != null)
            {
                ThreadState state = _backGroundThread.ThreadState;
                _backGroundThread.Abort();
                _backGroundThread = null;
            }
            _tmScan.Enabled = false;
            _tmScan.Close();
            _frmMain._frmsale = 0;
            timersale.Enabled = false;
            // Scan text of up to 40 characters is dropped without being logged. Anything longer is
            // written to the error log and then cleared.
            if (ScanText != null && ScanText.Length > 40)
            {
                Gfunc.WriteErrorLog("FrmPay.ScanText:" + ScanText);
                ScanText = string.Empty;
            }
        }



        //关于零钱包。
        //1、优惠推广功能需要使用零钱包，因此需要支持零钱包显示和支付。
        //2、优惠推广功能零钱包给顾客退零钱，可以退到储值卡中储存或者支付款中使用。
        private bool VipSmallManage(bool isSav, decimal needPay)
        {
            // Without a VIP or with an empty card id, nothing is added and the result is false.
            if (this._frmMain.VipInfo == null) return false;
            if (string.IsNullOrEmpty(this._frmMain.VipInfo.card_id))
                return false;
            decimal vipSmallAmtAvailable = 0;	//零钱可用总额
            decimal payAmt = 0;

            vipSmallAmtAvailable = 0;
            if (isSav)//存储值卡
            {
                // In deposit mode an amount of zero or less adds no line and returns false.
                if (needPay <= 0)
                {
                    return false;
                }
                string s = "零钱包存卡:" + needPay.ToString("0.00") + "元";
                decimal totalSav = vipSmallAmtAvailable + needPay;

                #region 生成一行付款流水
                if (needPay > 0)
                {
                    eShop5POS.MODEL.t_rm_payflow p = new eShop5POS.MODEL.t_rm_payflow();
                    p.pay_way = "LEV";
                    p.pay_name = "零钱包存卡";
                    p.coin_no = FrmPayNew.COIN_RMB;
                    p.coin_rate = 1;
                    //零钱包不需要按照人民币计价
                    p.sale_amount = this.TotalAmt;
                    p.pay_amount = needPay;
                    p.convert_amt = needPay;
                    p.sell_way = Convert.ToChar(this._frmMain.CurSaleWay);
                    p.card_no = "";
                    p.card_id = this._frmMain.VipInfo != null ? SIString.TryStr(this._frmMain.VipInfo.card_id).Trim() : string.Empty;
                    p.vip_no = this._frmMain.VipInfo != null ? SIString.TryStr(this._frmMain.VipInfo.card_id).Trim() : string.Empty;
                    p.oper_id = RetailGlobal.CashierNo;
                    p.oper_date = System.DateTime.Now;
                    // When no salesperson is set, "9999" is recorded as the sale man.
                    p.sale_man = SIString.TryStr(RetailGlobal.SaleMan).Trim() != string.Empty ? SIString.TryStr(RetailGlobal.SaleMan).Trim() : "9999";
                    // flow_id continues the 1-based sequence of the binding source. With 3 lines
                    // already present, the new line gets 4.
                    p.flow_id = this._frmMain.bindingPayFlow.Count + 1;
                    this._frmMain.bindingPayFlow.Add(p);
                }
                #endregion
            }
            else//零钱包支付
            {
                if (vipSmallAmtAvailable > 0)
                {
                    if (vipSmallAmtAvailable >= needPay)
                    {
                        payAmt = needPay;
                        decimal remainShouldPay = vipSmallAmtAvailable - needPay;
                    }
                    else
                    {
                        payAmt = vipSmallAmtAvailable;
                    }
                }
                string s = "零钱包支付:" + payAmt.ToString("0.00") + "元";

                #region 生成一行付款流水
                if (payAmt > 0)
                {
                    eShop5POS.MODEL.t_rm_payflow p = new eShop5POS.MODEL.t_rm_payflow();
                    p.pay_way = this._frmMain.VipInfo.saving_flag == "1" ? "SAV" : "LEP";
                    p.pay_name = this._frmMain.VipInfo.saving_flag == "1" ? "充值卡" : "零钱包支付";
                    p.coin_no = FrmPayNew.COIN_RMB;
                    p.coin_rate = 1;
                    //零钱包不需要按照人民币计价
                    p.sale_amount = this.TotalAmt;
                    p.pay_amount = payAmt;
                    p.convert_amt = payAmt;
                    p.sell_way = Convert.ToChar(this._frmMain.CurSaleWay);
                    p.card_no = "";
                    p.card_id = this._frmMain.VipInfo != null ? SIString.TryStr(this._frmMain.VipInfo.card_id).Trim() : string.Empty;
                    p.vip_no = this._frmMain.VipInfo != null ? SIString.TryStr(this._frmMain.VipInfo.card_id).Trim() : string.Empty;
                    p.oper_id = RetailGlobal.CashierNo;
                    p.oper_date = System.DateTime.Now;
                    p.flow_id = this._frmMain.bindingPayFlow.Count + 1;
                    p.pay_card = this._frmMain.VipInfo.saving_flag == "1" ? this._frmMain.VipInfo != null ? SIString.TryStr(this._frmMain.VipInfo.card_id).Trim() : string.Empty : string.Empty;
                    p.memo = this._frmMain.VipInfo.saving_flag == "1" ? "储值卡付款" : string.Empty;
                    this._frmMain.bindingPayFlow.Add(p);
                }
                #endregion


            }

            // True is returned once the VIP checks pass, whether or not a payment line was added.
            return true;
        }

        private bool IsVipSamllPay(t_rm_vip_info vipinfo)
        {
            // A VIP with no card id, or one whose saving_flag is "1", is not offered the
            // small-change payment.
            if (string.IsNullOrEmpty(vipinfo.card_id) || vipinfo.saving_flag == "1")
            {
                return false;
            }
            decimal savAmt = 0;
            decimal payAmt = 0;
            decimal payAmtSml = 0;

            //前台实际应付为0，不用提示零钱包支付操作。
            payAmtSml = this._frmMain.BalancePayAmt * 100 % 100 / 100;
            if (payAmtSml <= 0)
            {
                return false;
            }

            savAmt = 0;
            if (savAmt <= 0)
            {
                return false;
            }

            string s = string.Format("您的零钱包中存有零钱[{0}]，\n[是(Y)]付零钱包全部零钱\n[否(N)]只付本单零钱\n[取消(Cancel)]取消零钱包付款！", savAmt.ToString("0.00"));


            DialogResult dlt = MessageBox.Show(s, RetailGlobal.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dlt == DialogResult.Yes || dlt == DialogResult.No)
            {
                if (dlt == DialogResult.Yes)
                {
                    //支付方零钱包足够
                    if (this._frmMain.BalancePayAmt < savAmt)
                    {
                        savAmt = this._frmMain.BalancePayAmt;
                    }
                }
                else if (dlt == DialogResult.No)
                {
                    //零钱包足够，但先支付零头
                    if (payAmtSml < savAmt)
                    {
                        savAmt = payAmtSml;
                    }
                }
                payAmt = savAmt;

                if (payAmt > 0)
                {
                    VipSmallManage(false, payAmt);
                    this.RefreshPayScreen();
                }
            }
            return true;
        }

        #region private bool IsSavSamllPay(t_rm_vip_info vipinfo)
        /// <summary>
        /// 储值卡支付功能
        /// </summary>
        /// <param name="vipinfo"></param>
        /// <returns></returns>
        private bool IsSavSamllPay(t_rm_vip_info vipinfo)
        {
            // Applies to stored-value VIPs only. A missing card id or a saving_flag of "0" returns
            // false.
            if (string.IsNullOrEmpty(vipinfo.card_id) || vipinfo.saving_flag == "0")
            {
                return false;
            }
            decimal savAmt = 0;
            decimal payAmt = 0;
            decimal payAmtSml = 0;

            //前台实际应付为0，不用提示零钱包支付操作。
            payAmtSml = this._frmMain.BalancePayAmt * 100;
            if (payAmtSml <= 0)
            {
                return false;
            }

            savAmt = 0;
            if (savAmt <= 0)
            {
                return false;
            }
            if (savAmt < payAmtSml)
            {
                return false;
            }

            string s = string.Format("您的储值卡余额[{0}]，\n[是(Y)]付本单零钱[{1}]\n[否(N)]取消零钱包付款！", savAmt.ToString("0.00"), payAmtSml.ToString("0.00"));


            DialogResult dlt = MessageBox.Show(s, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dlt == DialogResult.Yes)
            {
                //零钱包部分够支付
                if (payAmtSml < savAmt)
                {
                    //保留整零钱包
                    savAmt = payAmtSml;
                }

                payAmt = savAmt;

                if (payAmt > 0)
                {
                    VipSmallManage(false, payAmt);
                    this.RefreshPayScreen();
                }
            }
            return true;
        }
        #endregion

        private void CheckDbConnect()
        {
        }

        private bool CheckDbConnectCanChoose()
        {
            return true;
        }

        #region 威富通功能
        private void ProcWddPay()
        {
            // The isPoc flag stops the method from running again while it is already running. It
            // is cleared in finally so it resets even when an exception is thrown.
            if (!this.isPoc)
            {
                this.isPoc = true;

                try
                {
                }
                finally
                {
                    this.isPoc = false;
                }
            }
        }

        #endregion


        #endregion

        #region PRBLIC METHOD (用于接口的方法，不用单独的方法就不要对外提供方法，特别是修改数据的方法)
        #endregion

        #region Event
        /// <summary>
        /// Draws a 1-pixel rounded border with radius 10 in the panel's BorderColor, inset by one
        /// pixel so the edge stays inside the client area. Any drawing error is swallowed.
        /// </summary>
        private void PlExRoundBorder_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                PanelExt panelExt = sender as PanelExt;
                if (panelExt == null) return;
                Rectangle rect = panelExt.ClientRectangle;
                using (GraphicsPath path = GraphicsPathHelper.CreateRoundRect(rect.X + 1, rect.Y + 1, rect.Width - 1, rect.Height - 1, 10))
                {
                    using (Pen borderPen = new Pen(panelExt.BorderColor, 1))
                    {
                        e.Graphics.DrawPath(borderPen, path);
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Repaints the control after a resize so that paint handlers rebuild their rounded shapes
        /// for the new size.
        /// </summary>
        private void Control_Resize(object sender, EventArgs e)
        {
            Control c = sender as Control;
            if (c == null)
            {
                return;
            }

            c.Refresh();
        }

        /// <summary>
        /// Clips the control to a rectangle with all four corners rounded at radius 10. A new
        /// Region is built on every paint, so it always matches the current size.
        /// </summary>
        private void AllRound_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Control c = sender as Control;
                if (c == null)
                {
                    return;
                }
                using (GraphicsPath path = GraphicsPathHelper.CreatePath(c.ClientRectangle, 10, RoundStyle.All))
                {
                    c.Region = new Region(path);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rounds the form's own corners each time the form is painted.
        /// </summary>
        private void FrmPay_Paint(object sender, PaintEventArgs e)
        {
            SetFormRound();
        }

        private void SetFormRound()
        {
            try
            {
                using (GraphicsPath path = GraphicsPathHelper.CreatePath(this.ClientRectangle, 10, RoundStyle.All))
                {
                    this.Region = new Region(path);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the pressed image for the button's tag while the mouse is down. Buttons with an
        /// empty tag keep their look.
        /// </summary>
        private void btnNum_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonForPos btn = sender as ButtonForPos;
            if (btn == null) return;
            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == string.Empty) return;
            btn.Image = GetPicBoxImg(tag);
        }

        /// <summary>
        /// Clears the pressed image on mouse up. As on mouse down, buttons with an empty tag are
        /// left alone.
        /// </summary>
        private void btnNum_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonForPos btn = sender as ButtonForPos;
            if (btn == null) return;
            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == string.Empty) return;
            btn.Image = null;
        }

        /// <summary>
        /// Same pressed-image behaviour as btnNum_MouseDown, for the ButtonForPosNew button type.
        /// </summary>
        private void btnNewNum_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonForPosNew btn = sender as ButtonForPosNew;
            if (btn == null) return;
            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == string.Empty) return;
            btn.Image = GetPicBoxImg(tag);
        }

        /// <summary>
        /// Clears the image set on mouse down for ButtonForPosNew buttons that have a non-empty
        /// tag.
        /// </summary>
        private void btnNewNum_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonForPosNew btn = sender as ButtonForPosNew;
            if (btn == null) return;
            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == string.Empty) return;
            btn.Image = null;
        }
        #endregion
    }


    #endregion

}
