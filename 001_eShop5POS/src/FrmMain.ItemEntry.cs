using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;
using AutoPosAPI;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.BLL;
using eShop5POS.Common;
using eShop5POS.Commen;
using ViceController;
using EVMETOR.MODEL;
using eShop5POS.Device;
using PubPromotionFunc;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        /// <summary>
        /// F5 录入商品条码或编码
        /// </summary>
        /// <returns></returns>
        public int FunKeyPLU(bool bCallFlag)
        {
            #region 录入前状态检查

            // Because && binds tighter than ||, this reads as "not in the PLU state, or neither
            // sale nor return mode". In either case the message is shown and -1 is returned
            // without clearing the typed input, so the operator can switch mode and press the key
            // again.
            if (_posState != PosOpState.PLU || CurSaleWay != PosSaleWay.Sale && CurSaleWay != PosSaleWay.Return)
            {
                ShowMessage(Language.GetString("#0022"));
                return -1;
            }

            // An empty input returns -1 with no message, so pressing the key with nothing typed
            // has no effect on the ticket or the display.
            if (_inputText.Length == 0)
            {
                return -1;
            }

            // Outside a return against a sheet, the stored source flow number survives only while
            // the ticket holds a line with sell_way 'B' and the number is non-empty; in every
            // other case it is reset to an empty string before the new entry is processed.
            if (!IsReturnBySheet)
            {
                if (_listSaleFlow.Find(t => t.sell_way == 'B') == null || !(_returnSrcFlowNo != string.Empty))
                {
                    _returnSrcFlowNo = string.Empty;
                }
            }

            // Set after the first member prompt has run, so that the second, softer prompt below
            // does not open the member entry a second time for the same key press.
            bool bVipInputDone = false;
            // A member is demanded for the first line of a ticket (bindingSaleFlow empty) when no
            // member is active and either VipMustUse is on, or IsVipMustFirst and VipIsFirst are
            // both on. FunKeyVipSale opens the member entry with no preset card.
            if (!_vipSaleState && (RetailGlobal.VipMustUse || RetailGlobal.IsVipMustFirst && VipIsFirst) && bindingSaleFlow.Count == 0)
            {
                ShowMessage("请输入会员！");
                FunKeyVipSale(false, null);
                // After the member dialog, entry continues if a member with a non-empty card_id is
                // now loaded, or if VipMustUse is off, IsVipMustFirst is on and VipIsFirst is
                // false. Otherwise the input is cleared and -1 returned, so the item is not sold
                // without the required member.
                if (!(!RetailGlobal.VipMustUse && RetailGlobal.IsVipMustFirst && !VipIsFirst
                    || _vipInfo != null && !string.IsNullOrEmpty(_vipInfo.card_id)))
                {
                    ClearInput();
                    return -1;
                }
                bVipInputDone = true;
            }

            // The VipSaleMustUse prompt opens the member entry once for the first line when no
            // member is active, but unlike the check above it does not stop the entry when the
            // operator enters no member.
            if (!bVipInputDone && !IsReturnBySheet && !_vipSaleState && RetailGlobal.VipSaleMustUse && VipIsFirst && bindingSaleFlow.Count == 0)
            {
                ShowMessage("请输入会员！");
                FunKeyVipSale(false, null);
            }

            // Selling needs the branch price table in the local database; when GetBranchPriceCount
            // reports none, a dialog asks for a download and -1 is returned. _needSpecial is set
            // to false before this and many other modal dialogs in this method.
            if (!RetailGlobal.Bll.GetBranchPriceCount(RetailGlobal.BranchNo))
            {
                _needSpecial = false;
                MessageBox.Show("本地商品价格信息没有下载不能销售,请同步下载后再进行销售。", RetailGlobal.AppTitle);
                return -1;
            }

            #endregion

            #region 解析商品条码

            // strItemNo and decSaleQnty start as the raw input and the default quantity;
            // ParseBarcode may replace them by ref with the item code and quantity encoded in a
            // fresh barcode, and also fills the encoded amount (decInputMount) and the barcode
            // type.
            string strItemNo = _inputText;
            decimal decSaleQnty = _defaultItemQnty;
            decimal decInputMount = 0M;
            decimal decSumQnty = 0M;
            bool bFresh = false;
            EnumBarcodeType barcodeType = EnumBarcodeType.PLU;
            EVMETOR.MODEL.t_rm_saleflow saleFlow = null;
            decimal decTendPrice = 0;

            try
            {
                // bFresh is true when ParseBarcode treats the input as a fresh barcode under the
                // configured fresh prefix, EAN-13 check, weight-or-amount mode and amount
                // settings. A parsing exception is shown in the message bar and in a dialog, the
                // input is cleared and -1 is returned.
                bFresh = RetailGlobal.Bll.ParseBarcode(_inputText, RetailGlobal.PluFreshNo, RetailGlobal.PluFreshEan13Chk, RetailGlobal.IsPluBarWght, RetailGlobal.PluFreshAmt, ref strItemNo, ref decSaleQnty, ref decInputMount, ref barcodeType);
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
                _needSpecial = false;
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                ClearInput();
                return -1;
            }

            // GetItemInfoSale builds the sale row for this branch from the parsed code and
            // quantity; null means neither code nor barcode matched. An 18-character fresh code
            // that did match is tagged with the PLU_15 barcode type here.
            saleFlow = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, strItemNo, decSaleQnty, RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType, true);
            if (bFresh && _inputText.Length == 18 && saleFlow != null)
            {
                saleFlow.BarcodeType = EnumBarcodeType.PLU_15;
            }

            //获取商品信息
            if (saleFlow == null)
            {
                #region 半自助处理
                // In the not-found path a pending _blCancelOper flag is consumed first: it is
                // reset and -2 returned before any search or message.
                if (_blCancelOper)
                {
                    _blCancelOper = false;
                    return -2;
                }
                #endregion

                #region 查询输入的信息
                // With QueryItem on, a code that is not found only produces the not-found message
                // and returns -2; no fuzzy search runs.
                if (RetailGlobal.QueryItem)
                {
                    _msgString = string.Format(Language.GetString("#0021"), _inputText);
                    ShowMessage(_msgString);
                    return -2;
                }
                #endregion

                #region 按照模糊方式查询商品信息

                // Fuzzy lookup with the trimmed input. When it finds rows, this branch ends the
                // call with 0 whichever way it goes: a one-character input is refused with a hint,
                // a single match is entered directly, and several matches open a selection form.
                DataTable dt = RetailGlobal.Bll.getItemInfoByLike(_inputText.Trim());
                if (dt.Rows.Count > 0)
                {
                    if (_inputText.Length == 1)
                    {
                        ShowMessage("请输入两位及两位以上编码进行检索");
                        return 0;
                    }
                    else
                    {
                        // With exactly one match, the first column of that row replaces _inputText
                        // and FunKeyPLU runs again on it. The nested call does the whole entry
                        // itself; its return value is not used, and this call still returns 0
                        // below.
                        if (dt.Rows.Count == 1)
                        {
                            _inputText = dt.Rows[0][0].ToString();
                            FunKeyPLU(false);
                        }
                        else
                        {
                            //f5录入商品是否按楼面编辑配置调用不同录入窗体
                            #region 是否F5录入商品销售录入界面调用标签编辑（带图片显示）商品信息录入界面
                            if (RetailGlobal.ItemQueryStockQty)
                            {
                                // The selection form depends on configuration: FrmItemStockQuery
                                // when ItemQueryStockQty is on, FrmItemQueryOld when
                                // IsPosItemSelectOld is on, otherwise FrmItemQuery. Each exposes
                                // the chosen code in itemF5, and a non-empty choice re-enters
                                // FunKeyPLU with it.
                                FrmItemStockQuery frmStockQuery = new FrmItemStockQuery(_inputText.Trim());

                                _needSpecial = false;
                                frmStockQuery.ShowDialog();
                                if (frmStockQuery.itemF5 != string.Empty)
                                {
                                    _inputText = frmStockQuery.itemF5.ToString();
                                    FunKeyPLU(false);
                                }
                            }
                            else if (RetailGlobal.IsPosItemSelectOld)
                            {
                                FrmItemQueryOld frm = new FrmItemQueryOld(_inputText.Trim());

                                _needSpecial = false;
                                frm.ShowDialog();
                                if (frm.itemF5 != string.Empty)
                                {
                                    _inputText = frm.itemF5.ToString();
                                    FunKeyPLU(false);
                                }
                            }
                            #endregion
                            #region 默认F5录入商品销售录入界面调用商品查询编辑窗口（无图片显示）
                            else
                            {
                                FrmItemQuery frm = new FrmItemQuery(_inputText.Trim());

                                _needSpecial = false;
                                frm.ShowDialog();
                                if (frm.itemF5 != string.Empty)
                                {
                                    _inputText = frm.itemF5.ToString();
                                    FunKeyPLU(false);
                                }
                            }
                            #endregion
                        }
                        // Returning 0 here covers both outcomes of the search dialogs: a chosen
                        // item was already added by the nested call, and a cancelled dialog adds
                        // nothing.
                        return 0;
                    }
                }
                #endregion

                #region 当输入的商品和条码均找不到该商品时，判断是否为长码
                // When even the fuzzy search finds nothing, a code longer than 16 characters is
                // tested against two regular expressions. A match clears the customer display
                // through SendClearCmd(PAY) and sets _needSpecial to true before the not-found
                // handling continues.
                bool matchResult = false;
                if (!string.IsNullOrEmpty(strItemNo) && strItemNo.Length > 16)
                {
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^10|11|12|13|14|15\d{16}");
                    matchResult = regex.IsMatch(strItemNo);
                    if (!matchResult)
                    {
                        regex = new System.Text.RegularExpressions.Regex(@"^25|26|27|28|29|30\d{14,22}");
                        matchResult = regex.IsMatch(strItemNo);
                    }

                    if (matchResult)
                    {
                        try
                        {
                            // Exceptions from the display call are swallowed so that a display
                            // failure does not stop the not-found handling that follows.
                            RetailGlobal.PosDisplay.SendClearCmd(PosOpState.PAY);
                        }
                        catch (Exception) { }
                        _needSpecial = true;
                    }
                }
                #endregion

                // The not-found message is suppressed when IsSaleByZjm is on; -2 is returned in
                // both cases.
                if (RetailGlobal.IsSaleByZjm == false)
                {
                    _msgString = string.Format(Language.GetString("#0021"), _inputText);
                    ShowMessage(_msgString);
                }

                return -2;
            }

            // isJCItemNo is a one-shot flag: when set it marks this row IsJC and is cleared at
            // once. The weighing checks below set it again when an IsJC row fails to weigh, so the
            // retried entry of the same item keeps IsJC. notJcItemMsg is cleared in both branches
            // and is shown at the end instead of the normal message when it is non-empty.
            if (isJCItemNo)
            {
                saleFlow.IsJC = true;
                isJCItemNo = false;
                notJcItemMsg = string.Empty;
            }
            else
            {
                notJcItemMsg = string.Empty;
            }

            // Batch-controlled items (stock_type "P" with system parameter item_batch "1") need a
            // batch barcode, except while a customer order flow is open. An IsJC row skips the
            // choice and gets TMPPC as its batch.
            if (saleFlow.stock_type == "P"
                && !IsOpenCusOrderFlow
                && RetailGlobal.Bll.GetSysParm("item_batch") == "1")
            {
                //批次可控 选择批次界面带图片显示
                if (!saleFlow.IsJC)
                {
                    if (!RetailGlobal.ItemBarCodeSelect)
                    {
                        // Without ItemBarCodeSelect, FrmItemBarCodeSelect looks up the batches.
                        // With exactly one batch its barcode and dates are copied without showing
                        // the form; otherwise the operator picks one, and closing the form without
                        // OK returns -1.
                        FrmItemBarCodeSelect frmItemBarCodeSel = new FrmItemBarCodeSelect(saleFlow, CurSaleWay, _listSaleFlow, false);
                        if (1 == frmItemBarCodeSel.GetBatchCount())
                        {
                            saleFlow.item_barcode = frmItemBarCodeSel._itemBarCode;
                            saleFlow.produce_date = frmItemBarCodeSel._produceDate;
                            saleFlow.valid_date = frmItemBarCodeSel._validDate;
                        }
                        else
                        {
                            _needSpecial = false;
                            if (frmItemBarCodeSel.ShowDialog() == DialogResult.OK)
                            {
                                saleFlow.item_barcode = frmItemBarCodeSel._itemBarCode;
                                saleFlow.produce_date = frmItemBarCodeSel._produceDate;
                                saleFlow.valid_date = frmItemBarCodeSel._validDate;
                            }
                            else
                                return -1;
                        }
                    }
                    else
                    {
                        //提示用户选择需要销售的批次
                        DataTable dtBarCode = RetailGlobal.ServerBll.GetItemBarCodeInfoValidDate(saleFlow.item_no, "", RetailGlobal.StoreNo, false);
                        // With ItemBarCodeSelect, batches come from the server for this store with
                        // their stock. A null table is taken as no batch data or no connection and
                        // returns -1.
                        if (dtBarCode == null)
                        {
                            MessageBox.Show("该商品未找到批次信息，请注意检查批次或是否联网！", RetailGlobal.AppTitle);
                            return -1;
                        }

                        // An empty table hands the decision to CanInputBarcode; when it returns
                        // true the entry continues with no batch assigned by the loop, which then
                        // does not run.
                        if (dtBarCode.Rows.Count == 0)
                        {
                            if (!CanInputBarcode(saleFlow, CurSaleWay, _listSaleFlow))
                                return -1;
                        }

                        // Batches are tried in table order. Each is written into the row and
                        // checked by CheckItemStockQty against the quantity already on the ticket
                        // for that item and batch; the first accepted batch stays. If the check
                        // fails on the last row, -1 is returned, so a run where no batch is
                        // accepted ends the entry.
                        for (int i = 0; i < dtBarCode.Rows.Count; i++)
                        {
                            saleFlow.item_barcode = dtBarCode.Rows[i]["item_barcode"].ToString();
                            saleFlow.produce_date = Convert.ToDateTime(dtBarCode.Rows[i]["produce_date"].ToString());
                            saleFlow.valid_date = Convert.ToDateTime(dtBarCode.Rows[i]["valid_date"].ToString());
                            var stockQty = Convert.ToDecimal(dtBarCode.Rows[i]["stock_qty"].ToString());

                            // With stock alerts off and selling without stock allowed, the first
                            // batch is kept at once with no stock check.
                            if (RetailGlobal.IsNonStockAlert == false && RetailGlobal.IsNonStockSale == true)
                            {
                                break;
                            }

                            decimal sale_qty = 0;
                            // Sums the quantity already entered for this item and batch. Lines
                            // with a price of zero or below are left out, which, as the inline
                            // note says, excludes coupon-return lines; for example two lines of 1
                            // and 2 at 5.00 give 3.
                            foreach (EVMETOR.MODEL.t_rm_saleflow clsRlflow in _listSaleFlow)
                            {
                                if (clsRlflow.item_no == saleFlow.item_no
                                    && clsRlflow.item_barcode == saleFlow.item_barcode
                                    && clsRlflow.sale_price > 0) //排除返券
                                {
                                    sale_qty += clsRlflow.sale_qnty;
                                }
                            }
                            if (CheckItemStockQty(sale_qty, saleFlow, saleFlow.item_barcode))
                            {
                                break;
                            }

                            if (i == dtBarCode.Rows.Count - 1)
                            {
                                return -1;
                            }
                        }
                    }
                }
                else
                {
                    saleFlow.item_barcode = TMPPC;
                }
            }
            // In a tend return, the item must be one of the member's stored-value items in
            // VipSaleTendList; its sale_price is kept in decTendPrice and later replaces the row
            // price in the return pricing. Single quotes in the item code are doubled so the
            // DataTable filter expression stays valid.
            if (CurSaleWay == PosSaleWay.Return && IsTendReturnState == true)
            {
                DataRow[] bankrows = VipSaleTendList.Select(string.Format("item_no='{0}'", saleFlow.item_no.Replace("'", "''")));
                if (bankrows.Length > 0)
                {
                    decTendPrice = SIString.TryDec(bankrows[0]["sale_price"]);
                }
                else
                {
                    ShowMessage("该商品不是会员的项目储值商品");
                    return -1;
                }
            }

            // Stamps the row with the current sale way (its enum value as a char), cashier,
            // default date and POS id before any pricing or merging uses it.
            saleFlow.sell_way = Convert.ToChar(CurSaleWay);
            saleFlow.oper_id = RetailGlobal.CashierNo;
            saleFlow.oper_date = RetailGlobal.DefDateTime;
            saleFlow.posid = RetailGlobal.PosId;
            #endregion

            #region 在交易界面中显示录入商品基本信息

            // Quantity handling for fresh codes, barcode weight mode or 18-character input. For
            // weighed items (measure_type "1") a fresh code's parsed value is scaled by 10 to the
            // power of minus WeightDec, so with WeightDec 3 a value of 1250 becomes 1.250; a
            // non-fresh value is instead rounded to WeightDec decimals by formatting.
            if (bFresh || RetailGlobal.IsPluBarWght || _inputText.Length == 18)
            {
                if (saleFlow.measure_type == "1")
                {
                    if (bFresh)
                    {
                        // Math.Pow works in double, so the factor is computed as a double and
                        // converted; WeightDec 3 gives 0.001, WeightDec 2 gives 0.01.
                        Decimal strike_count = Convert.ToDecimal(1 / Math.Pow(10, Convert.ToDouble(RetailGlobal.WeightDec)));
                        decSaleQnty = decSaleQnty * strike_count;
                    }
                    else
                    {
                        decSaleQnty = Convert.ToDecimal(decSaleQnty.ToString("F" + RetailGlobal.WeightDec));
                    }

                    // With IsQtyMultiply on, the scaled weight is doubled, for example 1.250
                    // becomes 2.500.
                    if (RetailGlobal.IsQtyMultiply)
                    {
                        decSaleQnty = decSaleQnty * 2;
                    }
                }
                else if (saleFlow.measure_type == "2")
                {
                    // Count items (measure_type "2") use the separate WeightDec_Js setting in the
                    // same way: scaled when fresh, rounded otherwise.
                    if (bFresh)
                    {
                        Decimal strike_count = Convert.ToDecimal(1 / Math.Pow(10, Convert.ToDouble(RetailGlobal.WeightDec_Js)));
                        decSaleQnty = decSaleQnty * strike_count;
                    }
                    else
                    {
                        decSaleQnty = Convert.ToDecimal(decSaleQnty.ToString("F" + RetailGlobal.WeightDec_Js));
                    }
                }

                // A quantity of zero means the code carried only an amount. In sale mode a
                // zero-price item first gets a price from the operator; the quantity is then
                // derived as amount divided by price, for example 12.00 / 4.00 = 3, and is 0 when
                // the price is still zero.
                if (decSaleQnty == 0)
                {
                    // 如果销售价格为0，则需要二次输入销售价格 
                    if (saleFlow.sale_price <= 0 && CurSaleWay == PosSaleWay.Sale)
                    {
                        // The price prompt is FrmHidePriceInput when PriceDiscount is set and
                        // FrmPriceInput otherwise. A value above 9999999 is refused with a dialog
                        // and -1; cancelling leaves the price as it was, and the checks below then
                        // deal with the unchanged price.
                        _msgString = string.Format(Language.GetString("#0029"), saleFlow.item_name, saleFlow.item_no);

                        if (!String.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                        {
                            FrmHidePriceInput frm = new FrmHidePriceInput(_msgString, Language.GetString("#0030"), saleFlow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));

                            _needSpecial = false;
                            DialogResult dr = frm.ShowDialog();

                            if (dr == DialogResult.OK)
                            {
                                if (frm.ReturnNumber > 9999999)
                                {
                                    _msgString = Language.GetString("#02040");
                                    ShowMessage(_msgString);
                                    _needSpecial = false;
                                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                                    ClearInput();
                                    return -1;
                                }

                                saleFlow.source_price = frm.ReturnNumber;
                                saleFlow.sale_price = frm.ReturnNumber;
                            }
                        }
                        else
                        {
                            FrmPriceInput frm = new FrmPriceInput(_msgString, Language.GetString("#0030"), saleFlow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));

                            _needSpecial = false;
                            DialogResult dr = frm.ShowDialog();

                            if (dr == DialogResult.OK)
                            {
                                if (frm.ReturnNumber > 9999999)
                                {
                                    _msgString = Language.GetString("#02040");
                                    ShowMessage(_msgString);
                                    _needSpecial = false;
                                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                                    ClearInput();
                                    return -1;
                                }

                                saleFlow.source_price = frm.ReturnNumber;
                                saleFlow.sale_price = frm.ReturnNumber;
                            }
                        }

                        if (saleFlow.sale_price <= 0)
                            saleFlow.sale_price = 0;

                        // A negative price was clamped to 0 just above, and vip_price is set to
                        // the same value so that member pricing starts from the entered price.
                        saleFlow.vip_price = saleFlow.sale_price;

                        //析取商品最低售价
                        decimal min_sale_price = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo,
                                                                                  saleFlow.item_no);
                        //判断是否低于最低售价
                        if (min_sale_price > 0 && min_sale_price > saleFlow.sale_price)
                        {
                            // Only a positive minimum price is enforced; for example a minimum of
                            // 5.00 with an entered 4.50 shows the message and returns -1, while a
                            // minimum of 0 allows any price.
                            _msgString = string.Format(Language.GetString("#0031"), saleFlow.item_no, min_sale_price);
                            ShowMessage(_msgString);
                            _needSpecial = false;
                            MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                            ClearInput();
                            return -1;
                        }
                        // A zero price passes only when IsSaleZeroPrice is on and the operator
                        // confirms; choosing Cancel, or IsSaleZeroPrice being off, clears the
                        // input and returns -1, the latter without a message.
                        if (saleFlow.sale_price == 0)
                        {
                            if (RetailGlobal.IsSaleZeroPrice)
                            {
                                _msgString = Language.GetString("#0032");
                                ShowMessage(_msgString);
                                _needSpecial = false;
                                if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2)
                                    == DialogResult.Cancel)
                                {
                                    ClearInput();
                                    return -1;
                                }
                            }
                            else
                            {
                                ClearInput();
                                return -1;
                            }
                        }
                    }

                    decSaleQnty = saleFlow.sale_price > 0 ? decInputMount / saleFlow.sale_price : 0;
                }

                // The barcode fields keep the parsed quantity, amount and type on the row so that
                // later steps can read what the code carried.
                saleFlow.sale_qnty = decSaleQnty;
                saleFlow.IsFreshItem = bFresh;
                saleFlow.BarcodeType = barcodeType;
                saleFlow.BarcodeQty = decSaleQnty;
                saleFlow.BarcodeAmt = decInputMount;
            }

            #region--取会员上次交易价格--
            // For a non-fresh sale entry with a member, a server connection and IsSumItem off, the
            // server's last price for this member and item is offered. Accepting stores it in
            // _lastVipPrice, which replaces sale_price near the end of this method and is then
            // reset; declining sets it to 0.
            if (bFresh == false && RetailGlobal.GetLastVipprice && RetailGlobal.IsConnectonServer && _vipSaleState && VipInfo != null && _posState == PosOpState.PLU && CurSaleWay == PosSaleWay.Sale && RetailGlobal.IsSumItem == false)
            {
                decimal _vipItemPrice = RetailGlobal.ServerBll.getLastVipprice(saleFlow.item_no, VipInfo.card_id);
                if (_vipItemPrice != 0)
                {
                    _needSpecial = false;
                    if (MessageBox.Show("当前商品上次该会员的交易价格为:" + _vipItemPrice.ToString("0.00") + ",是否取上次的会员交易价格？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        ClearInput();
                        saleFlow.Item_Get_Last_Price = true;
                        _lastVipPrice = _vipItemPrice;
                    }
                    else
                    {
                        _lastVipPrice = 0;
                    }
                }
            }
            #endregion
            // Display name for the ticket line, built by ItemNameFormat from the code and name.
            saleFlow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleFlow.item_no, saleFlow.item_name);

            // Stock is shown on the line only when stock is not strictly checked (no alert and
            // selling without stock allowed, or ChkStockQty off) and DisplayStockqty is on. The
            // stock comes from the server for the master item; for a different sub-item it is
            // multiplied by its master quantity, e.g. master stock 10 with factor 6 shows 60.
            if (RetailGlobal.IsNonStockAlert == false && RetailGlobal.IsNonStockSale == true || RetailGlobal.ChkStockQty == false)
            {
                if (RetailGlobal.DisplayStockqty == true)
                {
                    string mastercode = RetailGlobal.Bll.GetMasterItemNoForComb4(saleFlow.item_no);
                    Decimal tmpStockqty = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, mastercode);
                    if (mastercode != saleFlow.item_no)
                    {
                        Decimal tmpqty = RetailGlobal.Bll.GetMasterItemQtyForComb4(saleFlow.item_no);
                        tmpStockqty = tmpStockqty * tmpqty;
                    }
                    saleFlow.stock_num = (RetailGlobal.DisplayStockqty == false ? 0 : tmpStockqty);
                }
            }

            #endregion

            #region 取消上次交易操作

            // In cancel mode the entered item takes a line away instead of adding one. A weighed
            // item under continuous weighing loses its whole line, and after the operator confirms
            // the goods are off the scale, its weight and amount are taken from the running
            // totals; other items lose one unit, for example 3 becomes 2 and 1 removes the line.
            if (_isCancel)
            {
                // result ends as 1 when a matching line was handled and as 0 when the loop passed
                // over non-matching lines without a hit. The loop breaks right after a removal, so
                // the enumeration does not continue over the changed list.
                Decimal result = 1;
                decimal tmpDec = 0;
                foreach (EVMETOR.MODEL.t_rm_saleflow clsRlflow in _listSaleFlow)
                {
                    if (clsRlflow.item_no == saleFlow.item_no)
                    {
                        if (RetailGlobal.IsContinue == true && saleFlow.measure_type == "1")
                        {
                            #region 取消功能且是称重且商品为连续称重时
                            if (!clsRlflow.IsContiue)
                            {
                                _needSpecial = false;
                                if (MessageBox.Show("是否已取下秤上相应重量的商品", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    _totalWeight = _totalWeight - clsRlflow.sale_qnty;
                                    _totalAmt = _totalAmt - clsRlflow.sale_money;
                                }
                            }
                            _listSaleFlow.RemoveAt(_listSaleFlow.IndexOf(clsRlflow));
                            ResetSaleFlowId();
                            bindingSaleFlow.ResetBindings(false);
                            #endregion
                        }
                        else
                        {
                            if (clsRlflow.sale_qnty > 1)
                            {
                                clsRlflow.sale_qnty--;
                            }
                            else
                            {
                                _listSaleFlow.RemoveAt(_listSaleFlow.IndexOf(clsRlflow));
                                ResetSaleFlowId();
                                bindingSaleFlow.ResetBindings(false);
                            }
                        }

                        result = 1;
                        break;
                    }
                    result = 0;
                }

                // 取消不成功

                string _logDesc = "";
                if (result == 0)
                {
                    _logDesc = Language.GetString("#0197");
                }
                else
                {
                    // After a successful cancel the totals and line ids are refreshed and the
                    // ticket is saved, a new flow number is generated for the DEL operation log
                    // entry, and a system log line is written.
                    SetTotalAmt();
                    ResetSaleFlowId();
                    bindingSaleFlow.ResetBindings(false);

                    RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);

                    //为该交易流水生成一个新的号码
                    string strSheetNo = Gfunc.GetFlowNo(true);
                    //记录操作日志
                    RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                    {
                        sheetNo = strSheetNo,
                        operType = "DEL",
                        money = result * saleFlow.sale_price,
                        strMemo = "",
                        operId = RetailGlobal.CashierNo,
                        itemNo = strItemNo,
                        salePrice = saleFlow.sale_price,
                        isGenFlowNo = true
                    });

                    _logDesc = string.Format(Language.GetString("#0198"), tmpDec.ToString("#1.00"));
                    RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _logDesc, _logDesc, 1);
                }

                // Cancel mode stays on after this entry when IsDelItemType is on, so several items
                // can be taken off in turn; it ends anyway once the ticket has no lines. The
                // cancel path returns 0 whether or not a line was found.
                if (!RetailGlobal.IsDelItemType)
                {
                    _isCancel = false;
                }

                if (_listSaleFlow.Count <= 0)
                {
                    _isCancel = false;
                }

                ShowMessage(_logDesc);
                ClearInput();

                return 0;
            }

            #endregion

            // An empty sale flag is treated as "0" so that the flag comparisons below see a
            // defined value.
            if (string.IsNullOrEmpty(saleFlow.item_saleflag))
                saleFlow.item_saleflag = "0";

            #region --判断商品是否可以销售--

            // In sale mode, sale flags "1" and "2" and combination states "9" and "6" each block
            // the item with their own message, clear the input and return -1.
            if (CurSaleWay == PosSaleWay.Sale)
            {
                if (saleFlow.item_saleflag == "1")
                {
                    _msgString = string.Format(Language.GetString("#0028"), saleFlow.item_no);
                    ShowMessage(_msgString);
                    ClearInput();
                    return -1;
                }
                else if (saleFlow.item_saleflag == "2")
                {
                    _msgString = string.Format(Language.GetString("#00281"), saleFlow.item_no);
                    ShowMessage(_msgString);
                    ClearInput();
                    return -1;
                }
                else if (saleFlow.combine_sta == "9")
                {
                    _msgString = string.Format(Language.GetString("#00282"), saleFlow.item_no);
                    ShowMessage(_msgString);
                    ClearInput();
                    return -1;
                }
                else if (saleFlow.combine_sta == "6")
                {
                    _msgString = string.Format(Language.GetString("#00283"), saleFlow.item_no);
                    ShowMessage(_msgString);
                    ClearInput();
                    return -1;
                }
            }

            #endregion

            #region 过磅

            // Weighing applies to non-fresh weighed items in sale or return mode when the balance
            // shows weight. The reading comes from lblWeight, or from FrmGetWeight when
            // IsShowWeight is on, and the label prefix stored in Tag is removed before parsing it
            // as a decimal.
            if (bFresh == false)
            {
                if (saleFlow.measure_type == "1")
                {
                    if (_curSaleWay == PosSaleWay.Sale || _curSaleWay == PosSaleWay.Return)
                    {
                        if (eShop5POS.Commen.BalanceFatory.IsDisplayWgt)
                        {
                            bool bl = false;
                            string strR232 = lblWeight.Text;

                            if (RetailGlobal.IsShowWeight)
                            {
                                FrmGetWeight frmWeight = new FrmGetWeight(saleFlow);
                                _needSpecial = false;
                                frmWeight.ShowDialog();
                                strR232 = frmWeight.ItemWeight;
                                lblWeight.Text = string.Format("{0}{1}", lblWeight.Tag.ToString(), strR232);
                            }

                            string tmp = lblWeight.Tag.ToString();
                            decimal dtmp = SIString.TryDec(strR232.Replace(tmp, ""));
                            if (dtmp > 0)
                            {
                                bl = false;
                                // Under continuous weighing _totalWeight holds the last cumulative
                                // scale reading and the line gets only the difference: with 1.200
                                // stored and 1.950 on the scale the line weighs 0.750 and 1.950 is
                                // stored. An unchanged or lower reading is refused. _totalAmt and
                                // the money label are set to this piece's amount only.
                                if (RetailGlobal.IsContinue)
                                {
                                    //如果和上一次连续称重重量相同，则提示有问题.
                                    if (dtmp == _totalWeight)
                                    {
                                        _needSpecial = false;
                                        MessageBox.Show("请继续放置商品称重!", RetailGlobal.AppTitle);
                                        bl = true;
                                        if (saleFlow.IsJC)
                                        {
                                            isJCItemNo = true;//指定为精称
                                        }
                                    }
                                    else
                                    {
                                        if (_totalWeight > dtmp)
                                        {
                                            _needSpecial = false;
                                            MessageBox.Show("未取到重量!", RetailGlobal.AppTitle);
                                            bl = true;
                                            if (saleFlow.IsJC)
                                            {
                                                isJCItemNo = true;//指定为精称
                                            }
                                        }
                                        else
                                        {
                                            saleFlow.sale_qnty = dtmp - _totalWeight;
                                            _totalWeight = dtmp;
                                            _totalAmt = SIString.TryDec((saleFlow.sale_qnty * saleFlow.sale_price).ToString(RetailGlobal.PosSaleAmtPoint));
                                            lblMoney.Text = string.Format("{0}{1}", lblMoney.Tag.ToString(), _totalAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                                        }
                                    }
                                }
                                else
                                {
                                    // Without continuous weighing the reading itself is the
                                    // quantity, and the money label shows weight times price.
                                    saleFlow.sale_qnty = dtmp;
                                    lblMoney.Text = string.Format("{0}{1}", lblMoney.Tag.ToString(), (dtmp * saleFlow.sale_price).ToString(RetailGlobal.PosSaleAmtPoint));
                                }
                            }
                            else
                            {
                                // No weight on the scale refuses the entry like the
                                // continuous-weighing failures above; for an IsJC row isJCItemNo
                                // is set again so the next attempt keeps the JC marking.
                                _needSpecial = false;
                                MessageBox.Show("请放置商品称重!", RetailGlobal.AppTitle);
                                bl = true;
                                if (saleFlow.IsJC)
                                {
                                    isJCItemNo = true;//指定为精称
                                }
                            }
                            // Any weighing failure clears the input, asks for the item again and
                            // returns -1 before the row is added.
                            if (bl == true)
                            {
                                this.InputText = string.Empty;
                                ClearInput();
                                ShowMessage("请录入商品!");
                                return -1;
                            }
                        }
                    }
                }
            }

            #endregion

            #region --组合商品成份设置检查--

            // A combination item ("1") needs composition rows from GetListCombsplit. The message
            // box repeats while OK is pressed and closes on Cancel; the entry then returns -1.
            if (saleFlow.combine_sta.Equals("1"))
            {
                List<eShop5POS.MODEL.t_bd_item_combsplit> list = RetailGlobal.Bll.GetListCombsplit(saleFlow.item_no);
                if (list.Count <= 0)
                {
                    _needSpecial = false;
                    while (MessageBox.Show("商品[" + saleFlow.item_name + "]为未定义成份商品的捆绑商品,不能销售！\r\n注：后台的组合商品设置该商品！", RetailGlobal.AppTitle,
                                          MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                        ;
                    ClearInput();
                    return -1;
                }
            }

            // Automatically processed items ("P") need composition rows in the same way and are
            // refused with the same repeating message box when none exist.
            if (saleFlow.combine_sta.Equals("P"))
            {
                List<eShop5POS.MODEL.t_bd_item_combsplit> list = RetailGlobal.Bll.GetListCombsplit(saleFlow.item_no);
                if (list.Count <= 0)
                {
                    _needSpecial = false;
                    while (MessageBox.Show("商品[" + saleFlow.item_name + "]为未定义成份商品的自动加工商品,不能销售！\r\n注：后台的组合商品设置该商品！", RetailGlobal.AppTitle,
                                          MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                        ;
                    ClearInput();
                    return -1;
                }
            }
            //混售商品判断成分商品是否为空
            if (saleFlow.combine_sta.Equals("A"))
            {
                //混售价格是通过混售商品成分计算所得,所以混售商品成分不能为空
                List<MODEL.t_bd_item_element> lists = RetailGlobal.Bll.GetItemElements(RetailGlobal.BranchNo, saleFlow.item_no);
                // A mixed item ("A") needs element rows because, as the inline note says, its
                // price is computed from the elements; an item with no rows is refused.
                if (lists.Count <= 0)
                {
                    _needSpecial = false;
                    MessageBox.Show("商品[" + saleFlow.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！\r\n注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！", RetailGlobal.AppTitle,
                                      MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ClearInput();
                    return -1;
                }
                //判断成分数量比例是否都为空
                bool sta = true;
                // sta stays true unless some element has a positive item_qty, so a mixed item
                // whose element quantities are all empty or zero is refused as well.
                foreach (MODEL.t_bd_item_element element in lists)
                {
                    if (element.item_qty != null && element.item_qty > 0)
                    {
                        sta = false;
                        break;
                    }
                }
                if (sta)
                {
                    _needSpecial = false;
                    MessageBox.Show("商品[" + saleFlow.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！\r\n注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！", RetailGlobal.AppTitle,
                                      MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ClearInput();
                    return -1;
                }
            }
            #endregion

            #region --淘汰商品退货检查--

            // Returning an item with sale flag "2" is refused unless IsReturnWash is on.
            if (CurSaleWay == PosSaleWay.Return && !RetailGlobal.IsReturnWash && saleFlow.item_saleflag == "2")
            {

                ShowMessage("商品[" + saleFlow.item_name + "]为淘汰商品,不能退货！\r\n注：后台的销售设置可关闭本选项！");
                ClearInput();
                return -1;
            }

            #endregion

            #region 按照交易退货处理交易价格专用逻辑
            // Return against a sheet while inside sales: the original ticket lines in
            // _lstReturnFlow must be loaded; otherwise the source flow number is reported and -1
            // returned.
            if (CurSaleWay == PosSaleWay.Return && IsReturnBySheet == true && RetailGlobal.RetInSales == true)
            {
                if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
                {
                    ShowMessage(string.Format(Language.GetString("#0149"), ReturnSrcFlowNo));
                    return -1;
                }


                EVMETOR.MODEL.t_rm_saleflow retFlow = null;

                #region 根据原小票明细销售情况计算当前商品可退数量
                if (_listSaleFlow.Count > 0)
                {
                    //查询原小票该商品的销售记录
                    List<EVMETOR.MODEL.t_rm_saleflow> flows1 = new List<EVMETOR.MODEL.t_rm_saleflow>();
                    //直接使用_lstReturnFlow会修改原小票的退货数量，这里使用副本计算。
                    foreach (EVMETOR.MODEL.t_rm_saleflow clsTmp in _lstReturnFlow)
                    {
                        flows1.Add(clsTmp.Clone() as t_rm_saleflow);
                    }
                    // Original lines of the source ticket for this item, taken from the clones so
                    // that the quantities can be reduced safely below.
                    List<EVMETOR.MODEL.t_rm_saleflow> flows = flows1.FindAll(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleFlow.item_no);
                    //扣除原小票该商品的退货记录
                    foreach (EVMETOR.MODEL.t_rm_saleflow clsRlflow in _listSaleFlow)
                    {
                        // Each line already on the ticket reduces the first original line with the
                        // same item and price that still has quantity left. For example, an
                        // original line of 3 at 10.00 and two entered lines of 1 at 10.00 leave 1
                        // returnable.
                        foreach (EVMETOR.MODEL.t_rm_saleflow quater in flows)
                        {
                            if (quater.sale_price == clsRlflow.sale_price && clsRlflow.item_no == quater.item_no && quater.sale_qnty > 0)
                            {
                                quater.sale_qnty -= clsRlflow.sale_qnty;
                                break;
                            }
                        }
                    }

                    //剩余可退记录
                    List<t_rm_saleflow> reflows = flows.FindAll(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleFlow.item_no && a.sale_qnty > 0);

                    //只剩一笔可退
                    if (reflows.Count == 1)
                    {
                        // When one returnable original line is left with exactly one unit, the
                        // return price becomes that line's sale_money minus the money already
                        // entered for the item, each rounded to 0.01. For example 3 units sold for
                        // 10.00 at 3.33, two returned for 6.66, leave 3.34 as the price of the
                        // last unit.
                        if (reflows[0].sale_qnty == 1)
                        {
                            decimal count = 0;
                            //得到当前商品已退金额
                            foreach (t_rm_saleflow re in _listSaleFlow)
                            {
                                if (re.item_no == reflows[0].item_no)
                                {
                                    count += Convert.ToDecimal((re.sale_qnty * re.sale_price).ToString("0.00"));
                                }
                            }

                            retFlow = flows.Find(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleFlow.item_no && a.sale_qnty > 0);
                            if (Convert.ToDecimal(reflows[0].sale_money.ToString("0.00")) - count > 0)
                            {
                                retFlow.sale_price = reflows[0].sale_money - count;
                            }
                        }
                        else
                        {
                            retFlow = flows.Find(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleFlow.item_no && a.sale_qnty > 0);
                        }
                    }
                    else
                    {
                        retFlow = flows.Find(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleFlow.item_no && a.sale_qnty > 0);
                    }
                }
                else
                {
                    // On an empty ticket no reduction is needed and the first original line for
                    // the item is used directly.
                    retFlow = _lstReturnFlow.Find(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleFlow.item_no);
                }
                #endregion

                #region 处理寄存商品的可退数量
                // Deposited goods limit the return. sourceNum sums the original quantities of the
                // item; a deposit record whose limit_qty minus real_qty is at least sourceNum
                // blocks the return outright, and a smaller difference becomes cantReturnNum. With
                // 5 sold and 2 still deposited, at most 3 can be returned.
                if (retFlow != null)
                {
                    decimal returnNum = 0;//退货商品数量
                    decimal sourceNum = 0;//原销售商品数量
                    decimal cantReturnNum = 0;//已寄存不可退数量

                    //计算源小票的商品数量
                    foreach (var tmp in _lstReturnFlow)
                    {
                        // Uses source_qnty of the original lines, not the sale_qnty reduced in the
                        // clones above.
                        if (saleFlow.item_no == tmp.item_no)
                        {
                            sourceNum += tmp.source_qnty;
                        }
                    }
                    //取原小票的寄存商品
                    DataTable dt = RetailGlobal.ServerBll.GetYJCGoods(retFlow.flow_no);
                    // GetYJCGoods is read from the server for the original ticket number; a null
                    // or empty table means nothing is deposited and cantReturnNum stays 0.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr["item_no"].ToString().Trim() == retFlow.item_no
                                && Convert.ToDecimal(dr["limit_qty"]) - Convert.ToDecimal(dr["real_qty"]) >= sourceNum
                                )
                            {
                                _msgString = "商品【" + dr["item_no"].ToString() + "】已被寄存无法退货";
                                ShowMessage(_msgString);
                                ClearInput();
                                return -1;
                            }
                            if (dr["item_no"].ToString().Trim() == retFlow.item_no
                                && Convert.ToDecimal(dr["limit_qty"]) - Convert.ToDecimal(dr["real_qty"]) < sourceNum
                                )
                            {
                                cantReturnNum = Convert.ToDecimal(dr["limit_qty"]) - Convert.ToDecimal(dr["real_qty"]);
                            }
                        }
                    }

                    //计算当前已录入的退货数量
                    foreach (var tmp in _listSaleFlow)
                    {
                        // Sums what is already entered for the item; this entry's quantity is
                        // added next, and the total is compared with sourceNum minus
                        // cantReturnNum.
                        if (saleFlow.item_no == tmp.item_no)
                        {
                            returnNum += tmp.sale_qnty;
                        }
                    }

                    //加上本次退货数量
                    returnNum += saleFlow.sale_qnty;


                    //比较退货数量是否超出
                    if (returnNum > sourceNum - cantReturnNum)
                    {
                        // Over the limit the entry returns -1 with a message that depends on
                        // whether deposited goods reduced the limit.
                        if (cantReturnNum == 0)
                        {
                            ShowMessage(Language.GetString("#0148"));
                        }
                        else
                        {
                            ShowMessage(Language.GetString("退货数量不能大于原单已销售且未被寄存的数量!"));
                        }
                        return -1;
                    }

                    //退货时销售价格继承原小票，不会重新获取新价格
                    saleFlow.sale_price = Math.Round(retFlow.sale_price,
                                                     Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));

                    //重新赋值销售金额
                    saleFlow.sale_money = Math.Round(saleFlow.sale_price * saleFlow.sale_qnty,
                                                     Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    //记录会员卡号
                    saleFlow.card_id = retFlow.card_id;

                    //记录会员卡号
                    saleFlow.card_no = retFlow.card_no;

                    //记录导购号
                    saleFlow.sale_man = retFlow.sale_man;

                    //继承促销标志
                    saleFlow.spec_flag = retFlow.spec_flag;
                    // The return copies the original price (rounded to the digit count read from
                    // the second character of PosSalePrcPointF, so a format such as "F2" gives 2),
                    // the recomputed money, member card, salesperson and promotion fields.
                    // RetailGlobal.SaleMan is set as well, so the salesperson steps below start
                    // from the original salesperson.
                    saleFlow.spec_sheet_no = retFlow.spec_sheet_no;

                    //继承导购
                    RetailGlobal.SaleMan = retFlow.sale_man;
                }
                else
                {
                    // The item is not on the original ticket, so it cannot be returned against it.
                    _msgString = string.Format(Language.GetString("#0190"), ReturnSrcFlowNo);
                    ShowMessage(_msgString);
                    ClearInput();
                    return -1;
                }
                #endregion
            }

            //按原小票退货但不在销售中处理时，继承原小票售价
            if (CurSaleWay == PosSaleWay.Return && IsReturnBySheet == true && RetailGlobal.RetInSales == false)
            {
                // With RetInSales off, the price and other fields are still copied from the
                // original line, but no quantity or deposit checks run, and an item missing from
                // the original ticket keeps its current price.
                if (_lstReturnFlow != null && _lstReturnFlow.Count != 0)
                {
                    EVMETOR.MODEL.t_rm_saleflow retFlow =
                        _lstReturnFlow.Find(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleFlow.item_no);
                    if (retFlow != null)
                    {
                        saleFlow.sale_price = Math.Round(retFlow.sale_price,
                                                         Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        saleFlow.sale_money = Math.Round(saleFlow.sale_price * saleFlow.sale_qnty,
                                                         Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        //记录会员卡号
                        saleFlow.card_id = retFlow.card_id;

                        //记录会员卡号
                        saleFlow.card_no = retFlow.card_no;

                        //记录导购号
                        saleFlow.sale_man = retFlow.sale_man;

                        //继承促销标志
                        saleFlow.spec_flag = retFlow.spec_flag;
                        saleFlow.spec_sheet_no = retFlow.spec_sheet_no;
                        //继承导购
                        RetailGlobal.SaleMan = retFlow.sale_man;
                    }
                }
            }

            #endregion

            #region 请求输入售价

            //如果商品的销售价格没有被设置
            if (saleFlow.sale_price <= 0 && CurSaleWay == PosSaleWay.Return && IsReturnBySheet == false)
            {
                // A return that is not against a sheet and has no price asks for one; unlike the
                // sale branch below, no minimum-price or zero-price checks follow the prompt.
                _msgString = string.Format(Language.GetString("#0029"), saleFlow.item_name, saleFlow.item_no);

                if (!String.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                {
                    FrmHidePriceInput frm = new FrmHidePriceInput(_msgString, Language.GetString("#0030"), saleFlow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));

                    _needSpecial = false;
                    DialogResult dr = frm.ShowDialog();

                    if (dr == DialogResult.OK)
                    {
                        if (frm.ReturnNumber > 9999999)
                        {
                            _msgString = Language.GetString("#02040");
                            ShowMessage(_msgString);
                            _needSpecial = false;
                            MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                            ClearInput();
                            return -1;
                        }

                        saleFlow.source_price = frm.ReturnNumber;
                        saleFlow.sale_price = frm.ReturnNumber;
                    }
                }
                else
                {
                    FrmPriceInput frm = new FrmPriceInput(_msgString, Language.GetString("#0030"), saleFlow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));

                    _needSpecial = false;
                    DialogResult dr = frm.ShowDialog();

                    if (dr == DialogResult.OK)
                    {
                        if (frm.ReturnNumber > 9999999)
                        {
                            _msgString = Language.GetString("#02040");
                            ShowMessage(_msgString);
                            _needSpecial = false;
                            MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                            ClearInput();
                            return -1;
                        }

                        saleFlow.source_price = frm.ReturnNumber;
                        saleFlow.sale_price = frm.ReturnNumber;
                    }
                }
            }

            // A sale at zero or negative price gets the same prompt, clamp to 0, vip_price copy,
            // minimum-price check and zero-price confirmation as the fresh-code branch above.
            if (saleFlow.sale_price <= 0 && CurSaleWay == PosSaleWay.Sale)
            {
                _msgString = string.Format(Language.GetString("#0029"), saleFlow.item_name, saleFlow.item_no);

                if (!String.IsNullOrEmpty(RetailGlobal.PriceDiscount))
                {
                    FrmHidePriceInput frm = new FrmHidePriceInput(_msgString, Language.GetString("#0030"), saleFlow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));

                    _needSpecial = false;
                    DialogResult dr = frm.ShowDialog();

                    if (dr == DialogResult.OK)
                    {
                        if (frm.ReturnNumber > 9999999)
                        {
                            _msgString = Language.GetString("#02040");
                            ShowMessage(_msgString);
                            _needSpecial = false;
                            MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                            ClearInput();
                            return -1;
                        }

                        saleFlow.source_price = frm.ReturnNumber;
                        saleFlow.sale_price = frm.ReturnNumber;
                    }
                }
                else
                {
                    FrmPriceInput frm = new FrmPriceInput(_msgString, Language.GetString("#0030"), saleFlow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));

                    _needSpecial = false;
                    DialogResult dr = frm.ShowDialog();

                    if (dr == DialogResult.OK)
                    {
                        if (frm.ReturnNumber > 9999999)
                        {
                            _msgString = Language.GetString("#02040");
                            ShowMessage(_msgString);
                            _needSpecial = false;
                            MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                            ClearInput();
                            return -1;
                        }

                        saleFlow.source_price = frm.ReturnNumber;
                        saleFlow.sale_price = frm.ReturnNumber;
                    }
                }

                if (saleFlow.sale_price <= 0)
                    saleFlow.sale_price = 0;

                saleFlow.vip_price = saleFlow.sale_price;

                //析取商品最低售价
                decimal min_sale_price = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo,
                                                                          saleFlow.item_no);
                //判断是否低于最低售价
                if (min_sale_price > 0 && min_sale_price > saleFlow.sale_price)
                {
                    _msgString = string.Format(Language.GetString("#0031"), saleFlow.item_no, min_sale_price);
                    ShowMessage(_msgString);
                    _needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    ClearInput();
                    return -1;
                }
                if (saleFlow.sale_price == 0)
                {
                    if (RetailGlobal.IsSaleZeroPrice)
                    {
                        _msgString = Language.GetString("#0032");
                        ShowMessage(_msgString);
                        _needSpecial = false;
                        if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2)
                            == DialogResult.Cancel)
                        {
                            ClearInput();
                            return -1;
                        }
                    }
                    else
                    {
                        ClearInput();
                        return -1;
                    }
                }
            }


            #endregion

            #region --继承上次的导购--

            // When no salesperson is set (empty or "9999", the value this method stores for none
            // below) and IsPosLastSale is on, the salesperson of this cashier's last sale flow
            // from GetMaxSaleFlow is taken over.
            if (string.IsNullOrEmpty(RetailGlobal.SaleMan) || RetailGlobal.SaleMan == "9999")
                if (RetailGlobal.IsPosLastSale)
                {
                    DataTable dtLastSale = RetailGlobal.Bll.GetMaxSaleFlow(RetailGlobal.BranchNo,
                                                                           RetailGlobal.CashierNo);
                    if (dtLastSale != null && dtLastSale.Rows.Count > 0)
                    {
                        string mSalerMan = SIString.TryStr(dtLastSale.Rows[0]["sale_man"]);
                        if (!string.IsNullOrEmpty(mSalerMan))
                        {
                            RetailGlobal.SaleMan = mSalerMan;
                            SetSaleMan();
                            ClearInput();
                        }
                    }
                }

            #endregion

            #region--输入营业员--

            // With SalesCtrlDB on and still no salesperson, the first line of a ticket asks for
            // one through FrmInputSaler, and cancelling refuses the entry. Later lines reuse the
            // salesperson of the last ticket line unless SaleManMore is on. Returns against a
            // sheet skip this, because they inherited the original salesperson.
            if (string.IsNullOrEmpty(RetailGlobal.SaleMan) || RetailGlobal.SaleMan == "9999")
                if (RetailGlobal.SalesCtrlDB)
                {
                    if (!(CurSaleWay == PosSaleWay.Return && _IsReturnBySheet))//按原单退货时继承原单导购
                    {
                        if (_listSaleFlow.Count <= 0)
                        {
                            FrmInputSaler dlg =
                                new FrmInputSaler();
                            _needSpecial = false;
                            DialogResult dgrtmp = dlg.ShowDialog();

                            string strOut = dlg.SaleMan;
                            string strSaleName = dlg.SaleName;

                            if (dgrtmp == DialogResult.Cancel)
                            {
                                ShowMessage("取消输入营业员");
                                ClearInput();
                                return -1;
                            }

                            RetailGlobal.SaleMan = strOut;
                            SetSaleMan();

                            string _logDesc1 = Language.GetString("#0172") + "[" + strOut + "]" + strSaleName;
                            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _logDesc1, _logDesc1, 1);
                            ShowMessage(_logDesc1);
                            ClearInput();
                        }
                        else if (!RetailGlobal.SaleManMore)
                        {
                            EVMETOR.MODEL.t_rm_saleflow tmp = _listSaleFlow[_listSaleFlow.Count - 1] as t_rm_saleflow;
                            if (tmp != null && !string.IsNullOrEmpty(tmp.sale_man))
                            {
                                RetailGlobal.SaleMan = tmp.sale_man;
                            }
                        }
                    }
                }


            #endregion

            #region--餐饮点单--

            // With food ordering on and Foodsalestyle off, the first line of a ticket asks for the
            // table card, dining style and remark; cancelling clears these values and the card
            // label and returns -1.
            if (RetailGlobal.OpenFoodSale && !RetailGlobal.Foodsalestyle)
            {
                if (!(CurSaleWay == PosSaleWay.Return && _IsReturnBySheet))
                {
                    if (_listSaleFlow.Count <= 0)
                    {
                        FrmFoodSale frmFood = new FrmFoodSale();
                        _needSpecial = false;
                        DialogResult drFood = frmFood.ShowDialog();

                        if (drFood == DialogResult.Cancel)
                        {
                            FoodCardNo = "";
                            FoodStyle = "";
                            FoodMark = "";
                            lbFoodCard.Text = FoodCardNo;
                            ShowMessage("取消收银员点单");
                            return -1;
                        }

                        FoodCardNo = frmFood.FoodCardNo;
                        FoodStyle = frmFood.FoodStyle;
                        FoodMark = frmFood.FoodMark;
                        lbFoodCard.Text = FoodCardNo;

                        string foodMsg = "牌号:" + FoodCardNo + ",就餐方式:" + FoodStyle + (string.IsNullOrEmpty(FoodMark) ? "" : ",备注:" + FoodMark);
                        ShowMessage(foodMsg);
                    }
                }
            }

            #endregion

            #region--导购及会员信息写入--

            // An empty salesperson becomes "9999" before SetSaleMan displays it, so the row below
            // never gets an empty salesperson from this point.
            if (RetailGlobal.SaleMan == "")
            {
                RetailGlobal.SaleMan = "9999";
            }
            SetSaleMan();

            // Entries that are not returns against a sheet take the current salesperson and member
            // card; a return against a sheet keeps the values copied from the original line.
            if (!IsReturnBySheet)
            {
                saleFlow.sale_man = RetailGlobal.SaleMan;
                if (_vipInfo != null)
                {
                    saleFlow.card_id = _vipInfo.card_id;
                    saleFlow.card_no = _vipInfo.card_flowno;
                }
            }

            // A sale entered while the return-by-sheet flag is still on also takes the current
            // salesperson and member.
            if (_curSaleWay == PosSaleWay.Sale && _IsReturnBySheet)
            {
                saleFlow.sale_man = RetailGlobal.SaleMan;
                if (_vipInfo != null)
                {
                    saleFlow.card_id = _vipInfo.card_id;
                    saleFlow.card_no = _vipInfo.card_flowno;
                }
            }

            if (CurSaleWay == PosSaleWay.Return)
            {
                saleFlow.memo = _returnMemo;
            }

            #endregion

            #region--套餐明细及搭配商品--

            // A set-meal item (combination state "8") needs its detail lines from GetSuitItems;
            // failure refuses the entry.
            if (saleFlow.combine_sta == "8" && !GetSuitItems(saleFlow))
            {
                ShowMessage("获取套餐明细失败");
                return -1;
            }

            EVMETOR.MODEL.t_rm_saleflow saleMoreItem = null;
            if (CurSaleWay == PosSaleWay.Sale)
            {
                // In sale mode a matching item may be offered: when GetMatchItemInfo returns one
                // with ch_message "1", FrmShowItemMatch asks, and Yes loads it with quantity 1 as
                // an extra line to add after the main row.
                MODEL.t_bd_item_info matchItem = GetMatchItemInfo(saleFlow);
                if (matchItem != null && matchItem.ch_message == "1")
                {
                    using (FrmShowItemMatch frmMatch = new FrmShowItemMatch(saleFlow, matchItem))
                    {
                        if (frmMatch.ShowDialog() == DialogResult.Yes)
                        {
                            saleMoreItem = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, matchItem.item_no, 1, RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType, true);
                            if (saleMoreItem != null)
                            {
                                saleMoreItem.sell_way = Convert.ToChar(CurSaleWay);
                                saleMoreItem.oper_id = RetailGlobal.CashierNo;
                                saleMoreItem.oper_date = RetailGlobal.DefDateTime;
                                saleMoreItem.posid = RetailGlobal.PosId;
                                saleMoreItem.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleMoreItem.item_no, saleMoreItem.item_name);
                            }
                        }
                    }
                }
            }

            #endregion

            #region 各营销策略验证

            // decSumQnty totals the quantity of this item already on the ticket, counting lines
            // with a positive price and, in sale mode, lines with sell_way 'C'; the stock checks
            // below add the new quantity to it. Returns against a sheet and items whose SN serves
            // as their barcode skip this and the merge below.
            if (IsReturnBySheet == false && ItemSnBLL.IsItemSnFlagAsPLU(saleFlow) == false)//以SN号为条码的商品不能积累数量
            {
                foreach (EVMETOR.MODEL.t_rm_saleflow cr in _listSaleFlow)
                {
                    if (cr.item_no == saleFlow.item_no)
                    {
                        if (cr.sale_price > 0 || (CurSaleWay == PosSaleWay.Sale && cr.sell_way == 'C'))
                        {
                            decSumQnty += cr.sale_qnty;
                        }
                    }
                }

                //将该商品累积进行合并
                if (RetailGlobal.IsSumItem && RetailGlobal.IsPrintAtOnce == false && bindingSaleFlow.Count > 0)
                {

                    #region 处理有不能合计的参数的比较判断
                    // Merging into an existing line needs IsSumItem on, immediate printing off and
                    // a non-empty ticket; a weighed item is merged only when IsNoAddWeight is on.
                    if (RetailGlobal.IsNoAddWeight && saleFlow.measure_type == "1" || saleFlow.measure_type != "1")
                    {
                        foreach (EVMETOR.MODEL.t_rm_saleflow clsold in _listSaleFlow)
                        {
                            bool sumStatus = true;

                            bool isSpecial = false;

                            // For each existing line, sumStatus decides whether the new row may
                            // join it. Without a member or with an empty card id, the prices must
                            // be equal; with a member, the member price of the new row is computed
                            // first and compared.
                            if (RetailGlobal.IsSumItem)
                            {
                                if (_vipInfo != null)
                                {
                                    if (_vipInfo.card_id != "")
                                    {
                                        decimal vipSale = 0; //会员商品价格
                                        decimal vipSalePrice = 0;//会员价格
                                        bool isVipPriceSale = false; //是否按会员价成交

                                        // Member sale way "1" uses the price list chosen by
                                        // price_type, falling back to vip_price and then
                                        // sale_price when that price is zero or below; way "2"
                                        // multiplies that price by the class discount from
                                        // GetClsDiscount; other ways apply the class discount to
                                        // source_price, e.g. 20.00 times 0.9 gives 18.00.
                                        if (_vipInfo.sale_way == "1")
                                        {
                                            if (saleFlow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                            {
                                                #region 按会员类型获取会员价
                                                switch (VipInfo.price_type)
                                                {
                                                    case "0": vipSalePrice = saleFlow.vip_price; break;
                                                    case "1": vipSalePrice = saleFlow.vip_price; break;
                                                    case "2": vipSalePrice = saleFlow.vip_price2; break;
                                                    case "3": vipSalePrice = saleFlow.vip_price3; break;
                                                    case "4": vipSalePrice = saleFlow.vip_price4; break;
                                                    case "5": vipSalePrice = saleFlow.vip_price5; break;
                                                    default: vipSalePrice = saleFlow.vip_price; break;
                                                }

                                                if (vipSalePrice <= 0)
                                                {
                                                    if (saleFlow.vip_price <= 0)
                                                        vipSalePrice = saleFlow.sale_price;
                                                    else
                                                        vipSalePrice = saleFlow.vip_price;
                                                }

                                                vipSale = vipSalePrice;
                                                isVipPriceSale = true;
                                                #endregion
                                            }
                                        }
                                        else if (_vipInfo.sale_way == "2")
                                        {
                                            if (saleFlow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                            {
                                                var tmp = GetClsDiscount(_vipInfo.discount, saleFlow.item_clsno);

                                                #region 按会员类型获取会员价
                                                switch (VipInfo.price_type)
                                                {
                                                    case "0": vipSalePrice = saleFlow.vip_price; break;
                                                    case "1": vipSalePrice = saleFlow.vip_price; break;
                                                    case "2": vipSalePrice = saleFlow.vip_price2; break;
                                                    case "3": vipSalePrice = saleFlow.vip_price3; break;
                                                    case "4": vipSalePrice = saleFlow.vip_price4; break;
                                                    case "5": vipSalePrice = saleFlow.vip_price5; break;
                                                    default: vipSalePrice = saleFlow.vip_price; break;
                                                }

                                                if (vipSalePrice <= 0)
                                                {
                                                    if (saleFlow.vip_price <= 0)
                                                        vipSalePrice = saleFlow.sale_price;
                                                    else
                                                        vipSalePrice = saleFlow.vip_price;
                                                }

                                                vipSale = vipSalePrice * tmp;
                                                isVipPriceSale = true;
                                                #endregion
                                            }
                                        }
                                        else
                                        {
                                            if (saleFlow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                            {
                                                var tmp = GetClsDiscount(_vipInfo.discount, saleFlow.item_clsno);
                                                vipSale = saleFlow.source_price * tmp;
                                                isVipPriceSale = true;
                                            }
                                        }

                                        //是否为会员日折扣
                                        if (saleFlow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                        {
                                            // Member-day settings have three "/"-separated parts:
                                            // enabled flag "1", period "1" for weekly or "2" for
                                            // monthly, and the day value. Weekly compares the day
                                            // with SIString.ConvertDayOfWeek of today; monthly
                                            // looks for today's two-digit day in a "|" list, so
                                            // "05|20" matches the 5th and the 20th.
                                            var PosVipDateDiscount = RetailGlobal.Vipday_discount.Split('/');
                                            if (PosVipDateDiscount.Length > 0 &&
                                                PosVipDateDiscount[0].ToString() == "1" &&
                                                PosVipDateDiscount.Length == 3)
                                            {
                                                //每周
                                                if (PosVipDateDiscount[1] == "1")
                                                {
                                                    // The card type must be in Vipday_cardtype or the
                                                    // setting must be "ALL". Appending "|" to both sides
                                                    // lets "01|02" become "01|02|" and match card type
                                                    // "02" as "02|".
                                                    if (PosVipDateDiscount[2] == SIString.ConvertDayOfWeek(DateTime.Now.DayOfWeek) &&
                                                        (RetailGlobal.Vipday_cardtype == "ALL" ||
                                                        (RetailGlobal.Vipday_cardtype + "|").Contains(_vipInfo.card_type + "|")))
                                                    {
                                                        // The member-day rate comes from the item class;
                                                        // with VipdayItemDiscount on it comes from the item
                                                        // instead, but only for branches listed in
                                                        // PosVipdayBranch, and -1 elsewhere switches the
                                                        // member-day price off.
                                                        decimal vipItemDct = GetVipClsDiscount(-1, saleFlow.item_clsno);
                                                        if (RetailGlobal.VipdayItemDiscount)
                                                        {
                                                            string[] PosBranch = RetailGlobal.PosVipdayBranch.Split('|');
                                                            if (PosBranch.Contains(RetailGlobal.BranchNo))
                                                            {
                                                                vipItemDct = GetVipItemDiscount(-1, saleFlow.item_no);
                                                            }
                                                            else
                                                            {
                                                                vipItemDct = -1;
                                                            }
                                                        }

                                                        // The member-day price replaces the member price
                                                        // only when it is positive and lower; for example
                                                        // source 10.00 at 0.8 gives 8.00, which replaces a
                                                        // member price of 9.00.
                                                        if (vipItemDct != -1 && vipSale > saleFlow.source_price * vipItemDct && saleFlow.source_price * vipItemDct > 0)
                                                        {
                                                            vipSale = saleFlow.source_price * vipItemDct;
                                                            isVipPriceSale = true;
                                                        }
                                                    }
                                                }
                                                //每月
                                                else if (PosVipDateDiscount[1] == "2")
                                                {
                                                    string tempPos = PosVipDateDiscount[2] + "|";
                                                    if (tempPos.Contains(System.DateTime.Now.Day.ToString().PadLeft(2, '0') + "|"))
                                                    {
                                                        if (RetailGlobal.Vipday_cardtype == "ALL" ||
                                                        (RetailGlobal.Vipday_cardtype + "|").Contains(_vipInfo.card_type + "|"))
                                                        {
                                                            decimal vipItemDct = GetVipClsDiscount(-1, saleFlow.item_clsno);
                                                            if (RetailGlobal.VipdayItemDiscount)
                                                            {
                                                                string[] PosBranch = RetailGlobal.PosVipdayBranch.Split('|');
                                                                if (PosBranch.Contains(RetailGlobal.BranchNo))
                                                                {
                                                                    vipItemDct = GetVipItemDiscount(-1, saleFlow.item_no);
                                                                }
                                                                else
                                                                {
                                                                    vipItemDct = -1;
                                                                }
                                                            }

                                                            if (vipItemDct != -1 && vipSale > saleFlow.source_price * vipItemDct &&
                                                saleFlow.source_price * vipItemDct > 0)
                                                            {
                                                                vipSale = saleFlow.source_price * vipItemDct;
                                                                isVipPriceSale = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (isVipPriceSale)
                                        {
                                            // A member price below the sale price prevents merging
                                            // with a line at a different price; a member price
                                            // equal to the sale price marks isSpecial, which keeps
                                            // the row from joining a line with sell_way 'C'.
                                            if (vipSale < saleFlow.sale_price)
                                            {
                                                //会员价小于销售价，但与之前商品价格不一样则不合并
                                                if (vipSale != clsold.sale_price)
                                                {
                                                    sumStatus = false;
                                                }
                                            }
                                            else if (vipSale == saleFlow.sale_price)
                                            {
                                                isSpecial = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (clsold.sale_price != saleFlow.sale_price)
                                        {
                                            sumStatus = false;
                                        }
                                    }
                                }
                                else
                                {
                                    if (clsold.sale_price != saleFlow.sale_price)
                                    {
                                        sumStatus = false;
                                    }
                                }
                            }

                            if (clsold.item_no == saleFlow.item_no)
                            {
                                if (sumStatus && clsold.item_barcode.ToString().Trim() == saleFlow.item_barcode.ToString().Trim()) //价格相同且批次相同
                                {
                                    if ((isSpecial == true && clsold.sell_way == 'C') == false) //是会员价同价格，但是赠品时，不能合计
                                    {
                                        //该参数是用于多件商品进行合并
                                        _inputText = (clsold.sale_qnty + 1).ToString();
                                        // A merge sets _inputText to the new total quantity and
                                        // lets FunKeyNum apply it to the existing line: normally
                                        // one more unit (2 becomes 3); a fresh amount code adds
                                        // amount divided by price (price 0 forced to 1); a fresh
                                        // weight code adds the parsed quantity.
                                        if (bFresh == true && RetailGlobal.IsPluBarWght == false) //生鲜、非称重 --# 2522
                                        {
                                            //避免除 0 而崩溃
                                            if (saleFlow.sale_price == 0)
                                                saleFlow.sale_price = 1;

                                            _inputText = (clsold.sale_qnty + decInputMount / saleFlow.sale_price).ToString();
                                        }
                                        else if (bFresh == true && RetailGlobal.IsPluBarWght == true)//生鲜、称重 --# 2522
                                        {
                                            _inputText = (clsold.sale_qnty + saleFlow.sale_qnty).ToString();
                                        }

                                        //累计并进行处理库存数量逻辑
                                        FunKeyNum(clsold, true);

                                        // The merge path reports the new quantity and returns 0
                                        // here, so none of the add, printing or saving steps below
                                        // run for a merged entry.
                                        _msgString = "交易商品<" + clsold.item_no + ">数量为<" + clsold.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint) + ">";
                                        ShowMessage(_msgString);

                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }


            // Non-fresh rows check stock when stock alerts are on or selling without stock is off;
            // batch items skip this because their batch stock was checked above. The check sees
            // the quantity already on the ticket plus this row.
            if (bFresh == false)
            {

                //判断超量问题
                if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                {
                    if (saleFlow.stock_type != "P" && !CheckItemStockQtyKeyNum(decSumQnty, saleFlow, saleFlow.sale_qnty))
                    {
                        return -1;
                    }
                }

                // source_money is the row at its original price, rounded to the amount decimals
                // read from PosSaleAmtPointF.
                saleFlow.source_money = Math.Round(saleFlow.sale_qnty * saleFlow.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                // The new row takes the next flow id before it is added; its set-meal detail lines
                // record this id as parent_flowid.
                saleFlow.flow_id = bindingSaleFlow.Count + 1;

                //商品SN号
                DialogResult dr = ItemSnBLL.SnDialogByPLU(this, saleFlow);
                // The SN dialog may ask for a serial number; No refuses the entry before anything
                // is added.
                if (dr == DialogResult.OK)
                {
                    saleFlow.Item_Sn_No = saleFlow.Item_Sn_No;
                }
                else if (dr == DialogResult.No)
                {
                    return -1;
                }

                bindingSaleFlow.Add(saleFlow);

                #region 套餐商品行增加

                // Set-meal details are added right after the main row with suit_flag "N", the main
                // item code as suit_item_no and the main row's IsJC marking.
                if (saleFlow.suit_flag == "Y" && saleFlow.suit_items != null && saleFlow.suit_items.Count > 0)
                {
                    foreach (var item in saleFlow.suit_items)
                    {
                        item.suit_flag = "N";
                        item.suit_item_no = saleFlow.item_no;
                        item.IsJC = saleFlow.IsJC;
                        item.parent_flowid = saleFlow.flow_id;
                        bindingSaleFlow.Add(item);
                        item.flow_id = bindingSaleFlow.Count + 1;
                    }
                }

                #endregion

                // The accepted matching item goes in after the set-meal details, and MoveLast
                // selects the last added line.
                if (saleMoreItem != null)
                {
                    bindingSaleFlow.Add(saleMoreItem);
                    saleMoreItem.flow_id = bindingSaleFlow.Count + 1;
                }

                bindingSaleFlow.MoveLast();

                //退货时计算促销
                if (CurSaleWay == PosSaleWay.Return && RetailGlobal.PosPromotionGoods)
                {
                    // For returns with PosPromotionGoods on, promotions are recalculated against
                    // the original ticket. The card type comes from the active member, or from the
                    // MemberKeZhi level when no member is active and its discountflag is not "1".
                    string sCradType = "";
                    if (_vipSaleState)
                        sCradType = VipInfo.card_type;

                    if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                        sCradType = MemberKeZhi.levelCode;

                    PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow, (_vipSaleState && VipInfo != null || !_vipSaleState && MemberKeZhi != null), sCradType, _vipInfo, VipTypeClsDiscount);
                }

                // Sales, and returns with IsPosRetPlan on, go through SaleQtyAddInPLU. Other
                // returns are priced here from the member held in VipInfo or MemberKeZhi, using
                // the same price-type, discount and member-day rules as the merge check above.
                if (CurSaleWay == PosSaleWay.Sale || RetailGlobal.IsPosRetPlan && CurSaleWay == PosSaleWay.Return)
                {
                    SaleQtyAddInPLU(_listSaleFlow, saleFlow, 1, null);
                }
                else
                {
                    #region 退货时按会员价计算
                    if (_vipSaleState && VipInfo != null || !_vipSaleState && MemberKeZhi != null)
                    {
                        decimal retVipSale = 0;
                        decimal retVipSalePrice = 0;
                        bool retIsVipPriceSale = false;
                        // Price type, sale way and discount are read from VipInfo when a member is
                        // active and from MemberKeZhi otherwise.
                        string retPriceType = _vipSaleState ? VipInfo.price_type : MemberKeZhi.price_type.ToString();
                        string retSaleWay = _vipSaleState ? VipInfo.sale_way : MemberKeZhi.sale_way;

                        if (retSaleWay == "1")
                        {
                            if (saleFlow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                switch (retPriceType)
                                {
                                    case "0": retVipSalePrice = saleFlow.vip_price; break;
                                    case "1": retVipSalePrice = saleFlow.vip_price; break;
                                    case "2": retVipSalePrice = saleFlow.vip_price2; break;
                                    case "3": retVipSalePrice = saleFlow.vip_price3; break;
                                    case "4": retVipSalePrice = saleFlow.vip_price4; break;
                                    case "5": retVipSalePrice = saleFlow.vip_price5; break;
                                    default: retVipSalePrice = saleFlow.vip_price; break;
                                }

                                if (retVipSalePrice <= 0)
                                {
                                    if (saleFlow.vip_price <= 0)
                                        retVipSalePrice = saleFlow.sale_price;
                                    else
                                        retVipSalePrice = saleFlow.vip_price;
                                }

                                retVipSale = retVipSalePrice;
                                retIsVipPriceSale = true;
                            }
                        }
                        else if (retSaleWay == "2")
                        {
                            if (saleFlow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                decimal retDiscount = _vipSaleState ? _vipInfo.discount : MemberKeZhi.PriceDiscount;
                                decimal retClsDiscount = GetClsDiscount(retDiscount, saleFlow.item_clsno);

                                switch (retPriceType)
                                {
                                    case "0": retVipSalePrice = saleFlow.vip_price; break;
                                    case "1": retVipSalePrice = saleFlow.vip_price; break;
                                    case "2": retVipSalePrice = saleFlow.vip_price2; break;
                                    case "3": retVipSalePrice = saleFlow.vip_price3; break;
                                    case "4": retVipSalePrice = saleFlow.vip_price4; break;
                                    case "5": retVipSalePrice = saleFlow.vip_price5; break;
                                    default: retVipSalePrice = saleFlow.vip_price; break;
                                }

                                if (retVipSalePrice <= 0)
                                {
                                    if (saleFlow.vip_price <= 0)
                                        retVipSalePrice = saleFlow.sale_price;
                                    else
                                        retVipSalePrice = saleFlow.vip_price;
                                }

                                retVipSale = retVipSalePrice * retClsDiscount;
                                retIsVipPriceSale = true;
                            }
                        }
                        else if (saleFlow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                        {
                            decimal retDiscount = _vipSaleState ? _vipInfo.discount : MemberKeZhi.PriceDiscount;
                            decimal retClsDiscount = GetClsDiscount(retDiscount, saleFlow.item_clsno);
                            retVipSale = saleFlow.source_price * retClsDiscount;
                            retIsVipPriceSale = true;
                        }

                        //是否为会员日折扣
                        bool retIsVipDay = false;
                        if (saleFlow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                        {
                            var PosVipDateDiscount = RetailGlobal.Vipday_discount.Split('/');
                            if (PosVipDateDiscount.Length > 0 &&
                                PosVipDateDiscount[0].ToString() == "1" &&
                                PosVipDateDiscount.Length == 3)
                            {
                                //每周
                                if (PosVipDateDiscount[1] == "1")
                                {
                                    if (PosVipDateDiscount[2] == SIString.ConvertDayOfWeek(DateTime.Now.DayOfWeek) &&
                                        (RetailGlobal.Vipday_cardtype == "ALL" ||
                                        (RetailGlobal.Vipday_cardtype + "|").Contains((_vipSaleState ? _vipInfo.card_type : MemberKeZhi.levelCode) + "|")))
                                    {
                                        decimal vipItemDct = GetVipClsDiscount(-1, saleFlow.item_clsno);
                                        if (RetailGlobal.VipdayItemDiscount)
                                        {
                                            string[] PosBranch = RetailGlobal.PosVipdayBranch.Split('|');
                                            if (PosBranch.Contains(RetailGlobal.BranchNo))
                                            {
                                                vipItemDct = GetVipItemDiscount(-1, saleFlow.item_no);
                                            }
                                            else
                                            {
                                                vipItemDct = -1;
                                            }
                                        }

                                        if (vipItemDct != -1 && retVipSale > saleFlow.source_price * vipItemDct && saleFlow.source_price * vipItemDct > 0)
                                        {
                                            retVipSale = saleFlow.source_price * vipItemDct;
                                            retIsVipPriceSale = true;
                                            retIsVipDay = true;
                                        }
                                    }
                                }
                                //每月
                                else if (PosVipDateDiscount[1] == "2")
                                {
                                    string tempPos = PosVipDateDiscount[2] + "|";
                                    if (tempPos.Contains(System.DateTime.Now.Day.ToString().PadLeft(2, '0') + "|"))
                                    {
                                        if (RetailGlobal.Vipday_cardtype == "ALL" ||
                                        (RetailGlobal.Vipday_cardtype + "|").Contains((_vipSaleState ? _vipInfo.card_type : MemberKeZhi.levelCode) + "|"))
                                        {
                                            decimal vipItemDct = GetVipClsDiscount(-1, saleFlow.item_clsno);
                                            if (RetailGlobal.VipdayItemDiscount)
                                            {
                                                string[] PosBranch = RetailGlobal.PosVipdayBranch.Split('|');
                                                if (PosBranch.Contains(RetailGlobal.BranchNo))
                                                {
                                                    vipItemDct = GetVipItemDiscount(-1, saleFlow.item_no);
                                                }
                                                else
                                                {
                                                    vipItemDct = -1;
                                                }
                                            }

                                            if (vipItemDct != -1 && retVipSale > saleFlow.source_price * vipItemDct && saleFlow.source_price * vipItemDct > 0)
                                            {
                                                retVipSale = saleFlow.source_price * vipItemDct;
                                                retIsVipPriceSale = true;
                                                retIsVipDay = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // A lower member price replaces sale_price and marks the row "pv", or "vd"
                        // when the member-day rate produced it, with IsVipSale set and an empty
                        // CurPlan. Money is then recomputed from the quantity without rounding.
                        if (retIsVipPriceSale && retVipSale < saleFlow.sale_price)
                        {
                            saleFlow.spec_flag = "pv";
                            if (retIsVipDay)
                            {
                                saleFlow.spec_flag = "vd";
                            }
                            saleFlow.sale_price = retVipSale;
                            saleFlow.IsVipSale = true;
                            saleFlow.CurPlan = new EVMETOR.MODEL.t_rm_plan_master_extend();
                        }

                        saleFlow.sale_money = saleFlow.sale_qnty * saleFlow.sale_price;
                        saleFlow.source_money = saleFlow.source_price * saleFlow.sale_qnty;
                    }
                    #endregion

                    // A tend return takes the stored-value price found at the start of the entry.
                    if (CurSaleWay == PosSaleWay.Return && IsTendReturnState)
                    {
                        saleFlow.sale_price = decTendPrice;
                    }
                }

                if (CurSaleWay == PosSaleWay.Return && RetailGlobal.PosPromotionGoods)
                {
                    string sCradType = "";
                    if (_vipSaleState)
                        sCradType = VipInfo.card_type;

                    if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                        sCradType = MemberKeZhi.levelCode;

                    PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow, (_vipSaleState && VipInfo != null || !_vipSaleState && MemberKeZhi != null), sCradType, _vipInfo, VipTypeClsDiscount);
                }
            }
            else
            {
                // Fresh rows skip the stock and merge steps of the non-fresh path: after the SN
                // dialog they are added with their set-meal details and matching item and go
                // straight to SaleQtyAddInPLU.
                DialogResult dr = ItemSnBLL.SnDialogByPLU(this, saleFlow);
                if (dr == DialogResult.OK)
                {
                    saleFlow.Item_Sn_No = saleFlow.Item_Sn_No;
                }
                else if (dr == DialogResult.No)
                {
                    return -1;
                }

                bindingSaleFlow.Add(saleFlow);

                #region 套餐商品行增加

                if (saleFlow.suit_flag == "Y" && saleFlow.suit_items != null && saleFlow.suit_items.Count > 0)
                {
                    foreach (var item in saleFlow.suit_items)
                    {
                        item.suit_flag = "N";
                        item.suit_item_no = saleFlow.item_no;
                        item.parent_flowid = saleFlow.flow_id;
                        bindingSaleFlow.Add(item);
                        item.flow_id = bindingSaleFlow.Count + 1;
                    }
                }

                #endregion

                if (saleMoreItem != null)
                {
                    bindingSaleFlow.Add(saleMoreItem);
                    saleMoreItem.flow_id = bindingSaleFlow.Count + 1;
                }
                bindingSaleFlow.MoveLast();

                SaleQtyAddInPLU(_listSaleFlow, saleFlow, 1, null);
            }
            #endregion

            #region 销售或退货模式下，一些附加功能

            if (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return)
            {
                #region 生鲜商品条码参数合法判断，生鲜商品的计量模式不能为普通计量
                // A fresh code on an item with ordinary measure type "0" is refused after the add:
                // the row is removed again and the totals are recomputed before -1 is returned.
                if (bFresh == true)
                {
                    if (saleFlow.measure_type == "0")
                    {
                        _msgString = string.Format(Language.GetString("#0027"), saleFlow.item_no);
                        ShowMessage(_msgString);
                        _needSpecial = false;
                        MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                        ClearInput();
                        bindingSaleFlow.Remove(saleFlow);
                        bindingSaleFlow.MoveLast();
                        SetTotalAmt();
                        return -1;
                    }


                    saleFlow.item_flag = "1";
                }
                #endregion

                #region --18位生鲜条码--
                // For 18-character fresh codes, amount and weight are both read from the code.
                // Price is derived from them, e.g. 25.60 / 3.200 = 8.00. A member price line
                // ("pv") or a zero quantity (a zero-price item) keeps its price.
                if (bFresh == true && _inputText.Length == 18)
                {
                    // Both the amount and the price are rounded to the decimals of their own
                    // format strings.
                    if (saleFlow.spec_flag != "pv" && decSaleQnty != 0)
                    {
                        saleFlow.sale_money = Math.Round(decInputMount,
                                                         Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        saleFlow.sale_price = Math.Round(decInputMount / decSaleQnty,
                                                         Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    }

                    // With IsBarcodePrice on, the price derived from the code must lie strictly
                    // between source_price divided by NumBarcode and source_price multiplied by
                    // it; with 3 and a source price of 9.00 that is 3.00 to 27.00. A price outside
                    // asks for confirmation, is written to the error log, and No removes the row
                    // again.
                    if (RetailGlobal.IsBarcodePrice)
                    {
                        int strSpan = SIString.TryInt(RetailGlobal.NumBarcode);
                        if (saleFlow.sale_price <= (saleFlow.source_price / strSpan) //扫码反算小于原单价
                            || saleFlow.sale_price >= (saleFlow.source_price * strSpan))  //扫码反算大于原单价
                        {
                            string msgDesc = string.Format("商品[{0}]解析的价格为{1}与原价{2}相差过大,是否继续？", saleFlow.item_no, Math.Round(saleFlow.sale_price, 2), Math.Round(saleFlow.source_price, 2));
                            if (bFresh)
                            {
                                Gfunc.WriteErrorLog("商品：" + strItemNo + " ， 条码为：" + _inputText + " ， 解析出来的价格为" + saleFlow.sale_price);
                            }
                            _msgString = msgDesc;
                            ShowMessage(_msgString);
                            _needSpecial = false;
                            DialogResult dr = MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                            if (dr == DialogResult.No)
                            {
                                ClearInput();
                                bindingSaleFlow.Remove(saleFlow);
                                bindingSaleFlow.MoveLast();
                                SetTotalAmt();
                                return -1;
                            }
                        }
                    }

                    //判断超量问题
                    if (!CheckItemStockQtyKeyNum(decSumQnty, saleFlow, saleFlow.sale_qnty))
                    {
                        // The stock check of 18-character fresh codes runs after the row is added,
                        // so a refusal removes it again and recomputes the totals.
                        bindingSaleFlow.Remove(saleFlow);
                        bindingSaleFlow.MoveLast();
                        SetTotalAmt();
                        return -1;
                    }
                }
                #endregion

                #region 生鲜商品的金额处理
                // Fresh money is quantity times price, with price 0 forced to 1 to avoid a zero
                // result downstream. In amount mode source_money uses source_price; in weight mode
                // it uses sale_price. flow_id becomes the ticket count, the position of the row
                // just added.
                if (bFresh == true && RetailGlobal.IsPluBarWght == false)
                {
                    //避免除 0 而崩溃
                    if (saleFlow.sale_price == 0)
                        saleFlow.sale_price = 1;

                    saleFlow.sale_money = Math.Round(saleFlow.sale_qnty * saleFlow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    saleFlow.source_money = Math.Round(saleFlow.sale_qnty * saleFlow.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                    saleFlow.flow_id = bindingSaleFlow.Count;
                }
                else if (bFresh == true && RetailGlobal.IsPluBarWght == true)
                {
                    //避免除 0 而崩溃
                    if (saleFlow.sale_price == 0)
                        saleFlow.sale_price = 1;

                    saleFlow.sale_money = Math.Round(saleFlow.sale_qnty * saleFlow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    saleFlow.source_money = Math.Round(saleFlow.sale_qnty * saleFlow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                    saleFlow.flow_id = bindingSaleFlow.Count;
                }
                #endregion

                #region--根据实际的需求修正商品金额--

                // With IsWeightXSW on, fresh money is rounded to WeightXSW decimals away from
                // zero, e.g. 12.345 to 12.35 with 2; for C_Money codes the value is recomputed
                // from quantity times price first.
                if (bFresh && RetailGlobal.IsWeightXSW)
                {
                    decimal mSourceMoney = Math.Round(saleFlow.sale_money, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                    if (saleFlow.BarcodeType == EVMETOR.MODEL.EnumBarcodeType.C_Money)
                        mSourceMoney = Math.Round(saleFlow.sale_qnty * saleFlow.sale_price, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);

                    saleFlow.sale_money = mSourceMoney;
                    saleFlow.source_money = mSourceMoney;
                }

                #endregion

                // The accepted last member price replaces the row price after the money steps
                // above and is reset, so it applies to this entry alone.
                if (_lastVipPrice != 0)
                {
                    saleFlow.sale_price = _lastVipPrice;
                    _lastVipPrice = 0;
                }
            }

            #endregion

            #region 副屏显示
            if (RetailGlobal.IsDoubleModule && ViceManager.GetViceManager().IsOn)
            {
                SendSellDataToViceOrEndSell();
            }
            #endregion

            #region ACSSY 秤价格显示
            // For an ACSSY balance the current line is sent to the scale with the balance's
            // SendData through ShowPriceVIVA.
            if (BalanceFatory.Balance == BalanceType.ACSSY)
            {
                EVMETOR.MODEL.t_rm_saleflow bSaleFlow = bindingSaleFlow.Current as EVMETOR.MODEL.t_rm_saleflow;
                PosBll bas = new PosBll();
                BalanceBase baseBalance = BalanceFatory.GetBll(BalanceFatory.Balance);
                ACSSY aCSSY = (ACSSY)baseBalance;

                /*发送数据*/
                bas.ShowPriceVIVA(bSaleFlow, aCSSY.SendData);
            } 
            #endregion

            #region 销售后直接打印

            // With immediate printing, the title (when IsAdvancePrintTitle is on) and the header
            // are printed once per ticket, tracked by _bIsPrintTitle and _bIsPrintHeader. The
            // printer is opened and closed around each part, and an extra blank header line is
            // printed when no title was printed.
            if (RetailGlobal.IsPrintAtOnce)
            {
                if (RetailGlobal.IsAdvancePrintTitle)
                {
                    if (_bIsPrintTitle == false)
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName,
                                                       RetailGlobal.PrinterPort);

                        RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                        RetailGlobal.PosPrinter.PrintCut();
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                        PrintTitle(true); // 打印标题部分
                        _bIsPrintTitle = true;
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                }
                if (_bIsPrintHeader == false)
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName,
                                                        RetailGlobal.PrinterPort);

                    if (_bIsPrintTitle == false)
                    {
                        RetailGlobal.PosPrinter.HeaderEmptyLine();
                    }
                    // saleMore is computed from the current ticket before the header so that
                    // PrintHeader can use it.
                    saleMore = DiffSaleItem(_listSaleFlow);
                    PrintHeader();
                    _bIsPrintHeader = true;
                    RetailGlobal.PosPrinter.ClosePrinter();
                }

            }

            // With IsPrtComplexItem on, a combination item adds one line per component. The ratio
            // is sale price over the combination's source price, e.g. 18.00 / 20.00 = 0.9, and
            // each component is priced at its source price times that ratio, so a component at
            // 5.00 sells for 4.50.
            if (RetailGlobal.IsPrtComplexItem && saleFlow.combine_sta.Equals("1")) //组合商品拆单
            {

                decimal sPrice = RetailGlobal.Bll.GetCombItemSourcePrice(saleFlow.item_no);
                decimal cs = sPrice <= 0 ? 1 : Math.Round(saleFlow.sale_price / sPrice,
                                                 Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                List<eShop5POS.MODEL.t_bd_item_combsplit> crs = RetailGlobal.Bll.GetListCombsplit(saleFlow.item_no);
                foreach (eShop5POS.MODEL.t_bd_item_combsplit cr in crs)
                {
                    // A component's quantity is the combination quantity times its item_qty, e.g.
                    // 2 sets of a component with 3 per set give 6.
                    EVMETOR.MODEL.t_rm_saleflow cs_saleflow = RetailGlobal.Bll.GetItemInfo(
                        RetailGlobal.BranchNo,
                        cr.item_no,
                        saleFlow.sale_qnty * cr.item_qty,
                        RetailGlobal.PrtItemName.Equals("4"), RetailGlobal.VipPriceType);
                    cs_saleflow.sale_price = Math.Round(cs_saleflow.source_price * cs,
                                                        Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    cs_saleflow.sale_money = Math.Round(cs_saleflow.sale_qnty * cs_saleflow.sale_price,
                                                        Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    cs_saleflow.spec_flag = "cs";
                    // pref_amt records the component's discount, quantity times the price
                    // difference: 2 units at 5.00 sold for 4.50 give 1.00.
                    cs_saleflow.pref_amt = Math.Round(
                        cs_saleflow.sale_qnty * (cs_saleflow.source_price - cs_saleflow.sale_price),
                        Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    cs_saleflow.flow_id = bindingSaleFlow.Count + 1;
                    bindingSaleFlow.Add(cs_saleflow);
                    // Each component line is selected as it is added and, with immediate printing,
                    // printed at once.
                    bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                    if (RetailGlobal.IsPrintAtOnce)
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        PrintAtOnceSaleRow(cs_saleflow, "", "", true, false);
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                }
            }
            else if (RetailGlobal.IsPrintAtOnce)
            {
                // Without a split, immediate printing recomputes the row money and prints the row;
                // with IsRiOpenWindow on, returns against a sheet are not printed here.
                saleFlow.sale_money = Math.Round(saleFlow.sale_qnty * saleFlow.sale_price,
                                                 Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                if (RetailGlobal.IsRiOpenWindow)
                {
                    if (!(CurSaleWay == PosSaleWay.Return && _IsReturnBySheet))
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        PrintAtOnceSaleRow(saleFlow, "", "", true, false);
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }
                }
                else
                {
                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                    PrintAtOnceSaleRow(saleFlow, "", "", true, false);
                    RetailGlobal.PosPrinter.ClosePrinter();
                }
            }

            // The OSD receives the row with a flag that is true when the grid position is 0 or
            // below.
            if (RetailGlobal.DevOSDWriter != null)
            {
                if (this.bindingSaleFlow.Position <= 0)
                {
                    OSDFunction.SendData2OSD(1, OSDFunction.SetSale2OSD(saleFlow, CurSaleWay), true);
                }
                else
                {
                    OSDFunction.SendData2OSD(1, OSDFunction.SetSale2OSD(saleFlow, CurSaleWay), false);
                }
            }
            #endregion

            // Logs the item and quantity; the same text is shown to the operator at the end unless
            // notJcItemMsg is set.
            _msgString = "交易商品<" + saleFlow.item_no + ">数量为<" + saleFlow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint) + ">";
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _msgString, _msgString, 2);


            // ResetSaleFlowData runs only for non-fresh entries.
            if (bFresh == false)
            {
                ResetSaleFlowData();
            }

            bindingSaleFlow.ResetBindings(false);
            //套餐商品定位到主商品行
            if (saleFlow.suit_flag == "Y")
            {
                // A set-meal row is selected on its main line, or on the last line when it is not
                // found in the list; other entries select the last line.
                int position = _listSaleFlow.IndexOf(saleFlow);

                if (position >= 0)
                {
                    bindingSaleFlow.Position = position;
                }
                else
                {
                    bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                }
            }
            else
            {
                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
            }

            // Line ids, grids and totals are refreshed after the new lines are in place, so the
            // displayed total includes them.
            ResetSaleFlowId();

            GvSaleFlow.Refresh();
            GvSaleFlowNt.Refresh();
            SetTotalAmt();

            if (!string.IsNullOrEmpty(notJcItemMsg))
            {
                ShowMessage(notJcItemMsg);
            }
            else
            {
                ShowMessage(_msgString);
                DisplayMsg("ITEM", true);
            }

            ClearInput();

            // The whole ticket is saved as a temporary sale after the entry is complete.
            RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
            return 0;
        }
    }
}
