using System;
using System.Collections.Generic;
using EVMETOR.MODEL;
using eShop5POS;

namespace PubPromotionFunc
{
    /// <summary>
    /// 促销方案条件判断（rule_condition 表达式 + 方案参数）。表达式的解析与计算在 PromotionHelper 中；
    /// 这里只回答是否满足，附带的 ADD/LIMIT/DOUBLE 指令由 PubPromotionMain 执行结果时再取。
    /// </summary>
    public static class PubConditionJudge
    {
        /// <summary>
        /// 通用条件判断；ruleNo 与 JudgeConditionOthers 同形，判断不依赖它
        /// </summary>
        public static bool JudgeCondition(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand,
            GroupModel itemModel, t_rm_saleflow curSale, string expression, Dictionary<string, string> DicParmShare, string ruleNo = null)
        {
            LogicalExpression specialExpression = null;
            return PromotionHelper.JudgeCondition(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, expression, DicParmShare, ref specialExpression);
        }

        /// <summary>
        /// DM 等方案的条件判断
        /// </summary>
        public static bool JudgeConditionOthers(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand,
            GroupModel itemModel, t_rm_saleflow curSale, string expression, Dictionary<string, string> DicParmShare, string ruleNo)
        {
            LogicalExpression specialExpression = null;
            return PromotionHelper.JudgeConditionOthers(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, expression, DicParmShare, ref specialExpression, ruleNo);
        }
    }
}
