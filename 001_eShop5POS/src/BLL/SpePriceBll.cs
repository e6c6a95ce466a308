/*
 * Applies member special prices to POS sale lines while enforcing per-sheet quantity limits. The
 * constructor loads the price rules for the member type and, only when any exist, the card's
 * earlier special-price sales. That history load is also what sets speEnabald, so handleSalePrice
 * does nothing until it has succeeded. handleSalePrice works on clones of the rules and adds up
 * earlier and in-basket quantities for the matching sheet. It then either reprices a line or
 * splits it into a special part flagged vs and a normal part flagged pv. After checkout,
 * seveSpeSaleFlow sends the vs lines to the server.
 */
using eShop5POS.MODEL;
using eShop5POS;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace eShop5POS.BLL
{
    /// <summary>
    /// 会员特价业务
    /// </summary>
    public class SpePriceBll
    {
        /// <summary>
        /// Set true only when getOldSale finishes without an exception, and false when it fails. If
        /// no price rules exist, getOldSale is never called and this stays false.
        /// </summary>
        public bool speEnabald = false;

        public string VipType { get; set; }

        public string CardId { get; set; }

        public List<EVMETOR.MODEL.t_rm_saleflow> saleList { get; set; }

        public List<eShop5POS.MODEL.spepriceinfo> speList { get; set; }

        public List<t_rm_vip_speprice_saleflow> oldeSpecSaleList { get; set; }

        /// <summary>
        /// Optional preloaded sales history. getOldSale uses it in place of a server query only
        /// when RetailGlobal.VipQuerySimple is on.
        /// </summary>
        private DataTable _OldSaleDt = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="list"></param>
        public SpePriceBll(string vipType, List<EVMETOR.MODEL.t_rm_saleflow> list, string card_id, DataTable OldSaleDt = null)
        {
            VipType = vipType;
            CardId = card_id;
            saleList = list;
            // getSpeList reads VipType, so VipType must be assigned first. _OldSaleDt must also be
            // set before getOldSale below reads it.
            speList = getSpeList();
            _OldSaleDt = OldSaleDt;
            if (speList != null && speList.Count > 0)
            {
                // When no rules exist the history is not loaded, oldeSpecSaleList stays null and
                // speEnabald stays false.
                oldeSpecSaleList = getOldSale();
            }

        }

        /// <summary>
        /// 获取特价
        /// </summary>
        public List<MODEL.spepriceinfo> getSpeList()
        {
            try
            {
                List<MODEL.spepriceinfo> list = new List<MODEL.spepriceinfo>();

                System.Data.DataTable dt = RetailGlobal.Bll.getSpeTable(VipType);

                // Returns null, not an empty list, for a missing or empty table and for any
                // exception. That includes a limit or price cell that decimal.Parse rejects, so
                // one bad row drops every rule.
                if (dt == null || dt.Rows.Count < 1)
                {
                    return null;
                }

                int rows = dt.Rows.Count;
                if (rows > 0)
                {
                    for (int j = 0; j < rows; j++)
                    {
                        MODEL.spepriceinfo t_rm_spe_priceset = DataRowToModel(dt.Rows[j]);
                        if (t_rm_spe_priceset != null)
                        {
                            list.Add(t_rm_spe_priceset);
                        }
                    }
                }
                return list;
            }
            catch
            {
                return null;
            }
        }
        #region 私有

        /// <summary>
        /// Converts one rule row. Any cell that is missing or empty leaves its field at the default
        /// value.
        /// </summary>
        private MODEL.spepriceinfo DataRowToModel(DataRow row)
        {
            MODEL.spepriceinfo model = new MODEL.spepriceinfo();
            if (row != null)
            {
                // A DBNull cell turns into an empty string through ToString, so the empty-string
                // checks below skip it. A limit left at 0 is treated as unlimited by
                // handleSalePrice.
                if (row["sheet_no"] != null)
                {
                    model.sheet_no = row["sheet_no"].ToString();
                }
                if (row["total_limit_qty"] != null && row["total_limit_qty"].ToString() != "")
                {
                    model.total_limit = decimal.Parse(row["total_limit_qty"].ToString());
                }
                if (row["vip_limit_qty"] != null && row["vip_limit_qty"].ToString() != "")
                {
                    model.vip_limit = decimal.Parse(row["vip_limit_qty"].ToString());
                }
                if (row["day_limit_qty"] != null && row["day_limit_qty"].ToString() != "")
                {
                    model.day_limit = decimal.Parse(row["day_limit_qty"].ToString());
                }
                if (row["item_no"] != null)
                {
                    model.item_no = row["item_no"].ToString();
                }
                if (row["sale_price"] != null && row["sale_price"].ToString() != "")
                {
                    model.sale_price = decimal.Parse(row["sale_price"].ToString());
                }
                // vip_sheet_qty feeds item_limit, which caps how many of this item the current
                // basket may take under the sheet.
                if (row["vip_sheet_qty"] != null && row["vip_sheet_qty"].ToString() != "")
                {
                    model.item_limit = decimal.Parse(row["vip_sheet_qty"].ToString());
                }
            }
            return model;
        }
        /// <summary>
        /// 获取此卡在有效期内的特价销售流水
        /// </summary>
        public List<t_rm_vip_speprice_saleflow> getOldSale()
        {
            List<t_rm_vip_speprice_saleflow> list = new List<t_rm_vip_speprice_saleflow>();
            try
            {
                DataTable dt = new DataTable();
                // The preloaded table is used only when VipQuerySimple is on and a table was
                // passed. Otherwise the server is queried by member type and card.
                if (RetailGlobal.VipQuerySimple && _OldSaleDt != null)
                {
                    dt = _OldSaleDt;
                }
                else
                {
                    dt = RetailGlobal.ServerBll.GetOldSaleFlowNew(VipType, CardId);
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        t_rm_vip_speprice_saleflow speflow = new t_rm_vip_speprice_saleflow();
                        speflow.sheet_no = row["sheet_no"].ToString();
                        speflow.card_id = row["card_id"].ToString();
                        speflow.item_no = row["item_no"].ToString();
                        speflow.qty = SIString.TryDec(row["qty"].ToString());
                        // A missing column or a date that DateTime.Parse rejects throws here and
                        // lands in the catch below.
                        speflow.saleDate = DateTime.Parse(row["sale_date"].ToString());
                        list.Add(speflow);
                    }
                }
                // Reached only when every row converted. An empty history still enables special
                // pricing.
                speEnabald = true;
            }
            catch (Exception ex)
            {
                // On failure the rows parsed so far are still returned, but with speEnabald false
                // handleSalePrice applies no special price.
                speEnabald = false;
                Gfunc.WriteErrorLog(ex.Message);

            }
            return list;

        }

        /// <summary>
        /// 特价计算，营销要求这么做
        /// </summary>
        public void handleSalePrice(List<EVMETOR.MODEL.t_rm_saleflow> list, EVMETOR.MODEL.t_rm_saleflow item)
        {
            // Copies the rules into localSpeList, skipping an entry whose price equals the first
            // entry already recorded for the same item. For rules (A,5),(A,6),(A,5) the third is
            // skipped, but for (A,5),(A,6),(A,6) both 6s are kept because Find returns only the
            // first A. Cloning lets the limit arithmetic below change the copies while speList
            // keeps its loaded values for the next call.
            List<spepriceDto> dtoList = new List<spepriceDto>();
            List<MODEL.spepriceinfo> localSpeList = new List<MODEL.spepriceinfo>();
            if (speList != null && speList.Count > 0)
            {
                foreach (MODEL.spepriceinfo sp in speList)
                {
                    spepriceDto dto = dtoList.Find(a => a.item_no == sp.item_no);
                    if (dto != null)
                    {
                        if (sp.sale_price.Equals(dto.sale_price))
                        {
                            continue;
                        }
                    }
                    localSpeList.Add(sp.Clone() as MODEL.spepriceinfo);
                    dtoList.Add(new spepriceDto() { item_no = sp.item_no, sale_price = sp.sale_price });
                }
            }

            // Each pass picks one candidate rule. A rule whose remaining allowance is used up is
            // removed and the loop retries with the next one, so the loop ends once the item is
            // repriced or no candidate is left.
            while (true)
            {
                if (localSpeList == null || localSpeList.Count < 1)
                {
                    return;
                }

                if (!speEnabald)
                {
                    return;
                }

                MODEL.spepriceinfo spe = null;
                // Going by the code, IsWeChatVip, IsSingleVip, IsDayVip and IsSinglePriceCard mark
                // the total, per-card, daily and item limits as having no limit.
                bool IsWeChatVip = false;//是否无限制微信特价单
                bool IsDayVip = false;//是否无限制天特价单
                bool IsSingleVip = false;//是否无限制单人
                bool IsSinglePriceCard = false;//是否无限制单品特价券

                int i = 0;
                // Takes the first rule for this item whose price is not above the line's current
                // price; i keeps its index for RemoveAt.
                foreach (MODEL.spepriceinfo  temp in localSpeList)
                {
                    if (temp.item_no == item.item_no && temp.sale_price <= item.sale_price)
                    {
                        spe = temp;
                        break;
                    }
                    i++;
                }
                // No rule fits, so the line is left as it is.
                if (spe == null)
                {
                    return;
                }
                decimal qntyTotal = 0;//该单号总共已销售数量
                decimal qntyDay = 0;//该单号当天销售数量
                decimal qntySingle = 0;//该单号单人销售数量
                decimal itemQty = 0;//该单内单品销售数量
                //查询卡的销售
                if (oldeSpecSaleList != null && oldeSpecSaleList.Count > 0)
                {
                    foreach (MODEL.t_rm_vip_speprice_saleflow flow in oldeSpecSaleList)
                    {
                        if (flow.sheet_no == spe.sheet_no)
                        {
                            qntyTotal += flow.qty;
                            if (flow.card_id == item.card_id)
                            {
                                qntySingle += flow.qty;
                                DateTime time = SIString.TryDateTime(flow.saleDate).Value;
                                if (time.Subtract(DateTime.Now).Days == 0)
                                {
                                    qntyDay += flow.qty;
                                }
                            }
                        }
                    }
                }
                decimal N = item.sale_qnty;
                // Lines in the basket already priced under this sheet count toward total, per-card
                // and daily use alike. They also count toward itemQty when they are the same item.
                if (list != null && list.Count > 0)
                {
                    foreach (t_rm_saleflow flow in list)
                    {
                        if (flow.spec_flag == "vs")
                        {
                            if (flow.spec_sheet_no == spe.sheet_no)
                            {
                                qntyTotal += flow.sale_qnty;
                                qntySingle += flow.sale_qnty;
                                qntyDay += flow.sale_qnty;
                                if (flow.item_no == item.item_no)
                                {
                                    itemQty += flow.sale_qnty;
                                }
                            }
                        }
                    }
                    // If item is already a vs line and sits in list under this sheet, the loop
                    // above counted it, so its own quantity is taken back out and the line is not
                    // counted against itself.
                    if (item.spec_flag == "vs")
                    {
                        itemQty -= N;
                        qntyDay -= N;
                        qntySingle -= N;
                        qntyTotal -= N;
                    }
                }
                //该卡该单号总特价限购
                if (spe.total_limit <= 0)
                {
                    IsWeChatVip = true;
                }
                if (!IsWeChatVip)
                {
                    spe.total_limit -= qntyTotal;
                    if (spe.total_limit <= 0)
                    {
                        localSpeList.RemoveAt(i);
                        continue;
                    }
                }
                //该卡该单号单人特价限购
                if (spe.vip_limit <= 0)
                {
                    IsSingleVip = true;
                }
                if (!IsSingleVip)
                {
                    spe.vip_limit -= qntySingle;
                    if (spe.vip_limit <= 0)
                    {
                        localSpeList.RemoveAt(i);
                        continue;
                    }
                }
                //该卡该单号天特价限购
                if (spe.day_limit <= 0)
                {
                    IsDayVip = true;
                }
                if (!IsDayVip)
                {
                    spe.day_limit -= qntyDay;
                    if (spe.day_limit <= 0)
                    {
                        localSpeList.RemoveAt(i);
                        continue;
                    }
                }
                //该单内单品购买限制 
                if (spe.item_limit <= 0)
                {
                    IsSinglePriceCard = true;
                }
                if (!IsSinglePriceCard)
                {
                    spe.item_limit -= itemQty;
                    if (spe.item_limit <= 0)
                    {
                        localSpeList.RemoveAt(i);
                        continue;
                    }
                }
                // V becomes the smallest remainder among the limits that apply. Every such
                // remainder is above zero here, so V stays 0 only when all four limits are
                // unlimited. For example, total 8, per-card 3, no daily limit and item 5 gives V =
                // 3.
                decimal V = 0;
                 //针对无限特价单内单品购买限制
                if (!IsWeChatVip)//有限的
                {
                    if (!IsSingleVip)//有限
                    {
                        if (spe.total_limit < spe.vip_limit)
                        {
                            V = spe.total_limit;
                        }
                        else
                        {
                            V = spe.vip_limit;
                        }
                    }
                    else
                    {
                        V = spe.total_limit;
                    }
                }
                else
                {
                    if (!IsSingleVip)
                    {
                        V = spe.vip_limit;
                    }
                }
                // A daily limit caps V, or sets it when neither the total nor the per-card limit
                // applied.
                if (!IsDayVip)
                {
                    if (V <= 0)
                    {
                        V = spe.day_limit;
                    }
                    else
                    {
                        if (V >= spe.day_limit)
                        {
                            V = spe.day_limit;
                        }
                    }
                }

                // The item limit caps or sets V in the same way.
                if (!IsSinglePriceCard)
                {
                    if (V <= 0)
                    {
                        V = spe.item_limit;
                    }
                    else if (V >= spe.item_limit)
                    {
                        V = spe.item_limit;
                    }
                }
                // With no limits at all, the whole line takes the special price.
                if (IsWeChatVip && IsDayVip && IsSingleVip && IsSinglePriceCard)
                {
                    item.sale_price = spe.sale_price;
                    item.spec_flag = "vs";
                    item.spec_sheet_no = spe.sheet_no;
                    // Amounts are rounded to the number of decimal places parsed from the second
                    // character of RetailGlobal.PosSaleAmtPointF, and a non-digit there makes
                    // Convert.ToInt32 throw. source_money is recomputed from source_price for the
                    // same quantity.
                    item.sale_money = Math.Round(item.sale_qnty * item.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    item.source_money = Math.Round(item.sale_qnty * item.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    break;
                }
                // Enough allowance is left, so the whole line is repriced.
                if (V >= item.sale_qnty)
                {
                    item.sale_price = spe.sale_price;
                    item.spec_flag = "vs";
                    item.spec_sheet_no = spe.sheet_no;
                    item.sale_money = Math.Round(item.sale_qnty * item.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    item.source_money = Math.Round(item.sale_qnty * item.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    break;
                }
                else
                {
                    // For a split, the clone is taken before item changes, so pv keeps the line's
                    // current price. For example, 5 units with V = 3, special price 8 and current
                    // price 10 gives item 3 at 8 and pv 2 at 10.
                    t_rm_saleflow pv = item.Clone() as t_rm_saleflow;
                    pv.sale_qnty = item.sale_qnty - V;
                    pv.sale_money = Math.Round(pv.sale_qnty * pv.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    pv.source_money = Math.Round(pv.sale_qnty * pv.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    pv.spec_flag = "pv";
                    // When before_spec_price is set, the leftover part returns to that price
                    // rather than the current one; source_money is unaffected.
                    if (pv.before_spec_price != null)
                    {
                        pv.sale_price = pv.before_spec_price.Value;
                        pv.sale_money = Math.Round(pv.sale_qnty * pv.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    item.sale_price = spe.sale_price;
                    item.spec_flag = "vs";
                    item.spec_sheet_no = spe.sheet_no;
                    item.sale_qnty = V;
                    item.sale_money = Math.Round(item.sale_qnty * item.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    item.source_money = Math.Round(item.sale_qnty * item.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    // The pv line is appended to list, the same list whose vs lines are counted
                    // when later lines are priced.
                    list.Add(pv);
                    break;
                }

            }
        }

        /// <summary>
        /// 保存结账的特价销售流水；
        /// </summary>
        public void seveSpeSaleFlow(List<EVMETOR.MODEL.t_rm_saleflow> saleFlow)
        {
            // Only lines flagged vs are reported; pv lines and plain lines are not.
            var specfList = saleFlow.FindAll(t => t.spec_flag == "vs");
            if (specfList == null || specfList.Count < 1)
            {
                return;
            }
            List<MODEL.t_rm_vip_speprice_saleflow> listFlow = new List<MODEL.t_rm_vip_speprice_saleflow>();
            foreach (EVMETOR.MODEL.t_rm_saleflow sale in specfList)
            {
                MODEL.t_rm_vip_speprice_saleflow flow = new MODEL.t_rm_vip_speprice_saleflow();
                flow.item_no = sale.item_no;
                flow.sheet_no = sale.spec_sheet_no;
                flow.qty = sale.sale_qnty;
                flow.card_id = sale.card_id;
                flow.saleDate = sale.oper_date;
                flow.flow_no = sale.flow_no;
                listFlow.Add(flow);
            }

            HttpWebRequest httpReq = null;
            HttpWebResponse httpResp = null;
            Stream stream = null;
            Stream respStream = null;
            try
            {
                IsoDateTimeConverter dateTimeConverter = new IsoDateTimeConverter();
                dateTimeConverter.DateTimeFormat = "yyyy-MM-dd";
                // The converter writes every DateTime as yyyy-MM-dd, so saleDate reaches the
                // server without its time of day.
                string data = JsonConvert.SerializeObject(listFlow, new JsonConverter[] { dateTimeConverter });
                // The JSON payload is URL-encoded into the query string, and the
                // response body is never read.
                var url = RetailGlobal.ServerBll.ServerUrl + "api/VS/SaveSpeSaleFlow?data=" + Uri.EscapeDataString(data);
                httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
                httpReq.Method = "Get";
                httpReq.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                httpReq.KeepAlive = true;
                // GetResponse blocks until the server answers or the request fails.
                httpResp = (HttpWebResponse)httpReq.GetResponse();

            }
            catch (Exception ex)
            {
                // Failures are only logged. The caller gets no error, so a failed send leaves no
                // trace except the log entry.
                Gfunc.WriteErrorLog(ex.Message);
                if (respStream != null)
                {
                    respStream.Close();
                    respStream.Dispose();
                    respStream = null;
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (httpResp != null)
                {
                    httpResp.Close();
                    httpResp = null;
                }
                if (httpReq != null)
                {
                    httpReq.Abort();
                }
            }
            finally
            {
                // Runs after both success and failure, closing the response and aborting the
                // request.
                if (respStream != null)
                {
                    respStream.Close();
                    respStream.Dispose();
                    respStream = null;
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (httpResp != null)
                {
                    httpResp.Close();
                    httpResp = null;
                }
                if (httpReq != null)
                {
                    httpReq.Abort();
                }
            }

        }
        # endregion;

        /// <summary>
        /// 特价调价相关
        /// </summary>
        public class spepriceDto
        {
            public string item_no { get; set; }
            public decimal sale_price { get; set; }
        }

    }
}
