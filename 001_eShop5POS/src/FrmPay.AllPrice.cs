/*
 * Changes sale prices from the payment form in one of two ways, chosen by `_frmMain._posState`. In
 * PLU state it reprices the current sale line from a typed unit price or line total. In PAY state
 * it takes a target amount for the whole bill, computes a ratio against a base amount, and scales
 * every eligible row by that ratio. Both paths share the rows in `_frmMain` and
 * `_backupSalesBeforeTOT`, and both loop on a cashier grant until the discount fits that cashier's
 * limit. `_needSpecial` is cleared before each modal dialog or message box. Results are stored
 * through `SaveTempSaleRow` and written to the system log.
 */
using System;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using EvmetorPayCore;
using PosStatus = eShop5POS.PosStatus;

namespace eShop5POS
{
    public partial class FrmPay : FrmBase, IFrmPay
    {
        /// <summary>
        /// 整单优惠时显示脱敏金额的，按比列优惠出现零头的商品可能与实际收取金额不符
        /// </summary>
        /// <returns>返回false不能进入结算，并提示上方的消息，true提示res返回的消息</returns>
        public Boolean PayWayForAllPrc()
        {
            //转账退货不允许优惠
            if (_frmMain.IsWRD || _frmMain.IsCHRD)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            //非新销售交易不允许下列操作
            if (_frmMain._posState != PosOpState.PLU && _frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            // An empty sale list is rejected before either branch, so `bindingSaleFlow.Current`
            // and the row loops below always have at least one row.
            if (_frmMain.bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return false;
            }

            // `val` holds the entered number. In the single-line branch it ends as the new unit
            // price. In the whole-bill branch it is the target total for the bill, forced negative
            // for return sales.
            decimal val = 0;
            // Sums the rounded `sale_money` of rows eligible for whole-bill pricing. It only
            // serves as a zero check, and only when `IsNegotiatePrcBill` is off.
            decimal alliPrefAmt = 0; //整单议价的商品总金额
            // Ratio of the target amount to the base amount. Each eligible row's base price is
            // multiplied by it.
            decimal hideRate1 = 0;
            // Means different things by branch. In the single-line branch it is `source_price`
            // minus the new unit price. In the whole-bill branch it is the base total shown in the
            // input dialog and used as the ratio denominator.
            decimal discountMoney = 0;

            // Base amount of rows with `allowChgPrice` other than "1". It stays zero when
            // `IsNegotiatePrcBill` is on.
            decimal otherPrefAmt = 0; //整单议价不参与的总金额
            decimal productMinMoney = 0;  //商品最低价


            // Passed by `ref` to `PosCheckGrant`, so its value after the call decides whose
            // discount limit is read. The retry path clears it to request another cashier.
            string cashierNo = RetailGlobal.CashierNo;

            // The earlier state check leaves only PLU or PAY. So the else branch is the PAY state
            // and reprices the whole bill.
            if (_frmMain._posState == PosOpState.PLU)
            {
                t_rm_saleflow saleRow = (t_rm_saleflow)_frmMain.bindingSaleFlow.Current;
                // Rows with `sell_way` 'C' cannot be repriced. The whole-bill passes skip them as
                // well.
                if (saleRow.sell_way == 'C')
                {
                    _msgString = string.Format(Language.GetString("#0572_1"), saleRow.item_no, "改价");
                    ShowMessage(_msgString);
                    return false;
                }
                //由于当前SALE单中的支付只有领用券，将流程改到销售单中
                if (saleRow.Gift_type == "1")
                {
                    _msgString = string.Format("当前商品已使用领用券，不允许改价！");
                    ShowMessage(_msgString);
                    return false;
                }

                // Unless `IsDctSpecPrc` is set, a row already priced below `source_price` is
                // refused, so a discount is not stacked on a discount.
                if (!RetailGlobal.IsDctSpecPrc && saleRow.source_price > saleRow.sale_price)
                {
                    _msgString = string.Format(Language.GetString("#0572"), saleRow.item_no);
                    ShowMessage(_msgString);
                    return false;
                }

                // Rows with `item_flag` "3" skip the `allowChgPrice` check. Every other row needs
                // `allowChgPrice` "1".
                if (saleRow.item_flag != "3" && !saleRow.allowChgPrice.Equals("1"))    //非预售商品
                {
                    _msgString = string.Format(Language.GetString("#0005"), saleRow.item_no);
                    ShowMessage(_msgString);
                    return false;
                }
                // The loop only repeats through the `continue` taken when the per-unit discount
                // exceeds the cashier limit and the user chooses another cashier. Every other path
                // breaks out or returns.
                while (true)
                {
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.Discount, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        return false;
                    }

                    // Read again on each pass. A value of zero means no floor, because both floor
                    // checks require `productMinMoney > 0`.
                    productMinMoney = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, saleRow.item_no);

                    string m_title = string.Empty;
                    string m_s_name = string.Empty;
                    string m_s_value = string.Empty;
                    string m_s_pay = string.Empty;
                    // Three placeholders: item name and number, a label, and a reference price.
                    // The optional floor text is built into the format string itself.
                    string StrMsg = "商品[{0}]{1}{2},请输入新的价格！";
                    if (RetailGlobal.IsDisplayMinPrice)
                    {
                        StrMsg = "商品[{0}]{1}{2},最低限价" + productMinMoney.ToString("0.00") + ",请输入新的价格！";
                    }
                    else
                    {
                        StrMsg = "商品[{0}]{1}{2},请输入新的价格！";
                    }
                    m_s_name = (saleRow.item_name + "[" + saleRow.item_no + "]");
                    // With `IsManualDctPrc` the dialog shows `source_price` as the reference.
                    // Otherwise it shows the current `sale_price`.
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        m_s_value = (saleRow.source_price).ToString(RetailGlobal.PosSalePrcPoint);
                    }
                    else
                    {
                        m_s_value = (saleRow.sale_price).ToString(RetailGlobal.PosSalePrcPoint);
                    }
                    m_s_pay = (saleRow.sale_money).ToString(RetailGlobal.PosSalePrcPoint);

                    ChgPriceType m_type = ChgPriceType.SinglePrice;   //改价类型
                    // With `PosPriceType` "1", `FrmPriceInput1` returns both the number and
                    // whether it is a unit price or a line total. Otherwise the type is fixed by
                    // `PosTotalPriceType`.
                    if (RetailGlobal.PosPriceType.Equals("1"))
                    {
                        FrmPriceInput1 frm = new FrmPriceInput1(m_title, StrMsg, m_s_name, m_s_value, m_s_pay);
                        //涉及到特殊用法，锁PadLock实验失败，改订此处，如果改其他地方，需要用到量变特殊的地方请用下列语句，日期：2016/11/07
                        this._frmMain._needSpecial = false;
                        DialogResult dr = frm.ShowDialog();
                        if (dr == DialogResult.Cancel)
                        {
                            //取消修改后需要刷新界面
                            ShowMessage(Language.GetString("#0035"));
                            return false;
                        }
                        val = frm.ReturnNumber;
                        m_type = frm.EnumChgPriceType;
                    }
                    else
                    {
                        m_title = "改单价金额";
                        _msgString = string.Format(StrMsg, m_s_name, "改单价金额，原售价为：", m_s_value);
                        // With `PosTotalPriceType` "1" the typed number is the line total
                        // (`SumPrice`), and the label shows `sale_money` instead of the unit
                        // price.
                        if (RetailGlobal.PosTotalPriceType.Equals("1"))
                        {
                            m_type = ChgPriceType.SumPrice;
                            m_title = "改小计金额";
                            _msgString = string.Format(StrMsg, m_s_name, "改小计金额，原金额为：", m_s_pay);
                        }

                        FrmPriceInputSale frm = new FrmPriceInputSale(m_title, _msgString);
                        //涉及到特殊用法，锁PadLock实验失败，改订此处，如果改其他地方，需要用到量变特殊的地方请用下列语句，日期：2016/11/07
                        this._frmMain._needSpecial = false;
                        DialogResult dr = frm.ShowDialog();
                        if (dr == DialogResult.Cancel)
                        {
                            //取消修改后需要刷新界面
                            ShowMessage(Language.GetString("#0035"));
                            return false;
                        }
                        val = frm.ReturnNumber;
                    }

                    // Zero is refused unless `IsSaleZeroPrice` is set. A negative value skips the
                    // update block below and reaches `break`, so the row stays unchanged while
                    // totals are still recomputed, saved and logged.
                    if (val == 0 && !RetailGlobal.IsSaleZeroPrice)
                    {
                        ShowMessage(Language.GetString("#0036"));
                        return false;
                    }

                    if (val >= 0)
                    {
                        decimal m_amt = 0;   //改价金额
                        if (m_type == ChgPriceType.SinglePrice)
                        {
                            // A `SinglePrice` value is already a unit price, so it is compared
                            // with the floor directly.
                            if (productMinMoney > 0 && productMinMoney > val)
                            {
                                _msgString = string.Format(Language.GetString("#0038"), saleRow.item_no);
                                this._frmMain._needSpecial = false;
                                MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                        else
                        {
                            m_amt = val;
                            // A line total is turned into a unit price before the floor check. The
                            // decimal count is the digit at index 1 of `PosSalePrcPointF`.
                            // Example: total 25.00 for quantity 3 at 2 places gives 8.33.
                            val = Math.Round(val / saleRow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            if (productMinMoney > 0 && productMinMoney > val)
                            {
                                _msgString = string.Format(Language.GetString("#0038"), saleRow.item_no);
                                this._frmMain._needSpecial = false;
                                MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                                return false;
                            }
                        }

                        // Only with `IsNegPrcAlert`. A price below `in_price` asks for
                        // confirmation, with No as the default button, and No cancels.
                        if (RetailGlobal.IsNegPrcAlert && val < saleRow.in_price)
                        {
                            _msgString = string.Format(Language.GetString("#0039"), saleRow.item_name);
                            this._frmMain._needSpecial = false;
                            if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                ShowMessage(Language.GetString("#0035"));
                                return false;
                            }
                        }

                        // The limit is compared per unit. Example: `source_price` 10.00 and new
                        // price 7.50 give 2.50, which must not exceed the amount returned for
                        // `cashierNo`.
                        decimal dctAmt = RetailGlobal.Bll.GetCashierMaxDctAmt(cashierNo);
                        discountMoney = saleRow.source_price - val;
                        if (discountMoney > dctAmt)
                        {
                            _msgString = string.Format(Language.GetString("#00382"), saleRow.item_no) + "是否选择其他的收银员?";
                            this._frmMain._needSpecial = false;
                            if (DialogResult.Yes == MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                            {
                                // The loop restarts with an empty cashier number, so
                                // `PosCheckGrant` runs again and the limit is re-read for the
                                // cashier number it leaves behind.
                                cashierNo = string.Empty;
                                continue;
                            }
                            ShowMessage(Language.GetString("#0035"));
                            return false;
                        }

                        // With `IsLowSalePrice`, raising a price above `source_price` is refused.
                        // This runs after the discount limit, which only bounds reductions.
                        if (RetailGlobal.IsLowSalePrice)
                        {
                            if (val>saleRow.source_price)
                            {
                                ShowMessage("商品[" + saleRow.item_no + "]价格不能高于原售价" + saleRow.source_price.ToString("0.00") + ",请输入新的价格！");
                                return false;
                            }
                        }

                        // Money is computed from the rounded price, not from a typed total.
                        // Example: 3 × 8.33 = 24.99 where 25.00 was typed.
                        saleRow.sale_price = Math.Round(val, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        saleRow.sale_money = Math.Round(saleRow.sale_qnty * saleRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        // The "pc" flag marks a repriced row. The whole-bill rounding correction
                        // only adjusts rows carrying it. A price set back to `source_price` clears
                        // the flag.
                        if (saleRow.sale_price == saleRow.source_price)
                        {
                            saleRow.spec_flag = "";
                        }
                        else
                        {
                            saleRow.spec_flag = "pc";
                        }

                        // Pushes the changed row to the bound grid.
                        this._frmMain.bindingSaleFlow.ResetCurrentItem();
                    }

                    break;
                }


                // Runs after the loop on every non-returning path, including a negative entry that
                // changed nothing.
                this._frmMain.SetTotalAmt();

                //将销售行中的数据更新到做过特价参问过的金额与折扳率当中以便后面处理好定价与优惠中的双重优惠问题
                RetailGlobal.Bll.SaveTempSaleRow(this._frmMain._listSaleFlow);

                // For a line-total entry, `val` here is the derived unit price, not the typed
                // total.
                string logMsg = string.Format(Language.GetString("#02028"), val.ToString());
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, logMsg, logMsg);
            }
            else
            {
                // Any recorded payment blocks whole-bill pricing. The exception is a single
                // payment row whose `memo` equals the coupon text checked here.
                if (_frmMain.bindingPayFlow.Count > 0)
                {
                    if (!(_frmMain._listPayFlow.Count == 1 && _frmMain._listPayFlow[0].memo == "领用券"))
                    {
                        ShowMessage(Language.GetString("#0042"));
                        return false;
                    }
                }
                // A zero bill total is refused before any ratio is computed.
                if (_frmMain.SaleTotalAmt == 0)
                {
                    ShowMessage(Language.GetString("#0043"));
                    return false;
                }

                // Every row must still be at `source_price`, or at `source_price` plus
                // `maf_add_price`, unless `IsDctZbPrc` is set. Any row with `is_saleprice` blocks
                // the whole operation.
                foreach (t_rm_saleflow saleRow in _frmMain._listSaleFlow)
                {
                    if (!RetailGlobal.IsDctZbPrc && saleRow.sale_price != saleRow.source_price && (saleRow.source_price + saleRow.maf_add_price) != saleRow.sale_price)
                    {
                        ShowMessage(Language.GetString("#00441"));
                        return false;
                    }
                    if (saleRow.is_saleprice)
                    {
                        ShowMessage("此单含定价商品，不允许整单议价");
                        return false;
                    }
                }

                // The same retry pattern as the single-line loop, but with the `DiscountAll` grant
                // and the whole-bill limit.
                while (true)
                {
                    if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.DiscountAll, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        return false;
                    }



                    //计算可议价的商品总金额
                    alliPrefAmt = 0;
                    // All three sums are reset on each pass, because a `continue` from the limit
                    // check re-enters the loop and would otherwise add the rows twice.
                    otherPrefAmt = 0;   //整单议价不参与的金额没有参与定价之前的金额
                    discountMoney = 0;

                    // With `IsNegotiatePrcBill` off, only rows with `allowChgPrice` "1" feed
                    // `alliPrefAmt`. The other rows go into `otherPrefAmt`, and both kinds go into
                    // the `discountMoney` base.
                    if (!RetailGlobal.IsNegotiatePrcBill)
                    {
                        foreach (t_rm_saleflow saleRow in this._frmMain._listSaleFlow)
                        {
                            // The matching backup row is found by `flow_id`. Without
                            // `IsManualDctPrc`, the backup's price × quantity is the base, so a
                            // row with no backup adds nothing to the base.
                            t_rm_saleflow backSaleRow = this._frmMain._backupSalesBeforeTOT.Find(tt => tt.flow_id == saleRow.flow_id);
                            // Rows discounted below `source_price` (unless `IsDctZbPrc`) and
                            // coupon rows (`giftcert_no` set with `Gift_type` "1") stay out of
                            // every sum.
                            if (!RetailGlobal.IsDctZbPrc && saleRow.source_price > saleRow.sale_price)
                            {
                                continue;
                            }
                            if (!string.IsNullOrEmpty(saleRow.giftcert_no) && saleRow.Gift_type == "1")
                            {
                                continue;
                            }
                            // This is added before the `sell_way` 'C' skip. So a 'C' row can count
                            // in `alliPrefAmt` while contributing nothing to `discountMoney` under
                            // `IsManualDctPrc`.
                            if (saleRow.allowChgPrice.Equals("1"))
                            {
                                alliPrefAmt += Math.Round(saleRow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                            // With `IsManualDctPrc` the base is each row's rounded `source_money`.
                            // Otherwise it is the backup row's `sale_price` × `sale_qnty`.
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                if (saleRow.sell_way == 'C')
                                {
                                    continue;
                                }
                                if (!saleRow.allowChgPrice.Equals("1"))
                                {
                                    otherPrefAmt += Math.Round(saleRow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                                discountMoney += Math.Round(saleRow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                            else
                            {
                                if (backSaleRow == null)
                                {
                                    continue;
                                }
                                if (!saleRow.allowChgPrice.Equals("1"))
                                {
                                    otherPrefAmt += Math.Round(backSaleRow.sale_price * backSaleRow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                                discountMoney += Math.Round(backSaleRow.sale_price * backSaleRow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }

                        }
                        // No negotiable row amount means nothing can be scaled, so the operation
                        // stops.
                        if (alliPrefAmt == 0)
                        {
                            ShowMessage(Language.GetString("#0044"));
                            return false;
                        }
                    }
                    else
                    {
                        // With `IsNegotiatePrcBill` on, every eligible row is negotiable
                        // regardless of `allowChgPrice`, so `otherPrefAmt` stays zero.
                        foreach (t_rm_saleflow saleRow in this._frmMain._listSaleFlow)
                        {
                            t_rm_saleflow backSaleRow = this._frmMain._backupSalesBeforeTOT.Find(tt => tt.flow_id == saleRow.flow_id);
                            if (!RetailGlobal.IsDctZbPrc && saleRow.source_price > saleRow.sale_price)
                            {
                                continue;
                            }
                            if (!string.IsNullOrEmpty(saleRow.giftcert_no) && saleRow.Gift_type == "1")
                            {
                                continue;
                            }
                            alliPrefAmt += Math.Round(saleRow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                if (saleRow.sell_way == 'C')
                                {
                                    continue;
                                }
                                discountMoney += Math.Round(saleRow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                            else
                            {
                                // A row without a backup entry adds nothing to the base.
                                if (backSaleRow != null)
                                    discountMoney += Math.Round(backSaleRow.sale_price * backSaleRow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                        }

                        // A zero base would make the ratio divide by zero, so it is refused here.
                        if (discountMoney == 0)
                        {
                            ShowMessage(Language.GetString("#0044"));
                            return false;
                        }
                    }

                    _msgString = "整单优惠改金额";

                    // A non-empty `PriceDiscount` selects `FrmHidePriceInput`, which accepts
                    // either a percentage rate or an amount. Otherwise `FrmPriceInput` takes an
                    // amount only.
                    if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                    {
                        //隐藏金额改折扣
                        FrmHidePriceInput frm = new FrmHidePriceInput(_msgString, Language.GetString("#0047"), discountMoney.ToString(RetailGlobal.PosSaleAmtPoint));
                        this._frmMain._needSpecial = false;
                        DialogResult dr = frm.ShowDialog();
                        if (dr == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0050"));
                            return false;
                        }

                        if (frm.IsHideRate)
                        {
                            var normalHideRate = frm.ReturnNumber;
                            // The rate is entered in percent. Example: 90 becomes 0.90, and a base
                            // of 200.00 gives a target of 180.00, or -180.00 on a return sale. It
                            // is rounded to price decimals.
                            normalHideRate = normalHideRate*0.01M;
                            if (_frmMain.CurSaleWay==PosSaleWay.Return)
                            {
                                val = Math.Abs(Math.Round(discountMoney*normalHideRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)))) * -1;
                            }
                            else
                            {
                                val = Math.Round(discountMoney*normalHideRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                        }
                        else
                        {
                            // On a return sale the typed amount is forced negative, whatever sign
                            // was entered.
                            if (_frmMain.CurSaleWay == PosSaleWay.Return)
                            {
                                val = Math.Abs(frm.ReturnNumber)*-1;
                            }
                            else
                            {
                                val = frm.ReturnNumber;
                            }
                        }
                    }
                    else
                    {
                        FrmPriceInput frm = new FrmPriceInput(_msgString, Language.GetString("#0047"), discountMoney.ToString(RetailGlobal.PosSaleAmtPoint));
                        this._frmMain._needSpecial = false;
                        DialogResult dr = frm.ShowDialog();
                        if (dr == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0050"));
                            return false;
                        }

                        // Same sign rule as the rate-capable dialog: returns always carry a
                        // negative target.
                        if (_frmMain.CurSaleWay == PosSaleWay.Return)
                        {
                            val = Math.Abs(frm.ReturnNumber)*-1;
                        }
                        else
                        {
                            val = frm.ReturnNumber;
                        }
                    }

                    // The whole-bill limit is compared with base minus target. Example: a base of
                    // 200.00 and a target of 180.00 give 20.00.
                    decimal dctallAmt = RetailGlobal.Bll.GetCashierMaxDctAllAmt(cashierNo);

                    if (discountMoney - val > dctallAmt)
                    {
                        _msgString = string.Format(Language.GetString("#0052"), dctallAmt) + "是否选择其他的收银员?";
                        this._frmMain._needSpecial = false;
                        if (DialogResult.Yes == MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            cashierNo = string.Empty;
                            continue;
                        }
                        ShowMessage(Language.GetString("#0050"));
                        return false;
                    }
                    break;
                }

                // If the whole base is non-negotiable, the ratio denominator below would be zero.
                // This also catches a zero base when `otherPrefAmt` is zero.
                if (discountMoney == otherPrefAmt)
                {
                    ShowMessage(Language.GetString("#0044"));
                    return false;
                }
                // The fixed part is taken off both target and base. Example: base 300 with 100
                // fixed and target 250 gives (250 − 100) / (300 − 100) = 0.75. A target below the
                // fixed part gives a negative ratio, so the user must confirm first.
                if (otherPrefAmt != 0)
                {
                    if (val - otherPrefAmt < 0)
                    {
                        _msgString = "整单议价可议价的金额是所有议价商品的金额汇总" + (discountMoney - otherPrefAmt) + ",当前低于此金额,商品金额会出现负数,是否继续？";
                        if (DialogResult.Yes != MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            ShowMessage(Language.GetString("#0050"));
                            return false;
                        }
                    }
                    hideRate1 = (val - otherPrefAmt) / (discountMoney - otherPrefAmt);
                }
                else
                {
                    // Without fixed rows the ratio is simply target over base, for example 180 /
                    // 200 = 0.90.
                    hideRate1 = val / discountMoney;
                }
                // The absolute value keeps the multiplier positive, so a negative return target
                // still scales prices by its size.
                hideRate1 = Math.Abs(hideRate1);

                //计算每个商品的折扣处理   
                t_rm_saleflow[] saleRowClone = new t_rm_saleflow[_frmMain._listSaleFlow.Count];
                for (int i = 0; i < _frmMain._listSaleFlow.Count; i++)
                {
                    saleRowClone[i] = (t_rm_saleflow)_frmMain._listSaleFlow[i].Clone();
                }

                foreach (t_rm_saleflow saleRow in saleRowClone)
                {
                    t_rm_saleflow backSaleRow = this._frmMain._backupSalesBeforeTOT.Find(tt => tt.flow_id == saleRow.flow_id);
                    if (saleRow.sell_way == 'C')
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(saleRow.giftcert_no) && saleRow.Gift_type == "1")
                    {
                        continue;
                    }
                    if (!RetailGlobal.IsDctZbPrc && saleRow.source_price > saleRow.sale_price)
                    {
                        continue;
                    }

                    // A row without a backup entry (Find returns null) keeps its price, as in the
                    // other mode.
                    if (RetailGlobal.IsNegotiatePrcBill && backSaleRow != null)
                    {
                        // New price = base price × ratio, taking the base from `source_price` or
                        // the backup's `sale_price`. Example: 10.00 × 0.75 = 7.50. `pref_amt` is
                        // then quantity × (`source_price` − new price).
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            saleRow.sale_price = Math.Round(backSaleRow.source_price * hideRate1, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                        else
                        {
                            saleRow.sale_price = Math.Round(backSaleRow.sale_price * hideRate1, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                        saleRow.spec_flag = "pc";
                        saleRow.sale_money = Math.Round(saleRow.sale_qnty * saleRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        saleRow.pref_amt = Math.Round(saleRow.sale_qnty * (saleRow.source_price - saleRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                    }
                    else
                    {
                        // With `IsNegotiatePrcBill` off, only rows with `allowChgPrice` "1" that
                        // have a backup are repriced. Other rows keep their price but are still
                        // checked against the floor below.
                        if (saleRow.allowChgPrice.Equals("1") && backSaleRow != null)
                        {
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                saleRow.sale_price = Math.Round(backSaleRow.source_price * hideRate1, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                            else
                            {
                                saleRow.sale_price = Math.Round(backSaleRow.sale_price * hideRate1, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                            saleRow.spec_flag = "pc";
                            saleRow.sale_money = Math.Round(saleRow.sale_qnty * saleRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            saleRow.pref_amt = Math.Round(saleRow.sale_qnty * (saleRow.source_price - saleRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        }
                    }
                    // Runs for every row that reaches it, changed or not. A floor of zero never
                    // fails for a non-negative price.
                    productMinMoney = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, saleRow.item_no);
                    if (saleRow.sale_price < productMinMoney)
                    {
                        this._frmMain._needSpecial = false;
                        MessageBox.Show("整单折扣后商品[" + saleRow.item_no + "]的价格小于商品最低价,请重新折扣", RetailGlobal.AppTitle);
                        return false;
                    }
                }

                // Writes the same formulas to the live rows, so this pass must stay identical to
                // the clone pass. Otherwise the validated prices and the stored prices would
                // differ.
                foreach (var saleRow in _frmMain._listSaleFlow)
                {
                    t_rm_saleflow backSaleRow = this._frmMain._backupSalesBeforeTOT.Find(tt => tt.flow_id == saleRow.flow_id);
               
                    if (saleRow.sell_way == 'C')
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(saleRow.giftcert_no) && saleRow.Gift_type == "1")
                    {
                        continue;
                    }
                    if (!RetailGlobal.IsDctZbPrc && saleRow.source_price > saleRow.sale_price)
                    {
                        continue;
                    }

                    if (RetailGlobal.IsNegotiatePrcBill && backSaleRow != null)
                    {
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            saleRow.sale_price = Math.Round(backSaleRow.source_price * hideRate1, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                        else
                        {
                            saleRow.sale_price = Math.Round(backSaleRow.sale_price * hideRate1, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                        saleRow.spec_flag = "pc";
                        saleRow.sale_money = Math.Round(saleRow.sale_qnty * saleRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        saleRow.pref_amt = Math.Round(saleRow.sale_qnty * (saleRow.source_price - saleRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    else
                    {
                        if (saleRow.allowChgPrice.Equals("1") && backSaleRow != null )
                        {
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                saleRow.sale_price = Math.Round(backSaleRow.source_price * hideRate1, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                            else
                            {
                                saleRow.sale_price = Math.Round(backSaleRow.sale_price * hideRate1, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                            saleRow.spec_flag = "pc";
                            saleRow.sale_money = Math.Round(saleRow.sale_qnty * saleRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            saleRow.pref_amt = Math.Round(saleRow.sale_qnty * (saleRow.source_price - saleRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                    }
                }

                //四舍五入后可能会与总的条目上的优惠金额有出入----  采用第一条定价商品来修改优惠的金额，如果敏感会导致优惠后的单价出现不一样，如果页面要求也许不相等的情况下需要调整页面的逻辑
                decimal alllisalemoney = GetTotalAmt();
                // Per-row rounding can leave the bill total off the target. Example: three rows at
                // 33.33 sum to 99.99 against a target of 100.00. The difference is pushed into one
                // repriced row.
                if (Math.Abs(val) != Math.Abs(alllisalemoney))
                {
                    // Positive when the rows sum short of the target, negative when they sum over
                    // it. Both sides use absolute values, so return sales work the same way.
                    var tmpnumber = Math.Abs(val) - Math.Abs(alllisalemoney);
                    foreach (var saleRow in _frmMain._listSaleFlow)
                    {
                        //这个if确保只有定价的商品才能参加调整  
                        if (saleRow.spec_flag.Equals("pc") && saleRow.sale_money>tmpnumber && saleRow.sale_money<9999999999.99M)//仅重新优惠过的商品可以调节,并且确保的上一行计算完成后的最后计算的pc有足够的金额调整
                        {
                            // `oldMoney` is the corrected line amount. The price is re-derived and
                            // re-rounded. If price × quantity no longer equals `oldMoney`, the gap
                            // moves into `pref_amt` and the money is restored. Example: quantity 3
                            // with target 24.26 gives price 8.09 and 24.27, so `pref_amt` gains
                            // 0.01 and money returns to 24.26.
                            var oldMoney = saleRow.sale_money = saleRow.sale_money + tmpnumber;
                            saleRow.sale_price = Math.Round(saleRow.sale_money / saleRow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));   //单价改变
                            saleRow.sale_money = Math.Round(saleRow.sale_qnty * saleRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));       //金额改变
                            saleRow.pref_amt = Math.Round(saleRow.sale_qnty * (saleRow.source_price - saleRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));  //优惠改变
                            //整体的多出差异放到小计中去
                            if (saleRow.sale_money != oldMoney)
                            {
                                saleRow.pref_amt = saleRow.pref_amt + Math.Round(saleRow.sale_money - oldMoney, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                saleRow.sale_money = Math.Round(oldMoney, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                            // Only the first row that meets the condition absorbs the difference.
                            break;
                        }
                    }
                }

                // The grid and totals are refreshed from the repriced rows before
                // `SaveTempSaleRow` stores them.
                _frmMain.bindingSaleFlow.ResetBindings(false);
                _frmMain.SetTotalAmt(true,true);
                _frmMain.SetTotalAmt();
                RefreshPayScreen();

                //将销售行中的数据更新到做过特价参问过的金额与折扳率当中以便后面处理好定价与优惠中的双重优惠问题
                RetailGlobal.Bll.SaveTempSaleRow(this._frmMain._listSaleFlow);

                RefreshPayScreen();
                
                string msgString = "";
                // The message carries the base amount and the target, formatted with the amount
                // decimals.
                msgString = string.Format(Language.GetString("#0343"), discountMoney.ToString(RetailGlobal.PosSaleAmtPoint), val.ToString(RetailGlobal.PosSaleAmtPoint));

                // With `IsPrintAtOnce` the same message is printed right away. The printer is
                // opened and closed around this single print.
                if (RetailGlobal.IsPrintAtOnce)
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    RetailGlobal.PosPrinter.PrintOut(msgString);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
                ShowMessage(msgString);
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msgString, msgString);
            }

            // Reached only after one of the branches has finished without an early return.
            return true;
        }
    }
}
