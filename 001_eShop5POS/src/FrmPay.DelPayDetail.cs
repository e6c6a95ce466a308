/*
 * Removes one payment line from the current sale's pay list, or cancels the whole sale when the
 * list is empty. It also holds the pay form's close-time cleanup, the helpers that add
 * small-change wallet lines, and the paint and press handlers for rounded panels and number
 * buttons. Removing a line first runs a chain of early-return guards, then a refund or confirm
 * step for that pay way. It then takes the line out of `_frmMain.bindingPayFlow` or
 * `_frmMain._listPayFlow`, recomputes totals, logs the change and rewrites the temp pay rows.
 * Canceling the whole sale needs a grant and a confirmation, may print a cancel slip, logs each
 * sale line, resets the sale and closes the form. The pay list, VIP info and sale state all live
 * on `_frmMain`, so this form reads and changes the sale form's state directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Diagnostics;
using Newtonsoft.Json;
using eShop5POS.Common;
using eShop5POS.MODEL;
using eShop5POS.WebServicePosInfo;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using EvmetorPayCore;
using EvmetorWxpayCore;
using PubWShopForm;
using ICSharpCode.SharpZipLib.Zip;
using EVMETOR.Common;
using ViceController;
using eShop5POS.Commen;
using t_rm_gift_certificate = eShop5POS.WebServicePosInfo.t_rm_gift_certificate;



namespace eShop5POS
{
    public partial class FrmPay : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {

        /// <summary>
        /// 删除付款明细
        /// </summary>
        private void DelPayDetail()
        {
            // Delivery repayment blocks both branches, so neither a single line nor the whole sale
            // can be canceled here.
            if (_frmMain.IsCustSend)
            {
                ShowMessage("外送回款时不允许取消！");
                return;
            }
            // With at least one pay line, only the current line is removed. With none, the else
            // branch cancels the whole sale.
            if (_frmMain.bindingPayFlow.Count > 0)
            {
                if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                {
                    // These checks scan every line in `_listPayFlow`, not just the selected one.
                    // If any line of these pay ways exists, no line can be removed. Each refusal
                    // clears `_needSpecial` before returning.
                    if (_frmMain._listPayFlow.Exists(a=>a.pay_way=="YZF"))
                     {
                        _frmMain._needSpecial = false;
                         MessageBox.Show("本单已存在翼支付付款，不可以取消！", RetailGlobal.AppTitle);
                         return;
                     }
                }
                if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                {
                    if (_frmMain._listPayFlow.Exists(a => a.pay_way == "WXF"))
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在微信付款，不可以取消！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                {
                    if (_frmMain._listPayFlow.Exists(a => a.pay_way == "ZFB"))
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在支付宝付款，不可以取消！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                {
                    // Any one of the four scan-pay codes is enough to refuse the cancel.
                    if (_frmMain._listPayFlow.Exists(a => a.pay_way == "SWX" || a.pay_way == "SPY" || a.pay_way == "SZF" || a.pay_way == "SUP"))
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在扫码付 付款，不可以取消！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                // GARVEDEX lines block the cancel only when GARVEDEXVipOpen is set.
                if (RetailGlobal.GARVEDEXVipOpen && _frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                {

                    if (_frmMain._listPayFlow.Exists(a => a.pay_way == "GARVEDEX"))
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在WMF券付款，不可以取消！", RetailGlobal.AppTitle);
                        return;
                    }
                }
                //客至判断是否可以取消付款
                if (KzMemberFactory.EnableNewPayKeZhi)
                    if (!KzMemberFactory.KezhiValidateCancel(_frmMain, "明细取消"))
                        return;

                _frmMain._needSpecial = false;

                // Both totals are captured before the line is removed, for the closing message.
                // For example, `BalancePayAmt` 100, paid 60 and a removed line of 20 gives 100 -
                // 60 + 20 = 60 in that message.
                decimal decTotalPayAmt = _frmMain.GetTotalPayedAmt();
                decimal decTotalAmt = _frmMain.BalancePayAmt;
                decimal decMulti = 1;
                string strPayWayName = "";

                // The line being removed is the one currently selected in the binding source
                // shared with the sale form.
                var flpay = _frmMain.bindingPayFlow.Current as t_rm_payflow;
                // The lookup fills the display name by ref. Only `strPayWayName` is used later,
                // for the cancel messages.
                RetailGlobal.Bll.GetPaymentInfo(flpay.pay_way.ToUpper(), ref strPayWayName, ref decMulti);

                // These two memo-tagged lines are refused outright, before any dialog or refund
                // runs.
                if (flpay.pay_way.ToUpper() == "SHP" && flpay.memo == "领用券")
                {
                    ShowMessage("领用券付款信息不允许删除，如果信息只有此付款信息可点击直接退出");
                    return;
                }
                if (flpay.pay_way.ToUpper() == "DJF" && flpay.memo == "订金付款")
                {
                    ShowMessage("订金流水状态已经更新，不允许取消付款");
                    return;
                }
                // A SAV line's memo may carry a config id after '#'. With exactly two parts the
                // second is parsed. With any other count the id stays -1.
                if (flpay.pay_way.ToUpper() == "SAV")
                {
                    string[] payArray;
                    payArray = flpay.memo.Split('#');
                    int savConfigId = -1;
                    if (payArray.Length == 2)
                    {
                        // `TryParse` writes 0 on failure, so a two-part memo with a non-numeric
                        // tail yields id 0 rather than -1.
                        int.TryParse(payArray[1], out savConfigId);
                    }
                    decimal decRetailTotalAmt = 0;
                    // A negative retail total (for example "-35.00") makes the dialog get the
                    // negated amount, so the card reversal runs in the opposite direction.
                    decimal.TryParse(pl_lbBTotalAmt_val, out decRetailTotalAmt);
                    FrmPaySavCard FrmPaySavCardDialog;
                    if (decRetailTotalAmt < 0)
                    {
                        FrmPaySavCardDialog = new FrmPaySavCard(SavPayState.PayCancel, -flpay.pay_amount, flpay.pay_card, flpay, _frmMain._listSaleFlow, -flpay.pay_amount, savConfigId, _frmMain, false);
                    }
                    else
                    {
                        FrmPaySavCardDialog = new FrmPaySavCard(SavPayState.PayCancel, flpay.pay_amount, flpay.pay_card, flpay, _frmMain._listSaleFlow, flpay.pay_amount, savConfigId, _frmMain, false);
                    }
                    _frmMain._needSpecial = false;
                    FrmPaySavCardDialog.ShowDialog();
                    // `SavCardAmt` of 0 after the dialog means no card reversal took place. The
                    // line is kept and the cancel message shows the pay way name.
                    if (FrmPaySavCardDialog.SavCardAmt == 0)
                    {
                        ShowMessage(string.Format(Language.GetString("0077"), strPayWayName));
                        return;
                    }
                }
                else if (RetailGlobal.IsCertUse && flpay.pay_way.ToUpper() == "SHP")
                {
                    // Online coupons are refunded to the online store before removal. This happens
                    // only when the line has a card and the server is reachable; otherwise the
                    // line is removed with no refund call.
                    if (flpay.memo.Contains("线上优惠券"))
                    {
                        if (!string.IsNullOrEmpty(flpay.pay_card))
                        {
                            if (RetailGlobal.IsConnectonServer)
                            {
                                try
                                {
                                    if (flpay != null && !string.IsNullOrEmpty(flpay.memo) && flpay.memo.IndexOf("线上优惠券") != -1)
                                    {
                                        string msg = string.Empty;
                                        bool flag = false;
                                        string[] mArry = flpay.memo.Split('|');
                                        // The card info is the third '|' field when it exists,
                                        // otherwise the second. A memo with no '|' throws here.
                                        // The catch below logs and shows that, and the line is
                                        // kept.
                                        string cardInfo = mArry.Length > 2 ? mArry[2] : mArry[1];
                                        // `ReturnSrcFlowNo` ties the refund to the source sale.
                                        // `msg` comes back by ref and is logged along with the
                                        // success flag.
                                        flag = WeChatStoreHelper.RefundDiscountVoucher(flpay.card_id, cardInfo, _frmMain.ReturnSrcFlowNo, ref msg);
                                        Gfunc.WriteSHPLog(true, string.Format("退优惠券到线上时{0}！单号：{1}，劵号：{2}。{3}", (flag ? "成功" : "失败"), Gfunc.GetFlowNo(), flpay.pay_card, msg));
                                        // Any text in `msg` is treated as a failure, even if
                                        // `flag` is true, and the line stays in the list.
                                        if (msg != string.Empty)
                                        {
                                            MessageBox.Show("线上优惠券退券未成功,失败信息：" + msg, RetailGlobal.AppTitle);
                                            return;
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    Gfunc.WriteSHPLog(true, string.Format("退优惠券到线上时失败，请检查网络连接。单号：{0}。异常：{1}", Gfunc.GetFlowNo(), e.StackTrace));
                                    MessageBox.Show("线上优惠券退券未成功,请检查网络连接！", RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Offline gift certificates are rolled back on the server under the
                        // current flow number, then the per-code use count on the sale form is
                        // lowered.
                        if (!string.IsNullOrEmpty(flpay.pay_card))
                        {
                            string flWoNo = Gfunc.GetFlowNo();
                            RetailGlobal.ServerBll.UpdateGiftInfoRoball(flWoNo, flpay.pay_card);

                            if (RetailGlobal.IsCertUse)
                            {
                                t_rm_gift_certificate giftInfo = RetailGlobal.ServerBll.GetGiftInfo(flpay.pay_card);
                                if (giftInfo != null)
                                {
                                    string temp = giftInfo.cert_code;
                                    // `certUseNum` counts how many times each certificate code is
                                    // used in this sale. The count is lowered by one but never
                                    // goes below zero.
                                    if (!string.IsNullOrEmpty(temp) && _frmMain.certUseNum.ContainsKey(temp))
                                    {
                                        if (_frmMain.certUseNum[temp] > 0)
                                        {
                                            _frmMain.certUseNum[temp]--;
                                        }
                                        // Once this code's count reaches zero, the whole
                                        // dictionary is replaced with an empty one, so counts kept
                                        // for other codes are dropped too.
                                        if (_frmMain.certUseNum[temp] <= 0)
                                        {
                                            _frmMain.certUseNum = new Dictionary<string, int>();
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                // Before a VIP line is removed, the points or account reversal runs through a
                // dialog. A Cancel there keeps the line.
                if (flpay.pay_way.ToUpper() == "VIP")
                {
                    DataTable dtVipType = RetailGlobal.ServerBll.GetVipTypeInfo(_frmMain.VipInfo.card_type);
                    string multiAccamtFlag = "0";
                    if (dtVipType.Rows.Count > 0)
                    {
                        // Only the first row of the VIP type table is read. If no row comes back,
                        // the flag stays "0" and the single-account dialog is used.
                        multiAccamtFlag = dtVipType.Rows[0]["multiaccamt_flag"].ToString().Trim();
                    }
                    // The multi-account dialog is used only for flag "1" outside a return sale.
                    // Returns always go through `FrmPayScore`.
                    if ((multiAccamtFlag == "1") && _frmMain.CurSaleWay != PosSaleWay.Return)    //如果是多账户付款
                    {
                        FrmPayScoreMulti FrmPayVipDialog = new FrmPayScoreMulti(_frmMain.VipInfo, flpay.pay_amount, _frmMain.CurSaleWay, false);
                        _frmMain._needSpecial = false;
                        DialogResult ret = FrmPayVipDialog.ShowDialog();
                        if (ret == DialogResult.Cancel)
                        {
                            _msgString = string.Format(Language.GetString("#0077"), strPayWayName);
                            ShowMessage(_msgString);
                            return;
                        }
                        // The amount the dialog reports is added back onto the member's `dec_num`,
                        // so later payments in this sale see the restored value.
                        _frmMain.VipInfo.dec_num += FrmPayVipDialog._decNum;
                    }
                    else
                    {
                        FrmPayScore FrmPayVipDialog = new FrmPayScore(_frmMain.VipInfo, flpay.pay_amount, _frmMain.CurSaleWay, false);
                        _frmMain._needSpecial = false;
                        DialogResult ret = FrmPayVipDialog.ShowDialog();
                        if (ret == DialogResult.Cancel)
                        {
                            _msgString = string.Format(Language.GetString("#0077"), strPayWayName);
                            ShowMessage(_msgString);
                            return;
                        }
                        _frmMain.VipInfo.dec_num += FrmPayVipDialog._decNum;
                    }
                }
                else if (flpay.pay_way.ToUpper() == "DJF")
                {
                    // For a cake order bill, removing the deposit line detaches the order after
                    // the cashier confirms. Any answer other than Yes keeps the line.
                    if (_frmMain.IsCRD)
                    {
                        DialogResult retCheck = MessageBox.Show("该小票属于蛋糕订货单，取消订金付款后该订货单与本次交易无关，可再次引入。是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (retCheck != DialogResult.Yes)
                        {
                            return;
                        }
                        // Clearing the order flags and amount lets the order be brought in again
                        // later. `IsDJNoItem` is set for the rest of this sale.
                        _frmMain.IsCRD = false;
                        _frmMain.crdOrderAmt = 0;
                        _frmMain.IsDJNoItem = true;
                    }
                }

                //客至会员
                if (KzMemberFactory.EnableNewPayKeZhi && KzMemberFactory.IsKezhiPay(flpay.pay_way.ToUpper()))
                {
                    // When `KezhiFunc` returns false, no line is removed, yet the totals, log and
                    // message steps below still run.
                    if (KzMemberFactory.KezhiFunc(_frmMain, this, "客至取消"))
                    {
                        #region Do客至退款
                        // One member-pay line being removed takes all member-pay lines with it.
                        // Their amounts are summed and their card ids are joined into one log
                        // memo.
                        var lst = _frmMain._listPayFlow.FindAll
                            (r => KzMemberFactory.IsKezhiPay(r.pay_way.ToUpper()));
                        if (lst != null && lst.Count > 0)
                        {
                            decimal _money = 0;
                            string strMemo = "取消客至付款:";
                            lst.ForEach(a =>
                            {
                                _money += a.pay_amount;
                                strMemo += a.card_id + ",";
                            });
                            // Lines are removed from the underlying list rather than through the
                            // binding source, so the binding is reset and the grid rebound
                            // afterwards.
                            _frmMain._listPayFlow.RemoveAll(r =>
                                KzMemberFactory.IsKezhiPay(r.pay_way.ToUpper()));

                            // `GetFlowNo(true)` is passed together with `isGenFlowNo` true. The
                            // closing log below uses `false` for both.
                            string sheetNo = Gfunc.GetFlowNo(true);
                            RetailGlobal.OperLogger.WriteLog(new LoggerModel()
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

                            //初始化
                            KzMemberFactory.InitKezhiPaying();

                            //重新绑定
                            _frmMain.bindingPayFlow.DataSource = _frmMain._listPayFlow;
                            // `ResetBindings(false)` tells bound controls that the list changed,
                            // because `RemoveAll` on the raw list raises no change events.
                            _frmMain.bindingPayFlow.ResetBindings(false);
                            GvPayFlow.DataSource = _frmMain.bindingPayFlow;
                            GvPayFlow.Refresh();
                        }
                        #endregion
                    }
                }
                else
                {
                    // For other pay ways only the selected line goes, through the binding source,
                    // which also updates the sale form's list.
                    _frmMain.bindingPayFlow.RemoveCurrent(); // 从绑定集合中移出当前付款方式
                    GvPayFlow.Refresh();
                }
                // Totals and the pay screen are recomputed after removal, so both show the reduced
                // paid amount.
                _frmMain.SetTotalAmt();
                RefreshPayScreen();
                // A stored-value card cancel gets an extra retail log entry with the card number.
                if (flpay.pay_way.ToUpper() == "SAV")
                {
                    RetailGlobal.Bll.WriteRetailLogOther(flpay.pay_way.ToUpper(), flpay.pay_amount, "取消付款", RetailGlobal.CashierNo, flpay.pay_card, 0, false);
                }

                //删除付款信息后，修改futurn 和断电保护数据
                string sheetNo2 = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    sheetNo = sheetNo2,
                    operType = flpay.pay_way.ToUpper(),
                    money = flpay.pay_amount,
                    strMemo = "开始修改断电保护数据",
                    operId = RetailGlobal.CashierNo,
                    itemNo = flpay.pay_card,
                    salePrice = 0,
                    isGenFlowNo = false
                });

                // The temp pay rows are rewritten from `_listPayFlow` after the removal, so a
                // restart restores the list without the removed line.
                RetailGlobal.Bll.ModifyTempPayRow(_frmMain._listPayFlow, sheetNo2);

                // The amount shown is the one traced above: the amount due before removal, less
                // what had been paid, plus the removed line.
                ShowMessage(string.Format(Language.GetString("#0137"), (decTotalAmt - decTotalPayAmt + flpay.pay_amount).ToString(RetailGlobal.PosSaleAmtPoint)));

            }
            else
            {
                // `strInputID` begins as the cashier number. The grant check can change it to
                // whoever authorized the cancel, and that id is used in the line logs and the
                // system log.
                string strToken = string.Empty;
                string strInputID = RetailGlobal.CashierNo;
                // On a failed grant, `strToken` holds the message shown to the cashier.
                if (!Gfunc.PosCheckGrant(ref strInputID, PosGrant.DeleteAll, ref strToken))
                {
                    ShowMessage(strToken);
                    return;
                }
                // The default button is No, so pressing Enter keeps the sale.
                if (MessageBox.Show("是否确认整单取消本次销售？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                //整单取消打印小票开关
                if (Gfunc.GetLocalSysParam("pos", "print_cancel_all", "0", RetailGlobal.InitFile) == "1")
                {
                    // When `IsPrintAtOnce` is off, the printer is opened here and the full header,
                    // items and payments are printed. When it is on, only the cancel line and
                    // footer are printed here.
                    if (!RetailGlobal.IsPrintAtOnce)
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        if (!_frmMain._bIsPrintTitle)
                        {
                            RetailGlobal.PosPrinter.HeaderEmptyLine();
                        }
                        _frmMain.PrintHeader();
                        _frmMain.PrintSaleItem(_frmMain._listSaleFlow);
                        _frmMain.PrintPayInfo(_frmMain._listPayFlow, _frmMain._listSaleFlow, false, false);
                    }
                    // The cancel slip ends with the localized cancel text and the cashier number,
                    // then the footer, and the printer is closed.
                    _frmMain.PrintOut(Language.GetString("#0226") + RetailGlobal.CashierNo, false);
                    _frmMain.PrintFooter(false);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
                // Each sale line is logged as canceled with amount price × quantity, for example 3
                // × 2.50 = 7.50. This runs before `DeleteTempData` and `ResetSaleState`.
                foreach (t_rm_saleflow saleitem in _frmMain.bindingSaleFlow)
                {
                    string flowNo = Gfunc.GetFlowNo(true);
                    RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                    {
                        sheetNo = flowNo,
                        operType = "ALD",
                        money = saleitem.sale_price * saleitem.sale_qnty,
                        strMemo = "",
                        operId = strInputID,
                        itemNo = saleitem.item_no,
                        salePrice = saleitem.sale_price,
                        isGenFlowNo = true
                    });
                }
                        
                string strMsg = Language.GetString("#0140") + strInputID;
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, strMsg, strMsg, 1);
                // The operation state is set before the temp data is deleted and the sale is
                // reset.
                _frmMain._posState = PosOpState.CHG;
                // With print-at-once and an advance title, a title not yet printed is printed now
                // after three blank lines and a cut, and the flag is set so it is not printed
                // twice.
                if (RetailGlobal.IsPrintAtOnce)
                {
                    if (RetailGlobal.IsAdvancePrintTitle
                        && _frmMain._bIsPrintTitle == false)
                    {
                        RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                        RetailGlobal.PosPrinter.PrintCut();
                        _frmMain.PrintTitle(true);
						_frmMain._bIsPrintTitle = true;
                    }
                }
                // Deleting the temp data removes what a restart would restore, so the canceled
                // sale cannot come back.
                RetailGlobal.Bll.DeleteTempData();
                _frmMain.ResetSaleState();
                ShowMessage(Language.GetString("#0160"));

                string sheetNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    sheetNo = sheetNo,
                    operType = "TOT",
                    money = 0,
                    strMemo = "退出结算",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });
                //双屏销售显示
                ViceManager vmanager = ViceManager.GetViceManager();
                // A fresh `VipData` is sent to the second screen in every case. The fields are set
                // to empty strings only when a member was on the sale.
                VipData vipData = new VipData();
                if (_frmMain._vipSaleState && _frmMain.VipInfo != null)
                {
                    vipData.VipId = "";
                    vipData.VipName = "";
                    vipData.VipAcc = "";
                }
                vmanager.SendVipData(vipData);

                // `GiftTempStr` holds comma-separated certificate numbers issued during this sale.
                // They are deleted on the server as one list.
                if (RetailGlobal.GiftTempStr != "")
                {
                    string delGiftCert = "";
                    foreach (string tt in RetailGlobal.GiftTempStr.Split(','))
                    {
                        // Each number is wrapped in single quotes with inner quotes doubled. For
                        // example, "A1,B'2" becomes 'A1','B''2'.
                        delGiftCert = delGiftCert + (delGiftCert != "" ? "," : "") + "'" + tt.Replace("'", "''") + "'";
                    }
                    RetailGlobal.ServerBll.DeleteGiftCertNo(delGiftCert);
                    RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                    {
                        sheetNo = sheetNo,
                        operType = "TOT",
                        money = 0,
                        strMemo = "删除赠送礼券：" + delGiftCert,
                        operId = RetailGlobal.CashierNo,
                        itemNo = "",
                        salePrice = 0,
                        isGenFlowNo = false
                    });
                    RetailGlobal.GiftTempStr = "";
                }
                // When `GiftCertNos` is cleared, the cached `GiftDS` data set is dropped with it.
                if (RetailGlobal.GiftCertNos != "")
                {
                    RetailGlobal.GiftCertNos = "";
                    RetailGlobal.GiftDS = null;
                }
                // Closing the form runs `FrmPay_FormClosed`, which stops the timers and the
                // background thread.
                this.Close();
            }
        }


        /// <summary>
        /// 退还储值卡零钱包余额
        /// </summary>
        private void ReturnAmtToSav()
        {

        }

        /// <summary>
        /// 退还储值卡零钱包余额
        /// </summary>
        private void ReturnAmtToOCT()
        {

        }

        /// <summary>
        /// 退还储值卡零钱包余额
        /// </summary>
        private void ReturnAmtToEKT()
        {
        }

        #region 金额交易日志记录

        private void SetMornitorLog(string recordNo, int operOrder, string operDesc, int costTime, string operTime)
        {

        }

        #endregion

        /// <summary>
        /// 销毁付款界面
        /// </summary>
        private void FrmPay_FormClosed(object sender, EventArgs e)
        {
            // 将双屏显示状态设定为销售界面
            if (RetailGlobal.IsDoubleModule)
            {
                // With a second screen, it is switched back out of pay mode.
                ViceManager FManager = ViceManager.GetViceManager();

                FManager.EndPay();
            }

            // The background thread is aborted and the field cleared, so a later close does not
            // touch it again.
            if (_backGroundThread != null)
            {
                _backGroundThread.Abort();
                _backGroundThread = null;
            }

            // The scan timer is disabled before it is closed, so no tick arrives during teardown.
            _tmScan.Enabled = false;
            _tmScan.Close();
            // Resetting `_frmsale` on the sale form marks that no pay form is open.
            _frmMain._frmsale = 0;
            // Mono's grid stays bound to the sale form's pay list after Dispose; the next pay form's removals would reach it.
            GvPayFlow.DataSource = null;
            timersale.Enabled = false;
            // Scan input longer than 40 characters is written to the error log and then cleared.
            if (ScanText != null && ScanText.Length > 40)
            {
                Gfunc.WriteErrorLog("FrmPay.ScanText:" + ScanText);
                ScanText = string.Empty;
            }
        }

        #region 付款操作
        /// <summary>
        /// 零钱包处理，比如存、小钱支付、替客户存零钱～
        /// </summary>
        /// <param name="isSav">false--表示是从零钱包出去、true--表示存到零钱包来</param>
        /// <param name="needPay">本单需要付款总额</param>
        /// <returns></returns>
        private bool VipSmallManage(bool isSav, decimal needPay)
        {
            // Without a member or a card id, no wallet line is added and false is returned.
            if (_frmMain.VipInfo == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(_frmMain.VipInfo.card_id))
            {
                return false;
            }
            decimal payAmt = 0;//本次付款额
            decimal vipOfAmt = 0;//会员消费付款部分
            decimal vipSavAmt = 0;//存零钱付款部分
            // 抹零支付零钱包逻辑
            vipSavAmt = 0;
            payAmt = 0;
            if (isSav)  //存零钱
            {
                // Depositing needs a positive amount. Zero or a negative amount returns false
                // without adding a line.
                if (needPay <= 0)
                {
                    return false;
                }
                string lqMsg = "零钱包存卡:" + needPay.ToString("0.00") + "元";
                payAmt = vipSavAmt + needPay;
                if (needPay > 0)  //替客户存零钱
                {
                    t_rm_payflow pay_flow = new t_rm_payflow();
                    pay_flow.pay_way = "LEV";
                    pay_flow.pay_name = "零钱包存卡";
                    pay_flow.coin_no = COIN_RMB;
                    pay_flow.coin_rate = 1;
                    pay_flow.sale_amount = this.TotalAmt;
                    pay_flow.pay_amount = needPay;
                    pay_flow.convert_amt = needPay;
                    pay_flow.sell_way = Convert.ToChar(this._frmMain.CurSaleWay);
                    pay_flow.card_no = "";
                    pay_flow.card_id = _frmMain.VipInfo != null ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    pay_flow.vip_no = _frmMain.VipInfo != null ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    pay_flow.oper_id = RetailGlobal.CashierNo;
                    pay_flow.oper_date = DateTime.Now;
                    // An empty or blank salesperson falls back to "9999".
                    pay_flow.sale_man = SIString.TryStr(RetailGlobal.SaleMan).Trim() != string.Empty ? SIString.TryStr(RetailGlobal.SaleMan).Trim() : "9999";
                    // `flow_id` continues the binding's numbering. With two lines present, the new
                    // one gets 3.
                    pay_flow.flow_id = _frmMain.bindingPayFlow.Count + 1;
                    _frmMain.bindingPayFlow.Add(pay_flow);
                }

            }
            else //零钱包支付
            {
                //优先支付零钱【抹零的部分使用零钱支付】
                //付款金额等于应付金额
                if (!(0 >= vipSavAmt))
                {
                    if (vipSavAmt >= needPay)
                    {
                        //零钱包余额大于本次应付
                        vipOfAmt = needPay;
                        //从零钱包支付部分
                        payAmt = vipSavAmt - needPay;
                    }
                    else
                    {
                        vipOfAmt = vipSavAmt;
                    }
                }
                string msg = "零钱包支付:" + vipOfAmt.ToString("0.00") + "元";

                // A wallet pay line is added only for a positive amount.
                if (vipOfAmt > 0)
                {
                    t_rm_payflow pay_flow = new t_rm_payflow();
                    // The member's `saving_flag` picks the line type. For "1", the line is a
                    // stored-value card line with the card id in `pay_card` and a memo. For any
                    // other value it is a wallet line with an empty `pay_card` and memo.
                    pay_flow.pay_way = _frmMain.VipInfo.saving_flag == "1" ? "SAV" : "LEP";
                    pay_flow.pay_name = _frmMain.VipInfo.saving_flag == "1" ? "充值卡" : "零钱包支付";
                    pay_flow.coin_no = COIN_RMB;
                    pay_flow.coin_rate = 1;
                    pay_flow.sale_amount = TotalAmt;
                    pay_flow.pay_amount = vipOfAmt;
                    pay_flow.convert_amt = vipOfAmt;
                    pay_flow.sell_way = Convert.ToChar(this._frmMain.CurSaleWay);
                    pay_flow.card_no = "";
                    pay_flow.card_id = _frmMain.VipInfo != null ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    pay_flow.vip_no = _frmMain.VipInfo != null ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    pay_flow.oper_id = RetailGlobal.CashierNo;
                    pay_flow.oper_date = DateTime.Now;
                    pay_flow.flow_id = _frmMain.bindingPayFlow.Count + 1;
                    pay_flow.pay_card = _frmMain.VipInfo.saving_flag == "1" ? _frmMain.VipInfo != null ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty : string.Empty;
                    pay_flow.memo = _frmMain.VipInfo.saving_flag == "1" ? "储值卡付款" : string.Empty;
                    _frmMain.bindingPayFlow.Add(pay_flow);
                }
            }
            return true;
        }

        /// <summary>
        /// 确认小钱支付
        /// </summary>
        /// <returns></returns>
        private bool IsVipSamllPay(EVMETOR.MODEL.t_rm_vip_info vipinfo)
        {
            // A card with `saving_flag` "1" is handled by `IsSavSamllPay` instead.
            if (string.IsNullOrEmpty(vipinfo.card_id) || vipinfo.saving_flag=="1")
            {
                return false;
            }
            decimal payAmt = 0;//本次支付额
            decimal vipSmallAmt = 0;//零钱包内余额总额
            decimal dynBalAmt = 0;//可支付零钱部分
            // The fractional part of the balance is taken. For example, 12.34 × 100 = 1234, % 100
            // = 34, / 100 = 0.34. A whole balance such as 12.00 gives 0 and returns false.
            dynBalAmt = this._frmMain.BalancePayAmt * 100 % 100 / 100;
            if (dynBalAmt <= 0)
            {
                return false;
            }
            vipSmallAmt = 0;
            if (vipSmallAmt <= 0)
            {
                return false;
            }
            string message = string.Format("您的零钱包中存有零钱[{0}]，\n[是(Y)]付零钱包全部零钱\n[否(N)]只付本单零钱\n[取消(Cancel)]取消零钱包付款！", vipSmallAmt.ToString("0.00"));
            DialogResult retPrompt = MessageBox.Show(message, RetailGlobal.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (retPrompt == System.Windows.Forms.DialogResult.Yes ||
                retPrompt == System.Windows.Forms.DialogResult.No)
            {
                if (retPrompt == System.Windows.Forms.DialogResult.Yes)
                {
                    if (this._frmMain.BalancePayAmt < vipSmallAmt)
                    {
                        vipSmallAmt = this._frmMain.BalancePayAmt;
                    }
                }
                else if (retPrompt == System.Windows.Forms.DialogResult.No)
                {
                    if (dynBalAmt < vipSmallAmt)
                    {
                        vipSmallAmt = dynBalAmt;
                    }
                }
                payAmt = vipSmallAmt;
                if (payAmt > 0)
                {
                    VipSmallManage(false, payAmt);
                    this.RefreshPayScreen();
                }
            }
            return true;
        }

        private bool IsSavSamllPay(EVMETOR.MODEL.t_rm_vip_info vipinfo)
        {
            // This is the stored-value counterpart of `IsVipSamllPay`. It applies only when
            // `saving_flag` is not "0".
            if (string.IsNullOrEmpty(vipinfo.card_id) || vipinfo.saving_flag=="0")
            {
                return false;
            }
            decimal payAmt = 0;//本次支付额
            decimal vipSmallAmt = 0;//零钱包内余额总额
            decimal dynBalAmt = 0;//可支付零钱部分
            //将余额转换为分为单位
            dynBalAmt = this._frmMain.BalancePayAmt * 100; 
            // A zero or negative balance returns false before any prompt.
            if (dynBalAmt <= 0)
            {
                return false;
            }
            vipSmallAmt = 0;
            if (vipSmallAmt <= 0)
            {
                return false;
            }
            if (vipSmallAmt < dynBalAmt)
            {
                return false;
            }
            string message = string.Format("您的储值卡余额[{0}]，\n[是(Y)]付本单零钱[{1}]\n[否(N)]取消零钱包付款！", vipSmallAmt.ToString("0.00"),dynBalAmt.ToString("0.00"));
            DialogResult retPrompt = MessageBox.Show(message, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (retPrompt == System.Windows.Forms.DialogResult.Yes)
            {
                if (dynBalAmt < vipSmallAmt)
                {
                    vipSmallAmt = dynBalAmt;
                }
                payAmt = vipSmallAmt;
                if (payAmt > 0)
                {
                    VipSmallManage(false, payAmt);
                    this.RefreshPayScreen();
                }
            }
            return true;
        }


        /// <summary>
        /// 检查数据库连接状态
        /// </summary>
        /// <returns></returns>
        private void CheckDbConnect()
        {
        }

        /// <summary>
        /// 检查数据库连接状态
        /// </summary>
        /// <returns></returns>
        private bool CheckDbConnectCanChoose()
        {
            return true;
        }

        #endregion



        /// <summary>
        /// 处理微店单的付款流水
        /// </summary>
        private void ProcWddPay()
        {
            #region 处理微店单
            if (!isPoc)
            {
                isPoc = true;
                try
                {
                }
                finally
                {
                    isPoc = false;
                }
            }
            #endregion
        }


        /// <summary>
        /// A rounded border with radius 10 is drawn one pixel inside the panel's client area, in
        /// its `BorderColor`. Any drawing exception is swallowed, so a bad size does not break the
        /// paint.
        /// </summary>
        private void PlExRoundBorder_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                PanelExt panel = sender as PanelExt;
                if (panel != null)
                {
                    Rectangle rec = panel.ClientRectangle;
                    // Width and height are reduced by 1 so the 1-pixel pen stays within the client
                    // area.
                    using (GraphicsPath path = GraphicsPathHelper.CreateRoundRect(rec.X + 1,
                        rec.Y + 1, rec.Width - 1, rec.Height - 1, 10))
                    {
                        using (Pen pen = new Pen(panel.BorderColor, 1))
                        {
                            e.Graphics.DrawPath(pen, path);
                        }
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Refreshing on resize makes the paint handlers rebuild their rounded shapes for the new
        /// size.
        /// </summary>
        private void Control_Resize(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                control.Refresh();
            }
        }


        /// <summary>
        /// The control's `Region` is set to a rounded rectangle. This clips the control itself
        /// rather than drawing a border.
        /// </summary>
        private void AllRound_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Control control = sender as Control;
                if (control != null)
                {
                    // The path is disposed after the `Region` is built from it.
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(control.ClientRectangle, 10, RoundStyle.All, false))
                    {
                        control.Region = new Region(path);
                    }
                }
            }
            catch { }
        }



        /// <summary>
        /// The form's rounded region is rebuilt on every paint, so it follows size changes.
        /// </summary>
        private void FrmPay_Paint(object sender, PaintEventArgs e)
        {
            SetFormRound();
        }

        /// <summary>
        /// 给整个窗口做圆角
        /// </summary>
        private void SetFormRound()
        {
            // A failure to build the path is ignored, and the form keeps its last region.
            try
            {
                using (GraphicsPath myPath = GraphicsPathHelper.CreatePath(this.ClientRectangle, 10, RoundStyle.All, false))
                {
                    this.Region = new Region(myPath);
                }
            }
            catch { }
        }

        /// <summary>
        /// While a tagged number button is held down, it shows a pressed image chosen by its tag.
        /// Buttons with no tag, or a tag of only whitespace, are left alone.
        /// </summary>
        private void btnNum_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonForPos btn = sender as ButtonForPos;
            if (btn == null)
            {
                return;
            }
            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == string.Empty)
            {
                return;
            }
            // The image comes from `GetPicBoxImg` using the trimmed tag.
            btn.Image = GetPicBoxImg(tag);
        }

        /// <summary>
        /// On release the pressed image is removed. The same tag check applies, so untagged buttons
        /// keep any image they had.
        /// </summary>
        private void btnNum_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonForPos btn = sender as ButtonForPos;
            if (btn == null)
            {
                return;
            }
            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == string.Empty)
            {
                return;
            }
            btn.Image = null;
        }
        /// <summary>
        /// These two handlers do the same press and release work for the `ButtonForPosNew` button
        /// type.
        /// </summary>
        private void btnNewNum_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonForPosNew btn = sender as ButtonForPosNew;
            if (btn == null)
            {
                return;
            }
            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == string.Empty)
            {
                return;
            }
            btn.Image = GetPicBoxImg(tag);
        }

        private void btnNewNum_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonForPosNew btn = sender as ButtonForPosNew;
            if (btn == null)
            {
                return;
            }
            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == string.Empty)
            {
                return;
            }
            btn.Image = null;
        }
    }
}
