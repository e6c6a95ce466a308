/*
 * Evaluates promotion plans (t_rm_plan_master) against the sale lines of a POS transaction. The
 * Get...Model methods total amount and quantity for the whole basket, per class prefix, per brand
 * prefix or per item. The two ExecResultOfTOT methods read a rate from the plan's DicParm
 * parameters and pass each qualifying line's new value to SetResultToSaleflow. Most methods drop
 * lines with sell_way 'C', zero sale price or Gift_type "1", and a flag decides whether specially
 * priced lines are skipped; in the totals, sell_way 'B' lines subtract. Decimal places come from
 * the second character of RetailGlobal.PosSaleAmtPointF for amounts and PosSalePrcPointF for
 * prices, and RetailGlobal.OpenBrandOneLevel6bit switches brand matching between whole codes and
 * prefixes; the remaining helpers build, find, key and order t_rm_plan_master_extend records that
 * pair a plan with a threshold or price value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EVMETOR.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 促销活动帮助类
    /// </summary>
    public static partial class PromotionHelper
    {
        /// <summary>
        /// Applies the single rate R1 to every eligible line inside the plan's range and hands the
        /// rounded result to SetResultToSaleflow. It returns false only when R1 is absent or
        /// SIString.TryDec yields 0 for it; otherwise it returns true, even when no line matched.
        /// </summary>
        public static bool ExecResultOfTOTForDA(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            bool hasRange = false;//符合范围
            string tmp = string.Empty;
            decimal intAmount = 0;//原售价变量
            decimal intSumAmount = 0;//合计金额变量
            //ZK0801 : 以折扣计算时 折扣值必须大于 0 
            if (planModel.DicParm.ContainsKey("R1"))
            {
                // R1 is used as a multiplier of sale_price, so a value of 0.85 turns a 10.00 price
                // into 8.50 when the result is computed below.
                intAmount = SIString.TryDec(planModel.DicParm["R1"]);
            }

            // Without a rate there is nothing to apply, so no line is touched and the caller sees
            // false.
            if (intAmount == 0)
            {
                return false;
            }
            // A line is skipped when it has a zero price, is a gift, has sell_way 'C', does not
            // allow discount, or is already below its source price while
            // RetailGlobal.IsSpePriceJoinFull is off. Unlike ExecResultOfTOTForMA, lines with
            // sell_way 'B' are not skipped here.
            foreach (t_rm_saleflow model in listSaleFlow)
            {
                if (model.sale_price == 0)
                {
                    continue;
                }
                if (model.Gift_type == "1")
                    continue;
                if (model.sell_way == 'C')
                    continue;
                if (model.allowDiscount != "1")
                    continue;
                if (!RetailGlobal.IsSpePriceJoinFull && model.sale_price < model.source_price)
                {
                    continue;
                }

                // Reset for each line so that a match on one line never carries over to the next.
                hasRange = false;
                if (planModel.range_flag == "A")//全场
                {
                    hasRange = true;
                }
                else if (planModel.range_flag == "B")//品牌                
                {
                    // tmp holds BRAND1. The length test that follows keeps Substring in range, so
                    // an item brand shorter than BRAND1 never matches.
                    tmp = planModel.DicParm["BRAND1"];
                    //品牌类编辑判断
                    if (model.item_brand.Length >= tmp.Length)
                    {
                        // With single-level brands the whole item brand is passed to
                        // SIString.CheckString. Otherwise only its leading part, as long as
                        // BRAND1, is passed: BRAND1 "AB" is checked against "AB" taken from item
                        // brand "ABCD".
                        if (RetailGlobal.OpenBrandOneLevel6bit)
                        {
						    if (SIString.CheckString(model.item_brand, tmp))
                            {
                                hasRange = true;
                            }
                        }
                        else
                        {
						    if (SIString.CheckString(model.item_brand.Substring(0, tmp.Length), tmp))
                            {
                                hasRange = true;
                            }
						
						}
											
                    }
                }
                else if (planModel.range_flag == "C")//类
                {
                    // Class codes are matched by prefix. CLS1 "01" is checked against the first
                    // two characters of "0102", and a class code shorter than CLS1 is never
                    // matched.
                    tmp = planModel.DicParm["CLS1"];
                    //类判断
                    if (model.item_clsno.Length >= tmp.Length)
                    {
					    if (SIString.CheckString(model.item_clsno.Substring(0, tmp.Length), planModel.DicParm["CLS1"]))
                        {
                            hasRange = true;
                        }
                    }
                }
                else if (planModel.range_flag == "I")//ITEM
                {
                    // Item ranges pass the whole item_no with ITEM1 to SIString.CheckString; no
                    // prefix is taken.
                    if (SIString.CheckString(model.item_no, planModel.DicParm["ITEM1"]))
                    {
                        hasRange = true;
                    }
                }
                if (hasRange)
                {
                    // The new value is sale_price times the rate, rounded to the digit count read
                    // from the second character of RetailGlobal.PosSalePrcPointF. Math.Round
                    // rounds halves to even by default, so with 2 digits 10.25 * 0.5 = 5.125
                    // becomes 5.12.
                    intSumAmount = Math.Round(model.sale_price * intAmount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    SetResultToSaleflow(planModel, model, intSumAmount);
                }
            }



            return true;
        }

        /// <summary>
        /// Applies the rate of the highest threshold tier to each eligible line whose class and/or
        /// brand is in the plan's CLSn/BRANDn lists. The two tests are combined as OR for
        /// range_flag "O" and as AND for "W". The method always returns true.
        /// </summary>
        public static bool ExecResultOfTOTForMA(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            decimal intAmount = 0;//原售价变量
            decimal intSumAmount = 0;//合计金额变量

            // CLS1, CLS2, ... are read until the first missing number, so with CLS1 and CLS3 but
            // no CLS2 only CLS1 is used. The brand loop below follows the same rule.
            ArrayList listCls2 = new ArrayList();
            ArrayList listBrand2 = new ArrayList();
            int i = 1;
            while (true)
            {
                string keyStr = "CLS" + i.ToString();
                if (planModel.DicParm.ContainsKey(keyStr))
                {
                    listCls2.Add(planModel.DicParm[keyStr]);
                    i++;
                    continue;
                }
                break;
            }

            i = 1;
            while (true)
            {
                string keyStr = "BRAND" + i.ToString();
                if (planModel.DicParm.ContainsKey(keyStr))
                {
                    // Brand codes are upper-cased here, but the line's item_brand is not. Only an
                    // upper-case item_brand can equal them in the Contains checks further down.
                    listBrand2.Add(planModel.DicParm[keyStr].ToUpper());
                    i++;
                    continue;
                }
                break;

            }
            //ZK0801 : 先获得最大金额的梯度 再获得比率
            bool flag = true;
            // The loop scans T1, T2, ... up to the first missing key, skips any tier whose text is
            // "9999999", and keeps the R value of the largest threshold. With T1=100/R1=0.9 and
            // T2=200/R2=0.8, the rate is 0.8.
            int num = 1;
            // DicT1 starts at 0, so only a threshold above 0 can be chosen. If none qualifies, the
            // rate stays 0 and no line is changed.
            decimal DicT1 = 0;
            while (flag)
            {
                string tKey = "T" + num.ToString();
                if (planModel.DicParm.ContainsKey(tKey))
                {
                    if (planModel.DicParm[tKey] == "9999999")
                    {
                        num++;
                        continue;
                    }
                    if ((SIString.TryDec(planModel.DicParm[tKey]) > DicT1))
                    {
                        DicT1 = SIString.TryDec(planModel.DicParm[tKey]);
                        if (planModel.DicParm.ContainsKey("R" + num.ToString()))
                        {
                            intAmount = SIString.TryDec(planModel.DicParm["R" + num.ToString()]);
                        }
                        else
                        {
                            // The largest tier has no matching R key, so the rate falls back to 0,
                            // even if a smaller tier had one.
                            intAmount = 0;
                        }
                    }
                    num++;
                }
                else
                {
                    flag = false;
                    break;
                }
            }



            bool isCls = false;
            bool isBrand = false;
            foreach (t_rm_saleflow model in listSaleFlow)
            {
                // Lines with sell_way 'B' are skipped here, in addition to the filters shared with
                // ExecResultOfTOTForDA.
                if (model.sell_way == 'B')
                    continue;
                if (model.sale_price == 0)
                {
                    continue;
                }
                if (model.Gift_type == "1")
                    continue;
                if (model.sell_way == 'C')
                    continue;

                if (model.allowDiscount != "1")
                    continue;
                if (!RetailGlobal.IsSpePriceJoinFull && model.sale_price < model.source_price)
                {
                    continue;
                }

                // Both flags are reset per line before the class and brand tests.
                isCls = false;
                isBrand = false;
                // Every even-length prefix of the class code is tried, so "010203" is checked as
                // "01", "0102" and "010203", and any hit sets isCls. An odd-length code such as
                // "01020" is checked only as "01" and "0102".
                for (int i2 = 1; i2 <= model.item_clsno.Length / 2; i2++)
                {
                    if (listCls2.Contains(model.item_clsno.Substring(0, (2 * i2))))
                    {
                        isCls = true;
                    }
                }
                if (!RetailGlobal.OpenBrandOneLevel6bit)
                {
                    // For multi-level brands, the even-length prefixes are tried first, in the
                    // same way as for classes.
                    for (int i2 = 1; i2 <= model.item_brand.Length / 2; i2++)
                    {
                        if (listBrand2.Contains(model.item_brand.Substring(0, (2 * i2))))
                        {
                            isBrand = true;
                        }
                    }
                    // Only when no even prefix matched and the brand length is odd are the
                    // odd-length prefixes tried. "ABC" gives "A" and then "ABC".
                    if (!isBrand && (model.item_brand.Length % 2) > 0)
                    {
                        for (int i2 = 1; i2 <= model.item_brand.Length / 2 + 1; i2++)
                        {
                            if (listBrand2.Contains(model.item_brand.Substring(0, (2 * i2 - 1))))
                            {
                                isBrand = true;
                            }
                        }
                    }
                }
                else
                {
                    // In single-level mode the whole brand code must equal one of the listed
                    // codes.
                    if (listBrand2.Contains(model.item_brand))
                    {
                        isBrand = true;
                    }
                }

                //Or
                if (planModel.range_flag == "O")
                {
                    // Range "O" keeps the line when either its class or its brand matched.
                    if (!(isCls || isBrand))
                    {
                        continue;
                    }
                }
                //And
                else if (planModel.range_flag == "W")
                {
                    // Range "W" keeps the line only when both matched.
                    if (!(isCls && isBrand))
                    {
                        continue;
                    }
                }

                // A range_flag other than O or W reaches here without any range test, so every
                // eligible line qualifies. A zero rate from the tier scan leaves all lines
                // unchanged.
                if (intAmount != 0)
                {
                    intSumAmount = Math.Round(model.sale_price * intAmount, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                    SetResultToSaleflow(planModel, model, intSumAmount);
                }
            }

            return true;
        }

        /// <summary>
        /// Takes specMoney off the line's sale_money, derives the unit price from the new total,
        /// and records the plan on the line with has_spe_price set to that new price. With 2 digits
        /// for amounts and prices: sale_money 30, specMoney 6 and sale_qnty 3 give sale_money 24
        /// and sale_price 8.
        /// </summary>
        public static void SetResultToSaleflowForTot(t_rm_plan_master planModel, t_rm_saleflow saleflow, decimal specMoney = 0)
        {
            saleflow.sale_money = Math.Round(saleflow.sale_money - specMoney, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            // A sale_qnty of 0 makes this decimal division throw DivideByZeroException, so lines
            // passed in need a non-zero quantity.
            saleflow.sale_price = Math.Round(saleflow.sale_money / saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
            // source_money is rebuilt from source_price and quantity rather than adjusted, so it
            // stays at the undiscounted total.
            saleflow.source_money = Math.Round(saleflow.source_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

            t_rm_plan_master_extend tot = new t_rm_plan_master_extend();
            tot.PlanModel = planModel;
            tot.has_spe_price = Math.Round(saleflow.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
            // The duplicate test looks up plan_no and row_id in ListPlan, while the record is
            // appended to TotPlan. A match in ListPlan means TotPlan is not extended; a null
            // ListPlan makes PlanExist return -1, so the record is added.
            if (PlanExist(saleflow.ListPlan, tot) < 0)
                saleflow.TotPlan.Add(tot);

            // CurPlan is set to the new record even when it was not added to TotPlan.
            saleflow.CurPlan = tot;
        }

        /// <summary>
        /// 获取全场销售统计数据
        /// </summary>
        /// <param name="listSaleFlow">当前销售商品列表</param>
        /// <param name="isSource">是否原价统计</param>
        /// <param name="isConSpec">特价是否累计活动</param>
        /// <returns>返回统计对象</returns>
        public static GroupModel GetALLModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec)
        {
            GroupModel allGroup = new GroupModel();
            decimal DG0075 = 0;
            decimal ts = 0;
            // Lines with sell_way 'C', zero price or Gift_type "1" are left out, as are lines
            // priced below source when isConSpec is false. Lines with sell_way 'B' subtract their
            // amount and quantity; all others add.
            foreach (t_rm_saleflow saleflow in listSaleFlow)
            {
                if (saleflow.sell_way == 'C')
                    continue;
                if (saleflow.sale_price == 0)
                {
                    continue;
                }
                if (saleflow.Gift_type == "1")
                    continue;

                if (!isConSpec && saleflow.sale_price < saleflow.source_price)
                    continue;
                // 销售和退货都参与锁定范围内的商品累计
                if (saleflow.sell_way == 'B')
                {
                    // isSource picks source_money over sale_money. Each amount is rounded to the
                    // PosSaleAmtPointF digit count before it is added, so the total is a sum of
                    // rounded amounts. Two sales of 50 and a 'B' line of 20, each with quantity 1,
                    // give Amt 80 and Qty 1.
                    if (isSource)
                    {
                        DG0075 = DG0075 - Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    else
                    {
                        DG0075 = DG0075 - Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    ts = ts - saleflow.sale_qnty;
                }
                else
                {
                    if (isSource)
                    {
                        DG0075 = DG0075 + Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    else
                    {
                        DG0075 = DG0075 + Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    ts = ts + saleflow.sale_qnty;
                }
            }
            // GroupNo is left unset on the basket total.
            allGroup.Amt = DG0075;
            allGroup.Qty = ts;
            return allGroup;
        }

        /// <summary>
        /// 获取指定品号的统计信息
        /// </summary>
        /// <param name="listSaleFlow">当前销售商品列表</param>
        /// <param name="itemNo">品号</param>
        /// <param name="isSource">是否原价统计</param>
        /// <param name="isConSpec">特价是否累计活动</param>
        /// <returns>返回统计对象</returns>
        public static GroupModel GetItemModel(List<t_rm_saleflow> listSaleFlow, string itemNo, bool isSource, bool isConSpec)
        {
            GroupModel allGroup = new GroupModel();
            decimal DG0075 = 0;
            decimal ts = 0;
            // itemNo may hold several codes separated by commas, the form GetConditionNo builds
            // for ITEMN plans. Each code is upper-cased and compared exactly with item_no, and a
            // code listed twice counts its lines twice.
            string[] itemNoArr = itemNo.Split(',');
            foreach (string groupitemNo in itemNoArr)
            {
                foreach (t_rm_saleflow saleflow in listSaleFlow)
                {
                    if (saleflow.sell_way == 'C')
                        continue;
                    if (saleflow.sale_price == 0)
                    {
                        continue;
                    }
                    if (saleflow.Gift_type == "1")
                        continue;

                    // Here a line is dropped whenever its sale price differs from its source
                    // price, so lines priced above source are excluded too. GetALLModel drops only
                    // lower prices.
                    if (!isConSpec && saleflow.sale_price != saleflow.source_price)
                        continue;

                    if (saleflow.item_no == groupitemNo.ToUpper())
                    {
                        // 销售和退货都参与锁定范围内的商品累计
                        if (saleflow.sell_way == 'B')
                        {
                            if (isSource)
                            {
                                DG0075 = DG0075 - Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                            else
                            {
                                DG0075 = DG0075 - Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                            ts = ts - saleflow.sale_qnty;
                        }
                        else
                        {
                            if (isSource)
                            {
                                DG0075 = DG0075 + Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                            else
                            {
                                DG0075 = DG0075 + Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                            ts = ts + saleflow.sale_qnty;
                        }
                    }
                }
            }
            // GroupNo keeps the whole comma list exactly as passed in.
            allGroup.GroupNo = itemNo;
            allGroup.Amt = DG0075;
            allGroup.Qty = ts;
            return allGroup;
        }

        /// <summary>
        /// 获取类统计列表
        /// </summary>
        /// <param name="listSaleFlow">当前销售商品列表</param>
        /// <param name="isSource">是否原价统计</param>
        /// <param name="isConSpec">特价是否累计活动</param>
        /// <returns>返回统计列表</returns>
        public static List<GroupModel> GetClsModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec)
        {
            // The result holds one GroupModel per distinct class code or prefix, in the order each
            // first appears.
            List<GroupModel> listCls = new List<GroupModel>();
            string clsNo = string.Empty;
            GroupModel clsModel;
            foreach (t_rm_saleflow saleflow in listSaleFlow)
            {
                if (saleflow.sell_way == 'C')
                    continue;
                if (saleflow.sale_price == 0)
                {
                    continue;
                }
                if (saleflow.Gift_type == "1")
                    continue;

                // As in GetItemModel, any difference between sale and source price excludes the
                // line when isConSpec is false.
                if (!isConSpec && saleflow.sale_price != saleflow.source_price)//特价是否累计活动
                    continue;
                // Each line is added to its own class and to every shorter code found by dropping
                // two characters at a time. "010203" feeds "010203", "0102" and "01", and an odd
                // length such as "01020" feeds "01020" and "010". Codes shorter than 2 characters
                // add nothing.
                clsNo = saleflow.item_clsno;
                //根据类编号的长度判断
                for (int i = clsNo.Length; i >= 2; i -= 2)
                {
                    clsNo = clsNo.Substring(0, i);
                    // Groups are found by exact GroupNo through a linear search and created on
                    // first use, so each code appears once.
                    clsModel = listCls.Find(delegate(GroupModel m) { return m.GroupNo == clsNo; });
                    if (clsModel == null)
                    {
                        clsModel = new GroupModel();
                        clsModel.GroupNo = clsNo;

                        listCls.Add(clsModel);
                    }

                    // 销售和退货都参与锁定范围内的商品累计
                    if (saleflow.sell_way == 'B')
                    {
                        if (isSource)
                        {
                            clsModel.Amt -= Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                        else
                        {
                            clsModel.Amt -= Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                        clsModel.Qty -= saleflow.sale_qnty;
                    }
                    else
                    {
                        if (isSource)
                        {
                            clsModel.Amt += Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                        else
                        {
                            clsModel.Amt += Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                        clsModel.Qty += saleflow.sale_qnty;
                    }

                }
            }
            return listCls;
        }

        /// <summary>
        /// 获取品牌统计列表
        /// </summary>
        /// <param name="listSaleFlow">当前销售商品列表</param>
        /// <param name="isSource">是否原价统计</param>
        /// <param name="isConSpec">特价是否累计活动</param>
        /// <returns>返回统计列表</returns>
        public static List<GroupModel> GetBrandModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec)
        {
            // The result holds one GroupModel per distinct brand code or prefix, in first-seen
            // order.
            List<GroupModel> listBrand = new List<GroupModel>();
            string brandNo = string.Empty;

            foreach (t_rm_saleflow saleflow in listSaleFlow)
            {
                if (saleflow.sell_way == 'C')
                    continue;

                if (saleflow.sale_price == 0)
                {
                    continue;
                }
                if (saleflow.Gift_type == "1")
                    continue;

                if (!isConSpec && saleflow.sale_price < saleflow.source_price)
                    continue;
                // Brand codes are trimmed before grouping, so padded codes share a group with
                // unpadded ones.
                brandNo = saleflow.item_brand.Trim();
                if (!RetailGlobal.OpenBrandOneLevel6bit)
                {
                    // For multi-level brands, an even-length code feeds itself and each shorter
                    // even prefix, so "ABCD" feeds "ABCD" and "AB".
                    if ((brandNo.Length % 2) == 0)
                    {
                        //根据编号的长度判断
                        for (int i = brandNo.Length; i >= 2; i -= 2)
                        {
                            brandNo = brandNo.Substring(0, i);
                            GroupModel brandModel = listBrand.Find(delegate(GroupModel m) { return m.GroupNo == brandNo; });
                            if (brandModel == null)
                            {
                                brandModel = new GroupModel();
                                brandModel.GroupNo = brandNo;
                                listBrand.Add(brandModel);
                            }

                            // 销售和退货都参与锁定范围内的商品累计
                            if (saleflow.sell_way == 'B')
                            {
                                if (isSource)
                                {
                                    brandModel.Amt -= Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                                else
                                {
                                    brandModel.Amt -= Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                                brandModel.Qty -= saleflow.sale_qnty;
                            }
                            else
                            {
                                if (isSource)
                                {
                                    brandModel.Amt += Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                                else
                                {
                                    brandModel.Amt += Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                                brandModel.Qty += saleflow.sale_qnty;
                            }

                        }
                    }

                    // By this point an even code has been cut down to its two-character prefix, so
                    // this branch runs only for codes that were odd from the start. An empty brand
                    // satisfies neither loop and is not counted.
                    if ((brandNo.Length % 2) > 0)
                    {

                        //根据编号的长度判断
                        for (int i = brandNo.Length; i >= 1; i -= 2)
                        {
                            // An odd code feeds itself and each prefix two characters shorter,
                            // down to one character: "ABCDE" feeds "ABCDE", "ABC" and "A".
                            brandNo = brandNo.Substring(0, i);
                            GroupModel brandModel = listBrand.Find(delegate(GroupModel m) { return m.GroupNo == brandNo; });
                            if (brandModel == null)
                            {
                                brandModel = new GroupModel();
                                brandModel.GroupNo = brandNo;

                                listBrand.Add(brandModel);
                            }


                            // 销售和退货都参与锁定范围内的商品累计
                            if (saleflow.sell_way == 'B')
                            {
                                if (isSource)
                                {
                                    brandModel.Amt -= Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                                else
                                {
                                    brandModel.Amt -= Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                                brandModel.Qty -= saleflow.sale_qnty;
                            }
                            else
                            {
                                if (isSource)
                                {
                                    brandModel.Amt += Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                                else
                                {
                                    brandModel.Amt += Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                }
                                brandModel.Qty += saleflow.sale_qnty;
                            }
                        }
                    }
                }


                else
                {

                    // In single-level mode the trimmed brand forms one group as it is, an empty
                    // code included.
                    GroupModel brandModel = listBrand.Find(delegate(GroupModel m) { return m.GroupNo == brandNo; });
                    if (brandModel == null)
                    {
                        brandModel = new GroupModel();
                        brandModel.GroupNo = brandNo;
                        listBrand.Add(brandModel);
                    }

                    // 销售和退货都参与锁定范围内的商品累计
                    if (saleflow.sell_way == 'B')
                    {
                        if (isSource)
                        {
                            brandModel.Amt -= Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                        else
                        {
                            brandModel.Amt -= Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                        brandModel.Qty -= saleflow.sale_qnty;
                    }
                    else
                    {
                        if (isSource)
                        {
                            brandModel.Amt += Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                        else
                        {
                            brandModel.Amt += Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                        brandModel.Qty += saleflow.sale_qnty;
                    }


                }
            }
            return listBrand;
        }

        /// <summary>
        /// 获取品号统计列表
        /// </summary>
        /// <param name="listSaleFlow">当前销售商品列表</param>
        /// <param name="isSource">是否原价统计</param>
        /// <param name="isConSpec">特价是否累计活动</param>
        /// <returns>返回统计列表</returns>
        public static List<GroupModel> GetItemModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec)
        {
            // The result holds one GroupModel per distinct item_no, in the order each first
            // appears.
            List<GroupModel> listItem = new List<GroupModel>();

            foreach (t_rm_saleflow saleflow in listSaleFlow)
            {
                if (saleflow.sell_way == 'C')
                    continue;

                if (saleflow.sale_price == 0)
                {
                    continue;
                }
                if (saleflow.Gift_type == "1")
                    continue;

                // Unlike the comma-list overload, only lines priced below source are excluded here
                // when isConSpec is false.
                if (!isConSpec && saleflow.sale_price < saleflow.source_price)
                    continue;

                // Items are matched by exact item_no, with no upper-casing or prefixes.
                GroupModel brandModel = listItem.Find(delegate(GroupModel item) { return item.GroupNo == saleflow.item_no; });
                if (brandModel == null)
                {
                    brandModel = new GroupModel();
                    brandModel.GroupNo = saleflow.item_no;

                    listItem.Add(brandModel);
                }

                // 销售和退货都参与锁定范围内的商品累计
                if (saleflow.sell_way == 'B')
                {
                    if (isSource)
                    {
                        brandModel.Amt -= Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    else
                    {
                        brandModel.Amt -= Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    brandModel.Qty -= saleflow.sale_qnty;
                }
                else
                {
                    if (isSource)
                    {
                        brandModel.Amt += Math.Round(saleflow.source_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    else
                    {
                        brandModel.Amt += Math.Round(saleflow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }
                    brandModel.Qty += saleflow.sale_qnty;
                }

            }
            return listItem;
        }

        //List<GroupModel> 类型转换为List<string>
        public static List<string> ChangeToString(List<GroupModel> listItem)
        {
            // The list order is kept, and any duplicate GroupNo values are kept too.
            List<string> retItem = new List<string>();
            foreach (GroupModel Item in listItem)
            {
                retItem.Add(Item.GroupNo);
            }
            return retItem;
        }
        //保留2位小数
        public static decimal GetMathRound(decimal decSource)
        {
            // Math.Round without a mode rounds halves to even, so 2.345 becomes 2.34 and 2.355
            // becomes 2.36.
            return Math.Round(decSource, 2);
        }
        /// <summary>
        /// Returns the index of the first record whose plan has the same plan_no and row_id. It
        /// returns -1 when either argument is null or nothing matches.
        /// </summary>
        private static int PlanExist(List<t_rm_plan_master_extend> listMaster, t_rm_plan_master_extend planModel)
        {
            if (listMaster == null || planModel == null)
                return -1;
            for (int i = 0; i < listMaster.Count; i++)
            {
                t_rm_plan_master_extend model = (t_rm_plan_master_extend)listMaster[i];
                if (model.PlanModel.plan_no == planModel.PlanModel.plan_no
                    && model.PlanModel.row_id == planModel.PlanModel.row_id)
                    return i;
            }

            return -1;
        }
        /// <summary>
        /// 单据头表格式的方案查找
        /// </summary>
        private static int PlanExist(List<t_rm_plan_master> listMaster, t_rm_plan_master planModel)
        {
            if (listMaster == null || planModel == null)
                return -1;
            // Uses the same match rule as the overload above, applied to plan headers directly.
            for (int i = 0; i < listMaster.Count; i++)
            {
                t_rm_plan_master model = listMaster[i];
                if (model.plan_no == planModel.plan_no
                    && model.row_id == planModel.row_id)
                    return i;
            }

            return -1;
        }
        /// <summary>
        /// Comparison for List.Sort that orders records by ascending has_spe_price.
        /// </summary>
        private static int PlanSort(t_rm_plan_master_extend a1, t_rm_plan_master_extend a2)
        {
            return a1.has_spe_price.CompareTo(a2.has_spe_price);
        }
        private static int PlanSortFI(t_rm_plan_master_extend a1, t_rm_plan_master_extend a2)
        {
            // Orders by the T2 parameter and then by T1, comparing both as strings, so "100" sorts
            // before "20".
            int rule = a1.PlanModel.DicParm["T2"].CompareTo(a2.PlanModel.DicParm["T2"]);
            if (rule != 0)
                return rule;

            return a1.PlanModel.DicParm["T1"].CompareTo(a2.PlanModel.DicParm["T1"]);
        }

        private static int PlanSortFK(t_rm_plan_master_extend a1, t_rm_plan_master_extend a2)
        {
            // Same ordering as PlanSortFI: T2 first, then T1, both as text.
            int rule = a1.PlanModel.DicParm["T2"].CompareTo(a2.PlanModel.DicParm["T2"]);
            if (rule != 0)
                return rule;
            return a1.PlanModel.DicParm["T1"].CompareTo(a2.PlanModel.DicParm["T1"]);
        }

        private static int SortSalePrice(t_rm_saleflow a1, t_rm_saleflow a2)
        {
            // Orders lines by ascending sale_price; lines with equal prices compare as equal.
            int rule = a1.sale_price.CompareTo(a2.sale_price);
            if (rule != 0)
                return rule;

            return a1.sale_price.CompareTo(a2.sale_price);
        }

        private static int SortSourcePrice(t_rm_saleflow a1, t_rm_saleflow a2)
        {
            // Orders lines by ascending source_price; lines with equal prices compare as equal.
            int rule = a1.source_price.CompareTo(a2.source_price);
            if (rule != 0)
                return rule;
            return a1.source_price.CompareTo(a2.source_price);
        }
        private static void ListSort(List<t_rm_saleflow> listField, string volue, string rule)
        {
            // A null or empty rule leaves the list untouched. Any non-empty rule, "desc" included,
            // leads to an in-place ascending sort by source_price.
            if (!string.IsNullOrEmpty(rule))
            {
                if (!rule.ToLower().Equals("desc") || !rule.ToLower().Equals("asc"))
                {
                    try
                    {
                        listField.Sort(delegate(t_rm_saleflow x, t_rm_saleflow y) { return x.source_price.CompareTo(y.source_price); });
                    }
                    catch (Exception ex)
                    {
                        // An exception from Sort is written to the console and swallowed, so the
                        // caller is not told.
                        Console.WriteLine(ex.Message);
                    }
                }
            }
        }
        private static int PlanSortFG(t_rm_plan_master_extend a1, t_rm_plan_master_extend a2)
        {
            // Orders records by the T1 parameter, compared as text.
            return a1.PlanModel.DicParm["T1"].CompareTo(a2.PlanModel.DicParm["T1"]);
        }
        private static int FindPromoteList(List<t_rm_plan_master_extend> listPromote, string planNo)
        {
            // Returns the position of the first record whose trimmed plan_no equals planNo.
            // Records without a PlanModel are skipped but still counted, so the index matches the
            // list position. planNo itself is not trimmed, so a padded argument never matches.
            int num = -1;
            foreach (t_rm_plan_master_extend model in listPromote)
            {
                num++;
                if (model.PlanModel != null && model.PlanModel.plan_no.Trim() == planNo)
                {
                    return num;
                }
            }
            return -1;
        }
        public static string GetConditionNo(t_rm_plan_master master)
        {
            try
            {
                if (master.range_flag == "A")
                {
                    return string.Empty;
                }
                if (master.range_flag == "B")
                {
                    if (SIString.TryStr(master.rule_condition).ToUpper().Contains("BRAND1"))
                    {
                        return master.DicParm["BRAND1"];
                    }
                }
                if (master.range_flag == "C")
                {
                    if (SIString.TryStr(master.rule_condition).ToUpper().Contains("CLS1"))
                    {
                        return master.DicParm["CLS1"];
                    }
                }

                if (master.range_flag == "I")
                {
                    // ITEM1 is tested first, so a condition naming it returns the ITEM1 value
                    // alone.
                    if (SIString.TryStr(master.rule_condition).ToUpper().Contains("ITEM1"))
                    {
                        return master.DicParm["ITEM1"];
                    }
                    if (SIString.TryStr(master.rule_condition).ToUpper().Contains("ITEMN"))
                    {
                        // ITEM1, ITEM2, ... are collected until the first gap: with ITEM1, ITEM2
                        // and ITEM4, the ITEM1 and ITEM2 values are joined by commas. The loop
                        // makes at most one pass per DicParm key.
                        int i = 1;
                        List<string> itemList = new List<string>();
                        for (int j = 0; j < master.DicParm.Keys.Count; j++)
                        {
                            string key = "ITEM" + i;
                            if (master.DicParm.ContainsKey(key))
                            {
                                itemList.Add(master.DicParm[key]);
                                i++;
                            }
                        }
                        // With no ITEMn keys, the method falls through to the W check and then to
                        // the fallback value.
                        if (itemList.Count > 0)
                        {
                            return string.Join(",", itemList);
                        }
                    }
                }

                // Only the first class is returned for MA plans with range W, even when more CLSn
                // keys exist.
                if (master.range_flag == "W" && master.rule_no == "MA")
                { 
                    return master.DicParm["CLS1"];
                }
            }
            catch
            { }
            // Reached for unmatched flags and after any exception in the checks above, which the
            // empty catch swallows.
            return "+-*%";
        }
        /// <summary>
        /// Wraps a plan in a new extend record whose has_spe_price holds a threshold parameter and
        /// whose our_no holds GetConditionNo's code, then appends it. It does not check for
        /// duplicates and always returns true.
        /// </summary>
        public static bool AddMaster(List<t_rm_plan_master_extend> listMaster, t_rm_plan_master master)
        {
            decimal hasSplPrice = 0;
            string strTemp=string.Empty;
            t_rm_plan_master_extend model = null;
            model = new t_rm_plan_master_extend();
            // rule_no is upper-cased before comparison, so "fi" and "FI" both take this branch.
            if (master.rule_no.ToUpper() == "FI")
            {
                if (master.DicParm.ContainsKey("T2"))
                {
                    hasSplPrice = SIString.TryDec(master.DicParm["T2"]);
                }
                else
                {
                    hasSplPrice = 0;
                }
            }
            else if (master.rule_no.ToUpper() == "FB")
            {
                // For FB the value of the highest consecutive T key wins: with T1=100 and T2=200
                // the record gets 200. A gap stops the count, and the loop runs once per DicParm
                // key, which is enough to reach every consecutive T key.
                int num = 1;
                foreach (string tmp in new List<string>(master.DicParm.Keys))
                {
                    string tKey = "T" + num;
                    if (master.DicParm.ContainsKey(tKey))
                    {
                        hasSplPrice = SIString.TryDec(master.DicParm[tKey]);
                        num++;
                    }
                }
            }
            else
            {
                // All other rules use T1, or 0 when T1 is absent.
                if (master.DicParm.ContainsKey("T1"))
                {
                    hasSplPrice = SIString.TryDec(master.DicParm["T1"]);
                }
                else
                {
                    hasSplPrice = 0;
                }
            }

            model.PlanModel = master;
            model.has_spe_price = hasSplPrice;

            // our_no is the fallback "+-*%" when GetConditionNo finds no code for the plan.
            model.our_no = GetConditionNo(master);

            listMaster.Add(model);
            return true;
        }
        /// <summary>
        /// Builds a text key from the CLSn, BRANDn, Tn and Rn parameters. Each family is read from
        /// 1 up to its first gap, sorted as strings and joined with "|", and the four parts are
        /// joined with "&amp;". CLS1=02, CLS2=01, BRAND1=X, T1=100 and R1=0.9 give
        /// "01|02&amp;X&amp;100&amp;0.9".
        /// </summary>
        public static string GetClsBrandOWStr(Dictionary<string, string> dicParm)
        {
            string clsBrandStr = "";
            string v_cls = "";
            string v_brand = "";
            string v_T = "";
            string v_R = "";

            System.Collections.ArrayList al_cls = new System.Collections.ArrayList();
            System.Collections.ArrayList al_brand = new System.Collections.ArrayList();
            System.Collections.ArrayList al_T = new System.Collections.ArrayList();
            System.Collections.ArrayList al_R = new System.Collections.ArrayList();

            int i = 1;
            while (true)
            {
                string keyStr = "CLS" + i.ToString();
                if (dicParm.ContainsKey(keyStr))
                {
                    al_cls.Add(dicParm[keyStr].ToString());
                    i++;
                    continue;
                }
                break;
            }
            // Sorting makes the key independent of parameter order, so plans listing the same
            // codes in a different order produce the same text.
            al_cls.Sort();
            foreach (string cls in al_cls)
            {
                v_cls = v_cls + (v_cls == "" ? "" : "|") + cls.ToString();
            }

            i = 1;
            while (true)
            {
                string keyStr = "BRAND" + i.ToString();
                if (dicParm.ContainsKey(keyStr))
                {
                    al_brand.Add(dicParm[keyStr].ToString());
                    i++;
                    continue;
                }
                break;

            }
            al_brand.Sort();
            foreach (string brand in al_brand)
            {
                v_brand = v_brand + (v_brand == "" ? "" : "|") + brand.ToString();
            }

            i = 1;
            while (true)
            {
                //T、R类型条件
                string keyStr = "T" + i.ToString();
                if (dicParm.ContainsKey(keyStr))
                {
                    al_T.Add(dicParm[keyStr].ToString());
                    i++;
                    continue;
                }
                break;
            }
            // T and R values are sorted separately, so the key does not keep which rate went with
            // which threshold. Numbers sort as text, so "100" comes before "20".
            al_T.Sort();
            foreach (string T in al_T)
            {
                v_T = v_T + (v_T == "" ? "" : "|") + T.ToString();
            }

            i = 1;
            while (true)
            {
                string keyStr = "R" + i.ToString();
                if (dicParm.ContainsKey(keyStr))
                {
                    al_R.Add(dicParm[keyStr].ToString());
                    i++;
                    continue;
                }
                break;

            }
            al_R.Sort();
            foreach (string R in al_R)
            {
                v_R = v_R + (v_R == "" ? "" : "|") + R.ToString();
            }
            // A family with no keys leaves an empty segment: with no brands, the example gives
            // "01|02&&100&0.9".
            clsBrandStr = v_cls + "&" + v_brand + "&" + v_T + "&" + v_R;

            return clsBrandStr;
        }
    }
}
