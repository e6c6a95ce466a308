/*
 * Applies promotion-plan results to the lines of a sale. Each method reads a plan's parameters
 * from planModel.DicParm (keys such as R1, T1, CLS1, BRAND1 and ITEM1). It decides which lines
 * qualify by range_flag, class-code prefix, brand or item number. The new price is a rate times
 * either the line's source_price or a VIP base price from GetVipPriceInfo, written back through
 * SetResultToSaleflow. DD, DQ, MD and MQ write a price only when it is below the current
 * sale_price. The tiered method instead rewrites the caller's list into unit rows sorted by
 * source_price, counts quantity as it walks them, and picks the best satisfied tier for each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.MODEL;
using System.Collections;
namespace eShop5POS
{
    public static partial class PromotionHelper
    {
        #region 促销方案执行结果逻辑
        /// <summary>
        /// 特价处理逻辑
        /// </summary>
        public static bool ExecResultOfAddForDD(List<t_rm_saleflow> listSaleFlow,  //交易pos_detail
            GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel,//相关参数
            t_rm_saleflow curSale,//当前执行saleflow
            t_rm_plan_master planModel,//方案模型
            LogicalExpression specialExpression, t_rm_vip_info vipInfo = null,List<t_rm_vip_cls_discount> vipTypeClsDiscount=null)//特价操作相关参数
        {
            
            // Rate multiplied into the base price. For example, an R1 of 0.8 on a source_price of
            // 50 gives 40.
            decimal dcount = 0;//执行折扣
            decimal pric = 0;//打折后价格
            bool isProm = false;//是否参与促销
            string clsCode = string.Empty;
            string brandCode = string.Empty;
            string strCompr = string.Empty;
            int clsNoLength = 0;
            int brandLength = 0;
            //获取折扣
            if (planModel.DicParm.ContainsKey("R1"))
            {
                // SIString.TryDec turns the stored parameter into a decimal. A value of 0 here is
                // treated the same as a missing R1.
                dcount = SIString.TryDec(planModel.DicParm["R1"]);
            }
            else
                dcount = 0;

            // Without a usable rate nothing is priced and false is returned. Once past this point
            // the method returns true even if no line changed, so a caller can only tell "no rate"
            // apart from "ran".
            if (dcount == 0)
                return false;

            //遍历小票数据进行折扣打折
            foreach (t_rm_saleflow item in listSaleFlow)
            {
                //是否执行商品价格>0检查
                if (item.sale_price == 0)
                    continue;

                // Gift lines keep their price.
                if (item.Gift_type == "1")
                    continue;
                // Only lines whose allowDiscount is exactly "1" take part. Any other value, null
                // included, excludes the line.
                if (item.allowDiscount != "1")//可折扣属性
                    continue;

                #region 品牌类别判断

                // Reset for every line so that a match on the previous line does not carry over.
                isProm = false;

                //全场
                if (planModel.range_flag == "A")
                {
                    // Whole-store scope: every line that passed the filters above qualifies.
                    isProm = true;
                }

                //按品牌
                else if (planModel.range_flag == "B")
                {
                    // Brand scope needs a BRAND1 parameter. Without it, no line qualifies.
                    if (planModel.DicParm.ContainsKey("BRAND1"))
                    {
                        brandCode = SIString.TryStr(planModel.DicParm["BRAND1"]);

                        // The length of BRAND1 is used below when the six-character brand switch
                        // is off.
                        brandLength = brandCode.Length;
                        // With RetailGlobal.OpenBrandOneLevel6bit on, the whole item_brand is
                        // compared with BRAND1. With it off, item_brand is first passed through
                        // SIString.SubChar with the length of BRAND1, so only a part sized like
                        // the parameter is compared.
                        if (RetailGlobal.OpenBrandOneLevel6bit)
                        {
                            if (SIString.CheckString(item.item_brand, brandCode))
                            {
                                isProm = true;
                            }
                        }
                        else
                        {
                            if (SIString.CheckString(SIString.SubChar(item.item_brand, brandLength), brandCode))
                            {
                                isProm = true;
                            }
                        }
                    }
                }
                //按分类
                else if (planModel.range_flag == "C")
                {
                    // Class scope needs a CLS1 parameter. Without it, no line qualifies.
                    if (planModel.DicParm.ContainsKey("CLS1"))
                    {
                        clsCode = SIString.TryStr(planModel.DicParm["CLS1"]);

                        clsNoLength = clsCode.Length;

                        // Class codes are compared as prefixes. If CLS1 is "01" and the line's
                        // class is "0105", the first two characters "01" are compared. If CLS1 is
                        // as long as or longer than the class, the whole class code is compared
                        // with it instead.
                        if (clsNoLength < item.item_clsno.Length)//按分類，類別長度小於商品長度，從商品截取相同長度比較
                        {
                            strCompr = item.item_clsno.Substring(0, clsNoLength).ToString();
                            if (SIString.CheckString(clsCode, strCompr))
                            {
                                isProm = true;
                            }
                        }
                        else//按分類，類別長度大於於商品長度，從商品長度相同比較
                        {
                            if (SIString.CheckString(item.item_clsno, clsCode))
                            {
                                isProm = true;
                            }
                        }
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    // Item scope compares every line with the item of curSale. Only lines carrying
                    // the same item number as the triggering line qualify.
                    if (SIString.CheckString(item.item_no, curSale.item_no))
                    {
                        isProm = true;
                    }
                }
                else
                {
                    // Any other range_flag makes no line qualify, so the plan changes nothing but
                    // still returns true.
                    isProm = false;
                }

                #endregion 品牌类别判断
                if (isProm)
                {
                    //折扣是否VIP合一
                    if (planModel.rule_no == "DD" && planModel.other_para == "1" && !String.IsNullOrEmpty(item.card_no))
                    {
                        //获取当前CLS的VIP折扣
                        decimal dVipDisc = GetVipPriceInfo(vipInfo, item, vipTypeClsDiscount);
                        // VIP-combined pricing applies only when the plan is DD, other_para is "1"
                        // and the line has a card number. The rate then multiplies the VIP base
                        // from GetVipPriceInfo instead of source_price.
                        pric = dVipDisc * dcount;
                    }
                    else
                    {
                        // The rate always multiplies the undiscounted source_price, not the
                        // current sale_price, so a second plan does not compound on the first
                        // one's result.
                        pric = item.source_price * dcount;
                    }

                    // The result is applied only when it lowers the price. A line already at 35 is
                    // left alone against a computed 40, so a better earlier result is kept.
                    if (item.sale_price > pric)
                    {
                        SetResultToSaleflow(planModel, item, pric);
                    }
                }
            }
            // True means a rate existed, not that any line was repriced.
            return true;
        }

        /// <summary>
        /// 特卖
        /// </summary>
        public static bool ExecResultOfAddForDQ(List<t_rm_saleflow> listSaleFlow,  //交易pos_detail
            GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel,//相关参数
            t_rm_saleflow curSale,//当前执行saleflow
            t_rm_plan_master planModel,//方案模型
            LogicalExpression specialExpression, t_rm_vip_info _vipInfo = null, List<t_rm_vip_cls_discount> VipTypeClsDiscount = null)//特价操作相关参数
        {
            // Rate read from R1, handled exactly as in ExecResultOfAddForDD.
            decimal dcount = 0;//执行折扣
            decimal pric = 0;//特卖后价格
            bool isProm = false;//是否参与促销
            string clsCode = string.Empty;
            string brandCode = string.Empty;
            string strCompr = string.Empty;
            int clsNoLength = 0;
            int brandLength = 0;
            //获取特卖折扣
            if (planModel.DicParm.ContainsKey("R1"))
            {
                dcount = SIString.TryDec(planModel.DicParm["R1"]);
            }
            else
                dcount = 0;

            // A missing or zero R1 ends the method with false before any line is looked at.
            if (dcount == 0)
                return false;

            //遍历小票数据进行特卖
            foreach (t_rm_saleflow item in listSaleFlow)
            {
                //是否执行商品价格>0检查
                if (item.sale_price == 0)
                    continue;

                if (item.Gift_type == "1")
                    continue;
                // Unlike ExecResultOfAddForDD, lines with sell_way 'B' are excluded from this plan
                // type.
                if (item.sell_way == 'B')
                {
                    continue;
                }

                // Same allowDiscount rule as DD: only the exact value "1" qualifies.
                if (item.allowDiscount != "1")//可折扣属性
                    continue;

                #region //品牌类别判断

                // Cleared for each line so scope matches do not leak between lines.
                isProm = false;

                //全场
                if (planModel.range_flag == "A")
                {
                    isProm = true;
                }
                //按品牌
                else if (planModel.range_flag == "B")
                {
                    if (planModel.DicParm.ContainsKey("BRAND1"))
                    {
                        brandCode = SIString.TryStr(planModel.DicParm["BRAND1"]);
                        brandLength = brandCode.Length;
                        // Brand matching follows the same switch as in ExecResultOfAddForDD: a
                        // full comparison when OpenBrandOneLevel6bit is on, a SubChar-sized
                        // comparison otherwise.
                        if (RetailGlobal.OpenBrandOneLevel6bit)
                        {
                            if (SIString.CheckString(item.item_brand, brandCode))
                            {
                                isProm = true;
                            }
                        }
                        else
                        {
                            if (SIString.CheckString(SIString.SubChar(item.item_brand, brandLength), brandCode))
                            {
                                isProm = true;
                            }
                        }
                    }
                }
                //按分类
                else if (planModel.range_flag == "C")
                {
                    if (planModel.DicParm.ContainsKey("CLS1"))
                    {
                        clsCode = SIString.TryStr(planModel.DicParm["CLS1"]);

                        clsNoLength = clsCode.Length;

                        // Class matching uses the same prefix rule as DD. A shorter CLS1 is
                        // checked against that many leading characters of item_clsno.
                        if (clsNoLength < item.item_clsno.Length)
                        {
                            strCompr = item.item_clsno.Substring(0, clsNoLength).ToString();
                            if (SIString.CheckString(clsCode, strCompr))
                            {
                                isProm = true;
                            }
                        }
                        else
                        {
                            if (SIString.CheckString(item.item_clsno, clsCode))
                            {
                                isProm = true;
                            }
                        }
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    // Same item-number test against the triggering curSale.
                    if (SIString.CheckString(item.item_no, curSale.item_no))
                    {
                        isProm = true;
                    }
                }
                else
                {
                    isProm = false;
                }

                #endregion//品牌类别判断
                if (isProm)
                {
                    //特卖是否VIP合一
                    if (planModel.rule_no == "DQ" && planModel.other_para == "1" && !String.IsNullOrEmpty(item.card_no))
                    {
                        //获取当前分类的VIP折扣
                        decimal dVipDisc = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);

                        // VIP combination for this plan type requires rule_no "DQ", other_para "1"
                        // and a card number on the line.
                        pric = dVipDisc * dcount;
                    }
                    else
                    {
                        // The price is based on source_price, so repeated runs of the plan give
                        // the same figure rather than shrinking the price each time.
                        pric = item.source_price * dcount;
                    }

                    // Only a lower price is written, e.g. source_price 20 with R1 0.5 gives 10,
                    // which is applied only if sale_price is above 10.
                    if (item.sale_price > pric)
                    {
                        SetResultToSaleflow(planModel, item, pric);
                    }
                }
            }
            // Returned once R1 was usable, whatever happened to individual lines.
            return true;
        }

        /// <summary>
        /// 阶梯特卖逻辑
        /// </summary>
        public static void ExecResultOfAddForJTDQ(List<t_rm_saleflow> listSaleFlow,//交易pos_detail
            t_rm_saleflow curSale,//当前执行saleflow对象
            List<t_rm_plan_master> listPlanModel,//多个促销方案指令集
            t_rm_vip_info _vipInfo = null, List<t_rm_vip_cls_discount> VipTypeClsDiscount = null)
        {
            // Running quantity of qualifying rows walked so far, in descending source_price order.
            // It is compared with each whole-store plan's T1.
            decimal dcount = 0;//购买满数量计算特卖参数
            // Per-class, per-brand and per-item running quantities. They are declared outside the
            // row loop, so counts build up across the whole walk and a tier is reached once enough
            // matching rows have been counted.
            Dictionary<string, decimal> sumDictCls = new Dictionary<string, decimal>(); //每类对应的数量
            Dictionary<string, decimal> sumDictBrand = new Dictionary<string, decimal>(); //每个品牌对应的数量
            Dictionary<string, decimal> sumDictItem = new Dictionary<string, decimal>();//每个商品对应的数量
            // Plans are bucketed by range_flag. A plan with any other range_flag is not considered
            // at all.
            List<t_rm_plan_master> plansAll = new List<t_rm_plan_master>();
            List<t_rm_plan_master> plansByCls = new List<t_rm_plan_master>();
            List<t_rm_plan_master> plansByBrand = new List<t_rm_plan_master>();
            List<t_rm_plan_master> plansBySingle = new List<t_rm_plan_master>();

            foreach (t_rm_plan_master item in listPlanModel)
            {
                if (item.range_flag == "A")
                {
                    plansAll.Add(item);
                }
                else if (item.range_flag == "C")
                {
                    plansByCls.Add(item);
                }
                else if (item.range_flag == "B")
                {
                    plansByBrand.Add(item);
                }
                else if (item.range_flag == "I")
                {
                    plansBySingle.Add(item);
                }
            }

            List<t_rm_saleflow> listSaleFlowGifts = new List<t_rm_saleflow>();

            for (int l = 0; l < listSaleFlow.Count; l++)
            {
                // Fresh items with no spec_flag and not sold with sell_way 'C' stay as one row
                // whatever their quantity.
                if (listSaleFlow[l].IsFreshItem && string.IsNullOrEmpty(listSaleFlow[l].spec_flag) && listSaleFlow[l].sell_way != 'C')
                {
                    listSaleFlowGifts.Add(listSaleFlow[l]);
                }
                else if (listSaleFlow[l].sale_qnty > 1)//数量>1拆分为数量为1的促销计算方式
                {
                    // A row with quantity above 1 becomes one clone per unit so that each unit can
                    // fall into a different tier. The last clone takes the remainder, so quantity
                    // 2.5 yields clones of 1, 1 and 0.5.
                    decimal tmp = listSaleFlow[l].sale_qnty;
                    for (decimal index = 0; index < listSaleFlow[l].sale_qnty; index++)
                    {
                        t_rm_saleflow item = listSaleFlow[l].Clone() as t_rm_saleflow;

                        item.sale_qnty = tmp > 1 ? 1 : tmp;
                        // Money is recomputed per clone and rounded to the number of decimals
                        // given by the second character of PosSaleAmtPointF.
                        item.sale_money = Math.Round(item.sale_qnty * item.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        item.source_money = Math.Round(item.source_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        tmp -= 1;
                        listSaleFlowGifts.Add(item);
                    }
                }
                else
                {
                    // Rows with quantity 1 or less are kept as they are.
                    listSaleFlowGifts.Add(listSaleFlow[l]);
                }
            }

            //特卖促销计算如不加处理，可能产生两个特卖的方案都计算了促销
            //特卖明细根据原价大小进行排序
            List<t_rm_saleflow> lstDQ = new List<t_rm_saleflow>();
            // Zero-priced, gift and spec_flag "pd"/"pc" rows go here. They are appended after the
            // sorted rows and are never priced by a tier.
            List<t_rm_saleflow> lstOther = new List<t_rm_saleflow>();
            foreach (var item in listSaleFlowGifts)
            {
                // These are the same conditions the pricing loop below skips, so the running count
                // only ever includes rows from lstDQ.
                if (item.sale_price == 0 || item.Gift_type == "1" || item.spec_flag == "pd" || item.spec_flag == "pc")
                {
                    lstOther.Add(item);
                    continue;
                }
                lstDQ.Add(item);
            }
            t_rm_saleflow tmpModel = null;
            //循环两次，从每条明细和之后明细两两比较
            for (int i = 0; i < lstDQ.Count; i++)
            {
                for (int j = i + 1; j < lstDQ.Count; j++)
                {
                    if (lstDQ[j].source_price > lstDQ[i].source_price)
                    {
                        tmpModel = lstDQ[i];
                        lstDQ[i] = lstDQ[j];
                        lstDQ[j] = tmpModel;
                    }
                }

            }
            // The caller's list is rewritten in place. After this method returns it holds the
            // split clones: sorted rows first, held-aside rows last.
            listSaleFlow.Clear();
            foreach (var item in lstDQ)
            {
                listSaleFlow.Add(item);
            }
            foreach (var item in lstOther)
            {
                listSaleFlow.Add(item);
            }
            // The skip conditions repeat the partition above, so every held-aside row is passed
            // over here.
            foreach (t_rm_saleflow item in listSaleFlow)
            {
                //是否执行商品价格>0检查
                if (item.sale_price == 0)
                    continue;

                if (item.Gift_type == "1")
                    continue;
                if (item.spec_flag == "pd" || item.spec_flag == "pc")
                    continue;

                // Counted before the plans are checked, so the current row is included in its own
                // threshold test.
                dcount += item.sale_qnty;

                // These hold the best plan per scope for this row. tmpPlanCls1 holds the brand
                // winner, and it can also receive VIP-combined plans that win a T1 tie in the
                // whole-store, class or item scopes.
                t_rm_plan_master tmpPlan = null;
                t_rm_plan_master tmpPlanAll = null;
                t_rm_plan_master tmpPlanCls = null;
                t_rm_plan_master tmpPlanSingle = null;
                t_rm_plan_master tmpPlanCls1 = null;


                //全场之间比较方案，谁最大
                foreach (t_rm_plan_master itemGani in plansAll)
                {
                    // Every plan in these buckets must carry R1 and T1 (and CLS1, BRAND1 or ITEM1
                    // for its scope), because they are read without a ContainsKey check.
                    decimal R1 = SIString.TryDec(itemGani.DicParm["R1"].ToString());
                    decimal T1 = SIString.TryDec(itemGani.DicParm["T1"].ToString());
                    // Among the plans reached, the higher T1 wins, and on equal T1 the lower R1
                    // wins. T1 3/R1 0.8 against T1 3/R1 0.7 keeps 0.7, while a T1 5 plan replaces
                    // both once the count reaches 5.
                    if (dcount >= T1)
                    {
                        if (tmpPlanAll == null)
                        {
                            tmpPlanAll = itemGani;
                        }
                        else
                        {
                            decimal tmp_T1 = SIString.TryDec(tmpPlanAll.DicParm["T1"]);
                            decimal tmp_R1 = SIString.TryDec(tmpPlanAll.DicParm["R1"]);

                            if (tmp_T1 > T1)
                            { }
                            else if (tmp_T1 == T1)
                            {
                                // On a T1 tie, a VIP-combined candidate is compared by price: the
                                // VIP base times its R1 against source_price times the kept plan's
                                // R1. If its price is non-zero and not higher, the candidate goes
                                // into tmpPlanCls1, and tmpPlanAll stays as it was.
                                if (itemGani.other_para == "1")
                                {
                                    decimal dVipDisc = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                                    decimal pric = dVipDisc * R1;
                                    decimal pric_tmp = item.source_price * tmp_R1;
                                    if (pric != 0 && pric <= pric_tmp)
                                    {
                                        tmpPlanCls1 = itemGani;
                                    }
                                }
                                else if (R1 < tmp_R1)
                                {
                                    tmpPlanAll = itemGani;
                                }
                            }
                            else
                            {
                                tmpPlanAll = itemGani;
                            }
                        }
                    }
                }

                //按分类、 品牌、 单品 计算所选明细商品总数量
                //为了防止分类、品牌、单品出现方案条数不一样时，将累计数量算了多次，所以对于后面
                //几种方案采用先求的应满足的商品累计数量，在判断是否满足方案，然后在按方案与各种类型比较出最大的

                System.Collections.ArrayList arr = new System.Collections.ArrayList();

                // Class codes already counted for this row. When several class plans share one
                // code, the row's quantity is added to that code only once.
                foreach (t_rm_plan_master itemGani in plansByCls)
                {
                    string cls = itemGani.DicParm["CLS1"].ToString();
                    decimal R1 = SIString.TryDec(itemGani.DicParm["R1"].ToString());
                    decimal T1 = SIString.TryDec(itemGani.DicParm["T1"].ToString());

                    // The plan's class is compared with a prefix of the row's class of the same
                    // length, capped at the row's class length. CLS1 "01" matches class "0105",
                    // but a CLS1 longer than the row's class never matches.
                    if (cls == item.item_clsno.Substring(0, cls.Length > item.item_clsno.Length ? item.item_clsno.Length : cls.Length).ToString())
                    {
                        // The first row seen for a class starts its count, and later rows add to
                        // it. The arr check stops a second plan with the same code from adding the
                        // same row again.
                        if (!(sumDictCls.ContainsKey(cls)))
                        {
                            sumDictCls.Add(cls, item.sale_qnty);
                            arr.Add(cls);
                        }
                        else
                        {
                            if (!arr.Contains(cls))
                            {
                                sumDictCls[cls] += item.sale_qnty;
                                arr.Add(cls);
                            }
                        }
                        // The threshold uses the count built up over all rows of this class so
                        // far, not just this row's quantity.
                        if (sumDictCls[cls] >= T1)
                        {
                            if (tmpPlanCls == null)
                            {
                                tmpPlanCls = itemGani;
                            }
                            else
                            {
                                decimal tmp_T1 = SIString.TryDec(tmpPlanCls.DicParm["T1"]);
                                decimal tmp_R1 = SIString.TryDec(tmpPlanCls.DicParm["R1"]);

                                if (tmp_T1 > T1)
                                { }
                                else if (tmp_T1 == T1)
                                {
                                    if (itemGani.other_para == "1")
                                    {
                                        decimal dVipDisc = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                                        decimal pric = dVipDisc * R1;
                                        decimal pric_tmp = item.source_price * tmp_R1;
                                        if (pric != 0 && pric <= pric_tmp)
                                        {
                                            tmpPlanCls1 = itemGani;
                                        }
                                    }
                                    else if (R1 < tmp_R1)
                                    {
                                        tmpPlanCls = itemGani;
                                    }
                                }
                                else
                                {
                                    tmpPlanCls = itemGani;
                                }
                            }
                        }
                    }
                }

                // Same once-per-row guard as arr, for brands.
                System.Collections.ArrayList arr1 = new System.Collections.ArrayList();

                foreach (t_rm_plan_master itemGani in plansByBrand)
                {
                    string brand = itemGani.DicParm["BRAND1"].ToString();
                    decimal R1 = SIString.TryDec(itemGani.DicParm["R1"].ToString());
                    decimal T1 = SIString.TryDec(itemGani.DicParm["T1"].ToString());

                    // Brand plans here need an exact match of BRAND1 with item_brand, regardless
                    // of the six-character brand switch.
                    if (brand == item.item_brand.ToString())
                    {
                        if (!(sumDictBrand.ContainsKey(brand)))
                        {
                            sumDictBrand.Add(brand, item.sale_qnty);
                            arr1.Add(brand);
                        }
                        else
                        {
                            if (!arr1.Contains(brand))
                            {
                                sumDictBrand[brand] += item.sale_qnty;
                                arr1.Add(brand);
                            }
                        }
                        if (sumDictBrand[brand] >= T1)
                        {
                            // The brand winner is kept in tmpPlanCls1, which may already hold a
                            // VIP-combined tie winner from the whole-store or class scope. The
                            // same T1/R1 rules then decide between them.
                            if (tmpPlanCls1 == null)
                            {
                                tmpPlanCls1 = itemGani;
                            }
                            else
                            {
                                decimal tmp_T1 = SIString.TryDec(tmpPlanCls1.DicParm["T1"]);
                                decimal tmp_R1 = SIString.TryDec(tmpPlanCls1.DicParm["R1"]);

                                if (tmp_T1 > T1)
                                { }
                                else if (tmp_T1 == T1)
                                {
                                    if (itemGani.other_para == "1")
                                    {
                                        decimal dVipDisc = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                                        decimal pric = dVipDisc * R1;
                                        decimal pric_tmp = item.source_price * tmp_R1;
                                        if (pric != 0 && pric <= pric_tmp)
                                        {
                                            tmpPlanCls1 = itemGani;
                                        }
                                    }
                                    else if (R1 < tmp_R1)
                                    {
                                        tmpPlanCls1 = itemGani;
                                    }
                                }
                                else
                                {
                                    tmpPlanCls1 = itemGani;
                                }
                            }
                        }
                    }
                }

                // Same once-per-row guard, for item numbers.
                System.Collections.ArrayList arr2 = new System.Collections.ArrayList();

                foreach (t_rm_plan_master itemGani in plansBySingle)
                {
                    string item_no = itemGani.DicParm["ITEM1"].ToString();
                    decimal R1 = SIString.TryDec(itemGani.DicParm["R1"].ToString());
                    decimal T1 = SIString.TryDec(itemGani.DicParm["T1"].ToString());

                    // Item plans match the row's item number exactly.
                    if (item_no == item.item_no.ToString())
                    {
                        if (!(sumDictItem.ContainsKey(item_no)))
                        {
                            sumDictItem.Add(item_no, item.sale_qnty);
                            arr2.Add(item_no);
                        }
                        else
                        {
                            if (!arr2.Contains(item_no))
                            {
                                sumDictItem[item_no] += item.sale_qnty;
                                arr2.Add(item_no);
                            }
                        }
                        // The item count builds up over every unit row of that item, so with T1 2
                        // the second unit of an item reaches the tier and the first does not.
                        if (sumDictItem[item_no] >= T1)
                        {
                            if (tmpPlanSingle == null)
                            {
                                tmpPlanSingle = itemGani;
                            }
                            else
                            {
                                decimal tmp_T1 = SIString.TryDec(tmpPlanSingle.DicParm["T1"]);
                                decimal tmp_R1 = SIString.TryDec(tmpPlanSingle.DicParm["R1"]);

                                if (tmp_T1 > T1)
                                { }
                                else if (tmp_T1 == T1)
                                {
                                    if (itemGani.other_para == "1")
                                    {
                                        decimal dVipDisc = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                                        decimal pric = dVipDisc * R1;
                                        decimal pric_tmp = item.source_price * tmp_R1;
                                        if (pric != 0 && pric <= pric_tmp)
                                        {
                                            // As in the other scopes, a VIP-combined tie winner is
                                            // placed in tmpPlanCls1, not in tmpPlanSingle.
                                            tmpPlanCls1 = itemGani;
                                        }
                                    }
                                    else if (R1 < tmp_R1)
                                    {
                                        tmpPlanSingle = itemGani;
                                    }
                                }
                                else
                                {
                                    tmpPlanSingle = itemGani;
                                }
                            }
                        }
                    }
                }

                //按各种方式计算出符合条件的方案后，比较出最大方案
                if (tmpPlanAll != null || tmpPlanCls != null || tmpPlanCls1 != null || tmpPlanSingle != null)
                {
                    // The four scope winners are compared in the order whole-store, class, brand
                    // slot, item. The higher T1 wins, equal T1 with lower R1 wins, and on a full
                    // tie the earlier scope is kept.
                    for (int i = 1; i <= 4; i++)
                    {
                        t_rm_plan_master singlePlanModel = null;
                        switch (i)
                        {
                            case 1:
                                singlePlanModel = tmpPlanAll;
                                break;
                            case 2:
                                singlePlanModel = tmpPlanCls;
                                break;
                            case 3:
                                singlePlanModel = tmpPlanCls1;
                                break;
                            case 4:
                                singlePlanModel = tmpPlanSingle;
                                break;
                        }

                        if (singlePlanModel != null)
                        {
                            if (tmpPlan == null)
                            {
                                tmpPlan = singlePlanModel;
                            }
                            else
                            {
                                decimal tmp_T1 = SIString.TryDec(singlePlanModel.DicParm["T1"]);
                                decimal tmp_R1 = SIString.TryDec(singlePlanModel.DicParm["R1"]);

                                decimal old_T1 = SIString.TryDec(tmpPlan.DicParm["T1"]);
                                decimal old_R1 = SIString.TryDec(tmpPlan.DicParm["R1"]);

                                // An empty body on purpose: the plan already kept has the higher
                                // threshold and stays.
                                if (old_T1 > tmp_T1)
                                { }
                                else if (old_T1 == tmp_T1)
                                {
                                    if (tmp_R1 < old_R1)
                                    {
                                        tmpPlan = singlePlanModel;
                                    }
                                }
                                else if (old_T1 < tmp_T1)
                                {
                                    tmpPlan = singlePlanModel;
                                }

                            }
                        }
                    }
                }

                if (tmpPlan != null)
                {
                    // Chosen plan's rate, applied to this single unit row only.
                    decimal tmp_R1 = SIString.TryDec(tmpPlan.DicParm["R1"]);
                    decimal pric = 0;
                    // VIP combination requires the chosen plan to be DQ with other_para "1" and a
                    // card number on the row.
                    if (tmpPlan.rule_no == "DQ" && tmpPlan.other_para == "1" && !String.IsNullOrEmpty(item.card_no))
                    {
                        #region VIP合一折扣率
                        //获取当前折扣率
                        decimal dVipDisc = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                        pric = dVipDisc * tmp_R1;
                        #endregion
                    }
                    else
                    {
                        // Standard tier price: source_price times R1, e.g. 60 times 0.5 gives 30.
                        pric = item.source_price * tmp_R1;
                    }

                    // A row that already carries a plan is overwritten only when that plan is DQ
                    // or has an empty rule_no, so results from other plan types stay. No check
                    // that the new price is lower is made here.
                    if (item.CurPlan != null)
                    {
                        if (item.CurPlan.PlanModel.rule_no == "DQ" || item.CurPlan.PlanModel.rule_no == "")
                        {
                            SetResultToSaleflow(tmpPlan, item, pric);
                        }
                    }
                    else
                    {
                        SetResultToSaleflow(tmpPlan, item, pric);
                    }
                }
                else//如果进入判定方式不存在就去掉促销方案
                {
                    // A row with no plan and no tier reached gets an empty plan object. Its price
                    // is reset to source_price, rounded to PosSalePrcPointF's decimals, its money
                    // is recomputed and giftcert_no is cleared.
                    if (item.CurPlan==null)
                    {
                        item.CurPlan = new t_rm_plan_master_extend();
                        item.sale_price = Math.Round(item.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        item.sale_money = Math.Round(item.sale_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        item.giftcert_no = "";
                        
                    }
                    else if(item.CurPlan.PlanModel.rule_no=="DQ"||item.CurPlan.PlanModel.rule_no=="")
                    {
                        //找不到相匹配的方案,将计算结果清掉
                        item.CurPlan = new t_rm_plan_master_extend();
                        // A previous DQ or empty-rule plan is cleared. sale_price keeps its
                        // current value and is only re-rounded, and money is recomputed from it.
                        item.sale_price = Math.Round(item.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        item.sale_money = Math.Round(item.sale_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        item.giftcert_no = "";
                    }
                    
                }
            }

        }

        /// <summary>
        /// 满折逻辑
        /// </summary>
        public static bool ExecResultOfAddForMD(List<t_rm_saleflow> listSaleFlow,//交易pos_detail
            t_rm_saleflow curSale,//当前执行saleflow对象
            t_rm_plan_master planModel,//多个促销方案指令集
            t_rm_vip_info _vipInfo = null, List<t_rm_vip_cls_discount> VipTypeClsDiscount = null)
        {
            // CLS1, CLS2 and so on are collected until the first missing index, so a gap in the
            // numbering ends the list. Brands are stored uppercased, so item_brand must be
            // uppercase to match in the Contains checks below.
            ArrayList arrCls = new ArrayList();
            ArrayList arrBrand = new ArrayList();
            int index = 1;
            while (true)
            {
                string clsKeyS = "CLS" + index.ToString();
                if (!planModel.DicParm.ContainsKey(clsKeyS))
                    break;
                arrCls.Add(planModel.DicParm[clsKeyS]);
                index++;
            }
            int indexBrand = 1;
            while (true)
            {
                string brandKeyS = "BRAND" + indexBrand.ToString();
                if (!planModel.DicParm.ContainsKey(brandKeyS))
                    break;
                arrBrand.Add(planModel.DicParm[brandKeyS].ToUpper());
                indexBrand++;
            }

            // Only the triggering line curSale is priced by this plan type.
            t_rm_saleflow item = curSale;
            bool isFind = true;
            int i = 1;
            decimal r = 0;
            decimal pric = 0;

            // Zero-priced, gift and non-discountable lines end the method with false.
            if (item.sale_price == 0)
                return false;

            if (item.Gift_type == "1")
                return false;

            if (item.allowDiscount != "1")//可折扣属性
                return false;
            bool ifCls = false;
            bool ifBrand = false;

            // Class matching tests the even-length prefixes of item_clsno, so "010203" checks
            // "01", "0102" and "010203". A trailing odd character is never part of a tested
            // prefix.
            for (int c = 1; c <= item.item_clsno.Length / 2; c++)
            {
                if (arrCls.Contains(item.item_clsno.Substring(0, 2 * c)))
                {
                    ifCls = true;
                }
            }

            ///需要增加用户六位码的开关
            ///开关关闭则执行老逻辑（拆分两个位数判断是否存在此品牌的方案） 如果为开关打开则执行新逻辑（判断六位品牌是否存在）
            if (!RetailGlobal.OpenBrandOneLevel6bit)
            {
                // With the switch off, the even-length brand prefixes are tried first, in the same
                // way as the class codes.
                for (int c = 1; c <= item.item_brand.Length / 2; c++)
                {
                    if (arrBrand.Contains(item.item_brand.Substring(0, 2 * c)))
                    {
                        ifBrand = true;
                    }
                }
                // An odd-length brand with no even match then tries the odd-length prefixes, so
                // "ABC" checks "AB" first and then "A" and "ABC".
                if (!ifBrand && item.item_brand.Length % 2 > 0)
                {
                    for (int c = 1; c <= item.item_brand.Length / 2 + 1; c++)
                    {
                        if (arrBrand.Contains(item.item_brand.Substring(0, 2 * c - 1)))
                        {
                            ifBrand = true;
                        }
                    }
                }
            }
            else
            {
                // With the switch on, only a whole-brand match counts.
                if (arrBrand.Contains(item.item_brand))
                {
                    ifBrand = true;
                }
            }

            // W scope needs both a class and a brand match. For any other range_flag these two
            // flags do not stop the method, and the brand loop below decides alone.
            if (planModel.range_flag == "W" && !(ifCls && ifBrand)) return false;

            // Walks BRAND1, BRAND2 and so on, and takes the R value of the first brand that
            // matches. If no brand matches, or the matching index has no R entry, r stays 0.
            while (isFind)
            {
                string tag = "BRAND" + i.ToString();
                bool ifEqual = false;

                if (planModel.DicParm.ContainsKey(tag))
                {

                    #region  品牌判断
                    ///需要增加用户六位码的开关
                    ///开关关闭则执行老逻辑（拆分两个位数判断是否存在此品牌的方案） 如果为开关打开则执行新逻辑（判断六位品牌是否存在）
                    if (RetailGlobal.OpenBrandOneLevel6bit)
                    {
                        // The raw parameter value is compared here, not the uppercased copy held
                        // in arrBrand.
                        if (planModel.DicParm[tag] == item.item_brand)
                        {
                            ifEqual = true;
                            isFind = false;
                        }
                    }
                    else
                    {
                        string itemBrand = item.item_brand;
                        string tagBrand = planModel.DicParm[tag];
                        // With the switch off, item_brand passes through SIString.SubChar with the
                        // parameter's length before being compared, as in ExecResultOfAddForDD.
                        if (SIString.CheckString(SIString.SubChar(itemBrand, tagBrand.Length), tagBrand))
                        {
                            ifEqual = true;
                            isFind = false;
                        }
                    }
                    #endregion
                }
                else
                {
                    isFind = false;
                    break;
                }

                if (ifEqual)
                {
                    // A match without its R entry leaves r at 0. The loop still ends, because
                    // isFind was cleared above.
                    if (planModel.DicParm.ContainsKey("R" + i.ToString()))
                    {
                        r = SIString.TryDec(planModel.DicParm["R" + i.ToString()]);
                        break;
                    }
                }
                else
                {
                    i++;
                }
            }

            // A plan with no matching BRAND entry, including one that lists only classes, prices
            // nothing and returns false.
            if (r == 0)
                return false;

            //折扣是否VIP合一
            if (planModel.rule_no == "MD" && planModel.other_para == "1" && !String.IsNullOrEmpty(item.card_no))
            {
                //获取当前CLS的VIP折扣
                decimal dVipDisc = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);
                // VIP combination requires rule_no "MD", other_para "1" and a card number on the
                // line.
                pric = dVipDisc * r;
            }
            else
            {
                // With R2 0.7 matched and a source_price of 40, the new price is 28.
                pric = item.source_price * r;
            }
            // Only a lower price is written. A line already cheaper keeps its price, yet the
            // method still returns true.
            if (item.sale_price > pric)
            {
                SetResultToSaleflow(planModel, item, pric);
            }

            return true;
        }

        /// <summary>
        /// 满减处理
        /// </summary>
        public static bool ExecResultOfAddForMQ(List<t_rm_saleflow> listSaleFlow,//交易pos_detail
            t_rm_saleflow curSale,//当前执行saleflow对象
            t_rm_plan_master planModel,//多个促销方案指令集
            t_rm_vip_info _vipInfo = null, List<t_rm_vip_cls_discount> VipTypeClsDiscount = null)
        {
            bool isFind = true;
            int i = 1;
            // Lowest usable tier rate. The T values only select which R entries are read and are
            // not compared with any total.
            decimal origindcount = 0;

            ArrayList arrCls = new ArrayList();
            ArrayList arrBrand = new ArrayList();
            int index = 1;
            while (true)
            {
                string clsKeyS = "CLS" + index.ToString();
                if (!planModel.DicParm.ContainsKey(clsKeyS))
                    break;
                arrCls.Add(planModel.DicParm[clsKeyS]);
                index++;
            }
            int indexBrand = 1;
            while (true)
            {
                string brandKeyS = "BRAND" + indexBrand.ToString();
                if (!planModel.DicParm.ContainsKey(brandKeyS))
                    break;
                arrBrand.Add(planModel.DicParm[brandKeyS].ToUpper());
                indexBrand++;
            }

            while (isFind)
            {
                // Walks T1, T2 and so on until the first missing index.
                string tag = "T" + i.ToString();

                if (planModel.DicParm.ContainsKey(tag))
                {
                    // A tier whose T value is the literal "9999999" is passed over, and its R is
                    // ignored.
                    if (planModel.DicParm[tag] == "9999999")
                    {
                        i++;
                        continue;
                    }
                    else
                    {

                        // A tier without an R entry counts as rate 0.
                        decimal disc = 0;
                        //存在则取值
                        if (planModel.DicParm.ContainsKey("R" + i.ToString()))
                        {
                            disc = SIString.TryDec(planModel.DicParm["R" + i.ToString()]);
                        }

                        // Keeps the smallest rate seen, e.g. R1 0.9 and R2 0.85 give 0.85. A zero
                        // rate sets the value to 0, after which the next tier's rate replaces it
                        // outright.
                        if (origindcount == 0)
                        {
                            origindcount = disc;
                        }
                        else if (origindcount > disc)
                        {
                            origindcount = disc;
                        }

                        i++;
                        continue;
                    }
                }
                else
                {
                    isFind = false;
                    break;
                }
            }

            // Unlike ExecResultOfAddForMD, every line of the sale is priced here, each with the
            // same single rate.
            foreach (t_rm_saleflow item in listSaleFlow)
            {

                if (item.sale_price == 0)
                    continue;

                if (item.Gift_type == "1")
                    continue;

                if (item.allowDiscount != "1")//可折扣属性
                    continue;

                bool ifCls = false;
                bool ifBrand = false;

                // Class and brand matching use the same prefix rules as in ExecResultOfAddForMD,
                // including the uppercased brand list.
                for (int c = 1; c <= item.item_clsno.Length / 2; c++)
                {
                    if (arrCls.Contains(item.item_clsno.Substring(0, 2 * c)))
                    {
                        ifCls = true;
                    }
                }
                ///需要增加用户六位码的开关
                ///开关关闭则执行老逻辑（拆分两个位数判断是否存在此品牌的方案） 如果为开关打开则执行新逻辑（判断六位品牌是否存在）
                if (!RetailGlobal.OpenBrandOneLevel6bit)
                {
                    for (int c = 1; c <= item.item_brand.Length / 2; c++)
                    {
                        if (arrBrand.Contains(item.item_brand.Substring(0, 2 * c)))
                        {
                            ifBrand = true;
                        }
                    }
                    if (!ifBrand && item.item_brand.Length % 2 > 0)
                    {
                        for (int c = 1; c <= item.item_brand.Length / 2 + 1; c++)
                        {
                            if (arrBrand.Contains(item.item_brand.Substring(0, 2 * c - 1)))
                            {
                                ifBrand = true;
                            }
                        }
                    }
                }
                else
                {
                    if (arrBrand.Contains(item.item_brand))
                    {
                        ifBrand = true;
                    }
                }


                // O needs a class or a brand match, and W needs both. Any other range_flag lets
                // every discountable line through.
                if (planModel.range_flag == "O")
                {
                    if (!ifCls && !ifBrand)
                    {
                        continue;
                    }
                }
                else if (planModel.range_flag == "W")
                {
                    if (!ifCls || !ifBrand)
                    {
                        continue;
                    }
                }


                //未取到方案参数则跳过
                if (origindcount == 0)
                {
                    // With no usable rate every line is skipped, yet the method still returns
                    // true.
                    continue;
                };

                #region 折扣是否VIP合一
                //折扣是否VIP合一，折扣后价格=基础折扣*vip折扣

                decimal pric = 0;
                //满减是否VIP合一
                if (planModel.rule_no == "MQ" && planModel.other_para == "1" && !String.IsNullOrEmpty(item.card_no))
                {
                    #region VIP合一折扣率
                    //获取当前折扣率
                    decimal dVipDisc = GetVipPriceInfo(_vipInfo, item, VipTypeClsDiscount);


                    // VIP combination requires rule_no "MQ", other_para "1" and a card number on
                    // the line.
                    pric = dVipDisc * origindcount;

                    #endregion
                }
                else
                {
                    // For example, a rate of 0.85 on a source_price of 100 gives 85.
                    pric = item.source_price * origindcount;
                }
                // Only a lower price is written, so a line already priced below the result by
                // another plan keeps its price.
                if (item.sale_price > pric)
                {
                    SetResultToSaleflow(planModel, item, pric);
                }
                #endregion 折扣是否VIP合一
            }

            // Returned in all cases, including when the rate was 0 and no line changed.
            return true;
        }
        #endregion 促销方案执行结果逻辑
    }
}
