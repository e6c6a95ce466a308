/*
 * Implements two payment-screen actions that read and write state on _frmMain: paying the
 * outstanding balance with a chosen payment code, and applying a percentage discount to the
 * current sale line (PLU state) or to the whole bill (PAY state). Both first check
 * _frmMain._posState and, if it does not fit, show a localized message and return false. The
 * discount action asks for a grant through Gfunc.PosCheckGrant and reads a percentage from an
 * input dialog. It then checks cashier limits and item minimum prices from RetailGlobal.Bll,
 * rewrites price fields on t_rm_saleflow rows, refreshes bindings and totals, saves the temporary
 * sale rows and writes a log entry.
 */
namespace eShop5POS
{
    using PubPromotionFunc;
    using EVMETOR.Balance;
    using EVMETOR.Common;
    using EVMETOR.ESHOP5.Kezhi;
    using EVMETOR.MODEL;
    using System;
    using System.Data;
    using System.Drawing.Imaging;
    using System.Text;
    using System.Windows.Forms;

    public partial class FrmPay : FrmBase, IFrmPay
    {
        #region 支付相关

        #region 按消费方式付款
        /// <summary>
        /// 按消费方式付款
        /// </summary>
        /// <param name="payWay">支付方式</param>
        /// <returns></returns>
        public bool PayWayForOther(string payWay)
        {
            // Payment is only accepted once the POS is in the PAY state; any other state is
            // rejected before anything is computed.
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            decimal canPayAmt = 0;
            // Remaining amount to collect is the balance due minus everything already paid, e.g.
            // 100.00 due with 30.00 paid gives 70.00 offered to this payment.
            canPayAmt = _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt();
            string payName = "";
            decimal payRate = 1;
            decimal ypayAmt = 0;

            // If no payment info is found for payWay, nothing is shown or paid and the method
            // still falls through to return true.
            if (RetailGlobal.Bll.GetPaymentInfo(payWay, ref payName, ref payRate))
            {
                // A zero or negative rate is replaced by 1 so the currency division below never
                // divides by zero or flips the sign.
                if (payRate <= 0)
                {
                    payRate = 1;
                }

                ypayAmt = canPayAmt;
                // Only the "usd" and "hkd" codes are converted: the local amount is divided by the
                // rate and rounded to the digit count taken from the second character of
                // PosSaleAmtPointF, e.g. 70.00 at rate 7 becomes 10 in that currency.
                if (payWay == "usd" || payWay == "hkd")
                {
                    ypayAmt = Math.Round(canPayAmt / payRate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }

                FrmPayConfirm frmPayConfirm = new FrmPayConfirm(payName, ypayAmt);

                // _needSpecial is cleared before each modal dialog or message box in this file.
                _frmMain._needSpecial = false;

                frmPayConfirm.ShowDialog();
                if (frmPayConfirm.DialogResult == DialogResult.OK)
                {
                    // The "chg" code goes to PayWayForCHG with the confirmed amount, and its
                    // result is not checked; every other code is passed upper-cased to PosPayAmt.
                    if (payWay == "chg")
                    {
                        PayWayForCHG("chg", frmPayConfirm.ReturnMoney);
                    }
                    else
                    {
                        // A failed PosPayAmt is the only way an OK-confirmed payment returns
                        // false.
                        if (!PosPayAmt(payWay.ToUpper(), frmPayConfirm.ReturnMoney, ""))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // Cancelling the confirmation dialog counts as not paid.
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region 整单折扣
        /// <summary>
        /// 整单折扣
        /// </summary>
        public bool PayWayForAllDis()
        {
            // Rejected outright while _frmMain.IsWRD or _frmMain.IsCHRD is set, whatever the POS
            // state.
            if (_frmMain.IsWRD || _frmMain.IsCHRD)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            // PLU state discounts only the current sale line; PAY state discounts the whole bill.
            if (_frmMain._posState != PosOpState.PLU && _frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            // With no sale rows there is nothing to discount in either state.
            if (_frmMain.bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return false;
            }

            // PriceDiscount is used in the whole-bill path as the running total of each row's
            // amount after this discount, so the bill's total reduction is sumSaleMoney minus
            // PriceDiscount.
            decimal
                PriceDiscount = (decimal)0,
                minSalePrice = 0,	//最低售价
                newSalePrice = 0,	//新单价
                sumPrefAmt = 0,		//总折扣额
                sumSaleMoney = 0,	//总销售额
                sumPerPersonAmt = 0,//每个人可折扣额
                sumSourceMoney = 0;//原应收额
            // cashierNo starts as the logged-in cashier and is passed by ref to PosCheckGrant, so
            // later limit lookups use whatever cashier number the grant check leaves in it.
            string cashierNo = RetailGlobal.CashierNo;
            string isWholeDis = "";
            decimal discount = 1;

            // Single-line discount: works on the row currently selected in bindingSaleFlow.
            if (_frmMain._posState == PosOpState.PLU)
            {
                EVMETOR.MODEL.t_rm_saleflow sf = _frmMain.bindingSaleFlow.Current as t_rm_saleflow;
                // The row must be flagged discountable ("1"), must not be sell_way 'C', and must
                // not carry a Gift_type "1" voucher.
                if (!sf.allowDiscount.Equals("1"))
                {
                    ShowMessage(Language.GetString("#0054"));
                    return false;
                }
                if (sf.sell_way == 'C')
                {
                    _msgString = string.Format(Language.GetString("#0572_1"), sf.item_no, "打折");
                    ShowMessage(_msgString);
                    return false;
                }
                if (sf.Gift_type == "1")
                {
                    _msgString = string.Format("当前商品已使用领用券，不允许打折！");
                    ShowMessage(_msgString);
                    return false;
                }
                // Unless IsDctSpecPrc is on, a row whose price already differs from its source
                // price cannot be discounted again.
                if ((!RetailGlobal.IsDctSpecPrc) && (sf.source_price != sf.sale_price))
                {
                    ShowMessage(Language.GetString("#0055"));
                    return false;
                }

                // Loops until an acceptable rate is entered by someone whose grant allows it;
                // every exit other than break returns false.
                while (true)
                {
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.Discount, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        return false;
                    }

                    // The minimum sale price is read per branch and item; a value of 0 or less
                    // disables the minimum check below.
                    minSalePrice = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, sf.item_no);
                    string tmpString = string.Empty;
                    // With IsManualDctPrc the discount base is source_price, otherwise the current
                    // sale_price; the same base is shown in the prompt and used for newSalePrice.
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        _msgString = string.Format(Language.GetString("#0057"), sf.source_price.ToString(RetailGlobal.PosSalePrcPoint));
                        tmpString = sf.source_price.ToString(RetailGlobal.PosSalePrcPoint);
                    }
                    else
                    {
                        _msgString = string.Format(Language.GetString("#0057"), sf.sale_price.ToString(RetailGlobal.PosSalePrcPoint));
                        tmpString = sf.sale_price.ToString(RetailGlobal.PosSalePrcPoint);
                    }
                    string tmp2String = sf.item_name + "[" + sf.item_no + "]";
                    // A non-empty PriceDiscount setting selects FrmHidePriceInput instead of
                    // FrmPriceInput; both return the entered number in ReturnNumber.
                    if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                    {
                        FrmHidePriceInput frmPriceInput = new FrmHidePriceInput(_msgString, Language.GetString("#0058"), tmp2String, tmpString);
                        _frmMain._needSpecial = false;
                        DialogResult dr = frmPriceInput.ShowDialog();
                        if (dr == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return false;
                        }
                        discount = frmPriceInput.ReturnNumber;
                    }
                    else
                    {
                        FrmPriceInput frmPriceInput = new FrmPriceInput(_msgString, Language.GetString("#0058"), tmp2String, tmpString);
                        _frmMain._needSpecial = false;
                        DialogResult dr = frmPriceInput.ShowDialog();
                        if (dr == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return false;
                        }
                        discount = frmPriceInput.ReturnNumber;
                    }

                    // The input is a percentage: values above 0 and up to 99 pass, so 0, negatives
                    // and 100 or more are refused.
                    if (discount <= 0 || discount > Convert.ToDecimal(99))
                    {
                        ShowMessage(Language.GetString("#0060"));
                        return false;
                    }
                    // Converts the percentage to a multiplier, e.g. 85 becomes 0.85.
                    discount = discount * Convert.ToDecimal(0.01);

                    // A multiplier below the cashier's allowed discount rate asks whether to
                    // continue; Yes clears cashierNo and loops back so the grant check runs again
                    // with an empty cashier number.
                    if (discount < RetailGlobal.Bll.GetCashierDiscountRate(cashierNo))
                    {
                        _msgString = Language.GetString("#0061");

                        _frmMain._needSpecial = false;

                        if (DialogResult.No == MessageBox.Show(_msgString, RetailGlobal.AppTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return false;
                        }
                        else
                        {
                            cashierNo = string.Empty;
                            continue;
                        }
                    }
                    break;
                }

                //每技额最低价格
                if (RetailGlobal.IsManualDctPrc)
                {
                    // Example: source_price 12.50 at 0.85 gives 10.625; rounded to 2 digits with
                    // Math.Round's default midpoint-to-even rule this becomes 10.62.
                    newSalePrice = Math.Round(sf.source_price * discount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                }
                else
                {
                    newSalePrice = Math.Round(sf.sale_price * discount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                }
                // The minimum price only blocks the discount when one is configured (greater than
                // 0) and the new price is below it.
                if (minSalePrice > 0 && minSalePrice > newSalePrice)
                {
                    _msgString = string.Format(Language.GetString("#0038"), sf.item_no);
                    _frmMain._needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return false;
                }
                //敏感商品负价格警告
                if (RetailGlobal.IsNegPrcAlert && newSalePrice < sf.in_price)
                {
                    _msgString = string.Format(Language.GetString("#0062"), sf.item_name);
                    _frmMain._needSpecial = false;
                    if (MessageBox.Show(_msgString, RetailGlobal.AppTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        ShowMessage(Language.GetString("#0059"));
                        return false;
                    }
                }
                //每个人可折扣额
                sumPerPersonAmt = RetailGlobal.Bll.GetCashierMaxDctAmt(cashierNo);
                //总折扣额
                sumPrefAmt = sf.source_price * sf.sale_qnty - (newSalePrice * sf.sale_qnty);
                // The reduction is always measured from source_price over the whole quantity, e.g.
                // 3 units from 12.50 to 10.62 is 5.64, and it is checked against the cashier's
                // limit only when that limit is positive.
                if (sumPerPersonAmt > 0 && sumPrefAmt > sumPerPersonAmt)
                {
                    _msgString = string.Format(Language.GetString("#00382"), sf.item_no);
                    _frmMain._needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return false;
                }

                //修改数据
                sf.discount = discount;
                // sale_money and pref_amt are recomputed from the rounded sale_price so the line
                // amount and its reduction stay consistent; spec_flag "pd" marks the row as
                // discounted, which the whole-bill path later reads.
                sf.sale_price = Math.Round(newSalePrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                sf.sale_money = Math.Round(sf.sale_qnty * sf.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                sf.pref_amt = Math.Round(sf.sale_qnty * (sf.source_price - sf.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                sf.spec_flag = "pd";
                // ResetCurrentItem refreshes only the edited row in the bound grid before the
                // totals are recalculated.
                _frmMain.bindingSaleFlow.ResetCurrentItem();
                _frmMain.SetTotalAmt(true, true);
                _frmMain.SetTotalAmt();
                // Persists the changed rows to the temporary sale store after the totals are
                // updated.
                RetailGlobal.Bll.SaveTempSaleRow(_frmMain._listSaleFlow);
                // The log records the rate as a percentage again, e.g. 0.85 is written as 85.
                string logString = string.Format(Language.GetString("#02029"), (discount * 100).ToString());
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, logString, logString, 1);

                if (RetailGlobal.IsPrintAtOnce)
                {
                }
            }
            else if (_frmMain._posState == PosOpState.PAY)
            {
                // Whole-bill discount: the bill total is read once and shown as the default in the
                // input dialog.
                decimal strigs = _frmMain.GetTotalAmt();
                if (_frmMain.bindingPayFlow.Count > 0)
                {
                    // If payments already exist, the only one tolerated is a single entry whose
                    // memo is "领用券"; any other payment blocks the discount.
                    if (!(_frmMain._listPayFlow.Count == 1 && _frmMain._listPayFlow[0].memo == "领用券"))
                    {
                        ShowMessage(Language.GetString("#0063"));
                        return false;
                    }
                }

                // A bill total of zero cannot be discounted.
                if (strigs == 0)
                {
                    ShowMessage(Language.GetString("#0064"));
                    return false;
                }

                // Same grant, input, range and cashier-rate loop as the single-line path, but
                // checked against the DiscountAll grant.
                while (true)
                {
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DiscountAll, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        return false;
                    }

                    if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                    {
                        FrmHidePriceInput frmPriceInput = new FrmHidePriceInput(Language.GetString("#00661"), Language.GetString("#0058"), strigs.ToString("0.00"));
                        _frmMain._needSpecial = false;
                        DialogResult dr = frmPriceInput.ShowDialog();
                        if (dr == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return false;
                        }
                        discount = frmPriceInput.ReturnNumber;
                    }
                    else
                    {
                        FrmPriceInput frmPriceInput = new FrmPriceInput(Language.GetString("#00661"), Language.GetString("#0058"), strigs.ToString("0.00"));
                        _frmMain._needSpecial = false;
                        DialogResult dr = frmPriceInput.ShowDialog();
                        if (dr == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return false;
                        }
                        discount = frmPriceInput.ReturnNumber;
                    }

                    if (discount <= 0 || discount > Convert.ToDecimal(99))
                    {
                        ShowMessage(Language.GetString("#0060"));
                        return false;
                    }
                    discount *= Convert.ToDecimal(0.01);

                    if (discount < RetailGlobal.Bll.GetCashierDiscountRate(cashierNo))
                    {
                        _msgString = Language.GetString("#0061");

                        _frmMain._needSpecial = false;

                        if (DialogResult.No == MessageBox.Show(_msgString, RetailGlobal.AppTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return false;
                        }
                        else
                        {
                            cashierNo = string.Empty;
                            continue;
                        }
                    }
                    break;
                }

                //最小售价异常处理
                EVMETOR.MODEL.t_rm_saleflow[] tmpsave = new t_rm_saleflow[_frmMain._listSaleFlow.Count];
                //保存数据
                for (int i = 0; i < _frmMain._listSaleFlow.Count; i++)
                {
                    // The first pass runs on the Clone() results in tmpsave, so any early return
                    // from the minimum-price or limit checks happens before the rows in
                    // _listSaleFlow are touched by this discount.
                    tmpsave[i] = _frmMain._listSaleFlow[i].Clone() as t_rm_saleflow;
                }

                //折扣处理  

                foreach (t_rm_saleflow sf in tmpsave)
                {
                    //原价判断
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        // sumSaleMoney collects the bill at source prices; it is the baseline for
                        // the total reduction checked after the loop.
                        sumSourceMoney += sf.sale_qnty * sf.source_price;
                    }
                    else
                    {
                        sumSourceMoney += sf.sale_qnty * sf.sale_price;
                    }
                    sumSaleMoney += sf.sale_qnty * sf.source_price;
                    //最低售价
                    minSalePrice = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, sf.item_no);

                    //单商品折扣仍然存在
                    if (sf.spec_flag != "pd")
                    {
                        //是非礼品
                        if (!string.IsNullOrEmpty(sf.giftcert_no) && sf.Gift_type == "1")
                        {
                            // Rows not already "pd" are left at their current amount, which is
                            // still added to PriceDiscount, when they carry a Gift_type "1"
                            // voucher, when their price was changed by other means (unless
                            // IsDctZbPrc), or when is_saleprice is set.
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                PriceDiscount += sf.sale_qnty * sf.source_price;
                            }
                            else
                            {
                                PriceDiscount += sf.sale_qnty * sf.sale_price;
                            }
                            continue;
                        }

                        //发生过折扣的商品除原价及零售价不做折扣调整
                        if (!RetailGlobal.IsDctZbPrc && sf.sale_price != sf.source_price && (sf.source_price + sf.maf_add_price) != sf.sale_price)
                        {
                            // A price equal to source_price or to source_price plus maf_add_price
                            // counts as unchanged here; any other value is treated as an earlier
                            // price change.
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                PriceDiscount += sf.sale_qnty * sf.source_price;
                            }
                            else
                            {
                                PriceDiscount += sf.sale_qnty * sf.sale_price;
                            }
                            continue;
                        }

                        if (sf.is_saleprice)
                        {
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                PriceDiscount += sf.sale_qnty * sf.source_price;
                            }
                            else
                            {
                                PriceDiscount += sf.sale_qnty * sf.sale_price;
                            }
                            continue;
                        }

                        //增加发生过折扣的商品除原价及零售价不做折扣调整前改价的最低价
                        if (sf.sale_price != sf.source_price)
                        {
                            // A row whose price differs from source_price keeps that price in
                            // Low_Price and its flag in spec_flag_bk, so a later discount that
                            // would raise the price can be reverted to it.
                            sf.Low_Price = sf.sale_price;
                            sf.spec_flag_bk = sf.spec_flag;
                        }
                    }

                    //是否折扣商品
                    if (!sf.allowDiscount.Equals("1") &&
                        !RetailGlobal.DctItemBill)
                    {
                        // Non-discountable rows are skipped unless DctItemBill allows discounting
                        // them with the bill.
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            PriceDiscount += sf.sale_qnty * sf.source_price;
                        }
                        else
                        {
                            PriceDiscount += sf.sale_qnty * sf.sale_price;
                        }
                        continue;
                    }

                    //计算折扣
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        // In manual mode the new price comes from source_price; if that is higher
                        // than a recorded Low_Price, the row keeps Low_Price and its backed-up
                        // flag instead.
                        newSalePrice = Math.Round(sf.source_price * discount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        if (sf.Low_Price != null && newSalePrice > sf.Low_Price)
                        {
                            sf.sale_price = sf.Low_Price.Value;
                            sf.spec_flag = sf.spec_flag_bk;
                            continue;
                        }
                    }
                    else if (sf.spec_flag == "pd")
                    {
                        decimal new_sf_pice = 0;  //重新获取的折扣前原价价格
                        // For a row already discounted ("pd"), the pre-discount price is rebuilt
                        // as sale_price / discount, e.g. 8.50 / 0.85 = 10.00, then the new rate is
                        // applied, giving 9.00 at 0.90.
                        new_sf_pice = Math.Round(sf.sale_price / sf.discount, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));  //按照不保留小数点的方式
                        newSalePrice = Math.Round(new_sf_pice * discount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1))); //单值进行折扣                           
                        if (sf.Low_Price != null)
                        {
                            // A recorded Low_Price takes precedence over the rebuilt price as the
                            // base for the new rate.
                            newSalePrice = Math.Round(sf.Low_Price.Value * discount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                    }
                    else
                    {
                        newSalePrice = Math.Round(sf.sale_price * discount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    }
                    // Math.Abs makes the new price non-negative before it is stored.
                    newSalePrice = Math.Abs(newSalePrice);
                    try
                    {
                        // The stored discount is the effective ratio to source_price; a zero
                        // source_price makes the division throw, and the catch stores the entered
                        // rate instead.
                        sf.discount = Math.Round(newSalePrice / sf.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                    }
                    catch
                    {
                        sf.discount = discount;
                    }
                    sf.sale_price = Math.Round(newSalePrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    // Unlike the single-line path, the minimum price is compared here without a
                    // greater-than-zero guard, and any row below it cancels the whole-bill
                    // discount.
                    if (sf.sale_price < minSalePrice)
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("整单折扣后商品[" + sf.item_no + "]的价格小于商品最低价,请重新折扣", RetailGlobal.AppTitle);
                        return false;
                    }
                    sf.sale_money = Math.Round(sf.sale_qnty * sf.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    sf.pref_amt = Math.Round(sf.sale_qnty * (sf.source_price - sf.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    // Adds the discounted line amount, so PriceDiscount ends as the bill total
                    // after this discount.
                    PriceDiscount += sf.sale_money;
                }

                //每个人可折扣额
                sumPerPersonAmt = RetailGlobal.Bll.GetCashierMaxDctAllAmt(cashierNo);
                // The bill's total reduction (source total minus discounted total) is checked
                // against the cashier's whole-bill limit, only when that limit and PriceDiscount
                // are both positive.
                if (sumPerPersonAmt > 0 && sumSaleMoney - PriceDiscount > sumPerPersonAmt && PriceDiscount > 0)
                {
                    _msgString = string.Format(Language.GetString("#0052"), sumPerPersonAmt);
                    _frmMain._needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return false;
                }

                //提示发生折扣的商品
                string itemnobuzz = "";
                // Item numbers skipped in the second pass are gathered into comma lists for the
                // messages shown after the loop: price-changed rows, is_saleprice rows and
                // non-discountable rows.
                string itemnot = "";
                //修改数据
                foreach (t_rm_saleflow sf in _frmMain._listSaleFlow)
                {
                    // The second pass repeats the first pass's price rules on the live rows, in a
                    // slightly different check order, without re-checking minimum prices.
                    if (sf.spec_flag != "pd")
                    {
                        // Rows with an earlier price change are skipped here as in the first pass,
                        // but their item numbers are collected for the message.
                        if (!RetailGlobal.IsDctZbPrc && sf.sale_price != sf.source_price
                            && (sf.source_price + sf.maf_add_price) != sf.sale_price)
                        {
                            itemnobuzz += sf.item_no + ",";
                            continue;
                        }
                        if (sf.is_saleprice)
                        {
                            itemnot += sf.item_no + ",";
                            continue;
                        }

                        if (!string.IsNullOrEmpty(sf.giftcert_no) && sf.Gift_type == "1")
                        {
                            continue;
                        }

                        //增加发生过折扣的商品除原价及零售价不做折扣调整前改价的最低价
                        if (sf.sale_price != sf.source_price)
                        {
                            sf.Low_Price = sf.sale_price;
                            sf.spec_flag_bk = sf.spec_flag;
                        }
                    }
                    if (!sf.allowDiscount.Equals("1") && !RetailGlobal.DctItemBill)
                    {
                        isWholeDis += sf.item_no + ",";
                        continue;
                    }

                    if (RetailGlobal.IsManualDctPrc)
                    {
                        newSalePrice = Math.Round(sf.source_price * discount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        // A reverted row keeps its earlier price and flag and is not marked "pd".
                        if (sf.Low_Price != null && newSalePrice > sf.Low_Price)
                        {
                            sf.sale_price = sf.Low_Price.Value;
                            sf.spec_flag = sf.spec_flag_bk;
                            continue;
                        }
                    }
                    else if (sf.spec_flag == "pd")
                    {
                        decimal new_sf_pice = 0;  //重新获取的折扣前原价价格
                        new_sf_pice = Math.Round(sf.sale_price / sf.discount, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));  //按照不保留小数点的方式
                        newSalePrice = Math.Round(new_sf_pice * discount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1))); //单值进行折扣                           
                        if (sf.Low_Price != null)
                        {
                            newSalePrice = Math.Round(sf.Low_Price.Value * discount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                    }
                    else
                    {
                        newSalePrice = Math.Round(sf.sale_price * discount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    }
                    newSalePrice = Math.Abs(newSalePrice);
                    try
                    {
                        sf.discount = Math.Round(newSalePrice / sf.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                    }
                    catch
                    {
                        sf.discount = discount;
                    }
                    sf.sale_price = Math.Round(newSalePrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    sf.sale_money = Math.Round(sf.sale_qnty * sf.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    sf.pref_amt = Math.Round(sf.sale_qnty * (sf.source_price - sf.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    sf.spec_flag = "pd";
                    // Rows with sell_way 'C' get their new price but an empty spec_flag instead of
                    // "pd".
                    if (sf.sell_way == 'C')
                    {
                        sf.spec_flag = "";
                    }
                }
                // Each message lists its item numbers with the trailing comma trimmed.
                if (!string.IsNullOrEmpty(itemnobuzz))
                {
                    ShowMessage(string.Format(Language.GetString("#005902"), itemnobuzz.TrimEnd(',')));
                }
                if (!string.IsNullOrEmpty(itemnot))
                {
                    ShowMessage(string.Format("商品[{0}]是定价商品！不能折扣", itemnot.TrimEnd(',')));
                }
                if (!string.IsNullOrEmpty(isWholeDis))
                {
                    ShowMessage(string.Format(Language.GetString("#005901"), isWholeDis.TrimEnd(',')));
                }
                // ResetBindings refreshes every row, and the selection is moved to the last line
                // before totals and the pay screen are recalculated.
                _frmMain.bindingSaleFlow.ResetBindings(false);
                _frmMain.bindingSaleFlow.Position = _frmMain.bindingSaleFlow.Count - 1;
                _frmMain.SetTotalAmt(true, true);
                _frmMain.SetTotalAmt();
                //刷新付款界面
                RefreshPayScreen();
                // The discounted rows are saved and the rate is logged as a percentage, as in the
                // single-line path.
                RetailGlobal.Bll.SaveTempSaleRow(_frmMain._listSaleFlow);
                string logString = string.Format(Language.GetString("#02030"), (discount * 100).ToString());
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, logString, logString, 1);
                if (RetailGlobal.IsPrintAtOnce)
                {
                }
            }
            // This is reached only after a discount has been applied in either state, yet it
            // returns false like the rejection paths.
            return false;
        }
        #endregion

        #endregion
    }
}
