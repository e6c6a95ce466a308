// 版本：U3.5
// 说明：促销档次管理
// 更新时间：20090512
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using EVMETOR.MODEL;

namespace eShop5POS
{
    public static partial class PromotionHelper
    {
        /// <summary>
        /// 加价换购、满减 组合促销档次
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="allModel"></param>
        /// <param name="listCls"></param>
        /// <param name="listBrand"></param>
        /// <param name="listItem"></param>
        /// <param name="planModel"></param>
        /// <param name="specialExpression"></param>
        /// <returns></returns>
        public static bool ExecResultOfAddForFU(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            string strNo = string.Empty;
            decimal dDiscountFee = 0;
            decimal dAllSaleMoney = 0;
            decimal dMoney = 0;
            ArrayList listClass = new ArrayList();
            ArrayList listBrands = new ArrayList();
            // iItemNum is reset for each required item, so the quantities of different items are
            // never added together.
            decimal iItemNum = 0;
            // 键:参数形式“ITEM1=900000473”，值：参数“ITEM1=900000473”中的数量属性（NIT1）
            Dictionary<string, int> listItemAndNum = new Dictionary<string, int>();

            // 自行车联动：有一个货号满足要求就可以，不一定要全部货号
            bool bExist = false;
            // index pairs the n-th MITEM key met during enumeration with the count stored under
            // NITn. The pairing therefore follows the order in which DicParm yields its keys, not
            // the number written in the MITEM key.
            int index = 1;
            foreach (string dicStr in planModel.DicParm.Keys)
            {
                if (dicStr.Contains("MITEM"))
                {
                    // The item number becomes the dictionary key, so two MITEM entries naming the
                    // same item make Add throw an ArgumentException. A missing NITn key throws
                    // KeyNotFoundException, and a count that is not an integer makes int.Parse
                    // throw FormatException.
                    listItemAndNum.Add(planModel.DicParm[dicStr], int.Parse(planModel.DicParm["NIT" + index]));
                    index++;
                }
            }

            // One required item reaching its count is enough. For example, with a required count
            // of 2 and two lines of that item each selling 1, the second line brings the sum to 2
            // and both loops stop.
            foreach (string ItemKey in listItemAndNum.Keys)
            {
                iItemNum = 0;
                foreach (t_rm_saleflow saleFlowMd in listSaleFlow)
                {
                    if (saleFlowMd.item_no == ItemKey)
                    {
                        iItemNum += saleFlowMd.sale_qnty;
                        // The item's quantity is summed over its sale lines.
                        if (iItemNum >= listItemAndNum[ItemKey])
                        {
                            bExist = true;
                            break;
                        }
                    }
                }

                if (bExist == true)
                {
                    break;
                }
            }

            // When there are no MITEM keys, or no item reaches its count, the method returns
            // before any sale line is touched.
            if (bExist == false)
            {
                return false;
            }

            // R1 is the discount amount for one tier. A missing, zero or negative R1 ends the
            // method with false.
            if (planModel.DicParm.ContainsKey("R1") == true)
            {
                dDiscountFee = SIString.TryDec(planModel.DicParm["R1"]);
            }

            if (dDiscountFee <= 0) return false;

            if (planModel.range_flag == "B")
            {
                if (planModel.DicParm.ContainsKey("BRAND1") == true)
                {
                    strNo = SIString.TryStr(planModel.DicParm["BRAND1"]).Trim();
                }
            }
            else if (planModel.range_flag == "C")
            {
                if (planModel.DicParm.ContainsKey("CLS1") == true)
                {
                    strNo = SIString.TryStr(planModel.DicParm["CLS1"]).Trim();
                }
            }
            else if (planModel.range_flag == "I")
            {
                // 促销形式2
                if (planModel.DicParm.ContainsKey("ITEM1") == true)
                {
                    strNo = SIString.TryStr(planModel.DicParm["ITEM1"]).Trim();
                }
            }
            else if (planModel.range_flag == "O" || planModel.range_flag == "W")
            {
                // O and W match lines by the classes CLS1, CLS2, ... and brands BRAND1, BRAND2, ...,
                // read up to the first missing index, and take their threshold from T1.
                int mark = 1;
                while (planModel.DicParm.ContainsKey("CLS" + mark.ToString()) == true)
                {
                    listClass.Add(planModel.DicParm["CLS" + mark.ToString()]);
                    mark++;
                }

                mark = 1;
                while (planModel.DicParm.ContainsKey("BRAND" + mark.ToString()) == true)
                {
                    // Brand codes are stored upper-cased for the later Contains checks, while
                    // class codes are kept as given.
                    listBrands.Add(planModel.DicParm["BRAND" + mark.ToString()].ToUpper());
                    mark++;
                }

                if (planModel.DicParm.ContainsKey("T1") == true)
                {
                    dMoney = SIString.TryDec(planModel.DicParm["T1"]);
                }
            }

            // Every range except A (all goods), O and W needs a brand, class or item code. Without
            // one, nothing could be matched.
            if (planModel.range_flag != "A" && planModel.range_flag != "O" && planModel.range_flag != "W" && strNo == string.Empty) return false;

            // Under rule FS the discount is repeated once per full threshold reached. With a range
            // amount of 350, a threshold of 100 and R1 of 20, iCount is 3 and the discount becomes
            // 60.
            if (planModel.rule_no == "FS")
            {
                decimal dInitialFee = 0;
                int iCount = 0;

                // For O and W the threshold is dMoney, read from T1 with their classes and brands.
                if (planModel.range_flag == "O" || planModel.range_flag == "W")
                {
                    dInitialFee = dMoney;
                }
                else if (planModel.DicParm.ContainsKey("T1") == true)
                {
                    dInitialFee = SIString.TryDec(planModel.DicParm["T1"]);
                }

                // A missing or non-positive threshold returns false before any division by it.
                if (dInitialFee <= 0) return false;

                if (planModel.range_flag == "A")
                {
                    // The cast to int truncates the quotient, so a partly reached threshold adds
                    // nothing.
                    iCount = (int)(allModel.Amt / dInitialFee);
                }
                else if (planModel.range_flag == "B")
                {
                    // B and C take the group whose GroupNo equals strNo from the precomputed brand
                    // or class totals passed in.
                    GroupModel groupModel = listBrand.Find(o => o.GroupNo == strNo);
                    iCount = (int)(groupModel.Amt / dInitialFee);
                }
                else if (planModel.range_flag == "C")
                {
                    GroupModel groupModel = listCls.Find(o => o.GroupNo == strNo);
                    iCount = (int)(groupModel.Amt / dInitialFee);
                }
                else if (planModel.range_flag == "I")
                {
                    iCount = (int)(listItem.Amt / dInitialFee);
                }
                else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                {
                    // For W and O the amount comes from GetWOAmtQty over the sale lines and the
                    // plan, instead of from a precomputed group.
                    iCount = (int)(GetWOAmtQty(listSaleFlow, planModel) / dInitialFee);
                }

                // Only a positive count scales the discount.
                if (iCount > 0)
                {
                    dDiscountFee = dDiscountFee * iCount;
                }
            }

            // dNum is the range's total sale amount. It is the denominator of every line's share
            // and is read here, before any line is changed.
            decimal dNum = 0;

            if (planModel.range_flag == "A")
            {
                dNum = allModel.Amt;
            }
            else if (planModel.range_flag == "B")
            {
                GroupModel groupModel = listBrand.Find(o => o.GroupNo == strNo);
                dNum = groupModel.Amt;
            }
            else if (planModel.range_flag == "C")
            {
                GroupModel groupModel = listCls.Find(o => o.GroupNo == strNo);
                dNum = groupModel.Amt;
            }
            else if (planModel.range_flag == "I")
            {
                dNum = listItem.Amt;
            }
            else if (planModel.range_flag == "W" || planModel.range_flag == "O")
            {
                dNum = GetWOAmtQty(listSaleFlow, planModel);
            }

            // iCountF is the 1-based position of the current line in listSaleFlow. iMarkI keeps
            // the position of the last line that received a share, which the closing step adjusts.
            int iCountF = 0;
            int iMarkI = 0;

            #region 按销售金额占比分摊优惠
            foreach (t_rm_saleflow flowMd in listSaleFlow)
            {
                // The running total and the position counter include every line, including those
                // filtered out below. So dAllSaleMoney is the whole sale's amount as read before
                // each line's own share is applied, and each position equals the list index plus
                // one.
                dAllSaleMoney += flowMd.sale_money;
                iCountF += 1;

                // No share goes to lines with a zero price, lines with Gift_type "1" or lines with
                // sell_way 'C'. No line gets a share at all when the range total is zero, which
                // also keeps the share division from dividing by zero.
                if (flowMd.sale_price != 0
                    && flowMd.Gift_type != "1"
                    && flowMd.sell_way != 'C'
                    && dNum != 0)
                {

                    // Unless IsSpePriceJoinFull is set, a line already priced below its source
                    // price keeps that price and takes no share.
                    if (RetailGlobal.IsSpePriceJoinFull == false && flowMd.sale_price < flowMd.source_price)
                    {
                        continue;
                    }

                    // Any line that passes the filters while the discount is not positive ends the
                    // method with false.
                    if (dDiscountFee <= 0)
                    {
                        return false;
                    }

                    decimal dMoneyResult = 0;
                    bool bIsMine = false;

                    if (planModel.range_flag == "A")
                    {
                        bIsMine = true;
                    }

                    else if (planModel.range_flag == "B")
                    {
                        //查询品牌
                        int i = 1;
                        // B gathers BRAND1, BRAND2 and so on, up to the first missing key,
                        // upper-cased into listBrands, and then matches the current line against
                        // them.
                        string strKey = "BRAND" + i;
                        while (planModel.DicParm.ContainsKey(strKey) == true)
                        {
                            listBrands.Add(planModel.DicParm[strKey].ToUpper());
                            i++;
                            strKey = "BRAND" + i;
                        }

                        // 品牌一级或品牌多级
                        bool bExistBrands = false;
                        // With OpenBrandOneLevel6bit off, a line matches when any leading part of
                        // its brand code is listed. The even-length prefixes are tried first; only
                        // if none matched and the code has odd length are the odd-length prefixes
                        // tried. For a brand "ABCDEFG" that means AB, ABCD, ABCDEF, then A, ABC,
                        // ABCDE and ABCDEFG.
                        if (RetailGlobal.OpenBrandOneLevel6bit == false)
                        {
                            // len(item_brand)=6
                            for (int j = 1; j <= flowMd.item_brand.Length / 2; j++)
                            {
                                string str = flowMd.item_brand.Substring(0, 2 * j);
                                if (listBrands.Contains(str))
                                {
                                    bExistBrands = true;
                                }
                            }
                            if (bExistBrands == false)
                            {
                                // len(item_brand)=7
                                if (flowMd.item_brand.Length % 2 > 0)
                                {
                                    for (int k = 1; k <= (flowMd.item_brand.Length / 2 + 1); k++)
                                    {
                                        string str = flowMd.item_brand.Substring(0, 2 * k - 1);
                                        if (listBrands.Contains(str))
                                        {
                                            bExistBrands = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With OpenBrandOneLevel6bit on, only the whole brand code,
                            // upper-cased, is compared with the list.
                            if (listBrands.Contains(flowMd.item_brand.ToUpper()))
                            {
                                bExistBrands = true;
                            }
                        }

                        if (bExistBrands == true)
                        {
                            bIsMine = true;
                        }
                    }
                    else if (planModel.range_flag == "C")
                    {
                        // SubChar cuts the line's class number to the length of strNo, and
                        // CheckString compares the result with strNo.
                        if (SIString.CheckString(SIString.SubChar(flowMd.item_clsno, strNo.Length), strNo))
                        {
                            bIsMine = true;
                        }
                    }
                    else if (planModel.range_flag == "I")
                    {
                        // The item range compares the line's whole item number with strNo through
                        // CheckString.
                        if (SIString.CheckString(flowMd.item_no, strNo))
                        {
                            bIsMine = true;
                        }
                    }
                    else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                    {                      

                        bool bInClass = false;

                        // 类别
                        // len(item_clsno)=2
                        for (int j = 1; j <= flowMd.item_clsno.Length / 2; j++)
                        {
                            string str = flowMd.item_clsno.Substring(0, 2 * j);
                            if (listClass.Contains(str))
                            {
                                bInClass = true;
                            }
                        }

                        bool bExistBrands = false;
                        // The brand test repeats the one used for range B, here against the brands
                        // gathered for O and W.
                        if (RetailGlobal.OpenBrandOneLevel6bit == false)
                        {
                            // 品牌一级或品牌多级
                            // len(item_brand)=6
                            for (int j = 1; j <= flowMd.item_brand.Length / 2; j++)
                            {
                                string str = flowMd.item_brand.Substring(0, 2 * j);
                                if (listBrands.Contains(str))
                                {
                                    bExistBrands = true;
                                }
                            }
                            if (bExistBrands == false)
                            {
                                // len(item_brand)=7
                                if (flowMd.item_brand.Length % 2 > 0)
                                {

                                    for (int k = 1; k <= (flowMd.item_brand.Length / 2 + 1); k++)
                                    {
                                        string str = flowMd.item_brand.Substring(0, 2 * k - 1);
                                        if (listBrands.Contains(str))
                                        {
                                            bExistBrands = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (listBrands.Contains(flowMd.item_brand.ToUpper()))
                            {
                                bExistBrands = true;
                            }
                        }

                        // W needs both the class and the brand to match; O accepts either one.
                        if (planModel.range_flag == "W")
                        {
                            if (bInClass)
                            {
                                if (bExistBrands)
                                {
                                    bIsMine = true;
                                }
                            }
                        }
                        else if (planModel.range_flag == "O")
                        {
                            if (bInClass || bExistBrands)
                            {
                                bIsMine = true;
                            }
                        }
                    }

                    if (bIsMine == true)
                    {
                        // The position is recorded for every matching line, so after the loop
                        // iMarkI points at the last matching line in list order.
                        iMarkI = iCountF;

                        // The share is the discount times the line's fraction of the range amount.
                        // It is rounded to the number of decimals given by the second character of
                        // PosSaleAmtPointF, with halves going to even. For example, a discount of
                        // 60 and a line of 150 in a range of 350 give 25.71 at two decimals.
                        dMoneyResult = System.Math.Round(dDiscountFee * (flowMd.sale_money / dNum), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        // SetResultToSaleflowForTot receives the plan, the line and its rounded
                        // share.
                        SetResultToSaleflowForTot(planModel, flowMd, dMoneyResult);
                    }
                }
            }
            #endregion
            #region 非整单促销最后一行负责收尾
            // Rounding each share can leave the lines off by a remainder. This step recomputes the
            // last matching line from the totals so that the sum comes out exact.
            if (dDiscountFee > 0)
            {
                decimal dTotalFull = 0;
                int iTF = 0;
                foreach (t_rm_saleflow flowMd in listSaleFlow)
                {
                    iTF += 1;
                    // Only the line at position iMarkI is rewritten. When no line matched, iMarkI
                    // stays 0, no position equals it, and the method ends with true without
                    // changes.
                    if (iMarkI == iTF)
                    {
                        int i1 = 0;
                        // dTotalFull sums sale_money of every other line, including non-matching
                        // ones, as they stand after the shares were applied.
                        foreach (t_rm_saleflow flowMd1 in listSaleFlow)
                        {
                            i1 += 1;
                            if (iMarkI != i1)
                            {
                                dTotalFull += flowMd1.sale_money;
                            }
                        }

                        // The last matching line gets whatever makes all lines add up to the
                        // earlier total minus the full discount. With a total of 350, a discount
                        // of 60 and the other line now worth 124.29, it becomes 165.71.
                        flowMd.sale_money = System.Math.Round(dAllSaleMoney - dDiscountFee - dTotalFull, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        // The unit price is rederived from the new amount, using the decimals
                        // given by the second character of PosSalePrcPointF. A zero sale_qnty on
                        // this line would make the division throw.
                        flowMd.sale_price = System.Math.Round(flowMd.sale_money / flowMd.sale_qnty, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        // source_money is reset to the source price times the quantity, so it
                        // keeps the undiscounted value next to the new sale_money.
                        flowMd.source_money = System.Math.Round(flowMd.source_price * flowMd.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        t_rm_plan_master_extend extPlanModel = new t_rm_plan_master_extend();
                        extPlanModel.PlanModel = planModel;
                        // The record pairs the plan with the line's resulting unit price as
                        // has_spe_price.
                        extPlanModel.has_spe_price = System.Math.Round(flowMd.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        // A negative result from PlanExist on the line's ListPlan counts as not
                        // present, and only then is the record added to TotPlan. CurPlan is set in
                        // either case.
                        if (PlanExist(flowMd.ListPlan, extPlanModel) < 0)
                        {
                            flowMd.TotPlan.Add(extPlanModel);
                        }
                        flowMd.CurPlan = extPlanModel;

                        // The method returns right after the one adjusted line, so later lines are
                        // not scanned again.
                        return true;
                    }
                }
            }
            #endregion

            // Reached when no line matched, or when the discount is not positive and no line
            // passed the filters.
            return true;
        }

        /// <summary>
        ///整单联动合并，满减运算模块
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="allModel"></param>
        /// <param name="listCls"></param>
        /// <param name="listBrand"></param>
        /// <param name="listItem"></param>
        /// <param name="planModel"></param>
        /// <param name="specialExpression"></param>
        /// <returns></returns>
        public static bool ExecResultOfTOTForFA(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // keys is a copy of DicParm's key collection, used to collect item numbers for rule
            // FB.
            List<string> keys = new List<string>(planModel.DicParm.Keys);
            string strNo = string.Empty;
            ArrayList listClass = new ArrayList();
            ArrayList listBrands = new ArrayList();
            List<string> listItemNo = new List<string>();
            decimal dDiscountFee = 0;
            decimal dInitialFee = 0;
            // dAllMoney holds the pre-discount total of all lines, which the closing step needs.
            decimal dAllMoney = 0;
            // For O and W the classes and brands are collected up to the first missing index. The
            // tier comes from scanning T1, T2 and so on rather than from R1 alone, and the code
            // and R1 checks of the other ranges are not applied.
            if (planModel.range_flag == "O" || planModel.range_flag == "W")
            {
                int mark = 1;
                while (planModel.DicParm.ContainsKey("CLS" + mark.ToString()) == true)
                {
                    listClass.Add(planModel.DicParm["CLS" + mark.ToString()]);
                    mark++;
                }

                mark = 1;
                while (planModel.DicParm.ContainsKey("BRAND" + mark.ToString()) == true)
                {
                    listBrands.Add(planModel.DicParm["BRAND" + mark.ToString()].ToUpper());
                    mark++;
                }


                bool bIsAdd = true;
                int iCountIndex = 1;
                decimal  dMinMoney = 0;
                // The scan walks T1, T2 and so on until the first missing index, skipping any
                // value that is exactly "9999999". Each remaining value larger than the best so
                // far becomes dInitialFee, and the R of the same index becomes the discount, or 0
                // when that R is missing. For T1=100 with R1=10, T2=200 with R2=30 and T3=9999999,
                // the result is threshold 200 and discount 30, chosen before any sale line is
                // examined.
                while (bIsAdd)
                {
                    string strKey = "T" + iCountIndex.ToString();
                    if (planModel.DicParm.ContainsKey(strKey) == true)
                    {
                        if (planModel.DicParm[strKey] == "9999999")
                        {
                            // The index is advanced here, and continue bypasses the increment at
                            // the bottom, so each key is visited once.
                            iCountIndex += 1;
                            continue;
                        }
                        else
                        {
                            if (SIString.TryDec(planModel.DicParm[strKey]) > dMinMoney)
                            {
                               dMinMoney = SIString.TryDec(planModel.DicParm[strKey]);
                               dInitialFee = dMinMoney;
                               string paraKey = "R" + iCountIndex.ToString();
                               if (planModel.DicParm.ContainsKey(paraKey) == true)
                               {
                                 dDiscountFee = SIString.TryDec(planModel.DicParm[paraKey]);
                               }
                               else
                               {
                                dDiscountFee = 0;
                               }
                            }
                        }                     
                    }
                    else
                    {
                         bIsAdd = false;
                         break;
                    }
                    iCountIndex += 1;
                }
            }
            else
            {
                // Ranges other than O and W take the discount from R1 and, for B, C and I, a
                // single code. A missing or non-positive R1 returns false.
                if (planModel.DicParm.ContainsKey("R1") == true)
                {
                    dDiscountFee = SIString.TryDec(planModel.DicParm["R1"]);
                }

                if (dDiscountFee <= 0) return false;

                if (planModel.range_flag == "B")
                {
                    if (planModel.DicParm.ContainsKey("BRAND1") == true)
                    {
                        strNo = SIString.TryStr(planModel.DicParm["BRAND1"]).Trim();
                    }
                }
                else if (planModel.range_flag == "C")
                {
                    if (planModel.DicParm.ContainsKey("CLS1") == true)
                    {
                        strNo = SIString.TryStr(planModel.DicParm["CLS1"]).Trim();
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    // 促销形式1
                    if (planModel.DicParm.ContainsKey("ITEM1") == true)
                    {
                        // FA uses ITEM1 alone. FB collects the value of every key whose name
                        // contains "ITEM", in the order the keys were copied, and does so only
                        // when ITEM1 exists.
                        if (planModel.rule_no == "FA")
                        {
                            strNo = SIString.TryStr(planModel.DicParm["ITEM1"]).Trim();
                        }
                        else if (planModel.rule_no == "FB")
                        {
                            for (int i = 0; i < keys.Count; i++)
                            {
                                if (keys[i].Contains("ITEM"))
                                {
                                    listItemNo.Add(planModel.DicParm[keys[i]]);
                                }
                            }
                        }
                    }
                }

                // Ranges other than A need either a code or an item list to match lines against.
                if (planModel.range_flag != "A" && strNo == string.Empty && listItemNo.Count == 0)
                {
                    return false;
                }
            }


            // FA multiplies the discount by the number of full quantity thresholds. A quantity of
            // 7, a threshold of 3 and R1 of 5 give a count of 2 and a discount of 10.
            if (planModel.rule_no == "FA")
            {
                decimal dInitialQty = 0;
                int iCount = 0;

                // O and W use the threshold chosen by the T scan above; the other ranges use T1.
                if (planModel.range_flag == "O" || planModel.range_flag == "W")
                {
                    dInitialQty = dInitialFee;
                }
                else if (planModel.DicParm.ContainsKey("T1") == true)
                {
                    dInitialQty = SIString.TryDec(planModel.DicParm["T1"]);
                }

                // A missing or non-positive threshold returns false before any division by it.
                if (dInitialQty <= 0) return false;

                if (planModel.range_flag == "A")
                {
                    // Counts here use quantities, not amounts, and the cast truncates partial
                    // thresholds.
                    iCount = (int)(allModel.Qty / dInitialQty);
                }
                else if (planModel.range_flag == "B")
                {
                    GroupModel groupModel = listBrand.Find(o => o.GroupNo == strNo);
                    iCount = (int)(groupModel.Qty / dInitialQty);
                }
                else if (planModel.range_flag == "C")
                {
                    GroupModel groupModel = listCls.Find(o => o.GroupNo == strNo);
                    iCount = (int)(groupModel.Qty / dInitialQty);
                }
                else if (planModel.range_flag == "I")
                {
                    iCount = (int)(listItem.Qty / dInitialQty);
                }

                // Only a positive count scales the discount.
                if (iCount > 0)
                {
                    dDiscountFee = dDiscountFee * iCount;
                }
            }
            else if (planModel.rule_no == "FB")
            {
                /*分档联动*/
                decimal dInitialQty = 0;
                int iCount = 0;
                List<string> checkKey = new List<string>(planModel.DicParm.Keys);
                // FB on O and W reuses the tier chosen by the T scan.
                if (planModel.range_flag == "O" || planModel.range_flag == "W")
                {
                    dInitialQty = dInitialFee;
                }
                else
                {
                    // 增加促销优惠类型检查
                    if (planModel.DicParm.ContainsKey("T1") == true)
                    {
                        // iNum advances only when the current key contains "T" followed by iNum,
                        // so tiers are detected in the order the keys are enumerated. Each tier
                        // whose threshold listItem.Qty reaches replaces the previous choice along
                        // with its R value, and a missing R raises KeyNotFoundException. For a
                        // quantity of 5 with T1=2, R1=3, T2=5, R2=10 in that order, the choice
                        // ends at threshold 5 and discount 10.
                        int iNum = 1;
                        for (int i = 0; i < checkKey.Count; i++)
                        {
                            string sKeyT = "T" + iNum;
                            string sKeyR = "R" + iNum;
                            if (checkKey[i].Contains(sKeyT))
                            {
                                if (listItem.Qty >= SIString.TryDec(planModel.DicParm[sKeyT]))
                                {
                                    dInitialQty = SIString.TryDec(planModel.DicParm[sKeyT]);
                                    dDiscountFee = SIString.TryDec(planModel.DicParm[sKeyR]);
                                }
                                iNum++;
                            }
                        }
                    }
                }


                // If no tier is reached, the threshold stays 0 and the method returns false.
                if (dInitialQty <= 0)
                {
                    return false;
                }

                // Continuing the example, a quantity of 5 over a threshold of 5 gives a count of
                // 1, so the discount stays 10.
                if (planModel.range_flag == "I")
                {
                    iCount = (int)(listItem.Qty / dInitialQty);
                }
                else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                {
                    iCount = (int)(GetWOAmtQty(listSaleFlow, planModel) / dInitialQty);
                }

                if (iCount > 0)
                {
                    dDiscountFee = dDiscountFee * iCount;
                }
            }
            // dNum is the range's total quantity. FA and FB split the discount by quantity, so
            // this is the denominator of each line's share.
            decimal dNum = 0;

            if (planModel.range_flag == "A")
            {
                dNum = allModel.Qty;
            }
            else if (planModel.range_flag == "B")
            {
                GroupModel groupModel = listBrand.Find(o => o.GroupNo == strNo);
                dNum = groupModel.Qty;
            }
            else if (planModel.range_flag == "C")
            {
                GroupModel groupModel = listCls.Find(o => o.GroupNo == strNo);
                dNum = groupModel.Qty;
             }
            else if (planModel.range_flag == "I")
            {
                dNum = listItem.Qty;
            }
            else if (planModel.range_flag == "W" || planModel.range_flag == "O")
            {
                dNum = GetWOAmtQty(listSaleFlow, planModel);
            }

            #region 计算优惠
            decimal dMoneyResult = 0;
            int iCountF = 0;
            int iMarkI = 0;
            // The filters, special-price rule and line matching follow ExecResultOfAddForFU.
            // dAllMoney and iCountF still take every line, including those skipped.
            foreach (t_rm_saleflow flowMd in listSaleFlow)
            {
                dAllMoney += flowMd.sale_money;
                iCountF += 1;
                if (flowMd.sale_price != 0
                    && flowMd.Gift_type != "1"
                    && flowMd.sell_way != 'C'
                    && dNum != 0)
                {
                    if (RetailGlobal.IsSpePriceJoinFull == false
                        && flowMd.sale_price < flowMd.source_price)
                    {
                        continue;
                    }

                    // Any line that passes the filters while the discount is not positive ends the
                    // method with false.
                    if (dDiscountFee <= 0)
                    {
                        return false;
                    }


                    bool bIsMine = false;

                    if (planModel.range_flag == "A")
                    {
                        bIsMine = true;
                    }
                    else if (planModel.range_flag == "B")
                    {
                        //查询品牌
                        int i = 1;
                        // Range B gathers BRAND1, BRAND2 and so on, up to the first missing key,
                        // upper-cased, before testing the line.
                        string strKey = "BRAND" + i;
                        while (planModel.DicParm.ContainsKey(strKey) == true)
                        {
                            listBrands.Add(planModel.DicParm[strKey].ToUpper());
                            i++;
                            strKey = "BRAND" + i;
                        }

                        // 品牌一级或品牌多级
                        bool bExistBrands = false;
                        // With OpenBrandOneLevel6bit off, even-length brand prefixes are tested
                        // first, then odd-length ones for odd-length codes; with it on, only the
                        // whole upper-cased code is compared.
                        if (RetailGlobal.OpenBrandOneLevel6bit == false)
                        {
                            // len(item_brand)=6
                            for (int j = 1; j <= flowMd.item_brand.Length / 2; j++)
                            {
                                string str = flowMd.item_brand.Substring(0, 2 * j);
                                if (listBrands.Contains(str))
                                {
                                    bExistBrands = true;
                                }
                            }
                            if (bExistBrands == false)
                            {
                                // len(item_brand)=7
                                if (flowMd.item_brand.Length % 2 > 0)
                                {
                                    for (int k = 1; k <= (flowMd.item_brand.Length / 2 + 1); k++)
                                    {
                                        string str = flowMd.item_brand.Substring(0, 2 * k - 1);
                                        if (listBrands.Contains(str))
                                        {
                                            bExistBrands = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (listBrands.Contains(flowMd.item_brand.ToUpper()))
                            {
                                bExistBrands = true;
                            }
                        }

                        if (bExistBrands == true)
                        {
                            bIsMine = true;
                        }
                    }
                    else if (planModel.range_flag == "C")
                    {
                        // SubChar cuts the line's class number to the length of strNo, and
                        // CheckString compares the result with strNo.
                        if (SIString.CheckString(SIString.SubChar(flowMd.item_clsno, strNo.Length), strNo))
                        {
                            bIsMine = true;
                        }
                    }
                    else if (planModel.range_flag == "I")
                    {
                        if (planModel.rule_no == "FA")
                        {
                            if (SIString.CheckString(flowMd.item_no, strNo))
                            {
                                bIsMine = true;
                            }
                        }
                        else if (listItemNo.Contains(flowMd.item_no.Trim()))
                        {
                            bIsMine = true;
                        }
                    }
                    else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                    {

                        bool bInClass = false;

                        // 类别
                        // len(item_clsno)=2
                        for (int j = 1; j <= flowMd.item_clsno.Length / 2; j++)
                        {
                            string str = flowMd.item_clsno.Substring(0, 2 * j);
                            if (listClass.Contains(str))
                            {
                                bInClass = true;
                            }
                        }

                        bool bExistBrands = false;
                        // The brand test uses the same prefix rules as for range B, against the
                        // brands gathered for O and W.
                        if (RetailGlobal.OpenBrandOneLevel6bit == false)
                        {
                            // 品牌一级或品牌多级
                            // len(item_brand)=6
                            for (int j = 1; j <= flowMd.item_brand.Length / 2; j++)
                            {
                                string str = flowMd.item_brand.Substring(0, 2 * j);
                                if (listBrands.Contains(str))
                                {
                                    bExistBrands = true;
                                }
                            }
                            if (bExistBrands == false)
                            {
                                // len(item_brand)=7
                                if (flowMd.item_brand.Length % 2 > 0)
                                {

                                    for (int k = 1; k <= (flowMd.item_brand.Length / 2 + 1); k++)
                                    {
                                        string str = flowMd.item_brand.Substring(0, 2 * k - 1);
                                        if (listBrands.Contains(str))
                                        {
                                            bExistBrands = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (listBrands.Contains(flowMd.item_brand.ToUpper()))
                            {
                                bExistBrands = true;
                            }
                        }

                        // W needs both the class and the brand to match; O accepts either one.
                        if (planModel.range_flag == "W")
                        {
                            if (bInClass)
                            {
                                if (bExistBrands)
                                {
                                    bIsMine = true;
                                }
                            }
                        }
                        else if (planModel.range_flag == "O")
                        {
                            if (bInClass || bExistBrands)
                            {
                                bIsMine = true;
                            }
                        }
                    }

                    if (bIsMine == true)
                    {
                        // After the loop, iMarkI holds the position of the last matching line.
                        iMarkI = iCountF;

                        // The share is the discount times the line's fraction of the range
                        // quantity. A discount of 10 over lines of 2 and 3 units in a range of 5
                        // gives 4 and 6.
                        dMoneyResult = System.Math.Round(dDiscountFee * (flowMd.sale_qnty / dNum), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        SetResultToSaleflowForTot(planModel, flowMd, dMoneyResult);
                    }
                }
            }
            #endregion

            #region 非整单促销最后一行负责收尾
            // The last matching line absorbs the rounding remainder, so that all lines add up to
            // dAllMoney minus the full discount.
            if (dDiscountFee > 0)
            {
                decimal dTotalFull = 0;
                int iTF = 0;
                foreach (t_rm_saleflow flowMd in listSaleFlow)
                {
                    iTF += 1;
                    // When no line matched, iMarkI stays 0 and nothing is rewritten.
                    if (iMarkI == iTF)
                    {
                        int iJ = 0;
                        foreach (t_rm_saleflow flowMd1 in listSaleFlow)
                        {
                            iJ += 1;
                            if (iMarkI != iJ)
                            {
                                dTotalFull += flowMd1.sale_money;
                            }
                        }

                        // The new amount is the pre-discount total minus the discount minus every
                        // other line's current amount.
                        flowMd.sale_money = System.Math.Round(dAllMoney - dDiscountFee - dTotalFull, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        // The unit price and source_money are rederived with the price and amount
                        // decimals, as in ExecResultOfAddForFU.
                        flowMd.sale_price = System.Math.Round(flowMd.sale_money / flowMd.sale_qnty, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        flowMd.source_money = System.Math.Round(flowMd.source_price * flowMd.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        t_rm_plan_master_extend extPlanModel = new t_rm_plan_master_extend();
                        extPlanModel.PlanModel = planModel;
                        extPlanModel.has_spe_price = System.Math.Round(flowMd.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        // A negative PlanExist result on ListPlan adds the record to TotPlan;
                        // CurPlan is set either way.
                        if (PlanExist(flowMd.ListPlan, extPlanModel) < 0)
                        {
                            flowMd.TotPlan.Add(extPlanModel);
                        }
                        flowMd.CurPlan = extPlanModel;

                        // The method returns after the one adjusted line.
                        return true;
                    }
                }
            } 
            #endregion

            // Reached when no line matched, or when the discount is not positive and no line
            // passed the filters.
            return true;
        }
    }
}
