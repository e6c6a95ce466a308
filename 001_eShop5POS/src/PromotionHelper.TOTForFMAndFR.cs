/*
 * Computes a whole-order reduction for a promotion plan and spreads it over the sale lines of a
 * transaction. ExecResultOfTOTForFM and ExecResultOfTOTForFR read thresholds (T keys), reductions
 * (R keys) and scope codes (CLS, BRAND, ITEM keys) from the plan's DicParm. They pick a reduction
 * and, for FS plans, multiply it by how many whole thresholds are reached. They then give each
 * matching line a share in proportion to its sale_money, and the last matching line absorbs the
 * rounding remainder. FM applies only once one of its MITEM items reaches its NIT quantity, and FR
 * has no such gate. GetWOAmtQty and IsWOActivityLine serve the W and O scopes by matching class
 * and brand prefixes, and both Exec methods change the passed lines in place.
 */
using EVMETOR.MODEL;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace eShop5POS
{
    public static partial class PromotionHelper
    {
        /// <summary>
        /// Get transaction condition quantity or amount
        /// </summary>
        /// <param name="listSaleFlow">sales record</param>
        /// <param name="planModel">activity scheme</param>
        /// <returns>Full-number quantity or amount</returns>
        public static decimal GetWOAmtQty(List<t_rm_saleflow> listSaleFlow, t_rm_plan_master planModel)
        {
            // Accumulator for the result. It stays 0 when range_flag is not W, O or I, or when no
            // line matches, so a caller dividing it by a threshold gets a multiple of 0.
            decimal woAmtQty = 0;
            if (planModel.range_flag == "W" //all
                || planModel.range_flag == "O" //any
                || planModel.range_flag == "I") //Category commodity
            {
                // Scope lists are filled from consecutive numbered keys, and each scan stops at
                // the first missing index. With CLS1 and CLS3 but no CLS2, only CLS1 is read.
                ArrayList listItem = new ArrayList();
                ArrayList listCls = new ArrayList();
                ArrayList listBrand = new ArrayList();
                if (planModel.rule_no == "MP" || planModel.rule_no == "FB") //Give your favorite product rules and then the gift of the special goods
                {
                    //Product No.
                    for (int item = 1; ; item++)
                    {
                        // Builds ITEM1, ITEM2 and so on until DicParm lacks the next key.
                        string aItem = "ITEM" + item.ToString();
                        if (!planModel.DicParm.ContainsKey(aItem))
                        {
                            break;
                        }
                        listItem.Add(planModel.DicParm[aItem]);
                    }
                }
                //Product Category
                for (int cls = 1; ; cls++)
                {
                    string aCls = "CLS" + cls.ToString();
                    if (!planModel.DicParm.ContainsKey(aCls))
                    {
                        break;
                    }
                    listCls.Add(planModel.DicParm[aCls]);
                }
                //Product label
                for (int brand = 1; ; brand++)
                {
                    string aBrand = "BRAND" + brand.ToString();
                    if (!planModel.DicParm.ContainsKey(aBrand))
                    {
                        break;
                    }
                    // Brand codes are stored uppercased for the Contains checks below.
                    listBrand.Add(planModel.DicParm[aBrand].ToUpper());
                }
                foreach (t_rm_saleflow saleFlow in listSaleFlow)
                {
                    // For FS rules, unless IsSpePriceJoinFull is set, lines already sold below
                    // source_price are left out of the total. This is the same special-price
                    // filter the allocation loops apply.
                    if (planModel.rule_no == "FS" && !RetailGlobal.IsSpePriceJoinFull && saleFlow.sale_price < saleFlow.source_price)
                    {
                        continue;
                    }
                    bool isCls = false, isBrand = false;
                    //Category
                    for (int cls = 1; cls <= saleFlow.item_clsno.Length / 2; cls++)
                    {
                        // Class numbers are matched by even-length prefixes. For item_clsno 010203
                        // the checks are 01, 0102 and 010203, so a plan listing 0102 covers every
                        // class beneath it. For an odd length the full code itself is never
                        // tested.
                        if (listCls.Contains(saleFlow.item_clsno.Substring(0, 2 * cls)))
                        {
                            isCls = true;
                        }
                    }
                    if (!RetailGlobal.OpenBrandOneLevel6bit)
                    {
                        // Brands are tried first as even-length prefixes, the same way as classes.
                        for (int brand = 1; brand <= saleFlow.item_brand.Length / 2; brand++)
                        {
                            if (listBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand)))
                            {
                                isBrand = true;
                            }
                        }
                        if (!isBrand && (saleFlow.item_brand.Length % 2 > 0))
                        {
                            // The odd-length prefixes are tried only when no even prefix matched
                            // and the brand code has odd length. For ABCDE the checks are AB and
                            // ABCD, then A, ABC and ABCDE.
                            for (int brand = 1; brand <= (saleFlow.item_brand.Length / 2) + 1; brand++)
                            {
                                if (listBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand - 1)))
                                {
                                    isBrand = true;
                                }
                            }
                        }
                    }
                    else
                    {   //Open the label universal code
                        // With OpenBrandOneLevel6bit set, a brand matches only as a whole code,
                        // and no prefix search is done.
                        if (listBrand.Contains(saleFlow.item_brand))
                        {
                            isBrand = true;
                        }
                    }
                    //Specified product
                    if (planModel.range_flag == "I")//Category commodity
                    {
                        // Item scope ignores isCls and isBrand. The line's uppercased item number
                        // must appear in listItem.
                        if (listItem.Contains(saleFlow.item_no.ToUpper()))
                        {
                            // AMT is tested before QTY, so a rule_condition containing both sums
                            // money, and one containing neither adds nothing.
                            if (planModel.rule_condition.Contains("AMT")) //金额
                            {
                                // IsPromotionBySource chooses source_money instead of sale_money
                                // as the amount base.
                                if (RetailGlobal.IsPromotionBySource)
                                {
                                    woAmtQty += saleFlow.source_money;
                                }
                                else
                                {
                                    woAmtQty += saleFlow.sale_money;
                                }
                            }
                            else if (planModel.rule_condition.Contains("QTY"))  //数量
                            {
                                // Under a QTY condition the result is a quantity, not money, and
                                // callers divide it by T thresholds in the same way.
                                woAmtQty += saleFlow.sale_qnty;
                            }
                        }
                    }
                    //Any one item
                    else if (planModel.range_flag == "O" && (isCls || isBrand))
                    {
                        // O needs only a class match or a brand match.
                        if (planModel.rule_condition.Contains("AMT")) //金额
                        {
                            if (RetailGlobal.IsPromotionBySource)
                            {
                                woAmtQty += saleFlow.source_money;
                            }
                            else
                            {
                                woAmtQty += saleFlow.sale_money;
                            }
                        }
                        else if (planModel.rule_condition.Contains("QTY"))  //数量
                        {
                            woAmtQty += saleFlow.sale_qnty;
                        }
                    }
                    else if (planModel.range_flag == "W") //All commodity
                    {
                        // W needs both a class match and a brand match, so a W plan without BRAND
                        // keys sums nothing.
                        if (isCls && isBrand)
                        {
                            if (planModel.rule_condition.Contains("AMT")) //金额
                            {
                                if (RetailGlobal.IsPromotionBySource)
                                {
                                    woAmtQty += saleFlow.source_money;
                                }
                                else
                                {
                                    woAmtQty += saleFlow.sale_money;
                                }
                            }
                            else if (planModel.rule_condition.Contains("QTY"))  //数量
                            {
                                woAmtQty += saleFlow.sale_qnty;
                            }
                        }
                    }
                }
            }
            // Example: a W plan with CLS1 01, BRAND1 AB and an AMT condition, given lines (0101,
            // AB01, 50.00) and (0201, AB01, 30.00), returns 50.00, because only the first line
            // matches both the class and the brand.
            return woAmtQty;
        }

        /// <summary>
        /// Buy the full discount
        /// </summary>
        /// <param name="listSaleFlow">sales record</param>
        /// <param name="allModel">Full amount or total quantity and</param>
        /// <param name="listCls">level of commodity category</param>
        /// <param name="listBrand">Grade of commodity</param>
        /// <param name="listItem">commodity commodity</param>
        /// <param name="planModel">activity scheme</param>
        /// <param name="specialExpression">Special filing rules</param>
        /// <returns>The results of the activity</returns>
        public static bool ExecResultOfTOTForFM(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            string strNo = string.Empty;		//Matching content
            decimal needAmt = 0;               //Required investment per unit
            decimal moneyTot = 0;              //The final amount needs to be exempt
            decimal orgAmt = 0;                //Full promotional thresholds
            // moneyTotCount is reused as the running quantity of the required item currently being
            // scanned.
            decimal moneyTotCount = 0;
            //The amount of the scheme given is 0, and the sales in the relevant goods are a few, and the quantity is involved, directly exit
            bool flag = false;
            // dicitem maps each MITEM value, which is compared with sale line item numbers, to its
            // NIT quantity. The n-th MITEM key met while enumerating DicParm is paired with NITn,
            // so the pairing follows enumeration order and not the digits in the key.
            Dictionary<string, int> dicitem = new Dictionary<string, int>();
            int count = 1;
            foreach (string key in planModel.DicParm.Keys)
            {
                if (key.Contains("MITEM"))
                {
                    // Any key containing MITEM counts. A repeated item number makes Dictionary.Add
                    // throw, and a non-numeric NIT value makes Int32.Parse throw.
                    dicitem.Add(planModel.DicParm[key], Int32.Parse(planModel.DicParm["NIT" + count]));
                    count++;
                }
            }
            // The counter sums sale_qnty over matching sale lines and restarts for each required
            // item. The promotion applies as soon as the count reaches the required number for the
            // item being scanned.
            foreach (string key in dicitem.Keys)
            {
                moneyTotCount = 0;
                foreach (t_rm_saleflow sf in listSaleFlow)
                {
                    if (sf.item_no == key)
                    {
                        moneyTotCount += sf.sale_qnty;
                        // Example: with NIT1 3, lines of that item with quantities 1 and 2 reach 3
                        // on the second line and unlock the plan. Quantities of other items never
                        // add to this count.
                        if (moneyTotCount >= dicitem[key])
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                if (flag)
                {
                    break;
                }
            }
            // With no MITEM keys, or no item reaching its count, the plan does not apply and no
            // line is touched.
            if (!flag)
                return false;
            // For W and O, curCalType ends as the largest T threshold read, and needAmt is the R
            // value paired with it.
            decimal curCalType = 0;
            ArrayList listRCls = new ArrayList();
            ArrayList listRBrand = new ArrayList();
            // W and O plans read their class and brand lists and their tier table here. The other
            // scopes take a single threshold and a single reduction in the else branch.
            if (planModel.range_flag == "O"
                || planModel.range_flag == "W")
            {
                //Category
                for (int cls = 1; ;cls++)
                {
                    string aCls = "CLS" + cls.ToString();
                    if (!planModel.DicParm.ContainsKey(aCls))
                    {
                        break;
                    }
                    listRCls.Add(planModel.DicParm[aCls]);
                }
                //Product label
                for (int brand = 1; ;brand++)
                {
                    string aBrand = "BRAND" + brand.ToString();
                    if (!planModel.DicParm.ContainsKey(aBrand))
                    {
                        break;
                    }
                    listRBrand.Add(planModel.DicParm[aBrand].ToUpper());
                }
                bool hasThird = true;
                // Tiers T1, T2 and so on are read until the first missing index. Each larger value
                // replaces the current tier, so the highest threshold is chosen whatever the
                // basket total is. For example, T1 100 with R1 10 and T2 200 with R2 30 leave
                // curCalType 200 and needAmt 30.
                for (int i = 1; ; i++)
                {
                    string keyThird = "T" + i.ToString();
                    if (!planModel.DicParm.ContainsKey(keyThird))
                    {
                        hasThird = false;
                        break;
                    }
                    if (planModel.DicParm[keyThird] == "9999999")
                    {
                        //Infinite connection incremental
                        continue;
                    }
                    if (SIString.TryDec(planModel.DicParm[keyThird]) > curCalType)
                    {
                        curCalType = SIString.TryDec(planModel.DicParm[keyThird]);
                        //Comparison transaction amount
                        orgAmt = curCalType;
                        //Search R&D amount
                        if (planModel.DicParm.ContainsKey("R" + i.ToString()))
                        {
                            // A chosen tier without a matching R key sets needAmt to 0, which
                            // later ends the plan at the first eligible line.
                            needAmt = SIString.TryDec(planModel.DicParm["R" + i.ToString()]);
                        }
                        else
                        {
                            needAmt = 0;
                        }
                    }
                }
            }
            else
            {
                // Other scopes use R1 only. A missing or non-positive R1 ends the plan before any
                // line is touched.
                if (planModel.DicParm.ContainsKey("R1"))
                {
                    needAmt = SIString.TryDec(planModel.DicParm["R1"]);
                }
                if (needAmt <= 0)
                {
                    return false;
                }
                // strNo is the single group code the scope is limited to. Only BRAND1, CLS1 or
                // ITEM1 is read, so further numbered codes are ignored for B, C and I.
                if (planModel.range_flag == "B")
                {
                    if (planModel.DicParm.ContainsKey("BRAND1"))
                    {
                        strNo = SIString.TryStr(planModel.DicParm["BRAND1"]).Trim();
                    }
                }
                else if (planModel.range_flag == "C")
                {
                    if (planModel.DicParm.ContainsKey("CLS1"))
                    {
                        strNo = SIString.TryStr(planModel.DicParm["CLS1"]).Trim();
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    if (planModel.DicParm.ContainsKey("ITEM1"))
                    {
                        strNo = SIString.TryStr(planModel.DicParm["ITEM1"]).Trim();
                    }
                }

                if (planModel.range_flag != "A" && strNo == string.Empty)
                {
                    return false;
                }
            }
            // FS plans repeat the reduction once for each whole threshold reached. Example: scope
            // A with allModel.Amt 350, T1 100 and R1 10 gives multiple 3 and needAmt 30. An amount
            // below the threshold gives multiple 0 and leaves needAmt at 10.
            if (planModel.rule_no == "FS")
            {
                decimal calType = 0;
                int multiple = 0;
                if (planModel.range_flag == "O" || planModel.range_flag == "W")
                {
                    calType = curCalType;
                }
                else
                {
                    if (planModel.DicParm.ContainsKey("T1"))
                    {
                        calType = SIString.TryDec(planModel.DicParm["T1"]);
                    }
                }
                // A zero or missing threshold ends the plan and also keeps the divisions below
                // from dividing by zero.
                if (calType <= 0)
                {
                    return false;
                }

                if (planModel.range_flag == "A")
                {
                    // The cast to int truncates, so 399 / 100 gives 3.
                    multiple = (int)(allModel.Amt / calType);
                }
                else if (planModel.range_flag == "B")
                {
                    // Expects listBrand to hold a group whose GroupNo equals strNo. The C branch
                    // expects the same of listCls.
                    GroupModel m = listBrand.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                    multiple = (int)(m.Amt / calType);
                }
                else if (planModel.range_flag == "C")
                {
                    GroupModel m = listCls.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                    multiple = (int)(m.Amt / calType);
                }
                else if (planModel.range_flag == "I")
                {
                    // listItem is a single group, so its Amt is used directly.
                    multiple = (int)(listItem.Amt / calType);
                }
                else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                {
                    // For W and O the base is GetWOAmtQty, which is a quantity when rule_condition
                    // names QTY, so the T threshold then counts units.
                    multiple = (int)(GetWOAmtQty(listSaleFlow, planModel) / calType);
                }

                if (multiple > 0)
                {
                    needAmt = needAmt * multiple;
                }
            }
            // calAmt is the denominator of the proportional split. A zero value makes every line
            // skip at the filter below.
            decimal calAmt = 0;
            if (planModel.range_flag == "A")
            {
                // Scope A spreads the reduction over the whole order amount.
                calAmt = allModel.Amt;
            }
            else if (planModel.range_flag == "B")
            {
                GroupModel m = listBrand.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                calAmt = m.Amt;
            }
            else if (planModel.range_flag == "C")
            {
                GroupModel m = listCls.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                calAmt = m.Amt;
            }
            else if (planModel.range_flag == "I")
            {
                calAmt = listItem.Amt;
            }
            else if (planModel.range_flag == "W" || planModel.range_flag == "O")
            {
                // For W and O the base is summed from the lines, using the same filters as the
                // allocation loop and IsWOActivityLine, so the matching lines' shares are drawn
                // from exactly this total.
                foreach (t_rm_saleflow sfW in listSaleFlow)
                {
                    if (sfW.sale_price != 0 && sfW.Gift_type != "1" && sfW.sell_way != 'C'
                        && (RetailGlobal.IsSpePriceJoinFull || sfW.sale_price >= sfW.source_price)
                        && IsWOActivityLine(sfW, planModel.range_flag, listRCls, listRBrand))
                    {
                        calAmt += sfW.sale_money;
                    }
                }
            }
            // tmpI is the 1-based position of the current line. resultIndex keeps the position of
            // the last line that received a share and stays 0 if none did.
            int tmpI = 0;
            int resultIndex = 0;
            foreach (t_rm_saleflow saleFlow in listSaleFlow)
            {
                // moneyTot adds every line, skipped or not, and reads each line before that line's
                // own allocation call.
                moneyTot += saleFlow.sale_money;
                tmpI++;
                //Is the scheme suitable?
                if (saleFlow.sale_price == 0
                    || saleFlow.Gift_type == "1"
                    || saleFlow.sell_way == 'C'
                    || calAmt == 0
                    || (!RetailGlobal.IsSpePriceJoinFull && saleFlow.sale_price < saleFlow.source_price))
                {
                    // Skipped lines are zero-price lines, gift lines (Gift_type 1), sell_way C
                    // lines and, unless IsSpePriceJoinFull is set, lines priced below
                    // source_price. The calAmt check also keeps the share division from dividing
                    // by zero.
                    continue;
                }
                //no denominator allocation
                if (needAmt <= 0)
                {
                    // Reached only for a line that passed the filter, so a plan whose chosen tier
                    // has no R value returns false here before any line is changed.
                    return false;
                }
                decimal activityAmt = 0;
                bool isActivityFlag = false;
                //determine the scope
                if (planModel.range_flag == "A") //all
                {
                    isActivityFlag = true;
                }
                else if (planModel.range_flag == "B")
                {
                    // listRBrand is filled above only for W and O, so for B it starts empty and is
                    // filled here. The refill repeats on each line and adds duplicates, which
                    // Contains ignores.
                    for (int brand = 1; ; brand++)
                    {
                        string aBrand = "BRAND" + brand.ToString();
                        if (!planModel.DicParm.ContainsKey(aBrand))
                        {
                            break;
                        }
                        listRBrand.Add(planModel.DicParm[aBrand].ToUpper());
                    }
                    bool isBrand = false;
                    if (!RetailGlobal.OpenBrandOneLevel6bit)
                    {
                        for (int brand = 1; brand <= saleFlow.item_brand.Length / 2; brand++)
                        {
                            if (listRBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand)))
                            {
                                isBrand = true;
                            }
                        }
                        if (!isBrand && (saleFlow.item_brand.Length % 2 > 0))
                        {
                            for (int brand = 1; brand <= (saleFlow.item_brand.Length / 2) + 1; brand++)
                            {
                                if (listRBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand - 1)))
                                {
                                    isBrand = true;
                                }
                            }
                        }
                    }
                    else
                    {   //Open the label universal code
                        if (listRBrand.Contains(saleFlow.item_brand.ToUpper()))
                        {
                            isBrand = true;
                        }
                    }

                    // B scope uses the same even-then-odd prefix rules as the W and O checks.
                    if (isBrand)
                    {
                        isActivityFlag = true;
                    }
                }
                else if (planModel.range_flag == "C")
                {
                    // The line's class number is cut by SubChar to strNo's length and compared
                    // with strNo through CheckString.
                    if (SIString.CheckString(SIString.SubChar(saleFlow.item_clsno, strNo.Length), strNo))
                    {
                        isActivityFlag = true;
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    //The scope of the program for the "specified on the list of the product"
                    if (SIString.CheckString(saleFlow.item_no, strNo))
                    {
                        // Only ITEM1, held in strNo, is compared.
                        isActivityFlag = true;
                    }
                }
                else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                {
                    // This is the same class and brand test that IsWOActivityLine applies,
                    // repeated inline.
                    bool isCls = false;
                    bool isBrand = false;
                    for (int cls = 1; cls <= saleFlow.item_clsno.Length / 2; cls++)
                    {
                        if (listRCls.Contains(saleFlow.item_clsno.Substring(0, 2 * cls)))
                        {
                            isCls = true;
                        }
                    }
                    if (!RetailGlobal.OpenBrandOneLevel6bit)
                    {
                        for (int brand = 1; brand <= saleFlow.item_brand.Length / 2; brand++)
                        {
                            if (listRBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand)))
                            {
                                isBrand = true;
                            }
                        }
                        if (!isBrand && (saleFlow.item_brand.Length % 2 > 0))
                        {
                            for (int brand = 1; brand <= (saleFlow.item_brand.Length / 2) + 1; brand++)
                            {
                                if (listRBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand - 1)))
                                {
                                    isBrand = true;
                                }
                            }
                        }
                    }
                    else
                    {   //Open the label universal code
                        if (listRBrand.Contains(saleFlow.item_brand.ToUpper()))
                        {
                            isBrand = true;
                        }
                    }

                    // W requires both matches.
                    if (planModel.range_flag == "W")
                    {
                        if (isCls)
                        {
                            if (isBrand)
                            {
                                isActivityFlag = true;
                            }
                        }
                    }
                    else if (planModel.range_flag == "O")
                    {
                        // O accepts either match.
                        if (isCls || isBrand)
                        {
                            isActivityFlag = true;
                        }
                    }
                }

                //The program suitable for the article participating in the calculation
                if (isActivityFlag)
                {
                    // Example: needAmt 30, a line with sale_money 120.00 and calAmt 360.00 give a
                    // share of 10.00 at two decimals. The number of decimals is the digit at index
                    // 1 of PosSaleAmtPointF.
                    resultIndex = tmpI;
                    //The specific discount amount of the article in the total enrollment amount (three-dip round amount)
                    activityAmt = Math.Round(needAmt * (saleFlow.sale_money / calAmt), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    //Put the discount on the sales flow
                    SetResultToSaleflowForTot(planModel, saleFlow, activityAmt);
                }
            }
            // Rounding each share can leave the total off by the smallest unit. The last matching
            // line is therefore recomputed so that all lines sum to exactly moneyTot minus
            // needAmt.
            if (needAmt > 0)
            {
                decimal tmpMoney = 0;
                tmpI = 0;
                foreach (t_rm_saleflow sf in listSaleFlow)
                {
                    // This loop walks the lines again with the same 1-based counter to find the
                    // line at resultIndex.
                    tmpI++;
                    if (resultIndex == tmpI)
                    {
                        //The calculation of the total amount minus the flow of this article does not change.
                        int j = 0;
                        foreach (t_rm_saleflow sfTmp in listSaleFlow)
                        {
                            // Every other line's current sale_money is summed into tmpMoney,
                            // including lines that took no share.
                            j++;
                            if (resultIndex != j)
                            {
                                tmpMoney += sfTmp.sale_money;
                            }
                        }
                        sf.sale_money = Math.Round(moneyTot - needAmt - tmpMoney, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        //after
                        sf.sale_price = Math.Round(sf.sale_money / sf.sale_qnty, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        // sale_price is re-derived from the adjusted money at the price decimals
                        // from PosSalePrcPointF. source_money is rebuilt from source_price and
                        // quantity at the amount decimals.
                        sf.source_money = Math.Round(sf.source_price * sf.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        //Put in the promotional plan
                        t_rm_plan_master_extend curPlan = new t_rm_plan_master_extend();
                        curPlan.PlanModel = planModel;
                        // The plan is recorded with the line's final rounded price and set as the
                        // line's CurPlan.
                        curPlan.has_spe_price = Math.Round(sf.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        // The plan is added to TotPlan only when PlanExist returns a negative
                        // result for ListPlan.
                        if (PlanExist(sf.ListPlan, curPlan) < 0)
                            sf.TotPlan.Add(curPlan);
                        sf.CurPlan = curPlan;
                        return true;
                    }
                }
            }
            // Reached only when no line took a share, and the result is still true.
            return true;
        }

        /// <summary>
        /// Tells whether a sale line falls inside a W or O plan's scope, using the rules the
        /// allocation loops apply inline. Class codes match by even-length prefixes. Brands match
        /// by even-length prefixes, then by odd-length prefixes for odd-length codes, or only as a
        /// whole uppercased code when OpenBrandOneLevel6bit is set.
        /// </summary>
        private static bool IsWOActivityLine(t_rm_saleflow saleFlow, string rangeFlag, ArrayList listRCls, ArrayList listRBrand)
        {
            bool isCls = false;
            bool isBrand = false;
            for (int cls = 1; cls <= saleFlow.item_clsno.Length / 2; cls++)
            {
                if (listRCls.Contains(saleFlow.item_clsno.Substring(0, 2 * cls)))
                {
                    isCls = true;
                }
            }
            if (!RetailGlobal.OpenBrandOneLevel6bit)
            {
                for (int brand = 1; brand <= saleFlow.item_brand.Length / 2; brand++)
                {
                    if (listRBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand)))
                    {
                        isBrand = true;
                    }
                }
                if (!isBrand && (saleFlow.item_brand.Length % 2 > 0))
                {
                    for (int brand = 1; brand <= (saleFlow.item_brand.Length / 2) + 1; brand++)
                    {
                        if (listRBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand - 1)))
                        {
                            isBrand = true;
                        }
                    }
                }
            }
            else if (listRBrand.Contains(saleFlow.item_brand.ToUpper()))
            {
                isBrand = true;
            }
            // W requires both a class and a brand match. Any other flag is treated like O and
            // accepts either match.
            return rangeFlag == "W" ? (isCls && isBrand) : (isCls || isBrand);
        }

        /// <summary>
        /// Shopping return to
        /// </summary>
        /// <param name="listSaleFlow">sales record</param>
        /// <param name="allModel">Full amount or total quantity and</param>
        /// <param name="listCls">level of commodity category</param>
        /// <param name="listBrand">Grade of commodity</param>
        /// <param name="listItem">commodity commodity</param>
        /// <param name="planModel">activity scheme</param>
        /// <param name="specialExpression">Special filing rules</param>
        /// <returns>Return the results of the activity activities</returns>
        public static bool ExecResultOfTOTForFR(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // Runs the same plan reading, FS multiple and proportional allocation as
            // ExecResultOfTOTForFM, but without the MITEM quantity gate, so only the scope and
            // tier settings decide whether it applies.
            string strNo = string.Empty;        //Matching content
            decimal needAmt = 0;       //Required investment per unit
            decimal moneyTot = 0;      //The final amount needs to be exempt
            decimal orgAmt = 0;        //Full promotional thresholds
            decimal curCalType = 0;
            ArrayList listRCls = new ArrayList();
            ArrayList listRBrand = new ArrayList();
            // Reads the W and O class and brand lists and the tier table the same way as FM. The
            // highest T value is chosen, and its R value becomes needAmt.
            if (planModel.range_flag == "O"
                || planModel.range_flag == "W")
            {
                //Category
                for (int cls = 1; ;cls++)
                {
                    string aCls = "CLS" + cls.ToString();
                    if (!planModel.DicParm.ContainsKey(aCls))
                    {
                        break;
                    }
                    listRCls.Add(planModel.DicParm[aCls]);
                }
                //Product label
                for (int brand = 1; ;brand++)
                {
                    string aBrand = "BRAND" + brand.ToString();
                    if (!planModel.DicParm.ContainsKey(aBrand))
                    {
                        break;
                    }
                    listRBrand.Add(planModel.DicParm[aBrand].ToUpper());
                }
                bool hasThird = true;
                for (int i = 1; ;i++)
                {
                    string keyThird = "T" + i.ToString();
                    if (!planModel.DicParm.ContainsKey(keyThird))
                    {
                        hasThird = false;
                        break;
                    }
                    if (planModel.DicParm[keyThird] == "9999999")
                    {
                        //Infinite connection incremental
                        continue;
                    }
                    // Each larger threshold replaces the current tier, so with T1 100 and T2 200,
                    // tier 2 is used even for a 150.00 basket.
                    if (SIString.TryDec(planModel.DicParm[keyThird]) > curCalType)
                    {
                        curCalType = SIString.TryDec(planModel.DicParm[keyThird]);
                        //Comparison transaction amount
                        orgAmt = curCalType;
                        //Search R&D amount
                        if (planModel.DicParm.ContainsKey("R" + i.ToString()))
                        {
                            needAmt = SIString.TryDec(planModel.DicParm["R" + i.ToString()]);
                        }
                        else
                        {
                            needAmt = 0;
                        }
                    }
                }
            }
            else
            {
                // Single-threshold scopes use R1 and the first BRAND, CLS or ITEM code. A missing
                // code ends the plan for every scope except A.
                if (planModel.DicParm.ContainsKey("R1"))
                {
                    needAmt = SIString.TryDec(planModel.DicParm["R1"]);
                }
                if (needAmt <= 0)
                {
                    return false;
                }
                if (planModel.range_flag == "B")
                {
                    if (planModel.DicParm.ContainsKey("BRAND1"))
                    {
                        strNo = SIString.TryStr(planModel.DicParm["BRAND1"]).Trim();
                    }
                }
                else if (planModel.range_flag == "C")
                {
                    if (planModel.DicParm.ContainsKey("CLS1"))
                    {
                        strNo = SIString.TryStr(planModel.DicParm["CLS1"]).Trim();
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    if (planModel.DicParm.ContainsKey("ITEM1"))
                    {
                        strNo = SIString.TryStr(planModel.DicParm["ITEM1"]).Trim();
                    }
                }

                if (planModel.range_flag != "A" && strNo == string.Empty)
                {
                    return false;
                }
            }
            // FS multiplies needAmt by the truncated ratio of the scope amount to the threshold.
            // For example, 250 against T1 100 doubles it.
            if (planModel.rule_no == "FS")
            {
                decimal calType = 0;
                int multiple = 0;
                if (planModel.range_flag == "O" || planModel.range_flag == "W")
                {
                    calType = curCalType;
                }
                else
                {
                    if (planModel.DicParm.ContainsKey("T1"))
                    {
                        calType = SIString.TryDec(planModel.DicParm["T1"]);
                    }
                }
                // A zero or missing threshold ends the plan before any division by it.
                if (calType <= 0)
                {
                    return false;
                }

                if (planModel.range_flag == "A")
                {
                    multiple = (int)(allModel.Amt / calType);
                }
                else if (planModel.range_flag == "B")
                {
                    // Expects a group whose GroupNo equals strNo in listBrand, and in listCls in
                    // the C branch.
                    GroupModel m = listBrand.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                    multiple = (int)(m.Amt / calType);
                }
                else if (planModel.range_flag == "C")
                {
                    GroupModel m = listCls.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                    multiple = (int)(m.Amt / calType);
                }
                else if (planModel.range_flag == "I")
                {
                    multiple = (int)(listItem.Amt / calType);
                }
                else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                {
                    multiple = (int)(GetWOAmtQty(listSaleFlow, planModel) / calType);
                }

                if (multiple > 0)
                {
                    needAmt = needAmt * multiple;
                }
            }
            decimal calAmt = 0;
            if (planModel.range_flag == "A")
            {
                calAmt = allModel.Amt;
            }
            else if (planModel.range_flag == "B")
            {
                GroupModel m = listBrand.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                calAmt = m.Amt;
            }
            else if (planModel.range_flag == "C")
            {
                GroupModel m = listCls.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                calAmt = m.Amt;
            }
            else if (planModel.range_flag == "I")
            {
                calAmt = listItem.Amt;
            }
            else if (planModel.range_flag == "W" || planModel.range_flag == "O")
            {
                // Unlike FM, W and O use GetWOAmtQty as the denominator. Under a QTY condition
                // that is a quantity, and with IsPromotionBySource set it is summed from
                // source_money, while each share below is computed from sale_money.
                calAmt = GetWOAmtQty(listSaleFlow, planModel);
            }                
            // resultIndex records the 1-based position of the last line given a share, and stays 0
            // if none is.
            int tmpI = 0;
            int resultIndex = 0;
            foreach (t_rm_saleflow saleFlow in listSaleFlow)
            {
                // moneyTot includes every line, skipped or not, and is read before that line's
                // allocation call.
                moneyTot += saleFlow.sale_money;
                tmpI++;
                //Is the scheme suitable?
                if (saleFlow.sale_price == 0
                    || saleFlow.Gift_type == "1"
                    || saleFlow.sell_way == 'C'
                    || calAmt == 0
                    || (!RetailGlobal.IsSpePriceJoinFull && saleFlow.sale_price < saleFlow.source_price))
                {
                    // Skipped lines are zero-price, gift, sell_way C and non-joining special-price
                    // lines. Every line is skipped when calAmt is 0, which keeps the share
                    // division from dividing by zero.
                    continue;
                }
                //no denominator allocation
                if (needAmt <= 0)
                {
                    // A non-positive needAmt ends the plan at the first eligible line, before any
                    // line is changed.
                    return false;
                }
                decimal activityAmt = 0;
                bool isActivityFlag = false;
                //determine the scope
                if (planModel.range_flag == "A") //all
                {
                    isActivityFlag = true;
                }
                else if (planModel.range_flag == "B")
                {
                    // For B the brand list is empty on entry and is rebuilt on each line. The
                    // duplicates this adds do not change Contains.
                    for (int brand = 1; ; brand++)
                    {
                        string aBrand = "BRAND" + brand.ToString();
                        if (!planModel.DicParm.ContainsKey(aBrand))
                        {
                            break;
                        }
                        listRBrand.Add(planModel.DicParm[aBrand].ToUpper());
                    }
                    bool isBrand = false;
                    if (!RetailGlobal.OpenBrandOneLevel6bit)
                    {
                        for (int brand = 1; brand <= saleFlow.item_brand.Length / 2; brand++)
                        {
                            if (listRBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand)))
                            {
                                isBrand = true;
                            }
                        }
                        if (!isBrand && (saleFlow.item_brand.Length % 2 > 0))
                        {
                            for (int brand = 1; brand <= (saleFlow.item_brand.Length / 2) + 1; brand++)
                            {
                                if (listRBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand - 1)))
                                {
                                    isBrand = true;
                                }
                            }
                        }
                    }
                    else
                    {   //Open the label universal code
                        if (listRBrand.Contains(saleFlow.item_brand.ToUpper()))
                        {
                            isBrand = true;
                        }
                    }

                    if (isBrand)
                    {
                        isActivityFlag = true;
                    }
                }
                else if (planModel.range_flag == "C")
                {
                    // Class scope compares the SubChar-trimmed class number with CLS1 through
                    // CheckString.
                    if (SIString.CheckString(SIString.SubChar(saleFlow.item_clsno, strNo.Length), strNo))
                    {
                        isActivityFlag = true;
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    //The scope of the program for the "specified on the list of the product"
                    if (SIString.CheckString(saleFlow.item_no, strNo))
                    {
                        isActivityFlag = true;
                    }
                }
                else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                {
                    // This is the same test IsWOActivityLine performs: W needs both matches, and O
                    // needs either one.
                    bool isCls = false;
                    bool isBrand = false;
                    for (int cls = 1; cls <= saleFlow.item_clsno.Length / 2; cls++)
                    {
                        if (listRCls.Contains(saleFlow.item_clsno.Substring(0, 2 * cls)))
                        {
                            isCls = true;
                        }
                    }
                    if (!RetailGlobal.OpenBrandOneLevel6bit)
                    {
                        for (int brand = 1; brand <= saleFlow.item_brand.Length / 2; brand++)
                        {
                            if (listRBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand)))
                            {
                                isBrand = true;
                            }
                        }
                        if (!isBrand && (saleFlow.item_brand.Length % 2 > 0))
                        {
                            for (int brand = 1; brand <= (saleFlow.item_brand.Length / 2) + 1; brand++)
                            {
                                if (listRBrand.Contains(saleFlow.item_brand.Substring(0, 2 * brand - 1)))
                                {
                                    isBrand = true;
                                }
                            }
                        }
                    }
                    else
                    {   //Open the label universal code
                        if (listRBrand.Contains(saleFlow.item_brand.ToUpper()))
                        {
                            isBrand = true;
                        }
                    }

                    if (planModel.range_flag == "W")
                    {
                        if (isCls)
                        {
                            if (isBrand)
                            {
                                isActivityFlag = true;
                            }
                        }
                    }
                    else if (planModel.range_flag == "O")
                    {
                        if (isCls || isBrand)
                        {
                            isActivityFlag = true;
                        }
                    }
                }

                //The program suitable for the article participating in the calculation
                if (isActivityFlag)
                {
                    // The share is needAmt multiplied by the line's sale_money over calAmt,
                    // rounded to the amount decimals from PosSaleAmtPointF. For example, 20 x 50 /
                    // 200 = 5.00.
                    resultIndex = tmpI;
                    //The specific discount amount of the article in the total enrollment amount (three-dip round amount)
                    activityAmt = Math.Round(needAmt * (saleFlow.sale_money / calAmt), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    //Put the discount on the sales flow
                    SetResultToSaleflowForTot(planModel, saleFlow, activityAmt);
                }
            }
            // The last matching line absorbs the rounding remainder so that all lines sum to
            // moneyTot minus needAmt.
            if (needAmt > 0)
            {
                decimal tmpMoney = 0;
                tmpI = 0;
                foreach (t_rm_saleflow sf in listSaleFlow)
                {
                    tmpI++;
                    if (resultIndex == tmpI)
                    {
                        //The calculation of the total amount minus the flow of this article does not change.
                        int j = 0;
                        foreach (t_rm_saleflow sfTmp in listSaleFlow)
                        {
                            j++;
                            if (resultIndex != j)
                            {
                                tmpMoney += sfTmp.sale_money;
                            }
                        }
                        sf.sale_money = Math.Round(moneyTot - needAmt - tmpMoney, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        //after
                        sf.sale_price = Math.Round(sf.sale_money / sf.sale_qnty, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        // Price and source_money are re-derived for the adjusted line, as in FM.
                        sf.source_money = Math.Round(sf.source_price * sf.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        //Put in the promotional plan
                        t_rm_plan_master_extend curPlan = new t_rm_plan_master_extend();
                        curPlan.PlanModel = planModel;
                        curPlan.has_spe_price = Math.Round(sf.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        // The plan is added to TotPlan only when PlanExist returns a negative
                        // result for ListPlan. CurPlan is set either way.
                        if (PlanExist(sf.ListPlan, curPlan) < 0)
                            sf.TotPlan.Add(curPlan);
                        sf.CurPlan = curPlan;

                        return true;
                    }
                }
            }
            // Reached only when no line took a share, and the result is still true.
            return true;
        }
    }
}
