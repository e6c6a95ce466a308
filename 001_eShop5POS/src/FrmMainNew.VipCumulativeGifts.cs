/*
 * Adds free VIP cumulative-purchase gift lines to the current sale, reprices sale lines when a VIP
 * card is attached or removed, and picks a line's VIP price. Both GiftVipCumalativeFullGiftGoods
 * overloads run the same pipeline: guard checks, a tally of gift quantities already on the sale
 * keyed by the sheet number in each line's spec_flag, a filter that keeps sheets still owed a
 * quantity, a server lookup of the gift goods, the FrmCumalativeFullGiftGoods dialog, and then
 * zero-priced 'C' lines appended to bindingSaleFlow. The overload taking only isInVip asks the
 * server for the sheet|quantity list, while the other is given it. ResetSaleDataByVip rebuilds
 * _listSaleFlow from bindingSaleFlow, and GetVipPrice writes only the line's vip_price field.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EVMETOR.MODEL;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.MODEL;
using Evmetor.Payments;
using Newtonsoft.Json.Linq;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        /// <summary>
        /// isInVip true is the automatic path: it exits silently on every guard and asks the member
        /// before adding gifts. isInVip false is the cashier-triggered path: it shows a message and
        /// clears input on each refusal and opens the gift dialog without asking first.
        /// </summary>
        public void GiftVipCumalativeFullGiftGoods(bool isInVip)
        {
            // Maps a gift sheet number to the total sale_qnty of gift lines already on this sale
            // for that sheet. It is only filled on the cashier path, so on the automatic path
            // every lookup below misses and nothing is subtracted.
            Dictionary<string, decimal> _dicSheetNo = new Dictionary<string, decimal>();
            // Every guard in this branch returns without a message or ClearInput. The else branch
            // runs the same checks but tells the cashier why it stopped.
            if (isInVip)//会员安装表执行
            {
                // 当前为退货流程不赠送赠品
                if (CurSaleWay == PosSaleWay.Return)
                {
                    return;
                }
                // 如果已有领取的赠品则不领取
                bool isExitsVipLjds = false;


                // A single existing gift line ends the automatic path. Such a line has sell_way
                // 'C' in either case and a spec_flag whose first '|' field is "vipljzs" in any
                // letter case. Because of this, the automatic path only runs while the sale holds
                // no gift lines, which lets it offer each sheet's full quantity further down.
                foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                {
                    // A spec_flag that is blank after trimming is skipped before splitting. Only
                    // 'C' lines can carry the gift tag that this file writes.
                    if (saleFlow.sell_way.ToString().ToUpper() == "C" && saleFlow.spec_flag.Trim() != "")
                    {
                        if (saleFlow.spec_flag.Split('|')[0].ToLower() == "vipljzs")
                        {
                            isExitsVipLjds = true;
                            break;
                        }
                    }
                }
                // Skips the whole server query once gifts are already on the sale, so scanning or
                // attaching the card again does not prompt the member a second time.
                if (isExitsVipLjds)
                {
                    return;
                }

                // 检查网络是否连接
                if (!RetailGlobal.IsConnectonServer)
                {
                    return;
                }

            }
            else
            {
                // 当前为退货流程不赠送赠品
                if (CurSaleWay == PosSaleWay.Return)
                {
                    // Return mode is refused before any other check, so the cashier sees this
                    // message even when no VIP card is bound.
                    ShowMessage(Language.GetString("#0022"));
                    ClearInput();
                    return;
                }

                // 当前销售未绑定会员销售不赠送赠品
                if (_vipInfo.card_id == "")
                {
                    // An empty card_id means no member is bound. The server queries below are
                    // keyed by card_id and card_type, so they cannot run without one.
                    ShowMessage("需在会员销售状态下才可进行赠品领取操作");
                    ClearInput();
                    return;
                }

                // 检查网络是否连接
                if (!RetailGlobal.IsConnectonServer)
                {
                    ShowMessage(Language.GetString("#0022"));
                    ClearInput();
                    return;
                }
                // Builds the per-sheet tally from gift lines already sold. Gift lines written
                // below carry spec_flag "vipljzs|" plus the sheet number, so index [1] is the
                // sheet. Example: two lines tagged "vipljzs|S1" with sale_qnty 1 and 2 leave S1 →
                // 3.
                foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                {
                    if (saleFlow.sell_way.ToString().ToUpper() == "C" && saleFlow.spec_flag.Trim() != "")
                    {
                        if (saleFlow.spec_flag.Split('|')[0].ToLower() == "vipljzs")
                        {
                            // For a repeated sheet, the entry is removed and added again with the
                            // summed quantity, which has the same effect as overwriting the value
                            // for that key.
                            if (_dicSheetNo.ContainsKey(saleFlow.spec_flag.Split('|')[1]))
                            {
                                decimal saleQty = _dicSheetNo[saleFlow.spec_flag.Split('|')[1]] + saleFlow.sale_qnty;
                                _dicSheetNo.Remove(saleFlow.spec_flag.Split('|')[1]);
                                _dicSheetNo.Add(saleFlow.spec_flag.Split('|')[1], saleQty);
                            }
                            else
                            {
                                // The first gift line for a sheet seeds its total with that line's
                                // quantity, converted through SIString.TryDec.
                                _dicSheetNo.Add(saleFlow.spec_flag.Split('|')[1], SIString.TryDec(saleFlow.sale_qnty));
                            }
                        }
                    }
                }
            }
            {

                // 获取会员累计满赠赠送的单号及可赠送商品数
                string strSheetAndNums = "";
                // On any exception, strSheetAndNums stays "". The error box and the VIP trace log
                // are shown and written, and control then drops into the final else branch. On the
                // cashier path that branch also shows the no-gift message.
                try
                {
                    // The parsing below expects entries separated by '&', each written as sheet
                    // number '|' quantity allowed, for example "S1|5&S2|2".
                    strSheetAndNums = RetailGlobal.ServerBll.GetVipCumalativeFullGiftGoodsDic(_vipInfo.card_id, _vipInfo.card_type);
                }
                catch (Exception ex)
                {
                    _needSpecial = false;
                    MessageBox.Show(string.Format(Language.GetString("#90001")), RetailGlobal.AppTitle);
                    RetailGlobal.Bll.WriteVIPTraceLog(string.Format("获取会员({0})累积买满赠送的单号及可赠送商品数信息：{1}", _vipInfo.card_id, ex.StackTrace));
                }
                {
                    //如果有未领取的赠送，做提示
                    if (!string.IsNullOrEmpty(strSheetAndNums))
                    {

                        // strNoGet collects sheet numbers wrapped in single quotes and joined by
                        // commas, which is the form passed to GetVipCumalativeFullGiftGoodsInfo.
                        // stra rebuilds the sheet|quantity list with only what is still owed, for
                        // the dialog.
                        string strNoGet = "";
                        string stra = "";
                        // Splitting on '&' and then '|' turns "S1|5&S2|2" into entries ["S1","5"]
                        // and ["S2","2"]. An entry without '|' has no [1] element, and only
                        // matters in the subtraction branch.
                        foreach (string strSheetAndNum in strSheetAndNums.Split('&'))
                        {
                            string[] strSheetAndNumaa = strSheetAndNum.Split('|');
                            // On the automatic path every sheet is requested at full quantity. The
                            // early scan already proved that no gifts from any sheet are on the
                            // sale.
                            if (isInVip)
                            {
                                strNoGet += (strNoGet == "" ? "" : ",") + "'" + strSheetAndNumaa[0].ToString().Trim() + "'";
                            }
                            else if (_dicSheetNo.ContainsKey(strSheetAndNumaa[0].ToString().Trim()))
                            {
                                // Remaining = quantity allowed by the server minus quantity
                                // already on the sale. With S1 allowed 5 and tallied 3, the
                                // remainder is 2, so S1 is requested and "S1|2" is written. With 5
                                // already tallied, the remainder is 0 and S1 is dropped from both
                                // strings.
                                if (SIString.TryDec(strSheetAndNumaa[1].ToString().Trim()) - _dicSheetNo[strSheetAndNumaa[0].ToString().Trim()] > 0)
                                {
                                    //存在未领取的赠品
                                    strNoGet += (strNoGet == "" ? "" : ",") + "'" + strSheetAndNumaa[0].ToString().Trim() + "'";
                                    stra += (stra == "" ? "" : "&") + strSheetAndNumaa[0].ToString().Trim() + "|" + (SIString.TryDec(strSheetAndNumaa[1].ToString().Trim()) - _dicSheetNo[strSheetAndNumaa[0].ToString().Trim()]).ToString().Trim();
                                }
                            }
                            else
                            {
                                // A sheet with no gift lines on the sale keeps its full allowance,
                                // so the original entry text is copied into stra unchanged.
                                strNoGet += (strNoGet == "" ? "" : ",") + "'" + strSheetAndNumaa[0].ToString().Trim() + "'";
                                stra = stra + (stra == "" ? "" : "&") + strSheetAndNum;
                            }
                        }
                        if (!isInVip)
                        {
                            // Only the cashier path swaps in the reduced list, so the dialog sees
                            // remaining quantities. The automatic path passes the server string
                            // through untouched.
                            strSheetAndNums = stra;
                        }

                        // Every sheet has been fully claimed on this sale, so the cashier is told
                        // there is nothing to give.
                        if (strNoGet == "" && !isInVip)
                        {
                            ShowMessage("无可赠送的商品");
                            ClearInput();
                            return;
                        }
                        // Nothing is owed on the automatic path, so it ends without disturbing the
                        // sale.
                        if (strNoGet == "" && isInVip)
                        {
                            return;
                        }


                        // 取得赠品信息
                        DataTable dtGoods = null;
                        try
                        {
                            // Fetches the gift goods rows for the quoted sheet list. The rows read
                            // later need the columns item_no, get_nums, sheet_no and item_flag.
                            dtGoods = RetailGlobal.ServerBll.GetVipCumalativeFullGiftGoodsInfo(strNoGet);
                        }
                        catch (Exception ex)
                        {
                            _needSpecial = false;
                            MessageBox.Show(string.Format(Language.GetString("#90001")), RetailGlobal.AppTitle);
                            RetailGlobal.Bll.WriteVIPTraceLog(string.Format("获取会员({0})累积买满赠送的单号及可赠送商品数信息：{1}", _vipInfo.card_id, ex.StackTrace));
                        }

                        // 如果取得赠品信息
                        if (dtGoods != null && dtGoods.Rows.Count > 0)
                        {
                            // The automatic path needs a Yes from the member before the dialog
                            // opens. The cashier path goes straight to the dialog.
                            bool isShow = false;
                            if (isInVip)
                            {
                                // _needSpecial is cleared before each modal box or dialog in this
                                // file.
                                _needSpecial = false;
                                // Answering No ends the method with the sale unchanged. The prompt
                                // will appear again on a later automatic run, because no gift line
                                // was added.
                                if (MessageBox.Show("尊敬的会员，根据您之前购买的商品累积及会员累积买满赠设置情况，您有可领取的赠品，是否领取？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    isShow = true;
                                }
                            }
                            else
                            {
                                isShow = true;
                            }

                            // The dialog receives the same dtGoods table and the sheet|quantity
                            // string. After it closes, the rows whose item_flag is '1' in that
                            // table decide what is sold.
                            if (isShow)
                            {
                                // 显示会员领取赠品信息
                                using (FrmCumalativeFullGiftGoods f = new FrmCumalativeFullGiftGoods(dtGoods, strSheetAndNums))
                                {
                                    // 销售赠品
                                    try
                                    {
                                        _needSpecial = false;
                                        // Any result other than OK ends the method without adding
                                        // lines.
                                        DialogResult diaRet = f.ShowDialog();
                                        string strInvalidGoods = "";
                                        if (diaRet == DialogResult.OK)
                                        {
                                            // 设置销售列表明细
                                            DataRow[] drArrTempGoods = dtGoods.Select("item_flag='1'");

                                            // An OK with no row flagged '1' adds nothing.
                                            if (drArrTempGoods.Length > 0)
                                            {
                                                // Each flagged row becomes one sale line. Its
                                                // quantity comes from get_nums, and item data comes
                                                // from GetItemInfo for the current branch.
                                                foreach (DataRow drGoods in drArrTempGoods)
                                                {
                                                    // 取得商品信息
                                                    t_rm_saleflow plugin = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo,
                                                                                            drGoods["item_no"].ToString(),
                                                                                            Convert.ToDecimal(drGoods["get_nums"].ToString()),
                                                                                            RetailGlobal.PrtItemName.Equals("4"),
                                                                                            "0");
                                                    // An item that GetItemInfo cannot resolve has its
                                                    // item_no appended to strInvalidGoods and is
                                                    // skipped. The other flagged rows are still
                                                    // processed.
                                                    if (plugin == null)
                                                    {
                                                        strInvalidGoods = strInvalidGoods + drGoods["item_no"].ToString() + ",";
                                                        continue;
                                                    }
                                                    // This tag is what the scans at the top of both
                                                    // overloads read. It lets later runs count this line
                                                    // against its sheet.
                                                    plugin.spec_flag = "vipljzs|" + drGoods["sheet_no"].ToString().Trim();
                                                    plugin.sell_way = 'C'; // CUSTOMER_grant 客户赠送（领券）
                                                    // The gift line is sold at zero price and zero
                                                    // money, and its full value is booked as discount in
                                                    // pref_amt.
                                                    plugin.sale_price = 0;
                                                    plugin.sale_money = 0;
                                                    // The second character of PosSaleAmtPointF is parsed
                                                    // as the decimal count; a value like "F2" gives 2.
                                                    // With source_price 12.50 and sale_qnty 2, pref_amt
                                                    // = (12.50 - 0) * 2 = 25.00.
                                                    plugin.pref_amt = Math.Round((plugin.source_price - plugin.sale_price) * plugin.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                                                    // Sets the display name through ItemNameFormat from
                                                    // the item number and name.
                                                    plugin.last_item_name = RetailGlobal.Bll.ItemNameFormat(plugin.item_no, plugin.item_name);
                                                    // 促销员
                                                    if (RetailGlobal.SaleMan == "" || RetailGlobal.SaleMan == null)
                                                    {
                                                        // The fallback is written back to
                                                        // RetailGlobal.SaleMan, not just to this line, so
                                                        // later lines and sales also receive it.
                                                        RetailGlobal.SaleMan = "9999";
                                                    }
                                                    plugin.sale_man = RetailGlobal.SaleMan;

                                                    // 销售时间
                                                    plugin.oper_date = System.DateTime.Now;
                                                    // 收银员
                                                    plugin.oper_id = RetailGlobal.CashierNo;

                                                    // 流水号
                                                    plugin.flow_id = bindingSaleFlow.Count + 1;

                                                    // Lines with stock_type "P" need a barcode batch
                                                    // before they are added, because item_barcode,
                                                    // produce_date and valid_date come from
                                                    // FrmItemBarCodeSelect.
                                                    if (plugin.stock_type == "P")
                                                    {

                                                        using (FrmItemBarCodeSelect f1 = new FrmItemBarCodeSelect(plugin, PosSaleWay.Sale, _listSaleFlow, false))
                                                        {
                                                            // With exactly one batch it is verified without
                                                            // showing the dialog. Any other count, including
                                                            // zero, opens the selection dialog.
                                                            int count = f1.GetBatchCount();
                                                            if (count == 1)
                                                            {
                                                                if (f1.OneBatchVerification())
                                                                {
                                                                    plugin.item_barcode = f1._itemBarCode;
                                                                    plugin.produce_date = f1._produceDate;
                                                                    plugin.valid_date = f1._validDate;
                                                                }
                                                                else
                                                                {
                                                                    // Failing verification leaves the foreach loop, not
                                                                    // just this row. Gift lines already added stay on
                                                                    // the sale, and the remaining flagged rows are not
                                                                    // added.
                                                                    break;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                //showitembarcode为多批次情况下，状态检测时，防止统计单号数目出错
                                                                _needSpecial = false;
                                                                // Cancelling the batch dialog also leaves the whole
                                                                // loop, with the same effect: earlier gifts stay and
                                                                // later rows are skipped.
                                                                if (f1.ShowDialog() == DialogResult.OK)
                                                                {
                                                                    plugin.item_barcode = f1._itemBarCode;
                                                                    plugin.produce_date = f1._produceDate;
                                                                    plugin.valid_date = f1._validDate;
                                                                }
                                                                else
                                                                {
                                                                    break;
                                                                }
                                                            }

                                                        }
                                                    }
                                                    //混售商品设定
                                                    if (plugin.combine_sta.Equals("A"))
                                                    {
                                                        // Lines with combine_sta "A" can only be sold when
                                                        // element records exist for the item in this branch.
                                                        List<t_bd_item_element> tem_list = RetailGlobal.Bll.GetItemElements(RetailGlobal.BranchNo, plugin.item_no);
                                                        //混售未设置的不能销售
                                                        if (tem_list.Count <= 0)
                                                        {
                                                            _needSpecial = false;
                                                            MessageBox.Show("商品[" + plugin.item_name + "]为未定义成分商品的混售商品,不能销售！\r\n" +
                                                                                "注：后台的混售商品成分设置模块设置该商品！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                            // This return exits the whole method. Gifts added in
                                                            // earlier iterations remain in bindingSaleFlow.
                                                            return;
                                                        }
                                                        else
                                                        {
                                                            //混售已设置，当成分比例不存在时，提示后台设置
                                                            bool isNetNull = true;
                                                            // At least one element with a non-null item_qty
                                                            // greater than zero is needed. An element list where
                                                            // every item_qty is null or 0 counts as unset.
                                                            foreach (t_bd_item_element tem in tem_list)
                                                            {
                                                                if (tem.item_qty != null)
                                                                {
                                                                    if (tem.item_qty.Value > 0)
                                                                    {
                                                                        isNetNull = false;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            if (isNetNull)
                                                            {
                                                                _needSpecial = false;
                                                                MessageBox.Show("商品[" + plugin.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！\r\n" +
                                                                                    "注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                                // Same as the empty-list case: the method ends and
                                                                // earlier gift lines are kept.
                                                                return;
                                                            }
                                                        }
                                                    }


                                                    // flow_id was set to Count + 1 just before this Add,
                                                    // so gift lines take consecutive numbers after the
                                                    // existing lines. Skipped rows use up no number.
                                                    bindingSaleFlow.Add(plugin);

                                                }

                                            }


                                        }
                                    }
                                    finally { }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when the sheet string is empty, either because the server
                        // returned nothing or because the query failed. Only the cashier path
                        // reports it.
                        if (!isInVip)
                        {
                            ShowMessage("无可赠送的商品");
                            ClearInput();
                        }
                    }

                }
            }
        }
        /// <summary>
        /// 会员领赠品载入和领取时执行的方法
        /// </summary>
        /// <param name="isInVip">是否为会员安装状态执行</param>
        /// <param name="strSheetAndNums">已领取信息</param>
        public void GiftVipCumalativeFullGiftGoods(bool isInVip, string strSheetAndNums)
        {
            //sdpz|number&sdpz2|3
            Dictionary<string, decimal> _dicSheetNo = new Dictionary<string, decimal>();
            // Runs the same guards and tally as the other overload. Here the sheet|quantity string
            // comes from the caller, so no server query happens before filtering. The connection
            // check still applies, because the goods lookup below uses ServerBll.
            if (isInVip)//会员安装表执行
            {
                // 当前为退货流程不赠送赠品
                if (CurSaleWay == PosSaleWay.Return)
                {
                    return;
                }
                // 如果已有领取的赠品则不领取
                bool isExitsVipLjds = false;


                // Any gift line tagged "vipljzs" already on the sale stops the automatic path.
                // This keeps its full-quantity request from adding a sheet's gifts twice.
                foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                {
                    if (saleFlow.sell_way.ToString().ToUpper() == "C" && saleFlow.spec_flag.Trim() != "")
                    {
                        if (saleFlow.spec_flag.Split('|')[0].ToLower() == "vipljzs")
                        {
                            isExitsVipLjds = true;
                            break;
                        }
                    }
                }
                // Returns before touching the caller's string, so an automatic run after gifts are
                // on the sale changes nothing.
                if (isExitsVipLjds)
                {
                    return;
                }
                // 检查网络是否连接
                if (!RetailGlobal.IsConnectonServer)
                {
                    return;
                }

            }
            else
            {
                // 当前为退货流程不赠送赠品
                if (CurSaleWay == PosSaleWay.Return)
                {
                    // Return mode is rejected first, ahead of the VIP and connection checks, with
                    // the same message and ClearInput as the other overload.
                    ShowMessage(Language.GetString("#0022"));
                    ClearInput();
                    return;
                }

                // 当前销售未绑定会员销售不赠送赠品
                if (_vipInfo.card_id == "")
                {
                    ShowMessage("需在会员销售状态下才可进行赠品领取操作");
                    ClearInput();
                    return;
                }

                // 检查网络是否连接
                if (!RetailGlobal.IsConnectonServer)
                {
                    ShowMessage(Language.GetString("#0022"));
                    ClearInput();
                    return;
                }
                // Tallies sale_qnty per sheet from the "vipljzs|sheet" tags. For example, lines
                // "vipljzs|S1" with quantities 1 and 2 give S1 → 3.
                foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                {
                    if (saleFlow.sell_way.ToString().ToUpper() == "C" && saleFlow.spec_flag.Trim() != "")
                    {
                        if (saleFlow.spec_flag.Split('|')[0].ToLower() == "vipljzs")
                        {
                            // Replacing the entry through Remove and Add keeps one key per sheet
                            // while the total grows.
                            if (_dicSheetNo.ContainsKey(saleFlow.spec_flag.Split('|')[1]))
                            {
                                decimal saleQty = _dicSheetNo[saleFlow.spec_flag.Split('|')[1]] + saleFlow.sale_qnty;
                                _dicSheetNo.Remove(saleFlow.spec_flag.Split('|')[1]);
                                _dicSheetNo.Add(saleFlow.spec_flag.Split('|')[1], saleQty);
                            }
                            else
                            {
                                _dicSheetNo.Add(saleFlow.spec_flag.Split('|')[1], SIString.TryDec(saleFlow.sale_qnty));
                            }
                        }
                    }
                }
            }
            {

                // An empty or null caller string goes straight to the final else branch. That
                // branch shows the no-gift message on the cashier path only.
                if (!string.IsNullOrEmpty(strSheetAndNums))
                {

                    string strNoGet = "";
                    // Plays the same role as stra in the other overload: the sheet|remaining list
                    // that replaces the caller's string on the cashier path.
                    string strReceVedSheetIdAndNum = "";
                    foreach (string strSheetAndNum in strSheetAndNums.Split('&'))
                    {
                        string[] strSheetAndNumaa = strSheetAndNum.Split('|');
                        if (isInVip)
                        {
                            // The automatic path requests every sheet in the caller's string at
                            // full quantity, because no gift lines exist yet.
                            strNoGet += (strNoGet == "" ? "" : ",") + "'" + strSheetAndNumaa[0].ToString().Trim() + "'";
                        }
                        else if (_dicSheetNo.ContainsKey(strSheetAndNumaa[0].ToString().Trim()))
                        {
                            // With a caller entry "S1|5" and 3 already on the sale, the entry
                            // "S1|2" is kept. At 5 or more already on the sale, the result is not
                            // above zero and S1 is omitted.
                            if (SIString.TryDec(strSheetAndNumaa[1].ToString().Trim()) - _dicSheetNo[strSheetAndNumaa[0].ToString().Trim()] > 0)
                            {
                                strNoGet += (strNoGet == "" ? "" : ",") + "'" + strSheetAndNumaa[0].ToString().Trim() + "'";
                                strReceVedSheetIdAndNum += (strReceVedSheetIdAndNum == "" ? "" : "&") + strSheetAndNumaa[0].ToString().Trim() + "|" + (SIString.TryDec(strSheetAndNumaa[1].ToString().Trim()) - _dicSheetNo[strSheetAndNumaa[0].ToString().Trim()]).ToString().Trim();
                            }
                        }
                        else
                        {
                            // A sheet not yet on the sale is requested, and its entry text is
                            // carried over verbatim.
                            strNoGet += (strNoGet == "" ? "" : ",") + "'" + strSheetAndNumaa[0].ToString().Trim() + "'";
                            strReceVedSheetIdAndNum = strReceVedSheetIdAndNum + (strReceVedSheetIdAndNum == "" ? "" : "&") + strSheetAndNum;
                        }
                    }
                    if (!isInVip)
                    {
                        // The dialog below receives this reduced list on the cashier path, and the
                        // caller's original string on the automatic path.
                        strSheetAndNums = strReceVedSheetIdAndNum;
                    }

                    // Every sheet in the caller's string has been fully claimed on this sale.
                    if (strNoGet == "" && !isInVip)
                    {
                        ShowMessage("无可赠送的商品");
                        ClearInput();
                        return;
                    }
                    if (strNoGet == "" && isInVip)
                    {
                        return;
                    }


                    // 取得赠品信息
                    DataTable dtGoods = null;
                    try
                    {
                        // The quoted, comma-separated sheet list drives the goods lookup. A
                        // failure leaves dtGoods null and ends the flow after the error box.
                        dtGoods = RetailGlobal.ServerBll.GetVipCumalativeFullGiftGoodsInfo(strNoGet);
                    }
                    catch (Exception ex)
                    {
                        _needSpecial = false;
                        MessageBox.Show(string.Format(Language.GetString("#90001")), RetailGlobal.AppTitle);
                        RetailGlobal.Bll.WriteVIPTraceLog(string.Format("获取会员({0})累积买满赠送的单号及可赠送商品数信息：{1}", _vipInfo.card_id, ex.StackTrace));
                    }

                    // 如果取得赠品信息
                    if (dtGoods != null && dtGoods.Rows.Count > 0)
                    {
                        bool isShow = false;
                        if (isInVip)
                        {
                            _needSpecial = false;
                            // A No answer leaves the sale as it was, so a later call can offer the
                            // gifts again.
                            if (MessageBox.Show("尊敬的会员，根据您之前购买的商品累积及会员累积买满赠设置情况，您有可领取的赠品，是否领取？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                isShow = true;
                            }
                        }
                        else
                        {
                            isShow = true;
                        }

                        if (isShow)
                        {
                            // 显示会员领取赠品信息
                            using (FrmCumalativeFullGiftGoods f = new FrmCumalativeFullGiftGoods(dtGoods, strSheetAndNums))
                            {
                                // 销售赠品
                                try
                                {
                                    _needSpecial = false;
                                    // Only an OK result leads to adding the rows whose item_flag
                                    // is '1' in dtGoods.
                                    DialogResult diaRet = f.ShowDialog();
                                    string strInvalidGoods = "";
                                    if (diaRet == DialogResult.OK)
                                    {
                                        // 设置销售列表明细
                                        DataRow[] drArrTempGoods = dtGoods.Select("item_flag='1'");

                                        // Each flagged row becomes one sale line with quantity
                                        // get_nums.
                                        if (drArrTempGoods.Length > 0)
                                        {
                                            foreach (DataRow drGoods in drArrTempGoods)
                                            {
                                                // 取得商品信息
                                                t_rm_saleflow plugin = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo,
                                                                                        drGoods["item_no"].ToString(),
                                                                                        Convert.ToDecimal(drGoods["get_nums"].ToString()),
                                                                                        RetailGlobal.PrtItemName.Equals("4"),
                                                                                        "0");
                                                // Unresolved item numbers are gathered in
                                                // strInvalidGoods and their rows skipped.
                                                if (plugin == null)
                                                {
                                                    strInvalidGoods = strInvalidGoods + drGoods["item_no"].ToString() + ",";
                                                    continue;
                                                }
                                                // Tags the line with its sheet so the tally at the
                                                // top of either overload counts it next time.
                                                plugin.spec_flag = "vipljzs|" + drGoods["sheet_no"].ToString().Trim();
                                                plugin.sell_way = 'C'; // CUSTOMER_grant 客户赠送（领券）
                                                plugin.sale_price = 0;
                                                plugin.sale_money = 0;
                                                // Sale price is zero, so pref_amt equals
                                                // source_price times quantity, rounded to the digit
                                                // count taken from PosSaleAmtPointF. For example,
                                                // 3.20 × 3 = 9.60.
                                                plugin.pref_amt = Math.Round((plugin.source_price - plugin.sale_price) * plugin.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                                                plugin.last_item_name = RetailGlobal.Bll.ItemNameFormat(plugin.item_no, plugin.item_name);
                                                // 促销员
                                                if (RetailGlobal.SaleMan == "" || RetailGlobal.SaleMan == null)
                                                {
                                                    // An empty or null global sale man is replaced by
                                                    // "9999" and kept for later lines.
                                                    RetailGlobal.SaleMan = "9999";
                                                }
                                                plugin.sale_man = RetailGlobal.SaleMan;

                                                // 销售时间
                                                plugin.oper_date = System.DateTime.Now;
                                                // 收银员
                                                plugin.oper_id = RetailGlobal.CashierNo;

                                                // 流水号
                                                plugin.flow_id = bindingSaleFlow.Count + 1;

                                                // Batch selection fills item_barcode, produce_date
                                                // and valid_date for stock_type "P" items.
                                                if (plugin.stock_type == "P")
                                                {

                                                    using (FrmItemBarCodeSelect f1 = new FrmItemBarCodeSelect(plugin, PosSaleWay.Sale, _listSaleFlow, false))
                                                    {
                                                        int count = f1.GetBatchCount();
                                                        if (count == 1)
                                                        {
                                                            if (f1.OneBatchVerification())
                                                            {
                                                                plugin.item_barcode = f1._itemBarCode;
                                                                plugin.produce_date = f1._produceDate;
                                                                plugin.valid_date = f1._validDate;
                                                            }
                                                            else
                                                            {
                                                                // A failed single-batch verification stops the whole
                                                                // loop; lines added so far remain.
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            //showitembarcode为多批次情况下，状态检测时，防止统计单号数目出错
                                                            _needSpecial = false;
                                                            if (f1.ShowDialog() == DialogResult.OK)
                                                            {
                                                                plugin.item_barcode = f1._itemBarCode;
                                                                plugin.produce_date = f1._produceDate;
                                                                plugin.valid_date = f1._validDate;
                                                            }
                                                            else
                                                            {
                                                                // Cancelling the batch dialog stops the whole loop;
                                                                // lines added so far remain.
                                                                break;
                                                            }
                                                        }

                                                    }
                                                }
                                                //混售商品设定
                                                if (plugin.combine_sta.Equals("A"))
                                                {
                                                    // Mixed-sale items with combine_sta "A" are checked
                                                    // for element records before being added.
                                                    List<t_bd_item_element> tem_list = RetailGlobal.Bll.GetItemElements(RetailGlobal.BranchNo, plugin.item_no);
                                                    //混售未设置的不能销售
                                                    if (tem_list.Count <= 0)
                                                    {
                                                        _needSpecial = false;
                                                        MessageBox.Show("商品[" + plugin.item_name + "]为未定义成分商品的混售商品,不能销售！\r\n" +
                                                                            "注：后台的混售商品成分设置模块设置该商品！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                        // Exits the method entirely, keeping gift lines
                                                        // already appended.
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        //混售已设置，当成分比例不存在时，提示后台设置
                                                        bool isNetNull = true;
                                                        // The item is sellable once any element has an
                                                        // item_qty value greater than zero.
                                                        foreach (t_bd_item_element tem in tem_list)
                                                        {
                                                            if (tem.item_qty != null)
                                                            {
                                                                if (tem.item_qty.Value > 0)
                                                                {
                                                                    isNetNull = false;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        if (isNetNull)
                                                        {
                                                            _needSpecial = false;
                                                            MessageBox.Show("商品[" + plugin.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！\r\n" +
                                                                                "注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                            return;
                                                        }
                                                    }
                                                }


                                                // Gift lines join bindingSaleFlow in order, each
                                                // with flow_id one more than the count before it was
                                                // added.
                                                bindingSaleFlow.Add(plugin);

                                            }

                                        }


                                    }
                                }
                                finally { }
                            }
                        }
                    }
                }
                else
                {
                    // The caller's string was empty, so on the cashier path the cashier is told
                    // there are no gifts.
                    if (!isInVip)
                    {
                        ShowMessage("无可赠送的商品");
                        ClearInput();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the sale list after a VIP card is bound (isVip true) or removed (isVip false).
        /// It sets or clears the card fields and restores prices, then replaces _listSaleFlow with
        /// the processed lines and refreshes the grid and bindings. It only acts in Sale or Return
        /// mode.
        /// </summary>
        private void ResetSaleDataByVip(bool isVip)
        {
            // Collects every processed line in bindingSaleFlow order. Its contents become the new
            // _listSaleFlow.
            List<t_rm_saleflow> listSaleFlowTemp = new List<t_rm_saleflow>();

            if ((CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return))
            {
                foreach (t_rm_saleflow saleFlow in bindingSaleFlow)
                {
                    // Binding a card copies card_id and card_flowno to each line. The line's
                    // sale_man is replaced by the member's sale_id only when
                    // IsVipPosDefaultSaleMan is set and _vipHaveSaleMan is true.
                    if (isVip)
                    {
                        saleFlow.card_id = _vipInfo.card_id;
                        saleFlow.card_no = _vipInfo.card_flowno;
                        if (RetailGlobal.IsVipPosDefaultSaleMan && _vipHaveSaleMan)
                        {
                            saleFlow.sale_man = _vipInfo.sale_id;
                        }
                    }
                    else
                    {
                        // Removing the card blanks the card fields. It then drops the "pv"
                        // promotion flag and the current plan, so those discounts no longer apply.
                        saleFlow.card_id = "";
                        saleFlow.card_no = "";
                        // 以下两种情况不变
                        // 1:赠品
                        // 2:已经换过价格的条码
                        // 当取消会员信息时，撤销促销变价区的促销
                        if (saleFlow.spec_flag == "pv")
                        {
                            saleFlow.spec_flag = "";
                        }
                        if (saleFlow.CurPlan != null)
                        {
                            saleFlow.CurPlan = null;
                        }
                        // Price-barcode lines get their amount and quantity back from the barcode
                        // and derive the unit price from them. For example, BarcodeAmt 9.00 and
                        // BarcodeQty 0.5 give sale_price 18.00. With source_price 20.00,
                        // source_money is 10.00 at the amount precision.
                        if (saleFlow.BarcodeType == EnumBarcodeType.Barcode_Price)
                        {
                            saleFlow.sale_money = saleFlow.BarcodeAmt;
                            saleFlow.sale_qnty = saleFlow.BarcodeQty;
                            saleFlow.sale_price = saleFlow.sale_money / saleFlow.sale_qnty;
                            saleFlow.source_money = Math.Round(saleFlow.sale_qnty * saleFlow.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                    }

                    // Zero-priced lines and lines with Gift_type "1" are kept exactly as they are.
                    // They skip both the repricing and SaleQtyAddInPLU.
                    if (saleFlow.sale_price == 0 || saleFlow.Gift_type == "1")
                    {
                        listSaleFlowTemp.Add(saleFlow);
                    }
                    else
                    {
                        // 这三种类型不变价格   pd：铺货  pc：铺货退货  N:不与其它规则叠加  条码换价
                        if (saleFlow.spec_flag.ToLower() != "pd" && saleFlow.spec_flag.ToLower() != "pc" && saleFlow.suit_flag != "N" && saleFlow.BarcodeType != EnumBarcodeType.Barcode_Price)//套餐不按会员处理
                        {
                            // Resets the price to source_price plus maf_add_price, rounded to the
                            // price precision, and the money to the amount precision. For example,
                            // 10.00 + 1.50 = 11.50, and with quantity 3 the money is 34.50.
                            saleFlow.sale_price = Math.Round(saleFlow.source_price + saleFlow.maf_add_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            saleFlow.sale_money = Math.Round(saleFlow.sale_price * saleFlow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                        // The line is added to the temporary list first. SaleQtyAddInPLU then
                        // receives that list, the line and its quantity.
                        listSaleFlowTemp.Add(saleFlow);
                        SaleQtyAddInPLU(listSaleFlowTemp, saleFlow, saleFlow.sale_qnty);
                    }
                }

                // Clearing and refilling _listSaleFlow happens after the loop over bindingSaleFlow
                // ends, so the collection being walked is not changed while it is enumerated.
                _listSaleFlow.Clear();
                if (listSaleFlowTemp != null)
                {
                    _listSaleFlow.AddRange(listSaleFlowTemp);
                    GvSaleFlow.Refresh();
                }
                // ResetBindings(true) tells bound controls that the item list and its metadata
                // changed, so the grid redraws every row.
                bindingSaleFlow.ResetBindings(true);
            }
        }
        /// <summary>
        /// 会员销售时，确定以什么样的方式来给商品定价
        /// </summary>
        /// <param name="saleflow">当前销售行</param>
        public void GetVipPrice(t_rm_saleflow saleflow)
        {
            // Runs only while a VIP sale is active and VipInfo is set. Price-barcode lines keep
            // their barcode price. When the method does run, it changes only saleflow.vip_price
            // and leaves sale_price unchanged.
            if (_vipSaleState && VipInfo != null && saleflow.BarcodeType != EnumBarcodeType.Barcode_Price)
            {
                decimal sale_price = 0;
                decimal vipPrice = 0;
                if (_vipInfo.sale_way == "1")  //会员销售合计方式：1=单品方式
                {
                    // Lines without allowDiscount "1" keep their vip_price unless
                    // RetailGlobal.VipDctItem is set.
                    if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                    {
                        // price_type picks a tier price. "0", "1" and any unknown value use
                        // vip_price, and "2" to "5" use vip_price2 to vip_price5.
                        switch (VipInfo.price_type)
                        {
                            case "0":
                            case "1":
                                vipPrice = saleflow.vip_price;
                                break;
                            case "2":
                                vipPrice = saleflow.vip_price2;
                                break;
                            case "3":
                                vipPrice = saleflow.vip_price3;
                                break;
                            case "4":
                                vipPrice = saleflow.vip_price4;
                                break;
                            case "5":
                                vipPrice = saleflow.vip_price5;
                                break;
                            default:
                                vipPrice = saleflow.vip_price;
                                break;
                        }
                        // A tier price of zero or less falls back to vip_price, and then to
                        // sale_price. For example, price_type "3" with vip_price3 0, vip_price 8
                        // and sale_price 10 gives 8. If vip_price is also 0, the result is 10.
                        if (vipPrice <= 0)
                        {
                            if (saleflow.vip_price <= 0)
                            {
                                vipPrice = saleflow.sale_price;        //如果vip没有设置，则填入标准售价。
                            }
                            else
                            {
                                vipPrice = saleflow.vip_price;     //不存在vip等级价格时，使用会员价（为了过渡，新升级的两版不会有影响）
                            }
                        }
                        sale_price = vipPrice;
                        // The chosen price overwrites vip_price. Calling this again with
                        // price_type "0" or "1" returns that stored value.
                        saleflow.vip_price = sale_price;
                    }
                }
                else if (_vipInfo.sale_way == "2") //会员销售合计方式：2=全单折扣方式
                {
                    if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                    {
                        // GetClsDiscount returns a factor from the member's discount and the item
                        // class. The chosen tier price is multiplied by that factor.
                        decimal disc = GetClsDiscount(_vipInfo.discount, saleflow.item_clsno);
                        switch (VipInfo.price_type)
                        {
                            case "0":
                            case "1":
                                vipPrice = saleflow.vip_price;
                                break;
                            case "2":
                                vipPrice = saleflow.vip_price2;
                                break;
                            case "3":
                                vipPrice = saleflow.vip_price3;
                                break;
                            case "4":
                                vipPrice = saleflow.vip_price4;
                                break;
                            case "5":
                                vipPrice = saleflow.vip_price5;
                                break;
                            default:
                                vipPrice = saleflow.vip_price;
                                break;
                        }
                        // Uses the same fallback as the per-item mode: tier price, then vip_price,
                        // then sale_price when each earlier value is zero or less.
                        if (vipPrice <= 0)
                        {
                            if (saleflow.vip_price <= 0)
                            {
                                vipPrice = saleflow.sale_price;        //如果vip没有设置，则填入标准售价。
                            }
                            else
                            {
                                vipPrice = saleflow.vip_price;     //不存在vip等级价格时，使用会员价（为了过渡，新升级的两版不会有影响）
                            }
                        }

                        // The discount is applied after the fallback. For example, a fallback
                        // price of 8 with disc 0.9 stores 7.2 in vip_price, with no rounding here.
                        sale_price = vipPrice * disc;
                        saleflow.vip_price = sale_price;
                    }
                }
            }
        }
    }
}
