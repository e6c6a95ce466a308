/*
 * Changes the quantity of one line in the open sale or return bill. It first checks the bill
 * state, then takes the new quantity from typed text, a number dialog or the scale display, and
 * checks it against range, permission, gift, coupon, whole-number, return-sheet and stock rules.
 * It then writes the quantity and money back to the line and adjusts promotions through
 * SaleQtyDecInPLU or SaleQtyAddInPLU. After that it can print the change at once, updates the
 * customer display, recalculates totals, saves the line list locally and logs the change. Both
 * overloads share form state: _inputText, GlobalNum, _defaultItemQnty, _msgString, _listSaleFlow
 * and bindingSaleFlow. The second overload also serves lines added by scanned code and moves the
 * grid to the matching item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.Device;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using Evmetor.Payments;
using ObneNex;
using System.Data.SqlClient;
namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        //记录当前是否会员单品，返回False时则显示会员单品，记录当前的输入栏最后一个码
        private void FunKeyNum(t_rm_saleflow saleflow)
        {
            // The cashier number is passed by ref to the permission check when the quantity is
            // lowered, so the grant call may replace it.
            string cashierNo = RetailGlobal.CashierNo;

            // 若内存无商品 则不能改数量
            if (_posState != PosOpState.PLU || !(_curSaleWay == PosSaleWay.Sale || _curSaleWay == PosSaleWay.Return))
            {
                // Quantity can only change while items are being entered (PLU state) in sale or
                // return mode; any other state stops here before a line is touched.
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                // An empty bill has no line to change, so the request ends here.
                ShowMessage(Language.GetString("#0053"));
                return;
            }

            decimal iSaleQnty = 0;
            // When no line is given, the line selected in the grid is used.
            if (saleflow == null)
                saleflow = bindingSaleFlow.Current as t_rm_saleflow;

            // The line's own quantity before the change. Later steps compare it with the new value
            // to get the delta, for example 5 to 3 gives a decrease of 2.
            decimal _iSaleQnty_Old = saleflow.sale_qnty;

            // Package detail lines (suit_flag "N") get their quantity only from their package
            // head, in the package step near the end, so they cannot be edited directly.
            if (saleflow.suit_flag == "N")
            {
                ShowMessage("套餐明细不允许修改数量");
                return;
            }
            #region 称重修改数量控制
            // Unless the setting allows it, weighed (measure_type "1") or fresh-barcode lines keep
            // the quantity they were weighed or scanned with.
            if (!RetailGlobal.IsScalQtyModify)
            {
                if (saleflow.measure_type == "1" || saleflow.IsFreshItem)
                {
                    ShowMessage("称重商品不能修改数量");
                    return;
                }
            }
            //当前秤台输入的值读取
            if (eShop5POS.Commen.BalanceFatory.IsDisplayWgt && saleflow.measure_type == "1")
            {
                // The weight is the label text with its unit text (held in the label Tag) removed.
                // A zero or unreadable weight stops the edit and asks for goods on the scale.
                string backendinfoStr = lblWeight.Text;
                string weightStr = SIString.TryStr(lblWeight.Tag);
                decimal wgtValue = SIString.TryDec(backendinfoStr.Replace(weightStr, ""));
                if (wgtValue <= 0)
                {
                    _needSpecial = false;
                    MessageBox.Show("请放置商品称重！", RetailGlobal.AppTitle);
                    return;
                }
                // Clearing IsInputNum makes the method skip the typed-number branch below, and the
                // weight is put into InputText.
                IsInputNum = false;
                InputText = wgtValue.ToString();
            }
            #endregion
            #region 判断是否为会员赠送商品
            // Only the part of spec_flag before the first '|' is compared. Lines marked this way
            // are member gift items and keep their quantity.
            if (saleflow.spec_flag.ToString().Trim() != "")
            {
                if (saleflow.spec_flag.ToString().Trim().Split('|')[0] == "vipzs") //勿修改此spec_flag的值
                {
                    ShowMessage("会员赠送商品不能修改数量");
                    return;
                }
            }
            #endregion

            #region 输入数量为零验证
            // A typed quantity of exactly zero is rejected at once. The message shows the upper
            // bound as MaxSaleQty minus 0.01, so a limit of 10000 shows 9999.99. The default item
            // quantity is also reset to 1.
            if (!String.IsNullOrEmpty(_inputText))
            {
                decimal qnty = 0;
                if (Decimal.TryParse(_inputText, out qnty))
                {
                    if (qnty == 0)
                    {
                        ShowMessage(String.Format(Language.GetString("#0090"), (RetailGlobal.MaxSaleQty - 0.01).ToString(RetailGlobal.PosSaleNumPoint)));
                        _defaultItemQnty = 1;
                        ClearInput();
                        return;
                    }
                }
            }
            #endregion

            // IsInputNum selects the typed-number path. Text that parses is used directly;
            // otherwise the number dialog asks for the quantity.
            if (IsInputNum)
            {
                decimal inputNum = 0;

                if (_inputText != "" && Decimal.TryParse(_inputText, out inputNum))
                {
                    // When decimals are barred for non-weighed goods, a typed value such as 2.5 is
                    // refused because 2.5 differs from its truncation 2.
                    if (RetailGlobal.IsNoInputDec && saleflow.measure_type != "1" && inputNum != (int)inputNum)
                    {
                        MessageBox.Show("非称重商品禁止输入小数数量", RetailGlobal.AppTitle);
                        return;
                    }
                    // A line under a "PS" promotion plan may carry a per-bill limit in parameter
                    // T2. Only the whole part of the input is compared, so with T2 = 5 an input of
                    // 5.8 passes (5 is not above 5) while 6 is refused.
                    if (saleflow.CurPlan != null && saleflow.CurPlan.PlanModel != null && saleflow.CurPlan.PlanModel.rule_no.Equals("PS"))
                    {
                        Dictionary<string, string> paramTal = saleflow.CurPlan.PlanModel.DicParm;
                        if (paramTal.ContainsKey("T2"))
                        {
                            decimal t2 = SIString.TryDec(paramTal["T2"]);
                            if (t2 > 0 && (int)inputNum > t2)
                            {
                                MessageBox.Show("[" + saleflow.item_no + "]商品，已执行直接特价促销方案，每单限量" + t2, RetailGlobal.AppTitle);
                                return;
                            }
                        }
                    }
                    // The accepted quantity is stored in GlobalNum, formatted with the
                    // sale-quantity format. It is read back as a decimal below.
                    GlobalNum = inputNum.ToString(RetailGlobal.PosSaleNumPoint);
                }
                else
                {
                    using (FrmNum frmNum = new FrmNum())
                    {
                        _needSpecial = false;

                        // Cancelling the dialog leaves the line unchanged.
                        DialogResult dlgRet = frmNum.ShowDialog();    //输入商品数量
                        if (dlgRet == DialogResult.Cancel) { return; }

                        // A dialog value outside the open range 0 to MaxSaleQty is refused only
                        // when negative quantities are disabled. With them enabled, the range
                        // check after this branch still applies.
                        if (!(frmNum.Num > 0 && frmNum.Num < (decimal)RetailGlobal.MaxSaleQty))
                        {
                            if (!RetailGlobal.EnableNegativeNumber)
                            {
                                ShowMessage(String.Format(Language.GetString("#0090"), (RetailGlobal.MaxSaleQty - 0.01).ToString(RetailGlobal.PosSaleNumPoint)));
                                _defaultItemQnty = 1;
                                ClearInput();
                                return;
                            }
                        }

                        // The dialog path repeats the decimal and "PS" T2 limit checks, because
                        // the typed-path checks above did not run for it.
                        if (RetailGlobal.IsNoInputDec && saleflow.measure_type != "1" && frmNum.Num != (int)frmNum.Num)
                        {
                            MessageBox.Show("非称重商品禁止输入小数数量", RetailGlobal.AppTitle);
                            return;
                        }
                        if (saleflow.CurPlan != null && saleflow.CurPlan.PlanModel != null && saleflow.CurPlan.PlanModel.rule_no.Equals("PS"))
                        {
                            Dictionary<string, string> paramTal = saleflow.CurPlan.PlanModel.DicParm;
                            if (paramTal.ContainsKey("T2"))
                            {
                                decimal t2 = SIString.TryDec(paramTal["T2"]);
                                if (t2 > 0 && (int)frmNum.Num > t2)
                                {
                                    MessageBox.Show("[" + saleflow.item_no + "]商品，已执行直接特价促销方案，每单限量" + t2, RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                        }
                        GlobalNum = frmNum.Num.ToString(RetailGlobal.PosSaleNumPoint);
                    }
                }
                // A value that fails to convert becomes 0, which the range checks below reject
                // unless negatives are allowed.
                iSaleQnty = Gfunc.TypeToDecimal(GlobalNum, 0);
                // A typed quantity on a fresh-barcode line clears its fresh flag and barcode type,
                // so afterwards the line is no longer treated as a fresh barcode item.
                if (saleflow.IsFreshItem && saleflow.BarcodeType != EnumBarcodeType.None)
                {
                    saleflow.IsFreshItem = false;
                    saleflow.BarcodeType = EnumBarcodeType.None;
                }
            }
            else if (RetailGlobal.IsScalQtyModify)
            {
                // When scale lines may be edited and no number was typed, the dialog supplies the
                // quantity.
                using (FrmNum frmNum = new FrmNum())
                {
                    _needSpecial = false;
                    DialogResult dlgRet = frmNum.ShowDialog();

                    if (dlgRet == DialogResult.Cancel) { return; }
                    if (!(frmNum.Num > 0 && frmNum.Num < (decimal)RetailGlobal.MaxSaleQty))
                    {
                        if (!RetailGlobal.EnableNegativeNumber)
                        {
                            ShowMessage(String.Format(Language.GetString("#0090"), (RetailGlobal.MaxSaleQty - 0.01).ToString(RetailGlobal.PosSaleNumPoint)));
                            _defaultItemQnty = 1;
                            ClearInput();
                            return;
                        }
                    }
                    GlobalNum = frmNum.Num.ToString(RetailGlobal.PosSaleNumPoint);
                }
                iSaleQnty = Gfunc.TypeToDecimal(GlobalNum, 0);
                // The money label previews the new quantity times the line price, prefixed by the
                // label's Tag text, for example 2 × 3.50 shows 7.00 with the default amount
                // format.
                lblMoney.Text = string.Format("{0}{1}", SIString.TryStr(lblMoney.Tag), (iSaleQnty * saleflow.sale_price).ToString(RetailGlobal.PosSaleAmtPoint));
            }
            else
            {
                // Otherwise the raw input text is converted; empty or non-numeric text gives 0.
                iSaleQnty = Gfunc.TypeToDecimal(_inputText, 0);
            }
            decimal iSaleQnty_Old = 0;
            if (RetailGlobal.EnableNegativeNumber)
            {
                // With negative quantities enabled, only the upper bound MaxSaleQty is enforced,
                // so -2 passes but MaxSaleQty itself does not.
                if (!((iSaleQnty > 0 || RetailGlobal.EnableNegativeNumber) && iSaleQnty < (decimal)RetailGlobal.MaxSaleQty))
                {
                    ShowMessage(String.Format(Language.GetString("#0090"), (RetailGlobal.MaxSaleQty - 0.01).ToString(RetailGlobal.PosSaleNumPoint)));
                    _defaultItemQnty = 1;
                    ClearInput();
                    return;
                }
            }
            else
            {
                // Without negatives the quantity must be strictly between 0 and MaxSaleQty.
                if (!(iSaleQnty > 0 && iSaleQnty < (decimal)RetailGlobal.MaxSaleQty))
                {
                    ShowMessage(String.Format(Language.GetString("#0090"), (RetailGlobal.MaxSaleQty - 0.01).ToString(RetailGlobal.PosSaleNumPoint)));
                    _defaultItemQnty = 1;
                    ClearInput();
                    return;
                }
            }
            // In cancel mode the value only becomes the default quantity for the next item, and
            // the current line is left as it was.
            if (_isCancel) { _defaultItemQnty = iSaleQnty; return; }
            // Lowering a quantity needs the decrease-quantity grant. On refusal, _msgString holds
            // the text to show.
            if (iSaleQnty < _iSaleQnty_Old && !Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DecSaleQnty, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            // A free gift line (price at or below zero, original price above zero, sell_way 'C')
            // keeps its quantity unless either gift-quantity setting permits the change.
            if (saleflow.sale_price <= 0 && saleflow.source_price > 0 && saleflow.sell_way == 'C' && !RetailGlobal.IsGiftNumModify && !RetailGlobal.IsGifitemNum)
            {
                ShowMessage(Language.GetString("#0097"));
                ClearInput();
                return;
            }
            // A line tied to a gift certificate number cannot change while no gift certificate
            // numbers are recorded globally.
            if (!String.IsNullOrEmpty(saleflow.giftcert_no.Trim()) && RetailGlobal.GiftCertNos == "")
            {
                ShowMessage("当前商品使用领用券不能更改数量！");
                return;
            }
            // SaleCount is used only to detect a fractional part. Convert.ToInt32 rounds, so 2.5
            // gives 2, the difference 0.5 is not zero and the quantity is refused.
            int SaleCount = Convert.ToInt32(iSaleQnty);

            //修改销售数量信息
            if (RetailGlobal.IsSaleNumFloat && (iSaleQnty - SaleCount) != 0 && saleflow.measure_type != "1")
            {
                ShowMessage(Language.GetString("#0093"));
                ClearInput();
                return;
            }
            // iSaleQnty_Old becomes the total quantity of this item across the bill's lines that
            // count here: priced lines, plus sell_way 'C' lines in sale mode. It feeds the
            // return-sheet limit and the stock check.
            foreach (t_rm_saleflow iFlow in _listSaleFlow)
            {
                if (iFlow.item_no == saleflow.item_no && (iFlow.sale_price > 0 || (_curSaleWay == PosSaleWay.Sale && iFlow.sell_way == 'C')))
                {
                    iSaleQnty_Old += iFlow.sale_qnty;
                }
            }

            // For returns against an original sheet, the original lines must be loaded, or the
            // edit stops and names the source flow number.
            if (saleflow.sell_way == 'B' || _curSaleWay == PosSaleWay.Return)  //卖场老系统可退货
            {
                if (_IsReturnBySheet)
                {
                    if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
                    {
                        ShowMessage(String.Format(Language.GetString("#0149"), this.ReturnSrcFlowNo));
                        return;
                    }
                    decimal returnQnty = 0;
                    decimal allowReturnQnty = 0;
                    string returnItemNo = "";
                    decimal real_qty = 0;
                    // returnQnty sums the original quantities of this item on the source sheet,
                    // and returnItemNo keeps the flow number of the last matching line for the
                    // server query.
                    foreach (t_rm_saleflow returnflow in _lstReturnFlow)
                    {
                        if (saleflow.item_no == returnflow.item_no)
                        {
                            returnQnty += returnflow.source_qnty;
                            returnItemNo = returnflow.flow_no;
                        }
                    }
                    if (returnItemNo.Trim() != "")
                    {
                        // The server table gives limit_qty and real_qty per item. Their
                        // difference, taken from the last matching row, is subtracted from what
                        // may be returned.
                        DataTable allowdt = RetailGlobal.ServerBll.GetYJCGoods(returnItemNo);
                        if (allowdt != null && allowdt.Rows.Count > 0)
                        {
                            foreach (DataRow dr in allowdt.Rows)
                            {
                                if (dr["item_no"].ToString().Trim() == saleflow.item_no)
                                {
                                    real_qty = Convert.ToDecimal(dr["limit_qty"]) - Convert.ToDecimal(dr["real_qty"]);
                                }
                            }
                        }
                    }
                    allowReturnQnty = iSaleQnty + iSaleQnty_Old - _iSaleQnty_Old;
                    if (allowReturnQnty > (returnQnty - real_qty))
                    {
                        // The message depends on whether the server reported any held quantity
                        // (real_qty not zero).
                        if (real_qty == 0)
                        {
                            ShowMessage(Language.GetString("#0148"));
                        }
                        else
                        {
                            ShowMessage("退货数量不能大于原单已销售且未被寄存的数量!");
                        }
                        ClearInput();
                        return;
                    }
                }
            }

            // Stock is checked only when a sale quantity goes up, and only if stock alerts are on
            // or selling without stock is off. The check gets the item total and the increase. A
            // failed check stops the edit only when selling without stock is off, and
            // customer-order flows skip it.
            if (_curSaleWay == PosSaleWay.Sale && iSaleQnty > _iSaleQnty_Old)
            {
                //iSaleQnty_Old修改为累加值
                if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                {
                    if (!this.IsOpenCusOrderFlow && !CheckItemStockQtyKeyNum(iSaleQnty_Old, saleflow, iSaleQnty - _iSaleQnty_Old) && !RetailGlobal.IsNonStockSale)
                    { return; }
                }

            }

            // From here the line is changed. Money is rounded to the digit taken from the amount
            // format, for example "F2" gives 2 places, so 3 × 1.333 becomes 4.00.
            saleflow.sale_qnty = iSaleQnty;
            //保持金额，防止金额的行显示金额发生变化
            saleflow.sale_money = Math.Round(saleflow.sale_qnty * saleflow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            saleflow.source_money = Math.Round(saleflow.source_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            // && binds tighter than ||, so this means (zero price and sell_way 'B') or Gift_type
            // "1". Those lines keep the new quantity and money, but promotions, printing, display
            // refresh, saving and logging are skipped.
            if (saleflow.sale_price == 0 && saleflow.sell_way == 'B' || saleflow.Gift_type == "1") //小贴纸赠送商品不作处理
            {
                return;
            }

            // Outside return mode the difference goes to the promotion routines: a decrease of old
            // minus new, or an increase of new minus old, recording the current salesman. An equal
            // quantity calls neither.
            if (_curSaleWay != PosSaleWay.Return) //卖场老系统可退货
            {
                //iSaleQnty  默认为0
                if (iSaleQnty < _iSaleQnty_Old)//源数量大于改后的数量
                {
                    SaleQtyDecInPLU(_listSaleFlow, saleflow, _iSaleQnty_Old - iSaleQnty);
                }
                else if (iSaleQnty != _iSaleQnty_Old)
                {
                    saleflow.sale_man = RetailGlobal.SaleMan;
                    SaleQtyAddInPLU(_listSaleFlow, saleflow, iSaleQnty - _iSaleQnty_Old, null);
                }
            }
            else if (_curSaleWay == PosSaleWay.Return && RetailGlobal.PosPromotionGoods && saleflow.sell_way == 'B')
            {
                //计算会员是否有折扣类型,小票打印时会赠送的商品将不会参与折扣
                string DiscountType = "";

                // The discount type is the card type of a VIP sale, or otherwise the member's
                // level code when that member's discount flag is not "1".
                if (_vipSaleState)
                    DiscountType = VipInfo.card_type;

                if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                {
                    DiscountType = MemberKeZhi.levelCode;
                }
                // Return promotions are recalculated over the whole bill against the source sheet
                // lines. The flag passed says whether any VIP or member is attached.
                PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow, (_vipSaleState && VipInfo != null) || (!_vipSaleState && MemberKeZhi != null), DiscountType, _vipInfo, VipTypeClsDiscount);
            }

            // 即时打印加行、减行小票
            if (RetailGlobal.IsPrintAtOnce && iSaleQnty - _iSaleQnty_Old != 0)
            {
                // A clone carries only the change to the printer, so the bill line itself is
                // untouched. A drop from 5 to 3 prints 2 as a return row (sell_way 'A'), and a
                // rise from 3 to 5 prints 2 as a sale row.
                t_rm_saleflow saleflowPrintAtOnce = (t_rm_saleflow)saleflow.Clone();
                if (iSaleQnty - _iSaleQnty_Old < 0)
                {
                    saleflowPrintAtOnce.sell_way = 'A';     // 设置为退货数据
                    saleflowPrintAtOnce.sale_qnty = _iSaleQnty_Old - iSaleQnty;
                    saleflowPrintAtOnce.sale_money = Math.Round(saleflowPrintAtOnce.sale_qnty * saleflowPrintAtOnce.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    saleflowPrintAtOnce.source_money = Math.Round(saleflowPrintAtOnce.source_price * saleflowPrintAtOnce.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
                else if (iSaleQnty - _iSaleQnty_Old > 0)
                {
                    saleflowPrintAtOnce.sale_qnty = iSaleQnty - _iSaleQnty_Old;
                    saleflowPrintAtOnce.sale_money = Math.Round(saleflowPrintAtOnce.sale_qnty * saleflowPrintAtOnce.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    saleflowPrintAtOnce.source_money = Math.Round(saleflowPrintAtOnce.source_price * saleflowPrintAtOnce.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
                //老卖场系统可售卖  不再当前订单打印 
                if (RetailGlobal.IsRiOpenWindow)
                {
                    if (this.CurSaleWay != PosSaleWay.Return || !_IsReturnBySheet)
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        PrintAtOnceSaleRow(saleflowPrintAtOnce, "", "", true, false);
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                }
                else
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    PrintAtOnceSaleRow(saleflowPrintAtOnce, "", "", true, false);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
            }
            //同步修改现场显示屏流水记录的数量
            if (saleflow.suit_flag == "Y")
            {
                //套餐头数量变化处理parent_flowid
                var lstSource = bindingSaleFlow.DataSource as List<t_rm_saleflow>;
                // Package detail rows are found by head item number and parent flow id in the
                // grid's data source.
                var listSuitDetail = lstSource.FindAll(x => x.suit_flag == "N" && x.suit_item_no == saleflow.item_no && x.parent_flowid == saleflow.flow_id);
                if (listSuitDetail != null && listSuitDetail.Count > 0)
                {
                    foreach (var detailItem in listSuitDetail)
                    {
                        //详情数量=子数量*父数量
                        detailItem.sale_qnty = saleflow.sale_qnty * detailItem.suit_item_qty;
                        //rd详情即使父价格发生变化，子价格也不跟随父商品价格的变化     
                        detailItem.sale_price = detailItem.add_price + detailItem.maf_add_price;
                        detailItem.sale_money = detailItem.sale_qnty * detailItem.sale_price;
                    }
                }
            }
            // The customer display receives the changed line only when a display writer exists.
            if (RetailGlobal.DevOSDWriter != null)
            {
                OSDFunction.SendData2OSD(2, OSDFunction.SetSale2OSD(saleflow, this.CurSaleWay), false);
            }
            // The order matters here. The bindings are reset, the flow data rebuilt and the totals
            // recalculated before the grid refresh, and the whole line list is then saved to the
            // local temp store so the bill survives a restart.
            bindingSaleFlow.ResetBindings(false);
            ResetSaleFlowData();
            SetTotalAmt();
            GvSaleFlow.Refresh();
            ClearInput();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            // A debug log entry records the flow id, item number and new quantity.
            _msgString = String.Format(Language.GetString("#0088"), saleflow.flow_id.ToString(), saleflow.item_no, saleflow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint));
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _msgString, _msgString, LogErrorLevel.Debug);

            ClearInput();
        }

        /// <summary>
        /// Variant used both for ordinary edits and for quantities set when a scanned code adds an
        /// item (IsAddItem). Adding bypasses the weighed-goods block and the scale dialog, and a
        /// typed number always goes through the dialog. It has no zero, decimal, "PS" limit,
        /// package or return-promotion checks. It also copies the result into the barcode quantity
        /// and amount and moves the grid to the item.
        /// </summary>
        private void FunKeyNum(t_rm_saleflow saleflow, bool IsAddItem)
        {
            string cashierNo = RetailGlobal.CashierNo;

            // 若内存无商品 则不能改数量
            if (_posState != PosOpState.PLU || !(_curSaleWay == PosSaleWay.Sale || _curSaleWay == PosSaleWay.Return))
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }

            decimal iSaleQnty = 0;
            if (saleflow == null)
                saleflow = bindingSaleFlow.Current as t_rm_saleflow;

            decimal _iSaleQnty_Old = saleflow.sale_qnty;

            #region 称重修改数量控制
            // When adding by scanned code, a weighed or fresh item may take a quantity even if
            // scale editing is off.
            if (!IsAddItem && !RetailGlobal.IsScalQtyModify)
            {
                if (saleflow.measure_type == "1" || saleflow.IsFreshItem)
                {
                    ShowMessage("称重商品不能修改数量");
                    return;
                }
            }
            //当前秤台输入的值读取
            if (eShop5POS.Commen.BalanceFatory.IsDisplayWgt && saleflow.measure_type == "1")
            {
                string backendinfoStr = lblWeight.Text;
                string weightStr = SIString.TryStr(lblWeight.Tag);
                decimal wgtValue = SIString.TryDec(backendinfoStr.Replace(weightStr, ""));
                if (wgtValue <= 0)
                {
                    _needSpecial = false;
                    MessageBox.Show("请放置商品称重！", RetailGlobal.AppTitle);
                    return;
                }
                IsInputNum = false;
                InputText = wgtValue.ToString();
            }
            #endregion
            #region 判断是否为会员赠送商品
            // Lines whose spec_flag starts with the member-gift marker keep their quantity here
            // too.
            if (saleflow.spec_flag.ToString().Trim() != "")
            {
                if (saleflow.spec_flag.ToString().Trim().Split('|')[0] == "vipzs") //勿修改此spec_flag的值
                {
                    ShowMessage("会员赠送商品不能修改数量");
                    return;
                }
            }
            #endregion
            if (IsInputNum)
            {
                // With IsInputNum set, the dialog is always shown and typed text is not read.
                // Cancel leaves the line unchanged.
                using (FrmNum frmNum = new FrmNum())
                {
                    _needSpecial = false;

                    DialogResult dlgRet = frmNum.ShowDialog();    //输入商品数量
                    if (dlgRet == DialogResult.Cancel) { return; }

                    // As in the first overload, an out-of-range dialog value is refused here only
                    // when negatives are disabled.
                    if (!(frmNum.Num > 0 && frmNum.Num < (decimal)RetailGlobal.MaxSaleQty))
                    {
                        if (!RetailGlobal.EnableNegativeNumber)
                        {
                            ShowMessage(String.Format(Language.GetString("#0090"), (RetailGlobal.MaxSaleQty - 0.01).ToString(RetailGlobal.PosSaleNumPoint)));
                            _defaultItemQnty = 1;
                            ClearInput();
                            return;
                        }
                    }

                    GlobalNum = frmNum.Num.ToString(RetailGlobal.PosSaleNumPoint);
                }
                iSaleQnty = Gfunc.TypeToDecimal(GlobalNum, 0);
            }
            else if (RetailGlobal.IsScalQtyModify && !IsAddItem)
            {
                // The scale dialog is used only for ordinary edits, never when adding by scanned
                // code.
                using (FrmNum frmNum = new FrmNum())
                {
                    _needSpecial = false;
                    DialogResult dlgRet = frmNum.ShowDialog();

                    if (dlgRet == DialogResult.Cancel) { return; }
                    if (!(frmNum.Num > 0 && frmNum.Num < (decimal)RetailGlobal.MaxSaleQty))
                    {
                        if (!RetailGlobal.EnableNegativeNumber)
                        {
                            ShowMessage(String.Format(Language.GetString("#0090"), (RetailGlobal.MaxSaleQty - 0.01).ToString(RetailGlobal.PosSaleNumPoint)));
                            _defaultItemQnty = 1;
                            ClearInput();
                            return;
                        }
                    }

                    GlobalNum = frmNum.Num.ToString(RetailGlobal.PosSaleNumPoint);
                }
                iSaleQnty = Gfunc.TypeToDecimal(GlobalNum, 0);
                lblMoney.Text = string.Format("{0}{1}", SIString.TryStr(lblMoney.Tag), (iSaleQnty * saleflow.sale_price).ToString(RetailGlobal.PosSaleAmtPoint));
            }
            else
            {
                // Otherwise the input text (possibly the scale weight) is converted, and
                // unreadable text gives 0.
                iSaleQnty = Gfunc.TypeToDecimal(_inputText, 0);
            }
            decimal iSaleQnty_Old = 0;
            // These are the same range rules as the first overload: only the upper bound applies
            // with negatives enabled, and otherwise strictly between 0 and MaxSaleQty.
            if (RetailGlobal.EnableNegativeNumber)
            {
                if (!((iSaleQnty > 0 || RetailGlobal.EnableNegativeNumber) && iSaleQnty < (decimal)RetailGlobal.MaxSaleQty))
                {
                    ShowMessage(String.Format(Language.GetString("#0090"), (RetailGlobal.MaxSaleQty - 0.01).ToString(RetailGlobal.PosSaleNumPoint)));
                    _defaultItemQnty = 1;
                    ClearInput();
                    return;
                }
            }
            else
            {
                if (!(iSaleQnty > 0 && iSaleQnty < (decimal)RetailGlobal.MaxSaleQty))
                {
                    ShowMessage(String.Format(Language.GetString("#0090"), (RetailGlobal.MaxSaleQty - 0.01).ToString(RetailGlobal.PosSaleNumPoint)));
                    _defaultItemQnty = 1;
                    ClearInput();
                    return;
                }
            }
            // In cancel mode the value only becomes the next default quantity.
            if (_isCancel) { _defaultItemQnty = iSaleQnty; return; }
            // Lowering needs the decrease grant, and gift lines and gift certificate lines keep
            // their quantity as in the first overload.
            if (iSaleQnty < _iSaleQnty_Old && !Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DecSaleQnty, ref _msgString))
            {
                ShowMessage(_msgString);
                ClearInput();
                return;
            }
            if (saleflow.sale_price <= 0 && saleflow.source_price > 0 && saleflow.sell_way == 'C' && !RetailGlobal.IsGiftNumModify && !RetailGlobal.IsGifitemNum)
            {
                ShowMessage(Language.GetString("#0097"));
                ClearInput();
                return;
            }
            if (!String.IsNullOrEmpty(saleflow.giftcert_no.Trim()) && RetailGlobal.GiftCertNos == "")
            {
                ShowMessage("当前商品使用领用券不能更改数量！");
                return;
            }
            // The rounded copy only tests for a fractional part: a non-weighed quantity of 1.5 is
            // refused when IsSaleNumFloat is set.
            int SaleCount = Convert.ToInt32(iSaleQnty);
            //修改销售数量信息
            if (RetailGlobal.IsSaleNumFloat && (iSaleQnty - SaleCount) != 0 && saleflow.measure_type != "1")
            {
                ShowMessage(Language.GetString("#0093"));
                ClearInput();
                return;
            }

            // This sums the same item across the counted lines, as input to the return-sheet limit
            // and the stock check.
            foreach (t_rm_saleflow iFlow in _listSaleFlow)
            {
                if (iFlow.item_no == saleflow.item_no && (iFlow.sale_price > 0 || (_curSaleWay == PosSaleWay.Sale && iFlow.sell_way == 'C')))
                {
                    iSaleQnty_Old += iFlow.sale_qnty;
                }
            }

            // The return-sheet limit is worked out exactly as in the first overload: the new value
            // plus the other lines, against the source quantity less the server-held amount.
            if (saleflow.sell_way == 'B' || _curSaleWay == PosSaleWay.Return)  //卖场老系统可退货
            {
                if (_IsReturnBySheet)
                {
                    if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
                    {
                        ShowMessage(String.Format(Language.GetString("#0149"), this.ReturnSrcFlowNo));
                        return;
                    }

                    decimal returnQnty = 0;
                    decimal allowReturnQnty = 0;
                    string returnItemNo = "";
                    decimal real_qty = 0;
                    foreach (t_rm_saleflow returnflow in _lstReturnFlow)
                    {
                        if (saleflow.item_no == returnflow.item_no)
                        {
                            returnQnty += returnflow.source_qnty;
                            returnItemNo = returnflow.flow_no;
                        }
                    }
                    if (returnItemNo.Trim() != "")
                    {
                        DataTable allowdt = RetailGlobal.ServerBll.GetYJCGoods(returnItemNo);
                        if (allowdt != null && allowdt.Rows.Count > 0)
                        {
                            foreach (DataRow dr in allowdt.Rows)
                            {
                                if (dr["item_no"].ToString().Trim() == saleflow.item_no)
                                {
                                    real_qty = Convert.ToDecimal(dr["limit_qty"]) - Convert.ToDecimal(dr["real_qty"]);
                                }
                            }
                        }
                    }
                    allowReturnQnty = iSaleQnty + iSaleQnty_Old - _iSaleQnty_Old;
                    if (allowReturnQnty > (returnQnty - real_qty))
                    {
                        if (real_qty == 0)
                        {
                            ShowMessage(Language.GetString("#0148"));
                        }
                        else
                        {
                            ShowMessage("退货数量不能大于原单已销售且未被寄存的数量!");
                        }
                        ClearInput();
                        return;
                    }
                }
            }

            // Stock is checked on sale increases only. Unlike the first overload, customer-order
            // flows are not exempt.
            if (_curSaleWay == PosSaleWay.Sale && iSaleQnty > _iSaleQnty_Old)
            {
                //iSaleQnty_Old修改为累加值
                if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                {
                    if (!CheckItemStockQtyKeyNum(iSaleQnty_Old, saleflow, iSaleQnty - _iSaleQnty_Old) && !RetailGlobal.IsNonStockSale)
                    { return; }
                }

            }

            saleflow.sale_qnty = iSaleQnty;
            // The barcode quantity and amount mirror the new quantity and rounded money, keeping
            // them in step with the scanned-code fields.
            saleflow.BarcodeQty = iSaleQnty;
            //保持金额，防止金额的行显示金额发生变化
            saleflow.sale_money = Math.Round(saleflow.sale_qnty * saleflow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            saleflow.BarcodeAmt = saleflow.sale_money;
            saleflow.source_money = Math.Round(saleflow.source_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

            // (zero price and 'B') or Gift_type "1" lines stop after the amounts are updated, with
            // no promotion, print, display or save steps.
            if (saleflow.sale_price == 0 && saleflow.sell_way == 'B' || saleflow.Gift_type=="1")
            {
                return;
            }

            // Outside return mode the quantity difference goes to the promotion decrease or
            // increase routine, and an unchanged quantity calls neither.
            if (_curSaleWay != PosSaleWay.Return) //卖场老系统可退货
            {
                //iSaleQnty  默认为0
                if (iSaleQnty < _iSaleQnty_Old)//源数量大于改后的数量
                {
                    SaleQtyDecInPLU(_listSaleFlow, saleflow, _iSaleQnty_Old - iSaleQnty);
                }
                else if (iSaleQnty != _iSaleQnty_Old)
                {
                    saleflow.sale_man = RetailGlobal.SaleMan;
                    SaleQtyAddInPLU(_listSaleFlow, saleflow, iSaleQnty - _iSaleQnty_Old, null);
                }
            }

            // 即时打印加行、减行小票
            if (RetailGlobal.IsPrintAtOnce && iSaleQnty - _iSaleQnty_Old != 0)
            {
                // The cloned change row prints as in the first overload: decreases as 'A' rows
                // with the positive difference, increases as the added amount.
                t_rm_saleflow saleflowPrintAtOnce = (t_rm_saleflow)saleflow.Clone();
                if (iSaleQnty - _iSaleQnty_Old < 0)
                {
                    saleflowPrintAtOnce.sell_way = 'A';     // 设置为退货数据
                    saleflowPrintAtOnce.sale_qnty = _iSaleQnty_Old - iSaleQnty;
                    saleflowPrintAtOnce.sale_money = Math.Round(saleflowPrintAtOnce.sale_qnty * saleflowPrintAtOnce.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    saleflowPrintAtOnce.source_money = Math.Round(saleflowPrintAtOnce.source_price * saleflowPrintAtOnce.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
                else if (iSaleQnty - _iSaleQnty_Old > 0)
                {
                    saleflowPrintAtOnce.sale_qnty = iSaleQnty - _iSaleQnty_Old;
                    saleflowPrintAtOnce.sale_money = Math.Round(saleflowPrintAtOnce.sale_qnty * saleflowPrintAtOnce.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    saleflowPrintAtOnce.source_money = Math.Round(saleflowPrintAtOnce.source_price * saleflowPrintAtOnce.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
                //老卖场系统可售卖  不再当前订单打印 
                if (RetailGlobal.IsRiOpenWindow)
                {
                    if (this.CurSaleWay != PosSaleWay.Return || !_IsReturnBySheet)
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        PrintAtOnceSaleRow(saleflowPrintAtOnce, "", "", true, false);
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                }
                else
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    PrintAtOnceSaleRow(saleflowPrintAtOnce, "", "", true, false);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
            }
            if (RetailGlobal.DevOSDWriter != null)
            {
                OSDFunction.SendData2OSD(2, OSDFunction.SetSale2OSD(saleflow, this.CurSaleWay), false);
            }
            // After adding by scanned code, the grid selects the first line with this item number.
            // If none matches, position 0 is used.
            if (IsAddItem)  //如果是检录码增加商品的情况，需要跳到明细找到的位置
            {
                int pos = 0;
                for (int i = 0; i < bindingSaleFlow.Count; i++)
                {
                    t_rm_saleflow curFlow = bindingSaleFlow.List[i] as t_rm_saleflow;
                    if (curFlow.item_no == saleflow.item_no)
                    {
                        pos = i;
                        break;
                    }
                }
                bindingSaleFlow.Position = pos;

            }
            // The refresh follows the same order as the first overload, ending with saving the
            // line list locally and writing a debug log of flow id, item and quantity.
            bindingSaleFlow.ResetBindings(false);
            ResetSaleFlowData();
            //解决键值调整数量，重新变成子母商品问题
            SetTotalAmt();
            GvSaleFlow.Refresh();
            ClearInput();
            //保存到本地数据库
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            _msgString = String.Format(Language.GetString("#0088"), saleflow.flow_id.ToString(), saleflow.item_no, saleflow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint));
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _msgString, _msgString, LogErrorLevel.Debug);

            ClearInput();
        }
    }
}
