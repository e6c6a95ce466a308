/*
 * Routes a POS function key to its handler and holds two receipt-printing helpers. CallKeyFunc
 * lowercases the key's func_id and refuses every key while a self-checkout settlement is running.
 * In self-checkout mode it allows only a short list of keys. It then dispatches on the id, and
 * most sale actions run only in SALE status. The plu branch chains item lookups by barcode,
 * sub-code and keyword according to global search settings. After the dispatch it records the key
 * in _lastKeyFunId, which the next call reads to decide whether to keep the default quantity. In
 * dual-module mode it also pushes the sale to the secondary screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using System.IO;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        #region 全局定义

        /// <summary>
        /// Set by the "wxf" branch from the payment-method dialog: OK sets it to true, No sets it
        /// to false, and any other result leaves the earlier value in place.
        /// </summary>
        public bool _isWxfBarCode;

        #endregion

        #region 业务定义
        /// <summary>
        /// 按键功能
        /// </summary>
        public void CallKeyFunc(MODEL.t_rm_function keyfunc)
        {
            // A null key is ignored. Like every early return below, this skips the update of
            // _lastKeyFunId at the end of the method.
            if (keyfunc == null)
                return;
            string funcId = keyfunc.func_id.ToLower();

            // While a self-checkout settlement is in progress, every key is refused before any
            // other state is touched.
            if (this._autoPosChecking)
            {
                ShowMessage("自助结算中,此功能不能使用");
                return;
            }

            // In self-checkout mode only tot, vip, zzst, zzst's companion zzsy, plu and can get
            // through. Keys remapped from "IT" to plu further down are still checked here under
            // their lowered "it..." id, so they are rejected.
            if (_autoPos)
            {
                if (funcId != "tot" && funcId != "vip" && funcId != "zzsy" && funcId != "zzst" && funcId != "plu" && funcId != "can")
                {
                    ShowMessage("自助收银模式,此功能不能使用");
                    return;
                }
            }

            // The quantity entered with a "num" key survives only when the very next key is plu,
            // zbm, bul or can. Any other sequence resets _defaultItemQnty to 1. The comparison
            // uses func_id as given, not the lowered funcId.
            if (_lastKeyFunId != "num" || (keyfunc.func_id != "plu" && keyfunc.func_id != "zbm" && keyfunc.func_id != "bul" && keyfunc.func_id != "can"))
                _defaultItemQnty = 1;

            // A key whose id starts with "IT" and has type '3' acts as a plu key. Its func_name
            // becomes the input text, so the lookup below searches for that name.
            if (keyfunc.func_id.StartsWith("IT") && keyfunc.type == '3')
            {
                funcId = "plu";
                _inputText = keyfunc.func_name;
                SetCursorText();
                ShowMessage("部类商品:" + _inputText);
            }

            switch (funcId)
            {
                case "plu":
                    // In demo builds a sale cannot grow past MaxSaleGoodsQtyInDemo lines. The
                    // input is cleared and nothing is looked up.
                    if (RetailGlobal.IsDemo && this.bindingSaleFlow != null && bindingSaleFlow.List != null && bindingSaleFlow.List.Count >= SIString.TryDec(RetailGlobal.MaxSaleGoodsQtyInDemo))
                    {
                        MessageBox.Show(string.Format(Language.GetString("#02039"), _inputText), RetailGlobal.AppTitle);
                        ClearInput();
                        return;
                    }

                    if (_posStatus == PosStatus.PD)
                    {
                        // In PD status the list is blocked once it already holds more than 800
                        // lines, so 801 lines is the largest size reached.
                        if (bindingSaleFlow != null && bindingSaleFlow.List != null && bindingSaleFlow.List.Count > 800)
                        {
                            MessageBox.Show("最大可允许盘点商品不能超过800个", RetailGlobal.AppTitle);
                            ClearInput();
                            return;
                        }
                    }

                    // Saved so the quantity prompt further down fires only when this key actually
                    // added a sale line.
                    int oldFlowCount = bindingSaleFlow.Count;
                    // Search order with ZbmSearchFirst is ZBM, then PLU, then ZJM. Because &&
                    // short-circuits, each later lookup runs only when the one before it returned
                    // -2, and ZJM also needs IsSaleByZjm.
                    if (RetailGlobal.ZbmSearchFirst)
                    {
                        if (FunKeyZBM() == -2 && FunKeyPLU(false) == -2 && RetailGlobal.IsSaleByZjm)
                            FunKeyZJM();
                    }
                    else
                    {
                        // Barcode-first resolution. An exact barcode hit with exactly one row
                        // replaces the input with that item_no before the PLU lookup.
                        if (RetailGlobal.CodeSearchLike)
                        {
                            // Empty input stops here, without the demo or count feedback and
                            // without recording the key.
                            if (_inputText.Length == 0)
                                return;

                            DataTable dtBarcode = RetailGlobal.Bll.getItemInfoByBarcode(_inputText);
                            if (dtBarcode != null && dtBarcode.Rows.Count == 1)
                            {
                                _inputText = dtBarcode.Rows[0]["item_no"].ToString();
                                FunKeyPLU(false);
                            }
                            else
                            {
                                // Falls back to a partial barcode match. Each row is copied into
                                // an item model so it can be shown in the selection list.
                                DataTable dtBarcodeLike = RetailGlobal.Bll.getItemInfoByBarcodeLike(_inputText);
                                List<MODEL.t_bd_item_info> likeItems = new List<MODEL.t_bd_item_info>();
                                MODEL.t_bd_item_info likeItem = null;
                                foreach (DataRow row in dtBarcodeLike.Rows)
                                {
                                    likeItem = new MODEL.t_bd_item_info();
                                    likeItem.item_no = row["item_no"].ToString().Trim();
                                    likeItem.item_name = row["item_name"].ToString().Trim();
                                    likeItem.sale_price = Convert.ToDecimal(row["sale_price"]);
                                    likeItems.Add(likeItem);
                                }

                                // A single fuzzy match only rewrites _inputText; the PLU call at
                                // the end of this block does the sale.
                                if (likeItems.Count == 1)
                                {
                                    _inputText = likeItems[0].item_no;
                                }
                                else if (likeItems.Count > 1)
                                {
                                    // With several matches the cashier picks one in a dialog. If
                                    // nothing is picked, ItemNo is empty and the typed text stays
                                    // unchanged.
                                    FrmZJMSel zjmForm = new FrmZJMSel(likeItems);
                                    _needSpecial = false;
                                    zjmForm.ShowDialog();
                                    if (!string.IsNullOrEmpty(zjmForm.ItemNo))
                                        _inputText = zjmForm.ItemNo;
                                }
                            }
                        }

                        // Keyword search, used when ZjmSearchFirst and IsSaleByZjm are both set. A
                        // single ZJM match is sold at once; otherwise a wider item search follows.
                        if (RetailGlobal.ZjmSearchFirst && RetailGlobal.IsSaleByZjm)
                        {
                            List<MODEL.t_bd_item_info> zjmItems = RetailGlobal.Bll.GetItemByZJMNoLike(_inputText);
                            if (zjmItems.Count == 1)
                            {
                                _inputText = zjmItems[0].item_no;
                                FunKeyPLU(false);
                            }
                            else
                            {
                                string keyword = _inputText;
                                if (!string.IsNullOrEmpty(keyword))
                                {
                                    // Single quotes are doubled because the keyword is pasted
                                    // straight into SQL string literals below.
                                    keyword = keyword.Replace("'", "''");

                                    StringBuilder likeWhere = new StringBuilder();
                                    // The contains-style clause is built only when QueryItem is
                                    // false. Otherwise likeWhere stays empty and is passed that
                                    // way to the second query.
                                    if (!RetailGlobal.QueryItem)
                                    {
                                        likeWhere.AppendFormat(" and ( A.item_no like '%{0}%' ", keyword);
                                        likeWhere.AppendFormat(" or a.item_subno like '%{0}%' ", keyword);
                                        likeWhere.AppendFormat(" or a.item_rem like '%{0}%' ", keyword);
                                        // Barcodes are matched by prefix ('kw%'), while the other
                                        // columns match anywhere in the text ('%kw%').
                                        likeWhere.AppendFormat(" or A.item_no in (select item_no from t_bd_item_barcode where item_barcode like '{0}%') ", keyword);
                                        likeWhere.AppendFormat(" or a.item_name like '%{0}%' ", keyword);
                                        likeWhere.AppendFormat(" or a.item_clsno like '%{0}%' ", keyword);
                                        likeWhere.AppendFormat(" or a.item_brand like '%{0}%' ", keyword);
                                        likeWhere.Append(" ) ");
                                    }

                                    StringBuilder exactWhere = new StringBuilder();
                                    // Same columns as the fuzzy clause, but with equality, so
                                    // exact hits come first in the merged list.
                                    exactWhere.AppendFormat(" and ( A.item_no = '{0}' ", keyword);
                                    exactWhere.AppendFormat(" or a.item_subno = '{0}' ", keyword);
                                    exactWhere.AppendFormat(" or a.item_rem = '{0}' ", keyword);
                                    exactWhere.AppendFormat(" or A.item_no in (select item_no from t_bd_item_barcode where item_barcode = '{0}') ", keyword);
                                    exactWhere.AppendFormat(" or a.item_name = '{0}' ", keyword);
                                    exactWhere.AppendFormat(" or a.item_clsno = '{0}' ", keyword);
                                    exactWhere.AppendFormat(" or a.item_brand = '{0}' ", keyword);
                                    exactWhere.Append(" ) ");

                                    List<MODEL.t_bd_item_info> exactItems = RetailGlobal.Bll.GetItemInfoByOne(exactWhere.ToString(), 0);
                                    List<MODEL.t_bd_item_info> fuzzyItems = RetailGlobal.Bll.GetItemInfoByOne(likeWhere.ToString(), 0);
                                    // Merges the fuzzy results into the exact list, skipping
                                    // item_no values already there (compared after Trim). For
                                    // example, exact [A] plus fuzzy [A, B] gives [A, B].
                                    foreach (MODEL.t_bd_item_info info in fuzzyItems)
                                    {
                                        if (exactItems.Find(a => a.item_no.Trim() == info.item_no.Trim()) == null)
                                            exactItems.Add(info);
                                    }

                                    // No match at all shows a not-found message, clears the input
                                    // and returns.
                                    if (exactItems == null || exactItems.Count == 0)
                                    {
                                        MessageBox.Show(string.Format(Language.GetString("#00211"), _inputText), RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                        ClearInput();
                                        return;
                                    }

                                    if (exactItems.Count == 1)
                                    {
                                        _inputText = exactItems[0].item_no;
                                        FunKeyPLU(false);
                                    }
                                    else if (RetailGlobal.ItemQueryStockQty)
                                    {
                                        FrmItemStockQuery stockQueryForm = new FrmItemStockQuery(_inputText.Trim());
                                        _needSpecial = false;
                                        stockQueryForm.ShowDialog();
                                        if (stockQueryForm.itemF5 != string.Empty)
                                        {
                                            _inputText = stockQueryForm.itemF5.ToString();
                                            FunKeyPLU(false);
                                        }
                                    }
                                    else
                                    {
                                        FrmItemQuery itemQueryForm = new FrmItemQuery(_inputText.Trim());
                                        _needSpecial = false;
                                        itemQueryForm.ShowDialog();
                                        if (itemQueryForm.itemF5 != string.Empty)
                                        {
                                            _inputText = itemQueryForm.itemF5.ToString();
                                            FunKeyPLU(false);
                                        }
                                    }
                                }
                            }
                        }

                        // Default PLU-first chain: PLU, then ZBM, then ZJM, each only when the
                        // previous call returned -2. It also runs after the barcode and keyword
                        // branches above, using whatever _inputText they left.
                        if (FunKeyPLU(false) == -2 && FunKeyZBM() == -2 && RetailGlobal.IsSaleByZjm)
                            FunKeyZJM();
                    }

                    // Auto quantity prompt. It runs only when the sale gained a line,
                    // IsAutoShowNum is on, and both print-at-once and item summing are off.
                    if (bindingSaleFlow.Count > oldFlowCount && RetailGlobal.IsAutoShowNum && !RetailGlobal.IsPrintAtOnce && !RetailGlobal.IsSumItem && bindingSaleFlow != null && bindingSaleFlow.Count > 0)
                    {
                        EVMETOR.MODEL.t_rm_saleflow curFlow = bindingSaleFlow.Current as EVMETOR.MODEL.t_rm_saleflow;
                        // A blank measure_type is normalized to "0". Only type "0" opens the
                        // quantity entry, so other measure types skip it.
                        if (string.IsNullOrEmpty((curFlow.measure_type ?? "").Trim()))
                            curFlow.measure_type = "0";
                        if (curFlow.measure_type == "0")
                        {
                            // IsInputNum is raised only for the duration of FunKeyNum and cleared
                            // right after.
                            IsInputNum = true;
                            FunKeyNum(curFlow);
                            IsInputNum = false;
                        }
                    }

                    // Resets the scan box and reselects its text so the next scan replaces it.
                    if (uC_Code1 != null && uC_Code1.CodeValue != "")
                    {
                        uC_Code1.CodeValue = "";
                        uC_Code1.Focus();
                        uC_Code1.txtCode.SelectAll();
                    }
                    break;
                case "zbm":
                    FunKeyZBM();
                    break;
                case "num":
                    // Quantity entry runs only in SALE status. The null argument means no specific
                    // sale line is passed, unlike the auto prompt above.
                    if (_posStatus == PosStatus.SALE)
                    {
                        IsInputNum = true;
                        FunKeyNum(null);
                        IsInputNum = false;
                    }
                    break;
                case "wgt":
                    FunKeyWGT();
                    break;
                // Pattern used by many keys below: in SALE the handler runs, in PD message #0022
                // is shown, and in any other status the key does nothing.
                case "prc":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyPRC();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "dct":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyDCT();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "yhq":
                    FunKeyYHQ();
                    break;
                case "can":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyCAN();
                    break;
                case "gdj":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyGDJ();
                    else
                    {
                        //视为没有键处理
                        if (_posStatus == PosStatus.PD)
                            ShowMessage(Language.GetString("#0022"));
                    }
                    break;
                //客显品牌设置
                case "csed":
                    FunKeyCSD();
                    break;
                //断电恢复销售数据
                case "reco":
                    // Recovering sale data after power loss is allowed only when the system
                    // parameter cashier_rec_data is "1".
                    if (RetailGlobal.Bll.GetSysParm("cashier_rec_data").Trim() == "1")
                    {
                        RecoverySaleData();
                    }
                    break;
                //流水数据查询
                case "logq":
                    LogDataQuery();                           //该功能可在任何状态执行
                    break;
                // 直接退货
                case "ret":
                    // Unlike most keys, direct return shows #0022 in every non-SALE status, not
                    // only in PD.
                    if (_posStatus == PosStatus.SALE)
                        FunKeyRET();
                    else
                    {
                        //视为没有键,
                        ShowMessage(Language.GetString("#0022"));
                    }
                    break;
                // 无小票退款
                case "cha":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyCHA();
                    else
                    {
                        if (_posStatus == PosStatus.PD)
                            ShowMessage(Language.GetString("#0022"));
                    }
                    break;
                //赠送
                case "giv":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyGIV();
                    else
                    {
                        if (_posStatus == PosStatus.PD)
                            ShowMessage(Language.GetString("#0022"));
                    }
                    break;
                case "tot":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyTOT("");
                    break;
                case "rmb":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyRMB();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "hkd":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyHKD();  
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "usd":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyUSD();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "cek":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyCEK(); 
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "cdt":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyCRD(); 
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "spay":
                    if (_posStatus == PosStatus.SALE)
                        FunKeySPY();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "zfb":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyZFB();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "yzf":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyYZF();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "wxf":
                    // The barcode/code selection dialog appears only for a normal sale with
                    // customer scan-pay enabled. Cancel or closing without a result leaves the
                    // switch before FunKeyWXF; in other cases FunKeyWXF runs with the current
                    // _isWxfBarCode.
                    if (CurSaleWay == PosSaleWay.Sale && RetailGlobal.EnableCustScanPay)
                    {
                        FrmWXFSelect form = new FrmWXFSelect();
                        form.TopLevel = true;
                        this._needSpecial = false;
                        form.ShowDialog();
                        if (form.DialogResult == DialogResult.OK)
                            this._isWxfBarCode = true;
                        if (form.DialogResult == DialogResult.No)
                            this._isWxfBarCode = false;
                        if (form.DialogResult == DialogResult.Cancel || form.DialogResult == DialogResult.None) break;
                    }
                    FunKeyWXF();
                    break;
                case "csc":
                    // Server-dependent keys (csc, gua, sco, fjy) first test the server connection
                    // and show #0111 instead when it fails.
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        FunKeyCSC();
                    }
                    else
                    {
                        this._needSpecial = false;
                        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    }
                    break;
                case "gua":
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        PayWayForGua();
                    }
                    else
                    {
                        this._needSpecial = false;
                        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    }
                    break;
                case "gwq":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyGWQ();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "lgq":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyLGQ();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "fkf":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyFKF();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "chz":
                    if (_posStatus == PosStatus.SALE)
                        SaveCardAdd();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "faka":
                    // Card issue, balance query and card change are available only when the
                    // TradeVersions parameter is "M".
                    if (RetailGlobal.Bll.GetSysParm("TradeVersions").Trim() == "M")
                        SaveCardMake();
                    break;
                case "bal":
                    if (RetailGlobal.Bll.GetSysParm("TradeVersions").Trim() == "M")
                        BalanceQuery();
                    break;
                case "ccd":
                    if (RetailGlobal.Bll.GetSysParm("TradeVersions").Trim() == "M")
                        ChangeCard();
                    break;
                //超市积分适用
                case "sco":
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        FunKeyScore();
                    }
                    else
                    {
                        this._needSpecial = false;
                        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    }
                    break;
                //促销员业绩统计使用
                case "dou":
                    FunKeySaleMan();
                    break;
                case "mmo":
                    FunKeyDoMemo();
                    break;
                case "tchc":  //套件换货
                    FunKeySuitChange();
                    break;
                case "opd"://按流水退货(家电),型号取得上一笔流水符合条件的的商品流水信息
                    FunKeyOPD();
                    break;

                case "kzs":
                    // Kezhi keys do nothing unless the new Kezhi payment integration is enabled.
                    // The string picks the Kezhi function to open.
                    if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi)
                    {
                        EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiFunc(this, "客至功能");
                    }
                    break;
                case "kzv":
                    if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi)
                    {
                        EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiFunc(this, "客至会员");
                    }
                    break;
                case "lok":
                    FunKeyLOK();
                    break;
                case "vip":
                    // The member key acts the same in the PLU and PAY operation states and is
                    // ignored in any other state.
                    if (_posState == PosOpState.PLU)
                        FunKeyVipSale(false, null);
                    else if (_posState == PosOpState.PAY)
                        FunKeyVipSale(false, null);
                    break;
                case "nti":
                    FunKeyNTI();
                    break;
                case "fjy":
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        FunKeyFJY();
                    }
                    else
                    {
                        this._needSpecial = false;
                        MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    }
                    break;
                case "mem":
                    FunKeyMEM();
                    break;
                case "ord":
                    ChangeCusOrderStatus();
                    break;
                case "opu":
                    if (_posStatus == PosStatus.SALE)
                        CusPickUp();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "dwn":
                    FunKeyDWN();
                    break;
                case "vsq":
                    VipBillQuery();
                    break;
                case "vel":
                    FunKeyVEL();
                    break;
                case "cfp":
                    if (_posStatus == PosStatus.SALE)
                        ValueTend();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "dy":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyDm();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "jk":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyJK();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "qt":
                    // During payment this key only shows #0022 and returns early, so it is not
                    // recorded as the last key and the secondary screen is not updated.
                    if (this._posState == PosOpState.PAY)
                    {
                        ShowMessage(Language.GetString("#0022"));
                        return;
                    }
                    break;
                case "jc":
                    if (_posStatus == PosStatus.SALE)
                    {
                        // After the mode selection, when sales control is on, the salesman is
                        // forced to "9999" and pushed to the display.
                        FunKeyJCModeSelect();
                        if (RetailGlobal.SalesCtrlDB)
                        {
                            RetailGlobal.SaleMan = "9999";
                            SetSaleMan();
                        }
                    }
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "qh":
                    if (_posStatus == PosStatus.SALE)
                    {
                        FunKeyJTH();
                        if (RetailGlobal.SalesCtrlDB)
                        {
                            RetailGlobal.SaleMan = "9999";
                            SetSaleMan();
                        }
                    }
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "splq":
                    if (_posStatus == PosStatus.SALE)
                        GiftVipGoods(false);//赠会员商品
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "pcxg":
                    if (_posStatus == PosStatus.SALE)
                        ItemBarCodeModify(this.CurSaleWay);
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "zplq":
                    if (_posStatus == PosStatus.SALE)
                        GiftVipCumalativeFullGiftGoods(false);//赠会员累计赠品
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "wrd":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyWRD();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "smg":
                    if (_posStatus == PosStatus.SALE)
                        FunKeySMG();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "stq":
                    StockQuery(false);
                    break;
                case "vipq":
                    VipQuery();
                    break;
                //对客收银
                case "caa":
                    if (_posStatus == PosStatus.SALE)
                        CashAccount();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "gsh":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyGsh();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                // 换盘点单
                case "chs":
                    ChangeStock();
                    break;
                case "slq":
                    FunKeyContiueWGT();
                    break;
                //商品查询
                case "itq":
                    ItemQuery();
                    break;
                //修改口令
                case "chp":
                    ChangePwd();
                    break;
                // zkk 折扣券查询
                case "zkq":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyZKQ();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                // hfspsj 还原商品售价，继续变价
                case "hfspsj":
                    if (_posStatus == PosStatus.SALE)
                        RecoverGoodsSalePrice();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                //联营区证件录入
                case "lyq":
                    if (_posStatus == PosStatus.SALE)
                        LeadingCertifiCate();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "dzc":
                    if (_posStatus == PosStatus.SALE)
                        FunKeyDZC();
                    else if (_posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "food":
                    // The first test is implied by the second, so this amounts to showing #0022
                    // only in PD status.
                    if (_posStatus != PosStatus.SALE && _posStatus == PosStatus.PD)
                        ShowMessage(Language.GetString("#0022"));
                    break;
                case "zzst":
                    // Self-checkout settings open only while the terminal is in self-checkout
                    // mode.
                    if (this._autoPos)
                    {
                        AutoPOS.AutoPOSManager.OpenSetting();
                    }
                    else
                    {
                        ShowMessage("自助模式下,才能进入自助收银设置");
                    }
                    break;
                case "chd":
                    this.FunKeyCH();
                    break; 
                //预书单/预售单/销售定单
                case "ysd":
                case "ado":
                    this.FunKeyPdjFlow();
                    break;
                //现货控货单
                case "cav":
                    this.FunKeyCAVFlow();
                    break;
                //证件券售卖
                case "certbs":
                    this.CertBagSale();
                    break;
                //商品半成品生成
                case "ppk":
                    this.PrePackage();
                    break;
                case "djgl":
                    {
                        // Checks the cashier's CustAmt grant and returns with the returned message
                        // when it is refused. When granted, nothing else happens in this branch.
                        string cashierNo = RetailGlobal.CashierNo;
                        string RetMsg = "";
                        if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.CustAmt, ref RetMsg))
                        {
                            MessageBox.Show(RetMsg, RetailGlobal.AppTitle);
                            return;
                        }
                    }
                    break;
                case "yjdl":
                    FunKeyLogin();
                    break;
                case "xsjf":
                    OLScoreOrder();
                    break;
                case "netchg":
                    ChangeNet();
                    break;
                //客至订单自提
                case "kzzt":
                    if (EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi)
                    {
                        EVMETOR.ESHOP5.Kezhi.KzMemberFactory.KezhiFunc(this, "客至订单自提");
                    }
                    break;
                // Known ids with no action here. They are listed so they do not fall into the
                // custom-key default.
                case "dcd":
                case "gut":
                case "wsh":
                case "chpd":
                case "qpd":
                case "chk":
                case "jccz":
                case "jcxf":
                case "zzsy":
                case "zjm":
                case "rcp":
                case "rcd":
                case "fzgn":
                case "more":
                    break;
                default:
                    // Ids starting with "#" are custom keys, and the rest of the id is passed on.
                    // For example, "#A1" arrives lowered as "#a1" and FunKeyCUST gets "a1".
                    if (funcId.Length > 0 && funcId.Substring(0, 1) == "#")
                        FunKeyCUST(funcId.Substring(1, funcId.Length - 1));
                    break;
            }

            // Stored in lowercase. The next call compares it with "num" to decide whether
            // _defaultItemQnty is kept.
            _lastKeyFunId = funcId;

            // With a dual module and the secondary controller switched on, every handled key ends
            // its pay view and resends the sale data.
            if (RetailGlobal.IsDoubleModule && ViceController.ViceManager.GetViceManager().IsOn)
            {
                ViceController.ViceManager.GetViceManager().EndPay();
                SendSellDataToViceOrEndSell();
            }
        }

        public void AutoPosCommandDelegate(AutoPosAPI.AutoPosCommandType CommandType, object obj)
        {
        }

        /// <summary>
        /// Top-up for a stored-value card. RetailGlobal.LastSavCardAmt is cleared before the form
        /// opens and read afterwards to learn how much was added.
        /// </summary>
        private void SaveCardAdd()
        {
            if (this.VipInfo != null && !string.IsNullOrEmpty(this.VipInfo.card_id))
            {
                RetailGlobal.LastSavCardAmt = 0;
                FrmVipQueryChoose form = new FrmVipQueryChoose(this.VipInfo.card_id);
                form.SaveCardAdd();
                // Adds the top-up to the member's residual_amt string and refreshes the balance
                // label. For example, "50" plus 100 gives "150", shown with the PosSaleAmtPoint
                // format. The global is then reset to 0.
                if (RetailGlobal.LastSavCardAmt > 0 && this._vipInfo != null)
                {
                    decimal amt = 0;
                    _vipInfo.residual_amt = (RetailGlobal.LastSavCardAmt + SIString.TryDec(_vipInfo.residual_amt)).ToString();
                    amt = SIString.TryDec(_vipInfo.residual_amt);
                    lbVipRetAmt.Text = amt.ToString(RetailGlobal.PosSaleAmtPoint);
                    RetailGlobal.LastSavCardAmt = 0;
                }
            }
            else
            {
                // Without a current member card the top-up form opens without a card number, and
                // the local member balance is not touched.
                FrmVipQueryChoose form = new FrmVipQueryChoose();
                form.SaveCardAdd();
            }
        }



        #endregion

        #region 打印相关

        private void PrintTopImageEventHandler()
        {
            // Logo printing. It runs only when the active balance device is a PC balance, logo
            // printing is enabled and the logo file exists.
            eShop5POS.Commen.BalanceBase bal = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);

            if (bal == null || !bal._isPCBalance || !RetailGlobal.XPPrintLogo || !System.IO.File.Exists(RetailGlobal.XPPrintLogoAddr))
            {
                return;
            }

            // The balance object also serves as the PC printer, so it is cast to the printer
            // interface to print the image.
            eShop5POS.Commen.IPCPrinterCashDrawerBase pcPrintBll = (eShop5POS.Commen.IPCPrinterCashDrawerBase)bal;

            pcPrintBll.PrintLineToImage(RetailGlobal.XPPrintLogoAddr, true);

        }

        /// <summary>
        /// 打印单号小票
        /// </summary>
        private static void FlowNoImage(List<PrintString> listPrtStr)
        {
            // Looks for a receipt or sheet number in the printed lines and prints it as a barcode
            // or QR image. PrintSheetNoCode 0 turns this off.
            eShop5POS.Commen.BalanceBase bal = eShop5POS.Commen.BalanceFatory.GetBll(eShop5POS.Commen.BalanceFatory.Balance);

            string printStr = "";

            if (bal != null && bal._isPCBalance)
            {
                if (RetailGlobal.PrintSheetNoCode != 0)
                {
                    if (string.IsNullOrEmpty(printStr))
                    {
                        // Scans the lines in order and stops at the first match. Lines with "流水号"
                        // or "单号" take the text after the first ':' or '：', so "单号:ABC" gives
                        // "ABC".
                        foreach (var PrintString in listPrtStr)
                        {
                            if (PrintString.PrtSrt.IndexOf("流水号") >= 0)
                            {
                                printStr = PrintString.PrtSrt.Trim().Split(':', '：')[1];
                                break;
                            }
                            else
                                if (PrintString.PrtSrt.IndexOf("单号") >= 0)
                                {
                                    printStr = PrintString.PrtSrt.Trim().Split(':', '：')[1];
                                    break;
                                }
                                else
                                    if (PrintString.PrtSrt.IndexOf("NO") >= 0 && PrintString.PrtSrt.Trim().Length >= 22)
                                    {
                                        printStr = PrintString.PrtSrt.Trim().Substring(3, 19);
                                        break;
                                    }
                        }
                    }
                }
            }

            eShop5POS.Commen.IPCPrinterCashDrawerBase pcPrintBll = (eShop5POS.Commen.IPCPrinterCashDrawerBase)bal;

            if (!string.IsNullOrEmpty(printStr))
            {
                // Images are written to a Coupons folder under the current directory, created when
                // missing, and named after the number with a .bmp extension.
                string imagName = Environment.CurrentDirectory + "\\Coupons\\";
                if (!Directory.Exists(imagName))
                {
                    Directory.CreateDirectory(imagName);
                }
                imagName = imagName + printStr + ".bmp";

                // Mode 1 renders a CODE_128 barcode at 170×150, and mode 2 a 150×150 QR code. The
                // file is then sent to the printer as an image line.
                if (RetailGlobal.PrintSheetNoCode == 1)
                {
                    Common.BarCode.CreateBarCode(printStr, imagName, 170, 150, ZXing.BarcodeFormat.CODE_128);
                }
                if (RetailGlobal.PrintSheetNoCode == 2)
                {
                    Common.QrCode.CreateQrCode(printStr, imagName, 150, 150);
                }
                pcPrintBll.PrintLineToImage(imagName, false);
            }
        }
        #endregion
    }
}
