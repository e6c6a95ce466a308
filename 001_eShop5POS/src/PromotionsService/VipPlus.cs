/*
 * Applies PLUS member pricing to the lines of a sale and reports the saving it gives. IsPlusVip
 * checks membership against the server record, using its date range and stop flag. Plus prices and
 * the local card record come from RetailGlobal.Bll. ApplyVipPlusPromotion rewrites lines in place
 * through SetPlusPrice, which tags them "VPS" and keeps their old price and flag. It keeps a
 * running total of VPS money so the member's monthly limit is not passed, and it splits one line
 * when the limit falls inside it. CalculatePlusDiscount reads the same plus prices to total the
 * difference against each line's source price.
 */
using eShop5POS.MODEL;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace eShop5POS.PromotionsService
{
    public class VipPlus
    {
        /// <summary>
        /// 判断是否是有效的plus会员卡
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public bool IsPlusVip(string card_id)
        {
            // This is a server-side lookup; a null result or a blank card_id means there is no
            // PLUS record.
            var vip = RetailGlobal.ServerBll.GetVipPlusInfo(card_id);
            if (vip == null || string.IsNullOrEmpty(vip.card_id))
            {
                return false;
            }

            //是否在有效期内
            if (DateTime.Now > vip.end_date || DateTime.Now < vip.start_date)
            {
                return false;
            }

            //是否异动
            if (vip.stop_flag == '1')
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 根据卡号获取plus卡信息
        /// </summary>
        /// <returns></returns>
        public t_rm_vip_plusinfo GetVipPlus(string card_id)
        {
            DataTable dt = RetailGlobal.Bll.GetVipPlusInfo(card_id);
            var m = new t_rm_vip_plusinfo();
            // When the local query finds no row, an empty model is returned rather than null, so
            // callers must test card_id to detect a miss.
            if (dt != null && dt.Rows.Count > 0)
            {
                m.flow_id = SIString.TryDec(dt.Rows[0]["flow_id"]);
                m.plus_no = SIString.TryStr(dt.Rows[0]["plus_no"]);
                m.card_id = SIString.TryStr(dt.Rows[0]["card_id"]);

                m.start_date = SIString.TryDateTime(dt.Rows[0]["start_date"]);
                m.end_date = SIString.TryDateTime(dt.Rows[0]["end_date"]);
                m.stop_flag = SIString.TryChar(dt.Rows[0]["stop_flag"]);

                m.stop_date = SIString.TryDateTime(dt.Rows[0]["stop_date"]);
                m.last_date = SIString.TryDateTime(dt.Rows[0]["last_date"]);

                m.tip_flag = SIString.TryChar(dt.Rows[0]["tip_flag"]);               
            }

            return m;
        }


        /// <summary>
        /// 校验是否是有效的plus会员卡
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        bool ValidatePlusVip(t_rm_vip_info vipInfo)
        {
            if (vipInfo == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(vipInfo.card_id))
            {
                return false;
            }

            return IsPlusVip(vipInfo.card_id);
        }

        /// <summary>
        /// Only ever lowers a price; when plusPrice is not below sale_price the line is left
        /// untouched. The old price and spec flag are saved so a split line can restore them. The
        /// second character of PosSaleAmtPointF gives the decimal places, so a value such as "F2"
        /// rounds to two places.
        /// </summary>
        void SetPlusPrice(t_rm_saleflow saleflow, decimal plusPrice)
        {
            if (plusPrice < saleflow.sale_price)
            {
                saleflow.before_plus_price = saleflow.sale_price;
                saleflow.spec_flag_bk = saleflow.spec_flag;
                saleflow.pref_amt = 0;
                saleflow.spec_sheet_no = "";
                saleflow.spec_flag = "VPS";
                saleflow.sale_price = Math.Round(plusPrice, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                saleflow.sale_money = Math.Round(saleflow.sale_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            }
        }

        /// <summary>
        /// Works on saleFlows in place; errorMsg is set only when the monthly cap keeps part of the
        /// sale from getting the PLUS price.
        /// </summary>
        public void ApplyVipPlusPromotion(t_rm_vip_info vipInfo, t_rm_saleflow current, ref List<t_rm_saleflow> saleFlows, ref string errorMsg)
        {
            // A limit_consume of 0 means no monthly cap; a positive limit already reached this
            // month stops all PLUS pricing.
            if (vipInfo.limit_consume > 0 && vipInfo.cur_mon_plus_amt >= vipInfo.limit_consume)
            {
                //已达月度PLUS消费额度
                return;
            }

            if (!vipInfo.isVipPlus)
            {
                //非PLUS会员
                return;
            }

            //plus会员
            List<string> itemNos = new List<string>();
            // Item numbers are kept distinct so one price query covers the whole sale.
            foreach (var saleFlow in saleFlows)
            {
                if (!itemNos.Contains(saleFlow.item_no))
                {
                    itemNos.Add(saleFlow.item_no);
                }
            }

            DataTable pridt = RetailGlobal.Bll.GetPlusPrice(itemNos);
            // Running total of this sale's money already at PLUS price, summed in list order and
            // added to cur_mon_plus_amt whenever a line is checked against the limit.
            decimal alreadyUseMon = 0;
            for (int i = 0; i < saleFlows.Count; i++)
            {
                // Free lines and gift-type "1" lines never get a PLUS price.
                if (saleFlows[i].sale_price == 0)
                {
                    continue;
                }

                if (saleFlows[i].Gift_type == "1")
                {
                    continue;
                }

                // Quotes are doubled so an item number containing an apostrophe still forms a
                // valid DataTable filter.
                var dRows = pridt.Select(string.Format(" item_no='{0}' ", (saleFlows[i].item_no ?? string.Empty).Replace("'", "''")));
                if (dRows == null || dRows.Length <= 0)
                {
                    // Items with no PLUS price still count toward the total if an earlier run
                    // already tagged them.
                    if (saleFlows[i].spec_flag == "VPS")
                    {
                        alreadyUseMon += saleFlows[i].sale_money;
                    }
                    continue;
                }

                decimal plusPrice = SIString.TryDec(dRows[0]["plus_price"].ToString());
                decimal plusMoney = plusPrice * saleFlows[i].sale_qnty;
                if (plusPrice < saleFlows[i].sale_price)
                {
                    // The whole line fits under the cap, or there is no cap, so it is repriced at
                    // once.
                    if (vipInfo.limit_consume == 0 || (vipInfo.cur_mon_plus_amt + alreadyUseMon + plusMoney <= vipInfo.limit_consume))
                    {
                        //plus价小于会员价
                        //未超月度限额
                        SetPlusPrice(saleFlows[i], plusPrice);
                        if (saleFlows[i].spec_flag == "VPS")
                        {
                            alreadyUseMon += saleFlows[i].sale_money;
                        }
                        continue;
                    }
                }

                // Lines not repriced above are considered for a split only when they are the item
                // just scanned; any other line only adds its existing VPS money.
                if (current == null || current.item_no != saleFlows[i].item_no)
                {
                    //重新检索，已享受优惠
                    if (saleFlows[i].spec_flag == "VPS")
                    {
                        alreadyUseMon += saleFlows[i].sale_money;
                    }
                    continue;
                }

                // Except on the last row, a line of one unit or less is not split and only its VPS
                // money is counted.
                if (i != saleFlows.Count - 1 && saleFlows[i].sale_qnty <= 1)
                {
                    //不是最后一行
                    //数量不大于1
                    //不再处理
                    if (saleFlows[i].spec_flag == "VPS")
                    {
                        alreadyUseMon += saleFlows[i].sale_money;
                    }
                    continue;
                }

                if (vipInfo.limit_consume > 0 && (vipInfo.cur_mon_plus_amt + alreadyUseMon + plusMoney > vipInfo.limit_consume))
                {
                    decimal remainMon = vipInfo.limit_consume - vipInfo.cur_mon_plus_amt - alreadyUseMon;
                    // plusPrice == 0 is tested before the division, so it never divides by zero.
                    // With one unit, or less than one unit of budget left, no line is split and
                    // only the warning is set.
                    if (saleFlows[i].sale_qnty == 1 || plusPrice == 0 || remainMon / plusPrice < 1)
                    {
                        errorMsg = string.Format("您的PLUS消费额度将超限，本单部分商品不享受PLUS价。每月限额：{0:N2}，本月已消费：{1:N2}，本单已消费：{2:N2}，剩余可用额度：{3:N2}。",
                        vipInfo.limit_consume, vipInfo.cur_mon_plus_amt, alreadyUseMon, remainMon);
                    }
                    else if (saleFlows[i].sale_qnty > 1)
                    {
                        // Example: limit 100, 60 used this month, 10 in this sale, plusPrice 8,
                        // qty 5. Since 60+10+40 > 100, remainMon is 30 and useQty is floor(3.75) =
                        // 3. This line becomes 3 at 8 (24), and a cloned line takes the other 2 at
                        // the pre-PLUS price, leaving 6 of budget.
                        decimal origQty = saleFlows[i].sale_qnty;
                        decimal useQty = Math.Floor(remainMon / plusPrice);
                        saleFlows[i].sale_qnty = useQty;
                        SetPlusPrice(saleFlows[i], plusPrice);
                        saleFlows[i].sale_money = Math.Round(saleFlows[i].sale_price * saleFlows[i].sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        t_rm_saleflow newSaleFlow = saleFlows[i].Clone() as t_rm_saleflow;
                        newSaleFlow.sale_qnty = origQty - useQty;
                        // before_plus_price is null when SetPlusPrice did not reprice, so the
                        // clone falls back to source_price with no spec flag.
                        if (saleFlows[i].before_plus_price != null)
                        {
                            newSaleFlow.sale_price = (decimal)saleFlows[i].before_plus_price;
                            newSaleFlow.spec_flag = saleFlows[i].spec_flag_bk;
                        }
                        else
                        {
                            newSaleFlow.sale_price = saleFlows[i].source_price;
                            newSaleFlow.spec_flag = string.Empty;
                        }
                        newSaleFlow.sale_money = Math.Round(newSaleFlow.sale_qnty * newSaleFlow.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        // The clone goes right after the split line and the loop then stops, so
                        // later lines are not repriced in this call.
                        i++;
                        saleFlows.Insert(i, newSaleFlow);

                        remainMon -= useQty * plusPrice;
                        errorMsg = string.Format("您的PLUS消费额度将超限，本单部分商品不享受PLUS价。每月限额：{0:N2}，本月已消费：{1:N2}，本单已消费：{2:N2}，剩余可用额度：{3:N2}。",
                            vipInfo.limit_consume, vipInfo.cur_mon_plus_amt, alreadyUseMon, remainMon);
                        break;
                    }
                }

                if (saleFlows[i].spec_flag == "VPS")
                {
                    alreadyUseMon += saleFlows[i].sale_money;
                }
            }
        }

        /// <summary>
        /// 获取商品plus优惠
        /// </summary>
        /// <param name="saleFlows"></param>
        public decimal CalculatePlusDiscount(List<t_rm_saleflow> saleFlows, bool isVipPlus)
        {
            decimal money = 0;
            List<string> itemNos = new List<string>();
            foreach (var saleFlow in saleFlows)
            {
                itemNos.Add(saleFlow.item_no);
            }

            DataTable pridt = RetailGlobal.Bll.GetPlusPrice(itemNos);
            for (int i = 0; i < saleFlows.Count; i++)
            {
                if (saleFlows[i].sale_price == 0)
                {
                    continue;
                }

                if (saleFlows[i].Gift_type == "1")
                {
                    continue;
                }

                // For PLUS members only lines actually repriced ("VPS") count; otherwise every
                // eligible line with a lower plus price counts, giving the saving membership would
                // bring.
                if (isVipPlus && saleFlows[i].spec_flag != "VPS")
                {
                    continue;
                }

                var dRows = pridt.Select(string.Format(" item_no='{0}' ", (saleFlows[i].item_no ?? string.Empty).Replace("'", "''")));
                if (dRows == null || dRows.Length <= 0)
                {
                    continue;
                }

                decimal plusPrice = SIString.TryDec(dRows[0]["plus_price"].ToString());
                // The saving is measured from source_price, not the current sale_price, and
                // rounded per line: source 10, plus 8 and qty 3 add 6.
                if (plusPrice < saleFlows[i].source_price)
                {
                    money += Math.Round((saleFlows[i].source_price - plusPrice) * saleFlows[i].sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                }
            }

            return money;
        }
    }
}
