/*
 * Implements the sales-screen handlers for discounting a sale, zero-pricing a quantity of an item,
 * and a few dialog launchers for data recovery, log query and member cards. FunKeyDCT has two
 * modes chosen by _posState. In PLU mode it discounts only the current bindingSaleFlow row. In PAY
 * mode it discounts every eligible row in _listSaleFlow. Both modes share the same sequence:
 * cashier grant check, percentage input dialog, limit checks against the cashier's allowed rate
 * and amount, and finally price rewrite. Every path that changes rows then recalculates totals
 * with SetTotalAmt and persists the rows through RetailGlobal.Bll.SaveTempSaleRow.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Text;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using ICSharpCode.SharpZipLib.Zip;
using eShop5POS.Device;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        /// <summary>
        /// Applies a percentage discount. In PLU state it discounts the current line; in PAY state
        /// it discounts the whole bill, and only before any payment has been taken other than a
        /// single "领用券" payment row. A discounted row is marked with spec_flag "pd", which the
        /// whole-bill pass reads to rebuild the pre-discount price. SetDiscountValue runs at the
        /// end of either branch.
        /// </summary>
        private void FunKeyDCT()
        {
            if (IsGZHK == true)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }

            if (IsWRD == true || IsCHRD == true)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }


            // Only the item-entry and payment states are accepted; the branch taken further down
            // depends on which of the two is active.
            if (_posState != PosOpState.PLU && _posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {

                ShowMessage(Language.GetString("#0053"));
                return;
            }
            decimal dMinSalePrice = 0;
            decimal dMaxDctAmt = 0;
            decimal dSaleAmt = 0;
            decimal dDctAmt = 0;
            decimal dInputAmt = 0;
            decimal dMaxSaleAmt = 0;
            // cashierNo is passed by ref to PosCheckGrant and may be replaced there, so the limits
            // read later are those of the cashier it leaves.
            string cashierNo = RetailGlobal.CashierNo;
            string g_returnStr = "";
            // drValue holds the typed percentage at first and is then turned into a fraction, for
            // example 85 becomes 0.85.
            decimal drValue = 1;
            if (_posState == PosOpState.PLU)
            {
                t_rm_saleflow sf = bindingSaleFlow.Current as t_rm_saleflow;
                // && binds tighter than ||, so the row is refused when allowDiscount is not "1"
                // and either DiscountByCuxiao is off or the row has neither a promotion plan
                // number nor a spec_sheet_no.
                if (!sf.allowDiscount.Equals("1")
                    && (!RetailGlobal.DiscountByCuxiao || (sf.CurPlan == null || sf.CurPlan.PlanModel == null || string.IsNullOrEmpty(sf.CurPlan.PlanModel.plan_no)) && string.IsNullOrEmpty(sf.spec_sheet_no))
                    )
                {
                    ShowMessage(Language.GetString("#0054"));
                    return;
                }
                // Refused when sell_way is 'C', or when sell_way is 'B' and the sale price is
                // zero.
                if (sf.sell_way == 'C' || sf.sell_way == 'B' && sf.sale_price == 0)
                {
                    _msgString = string.Format(Language.GetString("#0572_1"), sf.item_no, "打折");
                    ShowMessage(_msgString);
                    return;
                }
                if (sf.Gift_type == "1")// 当前商品已使用领用券，不允许打折！
                {
                    _msgString = string.Format("当前商品已使用领用券，不允许打折！");
                    ShowMessage(_msgString);
                    return;
                }
                if (sf.suit_flag == "N") //套餐不允许打折
                {
                    ShowMessage("套餐明细不允许打折");
                    return;
                }
                // Unless IsDctSpecPrc is on, a row whose price already differs from source_price
                // is refused. A difference equal to maf_add_price alone does not count.
                if (!RetailGlobal.IsDctSpecPrc && sf.source_price != sf.sale_price && sf.source_price != sf.sale_price - sf.maf_add_price)
                {
                    ShowMessage(Language.GetString("#0055"));
                    return;
                }
                if (sf.is_saleprice == true)
                {
                    _msgString = string.Format("商品[{0}]是定价商品，不允许改价", sf.item_no);
                    ShowMessage(_msgString);
                    return;
                }
                // The loop repeats only when the entered rate is below the cashier's allowed rate
                // and the operator answers Yes. In that case cashierNo is emptied and
                // PosCheckGrant runs again, so the rate is checked against the cashier number it
                // returns.
                while (true)
                {
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.Discount, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        ClearInput();
                        return;
                    }
                    dMinSalePrice = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, sf.item_no);

                    string sf_priceStr = string.Empty;
                    // IsManualDctPrc picks the base price shown in the prompt: source_price when
                    // set, otherwise the current sale_price. The same choice is used again when
                    // the new price is computed.
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        _msgString = string.Format(Language.GetString("#0057"), sf.source_price.ToString(RetailGlobal.PosSalePrcPoint));
                        sf_priceStr = sf.source_price.ToString(RetailGlobal.PosSalePrcPoint);
                    }
                    else
                    {
                        _msgString = string.Format(Language.GetString("#0057"), sf.sale_price.ToString(RetailGlobal.PosSalePrcPoint));
                        sf_priceStr = sf.sale_price.ToString(RetailGlobal.PosSalePrcPoint);
                    }
                    string item = sf.item_name + "[" + sf.item_no + "]";
                    if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                    {
                        FrmHidePriceInput FI = new FrmHidePriceInput(_msgString, Language.GetString("#0058"), item, sf_priceStr);
                        _needSpecial = false;
                        DialogResult DR = FI.ShowDialog();
                        if (DR == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                        drValue = FI.ReturnNumber;
                    }
                    else
                    {

                        FrmPriceInput FI = new FrmPriceInput(_msgString, Language.GetString("#0058"), item, sf_priceStr);
                        _needSpecial = false;
                        DialogResult DR = FI.ShowDialog();
                        if (DR == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                        drValue = FI.ReturnNumber;
                    }
                    // Only percentages above 0 and up to 99 are accepted; 0, negatives and 100 or
                    // more end the operation.
                    if (drValue <= 0 || drValue > 99)
                    {
                        ShowMessage(Language.GetString("#0060"));
                        return;
                    }
                    drValue = drValue * 0.01M;
                    // A fraction smaller than the cashier's discount rate means a deeper discount
                    // than allowed, so the operator must confirm and re-authorise or the operation
                    // is abandoned.
                    if (drValue < RetailGlobal.Bll.GetCashierDiscountRate(cashierNo))
                    {
                        _msgString = Language.GetString("#0061");
                        _needSpecial = false;
                        if (DialogResult.Yes == MessageBox.Show(_msgString, RetailGlobal.AppTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            cashierNo = string.Empty;
                        }
                        else
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                    }
                    else
                    {
                        break;
                    }

                }
                // With IsManualDctPrc the rate is applied to the original price, so repeated
                // discounts do not stack. Otherwise it is applied to the current price and does
                // stack. Example: source 20.00, current 18.00, rate 0.9 gives 18.00 in the first
                // case and 16.20 in the second.
                if (RetailGlobal.IsManualDctPrc)
                {
                    // The second character of the price format string is parsed as the number of
                    // decimal places; a format such as "F2" gives 2.
                    dInputAmt = Math.Round(sf.source_price * drValue, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                }
                else
                {
                    dInputAmt = Math.Round(sf.sale_price * drValue, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                }
                // A minimum sale price of zero or less means no minimum is enforced.
                if (dMinSalePrice > 0)
                {
                    if (dMinSalePrice > dInputAmt)
                    {
                        _msgString = string.Format(Language.GetString("#0038"), sf.item_no);
                        _needSpecial = false;
                        MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                        return;
                    }
                }
                // When IsNegPrcAlert is on, a price below in_price needs confirmation; the dialog
                // defaults to No.
                if (RetailGlobal.IsNegPrcAlert)
                {
                    if (dInputAmt < sf.in_price)
                    {
                        _msgString = string.Format(Language.GetString("#0062"), sf.item_name);
                        _needSpecial = false;
                        DialogResult dr = MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                        if (dr == DialogResult.No)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                    }
                }

                dMaxDctAmt = RetailGlobal.Bll.GetCashierMaxDctAmt(cashierNo);
                // The discount amount is measured from source_price, not from the current price.
                // Example: source 20.00, new price 17.00, quantity 2 gives 6.00, which is compared
                // with the cashier's maximum. A maximum of zero or less disables this check.
                dDctAmt = sf.source_price * sf.sale_qnty - dInputAmt * sf.sale_qnty;
                if (dMaxDctAmt > 0)
                {
                    if (dDctAmt > dMaxDctAmt)
                    {
                        _msgString = string.Format(Language.GetString("#00382"), sf.item_no);
                        _needSpecial = false;
                        MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                        return;
                    }
                }

                // Only after every check has passed is the row changed. discount, sale_price,
                // sale_money and pref_amt are rewritten together so they stay consistent.
                sf.discount = drValue;
                sf.sale_price = Math.Round(dInputAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                sf.sale_money = Math.Round(sf.sale_qnty * sf.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                sf.pref_amt = Math.Round(sf.sale_qnty * (sf.source_price - sf.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                sf.spec_flag = "pd";
                // ResetCurrentItem refreshes the bound grid row. The totals are then recalculated
                // before the rows are persisted.
                bindingSaleFlow.ResetCurrentItem();
                SetTotalAmt(true, true);
                SetTotalAmt();
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                string logMsg = string.Format(Language.GetString("#02029"), (drValue * 100).ToString());
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, logMsg, logMsg, 1);
                if (RetailGlobal.DevOSDWriter != null)
                {
                    // The customer display receives the changed row with command code 8.
                    OSDFunction.SendData2OSD(8, OSDFunction.SetSale2OSD(sf, CurSaleWay), false);
                }
            }
            else
            {
                // The whole-bill discount works on the current total and requires that no real
                // payment exists yet.
                dSaleAmt = GetTotalAmt();
                if (bindingPayFlow.Count > 0)
                {
                    // A single payment row whose memo is "领用券" is the only payment that still
                    // allows a bill discount.
                    if (_listPayFlow.Count != 1 || _listPayFlow[0].memo != "领用券")
                    {
                        ShowMessage(Language.GetString("#0063"));
                        return;
                    }


                }
                if (dSaleAmt == 0)
                {
                    ShowMessage(Language.GetString("#0064"));
                    return;
                }

                // Same grant-and-rate loop as the line discount, but it checks the DiscountAll
                // grant.
                while (true)
                {
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DiscountAll, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        ClearInput();
                        return;
                    }
                    if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                    {
                        FrmHidePriceInput FI = new FrmHidePriceInput(Language.GetString("#00661"), Language.GetString("#0058"), dSaleAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                        _needSpecial = false;
                        DialogResult DR = FI.ShowDialog();
                        if (DR == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                        drValue = FI.ReturnNumber;
                    }
                    else
                    {

                        FrmPriceInput FI = new FrmPriceInput(Language.GetString("#00661"), Language.GetString("#0058"), dSaleAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                        _needSpecial = false;
                        DialogResult DR = FI.ShowDialog();
                        if (DR == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                        drValue = FI.ReturnNumber;
                    }
                    if (drValue <= 0 || drValue > 99)
                    {
                        ShowMessage(Language.GetString("#0060"));
                        return;
                    }
                    drValue = drValue * 0.01M;
                    if (drValue < RetailGlobal.Bll.GetCashierDiscountRate(cashierNo))
                    {
                        _msgString = Language.GetString("#0061");
                        _needSpecial = false;
                        if (DialogResult.Yes == MessageBox.Show(_msgString, RetailGlobal.AppTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            cashierNo = string.Empty;
                        }
                        else
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // The first pass works on clones so that the cashier's whole-bill limit can be
                // checked without touching the real rows. If the limit check rejects the discount,
                // _listSaleFlow stays unchanged.
                t_rm_saleflow[] sf = new t_rm_saleflow[_listSaleFlow.Count];
                for (int i = 0; i < _listSaleFlow.Count; i++)
                {
                    sf[i] = _listSaleFlow[i].Clone() as t_rm_saleflow;
                }
                foreach (t_rm_saleflow item in sf)
                {
                    // Rows not yet discounted are skipped when they are coupon-gift rows,
                    // fixed-price rows, or already repriced rows while IsDctZbPrc is off. A
                    // repriced row that is allowed keeps its current price in Low_Price and its
                    // flag in spec_flag_bk.
                    if (item.spec_flag != "pd")
                    {
                        if (!string.IsNullOrEmpty(item.giftcert_no) && item.Gift_type == "1")
                        {
                            continue;
                        }
                        if ((!RetailGlobal.IsDctZbPrc && item.sale_price != item.source_price) || item.is_saleprice == true)
                            continue;


                        if (item.sale_price != item.source_price)
                        {

                            item.Low_Price = item.sale_price;
                            item.spec_flag_bk = item.spec_flag;
                        }

                    }
                    // A row takes part when its allowDiscount is "1", or for every row when
                    // DctItemBill is on.
                    if (item.allowDiscount.Equals("1") || RetailGlobal.DctItemBill)
                    {
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            // dMaxSaleAmt sums the pre-discount amount of every participating row,
                            // on the same base price the rate is applied to.
                            dMaxSaleAmt += item.sale_qnty * item.source_price;
                        }
                        else
                        {
                            dMaxSaleAmt += item.sale_qnty * item.sale_price;
                        }
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            dInputAmt = Math.Round(item.source_price * drValue, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));

                            // If the rate on the original price would exceed the remembered lower
                            // price, the row keeps Low_Price and its old flag. Example: source
                            // 20.00, Low_Price 15.00, rate 0.9 gives 18.00, so 15.00 is kept. Its
                            // amount still counts in dDctAmt.
                            if (item.Low_Price != null && dInputAmt > item.Low_Price)
                            {
                                item.sale_price = (decimal)item.Low_Price;
                                item.spec_flag = item.spec_flag_bk;
                                dDctAmt += item.sale_qnty * item.sale_price;
                                continue;
                            }                            
                        }
                        else
                        {
                            // For a row already marked "pd", the pre-discount price is rebuilt as
                            // sale_price / discount and the new rate is applied to it. Example:
                            // 17.00 / 0.85 = 20.00, times 0.9 gives 18.00. When Low_Price is set,
                            // the rate is applied to Low_Price instead.
                            if (item.spec_flag == "pd")
                            {
                                decimal result = 0;
                                // This rounding reads its digit count from PosSalePrcPoint, not
                                // PosSalePrcPointF.
                                result = Math.Round(item.sale_price / item.discount, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                                dInputAmt = Math.Round(result * drValue, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            if (item.Low_Price!=null)
                                {                                      
                                    dInputAmt = Math.Round((decimal)item.Low_Price * drValue, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                }
                            }
                            else
                            {
                                dInputAmt = Math.Round(item.sale_price * drValue, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                        }
                        // A negative computed price is turned positive before it is stored.
                        dInputAmt = Math.Abs(dInputAmt);
                        try
                        {
                            // discount is recalculated as the new price over source_price. A zero
                            // source_price makes the decimal division throw, and the typed
                            // fraction is then stored instead.
                            item.discount = Math.Round(dInputAmt / item.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                        }
                        catch
                        {
                            item.discount = drValue;
                        }
                        item.sale_price = Math.Round(dInputAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        item.sale_money = Math.Round(item.sale_qnty * item.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        item.pref_amt = Math.Round(item.sale_qnty * (item.source_price - item.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        // dDctAmt sums the discounted amounts, so dMaxSaleAmt - dDctAmt is the
                        // total reduction the bill discount would give.
                        dDctAmt += item.sale_money;



                    }
                }

                dMaxDctAmt = RetailGlobal.Bll.GetCashierMaxDctAllAmt(cashierNo);
                if (dMaxDctAmt > 0)
                {
                    // Example: 100.00 before, 80.00 after, a reduction of 20.00, exceeds a limit
                    // of 15.00 and is refused. The check is skipped when the cashier has no
                    // positive limit or the discounted total is zero.
                    if ((dMaxSaleAmt - dDctAmt) > dMaxDctAmt && dDctAmt > 0)
                    {
                        _msgString = string.Format(Language.GetString("#0052"), dMaxDctAmt);
                        _needSpecial = false;
                        MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                        return;
                    }
                }
                #region
                string s_returnStr = "";
                string s_moreStr = "";


                // The second pass repeats the first pass's pricing on the real rows. It also
                // collects the item numbers it skips so they can be reported afterwards.
                foreach (t_rm_saleflow item in _listSaleFlow)
                {
                    if (item.spec_flag != "pd")
                    {
                        // Here the repriced-row test comes before the fixed-price test, so an item
                        // matching both is reported only in s_returnStr.
                        if ((!RetailGlobal.IsDctZbPrc && item.sale_price != item.source_price))
                        {
                            s_returnStr += item.item_no + ",";
                            continue;
                        }
                        else if (item.is_saleprice == true)
                        {
                            s_moreStr += item.item_no + ",";
                            continue;
                        }
                        if (!string.IsNullOrEmpty(item.giftcert_no) && item.Gift_type == "1")//领券商品不让折扣
                        {
                            continue;

                        }
                        if (item.sale_price != item.source_price)
                        {
                            item.Low_Price = item.sale_price;
                            item.spec_flag_bk = item.spec_flag;
                        }

                    }

                    if (item.allowDiscount.Equals("1") || RetailGlobal.DctItemBill)
                    {
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            dInputAmt = Math.Round(item.source_price * drValue, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));

                            if (item.Low_Price != null && dInputAmt > item.Low_Price)
                            {
                                item.sale_price = (decimal)item.Low_Price;
                                item.spec_flag = item.spec_flag_bk;
                                continue;
                            }
                        }
                        else
                        {
                            if (item.spec_flag == "pd")
                            {
                                decimal result = 0;
                                result = Math.Round(item.sale_price / item.discount, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                                dInputAmt = Math.Round(result * drValue, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                if (item.Low_Price != null)
                                {
                                    dInputAmt = Math.Round((decimal)item.Low_Price * drValue, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                }
                            }
                            else
                            {
                                dInputAmt = Math.Round(item.sale_price * drValue, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                        }
                        dInputAmt = Math.Abs(dInputAmt);
                        try
                        {
                            item.discount = Math.Round(dInputAmt / item.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                        }
                        catch
                        {
                            item.discount = drValue;
                        }
                        item.sale_price = Math.Round(dInputAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        item.sale_money = Math.Round(item.sale_qnty * item.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        item.pref_amt = Math.Round(item.sale_qnty * (item.source_price - item.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        // Discounted rows get spec_flag "pd", except rows with sell_way 'C', whose
                        // flag is cleared.
                        item.spec_flag = "pd";
                        if (item.sell_way == 'C')
                        {
                            item.spec_flag = "";
                        }
                    }
                    else
                    {
                        // Rows not eligible for discount are listed in g_returnStr for the message
                        // below.
                        g_returnStr = g_returnStr + item.item_no + ",";
                    }

                }
                // Each list is built as "no1,no2," so the trailing comma is trimmed before it is
                // shown.
                if (!string.IsNullOrEmpty(s_returnStr))
                {
                    ShowMessage(string.Format(Language.GetString("#005902"), s_returnStr.TrimEnd(new char[] { ',' })));
                }
                if (!string.IsNullOrEmpty(s_moreStr))
                {
                    ShowMessage(string.Format("商品[{0}]是定价商品！不能折扣", s_moreStr.TrimEnd(new char[] { ',' })));

                }
                if (!string.IsNullOrEmpty(g_returnStr))
                {
                    ShowMessage(string.Format(Language.GetString("#005901"), g_returnStr.TrimEnd(new char[] { ',' })));
                }
                #endregion
                // ResetBindings refreshes every row in the grid. The selection then moves to the
                // last row.
                bindingSaleFlow.ResetBindings(false);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                SetTotalAmt(true, true);
                SetTotalAmt();
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);

                string logMsg = string.Format(Language.GetString("#02030"), (drValue * 100).ToString());
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, logMsg, logMsg, 1);
                if (RetailGlobal.DevOSDWriter != null)
                {
                    // The customer display receives the fraction with command code 9.
                    OSDFunction.SendData2OSD(9, "折扣：" + drValue.ToString(), false);
                }
            }
            SetDiscountValue();
        }

        /// <summary>
        /// 优惠券：将指定数量的商品改为零价
        /// </summary>
        private void FunKeyYHQ()
        {
            // Turns a quantity of the current row into zero-priced units marked "py". When fewer
            // units than the row holds are entered, the row is split in two.
            if (IsWRD == true || IsCHRD == true)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }

            if (_posState != PosOpState.PLU && _posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }
            t_rm_saleflow sf = bindingSaleFlow.Current as t_rm_saleflow;
            decimal dCouponPrice = 0;
            decimal dCouponQty = 0;
            // dCouponPrice is always 0 here, so this check ends the operation whenever
            // IsSaleZeroPrice is off.
            if (dCouponPrice == 0 && !RetailGlobal.IsSaleZeroPrice)
            {
                ShowMessage(Language.GetString("#0084"));
                return;
            }
            if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
            {
                FrmHidePriceInput FI = new FrmHidePriceInput(Language.GetString("#0085"), Language.GetString("#0086"), "");
                _needSpecial = false;
                DialogResult DR = FI.ShowDialog();
                if (DR == DialogResult.Cancel)
                {
                    ShowMessage(Language.GetString("#0087"));
                    return;
                }
                // A returned quantity of 0 is treated like a cancel.
                if (FI.ReturnNumber == 0)
                {
                    ShowMessage(Language.GetString("#0087"));
                    return;
                }
                dCouponQty = FI.ReturnNumber;
            }
            else
            {
                FrmPriceInput FI = new FrmPriceInput(Language.GetString("#0085"), Language.GetString("#0086"), "");
                _needSpecial = false;
                DialogResult DR = FI.ShowDialog();
                if (DR == DialogResult.Cancel)
                {
                    ShowMessage(Language.GetString("#0087"));
                    return;
                }
                if (FI.ReturnNumber == 0)
                {
                    ShowMessage(Language.GetString("#0087"));
                    return;
                }
                dCouponQty = FI.ReturnNumber;
            }
            // Example: row quantity 5, coupon quantity 2. The original row keeps 3 at its price,
            // and a copy with 2 at price 0 and pref_amt 2 × source_price is appended. The copy
            // gets flow_id Count + 1 and becomes the selected row.
            if (dCouponQty < sf.sale_qnty)
            {
                sf.sale_qnty -= dCouponQty;
                sf.sale_money = Math.Round(sf.sale_qnty * sf.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                // pref_amt is recomputed for the reduced quantity so the two rows together still
                // account for the full quantity.
                sf.pref_amt = Math.Round(sf.sale_qnty * (sf.source_price - sf.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                bindingSaleFlow.ResetCurrentItem();
                t_rm_saleflow newSf = RetailGlobal.Bll.CopySaleFlow(sf);
                newSf.sale_qnty = dCouponQty;
                newSf.sale_price = Math.Round(dCouponPrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                newSf.sale_money = Math.Round(newSf.sale_qnty * newSf.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                newSf.spec_flag = "py";
                newSf.pref_amt = Math.Round(newSf.sale_qnty * (newSf.source_price - newSf.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                newSf.flow_id = bindingSaleFlow.Count + 1;
                bindingSaleFlow.Add(newSf);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
            }
            else
            {
                // When the entered quantity is the row's quantity or more, the whole row is
                // zero-priced. Its quantity is not changed.
                sf.sale_price = Math.Round(dCouponPrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                sf.sale_money = Math.Round(sf.sale_qnty * sf.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                sf.spec_flag = "py";
                sf.pref_amt = Math.Round(sf.sale_qnty * (sf.source_price - sf.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                bindingSaleFlow.ResetCurrentItem();
            }
            // Totals are recalculated before the rows are saved; the prompt line then shows 0 and
            // the input is cleared.
            SetTotalAmt();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            ShowMessage(string.Format(Language.GetString("#0011"), "0"));
            ClearInput();
        }


        public void RecoverySaleData()
        {
            // The recovery dialog opens only when the system parameter cashier_rec_data, trimmed,
            // equals "1"; otherwise nothing happens.
            if (RetailGlobal.Bll.GetSysParm("cashier_rec_data").Trim() != "1")
            {
                return;
            }

            FrmRecoverySaleData dataRecovery = new FrmRecoverySaleData();
            dataRecovery.ShowDialog();
        }

        public void LogDataQuery()
        {
            FrmLogQuery logQuery = new FrmLogQuery();
            logQuery.ShowDialog();
        }
        /// <summary>
        /// 卡开通
        /// </summary>
     
        private void SaveCardMake()
        {
            // Requires the MakeCard grant. On refusal it returns without showing the message
            // PosCheckGrant wrote into msg.
            string cashierNo = RetailGlobal.CashierNo;
            string msg = "";
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.MakeCard, ref msg))
            {
                return;
            }
            FrmMakeVipCard FM = new FrmMakeVipCard(false);
            _needSpecial = false;
            FM.ShowDialog();
        }

        /// <summary>
        /// 处理余额查询
        /// </summary>
        private void BalanceQuery()
        {
            // Refused while offline, and when no member with a card_id has been entered.
            if (!RetailGlobal.IsConnectonServer)
            {
                _needSpecial = false;
                MessageBox.Show("断网情况下不允许查询会员余额", RetailGlobal.AppTitle);
                return;
            }
            if (VipInfo == null || string.IsNullOrEmpty(VipInfo.card_id))
            {
                _needSpecial = false;
                MessageBox.Show("请先输入会员", RetailGlobal.AppTitle);
                return;
            }
            _needSpecial = false;
            // Shows residual_amt from the VipInfo already held by the form; no lookup is made
            // here.
            MessageBox.Show("当前会员卡余额:" + VipInfo.residual_amt, RetailGlobal.AppTitle);
        }

        /// <summary>
        /// 换卡处理
        /// </summary>
        private void ChangeCard()
        {
            // Card change uses the same MakeCard grant as card issue. On refusal it returns
            // silently.
            string cashierno = RetailGlobal.CashierNo;
            string msg = "";
            if (!Gfunc.PosCheckGrant(ref cashierno, PosGrant.MakeCard, ref msg))
            {
                return;
            }
            FrmVipChange FM = new FrmVipChange();
            _needSpecial = false;
            FM.ShowDialog();
        }
        
    }
}
