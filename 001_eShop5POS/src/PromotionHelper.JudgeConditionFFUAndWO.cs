/*
 * Decides whether a cart passes a promotion condition and returns extra results to the caller. The
 * condition string is parsed by GetList into LogicalExpression entries, and the cart is first
 * gated on having enough of at least one required item. Each entry is then evaluated in order
 * against the sale lines. Class/brand entries build a subtotal and test it against the tiered
 * thresholds T1, T2 and so on in dicPram. Other entries get both sides from GetParamData and
 * compare them. Results combine through AND/OR counters, and failed tiers are overwritten in the
 * shared dicPram. JudgeConditionWO and JudgeConditionFMWO only forward their arguments to the WOW
 * and FMWOW variants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public static partial class PromotionHelper
    {
        //计算字符串表达式中 某些类的总容  FFU TimePlan NormalPlan
        public static bool JudgeConditionFFU(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, string expression, t_rm_plan_master master, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression, ref decimal times)
        {
            // Both ref outputs are cleared first, so a caller sees null and 0 on every early
            // return. specialExpression is only set again when an ADD, LIMIT or DOUBLE entry is
            // met. times is only set again by a generic comparison whose threshold is non-zero.
            specialExpression = null;
            times = 0;
            //空表达式 默认成功
            if (string.IsNullOrEmpty(expression))
                return true;
            // The condition text is parsed into an ordered list, and the loop below walks it front
            // to back. An empty string has already passed above, but a non-empty string that
            // yields no entries fails the whole condition.
            List<LogicalExpression> listExp = GetList(expression);
            if (listExp.Count == 0)
                return false;
            // logicalR holds the running result. It starts true so the first entry is evaluated,
            // and a false value stops the main loop at the start of the next entry.
            bool logicalR = true;
            // falseTimes counts OR entries that failed since the last passing AND entry. sureTimes
            // counts every entry that reached the bookkeeping step. Their equality at the end
            // means every counted entry was a failed OR.
            int falseTimes = 0;
            int sureTimes = 0;
            // comparison is only assigned in the generic branch. Every tier test in the class,
            // brand and item branches passes whatever value it last held: 0 if no generic entry
            // ran before, otherwise the previous entry's right-hand value.
            decimal comparison = 0; 
            decimal result = 0;
            decimal source = 0;
            decimal matchItem = 0;

            #region 序号

            bool itemNo = false;
            // Maps each required item number to its required quantity. It is built from pairs of
            // keys in dicPram: a key containing "MITEM" holds the item number, and "NIT" plus a
            // running index holds the count.
            Dictionary<string, int> dicItemNo = new Dictionary<string, int>();
            int indexItemNo = 1;
            // The n-th key containing "MITEM" met while enumerating dicPram is paired with key
            // "NIT" + n, so the pairing follows the dictionary's enumeration order. int.Parse
            // throws if that NIT entry is missing or not an integer. Add throws if two MITEM keys
            // name the same item.
            foreach (string item in dicPram.Keys)
            {
                if (item.Contains("MITEM"))
                {
                    dicItemNo.Add(dicPram[item], int.Parse(dicPram["NIT" + indexItemNo.ToString()]));
                    indexItemNo++;
                }
            }


            // matchItem restarts at zero for each required item. Each matching sale line adds its
            // quantity. For example, with a required count of 2, two separate lines of the item
            // pass, and so does one line with quantity 5.
            foreach (string item in dicItemNo.Keys)
            {
                matchItem = 0;
                foreach (t_rm_saleflow sale in listSaleFlow)
                {
                    if (sale.item_no == item)
                    {
                        matchItem += sale.sale_qnty;
                        if (matchItem >= dicItemNo[item])
                        {
                            itemNo = true;
                            break;
                        }
                    }
                }
                // The search stops at the first required item whose quantity is reached, so one
                // satisfied item is enough. Items later in the map are not examined.
                if (itemNo)
                {
                    break;
                }
            }
            // With no MITEM keys at all, the map is empty, itemNo stays false, and the condition
            // fails here whatever the expression says.
            if (!itemNo)
                return false;

            // The ref outputs are cleared a second time. The empty-expression check cannot pass at
            // this point, because an empty expression already returned true at the top.
            specialExpression = null;
            times = 0;
            if (string.IsNullOrEmpty(expression))
                return true;
            #endregion
            // displayTemp is the left-hand total of the current entry. It is reset for every
            // entry, so no subtotal carries over from one entry to the next.
            decimal displayTemp = 0;
            //显示中分辨两个阶段前后是否有变化，有变化则forbreak 反之不变
            foreach (LogicalExpression leTemp in listExp)
            {
                displayTemp = 0;
                // An entry that failed, whether it was an AND, an entry rejected by the
                // current-sale check, or a class/brand entry that met no tier, ends evaluation
                // here. The result then goes straight to the final check.
                if (!logicalR)
                    break;
                // Command entries are not evaluated and not counted in sureTimes. Only the last
                // such entry in the list stays in specialExpression for the caller.
                if (leTemp.CommandName == "ADD" || leTemp.CommandName == "LIMIT" || leTemp.CommandName == "DOUBLE")
                {
                    specialExpression = leTemp;

                }
                else
                {
                    // An entry with a null Result is skipped silently. It changes no counter and
                    // does not affect logicalR.
                    if (leTemp.Result != null)
                    {
                        // OBCLS and WBCLS both total sale lines by class and brand membership.
                        // OBCLS accepts a line in the class list or the brand list. WBCLS requires
                        // the line to be in both.
                        if (leTemp.Result.TypeNo == "WBCLS" || leTemp.Result.TypeNo == "OBCLS")
                        {
                            // The class list is read from keys CLS1, CLS2 and so on, stopping at
                            // the first missing index. A gap such as CLS1 and CLS3 without CLS2
                            // therefore loads only CLS1.
                            ArrayList arrayCls = new ArrayList();
                            ArrayList arrayBrand = new ArrayList();
                            int indexCls = 1;
                            while (true)
                            {
                                string curKey = "CLS" + indexCls.ToString();
                                if (!dicPram.ContainsKey(curKey))
                                {
                                    break;
                                }
                                arrayCls.Add(dicPram[curKey]);
                                indexCls++;
                            }
                            int indexBrand = 1;
                            while (true)
                            {
                                string curKey = "BRAND" + indexBrand.ToString();
                                if (!dicPram.ContainsKey(curKey))
                                {
                                    break;
                                }
                                // Brand codes are stored upper-case. ArrayList.Contains uses
                                // string equality, so sale brands are matched case-sensitively
                                // against these upper-case values.
                                arrayBrand.Add(dicPram[curKey].ToUpper());
                                indexBrand++;
                            }
                            // When a current sale is given, the entry is rejected outright unless
                            // that sale (or the code named by the entry) falls in the class or
                            // brand lists. With no current sale, the check is skipped and only the
                            // subtotal decides.
                            if (curSale != null)
                            {

                                #region 判断当前商品是不是在条件集合内
                                //判断当前商品是不是在条件集合内
                                string curCls = string.Empty;
                                // When TypeNo equals CodeNo, the trimmed class and brand of the
                                // current sale are tested. Otherwise the single value stored in
                                // dicPram under CodeNo is tested as both class and brand. A
                                // missing key throws KeyNotFoundException.
                                if (leTemp.Result.TypeNo == leTemp.Result.CodeNo)
                                {
                                    curCls = curSale.item_clsno.Trim();
                                }
                                else
                                {
                                    curCls = dicPram[leTemp.Result.CodeNo];
                                }
                                string curBrand = string.Empty;
                                if (leTemp.Result.TypeNo == leTemp.Result.CodeNo)
                                {
                                    curBrand = curSale.item_brand.Trim();
                                }
                                else
                                {
                                    curBrand = dicPram[leTemp.Result.CodeNo];
                                }
                                bool isInCls = false;
                                bool isInBrand = false;

                                // A class matches if any of its even-length prefixes is listed.
                                // For "010203" the prefixes "01", "0102" and "010203" are tried,
                                // so listing a parent class covers its children. An odd trailing
                                // character is never tried: "01020" tests only "01" and "0102".
                                for (int i = 1; i <= curCls.Length / 2; i++)
                                {
                                    if (arrayCls.Contains(curCls.Substring(0, 2 * i)))
                                    {
                                        isInCls = true;
                                    }
                                }
                                // With the global flag off, brands use the same even-prefix rule
                                // as classes, plus an odd-prefix fallback. With the flag on, only
                                // an exact whole-code match counts.
                                if (!RetailGlobal.OpenBrandOneLevel6bit)
                                {
                                    for (int i = 1; i <= curBrand.Length / 2; i++)
                                    {
                                        if (arrayBrand.Contains(curBrand.Substring(0, 2 * i)))
                                        {
                                            isInBrand = true;
                                        }
                                    }
                                    //六位品牌条码时FFU和FMWO中取2位（取与品牌条码长度匹配的），一位条码时FFU和FMWO中判断8位、6位、4位、2位、1位.
                                    if (!isInBrand && curBrand.Length % 2 > 0)
                                    {
                                        // The fallback runs only for odd-length brands with no
                                        // even-prefix hit, and it tries prefixes of length 1, 3, 5
                                        // and so on. For "ABCDE" it tests "A", "ABC" and "ABCDE",
                                        // so the full code is included.
                                        for (int i = 1; i <= curBrand.Length / 2 + 1; i++)
                                        {
                                            if (arrayBrand.Contains(curBrand.Substring(0, 2 * i - 1)))
                                            {
                                                isInBrand = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // In whole-code mode the brand is compared as it stands. No
                                    // prefix of it is considered.
                                    if (arrayBrand.Contains(curBrand))
                                    {
                                        isInBrand = true;
                                    }
                                }  
                                // Rejecting here skips both the subtotal and the success/failure
                                // bookkeeping. The next pass of the loop breaks on logicalR, and
                                // the method returns false.
                                if (!isInCls && !isInBrand)
                                {
                                    logicalR = false;
                                    continue;
                                }


                                #endregion

                            }



                            #region 计算小计
                            //计算小计 分支调分小写改大写  2014-8-4
                            foreach (t_rm_saleflow item in listSaleFlow)
                            {//2016-6-8 加上积分支付 不进行促销判断
                                // Lines with sell_way 'C' or 'B', a zero sale price, or Gift_type
                                // "1" never count toward the subtotal.
                                if (item.sell_way == 'C' || item.sell_way=='B' || item.sale_price == 0 || item.Gift_type == "1")
                                    continue;
                                // Unless special-priced goods are allowed to count, a line sold
                                // below its source price is left out of the subtotal. For example,
                                // a source price of 10 with a sale price of 8 is excluded.
                                if (!RetailGlobal.IsSpePriceJoinFull)
                                {
                                    if (item.sale_price < item.source_price)
                                    {
                                        continue;
                                    }
                                }
                                // Membership is decided per line with the same prefix rules as for
                                // the current sale. Here the class and brand are used untrimmed.
                                bool isInCurCls = false;
                                bool isInCurBrand = false;
                                for (int i = 1; i <= item.item_clsno.Length / 2; i++)
                                {
                                    if (arrayCls.Contains(item.item_clsno.Substring(0, 2 * i)))
                                    {
                                        isInCurCls = true;
                                    }
                                }
                                if (!RetailGlobal.OpenBrandOneLevel6bit)
                                {
                                    for (int i = 1; i <= item.item_brand.Length / 2; i++)
                                    {
                                        if (arrayBrand.Contains(item.item_brand.Substring(0, 2 * i)))
                                        {
                                            isInCurBrand = true;
                                        }
                                    }
                                    //六位品牌条码时FFU和FMWO中取2位（取与品牌条码长度匹配的），一位条码时FFU中判断8位、6位、4位、2位、1位.
                                    if (!isInCurBrand && item.item_brand.Length % 2 > 0)
                                    {
                                        for (int i = 1; i <= item.item_brand.Length / 2 + 1; i++)
                                        {
                                            if (arrayBrand.Contains(item.item_brand.Substring(0, 2 * i - 1)))
                                            {
                                                isInCurBrand = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (arrayBrand.Contains(item.item_brand))
                                    {
                                        isInCurBrand = true;
                                    }
                                }
                                // For OBCLS a line in either list adds to the total. IsAmt adds
                                // money: the source amount when promotions are based on source
                                // price, otherwise the sale amount. IsQty adds quantity. If
                                // neither flag is set, nothing is added.
                                if (leTemp.Result.TypeNo == "OBCLS")
                                {
                                    if (isInCurCls || isInCurBrand)
                                    {
                                        if (leTemp.Result.IsAmt)
                                        {
                                            if (RetailGlobal.IsPromotionBySource)
                                            {
                                                displayTemp += item.source_money;

                                            }
                                            else
                                            {
                                                displayTemp += item.sale_money;
                                            }
                                        }
                                        else if (leTemp.Result.IsQty)
                                        {
                                            displayTemp += item.sale_qnty;
                                        }
                                    }
                                }
                                // WBCLS adds a line only when it is in both the class and the
                                // brand list. For example, a line whose class is listed but whose
                                // brand is not contributes nothing.
                                if (leTemp.Result.TypeNo == "WBCLS")
                                {
                                    if (isInCurCls)
                                    {
                                        if (isInCurBrand)
                                        {
                                            if (leTemp.Result.IsAmt)
                                            {
                                                if (RetailGlobal.IsPromotionBySource)
                                                {
                                                    displayTemp += item.source_money;

                                                }
                                                else
                                                {
                                                    displayTemp += item.sale_money;
                                                }
                                            }
                                            else if (leTemp.Result.IsQty)
                                            {
                                                displayTemp += item.sale_qnty;
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region 在分阶的情况下 计算既满
                            //在分阶的情况下 计算既满
                            bool isForBreak = true;
                            // Tests the subtotal against each threshold T1, T2 and so on until a
                            // key is missing. The entry passes if any tier passes, so with no T1
                            // key it fails.
                            int indexCls1 = 1;
                            // logicalR is forced false before the tiers so that only a passing
                            // tier can make the entry succeed. Its earlier true value is
                            // discarded.
                            logicalR = false;
                            while (isForBreak)
                            {
                                // Threshold text is converted with SIString.TryDec. The loop's
                                // only exit is the first missing index, so the tiers must be
                                // numbered without gaps.
                                string curKey = "T" + indexCls1.ToString();
                                if (dicPram.ContainsKey(curKey))
                                {
                                    source = SIString.TryDec(dicPram[curKey]);
                                }
                                else
                                {
                                    source = 0;
                                    isForBreak = false;
                                    break;
                                }
                                // The tier value goes through GetResult with the entry's operator
                                // and the carried-over comparison value before it is compared. For
                                // example, if GetResult yields 100 for T1 and 200 for T2 and the
                                // subtotal is 150 under ">=", T1 passes and T2 fails.
                                result = GetResult(leTemp.Operator, source, comparison);
                                bool isTrue = false;
                                switch (leTemp.LogicaFlag)
                                {
                                    case ">": if (displayTemp > result) isTrue = true; else isTrue = false; break;
                                    case ">=": if (displayTemp >= result) isTrue = true; else isTrue = false; break;
                                    case "=": if (displayTemp == result) isTrue = true; else isTrue = false; break;
                                    case "<": if (displayTemp < result) isTrue = true; else isTrue = false; break;
                                    case "<=": if (displayTemp <= result) isTrue = true; else isTrue = false; break;
                                    default: isTrue = false; break;
                                }
                                // Every tier is visited even after one passes. Passing tiers keep
                                // their value, and failing ones are overwritten below.
                                if (isTrue)
                                {
                                    logicalR = true;
                                }
                                else
                                {
                                    // A failed tier is overwritten in the caller's dictionary with
                                    // "9999999", so any later code reading that key sees an
                                    // unreachable threshold. The dictionary is changed in place,
                                    // so calling the method again on the same dicPram can give a
                                    // different answer.
                                    dicPram[curKey] = "9999999";
                                }
                                // Tiers are walked one by one. In the earlier example, T1 keeps
                                // its value and T2 becomes "9999999".
                                indexCls1++;
                            }
                            #endregion
                        }
                        else if (leTemp.Result.TypeNo == "RCLS")
                        {
                            #region 
                            //其中的CLS 某类
                            ArrayList arrayCls = new ArrayList();
                            // RCLS totals the quantity of lines whose class has a listed
                            // even-length prefix. None of the sell-way, gift, zero-price or
                            // special-price filters used for OBCLS/WBCLS apply here.
                            int indexCls = 1;
                            while (true)
                            {
                                string curKey = "CLS" + indexCls.ToString();
                                if (!dicPram.ContainsKey(curKey))
                                {
                                    break;
                                }
                                arrayCls.Add(dicPram[curKey]);
                                indexCls++;
                            }
                            // Every line is examined, and a single line adds its quantity once
                            // even when several of its prefixes are listed.
                            foreach (t_rm_saleflow item in listSaleFlow)
                            {
                                bool isInCurCls = false;
                                for (int i = 1; i <= item.item_clsno.Length / 2; i++)
                                {
                                    if (arrayCls.Contains(item.item_clsno.Substring(0, 2 * i)))
                                    {
                                        isInCurCls = true;
                                    }
                                }
                                if (isInCurCls)
                                {
                                    // Only quantity is summed, whatever the entry's IsAmt or IsQty
                                    // flags say.
                                    displayTemp += item.sale_qnty;
                                }
                            }
                            #endregion
                            bool isForBreak1 = true;
                            int indexCls1 = 1;
                            // The tier test is the same as in the OBCLS/WBCLS branch. Failed tiers
                            // are again rewritten in dicPram.
                            logicalR = false;
                            while (isForBreak1)
                            {
                                string curKey = "T" + indexCls1.ToString();
                                if (dicPram.ContainsKey(curKey))
                                {
                                    source = SIString.TryDec(dicPram[curKey]);
                                }
                                else
                                {
                                    source = 0;
                                    isForBreak1 = false;
                                    break;
                                }
                                result = GetResult(leTemp.Operator, source, comparison);
                                bool isTrue = false;
                                switch (leTemp.LogicaFlag)
                                {
                                    case ">": if (displayTemp > result) isTrue = true; else isTrue = false; break;
                                    case ">=": if (displayTemp >= result) isTrue = true; else isTrue = false; break;
                                    case "=": if (displayTemp == result) isTrue = true; else isTrue = false; break;
                                    case "<": if (displayTemp < result) isTrue = true; else isTrue = false; break;
                                    case "<=": if (displayTemp <= result) isTrue = true; else isTrue = false; break;
                                    default: isTrue = false; break;
                                }
                                if (isTrue)
                                {
                                    logicalR = true;
                                }
                                else
                                {
                                    dicPram[curKey] = "9999999";
                                }
                                indexCls1++;
                            }
                        }
                        else if (leTemp.Result.TypeNo == "RBRAND")
                        {
                            #region
                            // RBRAND uses BRAND1, BRAND2 and so on as they are stored, without
                            // upper-casing.
                            ArrayList arrayBrand = new ArrayList();
                            int indexCls = 1;
                            while (true)
                            {
                                string curKey = "BRAND" + indexCls.ToString();
                                if (!dicPram.ContainsKey(curKey))
                                {
                                    break;
                                }
                                arrayBrand.Add(dicPram[curKey]);
                                indexCls++;
                            }
                            foreach (t_rm_saleflow item in listSaleFlow)
                            {
                                bool isInCurCls = false;
                                // Only even-length brand prefixes are tried here. There is no
                                // odd-length fallback and no whole-code mode, so a listed
                                // odd-length brand code never matches.
                                for (int i = 1; i <= item.item_brand.Length/2; i++)
                                {
                                    if (arrayBrand.Contains(item.item_brand.Substring(0, 2 * i)))
                                    {
                                        isInCurCls = true;
                                    }
                                }
                                if (isInCurCls)
                                {
                                    // As with RCLS, quantity is summed with no line filters.
                                    displayTemp += item.sale_qnty;
                                }
                            }
                            #endregion
                            bool isForBreak1 = true;
                            int indexCls1 = 1;
                            logicalR = false;
                            while (isForBreak1)
                            {
                                string curKey = "T" + indexCls1.ToString();
                                if (dicPram.ContainsKey(curKey))
                                {
                                    source = SIString.TryDec(dicPram[curKey]);
                                }
                                else
                                {
                                    source = 0;
                                    isForBreak1 = false;
                                    break;
                                }
                                result = GetResult(leTemp.Operator, source, comparison);
                                bool isTrue = false;
                                switch (leTemp.LogicaFlag)
                                {
                                    case ">": if (displayTemp > result) isTrue = true; else isTrue = false; break;
                                    case ">=": if (displayTemp >= result) isTrue = true; else isTrue = false; break;
                                    case "=": if (displayTemp == result) isTrue = true; else isTrue = false; break;
                                    case "<": if (displayTemp < result) isTrue = true; else isTrue = false; break;
                                    case "<=": if (displayTemp <= result) isTrue = true; else isTrue = false; break;
                                    default: isTrue = false; break;
                                }
                                if (isTrue)
                                {
                                    logicalR = true;
                                }
                                else
                                {
                                    dicPram[curKey] = "9999999";
                                }
                                indexCls1++;
                            }
                        }
                        else if (leTemp.Result.TypeNo == "RITEM")
                        {
                            #region
                            //其中的ITEM 某商品
                            ArrayList arrayCls = new ArrayList();
                            // RITEM reads ITEM1, ITEM2 and so on and matches sale lines by exact
                            // item number. No prefix matching is done.
                            int indexCls = 1;
                            while (true)
                            {
                                string curKey = "ITEM" + indexCls.ToString();
                                if (!dicPram.ContainsKey(curKey))
                                {
                                    break;
                                }
                                arrayCls.Add(dicPram[curKey]);
                                indexCls++;
                            }
                            foreach (t_rm_saleflow item in listSaleFlow)
                            {
                                bool isInCurCls = false;
                                // Duplicate item numbers in the list are harmless, because only
                                // membership is tested.
                                if (arrayCls.Contains(item.item_no))
                                {
                                    isInCurCls = true;
                                }
                                if (isInCurCls)
                                {
                                    // The quantity of every matching line is summed. For example,
                                    // two lines of a listed item with quantities 2 and 3 give a
                                    // total of 5 before the tier test.
                                    displayTemp += item.sale_qnty;
                                }
                            }
                            #endregion
                            bool isForBreak1 = true;
                            int indexCls1 = 1;
                            logicalR = false;
                            while (isForBreak1)
                            {
                                string curKey = "T" + indexCls1.ToString();
                                if (dicPram.ContainsKey(curKey))
                                {
                                    source = SIString.TryDec(dicPram[curKey]);
                                }
                                else
                                {
                                    source = 0;
                                    isForBreak1 = false;
                                    break;
                                }
                                result = GetResult(leTemp.Operator, source, comparison);
                                bool isTrue = false;
                                switch (leTemp.LogicaFlag)
                                {
                                    case ">": if (displayTemp > result) isTrue = true; else isTrue = false; break;
                                    case ">=": if (displayTemp >= result) isTrue = true; else isTrue = false; break;
                                    case "=": if (displayTemp == result) isTrue = true; else isTrue = false; break;
                                    case "<": if (displayTemp < result) isTrue = true; else isTrue = false; break;
                                    case "<=": if (displayTemp <= result) isTrue = true; else isTrue = false; break;
                                    default: isTrue = false; break;
                                }
                                if (isTrue)
                                {
                                    logicalR = true;
                                }
                                else
                                {
                                    dicPram[curKey] = "9999999";
                                }
                                indexCls1++;
                            }
                        }
                        else
                        {
                            // Any other entry type takes its left-hand value from GetParamData. If
                            // the entry has neither ParmA nor ParmB, it is skipped before the
                            // bookkeeping, leaving logicalR and the counters unchanged.
                            displayTemp = GetParamData(leTemp.Result, dicPram, allModel, listCls, listBrand, itemModel, curSale);

                            //如果有表达式 并且不是特殊表达式的情况下
                            if (leTemp.ParmA == null && leTemp.ParmB == null)
                                continue;
                            //如果表达式不为空 继续与比较表达式比较
                            #region 比较左右表达式结果
                            if (leTemp.ParmA != null)
                            {
                                // A missing side counts as 0. Both sides are combined by GetResult
                                // into the single threshold that the left-hand value is compared
                                // with.
                                source = GetParamData(leTemp.ParmA, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                            }
                            else
                            {
                                source = 0;
                            }
                            if (leTemp.ParmB != null)
                            {
                                // This assignment is the only place comparison changes. The value
                                // stays in effect for the tier tests of any later class, brand or
                                // item entry.
                                comparison = GetParamData(leTemp.ParmB, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                            }
                            else
                            {
                                comparison = 0;
                            }

                            // The combined threshold feeds both the multiple reported in times and
                            // the pass/fail test.
                            result = GetResult(leTemp.Operator, source, comparison);
                            // times is the decimal ratio of the total to the threshold and is not
                            // rounded. For example, 250 against 100 gives 2.5. A zero threshold
                            // leaves times at its earlier value, and each later generic entry
                            // overwrites it.
                            if (result != 0)
                                times = displayTemp / result;
                            // An unknown operator string fails the entry rather than throwing.
                            switch (leTemp.LogicaFlag)
                            {
                                case ">": if (displayTemp > result) logicalR = true; else logicalR = false; break;
                                case ">=": if (displayTemp >= result) logicalR = true; else logicalR = false; break;
                                case "=": if (displayTemp == result) logicalR = true; else logicalR = false; break;
                                case "<": if (displayTemp < result) logicalR = true; else logicalR = false; break;
                                case "<=": if (displayTemp <= result) logicalR = true; else logicalR = false; break;
                                default: logicalR = false; break;
                            }

                            #endregion
                        }

                        #region 记录条件成功和失败次数
                        //记录条件成功和失败次数
                        if (!leTemp.IsAnd && !logicalR)
                        {
                            // A failed OR entry is counted but does not stop evaluation, because
                            // logicalR is restored to true. A failed AND entry keeps logicalR
                            // false, and the next pass of the loop ends evaluation.
                            falseTimes += 1;
                            logicalR = true;
                        }
                        // A passing AND entry clears the OR failure count, so earlier OR failures
                        // cannot make the final equality check fail.
                        if (leTemp.IsAnd)
                        {
                            if (logicalR)
                                falseTimes = 0;
                        }
                        // Each evaluated entry is counted. Command entries, entries with a null
                        // Result and parameterless generic entries never reach this line.
                        sureTimes += 1;
                        #endregion
                    }
                }
            }
            // The condition fails when every counted entry was a failed OR. For example, two OR
            // entries that both fail give 2 and 2. If one passes, the counts are 1 and 2 and the
            // result stays true.
            if (sureTimes == falseTimes && sureTimes != 0)
                return false;
            // Otherwise the result is logicalR. It is true unless the last AND entry failed, or
            // unless the loop stopped on a rejected current sale or an entry that met no tier.
            return logicalR;
        }

        //计算字符串表达式中 某些类的总容  WithOut 
        public static bool JudgeConditionWO(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, string expression, t_rm_plan_master master, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression, ref decimal times)
        {
            // Forwards every argument unchanged to JudgeConditionWOW, including both ref outputs,
            // and returns its result.
            return JudgeConditionWOW(listSaleFlow, allModel, listCls,
listBrand, itemModel, curSale, expression, master, dicPram, ref specialExpression, ref times);
        }


        //计算字符串表达式中 某些类的总容  FMWO
        public static bool JudgeConditionFMWO(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, string expression, t_rm_plan_master master, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression, ref decimal times)
        {
            // Forwards every argument unchanged to JudgeConditionFMWOW below, including both ref
            // outputs, and returns its result.
            return JudgeConditionFMWOW(listSaleFlow, allModel, listCls, listBrand,
itemModel, curSale,
expression, master, dicPram, ref specialExpression, ref times);
        }

        //计算字符串表达式中 某些类的总容  FMWO
        public static bool JudgeConditionFMWOW(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, string expression, t_rm_plan_master master, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression, ref decimal times)
        {
            // This method follows the same steps as JudgeConditionFFU, with three differences.
            // Only RCLS, RBRAND and RITEM are missing from the type branches. The subtotal filter
            // skips only sell_way 'C'. Rule "FI" walks the tiers at even indexes.
            specialExpression = null;
            times = 0;
            //空表达式 默认成功
            if (string.IsNullOrEmpty(expression))
                return true;
            // As in FFU, an empty expression has already passed above, and a parse with no entries
            // fails the condition.
            List<LogicalExpression> listExp = GetList(expression);
            if (listExp.Count == 0)
                return false;
            bool logicalR = true;
            int falseTimes = 0;
            int sureTimes = 0;
            decimal comparison = 0;
            decimal result = 0;
            decimal source = 0;
            decimal displayTemp = 0;
            decimal matchItem = 0;

            #region 序号

            bool itemNo = false;
            Dictionary<string, int> dicItemNo = new Dictionary<string, int>();
            int indexItemNo = 1;
            foreach (string item in dicPram.Keys)
            {
                if (item.Contains("MITEM"))
                {
                    // The same MITEM/NIT pairing as in FFU applies. It follows the enumeration
                    // order of dicPram and throws on a missing or non-numeric NIT value or on a
                    // repeated item number.
                    dicItemNo.Add(dicPram[item], int.Parse(dicPram["NIT" + indexItemNo.ToString()]));
                    indexItemNo++;
                }
            }


            // The counter restarts for each required item and sums quantities, as in FFU.
            foreach (string item in dicItemNo.Keys)
            {
                matchItem = 0;
                foreach (t_rm_saleflow sale in listSaleFlow)
                {
                    if (sale.item_no == item)
                    {
                        matchItem += sale.sale_qnty;
                        if (matchItem >= dicItemNo[item])
                        {
                            itemNo = true;
                            break;
                        }
                    }
                }
                if (itemNo)
                {
                    break;
                }
            }
            // Without any required item reaching its quantity, including the case of no MITEM keys
            // at all, the condition fails before any expression is evaluated.
            if (!itemNo)
                return false;
            #endregion
            //显示中分辨两个阶段前后是否有变化，有变化则forbreak 反之不变
            foreach (LogicalExpression leTemp in listExp)
            {
                displayTemp = 0;
                if (!logicalR)
                    break;
                // As in FFU, only the last ADD, LIMIT or DOUBLE entry is returned through
                // specialExpression, and such entries are not counted.
                if (leTemp.CommandName == "ADD" || leTemp.CommandName == "LIMIT" || leTemp.CommandName == "DOUBLE")
                {
                    specialExpression = leTemp;

                }
                else
                {
                    if (leTemp.Result != null)
                    {
                        // Every type other than OBCLS and WBCLS, including RCLS, RBRAND and RITEM,
                        // is handled by the generic GetParamData comparison further down.
                        if (leTemp.Result.TypeNo == "WBCLS" || leTemp.Result.TypeNo == "OBCLS")
                        {
                            ArrayList arrayCls = new ArrayList();
                            ArrayList arrayBrand = new ArrayList();
                            int indexCls = 1;
                            while (true)
                            {
                                string curKey = "CLS" + indexCls.ToString();
                                if (!dicPram.ContainsKey(curKey))
                                {
                                    break;
                                }
                                arrayCls.Add(dicPram[curKey]);
                                indexCls++;
                            }
                            int indexBrand = 1;
                            while (true)
                            {
                                string curKey = "BRAND" + indexBrand.ToString();
                                if (!dicPram.ContainsKey(curKey))
                                {
                                    break;
                                }
                                // Brand codes are upper-cased while sale brands are compared as
                                // they are, as in FFU.
                                arrayBrand.Add(dicPram[curKey].ToUpper());
                                indexBrand++;
                            }
                            // The current-sale check is the same as in FFU. A sale outside both
                            // lists fails the entry, and the method returns false on the next pass
                            // of the loop.
                            if (curSale != null)
                            {

                                #region 判断当前商品是不是在条件集合内
                                //判断当前商品是不是在条件集合内
                                string curCls = string.Empty;
                                // When TypeNo equals CodeNo, the current sale's own trimmed codes
                                // are used. Otherwise the dicPram value under CodeNo stands for
                                // both class and brand and must exist.
                                if (leTemp.Result.TypeNo == leTemp.Result.CodeNo)
                                {
                                    curCls = curSale.item_clsno.Trim();
                                }
                                else
                                {
                                    curCls = dicPram[leTemp.Result.CodeNo];
                                }
                                string curBrand = string.Empty;
                                if (leTemp.Result.TypeNo == leTemp.Result.CodeNo)
                                {
                                    curBrand = curSale.item_brand.Trim();
                                }
                                else
                                {
                                    curBrand = dicPram[leTemp.Result.CodeNo];
                                }
                                bool isInCls = false;
                                bool isInBrand = false;

                                // Class membership is tested through even-length prefixes only, so
                                // a parent class such as "01" admits "0102" and "010203".
                                for (int i = 1; i <= curCls.Length / 2; i++)
                                {
                                    if (arrayCls.Contains(curCls.Substring(0, 2 * i)))
                                    {
                                        isInCls = true;
                                    }
                                }
                                // Brand membership is tested through even prefixes with an
                                // odd-prefix fallback, or through an exact whole-code match when
                                // the global flag is on.
                                if (!RetailGlobal.OpenBrandOneLevel6bit)
                                {
                                    for (int i = 1; i <= curBrand.Length / 2; i++)
                                    {
                                        if (arrayBrand.Contains(curBrand.Substring(0, 2 * i)))
                                        {
                                            isInBrand = true;
                                        }
                                    }
                                    //六位品牌条码时FFU和FMWO中取2位（取与品牌条码长度匹配的），一位条码时FFU和FMWO中判断8位、6位、4位、2位、1位.
                                    if (!isInBrand && curBrand.Length % 2 > 0)
                                    {
                                        for (int i = 1; i <= curBrand.Length / 2 + 1; i++)
                                        {
                                            if (arrayBrand.Contains(curBrand.Substring(0, 2 * i - 1)))
                                            {
                                                isInBrand = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (arrayBrand.Contains(curBrand))
                                    {
                                        isInBrand = true;
                                    }
                                }
                                // A rejected entry bypasses the counters, so the method returns
                                // false after the loop.
                                if (!isInCls && !isInBrand)
                                {
                                    logicalR = false;
                                    continue;
                                }


                                #endregion

                            }



                            #region 计算小计
                            //计算小计 分支调分小写改大写  2014-8-4
                            foreach (t_rm_saleflow item in listSaleFlow)
                            {
                                // Unlike FFU, lines with sell_way 'B' are counted here. Only 'C',
                                // zero-priced lines and Gift_type "1" lines are skipped.
                                if (item.sell_way == 'C' || item.sale_price == 0 || item.Gift_type == "1")
                                    continue;
                                // When special-priced goods may not count, lines sold below their
                                // source price are dropped, as in FFU.
                                if (!RetailGlobal.IsSpePriceJoinFull)
                                {
                                    if (item.sale_price < item.source_price)
                                    {
                                        continue;
                                    }
                                }
                                bool isInCurCls = false;
                                bool isInCurBrand = false;
                                // Each line's untrimmed class and brand are tested with the same
                                // prefix rules as the current sale.
                                for (int i = 1; i <= item.item_clsno.Length / 2; i++)
                                {
                                    if (arrayCls.Contains(item.item_clsno.Substring(0, 2 * i)))
                                    {
                                        isInCurCls = true;
                                    }
                                }
                                if (!RetailGlobal.OpenBrandOneLevel6bit)
                                {
                                    for (int i = 1; i <= item.item_brand.Length / 2; i++)
                                    {
                                        if (arrayBrand.Contains(item.item_brand.Substring(0, 2 * i)))
                                        {
                                            isInCurBrand = true;
                                        }
                                    }
                                    //六位品牌条码时FFU和FMWO中取2位（取与品牌条码长度匹配的），一位条码时FFU中判断8位、6位、4位、2位、1位.
                                    if (!isInCurBrand && item.item_brand.Length % 2 > 0)
                                    {
                                        for (int i = 1; i <= item.item_brand.Length / 2 + 1; i++)
                                        {
                                            if (arrayBrand.Contains(item.item_brand.Substring(0, 2 * i - 1)))
                                            {
                                                isInCurBrand = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (arrayBrand.Contains(item.item_brand))
                                    {
                                        isInCurBrand = true;
                                    }
                                }

                                // OBCLS adds lines in either list. Money or quantity is chosen by
                                // the entry's IsAmt and IsQty flags, and money by the source-price
                                // setting.
                                if (leTemp.Result.TypeNo == "OBCLS")
                                {
                                    if (isInCurCls || isInCurBrand)
                                    {
                                        if (leTemp.Result.IsAmt)
                                        {
                                            if (RetailGlobal.IsPromotionBySource)
                                            {
                                                displayTemp += item.source_money;

                                            }
                                            else
                                            {
                                                displayTemp += item.sale_money;
                                            }
                                        }
                                        else if (leTemp.Result.IsQty)
                                        {
                                            displayTemp += item.sale_qnty;
                                        }
                                    }
                                }
                                // WBCLS adds only lines in both lists.
                                if (leTemp.Result.TypeNo == "WBCLS")
                                {
                                    if (isInCurCls)
                                    {
                                        if (isInCurBrand)
                                        {
                                            if (leTemp.Result.IsAmt)
                                            {
                                                if (RetailGlobal.IsPromotionBySource)
                                                {
                                                    displayTemp += item.source_money;

                                                }
                                                else
                                                {
                                                    displayTemp += item.sale_money;
                                                }
                                            }
                                            else if (leTemp.Result.IsQty)
                                            {
                                                displayTemp +=item.sale_qnty;
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region 在分阶的情况下 计算既满
                            //在分阶的情况下 计算既满
                            bool isForBreak = true;
                            int indexCls1 = 1;
                            // For rule "FI" the tiers are read at T2, T4, T6 and so on. T1, T3 and
                            // the other odd keys are never tested or changed.
                            if (master.rule_no == "FI")
                                indexCls1 = 2;
                            // As in FFU, the entry succeeds only if at least one tested tier
                            // passes, and with no starting key it fails.
                            logicalR = false;
                            while (isForBreak)
                            {
                                string curKey = "T" + indexCls1.ToString();
                                if (dicPram.ContainsKey(curKey))
                                {
                                    source = SIString.TryDec(dicPram[curKey]);
                                }
                                else
                                {
                                    source = 0;
                                    isForBreak = false;
                                    break;
                                }
                                result = GetResult(leTemp.Operator, source, comparison);
                                bool isTrue = false;
                                switch (leTemp.LogicaFlag)
                                {
                                    case ">": if (displayTemp > result) isTrue = true; else isTrue = false; break;
                                    case ">=": if (displayTemp >= result) isTrue = true; else isTrue = false; break;
                                    case "=": if (displayTemp == result) isTrue = true; else isTrue = false; break;
                                    case "<": if (displayTemp < result) isTrue = true; else isTrue = false; break;
                                    case "<=": if (displayTemp <= result) isTrue = true; else isTrue = false; break;
                                    default: isTrue = false; break;
                                }
                                if (isTrue)
                                {
                                    logicalR = true;
                                }
                                else
                                {
                                    // Because the FI index starts at 2 and moves in steps of 2, it
                                    // is always even here. Every failed FI tier is therefore
                                    // overwritten with "9999999", just like a failed tier under
                                    // other rules.
                                    if (master.rule_no == "FI")
                                    {
                                        if (indexCls1 % 2 == 0)
                                        {
                                            dicPram[curKey] = "9999999";
                                        }
                                    }
                                    else
                                    {
                                        dicPram[curKey] = "9999999";
                                    }
                                }
                                // For example, under FI with keys T1 to T4 the loop tests T2, then
                                // T4, and stops at the missing T6. Other rules test T1, T2, T3 and
                                // T4 and stop at T5.
                                if (master.rule_no == "FI")
                                    indexCls1 += 2;
                                else
                                    indexCls1++;
                            }
                            #endregion
                        }
                        else
                        {
                            // The generic branch computes both sides through GetParamData. An
                            // entry without ParmA and ParmB is skipped before the bookkeeping.
                            displayTemp = GetParamData(leTemp.Result, dicPram, allModel, listCls, listBrand, itemModel, curSale);

                            //如果有表达式 并且不是特殊表达式的情况下
                            if (leTemp.ParmA == null && leTemp.ParmB == null)
                                continue;

                            //如果表达式不为空 继续与比较表达式比较
                            #region 比较左右表达式结果
                            if (leTemp.ParmA != null)
                            {
                                source = GetParamData(leTemp.ParmA, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                            }
                            else
                            {
                                source = 0;
                            }
                            if (leTemp.ParmB != null)
                            {
                                comparison = GetParamData(leTemp.ParmB, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                            }
                            else
                            {
                                comparison = 0;
                            }

                            // A missing side is taken as 0 before GetResult combines them into one
                            // threshold.
                            result = GetResult(leTemp.Operator, source, comparison);

                            // times becomes the unrounded total-to-threshold ratio, for example
                            // 300 over 100 gives 3. A zero threshold leaves times as it was, and
                            // the last generic entry's ratio is the one returned.
                            if (result != 0)
                                times = displayTemp / result;

                            switch (leTemp.LogicaFlag)
                            {
                                case ">": if (displayTemp > result) logicalR = true; else logicalR = false; break;
                                case ">=": if (displayTemp >= result) logicalR = true; else logicalR = false; break;
                                case "=": if (displayTemp == result) logicalR = true; else logicalR = false; break;
                                case "<": if (displayTemp < result) logicalR = true; else logicalR = false; break;
                                case "<=": if (displayTemp <= result) logicalR = true; else logicalR = false; break;
                                default: logicalR = false; break;
                            }

                            #endregion
                        }


                        #region 记录条件成功和失败次数
                        //记录条件成功和失败次数
                        if (!leTemp.IsAnd && !logicalR)
                        {
                            // A failed OR entry is counted and evaluation goes on. A failed AND
                            // entry leaves logicalR false, which ends the loop.
                            falseTimes += 1;
                            logicalR = true;
                        }
                        // A passing AND entry wipes the OR failures counted so far.
                        if (leTemp.IsAnd)
                        {
                            if (logicalR)
                                falseTimes = 0;
                        }
                        // Only entries that reached the bookkeeping are counted, so rejected,
                        // skipped and command entries do not appear in sureTimes.
                        sureTimes += 1;
                        #endregion
                    }
                }
            }
            // As in FFU, the condition fails when every counted entry was a failed OR entry.
            if (sureTimes == falseTimes && sureTimes != 0)
                return false;
            // Otherwise the current logicalR decides the result, and dicPram keeps any tier values
            // overwritten during this call.
            return logicalR;
        }
    }
}
