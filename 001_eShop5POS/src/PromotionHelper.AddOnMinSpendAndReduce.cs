/*
 * Applies several POS promotion rules to the sale lines of a receipt and changes the line objects
 * in place. ExecResultOfReduce picks a handler from the plan's rule_no, and the DM handler here
 * reprices each matching line at the lowest rate found among the plan's T/R parameters.
 * ExecMSAmtBeforeTOT collects qualifying units for MS and MT rules, cuts them into groups of a set
 * quantity, splits lines where a group boundary falls, and reprices each group to a set total
 * before rebuilding the caller's list. The handlers reprice through SetResultToSaleflow, which
 * records the plan on the line, and RollBackLast later drops the current plan and reapplies the
 * first remaining one whose condition still holds. The handlers read numbered keys such as T1, R1,
 * CLS1 and BRAND1 from the plan's DicParm, and rounding uses decimal settings from RetailGlobal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using EVMETOR.MODEL;
using PubPromotionFunc;

namespace eShop5POS
{
    /// <summary>
    /// 促销促销辅助类（POS 可用的特定操作）
    /// </summary>
    public static partial class PromotionHelper
    {
        
        #region --- 加价购
        /// <summary>
        /// 根据促销方案，执行加价购
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="curSale"></param>
        /// <param name="planModel"></param>
        /// <returns></returns>
        public static bool ExecResultOfAddForDM(List<t_rm_saleflow> listSaleFlow,
            t_rm_saleflow curSale, t_rm_plan_master planModel, t_rm_vip_info _vipInfo = null, List<t_rm_vip_cls_discount> VipTypeClsDiscount = null)
        {
            // The scan below walks the numbered T/R pairs from 1 and stops at the first number
            // with no T key, so a gap in the numbering ends the scan even if higher numbers exist.
            bool isContinue = true;//循环参数，一直循环，直到无法取到有效参数位
            int parmNum = 1;//当前参数位
            
            // Zero doubles as "no rate read yet", which is why the minimum is replaced whenever it
            // is still 0.
            decimal minDiscount = 0;//参与加价购商品中的最小折扣
            decimal discountAmt = 0;//加价购金额

            
            // The class, brand and item lists are read from CLS1, CLS2…, BRAND1…, ITEM1… until the
            // first missing number; brands and items are upper-cased and class codes are kept as
            // stored.
            ArrayList al_clsno = new ArrayList();//小类列表
            ArrayList al_brand = new ArrayList();//品牌列表
            ArrayList al_item = new ArrayList();//商品列表       
            for (int i = 1; ; i++)
            {
                string strParmName = string.Format("CLS{0}", i.ToString());
                if (!planModel.DicParm.ContainsKey(strParmName))
                    break;

                al_clsno.Add(planModel.DicParm[strParmName]);
            }
            for (int i = 1; ; i++)
            {
                string strParmName = string.Format("BRAND{0}", i.ToString());
                if (!planModel.DicParm.ContainsKey(strParmName))
                    break;

                al_brand.Add(planModel.DicParm[strParmName].ToUpper());
            }
            for (int i = 1; ; i++)
            {
                string strParmName = string.Format("ITEM{0}", i.ToString());
                if (!planModel.DicParm.ContainsKey(strParmName))
                    break;

                al_item.Add(planModel.DicParm[strParmName].ToUpper());
            }

            // Keeps the smallest R rate over all T entries. A T equal to "9999999" is skipped
            // without reading its R, and a T with no R counts as rate 0. Example: R1 0.9 and R2
            // 0.8 give 0.8. The final value is 0 when no rate was read or when the last rate read
            // was 0.
            while (isContinue)
            {
                //判断当前参数位有无参数
                string strTName = "T" + parmNum;
                if (planModel.DicParm.ContainsKey(strTName))
                {
                    if(planModel.DicParm[strTName] == "9999999")
                    {
                        parmNum++;
                        continue;
                    }
                }
                else
                {
                    isContinue = false;
                    break;//跳出循环
                }
                decimal curDiscount = 0;
                if (planModel.DicParm.ContainsKey("R" + parmNum))
                    curDiscount = SIString.TryDec(planModel.DicParm["R" + parmNum]);

                if (minDiscount == 0)
                    minDiscount = curDiscount;
                else if (minDiscount > curDiscount)
                    minDiscount = curDiscount;

                parmNum++;
            }

            
            // Each sale line is repriced in place; zero-price lines, gift lines, sell_way 'B'
            // lines and lines whose allowDiscount is not "1" are left untouched.
            foreach (t_rm_saleflow flow in listSaleFlow)
            {
                if (flow.sale_price == 0 ||//价格为零
                    flow.Gift_type == "1" || //赠送
                    flow.sell_way == 'B' ||
                    flow.allowDiscount != "1")//不允许折扣
                    continue;

                //判断小类
                bool isClsFit = false;
                bool isBrandFit = false;
                // A line qualifies when its item number, any class prefix or any brand prefix is
                // in the plan lists; one match is enough.
                bool isItemFit = al_item.Contains(flow.item_no.ToUpper());//判断商品

                // Class codes match by even-length prefixes: "010203" checks "01", "0102" and
                // "010203", so listing a parent class covers its children.
                for (int i = 1; i <= flow.item_clsno.Length / 2; i++)
                {
                    if (al_clsno.Contains(flow.item_clsno.Substring(0, 2 * i)))
                        isClsFit = true;
                }
                // Unless OpenBrandOneLevel6bit is set, brands match by prefix like classes, and an
                // odd-length brand also gets its odd prefixes: "ABC" checks "AB", then "A" and
                // "ABC". With the flag set only the whole brand code is compared.
                if (!RetailGlobal.OpenBrandOneLevel6bit)
                {
                    //判断品牌
                    for (int i = 1; i <= flow.item_brand.Length / 2; i++)
                    {
                        if (al_brand.Contains(flow.item_brand.Substring(0, 2 * i)))
                            isBrandFit = true;
                    }

                    if (!isBrandFit && flow.item_brand.Length % 2 > 0)
                    {
                        for (int i = 1; i <= flow.item_brand.Length / 2 + 1; i++)
                        {
                            if (al_brand.Contains(flow.item_brand.Substring(0, 2 * i - 1)))
                                isBrandFit = true;
                        }
                    }
                }
                else
                {
                    if (al_brand.Contains(flow.item_brand))
                        isBrandFit = true;
                }


                if (!isClsFit && !isBrandFit && !isItemFit)//小类或者品牌不符合条件
                    continue;

                // A minimum rate of 0 skips every line, but the method still returns true.
                if (minDiscount == 0)//无相应折扣位
                    continue;

                //计算折后价格
                if (planModel.rule_no == "DM" && planModel.other_para == "1" && !string.IsNullOrEmpty(flow.card_no))
                {
                    decimal vipDiscount1 = GetVipPriceInfo(_vipInfo, flow, VipTypeClsDiscount);
                    discountAmt = vipDiscount1 * minDiscount;
                }
                else
                {
                    discountAmt = flow.source_price * minDiscount;
                }
                
                // The new price is written only when it is below the current sale_price, so this
                // rule never raises a price; SetResultToSaleflow also records the plan on the line
                // and makes it CurPlan.
                if(flow.sale_price > discountAmt)//计算的折扣价格小于原价才更改价格
                    SetResultToSaleflow(planModel, flow, discountAmt);
            }
            

            // Returns true whether or not any line was repriced.
            return true;
        }
        #endregion

        #region --- 最低消费

        /// <summary>
        /// 根据促销方案，执行最低消费 ms
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="curSale"></param>
        /// <param name="planModel"></param>
        /// <returns></returns>
        public static bool ExecMSAmtBeforeTOT(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls,
            List<GroupModel> listBrand, GroupModel itemModel,
            t_rm_saleflow curSale, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // The first T that is not "9999999" and has an R supplies calcTotal, the number of
            // qualifying units per group, and dis, the total that each full group is priced to in
            // the split step below.
            bool isContinue = true;//循环参数，一直循环，直到无法取到有效参数位
            int parmNum = 1;//当前参数位
            decimal dis = 0;//折扣
            decimal calcTotal = 0;//计算金额
            decimal calcAmt = 0;//应付金额
            // calcMaxAmt adds sale_qnty, so it counts qualifying units and is compared with
            // calcTotal as a quantity.
            decimal calcMaxAmt = 0;
            ArrayList al_clsno = new ArrayList();//小类列表
            ArrayList al_brand = new ArrayList();//品牌列表
            ArrayList al_item = new ArrayList();//商品列表       
            for (int i = 1; ; i++)
            {
                string strParmName = string.Format("CLS{0}", i.ToString());
                if (!planModel.DicParm.ContainsKey(strParmName))
                    break;

                al_clsno.Add(planModel.DicParm[strParmName]);
            }
            for (int i = 1; ; i++)
            {
                string strParmName = string.Format("BRAND{0}", i.ToString());
                if (!planModel.DicParm.ContainsKey(strParmName))
                    break;

                al_brand.Add(planModel.DicParm[strParmName].ToUpper());
            }
            for (int i = 1; ; i++)
            {
                string strParmName = string.Format("ITEM{0}", i.ToString());
                if (!planModel.DicParm.ContainsKey(strParmName))
                    break;

                al_item.Add(planModel.DicParm[strParmName].ToUpper());
            }

            // Unlike the DM scan, this stops at the first usable pair; a T without an R is passed
            // over and the next number is tried.
            while (isContinue)
            {
                //判断当前参数位有无参数
                string strTName = "T" + parmNum;
                if (planModel.DicParm.ContainsKey(strTName))
                {
                    if(planModel.DicParm[strTName] == "9999999")
                    {
                        parmNum++;
                        continue;
                    }
                }
                else
                {
                    isContinue = false;
                    break;//跳出循环
                }

                if (planModel.DicParm.ContainsKey("R" + parmNum))
                {
                    calcTotal = SIString.TryDec(planModel.DicParm["T" + parmNum]);
                    dis = SIString.TryDec(planModel.DicParm["R" + parmNum]);
                    break;
                }

                parmNum++;
            }
            // curPlanFlow gathers the lines taking part in grouping, and listSale_Flow the lines
            // passed through unchanged; both hold the caller's own line objects until clones are
            // made during splitting.
            List<t_rm_saleflow> curPlanFlow = new List<t_rm_saleflow>();
            List<t_rm_saleflow> listSale_Flow = new List<t_rm_saleflow>();
            string strBrand = "";

            t_rm_plan_master_extend extendPlanModel = new t_rm_plan_master_extend();

            // Only MS and MT rules classify lines; any other rule_no leaves calcMaxAmt at 0, so
            // the checks after classification end the method.
            if (planModel.rule_no == "MS")
            {
                foreach (t_rm_saleflow sale in listSaleFlow)
                {
                    // Lines already carrying an MS plan, zero-price lines, gifts and sell_way 'C'
                    // or 'B' lines go straight to the pass-through list and take no part in the
                    // count.
                    if(sale.CurPlan != null && sale.CurPlan.PlanModel.rule_no == "MS")//非当前检测方案禁止进入其他促销计算
                    {
                        listSale_Flow.Add(sale);
                        continue;
                    }
                    if (sale.sale_price == 0 || sale.Gift_type == "1" || sale.sell_way == 'C' || sale.sell_way == 'B')
                    {
                        listSale_Flow.Add(sale);
                        continue;
                    }
                    // Lines with item_flag "1" are passed through here but, with no continue,
                    // still go through the range test; the item_flag check before grouping keeps
                    // them out of curPlanFlow.
                    if (sale.item_flag == "1")
                        listSale_Flow.Add(sale);
                    
                    bool isAberrant = false;//是否是异常数据
                    // When IsSpePriceJoinFull is off, a line already sold below source_price is
                    // passed through and marked, so it cannot join a group even if its range fits.
                    if (!RetailGlobal.IsSpePriceJoinFull)
                    {
                        if (sale.sale_price < sale.source_price && sale.item_flag != "1")
                        {
                            listSale_Flow.Add(sale);
                            isAberrant = true;
                        }
                    }

                    calcAmt += sale.sale_qnty * sale.source_price;

                    enumPlanRangeFlag isFitRangeFlag = enumPlanRangeFlag.Z;
                    if (planModel.range_flag == "A")//局部促销循环
                        isFitRangeFlag = enumPlanRangeFlag.A;
                    else if (planModel.range_flag == "B")
                    {
                        // Range B uses only the BRAND1 entry, and range C below uses only CLS1;
                        // higher-numbered entries are not read here.
                        strBrand = planModel.DicParm["BRAND1"].ToString();
                        if (RetailGlobal.OpenBrandOneLevel6bit)
                        {
                            if (SIString.CheckString(sale.item_brand, strBrand))
                                isFitRangeFlag = enumPlanRangeFlag.A;
                        }
                        else
                        {
                            // Without OpenBrandOneLevel6bit the brand is first passed through
                            // SubChar with the length of BRAND1 before the CheckString comparison;
                            // with the flag the full brand code is compared.
                            if (SIString.CheckString(SIString.SubChar(sale.item_brand, strBrand.Length), strBrand))
                                isFitRangeFlag = enumPlanRangeFlag.A;
                        }
                    }
                    else if (planModel.range_flag == "C")
                    {
                        strBrand = planModel.DicParm["CLS1"].ToString();
                        if (SIString.CheckString(SIString.SubChar(sale.item_clsno, strBrand.Length), strBrand))
                            isFitRangeFlag = enumPlanRangeFlag.A;
                    }
                    else if (planModel.range_flag == "I")
                    {
                        if (al_item.Contains(sale.item_no))
                            isFitRangeFlag = enumPlanRangeFlag.A;
                    }
                    else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                    {
                        bool isClsFit = false;
                        bool isBrandFit = false;

                        // W and O use every CLS and BRAND entry with the same prefix rules as the
                        // DM handler.
                        for (int i = 1; i <= sale.item_clsno.Length / 2; i++)
                        {
                            if (al_clsno.Contains(sale.item_clsno.Substring(0, 2 * i)))
                                isClsFit = true;
                        }
                        if (!RetailGlobal.OpenBrandOneLevel6bit)
                        {
                            for (int i = 1; i <= sale.item_brand.Length / 2; i++)
                            {
                                if (al_brand.Contains(sale.item_brand.Substring(0, 2 * i)))
                                    isBrandFit = true;
                            }
                            if (!isBrandFit && sale.item_brand.Length % 2 > 0)
                            {
                                for (int i = 1; i <= sale.item_brand.Length / 2 + 1; i++)
                                {
                                    if (al_brand.Contains(sale.item_brand.Substring(0, 2 * i - 1)))
                                        isBrandFit = true;
                                }
                            }
                        }
                        else
                        {
                            if (al_brand.Contains(sale.item_brand))
                                isBrandFit = true;
                        }
                        if (planModel.range_flag == "W")
                        {
                            if (isClsFit)
                            {
                                if (isBrandFit)
                                    isFitRangeFlag = enumPlanRangeFlag.A;
                            }
                        }
                        else if (planModel.range_flag == "O")
                        {
                            if (isClsFit || isBrandFit)
                                isFitRangeFlag = enumPlanRangeFlag.A;
                        }
                    }
                    
                    //第一步计算A金额
                    if (sale.item_flag != "1")
                    {
                        // A fitting, unmarked line adds its quantity to calcMaxAmt and joins
                        // curPlanFlow; otherwise it is passed through, and the Contains check
                        // stops a line added above from being listed twice.
                        if (isFitRangeFlag == enumPlanRangeFlag.A && !isAberrant)//满足条件取最低消费
                        {
                            calcMaxAmt += sale.sale_qnty;
                            curPlanFlow.Add(sale);
                        }
                        else
                        {
                            if (!listSale_Flow.Contains(sale))
                                listSale_Flow.Add(sale);
                        }
                    }
                }
            }
            else if (planModel.rule_no == "MT")
            {
                foreach (t_rm_saleflow sale in listSaleFlow)
                {
                    // MT screens lines the same way as MS, with its own rule_no in the first
                    // check; only the range test differs.
                    if (sale.CurPlan != null && sale.CurPlan.PlanModel.rule_no == "MT")//非当前检测方案禁止进入其他促销计算
                    {
                        listSale_Flow.Add(sale);
                        continue;
                    }
                    if (sale.sale_price == 0 || sale.Gift_type == "1" || sale.sell_way == 'C' || sale.sell_way == 'B')
                    {
                        listSale_Flow.Add(sale);
                        continue;
                    }
                    if (sale.item_flag == "1")
                        listSale_Flow.Add(sale);
                    
                    bool isAberrant = false;//是否是异常数据
                    if (!RetailGlobal.IsSpePriceJoinFull)
                    {
                        if (sale.sale_price < sale.source_price && sale.item_flag != "1")
                        {
                            listSale_Flow.Add(sale);
                            isAberrant = true;
                        }
                    }


                    calcAmt += sale.sale_qnty * sale.source_price;

                    //计算金额

                    bool isFit = false;
                    if (planModel.range_flag == "B" || planModel.range_flag == "C")
                    {
                        bool isBrandFit = false;
                        for (int i = 1; i <= sale.item_clsno.Length / 2; i++)
                        {
                            if (al_clsno.Contains(sale.item_clsno.Substring(0, 2 * i)))
                                isFit = true;
                        }
                        if (!RetailGlobal.OpenBrandOneLevel6bit)
                        {
                            for (int i = 1; i <= sale.item_brand.Length / 2; i++)
                            {
                                if (al_brand.Contains(sale.item_brand.Substring(0, 2 * i)))
                                {
                                    isBrandFit = true;
                                    isFit = true;
                                }
                            }
                            if (!isBrandFit && sale.item_brand.Length % 2 > 0)
                            {
                                for (int i = 1; i <= sale.item_brand.Length / 2 + 1; i++)
                                {
                                    if (al_brand.Contains(sale.item_brand.Substring(0, 2 * i - 1)))
                                    {
                                        isBrandFit = true;
                                        isFit = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (al_brand.Contains(sale.item_brand))
                            {
                                isBrandFit = true;
                                isFit = true;
                            }
                        }
                    }
                    else if (planModel.range_flag == "I" && al_item.Contains(sale.item_no))
                        isFit = true;
                    
                    if (sale.item_flag != "1")
                    {
                        if (isFit)
                        {
                            calcMaxAmt += sale.sale_qnty;
                            curPlanFlow.Add(sale);
                        }
                        else
                        {
                            if (!listSale_Flow.Contains(sale))
                                listSale_Flow.Add(sale);
                        }
                    }
                }
            }
            // Fewer qualifying units than one group leaves every line as it was and reports
            // success; a zero group size returns false instead.
            if (calcMaxAmt < calcTotal)
                return true;//如果计算的金额小于最小触发最低消费的金额，直接返回

            //第二步拆分明细
            if (calcTotal == 0)
                return false;
            // calcNum is the number of full groups and remainNum the leftover units. Example: 7
            // qualifying units with calcTotal 3 give 2 groups and 1 leftover.
            int calcNum = 1;
            calcNum = Convert.ToInt32(Math.Floor(calcMaxAmt / calcTotal));
            // Lines are ordered with SortSourcePrice before splitting, so leftovers are cut from
            // the end of that order and groups are filled from its front.
            curPlanFlow.Sort(SortSourcePrice);//计算最低消费金额前，先按单价排降序
            //计算小于计算总金额（最低消费金额）的数量
            int remainNum;
            remainNum = Convert.ToInt32(calcMaxAmt % calcTotal);
            #region 如果remainNum > 0的情况下，先截取没有满足最低消费金额的部分
            // Leftover units are removed from the end of curPlanFlow. If the last line has more
            // units than needed it is reduced and a clone holding only the leftover is passed
            // through; with exactly that many or fewer a clone of the whole line is passed through
            // and the line dropped, repeating on the new last line. Example: last line qty 2 and
            // leftover 1 leave qty 1 in the group and pass a qty-1 clone through.
            if (remainNum > 0)
            {
                while (remainNum > 0)
                {
                    if (curPlanFlow[curPlanFlow.Count - 1].sale_qnty > remainNum)
                    {
                        // The reduced line is the caller's own object, so its quantity and
                        // sale_money change in place.
                        curPlanFlow[curPlanFlow.Count - 1].sale_qnty -= remainNum;
                        curPlanFlow[curPlanFlow.Count - 1].sale_money = curPlanFlow[curPlanFlow.Count - 1].sale_qnty * curPlanFlow[curPlanFlow.Count - 1].source_price;
                        t_rm_saleflow newSale = (t_rm_saleflow)curPlanFlow[curPlanFlow.Count - 1].Clone();

                        newSale.sale_qnty = remainNum;
                        newSale.sale_money = newSale.sale_qnty * newSale.sale_price;
                        listSale_Flow.Add(newSale);
                        remainNum = 0;
                        break;
                    }
                    else if (curPlanFlow[curPlanFlow.Count - 1].sale_qnty == remainNum)
                    {
                        listSale_Flow.Add((t_rm_saleflow)curPlanFlow[curPlanFlow.Count - 1].Clone());
                        curPlanFlow.RemoveAt(curPlanFlow.Count - 1);
                        remainNum = 0;
                        break;
                    }
                    else//curPlanFlow[curPlanFlow.Count - 1].sale_qnty < remainNum
                    {
                        listSale_Flow.Add((t_rm_saleflow)curPlanFlow[curPlanFlow.Count - 1].Clone());
                        remainNum -= Convert.ToInt32(curPlanFlow[curPlanFlow.Count - 1].sale_qnty);
                        curPlanFlow.RemoveAt(curPlanFlow.Count - 1);
                    }
                }
            }
            #endregion
            //第四步、计算每组的合计金额（满足最低消费金额）
            decimal[] listAmt = new decimal[calcNum];
            // listAmt holds, for each group, the summed source_price of its calcTotal units,
            // filling groups unit by unit in list order. Example: calcTotal 3 and unit prices 100,
            // 100, 80, 60, 60, 50 give 280 and 170.
            int calc_cnt = 0;
            int intJ = 0;
            for (int i = 0; i < curPlanFlow.Count; i++)
            {
                decimal salQty = curPlanFlow[i].sale_qnty;
                for (int j = 0; j < salQty; j++)
                {
                    if (calc_cnt < calcTotal)
                    {
                        listAmt[intJ] += curPlanFlow[i].source_price;
                        calc_cnt++;
                    }
                    else
                    {
                        intJ++;
                        listAmt[intJ] += curPlanFlow[i].source_price;
                        calc_cnt = 1;
                    }
                }
            }
            //第五步、拆分行并计算金额

            extendPlanModel = new t_rm_plan_master_extend();
            // curFull collects the priced group pieces; each piece's memo is set to its group
            // index so the check below can find its group again.
            List<t_rm_saleflow> curFull = new List<t_rm_saleflow>();

            // cnt1 is the units still needed for the current group, cnt2 the curPlanFlow line
            // being consumed, cnt3 marks a later pass within the same group, and isTemChk says the
            // previous group left a partly used line in tempSale.
            int cnt1 = 0;
            int cnt2 = 0;
            int cnt3 = 0;
            bool isTemChk = false;

            t_rm_saleflow tempSale = null;//储存上一次计算的原始数据（当该类商品的数量小于施加金额的数量）
            // Each group takes calcTotal units from the front of curPlanFlow. A line with more
            // units than still needed is split, the needed part priced and the rest put back for
            // the next group; a smaller line is priced whole and the next line is taken; an exact
            // fit finishes the group.
            for (int i = 0; i < listAmt.Length; i++)
            {
                cnt1 = Convert.ToInt32(calcTotal);
                if (!isTemChk)
                    tempSale = curPlanFlow[cnt2].Clone() as t_rm_saleflow;
                cnt3 = 0;
                while (cnt1 > 0)
                {
                    // On later passes of the same group the next line is cloned here; on the first
                    // pass tempSale is either a new clone or the remainder left by the previous
                    // group.
                    if (cnt3 != 0)//当同一个商品需要拆两次时使用
                        tempSale = curPlanFlow[cnt2].Clone() as t_rm_saleflow;
                    if (tempSale.sale_qnty > cnt1)
                    {
                        decimal qty1 = 0;

                        if (tempSale.sale_qnty - cnt1 > 0)
                            qty1 = tempSale.sale_qnty - cnt1;

                        //当单个商品有单位优惠金额大于单品单价时（例当商品3个价格：A，金额102；B，86；C，83；而需要优惠100时，则会出现B2个+C3个=303）
                        decimal curSpePrice = Math.Round(dis / listAmt[i] * tempSale.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        
                        // Each unit's price is its share of dis in proportion to source_price
                        // within the group, rounded to the number of decimals read from the second
                        // character of PosSaleAmtPointF, so the group totals about dis. The share
                        // is capped at the line's current sale_price. Example: dis 100, group
                        // total 280 and source_price 100 give 35.71 with two decimals.
                        if (curSpePrice > curPlanFlow[cnt2].sale_price)
                            curSpePrice = curPlanFlow[cnt2].sale_price;//优惠的金额不可能超过原来的单价

                        tempSale.sale_qnty = cnt1;
                        tempSale.sale_money = curSpePrice * tempSale.sale_qnty;
                        tempSale.memo = SIString.TryStr(i);
                        
                        SetResultToSaleflow(planModel, tempSale, curSpePrice);
                        curFull.Insert(curFull.Count, tempSale);
                        //剩余量
                        tempSale = curPlanFlow[cnt2].Clone() as t_rm_saleflow;
                        tempSale.sale_qnty = qty1;
                        curPlanFlow[cnt2] = tempSale;

                        cnt1 = 0;
                        isTemChk = true;
                    }
                    else if (tempSale.sale_qnty < cnt1)
                    {
                        decimal curSpePrice = Math.Round(dis / listAmt[i] * tempSale.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        if (curSpePrice > curPlanFlow[cnt2].sale_price)
                            curSpePrice = curPlanFlow[cnt2].sale_price;//优惠的金额不可能超过原来的单价

                        tempSale.sale_money = curSpePrice * tempSale.sale_qnty;
                        tempSale.memo = SIString.TryStr(i);

                        SetResultToSaleflow(planModel, tempSale, curSpePrice);
                        curFull.Insert(curFull.Count, tempSale);
                        // cnt1 drops by the whole line quantity and cnt2 moves on; the clone at
                        // the top of the loop supplies the next line because cnt3 is set by then.
                        cnt1 -= Convert.ToInt32(tempSale.sale_qnty);
                        isTemChk = false;
                        cnt2++;

                    }
                    else if (tempSale.sale_qnty == cnt1)
                    {
                        decimal curSpePrice = Math.Round(dis / listAmt[i] * tempSale.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        if (curSpePrice > curPlanFlow[cnt2].sale_price)
                            curSpePrice = curPlanFlow[cnt2].sale_price;

                        tempSale.sale_qnty = cnt1;
                        tempSale.sale_money = curSpePrice * tempSale.sale_qnty;
                        tempSale.memo = SIString.TryStr(i);

                        SetResultToSaleflow(planModel, tempSale, curSpePrice);
                        curFull.Insert(curFull.Count, tempSale);
                        cnt1 = 0;
                        cnt2++;
                        isTemChk = false;
                    }
                    cnt3 = 1;
                }
            }
            //检查金额是否正确
            if (curFull.Count > 0)
            {
                // Each group's pieces are summed through their memo tags; a gap of 1 or more from
                // dis is only logged, while a smaller non-zero gap is moved onto a single unit so
                // the group totals dis exactly.
                for (int i = 0; i <= calcNum; i++)
                {
                    decimal sum = 0;
                    List<t_rm_saleflow> listHadFit = new List<t_rm_saleflow>();

                    decimal calcSum = 0;
                    foreach (t_rm_saleflow sale in curFull)
                    {
                        if (sale.memo == SIString.TryStr(i))
                        {
                            // Summing for a group stops once calcTotal units of it have been
                            // counted.
                            sum += sale.sale_qnty * Math.Round(sale.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            listHadFit.Add(sale);

                            calcSum += sale.sale_qnty;
                            if (calcSum >= calcTotal)
                                break;
                        }
                    }

                    if (Math.Abs(dis - sum) >= 1)
                        UnKnowLog.WriteLogToTxt("检测到可能折扣有误差，改POS暂时不去处理折扣误差，具体处理请参考后台计算");

                    if (Math.Abs(dis - sum) < 1 && sum != dis)
                    {
                        // A positive gap is added to a qty-1 piece of the group when one exists;
                        // otherwise one unit is split off the group's first piece into a new line
                        // carrying the raised price. Example: dis 100 and sum 99.99 put 0.01 on
                        // that unit.
                        if (dis - sum > 0)
                        {
                            bool isChkItem = false;
                            foreach (t_rm_saleflow sale in curFull)
                            {
                                if (sale.sale_qnty == 1 && sale.memo == SIString.TryStr(i))
                                {
                                    sale.sale_price += (dis - sum);
                                    isChkItem = true;
                                    break;
                                }
                            }
                            if (!isChkItem)
                            {
                                foreach (t_rm_saleflow sale in curFull)
                                {
                                    if (sale.memo == SIString.TryStr(i))
                                    {
                                        t_rm_saleflow sale1 = sale.Clone() as t_rm_saleflow;
                                        sale1.sale_qnty = 1;
                                        sale1.sale_price += (dis - sum);
                                        sale1.sale_money = sale1.sale_qnty * sale1.sale_price;
                                        sale1.source_money = sale1.sale_qnty * sale1.source_price;

                                        sale.sale_qnty--;
                                        sale.sale_money = sale.sale_qnty * sale.sale_price;
                                        sale.source_money = sale.sale_qnty * sale.source_price;

                                        curFull.Add(sale1);
                                        isChkItem = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else if (dis - sum < 0)
                        {
                            // A negative gap is taken off a single unit in the same two ways as
                            // the positive case.
                            bool isChkItem = false;
                            foreach (t_rm_saleflow sale in curFull)
                            {
                                if (sale.sale_qnty == 1 && sale.memo == SIString.TryStr(i))
                                {
                                    sale.sale_price -= Math.Abs(dis - sum);
                                    isChkItem = true;
                                    break;
                                }
                            }
                            if (!isChkItem)
                            {
                                foreach (t_rm_saleflow sale in curFull)
                                {
                                    if (sale.memo == SIString.TryStr(i))
                                    {
                                        t_rm_saleflow sale1 = sale.Clone() as t_rm_saleflow;
                                        sale1.sale_qnty = 1;
                                        sale1.sale_price -= Math.Abs(dis - sum);
                                        sale1.sale_money = sale1.sale_qnty * sale1.sale_price;
                                        sale1.source_money = sale1.sale_qnty * sale1.source_price;

                                        sale.sale_qnty--;
                                        sale.sale_money = sale.sale_qnty * sale.sale_price;
                                        sale.source_money = sale.sale_qnty * sale.source_price;

                                        curFull.Add(sale1);
                                        isChkItem = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // The group tags are cleared once checking is done, because memo is an ordinary
                // line field that travels with the line.
                foreach (t_rm_saleflow sale in curFull)
                {
                    if (!string.IsNullOrEmpty(sale.memo))
                        sale.memo = "";
                }
            }

            //最后、将参与分行的末行加入正常的方案中
            if (curFull.Count > 0)
            {
                // The caller's list is emptied and refilled in place, pass-through lines first and
                // priced pieces after, so callers see the split lines through the same list
                // object.
                listSaleFlow.Clear();

                foreach (t_rm_saleflow sale in listSale_Flow)
                {
                    listSaleFlow.Add(sale);
                }


                foreach (t_rm_saleflow sale in curFull)
                {
                    listSaleFlow.Add(sale);
                }
            }
            return true;
        }

        #endregion
        /// <summary>
        /// 促销结果处理 按优惠金额
        /// </summary>
        /// <param name="planModel"></param>
        /// <param name="saleflow"></param>
        /// <param name="specPrice"></param>
        public static void SetResultToSaleflow(t_rm_plan_master planModel, t_rm_saleflow saleflow, decimal specPrice)
        {
            // Records the plan and its price on the line's ListPlan unless PlanExist already finds
            // it there, then makes it the line's CurPlan.
            t_rm_plan_master_extend extendPlanModel = new t_rm_plan_master_extend();
            extendPlanModel.PlanModel = planModel;
            extendPlanModel.has_spe_price = specPrice;
            if (PlanExist(saleflow.ListPlan, extendPlanModel) < 0)
            {
                saleflow.ListPlan.Add(extendPlanModel);
            }
            // sale_price is rounded with the decimals read from PosSalePrcPointF, while sale_money
            // and source_money are recomputed from the quantity and rounded with the
            // PosSaleAmtPointF decimals; spec_flag and giftcert_no are cleared.
            saleflow.spec_flag = string.Empty;//特价标志--清掉原始特价标志
            saleflow.sale_price = Math.Round(extendPlanModel.has_spe_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
            saleflow.sale_money = Math.Round(saleflow.sale_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            saleflow.source_money = Math.Round(saleflow.source_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

            //当前选中的促销方案
            saleflow.CurPlan = extendPlanModel;
            saleflow.giftcert_no = "";
        }

        /// <summary>
        /// Works like the other overload but also sets acc_num to vipAcc times the quantity and
        /// adds the line's vip_acc to vipInfo.accCurKj, so vipInfo must not be null; giftcert_no is
        /// left unchanged here.
        /// </summary>
        public static void SetResultToSaleflow(t_rm_plan_master planModel, t_rm_saleflow saleflow, decimal specPrice, decimal vipAcc, t_rm_vip_info vipInfo)
        {
            t_rm_plan_master_extend extendPlanModel = new t_rm_plan_master_extend();
            extendPlanModel.PlanModel = planModel;
            extendPlanModel.has_spe_price = specPrice;
            if (PlanExist(saleflow.ListPlan, extendPlanModel) < 0)
            {
                saleflow.ListPlan.Add(extendPlanModel);
            }
            saleflow.spec_flag = string.Empty;//特价标志--清掉原始特价标志
            saleflow.sale_price = Math.Round(extendPlanModel.has_spe_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
            saleflow.sale_money = Math.Round(saleflow.sale_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            saleflow.source_money = Math.Round(saleflow.source_price * saleflow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            
            saleflow.acc_num = SIString.TryDec(vipAcc * saleflow.sale_qnty);
            //当前选中的促销方案
            saleflow.CurPlan = extendPlanModel;
            //VIP锁定
            vipInfo.accCurKj = SIString.TryDec(vipInfo.accCurKj + saleflow.vip_acc);
        }
        #region --- 促销回滚之前方案
        /// <summary>
        /// 促销回滚之前方案
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="curSale"></param>
        /// <param name="planModel"></param>
        /// <returns></returns>
        public static bool RollBackLast(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls,
            List<GroupModel> listBrand, GroupModel itemModel,
            t_rm_saleflow curSale, bool isCurrentCheck)
        {
            //移除当前促销方案
            int planIndex;
            // With isCurrentCheck the line's current plan is taken out of ListPlan, the price goes
            // back to source_price rounded with the amount decimals, and pref_amt is zeroed; if
            // CurPlan is not in the list nothing is reset.
            if (isCurrentCheck)
            {
                planIndex = PlanExist(curSale.ListPlan, curSale.CurPlan);
                if (planIndex >= 0)
                {
                    curSale.ListPlan.RemoveAt(planIndex);
                    curSale.CurPlan = null;
                    curSale.sale_price = Math.Round(curSale.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    curSale.sale_money = Math.Round(curSale.sale_price * curSale.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    curSale.pref_amt = 0;
                }
            }

            // The remaining plans are ordered with PlanSort, and the first one in that order that
            // still applies is restored.
            curSale.ListPlan.Sort(PlanSort);

            //执行前一个促销方案
            for (int i = 0; i < curSale.ListPlan.Count; i++)
            {
                t_rm_plan_master_extend extendPlanModel = curSale.ListPlan[i];
                // Entries with a zero price, no plan, empty rule_result or no DicParm are skipped
                // but stay in the list.
                if (extendPlanModel.has_spe_price == 0)//当此促销金额等于零时进入下一个判断
                    continue;
                if (extendPlanModel.PlanModel == null)
                    continue;
                if (string.IsNullOrEmpty(extendPlanModel.PlanModel.rule_result))
                    continue;
                if (extendPlanModel.PlanModel.DicParm == null)
                    continue;
                //判断是否满足当前促销条件
                if (PubConditionJudge.JudgeCondition(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, extendPlanModel.PlanModel.rule_condition, extendPlanModel.PlanModel.DicParm, null))
                {
                    //执行其他促销方案
                    curSale.sale_price = Math.Round(extendPlanModel.has_spe_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    curSale.sale_money = Math.Round(curSale.sale_price * curSale.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    // The chosen plan's stored price is put back and it becomes CurPlan; the
                    // method returns true here, and false when no entry qualifies.
                    curSale.CurPlan = extendPlanModel;
                    return true;
                }
                else//不满足则移除该计算方案
                {
                    // A plan whose condition no longer holds is removed, and i steps back so the
                    // entry that moved into its slot is still checked.
                    curSale.ListPlan.RemoveAt(i);
                    i--;
                }
            }
            return false;
        }
        #endregion

        #region --- 减价、打折促销结果计算
        /// <summary>
        /// 根据促销方案，执行促销结果
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="curSale"></param>
        /// <param name="planModel"></param>
        /// <returns></returns>
        public static bool ExecResultOfReduce(List<t_rm_saleflow> listSaleFlow,
            t_rm_saleflow curSale, t_rm_plan_master master, t_rm_vip_info _vipInfo = null, List<t_rm_vip_cls_discount> VipTypeClsDiscount = null)
        {
            // Zero-price lines, gift lines and a null plan return false before any rule runs.
            if (curSale.sale_price == 0 || curSale.Gift_type == "1" || master == null)
                return false;


            // Dispatches on rule_no, passing the VIP data only to DQ, DD, MQ, MD and DM; DM goes
            // to ExecResultOfAddForDM, and an unknown rule returns true without touching any line.
            switch (master.rule_no)
            {
                case "PS":
                    return ExecResultOfReduceForPS(listSaleFlow, curSale, master);
                case "PE":
                    return ExecResultOfReduceForPE(listSaleFlow, curSale, master);
                case "PQ":
                    return ExecResultOfReduceForPQ(listSaleFlow, curSale, master);
                case "DQ":
                    return ExecResultOfReduceForDQ(listSaleFlow, curSale, master, _vipInfo,VipTypeClsDiscount );
                case "DD":
                    return ExecResultOfReduceForDD(listSaleFlow, curSale, master, _vipInfo, VipTypeClsDiscount);
                case "MQ":
                    return ExecResultOfAddForMQ(listSaleFlow, curSale, master, _vipInfo, VipTypeClsDiscount);
                case "MD":
                    return ExecResultOfAddForMD(listSaleFlow, curSale, master, _vipInfo, VipTypeClsDiscount);
                case "DM":
                    return ExecResultOfAddForDM(listSaleFlow, curSale, master, _vipInfo, VipTypeClsDiscount);
                default:
                    return true;
            }
        }
        #endregion
        #region --- 加价、减价、打折 VIP定价
        /// <summary>
        /// 根据促销方案，执行 VIP定价
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="curSale"></param>
        /// <param name="planModel"></param>
        /// <returns></returns>
        public static bool ExecResultOfReduceForPV(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls,
            List<GroupModel> listBrand, GroupModel itemModel,
            t_rm_saleflow curSale, t_rm_plan_master master, t_rm_vip_info vipInfo)
        {
            decimal buySum = 0;
            decimal specPrice = 0;
            decimal vipAcc;

            buySum = 99999;

            // R1 is the VIP price and T1 the per-unit value later stored in acc_num; a missing R1
            // leaves the price at 0 and a missing T1 gives 0.
            if (master.DicParm.ContainsKey("R1"))
                specPrice = SIString.TryDec(master.DicParm["R1"]);
            if (master.DicParm.ContainsKey("T1"))
                vipAcc = SIString.TryDec(master.DicParm["T1"]);
            else
                vipAcc = 0;

            t_rm_plan_master_extend extendPlanModel;

            for (int i = 0; i<  listSaleFlow.Count; i++)
            {
                t_rm_saleflow sale = listSaleFlow[i];
                if (sale.sale_price == 0 || sale.Gift_type == "1")
                    continue;

                // Only lines whose item_no passes CheckString against the current line's item are
                // handled, after zero-price and gift lines are skipped.
                if (!SIString.CheckString(sale.item_no, curSale.item_no))//非当前商品
                    continue;

                // Lines already at or below the VIP price keep their price; the others get the
                // plan recorded and are repriced through the VIP overload of SetResultToSaleflow.
                if (sale.sale_price <= specPrice)//设置的VIP价格大于当前价格
                {
                    buySum -= sale.sale_qnty;
                    continue;
                }
                extendPlanModel = new t_rm_plan_master_extend();
                extendPlanModel.PlanModel = master;
                extendPlanModel.has_spe_price = specPrice;
                if (PlanExist(sale.ListPlan, extendPlanModel) < 0)
                {
                    sale.ListPlan.Add(extendPlanModel);
                }
                SetResultToSaleflow(extendPlanModel.PlanModel, sale, extendPlanModel.has_spe_price, vipAcc, vipInfo);
                buySum -= sale.sale_qnty;
            }
            // Returns false whether or not any line was repriced.
            return false;
        }
        #endregion
    }

}
