/*
 * Decides whether the lines of a sale meet a promotion's condition expression, which GetList
 * splits into LogicalExpression entries that are checked in order. Each entry measures matching
 * sale lines by class prefix, brand, item number or a GetParamData value. It then compares that
 * figure either with thresholds T1, T2, … from the shared parameter dictionary, rewriting failed
 * ones in place, or with a target built from its own operands. A failed AND entry ends the check,
 * a failed OR entry does not, and ADD, LIMIT or DOUBLE entries are returned through the ref
 * parameter unjudged. JudgeConditionFK adds a required-item-count gate, JudgeConditionMP matches
 * by the plan master's range flag, and JudgeConditionFU delegates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EVMETOR.MODEL;

namespace eShop5POS
{
    //促销验证重中之重....
    public static partial class PromotionHelper
    {
        #region 通用判断条件方法-新
        //通用判断是否达到应用条件(dicPram:key-value格式 key有CLS/BRAND再跟上编号1.2.3.4...value为对应的值), 
        // 返回是否符合即可,如果存在包的形式,需要把特殊的ADD/LIMIT/DOUBLE---返回出来,然后统一在最下去检测该NO是否存在 by 2013-09-10
        public static bool JudgeCondition(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel
            , t_rm_saleflow curSale, string expression, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression, ref decimal times)
        {
            // Both ref outputs are reset before anything else, so a caller never sees a special
            // expression or a times value from an earlier call, even when the method returns
            // early.
            specialExpression = null;
            times = 0;

            //如果表达式为空,是默认的全场所有商品
            if(string.IsNullOrEmpty(expression))
            {
                // A null or empty expression means the promotion has no condition, so every sale
                // qualifies; JudgeConditionMP treats the same input the opposite way.
                return true;
            }

            // GetList turns the expression into an ordered list of entries. Each entry carries a
            // command name, a result operand, optional operands ParmA and ParmB, an arithmetic
            // operator, a comparison flag and an AND/OR marker, all read below.
            List<LogicalExpression> list = GetList(expression);
            //表达式为空不符合条件
            if (list.Count == 0)
            {
                // A non-empty expression that yields no entries is treated as unmet rather than as
                // "all goods".
                return false;
            }
            // isFlag is the running verdict. It starts true so the first entry is always examined,
            // and once an entry leaves it false the next pass of the loop breaks out.
            bool isFlag = true;
            // orCount counts failed OR entries since the last passing AND entry, and countNum
            // counts every entry that reached the AND/OR bookkeeping; the check after the loop
            // compares the two.
            int orCount = 0; //or总数统计
            int countNum = 0; //总的判断条件+或者存在的情况
            // pramB lives outside the loop and is assigned only in the generic operand branch. The
            // threshold branches therefore combine each Tn with whatever pramB an earlier entry
            // left, or with zero if none did.
            decimal pramA = decimal.Zero, pramB = decimal.Zero, result = decimal.Zero;
            decimal dbInput;

            foreach (LogicalExpression couple in list)
            {
                // dbInput is the figure measured for the current entry and restarts at zero for
                // every entry, so totals are never carried between entries.
                dbInput = decimal.Zero;
                //已经判断为fasle则不管后面
                if (!isFlag)
                {
                    // Evaluation stops at the first failure: an AND entry that failed, or a main
                    // product that matched neither class nor brand.
                    break;
                }

                //ADD,LIMIT单独最后处理,DOUBLE在内部处理
                //这样特殊2个开头就不可能作为判断的运算式参数,虽然没有什么技术限制,暂时这样处理吧,避免复杂 by 2013-09-10
                if (couple.CommandName == "ADD" || couple.CommandName == "LIMIT" || couple.CommandName == "DOUBLE")
                {
                    // The entry is kept for the caller but never judged or counted in countNum;
                    // when several such entries appear only the last one is returned.
                    specialExpression = couple;
                    continue;
                }

                //2点做统一要求:
                //根据不同类型实时从销售单原始品项以及参数dictionary中获取数据 (意思是每个条件的数据实时获取,肯定不共享ArrayList)
                //返回一个bool,一个times,调用外部去做最大判断 (times暂时只有类别数量折扣用到 情况--2件打7折　4件打5折　6件打4折,后续扫描用,返回次数也就应该去判断最大或者固定类型使用)
                if (couple.Result != null)
                {
                    // WBCLS and OBCLS total the matching lines of the whole sale and test the
                    // total against the T thresholds. WBCLS needs class and brand to match on the
                    // same line, while OBCLS accepts either one.
                    if (couple.Result.TypeNo == "WBCLS" || couple.Result.TypeNo == "OBCLS")
                    {
                        // cls and brand are rebuilt for each entry from the dictionary, so changes
                        // made to it by an earlier entry are seen here.
                        ArrayList cls = new ArrayList();
                        ArrayList brand = new ArrayList();
                        //先获取条件的所有对象
                        int num = 1;
                        // Keys are read as CLS1, CLS2, … until the first missing number, so a gap
                        // such as CLS1 then CLS3 drops CLS3 and everything after it.
                        while (true)
                        {
                            String clsKey = "CLS" + num.ToString();
                            //不包含说明不存在了,退出循环
                            if (!dicPram.ContainsKey(clsKey))
                            {
                                break;
                            }
                            cls.Add(dicPram[clsKey]);
                            num++;
                        }

                        // Brand keys follow the same numbering rule: BRAND1, BRAND2, … up to the
                        // first gap.
                        int brandNum = 1;
                        while (true)
                        {
                            String brandKey = "BRAND" + brandNum.ToString();
                            //不包含说明不存在了,退出循环
                            if (!dicPram.ContainsKey(brandKey))
                            {
                                break;
                            }
                            // The codes taken from the sale lines below are compared without case
                            // conversion, so a line brand with lowercase letters cannot match an
                            // entry in this uppercased list.
                            brand.Add(dicPram[brandKey].ToUpper());//品牌统一转大写
                            brandNum++;
                        }

                        // When a current sale line is given, that line (the main product) must
                        // itself match a listed class or brand before the sale-wide totals are
                        // considered. Without a current line this gate is skipped.
                        if (curSale != null)
                        {
                            #region
                            //如果是主打类参数赋值  --- 这个其实就是为了EXCEL中的数量折扣用的  PROMO20130809008  by 2013-09-12
                            string cls1 = string.Empty, brand1 = string.Empty;
                            // When the result's type and code are equal, the main product's own
                            // class and brand are used. Otherwise cls1 and brand1 both take the
                            // dictionary value stored under the code, and the indexer throws
                            // KeyNotFoundException if that key is absent.
                            if (couple.Result.TypeNo == couple.Result.CodeNo)
                            {
                                cls1 = curSale.item_clsno.Trim(); //去除结尾可能包含的空格
                            }
                            else
                            {
                                cls1 = dicPram[couple.Result.CodeNo];
                            }

                            if (couple.Result.TypeNo == couple.Result.CodeNo)
                            {
                                brand1 = curSale.item_brand.Trim(); //去除结尾可能包含的空格
                            }
                            else
                            {
                                brand1 = dicPram[couple.Result.CodeNo];
                            }

                            //单独判断主打商品是否匹配--重中之重
                            bool isMatchBNC = false;
                            // The two flags are checked together after both tests: a match on
                            // either class or brand is enough to pass the gate.
                            bool isMatchBrand = false;

                            //类
                            for (int j = 1; j <= cls1.Length / 2; j++)
                            {
                                // Class codes match on any even-length prefix. For cls1 = "010203"
                                // the list is tested for "01", "0102" and "010203". A trailing odd
                                // character is never tested, so "01020" is tested only as "01" and
                                // "0102".
                                if (cls.Contains(cls1.Substring(0, (2 * j))))
                                {
                                    isMatchBNC = true;
                                }
                            }

                            //品牌
                            if (!RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                // When brands are not single-level, the brand is first matched on
                                // even-length prefixes, in the same way as class codes.
                                for (int j = 1; j <= brand1.Length / 2; j++)
                                {
                                    if (brand.Contains(brand1.Substring(0, (2 * j))))
                                    {
                                        isMatchBrand = true;
                                    }
                                }

                                // An odd-length brand gets a second pass over odd-length prefixes,
                                // so its full code is still tested. For "ABC" the first pass tries
                                // "AB", and this pass tries "A" and "ABC".
                                if (!isMatchBrand && brand1.Length % 2 > 0)
                                {
                                    for (int j = 1; j <= brand1.Length / 2 + 1; j++)
                                    {
                                        if (brand.Contains(brand1.Substring(0, (2 * j - 1))))
                                        {
                                            isMatchBrand = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With OpenBrandOneLevel6bit set, only an exact, whole-code brand
                                // match counts and no prefixes are tried.
                                if (brand.Contains(brand1))
                                {
                                    isMatchBrand = true;
                                }
                            }


                            //如果类和品牌都不匹配,则直接不符合条件退出
                            //其实这个是不严格的判断,以为类以及品牌可以不需要填写其中一项甚至2项都不填写.
                            //这里加上这个准确判断是为了数量折扣,因为在判断myflag时的join不够准确,因此如果这里不严格判断的话,会导致按照品类进行数量折扣会出现意想不到的情况.
                            //扯淡--必须加上否则x类商品数量折扣优惠就变成下面的商品B数量也产生作用,显然不符合需求只能处理这种情形.  by 2013-09-12
                            if (!isMatchBNC && !isMatchBrand)
                            {
                                // A main product matching neither class nor brand leaves isFlag
                                // false and skips the OR bookkeeping through continue. The next
                                // pass then breaks, so the method returns false even if this entry
                                // is marked OR.
                                isFlag = false;
                                continue;
                            }
                            #endregion
                        }


                        //现在原始品项中进行判断
                        foreach (EVMETOR.MODEL.t_rm_saleflow sfv in listSaleFlow)
                        {
                            // Lines with sell_way 'C' or 'B', a zero sale price, or Gift_type "1"
                            // never count toward these totals.
                            if ((sfv.sell_way == 'C' || sfv.sell_way == 'B') || (sfv.sale_price == decimal.Zero) || sfv.Gift_type == "1")
                            {
                                continue;
                            }

                            //如果设置了不含特价品项--那么在原价高于销售价则也不继续
                            if (!RetailGlobal.IsSpePriceJoinFull && (sfv.sale_price < sfv.source_price))
                            {
                                continue;
                            }

                            //类
                            bool isMatchB = false, isMatchBrandB = false;
                            // Each line is matched with the same prefix rules as the main product:
                            // even-length class prefixes, then brand prefixes or an exact brand
                            // depending on OpenBrandOneLevel6bit.
                            for (int j = 1; j <= sfv.item_clsno.Length / 2; j++)
                            {
                                if (cls.Contains(sfv.item_clsno.Substring(0, (2 * j))))
                                {
                                    isMatchB = true;
                                }
                            }

                            //品牌
                            if (!RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                // Brand prefixes are tried on the line's brand as stored, without
                                // trimming or uppercasing.
                                for (int j = 1; j <= sfv.item_brand.Length / 2; j++)
                                {
                                    if (brand.Contains(sfv.item_brand.Substring(0, (2 * j))))
                                    {
                                        isMatchBrandB = true;
                                    }
                                }

                                // An odd-length line brand gets the odd-prefix pass only when no
                                // even prefix matched; "ABC" is tried as "A" and "ABC".
                                if (!isMatchBrandB && sfv.item_brand.Length % 2 > 0)
                                {
                                    for (int j = 1; j <= sfv.item_brand.Length / 2 + 1; j++)
                                    {
                                        if (brand.Contains(sfv.item_brand.Substring(0, (2 * j - 1))))
                                        {
                                            isMatchBrandB = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Single-level mode requires the line's whole brand to be present
                                // in the list.
                                if (brand.Contains(sfv.item_brand))
                                {
                                    isMatchBrandB = true;
                                }
                            }

                            // OBCLS adds a line that matches by class or by brand. A line matching
                            // both is still added only once, because the test is a single OR.
                            if (couple.Result.TypeNo == "OBCLS")
                            {
                                if ( isMatchB || isMatchBrandB)
                                {
                                    // IsAmt takes precedence over IsQty. If neither is set,
                                    // nothing is added and dbInput stays zero, which only a
                                    // comparison such as "<=" against a non-negative target can
                                    // pass.
                                    if (couple.Result.IsAmt)
                                    {
                                        // The amount is the line's source_money when
                                        // IsPromotionBySource is on, otherwise its sale_money. The
                                        // same switch is used by every amount total in this class
                                        // of conditions.
                                        if (RetailGlobal.IsPromotionBySource)
                                        {
                                            dbInput += sfv.source_money;
                                        }
                                        else
                                        {
                                            dbInput += sfv.sale_money;
                                        }
                                    }
                                    else if (couple.Result.IsQty)
                                    {
                                        // Quantity totals add sale_qnty without looking at the
                                        // promotion's price basis.
                                        dbInput += sfv.sale_qnty;
                                    }
                                }
                            }

                            // WBCLS adds a line only when its class and its brand both match; a
                            // line matching just one is ignored.
                            if (couple.Result.TypeNo == "WBCLS")
                            {
                                if (isMatchB)
                                {
                                    if (isMatchBrandB)
                                    {
                                        if (couple.Result.IsAmt)
                                        {
                                            if (RetailGlobal.IsPromotionBySource)
                                            {
                                                dbInput += sfv.source_money;
                                            }
                                            else
                                            {
                                                dbInput += sfv.sale_money;
                                            }
                                        }
                                        else if (couple.Result.IsQty)
                                        {
                                            dbInput += sfv.sale_qnty;
                                        }
                                    }
                                }
                            }
                        }

                        //获取临界值判断--仅仅数量折扣用到
                        bool isNext = true;
                        // Thresholds are numbered from T1. With no T1 in the dictionary the loop
                        // ends at once, isFlag stays false, and the entry fails.
                        int tVal = 1;

                        //提前置为false,因为这是or关系,只要有满足就为true
                        isFlag = false;
                        // Each threshold is tested on its own and any single pass makes the entry
                        // true. With T1=2, T2=4, T3=6, flag ">=" and a total of 5, T1 and T2 pass
                        // and T3 fails.
                        while (isNext)
                        {
                            String tKey = "T" + tVal.ToString();
                            // The numbering stops at the first missing Tn, so thresholds after a
                            // gap are never tested.
                            if (dicPram.ContainsKey(tKey))
                            {
                                pramA = SIString.TryDec(dicPram[tKey]);
                            }
                            else
                            {
                                // Reaching a missing key ends the scan; the verdict is whatever
                                // earlier thresholds produced.
                                pramA = decimal.Zero;
                                isNext = false;
                                break;
                            }

                            //计算pramA
                            result = GetResult(couple.Operator, pramA, pramB);

                            //执行判断,这里不存在or
                            bool flagVal = false;
                            // Only ">", ">=", "=", "<" and "<=" are recognised; any other
                            // comparison flag makes the threshold fail.
                            switch (couple.LogicaFlag)
                            {
                                case ">":
                                    if (dbInput > result)
                                    {
                                        flagVal = true;
                                    }
                                    else
                                    {
                                        flagVal = false;
                                    }
                                    break;
                                case ">=":
                                    if (dbInput >= result)
                                    {
                                        flagVal = true;
                                    }
                                    else
                                    {
                                        flagVal = false;
                                    }
                                    break;
                                case "=":
                                    if (dbInput == result)
                                    {
                                        flagVal = true;
                                    }
                                    else
                                    {
                                        flagVal = false;
                                    }
                                    break;
                                case "<":
                                    if (dbInput < result)
                                    {
                                        flagVal = true;
                                    }
                                    else
                                    {
                                        flagVal = false;
                                    }
                                    break;
                                case "<=":
                                    if (dbInput <= result)
                                    {
                                        flagVal = true;
                                    }
                                    else
                                    {
                                        flagVal = false;
                                    }
                                    break;
                                default:
                                    flagVal = false;
                                    break;
                            }

                            //是否继续判断下一个临界值
                            if (flagVal)
                            {
                                // A passing threshold leaves its dictionary value untouched, so
                                // later checks still see the original number.
                                isFlag = true;
                            }
                            else
                            {
                                // A failed threshold is overwritten in the caller's dictionary
                                // with "9999999". Any later entry or call that reads the same
                                // dictionary compares against that value instead of the original
                                // one.
                                dicPram[tKey] = "9999999";
                            }
                            tVal++;
                        }
                    }
                    else
                    {
                        //按照总数统计
                        if (couple.Result.TypeNo == "RCLS")
                        {
                            // RCLS totals the quantity of every line whose class matches on an
                            // even-length prefix. Unlike WBCLS and OBCLS it applies no sell_way,
                            // price or gift filter, has no main-product gate, and never sums
                            // amounts.
                            ArrayList cls = new ArrayList();
                            //先获取条件的所有对象
                            int num = 1;
                            while (true)
                            {
                                String clsKey = "CLS" + num.ToString();
                                //不包含说明不存在了,退出循环
                                if (!dicPram.ContainsKey(clsKey))
                                {
                                    break;
                                }
                                // Class values are stored as given; matching is an exact
                                // comparison against each prefix of the line's class code.
                                cls.Add(dicPram[clsKey]);
                                num++;
                            }

                            //现在原始品项中进行判断
                            foreach (EVMETOR.MODEL.t_rm_saleflow sfv in listSaleFlow)
                            {
                                //类
                                bool isMatchB = false;
                                // Prefixes "01", "0102", … of the line's class are tried. A line
                                // matching at several levels still adds its quantity once, because
                                // only the flag is set here.
                                for (int j = 1; j <= sfv.item_clsno.Length / 2; j++)
                                {
                                    if (cls.Contains(sfv.item_clsno.Substring(0, (2 * j))))
                                    {
                                        isMatchB = true;
                                    }
                                }
                                // The line's whole sale_qnty is added once its class matches.
                                if (isMatchB)
                                {
                                    dbInput += sfv.sale_qnty;
                                }
                            }

                            // The same T-threshold scan as for WBCLS/OBCLS follows, with the same
                            // any-pass rule and the same rewriting of failed thresholds.
                            bool isNext = true;
                            int val = 1;

                            //提前置为false,因为这是or关系,只要有满足就为true
                            isFlag = false;
                            while (isNext)
                            {
                                // The T keys are shared with every other threshold entry in the
                                // expression, so a value rewritten by an earlier entry is read
                                // here.
                                String key = "T" + val.ToString();
                                if (dicPram.ContainsKey(key))
                                {
                                    pramA = SIString.TryDec(dicPram[key]);
                                }
                                else
                                {
                                    // No further thresholds; the verdict stands as computed so
                                    // far.
                                    pramA = decimal.Zero;
                                    isNext = false;
                                    break;
                                }

                                //计算pramA
                                result = GetResult(couple.Operator, pramA, pramB);

                                //执行判断,这里不存在or
                                bool flagVal = false;
                                switch (couple.LogicaFlag)
                                {
                                    case ">":
                                        if (dbInput > result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case ">=":
                                        if (dbInput >= result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case "=":
                                        if (dbInput == result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case "<":
                                        if (dbInput < result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case "<=":
                                        if (dbInput <= result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    default:
                                        flagVal = false;
                                        break;
                                }

                                //是否继续判断下一个临界值
                                if (flagVal)
                                {
                                    // One passing threshold is enough to make the entry true.
                                    isFlag = true;
                                }
                                else
                                {
                                    // The rewritten value stays in the caller's dictionary after
                                    // the method returns.
                                    dicPram[key] = "9999999";
                                }
                                val++;
                            }
                        }
                        else if (couple.Result.TypeNo == "RBRAND")
                        {
                            // RBRAND totals the quantities of lines whose brand matches on an
                            // even-length prefix. Brand codes are not uppercased here, and the
                            // odd-length and single-level brand rules used by WBCLS/OBCLS are not
                            // applied.
                            ArrayList brand = new ArrayList();
                            //先获取条件的所有对象
                            int brandNum = 1;
                            while (true)
                            {
                                String brandKey = "BRAND" + brandNum.ToString();
                                //不包含说明不存在了,退出循环
                                if (!dicPram.ContainsKey(brandKey))
                                {
                                    break;
                                }
                                brand.Add(dicPram[brandKey]);
                                brandNum++;
                            }

                            //现在原始品项中进行判断
                            foreach (EVMETOR.MODEL.t_rm_saleflow sfv in listSaleFlow)
                            {
                                //品牌
                                bool isMatchBrandB = false;
                                // For brand "ABCD" the prefixes "AB" and "ABCD" are tried; an
                                // odd-length brand is never tested at full length.
                                for (int j = 1; j <= sfv.item_brand.Length / 2; j++)
                                {
                                    if (brand.Contains(sfv.item_brand.Substring(0, (2 * j))))
                                    {
                                        isMatchBrandB = true;
                                    }
                                }

                                // No sell_way, price or gift filter applies, so every matching
                                // line's quantity counts.
                                if (isMatchBrandB)
                                {
                                    dbInput += sfv.sale_qnty;
                                }
                            }

                            bool isNext = true;
                            int val = 1;

                            //提前置为false,因为这是or关系,只要有满足就为true
                            isFlag = false;
                            while (isNext)
                            {
                                String key = "T" + val.ToString();
                                // Threshold scan as above; failed thresholds are rewritten in the
                                // shared dictionary.
                                if (dicPram.ContainsKey(key))
                                {
                                    pramA = SIString.TryDec(dicPram[key]);
                                }
                                else
                                {
                                    pramA = decimal.Zero;
                                    isNext = false;
                                    break;
                                }

                                //计算pramA
                                result = GetResult(couple.Operator, pramA, pramB);

                                //执行判断,这里不存在or
                                bool flagVal = false;
                                switch (couple.LogicaFlag)
                                {
                                    case ">":
                                        if (dbInput > result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case ">=":
                                        if (dbInput >= result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case "=":
                                        if (dbInput == result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case "<":
                                        if (dbInput < result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case "<=":
                                        if (dbInput <= result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    default:
                                        flagVal = false;
                                        break;
                                }

                                //是否继续判断下一个临界值
                                if (flagVal)
                                {
                                    // Any passing threshold makes the entry true.
                                    isFlag = true;
                                }
                                else
                                {
                                    dicPram[key] = "9999999";
                                }
                                val++;
                            }
                        }
                        else if (couple.Result.TypeNo == "RITEM")
                        {
                            // RITEM totals the quantities of lines whose item_no equals one of
                            // ITEM1, ITEM2, …. Two lines of the same item add both quantities.
                            ArrayList item = new ArrayList();
                            //先获取条件的所有对象
                            int itemNum = 1;
                            while (true)
                            {
                                String itemKey = "ITEM" + itemNum.ToString();
                                //不包含说明不存在了,退出循环
                                if (!dicPram.ContainsKey(itemKey))
                                {
                                    break;
                                }
                                // ITEM values are read up to the first missing number and stored
                                // as given.
                                item.Add(dicPram[itemKey]);
                                itemNum++;
                            }

                            //现在原始品项中进行判断
                            foreach (EVMETOR.MODEL.t_rm_saleflow sfv in listSaleFlow)
                            {
                                bool isMatchItemB = false;

                                // ArrayList.Contains compares with Equals, so the item number must
                                // match exactly, including case and any padding.
                                if (item.Contains(sfv.item_no))
                                {
                                    isMatchItemB = true;
                                }

                                if (isMatchItemB)
                                {
                                    dbInput += sfv.sale_qnty;
                                }
                            }

                            // Same threshold scan as the other R types, compared against the
                            // summed item quantity.
                            bool isNext = true;
                            int val = 1;

                            //提前置为false,因为这是or关系,只要有满足就为true
                            isFlag = false;
                            while (isNext)
                            {
                                String key = "T" + val.ToString();
                                // A missing T1 means no threshold at all, and the entry fails.
                                if (dicPram.ContainsKey(key))
                                {
                                    pramA = SIString.TryDec(dicPram[key]);
                                }
                                else
                                {
                                    pramA = decimal.Zero;
                                    isNext = false;
                                    break;
                                }

                                //计算pramA
                                result = GetResult(couple.Operator, pramA, pramB);

                                //执行判断,这里不存在or
                                bool flagVal = false;
                                switch (couple.LogicaFlag)
                                {
                                    case ">":
                                        if (dbInput > result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case ">=":
                                        if (dbInput >= result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case "=":
                                        if (dbInput == result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case "<":
                                        if (dbInput < result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    case "<=":
                                        if (dbInput <= result)
                                        {
                                            flagVal = true;
                                        }
                                        else
                                        {
                                            flagVal = false;
                                        }
                                        break;
                                    default:
                                        flagVal = false;
                                        break;
                                }

                                //是否继续判断下一个临界值
                                if (flagVal)
                                {
                                    // One passing threshold is enough for the entry.
                                    isFlag = true;
                                }
                                else
                                {
                                    // Failed thresholds are rewritten here too, so they affect
                                    // later entries that read the same keys.
                                    dicPram[key] = "9999999";
                                }
                                val++;
                            }
                        }
                        else
                        {
                            // Any other result type is measured by GetParamData, which receives
                            // the same models, dictionary and current line as this method.
                            dbInput = GetParamData(couple.Result, dicPram, allModel, listCls, listBrand, itemModel, curSale);

                            //如果为空,肯定参数P2/P3都为空,即不是运算式 判断1=1 此种形式 这样也可以避免下面判断 couple.ParmA.TypeNo等报错
                            if(couple.ParmA == null && couple.ParmB == null)
                            {
                                // An entry with neither operand has nothing to compare against. It
                                // is skipped without touching isFlag, orCount or countNum, so it
                                // neither passes nor fails the expression.
                                continue;
                            }
                        
                            if (couple.ParmA != null)
                            {
                                //首先,P2本身如果是个运算式,则需要计算其结果
                                pramA = GetParamData(couple.ParmA, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                            }
                            else
                            {
                                //这个却是个运算式--比如 你 这种 就是参数又没有其他内容,先这样处理吧,如果有其他要求!!
                                pramA = decimal.Zero;
                            }

                            // A missing operand counts as zero when GetResult combines the two.
                            if (couple.ParmB != null)
                            {
                                //再次,P3本身如果是个运算式,则需要计算其结果
                                pramB = GetParamData(couple.ParmB, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                            }
                            else
                            {
                                //这个却是个运算式--比如 你 这种 就是参数又没有其他内容,先这样处理吧,如果有其他要求!!
                                pramB = decimal.Zero;
                            }

                            //这时候才是真正计算大小或者是否相等的时候,看看P2运算符和P3进行计算得出一个结果,看看真实的P1是否满足这个结果集
                            //代码亢余用 GetResult 函数处理
                            result = GetResult(couple.Operator, pramA, pramB);

                            //计算符合的次数,存储次数交给最大的方法处理
                            if(result != decimal.Zero)
                            {
                                // times is how often the target fits into the measured figure, as
                                // a decimal: dbInput 250 against result 100 gives 2.5. Each
                                // generic entry with a nonzero target overwrites it, so the last
                                // one wins. A zero target leaves the previous value.
                                times = dbInput/result;
                            }

                            //执行判断
                            switch (couple.LogicaFlag)
                            {
                                // Here the comparison sets isFlag directly, so a failed AND entry
                                // ends evaluation on the next pass.
                                case ">":
                                    if (dbInput > result)
                                    {
                                        isFlag = true;
                                    }
                                    else
                                    {
                                        isFlag = false;
                                    }
                                    break;
                                case ">=":
                                    if (dbInput >= result)
                                    {
                                        isFlag = true;
                                    }
                                    else
                                    {
                                        isFlag = false;
                                    }
                                    break;
                                case "=":
                                    if (dbInput == result)
                                    {
                                        isFlag = true;
                                    }
                                    else
                                    {
                                        isFlag = false;
                                    }
                                    break;
                                case "<":
                                    if (dbInput < result)
                                    {
                                        isFlag = true;
                                    }
                                    else
                                    {
                                        isFlag = false;
                                    }
                                    break;
                                case "<=":
                                    if (dbInput <= result)
                                    {
                                        isFlag = true;
                                    }
                                    else
                                    {
                                        isFlag = false;
                                    }
                                    break;
                                default:
                                    // An unrecognised comparison flag makes the entry fail.
                                    isFlag = false;
                                    break;
                            }
                        }
                    }


                    // A failed OR entry is forgiven: isFlag is set back to true and orCount
                    // records the failure, so evaluation continues with the next entry.
                    if (!couple.IsAnd)
                    {
                        //存在OR关系,那么前一个为false,后一个如果true就算true
                        if(!isFlag)
                        {
                            orCount++;
                            isFlag = true;
                        }
                    }

                    if (couple.IsAnd)
                    {
                        //or一旦结束即清0
                        if (isFlag)
                        {
                            // A passing AND entry clears orCount, so OR failures before it no
                            // longer count against the expression.
                            orCount = 0;
                        }
                    }

                    // Only entries that went through the AND/OR bookkeeping are counted. Special
                    // entries, entries without operands, entries with a null result and a failed
                    // main-product gate are not.
                    countNum++;
                }
            }

            //只有不存在or,并且条件不为空,才进行判断
            if (countNum == orCount && countNum != 0)
            {
                // The expression fails when every counted entry is an OR failure with no passing
                // AND after it. For [OR fail, OR fail], orCount 2 equals countNum 2 and the method
                // returns false; for [OR fail, AND pass], orCount is reset to 0 and it returns
                // true.
                return false;
            }

            // Otherwise the last isFlag decides. A failed OR after a passing AND, as in [AND pass,
            // OR fail], still returns true because orCount 1 differs from countNum 2.
            return isFlag;
        }

        //通用判断是否达到应用条件(dicPram:key-value格式 key有CLS/BRAND再跟上编号1.2.3.4...value为对应的值), 返回是否符合即可
        public static bool JudgeConditionFK(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel
            , t_rm_saleflow curSale, string expression, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression, ref decimal times)
        {
            // Setup matches JudgeCondition: the outputs are reset, an empty expression is
            // accepted, and one that yields no entries is rejected.
            specialExpression = null;
            times = 0;

            //如果表达式为空,是默认的全场所有商品
            if(string.IsNullOrEmpty(expression))
            {
                return true;
            }

            List<LogicalExpression> list = GetList(expression);
            if (list.Count == 0)
            {
                return false;
            }
            bool isFlag = true;
            int orCount = 0; //or总数统计
            int countNum = 0; //总的判断条件+或者存在的情况
            decimal pramA = decimal.Zero, pramB = decimal.Zero, result = decimal.Zero;
            decimal dbInput;

            foreach (LogicalExpression couple in list)
            {
                dbInput = decimal.Zero;
                //已经判断为fasle则不管后面
                if (!isFlag)
                {
                    break;
                }

                //ADD,LIMIT单独最后处理,DOUBLE在内部处理
                //这样特殊2个开头就不可能作为判断的运算式参数,虽然没有什么技术限制,暂时这样处理吧,避免复杂 by 2013-09-10
                if (couple.CommandName == "ADD" || couple.CommandName == "LIMIT" || couple.CommandName == "DOUBLE")
                {
                    // As in JudgeCondition, only the last ADD, LIMIT or DOUBLE entry is returned,
                    // and such entries are not counted.
                    specialExpression = couple;
                    continue;
                }

                //2点做统一要求:
                //根据不同类型实时从销售单原始品项以及参数dictionary中获取数据 (意思是每个条件的数据实时获取,肯定不共享ArrayList)
                //返回一个bool,一个times,调用外部去做最大判断 (times暂时只有类别数量折扣用到)
                if (couple.Result != null)
                {
                    //此处特别需要注意,原始促销判断时是根据内容部件判断是否全部具备,
                    //换购判断却是,如果其中一个件码具备就OK
                    decimal iCount = 0;
                    // Before each entry with a result is compared, the sale must hold enough of at
                    // least one required item; otherwise the whole method returns false at once.
                    bool isAddFlag = false;
                    // dict maps each required item number to its required quantity and is rebuilt
                    // from the dictionary for every entry.
                    Dictionary<string, int> dict = new Dictionary<string, int>();
                    int iDict = 1;
                    foreach (String lstKey in dicPram.Keys)
                    {
                        if (lstKey.Contains("MITEM"))
                        {
                            // Every key containing "MITEM" supplies an item, and the n-th such key
                            // met during enumeration is paired with NITn, not with the number in
                            // its own name. Add throws ArgumentException on a repeated item, a
                            // missing NITn throws KeyNotFoundException, and int.Parse throws
                            // FormatException on non-numeric text.
                            dict.Add(dicPram[lstKey], int.Parse(dicPram["NIT" + iDict]));
                            iDict++;
                        }
                    }

                    foreach (String item in dict.Keys)
                    {
                        // The count restarts for each required item, so quantities of different
                        // required items are never pooled together.
                        iCount = 0;
                        // Each sale line with the item adds its quantity. Once the count reaches
                        // the required number, the search stops.
                        foreach (EVMETOR.MODEL.t_rm_saleflow sfv in listSaleFlow)
                        {
                            if (sfv.item_no == item)
                            {
                                iCount += sfv.sale_qnty;
                                // With a requirement of 3 and lines of 2 and 1 of the item, the
                                // count reaches 3 on the second line. These lines get no sell_way,
                                // price or gift filter.
                                if (iCount >= dict[item]) // 2010.09.08 改--一般默认全部
                                {
                                    isAddFlag = true;
                                    break;//结束循环
                                }
                            }
                        }

                        if (isAddFlag)
                        {
                            // One item meeting its count is enough; the remaining required items
                            // are not checked.
                            break;//结束循环
                        }
                    }

                    if (!isAddFlag)
                    {
                        // This return bypasses the AND/OR bookkeeping, so an OR marker cannot
                        // forgive a missing item.
                        return false;
                    }

                    // After the item gate, the comparison follows the generic path of
                    // JudgeCondition: GetParamData measures the result, and ParmA and ParmB give
                    // the target.
                    dbInput = GetParamData(couple.Result, dicPram, allModel, listCls, listBrand, itemModel, curSale);

                    //如果为空,肯定参数P2/P3都为空,即不是运算式 判断1=1 此种形式 这样也可以避免下面判断 couple.ParmA.TypeNo等报错
                    if (couple.ParmA == null && couple.ParmB == null)
                    {
                        // Skipped without being counted, as in JudgeCondition, even though the
                        // item gate has already passed.
                        continue;
                    }

                    if (couple.ParmA != null)
                    {
                        //首先,P2本身如果是个运算式,则需要计算其结果
                        pramA = GetParamData(couple.ParmA, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                    }
                    else
                    {
                        //这个却是个运算式--比如 你 这种 就是参数又没有其他内容,先这样处理吧,如果有其他要求!!
                        pramA = decimal.Zero;
                    }

                    if (couple.ParmB != null)
                    {
                        //再次,P3本身如果是个运算式,则需要计算其结果
                        pramB = GetParamData(couple.ParmB, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                    }
                    else
                    {
                        //这个却是个运算式--比如 你 这种 就是参数又没有其他内容,先这样处理吧,如果有其他要求!!
                        pramB = decimal.Zero;
                    }

                    //这时候才是真正计算大小或者是否相等的时候,看看P2运算符和P3进行计算得出一个结果,看看真实的P1是否满足这个结果集
                    //代码亢余用 GetResult 函数处理
                    result = GetResult(couple.Operator, pramA, pramB);

                    //计算符合的次数,存储次数交给最大的方法处理
                    if (result != decimal.Zero)
                    {
                        // Same decimal ratio as in JudgeCondition: 250 against 100 gives 2.5, and
                        // each compared entry overwrites the previous value.
                        times = dbInput / result;
                    }

                    //执行判断
                    switch (couple.LogicaFlag)
                    {
                        // The comparison result becomes isFlag directly; a failed AND entry stops
                        // the loop on its next pass.
                        case ">":
                            if (dbInput > result)
                            {
                                isFlag = true;
                            }
                            else
                            {
                                isFlag = false;
                            }
                            break;
                        case ">=":
                            if (dbInput >= result)
                            {
                                isFlag = true;
                            }
                            else
                            {
                                isFlag = false;
                            }
                            break;
                        case "=":
                            if (dbInput == result)
                            {
                                isFlag = true;
                            }
                            else
                            {
                                isFlag = false;
                            }
                            break;
                        case "<":
                            if (dbInput < result)
                            {
                                isFlag = true;
                            }
                            else
                            {
                                isFlag = false;
                            }
                            break;
                        case "<=":
                            if (dbInput <= result)
                            {
                                isFlag = true;
                            }
                            else
                            {
                                isFlag = false;
                            }
                            break;
                        default:
                            // An unrecognised comparison flag makes the entry fail.
                            isFlag = false;
                            break;
                    }


                    //这里需要按照是OR还是AND进行处理
                    if (!couple.IsAnd && !isFlag)
                    {
                        //存在OR关系,那么前一个为false,后一个如果true就算true
                        orCount++;
                        // This is the same OR forgiveness as in JudgeCondition, written as one
                        // condition.
                        isFlag = true;
                    }

                    if (couple.IsAnd)
                    {
                        //or一旦结束即清0
                        if (isFlag)
                        {
                            // A passing AND entry clears earlier OR failures.
                            orCount = 0;
                        }
                    }

                    // Entries skipped for lacking operands never reach this count.
                    countNum++;
                }
            }

            //只有不存在or,并且条件不为空,才进行判断
            if (countNum == orCount && countNum != 0)
            {
                // False when every counted entry was a forgiven OR failure with no passing AND
                // after it.
                return false;
            }

            // Otherwise the running verdict is returned.
            return isFlag;
        }

        //通用判断是否达到应用条件 --反选明细标记的(非指定sku,指定非sku,指定对应编号的sku) 控制在于销售出的明细与master的关联
        //通用判断是否达到应用条件(dicPram:key-value格式 key有CLS/BRAND再跟上编号1.2.3.4...value为对应的值), 返回是否符合即可,如果存在包的形式,需要把特殊的ADD/LIMIT/DOUBLE---返回出来,然后统一在最下去检测该NO是否存在
        public static bool JudgeConditionMP(List<t_rm_saleflow> listSaleFlow, string expression, t_rm_plan_master master
            , Dictionary<string, string> dicPram, ref LogicalExpression specialExpression, ref decimal times)
        {
            // This variant needs a plan master whose range_flag selects the matching mode. It
            // never sets times, which therefore stays zero.
            specialExpression = null;
            times = 0;

            //如果表达式为空,是默认的全场所有商品
            if(string.IsNullOrEmpty(expression))
            {
                // An empty expression is rejected here instead of meaning "all goods".
                return false;
            }

            List<LogicalExpression> list = GetList(expression);
            //表达式为空不符合条件
            if (list.Count == 0)
            {
                return false;
            }
            // isFlag starts true, so an entry whose master range_flag is not "I" leaves it true
            // and counts as passed.
            bool isFlag = true;
            int orCount = 0; //or总数统计
            int countNum = 0; //总的判断条件+或者存在的情况
            // pramB is never assigned after this line, so every threshold below is combined with
            // zero in GetResult.
            decimal pramA = decimal.Zero, pramB = decimal.Zero, result = decimal.Zero;
            decimal dbInput;

            foreach (LogicalExpression couple in list)
            {
                dbInput = decimal.Zero;
                //已经判断为fasle则不管后面
                if (!isFlag)
                {
                    break;
                }

                //ADD,LIMIT单独最后处理,DOUBLE在内部处理
                //这样特殊2个开头就不可能作为判断的运算式参数,虽然没有什么技术限制,暂时这样处理吧,避免复杂 by 2013-09-10
                if (couple.CommandName == "ADD" || couple.CommandName == "LIMIT" || couple.CommandName == "DOUBLE")
                {
                    // Special entries are returned unjudged, the last one winning, exactly as in
                    // JudgeCondition.
                    specialExpression = couple;
                    continue;
                }

                //2点做统一要求:
                //根据不同类型实时从销售单原始品项以及参数dictionary中获取数据 (意思是每个条件的数据实时获取,肯定不共享ArrayList)
                //返回一个bool,一个times,调用外部去做最大判断 (times暂时只有类别数量折扣用到)
                if (couple.Result != null)
                {
                    //附: 反选明细记录临时表下一定不要记录为数量折扣的
                    if (master.range_flag == "I")
                    {
                        // Only range_flag "I" measures anything. For any other flag the entry
                        // keeps the current isFlag, which is true on reaching here, and is still
                        // counted.
                        ArrayList item = new ArrayList();
                        ArrayList cls = new ArrayList();
                        ArrayList brand = new ArrayList();
                        //先获取条件的所有对象
                        int num = 1;
                        // Items, classes and brands come from ITEM1…, CLS1… and BRAND1…, each read
                        // up to its first missing number.
                        while (true)
                        {
                            String itemKey = "ITEM" + num.ToString();
                            //不包含说明不存在了,退出循环
                            if (!dicPram.ContainsKey(itemKey))
                            {
                                break;
                            }
                            item.Add(dicPram[itemKey]);
                            num++;
                        }

                        int clsNum = 1;
                        while (true)
                        {
                            String clsKey = "CLS" + clsNum.ToString();
                            //不包含说明不存在了,退出循环
                            if (!dicPram.ContainsKey(clsKey))
                            {
                                break;
                            }
                            cls.Add(dicPram[clsKey]);
                            clsNum++;
                        }

                        int brandNum = 1;
                        while (true)
                        {
                            String brandKey = "BRAND" + brandNum.ToString();
                            //不包含说明不存在了,退出循环
                            if (!dicPram.ContainsKey(brandKey))
                            {
                                break;
                            }
                            brand.Add(dicPram[brandKey].ToUpper());//品牌统一转大写
                            brandNum++;
                        }


                        //现在原始品项中进行判断
                        foreach (EVMETOR.MODEL.t_rm_saleflow sfv in listSaleFlow)
                        {
                            //1.套餐以及让利标记不计--后续不做统计处理了,所以就是为了打包准确!!
                            if ((sfv.sell_way == 'C' || sfv.sell_way == 'B') || (sfv.sale_price == decimal.Zero) || sfv.Gift_type == "1")
                            {
                                // Lines with sell_way 'C' or 'B', a zero sale price, or Gift_type
                                // "1" are left out of the totals.
                                continue;
                            }

                            //如果设置了不含特价品项--那么在原价高于销售价则也不继续
                            if(!RetailGlobal.IsSpePriceJoinFull && (sfv.sale_price < sfv.source_price))
                            {
                                // When IsSpePriceJoinFull is off, a line sold below its source
                                // price is left out.
                                continue;
                            }

                            //件码
                            bool isMatchI = item.Contains(sfv.item_no.ToUpper());
                            // The line's item number is uppercased before lookup, while ITEM
                            // values are stored as given, so an ITEM value containing lowercase
                            // letters never matches.
                            if (isMatchI)
                            {
                                // IsAmt takes precedence over IsQty, and the amount follows
                                // IsPromotionBySource as elsewhere.
                                if (couple.Result.IsAmt)
                                {
                                    if (RetailGlobal.IsPromotionBySource)
                                    {
                                        dbInput += sfv.source_money;
                                    }
                                    else
                                    {
                                        dbInput += sfv.sale_money;
                                    }
                                }
                                else if (couple.Result.IsQty)
                                {
                                    dbInput += sfv.sale_qnty;
                                }
                            }

                            //品牌
                            bool isMatchB = brand.Contains(sfv.item_brand.ToUpper());
                            // Each line is counted at most once, by the first rule that matches in
                            // the order item, brand, class. A line listed both by item and by
                            // brand adds its value once. Brands match only as whole uppercased
                            // codes here, not by prefix.
                            if (isMatchB && !isMatchI)
                            {
                                if (couple.Result.IsAmt)
                                {
                                    if (RetailGlobal.IsPromotionBySource)
                                    {
                                        dbInput += sfv.source_money;
                                    }
                                    else
                                    {
                                        dbInput += sfv.sale_money;
                                    }
                                }
                                else if (couple.Result.IsQty)
                                {
                                    dbInput += sfv.sale_qnty;
                                }
                            }

                            //类
                            for (int j = 1; j <= sfv.item_clsno.Length / 2; j++)
                            {
                                // Classes still match on even-length prefixes. The check is
                                // skipped for lines already counted by item or brand.
                                if (!isMatchI && !isMatchB && cls.Contains(sfv.item_clsno.Substring(0, (2 * j))))
                                {
                                    if (couple.Result.IsAmt)
                                    {
                                        if (RetailGlobal.IsPromotionBySource)
                                        {
                                            dbInput += sfv.source_money;
                                        }
                                        else
                                        {
                                            dbInput += sfv.sale_money;
                                        }
                                    }
                                    else if (couple.Result.IsQty)
                                    {
                                        dbInput += sfv.sale_qnty;
                                    }
                                    // Breaking after the first matching prefix keeps a line
                                    // matching at several class levels from being added more than
                                    // once.
                                    break;
                                }
                            }
                        }
                        
                        //获取临界值判断--仅仅数量折扣用到
                        bool isNext = true;
                        // Thresholds T1, T2, … are scanned up to the first gap, and any single
                        // pass makes the entry true.
                        int tVal = 1;

                        //提前置为false,因为这是or关系,只要有满足就为true
                        isFlag = false;
                        while(isNext)
                        {
                            String tKey = "T" + tVal.ToString();
                            if(dicPram.ContainsKey(tKey))
                            {
                                // Each threshold is combined with a zero pramB by GetResult before
                                // the comparison.
                                pramA = SIString.TryDec(dicPram[tKey]);
                            }
                            else
                            {
                                pramA = decimal.Zero;
                                isNext = false;
                                break;
                            }

                            //计算pramA
                            result = GetResult(couple.Operator, pramA, pramB);

                            //执行判断,这里不存在or
                            bool flagVal = false;
                            // Only the five listed comparison flags can pass; any other flag
                            // fails.
                            switch (couple.LogicaFlag)
                            {
                                case ">":
                                    if (dbInput > result)
                                    {
                                        flagVal = true;
                                    }
                                    else
                                    {
                                        flagVal = false;
                                    }
                                    break;
                                case ">=":
                                    if (dbInput >= result)
                                    {
                                        flagVal = true;
                                    }
                                    else
                                    {
                                        flagVal = false;
                                    }
                                    break;
                                case "=":
                                    if (dbInput == result)
                                    {
                                        flagVal = true;
                                    }
                                    else
                                    {
                                        flagVal = false;
                                    }
                                    break;
                                case "<":
                                    if (dbInput < result)
                                    {
                                        flagVal = true;
                                    }
                                    else
                                    {
                                        flagVal = false;
                                    }
                                    break;
                                case "<=":
                                    if (dbInput <= result)
                                    {
                                        flagVal = true;
                                    }
                                    else
                                    {
                                        flagVal = false;
                                    }
                                    break;
                                default:
                                    flagVal = false;
                                    break;
                            }

                            //是否继续判断下一个临界值
                            if (flagVal)
                            {
                                // A passing threshold keeps its original dictionary value.
                                isFlag = true;
                            }
                            else
                            {
                                // A failed threshold is rewritten in the caller's dictionary,
                                // which affects later reads of the same key.
                                dicPram[tKey] = "9999999";
                            }
                            tVal++;
                        }
                    }
                    // This OR/AND bookkeeping runs for every entry with a result, including those
                    // whose range_flag is not "I".
                    if (!couple.IsAnd && !isFlag)
                    {
                        //存在OR关系,那么前一个为false,后一个如果true就算true
                        orCount++;
                        isFlag = true;
                    }

                    // A passing AND entry clears orCount, as in the other variants.
                    if (couple.IsAnd)
                    {
                        //or一旦结束即清0
                        if (isFlag)
                        {
                            orCount = 0;
                        }
                    }

                    // Special entries and entries with a null result are not counted.
                    countNum++;
                }
            }

            // False when the counted entries were all forgiven OR failures.
            if (countNum == orCount && countNum != 0)
            {
                return false;
            }

            // Otherwise the running verdict decides.
            return isFlag;
        }

        //换购也存在反选明细控制 (非仅仅指定sku,已经指定component-implement)
        //通用判断是否达到应用条件(dicPram:key-value格式 key有CLS/BRAND再跟上编号1.2.3.4...value为对应的值), 返回是否符合即可
        public static bool JudgeConditionFU(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel
            , t_rm_saleflow curSale, string expression, t_rm_plan_master master, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression, ref decimal times)
        {
            // Passes every argument unchanged to JudgeConditionFFU, including the ref outputs, and
            // returns that method's verdict.
            return JudgeConditionFFU(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, expression, master, dicPram, ref specialExpression, ref times);
        }
        #endregion
    }
}
