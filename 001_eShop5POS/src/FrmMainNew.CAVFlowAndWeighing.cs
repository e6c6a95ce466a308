/*
 * Handles cashier function keys on the main sale form. The longest routine settles a bill saved
 * earlier under a flow number. It loads that bill's saved sale and pay rows and borrows the bill's
 * counter, cashier, shift and terminal into the RetailGlobal session values while saving. It then
 * runs member-wallet, gift-voucher and points updates, and puts the cashier's own values back.
 * Other keys add an item chosen through a gift certificate, reset line prices to source or member
 * price, open member-card dialogs, look up class discounts and read weights. Reading a weight uses
 * the background worker, and the continuous-weighing key reads the scale display.
 */
namespace eShop5POS
{
    using eShop5POS.Commen;
    using eShop5POS.Common;
    using eShop5POS.MODEL;
    using Newtonsoft.Json;
    using EVMETOR.ESHOP5.Kezhi;
    using EVMETOR.MODEL;
    using EVMETOR.UnionPay;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO.Ports;
    using System.Linq;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Web.Services;
    using System.Windows.Forms;

    public partial class FrmMainNew : Form, IFrmMain
    {
        /// <summary>
        /// Settles a saved bill in the PLU or PAY state, and only when the current sale grid is
        /// empty. It asks for a flow number and refuses a number that GetCavFlowNo already
        /// resolves. It saves the bill from its temporary rows and applies the follow-up updates.
        /// Every exit after the session globals are overwritten calls RestoreSession.
        /// </summary>
        public void FunKeyCAVFlow()
        {
            this.ClearInput();
            // Any state other than PLU or PAY is refused. In those two states, a sale that already
            // has rows is refused, so a settled bill never mixes with items being rung up.
            if ((this._posState == PosOpState.PLU) || (this._posState == PosOpState.PAY))
            {
                if (this.bindingSaleFlow.Count > 0)
                {
                    this.ShowMessage(Language.GetString("#0183"));
                    return;
                }
            }
            else
            {
                this.ShowMessage(Language.GetString("#0184"));
                return;
            }
            // The dialog's FlowNo is copied into CavFlowNo before IsCancel is checked, so a
            // cancelled dialog still leaves its FlowNo in that field.
            FrmCAVQueryFlowNo queryForm = new FrmCAVQueryFlowNo();
            this._needSpecial = false;
            queryForm.ShowDialog();
            this.CavFlowNo = queryForm.FlowNo;
            if (queryForm.IsCancel)
            {
                this.ShowMessage(Language.GetString("#0087"));
                return;
            }
            if (this.CavFlowNo != "")
            {
                string sheetNo = "";
                // The flag passed to GetCavFlowNo is true only when PrintRdmNo and EnRandomNum are
                // both on.
                if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
                {
                    sheetNo = RetailGlobal.Bll.GetCavFlowNo(this.CavFlowNo, true);
                }
                else
                {
                    sheetNo = RetailGlobal.Bll.GetCavFlowNo(this.CavFlowNo, false);
                }
                // A non-empty result ends the flow with message #90003. This return comes before
                // any session value is changed, so it needs no RestoreSession.
                if (sheetNo != "")
                {
                    this.ShowMessage(Language.GetString("#90003"));
                    return;
                }
                // From here on the typed flow number serves as the sheet number for saving,
                // logging and UpdateCAVData.
                sheetNo = this.CavFlowNo;
                this.ResetSaleCursor();
                this.ResetPayCursor();
                // Both row lists are read by the same flow number. Only the pay rows are checked
                // for existence; an empty sale-row list is passed on to the save unchanged.
                List<t_rm_saleflow> cavTempSaleRow = RetailGlobal.Bll.GetCavTempSaleRow(this.CavFlowNo);
                List<t_rm_payflow> cavTempPayRow = RetailGlobal.Bll.GetCavTempPayRow(this.CavFlowNo);
                t_rm_payflow payrow = null;
                // These locals snapshot the cashier's session before the bill's values overwrite
                // it. RestoreSession captures them as a closure.
                string saleMan = RetailGlobal.SaleMan;
                string counterNo = RetailGlobal.CounterNo;
                string operId = RetailGlobal.CashierNo;
                string shiftNumber = RetailGlobal.ShiftNumber;
                string posId = RetailGlobal.PosId;
                // Puts the cashier's own session values back; each way out after they change calls it.
                void RestoreSession()
                {
                    RetailGlobal.SaleMan = saleMan;
                    RetailGlobal.CounterNo = counterNo;
                    RetailGlobal.CashierNo = operId;
                    RetailGlobal.ShiftNumber = shiftNumber;
                    RetailGlobal.PosId = posId;
                }
                // With no pay rows there is nothing to settle. The restore here is only a guard,
                // because nothing has been overwritten yet.
                if (cavTempPayRow.Count <= 0)
                {
                    MessageBox.Show("核销数据不存在，不能进行核销！", RetailGlobal.AppTitle);
                    RestoreSession();
                    return;
                }
                // The first pay row supplies the member card, salesman, counter, cashier, shift
                // and terminal for the whole bill. Its sale_amount is also the total the paid rows
                // must match.
                payrow = cavTempPayRow[0];
                // Member state changes only when the bill has a card. With a card that is not
                // found, _vipSaleState is set to false. With no card, both the flag and _vipInfo
                // keep whatever they held before.
                if (!string.IsNullOrEmpty(payrow.card_id))
                {
                    t_rm_vip_info vip = CommonMethod.GetVipInfo(payrow.card_id.Trim(), 0, RetailGlobal.VipdctType);
                    if (vip == null)
                    {
                        this._vipSaleState = false;
                    }
                    else
                    {
                        this._vipSaleState = true;
                        this._vipInfo = vip;
                    }
                }
                // The salesman is replaced only when the bill carries one. The other four session
                // values are always overwritten, so the save at the try block records the bill's
                // origin rather than the current terminal's.
                if (!string.IsNullOrEmpty(payrow.sale_man))
                {
                    RetailGlobal.SaleMan = payrow.sale_man;
                }
                RetailGlobal.CounterNo = payrow.counter_no;
                RetailGlobal.CashierNo = payrow.oper_id;
                RetailGlobal.ShiftNumber = payrow.shift_no;
                RetailGlobal.PosId = payrow.posid;
                // The pre-payment consistency check runs only outside study mode and when
                // SavPayBefore is on.
                if (!RetailGlobal.IsStudyFlag && RetailGlobal.SavPayBefore)
                {
                    string result = RetailGlobal.ServerBll.CheckSaveCard(this.CavFlowNo, cavTempPayRow);
                    // After this assignment _listPayFlow and cavTempPayRow are the same list
                    // object. Every later _listPayFlow.Clear() therefore also empties
                    // cavTempPayRow.
                    this._listPayFlow = cavTempPayRow;
                    decimal totalPayedAmt = this.GetTotalPayedAmt();
                    // A bill is treated as incomplete when the server check returns any text, or
                    // when the paid total differs from sale_amount. For example, sale_amount
                    // 100.00 with pay rows summing 80.00 takes this branch even when the check
                    // returned "".
                    if ((result != "") || (cavTempPayRow[0].sale_amount != totalPayedAmt))
                    {
                        LoggerModel Model = new LoggerModel();
                        Model.sheetNo = sheetNo;
                        Model.operType = "TOT";
                        Model.money = 0M;
                        Model.operId = RetailGlobal.CashierNo;
                        Model.strMemo = "该单付款数据存在残缺异常无法直接核销，需要重新付款进行核销！";
                        Model.itemNo = "";
                        Model.salePrice = 0M;
                        Model.isGenFlowNo = false;
                        RetailGlobal.OperLogger.WriteLog(Model);
                        // Button2 is the default, so pressing Enter picks No and cancels the
                        // settlement.
                        if (MessageBox.Show("该单付款数据存在残缺异常无法直接核销，需要重新付款进行核销（数据将以新单号补录）！\n" +
                                            "选“是”将确认核销此笔数据！\n选“否”将取消此操作！", RetailGlobal.AppTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // The saved items are reloaded as a live sale so the cashier can pay
                            // for them again. RetailGlobal.SaleMan and the other session globals
                            // are restored before returning.
                            this._listSaleFlow = cavTempSaleRow;
                            this.bindingSaleFlow.DataSource = cavTempSaleRow;
                            this.GvSaleFlow.DataSource = this.bindingSaleFlow;
                            // When the check text says payment may not have gone through, the
                            // saved pay rows are dropped so the cashier starts payment from zero.
                            // Otherwise the saved pay rows stay bound. Both paths get a fresh flow
                            // number via Gfunc.SetFlowNo.
                            if (result.Contains("可能未正确付款"))
                            {
                                this._listPayFlow.Clear();
                                this.bindingPayFlow.DataSource = this._listPayFlow;
                                this.ResetSaleState(true, false);
                                Gfunc.SetFlowNo();
                            }
                            else
                            {
                                this.bindingPayFlow.DataSource = this._listPayFlow;
                                this.ResetSaleState(true, false);
                                Gfunc.SetFlowNo();
                            }
                            // UpdateCAVData is called on this re-pay path too, so the saved
                            // temporary bill is closed even though the sale continues as a new
                            // one.
                            RetailGlobal.Bll.UpdateCAVData(sheetNo);
                            this.CavFlowNo = "";
                            RestoreSession();
                            return;
                        }
                        // On No the bill is abandoned with message #90003 and the lists are
                        // cleared. The cancel log is written after RestoreSession, so its operId
                        // is the current cashier, while the earlier log carried the bill's
                        // cashier.
                        this.ShowMessage(Language.GetString("#90003"));
                        this._listPayFlow.Clear();
                        this.bindingPayFlow.DataSource = this._listPayFlow;
                        this._listSaleFlow.Clear();
                        this.ResetSaleState(true, false);
                        this.CavFlowNo = "";
                        RestoreSession();
                        LoggerModel model2 = new LoggerModel();
                        model2.sheetNo = sheetNo;
                        model2.operType = "TOT";
                        model2.money = 0M;
                        model2.operId = RetailGlobal.CashierNo;
                        model2.strMemo = "核销操作取消！";
                        model2.itemNo = "";
                        model2.salePrice = 0M;
                        model2.isGenFlowNo = false;
                        RetailGlobal.OperLogger.WriteLog(model2);
                        return;
                    }
                }
                // If the save fails, the error is logged and shown. The steps below are skipped,
                // and the temporary data is not marked as settled.
                try
                {
                    // Every value is run through SIString.TryStr and trimmed before saving. The
                    // member record is passed only when _vipSaleState is true; otherwise null is
                    // passed.
                    RetailGlobal.Bll.SavePosBill(SIString.TryStr(sheetNo).Trim(), SIString.TryStr(RetailGlobal.StoreNo).Trim(), SIString.TryStr(RetailGlobal.CounterNo).Trim(), 
                        SIString.TryStr(RetailGlobal.SaleMan).Trim(), SIString.TryStr(RetailGlobal.ShiftNumber).Trim(), SIString.TryStr(RetailGlobal.PosId).Trim(), 
                        SIString.TryStr(RetailGlobal.CashierNo).Trim(), this._vipSaleState ? this.VipInfo : null, cavTempSaleRow, cavTempPayRow);
                    LoggerModel model3 = new LoggerModel();
                    model3.sheetNo = sheetNo;
                    model3.operType = "TOT";
                    model3.money = 0M;
                    model3.operId = RetailGlobal.CashierNo;
                    model3.strMemo = "保存核销数据成功";
                    model3.itemNo = "";
                    model3.salePrice = 0M;
                    model3.isGenFlowNo = false;
                    RetailGlobal.OperLogger.WriteLog(model3);
                }
                catch (Exception ex)
                {
                    this.ShowMessage("保存核销数据失败!");
                    LoggerModel model4 = new LoggerModel();
                    model4.sheetNo = sheetNo;
                    model4.operType = "TOT";
                    model4.money = 0M;
                    model4.operId = RetailGlobal.CashierNo;
                    model4.strMemo = "保存核销数据失败，" + ex.Message;
                    model4.itemNo = "";
                    model4.salePrice = 0M;
                    model4.isGenFlowNo = false;
                    RetailGlobal.OperLogger.WriteLog(model4);
                    this._listPayFlow.Clear();
                    this.bindingPayFlow.DataSource = this._listPayFlow;
                    this.ResetSaleState(true, false);
                    this.CavFlowNo = "";
                    RestoreSession();
                    return;
                }
                // The member small-change wallet is touched only when parameter pos_isvipsmallpay
                // is "1" and at least one pay row has sell_way 'A' or 'D'. Only LEV and LEP rows
                // are sent to the update.
                if ((RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1") && (cavTempPayRow.FindAll(a => (a.sell_way == 'A') || (a.sell_way == 'D')).Count != 0))
                {
                    List<t_rm_payflow> list3 = cavTempPayRow.FindAll(a => ((a.pay_way == "LEV") || (a.pay_way == "LEP")));
                    if (0 < list3.Count)
                    {
                        try
                        {
                            RetailGlobal.Bll.UpdateVipChangeAmt(list3);
                        }
                        catch (Exception exception2)
                        {
                            // A wallet update failure is written to the system log with the card
                            // and flow number and does not stop the settlement.
                            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "会员零钱包金额更新失败！", "更新会员零钱包金额时出错！当前更新会员[" + payrow.card_id + "],当前单号[" + payrow.flow_no + "]----" + exception2.Message, 2);
                        }
                    }
                }
                // Gift vouchers are updated only when certificates are enabled. This uses
                // the bill's saved pay rows.
                List<t_rm_payflow> list2 = cavTempPayRow.FindAll(a => a.pay_way == "SHP");
                if (list2.Count > 0)
                {
                    bool flag = false;
                    if (RetailGlobal.IsCertUse)
                    {
                        string vipNo = "";
                        if (this.VipInfo != null)
                        {
                            vipNo = this.VipInfo.card_id;
                        }
                        flag = RetailGlobal.Bll.UpdateGift(cavTempPayRow, vipNo);
                        if (flag)
                        {
                            // This log entry uses a number from Gfunc.GetFlowNo(false), not the
                            // settled sheet number.
                            string str = Gfunc.GetFlowNo(false);
                            LoggerModel model5 = new LoggerModel();
                            model5.sheetNo = str;
                            model5.operType = "TOT";
                            model5.money = 0M;
                            model5.operId = RetailGlobal.CashierNo;
                            model5.strMemo = "礼券状态更新";
                            model5.itemNo = "";
                            model5.salePrice = 0M;
                            model5.isGenFlowNo = false;
                            RetailGlobal.OperLogger.WriteLog(model5);
                        }
                    }
                }
                // The comma list is rewritten as quoted items before the status update. For
                // example "A1,B2" becomes "'A1','B2'". The global is then emptied so the same
                // certificates are not updated twice.
                if (RetailGlobal.GiftCertNos_Ter != "")
                {
                    string str2 = "";
                    foreach (string str3 in RetailGlobal.GiftCertNos_Ter.Split(','))
                    {
                        str2 = str2 + (str2 != "" ? "," : "") + "'" + str3 + "'";
                    }
                    RetailGlobal.ServerBll.UpdateGiftCertStatus(str2, "2");
                    RetailGlobal.GiftCertNos_Ter = "";
                }
                // Local points are recorded only for a member sale that GetIsVipPay does not
                // report as paid by the member. They use _vipCurPoint, and _vipCurVipPoint is then
                // set from the record's accCurKj.
                if (this._vipSaleState && !this.GetIsVipPay())
                {
                    RetailGlobal.Bll.InsertAccList(sheetNo, this._vipCurPoint, this.VipInfo);
                    this._vipCurVipPoint = this.VipInfo.accCurKj;
                    string str4 = Gfunc.GetFlowNo(false);
                    LoggerModel model6 = new LoggerModel();
                    model6.sheetNo = str4;
                    model6.operType = "TOT";
                    model6.money = 0M;
                    model6.operId = RetailGlobal.CashierNo;
                    model6.strMemo = "增加本地积分流水记录.";
                    model6.itemNo = "";
                    model6.salePrice = 0M;
                    model6.isGenFlowNo = false;
                    RetailGlobal.OperLogger.WriteLog(model6);
                }
                // The temporary data is closed only after the save and all follow-up updates. The
                // cashier's session is restored last, after the success message.
                RetailGlobal.Bll.UpdateCAVData(sheetNo);
                this._listPayFlow.Clear();
                this.bindingPayFlow.DataSource = this._listPayFlow;
                this._listSaleFlow.Clear();
                this.ResetSaleState(true, false);
                this.CavFlowNo = "";
                MessageBox.Show("核销成功！", RetailGlobal.AppTitle);
                RestoreSession();
            }
        }

        /// <summary>
        /// Adds one item chosen through a gift certificate to the current sale. This works only in
        /// Sale mode, with a server connection and with the SHP payment allowed. The item is priced
        /// at the certificate's price and tagged with the certificate number and Gift_type "1".
        /// </summary>
        public void LeadingCertifiCate()
        {
            t_rm_saleflow saleflow = null;
            t_rm_saleflow item = null;
            if (this.CurSaleWay != PosSaleWay.Sale)
            {
                this._needSpecial = false;
                MessageBox.Show("销售状态下才可使用", RetailGlobal.AppTitle);
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                this._needSpecial = false;
                MessageBox.Show("必须联网才可使用", RetailGlobal.AppTitle);
                return;
            }
            string msg = "";
            // IsPaymentAccFlag fills msg by reference, and that text is formatted into message
            // #00701 when SHP is refused.
            if (!RetailGlobal.Bll.IsPaymentAccFlag("SHP", ref msg))
            {
                this.ShowMessage(string.Format(Language.GetString("#00701"), msg));
                return;
            }
            // The member card number, or "" when no member is loaded, is passed to the certificate
            // dialog.
            string vipNo = (this._vipInfo != null) ? this._vipInfo.card_id : "";
            using (FrmGiftCertL frmGift = new FrmGiftCertL(vipNo, ""))
            {
                this._needSpecial = false;
                frmGift.ShowDialog();
                if (!string.IsNullOrEmpty(frmGift.selectItemNo))
                {
                    // A certificate number already present on any row of this sale is rejected, so
                    // each certificate can appear only once per bill.
                    saleflow = this._listSaleFlow.Find(row => row.giftcert_no == frmGift.giftNo);
                    if (saleflow != null)
                    {
                        this._needSpecial = false;
                        MessageBox.Show("领用券【" + frmGift.giftNo + "】不允许重复使用！", RetailGlobal.AppTitle);
                    }
                    else
                    {
                        item = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, frmGift.selectItemNo, 1M, RetailGlobal.PrtItemName.Equals("4"), "0");
                        if (item != null)
                        {
                            // sell_way 'A' marks the row as a certificate line.
                            // RecoverGoodsSalePrice later skips rows with Gift_type "1".
                            item.sell_way = 'A';
                            item.sale_price = frmGift.selectItemPrice;
                            item.sale_money = frmGift.selectItemPrice;
                            // The discount is the gap between source price and certificate price
                            // times quantity. The digit at index 1 of PosSaleAmtPointF sets the
                            // decimal places. For example source_price 10.00, sale_price 6.00 and
                            // sale_qnty 1 give pref_amt 4.00.
                            item.pref_amt = Math.Round((item.source_price - item.sale_price) * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            item.giftcert_no = frmGift.giftNo;
                            item.Gift_type = "1";
                            item.last_item_name = RetailGlobal.Bll.ItemNameFormat(item.item_no, item.item_name);
                            // An empty salesman defaults to "9999". The default is written back
                            // into the global, so later rows in the session inherit it.
                            if ((RetailGlobal.SaleMan == "") || (RetailGlobal.SaleMan == null))
                            {
                                RetailGlobal.SaleMan = "9999";
                            }
                            item.sale_man = RetailGlobal.SaleMan;
                            item.oper_date = DateTime.Now;
                            item.oper_id = RetailGlobal.CashierNo;
                            // flow_id is set to the row count plus one before the row is added, so
                            // it matches the row's one-based position.
                            item.flow_id = this.bindingSaleFlow.Count + 1;
                            // Items with stock_type "P" need batch data. A single batch is
                            // verified without a dialog; several batches open the picker. A failed
                            // verification or a non-OK dialog result leaves the sale unchanged.
                            if (item.stock_type == "P")
                            {
                                using (FrmItemBarCodeSelect select = new FrmItemBarCodeSelect(item, PosSaleWay.Sale, this._listSaleFlow, false))
                                {
                                    if (1 == select.GetBatchCount())
                                    {
                                        if (select.OneBatchVerification())
                                        {
                                            item.item_barcode = select._itemBarCode;
                                            item.produce_date = select._produceDate;
                                            item.valid_date = select._validDate;
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        this._needSpecial = false;
                                        if (select.ShowDialog() == DialogResult.OK)
                                        {
                                            item.item_barcode = select._itemBarCode;
                                            item.produce_date = select._produceDate;
                                            item.valid_date = select._validDate;
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                            // The stock check applies to non-batch items when IsNonStockAlert is
                            // on or IsNonStockSale is off. A failed check returns before the row
                            // is added.
                            if (((RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale) && (item.stock_type != "P")) && !this.CheckItemStockQtyKeyNum(1M, item, 0M))
                            {
                                return;
                            }
                            this.bindingSaleFlow.Add(item);
                            // For a combine_sta "8" item, GetSuitItems must succeed and suit_flag
                            // must be "Y" before components are added. Each component follows the
                            // parent row with the parent's sell_way, suit_flag "N" and
                            // parent_flowid linking back to it.
                            if ((item.combine_sta == "8") && this.GetSuitItems(item))
                            {
                                if ((item.suit_flag == "Y") && ((item.suit_items != null) && (item.suit_items.Count > 0)))
                                {
                                    foreach (t_rm_saleflow saleflow3 in item.suit_items)
                                    {
                                        saleflow3.sell_way = item.sell_way;
                                        saleflow3.suit_flag = "N";
                                        saleflow3.suit_item_no = item.item_no;
                                        saleflow3.parent_flowid = item.flow_id;
                                        // The flow id is set before the component is added, so it
                                        // equals the row's position.
                                        saleflow3.flow_id = this.bindingSaleFlow.Count + 1;
                                        this.bindingSaleFlow.Add(saleflow3);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets sale prices to the source price, or to the member price when RecoverVipPrice is
        /// on and a row has a card. With RecoverItemPrice on it acts on the selected row only;
        /// otherwise it acts on the whole bill and flags it. Certificate lines (Gift_type "1"),
        /// return lines ('B') and gift lines ('C') are never changed.
        /// </summary>
        public void RecoverGoodsSalePrice()
        {
            // Only the whole-bill mode sets _recoverGoodsSalePrice, so this message appears on a
            // second press only after a whole-bill reset.
            if (this._recoverGoodsSalePrice)
            {
                this.ShowMessage("当前单已开启恢复商品售价功能！");
            }
            else if (this._listSaleFlow.Count == 0)
            {
                this.ShowMessage("请先选择或录入商品后再开启此恢复商品售价功能！");
            }
            else if (this._curSaleWay == PosSaleWay.Return)
            {
                this.ShowMessage("恢复商品售价功能退货状态下不可用！");
            }
            else
            {
                this._needSpecial = false;
                // Single-row mode leaves _recoverGoodsSalePrice and the global certificate data
                // untouched.
                if (RetailGlobal.RecoverItemPrice)
                {
                    t_rm_saleflow current = this.bindingSaleFlow.Current as t_rm_saleflow;
                    if (current != null)
                    {
                        if ((current.Gift_type == "1") || (current.sell_way == 'B') || (current.sell_way == 'C'))
                        {
                            if (current.Gift_type == "1")
                            {
                                this.ShowMessage("当前商品使用领用券，不能恢复商品售价！");
                            }
                            else if (current.sell_way == 'B')
                            {
                                this.ShowMessage("当前商品是退货商品，不能恢复商品售价！");
                            }
                            else if (current.sell_way == 'C')
                            {
                                this.ShowMessage("当前商品是赠送商品，不能恢复商品售价！");
                            }
                        }
                        else
                        {
                            if (RetailGlobal.RecoverVipPrice)
                            {
                                if (MessageBox.Show("恢复商品售价功能将恢复当前选择商品售价为原价，如果录入会员信息则恢复为会员价，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    // A row with a card_id becomes a member-price row marked "pv".
                                    // For example source_price 12, vip_price 10 and sale_qnty 3
                                    // give sale_money 30 with a card and 36 without. Clearing
                                    // giftcert_no and giving a new empty CurPlan detach the row
                                    // from any certificate or promotion plan.
                                    current.spec_flag = string.IsNullOrEmpty(current.card_id) ? string.Empty : "pv";
                                    current.sale_price = string.IsNullOrEmpty(current.card_id) ? current.source_price : current.vip_price;
                                    current.sale_money = Math.Round(current.sale_price * current.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    current.source_money = Math.Round(current.source_price * current.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    current.giftcert_no = "";
                                    current.CurPlan = new t_rm_plan_master_extend();
                                }
                            }
                            else if (MessageBox.Show("恢复商品售价功能将恢复当前选择商品售价为原价，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                current.spec_flag = string.Empty;
                                current.sale_price = current.source_price;
                                current.sale_money = Math.Round(current.sale_price * current.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                current.source_money = Math.Round(current.source_price * current.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                current.giftcert_no = "";
                                current.CurPlan = new t_rm_plan_master_extend();
                            }
                            // The refresh, renumbering and total update run whether the cashier
                            // answered Yes or No. The grid position then moves to the last row.
                            this.bindingSaleFlow.ResetBindings(false);
                            this.bindingSaleFlow.Position = this.bindingSaleFlow.Count - 1;
                            this.ResetSaleFlowId();
                            this.GvSaleFlow.Refresh();
                            this.SetTotalAmt();
                        }
                    }
                    else
                    {
                        MessageBox.Show("请选择指定商品操作【恢复当前商品售价】！", RetailGlobal.AppTitle);
                    }
                }
                else if (RetailGlobal.RecoverVipPrice)
                {
                    if (MessageBox.Show("恢复商品售价功能将恢复此单所有商品售价为原价，如果录入会员信息则恢复为会员价，除买满类" +
                        "促销外，将不再参与任何如折扣等优惠，本单所正在使用折扣券等将自动取消，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Whole-bill mode also empties GiftCertNos and GiftDS, which drops
                        // certificates already in use on this bill. The count test below is always
                        // true here, because an empty sale was refused at the start.
                        this._recoverGoodsSalePrice = true;
                        RetailGlobal.GiftCertNos = "";
                        RetailGlobal.GiftDS = null;
                        if (this._listSaleFlow.Count > 0)
                        {
                            foreach (t_rm_saleflow saleflow in this._listSaleFlow)
                            {
                                if ((saleflow.Gift_type != "1") && (saleflow.sell_way != 'B') && (saleflow.sell_way != 'C'))
                                {
                                    saleflow.spec_flag = string.IsNullOrEmpty(saleflow.card_id) ? string.Empty : "pv";
                                    saleflow.sale_price = string.IsNullOrEmpty(saleflow.card_id) ? saleflow.source_price : saleflow.vip_price;
                                    saleflow.sale_money = Math.Round(saleflow.sale_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    saleflow.source_money = Math.Round(saleflow.source_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    saleflow.giftcert_no = "";
                                    saleflow.CurPlan = new t_rm_plan_master_extend();
                                }
                            }
                            this.bindingSaleFlow.ResetBindings(false);
                            this.bindingSaleFlow.Position = this.bindingSaleFlow.Count - 1;
                            this.ResetSaleFlowId();
                            this.GvSaleFlow.Refresh();
                            this.SetTotalAmt();
                        }
                    }
                }
                else if (MessageBox.Show("恢复商品售价功能将恢复此单所有商品售价为原价，除买满类促销外，" +
                    "将不再参与任何如折扣、会员价等优惠，本单所正在使用折扣券等将自动取消，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this._recoverGoodsSalePrice = true;
                    RetailGlobal.GiftCertNos = "";
                    RetailGlobal.GiftDS = null;
                    if (this._listSaleFlow.Count > 0)
                    {
                        foreach (t_rm_saleflow saleflow in this._listSaleFlow)
                        {
                            if (((saleflow.Gift_type != "1") && (saleflow.sell_way != 'B')) && (saleflow.sell_way != 'C'))
                            {
                                saleflow.spec_flag = string.Empty;
                                saleflow.sale_price = saleflow.source_price;
                                saleflow.sale_money = Math.Round(saleflow.sale_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                saleflow.source_money = Math.Round(saleflow.source_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                saleflow.giftcert_no = "";
                                saleflow.CurPlan = new t_rm_plan_master_extend();
                            }
                        }
                        this.bindingSaleFlow.ResetBindings(false);
                        this.bindingSaleFlow.Position = this.bindingSaleFlow.Count - 1;
                        this.ResetSaleFlowId();
                        this.GvSaleFlow.Refresh();
                        this.SetTotalAmt();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the card-making dialog only when PosCheckGrant allows the MakeCard right.
        /// cashierNo goes in by reference, starting from the logged-in cashier.
        /// </summary>
        private void SaveCardMake()
        {
            string cashierNo = RetailGlobal.CashierNo;
            string message = "";
            if (Gfunc.PosCheckGrant(ref cashierNo, PosGrant.MakeCard, ref message))
            {
                FrmMakeVipCard card = new FrmMakeVipCard(false);
                this._needSpecial = false;
                card.ShowDialog();
            }
        }

        /// <summary>
        /// Shows residual_amt from the member record already loaded on the form; no fresh query is
        /// made here. This is refused when IsConnectonServer is false or no member card is loaded.
        /// </summary>
        private void BalanceQuery()
        {
            if (RetailGlobal.IsConnectonServer)
            {
                if ((this.VipInfo == null) || string.IsNullOrEmpty(this.VipInfo.card_id))
                {
                    this._needSpecial = false;
                    MessageBox.Show("请先输入会员", RetailGlobal.AppTitle);
                }
                else
                {
                    this._needSpecial = false;
                    MessageBox.Show("当前会员卡余额:" + this.VipInfo.residual_amt, RetailGlobal.AppTitle);
                }
            }
            else
            {
                this._needSpecial = false;
                MessageBox.Show("断网情况下不允许查询会员余额", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Opens the member card change dialog. It is guarded by the same MakeCard grant used for
        /// card making.
        /// </summary>
        private void ChangeCard()
        {
            string cashierNo = RetailGlobal.CashierNo;
            string message = "";
            if (Gfunc.PosCheckGrant(ref cashierNo, PosGrant.MakeCard, ref message))
            {
                FrmVipChange change = new FrmVipChange();
                this._needSpecial = false;
                change.ShowDialog();
            }
        }

        /// <summary>
        /// Looks up the member type's discount for a class and falls back to defaultDiscount when
        /// the lookup returns a negative value. A stored discount of 0 counts as found and is
        /// returned.
        /// </summary>
        private decimal GetClsDiscount(decimal defaultDiscount, string clsNo)
        {
            decimal discount = this.GetClsDiscount(this.VipTypeClsDiscount, clsNo);
            if (discount >= 0M)
            {
                return discount;
            }
            return defaultDiscount;
        }

        /// <summary>
        /// Searches for the class number, then for ever shorter prefixes made by dropping two
        /// characters at a time. For "010203" it tries "010203", then "0102", then "01". Having
        /// found nothing at two characters or fewer, it returns -1.
        /// </summary>
        private decimal GetClsDiscount(List<t_rm_vip_cls_discount> lstClsDis, string clsNo)
        {
            if (lstClsDis.Exists(x => x.cls_no == clsNo))
            {
                t_rm_vip_cls_discount discount = lstClsDis.Find(x => x.cls_no == clsNo);
                if (discount != null)
                {
                    return discount.discount;
                }
            }
            // The exact code is always checked first, so a two-character class such as "01" is
            // still matched before -1 is returned.
            if (clsNo.Length <= 2)
            {
                return -1M;
            }
            string str = clsNo.Substring(0, clsNo.Length - 2);
            return this.GetClsDiscount(lstClsDis, str);
        }

        /// <summary>
        /// Starts one weight read for the selected weighed row (measure_type "1"). This key is
        /// refused when continuous weighing is on, outside PLU state, outside Sale or Return, or
        /// when the sale is empty.
        /// </summary>
        private void FunKeyWGT()
        {
            if (RetailGlobal.IsContinue)
            {
                this._needSpecial = false;
                MessageBox.Show("已经启用连续取重功能，此功能键无效！", RetailGlobal.AppTitle);
            }
            else if ((this._posState != PosOpState.PLU) || ((this._curSaleWay != PosSaleWay.Sale) && (this._curSaleWay != PosSaleWay.Return)))
            {
                this.ShowMessage(Language.GetString("#0022"));
            }
            else if (this.bindingSaleFlow.Count == 0)
            {
                this.ShowMessage(Language.GetString("#0053"));
            }
            else
            {
                t_rm_saleflow current = this.bindingSaleFlow.Current as t_rm_saleflow;
                if (current == null)
                {
                    this._needSpecial = false;
                    MessageBox.Show("未选中商品记录！", RetailGlobal.AppTitle);
                }
                else if (current.measure_type != "1")
                {
                    this._needSpecial = false;
                    MessageBox.Show("非计重商品，无法获取重量！", RetailGlobal.AppTitle);
                }
                else
                {
                    try
                    {
                        // A new read starts only when the worker is idle and miscontince is true.
                        // Otherwise the key press does nothing. The reading is applied in
                        // worker_RunWorkerCompleted.
                        if (!this.worker.IsBusy && this.miscontince)
                        {
                            this.worker.RunWorkerAsync();
                        }
                    }
                    catch (Exception e)
                    {
                        this._needSpecial = false;
                        MessageBox.Show("数量无效！" + e.Message, RetailGlobal.AppTitle);
                    }
                }
            }
        }

        /// <summary>
        /// Handles continuous weighing. It finds the weighed row whose quantity equals the weight
        /// just taken off the scale, then removes that row's weight and money from the running
        /// totals.
        /// </summary>
        public void FunKeyContiueWGT()
        {
            if (!RetailGlobal.IsContinue)
            {
                this._needSpecial = false;
                MessageBox.Show("未启用连续取重功能，此功能键无效！", RetailGlobal.AppTitle);
            }
            else if ((this._listSaleFlow != null) && (this._listSaleFlow.Count > 0))
            {
                // The label text includes the unit held in its Tag, which is stripped before
                // parsing the current weight.
                string str = SIString.TryStr(this.lblWeight.Tag);
                decimal num = SIString.TryDec(this.lblWeight.Text.Replace(str, ""));
                // An unchanged reading means nothing was removed from the scale yet.
                if (num == this._totalWeight)
                {
                    this.ShowMessage("请先取下的商品再使用<连称>功能");
                    return;
                }
                // The removed weight is the stored total minus the current reading. For example a
                // total of 1.50 and a reading of 0.80 give 0.70.
                decimal num2 = this._totalWeight - num;
                foreach (t_rm_saleflow saleflow in this._listSaleFlow)
                {
                    // Only the first weighed row with exactly that quantity and not yet flagged
                    // IsContiue matches. The flag stops the same row from being deducted twice,
                    // and any rounding gap makes the match fail.
                    if (((saleflow.measure_type == "1") && (saleflow.sale_qnty == num2)) && !saleflow.IsContiue)
                    {
                        this._totalWeight -= saleflow.sale_qnty;
                        this._totalAmt -= saleflow.sale_money;
                        saleflow.IsContiue = true;
                        this.ShowMessage("请继续称重");
                        return;
                    }
                }
                this.ShowMessage("<连称>失败，请重新按<连称>键");
            }
        }

        /// <summary>
        /// Gates FunKeyWGT. worker_RunWorkerCompleted assigns the same field when a read times out.
        /// </summary>
        public bool Iscontince
        {
            get
            {
                return this.miscontince;
            }
            set
            {
                this.miscontince = value;
            }
        }

        /// <summary>
        /// Runs on the worker thread and puts the weight into e.Result as a string. When
        /// IsDisplayWgt is on, the weight comes from the weight label without its unit. Otherwise
        /// BalanceFatory.GetData reads the scale, and a failed read leaves e.Result null.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (BalanceFatory.IsDisplayWgt)
                {
                    string s = this.lblWeight.Text;
                    string str2 = SIString.TryStr(this.lblWeight.Tag);
                    decimal num = SIString.TryDec(s.Replace(str2, ""));
                    e.Result = num.ToString();
                }
                else
                {
                    string err = string.Empty;
                    decimal num2 = new decimal(0);
                    if (BalanceFatory.GetData(BalanceFatory.Balance, ref num2, ref err))
                    {
                        e.Result = num2.ToString();
                    }
                }
            }
            catch (Exception)
            {
                // Any exception yields "0.00". The completion handler treats that as non-positive
                // and shows its invalid-quantity message.
                e.Result = "0.00";
            }
        }

        /// <summary>
        /// Applies the weight read by worker_DoWork to the row selected when the read finishes.
        /// Results for a row that is not weighed are ignored.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            t_rm_saleflow current = this.bindingSaleFlow.Current as t_rm_saleflow;
            if ((current != null) && (current.measure_type == "1"))
            {
                if ((e.Result == null) && ((current != null) && (current.measure_type != "1")))
                {
                    this.miscontince = false;
                    this._needSpecial = false;
                    this.miscontince = MessageBox.Show("超时，未取到数据!", RetailGlobal.AppTitle) == DialogResult.OK;
                }
                // A null result, left by a failed GetData call, matches no branch, so the row is
                // not changed.
                if ((e.Result != null) && (current.measure_type == "1"))
                {
                    decimal d = new decimal(0);
                    d = Convert.ToDecimal(e.Result);
                    if (d > 0M)
                    {
                        // The digit at index 1 of PosSaleNumPointF sets the quantity's decimal
                        // places, and PosSaleAmtPointF sets the money's. For example a reading of
                        // 0.456 with "F2" becomes 0.46, and at price 20.00 the money is 9.20.
                        current.sale_qnty = Math.Round(d, Convert.ToInt32(RetailGlobal.PosSaleNumPointF.Substring(1, 1)));
                        current.sale_money = Math.Round(current.sale_qnty * current.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        this.SaleQtyAddInPLU(this._listSaleFlow, current, current.sale_qnty, null);
                        this.bindingSaleFlow.ResetBindings(false);
                        this.ResetSaleFlowData();
                        Thread.Sleep(100);
                        this.SetTotalAmt();
                        this.GvSaleFlow.Refresh();
                        this.ClearInput();
                        if (RetailGlobal.IsDoubleModule)
                        {
                            this.SendSellDataToViceOrEndSell();
                        }
                        // The updated sale is written to the temporary store after the totals are
                        // refreshed and after the second display is updated when IsDoubleModule is
                        // on.
                        RetailGlobal.Bll.SaveTempSaleRow(this._listSaleFlow);
                        this.ClearInput();
                    }
                    else
                    {
                        this._needSpecial = false;
                        MessageBox.Show("数量无效！", RetailGlobal.AppTitle);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the cash drawer outside a sale. The operation is logged as "OPD" under a flow
        /// number from Gfunc.GetFlowNo(true) with isGenFlowNo true, then also written to the system
        /// log before the drawer opens.
        /// </summary>
        public void FunKeyOPD()
        {
            string flowNo = Gfunc.GetFlowNo(true);
            LoggerModel Model = new LoggerModel();
            Model.sheetNo = flowNo;
            Model.operType = "OPD";
            Model.money = 0M;
            Model.operId = RetailGlobal.CashierNo;
            Model.strMemo = "";
            Model.itemNo = "";
            Model.salePrice = 0M;
            Model.isGenFlowNo = true;
            RetailGlobal.OperLogger.WriteLog(Model);

            string msg = Language.GetString("#0175");
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "开钱箱", "开钱箱", 1);
            this.OpenCashbox();
            this.ShowMessage(msg);
            this.ClearInput();
        }
    }
}
