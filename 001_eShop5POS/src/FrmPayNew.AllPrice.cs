/*
 * Applies a manual price change to the current sale, either to the selected item row or to the
 * whole bill, and is used for both sales and returns. The POS state picks the path: item entry
 * (PLU) edits the current row of `bindingSaleFlow`, and payment (PAY) spreads a new bill total
 * over the eligible rows. Each path loops on cashier authorization, so the cashier can switch when
 * a limit is exceeded. Every refusal shows a message and returns false. A success updates the
 * rows, recalculates the totals, saves the temp rows and writes a system log.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;

using EVMETOR.MODEL;
using EVMETOR.Common;


namespace eShop5POS
{
    public partial class FrmPayNew : eShop5POS.FrmBase,EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        /// <summary>
        /// 统一价格处理(用于消费和退货)
        /// </summary>
        public bool PayWayForAllPrc()
        {
            // Refused outright while either of the main form's `IsWRD` or `IsCHRD` flags is set.
            // This uses the same message as the wrong-state refusal below.
            if (_frmMain.IsWRD || _frmMain.IsCHRD)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            // Only the PLU (item entry) and PAY (payment) states are accepted. PLU leads to the
            // single-item branch and PAY to the whole-bill branch below.
            if (_frmMain._posState != PosOpState.PLU && _frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            // With no sale rows there is nothing to reprice, in either branch.
            if (_frmMain.bindingSaleFlow.Count == 0)
            {
                //请先输入录入商品信息
                ShowMessage(Language.GetString("#0053"));
                return false;
            }

            //议价金额
            decimal _negotiateMoney = 0;
            //最大优惠金额
            decimal _canSaleAmt = 0;
            //改价金额--改价按金额计算
            decimal _chgAmt = 0;
            //优惠金额
            decimal _dctAmt = 0;
            //输入的整单金额
            decimal _newAmt = 0;
            //尾差调整金额
            decimal _tmpAmt = 0;
            //改价率--最终价格/商品标价
            decimal _rate = 0;
            //授权收银员
            string _cashierNo = RetailGlobal.CashierNo;
            
            #region 按单改价
            // Single-item change. Only the row that is current in the sale binding source is
            // edited.
            if (_frmMain._posState == PosOpState.PLU)
            {
                // The row object is edited in place, so later assignments change the list entry
                // shown on screen.
                t_rm_saleflow _saleFlow = (t_rm_saleflow)_frmMain.bindingSaleFlow.Current;
                #region 添加判断是商品是否在允许改价的分类中
                // Rows sold with `sell_way` 'C' are refused here, and the whole-bill branch skips
                // them too.
                if (_saleFlow.sell_way == 'C')
                {
                    _msgString = string.Format(Language.GetString("#0572_1"), _saleFlow.item_no, "改价");
                    ShowMessage(_msgString);
                    return false;
                }
                // Rows marked `Gift_type` "1" are refused; the whole-bill branch skips such rows
                // when they also carry a gift certificate number.
                if (_saleFlow.Gift_type == "1")
                {
                    _msgString = string.Format("当前商品已使用领用券，不允许改价！");
                    ShowMessage(_msgString);
                    return false;
                }
                #endregion
                // When `IsDctSpecPrc` is off, a row whose `sale_price` is already below its
                // `source_price` cannot be changed again.
                if (!RetailGlobal.IsDctSpecPrc)
                {
                    if (_saleFlow.source_price > _saleFlow.sale_price)//特价商品
                    {
                        _msgString = string.Format(Language.GetString("#0572"), _saleFlow.item_no);
                        ShowMessage(_msgString);
                        return false;
                    }
                }
                // Rows with `item_flag` "3" bypass the per-item `allowChgPrice` switch; all others
                // need it to be "1".
                if (_saleFlow.item_flag != "3" && !_saleFlow.allowChgPrice.Equals("1"))
                {
                    _msgString = string.Format(Language.GetString("#0005"), _saleFlow.item_no);
                    ShowMessage(_msgString);
                    return false;
                }

                // Records that the entered price was negative, which ends the loop early and later
                // leaves the row untouched.
                bool _isNegPrice = false;
                // The loop repeats only when the discount exceeds the cashier's limit and the user
                // agrees to pick another cashier. Every other path breaks out or returns false.
                while (true)
                {
                    //收银员权限验证
                    if (!Gfunc.PosCheckGrant(ref _cashierNo, PosGrant.Discount, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        return false;
                    }

                    // Here `_canSaleAmt` holds the item's minimum sale price. Further down the
                    // same variable is reused for the cashier's maximum discount.
                    _canSaleAmt = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, _saleFlow.item_no);

                    #region 改价
                    //改价模式--单价模式
                    string _chgPrice = string.Empty; //商品名称
                    string _saleQnty = string.Empty; //输入框标题
                    string _salePrice = string.Empty; //商品的原始价格
                    string _saleAmt = string.Empty; //商品的原始金额
                    string _msg = "商品[{0}]{1}{2},请输入新的价格！";
                    // `IsDisplayMinPrice` adds the minimum price to the prompt. The `{0}{1}{2}`
                    // placeholders are filled only on the `FrmPriceInputSale` path.
                    if (RetailGlobal.IsDisplayMinPrice)
                    {
                        _msg = "商品[{0}]{1}{2},最低限价" + _canSaleAmt.ToString("0.00") + ",请输入新的价格！";
                    }
                    else
                    {
                        _msg = "商品[{0}]{1}{2},请输入新的价格！";
                    }
                    // Despite the comments on the declarations, `_chgPrice` carries the item label
                    // "name[item_no]" shown in the dialog.
                    _chgPrice = _saleFlow.item_name + "[" + _saleFlow.item_no + "]";
                    //手工打折取特价,不考虑手工打折没有特价的情况
                    if (RetailGlobal.IsManualDctPrc)
                        _salePrice = _saleFlow.source_price.ToString(RetailGlobal.PosSalePrcPoint);
                    else
                        _salePrice = _saleFlow.sale_price.ToString(RetailGlobal.PosSalePrcPoint);
                    // The current row amount is shown as the original subtotal when the subtotal
                    // mode is used.
                    _saleAmt = _saleFlow.sale_money.ToString(RetailGlobal.PosSalePrcPoint);

                    // Unit-price mode is the default. It is overridden by the dialog's choice or
                    // by `PosTotalPriceType`.
                    ChgPriceType _chgPriceType = ChgPriceType.SinglePrice;

                    // With `PosPriceType` "1", the dialog itself returns both the number and
                    // whether it is a unit price or a subtotal. Otherwise the mode comes from the
                    // `PosTotalPriceType` setting.
                    if (RetailGlobal.PosPriceType.Equals("1"))
                    {
                        FrmPriceInput1 frm = new FrmPriceInput1(_saleQnty, _msg, _chgPrice, _salePrice, _saleAmt);
                        // `_needSpecial` on the main form is cleared before each modal dialog or
                        // message box in this method.
                        _frmMain._needSpecial = false;
                        System.Windows.Forms.DialogResult dr = frm.ShowDialog();
                        if (dr == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0035"));
                            return false;
                        }
                        _chgAmt = frm.ReturnNumber;
                        _chgPriceType = frm.EnumChgPriceType;
                    }
                    else
                    {
                        // The default prompt asks for a new unit price and shows the current unit
                        // price.
                        _saleQnty = "改单价金额";
                        _msgString = string.Format(_msg, _chgPrice, "改单价金额，原售价为：", _salePrice);
                        // `PosTotalPriceType` "1" switches to entering a new line subtotal, which
                        // is converted to a unit price further down.
                        if (RetailGlobal.PosTotalPriceType.Equals("1"))
                        {
                            //按小计改价
                            _chgPriceType = ChgPriceType.SumPrice;
                            _saleQnty = "改小计金额";
                            _msgString = string.Format(_msg, _chgPrice, "改小计金额，原金额为：", _saleAmt);
                        }
                        FrmPriceInputSale frm = new FrmPriceInputSale(_saleQnty, _msgString);
                        _frmMain._needSpecial = false;
                        System.Windows.Forms.DialogResult dr = frm.ShowDialog();
                        if (dr == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0035"));
                            return false;
                        }
                        _chgAmt = frm.ReturnNumber;
                    }

                    // Zero is refused unless `IsSaleZeroPrice` is set. A negative entry leaves the
                    // loop at once, skipping the minimum-price, cost and cashier-limit checks.
                    if (_chgAmt == 0 && RetailGlobal.IsSaleZeroPrice == false)
                    {
                        ShowMessage(Language.GetString("#0036"));
                        return false;
                    }
                    else if (_chgAmt < 0)
                    {
                        _isNegPrice = true;
                        break;
                    }
                    else
                    {
                        if (_chgPriceType == ChgPriceType.SinglePrice)
                        {
                            // The minimum price is enforced only when one is configured, that is
                            // when it is greater than zero.
                            if ((_canSaleAmt > 0 && _canSaleAmt > _chgAmt))
                            {
                                _msgString = string.Format(Language.GetString("#0038"), _saleFlow.item_no);
                                _frmMain._needSpecial = false;
                                System.Windows.Forms.MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                        else
                        {
                            // A subtotal is turned into a unit price by dividing by the quantity.
                            // The decimal places come from the second character of
                            // `PosSalePrcPointF`. For example, with "F2", a subtotal of 31 over a
                            // quantity of 3 becomes 10.33, and that value is then checked against
                            // the minimum.
                            _chgAmt = Math.Round(_chgAmt / _saleFlow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            if (_canSaleAmt > 0 && _canSaleAmt > _chgAmt)
                            {
                                _msgString = string.Format(Language.GetString("#0038"), _saleFlow.item_no);
                                _frmMain._needSpecial = false;
                                System.Windows.Forms.MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                    }

                    //改价金额小于商品成本，则需要提示
                    if (RetailGlobal.IsNegPrcAlert)
                    {
                        // With `IsNegPrcAlert` on, a price below the row's `in_price` needs
                        // confirmation. The default button is No, and No cancels.
                        if (_chgAmt < _saleFlow.in_price)
                        {
                            _msgString = string.Format(Language.GetString("#0039"), _saleFlow.item_name);
                            _frmMain._needSpecial = false;
                            DialogResult _rslt = System.Windows.Forms.MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                            if (_rslt == DialogResult.No)
                            {
                                ShowMessage(Language.GetString("#0035"));
                                return false;
                            }
                        }
                    }

                    //优惠金额不得超过改价权限
                    _canSaleAmt = RetailGlobal.Bll.GetCashierMaxDctAmt(_cashierNo);
                    // The discount is measured per unit against the list price `source_price`, not
                    // against the current price. For example, a source price of 20 and a new price
                    // of 15 give 5, which must not exceed the cashier's maximum discount.
                    _dctAmt = _saleFlow.source_price - _chgAmt;

                    // Within the cashier's limit the loop ends and the price is applied.
                    if (_dctAmt <= _canSaleAmt)
                    {
                        break;
                    }
                    // Over the limit, the user may choose another cashier to authorize the change,
                    // or cancel.
                    _msgString = string.Format(Language.GetString("#00382"), _saleFlow.item_no) + "是否选择其他的收银员?";
                    _frmMain._needSpecial = false;
                    if ((DialogResult.Yes == System.Windows.Forms.MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)))
                    {
                        // Clearing the cashier number makes the next `PosCheckGrant` pass start
                        // without the previous cashier.
                        _cashierNo = string.Empty;
                        continue;
                    }
                    else
                    {
                        ShowMessage(Language.GetString("#0035"));
                        return false;
                    }
                }
                #endregion

                // A negative entry skips this block, so the row keeps its price. The totals,
                // temp-row save and log below still run.
                if (!_isNegPrice)
                {
                    //用标价进行判断，不用考虑折扣等因素
                    if (RetailGlobal.IsLowSalePrice)
                    {
                        // With `IsLowSalePrice` on, a price above the list price is refused. This
                        // is checked only now, after authorization.
                        if (_chgAmt > _saleFlow.source_price)
                        {
                            ShowMessage("商品[" + _saleFlow.item_no + "]价格不能高于原售价" + _saleFlow.source_price.ToString("0.00") + ",请输入新的价格！");
                            return false;
                        }
                    }
                    // The price is rounded to the sale-price precision, and the amount is rounded
                    // separately to the amount precision from `PosSaleAmtPointF`.
                    _saleFlow.sale_price = Math.Round(_chgAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    _saleFlow.sale_money = Math.Round(_saleFlow.sale_qnty * _saleFlow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    // A row whose price equals its list price loses its "pc" mark; any other price
                    // marks it "pc". The whole-bill tail adjustment looks for this mark.
                    if (_saleFlow.sale_price == _saleFlow.source_price)
                    {
                        _saleFlow.spec_flag = "";
                    }
                    else
                    {
                        _saleFlow.spec_flag = "pc";
                    }
                    // Refreshes the bound grid for the edited current row.
                    _frmMain.bindingSaleFlow.ResetCurrentItem();
                }

                _frmMain.SetTotalAmt();
                RetailGlobal.Bll.SaveTempSaleRow(_frmMain._listSaleFlow);
                // The log records the entered value, which is a unit price or a subtotal depending
                // on the mode.
                string _logString2 = string.Format(Language.GetString("#02028"), _chgAmt.ToString());
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _logString2, _logString2, 1);
            }
            #endregion

            #region 整单改价
            //整单改价
            else
            {

                //当柜台支付了一部分时就不允许作整单改价
                //只允许一笔，且为领用券
                if (_frmMain.bindingPayFlow.Count > 0)
                {
                    // Once payments exist, a whole-bill change is allowed only if there is exactly
                    // one payment and its memo is "领用券".
                    if (_frmMain._listPayFlow.Count != 1 || _frmMain._listPayFlow[0].memo != "领用券")
                    {
                        ShowMessage(Language.GetString("#0042"));
                        return false;
                    }
                }

                //商品金额
                if (_frmMain.SaleTotalAmt == 0)
                {
                    //项目尚未发生金额,不能优惠
                    ShowMessage(Language.GetString("#0043"));
                    return false;
                }
                // Every row is checked before any change is made, so one bad row blocks the whole
                // bill.
                foreach (EVMETOR.MODEL.t_rm_saleflow item in _frmMain._listSaleFlow)
                {
                    //已修改商品价格的金额不得整单改价
                    if (!RetailGlobal.IsDctZbPrc && item.sale_price != item.source_price)
                    {
                        // Unless `IsDctZbPrc` is set, a row whose price differs from its list
                        // price is refused. The exception is when the difference equals exactly
                        // `maf_add_price`.
                        if (item.source_price + item.maf_add_price != item.sale_price)
                        {
                            ShowMessage(Language.GetString("#00441"));
                            return false;
                        }
                    }
                    //查看本次小票中是否有单品定价商品(小票中定价商品无法整单改价)
                    if (item.is_saleprice == true)
                    {
                        ShowMessage("此单含定价商品，不允许整单议价");
                        return false;
                    }
                }
                // Authorization loop for the whole-bill grant. It repeats only when the discount
                // exceeds the cashier's limit and another cashier is chosen.
                while (true) //输入改价员
                {
                    //收银员权限验证
                    if (!Gfunc.PosCheckGrant(ref _cashierNo, PosGrant.DiscountAll, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        return false;
                    }

                    // The accumulators are reset on every pass because the bases are recomputed
                    // from the rows each time the loop repeats.
                    _negotiateMoney = 0;
                    _canSaleAmt = 0;
                    _chgAmt = 0;
                    //计算改价金额的基数，
                    //注：商品本身是可以改价的，议价的变为整单打折了
                    if (!RetailGlobal.IsNegotiatePrcBill)
                    {
                        // Without `IsNegotiatePrcBill`, `_canSaleAmt` sums the current amounts of
                        // changeable rows and only serves to ensure there is at least one.
                        // `_chgAmt` is the base total, and `_negotiateMoney` is the part of that
                        // base from rows that do not allow price changes.
                        foreach (EVMETOR.MODEL.t_rm_saleflow saleRow in _frmMain._listSaleFlow)
                        {
                            // The base uses each row's entry in `_backupSalesBeforeTOT`, matched
                            // by `flow_id`, rather than its current price. Outside manual-discount
                            // mode, rows without a backup add nothing to the base.
                            var _initSaleFlow = _frmMain._backupSalesBeforeTOT.Find(tt => tt.flow_id == saleRow.flow_id);
                            //特价商品不参与整单打折
                            if (!RetailGlobal.IsDctZbPrc && saleRow.source_price > saleRow.sale_price)
                            {
                                continue;
                            }
                            if (!string.IsNullOrEmpty(saleRow.giftcert_no) && saleRow.Gift_type == "1")
                            {
                                continue;
                            }
                            if (saleRow.allowChgPrice.Equals("1"))
                            {
                                _canSaleAmt = _canSaleAmt + Math.Round(saleRow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }

                            // With `IsManualDctPrc`, the base uses each row's `source_money` (list
                            // amount), and 'C' rows are left out.
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                //计算最大议价的金额(最大优惠金额)
                                if (saleRow.sell_way != 'C')
                                {
                                    if (!saleRow.allowChgPrice.Equals("1"))
                                    {
                                        _negotiateMoney = _negotiateMoney + Math.Round(saleRow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    }
                                    _chgAmt = _chgAmt + Math.Round(saleRow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                            }
                            else
                            {
                                //计算最大议价的金额(最大优惠金额)
                                if (_initSaleFlow != null)
                                {
                                    if (!saleRow.allowChgPrice.Equals("1"))
                                    {
                                        _negotiateMoney = _negotiateMoney + Math.Round(_initSaleFlow.sale_price * _initSaleFlow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    }
                                    _chgAmt = _chgAmt + Math.Round(_initSaleFlow.sale_price * _initSaleFlow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                            }
                        }

                        // No changeable row among the eligible ones means there is nothing to
                        // discount.
                        if (_canSaleAmt == 0)
                        {
                            ShowMessage(Language.GetString("#0044"));
                            return false;
                        }
                    }
                    else
                    {
                        // With `IsNegotiatePrcBill`, every eligible row counts toward the base
                        // whatever its `allowChgPrice` value, so `_negotiateMoney` stays 0 here.
                        foreach (EVMETOR.MODEL.t_rm_saleflow saleRow in _frmMain._listSaleFlow)
                        {
                            var _initSaleFlow = _frmMain._backupSalesBeforeTOT.Find(tt => tt.flow_id == saleRow.flow_id);
                            //特价商品不参与整单打折
                            if (!RetailGlobal.IsDctZbPrc && saleRow.source_price > saleRow.sale_price)
                            {
                                continue;
                            }
                            if (!string.IsNullOrEmpty(saleRow.giftcert_no) && saleRow.Gift_type == "1")
                            {
                                continue;
                            }
                            _canSaleAmt = _canSaleAmt + Math.Round(saleRow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                //计算最大议价的金额(最大优惠金额)
                                if (saleRow.sell_way != 'C')
                                {
                                    _chgAmt = _chgAmt + Math.Round(saleRow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                            }
                            else
                            {
                                //计算最大议价的金额(最大优惠金额)
                                if (_initSaleFlow != null)
                                    _chgAmt = _chgAmt + Math.Round(_initSaleFlow.sale_price * _initSaleFlow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                        }

                        // Here the check is on the base itself, so a zero base stops the change.
                        if (_chgAmt == 0)
                        {
                            ShowMessage(Language.GetString("#0044"));
                            return false;
                        }
                    }
                    _msgString = "整单优惠改金额";
                    // A non-empty `PriceDiscount` setting selects `FrmHidePriceInput`, which can
                    // return either an amount or a percentage. Otherwise `FrmPriceInput` returns
                    // an amount only.
                    if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                    {
                        FrmHidePriceInput _frmHidePrice = new FrmHidePriceInput(_msgString, Language.GetString("#0047"), _chgAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                        _frmMain._needSpecial = false;
                        DialogResult _dr = _frmHidePrice.ShowDialog();
                        if (_dr == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0050"));
                            return false;
                        }
                        if (_frmHidePrice.IsHideRate)
                        {
                            // The percentage is applied to the base. For example, 85 becomes 0.85,
                            // and a base of 200 gives a new total of 170.
                            decimal _hidePVal = _frmHidePrice.ReturnNumber;
                            _hidePVal = _hidePVal * 0.01M;
                            // For returns the new total is forced negative whatever sign was
                            // entered. The same rule is used in every input path below.
                            if (_frmMain.CurSaleWay == PosSaleWay.Return)
                            {
                                _newAmt = Math.Abs(Math.Round(_chgAmt * _hidePVal, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)))) * -1;
                            }
                            else
                            {
                                _newAmt = Math.Round(_chgAmt * _hidePVal, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                        }
                        else
                        {
                            if (_frmMain.CurSaleWay == PosSaleWay.Return)
                            {
                                _newAmt = Math.Abs(_frmHidePrice.ReturnNumber) * -1;
                            }
                            else
                            {
                                _newAmt = _frmHidePrice.ReturnNumber;
                            }
                        }
                    }
                    else
                    {
                        FrmPriceInput _frmSalePrice = new FrmPriceInput(_msgString, Language.GetString("#0047"), _chgAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                        _frmMain._needSpecial = false;
                        DialogResult _dr = _frmSalePrice.ShowDialog();
                        if (_dr == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0050"));
                            return false;
                        }
                        if (_frmMain.CurSaleWay == PosSaleWay.Return)
                        {
                            _newAmt = Math.Abs(_frmSalePrice.ReturnNumber) * -1;
                        }
                        else
                        {
                            _newAmt = _frmSalePrice.ReturnNumber;
                        }
                    }

                    // The bill discount (base minus new total) is compared with the cashier's
                    // whole-bill limit. For example, a base of 200, a new total of 170 and a limit
                    // of 50 pass.
                    _canSaleAmt = RetailGlobal.Bll.GetCashierMaxDctAllAmt(_cashierNo);

                    if (_chgAmt - _newAmt <= _canSaleAmt)
                    {
                        break;
                    }
                    _msgString = string.Format(Language.GetString("#0052"), _canSaleAmt) + "是否选择其他的收银员?";
                    _frmMain._needSpecial = false;
                    if ((DialogResult.Yes == System.Windows.Forms.MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)))
                    {
                        _cashierNo = string.Empty;
                        continue;
                    }
                    else
                    {
                        ShowMessage(Language.GetString("#0050"));
                        return false;
                    }
                }

                // If the whole base comes from rows that cannot change price, there is nothing
                // left to spread the new total over.
                if (_chgAmt == _negotiateMoney)
                {
                    ShowMessage(Language.GetString("#0044"));
                    return false;
                }
                //用输入金额-议价额度=金额差值,再用金额差值/商品金额差值=本次打折比例
                if (_negotiateMoney != 0)
                {
                    // A new total below the fixed-price portion would push the changeable rows
                    // negative, so the user must confirm before going on.
                    if (_newAmt - _negotiateMoney < 0)
                    {
                        _msgString = "整单议价可议价的金额是所有议价商品的金额汇总" + (_chgAmt - _negotiateMoney) + ",当前低于此金额,商品金额会出现负数,是否继续？";
                        if ((DialogResult.Yes != System.Windows.Forms.MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)))
                        {
                            ShowMessage(Language.GetString("#0050"));
                            return false;
                        }
                    }

                    // The fixed-price portion is kept and the rest is scaled. For example, a base
                    // of 200, a fixed part of 50 and a new total of 170 give (170-50)/(200-50) =
                    // 0.8.
                    _rate = (_newAmt - _negotiateMoney) / (_chgAmt - _negotiateMoney);
                }
                else
                {
                    _rate = _newAmt / _chgAmt;
                }
                // Taking the absolute value keeps the rate non-negative, whatever the signs of the
                // entered total and the base.
                _rate = System.Math.Abs(_rate);
                // Dry run on clones of every row: the prices are computed and checked against the
                // minimums before any real row changes. Any failure returns with the list
                // unchanged.
                EVMETOR.MODEL.t_rm_saleflow[] tempSalesFlowArray = new EVMETOR.MODEL.t_rm_saleflow[_frmMain._listSaleFlow.Count];
                for (int flowidx = 0; flowidx < _frmMain._listSaleFlow.Count; flowidx++)
                {
                    tempSalesFlowArray[flowidx] = (EVMETOR.MODEL.t_rm_saleflow)_frmMain._listSaleFlow[flowidx].Clone();
                }
                foreach (EVMETOR.MODEL.t_rm_saleflow item in tempSalesFlowArray)
                {
                    // The new price is derived from the backup row, so the rate applies to the
                    // price before the whole-bill change rather than to the current one.
                    var _initSaleFlow = _frmMain._backupSalesBeforeTOT.Find(tt => tt.flow_id == item.flow_id);
                    if (item.sell_way == 'C')
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(item.giftcert_no) && item.Gift_type == "1")
                    {
                        continue;
                    }
                    //特价商品不参与整单打折
                    if (!RetailGlobal.IsDctZbPrc && item.source_price > item.sale_price)
                    {
                        continue;
                    }
                    // With `IsNegotiatePrcBill`, every eligible row with a backup is rescaled.
                    // Otherwise only rows with `allowChgPrice` "1" are rescaled, and the others
                    // keep their amounts, matching the fixed portion in the rate.
                    if (RetailGlobal.IsNegotiatePrcBill && _initSaleFlow != null)
                    {
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            item.sale_price = Math.Round(_initSaleFlow.source_price * _rate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                        else
                        {
                            item.sale_price = Math.Round(_initSaleFlow.sale_price * _rate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                        item.spec_flag = "pc";
                        item.sale_money = Math.Round(item.sale_qnty * item.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        // `pref_amt` is the total discount against the list price, for example a
                        // quantity of 2 with a list price of 10 and a new price of 8 gives 4.
                        item.pref_amt = Math.Round(item.sale_qnty * (item.source_price - item.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    else
                    {
                        if (item.allowChgPrice.Equals("1") && _initSaleFlow != null)
                        {
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                item.sale_price = Math.Round(_initSaleFlow.source_price * _rate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                            else
                            {
                                item.sale_price = Math.Round(_initSaleFlow.sale_price * _rate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                            item.spec_flag = "pc";
                            item.sale_money = Math.Round(item.sale_qnty * item.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            item.pref_amt = Math.Round(item.sale_qnty * (item.source_price - item.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                    }
                    decimal salePrice;
                    // The minimum price is checked for every row that passes the skips, including
                    // rows that were not rescaled.
                    salePrice = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, item.item_no);
                    if (item.sale_price < salePrice)
                    {
                        _frmMain._needSpecial = false;
                        System.Windows.Forms.MessageBox.Show("整单折扣后商品[" + item.item_no + "]的价格小于商品最低价,请重新折扣", RetailGlobal.AppTitle);
                        return false;
                    }

                }
                // Real pass, with the same skip and rescale rules as the dry run. Only rows that
                // reach it are changed and marked "pc".
                foreach (EVMETOR.MODEL.t_rm_saleflow item in _frmMain._listSaleFlow)
                {
                    var _initSaleFlow = _frmMain._backupSalesBeforeTOT.Find(tt => tt.flow_id == item.flow_id);
                    if (item.sell_way == 'C')
                    {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(item.giftcert_no) && item.Gift_type == "1")
                    {
                        continue;
                    }
                    //特价商品不参与整单打折
                    if (!RetailGlobal.IsDctZbPrc && item.source_price > item.sale_price)
                    {
                        continue;
                    }
                    if (RetailGlobal.IsNegotiatePrcBill && _initSaleFlow != null)
                    {
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            item.sale_price = Math.Round(_initSaleFlow.source_price * _rate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                        else
                        {
                            item.sale_price = Math.Round(_initSaleFlow.sale_price * _rate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                        item.spec_flag = "pc";
                        item.sale_money = Math.Round(item.sale_qnty * item.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        item.pref_amt = Math.Round(item.sale_qnty * (item.source_price - item.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    else
                    {
                        if (item.allowChgPrice.Equals("1") && _initSaleFlow != null)
                        {
                            if (RetailGlobal.IsManualDctPrc)
                            {
                                item.sale_price = Math.Round(_initSaleFlow.source_price * _rate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                            else
                            {
                                item.sale_price = Math.Round(_initSaleFlow.sale_price * _rate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                            item.spec_flag = "pc";
                            item.sale_money = Math.Round(item.sale_qnty * item.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            item.pref_amt = Math.Round(item.sale_qnty * (item.source_price - item.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                    }

                }
                // Rounding row by row can leave the sum off the entered total. The gap is added to
                // one "pc" row.
                var _currentSalesAmt = GetTotalAmt();
                if (Math.Abs(_newAmt) != Math.Abs(_currentSalesAmt))
                {
                    // Both values are compared as absolute values, so returns work the same way.
                    // For example, an entered 100 and a summed 99.98 give a gap of 0.02.
                    decimal _difVal = Math.Abs(_newAmt) - Math.Abs(_currentSalesAmt);
                    foreach (EVMETOR.MODEL.t_rm_saleflow item in _frmMain._listSaleFlow)
                    {
                        if (item.spec_flag.Equals("pc"))
                        {
                            // The first "pc" row whose amount exceeds the gap and is below
                            // 9999999999.99 takes the gap.
                            if (item.sale_money > _difVal && item.sale_money < 9999999999.99M)
                            {
                                _tmpAmt = item.sale_money = item.sale_money + _difVal;
                                // The target amount is split back into a rounded unit price. For
                                // example, 33.35 over a quantity of 3 gives 11.12, and 11.12 × 3 =
                                // 33.36.
                                item.sale_price = Math.Round(item.sale_money / item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                item.sale_money = Math.Round(item.sale_qnty * item.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                item.pref_amt = Math.Round(item.sale_qnty * (item.source_price - item.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                // When the rounded price cannot reproduce the target, the amount
                                // is forced back to the target and the leftover goes into
                                // `pref_amt`. In the example, the 33.36 becomes 33.35 again and
                                // `pref_amt` absorbs the 0.01.
                                if (item.sale_money != _tmpAmt)
                                {
                                    item.pref_amt = item.pref_amt + Math.Round(item.sale_money - _tmpAmt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    item.sale_money = Math.Round(_tmpAmt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                                // Only one row takes the adjustment.
                                break;
                            }
                        }
                    }
                }
                // Rebinds all rows because many rows may have changed, then recalculates the
                // totals and refreshes the pay screen around saving the temp rows.
                _frmMain.bindingSaleFlow.ResetBindings(false);
                _frmMain.SetTotalAmt(true, true);
                _frmMain.SetTotalAmt();
                RefreshPayScreen();
                RetailGlobal.Bll.SaveTempSaleRow(_frmMain._listSaleFlow);
                RefreshPayScreen();
                string _logString = "";
                // The log text holds the base and the new total, formatted to the amount
                // precision.
                _logString = string.Format(Language.GetString("#0343"), _chgAmt.ToString(RetailGlobal.PosSaleAmtPoint), _newAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                // With `IsPrintAtOnce`, the same text is printed on the POS printer before it is
                // shown and logged.
                if (RetailGlobal.IsPrintAtOnce)
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    RetailGlobal.PosPrinter.PrintOut(_logString);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
                ShowMessage(_logString);
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _logString, _logString, 1);
            }
            #endregion
            // Reached only after one of the branches has applied its change.
            return true;
        }
    }
}
