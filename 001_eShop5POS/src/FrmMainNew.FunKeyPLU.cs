/*
 * Handles one scanned or typed item code on the POS main form while the till is idle in sale or
 * return mode. The input is parsed, including fresh-item barcodes that carry weight or amount, and
 * the item is looked up; unknown codes fall back to fuzzy search pickers that feed a chosen code
 * back into this same method. A found item becomes a sale-flow line and passes through batch
 * selection, return-by-sheet price and quantity limits, scale weighing, price entry, salesperson
 * and food-order prompts, member pricing and merging with an existing line. It is then added to
 * bindingSaleFlow, and totals, printing, displays and the temporary ticket store are updated. Form
 * state such as _inputText, _listSaleFlow, _isCancel, _lastVipPrice and _needSpecial is read and
 * changed along the way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AutoPosAPI;
using eShop5POS.BLL;
using eShop5POS.Device;
using eShop5POS.MODEL;
using FaceRecognition.Model;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Newtonsoft.Json;
using PubPromotionFunc;
using PubWShopFunc;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using ViceController;
using Size = System.Drawing.Size;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        /// <summary>
        /// Returns -1 when the input is refused or the till is not idle, and -2 when no item
        /// matches the code or the lookup was cancelled. It returns 0 when a line is added, merged
        /// into an existing line or cancelled, or when a search dialog took over. Most refusal
        /// paths call ClearInput before returning, but not all of them do.
        /// </summary>
        public int FunKeyPLU(bool bCallFlag)
        {

            // Starts as the raw input. ParseBarcode rewrites it by reference to the item code
            // embedded in a fresh-item barcode, and that result is what GetItemInfoSale looks up.
            string RetItemBarcode;
            // Starts at _defaultItemQnty. For fresh barcodes it holds the raw quantity from the
            // label, which is scaled by the weight decimals further down.
            Decimal BarcodeQty = 0;
            // Amount read from a fresh barcode label. It is used to work back the quantity when
            // the label has no weight, or the unit price when the barcode is 18 characters long.
            Decimal BarcodeAmt = 0;
            // Total quantity of this item already on the ticket, summed only on the merge path. It
            // is passed to the stock checks so that lines already taken count against available
            // stock.
            Decimal RetQty = 0;
            bool IsFreshItem = false;
            EnumBarcodeType BarcodeType = EnumBarcodeType.Normal;
            // Filled only for a stored-value return, from the member's tender list. It overrides
            // the line price after member pricing is done.
            Decimal returnSalePrice = 0;
            // Only the Idle state processes an item. Every other state falls through to default,
            // shows a message and returns -1.
            switch (_posState)
            {
                case POSState.Idle:
                    // Items are accepted only in sale or return mode. Other sale ways get a
                    // message and -1.
                    if (_curSaleWay != PosSaleWay.Sale && _curSaleWay != PosSaleWay.Return)
                    {
                        ShowMessage(Language.GetString("#0022"));
                        return -1;
                    }
                    // An empty input is ignored quietly with -1, and no message is shown.
                    if (_inputText.Length == 0)
                    {
                        return -1;
                    }
                    // Outside a by-sheet return, the remembered source flow number is kept only
                    // when the ticket already holds a line with sell_way 'B' and the number is
                    // set. Otherwise it is cleared, so a stale source number does not carry over.
                    if (!IsReturnBySheet)
                    {
                        if (_listSaleFlow.Find(t => t.sell_way == 'B') == null || _returnSrcFlowNo == String.Empty)
                            _returnSrcFlowNo = String.Empty;
                    }
                    // Set when the forced member prompt below succeeded. This stops the optional
                    // prompt further down from asking a second time for the same first item.
                    bool vipChecked = false;
                    if (!_vipSaleState)
                    {
                        // Reads as VipMustUse || (IsVipMustFirst && VipIsFirst). The forced prompt
                        // applies only when no member is active yet and the ticket is still empty,
                        // so it fires on the first item only.
                        if (RetailGlobal.VipMustUse || RetailGlobal.IsVipMustFirst && VipIsFirst)
                        {
                            if (bindingSaleFlow.Count == 0)
                            {
                                ShowMessage("请输入会员！");
                                // Opens member entry. Afterwards the sale goes on if a member with
                                // a card id is now set, or if the settings combination in the next
                                // condition holds. Otherwise the input is cleared and the item is
                                // refused with -1.
                                FunKeyVipSale(false);
                                if (!RetailGlobal.VipMustUse && RetailGlobal.IsVipMustFirst && !VipIsFirst
                                    || (_vipInfo != null && !string.IsNullOrEmpty(_vipInfo.card_id)))
                                    vipChecked = true;
                                else
                                {
                                    ClearInput();
                                    return -1;
                                }
                            }
                        }
                    }
                    // Optional member prompt for the first item of a normal sale. The item is sold
                    // whatever the outcome of FunKeyVipSale, unlike the forced prompt above.
                    if (!vipChecked && !IsReturnBySheet && !_vipSaleState && RetailGlobal.VipSaleMustUse && VipIsFirst && bindingSaleFlow.Count == 0)
                    {
                        ShowMessage("请输入会员！");
                        FunKeyVipSale(false);
                    }
                    // Selling is blocked when the branch price check fails, because every price
                    // below comes from the local price data. The cashier is told to synchronise
                    // first.
                    if (!RetailGlobal.Bll.GetBranchPriceCount(RetailGlobal.BranchNo))
                    {
                        // _needSpecial is cleared before most modal message boxes and dialogs in
                        // this method. It is set true only in the long-barcode branch of the
                        // not-found path.
                        _needSpecial = false;
                        MessageBox.Show("本地商品价格信息没有下载不能销售,请同步下载后再进行销售。", RetailGlobal.AppTitle);
                        return -1;
                    }
                    // Defaults for the non-fresh case. For a plain code, ParseBarcode leaves the
                    // code as typed and the quantity at the default item quantity.
                    RetItemBarcode = _inputText;
                    BarcodeQty = _defaultItemQnty;
                    EVMETOR.MODEL.t_rm_saleflow saleflow = null;

                    try
                    {
                        // ParseBarcode returns whether the input is a fresh-item barcode and fills
                        // code, quantity, amount and barcode type by reference. It uses the
                        // configured fresh prefix, EAN-13 check setting, weight-barcode mode and
                        // amount mode. A parse exception is shown on the status line and in a
                        // warning box, the input is cleared, and -1 is returned.
                        IsFreshItem = RetailGlobal.Bll.ParseBarcode(_inputText, RetailGlobal.PluFreshNo, RetailGlobal.PluFreshEan13Chk, RetailGlobal.IsPluBarWght, RetailGlobal.PluFreshAmt, ref RetItemBarcode, ref BarcodeQty, ref BarcodeAmt, ref BarcodeType);
                    }
                    catch (Exception ex)
                    {
                        ShowMessage(ex.Message);
                        _needSpecial = false;
                        MessageBox.Show(ex.Message, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                        ClearInput();
                        return -1;
                    }
                    // Looks up the item by branch with the parsed code and quantity. The last two
                    // arguments choose the name-printing style (PrtItemName "4") and the member
                    // price type. A null result sends control into the not-found path.
                    saleflow = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, RetItemBarcode, BarcodeQty, RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
                    if (IsFreshItem && _inputText.Length == 18 && saleflow != null)
                    {
                        saleflow.BarcodeType = EVMETOR.MODEL.EnumBarcodeType.Manual;
                    }
                    // Not-found path. Every branch here returns: 0 when a search handled it, -2
                    // otherwise.
                    if (saleflow == null)
                    {
                        // _blCancelOper is a one-shot flag set outside this method. It is consumed
                        // and reset here, and the result is -2 with no message.
                        if (_blCancelOper)
                        {
                            _blCancelOper = false;
                            return -2;
                        }
                        // With QueryItem on, there is no fuzzy search. The cashier only sees the
                        // not-found message with the typed code, and the result is -2.
                        if (RetailGlobal.QueryItem)
                        {
                            _msgString = string.Format(Language.GetString("#0021"), _inputText);
                            ShowMessage(_msgString);
                            return -2;
                        }
                        // Fuzzy lookup on the trimmed input. Column 0 of each row is taken as an
                        // item code and fed back as input when chosen.
                        DataTable dt = RetailGlobal.Bll.getItemInfoByLike(_inputText.Trim());
                        if (dt.Rows.Count > 0)
                        {
                            // A single typed character that matches items is refused with a prompt
                            // to type at least two characters. This returns 0, not -2.
                            if (this._inputText.Length == 1)
                            {
                                ShowMessage("请输入两位及两位以上编码进行检索");
                                return 0;
                            }
                            // Exactly one match: that code replaces _inputText and the method
                            // calls itself. The recursive call's own result is ignored, and 0 is
                            // returned here.
                            if (dt.Rows.Count == 1)
                            {
                                this._inputText = dt.Rows[0][0].ToString();
                                this.FunKeyPLU(false);
                                return 0;
                            }
                            // Several matches open a picker dialog. It is the stock-aware picker
                            // when ItemQueryStockQty is set, otherwise the old or new query form
                            // depending on IsPosItemSelectOld. A non-empty itemF5 from the picker
                            // becomes the input for a recursive call.
                            if (RetailGlobal.ItemQueryStockQty)
                            {
                                FrmItemStockQuery itemQueryStockForm = new FrmItemStockQuery(this._inputText.Trim());
                                _needSpecial = false;
                                itemQueryStockForm.ShowDialog();
                                if (itemQueryStockForm.itemF5 != String.Empty)
                                {
                                    this._inputText = itemQueryStockForm.itemF5.ToString();
                                    this.FunKeyPLU(false);
                                }
                            }
                            else
                            {
                                if (RetailGlobal.IsPosItemSelectOld)
                                {
                                    FrmItemQueryOld itemQueryForm = new FrmItemQueryOld(this._inputText.Trim());
                                    _needSpecial = false;
                                    itemQueryForm.ShowDialog();
                                    if (itemQueryForm.itemF5 != String.Empty)
                                    {
                                        this._inputText = itemQueryForm.itemF5.ToString();
                                        this.FunKeyPLU(false);
                                    }
                                }
                                else
                                {
                                    FrmItemQuery itemQueryForm = new FrmItemQuery(this._inputText.Trim());
                                    _needSpecial = false;
                                    itemQueryForm.ShowDialog();
                                    if (itemQueryForm.itemF5 != String.Empty)
                                    {
                                        this._inputText = itemQueryForm.itemF5.ToString();
                                        this.FunKeyPLU(false);
                                    }
                                }
                            }
                            // Returns 0 whether or not the cashier picked something in the dialog.
                            return 0;
                        }
                        // No fuzzy matches either. Codes longer than 16 characters are tested
                        // against two regular expressions. A match clears the customer display to
                        // its pay state and sets _needSpecial, but the result is still -2.
                        var isSaleGamePoint = false;
                        if (!string.IsNullOrEmpty(RetItemBarcode) && RetItemBarcode.Length > 16)
                        {
                            var getReg = new Regex(@"^10|11|12|13|14|15\d{16}");
                            if (!(isSaleGamePoint = getReg.IsMatch(RetItemBarcode)))
                            {
                                getReg = new Regex(@"^25|26|27|28|29|30\d{14,22}");
                                isSaleGamePoint = getReg.IsMatch(RetItemBarcode);
                            }
                            if (isSaleGamePoint)
                            {
                                try
                                {
                                    // Failures of the customer display are swallowed so that they
                                    // cannot interrupt item handling.
                                    RetailGlobal.PosDisplay.SendClearCmd(PosOpState.PAY);
                                }
                                catch (Exception)
                                {
                                }
                                _needSpecial = true;
                            }
                        }
                        // With IsSaleByZjm set, the not-found message is left out. The method
                        // still returns -2.
                        if (!RetailGlobal.IsSaleByZjm)
                        {
                            _msgString = string.Format(Language.GetString("#0021"), _inputText);
                            ShowMessage(_msgString);
                        }
                        return -2;
                    }
                    else
                    {
                        // isJCItemNo is set by the weighing error paths below when an IsJC line
                        // fails. The next scan of the item then restores IsJC, and the flag is
                        // consumed here. notJcItemMsg is cleared either way.
                        if (isJCItemNo)
                        {
                            saleflow.IsJC = true;
                            isJCItemNo = false;
                            notJcItemMsg = string.Empty;
                        }
                        else
                        {
                            notJcItemMsg = string.Empty;
                        }

                        // Batch-tracked items (stock_type "P") get a batch barcode and production
                        // and expiry dates. This happens only when the item_batch system parameter
                        // is "1" and a customer-order flow is not open.
                        if (saleflow.stock_type == "P")
                        {
                            if (IsOpenCusOrderFlow == false && RetailGlobal.Bll.GetSysParm("item_batch") == "1")
                            {
                                // IsJC lines skip batch selection and get the TMPPC batch code
                                // instead.
                                if (!saleflow.IsJC)
                                {
                                    // Without ItemBarCodeSelect, the local batch form is used.
                                    // When it reports exactly one batch, that batch is taken
                                    // silently. Otherwise the cashier chooses in the dialog, and
                                    // cancelling refuses the item with -1.
                                    if (!RetailGlobal.ItemBarCodeSelect)
                                    {
                                        FrmItemBarCodeSelect itemBarCodeSelectForm = new FrmItemBarCodeSelect(saleflow, _curSaleWay, _listSaleFlow, false);
                                        if (1 == itemBarCodeSelectForm.GetBatchCount())
                                        {
                                            saleflow.item_barcode = itemBarCodeSelectForm._itemBarCode;
                                            saleflow.produce_date = itemBarCodeSelectForm._produceDate;
                                            saleflow.valid_date = itemBarCodeSelectForm._validDate;
                                        }
                                        else
                                        {
                                            _needSpecial = false;
                                            if (itemBarCodeSelectForm.ShowDialog() == DialogResult.OK)
                                            {
                                                saleflow.item_barcode = itemBarCodeSelectForm._itemBarCode;
                                                saleflow.produce_date = itemBarCodeSelectForm._produceDate;
                                                saleflow.valid_date = itemBarCodeSelectForm._validDate;
                                            }
                                            else
                                            {
                                                return -1;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // With ItemBarCodeSelect, the batches with valid dates
                                        // come from the server for this store. A null table is
                                        // treated as missing batch data or no network, and the
                                        // item is refused.
                                        DataTable dtBarCodeInfo = RetailGlobal.ServerBll.GetItemBarCodeInfoValidDate(saleflow.item_no, "", RetailGlobal.StoreNo, false);
                                        if (dtBarCodeInfo == null)
                                        {
                                            MessageBox.Show("该商品未找到批次信息，请注意检查批次或是否联网！", RetailGlobal.AppTitle);
                                            return -1;
                                        }
                                        // With no batch rows, CanInputBarcode decides whether the
                                        // item may go on. If it may, the loop below does not run
                                        // and no batch is assigned.
                                        if (dtBarCodeInfo.Rows.Count == 0)
                                        {
                                            if (!CanInputBarcode(saleflow, _curSaleWay, _listSaleFlow))
                                            {
                                                return -1;
                                            }
                                        }
                                        int i;
                                        // Takes the first batch whose stock covers what the ticket
                                        // already holds for that batch. When stock checking is
                                        // off, the first row is taken at once. Example: batch A
                                        // fails the check and batch B passes, so B's barcode and
                                        // dates stay on the line. If the last row also fails, the
                                        // item is refused.
                                        for (i = 0; i < dtBarCodeInfo.Rows.Count; i++)
                                        {
                                            saleflow.item_barcode = dtBarCodeInfo.Rows[i]["item_barcode"].ToString();
                                            saleflow.produce_date = Convert.ToDateTime(dtBarCodeInfo.Rows[i]["produce_date"].ToString());
                                            saleflow.valid_date = Convert.ToDateTime(dtBarCodeInfo.Rows[i]["valid_date"].ToString());
                                            Decimal dBarQty = Convert.ToDecimal(dtBarCodeInfo.Rows[i]["stock_qty"].ToString());
                                            if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                                            {
                                                Decimal dBarCodeQty = 0;
                                                // Sums the quantity of ticket lines with the same
                                                // item and batch. Zero-price lines such as gifts are
                                                // left out.
                                                foreach (EVMETOR.MODEL.t_rm_saleflow flow in _listSaleFlow)
                                                {
                                                    if (flow.item_no == saleflow.item_no &&
                                                        flow.item_barcode == saleflow.item_barcode &&
                                                        flow.sale_price > 0)
                                                    {
                                                        dBarCodeQty += flow.sale_qnty;
                                                    }
                                                }
                                                if (!CheckItemStockQty(dBarCodeQty, saleflow, saleflow.item_barcode))
                                                {
                                                    if (i == dtBarCodeInfo.Rows.Count - 1)
                                                    {
                                                        return -1;
                                                    }
                                                    else
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    saleflow.item_barcode = TMPPC;
                                }
                            }
                        }

                        #region 获取原销售价按查询到的原价为依据
                        // Stored-value return: the item must be in the member's VipSaleTendList,
                        // otherwise it is refused. Single quotes are doubled so the item code is
                        // safe inside the DataTable filter string. The listed sale_price is kept
                        // in returnSalePrice for later.
                        if (CurSaleWay == PosSaleWay.Return && IsTendReturnState)
                        {

                            DataRow[] rows = VipSaleTendList.Select(string.Format("item_no='{0}'", (saleflow.item_no ?? string.Empty).Replace("'", "''")));
                            if (rows.Length <= 0)
                            {
                                ShowMessage("该商品不是会员的项目储值商品");
                                return -1;
                            }
                            returnSalePrice = SIString.TryDec(rows[0]["sale_price"]);
                        }

                        #endregion
                        // Stamps the line with the sale-way character, cashier, business date and
                        // POS id before any price or quantity work.
                        saleflow.sell_way = Convert.ToChar(_curSaleWay);
                        saleflow.oper_id = RetailGlobal.CashierNo;
                        saleflow.oper_date = RetailGlobal.DefDateTime;
                        saleflow.posid = RetailGlobal.PosId;
                        // Quantity is taken from the barcode for fresh codes, for any input when
                        // weight-barcode mode is on, and for any 18-character input.
                        if (IsFreshItem || RetailGlobal.IsPluBarWght || (_inputText.Length == 18))
                        {
                            //生成条码称重  判断称重位数
                            if (saleflow.measure_type == "1")
                            {
                                if (IsFreshItem == true)
                                {
                                    // A fresh code holds the weight as an integer, scaled by 10 to
                                    // the power minus WeightDec. Example: WeightDec 3 and a label
                                    // value of 1250 give 1.250.
                                    Decimal num = Convert.ToDecimal(1.0 / Math.Pow(10, Convert.ToDouble(RetailGlobal.WeightDec)));
                                    BarcodeQty = BarcodeQty * num;
                                }
                                else
                                {
                                    // A non-fresh quantity is formatted with WeightDec decimals
                                    // and parsed back, which rounds it. Example: WeightDec 2 turns
                                    // 1.256 into 1.26.
                                    BarcodeQty = Convert.ToDecimal(BarcodeQty.ToString(string.Format("F{0}", RetailGlobal.WeightDec.ToString())));
                                }
                                if (RetailGlobal.IsQtyMultiply)
                                {
                                    // IsQtyMultiply doubles the quantity of measure-type "1" items
                                    // only, so 0.600 becomes 1.200. Measure type "2" is never
                                    // doubled.
                                    BarcodeQty = BarcodeQty * 2;
                                }
                            }
                            else if (saleflow.measure_type == "2")
                            {
                                // Measure type "2" uses the same scaling with WeightDec_Js in
                                // place of WeightDec.
                                if (IsFreshItem == true)
                                {

                                    Decimal num = Convert.ToDecimal(1.0 / Math.Pow(10, Convert.ToDouble(RetailGlobal.WeightDec_Js)));
                                    BarcodeQty = BarcodeQty * num;
                                }
                                else
                                {
                                    BarcodeQty = Convert.ToDecimal(BarcodeQty.ToString(string.Format("F{0}", RetailGlobal.WeightDec_Js.ToString())));
                                }
                            }

                            // A zero quantity means the label gave only an amount, so the quantity
                            // is worked back from amount and price. In sale mode, an item with no
                            // price first makes the cashier enter one.
                            if (BarcodeQty == 0)
                            {
                                if (saleflow.sale_price <= 0 && _curSaleWay == PosSaleWay.Sale) //散装的计重商品售价为0时重新提示录入价格
                                {
                                    // The hidden-price form is used when PriceDiscount is
                                    // configured, otherwise the normal price form. An entry above
                                    // 9999999 is refused with -1. OK sets both source and sale
                                    // price. Cancel leaves the price unchanged, and the zero-price
                                    // checks below then apply.
                                    _msgString = string.Format(Language.GetString("#0029"), saleflow.item_name, saleflow.item_no);
                                    if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount)) //积分销售模式允许积分和现金在一个商品上弹出积分和现金框进行输入,隐藏价格界面框。
                                    {
                                        FrmHidePriceInput frm = new FrmHidePriceInput(_msgString, Language.GetString("#0030"), saleflow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));
                                        _needSpecial = false;
                                        if (frm.ShowDialog() == DialogResult.OK)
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
                                            saleflow.source_price = frm.ReturnNumber;
                                            saleflow.sale_price = frm.ReturnNumber;
                                        }
                                    }
                                    else
                                    {
                                        FrmPriceInput frm = new FrmPriceInput(_msgString, Language.GetString("#0030"), saleflow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));
                                        _needSpecial = false;
                                        if (frm.ShowDialog() == DialogResult.OK)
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
                                            saleflow.source_price = frm.ReturnNumber;
                                            saleflow.sale_price = frm.ReturnNumber;
                                        }
                                    }
                                    // A negative price is clamped to 0, and the member price is
                                    // set equal to the entered price.
                                    if (saleflow.sale_price <= 0)
                                    {
                                        saleflow.sale_price = 0;
                                    }
                                    saleflow.vip_price = saleflow.sale_price;
                                    // A positive branch minimum price above the entered price
                                    // refuses the item with a warning and -1.
                                    Decimal dMinPrice = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, saleflow.item_no);
                                    if (dMinPrice > 0 && dMinPrice > saleflow.sale_price)
                                    {
                                        _msgString = string.Format(Language.GetString("#0031"), saleflow.item_no, dMinPrice);
                                        ShowMessage(_msgString);
                                        _needSpecial = false;
                                        MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                        ClearInput();
                                        return -1;
                                    }
                                    // A zero price is allowed only when IsSaleZeroPrice is set and
                                    // the cashier confirms. Cancelling the box, or the setting
                                    // being off, refuses the item.
                                    if (saleflow.sale_price == 0)
                                    {
                                        if (RetailGlobal.IsSaleZeroPrice)
                                        {
                                            _msgString = Language.GetString("#0032");
                                            ShowMessage(_msgString);
                                            _needSpecial = false;
                                            if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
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
                                // Example: a label amount of 12.00 at a price of 4.80 gives a
                                // quantity of 2.5. A price of zero or less leaves the quantity at
                                // 0, which avoids dividing by zero.
                                if (saleflow.sale_price <= 0)
                                {
                                    BarcodeQty = 0;
                                }
                                else
                                {
                                    BarcodeQty = BarcodeAmt / saleflow.sale_price;
                                }
                            }
                            // Stores the derived quantity and the raw barcode values on the line.
                            // BarcodeQty and BarcodeAmt are read again in the 18-character pricing
                            // step further down.
                            saleflow.sale_qnty = BarcodeQty;
                            saleflow.IsFreshItem = IsFreshItem;
                            saleflow.BarcodeType = BarcodeType;
                            saleflow.BarcodeQty = BarcodeQty;
                            saleflow.BarcodeAmt = BarcodeAmt;
                        }
                        //有数量情况下，判断是否需要取上次的会员价  
                        if (!IsFreshItem && RetailGlobal.GetLastVipprice && RetailGlobal.IsConnectonServer && _vipSaleState && VipInfo != null && _posState == POSState.Idle &&
                                   _curSaleWay == PosSaleWay.Sale && !RetailGlobal.IsSumItem)
                        {
                            // Asks the server for this member's last price for the item. If the
                            // price is non-zero and the cashier says Yes, it goes into
                            // _lastVipPrice and is applied to sale_price near the end, after
                            // amounts are set. No resets _lastVipPrice to 0.
                            Decimal lastPrice = RetailGlobal.ServerBll.getLastVipprice(saleflow.item_no, VipInfo.card_id);
                            if (lastPrice != 0)
                            {
                                _needSpecial = false;
                                if (MessageBox.Show("当前商品上次该会员的交易价格为:" + lastPrice.ToString("0.00") + ",是否取上次的会员交易价格？", RetailGlobal.AppTitle,
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    ClearInput();
                                    saleflow.Item_Get_Last_Price = true;
                                    _lastVipPrice = lastPrice;
                                }
                                else
                                {
                                    _lastVipPrice = 0;
                                }
                            }

                        }
                        // Builds the display and print name from item code and name.
                        saleflow.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleflow.item_no, saleflow.item_name);
                        //单品如果有做组合的话考虑到组合后的商品做库存查询
                        if ((!RetailGlobal.IsNonStockAlert && RetailGlobal.IsNonStockSale) || (!RetailGlobal.ChkStockQty))
                        {
                            // Stock is shown only with DisplayStockqty set, and only when stock
                            // alerts are off and non-stock sale is allowed, or when ChkStockQty is
                            // off. For a combination item, the master item's server stock is
                            // multiplied by the per-item factor. Example: master stock 10 and
                            // factor 6 give 60.
                            if (RetailGlobal.DisplayStockqty)
                            {
                                string sMasterQty = RetailGlobal.Bll.GetMasterItemNoForComb4(saleflow.item_no);
                                decimal dMasterQty = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.StoreNo, sMasterQty);
                                if (sMasterQty != saleflow.item_no)
                                {
                                    var num = RetailGlobal.Bll.GetMasterItemQtyForComb4(saleflow.item_no);
                                    dMasterQty = dMasterQty * num;
                                }
                                saleflow.stock_num = RetailGlobal.DisplayStockqty ? dMasterQty : 0;

                            }
                        }
                        // Cancel mode: scanning an item removes it from the ticket instead of
                        // adding it, then returns 0. Only the first ticket line with the same item
                        // code is affected.
                        if (_isCancel)
                        {
                            Decimal bMerge = 1;
                            Decimal tempCancelTotal = 0;

                            for (int j = 0; j < _listSaleFlow.Count; j++)
                            {
                                EVMETOR.MODEL.t_rm_saleflow flow = _listSaleFlow[j];
                                if (flow.item_no == saleflow.item_no)
                                {
                                    //连续称重商品可单独取消
                                    if (RetailGlobal.IsContinue && saleflow.measure_type == "1")
                                    {
                                        if (!flow.IsContiue)
                                        {
                                            _needSpecial = false;
                                            if (MessageBox.Show("是否已取下秤上相应重量的商品", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                            {
                                                _totalWeight -= flow.sale_qnty;
                                                _totalAmt -= flow.sale_money;
                                            }
                                        }
                                        _listSaleFlow.RemoveAt(_listSaleFlow.IndexOf(flow));
                                        ResetSaleFlowId();
                                        bindingSaleFlow.ResetBindings(false);
                                    }
                                    else
                                    {
                                        // Other items lose one unit, for example quantity 3
                                        // becomes 2. A line with quantity 1 or less is removed and
                                        // the remaining lines are renumbered.
                                        if (flow.sale_qnty > 1)
                                        {
                                            flow.sale_qnty--;
                                        }
                                        else
                                        {
                                            _listSaleFlow.RemoveAt(_listSaleFlow.IndexOf(flow));
                                            ResetSaleFlowId();
                                            bindingSaleFlow.ResetBindings(false);
                                        }
                                    }
                                    bMerge = 1;
                                    break;
                                }
                                // bMerge ends at 1 once a matching line was handled and at 0 if
                                // the last line looked at did not match. With an empty ticket the
                                // loop does not run and bMerge keeps its starting value of 1.
                                bMerge = 0;
                            }

                            string msg = "";
                            if (bMerge == 0)
                            {
                                // A 0 gives the not-in-ticket message. Otherwise totals and ids
                                // are refreshed, the ticket is saved to the temporary store, and a
                                // DEL entry with the item's price is written to the operation log
                                // and the system log.
                                msg = Language.GetString("#0197");
                            }
                            else
                            {
                                SetTotalAmt();
                                ResetSaleFlowId();
                                bindingSaleFlow.ResetBindings(false);
                                RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                                string sheetNo = Gfunc.GetFlowNo(true);
                                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel
                                {
                                    sheetNo = sheetNo,
                                    operType = "DEL",
                                    money = bMerge * saleflow.sale_price,
                                    strMemo = "",
                                    operId = RetailGlobal.CashierNo,
                                    itemNo = RetItemBarcode,
                                    salePrice = saleflow.sale_price,
                                    isGenFlowNo = true
                                });
                                msg = string.Format(Language.GetString("#0198"), tempCancelTotal.ToString("#1.00"));
                                RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, msg, msg, 1);
                            }
                            // Cancel mode stays on after a scan only when IsDelItemType is set,
                            // and it always ends once the ticket is empty.
                            if (!RetailGlobal.IsDelItemType)
                            {
                                _isCancel = false;
                            }
                            if (_listSaleFlow.Count <= 0)
                            {
                                _isCancel = false;
                            }
                            ShowMessage(msg);
                            ClearInput();
                            return 0;
                        }
                        // A missing sale flag is normalised to "0" so the flag comparisons below
                        // behave the same for unset values.
                        if (string.IsNullOrEmpty(saleflow.item_saleflag))
                        {
                            saleflow.item_saleflag = "0";
                        }
                        //进行销售标记为2的商品禁止销售
                        if (CurSaleWay == PosSaleWay.Sale)
                        {
                            // In sale mode, flags "1" and "2" and combine states "9" and "6" each
                            // refuse the item with its own message.
                            if (saleflow.item_saleflag == "1")
                            {
                                _msgString = string.Format(Language.GetString("#0028"), saleflow.item_no);
                                ShowMessage(_msgString);
                                ClearInput();
                                return -1;
                            }
                            else if (saleflow.item_saleflag == "2")
                            {
                                _msgString = string.Format(Language.GetString("#00281"), saleflow.item_no);
                                ShowMessage(_msgString);
                                ClearInput();
                                return -1;
                            }
                            else if (saleflow.combine_sta == "9")
                            {
                                _msgString = string.Format(Language.GetString("#00282"), saleflow.item_no);
                                ShowMessage(_msgString);
                                ClearInput();
                                return -1;
                            }
                            else if (saleflow.combine_sta == "6")
                            {
                                _msgString = string.Format(Language.GetString("#00283"), saleflow.item_no);
                                ShowMessage(_msgString);
                                ClearInput();
                                return -1;
                            }
                        }

                        // Weighed items (measure type "1") not coming from a fresh barcode read
                        // their weight from the scale label, if the balance shows weight. With
                        // IsShowWeight, FrmGetWeight supplies the weight and the label is updated
                        // to match.
                        if (!IsFreshItem && saleflow.measure_type == "1") //  重量下传
                        {
                            if (_curSaleWay == PosSaleWay.Sale || _curSaleWay == PosSaleWay.Return)
                            {
                                if (eShop5POS.Commen.BalanceFatory.IsDisplayWgt)
                                {
                                    bool error = false;
                                    string sItemWeight = lblWeight.Text;
                                    //开启副屏
                                    if (RetailGlobal.IsShowWeight)
                                    {
                                        FrmGetWeight frmGetWeight = new FrmGetWeight(saleflow);
                                        _needSpecial = false;
                                        frmGetWeight.ShowDialog();
                                        sItemWeight = frmGetWeight.ItemWeight;
                                        lblWeight.Text = string.Format("{0}", sItemWeight);
                                    }
                                    Decimal TmpWeight = SIString.TryDec(sItemWeight);
                                    // With continuous weighing, the line quantity is the increase
                                    // over _totalWeight. Example: a previous total of 1.200 and a
                                    // reading of 1.950 give quantity 0.750, and the total becomes
                                    // 1.950. A reading equal to or lower than the total is an
                                    // error.
                                    if (TmpWeight > 0)
                                    {
                                        error = false;
                                        if (RetailGlobal.IsContinue) //连续称重
                                        {
                                            if (TmpWeight == _totalWeight) //重量和上次的相等时提示继续称重
                                            {
                                                _needSpecial = false;
                                                MessageBox.Show("请继续放置商品称重!", RetailGlobal.AppTitle);
                                                error = true;
                                                // Each weighing error sets isJCItemNo for an IsJC
                                                // line, so the next scan restores IsJC before the
                                                // cashier retries.
                                                if (saleflow.IsJC) isJCItemNo = true;
                                            }
                                            else if (_totalWeight > TmpWeight) //重量和上次的
                                            {
                                                _needSpecial = false;
                                                MessageBox.Show("未取到重量!", RetailGlobal.AppTitle);
                                                error = true;
                                                if (saleflow.IsJC) isJCItemNo = true;
                                            }
                                            else
                                            {
                                                saleflow.sale_qnty = TmpWeight - _totalWeight;
                                                _totalWeight = TmpWeight;
                                                // _totalAmt becomes the amount for this increment
                                                // only, rounded through the amount format string.
                                                // The money label shows it.
                                                _totalAmt = SIString.TryDec((saleflow.sale_qnty * saleflow.sale_price).ToString(RetailGlobal.PosSaleAmtPoint));
                                                lblMoney.Text = string.Format("{0}{1}", SIString.TryStr(lblMoney.Tag), _totalAmt.ToString(RetailGlobal.PosSaleAmtPoint));

                                            }
                                        }
                                        else
                                        {

                                            // Without continuous weighing, the reading is the
                                            // quantity and the label shows weight times price.
                                            saleflow.sale_qnty = TmpWeight;
                                            lblMoney.Text = string.Format("{0}{1}", SIString.TryStr(lblMoney.Tag), (TmpWeight * saleflow.sale_price).ToString(RetailGlobal.PosSaleAmtPoint));
                                        }
                                    }
                                    else
                                    {
                                        _needSpecial = false;
                                        MessageBox.Show("请放置商品称重!", RetailGlobal.AppTitle);
                                        error = true;
                                        if (saleflow.IsJC) isJCItemNo = true;
                                    }
                                    // Any weighing error clears the input, asks for the item to be
                                    // entered again and returns -1. This happens before the line
                                    // is added.
                                    if (error)
                                    {
                                        InputText = string.Empty;
                                        ClearInput();
                                        ShowMessage("请录入商品!");
                                        return -1;
                                    }
                                }
                            }

                        }
                        #region 套餐商品,校验明细信息是否已经配置
                        // Combo states "1" and "P" need component definitions. With none, a box
                        // repeats until OK is pressed, and then the item is refused.
                        if (saleflow.combine_sta.Equals("1"))
                        {
                            List<t_bd_item_combsplit> tlist = RetailGlobal.Bll.GetListCombsplit(saleflow.item_no);
                            if (tlist.Count <= 0)
                            {
                                _needSpecial = false;
                                string combMsg = "商品[" + saleflow.item_name + "]为未定义成份商品的捆绑商品,不能销售！"
                                    + "\r\n注：后台的组合商品设置该商品！";
                                while (
                                    MessageBox.Show(combMsg, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                                {
                                }
                                ClearInput();
                                return -1;
                            }
                        }
                        else if (saleflow.combine_sta.Equals("P"))
                        {
                            List<t_bd_item_combsplit> tlist = RetailGlobal.Bll.GetListCombsplit(saleflow.item_no);
                            if (tlist.Count <= 0)
                            {
                                _needSpecial = false;
                                string combMsg = "商品[" + saleflow.item_name + "]为未定义成份商品的自动加工商品,不能销售！"
                                    + "\r\n注：后台的组合商品设置该商品！";
                                while (
                                    MessageBox.Show(combMsg, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                                {
                                }
                                ClearInput();
                                return -1;
                            }
                        }
                        // 菜市场模式 混售模式
                        else if (saleflow.combine_sta.Equals("A"))
                        {
                            // Mixed-sale state "A" needs element rows, and at least one of them
                            // must have a positive item_qty.
                            List<t_bd_item_element> tlist = RetailGlobal.Bll.GetItemElements(RetailGlobal.BranchNo, saleflow.item_no);
                            if (tlist.Count <= 0)
                            {
                                _needSpecial = false;
                                MessageBox.Show("商品[" + saleflow.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！"
                                + "\r\n注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                ClearInput();
                                return -1;
                            }

                            // Stays true when every element quantity is null, zero or negative,
                            // and then the item is refused.
                            bool bFlag = true;
                            foreach (var element in tlist)
                            {
                                if (element.item_qty != null)
                                {
                                    if (element.item_qty > 0)
                                    {
                                        bFlag = false;
                                        break;
                                    }
                                }
                            }
                            if (bFlag) // 所有成分比例都为空或小于零时
                            {
                                _needSpecial = false;
                                MessageBox.Show("商品[" + saleflow.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！"
                                + "\r\n注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                ClearInput();
                                return -1;
                            }
                        }
                        #endregion
                        // Returning an item with sale flag "2" is refused unless IsReturnWash
                        // allows it.
                        if (CurSaleWay == PosSaleWay.Return
                            && (!RetailGlobal.IsReturnWash)
                            && saleflow.item_saleflag == "2")
                        {
                            ShowMessage("商品[" + saleflow.item_name + "]为淘汰商品,不能退货！"
                            + "\r\n注：后台的销售设置可关闭本选项！");
                            ClearInput();
                            return -1;
                        }
                        // 按原单来退货时,判断退货商品是否已有变价  每次都判断是否存在变价单与退货价格
                        if (CurSaleWay == PosSaleWay.Return && IsReturnBySheet && RetailGlobal.RetInSales)
                        {
                            //保障单据可退商品--退货明细数量就为空
                            if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
                            {
                                // A by-sheet return with no loaded source lines cannot be checked,
                                // so it is refused.
                                ShowMessage(string.Format(Language.GetString("#0149"), ReturnSrcFlowNo));
                                return -1;
                            }
                            t_rm_saleflow tempReturn = null;
                            if (_listSaleFlow.Count > 0)
                            {
                                // Works on clones of the source lines so the subtractions below do
                                // not change _lstReturnFlow. Each ticket line reduces the first
                                // same-item, same-price source line that still has quantity.
                                // Example: source quantity 3 at 5.00 with 2 already on the ticket
                                // leaves 1.
                                List<t_rm_saleflow> list = new List<t_rm_saleflow>();
                                foreach (var item in _lstReturnFlow)
                                {
                                    list.Add(item.Clone() as t_rm_saleflow);
                                }

                                List<t_rm_saleflow> lstReturn = list.FindAll(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleflow.item_no);

                                foreach (var item in _listSaleFlow)
                                {
                                    foreach (var flow in lstReturn)
                                    {
                                        if (flow.sale_price == item.sale_price && item.item_no == flow.item_no && flow.sale_qnty > 0)
                                        {
                                            flow.sale_qnty -= item.sale_qnty;
                                            break;
                                        }
                                    }
                                }
                                List<t_rm_saleflow> lstTemp = lstReturn.FindAll(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleflow.item_no && a.sale_qnty > 0);
                                if (lstTemp.Count == 1)
                                {
                                    // When one source line is left with exactly 1 unit, its price
                                    // becomes the source line money minus the money already
                                    // returned for the item. Example: 3 units for 10.00 at 3.33
                                    // with 2 returned (6.66) makes the last unit 3.34.
                                    if (lstTemp[0].sale_qnty == 1)
                                    {
                                        Decimal total = 0;
                                        foreach (var item in _listSaleFlow)
                                        {
                                            if (item.item_no == lstTemp[0].item_no)
                                            {
                                                //按单退货应该按商品结算金额退货
                                                total += Convert.ToDecimal((item.sale_qnty * item.sale_price).ToString("0.00"));
                                            }
                                        }
                                        tempReturn =
                                            lstReturn.Find(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleflow.item_no && a.sale_qnty > 0);
                                        if (Convert.ToDecimal(lstTemp[0].sale_money.ToString("0.00")) - total > 0)
                                        {
                                            tempReturn.sale_price =
                                                (lstTemp[0].sale_money) - total;
                                        }

                                    }
                                    else
                                    {
                                        tempReturn =
                                        lstReturn.Find(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleflow.item_no && a.sale_qnty > 0);
                                    }
                                }
                                else
                                {
                                    tempReturn =
                                        lstReturn.Find(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleflow.item_no && a.sale_qnty > 0);
                                }
                            }
                            else
                            {
                                // With an empty ticket, the first source line for the item is used
                                // directly, with no clone and no subtraction.
                                tempReturn =
                                    _lstReturnFlow.Find(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleflow.item_no);
                            }

                            if (tempReturn != null)
                            {
                                Decimal dlqty = 0;
                                Decimal dCount = 0;
                                Decimal acc = 0;
                                // dCount is the total original quantity of this item across all
                                // source lines. It is the ceiling for the whole return.
                                foreach (var item in _lstReturnFlow)
                                {
                                    if (saleflow.item_no == item.item_no)
                                    {
                                        dCount += item.source_qnty;
                                    }
                                }

                                #region 处理退货寄存情况
                                // Goods from the source ticket held in deposit limit the return.
                                // For each deposit row of this item, limit_qty minus real_qty is
                                // compared with dCount. If it is at least dCount, the item is
                                // refused; otherwise it becomes acc. Example: 5 sold, limit 3 and
                                // real 1 give acc 2.
                                DataTable DT = RetailGlobal.ServerBll.GetYJCGoods(tempReturn.flow_no);
                                if (DT != null && DT.Rows.Count > 0)
                                {
                                    foreach (DataRow item in DT.Rows)
                                    {
                                        if (item["item_no"].ToString().Trim() == tempReturn.item_no && Convert.ToDecimal(item["limit_qty"]) - Convert.ToDecimal(item["real_qty"]) >= dCount)
                                        {
                                            _msgString = "商品【" + Convert.ToString(item["item_no"]) + "】已被寄存无法退货";
                                            ShowMessage(_msgString);
                                            ClearInput();
                                            return -1;
                                        }
                                        else if (item["item_no"].ToString().Trim() == tempReturn.item_no && (Convert.ToDecimal(item["limit_qty"]) - Convert.ToDecimal(item["real_qty"])) < dCount)
                                        {
                                            acc = Convert.ToDecimal(item["limit_qty"]) - Convert.ToDecimal(item["real_qty"]);
                                        }
                                    }
                                }
                                #endregion

                                // dlqty adds the item's ticket quantity and this line's quantity.
                                // It may not exceed dCount minus acc. Example: dCount 5, acc 2 and
                                // 2 on the ticket allow 1 more, and a fourth unit is refused.
                                foreach (var item in _listSaleFlow)
                                {
                                    if (saleflow.item_no == item.item_no)
                                    {
                                        dlqty += item.sale_qnty;
                                    }
                                }
                                dlqty += saleflow.sale_qnty;
                                if (dlqty > (dCount - acc))
                                {
                                    if (acc == 0)
                                    {
                                        ShowMessage(Language.GetString("#0148"));
                                    }
                                    else
                                    {
                                        ShowMessage(Language.GetString("退货数量不能大于原单已销售且未被寄存的数量!"));
                                    }
                                    return -1;
                                }
                                // The return price comes from the source line, rounded to the
                                // number of decimals given by the second character of the price
                                // format, so "F2" means 2 decimals. Card, salesperson and
                                // special-price flags are copied over, and the global salesperson
                                // is set from the source.
                                saleflow.sale_price = Math.Round(tempReturn.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                saleflow.sale_money = Math.Round(saleflow.sale_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));//预计
                                saleflow.card_id = tempReturn.card_id;
                                saleflow.card_no = tempReturn.card_no;
                                saleflow.sale_man = tempReturn.sale_man;
                                saleflow.spec_flag = tempReturn.spec_flag;
                                saleflow.spec_sheet_no = tempReturn.spec_sheet_no;
                                RetailGlobal.SaleMan = tempReturn.sale_man;
                            }
                            else
                            {
                                // The item is not on the source ticket, so it is refused.
                                _msgString = string.Format(Language.GetString("#0190"), ReturnSrcFlowNo);
                                ShowMessage(_msgString);
                                ClearInput();
                                return -1;
                            }
                        }
                        if (CurSaleWay == PosSaleWay.Return && IsReturnBySheet && !RetailGlobal.RetInSales)
                        {
                            // Without RetInSales, price, card, salesperson and special flags come
                            // from the first matching source line, and there is no quantity limit.
                            // If nothing matches, the looked-up price is kept.
                            if ((_lstReturnFlow != null && _lstReturnFlow.Count != 0))
                            {
                                t_rm_saleflow tempReturn =
                                       _lstReturnFlow.Find(a => a.flow_no == ReturnSrcFlowNo && a.item_no == saleflow.item_no);


                                if (tempReturn != null)
                                {
                                    saleflow.sale_price = Math.Round(tempReturn.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                    saleflow.sale_money = Math.Round(saleflow.sale_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));//预计
                                    saleflow.card_id = tempReturn.card_id;
                                    saleflow.card_no = tempReturn.card_no;
                                    saleflow.sale_man = tempReturn.sale_man;
                                    saleflow.spec_flag = tempReturn.spec_flag;
                                    saleflow.spec_sheet_no = tempReturn.spec_sheet_no;

                                    RetailGlobal.SaleMan = tempReturn.sale_man;
                                }
                            }
                        }

                        // A free return (not by sheet) with no price asks the cashier for one.
                        // Unlike the sale path, no minimum-price or zero-price check follows.
                        if (saleflow.sale_price <= 0
                           && _curSaleWay == PosSaleWay.Return
                            && !IsReturnBySheet// 按原单退货
                           )
                        {
                            _msgString = string.Format(Language.GetString("#0029"), saleflow.item_name, saleflow.item_no);
                            if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount)) //积分销售模式允许积分和现金在一个商品上弹出积分和现金框进行输入,隐藏价格界面框。
                            {
                                FrmHidePriceInput frm = new FrmHidePriceInput(_msgString, Language.GetString("#0030"), saleflow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));
                                _needSpecial = false;
                                if (frm.ShowDialog() == DialogResult.OK)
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
                                    saleflow.source_price = frm.ReturnNumber;
                                    saleflow.sale_price = frm.ReturnNumber;
                                }
                            }
                            else
                            {
                                FrmPriceInput frm = new FrmPriceInput(_msgString, Language.GetString("#0030"), saleflow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));
                                _needSpecial = false;
                                if (frm.ShowDialog() == DialogResult.OK)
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
                                    saleflow.source_price = frm.ReturnNumber;
                                    saleflow.sale_price = frm.ReturnNumber;
                                }
                            }
                        }
                        // A sale with no price goes through the same prompt, clamp, minimum-price
                        // and zero-price checks as the zero-quantity fresh path above.
                        if (saleflow.sale_price <= 0 && _curSaleWay == PosSaleWay.Sale)
                        {
                            _msgString = string.Format(Language.GetString("#0029"), saleflow.item_name, saleflow.item_no);
                            if (!string.IsNullOrEmpty(RetailGlobal.PriceDiscount)) //积分销售模式允许积分和现金在一个商品上弹出积分和现金框进行输入,隐藏价格界面框。
                            {
                                FrmHidePriceInput frm = new FrmHidePriceInput(_msgString, Language.GetString("#0030"), saleflow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));
                                _needSpecial = false;
                                if (frm.ShowDialog() == DialogResult.OK)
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
                                    saleflow.source_price = frm.ReturnNumber;
                                    saleflow.sale_price = frm.ReturnNumber;
                                }
                            }
                            else
                            {
                                FrmPriceInput frm = new FrmPriceInput(_msgString, Language.GetString("#0030"), saleflow.sale_price.ToString(RetailGlobal.PosSaleAmtPoint));
                                _needSpecial = false;
                                if (frm.ShowDialog() == DialogResult.OK)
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
                                    saleflow.source_price = frm.ReturnNumber;
                                    saleflow.sale_price = frm.ReturnNumber;
                                }
                            }
                            if (saleflow.sale_price <= 0)
                            {
                                saleflow.sale_price = 0;
                            }
                            saleflow.vip_price = saleflow.sale_price;
                            Decimal dMinPrice = RetailGlobal.Bll.GetItemMinSalePrice(RetailGlobal.BranchNo, saleflow.item_no);
                            if (dMinPrice > 0 && dMinPrice > saleflow.sale_price)
                            {
                                _msgString = string.Format(Language.GetString("#0031"), saleflow.item_no, dMinPrice);
                                ShowMessage(_msgString);
                                _needSpecial = false;
                                MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                ClearInput();
                                return -1;
                            }
                            if (saleflow.sale_price == 0)
                            {
                                if (RetailGlobal.IsSaleZeroPrice)
                                {
                                    _msgString = Language.GetString("#0032");
                                    ShowMessage(_msgString);
                                    _needSpecial = false;
                                    if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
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
                        //销售时，没有扫描导购条码的处理
                        if (string.IsNullOrEmpty(RetailGlobal.SaleMan) || RetailGlobal.SaleMan == "9999")
                        {
                            // "9999" is treated like an empty salesperson. With IsPosLastSale, the
                            // salesperson of this cashier's latest sale flow in the branch is
                            // reused.
                            if (RetailGlobal.IsPosLastSale)
                            {
                                //读最后一笔销售的营业员
                                DataTable tabFlow = RetailGlobal.Bll.GetMaxSaleFlow(RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                                if (tabFlow != null && tabFlow.Rows.Count > 0)
                                {
                                    string strSaleMan = SIString.TryStr(tabFlow.Rows[0]["sale_man"]);
                                    if (!string.IsNullOrEmpty(strSaleMan))
                                    {
                                        RetailGlobal.SaleMan = strSaleMan;
                                        SetSaleMan();
                                        ClearInput();
                                    }
                                }
                            }
                        }
                        if (string.IsNullOrEmpty(RetailGlobal.SaleMan) || RetailGlobal.SaleMan == "9999")
                        {
                            // With SalesCtrlDB, the first line of a ticket (not a by-sheet return)
                            // needs a salesperson, and cancelling the dialog refuses the item. On
                            // later lines, unless SaleManMore is set, the last line's salesperson
                            // is reused.
                            if (RetailGlobal.SalesCtrlDB)
                            {
                                #region 导购
                                if (_curSaleWay != PosSaleWay.Return || _IsReturnBySheet == false)
                                {
                                    if (_listSaleFlow.Count <= 0)
                                    {
                                        FrmInputSaler frmInputSaler = new FrmInputSaler();
                                        _needSpecial = false;
                                        DialogResult result = frmInputSaler.ShowDialog();
                                        string sSaleMan = frmInputSaler.SaleMan;
                                        string sName = frmInputSaler.SaleName;
                                        if (result == DialogResult.Cancel)
                                        {
                                            ShowMessage("取消输入营业员");
                                            ClearInput();
                                            return -1;
                                        }
                                        else
                                        {
                                            RetailGlobal.SaleMan = sSaleMan;
                                            SetSaleMan();
                                            string strMsg = Language.GetString("#0172") + "[" + sSaleMan + "]" + sName;
                                            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, strMsg, strMsg, 1);
                                            ShowMessage(strMsg);
                                            ClearInput();
                                        }
                                    }
                                    else
                                    {
                                        if (!RetailGlobal.SaleManMore)
                                        {
                                            EVMETOR.MODEL.t_rm_saleflow tempItem;
                                            tempItem = _listSaleFlow[_listSaleFlow.Count - 1];
                                            if (tempItem != null && !String.IsNullOrEmpty(tempItem.sale_man))
                                            {
                                                RetailGlobal.SaleMan = tempItem.sale_man;
                                            }
                                        }

                                    }
                                }
                                #endregion
                            }
                        }
                        // Food mode: the first line of a ticket asks for table card, dining style
                        // and note. Cancelling clears all three and refuses the item.
                        if (RetailGlobal.OpenFoodSale && !RetailGlobal.Foodsalestyle) //如果启用了餐饮模式，则显示餐饮点单界面
                        {
                            if (CurSaleWay != PosSaleWay.Return || _IsReturnBySheet == false)
                            {

                                if (_listSaleFlow.Count <= 0)
                                {
                                    FrmFoodSale frmFoodSale = new FrmFoodSale();
                                    _needSpecial = false;
                                    DialogResult result = frmFoodSale.ShowDialog();
                                    if (result == DialogResult.Cancel)
                                    {
                                        FoodCardNo = "";
                                        FoodStyle = "";
                                        FoodMark = "";
                                        ShowMessage("取消收银员点单");
                                        return -1;
                                    }
                                    else
                                    {
                                        FoodCardNo = frmFoodSale.FoodCardNo;
                                        FoodStyle = frmFoodSale.FoodStyle;
                                        FoodMark = frmFoodSale.FoodMark;
                                        string strmsg = "牌号:" + FoodCardNo + ",就餐方式:" + FoodStyle + (FoodMark == "" ? "" : "," + "备注:" + FoodMark);
                                        ShowMessage(strmsg);
                                    }
                                }
                            }
                        }
                        // An empty salesperson defaults to "9999". The salesperson display is then
                        // refreshed.
                        if (RetailGlobal.SaleMan == "")
                        {
                            RetailGlobal.SaleMan = "9999";
                        }
                        SetSaleMan();

                        // Outside a by-sheet return, the line takes the current salesperson and
                        // member card. A by-sheet return keeps the values copied from the source
                        // line, except in sale mode, which uses the current values.
                        if (!IsReturnBySheet)
                        {
                            saleflow.sale_man = RetailGlobal.SaleMan;
                            if (_vipInfo != null)
                            {
                                saleflow.card_id = _vipInfo.card_id;
                                saleflow.card_no = _vipInfo.card_flowno;
                            }
                        }
                        if (_curSaleWay == PosSaleWay.Sale && _IsReturnBySheet)
                        {
                            saleflow.sale_man = RetailGlobal.SaleMan;
                            if (_vipInfo != null)
                            {
                                saleflow.card_id = _vipInfo.card_id;
                                saleflow.card_no = _vipInfo.card_flowno;
                            }

                        }
                        // Return lines carry the return memo entered for this return.
                        if (CurSaleWay == PosSaleWay.Return)
                        {
                            saleflow.memo = _returnMemo;
                        }
                        // For combine state "8", the suit components are loaded into the line.
                        // Failure refuses the item.
                        if (saleflow.combine_sta == "8")
                        {
                            //套餐商品，获取套餐具体明细
                            if (!GetSuitItems(saleflow))
                            {
                                ShowMessage("获取套餐明细失败");
                                return -1;
                            }
                        }

                        t_rm_saleflow giftSaleFlow = null;

                        if (CurSaleWay == PosSaleWay.Sale)
                        {
                            // In sale mode, a matching item whose ch_message is "1" is offered as
                            // a gift. Yes looks it up with quantity 1 and stamps it like the main
                            // line. It is added right after the main line further down.
                            t_bd_item_info matchInfo = GetMatchItemInfo(saleflow);
                            if (matchInfo != null && matchInfo.ch_message == "1")    //匹配赠品
                            {
                                using (FrmShowItemMatch frm = new FrmShowItemMatch(saleflow, matchInfo))
                                {
                                    DialogResult result = frm.ShowDialog();
                                    if (result == DialogResult.Yes)
                                    {
                                        giftSaleFlow = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, matchInfo.item_no, 1, RetailGlobal.PrtItemName == "4",RetailGlobal.VipPriceType);
                                        if (giftSaleFlow != null)
                                        {
                                            giftSaleFlow.sell_way = Convert.ToChar(_curSaleWay);
                                            giftSaleFlow.oper_id = RetailGlobal.CashierNo;
                                            giftSaleFlow.oper_date = RetailGlobal.DefDateTime;
                                            giftSaleFlow.posid = RetailGlobal.PosId;
                                            giftSaleFlow.last_item_name = RetailGlobal.Bll.ItemNameFormat(giftSaleFlow.item_no, giftSaleFlow.item_name);
                                        }
                                    }
                                }
                            }
                        }

                        // Merging is skipped for by-sheet returns and serial-numbered items.
                        // RetQty sums same-item lines with a positive price, or gift lines ('C')
                        // in sale mode, for the stock check below.
                        if (!IsReturnBySheet && !ItemSnBLL.IsItemSnFlagAsPLU(saleflow))//序列号的商品不判断相同与否进行合并暂时处理为是序列号的不合并
                        {
                            foreach (EVMETOR.MODEL.t_rm_saleflow flow in _listSaleFlow)
                            {
                                if (flow.item_no == saleflow.item_no)
                                {
                                    if ((flow.sale_price > 0) || (_curSaleWay == PosSaleWay.Sale && flow.sell_way == 'C')) //退货不允许赠品进行合并
                                    {
                                        RetQty += flow.sale_qnty;
                                    }
                                }
                            }
                            // A scan merges into an existing line only with IsSumItem on,
                            // print-at-once off and a non-empty ticket. Weighed items merge only
                            // when IsNoAddWeight is set.
                            if (RetailGlobal.IsSumItem && !RetailGlobal.IsPrintAtOnce && bindingSaleFlow.Count > 0)
                            {
                                if ((RetailGlobal.IsNoAddWeight && saleflow.measure_type == "1") || saleflow.measure_type != "1")
                                {
                                    foreach (EVMETOR.MODEL.t_rm_saleflow flow in _listSaleFlow)
                                    {
                                        // bFlag says the candidate line's price is compatible.
                                        // bSpecial marks that the member price equals the normal
                                        // price.
                                        bool bFlag = true; bool bSpecial = false;
                                        if (RetailGlobal.IsSumItem)
                                        {
                                            if (_vipInfo != null)
                                            {
                                                if (_vipInfo.card_id != "")
                                                {
                                                    // disQty holds the price the member would pay. Sale
                                                    // way "1" uses the tier price for price_type,
                                                    // falling back to vip_price and then sale_price. Way
                                                    // "2" multiplies that tier price by the class
                                                    // discount. Any other way multiplies the source
                                                    // price by the class discount. Example: vip_price2
                                                    // 8.00 at discount 0.9 gives 7.20.
                                                    Decimal disQty = 0;
                                                    Decimal disPrice = 0;
                                                    bool isDis = false;
                                                    if (_vipInfo.sale_way == "1")
                                                    {
                                                        if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                                        {
                                                            switch (VipInfo.price_type)
                                                            {
                                                                case "0":
                                                                case "1":
                                                                    disPrice = saleflow.vip_price;
                                                                    break;
                                                                case "2":
                                                                    disPrice = saleflow.vip_price2;
                                                                    break;
                                                                case "3":
                                                                    disPrice = saleflow.vip_price3;
                                                                    break;
                                                                case "4":
                                                                    disPrice = saleflow.vip_price4;
                                                                    break;
                                                                case "5":
                                                                    disPrice = saleflow.vip_price5;
                                                                    break;
                                                                default: disPrice = saleflow.vip_price; break;
                                                            }
                                                            if (disPrice <= 0)
                                                            {
                                                                if (saleflow.vip_price <= 0)
                                                                {
                                                                    disPrice = saleflow.sale_price;
                                                                }
                                                                else
                                                                {
                                                                    disPrice = saleflow.vip_price;
                                                                }
                                                            }
                                                            disQty = disPrice;
                                                            isDis = true;
                                                        }

                                                    }
                                                    else if (_vipInfo.sale_way == "2")
                                                    {
                                                        if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                                        {
                                                            Decimal tempMatchDis = GetClsDiscount(_vipInfo.discount, saleflow.item_clsno);
                                                            switch (VipInfo.price_type)
                                                            {
                                                                case "0":
                                                                case "1":
                                                                    disPrice = saleflow.vip_price;
                                                                    break;
                                                                case "2":
                                                                    disPrice = saleflow.vip_price2;
                                                                    break;
                                                                case "3":
                                                                    disPrice = saleflow.vip_price3;
                                                                    break;
                                                                case "4":
                                                                    disPrice = saleflow.vip_price4;
                                                                    break;
                                                                case "5":
                                                                    disPrice = saleflow.vip_price5;
                                                                    break;
                                                                default: disPrice = saleflow.vip_price; break;
                                                            }
                                                            if (disPrice <= 0)
                                                            {
                                                                if (saleflow.vip_price <= 0)
                                                                {
                                                                    disPrice = saleflow.sale_price;
                                                                }
                                                                else
                                                                {
                                                                    disPrice = saleflow.vip_price;
                                                                }
                                                            }
                                                            disQty = disPrice * tempMatchDis;
                                                            isDis = true; //扫描商品合并时按照折扣商品处理
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                                        {
                                                            Decimal tempMatchDis = GetClsDiscount(_vipInfo.discount, saleflow.item_clsno);
                                                            disQty = saleflow.source_price * tempMatchDis;
                                                            isDis = true; //扫描商品合并时按照折扣商品处理
                                                        }
                                                    }
                                                    if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                                                    {
                                                        // Member-day pricing reads Vipday_discount as
                                                        // "1/mode/value". Mode "1" matches value against
                                                        // today's weekday, and mode "2" looks for today's
                                                        // two-digit day in a "|" list. The card type must be
                                                        // ALL or listed. The lower positive price wins:
                                                        // source 10.00 at 0.85 gives 8.50, which beats 9.00.
                                                        string[] s1 = RetailGlobal.Vipday_discount.Split('/');
                                                        if (s1.Length > 0)
                                                        {
                                                            if (s1[0].ToString() == "1" && s1.Length == 3)
                                                            {
                                                                if (s1[1] == "1")
                                                                {
                                                                    if (s1[2] == SIString.ConvertDayOfWeek(System.DateTime.Now.DayOfWeek) && (RetailGlobal.Vipday_cardtype == "ALL" || (RetailGlobal.Vipday_cardtype + "|").Contains(_vipInfo.card_type + "|")))
                                                                    {
                                                                        Decimal matchClsDis = GetVipClsDiscount(-1, saleflow.item_clsno);
                                                                        if (RetailGlobal.VipdayItemDiscount)
                                                                        {
                                                                            // With VipdayItemDiscount, an item-level discount
                                                                            // replaces the class discount, but only for branches
                                                                            // listed in PosVipdayBranch. Elsewhere -1 turns
                                                                            // member-day pricing off.
                                                                            string[] s = RetailGlobal.PosVipdayBranch.Split('|');
                                                                            if (s.Contains(RetailGlobal.BranchNo))
                                                                            {
                                                                                matchClsDis = GetVipItemDiscount(-1, saleflow.item_no);
                                                                            }
                                                                            else
                                                                            {
                                                                                matchClsDis = -1;
                                                                            }
                                                                        }
                                                                        if (matchClsDis != -1 && disQty > saleflow.source_price * matchClsDis && saleflow.source_price * matchClsDis > 0)
                                                                        {
                                                                            disQty = saleflow.source_price * matchClsDis;
                                                                            isDis = true;
                                                                        }
                                                                    }
                                                                }
                                                                else if (s1[1] == "2")
                                                                {
                                                                    if ((s1[2] + "|").Contains(System.DateTime.Now.Day.ToString().PadLeft(2, '0') + "|"))
                                                                    {
                                                                        if (RetailGlobal.Vipday_cardtype == "ALL" || (RetailGlobal.Vipday_cardtype + "|").Contains(_vipInfo.card_type + "|"))
                                                                        {
                                                                            Decimal matchClsDis = GetVipClsDiscount(-1, saleflow.item_clsno);
                                                                            if (RetailGlobal.VipdayItemDiscount)
                                                                            {
                                                                                string[] s = RetailGlobal.PosVipdayBranch.Split('|');
                                                                                if (s.Contains(RetailGlobal.BranchNo))
                                                                                {
                                                                                    matchClsDis = GetVipItemDiscount(-1, saleflow.item_no);
                                                                                }
                                                                                else
                                                                                {
                                                                                    matchClsDis = -1;
                                                                                }
                                                                            }
                                                                            if (matchClsDis != -1 && disQty > saleflow.source_price * matchClsDis && saleflow.source_price * matchClsDis > 0)
                                                                            {
                                                                                disQty = saleflow.source_price * matchClsDis;
                                                                                isDis = true;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // When the member price is below the normal price, a
                                                    // candidate line merges only if its price equals
                                                    // that member price. An equal price only sets
                                                    // bSpecial.
                                                    if (isDis)
                                                    {
                                                        if (disQty < saleflow.sale_price)
                                                        {
                                                            if (disQty != flow.sale_price)
                                                            {
                                                                bFlag = false;
                                                            }
                                                        }
                                                        else if (disQty == saleflow.sale_price)
                                                        {
                                                            bSpecial = true;
                                                        }
                                                    }
                                                }
                                                else if (flow.sale_price != saleflow.sale_price)
                                                {
                                                    bFlag = false;
                                                }
                                            }
                                            else if (flow.sale_price != saleflow.sale_price)
                                            {
                                                bFlag = false;
                                            }
                                        }
                                        if (flow.item_no == saleflow.item_no)
                                        {

                                            // The batch barcodes must also match after trimming. A
                                            // gift line ('C') is skipped only when bSpecial is
                                            // set.
                                            if (bFlag && flow.item_barcode.ToString().Trim() == saleflow.item_barcode.ToString().Trim())
                                            {
                                                // 去除备品的销售路径
                                                if (!bSpecial || flow.sell_way != 'C')
                                                {
                                                    // Merging sets _inputText to the new quantity and
                                                    // lets FunKeyNum apply it to the existing line.
                                                    // Example: 2 becomes "3". Fresh codes in amount mode
                                                    // add BarcodeAmt divided by the price, with a zero
                                                    // price first set to 1. In weight mode they add the
                                                    // parsed quantity. The result is 0 after the first
                                                    // merge.
                                                    _inputText = (flow.sale_qnty + 1).ToString();
                                                    if (IsFreshItem && !RetailGlobal.IsPluBarWght)
                                                    {
                                                        if (saleflow.sale_price == 0)
                                                        {
                                                            saleflow.sale_price = 1;
                                                        }
                                                        _inputText = (flow.sale_qnty + (BarcodeAmt / saleflow.sale_price)).ToString();
                                                    }
                                                    else if (IsFreshItem && RetailGlobal.IsPluBarWght)
                                                    {
                                                        _inputText = (flow.sale_qnty + saleflow.sale_qnty).ToString();
                                                    }
                                                    FunKeyNum(flow, true);

                                                    _msgString = "交易商品<" + flow.item_no + ">数量为<" + flow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint) + ">";
                                                    ShowMessage(_msgString);
                                                    return 0;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        if (!IsFreshItem)
                        {
                            // Non-fresh items are checked against stock, counting RetQty already
                            // on the ticket. Batch items are skipped because their batch was
                            // already checked.
                            if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                            {
                                if (saleflow.stock_type != "P" && !CheckItemStockQtyKeyNum(RetQty, saleflow, saleflow.sale_qnty))
                                {
                                    return -1;
                                }
                            }
                            // Source money is rounded to the amount decimals, and the new line's
                            // id is one past the current count.
                            saleflow.source_money = Math.Round(saleflow.sale_qnty * saleflow.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            saleflow.flow_id = bindingSaleFlow.Count + 1;

                            //序列号商品录入处理
                            //如果查询商品信息返回序列号状态为1或2或3， 则开始进行序列号录入逻辑处理 
                            //1.验证串号，即根据单品或者套餐明细的单品获取库存，进行先进先出选取数据返回安装单号或者箱号
                            //2.返回数据绑定showsalerow
                            //3.统计数据平账，以免merge等序列号明细丢失
                            DialogResult dSerialNoState =   ItemSnBLL.SnDialogByPLU(this, saleflow);                           
                            // The serial-number dialog answers No to refuse the item before it is
                            // added. Any other result lets it go on.
                            if (dSerialNoState == DialogResult.OK)
                            {
                                saleflow.Item_Sn_No = saleflow.Item_Sn_No;
                            }
                            else if (dSerialNoState == DialogResult.No)
                            {
                                return -1;
                            }
                            // Suit components follow their parent line, marked "N" and linked by
                            // item code and parent flow_id, and they inherit IsJC. A gift line
                            // comes last. ResetSaleFlowId near the end renumbers all ids.
                            bindingSaleFlow.Add(saleflow);

                            //IsJC标示，有些组合套餐需要拆单通知主机处理，所以在这里标示
                            if (saleflow.suit_flag == "Y" && saleflow.suit_items != null && saleflow.suit_items.Count > 0)
                            {
                                foreach (EVMETOR.MODEL.t_rm_saleflow sf in saleflow.suit_items)
                                {
                                    sf.suit_flag = "N";
                                    sf.suit_item_no = saleflow.item_no;
                                    sf.IsJC = saleflow.IsJC;
                                    sf.parent_flowid = saleflow.flow_id;
                                    bindingSaleFlow.Add(sf);
                                    sf.flow_id = bindingSaleFlow.Count + 1;
                                }
                            }
                            if (giftSaleFlow != null)
                            {
                                bindingSaleFlow.Add(giftSaleFlow);
                                giftSaleFlow.flow_id = bindingSaleFlow.Count + 1;
                            }
                            bindingSaleFlow.MoveLast();
                            // 是退货、并对于转赊消单时进行促销折扣计算
                            if (CurSaleWay == PosSaleWay.Return && RetailGlobal.PosPromotionGoods)
                            {
                                // Return promotions: the level code comes from the member card
                                // type, or from the KeZhi member when its discountflag is not "1".
                                // PromotionReturnCal reprices the ticket against the source lines,
                                // and it runs again after member pricing.
                                string levelCode = "";
                                if (_vipSaleState)
                                {
                                    levelCode = VipInfo.card_type;
                                }
                                if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                                {
                                    levelCode = MemberKeZhi.levelCode;
                                }
                                PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow, (_vipSaleState && VipInfo != null) || (!_vipSaleState && MemberKeZhi != null),
                                    levelCode, _vipInfo, VipTypeClsDiscount);
                            }
                            //销售、或、正常开单模式退货
                            if (CurSaleWay == PosSaleWay.Sale || (RetailGlobal.IsPosRetPlan && CurSaleWay == PosSaleWay.Return))
                            {
                                // Sales and planned returns delegate pricing of the new line to
                                // SaleQtyAddInPLU with quantity 1.
                                SaleQtyAddInPLU(_listSaleFlow, saleflow, 1, null);
                            }
                            else //按单退货特殊处理
                            {
                                //vip 会员折扣
                                if ((_vipSaleState && VipInfo != null) || (!_vipSaleState && MemberKeZhi != null))
                                {
                                    // By-sheet return pricing for a member or a KeZhi member uses
                                    // the same tier, discount and member-day rules as the merge
                                    // check. A lower price sets spec_flag "pv", or "vd" for
                                    // member-day, marks IsVipSale and clears the plan. Both money
                                    // fields are recomputed.
                                    decimal decm = 0;
                                    decimal decVip = 0;
                                    bool isvip = false;
                                    string strvipmsg = "";
                                    if (_vipSaleState)
                                    {
                                        strvipmsg = VipInfo.price_type;
                                    }
                                    else
                                    {
                                        strvipmsg = MemberKeZhi.price_type.ToString();
                                    }
                                    string strvipm = strvipmsg;
                                    string strvipsale = _vipSaleState ? VipInfo.sale_way : MemberKeZhi.sale_way;
                                    if (strvipsale == "1") //按会员价进行折扣销售时    积分销售录入的积分记入原价只有原价填1时，售价和原价可以扣验折扣而其他不积分商品会等于原价导致会员积分流水
                                    {
                                        if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)//允许折扣
                                        {
                                            switch (strvipm)
                                            {
                                                case "0":
                                                case "1":
                                                    decVip = saleflow.vip_price;
                                                    break;
                                                case "2":
                                                    decVip = saleflow.vip_price2;
                                                    break;
                                                case "3":
                                                    decVip = saleflow.vip_price3;
                                                    break;
                                                case "4":
                                                    decVip = saleflow.vip_price4;
                                                    break;
                                                case "5":
                                                    decVip = saleflow.vip_price5;
                                                    break;
                                                default: decVip = saleflow.vip_price; break;
                                            }

                                            if (decVip <= 0)
                                            {
                                                if (saleflow.vip_price <= 0)
                                                {
                                                    decVip = saleflow.sale_price;
                                                }
                                                else
                                                {
                                                    decVip = saleflow.vip_price;
                                                }
                                            }
                                            decm = decVip;// vipp会员报价
                                            isvip = true;
                                        }

                                    }
                                    else if (strvipsale == "2")
                                    {

                                        if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)//允许折扣
                                        {
                                            Decimal dVipDiscount = _vipSaleState ? _vipInfo.discount : MemberKeZhi.PriceDiscount;
                                            Decimal tempDecm = GetClsDiscount(dVipDiscount, saleflow.item_clsno);
                                            switch (strvipm)
                                            {
                                                case "0":
                                                case "1":
                                                    decVip = saleflow.vip_price;
                                                    break;
                                                case "2":
                                                    decVip = saleflow.vip_price2;
                                                    break;
                                                case "3":
                                                    decVip = saleflow.vip_price3;
                                                    break;
                                                case "4":
                                                    decVip = saleflow.vip_price4;
                                                    break;
                                                case "5":
                                                    decVip = saleflow.vip_price5;
                                                    break;
                                                default: decVip = saleflow.vip_price; break;
                                            }
                                            if (decVip <= 0)
                                            {
                                                if (saleflow.vip_price <= 0)
                                                {
                                                    decVip = saleflow.sale_price;
                                                }
                                                else
                                                {
                                                    decVip = saleflow.vip_price;
                                                }

                                            }
                                            decm = decVip * tempDecm;
                                            isvip = true; //会员折扣优先扫描折扣，添加参数标记会员设置明细折扣还是会员折扣 
                                        }
                                    }
                                    else
                                    {
                                        if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)//允许折扣
                                        {
                                            Decimal dVipDiscount = _vipSaleState ? _vipInfo.discount : MemberKeZhi.PriceDiscount;
                                            Decimal tempDecm = GetClsDiscount(dVipDiscount, saleflow.item_clsno);
                                            decm = saleflow.source_price * tempDecm;
                                            isvip = true; //扫描商品合并时按照折扣商品处理
                                        }
                                    }
                                    #region 添加vip每日折扣
                                    bool isvipday_dis = false;
                                    if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)//允许折扣
                                    {
                                        string[] s1 = RetailGlobal.Vipday_discount.Split('/');
                                        if (s1.Length > 0)
                                        {
                                            if (s1[0].ToString() == "1" && s1.Length == 3)
                                            {
                                                if (s1[1] == "1")
                                                {
                                                    if (s1[2] == SIString.ConvertDayOfWeek(System.DateTime.Now.DayOfWeek) && (RetailGlobal.Vipday_cardtype == "ALL" || (RetailGlobal.Vipday_cardtype + "|").Contains((_vipSaleState ? _vipInfo.card_type : MemberKeZhi.levelCode) + "|")))
                                                    {
                                                        Decimal VipMatchClsDiscount = GetVipClsDiscount(-1, saleflow.item_clsno);
                                                        if (RetailGlobal.VipdayItemDiscount)
                                                        {
                                                            string[] s = RetailGlobal.PosVipdayBranch.Split('|');
                                                            if (s.Contains(RetailGlobal.BranchNo))
                                                            {
                                                                VipMatchClsDiscount = GetVipItemDiscount(-1, saleflow.item_no);
                                                            }
                                                            else
                                                            {
                                                                VipMatchClsDiscount = -1;
                                                            }
                                                        }
                                                        if (VipMatchClsDiscount != -1 && decm > saleflow.source_price * VipMatchClsDiscount && saleflow.source_price * VipMatchClsDiscount > 0)
                                                        {
                                                            decm = saleflow.source_price * VipMatchClsDiscount;
                                                            isvip = true;
                                                            isvipday_dis = true;
                                                        }
                                                    }
                                                }
                                                else if (s1[1] == "2")
                                                {
                                                    if ((s1[2] + "|").Contains(System.DateTime.Now.Day.ToString().PadLeft(2, '0') + "|"))
                                                    {
                                                        if (RetailGlobal.Vipday_cardtype == "ALL" || (RetailGlobal.Vipday_cardtype + "|").Contains((_vipSaleState ? _vipInfo.card_type : MemberKeZhi.levelCode) + "|"))
                                                        {
                                                            Decimal VipMatchClsDiscount = GetVipClsDiscount(-1, saleflow.item_clsno);
                                                            if (RetailGlobal.VipdayItemDiscount)
                                                            {
                                                                string[] s = RetailGlobal.PosVipdayBranch.Split('|');
                                                                if (s.Contains(RetailGlobal.BranchNo))
                                                                {
                                                                    VipMatchClsDiscount = GetVipItemDiscount(-1, saleflow.item_no);
                                                                }
                                                                else
                                                                {
                                                                    VipMatchClsDiscount = -1;
                                                                }
                                                            }
                                                            if (VipMatchClsDiscount != -1 && decm > saleflow.source_price * VipMatchClsDiscount && saleflow.source_price * VipMatchClsDiscount > 0)
                                                            {
                                                                decm = saleflow.source_price * VipMatchClsDiscount;
                                                                isvip = true;
                                                                isvipday_dis = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                    if (isvip && decm < saleflow.sale_price)
                                    {
                                        saleflow.spec_flag = "pv";
                                        if (isvipday_dis)
                                        {
                                            saleflow.spec_flag = "vd";
                                        }
                                        saleflow.sale_price = decm;
                                        saleflow.IsVipSale = true;//标识该商品为会员价格
                                        saleflow.CurPlan = new t_rm_plan_master_extend();
                                    }
                                    saleflow.sale_money = saleflow.sale_qnty * saleflow.sale_price;
                                    saleflow.source_money = saleflow.source_price * saleflow.sale_qnty;
                                }
                                // A stored-value return forces the price saved from the tender
                                // list, overriding member pricing.
                                if (CurSaleWay == PosSaleWay.Return && IsTendReturnState)
                                {
                                    saleflow.sale_price = returnSalePrice;
                                }
                            }
                            if (CurSaleWay == PosSaleWay.Return && RetailGlobal.PosPromotionGoods)
                            {
                                string levelCode = "";
                                if (_vipSaleState)
                                {
                                    levelCode = VipInfo.card_type;
                                }
                                if (!_vipSaleState && MemberKeZhi != null && MemberKeZhi.discountflag != "1")
                                {
                                    levelCode = MemberKeZhi.levelCode;
                                }
                                PubPromotionFunc.PubPromotionMain.PromotionReturnCal(_listSaleFlow, _lstReturnFlow, (_vipSaleState && VipInfo != null) || (!_vipSaleState && MemberKeZhi != null),
                                    levelCode, _vipInfo, VipTypeClsDiscount);
                            }
                        }
                        else
                        {
                            //增加序列号处理
                            DialogResult dSerialNoState = ItemSnBLL.SnDialogByPLU(this, saleflow);
                            // The fresh-item path adds the line without the stock check and
                            // source-money steps above. Those run later only for 18-character
                            // codes.
                            if (dSerialNoState == DialogResult.OK)
                            {
                                saleflow.Item_Sn_No = saleflow.Item_Sn_No;
                            }
                            else if (dSerialNoState == DialogResult.No)
                            {
                                return -1;
                            }
                            bindingSaleFlow.Add(saleflow);

                            if (saleflow.suit_flag == "Y" && saleflow.suit_items != null && saleflow.suit_items.Count > 0)
                            {
                                foreach (EVMETOR.MODEL.t_rm_saleflow sf in saleflow.suit_items)
                                {
                                    sf.suit_flag = "N";
                                    sf.suit_item_no = saleflow.item_no;
                                    sf.parent_flowid = saleflow.flow_id;
                                    bindingSaleFlow.Add(sf);
                                    sf.flow_id = bindingSaleFlow.Count + 1;
                                }
                            }
                            if (giftSaleFlow != null)
                            {
                                bindingSaleFlow.Add(giftSaleFlow);
                                giftSaleFlow.flow_id = bindingSaleFlow.Count + 1;
                            }
                            bindingSaleFlow.MoveLast();
                            SaleQtyAddInPLU(_listSaleFlow, saleflow, 1);
                        }
                        if ((CurSaleWay == PosSaleWay.Sale || _curSaleWay == PosSaleWay.Return))//经销订货不需要此操作
                        {
                            if (IsFreshItem)
                            {
                                // Fresh barcodes are refused for items with measure type "0". The
                                // line has already been added at this point, so it is removed again.
                                if (saleflow.measure_type == "0")
                                {
                                    _msgString = string.Format(Language.GetString("#0027"), saleflow.item_no);
                                    ShowMessage(_msgString);
                                    _needSpecial = false;
                                    MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                    ClearInput();
                                    bindingSaleFlow.Remove(saleflow);
                                    bindingSaleFlow.MoveLast();
                                    SetTotalAmt();
                                    return -1;
                                }
                                else
                                {
                                    saleflow.item_flag = "1";
                                }
                            }
                            // 18-character fresh codes are priced from the label. The parsed price
                            // is then sanity-checked, and stock is checked last.
                            if (IsFreshItem && _inputText.Length == 18)
                            {
                                if (saleflow.spec_flag != "pv" && BarcodeQty != 0)
                                {
                                    saleflow.sale_money = Math.Round(BarcodeAmt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    // For an 18-character fresh barcode, the amount on the label
                                    // is used as the line money and the unit price is worked back
                                    // from it. Example: amount 12.50 over 2.5 units gives 5.00.
                                    // Lines already marked "pv" keep their member price, and a
                                    // zero quantity (a zero-price item) keeps its price.
                                    saleflow.sale_price = Math.Round(BarcodeAmt / BarcodeQty, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                }
                                if (RetailGlobal.IsBarcodePrice) //参数开启按价格解析时，判断售价与原价的差异是否相差1倍或十分之一进行提示确认以免多个0或少0发生
                                {
                                    // With IsBarcodePrice, the cashier must confirm a price off by
                                    // at least the NumBarcode factor. Example: factor 10 and
                                    // source 5.00 warn at 0.50 or below and at 50.00 or above. No
                                    // removes the line again.
                                    int numB = SIString.TryInt(RetailGlobal.NumBarcode);
                                    if (saleflow.sale_price <= saleflow.source_price / numB || saleflow.sale_price >= saleflow.source_price * numB)
                                    {
                                        if (IsFreshItem)
                                        {
                                            Gfunc.WriteErrorLog("商品：" + RetItemBarcode + " ， 条码为：" + _inputText + " ， 解析出来的价格为" + saleflow.sale_price);
                                        }
                                        _msgString = string.Format("商品[{0}]解析的价格为{1}与原价{2}相差过大,是否继续？", saleflow.item_no, Math.Round(saleflow.sale_price, 2), Math.Round(saleflow.source_price, 2));
                                        ShowMessage(_msgString);
                                        _needSpecial = false;
                                        DialogResult dialogResult = MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                        if (dialogResult == DialogResult.No)
                                        {
                                            ClearInput();
                                            bindingSaleFlow.Remove(saleflow);
                                            bindingSaleFlow.MoveLast();
                                            SetTotalAmt();
                                            return -1;
                                        }
                                    }
                                }
                                // A failed stock check removes the just-added fresh line and
                                // refreshes totals.
                                if (!CheckItemStockQtyKeyNum(RetQty, saleflow, saleflow.sale_qnty))
                                {
                                    bindingSaleFlow.Remove(saleflow);
                                    bindingSaleFlow.MoveLast();
                                    SetTotalAmt();
                                    return -1;
                                }
                            }
                            // Fresh money is recomputed from quantity and price, with a zero price
                            // set to 1. Amount mode takes source money from the source price, and
                            // weight mode takes it from the sale price.
                            if (IsFreshItem && !RetailGlobal.IsPluBarWght)
                            {
                                if (saleflow.sale_price == 0)
                                {
                                    saleflow.sale_price = 1;
                                }
                                saleflow.sale_money = Math.Round(saleflow.sale_qnty * saleflow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                saleflow.source_money = Math.Round(saleflow.sale_qnty * saleflow.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                saleflow.flow_id = bindingSaleFlow.Count;
                            }
                            else if (IsFreshItem && RetailGlobal.IsPluBarWght)
                            {
                                if (saleflow.sale_price == 0)
                                {
                                    saleflow.sale_price = 1;
                                }
                                saleflow.sale_money = Math.Round(saleflow.sale_qnty * saleflow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                //原价给销售价
                                saleflow.source_money = Math.Round(saleflow.sale_qnty * saleflow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                saleflow.flow_id = bindingSaleFlow.Count;
                            }
                            //后台参数控制是否小数位截取到分，一般不用控制，采用最小单位位数，但若最小单位为小于分，只保留最小单位位数
                            if (IsFreshItem && RetailGlobal.IsWeightXSW)
                            {
                                // With IsWeightXSW, fresh money is rounded away from zero to
                                // WeightXSW decimals. Example: 1 decimal turns 12.35 into 12.4.
                                // Weight barcodes recompute it from quantity times price first.
                                decimal decValue = Math.Round(saleflow.sale_money, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                                if (saleflow.BarcodeType == EnumBarcodeType.Weight)
                                {
                                    decValue = Math.Round(saleflow.sale_qnty * saleflow.sale_price, RetailGlobal.WeightXSW, MidpointRounding.AwayFromZero);
                                }
                                saleflow.sale_money = decValue;
                                saleflow.source_money = decValue;
                            }
                            // The accepted last member price is applied here and then consumed, so
                            // it affects one line only.
                            if (_lastVipPrice != 0)
                            {
                                saleflow.sale_price = _lastVipPrice;
                                _lastVipPrice = 0;
                            }
                        }
                        // With the dual-screen module on, the sale data is sent to the secondary
                        // screen.
                        if (RetailGlobal.IsDoubleModule && ViceManager.GetViceManager().IsOn)
                        {
                            SendSellDataToViceOrEndSell();
                        }
                        #region 电子价签

                        // With the ACSSY balance, the current line is pushed to its price display
                        // through the balance's SendData.
                        if (eShop5POS.Commen.BalanceFatory.Balance == Commen.BalanceType.ACSSY)
                        {
                            //电子价签推送
                            t_rm_saleflow tempsaleflow = bindingSaleFlow.Current as t_rm_saleflow;
                            eShop5POS.BLL.PosBll pos = new eShop5POS.BLL.PosBll();
                            Commen.BalanceBase BB = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);
                            eShop5POS.Commen.ACSSY APSSY = (eShop5POS.Commen.ACSSY)BB;
                            pos.ShowPriceVIVA(tempsaleflow, APSSY.SendData);
                        }
                        #endregion
                        if (RetailGlobal.IsPrintAtOnce)
                        {
                            // Print-at-once prints the advance title once per ticket, then the
                            // header once. Both are guarded by flags so later lines print only
                            // their own row.
                            if (RetailGlobal.IsAdvancePrintTitle && !_bIsPrintTitle)
                            {
                                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                RetailGlobal.PosPrinter.PrintOut("\r\n\r\n\r\n");
                                RetailGlobal.PosPrinter.PrintCut();
                                RetailGlobal.PosPrinter.HeaderEmptyLine();
                                PrintTitle(true);
                                _bIsPrintTitle = true;
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }
                            if (!_bIsPrintHeader)
                            {
                                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                if (!_bIsPrintTitle)
                                {
                                    RetailGlobal.PosPrinter.HeaderEmptyLine();
                                }
                                //saleMore判断销售商品类型
                                saleMore = DiffSaleItem(_listSaleFlow);
                                PrintHeader();
                                _bIsPrintHeader = true;
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }
                        }
                        //套餐打印
                        if (RetailGlobal.IsPrtComplexItem && saleflow.combine_sta.Equals("1"))
                        {
                            // Combo lines print their components at the combo's price ratio.
                            // Example: combo 18.00 over a component source total of 20.00 gives a
                            // rate of 0.90, so a 5.00 component prints at 4.50 with 0.50 discount
                            // per unit. Component quantity is the combo quantity times the
                            // component quantity.
                            Decimal splitPrice = RetailGlobal.Bll.GetCombItemSourcePrice(saleflow.item_no);
                            Decimal sRate = splitPrice <= 0 ? 1 : Math.Round(saleflow.sale_price / splitPrice, Convert.ToInt32(RetailGlobal.PosSalePrcPoint.Substring(1, 1)));
                            List<t_bd_item_combsplit> tlist = RetailGlobal.Bll.GetListCombsplit(saleflow.item_no);
                            foreach (t_bd_item_combsplit splits in tlist)
                            {
                                t_rm_saleflow tmpFlow = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, splits.item_no, saleflow.sale_qnty * splits.item_qty, RetailGlobal.PrtItemName.Equals("4"),RetailGlobal.VipPriceType);
                                tmpFlow.sale_price = Math.Round(tmpFlow.source_price * sRate, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                tmpFlow.sale_money = Math.Round(tmpFlow.sale_qnty * tmpFlow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                tmpFlow.spec_flag = "cs"; //套餐优惠
                                tmpFlow.pref_amt = Math.Round(tmpFlow.sale_qnty * (tmpFlow.source_price - tmpFlow.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                tmpFlow.flow_id = bindingSaleFlow.Count + 1;
                                bindingSaleFlow.Add(tmpFlow);
                                bindingSaleFlow.Position = bindingSaleFlow.Count - 1;
                                if (RetailGlobal.IsPrintAtOnce)
                                {
                                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                    PrintAtOnceSaleRow(tmpFlow, "", "", true);
                                    RetailGlobal.PosPrinter.ClosePrinter();
                                }
                            }


                        }
                        else if (RetailGlobal.IsPrintAtOnce)
                        {
                            // Otherwise the line prints once its money is recomputed. With
                            // IsRiOpenWindow, by-sheet returns are not printed here.
                            saleflow.sale_money = Math.Round(saleflow.sale_qnty * saleflow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                            if (RetailGlobal.IsRiOpenWindow)
                            {
                                if (_curSaleWay != PosSaleWay.Return || _IsReturnBySheet == false)
                                {
                                    RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                    PrintAtOnceSaleRow(saleflow, "", "", true);
                                    RetailGlobal.PosPrinter.ClosePrinter();
                                }
                            }
                            else
                            {
                                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                                PrintAtOnceSaleRow(saleflow, "", "", true);
                                RetailGlobal.PosPrinter.ClosePrinter();
                            }
                           
                        }
                        if (RetailGlobal.DevOSDWriter != null)//LED交易商品及金额
                        {
                            // The LED display gets the first line with a true flag, which a
                            // position of 0 or less identifies, and later lines with false.
                            if (bindingSaleFlow.Position <= 0)//第一笔商品
                            {
                                OSDFunction.SendData2OSD(1,
                                    OSDFunction.SetSale2OSD(saleflow, CurSaleWay), true);
                            }
                            else
                            {
                                OSDFunction.SendData2OSD(1,
                                    OSDFunction.SetSale2OSD(saleflow, CurSaleWay), false);
                            }
                        }
                        _msgString = "交易商品<" + saleflow.item_no + ">数量为<" + saleflow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint) + ">";
                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, _msgString, _msgString, LogErrorLevel.Debug);
                        // Per-line entry data is reset only for non-fresh items.
                        if (!IsFreshItem)
                        {
                            ResetSaleFlowData();
                        }
                        bindingSaleFlow.ResetBindings(false);
                        // A suit line keeps the selection on its parent line. Other lines select
                        // the last row.
                        if (saleflow.suit_flag == "Y")
                        {
                            int index = _listSaleFlow.IndexOf(saleflow);
                            if (index >= 0)
                            {
                                bindingSaleFlow.Position = index;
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
                        // Renumbers line ids, refreshes grid and totals, and shows notJcItemMsg if
                        // set, else the item message. It then saves all lines to the temporary
                        // store.
                        ResetSaleFlowId();
                        GvSaleFlow.Refresh();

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

                        //存储所有录入的PLU
                        RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
                        break;

                    }
                // Any state other than Idle refuses item entry with a message.
                default:
                    ShowMessage(Language.GetString("#0022"));
                    return -1;
            }
            return 0;
        }
    }
}
