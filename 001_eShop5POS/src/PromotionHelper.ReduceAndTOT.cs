/*
 * Applies quantity-based "buy more, save more" promotions and bundle or gift promotions to a
 * point-of-sale sale-flow list, changing its lines in place. The Reduce methods read plan
 * parameters from master.DicParm: R1 as a price or discount factor, T1 as a minimum quantity and
 * T2 as a quota. They then pick the lines that match curSale by item number or by plan range and
 * write the promotional price through SetResultToSaleflow. When only part of a line's quantity is
 * covered, they split it with Clone. The TOT methods look up each grid row the cashier selected,
 * ask for a batch where needed, and append the new lines to both the live flow and its backup.
 * They then attach the plan to in-range lines until a budget runs out. ExecResultOfTOT dispatches
 * on rule_no to the GroupModel-based overloads, and the lists are edited while being walked by
 * index, so insertions shift that index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;
namespace eShop5POS
{
    public static partial class PromotionHelper
    {

        //是否多买减：买A商品(映射B商品）减 
        public static bool ExecResultOfReduceForPS(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSale, t_rm_plan_master master)
        {
            // Quota of units that may receive the promotional price. It shrinks by each covered
            // line's sale_qnty and stops the loop at zero or below.
            decimal dec_T2 = 0m;
            if (master.DicParm.ContainsKey("T2"))
            {
                dec_T2 = (SIString.TryDec(master.DicParm["T2"]));
            }
            // A missing or zero T2 becomes 9999, which in practice lets every matching line
            // qualify.
            if (dec_T2 == 0)
            {
                dec_T2 = 9999;
            }
            //优惠范围
            decimal dec_SalePrice = 0m;
            // R1 is the promotional unit price here. With no R1 it stays 0, so no line falls in
            // the "already cheap enough" branch below.
            if (master.DicParm.ContainsKey("R1"))
            {
                dec_SalePrice = (SIString.TryDec(master.DicParm["R1"]));
            }
            try
            {
                //处理流水促销
                for (int i = 0; i < listSaleFlow.Count; i++)
                {
                    // Set only in barcode mode (rule "PS" with other_para "1") when the line's
                    // barcode appears in BarDcm. It decides whether the line spends quota and
                    // whether it may be split.
                    bool matchBarCode = false;
                    t_rm_saleflow item = listSaleFlow[i];
                    // Zero-price lines, gift lines (Gift_type "1") and warranty barcodes never
                    // take part and never use up quota.
                    if (item.sale_price == 0 || item.Gift_type == "1" || item.BarcodeType == EnumBarcodeType.warranty)
                    {
                        continue;
                    }

                    //判断明细行是否满足促销活动
                    if (!SIString.CheckString(item.item_no, curSale.item_no))
                    {
                        // Lines for other items are skipped before the quota check, so they cannot
                        // end the loop early.
                        continue;
                    }
                    // Once the quota is spent, all later matching lines keep their current price.
                    if (dec_T2 <= 0) { break; }//优惠数量已用完
                    // A line already at or below R1 is left unpriced but still uses up quota. For
                    // example, with T2 = 3, a line of qty 2 priced under R1 leaves 1 unit for the
                    // lines that follow.
                    if (item.sale_price <= dec_SalePrice)
                    {
                        //数量累加
                        dec_T2 -= (item.sale_qnty);
                        continue;
                    }

                    //设置活动信息
                    t_rm_plan_master_extend te = new t_rm_plan_master_extend();
                    te.PlanModel = master;
                    // Barcode mode: the line gets R1 only if its barcode is listed for its item in
                    // BarDcm. Each non-matching entry visited before a match sets the price back
                    // to source_price, so a line with no match ends at its source_price. If BarDcm
                    // is empty, the price stays at its default.
                    if (master.rule_no == "PS" && master.other_para == "1")//优惠条码 多买减全局参数为 1
                    {
                        foreach (var varrbar in master.BarDcm)
                        {
                            if (item.item_no == varrbar.item_no && item.item_barcode == varrbar.BarCode)
                            {
                                matchBarCode = true;
                                te.has_spe_price = dec_SalePrice;
                                break;
                            }
                            else
                            {
                                te.has_spe_price = item.source_price;
                            }
                        }
                    }
                    else
                    {
                        te.has_spe_price = dec_SalePrice;
                    }

                    // PlanExist returns a negative value when this plan is not yet in the line's
                    // ListPlan. This keeps repeated runs from stacking duplicate plan entries.
                    if (PlanExist(item.ListPlan, te) < 0)
                    {
                        item.ListPlan.Add(te);
                    }

                    //判断是否还能参与促销
                    if (dec_T2 < item.sale_qnty && (matchBarCode || !(master.rule_no == "PS" && master.other_para == "1")))
                    {
                        // The quota covers only part of this line, so the covered units are split
                        // off. Package lines are not split: they get no price and spend no quota,
                        // though the plan was already added to their ListPlan.
                        if (item.BarcodeType != EnumBarcodeType.package)
                        {
                            // The clone carries quota units at the promotional price. For example,
                            // with a quota of 2 on a line of qty 5, the clone holds 2 units and
                            // the original keeps 3 at its own price.
                            t_rm_saleflow new_t_rm_saleflow = item.Clone() as t_rm_saleflow;
                            new_t_rm_saleflow.sale_qnty = dec_T2;

                            SetResultToSaleflow(te.PlanModel, new_t_rm_saleflow, te.has_spe_price);
                            // Inserting at i puts the clone before the original. The next line
                            // moves i back onto the original, so the loop's own increment steps
                            // past both.
                            listSaleFlow.Insert(i, new_t_rm_saleflow);
                            i++;
                            // Quantity, sale_money and source_money of the remainder are
                            // recomputed so the split lines add up to the old total quantity.
                            item.sale_qnty = (item.sale_qnty - dec_T2);
                            item.spec_flag = string.Empty;
                            // The number of decimals is the second character of PosSaleAmtPointF,
                            // for example "F2" gives 2. Math.Round on decimal rounds half to even,
                            // so 3 × 4.995 = 14.985 becomes 14.98.
                            item.sale_money = Math.Round(item.sale_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            item.source_money = Math.Round(item.source_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            // The split used the whole remaining quota, so every later line keeps
                            // its price.
                            dec_T2 = 0;
                        }
                    }
                    else
                    {
                        // The whole line fits within the quota, or it is a barcode-mode line with
                        // no barcode match. The latter is written at its source_price and spends
                        // nothing.
                        SetResultToSaleflow(te.PlanModel, item, te.has_spe_price);
                        // In barcode mode, only lines whose barcode matched count against T2.
                        // Outside it, every priced line does.
                        if (master.rule_no == "PS" && master.other_para == "1")//优惠条码 多买减全局参数为 1
                        {
                            if (matchBarCode)
                            {
                                dec_T2 -= (item.sale_qnty);
                            }
                        }
                        else
                        {
                            dec_T2 -= (item.sale_qnty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure from the loop reaches the caller. Lines already split or priced
                // before the failure stay changed.
                throw ex;
            }
            // Every path that finishes returns false, so the caller cannot learn from the result
            // whether a line changed.
            return false;
        }


        //是否多买减：买2件以上减
        public static bool ExecResultOfReduceForPE(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSale, t_rm_plan_master master)
        {
            decimal totalQty = 0;//活动商品总数量
            decimal totalPlanQty = 0;//参与活动的商品总数量
            decimal dec_T2 = 0m;//优惠数量
            //优惠范围
            decimal dec_SalePrice = 0m;
            if (master.DicParm.ContainsKey("R1"))
            {
                dec_SalePrice = (SIString.TryDec(master.DicParm["R1"]));
            }

            //从流水中取最新数据
            foreach (var item in listSaleFlow)
            {
                // Counts lines that have a non-zero price or a sell_way other than 'C', with gift
                // lines (Gift_type "1") excluded. The same filter is used again in the pricing
                // loop below.
                if ((item.sale_price != 0 || item.sell_way != 'C') && item.Gift_type != "1")
                {
                    //判断商品是否参加促销
                    if (SIString.CheckString(item.item_no, curSale.item_no))
                    {
                        totalQty = totalQty + (item.sale_qnty);//计算可参数量
                    }
                    // Units that already carry this plan (same plan_no) are added up separately,
                    // so running the method again does not discount them twice.
                    if (item.CurPlan != null)
                    {
                        if (item.CurPlan.PlanModel.plan_no == master.plan_no)
                        {
                            //判断商品是否参加促销
                            if (SIString.CheckString(item.item_no, curSale.item_no))
                            {
                                totalPlanQty = totalPlanQty + (item.sale_qnty);//计算已优惠量
                            }
                        }
                    }
                }
            }
            // The quota is half of the matching units, truncated, minus the units already
            // discounted. For example, a total of 5 with 1 already discounted gives (int)5 / 2 − 1
            // = 1 more unit. A fractional total such as 4.5 is truncated to 4 before dividing.
            dec_T2 = (decimal)((int)totalQty / 2) - totalPlanQty;
            //优惠处理
            try
            {
                for (int i = 0; i < listSaleFlow.Count; i++)
                {
                    t_rm_saleflow item = listSaleFlow[i];
                    if ((item.sale_price != 0 || item.sell_way != 'C') && item.Gift_type != "1")
                    {
                        if (SIString.CheckString(item.item_no, curSale.item_no))
                        {
                            // A quota of zero or less, including a negative one when more units
                            // already carry the plan than half the total, prices nothing further.
                            if (dec_T2 <= 0) { break; }//当前行不参与优惠
                            // Lines at or below R1 keep their price but still use up quota, as in
                            // the PS variant.
                            if (item.sale_price <= dec_SalePrice)
                            {
                                dec_T2 -= (item.sale_qnty);
                                continue;
                            }
                            //设置活动信息
                            t_rm_plan_master_extend te = new t_rm_plan_master_extend();
                            te.PlanModel = master;
                            // The promotional price is R1 rounded to the number of digits given by
                            // the second character of PosSalePrcPointF.
                            te.has_spe_price = Math.Round(dec_SalePrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));

                            // Partial coverage: the clone gets the quota units and the promotional
                            // price, and the original keeps the rest. For example, qty 3 with a
                            // quota of 1 leaves the original at 2.
                            if (dec_T2 < item.sale_qnty)
                            {
                                t_rm_saleflow new_t_rm_saleflow = item.Clone() as t_rm_saleflow;
                                new_t_rm_saleflow.sale_qnty = dec_T2;

                                SetResultToSaleflow(te.PlanModel, new_t_rm_saleflow, te.has_spe_price);
                                // Unlike the PS variant, i moves forward before Insert, so the
                                // clone lands after the original and the loop's increment then
                                // skips it.
                                i++;
                                listSaleFlow.Insert(i, new_t_rm_saleflow);

                                item.sale_qnty = (item.sale_qnty - dec_T2);
                                item.spec_flag = string.Empty;
                                item.sale_money = Math.Round(item.sale_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                item.source_money = Math.Round(item.source_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                // The quota is now spent, so the next matching line ends the loop.
                                dec_T2 = 0;
                            }
                            else
                            {
                                // The whole line fits within the quota and is priced as it stands.
                                SetResultToSaleflow(te.PlanModel, item, te.has_spe_price);
                                dec_T2 -= (item.sale_qnty);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns false on every completed path, as ExecResultOfReduceForPS does.
            return false;
        }
        //是否多买优惠：置换｜活动启动 及分期的启动减价置换｜分期逐数买减的情况
        //获取参与置换的数量
        public static bool ExecResultOfReduceForPQ(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSale, t_rm_plan_master master)
        {
            // R1 is the replacement unit price. Lines already at or below it are left alone.
            decimal dec_SalePrice = 0m;
            if (master.DicParm.ContainsKey("R1"))
            {
                dec_SalePrice = (SIString.TryDec(master.DicParm["R1"]));
            }
            // T1 is the minimum number of qualifying units needed before any line is repriced.
            // Without T1 it is 0, which is always met.
            decimal T1 = 0m;
            if (master.DicParm.ContainsKey("T1"))
            {
                T1 = (SIString.TryDec(master.DicParm["T1"]));
            }
            decimal dec_QtyAll = 0m;
            // Barcode mode: only lines whose barcode is listed in BarDcm for curSale's item add
            // their quantity to the total.
            if (master.rule_no == "PQ" && master.other_para == "1")//优惠条码 多买减全局参数为 1
            {
                foreach (t_rm_saleflow item in listSaleFlow)
                {
                    if (item.sale_price != 0 && item.Gift_type != "1" && item.item_no.Equals(item.item_no))
                    {
                        foreach (var varrbar in master.BarDcm)
                        {
                            if (curSale.item_no == varrbar.item_no && item.item_barcode == varrbar.BarCode)
                            {
                                dec_QtyAll = dec_QtyAll + (item.sale_qnty);
                            }
                        }
                    }
                }
            }
            else
            {
                // Otherwise every priced, non-gift line for curSale's item counts toward the
                // total.
                foreach (t_rm_saleflow item in listSaleFlow)
                {
                    if (item.sale_price != 0 && item.Gift_type != "1" && SIString.CheckString(item.item_no, curSale.item_no))
                    {
                        dec_QtyAll = dec_QtyAll + (item.sale_qnty);
                    }
                }
            }


            // Once the threshold is met, every matching line above R1 is repriced with no quota.
            // For example, with T1 = 3 and two lines of qty 2 each, both lines get R1.
            if (T1 <= dec_QtyAll)
            {
                foreach (t_rm_saleflow item in listSaleFlow)
                {
                    if (item.sale_price != 0 && item.Gift_type != "1")
                    {
                        if (SIString.CheckString(item.item_no, curSale.item_no))
                        {
                            if (item.sale_price <= dec_SalePrice)
                            {
                                continue;
                            }
                            t_rm_plan_master_extend te = new t_rm_plan_master_extend();
                            te.PlanModel = master;
                            // In barcode mode only lines whose barcode is listed get the price,
                            // and the rest keep theirs. Outside barcode mode every matching line
                            // above R1 is repriced.
                            if (master.rule_no == "PQ" && master.other_para == "1")//优惠条码 多买减全局参数为 1
                            {
                                foreach (var varrbar in master.BarDcm)
                                {
                                    if (curSale.item_no == varrbar.item_no && item.item_barcode == varrbar.BarCode)
                                    {
                                        te.has_spe_price = Math.Round(dec_SalePrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                        SetResultToSaleflow(te.PlanModel, item, te.has_spe_price);
                                    }
                                }
                            }
                            else
                            {
                                te.has_spe_price = Math.Round(dec_SalePrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                SetResultToSaleflow(te.PlanModel, item, te.has_spe_price);
                            }
                        }
                    }
                }
            }
            // Returns true whether or not the threshold was reached.
            return true;
        }
        //是否多买优惠：打折 逐数买减的情况
        public static bool ExecResultOfReduceForDD(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSale, t_rm_plan_master master, t_rm_vip_info _vipInfo = null, List<t_rm_vip_cls_discount> VipTypeClsDiscount = null)
        {
            var canJoinFlag = false;
            decimal dec_ToZhe = 0m;
            // R1 acts here as a multiplier on a base price. For example, R1 = 0.8 on a
            // source_price of 10 gives 8.
            decimal dec_salePrice = 0m;//售价计算方式:原价*折扣
            if (master.DicParm.ContainsKey("R1"))
            {
                dec_salePrice = (SIString.TryDec(master.DicParm["R1"]));
            }
            // Only curSale is examined, and listSaleFlow is not read. In the range checks below,
            // item and curSale are therefore the same line.
            t_rm_saleflow item = curSale;
            // Zero-price lines, gift lines and lines whose allowDiscount is not "1" return false
            // and are left unchanged.
            if (item.sale_price == 0 || item.Gift_type == "1") { return false; }
            if (item.allowDiscount != "1") { return false; }
            //判断商品是否参与活动
            //范围为全部，则参与活动
            canJoinFlag = false;
            // range_flag selects the scope: "A" means all goods, "B" a brand, "C" a goods class
            // and "I" a single item. Any other value never joins.
            if (master.range_flag == "A")
            {
                canJoinFlag = true;
            }
            //范围为品牌，则判断商品品牌是否一致
            else if (master.range_flag == "B")
            {
                string brand = string.Empty;
                // BRAND1 is read only when DicParm holds exactly two entries. Otherwise brand
                // stays empty and both brand codes are shortened to length 0 before the comparison
                // below.
                if (master != null && master.DicParm.Count == 2 && master.DicParm.ContainsKey("BRAND1"))
                {
                    brand = SIString.TryStr(master.DicParm["BRAND1"]);
                }
                string lisexistBrandCode = item.item_brand;
                string curBrandcode = curSale.item_brand;
                // When OpenBrandOneLevel6bit is off, the line's brand codes are shortened with
                // SubChar to the length of BRAND1 before they are compared with it.
                if (!RetailGlobal.OpenBrandOneLevel6bit)
                {
                    lisexistBrandCode = SIString.SubChar(lisexistBrandCode, brand.Length);
                    curBrandcode = SIString.SubChar(curBrandcode, brand.Length);
                }
                if (SIString.CheckString(item.item_brand, curSale.item_brand) && SIString.CheckString(brand, lisexistBrandCode) && SIString.CheckString(brand, curBrandcode))
                {
                    canJoinFlag = true;
                }
            }
            //范围为商品类别，则判断商品分类是否一致
            else if (master.range_flag == "C")
            {
                string cls = string.Empty;
                // CLS1 is taken under the same rule of exactly two DicParm entries, and the class
                // numbers are then shortened with SubChar to its length.
                if (master != null && master.DicParm.Count == 2 && master.DicParm.ContainsKey("CLS1"))
                {
                    cls = SIString.TryStr(master.DicParm["CLS1"]);
                }

                string listexist = SIString.SubChar(item.item_clsno, cls.Length);
                string listnew = SIString.SubChar(curSale.item_clsno, cls.Length);
                if (SIString.CheckString(item.item_clsno, curSale.item_clsno) && SIString.CheckString(cls, listexist) && SIString.CheckString(cls, listnew))
                {
                    canJoinFlag = true;
                }

            }
            //商品
            else if (master.range_flag == "I")
            {
                if (SIString.CheckString(item.item_no, curSale.item_no))
                {
                    canJoinFlag = true;
                }
            }
            else
            {
                canJoinFlag = false;
            }
            //如果行参与促销则记录结果
            if (canJoinFlag)
            {
                //设置活动信息
                t_rm_plan_master_extend te = new t_rm_plan_master_extend();
                te.PlanModel = master;
                // For rule "DD" with other_para "1" and a card number on the line, the base price
                // comes from GetVipPriceInfo instead of source_price.
                if (master.rule_no == "DD" && master.other_para == "1" && !string.IsNullOrEmpty(item.card_no))
                {
                    decimal vipPrice = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                    dec_ToZhe = vipPrice * dec_salePrice;
                }
                else
                {
                    dec_ToZhe = item.source_price * dec_salePrice;
                }

                //验证打折是否优惠
                if (dec_ToZhe >= item.sale_price)
                {
                    // The discount is dropped, with false returned, when it is not below the
                    // current sale_price. For example, source 10 × 0.9 = 9 against a sale_price of
                    // 8.5 leaves the line as it is.
                    return false;
                }
                // The discounted price is rounded to the number of digits given by
                // PosSalePrcPointF before it is written to the line.
                te.has_spe_price = Math.Round(dec_ToZhe, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                SetResultToSaleflow(te.PlanModel, item, te.has_spe_price);
            }
            // True is returned both when the discount was written and when the line fell outside
            // the range.
            return true;
        }
        //是否多买优惠：单品打折多买多折
        public static bool ExecResultOfReduceForDQ(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSale, t_rm_plan_master master, t_rm_vip_info _vipInfo = null, List<t_rm_vip_cls_discount> VipTypeClsDiscount = null)
        {
            decimal totalQty = 0;//活动商品总数量
            var canJoinFlag = false;
            decimal dec_ZheCount = 0m;
            decimal dec_SalePrice = 0m;//售价计算方式:原价*折扣
            // The range codes captured in the first pass (BRAND1 or CLS1 and their lengths) are
            // reused to filter lines in the second pass.
            int range_clsno_length = 0;//已方案中的商品分类长度
            string range_existclsno = string.Empty;//已方案中的商品分类
            string range_existClsStr = string.Empty;
            string range_existBrandCode = string.Empty;//已方案中的品牌
            int range_brand_length = 0;//已方案中的品牌长度
            if (master.DicParm.ContainsKey("R1"))
            {
                dec_SalePrice = (SIString.TryDec(master.DicParm["R1"]));
            }
            decimal T1 = 0m;
            if (master.DicParm.ContainsKey("T1"))
            {
                T1 = (SIString.TryDec(master.DicParm["T1"]));
            }

            //从流水中取最新数据
            //将参数内容进行匹配
            foreach (var item in listSaleFlow)
            {
                // The counting pass excludes zero-price lines, sell_way 'B' and gifts, but it does
                // not check allowDiscount. Non-discountable lines therefore help reach T1 even
                // though the second pass never reprices them.
                if (item.sale_price != 0 && item.sell_way != 'B' && item.Gift_type != "1")
                {
                    //判断商品是否参与活动
                    //范围为全部，则参与活动
                    canJoinFlag = false;
                    if (master.range_flag == "A")
                    {
                        canJoinFlag = true;
                    }
                    //范围为品牌，则判断商品品牌是否一致
                    else if (master.range_flag == "B")
                    {
                        if (master.DicParm.ContainsKey("BRAND1"))
                        {
                            range_existBrandCode = SIString.TryStr(master.DicParm["BRAND1"]);
                            range_brand_length = range_existBrandCode.Length;
                            // With OpenBrandOneLevel6bit on, the brand must equal BRAND1 exactly.
                            // With it off, only the line's brand shortened to the length of BRAND1
                            // must match.
                            if (RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                if (SIString.CheckString(item.item_brand, range_existBrandCode))
                                {
                                    canJoinFlag = true;
                                }
                            }
                            else
                            {
                                if (SIString.CheckString(SIString.SubChar(item.item_brand, range_brand_length), range_existBrandCode))
                                {
                                    canJoinFlag = true;
                                }
                            }
                        }
                    }
                    //范围为商品类别，则判断商品分类是否一致
                    else if (master.range_flag == "C")
                    {
                        if (master.DicParm.ContainsKey("CLS1"))
                        {
                            range_existclsno = SIString.TryStr(master.DicParm["CLS1"]);
                            range_clsno_length = range_existclsno.Length;

                            // When the line's class is longer than CLS1, only its leading part is
                            // compared. For example, CLS1 "01" against item class "0105" compares
                            // "01" and matches. Otherwise the whole class number is compared.
                            if (range_clsno_length < item.item_clsno.Length)
                            {
                                range_existClsStr = item.item_clsno.Substring(0, range_clsno_length).ToString();
                                if (SIString.CheckString(range_existclsno, range_existClsStr))
                                {
                                    canJoinFlag = true;
                                }
                            }
                            else
                            {
                                if (SIString.CheckString(item.item_clsno, range_existclsno))
                                {
                                    canJoinFlag = true;
                                }
                            }
                        }
                    }
                    //商品
                    else if (master.range_flag == "I")
                    {
                        // Item scope counts only lines with the same item_no as curSale.
                        if (SIString.CheckString(item.item_no, curSale.item_no))
                        {
                            canJoinFlag = true;
                        }
                    }
                    else
                    {
                        canJoinFlag = false;
                    }
                    //计算取得折扣商品总数量-累加
                    if (canJoinFlag)
                    {
                        totalQty = totalQty + (item.sale_qnty);
                    }
                }
            }

            //优惠处理
            if (T1 <= totalQty)
            {
                // This pass runs only when the qualifying units reach T1. A missing T1 is 0, so it
                // always runs.
                foreach (t_rm_saleflow item in listSaleFlow)
                {
                    if (item.sale_price != 0 && item.sell_way != 'B' && item.Gift_type != "1" && item.allowDiscount == "1")
                    {
                        //判断商品是否参与活动
                        //范围为全部，则参与活动
                        canJoinFlag = false;
                        if (master.range_flag == "A")
                        {
                            canJoinFlag = true;
                        }
                        //范围为品牌，则判断商品品牌是否一致
                        else if (master.range_flag == "B")
                        {
                            // Brand scope also requires the line's brand to equal curSale's. If no
                            // BRAND1 was captured, every line of that brand joins. Otherwise both
                            // shortened brands must equal BRAND1.
                            if (SIString.CheckString(item.item_brand, curSale.item_brand))
                            {
                                if (!string.IsNullOrEmpty(range_existBrandCode) && range_brand_length > 0)
                                {
                                    if (SIString.CheckString(SIString.SubChar(item.item_brand, range_brand_length), range_existBrandCode) && SIString.CheckString(SIString.SubChar(curSale.item_brand, range_brand_length), range_existBrandCode))
                                    {
                                        canJoinFlag = true;
                                    }
                                }
                                else
                                {
                                    canJoinFlag = true;
                                }
                            }
                        }
                        //范围为商品类别，则判断商品分类是否一致
                        else if (master.range_flag == "C")
                        {
                            // Class scope with no captured CLS1 lets every line through. With
                            // CLS1, both the line's and curSale's shortened class numbers must
                            // equal it.
                            if (!string.IsNullOrEmpty(range_existclsno) && range_clsno_length > 0)
                            {
                                if (SIString.CheckString(SIString.SubChar(item.item_clsno, range_clsno_length), range_existclsno) && SIString.CheckString(SIString.SubChar(curSale.item_clsno, range_clsno_length), range_existclsno))
                                {
                                    canJoinFlag = true;
                                }
                            }
                            else
                            {
                                canJoinFlag = true;
                            }
                        }
                        //商品
                        else if (master.range_flag == "I")
                        {
                            if (SIString.CheckString(item.item_no, curSale.item_no))
                            {
                                canJoinFlag = true;
                            }
                        }
                        else
                        {
                            canJoinFlag = false;
                        }
                        //如果行参与促销则记录结果
                        if (canJoinFlag)
                        {
                            //设置活动信息
                            t_rm_plan_master_extend te = new t_rm_plan_master_extend();
                            te.PlanModel = master;
                            // For rule "DQ" with other_para "1" and a card number, the VIP price
                            // from GetVipPriceInfo is the base that R1 multiplies.
                            if (master.rule_no == "DQ" && master.other_para == "1" && !string.IsNullOrEmpty(item.card_no))
                            {
                                decimal vipPrice = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                                dec_ZheCount = vipPrice * dec_SalePrice;
                            }
                            else
                            {
                                dec_ZheCount = item.source_price * dec_SalePrice;
                            }

                            //验证打折是否优惠
                            if (item.sale_price <= dec_ZheCount)
                            {
                                // Lines whose current sale_price is already at or below the
                                // discounted price keep it.
                                continue;
                            }
                            // The discounted price is rounded to the digits from PosSalePrcPointF
                            // and written to the line through SetResultToSaleflow.
                            te.has_spe_price = Math.Round(dec_ZheCount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            SetResultToSaleflow(te.PlanModel, item, te.has_spe_price);
                        }
                    }
                }
            }
            // Returns true whether or not T1 was reached or any line changed.
            return true;
        }

        //======================搭配促销=======================开始

        /// <summary>
        /// 搭配促销
        /// </summary>
        /// <param name="listSaleFlow">销售流水表的明细</param>
        /// <param name="SaleFlowBak">销售流水备份</param>
        /// <param name="planModel">促销主表</param>
        /// <param name="arrselectedRow">选择的搭配商品行</param>
        /// <returns>该促销是否设置成功</returns>
        public static bool ExecResultOfTOTForFI(List<t_rm_saleflow> listSaleFlow, List<t_rm_saleflow> SaleFlowBak, t_rm_plan_master planModel, DataGridViewRow[] arrselectedRow)
        {
            string itemNo = string.Empty;
            decimal _qty = 0;
            // T1 becomes the sale_money of every bundle line added below, whatever its quantity. A
            // T1 of 0 also marks the added line's sell_way as 'C'.
            decimal T1 = 0m;
            decimal sale_pri = 0m;
            decimal _totalPrice = 0m;
            int sheetRowCount = 0;

            if (planModel.DicParm.ContainsKey("T1"))
            {
                T1 = SIString.TryDec(planModel.DicParm["T1"]);
            }
            else
            {
                T1 = 0;
            }
            // A null selection returns false with nothing changed. An empty array falls through
            // and returns true without adding lines.
            if (arrselectedRow == null)
            {
                return false;
            }
            bool isValiStatus = false;
            decimal totalHasSpePrize = 0;//设置促销的 总金额
            bool isValiBatch = false;
            if (arrselectedRow.Length > 0)
            {
                for (int i = 0; i < arrselectedRow.Length; i++)
                {
                    if (arrselectedRow[i] != null)
                    {
                        sheetRowCount++;
                        itemNo = SIString.TryStr(arrselectedRow[i].Cells["item_no"].Value);
                        _qty = SIString.TryDec(arrselectedRow[i].Cells["real_qty"].Value, 1);
                        t_rm_saleflow Item = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, itemNo, _qty, RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
                        _totalPrice += SIString.TryDec(Item.sale_price, 0);
                    }

                }
                if (sheetRowCount == 0)
                {
                    sheetRowCount = 1;
                }
                sale_pri = T1;
            }
            for (int i = 0; i < arrselectedRow.Length; i++)
            {
                if (arrselectedRow[i] != null)
                {
                    itemNo = SIString.TryStr(arrselectedRow[i].Cells["item_no"].Value);
                    _qty = SIString.TryDec(arrselectedRow[i].Cells["real_qty"].Value, 1);
                    // Rows with quantity 0 are skipped, and the other rows are still processed.
                    if (_qty == 0)
                    {
                        continue;
                    }
                    t_rm_saleflow Item = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, itemNo, _qty, RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
                    if (Item != null)
                    {
                        Item.last_item_name = RetailGlobal.Bll.ItemNameFormat(Item.item_no, Item.item_name);
                        //含批次的商品，弹出商品批次选择
                        if (Item.stock_type == "P")
                        {
                            // Batch-tracked goods (stock_type "P") repeat until a batch is chosen,
                            // the only batch fails its check, or the cashier confirms giving the
                            // goods without a batch. The last two skip the row.
                            while (true)
                            {
                                FrmItemBarCodeSelect frm = new FrmItemBarCodeSelect(Item, PosSaleWay.Return, listSaleFlow, false);
                                //判断如果商品存在且只有一个批次时则不跳出查询窗体。
                                if (1 == frm.GetBatchCount())
                                {
                                    // With exactly one batch no dialog is shown. If
                                    // OneBatchVerification fails, the row is skipped and the item
                                    // keeps its batch fields unfilled.
                                    if (!frm.OneBatchVerification())
                                    {
                                        isValiBatch = true;
                                        break;
                                    }
                                    // The chosen batch's barcode, production date and expiry date
                                    // are copied onto the looked-up item, so the added line
                                    // carries them.
                                    Item.item_barcode = frm._itemBarCode;
                                    Item.produce_date = frm._produceDate;
                                    Item.valid_date = frm._validDate;
                                    break;
                                }
                                DialogResult dr = frm.ShowDialog();
                                if (dr == DialogResult.OK)
                                {
                                    Item.item_barcode = frm._itemBarCode;
                                    Item.produce_date = frm._produceDate;
                                    Item.valid_date = frm._validDate;
                                    break;
                                }
                                // This asks the cashier to confirm not giving the batch goods.
                                // Answering No goes round the loop again with a fresh selection
                                // form.
                                DialogResult drResult = MessageBox.Show("确认不赠送批次商品？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (drResult == DialogResult.Yes)
                                {
                                    isValiBatch = true;
                                    break;
                                }
                            }
                            if (isValiBatch)
                            {
                                // The flag is cleared before moving on so that the next selected
                                // row starts unmarked.
                                isValiBatch = false;
                                continue;
                            }
                        }

                        t_rm_saleflow sale = Item;

                        if (T1 == 0)
                        {
                            sale.sell_way = 'C';
                        }
                        sale_pri = T1;
                        sale.sale_qnty = _qty;
                        // sale_money is T1 rounded to the PosSaleAmtPointF digits, not T1 × qty.
                        // For example, T1 = 5 with qty 2 gives sale_money 5.
                        sale.sale_money = Math.Round(sale_pri, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        // Plan details are written to the new line with a special price of 0.
                        SetResultToSaleflowForTot(planModel, sale, 0);
                        totalHasSpePrize = sale_pri + totalHasSpePrize;

                        // The same object goes into both lists, so any later change to it, such as
                        // attaching the plan below, shows in both.
                        listSaleFlow.Add(sale);
                        SaleFlowBak.Add(sale);
                        isValiStatus = true;
                    }
                }
            }
            if (isValiStatus)
            {
                // The running total built above is replaced here by T2, which is the budget for
                // attaching the plan.
                totalHasSpePrize = SIString.TryDec(planModel.DicParm["T2"]);
                // The whole flow is walked, including the lines just added. Each in-range line
                // gets the plan while the budget is above zero.
                foreach (t_rm_saleflow item in listSaleFlow)
                {

                    if (totalHasSpePrize <= 0)
                    {
                        break;
                    }
                    //范围判断
                    if (planModel != null)
                    {
                        // Range check: "A" takes every line, "B" compares brand to BRAND1, "C"
                        // compares class to CLS1, and "I" requires item_no to equal ITEM1. Any
                        // other flag skips every line.
                        if (planModel.range_flag != "A")
                        {
                            if (planModel.range_flag == "B")
                            {
                                string str_lis1 = planModel.DicParm["BRAND1"];
                                string str_lis2 = item.item_brand;
                                if (!RetailGlobal.OpenBrandOneLevel6bit)
                                {
                                    // With OpenBrandOneLevel6bit off, the brand is shortened with
                                    // SubChar to the length of BRAND1 before the comparison.
                                    str_lis2 = SIString.SubChar(item.item_brand, str_lis1.Length);
                                }
                                if (str_lis1 != str_lis2)
                                {
                                    continue;
                                }
                            }
                            else if (planModel.range_flag == "C")
                            {
                                string str_lis1 = planModel.DicParm["CLS1"];
                                string str_lis2 = item.item_clsno;
                                // Class numbers are compared over the shorter length. For example,
                                // CLS1 "0102" against item class "01" cuts CLS1 to "01", so the
                                // line counts as in range.
                                if (item.item_clsno.Length > str_lis1.Length)
                                {
                                    str_lis2 = item.item_clsno.Substring(0, str_lis1.Length);
                                }
                                else
                                {
                                    str_lis1 = str_lis1.Substring(0, item.item_clsno.Length);
                                }
                                if (str_lis1 != str_lis2)
                                {
                                    continue;
                                }
                            }
                            else if (planModel.range_flag == "I")
                            {
                                string itemno = planModel.DicParm["ITEM1"];
                                if (item.item_no != itemno)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }

                        t_rm_plan_master_extend te = new t_rm_plan_master_extend();
                        te.PlanModel = planModel;
                        // has_spe_price is just the line's own rounded sale_price, so the plan is
                        // attached without changing the price.
                        te.has_spe_price = Math.Round(item.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        // The budget falls by each line's sale_money. For example, with T2 = 10
                        // and lines of money 6 and 7, the first leaves 4. The second still gets
                        // the plan and sets the budget to 0, and the next line ends the loop.
                        if (item.sale_money <= totalHasSpePrize)
                        {
                            totalHasSpePrize = totalHasSpePrize - item.sale_money;
                        }
                        else
                        {
                            totalHasSpePrize = 0;
                        }
                        // CurPlan is overwritten with this plan, while TotPlan keeps a running
                        // list of the plans applied.
                        item.CurPlan = te;
                        item.TotPlan.Add(te);
                    }
                }
            }
            // Returns true even when no row was added.
            return true;
        }

        /// <summary>
        /// 搭配赠送
        /// </summary>
        /// <returns></returns>
        public static bool ExecResultOfTOTForFG(List<t_rm_saleflow> listSaleFlow, List<t_rm_saleflow> SaleFlowBak, t_rm_plan_master planModel, DataGridViewRow[] arrselectedRow)
        {
            string itemNo = string.Empty;
            decimal _qty = 0;

            // If CheckSendBarcode fails for this plan and row_id, the method returns false before
            // touching either list.
            if (!RetailGlobal.Bll.CheckSendBarcode(planModel.plan_no, planModel.row_id))
            {
                return false;
            }
            if (arrselectedRow == null)
            {
                return false;
            }
            bool isValiStatus = false;
            decimal totalHasSpePrize = 0;//设置促销的 总金额
            bool isValiBatch = false;
             
            for (int i = 0; i < arrselectedRow.Length; i++)
            {
                if (arrselectedRow[i] != null)
                {

                    itemNo = SIString.TryStr(arrselectedRow[i].Cells["item_no"].Value);
                     
                    _qty = SIString.TryDec(arrselectedRow[i].Cells["real_qty"].Value, 1);
                    if (_qty == 0)
                    {
                        // A zero quantity ends the whole method with false. Rows already added to
                        // both lists in earlier iterations stay there.
                        return false;
                    }
                     
                    t_rm_saleflow Item = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, itemNo, _qty, RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
                    if (Item != null)
                    {
                        Item.last_item_name = RetailGlobal.Bll.ItemNameFormat(Item.item_no, Item.item_name);
                        //含批次的商品，弹出商品批次选择
                        if (Item.stock_type == "P")
                        {
                            while (true)
                            {
                                FrmItemBarCodeSelect frm = new FrmItemBarCodeSelect(Item, PosSaleWay.Return, listSaleFlow, false);
                                //判断如果商品存在且只有一个批次时则不跳出查询窗体。
                                if (1 == frm.GetBatchCount())
                                {
                                    if (!frm.OneBatchVerification())
                                    {
                                        isValiBatch = true;
                                        break;
                                    }
                                    Item.item_barcode = frm._itemBarCode;
                                    Item.produce_date = frm._produceDate;
                                    Item.valid_date = frm._validDate;
                                    break;
                                }
                                DialogResult dr = frm.ShowDialog();
                                if (dr == DialogResult.OK)
                                {
                                    Item.item_barcode = frm._itemBarCode;
                                    Item.produce_date = frm._produceDate;
                                    Item.valid_date = frm._validDate;
                                    break;
                                }
                                DialogResult drResult = MessageBox.Show("确认不赠送批次商品？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (drResult == DialogResult.Yes)
                                {
                                    isValiBatch = true;
                                    break;
                                }
                            }
                            if (isValiBatch)
                            {
                                isValiBatch = false;
                                continue;
                            }
                        }
                

                        // rowCount is the number after a "BARCODE" key whose value equals the item
                        // number. Remove(0, 7) drops the seven letters, so "BARCODE3" gives 3 and
                        // the rate is read from "R3". With no such key it stays 1.
                        int rowCount = 1;
                        foreach (KeyValuePair<string, string> BarInfo in planModel.DicParm)
                        {
                            if (BarInfo.Key.Contains("BARCODE") && BarInfo.Value == itemNo)
                            {
                                rowCount = SIString.TryInt(BarInfo.Key.Remove(0, 7));
                                break;
                            }
                        }

                        t_rm_saleflow sale = Item;
                        // Every gift line is marked with sell_way 'C' and gets a special price of
                        // 0 before it is added to both lists.
                        sale.sell_way = 'C';
                        SetResultToSaleflowForTot(planModel, sale, 0);

                        listSaleFlow.Add(sale);
                        SaleFlowBak.Add(sale);

                        // A zero rate would make the division below meaningless. The exception
                        // names the plan number and asks for the plan to be set up again in the
                        // back office.
                        decimal r = SIString.TryDec(planModel.DicParm["R" + rowCount]);
                        if (r == 0)
                        {
                            throw new Exception(string.Format("促销方案：{0}，存在异常数据，请到软件后台重新设置。", planModel.plan_no));
                        }
                        // The budget here is a quantity: qty / R × T1. For example, qty 4 with R =
                        // 2 and T1 = 1 gives 2. Each added row overwrites it, so the last added
                        // row sets the budget.
                        totalHasSpePrize = _qty / r * SIString.TryDec(planModel.DicParm["T1"]);

                        isValiStatus = true;
                    }

                }
            }
            if (isValiStatus)
            { 
                // Split-off lines are gathered in a separate list and appended after the foreach.
                // Adding to listSaleFlow while enumerating it would throw
                // InvalidOperationException.
                List<t_rm_saleflow> newListSaleFlow = new List<t_rm_saleflow>();
                foreach (t_rm_saleflow item in listSaleFlow)
                {

                    if (totalHasSpePrize <= 0)
                    {
                        break;
                    }
                    //范围判断
                    if (planModel != null)
                    {
                        // These range rules match ExecResultOfTOTForFI: brand or shortened brand
                        // against BRAND1, class over the shorter length against CLS1, and ITEM1
                        // for item scope.
                        if (planModel.range_flag != "A")
                        {
                            if (planModel.range_flag == "B")
                            {
                                string str_lis1 = planModel.DicParm["BRAND1"];
                                string str_lis2 = item.item_brand;
                                if (!RetailGlobal.OpenBrandOneLevel6bit)
                                {
                                    str_lis2 = SIString.SubChar(item.item_brand, str_lis1.Length);
                                }
                                if (str_lis1 != str_lis2)
                                {
                                    continue;
                                }
                            }
                            else if (planModel.range_flag == "C")
                            {
                                string str_lis1 = planModel.DicParm["CLS1"];
                                string str_lis2 = item.item_clsno;
                                if (item.item_clsno.Length > str_lis1.Length)
                                {
                                    str_lis2 = item.item_clsno.Substring(0, str_lis1.Length);
                                }
                                else
                                {
                                    str_lis1 = str_lis1.Substring(0, item.item_clsno.Length);
                                }
                                if (str_lis1 != str_lis2)
                                {
                                    continue;
                                }
                            }
                            else if (planModel.range_flag == "I")
                            {
                                string itemno = planModel.DicParm["ITEM1"];
                                if (item.item_no != itemno)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }


                        t_rm_plan_master_extend te = new t_rm_plan_master_extend();
                        te.PlanModel = planModel;
                        te.has_spe_price = Math.Round(item.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));

                        // A line whose quantity fits the remaining budget gets the plan whole, and
                        // its quantity is taken from the budget.
                        if (item.sale_qnty <= totalHasSpePrize)
                        {
                            item.CurPlan = te;
                            item.TotPlan.Add(te);
                            totalHasSpePrize = totalHasSpePrize - item.sale_qnty;
                        }
                        else
                        {
                            // Otherwise the clone takes exactly the remaining budget quantity and
                            // the plan, and the original keeps the rest without it. For example, a
                            // budget of 2 on a line of qty 5 gives a clone of 2 and leaves 3.
                            // Amounts here are recomputed without rounding.
                            t_rm_saleflow new_t_rm_saleflow = item.Clone() as t_rm_saleflow;
                            new_t_rm_saleflow.sale_qnty = totalHasSpePrize;
                            new_t_rm_saleflow.sale_money = new_t_rm_saleflow.sale_qnty * new_t_rm_saleflow.sale_price;
                            new_t_rm_saleflow.source_money = new_t_rm_saleflow.sale_qnty * new_t_rm_saleflow.source_price;

                            new_t_rm_saleflow.CurPlan = te;
                            item.sale_qnty = item.sale_qnty - totalHasSpePrize;
                            item.sale_money = item.sale_qnty * item.sale_price;//未参与分摊部分更新
                            item.source_money = item.sale_qnty * item.source_price;//未参与分摊部分更新
                            totalHasSpePrize = 0;
                            new_t_rm_saleflow.TotPlan.Add(te);
                            newListSaleFlow.Add(new_t_rm_saleflow);
                        }
                    }
                }
                // Split-off clones go at the end of the flow, after the original lines.
                foreach (t_rm_saleflow item in newListSaleFlow)
                {
                    listSaleFlow.Add(item);
                }
            }
            return true;
        }


        /// <summary>
        /// Dispatches a bundle or gift plan by rule_no to the overloads that take GroupModel
        /// groupings. A null plan or null DicParm returns false at once. FT and FH share one
        /// handler, and any unlisted rule_no returns false.
        /// </summary>
        public static bool ExecResultOfTOT(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, t_rm_vip_info vipInfo)
        {
            if (planModel == null)
            {
                return false;
            }
            if (planModel.DicParm == null)
            {
                return false;
            }
            switch (planModel.rule_no)
            {
                case "FG"://固定赠送
                case "FF"://固定赠送
                    return ExecResultOfTOTForFG(listSaleFlow, allModel, listCls, listBrand, listItem, planModel);
                case "FI"://搭配
                case "FN":
                case "FO":
                    return ExecResultOfTOTForFI(listSaleFlow, allModel, listCls, listBrand, listItem, planModel);
                case "FT":
                    return ExecResultOfTOTForFT(listSaleFlow, allModel, listCls, listBrand, listItem, planModel, vipInfo);
                case "FH":
                    return ExecResultOfTOTForFT(listSaleFlow, allModel, listCls, listBrand, listItem, planModel, vipInfo);
                case "FC":
                case "FD":
                    return ExecResultOfTOTForFC(listSaleFlow, allModel, listCls, listBrand, listItem, planModel, vipInfo);
                case "FK":
                    return ExecResultOfTOTForFK(listSaleFlow, allModel, listCls, listBrand, listItem, planModel);
            }
            return false;
        }

        //======================搭配促销=======================结束
    }
}
