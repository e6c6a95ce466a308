/*
 * Handles two cashier function keys on the sale screen: a discount key and a coupon key. The
 * discount key works on the selected sale row when the screen is in item entry (PLU) state, and on
 * every row of the bill when it is in payment (PAY) state. The checks run in this order:
 * rejections, an authorization loop with a percentage dialog, price-floor and limit checks, then
 * writing new prices into the bound rows. The coupon key moves a chosen quantity of the current
 * row into a row flagged "py". Both keys share _posState, bindingSaleFlow/_listSaleFlow,
 * _msgString and _needSpecial, and end by recomputing totals and persisting rows through
 * SaveTempSaleRow.
 */
using System;

using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;
using AutoPosAPI;
using ICSharpCode.SharpZipLib.Zip;

using EVMETOR.MODEL;
using EVMETOR.Common;



namespace eShop5POS
{
    /// <summary>
    /// 零售系统主程序。
    /// </summary>
    public partial class FrmMainNew : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        #region constructure
        /// <summary>
        /// Applies a percentage discount and returns early, with a message, on every rejection.
        /// Only a completed discount reaches SetDiscountValue at the end. The PLU branch changes
        /// the selected row only, while the PAY branch reprices every eligible row in
        /// _listSaleFlow.
        /// </summary>
        private void FunKeyDCT()
        {
            if (IsGZHK)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (IsWRD || IsCHRD)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            // The discount key works only while entering items or paying, and only when the bill
            // has at least one row (checked next).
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

            decimal ls_MinSalePrice = 0M;
            decimal ldc_CashDctLmt = 0M;
            decimal ids_MaxDctAmt = 0M;
            decimal ldc_Amt = 0;
            decimal ldc_SrcAmt = 0M;
            string ls_Who = RetailGlobal.CashierNo;
            // ls_Who starts as the logged-in cashier and may be cleared inside the authorization
            // loop. Later limit lookups use whatever identity it holds after the loop.
            decimal ld_MaxDct = 1.00M;



            EVMETOR.MODEL.t_rm_saleflow LstRow;
            if (_posState == PosOpState.PLU)
            {
                LstRow = bindingSaleFlow.Current as EVMETOR.MODEL.t_rm_saleflow;

                #region 选择红色行,允许折扣
                // A row whose allowDiscount is not "1" can still be discounted, but only when
                // DiscountByCuxiao is on and the row carries either a promotion plan number or a
                // spec_sheet_no.
                if (!LstRow.allowDiscount.Equals("1"))
                {
                    if (!RetailGlobal.DiscountByCuxiao ||
                        ((LstRow.CurPlan == null || LstRow.CurPlan.PlanModel == null || string.IsNullOrEmpty(LstRow.CurPlan.PlanModel.plan_no)) &&
                         string.IsNullOrEmpty(LstRow.spec_sheet_no)))
                    {
                        ShowMessage(Language.GetString("#0054"));
                        return;
                    }
                }
                #endregion

                #region 选择了赠品或特价
                // Rows sold with sell_way 'C', and 'B' rows priced at zero, are refused here.
                if (LstRow.sell_way == 'C' || (LstRow.sell_way == 'B' && LstRow.sale_price == 0))
                {
                    _msgString = string.Format(Language.GetString("#0572_1"), LstRow.item_no, "打折");
                    ShowMessage(_msgString);
                    return;
                }

                if (LstRow.Gift_type == "1")// /// 2014-5-26 领用券促销 不允许折扣
                {
                    _msgString = string.Format("当前商品已使用领用券，不允许打折！");
                    ShowMessage(_msgString);
                    return;
                }
                #endregion

                #region 2014-7 不允许打折套餐明细
                if (LstRow.suit_flag == "N")
                {
                    ShowMessage("套餐明细不允许打折");
                    return;
                }
                #endregion

                #region 如果 商品价与售价不相等 不支持折扣
                //否则 影响折扣的检查
                if (!RetailGlobal.IsDctSpecPrc &&
                    LstRow.source_price != LstRow.sale_price  && 
                    LstRow.source_price != (LstRow.sale_price - LstRow.maf_add_price))
                {
                    ShowMessage(Language.GetString("#0055"));
                    return;
                }
                #endregion
                
                #region 检查是否定价商品
                if (LstRow.is_saleprice)
                {
                    _msgString = string.Format("商品[{0}]是定价商品，不允许改价", LstRow.item_no);
                    ShowMessage(_msgString);
                    return;
                }
                #endregion

                #region 选择的 单品折扣
                //控制2 就是折扣权限不能大于自己
                while (true)
                {
                    // Each pass checks the Discount grant for ls_Who. A failed grant clears the
                    // input and aborts the whole key.
                    if (!Gfunc.PosCheckGrant(ref ls_Who, PosGrant.Discount, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        ClearInput();
                        return;
                    }

                    // The item's minimum sale price is read here and used after the loop as a
                    // floor; a value of 0 means no floor.
                    ls_MinSalePrice = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, LstRow.item_no);

                    string ItemPrice = string.Empty;
                    // With IsManualDctPrc the prompt and the later calculation use source_price;
                    // otherwise they use the current sale_price.
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        _msgString = string.Format(Language.GetString("#0057"), LstRow.source_price.ToString(RetailGlobal.PosSalePrcPoint));
                        ItemPrice = LstRow.source_price.ToString(RetailGlobal.PosSalePrcPoint);
                    }
                    else
                    {
                        _msgString = string.Format(Language.GetString("#0057"), LstRow.sale_price.ToString(RetailGlobal.PosSalePrcPoint));
                        ItemPrice = LstRow.sale_price.ToString(RetailGlobal.PosSalePrcPoint);
                    }
                    string ItemName = LstRow.item_name + "[" + LstRow.item_no + "]";
                    DialogResult ldrt_Result;
                 
                    // A non-empty PriceDiscount setting selects the FrmHidePriceInput dialog
                    // instead of FrmPriceInput. Both return the entered number through
                    // ReturnNumber, and Cancel aborts.
                    if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                    {
                        FrmHidePriceInput Input = new FrmHidePriceInput(_msgString, Language.GetString("#0058"), ItemName, ItemPrice);
                        _needSpecial = false;
                        ldrt_Result = Input.ShowDialog();

                        if (ldrt_Result == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                        ld_MaxDct = Input.ReturnNumber;
                    }
                    else {
                        FrmPriceInput Input = new FrmPriceInput(_msgString, Language.GetString("#0058"), ItemName, ItemPrice);
                        _needSpecial = false;
                        ldrt_Result = Input.ShowDialog();

                        if (ldrt_Result == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                        ld_MaxDct = Input.ReturnNumber;
                    
                    }


                    // The entry is a percentage that must be above 0 and at most 99. For example,
                    // 100 is refused, while 85 becomes a rate of 0.85 on the next line.
                    if (ld_MaxDct <= 0 || ld_MaxDct > 99)
                    {
                        ShowMessage(Language.GetString("#0060"));
                        return;
                    }

                    ld_MaxDct = ld_MaxDct * new decimal(0.01);
                    // The rate must be at or above the identity's GetCashierDiscountRate to leave
                    // the loop. Example: with a limit of 0.90, an entry of 85 (0.85) is too deep
                    // and triggers the confirmation below.
                    if (ld_MaxDct >= RetailGlobal.Bll.GetCashierDiscountRate(ls_Who))
                    {
                        break;
                    }

                    _msgString = Language.GetString("#0061");
                    _needSpecial = false;
                    if (DialogResult.Yes != MessageBox.Show(_msgString, RetailGlobal.AppTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        ShowMessage(Language.GetString("#0059"));
                        return;
                    }
                    // On Yes, ls_Who is emptied and the loop repeats, so the grant check and the
                    // percentage entry run again under an empty identity.
                    ls_Who = string.Empty;
                }
                #endregion


                #region 计算 实现
                // Example with rate 0.9, source_price 20 and sale_price 18: the IsManualDctPrc
                // path gives 18.00, the other gives 16.20. The digit count comes from the second
                // character of PosSalePrcPointF, so a format such as "F2" rounds to 2 places.
                if (RetailGlobal.IsManualDctPrc)
                {
                    ldc_Amt = Math.Round(LstRow.source_price * ld_MaxDct, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                }
                else
                {
                    ldc_Amt = Math.Round(LstRow.sale_price * ld_MaxDct, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                }
                #endregion


                #region 保底检查
                // Floor check: example with a minimum of 15 and a new price of 14 shows the
                // message and leaves the row unchanged.
                if (ls_MinSalePrice > 0 && ls_MinSalePrice > ldc_Amt)
                {
                    _msgString = string.Format(Language.GetString("#0038"), LstRow.item_no);
                    _needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return;
                }
                #endregion 

                #region 负毛利检查
                // Warns when the new price is below in_price. The default button is No, so an
                // accidental Enter cancels.
                if (RetailGlobal.IsNegPrcAlert && ldc_Amt < LstRow.in_price)
                {
                    _msgString = string.Format(Language.GetString("#0062"), LstRow.item_name);
                    _needSpecial = false;
                    if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        ShowMessage(Language.GetString("#0059"));
                        return;
                    }
                }
                #endregion 

                #region 单笔折扣额上限控制检查
                ldc_CashDctLmt = RetailGlobal.Bll.GetCashierMaxDctAmt(ls_Who);
                // The per-line discount amount is measured from source_price for the full
                // quantity. Example: source 20, new price 17 and quantity 3 give 9, which is
                // refused when the cashier's limit is 5; a limit of 0 disables the check.
                decimal dcAmt = LstRow.source_price * LstRow.sale_qnty - ldc_Amt * LstRow.sale_qnty;
                if (ldc_CashDctLmt > 0 && dcAmt > ldc_CashDctLmt)
                {
                    _msgString = string.Format(Language.GetString("#00382"), LstRow.item_no);
                    _needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return;
                }
                #endregion

                #region 设置折扣后的相关字段
                // discount is stored as a fraction such as 0.85. spec_flag "pd" marks the row as
                // manually discounted, which the whole-bill branch relies on to recover the
                // pre-discount price.
                LstRow.discount = ld_MaxDct;
                LstRow.sale_price = Math.Round(ldc_Amt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                // sale_money and pref_amt use the amount precision from PosSaleAmtPointF, not the
                // price precision. With price 17, source 20 and quantity 3, this gives 51.00 and
                // 9.00.
                LstRow.sale_money = Math.Round(LstRow.sale_qnty * LstRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                LstRow.pref_amt = Math.Round(LstRow.sale_qnty * (LstRow.source_price - LstRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                LstRow.spec_flag = "pd";
                bindingSaleFlow.ResetCurrentItem();

                SetTotalAmt(true, true);
                SetTotalAmt();

                //保存数据
                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);

                // The log text shows the rate as a percentage; a rate of 0.85 is written as 85.00.
                string ls_DctMsg = string.Format(Language.GetString("#02029"), (ld_MaxDct * 100).ToString());
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, ls_DctMsg, ls_DctMsg, 1);
                #endregion

                #region 发送OSD
                if (RetailGlobal.DevOSDWriter != null)
                {
                    // Sends the updated row to the customer display with command code 8; the
                    // whole-bill branch uses 9.
                    eShop5POS.Device.OSDFunction.SendData2OSD(8, eShop5POS.Device.OSDFunction.SetSale2OSD(LstRow, CurSaleWay), false);
                }
                #endregion
            }
            else
            {
                // Whole-bill discount works from the current bill total and needs a non-zero
                // total.
                ldc_Amt = GetTotalAmt();
                if (bindingPayFlow.Count > 0)
                {
                    // Existing payments block a whole-bill discount unless there is exactly one
                    // and its memo is "领用券".
                    if (_listPayFlow.Count != 1 || _listPayFlow[0].memo != "领用券")
                    {
                        ShowMessage(Language.GetString("#0063"));
                        return;
                    }
                }
                if (ldc_Amt == 0)
                {
                    ShowMessage(Language.GetString("#0064"));
                    return;
                }

                #region 2014-10-15 修改权限检查方法
                // Same authorization and percentage loop as the single-row branch, but it checks
                // the DiscountAll grant. The default shown in the dialog is the bill total
                // formatted with PosSaleAmtPoint.
                while (true)
                {
                    if (!Gfunc.PosCheckGrant(ref ls_Who, PosGrant.DiscountAll, ref _msgString))
                    {
                        ShowMessage(_msgString);
                        ClearInput();
                        return;
                    }

                    if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                    {
                        FrmHidePriceInput Input = new FrmHidePriceInput(Language.GetString("#00661"), Language.GetString("#0058"),
                            ldc_Amt.ToString(RetailGlobal.PosSaleAmtPoint));
                        _needSpecial = false;
                        DialogResult ldrt_Result = Input.ShowDialog();
                        if (ldrt_Result == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                        ld_MaxDct = Input.ReturnNumber;
                    }
                    else
                    {
                        FrmPriceInput Input = new FrmPriceInput(Language.GetString("#00661"), Language.GetString("#0058"),
                            ldc_Amt.ToString(RetailGlobal.PosSaleAmtPoint));
                        _needSpecial = false;
                        DialogResult ldrt_Result = Input.ShowDialog();
                        if (ldrt_Result == DialogResult.Cancel)
                        {
                            ShowMessage(Language.GetString("#0059"));
                            return;
                        }
                        ld_MaxDct = Input.ReturnNumber;
                    }

                    if (ld_MaxDct <= 0 || ld_MaxDct > 99)
                    {
                        ShowMessage(Language.GetString("#0060"));
                        return;
                    }
                    ld_MaxDct = ld_MaxDct * new decimal(0.01);
                    if (ld_MaxDct >= RetailGlobal.Bll.GetCashierDiscountRate(ls_Who))
                    {
                        break;
                    }
                    _msgString = Language.GetString("#0061");
                    _needSpecial = false;
                    if (DialogResult.Yes != MessageBox.Show(_msgString, RetailGlobal.AppTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        ShowMessage(Language.GetString("#0059"));
                        return;
                    }
                    ls_Who = string.Empty; // 使折扣者 为空
                }
                #endregion

                #region 计算折扣
                // The first pass runs on cloned rows, so a bill-limit rejection below returns with
                // _listSaleFlow untouched. Only the second pass writes to the real rows.
                EVMETOR.MODEL.t_rm_saleflow[] gorderrows = new EVMETOR.MODEL.t_rm_saleflow[_listSaleFlow.Count];
                for (int x = 0; x < _listSaleFlow.Count; x++)
                {
                    gorderrows[x] = (EVMETOR.MODEL.t_rm_saleflow)_listSaleFlow[x].Clone();
                }
                foreach (EVMETOR.MODEL.t_rm_saleflow gorderrow in gorderrows)
                {
                    decimal ldc_RowSrcAmt;
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        // The row's source amount is added to the source total only when the row
                        // is discounted below, so skipped rows do not count against the limit.
                        ldc_RowSrcAmt = gorderrow.sale_qnty * gorderrow.source_price;
                    }
                    else
                    {
                        ldc_RowSrcAmt = gorderrow.sale_qnty * gorderrow.sale_price;
                    }

                    // Rows not yet manually discounted are filtered here. Coupon rows, fixed-price
                    // rows, and changed-price rows when IsDctZbPrc is off are skipped. A remaining
                    // changed price is saved in Low_Price, and its flag in spec_flag_bk, for
                    // comparison below.
                    if (gorderrow.spec_flag != "pd")
                    {
                        if (!string.IsNullOrEmpty(gorderrow.giftcert_no) && gorderrow.Gift_type == "1")
                        {
                            continue;
                        }
                        if (!RetailGlobal.IsDctZbPrc && gorderrow.sale_price != gorderrow.source_price)
                        {// 设置为 false时 已改价的商品不允许折扣
                            continue;
                        }
                        if (gorderrow.is_saleprice)
                        {// 为定价商品时不允许折扣
                            continue;
                        }

                        if (gorderrow.sale_price != gorderrow.source_price)
                        { // 先记录下来
                            gorderrow.Low_Price = gorderrow.sale_price;
                            gorderrow.spec_flag_bk = gorderrow.spec_flag;
                        }
                    }

                    // DctItemBill lets a whole-bill discount include rows whose allowDiscount is
                    // not "1".
                    if (gorderrow.allowDiscount.Equals("1") || RetailGlobal.DctItemBill)
                    {
                        #region 计算折扣后的 相关信息

                        ////增加手工折扣
                        if (RetailGlobal.IsManualDctPrc)
                        {
                            ldc_Amt = Math.Round(gorderrow.source_price * ld_MaxDct, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            // The manual path prices from source_price but never raises a row
                            // above an existing lower price. Example: source 20 at 0.9 gives 18,
                            // but with Low_Price 15 the row keeps 15 and its saved flag, and it
                            // adds nothing to the totals.
                            if (gorderrow.Low_Price != null && ldc_Amt > gorderrow.Low_Price)
                            {
                                gorderrow.sale_price = (decimal)gorderrow.Low_Price;
                                gorderrow.spec_flag    = gorderrow.spec_flag_bk;
                                continue;
                            }
                        }
                        else
                        {
                            if (gorderrow.spec_flag == "pd")
                            {
                                decimal ll_price = 0.0m;
                                // A "pd" row's earlier discount is undone by dividing by its
                                // stored rate before applying the new one. Example: 17 / 0.85 =
                                // 20, and 20 × 0.9 = 18. When Low_Price is present, it is used as
                                // the base instead.
                                ll_price = Math.Round(gorderrow.sale_price / gorderrow.discount, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                                ldc_Amt = Math.Round(ll_price * ld_MaxDct, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));

                                if (gorderrow.Low_Price != null)
                                {
                                    ldc_Amt = Math.Round(((decimal)gorderrow.Low_Price) * ld_MaxDct, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                }
                            }
                            else
                            {
                                ldc_Amt = Math.Round(gorderrow.sale_price * ld_MaxDct, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                        }

                        // The computed price is stored as its absolute value, so a negative result
                        // becomes positive.
                        ldc_Amt = Math.Abs(ldc_Amt);

                        // Dividing by a zero source_price throws, and the catch then stores the
                        // entered rate as the row's discount.
                        try
                        {
                            gorderrow.discount = Math.Round(ldc_Amt / gorderrow.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                        }
                        catch
                        {
                            gorderrow.discount = ld_MaxDct;
                        }
                        gorderrow.sale_price = Math.Round(ldc_Amt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        gorderrow.sale_money = Math.Round(gorderrow.sale_qnty * gorderrow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        gorderrow.pref_amt = Math.Round(gorderrow.sale_qnty * (gorderrow.source_price - gorderrow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        // Totals for the limit check: rows 10×1 and 30×2 at 0.9 give a source
                        // total of 70 and a discounted total of 63, so the bill discount is 7.
                        ldc_SrcAmt += ldc_RowSrcAmt;
                        ids_MaxDctAmt += gorderrow.sale_money;
                        #endregion
                    }
                }

                #region 单笔折扣额上限控制检查
                ldc_CashDctLmt = RetailGlobal.Bll.GetCashierMaxDctAllAmt(ls_Who);
                // The bill-level limit is enforced only when some row was actually discounted
                // (ids_MaxDctAmt above 0).
                if (ldc_CashDctLmt > 0 && ldc_SrcAmt - ids_MaxDctAmt > ldc_CashDctLmt)
                {
                    if (ids_MaxDctAmt > 0)
                    {
                        _msgString = string.Format(Language.GetString("#0052"), ldc_CashDctLmt);
                        _needSpecial = false;
                        MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                        return;
                    }
                }
                #endregion


                //返回提示信息
                string dctMsg = "";
                string dctPrcMsg = "";
                string salePrcMsg = "";
                #endregion

                #region 1.不允许打折 2.原价yuan的商品不允许折扣 3定价 不允许折扣的设置

                // The second pass repeats the first pass's rules on the real rows. It also
                // collects the item numbers of skipped rows into three comma-separated lists for
                // the messages shown afterwards.
                foreach (EVMETOR.MODEL.t_rm_saleflow gorderrow in _listSaleFlow)
                {
                    if (gorderrow.spec_flag != "pd")
                    {
                        if (!RetailGlobal.IsDctZbPrc && gorderrow.sale_price != gorderrow.source_price)
                        {// 全单折扣原价折扣 设置为 false时 不允许折扣
                            dctPrcMsg = dctPrcMsg + gorderrow.item_no + ",";
                            continue;
                        }
                        if (gorderrow.is_saleprice)
                        {
                            salePrcMsg = salePrcMsg + gorderrow.item_no + ",";
                            continue;
                        }
                        if (!string.IsNullOrEmpty(gorderrow.giftcert_no) && gorderrow.Gift_type == "1")
                        {
                            continue;
                        }

                        if (gorderrow.sale_price != gorderrow.source_price)
                        { // 先记录下来，以便 全单折扣后可以计算
                            gorderrow.Low_Price = gorderrow.sale_price;
                            gorderrow.spec_flag_bk = gorderrow.spec_flag;
                        }
                    }

                    // Rows that may not be discounted keep their price, and their item numbers are
                    // listed for the message.
                    if (!gorderrow.allowDiscount.Equals("1") && !RetailGlobal.DctItemBill)
                    {
                        #region 折扣标识不允许折扣
                        dctMsg = dctMsg + gorderrow.item_no + ",";
                        #endregion
                        continue;
                    }

                    #region 计算折扣后的 相关信息

                    ////增加手工折扣
                    if (RetailGlobal.IsManualDctPrc)
                    {
                        ldc_Amt = Math.Round(gorderrow.source_price * ld_MaxDct, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        if (gorderrow.Low_Price != null && ldc_Amt > gorderrow.Low_Price)
                        {
                            gorderrow.sale_price = (decimal)gorderrow.Low_Price;
                            gorderrow.spec_flag = gorderrow.spec_flag_bk;
                            continue;
                        }
                    }
                    else
                    {
                        if (gorderrow.spec_flag == "pd")
                        {
                            decimal ll_price = 0.0m;
                            ll_price = Math.Round(gorderrow.sale_price / gorderrow.discount, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                            ldc_Amt = Math.Round(ll_price * ld_MaxDct, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));

                            if (gorderrow.Low_Price != null)
                            {
                                ldc_Amt = Math.Round(((decimal)gorderrow.Low_Price) * ld_MaxDct, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            }
                        }
                        else
                        {
                            ldc_Amt = Math.Round(gorderrow.sale_price * ld_MaxDct, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                    }

                    ldc_Amt = Math.Abs(ldc_Amt);

                    try
                    {
                        gorderrow.discount = Math.Round(ldc_Amt / gorderrow.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                    }
                    catch
                    {
                        gorderrow.discount = ld_MaxDct;
                    }
                    gorderrow.sale_price = Math.Round(ldc_Amt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    gorderrow.sale_money = Math.Round(gorderrow.sale_qnty * gorderrow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    gorderrow.pref_amt = Math.Round(gorderrow.sale_qnty * (gorderrow.source_price - gorderrow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    // Every repriced row is marked "pd" so a later discount can recover its base
                    // price; rows with sell_way 'C' get an empty flag instead.
                    gorderrow.spec_flag = "pd";

                    if (gorderrow.sell_way == 'C')
                    {
                        gorderrow.spec_flag = "";
                    }
                    #endregion
                }

                //返回提示信息
                if (!string.IsNullOrEmpty(dctPrcMsg))
                {
                    ShowMessage(string.Format(Language.GetString("#005902"), dctPrcMsg.TrimEnd(new char[] { ',' })));
                }
                if (!string.IsNullOrEmpty(salePrcMsg))
                {
                    ShowMessage(string.Format("商品[{0}]是定价商品！不能折扣", salePrcMsg.TrimEnd(new char[] { ',' })));
                }
                if (!string.IsNullOrEmpty(dctMsg))
                {
                    ShowMessage(string.Format(Language.GetString("#005901"), dctMsg.TrimEnd(new char[] { ',' })));
                }

                // ResetBindings(false) refreshes every bound row, since many rows may have
                // changed, and then the last row is selected.
                bindingSaleFlow.ResetBindings(false); // 增加行数
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;

                SetTotalAmt(true, true);
                SetTotalAmt();

                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow); // 保存数据

                #endregion

                string ls_DctMsg = string.Format(Language.GetString("#02030"), (ld_MaxDct * 100).ToString());
                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, ls_DctMsg, ls_DctMsg, 1);
                #region 发送OSD
                if (RetailGlobal.DevOSDWriter != null)
                {
                    eShop5POS.Device.OSDFunction.SendData2OSD(9, "折扣：" + ld_MaxDct.ToString(), false);
                }
                #endregion

            }
            // Reached only after a successful discount in either branch; every rejection above
            // returns before this point.
            SetDiscountValue();
        }
        /// <summary>
        /// 功能键 - 功能：领用券
        /// </summary>
        /// sale_qnty数量
        /// sale_price价格
        /// spec_flag标识(py:标识领用券的一行数据)
        /// giftcert_no领用券号
        private void FunKeyYHQ()
        {
         
            // Shares the state and emptiness checks of the discount key, then acts on the row
            // currently selected in bindingSaleFlow.
            if (IsWRD || IsCHRD)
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
            EVMETOR.MODEL.t_rm_saleflow LstRow = bindingSaleFlow.Current as EVMETOR.MODEL.t_rm_saleflow;

            decimal ldc_SpecPrc = 0M;
            decimal ldc_Qty = 0M;

            //价格和折扣要区分RetailGlobal.isSaleZeroPrice
            if (ldc_SpecPrc == 0 && !RetailGlobal.IsSaleZeroPrice)
            {
                ShowMessage(Language.GetString("#0084"));
                return;
            }

            if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount))
            {
                FrmHidePriceInput Input = new FrmHidePriceInput(Language.GetString("#0085"), Language.GetString("#0086"), "");
                _needSpecial = false;
                DialogResult ldrt_Result = Input.ShowDialog();
                if (ldrt_Result == DialogResult.Cancel)
                {
                    ShowMessage(Language.GetString("#0087"));
                    return;
                }
                // The dialog asks for a quantity; Cancel or an entry of 0 aborts with the same
                // message.
                if (Input.ReturnNumber == 0)
                {
                    ShowMessage(Language.GetString("#0087"));
                    return;
                }
                ldc_Qty = Input.ReturnNumber;
            }
            else
            {
                FrmPriceInput Input = new FrmPriceInput(Language.GetString("#0085"), Language.GetString("#0086"), "");
                _needSpecial = false;
                DialogResult ldrt_Result = Input.ShowDialog();
                if (ldrt_Result == DialogResult.Cancel)
                {
                    ShowMessage(Language.GetString("#0087"));
                    return;
                }
                if (Input.ReturnNumber == 0)
                {
                    ShowMessage(Language.GetString("#0087"));
                    return;
                }
                ldc_Qty = Input.ReturnNumber;
            }

            // A quantity below the row's quantity splits the row. Example: a row of 5 with an
            // entry of 2 leaves the original at 3 and adds a copy of 2 at ldc_SpecPrc, flagged
            // "py". The original row's money and preferential amount are recomputed for its
            // reduced quantity.
            if (ldc_Qty < LstRow.sale_qnty)
            {
                LstRow.sale_qnty -= ldc_Qty;
                LstRow.sale_money = Math.Round(LstRow.sale_qnty * LstRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                LstRow.pref_amt = Math.Round(LstRow.sale_qnty * (LstRow.source_price - LstRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                bindingSaleFlow.ResetCurrentItem(); // 重置原有行

                EVMETOR.MODEL.t_rm_saleflow LstNewRow = RetailGlobal.Bll.CopySaleFlow(LstRow);
                LstNewRow.sale_qnty = ldc_Qty;
                LstNewRow.sale_price = Math.Round(ldc_SpecPrc, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                LstNewRow.sale_money = Math.Round(LstNewRow.sale_qnty * LstNewRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                LstNewRow.spec_flag = "py";
                LstNewRow.pref_amt = Math.Round(LstNewRow.sale_qnty * (LstNewRow.source_price - LstNewRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                // The new row gets flow_id one past the current row count and becomes the selected
                // row.
                LstNewRow.flow_id = bindingSaleFlow.Count + 1;
                bindingSaleFlow.Add(LstNewRow);
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
            }
            else
            {
                // An entry equal to or above the row's quantity converts the whole row in place,
                // and its quantity is left unchanged.
                LstRow.sale_price = Math.Round(ldc_SpecPrc, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                LstRow.sale_money = Math.Round(LstRow.sale_qnty * LstRow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                LstRow.spec_flag = "py";
                LstRow.pref_amt = Math.Round(LstRow.sale_qnty * (LstRow.source_price - LstRow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                bindingSaleFlow.ResetCurrentItem();
            }
            // Totals are recomputed before the rows are persisted, and then the input is cleared.
            SetTotalAmt();
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            ShowMessage(string.Format(Language.GetString("#0011"), "0"));
            ClearInput();
           
        }
        #endregion
    }   
}
