/*
 * Applies three promotion rules, PE, DE and PQ, to the lines of a sale, and works out a member's
 * unit price for a line. Each ExecResultOfAddFor method takes the order's t_rm_saleflow list and a
 * t_rm_plan_master whose DicParm holds the rule's parameters. It picks the lines that match by
 * brand, class or item number and rewrites their price, quantity and money fields in place,
 * splitting or cloning lines where only some units qualify. GetVipPriceInfo builds a member unit
 * price, using GetClsDiscount to walk up a class code two characters at a time for a discount, and
 * the DE rule uses it for card-holding lines. PE and DE reorder the list while working; PE
 * restores flow_id order for brand and class rules, while DE leaves the lines sorted by source
 * price. DE also lowers the shared RetailGlobal.Double_Rate to its rate.
 */
using System;
using System.Collections.Generic;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public static partial class PromotionHelper
    {
        /// <summary>
        /// PE规则的促销控制
        /// </summary>
        /// <param name="listSaleFlow">当前订单解析罗辑2晗货号List</param>
        /// <param name="allModel">当前促销规则</param>
        /// <param name="listCls">软件所有的类别</param>
        /// <param name="listBrand">软件所有的品牌</param>
        /// <param name="itemModel">当前行解析逻辑</param>
        /// <param name="curSale">当前行原始货品</param>
        /// <param name="planModel">当前扣频促销</param>
        /// <param name="specialExpression">特殊循环逻辑</param>
        public static bool ExecResultOfAddForPE(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // For brand (B) or class (C) rules, first undoes this plan's earlier result on every
            // line and sorts the lines by sale price ascending. It then counts matching units,
            // allows half of them (rounded down) at the R1 price, and walks the list granting that
            // price until the allowance runs out, splitting the line where it runs out mid-line.
            // R1 defaults to 0, so any line priced above zero can match a brand or class.
            decimal curPrice = 0;//当前特价规则中的设置值
            if (planModel.DicParm.ContainsKey("R1"))
            {
                curPrice = SIString.TryDec(planModel.DicParm["R1"]);
            }
            else
            {
                curPrice = 0;
            }

            string brandCode = string.Empty;//当前品牌特价规则中的设置值
            string clsCode = string.Empty;//当前类别特价规则中的设置值
            string spCls = string.Empty;//当前行的类别



            int leng;//当前特价规则类别或品牌的长度
            decimal has_rang_amt = 0;//当前已消化促销条数
            bool isPriceOrVIP = false;//是否特价规则

            if ((planModel.range_flag == "B") || (planModel.range_flag == "C"))
            {
                isPriceOrVIP = true;
            }
            // Any line still carrying this same plan (same rule_no and plan_no) from an earlier
            // pass is rolled back first. Without this, a line this plan had already lowered to R1
            // would fail the sale_price > R1 test below and drop out of the count.
            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                t_rm_saleflow item = listSaleFlow[i];
                if (isPriceOrVIP)
                {
                    //在循环逻辑体中，特价规则一定要重置
                    if ((item.CurPlan != null) && (item.CurPlan.PlanModel.rule_no == planModel.rule_no) && (item.CurPlan.PlanModel.plan_no == planModel.plan_no))
                    {
                        RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, item, true);
                    }
                }
            }
            if (isPriceOrVIP)
            {
                // Ascending sale price puts the cheapest matching lines first, so the second loop
                // grants the special price to the cheapest units. The flow_id sort at the end puts
                // the lines back in entry order.
                listSaleFlow.Sort(delegate(t_rm_saleflow i1, t_rm_saleflow i2) { return i1.sale_price.CompareTo(i2.sale_price); });
            }
            //计算当前品牌类别下满足价格条件的数量，特价时count//2,非特价规则返回09/25新策略，符合条件的所有行都会有扣频信息
            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                // Zero-priced lines with sell_way 'C' and lines with Gift_type "1" never count
                // toward the rule, here or in the pricing loop below.
                if ((dr.sale_price == 0) && dr.sell_way == ('C'))
                    continue;
                if (dr.Gift_type != "1")
                {
                    if (planModel.range_flag == "B")
                    {
                        // Brand match: with RetailGlobal.OpenBrandOneLevel6bit on, the whole item
                        // brand is compared with BRAND1. Otherwise the item brand is cut by
                        // SIString.SubChar to BRAND1's length before comparing. The line must also
                        // be priced strictly above R1.
                        if (planModel.DicParm.ContainsKey("BRAND1") && (dr.sale_price > curPrice))
                        {
                            brandCode = SIString.TryStr(planModel.DicParm["BRAND1"]);
                            leng = brandCode.Length;
                            if (RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                if (SIString.CheckString(dr.item_brand, brandCode))
                                {
                                    has_rang_amt += dr.sale_qnty;
                                }
                            }
                            else
                            {
                                if (SIString.CheckString(SIString.SubChar(dr.item_brand, leng), brandCode))
                                {
                                    has_rang_amt += dr.sale_qnty;
                                }
                            }
                        }
                    }
                    else if (planModel.range_flag == "C")
                    {

                        if (planModel.DicParm.ContainsKey("CLS1") && (dr.sale_price > curPrice))
                        {
                            clsCode = SIString.TryStr(planModel.DicParm["CLS1"]);
                            leng = clsCode.Length;
                            // Class match by prefix: when CLS1 is shorter than item_clsno, only
                            // that many leading characters are compared. For example, CLS1 "01"
                            // against class "010305" compares "01". Otherwise the whole class
                            // number is compared with CLS1.
                            if (leng < dr.item_clsno.Length)
                            {
                                spCls = dr.item_clsno.Substring(0, leng).ToString();
                                if (SIString.CheckString(clsCode, spCls))
                                {
                                    has_rang_amt += dr.sale_qnty;
                                }
                            }
                            else
                            {
                                if (SIString.CheckString(dr.item_clsno, clsCode))
                                {
                                    has_rang_amt += dr.sale_qnty;
                                }
                            }
                        }
                    }
                    else if (planModel.range_flag == "I")
                    {
                        // For the item rule I, a line matches when its item_no equals the current
                        // line's item_no; there is no price test against R1 here.
                        if (SIString.CheckString(dr.item_no, curSale.item_no))
                        {
                            has_rang_amt += dr.sale_qnty;
                        }
                    }

                }
            }


            // has_rang_amt sums sale_qnty, so it may be fractional. Exactly 0 or 1 matching unit
            // cannot form a pair, so the rule is not applied.
            if (has_rang_amt == 1 || has_rang_amt == 0) return false;

            // The allowance is the number of matching units divided by two, truncated to a whole
            // number. For example, 5 units give 2, and 1.5 units give 0, which the check below
            // turns into false.
            decimal has_speci_count = 0;//当前已满足条件数

            //判断当前已满足的条件数
            has_speci_count = (int)(has_rang_amt / 2);
            if (has_speci_count <= 0)
            {
                return false;
            }
            bool isExec = false;
            // An index is used because split-off lines are inserted into the list during this
            // loop. i is advanced past each inserted line, so a clone is not visited again in this
            // pass.
            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                isExec = false;
                t_rm_saleflow item = listSaleFlow[i];
                if ((item.sale_price == 0) && item.sell_way == ('C')) continue;
                if (item.Gift_type == "1") continue;
                // For brand and class rules, once the allowance reaches 0 the remaining lines are
                // left untouched. The item rule instead goes on to the restore branch at the end
                // of the loop.
                if (isPriceOrVIP)
                {
                    //当达到最大承受力时不再执行
                    if (has_speci_count == 0) continue;
                }

                // Repeats the counting loop's matching test line by line, so a line is a candidate
                // here on the same terms on which it was counted.
                if (planModel.range_flag == "B")
                {
                    if (planModel.DicParm.ContainsKey("BRAND1") && (item.sale_price > curPrice))
                    {
                        brandCode = SIString.TryStr(planModel.DicParm["BRAND1"]);
                        leng = brandCode.Length;

                        if (RetailGlobal.OpenBrandOneLevel6bit)
                        {
                            if (SIString.CheckString(item.item_brand, brandCode))
                            {
                                isExec = true;
                            }
                        }
                        else
                        {
                            if (SIString.CheckString(SIString.SubChar(item.item_brand, leng), brandCode))
                            {
                                isExec = true;
                            }
                        }
                    }
                }
                else if (planModel.range_flag == "C")
                {
                    if (planModel.DicParm.ContainsKey("CLS1") && (item.sale_price > curPrice))
                    {
                        clsCode = SIString.TryStr(planModel.DicParm["CLS1"]);
                        leng = clsCode.Length;
                        if (leng < item.item_clsno.Length)
                        {
                            spCls = item.item_clsno.Substring(0, leng).ToString();
                            if (SIString.CheckString(clsCode, spCls))
                            {
                                isExec = true;
                            }
                        }
                        else
                        {
                            if (SIString.CheckString(item.item_clsno, clsCode))
                            {
                                isExec = true;
                            }
                        }
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    if (SIString.CheckString(item.item_no, curSale.item_no))
                    {
                        isExec = true;
                    }
                }

                if (isExec)
                {
                    // A fresh plan record carries this rule and the R1 price. It is added to the
                    // line's ListPlan only when PlanExist returns a negative result, so repeated
                    // passes do not add it twice.
                    t_rm_plan_master_extend curTopPlan = new t_rm_plan_master_extend();
                    curTopPlan.PlanModel = planModel;
                    curTopPlan.has_spe_price = curPrice;

                    if ((PlanExist(item.ListPlan, curTopPlan)) < 0)
                    {
                        item.ListPlan.Add(curTopPlan);
                    }

                    // A line already priced below R1 is not raised to it. If its current plan has
                    // the same rule_no and its units fit in the allowance, they are counted
                    // against the allowance and the line is kept as is. A line with no current
                    // plan is skipped. This is reachable only for the item rule, since brand and
                    // class candidates must be priced above R1.
                    if (item.sale_price < curTopPlan.has_spe_price)
                    {
                        if (item.CurPlan != null)
                        {
                            if ((item.CurPlan.PlanModel.rule_no == planModel.rule_no) && (has_speci_count > 0) && (item.sale_qnty <= has_speci_count))
                            {
                                has_speci_count = has_speci_count - item.sale_qnty;
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }

                    // While allowance remains, a line whose quantity fits is consumed whole. A
                    // line with more units than the allowance is split, and the allowance drops to
                    // 0.
                    if (has_speci_count > 0)
                    {
                        if (item.sale_qnty <= has_speci_count)
                            has_speci_count = has_speci_count - item.sale_qnty;
                        else
                        {
                            // Split example: a line of 5 units with an allowance of 2. The clone
                            // takes 5 - 2 = 3 units, is inserted right after the original, is
                            // tagged with this plan if it had no plan or a different special
                            // price, and is passed to RollBackLast. The original keeps 2 units and
                            // gets the R1 price.
                            t_rm_saleflow dr2 = item.Clone() as t_rm_saleflow;

                            dr2.sale_qnty = item.sale_qnty - has_speci_count;
                            // Math.Round's decimal places come from the second character of
                            // RetailGlobal.PosSaleAmtPointF parsed as an integer. Price fields use
                            // RetailGlobal.PosSalePrcPointF the same way.
                            dr2.sale_money = Math.Round(dr2.sale_qnty * dr2.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            dr2.source_money = Math.Round(dr2.source_price * dr2.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            // Incrementing before Insert places the clone right after the original
                            // and lets the loop's own i++ step past it.
                            i++;//跳过插入行
                            listSaleFlow.Insert(i, dr2);
                            //记录前面有什么促销
                            if (dr2.CurPlan == null)
                            {
                                dr2.CurPlan = curTopPlan;
                            }
                            else if (dr2.CurPlan.has_spe_price != curTopPlan.has_spe_price)
                            {
                                dr2.CurPlan = curTopPlan;
                            }
                            RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, dr2, true);

                            // The clone's money fields are recomputed from whatever sale_price it
                            // holds after RollBackLast. pref_amt is the gap between source and
                            // sale price times quantity.
                            dr2.spec_flag = string.Empty;
                            dr2.source_money = Math.Round(dr2.source_price * dr2.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            dr2.sale_money = Math.Round(dr2.sale_price * dr2.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            dr2.pref_amt = Math.Round((dr2.source_price - dr2.sale_price) * dr2.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                            item.sale_qnty = has_speci_count;
                            has_speci_count = 0;
                        }
                        // The granted units get the R1 price, rounded to price decimals. The money
                        // fields are recalculated for the possibly reduced quantity, and this plan
                        // becomes the line's current plan.
                        item.spec_flag = string.Empty;
                        item.sale_price = Math.Round(curTopPlan.has_spe_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        item.sale_money = Math.Round(item.sale_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        item.source_money = Math.Round(item.source_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        item.CurPlan = curTopPlan;
                        //中了PE促销则把会员优惠券信息清除
                        item.giftcert_no = "";
                        if (isPriceOrVIP)
                        {
                            if ((PlanExist(item.ListPlan, curTopPlan)) < 0)
                            {
                                item.ListPlan.Add(curTopPlan);
                            }
                        }
                    }
                    else
                    {//超出最大消化力，还原通用计算逻辑
                        // Only the item rule reaches this branch, since brand and class lines were
                        // skipped once the allowance hit 0. A line with no current plan goes back
                        // to its source price. Otherwise it is pointed at this plan when the
                        // special price differs and handed to RollBackLast.
                        if ((PlanExist(item.ListPlan, curTopPlan)) < 0)
                        {
                            item.ListPlan.Add(curTopPlan);
                        }

                        if (item.CurPlan == null)
                        {
                            item.sale_price = Math.Round(item.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        }
                        else
                        {
                            if (item.CurPlan.has_spe_price != curTopPlan.has_spe_price)
                            {
                                item.CurPlan = curTopPlan;
                            }
                            RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, item, true);
                        }


                    }
                }

            }

            // Brand and class rules restore flow_id order after the price sort. The item rule
            // never sorts, so any clones it inserted stay where they were put.
            if (isPriceOrVIP)
            {
                listSaleFlow.Sort(delegate(t_rm_saleflow i1, t_rm_saleflow i2) { return i1.flow_id.CompareTo(i2.flow_id); });
            }
            // True means the rule found at least one pair, even if no line's price actually
            // changed.
            return true;
        }



        /// <summary>
        /// 取分类折扣
        /// </summary>
        /// <param name="lstClsDis"></param>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        private static decimal GetClsDiscount(List<t_rm_vip_cls_discount> lstClsDis, string clsNo)
        {
            // Looks for a discount on the exact class number, then on its parent classes by
            // dropping two characters at a time. For example, "010203" tries "010203", then
            // "0102", then "01". When a two-character class has no entry, the result is -1,
            // meaning none was found.
            if (lstClsDis.Exists(x => x.cls_no == clsNo))
            {
                var model = lstClsDis.Find(x => x.cls_no == clsNo);
                if (model != null)
                {
                    return model.discount;
                }
            }

            if (clsNo.Length == 2)
            {
                return -1;
            }

            var parentCls = clsNo.Substring(0, clsNo.Length - 2);
            return GetClsDiscount(lstClsDis, parentCls);
        }

        /// <summary>
        /// 取分类折扣
        /// </summary>
        public static decimal GetClsDiscount(decimal defaultDiscount, string clsNo, List<t_rm_vip_cls_discount> VipTypeClsDiscount)
        {
            // Any negative result from the class walk falls back to defaultDiscount. A found
            // discount of 0 is returned as 0, not replaced.
            decimal disc = GetClsDiscount(VipTypeClsDiscount, clsNo);
            if (disc < 0)
            {
                return defaultDiscount;
            }

            return disc;
        }

        /// <summary>
        /// Returns a member unit price for one line, not multiplied by quantity. The result is 0
        /// when there is no member, when BarcodeType is NotItem, or when allowDiscount is not "1"
        /// while RetailGlobal.VipDctItem is off. sale_way "1" uses the chosen member price as is,
        /// "2" multiplies it by the class discount, and any other value multiplies source_price by
        /// the class discount.
        /// </summary>
        public static decimal GetVipPriceInfo(t_rm_vip_info _vipInfo, t_rm_saleflow saleflow, List<t_rm_vip_cls_discount> VipTypeClsDiscount)
        {
            decimal vipPrice = 0;
            decimal vipMoney = 0;
            if (_vipInfo != null && saleflow.BarcodeType != EnumBarcodeType.NotItem)
            {
                if (_vipInfo.sale_way == "1")
                {
                    if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                    {
                        string temp = _vipInfo.price_type;

                        // Values "0", "1" and any unlisted price_type all read vip_price.
                        switch (temp)//价格类型1代表原价，2代表销售价1，3代表销售价2，4代表销售价3，5代表销售价4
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

                        // A chosen column priced at 0 or less falls back to vip_price, and if that
                        // is also 0 or less, to the line's current sale_price.
                        if (vipPrice <= 0)
                        {
                            if (saleflow.vip_price <= 0)
                            {
                                vipPrice = saleflow.sale_price;
                            }
                            else
                            {
                                vipPrice = saleflow.vip_price;
                            }
                        }
                        vipMoney = vipPrice;
                    }
                }
                else if (_vipInfo.sale_way == "2")
                {
                    if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                    {
                        // The class discount comes from the class walk on item_clsno, with the
                        // member's own discount as the fallback when no class level has an entry.
                        decimal curDiscount = GetClsDiscount(_vipInfo.discount, saleflow.item_clsno, VipTypeClsDiscount);
                        switch (_vipInfo.price_type)//价格类型1代表原价，2代表销售价1，3代表销售价2，4代表销售价3，5代表销售价4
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

                        if (vipPrice <= 0)
                        {
                            if (saleflow.vip_price <= 0)
                            {
                                vipPrice = saleflow.sale_price;
                            }
                            else
                            {
                                vipPrice = saleflow.vip_price;
                            }
                        }

                        // Example: price_type "3" with vip_price3 at 0 and vip_price at 80 falls
                        // back to 80; with a class discount of 0.9 the result is 72.
                        vipMoney = vipPrice * curDiscount;
                    }
                }
                else
                {
                    if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                    {
                        decimal curDiscount = GetClsDiscount(_vipInfo.discount, saleflow.item_clsno, VipTypeClsDiscount);
                        // Member price columns are skipped here, and the source price is
                        // discounted directly. For example, source_price 100 at discount 0.85
                        // gives 85.
                        vipMoney = saleflow.source_price * curDiscount;
                    }
                }
            }

            return vipMoney;
        }

        /// <summary>
        /// DE规则的促销控制
        /// 暂时最后一件对最后一件
        /// </summary>
        /// <param name="listSaleFlow">当前订单解析罗辑2晗货号List</param>
        /// <param name="allModel">当前促销规则</param>
        /// <param name="listCls">软件所有的类别</param>
        /// <param name="listBrand">软件所有的品牌</param>
        /// <param name="itemModel">当前行解析逻辑</param>
        /// <param name="curSale">当前行原始货品</param>
        /// <param name="planModel">当前扣频促销</param>
        /// <param name="specialExpression">特殊循环逻辑</param>
        public static bool ExecResultOfAddForDE(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, t_rm_plan_master planModel, LogicalExpression specialExpression, t_rm_vip_info _vipInfo = null, List<t_rm_vip_cls_discount> VipTypeClsDiscount = null)
        {
            // Splits multi-unit lines into single units and sorts them by source price, highest
            // first. Among the matching units, the 1st, 3rd and 5th keep full or member price, and
            // the 2nd, 4th and so on get RetailGlobal.Double_Rate times their price. Always
            // returns true.
            decimal specPrice = 0;
            // Counts matched units starting at 1. An odd value means full price and an even value
            // means discounted; it rises by one for each matching line.
            int excheFlow = 1;//计算指异影响
            if (planModel.DicParm.ContainsKey("R1"))
            {
                specPrice = SIString.TryDec(planModel.DicParm["R1"]);
            }
            else
            {
                // Without R1 the rate is 1, which gives no discount unless Double_Rate is already
                // lower.
                specPrice = 1;
            }

            string brandCode = string.Empty;//当前品牌特价规则中的设置值
            string clsCode = string.Empty;//当前类别特价规则中的设置值
            string spCls = string.Empty;//当前行的类别
            // RetailGlobal.Double_Rate is shared state. This line only ever lowers it to R1, never
            // raises it, and every threshold and discounted price below uses the shared value, not
            // R1 directly.
            if (RetailGlobal.Double_Rate > specPrice) RetailGlobal.Double_Rate = specPrice;
            int leng;//当前特价规则类别或品牌的长度
            List<t_rm_saleflow> ListAdd = new List<t_rm_saleflow>();//新拆分数目行
            // Each line of more than one unit, other than zero-priced 'C' lines and gifts, is
            // cloned into single-unit lines so that the alternating discount works one unit at a
            // time.
            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                t_rm_saleflow item = listSaleFlow[i];
                if ((item.sale_price == 0) && item.sell_way == ('C')) continue;
                if (item.Gift_type == "1") continue;
                if (!(item.sale_qnty > 1)) continue;
                // The loop runs while j is below sale_qnty, so a fractional quantity such as 2.5
                // gives 2 single-unit clones and a last clone holding the remaining 0.5.
                for (int j = 0; j < item.sale_qnty; j++)
                {
                    t_rm_saleflow dr2 = item.Clone() as t_rm_saleflow;
                    dr2.sale_qnty = Math.Min(1, item.sale_qnty - j);
                    dr2.sale_money = Math.Round(dr2.sale_qnty * dr2.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    dr2.source_money = Math.Round(dr2.source_price * dr2.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    ListAdd.Add(dr2);
                }
            }
            if (ListAdd.Count > 0)
            {
                // The predicate is the split loop's filter written the other way round. So exactly
                // the lines that were cloned are removed, and their clones are then appended.
                listSaleFlow.RemoveAll((t_rm_saleflow t) => { return t.sale_qnty > 1 && ((t.sale_price != 0) || t.sell_way != ('C')) && t.Gift_type != "1"; });
                listSaleFlow.AddRange(ListAdd);
            }

            // Highest source_price first, so in each pair of matching units the dearer one keeps
            // its price and the cheaper one takes the rate. Example at rate 0.5 with units at 300,
            // 200 and 100: 300 stays, 200 becomes 100, and 100 stays.
            listSaleFlow.Sort(delegate(t_rm_saleflow i1, t_rm_saleflow i2) { return (-i1.source_price.CompareTo(i2.source_price)); });

            bool isExec = false;
            foreach (t_rm_saleflow item in listSaleFlow)
            {
                if ((item.sale_price == 0) && item.sell_way == ('C')) continue;
                if (item.Gift_type == "1") continue;

                isExec = false;
                if (planModel.range_flag == "B")
                {
                    //需要计算会员价 运算
                    decimal curSourc;
                    // The threshold is Double_Rate times the member price when other_para is "1"
                    // and the line has a card number, otherwise times source_price. A line
                    // qualifies only if its sale_price is at least this, so a line already priced
                    // below the discounted level is left out.
                    if (planModel.other_para == "1" && !string.IsNullOrEmpty(item.card_no))
                    {
                        curSourc = RetailGlobal.Double_Rate * GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                    }
                    else
                    {
                        curSourc = RetailGlobal.Double_Rate * item.source_price;
                    }
                    // Rule DE reads only BRAND1. Other rule numbers try BRAND1, BRAND2 and so on,
                    // up to as many indexes as DicParm has keys, and stop at the first brand that
                    // matches.
                    if (planModel.rule_no == "DE")
                    {
                        if (planModel.DicParm.ContainsKey("BRAND1") && (item.sale_price >= curSourc))
                        {
                            brandCode = SIString.TryStr(planModel.DicParm["BRAND1"]);
                            leng = brandCode.Length;

                            if (RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                if (SIString.CheckString(item.item_brand, brandCode))
                                {
                                    isExec = true;
                                }
                            }
                            else
                            {
                                if (SIString.CheckString(SIString.SubChar(item.item_brand, leng), brandCode))
                                {
                                    isExec = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        int i22 = 1;
                        // The key list only bounds the search. Each pass builds "BRAND" plus the
                        // index and checks that key in DicParm.
                        List<string> li = new List<string>(planModel.DicParm.Keys);
                        bool bb = false;
                        for (; i22 <= li.Count; i22++)
                        {
                            if (planModel.other_para == "1" && !string.IsNullOrEmpty(item.card_no))
                            {
                                curSourc = RetailGlobal.Double_Rate * GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                            }
                            else
                            {
                                curSourc = RetailGlobal.Double_Rate * item.source_price;
                            }
                            string BranStr = "BRAND" + i22;
                            if (planModel.DicParm.ContainsKey(BranStr) && (item.sale_price >= curSourc))
                            {
                                brandCode = SIString.TryStr(planModel.DicParm[BranStr]);
                                leng = brandCode.Length;

                                if (RetailGlobal.OpenBrandOneLevel6bit)
                                {
                                    if (SIString.CheckString(item.item_brand, brandCode))
                                    {
                                        isExec = true;
                                        bb = true;
                                    }
                                }
                                else
                                {
                                    if (SIString.CheckString(SIString.SubChar(item.item_brand, leng), brandCode))
                                    {
                                        isExec = true;
                                        bb = true;
                                    }
                                }
                            }
                            if (bb) break;
                        }
                    }
                }
                else if (planModel.range_flag == "C")
                {
                    decimal curSourc;
                    // Class matching mirrors the brand branch: DE reads only CLS1, and other rules
                    // search CLS1, CLS2 and onward. Each code is compared by prefix when it is
                    // shorter than item_clsno, and in full otherwise.
                    if (planModel.rule_no == "DE")
                    {
                        if (planModel.other_para == "1" && !string.IsNullOrEmpty(item.card_no))
                        {
                            curSourc = RetailGlobal.Double_Rate * GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                        }
                        else
                        {
                            curSourc = RetailGlobal.Double_Rate * item.source_price;
                        }
                        if (planModel.DicParm.ContainsKey("CLS1") && (item.sale_price >= curSourc))
                        {
                            clsCode = SIString.TryStr(planModel.DicParm["CLS1"]);
                            leng = clsCode.Length;
                            if (leng < item.item_clsno.Length)
                            {
                                spCls = item.item_clsno.Substring(0, leng).ToString();
                                if (SIString.CheckString(clsCode, spCls))
                                {
                                    isExec = true;
                                }
                            }
                            else
                            {
                                if (SIString.CheckString(item.item_clsno, clsCode))
                                {
                                    isExec = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        int i22 = 1;
                        List<string> li = new List<string>(planModel.DicParm.Keys);
                        bool bb = false;
                        for (; i22 <= li.Count; i22++)
                        {
                            string ClsStr = "CLS" + i22;
                            if (planModel.other_para == "1" && !string.IsNullOrEmpty(item.card_no))
                            {
                                curSourc = RetailGlobal.Double_Rate * GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                            }
                            else
                            {
                                curSourc = RetailGlobal.Double_Rate * item.source_price;
                            }
                            if (planModel.DicParm.ContainsKey(ClsStr) && (item.sale_price >= curSourc))
                            {
                                clsCode = SIString.TryStr(planModel.DicParm[ClsStr]);
                                leng = clsCode.Length;
                                if (leng < item.item_clsno.Length)
                                {
                                    spCls = item.item_clsno.Substring(0, leng).ToString();
                                    if (SIString.CheckString(clsCode, spCls))
                                    {
                                        isExec = true;
                                        bb = true;
                                    }
                                }
                                else
                                {
                                    if (SIString.CheckString(item.item_clsno, clsCode))
                                    {
                                        isExec = true;
                                        bb = true;
                                    }
                                }
                            }
                            if (bb) break;
                        }
                    }
                }
                else if (planModel.range_flag == "W")
                {
                    // Range W needs both tests to pass: the class must match CLS1, by prefix or in
                    // full, and then a BRAND key must match the brand, searched from BRAND1
                    // upward.
                    decimal curSourc;
                    //混合新增的后两个选项
                    if (planModel.other_para == "1" && !string.IsNullOrEmpty(item.card_no))
                    {
                        curSourc = RetailGlobal.Double_Rate * GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                    }
                    else
                    {
                        curSourc = RetailGlobal.Double_Rate * item.source_price;
                    }


                    if (planModel.DicParm.ContainsKey("CLS1") && (item.sale_price >= curSourc))
                    {
                        clsCode = SIString.TryStr(planModel.DicParm["CLS1"]);
                        leng = clsCode.Length;
                        if (leng < item.item_clsno.Length)
                        {
                            spCls = item.item_clsno.Substring(0, leng).ToString();
                            if (SIString.CheckString(clsCode, spCls))
                            {
                                int i22 = 1;
                                List<string> li = new List<string>(planModel.DicParm.Keys);
                                bool bb = false;
                                for (; i22 <= li.Count; i22++)
                                {
                                    string BranStr = "BRAND" + i22;

                                    //混合新增的后两个选项
                                    if (planModel.other_para == "1" && !string.IsNullOrEmpty(item.card_no))
                                    {
                                        curSourc = RetailGlobal.Double_Rate * GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                                    }
                                    else
                                    {
                                        curSourc = RetailGlobal.Double_Rate * item.source_price;
                                    }


                                    if (planModel.DicParm.ContainsKey(BranStr) && (item.sale_price >= curSourc))
                                    {
                                        brandCode = SIString.TryStr(planModel.DicParm[BranStr]);
                                        leng = brandCode.Length;

                                        if (RetailGlobal.OpenBrandOneLevel6bit)
                                        {
                                            if (SIString.CheckString(item.item_brand, brandCode))
                                            {
                                                isExec = true;
                                                bb = true;
                                            }
                                        }
                                        else
                                        {
                                            if (SIString.CheckString(SIString.SubChar(item.item_brand, leng), brandCode))
                                            {
                                                isExec = true;
                                                bb = true;
                                            }
                                        }
                                    }
                                    if (bb) break;
                                }
                            }
                        }
                        else
                        {
                            if (SIString.CheckString(item.item_clsno, clsCode))
                            {
                                int i22 = 1;
                                List<string> li = new List<string>(planModel.DicParm.Keys);
                                bool bb = false;
                                for (; i22 <= li.Count; i22++)
                                {
                                    if (planModel.other_para == "1" && !string.IsNullOrEmpty(item.card_no))
                                    {
                                        curSourc = RetailGlobal.Double_Rate * GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                                    }
                                    else
                                    {
                                        curSourc = RetailGlobal.Double_Rate * item.source_price;
                                    }
                                    string BranStr = "BRAND" + i22;
                                    if (planModel.DicParm.ContainsKey(BranStr) && (item.sale_price >= curSourc))
                                    {
                                        brandCode = SIString.TryStr(planModel.DicParm[BranStr]);
                                        leng = brandCode.Length;

                                        if (RetailGlobal.OpenBrandOneLevel6bit)
                                        {
                                            if (SIString.CheckString(item.item_brand, brandCode))
                                            {
                                                isExec = true;
                                                bb = true;
                                            }
                                        }
                                        else
                                        {
                                            if (SIString.CheckString(SIString.SubChar(item.item_brand, leng), brandCode))
                                            {
                                                isExec = true;
                                                bb = true;
                                            }
                                        }
                                    }
                                    if (bb) break;
                                }
                            }
                        }
                    }
                }
                else if (planModel.range_flag == "O")
                {
                    // Range O needs either test: for each index it tries the CLS key first, then
                    // the BRAND key, and stops at the first match of either kind.
                    decimal curSourc;
                    int i22 = 1;
                    List<string> li = new List<string>(planModel.DicParm.Keys);
                    bool bb = false;
                    for (; i22 <= li.Count; i22++)
                    {
                        if (planModel.other_para == "1" && !string.IsNullOrEmpty(item.card_no))
                        {
                            curSourc = RetailGlobal.Double_Rate * GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                        }
                        else
                        {
                            curSourc = RetailGlobal.Double_Rate * item.source_price;
                        }
                        string ClsStr = "CLS" + i22;
                        if (planModel.DicParm.ContainsKey(ClsStr) && (item.sale_price >= curSourc))
                        {
                            clsCode = SIString.TryStr(planModel.DicParm[ClsStr]);
                            leng = clsCode.Length;
                            if (leng < item.item_clsno.Length)
                            {
                                spCls = item.item_clsno.Substring(0, leng).ToString();
                                if (SIString.CheckString(clsCode, spCls))
                                {
                                    isExec = true;
                                    bb = true;
                                }
                            }
                            else
                            {
                                if (SIString.CheckString(item.item_clsno, clsCode))
                                {
                                    isExec = true;
                                    bb = true;
                                }
                            }
                        }
                        if (bb) break;
                        string BranStr = "BRAND" + i22;
                        if (planModel.DicParm.ContainsKey(BranStr) && (item.sale_price >= curSourc))
                        {
                            brandCode = SIString.TryStr(planModel.DicParm[BranStr]);
                            leng = brandCode.Length;

                            if (RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                if (SIString.CheckString(item.item_brand, brandCode))
                                {
                                    isExec = true;
                                    bb = true;
                                }
                            }
                            else
                            {
                                if (SIString.CheckString(SIString.SubChar(item.item_brand, leng), brandCode))
                                {
                                    isExec = true;
                                    bb = true;
                                }
                            }
                        }
                        if (bb) break;
                    }
                }

                if (isExec)
                {
                    //替换第一个满足条件的促销方式
                    if (excheFlow % 2 != 0)
                    {
                        // Odd count: the unit keeps full value. That is the member price from
                        // GetVipPriceInfo when the line has any card number, else source_price.
                        // Here other_para is not checked, unlike in the threshold above.
                        if (!string.IsNullOrEmpty(item.card_no))
                        {
                            decimal vipPrice = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                            item.sale_price = vipPrice;
                            item.sale_money = vipPrice * item.sale_qnty;
                            excheFlow++;
                        }
                        else
                        {
                            item.sale_price = item.source_price;
                            item.sale_money = item.sale_price * item.sale_qnty;
                            excheFlow++;
                        }
                    }
                    else
                    {
                        //新增需求 如果按规则退，在退货品类和促销品类重叠时，不应该处于折扣品列表，退货规则特殊处理15.04.21新修改
                        if (planModel.rule_no == "DE" || planModel.rule_no == "DF")
                        {
                            // Even count: for rules DE and DF with other_para "1", a card-holding
                            // line is discounted from its member price and the loop moves on to
                            // the next line. Every other case is discounted from source_price.
                            if (planModel.other_para == "1" && !string.IsNullOrEmpty(item.card_no))
                            {
                                //这一行为会员且按规则退
                                decimal vipPrice = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                                // For a member line the discount is applied to the member price.
                                item.sale_price = RetailGlobal.Double_Rate * vipPrice;
                                item.sale_money = item.sale_price * item.sale_qnty;
                                excheFlow++;
                                continue;
                            }
                        }
                        //次数未到，或则退货规则对会员不生效
                        item.sale_price = RetailGlobal.Double_Rate * item.source_price;
                        // Money is price times quantity. After the split, quantity is 1 or a
                        // leftover fraction of a unit, so this is the price or a share of it.
                        item.sale_money = item.sale_price * item.sale_qnty;
                        excheFlow++;
                    }
                }

            }
            // The list is returned in source-price order, with multi-unit lines replaced by their
            // single-unit clones, and the result is true even when no line matched.
            return true;
        }

        public static bool ExecResultOfAddForPQ(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            if (planModel.range_flag != "I")
            {
                return false;
            }

            decimal pqprice = 0;
            decimal isFrontPrice = 0;//满足前N件的件数
            string isFrontItem = string.Empty;//需满足的货品号
            if (planModel.DicParm.ContainsKey("R1"))
            {
                pqprice = SIString.TryDec(planModel.DicParm["R1"]);
            }
            if (pqprice == 0) return false;
            // Only curSale's price is compared here; each line of the item is checked against R1
            // again before it is set.
            if (pqprice >= curSale.sale_price) return false;
            if (planModel.DicParm.ContainsKey("T1"))
            {
                isFrontPrice = SIString.TryDec(planModel.DicParm["T1"]);
            }
            if (isFrontPrice == 0) return false;
            if (planModel.DicParm.ContainsKey("ITEM1"))
            {
                isFrontItem = planModel.DicParm["ITEM1"];
            }

            if (string.IsNullOrEmpty(isFrontItem)) return false;
            //计算前先做一次满足

            decimal curBarCount = 0;
            // With rule PQ and other_para "1", a line counts only if its item_no and item_barcode
            // pair appears in planModel.BarDcm; otherwise every line of ITEM1 counts. Zero-priced
            // lines and gifts never count.
            if (planModel.rule_no == "PQ" && planModel.other_para == "1")
            {
                foreach (t_rm_saleflow item in listSaleFlow)
                {
                    if ((item.sale_price == 0) || item.Gift_type == "1")
                        continue;

                    if (!item.item_no.Equals(isFrontItem))
                        continue;

                    //只满足当前货号、品号的条码
                    foreach (PalnBarCode PlanBar in planModel.BarDcm)
                    {
                        if (item.item_no == PlanBar.item_no && item.item_barcode == PlanBar.BarCode)
                            curBarCount += item.sale_qnty;
                    }
                }
            }
            else
            {
                foreach (t_rm_saleflow item in listSaleFlow)
                {
                    if ((item.sale_price == 0) || item.Gift_type == "1") continue;
                    if (!item.item_no.Equals(isFrontItem)) continue;
                    curBarCount += item.sale_qnty;
                }
            }
            // Example: T1 of 3 with two lines of 2 units each gives 4, which is enough; a single
            // line of 2 units falls short and the rule does not apply.
            if (curBarCount < isFrontPrice)
            {
                return false;
            }
            //执行逻辑
            foreach (t_rm_saleflow item in listSaleFlow)
            {
                if ((item.sale_price == 0) || item.Gift_type == "1") continue;
                if (item.sale_price <= pqprice) continue;
                if (!item.item_no.Equals(isFrontItem)) continue;

                // Logging is optional, controlled by RetailGlobal.IsWritePQLog, and records each
                // line's item number, the running total, the threshold and both prices.
                if (RetailGlobal.IsWritePQLog)
                    RetailGlobal.Bll.WritePQLog(RetailGlobal.DataPQLogFile, "货号:" + item.item_no + ",当前总数:" + curBarCount + ",折扣促销起点数" + isFrontPrice + ", 原价:" + item.sale_price + ",促销价格：" + pqprice);//记录行日志

                //只满足当前货号、品号的条码
                if (planModel.rule_no == "PQ" && planModel.other_para == "1")
                {
                    // The same BarDcm filter as in the count is used, so a line is only priced if
                    // its barcode pair is listed in BarDcm.
                    foreach (PalnBarCode PlanBar in planModel.BarDcm)
                    {
                        if (item.item_no == PlanBar.item_no && item.item_barcode == PlanBar.BarCode)
                            SetResultToSaleflow(planModel, item, pqprice);
                    }
                }
                else
                {
                    SetResultToSaleflow(planModel, item, pqprice);
                }
            }
            // True means the threshold was met, even when every line of the item was already at or
            // below R1.
            return true;
        }

    }
}
