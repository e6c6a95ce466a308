/*
 * Decides whether a promotion plan's condition expression holds for the current sale, and applies
 * some plan results to the sale lines. JudgeConditionWOW parses the expression into terms and
 * compares totals from the sale, or from dicPram entries, against thresholds. It returns the
 * pass/fail verdict and passes back the last ADD, LIMIT or DOUBLE term and a multiple.
 * ExecResultOfAdd checks the plan header and hands the work to a rule-specific routine chosen by
 * rule_no. The two routines shown, for points and for a special price with a quantity limit,
 * reprice matching lines in place. They may also add to each line's plan list, split a line, or
 * change a member's point usage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.MODEL;
using System.Collections;
using EVMETOR.Common;
using System.Windows.Forms;
using System.Xml.Serialization;
using PubPromotionFunc;
using System.Collections.Concurrent;

namespace eShop5POS
{
    /// <summary>
    /// 促销活动帮助
    /// </summary>
    public static partial class PromotionHelper
    {
        #region 获取条件表达式

        /// <summary>
        /// 验证条件是否符合
        /// </summary>
        /// <param name="listSaleFlow">当前销售列表</param>
        /// <param name="allModel">修约类型</param>
        /// <param name="listCls">类别列表</param>
        /// <param name="listBrand">品牌列表</param>
        /// <param name="itemModel">商品信息</param>
        /// <param name="curSale">当前销售流水</param>
        /// <param name="expression">表达式</param>
        /// <param name="master">方案抬头</param>
        /// <param name="dicPram">参数列表</param>
        /// <param name="specialExpression">附带条件</param>
        /// <param name="times">倍等数</param>
        /// <returns>是否符合条件</returns>
        public static bool JudgeConditionWOW(List<t_rm_saleflow> listSaleFlow, GroupModel allModel,
            List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale,
            string expression, t_rm_plan_master master, Dictionary<string, string> dicPram,
            ref LogicalExpression specialExpression, ref decimal times)
        {
            // Both ref outputs are cleared first, so a caller never sees values left from an
            // earlier plan, even when the method returns early.
            specialExpression = null;
            times = 0;

            // An empty condition means the plan has no condition, so it always qualifies.
            if (string.IsNullOrEmpty(expression))
            {
                return true;
            }

            // Each parsed term has a Result, an optional ParmA, Operator and ParmB, a comparison
            // in LogicaFlag, and an IsAnd flag for how it joins the terms before it.
            List<LogicalExpression> listExpression = GetList(expression);

            // A non-empty expression that yields no terms is treated as not met.
            if (listExpression.Count == 0)
            {
                return false;
            }

            bool functionResult = true;

            // FalseCount counts failed OR terms since the last passing AND term, and totalCount
            // counts every term that reached the bookkeeping at the end of the loop. Together they
            // decide the final verdict.
            int FalseCount = 0;

            int totalCount = 0;

            decimal decParmA = 0;

            decimal decParmB = 0;

            decimal decResult = 0;

            // Terms are checked left to right with no precedence, and a failure is only acted on
            // when the next term starts.
            foreach (LogicalExpression li in listExpression)
            {
                decimal decParmOr = 0;
                // A failed AND term leaves functionResult false, so the loop stops here on the
                // next term. Failed OR terms reset it to true further down and do not stop the
                // loop.
                if (functionResult == false)
                {
                    return false;
                }

                #region 特殊条件处理
                // Marker terms are not tested and do not count toward totalCount. If several
                // appear, only the last one is kept in specialExpression.
                if (li.CommandName == "ADD" || li.CommandName == "LIMIT" || li.CommandName == "DOUBLE")
                {
                    specialExpression = li;
                }
                #endregion
                else if (li.Result != null)
                {
                    #region 跨类和跨品牌
                    // Cross-category and cross-brand conditions add up qualifying lines against
                    // the T thresholds, in place of ParmA.
                    if (li.Result.TypeNo == "WBCLS" || li.Result.TypeNo == "OBCLS")
                    {
                        // CLS1, CLS2 and so on, and BRAND1, BRAND2 and so on, are read in order
                        // until the first missing number. With CLS1, CLS2 and CLS4 present, only
                        // CLS1 and CLS2 are used.
                        ArrayList alCls = new ArrayList();

                        ArrayList alBrand = new ArrayList();

                        int i = 1;

                        string key;

                        while (true)
                        {
                            key = "CLS" + i.ToString();

                            if (!dicPram.ContainsKey(key))
                            {
                                break;
                            }

                            alCls.Add(dicPram[key]);

                            i++;
                        }

                        int j = 1;

                        string key1;

                        // Brand codes are stored in upper case, so a match needs the codes being
                        // compared to be upper case too.
                        while (true)
                        {
                            key1 = "BRAND" + j.ToString();

                            if (!dicPram.ContainsKey(key1))
                            {
                                break;
                            }

                            alBrand.Add(dicPram[key1].ToUpper());

                            j++;
                        }

                        //明确单品类和单品牌////////////////

                        if (curSale != null)
                        {
                            string cls = string.Empty;

                            // When TypeNo equals CodeNo, the current line's own category and brand
                            // are tested. Otherwise the code is looked up in dicPram under CodeNo.
                            if (li.Result.TypeNo == li.Result.CodeNo)
                            {
                                cls = curSale.item_clsno.Trim();
                            }
                            else
                            {
                                cls = dicPram[li.Result.CodeNo];
                            }

                            string brand = string.Empty;

                            if (li.Result.TypeNo == li.Result.CodeNo)
                            {
                                brand = curSale.item_brand.Trim();
                            }
                            else
                            {
                                brand = dicPram[li.Result.CodeNo];
                            }
                            bool ischeckCls = false;
                            bool ischeckBrand = false;

                            // Categories match by any even-length prefix, so a parent category
                            // covers its children. Category 010203 is tested as 01, then 0102,
                            // then 010203.
                            for (int m = 1; m <= cls.Length / 2; m++)
                            {
                                if (alCls.Contains(cls.Substring(0, 2 * m)))
                                {
                                    ischeckCls = true;
                                }
                            }

                            #region 配置了兼容参数，不作上下级关系处理
                            if (!RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                // Brands use the same even-length prefix test unless
                                // RetailGlobal.OpenBrandOneLevel6bit is set, in which case only an
                                // exact match counts.
                                for (int n = 1; n <= brand.Length / 2; n++)
                                {
                                    if (alBrand.Contains(brand.Substring(0, 2 * n)))
                                    {
                                        ischeckBrand = true;
                                    }
                                }

                                // Odd-length brands that miss the even prefixes are retried on odd
                                // prefixes. With length 5, u runs from 1 to 3, which tests lengths
                                // 1, 3 and 5.
                                if (!ischeckBrand && brand.Length % 2 > 0)
                                {
                                    for (int u = 1; u <= brand.Length / 2 + 1; u++)
                                    {
                                        if (alBrand.Contains(brand.Substring(0, 2 * u - 1)))
                                        {
                                            ischeckBrand = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (alBrand.Contains(brand))
                                {
                                    ischeckBrand = true;
                                }
                            }
                            #endregion

                            // If the current line is in neither the listed categories nor the
                            // listed brands, the term fails. The continue skips the bookkeeping
                            // below, and the next term, or the final check, returns false.
                            if (!ischeckCls && !ischeckBrand)
                            {
                                functionResult = false;
                                continue;
                            }
                        }

                        // Returned lines, zero-price lines and gift lines are never summed. Lines
                        // sold below their source price are summed only when
                        // RetailGlobal.IsSpePriceJoinFull is set.
                        foreach (t_rm_saleflow saleFlow in listSaleFlow)
                        {
                            //目前DM/DE/DF/W1等单品满折满减只计算正单
                            //赠品不算入，金额为0的不算入
                            if (saleFlow.sell_way != 'C' && saleFlow.sale_price != 0 && saleFlow.Gift_type != "1"
                                && (RetailGlobal.IsSpePriceJoinFull || saleFlow.sale_price >= saleFlow.source_price))
                            {
                                bool isAfterCls = false;
                                bool isAfterBrand = false;

                                for (int m = 1; m <= saleFlow.item_clsno.Length / 2; m++)
                                {
                                    if (alCls.Contains(saleFlow.item_clsno.Substring(0, 2 * m)))
                                    {
                                        isAfterCls = true;
                                    }
                                }

                                #region 配置了兼容参数，不作上下级关系处理
                                if (!RetailGlobal.OpenBrandOneLevel6bit)
                                {
                                    for (int n = 1; n <= saleFlow.item_brand.Length / 2; n++)
                                    {
                                        if (alBrand.Contains(saleFlow.item_brand.Substring(0, 2 * n)))
                                        {
                                            isAfterBrand = true;
                                        }
                                    }

                                    if (!isAfterBrand && saleFlow.item_brand.Length % 2 > 0)
                                    {
                                        for (int u = 1; u <= saleFlow.item_brand.Length / 2 + 1; u++)
                                        {
                                            if (alBrand.Contains(saleFlow.item_brand.Substring(0, 2 * u - 1)))
                                            {
                                                isAfterBrand = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (alBrand.Contains(saleFlow.item_brand))
                                    {
                                        isAfterBrand = true;
                                    }
                                }
                                #endregion

                                // For OBCLS a line counts if it matches a category or a brand.
                                if (li.Result.TypeNo == "OBCLS")
                                {
                                    if (isAfterCls || isAfterBrand)
                                    {
                                        if (li.Result.IsAmt)
                                        {
                                            if (RetailGlobal.IsPromotionBySource)
                                            {
                                                // With RetailGlobal.IsPromotionBySource set, amounts
                                                // are summed at source price rather than at the
                                                // actual selling price.
                                                decParmOr += saleFlow.source_money;
                                            }
                                            else
                                            {
                                                decParmOr += saleFlow.sale_money;
                                            }
                                        }
                                        else if (li.Result.IsQty)
                                        {
                                            decParmOr += saleFlow.sale_qnty;
                                        }
                                    }
                                }

                                // For WBCLS a line must match both a category and a brand to
                                // count.
                                if (li.Result.TypeNo == "WBCLS")
                                {
                                    if (isAfterCls)
                                    {
                                        if (isAfterBrand)
                                        {
                                            if (li.Result.IsAmt)
                                            {
                                                if (RetailGlobal.IsPromotionBySource)
                                                {
                                                    decParmOr += saleFlow.source_money;
                                                }
                                                else
                                                {
                                                    decParmOr += saleFlow.sale_money;
                                                }
                                            }
                                            else if (li.Result.IsQty)
                                            {
                                                decParmOr += saleFlow.sale_qnty;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        bool flagT = true;

                        // FI plans test only the even thresholds T2, T4, T6 and so on. Other rules
                        // test T1, T2, T3 and so on. In both cases the loop stops at the first
                        // threshold number that is missing.
                        int iTNo = 1;

                        if (master.rule_no == "FI")
                        {
                            iTNo = 2;
                        }

                        // The term passes if any threshold tier passes, so the flag starts false
                        // and only a passing tier sets it.
                        functionResult = false;
                        while (flagT)
                        {
                            string keyT = "T" + iTNo.ToString();
                            if (dicPram.ContainsKey(keyT))
                            {
                                decParmA = SIString.TryDec(dicPram[keyT]);
                            }
                            else
                            {
                                decParmA = 0;
                                flagT = false;
                                break;
                            }

                            // decParmB is read from the term's second operand, such as R1. With
                            // no operator it is 0.
                            decParmB = GetParamData(li.ParmB, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                            // This branch never sets times, so for these terms the multiple keeps
                            // whatever an earlier term gave, or 0.
                            decResult = GetResult(li.Operator, decParmA, decParmB);

                            bool iswow = false;
                            switch (li.LogicaFlag)
                            {
                                case ">":

                                    if (decParmOr > decResult)
                                    {
                                        iswow = true;
                                    }
                                    else
                                    {
                                        iswow = false;
                                    }

                                    break;
                                case ">=":
                                    iswow = decParmOr >= decResult;
                                    break;
                                case "=":
                                    iswow = decParmOr == decResult;
                                    break;
                                case "<":
                                    iswow = decParmOr < decResult;
                                    break;
                                case "<=":
                                    iswow = decParmOr <= decResult;
                                    break;
                                default:
                                    iswow = false;
                                    break;
                            }

                            // A tier that fails has its dicPram value overwritten rather than
                            // removed, so a later reader of the caller's dictionary sees it
                            // changed. Example: if the tiers give results 100 and 200, the sum is
                            // 150 and the flag is >=, tier one passes, tier two is overwritten,
                            // and the term holds.
                            if (iswow)
                            {
                                functionResult = true;
                            }
                            else if (master.rule_no == "FI")
                            {
                                // Because FI thresholds start at 2 and step by 2, this test is
                                // true on every FI tier.
                                if (iTNo % 2 == 0)
                                {
                                    dicPram[keyT] = "9999999";
                                    //赋给了数据，后面还会再用到dictPram，所以不能删除，赋给一个大值
                                }
                            }
                            else
                            {
                                dicPram[keyT] = "9999999";
                            }
                            if (master.rule_no == "FI")
                            {
                                iTNo += 2;
                            }
                            else
                            {
                                iTNo++;
                            }
                        }
                    }
                    #endregion
                    else
                    {
                        // For any other Result type, the measured value and both operands come
                        // from GetParamData, which works from the sale list, the group models and
                        // dicPram.
                        decParmOr = GetParamData(li.Result, dicPram, allModel, listCls, listBrand, itemModel, curSale);

                        // A term with no operands is skipped without any bookkeeping and leaves
                        // functionResult as it was.
                        if (li.ParmA == null && li.ParmB == null)
                        {
                            continue;
                        }

                        if (li.ParmA != null)
                        {
                            decParmA = GetParamData(li.ParmA, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                        }
                        else
                        {
                            decParmA = 0;
                        }

                        if (li.ParmB != null)
                        {
                            decParmB = GetParamData(li.ParmB, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                        }
                        else
                        {
                            decParmB = 0;
                        }

                        decResult = GetResult(li.Operator, decParmA, decParmB);

                        // times is decimal division, not rounded down. A measured 250 against a
                        // result of 100 gives 2.5. Each such term overwrites it, so the last one
                        // wins, and a zero result leaves it unchanged.
                        if (decResult != 0)
                        {
                            times = decParmOr / decResult;
                        }

                        // An unknown comparison flag makes the term fail.
                        switch (li.LogicaFlag)
                        {
                            case ">":
                                if (decParmOr > decResult)
                                {
                                    functionResult = true;
                                }
                                else
                                {
                                    functionResult = false;
                                }

                                break;
                            case ">=":

                                if (decParmOr >= decResult)
                                {
                                    functionResult = true;
                                }
                                else
                                {
                                    functionResult = false;
                                }

                                break;
                            case "=":

                                if (decParmOr == decResult)
                                {
                                    functionResult = true;
                                }
                                else
                                {
                                    functionResult = false;
                                }

                                break;
                            case "<":

                                if (decParmOr < decResult)
                                {
                                    functionResult = true;
                                }
                                else
                                {
                                    functionResult = false;
                                }

                                break;
                            case "<=":

                                if (decParmOr <= decResult)
                                {
                                    functionResult = true;
                                }
                                else
                                {
                                    functionResult = false;
                                }

                                break;
                            default:
                                functionResult = false;
                                break;
                        }
                    }

                    // A failed OR term is counted and then forgiven, so the loop goes on. It only
                    // matters if every counted term fails this way.
                    if (li.IsAnd == false)
                    {
                        if (functionResult == false)
                        {
                            FalseCount++;

                            functionResult = true;
                        }
                    }

                    // A passing AND term clears the OR-failure count, so OR failures before it can
                    // no longer make the whole expression fail.
                    if (li.IsAnd)
                    {
                        if (functionResult)
                        {
                            FalseCount = 0;
                        }
                    }

                    totalCount++;
                }
            }

            // Example: two OR terms that both fail give FalseCount 2 of totalCount 2, and the
            // method returns false. If one of them passes, FalseCount is 1 of 2, and
            // functionResult, which is true, is returned.
            if (totalCount == FalseCount && totalCount != 0)//fix bug 65579
            {
                return false;
            }
            else
            {
                return functionResult;
            }

        }

        #endregion

        #region 执行结果状态

        /// <summary>
        /// 执行加价购或限价购
        /// </summary>
        /// <param name="listSaleFlow">当前销售列表</param>
        /// <param name="allModel">修约类型</param>
        /// <param name="listCls">类别列表</param>
        /// <param name="listBrand">品牌列表</param>
        /// <param name="itemModel">商品信息</param>
        /// <param name="curSale">当前销售流水</param>
        /// <param name="planModel">方案抬头</param>
        /// <param name="specialExpression">附带条件</param>
        /// <returns>是否需要从头跑活动</returns>
        public static bool ExecResultOfAdd(List<t_rm_saleflow> listSaleFlow, GroupModel allModel,
            List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale,
            t_rm_plan_master planModel, LogicalExpression specialExpression, List<t_rm_saleflow> alllistSaleFlow,
            t_rm_vip_info vipInfo = null, List<t_rm_vip_cls_discount> vipTypeClsDiscount = null)
        {
            // A missing plan, empty result rule or missing parameter dictionary means there is
            // nothing to apply, so false is returned without touching any line.
            if (planModel == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(planModel.rule_result))
            {
                return false;
            }

            if (planModel.DicParm == null)
            {
                return false;
            }

            // Only the rules listed here are handled, and any other rule_no returns false. The
            // routines take different arguments: only PS gets the full sale list, and the member
            // arguments go to DD, DQ, MQ, MD, DM, DE and DF.
            switch (planModel.rule_no)
            {
                case "PS": return ExecResultOfAddForPS(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression, alllistSaleFlow);
                case "PE": return ExecResultOfAddForPE(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression);
                case "PQ":
                    return ExecResultOfAddForPQ(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression);
                case "DD":
                    return ExecResultOfAddForDD(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression, vipInfo, vipTypeClsDiscount);
                case "DQ":
                    return ExecResultOfAddForDQ(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression, vipInfo, vipTypeClsDiscount);
                case "MQ":
                    return ExecResultOfAddForMQ(listSaleFlow, curSale, planModel, vipInfo, vipTypeClsDiscount);
                case "MD":
                    return ExecResultOfAddForMD(listSaleFlow, curSale, planModel, vipInfo, vipTypeClsDiscount);
                case "DM":
                    return ExecResultOfAddForDM(listSaleFlow, curSale, planModel, vipInfo, vipTypeClsDiscount);
                // DE and DF share one routine.
                case "DE":
                case "DF":
                    return ExecResultOfAddForDE(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression, vipInfo, vipTypeClsDiscount);
                default:
                    return false;    
            }
        }

        /// <summary>
        /// 处理会员积分结果
        /// </summary>
        /// <param name="listSaleFlow">销售流水表</param>
        /// <param name="curSale">当前流水</param>
        /// <param name="planModel">方案抬头</param>
        /// <param name="vipInfo">会员信息</param>
        /// <returns>不管结果状态都算执行成功</returns>
        public static bool ExecResultOfAddForPV(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSale,
            t_rm_plan_master planModel, t_rm_vip_info vipInfo)
        {
            if (planModel.range_flag != "I")
            {
                return false;
            }

            decimal decSpePrice = 0;

            decimal decT = 0;
            decimal decNum_1 = 0;
            string strItemNo = curSale.item_no;

            decNum_1 = 999999;

            if (planModel.DicParm.ContainsKey("R1"))
            {
                decSpePrice = SIString.TryDec(planModel.DicParm["R1"]);
            }
            else
            {
                decSpePrice = 0;
            }

            // R1 is the price charged when points are used, and T1 is the points taken per unit.
            // If either is missing or zero, nothing is applied.
            if (decSpePrice == 0)
            {
                return false;
            }

            if (planModel.DicParm.ContainsKey("T1"))
            {
                decT = SIString.TryDec(planModel.DicParm["T1"]);
            }
            else
            {
                decT = 0;
            }

            if (decT == 0)
            {
                return false;
            }

            // The member's remaining points are copied to a local balance and spent only in
            // memory. vipInfo.remain_num itself is not reduced here.
            decimal decCurPoint = 0;
            decCurPoint = vipInfo.remain_num;

            // accCurKj is reset so that, after this run, it holds only the points used by this
            // pass.
            vipInfo.accCurKj = 0;

            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                t_rm_saleflow item = listSaleFlow[i];

                // Any line without a card id stops the run with false. Lines before it keep any
                // repricing already done.
                if (string.IsNullOrEmpty(item.card_id))
                {
                    return false;
                }

                // The balance is checked before every line, matching or not. Once it falls below
                // T1, the method returns false, but lines already repriced stay repriced.
                if (SIString.TryDec(decCurPoint) <= 0 || decT > SIString.TryDec(decCurPoint))
                {
                    return false;
                }
                

                // Lines qualify only if they have a nonzero price, are not gifts, were not scanned
                // from an amount barcode and match the current item through SIString.CheckString.
                if (item.sale_price != 0 && item.Gift_type != "1" && item.BarcodeType != EnumBarcodeType.Amt && SIString.CheckString(item.item_no, strItemNo))
                {
                    t_rm_plan_master_extend model = new t_rm_plan_master_extend();

                    model.PlanModel = planModel;
                    model.has_spe_price = decSpePrice;
                    // The plan is added to the line's list of applicable plans only if PlanExist
                    // reports it absent, so repeated runs do not add it twice.
                    if (PlanExist(item.ListPlan, model) < 0)
                    {
                        item.ListPlan.Add(model);
                    }
                    // Lines already at or below the points price, or flagged pc, are left
                    // unchanged and spend no points.
                    if (item.sale_price >= model.has_spe_price && item.spec_flag != "pc")
                    {
                        // Points are deducted only when the balance covers the line. Example: 100
                        // points, T1 10 and quantity 3 leave 70. If the result would go negative,
                        // the line is not repriced and the balance is kept for the next line.
                        if (!(decCurPoint - decT * item.sale_qnty < 0))
                        {
                            decCurPoint = decCurPoint - decT * item.sale_qnty;
                            decNum_1 = decNum_1 - item.sale_qnty;
                            item.spec_flag = string.Empty;
                            // The number of decimal places comes from the second character of
                            // RetailGlobal.PosSaleAmtPointF, so a setting whose second character
                            // is 2 rounds to two places.
                            item.sale_price = Math.Round(model.has_spe_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            item.sale_money = Math.Round(item.sale_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            item.source_money = Math.Round(item.source_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            // vip_acc records the points spent on this line, and the same amount
                            // is added to the member's running total for the pass.
                            item.vip_acc = SIString.TryDec(decT * item.sale_qnty);
                            item.CurPlan = model;
                            item.giftcert_no = "";

                            vipInfo.accCurKj = SIString.TryDec(vipInfo.accCurKj + item.vip_acc);
                        }
                    }              
                }
            }
            return true;

        }

        /// <summary>
        /// 执行满减单品
        /// </summary>
        /// <param name="listSaleFlow">当前销售列表</param>
        /// <param name="allModel">修约类型</param>
        /// <param name="listCls">类别列表</param>
        /// <param name="listBrand">品牌列表</param>
        /// <param name="itemModel">商品信息</param>
        /// <param name="curSale">当前销售流水</param>
        /// <param name="planModel">方案抬头</param>
        /// <param name="specialExpression">附带条件</param>
        /// <returns>不管结果状态都算执行成功</returns>
        public static bool ExecResultOfAddForPS(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, t_rm_plan_master planModel, LogicalExpression specialExpression, List<t_rm_saleflow> alllistSaleFlow)
        {
            // Applies the special price R1 to lines matching the current item, for at most T2
            // units in total. A line that crosses the limit is split, and the excess goes into a
            // new line.
            if (planModel.range_flag != "I")
            {
                return false;
            }

            decimal decSpePrice = 0;

            decimal decT = 0;

            string strItemNo = curSale.item_no;

            // ChkFlag records that no limit was set. It is used only by the log check at the end.
            bool ChkFlag = false;

            //特价限购设置等于零就表示无限购数量
            if (planModel.DicParm.ContainsKey("T2"))
            {
                decT = SIString.TryDec(planModel.DicParm["T2"]);
            }
            else
            {
                decT = 0;
            }

            if (planModel.DicParm.ContainsKey("R1"))
            {
                decSpePrice = SIString.TryDec(planModel.DicParm["R1"]);
            }
            else
            {
                decSpePrice = 0;
            }

            // Without a special price in R1 there is nothing to apply, and no line is changed.
            if (decSpePrice == 0)
            {
                return false;
            }

            if (decT == 0)
            {
                decT = 999999;
                ChkFlag = true;//未设置限购数量时按999999处理
            }

            // Count is read on every pass, so lines appended by a split below are also visited
            // later in this same loop.
            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                bool isProm = false;
                t_rm_saleflow item = listSaleFlow[i];

                // Only lines with a nonzero price that are not gifts, were not scanned from an
                // amount barcode and match the current item are considered.
                if (item.sale_price != 0 && item.Gift_type != "1" && item.BarcodeType != EnumBarcodeType.Amt && SIString.CheckString(item.item_no, strItemNo))
                {
                    t_rm_plan_master_extend model = new t_rm_plan_master_extend();

                    model.PlanModel = planModel;


                    // When other_para is 1, only barcodes listed in BarDcm get the special price.
                    // Other barcodes get their own selling price as the plan price, so they gain
                    // nothing.
                    if (planModel.rule_no == "PS" && planModel.other_para == "1")//如果是限定商品需要区分限定的条码和未限定的条码
                    {
                        foreach (var barcodeitem in planModel.BarDcm)
                        {
                            if (item.item_no == barcodeitem.item_no && item.item_barcode == barcodeitem.BarCode)
                            {
                                isProm = true;
                                model.has_spe_price = decSpePrice;
                                break;
                            }
                            else
                            {
                                model.has_spe_price = item.sale_price;
                            }
                        }
                    }
                    else
                    {
                        model.has_spe_price = decSpePrice;
                    }


                    // The plan is recorded as applicable to the line even when the line is not
                    // repriced.
                    if (PlanExist(item.ListPlan, model) < 0)
                    {
                        item.ListPlan.Add(model);
                    }

                    // Lines already at or below the plan price are handled here. Those with no
                    // current plan are skipped entirely.
                    if (item.sale_price <= model.has_spe_price)
                    {
                        if (item.CurPlan == null)
                        {
                            continue;
                        }

                        // Lines already under this rule use up the limit instead of being repriced
                        // again. A line larger than the remaining limit takes the limit below zero
                        // and is skipped, so later lines find no quota left.
                        if (item.CurPlan.PlanModel.rule_no == planModel.rule_no && decT > 0)
                        {
                            if (item.sale_qnty <= decT)
                            {
                                if (planModel.rule_no == "PS" && planModel.other_para == "1" && isProm)
                                {
                                    decT -= item.sale_qnty;
                                    continue;
                                }
                            }
                            else
                            {
                                decT -= item.sale_qnty;
                                continue;
                            }
                        }
                    }

                    // Lines flagged pc are never repriced or split by this rule.
                    if (item.spec_flag != "pc")
                    {
                        if (decT > 0)
                        {
                            if (item.sale_qnty <= decT)
                            {
                                // In restricted mode, only listed barcodes use up the limit, so
                                // unlisted barcodes of the same item do not reduce it.
                                if (planModel.rule_no == "PS" && planModel.other_para == "1")//如果是限定商品需要区分限定的条码和未限定的条码
                                {
                                    if (isProm) decT -= item.sale_qnty;
                                }
                                else
                                {
                                    decT -= item.sale_qnty;
                                }
                            }
                            else
                            {
                                // Lines with the Code barcode type are never split. A line like
                                // this that is over the limit is skipped and left as it is.
                                if (item.BarcodeType == EnumBarcodeType.Code)
                                {
                                    continue;
                                }

                                if (item.CurPlan == null)
                                {
                                    RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, item, true);
                                }
                                // The split works like this. The excess quantity goes into a
                                // cloned line, the original line keeps exactly the remaining
                                // limit, and the limit then drops to zero.
                                t_rm_saleflow saleCopy = item.Clone() as t_rm_saleflow;
                                // The new flow id is one more than the highest in both the full
                                // and the current sale list. With a highest id of 7, the copy gets
                                // 8.
                                int maxFlowNo = 0;
                                foreach (t_rm_saleflow listitem in alllistSaleFlow)
                                {
                                    if (maxFlowNo < listitem.flow_id)
                                    {
                                        maxFlowNo = listitem.flow_id;
                                    }
                                }
                                foreach (t_rm_saleflow listitem in listSaleFlow)
                                {
                                    if (maxFlowNo < listitem.flow_id)
                                    {
                                        maxFlowNo = listitem.flow_id;
                                    }
                                }

                                saleCopy.flow_id = maxFlowNo + 1;
                                // Example: a quantity of 5 with a limit of 2 leaves 2 units on the
                                // original line and puts 3 on the copy.
                                saleCopy.sale_qnty = item.sale_qnty - decT;
                                saleCopy.sale_money = Math.Round(saleCopy.sale_qnty * saleCopy.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                saleCopy.source_money = Math.Round(saleCopy.source_price * saleCopy.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                // The copy is appended after the loop's current end, so the next
                                // original line is still visited in this pass.
                                saleCopy.BarcodeQty = saleCopy.sale_qnty;
                                listSaleFlow.Insert(listSaleFlow.Count, saleCopy);

                                if (saleCopy.CurPlan == null || saleCopy.CurPlan.has_spe_price != model.has_spe_price)
                                {
                                    saleCopy.CurPlan = model;
                                }

                                // RollBackLast is run on the copy, and its money fields are then
                                // worked out again from whatever price RollBackLast leaves.
                                RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, saleCopy, true);

                                saleCopy.spec_flag = string.Empty;

                                saleCopy.source_money = Math.Round(saleCopy.source_price * saleCopy.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                                saleCopy.sale_money = Math.Round(saleCopy.sale_price * saleCopy.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                                // pref_amt is the discount on the copy at its final price, which
                                // is source price minus selling price, times quantity.
                                saleCopy.pref_amt = Math.Round((saleCopy.source_price - saleCopy.sale_price) * saleCopy.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));//应让商品在作正数时，优惠金额的计算正确  增加优惠金额计算功能2017-06-05

                                item.sale_qnty = decT;

                                item.BarcodeQty = item.sale_qnty;

                                // With the limit now zero, every later matching line, including
                                // the appended copy, takes the no-quota branch below.
                                decT = 0;
                            }
                            // Only lines priced above the plan price are lowered to it. A line
                            // already cheaper keeps its price, but the plan is attached and the
                            // line is rolled back.
                            if (item.sale_price >= model.has_spe_price)
                            {
                                item.spec_flag = string.Empty;
                                item.sale_price = Math.Round(model.has_spe_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                item.sale_money = Math.Round(item.sale_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                item.source_money = Math.Round(item.source_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                item.CurPlan = model;
                                item.giftcert_no = "";

                            }
                            else
                            {
                                if (item.CurPlan.has_spe_price != model.has_spe_price)
                                {
                                    item.CurPlan = model;
                                }

                                RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, item, true);
                            }
                        }
                        else
                        {
                            if (PlanExist(item.ListPlan, model) < 0)
                            {

                                item.ListPlan.Add(model);

                            }
                            // Once the limit is used up, a line with no current plan goes back to
                            // its source price. A line with a plan is rolled back after this plan
                            // is attached.
                            if (item.CurPlan == null)
                            {
                                //检查cur_plan_no,用source_price替代修改后的sale_price
                                item.sale_price = Math.Round(item.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            }
                            else
                            {
                                if (item.CurPlan.has_spe_price != model.has_spe_price)
                                {
                                    item.CurPlan = model;
                                }

                                RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, item, true);
                            }
                        }
                    }
                }
            }
            string message;
            // When no limit was set, a log entry is written if the line before last is the current
            // item and the last line still sells at its source price. The entry records the limit,
            // the item and both prices.
            if (ChkFlag && listSaleFlow.Count >= 2 && strItemNo == listSaleFlow[listSaleFlow.Count - 2].item_no
            && listSaleFlow[listSaleFlow.Count - 1].sale_price == listSaleFlow[listSaleFlow.Count - 1].source_price)
            {
                message = "perlimitQty:" + decT.ToString() + ";item:" + strItemNo
                + ";sale_price:" + listSaleFlow[listSaleFlow.Count - 1].sale_price
                + ";source_price:" + listSaleFlow[listSaleFlow.Count - 1].source_price;

                Gfunc.WriteErrorLog(message);


            }
            // True is returned once the lines have been processed, whatever was changed.
            return true;

        }
        #endregion
    }
}
