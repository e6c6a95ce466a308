/*
 * Handles two till actions on the payment form: paying the remaining balance with a chosen tender,
 * and applying a percentage discount either to the selected sale line or to the whole bill. Both
 * read and update the main form's sale state: its operation state, sale and payment lists,
 * bindings and totals. A discount asks for the discount grant, prompts for a percentage, checks it
 * against per-cashier limits and item rules, and only then rewrites line prices. It then
 * recalculates totals, saves the temporary sale rows and writes a log entry. The whole-bill path
 * first runs the discount on cloned lines so that a failed limit check leaves the real sale
 * untouched.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.UnionPay;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using CheckVA;
using EVMETOR.Balance;
using Evmetor.Payments;
using eShop5POS;
using PubWShopForm;
using Newtonsoft.Json;
using System.IO.Ports;
using System.Net.Sockets;
using ObneNex;

namespace eShop5POS
{
    public partial class FrmPayNew : FrmBase,IFrmPay
    {
        /// <summary>
        /// Pays the amount still owed with the tender code payWay after the cashier confirms it in
        /// a dialog. It returns false when not in pay state, when the dialog is cancelled, or when
        /// PosPayAmt rejects the payment.
        /// </summary>
        public bool PayWayForOther(string payWay)
        {
            // Payments are only taken in the PAY state; in any other state the method shows a
            // localized message and stops.
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            decimal amtPayBackcalc = 0;
            // Remaining amount is the balance due minus what has already been paid. For example, a
            // balance of 120.00 with 50.00 paid leaves 70.00.
            amtPayBackcalc = _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt();
            string payName = "";
            decimal exchangeRate = 1;
            decimal foreignAmt = 0;
            // When the tender lookup fails, no dialog is shown and the method still returns true.
            if (RetailGlobal.Bll.GetPaymentInfo(payWay, ref payName, ref exchangeRate))
            {
                // A zero or negative rate is forced to 1, so the division below can never divide
                // by zero.
                if (exchangeRate <= 0)
                {
                    exchangeRate = (decimal)1.00;
                }
                foreignAmt = amtPayBackcalc;
                // Only these two tender codes show a converted foreign amount; every other tender
                // shows the local remaining amount. For example, 70.00 at a rate of 7 shows 10.00,
                // rounded to the decimals digit taken from the second character of the amount
                // format setting.
                if (payWay == "usd" || payWay == "hkd")
                {
                    foreignAmt = Math.Round(amtPayBackcalc / exchangeRate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
                FrmPayConfirm frmPayConfirm = new FrmPayConfirm(payName, foreignAmt);
                _frmMain._needSpecial = false;
                frmPayConfirm.ShowDialog();
                if (frmPayConfirm.DialogResult == DialogResult.OK)
                {
                    // The change tender goes to PayWayForCHG with the confirmed amount; its
                    // outcome does not affect what this method returns.
                    if (payWay == "chg")
                    {
                        PayWayForCHG("chg", frmPayConfirm.ReturnMoney);
                    }
                    else
                    {
                        // Other tenders are posted through PosPayAmt with the code in upper case
                        // and an empty trailing argument; a rejected payment makes this method
                        // return false.
                        if (!PosPayAmt(payWay.ToUpper(), frmPayConfirm.ReturnMoney, ""))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Applies a percentage discount. In PLU state it discounts the current sale line. In PAY
        /// state it discounts every eligible line of the bill. Each branch checks grants, cashier
        /// limits and item rules before changing prices, and returns false at each rejection or
        /// cancellation.
        /// </summary>
        public bool PayWayForAllDis()
        {
            // Discounting is refused while either of these main-form modes is set, whatever the
            // operation state.
            if (_frmMain.IsWRD || _frmMain.IsCHRD)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            if (!(_frmMain._posState == PosOpState.PLU || _frmMain._posState == PosOpState.PAY))
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            // An empty sale list leaves nothing to discount.
            if (_frmMain.bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return false;
            }
            decimal minAmt = 0;
            decimal discountAmt = 0;  //折扣金额
            decimal sourceAmt = 0;  //原价总额
            decimal giftAmt = 0;    //领用券折扣
            decimal discountPrcAmt = 0; //折扣单价
            decimal totalAmt = 0;   //多件总额
            string cashierNo = RetailGlobal.CashierNo;
            string noManualNo = "";            // 不允许手工折扣的商品串
            decimal discountRate = 1;
            // Single-line branch: works on the row currently selected in the sale binding.
            if (_frmMain._posState == PosOpState.PLU) //销售折扣
            {
                t_rm_saleflow curSaleFlow = (t_rm_saleflow)_frmMain.bindingSaleFlow.Current;
                // The line must carry "1" in allowDiscount; lines with sell_way 'C' and lines with
                // Gift_type "1" are rejected next.
                if (curSaleFlow.allowDiscount.Equals("1") == false)
                {
                    ShowMessage(Language.GetString("#0054"));
                    return false;
                }
                if (curSaleFlow.sell_way == 'C')
                {
                    _msgString = string.Format(Language.GetString("#0572_1"), curSaleFlow.item_no, "打折");
                    ShowMessage(_msgString);
                    return false;
                }
                if (curSaleFlow.Gift_type == "1")
                {
                    _msgString = string.Format("当前商品已使用领用券，不允许打折！");
                    ShowMessage(_msgString);
                    return false;
                }
                // Unless discounting special prices is enabled, a line whose sale price already
                // differs from its source price is refused.
                if (!RetailGlobal.IsDctSpecPrc)
                {
                    if (curSaleFlow.source_price != curSaleFlow.sale_price)    //　特价商品不允许折扣
                    {
                        ShowMessage(Language.GetString("#0055"));
                        return false;
                    }
                }
                // Loops so that a rate below the cashier's floor can be retried under another
                // grant. Clearing cashierNo and continuing runs PosCheckGrant again with an empty
                // cashier number, and the rate prompt repeats. The loop ends on a rate that meets
                // the floor for the cashier number then held, or on a failure or cancel.
                while (true)
                {
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.Discount, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        return false;
                    }
                    // Minimum sale price for this item at the branch; it is only enforced when
                    // greater than zero.
                    minAmt = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, curSaleFlow.item_no);
                    string strSalePrc = string.Empty;
                    // With manual discount pricing the discount is based on the source price;
                    // otherwise it stacks on the current sale price. The prompt shows the same
                    // base price that the calculation below uses.
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        _msgString = string.Format(Language.GetString("#0057"), curSaleFlow.source_price.ToString(RetailGlobal.PosSalePrcPoint));
                        strSalePrc = curSaleFlow.source_price.ToString(RetailGlobal.PosSalePrcPoint);
                    }
                    else
                    {
                        _msgString = string.Format(Language.GetString("#0057"), curSaleFlow.sale_price.ToString(RetailGlobal.PosSalePrcPoint));
                        strSalePrc = curSaleFlow.sale_price.ToString(RetailGlobal.PosSalePrcPoint);
                    }
                    string strItemInfo = curSaleFlow.item_name + "[" + curSaleFlow.item_no + "]";
                    // A non-empty PriceDiscount setting selects FrmHidePriceInput instead of
                    // FrmPriceInput. Both return the entered number through ReturnNumber.
                    if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                    {
                        FrmHidePriceInput frmNumInput = new FrmHidePriceInput(_msgString, Language.GetString("#0058"), strItemInfo, strSalePrc);
                        _frmMain._needSpecial = false;
                        DialogResult dResult = frmNumInput.ShowDialog();
                        if (dResult == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return false;
                        }
                        discountRate = frmNumInput.ReturnNumber;
                    }
                    else
                    {
                        FrmPriceInput frmNumInput = new FrmPriceInput(_msgString, Language.GetString("#0058"), strItemInfo, strSalePrc);
                        _frmMain._needSpecial = false;
                        DialogResult dResult = frmNumInput.ShowDialog();
                        if (dResult == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return false;
                        }
                        discountRate = frmNumInput.ReturnNumber;
                    }
                    // The entry is a percentage of the price to keep: it must be above 0 and at
                    // most 99, so 100 and anything above it are refused.
                    if (discountRate <= 0 || discountRate > 99)
                    {
                        ShowMessage(Language.GetString("#0060"));
                        return false;
                    }
                    // Turns the percentage into a multiplier, e.g. an entry of 85 becomes 0.85.
                    discountRate = discountRate * (decimal)0.01;
                    // A smaller multiplier means a deeper discount. With a cashier floor of 0.90,
                    // an entry of 85 (0.85) is too deep and needs another grant.
                    if (discountRate < RetailGlobal.Bll.GetCashierDiscountRate(cashierNo))
                    {
                        _msgString = Language.GetString("#0061");
                        _frmMain._needSpecial = false;
                        if (DialogResult.Yes == MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            cashierNo = string.Empty;
                            continue;
                        }
                        ShowMessage(Language.GetString("#0059"));
                        return false;
                    }
                    break;
                }
                if (RetailGlobal.IsManualDctPrc)
                {
                    // New unit price is the base price times the multiplier, rounded with decimal
                    // banker's rounding. For example, 12.50 × 0.85 = 10.625, which rounds to 10.62
                    // at two decimals.
                    discountPrcAmt = Math.Round(curSaleFlow.source_price * discountRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                }
                else
                {
                    discountPrcAmt = Math.Round(curSaleFlow.sale_price * discountRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                }
                // Rejects the discount when the new unit price would fall below a configured
                // minimum sale price.
                if (minAmt > 0 && minAmt > discountPrcAmt)
                {
                    _msgString = string.Format(Language.GetString("#0038"), curSaleFlow.item_no);
                    _frmMain._needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return false;
                }
                // With negative-margin alerts on, a price below the purchase price needs
                // confirmation. No is the default button, and answering No cancels the discount.
                if (RetailGlobal.IsNegPrcAlert)  //负毛利率报警
                {
                    if (discountPrcAmt < curSaleFlow.in_price)
                    {
                        _msgString = string.Format(Language.GetString("#0062"), curSaleFlow.item_name);
                        _frmMain._needSpecial = false;
                        if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return false;
                        }
                    }
                }
                // Cashier's maximum single-line discount amount; zero or less means no cap is
                // applied.
                discountAmt = RetailGlobal.Bll.GetCashierMaxDctAmt(cashierNo);
                // giftAmt is reused here as the line's total reduction from the source price. For
                // example, source 12.50, new 10.62 and quantity 3 give 37.50 − 31.86 = 5.64.
                giftAmt = curSaleFlow.source_price * curSaleFlow.sale_qnty - discountPrcAmt * curSaleFlow.sale_qnty;
                if (discountAmt > 0 && giftAmt > discountAmt)
                {
                    _msgString = string.Format(Language.GetString("#00382"), curSaleFlow.item_no);
                    _frmMain._needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return false;
                }
                // The multiplier is stored on the line. A later whole-bill discount divides
                // sale_price by it to recover the undiscounted price.
                curSaleFlow.discount = discountRate;
                curSaleFlow.sale_price = Math.Round(discountPrcAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                // Line amount and preferential amount use the amount rounding digits; the unit
                // price above uses the price digits.
                curSaleFlow.sale_money = Math.Round(curSaleFlow.sale_qnty * curSaleFlow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                curSaleFlow.pref_amt = Math.Round(curSaleFlow.sale_qnty * (curSaleFlow.source_price - curSaleFlow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                // The "pd" flag marks the line as discounted, which the whole-bill branch treats
                // differently.
                curSaleFlow.spec_flag = "pd";
                // Refreshes the edited row in the grid, recalculates the totals, and persists the
                // sale rows so the temporary sale matches the screen.
                _frmMain.bindingSaleFlow.ResetCurrentItem();
                _frmMain.SetTotalAmt(true, true);
                _frmMain.SetTotalAmt();
                RetailGlobal.Bll.SaveTempSaleRow(_frmMain._listSaleFlow);
                // Logs the applied percentage, e.g. 0.85 becomes 85.00.
                string strMemo = string.Format(Language.GetString("#02029"), (discountRate * 100).ToString());
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, strMemo, strMemo, 1);
            }
            else  //整单折扣
            {
                // Whole-bill branch: the current sale total is shown in the prompt and must not be
                // zero.
                decimal oldSaleAmt = _frmMain.GetTotalAmt();
                // A bill that already has payments can only be discounted when its single payment
                // row carries the coupon memo string; any other payment blocks the discount.
                if (_frmMain.bindingPayFlow.Count > 0)
                {
                    if (_frmMain._listPayFlow.Count != 1 || _frmMain._listPayFlow[0].memo != "领用券")
                    {
                        ShowMessage(Language.GetString("#0063"));
                        return false;
                    }
                }
                if (oldSaleAmt == 0)
                {
                    ShowMessage(Language.GetString("#0064"));
                    return false;
                }
                // Same grant, prompt and cashier-floor retry loop as the single-line branch, but
                // under the whole-bill discount grant.
                while (true)
                {
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DiscountAll, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                    {
                        FrmHidePriceInput frmNumInput = new FrmHidePriceInput(Language.GetString("#00661"), Language.GetString("#0058"), oldSaleAmt.ToString("0.00"));
                        _frmMain._needSpecial = false;
                        DialogResult dResult = frmNumInput.ShowDialog();
                        if (dResult == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return false;
                        }
                        discountRate = frmNumInput.ReturnNumber;
                    }
                    else
                    {
                        FrmPriceInput frmNumInput = new FrmPriceInput(Language.GetString("#00661"), Language.GetString("#0058"), oldSaleAmt.ToString("0.00"));
                        _frmMain._needSpecial = false;
                        DialogResult dResult = frmNumInput.ShowDialog();
                        if (dResult == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return false;
                        }
                        discountRate = frmNumInput.ReturnNumber;
                    }
                    if (discountRate <= 0 || discountRate > 99)
                    {
                        ShowMessage(Language.GetString("#0060"));
                        return false;
                    }
                    discountRate = discountRate * (decimal)0.01;

                    if (discountRate < RetailGlobal.Bll.GetCashierDiscountRate(cashierNo))
                    {
                        _msgString = Language.GetString("#0061");
                        _frmMain._needSpecial = false;
                        if (DialogResult.Yes == MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            cashierNo = string.Empty;
                            continue;
                        }
                        ShowMessage(Language.GetString("#0059"));
                        return false;
                    }
                    break;
                }

                // Dry run on clones: the first loop computes every new price without touching the
                // real lines. A minimum-price or cap failure therefore returns with the sale
                // unchanged.
                t_rm_saleflow[] objSaleFlow = new t_rm_saleflow[_frmMain._listSaleFlow.Count];
                for (int j = 0; j < _frmMain._listSaleFlow.Count; j++)
                {
                    objSaleFlow[j] = (t_rm_saleflow)_frmMain._listSaleFlow[j].Clone();
                }
                // giftAmt accumulates the bill value after the discount: lines that are skipped
                // add their base value, and discounted lines add their new sale_money. sourceAmt
                // accumulates the value at source prices.
                foreach (t_rm_saleflow saleItem in objSaleFlow)       //商品小于最低售价单独处理
                {
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        totalAmt = totalAmt + saleItem.sale_qnty * saleItem.source_price;
                    }
                    else
                    {
                        totalAmt = totalAmt + saleItem.sale_qnty * saleItem.sale_price;
                    }
                    sourceAmt = sourceAmt + saleItem.sale_qnty * saleItem.source_price;
                    minAmt = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, saleItem.item_no);
                    //当整单打折时，判断该商品是否是定价商品、特价商品
                    if (saleItem.spec_flag != "pd")
                    {
                        // Lines paid with a gift certificate of type "1" keep their price and only
                        // add their base value.
                        if (!string.IsNullOrEmpty(saleItem.giftcert_no)&&saleItem.Gift_type=="1")
                        {
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                giftAmt = giftAmt + saleItem.sale_qnty * saleItem.source_price;
                            }
                            else
                            {
                                giftAmt = giftAmt + saleItem.sale_qnty * saleItem.sale_price;
                            }
                            continue;
                        }
                        // Unless zero-price-based discounting is enabled, a line whose price
                        // differs both from its source price and from its source price plus
                        // maf_add_price is left as it is.
                        if (!RetailGlobal.IsDctZbPrc)
                        {
                            if (saleItem.sale_price != saleItem.source_price && saleItem.source_price + saleItem.maf_add_price!=saleItem.sale_price)
                            {
                                if (RetailGlobal.IsManualDctPrc)
                                {
                                    giftAmt = giftAmt + saleItem.sale_qnty * saleItem.source_price;
                                }
                                else
                                {
                                    giftAmt = giftAmt + saleItem.sale_qnty * saleItem.sale_price;
                                }
                                continue;
                            }
                        }
                        if (saleItem.is_saleprice)
                        {
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                giftAmt = giftAmt + saleItem.sale_qnty * saleItem.source_price;
                            }
                            else
                            {
                                giftAmt = giftAmt + saleItem.sale_qnty * saleItem.sale_price;
                            }
                            continue;
                        }
                        //不用作折扣的商品视作原价
                        if (saleItem.sale_price != saleItem.source_price)
                        {
                            saleItem.Low_Price = saleItem.sale_price;
                            saleItem.spec_flag_bk = saleItem.spec_flag;
                        }
                    }
                    // Lines that do not allow discount are skipped, unless the whole-bill setting
                    // DctItemBill overrides this.
                    if (saleItem.allowDiscount.Equals("1") == false && !RetailGlobal.DctItemBill)
                    {
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            giftAmt = giftAmt + saleItem.sale_qnty * saleItem.source_price;
                        }
                        else
                        {
                            giftAmt = giftAmt + saleItem.sale_qnty * saleItem.sale_price;
                        }
                        continue;
                    }
                    discountPrcAmt = 0;
                    decimal discountItemPrc=0;
                    // Manual pricing discounts from the source price but never raises a price
                    // already lowered. For example, source 10.00 with Low_Price 8.00 at 0.90 gives
                    // 9.00, so the line stays at 8.00 with its old flag.
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        discountPrcAmt = Math.Round(saleItem.source_price * discountRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        if ((saleItem.Low_Price != null) && (discountPrcAmt > saleItem.Low_Price))
                        {
                            saleItem.sale_price = (decimal)saleItem.Low_Price;
                            saleItem.spec_flag = saleItem.spec_flag_bk;
                            continue;
                        }
                    }
                    else
                    {
                        // For a line already discounted on its own ("pd"), the undiscounted price
                        // is rebuilt as sale_price ÷ discount before the new rate applies. For
                        // example, 8.50 ÷ 0.85 = 10.00, and 10.00 × 0.90 = 9.00. If a Low_Price is
                        // recorded, it is used as the base instead.
                        if (saleItem.spec_flag == "pd")
                        {
                            discountItemPrc = 0;
                            discountItemPrc = Math.Round(saleItem.sale_price / saleItem.discount, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                            discountPrcAmt = Math.Round(discountItemPrc * discountRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            if (saleItem.Low_Price != null)
                            {
                                discountPrcAmt = Math.Round(((decimal)saleItem.Low_Price) * discountRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                        }
                        else
                        {
                            discountPrcAmt = Math.Round(saleItem.sale_price * discountRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                    }
                    // Forces the new unit price to be non-negative.
                    discountPrcAmt = Math.Abs(discountPrcAmt);
                    // The stored discount becomes the new price over the source price. A zero
                    // source price throws DivideByZeroException, and the catch falls back to the
                    // entered multiplier.
                    try
                    {
                        saleItem.discount = Math.Round(discountPrcAmt / saleItem.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                    }
                    catch
                    {
                        saleItem.discount = discountRate;
                    }
                    saleItem.sale_price = Math.Round(discountPrcAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    // Compares the dry-run price with the item's minimum price and aborts the
                    // whole discount on the first line below it.
                    if (saleItem.sale_price < minAmt)
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("整单折扣后商品[" + saleItem.item_no + "]的价格小于商品最低价,请重新折扣", RetailGlobal.AppTitle);
                        return false;
                    }
                    saleItem.sale_money = Math.Round(saleItem.sale_qnty * saleItem.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    saleItem.pref_amt = Math.Round(saleItem.sale_qnty * (saleItem.source_price - saleItem.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    giftAmt = giftAmt + saleItem.sale_money;
                }
                // Cashier's whole-bill discount cap: the total reduction from source prices
                // (sourceAmt − giftAmt) may not exceed it. For example, 200.00 − 170.00 = 30.00 is
                // refused under a cap of 25.00. The cap is only checked when it is above zero and
                // giftAmt is above zero.
                discountAmt = RetailGlobal.Bll.GetCashierMaxDctAllAmt(cashierNo);
                if (discountAmt > 0 && sourceAmt - giftAmt > discountAmt && giftAmt > 0)
                {
                    _msgString = string.Format(Language.GetString("#0052"), discountAmt);
                    _frmMain._needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return false;
                }

                string NoStr = "";
                string noStr_bj = "";
                // Second pass applies the same pricing to the real lines. It also collects item
                // numbers skipped for special price, fixed price or no-discount, so each group can
                // be reported once after the loop.
                foreach (t_rm_saleflow saleItem in _frmMain._listSaleFlow)       //商品小于最低售价单独处理
                {
                    //当整单打折时，判断该商品是否是定价商品、特价商品
                    if (saleItem.spec_flag != "pd")
                    {
                        if (!RetailGlobal.IsDctZbPrc)
                        {
                            if (saleItem.sale_price != saleItem.source_price && saleItem.source_price + saleItem.maf_add_price != saleItem.sale_price)
                            {
                                NoStr = NoStr + saleItem.item_no + ",";
                                continue;
                            }
                        }
                        if (saleItem.is_saleprice)
                        {
                            noStr_bj = noStr_bj + saleItem.item_no + ",";
                            continue;
                        }
                        // Gift-certificate lines are skipped here without being reported.
                        if (!string.IsNullOrEmpty(saleItem.giftcert_no) && saleItem.Gift_type == "1")
                        {
                            continue;
                        }
                        if (saleItem.sale_price != saleItem.source_price)
                        {
                            saleItem.Low_Price = saleItem.sale_price;
                            saleItem.spec_flag_bk = saleItem.spec_flag;
                        }
                    }
                    if (saleItem.allowDiscount.Equals("1") == false && !RetailGlobal.DctItemBill)
                    {
                        noManualNo = noManualNo + saleItem.item_no + ",";
                        continue;
                    }
                    discountPrcAmt = 0;

                    decimal discountItemPrc;
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        discountPrcAmt = Math.Round(saleItem.source_price * discountRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        if ((saleItem.Low_Price != null) && (discountPrcAmt > saleItem.Low_Price))
                        {
                            saleItem.sale_price = (decimal)saleItem.Low_Price;
                            saleItem.spec_flag = saleItem.spec_flag_bk;
                            continue;
                        }
                    }
                    else
                    {
                        if (saleItem.spec_flag == "pd")
                        {
                            discountItemPrc = 0;
                            discountItemPrc = Math.Round(saleItem.sale_price / saleItem.discount, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                            discountPrcAmt = Math.Round(discountItemPrc * discountRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            if (saleItem.Low_Price != null)
                                discountPrcAmt = Math.Round(saleItem.Low_Price.Value * discountRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                        else
                        {
                            discountPrcAmt = Math.Round(saleItem.sale_price * discountRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                    }
                    discountPrcAmt = Math.Abs(discountPrcAmt);
                    try
                    {
                        saleItem.discount = Math.Round(discountPrcAmt / saleItem.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                    }
                    catch
                    {
                        saleItem.discount = discountRate;
                    }
                    saleItem.sale_price = Math.Round(discountPrcAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    saleItem.sale_money = Math.Round(saleItem.sale_qnty * saleItem.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    saleItem.pref_amt = Math.Round(saleItem.sale_qnty * (saleItem.source_price - saleItem.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    // Discounted lines are marked "pd", so a repeated whole-bill discount rebuilds
                    // their price from sale_price ÷ discount. Lines with sell_way 'C' get an empty
                    // flag instead.
                    saleItem.spec_flag = "pd";   //设为定价商品
                    if (saleItem.sell_way == 'C')
                    {
                        saleItem.spec_flag = "";   //设为礼卡商品
                    }
                }
                // Each skipped group is shown as a single message, with the trailing comma removed
                // from its comma-separated item list.
                if (!string.IsNullOrEmpty(NoStr))
                {
                    ShowMessage(string.Format(Language.GetString("#005902"), NoStr.TrimEnd(',')));
                }
                if (!string.IsNullOrEmpty(noStr_bj))
                {
                    ShowMessage( string.Format("商品[{0}]是定价商品！不能折扣", noStr_bj.TrimEnd(',')));
                }
                if (!string.IsNullOrEmpty(noManualNo))
                {
                    ShowMessage(string.Format(Language.GetString("#005901"), noManualNo.TrimEnd(',')));
                }
                // Rebinds the whole list, since many rows may have changed, and moves the
                // selection to the last line. It then recalculates totals, redraws the payment
                // screen, saves the temporary rows and logs the percentage.
                _frmMain.bindingSaleFlow.ResetBindings(false);
                _frmMain.bindingSaleFlow.Position = _frmMain.bindingSaleFlow.Count - 1;
                _frmMain.SetTotalAmt(true, true);
                _frmMain.SetTotalAmt();
                RefreshPayScreen();
                RetailGlobal.Bll.SaveTempSaleRow(_frmMain._listSaleFlow);
                string strMemo = string.Format(Language.GetString("#02030"), (discountRate * 100).ToString());
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, strMemo, strMemo, 1);
            }
            return false;
        }
    }
}
