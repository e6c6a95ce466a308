/*
 * Parses promotion rule strings into lists of LogicalExpression and checks them against the lines
 * of a sale. GetList cuts a rule at '&' and '|', GetListLogical turns each piece into a
 * comparison, and CreateParmModel builds the up to three operands of that comparison. GetParamData
 * and GetResult turn operands into numbers, and JudgeConditionOthers sums the matching sale lines
 * and compares the sum against each T tier. The caller's parameter dictionary is shared state
 * throughout: keys such as CLS1, BRAND1, ITEM1, T1 and R1 are read by index until the first gap,
 * and tiers that fail are overwritten in it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVMETOR;
using EVMETOR.MODEL;
namespace eShop5POS
{
    public static partial class PromotionHelper
    {
        /// <summary>
        /// Builds the condition list by walking the rule one character at a time. Each '&amp;' or
        /// '|' closes the text gathered so far, and that operator then becomes the first character
        /// of the next piece. For example, "T1&gt;R1&amp;CLS1[AMT]&gt;=T2" yields the pieces
        /// "T1&gt;R1" and "&amp;CLS1[AMT]&gt;=T2". Pieces that GetListLogical rejects are dropped.
        /// </summary>
        public static List<LogicalExpression> GetList(string ruleExpression)
        {
            ruleExpression.Trim();
            List<LogicalExpression> listLogical = new List<LogicalExpression>();

            #region 将表达式拆分一个元素列表

            // Each array element is one character, and trimming each one below drops spaces
            // anywhere in the rule.
            string[] strList = toStringArray(ruleExpression);
            //拆分一个元素列表
            int i = 0;
            string lgStr = string.Empty;
            while (i < strList.Length)
            {
                lgStr = lgStr + strList[i].ToString().Trim();
                // The operator has already been appended to lgStr at this point, so the branch
                // below cuts it off again before parsing the finished piece.
                if ((strList[i].ToString() == "&" || strList[i].ToString() == "|"))
                {
                    // The length test keeps a lone operator from closing an empty piece. Without
                    // it, the re-read of the same operator after the continue below would loop
                    // forever.
                    if (lgStr != string.Empty && lgStr.Length > 1)
                    {
                        //去掉多余的最后一个运算符
                        lgStr = lgStr.Substring(0, lgStr.Length - 1);
                        //判断当前字符串是否可用作表达式初始化
                        LogicalExpression ext = GetListLogical(lgStr);
                        if (ext != null)
                        {
                            listLogical.Add(GetListLogical(lgStr));
                        }
                        // The continue skips i++, so the same '&' or '|' is read again on the next
                        // pass. It is appended to the now empty lgStr, fails the length test, and
                        // starts the next piece.
                        lgStr = string.Empty;
                        //运算符保留给下一个表达式
                        continue;
                    }
                }

                //计算完毕，进入下一次循环
                i++;
            }

            // The last piece has no operator after it to close it, so it is parsed here after the
            // loop.
            if (lgStr != string.Empty)
            {
                LogicalExpression ext = GetListLogical(lgStr);
                if (ext != null)
                {
                    listLogical.Add(GetListLogical(lgStr));
                }
                lgStr = string.Empty;
            }
            #endregion



            return listLogical;
        }

        /// <summary>
        /// 将特殊规则的字符串转换成一个数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string[] toStringArray(string str)
        {
            // Splits the string into single-character strings in order. An empty input gives an
            // empty array.
            string[] strArray = new string[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                strArray[i] = str.Substring(i, 1);
            }
            return strArray;
        }

        /// <summary>
        /// Turns one piece into a LogicalExpression with the shape Result flag ParmA operator
        /// ParmB. Empty or one-character input gives null, which GetList uses to skip a piece.
        /// </summary>
        public static LogicalExpression GetListLogical(string expression)
        {
            if (expression == string.Empty || expression.Length == 1)
            {
                return null;
            }
            // The text is uppercased, so keywords and type names match in any case.
            string strExpression = expression.ToUpper();
            LogicalExpression logical = new LogicalExpression();
            // A leading '|' or '&' sets how this condition joins the ones before it. If both
            // appear, '&' wins because it is tested last.
            if (strExpression.Contains("|"))
            {
                strExpression = strExpression.Replace("|", string.Empty);
                logical.IsAnd = false;
            }
            if (strExpression.Contains("&"))
            {
                strExpression = strExpression.Replace("&", string.Empty);
                logical.IsAnd = true;
            }
            // Each command keyword is cut out of the text so it does not disturb the operand
            // parsing below. When several keywords appear, the last one tested sets CommandName.
            if (strExpression.ToUpper().Contains("SEND"))//特殊规则送品
            {
                strExpression = strExpression.Replace("SEND", string.Empty);
                logical.CommandName = "SEND";
            }

            if (strExpression.ToUpper().Contains("REDUCE"))//特殊规则减价
            {
                strExpression = strExpression.Replace("REDUCE", string.Empty);
                logical.CommandName = "REDUCE";
            }

            if (strExpression.ToUpper().Contains("ADD"))//特殊规则优惠券总金额增加
            {
                strExpression = strExpression.Replace("ADD", string.Empty);
                logical.CommandName = "ADD";
            }

            if (strExpression.ToUpper().Contains("LIMIT"))//特殊规则限制
            {
                strExpression = strExpression.Replace("LIMIT", string.Empty);
                logical.CommandName = "LIMIT";
            }

            if (strExpression.ToUpper().Contains("DOUBLE"))//特殊规则先送再打折
            {
                strExpression = strExpression.Replace("DOUBLE", string.Empty);
                logical.CommandName = "DOUBLE";
            }



            #region 逻辑运算符
            // Every comparison flag is searched for in turn, and a later match overrides an
            // earlier one. For "A>=B" the search finds "=", then ">", then ">=", so ">=" is kept.
            // A flag at index 0 is ignored, because a left operand is required.
            int flagIndex = 0;//逻辑运算符所在的索引
            flagIndex = strExpression.IndexOf("=");
            if (flagIndex > 0)
            {
                logical.LogicaFlag = "=";
            }

            flagIndex = strExpression.IndexOf(">");
            if (flagIndex > 0)
            {
                logical.LogicaFlag = ">";
            }
            flagIndex = strExpression.IndexOf("<");
            if (flagIndex > 0)
            {
                logical.LogicaFlag = "<";
            }
            flagIndex = strExpression.IndexOf(">=");
            if (flagIndex > 0)
            {
                logical.LogicaFlag = ">=";
            }
            flagIndex = strExpression.IndexOf("<=");
            if (flagIndex > 0)
            {
                logical.LogicaFlag = "<=";
            }

            // flagIndex still holds the result of the last search, so it is pointed back at the
            // start of the chosen flag here.
            if (logical.LogicaFlag != string.Empty)
            {
                flagIndex = strExpression.IndexOf(logical.LogicaFlag);
            }
            #endregion

            #region 运算符
            // Arithmetic operators follow the same rule: the last one found at an index above 0 is
            // kept, and countIndex is then moved back to its first occurrence.
            int countIndex = 0;//运算符所在索引
            countIndex = strExpression.IndexOf("+");
            if (countIndex > 0)
            {
                logical.Operator = "+";
            }
            countIndex = strExpression.IndexOf("-");
            if (countIndex > 0)
            {
                logical.Operator = "-";
            }
            countIndex = strExpression.IndexOf("*");
            if (countIndex > 0)
            {
                logical.Operator = "*";
            }
            countIndex = strExpression.IndexOf("/");
            if (countIndex > 0)
            {
                logical.Operator = "/";
            }
            if (logical.Operator != string.Empty)
            {
                countIndex = strExpression.IndexOf(logical.Operator);
            }
            #endregion

            // The parts are cut by position, so an arithmetic operator must come after the
            // comparison flag. Trace for "CLS1[AMT]>=T1+R1": the flag is at 9 and the operator at
            // 13, which gives Result "CLS1[AMT]", ParmA "T1" and ParmB "R1".
            if (flagIndex > 0)
            {
                logical.Result = CreateParmModel(strExpression.Substring(0, flagIndex));
                if (countIndex > 0)
                {
                    // ParmA is the text between the end of the flag and the operator, and ParmB is
                    // everything after the operator.
                    logical.ParmA = CreateParmModel(strExpression.Substring(flagIndex + logical.LogicaFlag.Length, countIndex - flagIndex - logical.LogicaFlag.Length));
                    logical.ParmB = CreateParmModel(strExpression.Substring(countIndex + logical.Operator.Length, strExpression.Length - countIndex - logical.Operator.Length));
                }
                else
                {
                    // With no arithmetic operator, everything after the flag is ParmA, and ParmB
                    // is left unset.
                    logical.ParmA = CreateParmModel(strExpression.Substring(flagIndex + logical.LogicaFlag.Length, strExpression.Length - flagIndex - logical.LogicaFlag.Length));
                }
            }
            else
            {
                // Text with no comparison flag becomes a bare Result operand.
                logical.Result = CreateParmModel(strExpression);
            }
            return logical;
        }

        /// <summary>
        /// Builds an operand from text such as "CLS1[AMT]" or "T2". Empty text gives null, which
        /// GetParamData later reads as 0.
        /// </summary>
        public static ParmModel CreateParmModel(string parmStr)
        {
            if (parmStr == string.Empty)
            {
                return null;
            }
            ParmModel pModel = new ParmModel();
            // SourceStr keeps the text before the [AMT] and [QTY] tags are removed, and
            // CheckDiscount compares operands by this text.
            pModel.SourceStr = parmStr;
            if (parmStr.Contains("[AMT]"))
            {
                parmStr = parmStr.Replace("[AMT]", string.Empty);
                pModel.IsAmt = true;
            }
            if (parmStr.Contains("[QTY]"))
            {
                parmStr = parmStr.Replace("[QTY]", string.Empty);
                pModel.IsQty = true;
            }

            #region 判断类型
            // Type names are tested from short to long so that longer names, which contain shorter
            // ones, override them. For example, "RITEM1" matches "R", "T", "ITEM" and "RITEM" in
            // turn and ends as RITEM, while "BRAND1" ends as BRAND after first matching "R".
            if (parmStr.Contains("T"))
            {
                pModel.TypeNo = "T";
            }
            if (parmStr.Contains("R"))
            {
                pModel.TypeNo = "R";
            }

            if (parmStr.Contains("ALL"))
            {
                pModel.TypeNo = "ALL";
            }
            if (parmStr.Contains("CLS"))
            {
                pModel.TypeNo = "CLS";
            }
            if (parmStr.Contains("BRAND"))
            {
                pModel.TypeNo = "BRAND";
            }
            if (parmStr.Contains("ITEM"))
            {
                pModel.TypeNo = "ITEM";
            }
            if (parmStr.Contains("BARCODE"))
            {
                pModel.TypeNo = "BARCODE";
            }
            if (parmStr.Contains("WBCLS"))
            {
                pModel.TypeNo = "WBCLS";
            }
            if (parmStr.Contains("OBCLS"))
            {
                pModel.TypeNo = "OBCLS";
            }
            if (parmStr.Contains("RCLS"))
            {
                pModel.TypeNo = "RCLS";
            }
            if (parmStr.Contains("RBRAND"))
            {
                pModel.TypeNo = "RBRAND";
            }
            if (parmStr.Contains("RITEM"))
            {
                pModel.TypeNo = "RITEM";
            }
            #endregion

            #region 判断编号

            // CodeNo is the whole remaining text, such as "CLS1". It is the key that GetParamData
            // uses to look up the parameter dictionary.
            pModel.CodeNo = parmStr;

            //判断编号是"N"排除结尾符"N"，是否等于类型
            if (pModel.CodeNo.Length == pModel.TypeNo.Length + 1 && pModel.CodeNo.EndsWith("N"))
            {
                pModel.IsN = true;
            }
            #endregion

            #region 判断金额还是数量
            //判断类型是否为all、cls、brand、item
            if (pModel.TypeNo == "ALL" || pModel.TypeNo == "CLS" || pModel.TypeNo == "BRAND" || pModel.TypeNo == "ITEM" || pModel.TypeNo == "BARCODE"
                || pModel.TypeNo == "WBCLS" || pModel.TypeNo == "OBCLS")
            {
                //判断金额或数量都不存在情况下，强制数量为true
                if (!pModel.IsAmt && !pModel.IsQty)
                {
                    // For the listed grouping types, an operand with no tag counts quantity. T, R
                    // and the types starting with R keep both flags false.
                    pModel.IsQty = true;
                }
            }
            #endregion

            return pModel;
        }

        /// <summary>
        /// Applies one arithmetic operator. Division by zero gives 0 instead of throwing. Any
        /// unknown or empty operator adds, so GetResult("", 5, 0) returns 5.
        /// </summary>
        public static decimal GetResult(string Operator, decimal parmA, decimal parmB)
        {
            decimal result = 0;
            switch (Operator)
            {
                //相加
                case "+":
                    result = parmA + parmB;
                    break;
                //相减
                case "-":
                    result = parmA - parmB;
                    break;
                //相乘
                case "*":
                    result = parmA * parmB;
                    break;
                //相除
                case "/":
                    if (parmB == 0)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = parmA / parmB;
                    }
                    break;
                default:
                    result = parmA + parmB;
                    break;
            }
            return result;

        }

        /// <summary>
        /// Turns an operand into a number using the pre-grouped totals, the current sale row, or
        /// the parameter dictionary. A null operand gives 0. Any exception is logged and the value
        /// held so far is returned.
        /// </summary>
        public static decimal GetParamData(ParmModel parm, Dictionary<string, string> dicPram, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curRow)
        {
            decimal result = 0;
            if (parm == null)
            {
                return result;
            }
            try
            {
                #region 判断类型

                // For grouping types, when both IsAmt and IsQty are set, the quantity wins because
                // it is assigned second. Types not listed here, such as RCLS, give 0.
                switch (parm.TypeNo)
                {
                    case "ALL":
                        //查询该类型下数量、金额
                        if (parm.IsAmt)
                        {
                            result = allModel.Amt;
                        }
                        if (parm.IsQty)
                        {
                            result = allModel.Qty;
                        }
                        break;
                    case "CLS":
                        string clsNo = string.Empty;
                        // A bare "CLS", whose code equals its type, means the current row's own
                        // class. A code such as "CLS1" reads the class number from
                        // dicPram["CLS1"]. A missing key throws and ends in the catch with 0.
                        if (parm.TypeNo == parm.CodeNo)
                        {
                            //编号和类型相同，查询该商品下数量、金额
                            clsNo = curRow.item_clsno.Trim();
                        }
                        else
                        {
                            //取编号对应数据
                            clsNo = dicPram[parm.CodeNo];
                        }
                        // A class or brand with no group in the list gives 0.
                        GroupModel clsModel = listCls.Find(o => o.GroupNo == clsNo);
                        if (clsModel == null)
                        {
                            return result;
                        }
                        if (parm.IsAmt)
                        {
                            result = clsModel.Amt;
                        }
                        if (parm.IsQty)
                        {
                            result = clsModel.Qty;
                        }

                        break;
                    case "BRAND":
                        string brandNo = string.Empty;
                        if (parm.TypeNo == parm.CodeNo)
                        {
                            brandNo = curRow.item_brand.Trim();
                        }
                        else
                        {
                            brandNo = dicPram[parm.CodeNo];
                        }
                        GroupModel brandModel = listBrand.Find(o => o.GroupNo == brandNo);
                        if (brandModel == null)
                        {
                            return result;
                        }
                        if (parm.IsAmt)
                        {
                            result = brandModel.Amt;
                        }
                        if (parm.IsQty)
                        {
                            result = brandModel.Qty;
                        }

                        break;
                    case "ITEM":
                        string itemNoStr = string.Empty;
                        // A bare "ITEM" reads the current row's price or quantity. A numbered item
                        // code reads the totals of itemModel.
                        if (parm.TypeNo == parm.CodeNo)
                        {

                            //编号和类型相同，查询该商品下数量、金额
                            itemNoStr = curRow.item_no;

                            if (parm.IsAmt)
                            {
                                result = curRow.source_price;
                            }
                            if (parm.IsQty)
                            {
                                result = curRow.sale_qnty;
                            }
                        }
                        else
                        {
                            itemNoStr = dicPram[parm.CodeNo];
                            if (parm.IsAmt)
                            {
                                result = itemModel.Amt;
                            }
                            if (parm.IsQty)
                            {
                                result = itemModel.Qty;
                            }
                       }
                        break;
                    case "T":
                        // T and R operands are numbers stored directly in the dictionary under
                        // their code. An absent key gives 0.
                        if (dicPram.ContainsKey(parm.CodeNo))
                        {
                            result = SIString.TryDec(dicPram[parm.CodeNo]);
                        }
                        else
                        {
                            result = 0;
                        }
                        break;
                    case "R":
                        if (dicPram.ContainsKey(parm.CodeNo))
                        {
                            result = SIString.TryDec(dicPram[parm.CodeNo]);
                        }
                        else
                        {
                            result = 0;
                        }
                        break;
                    default:
                        break;
                }

                #endregion


            }

            catch (Exception ex)
            {
                // The message and stack trace are written to the error log, and the caller still
                // gets a number.
                Gfunc.WriteErrorLog(string.Format("{0};{1}", ex.Message, ex.StackTrace));
                return result;
            }


            return result;
        }

        /// <summary>
        /// Recognises a percentage-style condition: the operator is "*", all three operands are
        /// present, and the result operand is one factor while the other factor is an R parameter.
        /// For example, "ALL[AMT]=ALL[AMT]*R1" matches.
        /// </summary>
        private static bool CheckDiscount(LogicalExpression lgModel)
        {
            #region 判断是否为折扣
            if (lgModel.Operator != "*")
            {
                return false;
            }
            if (lgModel.Result == null || lgModel.ParmA == null || lgModel.ParmB == null)
            {
                return false;
            }
            if (lgModel.Result.SourceStr == lgModel.ParmB.SourceStr && lgModel.ParmA.TypeNo == "R"
                || lgModel.Result.SourceStr == lgModel.ParmA.SourceStr && lgModel.ParmB.TypeNo == "R")
            {
                return true;
            }
            return false;
            #endregion

        }

        /// <summary>
        /// Same as the overload below, but the times output is dropped.
        /// </summary>
        public static Boolean JudgeConditionOthers(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, string expression, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression, string ruleNo)
        {
            decimal discRate = 0;
            return JudgeConditionOthers(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, expression, dicPram, ref specialExpression, ref discRate, ruleNo);
        }

        /// <summary>
        /// Checks whether a sale satisfies a promotion's condition string. ADD, LIMIT and DOUBLE
        /// pieces are handed back through specialExpression instead of being tested. Every other
        /// piece is tested against the T tiers in dicPram, and dicPram may be changed as a side
        /// effect.
        /// </summary>
        public static Boolean JudgeConditionOthers(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, string expression, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression, ref decimal times, string ruleNo)
        {
            // Both outputs are reset first, so an early return does not pass back values from an
            // earlier call.
            specialExpression = null;
            times = 0;

            #region 逻辑运算符
            // An empty condition means the promotion has no condition, so it always passes.
            if (string.IsNullOrEmpty(expression))
            {
                return true;
            }
            // A non-empty expression that parses to no pieces fails.
            List<LogicalExpression> listLogical = GetList(expression);
            if (listLogical.Count == 0)
            {
                return false;
            }
            bool result = true;
            int notAllIndex = 0;//判断或者
            int listCount = 0;
            decimal parmA = 0;//参数A
            decimal parmB = 0;//参数B
            decimal parmC = 0;//和值
            // The loop keeps going after a failure but skips every remaining piece, so the first
            // failed '&' condition decides the outcome.
            foreach (LogicalExpression lgModel in listLogical)
            {
                decimal sum = 0;
                if(result == false)
                    continue;

                // Special commands do not count as conditions. If several appear, the last one is
                // returned.
                if (lgModel.CommandName == "ADD" || lgModel.CommandName == "LIMIT" || lgModel.CommandName == "DOUBLE")
                {
                    specialExpression = lgModel;
                }
                else if (lgModel.Result != null)
                {
                    #region 判断条件是否满足
                    // The indexed keys CLS1, CLS2 and so on are gathered until the first missing
                    // number. A gap such as CLS1 followed by CLS3 stops at CLS1. Brand and item
                    // values are uppercased, while class values are kept as they are.
                    ArrayList listClsNo = new ArrayList();
                    for (int i = 1; ; i++)
                    {
                        string NoCls = "CLS" + i.ToString();
                        if (dicPram.ContainsKey(NoCls))
                        {
                            listClsNo.Add(dicPram[NoCls]);
                        }
                        else
                        {
                            break;
                        }
                    }
                    ArrayList listBrandNo = new ArrayList();
                    for (int i = 1; ; i++)
                    {
                        string NoBrand = "BRAND" + i.ToString();
                        if (dicPram.ContainsKey(NoBrand))
                        {
                            listBrandNo.Add(dicPram[NoBrand].ToUpper());
                        }
                        else
                        {
                            break;
                        }
                    }
                    ArrayList listItemNo = new ArrayList();
                    for (int i = 1; ; i++)
                    {
                        string NoItem = "ITEM" + i.ToString();
                        if (dicPram.ContainsKey(NoItem))
                        {
                            listItemNo.Add(dicPram[NoItem].ToUpper());
                        }
                        else
                        {
                            break;
                        }
                    }

                    // The sum depends only on the dictionary's class, brand and item lists and on
                    // the Result operand's amount or quantity flag. Lines whose sell_way is 'B'
                    // are left out.
                    foreach (t_rm_saleflow sf in listSaleFlow)
                    {
                        if (sf.sell_way != 'B')
                        {
                            #region 根据条件判断类型
                            bool isCls = false;
                            bool isBrand = false;
                            // A line that matches an item number is counted without checking its
                            // class or brand.
                            bool isItemNo = listItemNo.Contains(sf.item_no.ToUpper());

                            if (!isItemNo)
                            {
                                // Class codes are matched at every even-length prefix. For
                                // item_clsno "010203", the prefixes "01", "0102" and "010203" are
                                // checked.
                                for (int i = 1; i <= sf.item_clsno.Length / 2; i++)
                                {
                                    if (listClsNo.Contains(sf.item_clsno.Substring(0, 2 * i)))
                                    {
                                        isCls = true;
                                    }
                                }
                                // By default, brands are matched the same way as classes. An
                                // odd-length brand that finds no match is then tried at odd
                                // prefixes: "ABCDE" checks "A", "ABC" and "ABCDE". With
                                // OpenBrandOneLevel6bit set, only the whole brand code matches.
                                if (!RetailGlobal.OpenBrandOneLevel6bit)
                                {
                                    for (int i = 1; i <= sf.item_brand.Length / 2; i++)
                                    {
                                        if (listBrandNo.Contains(sf.item_brand.Substring(0, 2 * i)))
                                        {
                                            isBrand = true;
                                        }
                                    }
                                    if (!isBrand && (sf.item_brand.Length % 2 > 0))
                                    {
                                        for (int i = 1; i <= (sf.item_brand.Length / 2 + 1); i++)
                                        {
                                            if (listBrandNo.Contains(sf.item_brand.Substring(0, 2 * i - 1)))
                                            {
                                                isBrand = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (listBrandNo.Contains(sf.item_brand))
                                    {
                                        isBrand = true;
                                    }
                                }
                            }
                            if (isCls || isBrand || isItemNo)
                            {
                                // An amount condition adds source_money and a quantity condition
                                // adds sale_qnty. If neither flag is set, a matching line adds
                                // nothing.
                                if (lgModel.Result.IsAmt)
                                {
                                    sum += sf.source_money;
                                }
                                else if (lgModel.Result.IsQty)
                                {
                                    sum += sf.sale_qnty;
                                }
                            }
                            #endregion
                        }
                    }
                    //尝试获取参数T
                    bool isExit = true;
                    int iT = 1;
                    // The result starts as false, so a condition with no T1 in the dictionary
                    // fails.
                    result = false;
                    // Tiers T1, T2 and so on are tried in order until the first missing key. The
                    // condition passes if any single tier passes.
                    while (isExit)
                    {
                        string noT = "T" + iT.ToString();
                        if (dicPram.ContainsKey(noT))
                        {
                            parmA = SIString.TryDec(dicPram[noT]);
                        }
                        else
                        {
                            parmA = 0;
                            isExit = false;
                            break;
                        }
                        // parmB is read from the condition's second operand, such as R1. With no
                        // operator it is 0, so parmC equals the T value.
                        parmB = GetParamData(lgModel.ParmB, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                        parmC = GetResult(lgModel.Operator, parmA, parmB);
                        bool subResult = false;
                        // Compares the line sum against the tier threshold. For example, with flag
                        // ">=", T1 "100", operator "+" and ParmB R1 worth 20, the threshold parmC
                        // is 120, so a sum of 150 passes. An unknown flag fails.
                        switch (lgModel.LogicaFlag)
                        {
                            case ">":
                                if (sum > parmC)
                                {
                                    subResult = true;
                                }
                                break;
                            case ">=":
                                if (sum >= parmC)
                                {
                                    subResult = true;
                                }
                                break;
                            case "=":
                                if (sum == parmC)
                                {
                                    subResult = true;
                                }
                                break;
                            case "<":
                                if (sum < parmC)
                                {
                                    subResult = true;
                                }
                                break;
                            case "<=":
                                if (sum <= parmC)
                                {
                                    subResult = true;
                                }
                                break;
                            default:
                                subResult = false;
                                break;

                        }
                        if (subResult)
                        {
                            result = true;
                        }
                        else//不满足条件，替换参数为==9999999
                        {
                            // A failed tier is overwritten in the caller's dictionary, so any
                            // later read of this key in this or another call gets the new value
                            // instead of the original threshold.
                            dicPram[noT] = "9999999";
                        }
                        iT++;
                    }
                    //or不满足时计数并继续
                    if (!lgModel.IsAnd)
                    {
                        // A failed '|' condition is counted but does not stop the loop. A
                        // condition whose IsAnd is false, which includes a first piece with no
                        // leading '|', is handled the same way.
                        if (!result)
                        {
                            notAllIndex++;
                            result = true;
                        }
                    }
                    //and满足时重置计数
                    if (lgModel.IsAnd)
                    {
                        // A passing '&' condition clears the count of failed '|' conditions before
                        // it. For "A|B&C" with A and B failing and C passing, the count returns to
                        // 0.
                        if (result)
                        {
                            notAllIndex = 0;
                        }
                    }
                    #endregion
                    // Only tested conditions are counted, not special commands.
                    listCount++;
                }
            }
            // If every tested condition was a failed '|' condition, the whole check fails. For
            // "A|B", the check fails only when both A and B miss their tiers.
            if (listCount == notAllIndex && listCount != 0)
            {
                return false;
            }
            // When only special commands were found, listCount is 0 and the result stays true.
            return result;

            #endregion

        }

        /// <summary>
        /// Forwards to the overload that takes a ref decimal. The local rate starts at 0, and its
        /// final value is dropped.
        /// </summary>
        public static Boolean JudgeCondition(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, string expression, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression)
        {
            decimal discRate = 0;
            return JudgeCondition(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, expression, dicPram, ref specialExpression, ref discRate);
        }
    }
}
