using System;
using System.Collections.Generic;
using EVMETOR.MODEL;
using eShop5POS;

namespace PubPromotionFunc
{
    /// <summary>
    /// 促销条件用的统计模型（整单、类别、品牌、单品的金额与数量）。
    /// 统计规则在 PromotionHelper 中；不带统计方式时按系统参数（原价统计、特价是否累计活动）。
    /// match 不为空时只统计它认可的商品行。
    /// </summary>
    public static class PubGetModel
    {
        private static List<t_rm_saleflow> Lines(List<t_rm_saleflow> listSaleFlow, Predicate<t_rm_saleflow> match)
        {
            return match == null ? listSaleFlow : listSaleFlow.FindAll(match);
        }

        public static GroupModel GetALLModel(List<t_rm_saleflow> listSaleFlow)
        {
            return GetALLModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull, null);
        }

        public static GroupModel GetALLModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec, Predicate<t_rm_saleflow> match = null)
        {
            return PromotionHelper.GetALLModel(Lines(listSaleFlow, match), isSource, isConSpec);
        }

        public static List<GroupModel> GetClsModel(List<t_rm_saleflow> listSaleFlow)
        {
            return GetClsModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull, null);
        }

        public static List<GroupModel> GetClsModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec, Predicate<t_rm_saleflow> match = null)
        {
            return PromotionHelper.GetClsModel(Lines(listSaleFlow, match), isSource, isConSpec);
        }

        public static List<GroupModel> GetBrandModel(List<t_rm_saleflow> listSaleFlow)
        {
            return GetBrandModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull, null);
        }

        public static List<GroupModel> GetBrandModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec, Predicate<t_rm_saleflow> match = null)
        {
            return PromotionHelper.GetBrandModel(Lines(listSaleFlow, match), isSource, isConSpec);
        }

        public static GroupModel GetItemModel(List<t_rm_saleflow> listSaleFlow, string itemNo)
        {
            return GetItemModel(listSaleFlow, itemNo, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull, null);
        }

        /// <summary>
        /// 指定品号（可逗号分隔多个）的统计
        /// </summary>
        public static GroupModel GetItemModel(List<t_rm_saleflow> listSaleFlow, string itemNo, bool isSource, bool isConSpec, Predicate<t_rm_saleflow> match = null)
        {
            return PromotionHelper.GetItemModel(Lines(listSaleFlow, match), itemNo, isSource, isConSpec);
        }

        /// <summary>
        /// 按品号分组的统计列表
        /// </summary>
        public static List<GroupModel> GetItemModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec, Predicate<t_rm_saleflow> match = null)
        {
            return PromotionHelper.GetItemModel(Lines(listSaleFlow, match), isSource, isConSpec);
        }
    }
}
