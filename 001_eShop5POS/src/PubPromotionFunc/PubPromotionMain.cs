using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.MODEL;
using eShop5POS;

namespace PubPromotionFunc
{
    /// <summary>
    /// 促销引擎入口：取当前有效的方案指令、执行方案结果、退货时重算促销、结算前的划价（PG）方案。
    /// 各规则（PS/PE/PQ/DD/DQ/MQ/MD/DM/DE/DF/PV…）的计算在 PromotionHelper 中。
    /// </summary>
    public static class PubPromotionMain
    {
        private static decimal RoundAmt(decimal value)
        {
            return Math.Round(value, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
        }

        private static decimal RoundPrc(decimal value)
        {
            return Math.Round(value, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
        }

        #region 取方案

        public static List<t_rm_plan_master> GetPromoteMaster(string branchNo, string vipType, string pluFlag, string clsNo, string brandNo, string itemNo)
        {
            return GetPromoteMaster(branchNo, vipType, pluFlag, clsNo, brandNo, itemNo, null, null, null);
        }

        /// <summary>
        /// 当前商品（及购物车内的类别、品牌、商品）适用的方案，每个方案明细行一条指令；
        /// DicParm 为该行参数加上方案公共参数（row_id 0、含 P 的参数、搭配的 MITEM/NIT），
        /// 限定条码的单品特价（PS 且 other_para 为 1）带上限定条码。
        /// </summary>
        public static List<t_rm_plan_master> GetPromoteMaster(string branchNo, string vipType, string pluFlag, string clsNo, string brandNo, string itemNo,
            List<string> listCls, List<string> listBrand, List<string> listItem)
        {
            return ToPlanMasters(RetailGlobal.Bll.GetPromoteMaster(branchNo, vipType, pluFlag, clsNo, brandNo, itemNo, listCls, listBrand, listItem));
        }

        /// <summary>
        /// 方案查询结果转为方案列表(每个方案明细行一条)，带上参数和限定条码
        /// </summary>
        public static List<t_rm_plan_master> ToPlanMasters(DataTable dt)
        {
            List<t_rm_plan_master> list = new List<t_rm_plan_master>();
            if (dt == null)
            {
                return list;
            }
            List<string> keys = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                t_rm_plan_master master = new t_rm_plan_master();
                master.plan_no = SIString.TryStr(dr["plan_no"]).Trim();
                master.row_id = SIString.TryDec(dr["row_id"]);
                string key = master.plan_no + "|" + master.row_id;
                if (keys.Contains(key))
                {
                    continue;
                }
                keys.Add(key);
                master.plan_name = SIString.TryStr(dr["plan_name"]).Trim();
                master.rule_no = SIString.TryStr(dr["rule_no"]).Trim();
                master.range_flag = SIString.TryStr(dr["range_flag"]).Trim();
                master.rule_condition = SIString.TryStr(dr["rule_condition"]).Trim();
                master.rule_result = SIString.TryStr(dr["rule_result"]).Trim();
                master.plu_flag = SIString.TryStr(dr["plu_flag"]).Trim();
                master.other_para = SIString.TryStr(dr["other_para"]).Trim();
                master.confirm_date = SIString.TryDateTime(dr["confirm_date"], DateTime.MinValue);

                DataTable dtDetail = RetailGlobal.Bll.GetPlanDetail(RetailGlobal.Bll.GetPlanDetailFuSql(master.plan_no, master.row_id));
                foreach (DataRow drDetail in dtDetail.Rows)
                {
                    string para = SIString.TryStr(drDetail["rule_para"]).Trim();
                    // 本行的参数优先于其他行带来的同名参数
                    if (!master.DicParm.ContainsKey(para) || SIString.TryDec(drDetail["row_id"]) == master.row_id)
                    {
                        master.DicParm[para] = SIString.TryStr(drDetail["rule_val"]).Trim();
                    }
                }

                if (master.rule_no == "PS" && master.other_para == "1")
                {
                    foreach (DataRow drBar in RetailGlobal.Bll.GetPlanBarCode(master.plan_no).Rows)
                    {
                        master.BarDcm.Add(new PalnBarCode { item_no = SIString.TryStr(drBar["item_no"]).Trim(), BarCode = SIString.TryStr(drBar["Bar_code"]).Trim() });
                    }
                }
                list.Add(master);
            }
            return list;
        }

        #endregion

        #region 执行方案结果

        /// <summary>
        /// 执行已满足条件的方案；条件里附带的 ADD/LIMIT/DOUBLE 指令按方案条件重新取出后一并执行
        /// </summary>
        public static bool ExecResultOfAdd(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand,
            GroupModel itemModel, t_rm_saleflow curSale, t_rm_plan_master planModel, List<t_rm_saleflow> alllistSaleFlow,
            t_rm_vip_info vipInfo = null, List<t_rm_vip_cls_discount> vipTypeClsDiscount = null)
        {
            if (planModel == null || planModel.DicParm == null)
            {
                return false;
            }
            LogicalExpression specialExpression = null;
            if (planModel.rule_no == "DM")
            {
                PromotionHelper.JudgeConditionOthers(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel.rule_condition, planModel.DicParm, ref specialExpression, planModel.rule_no);
            }
            else
            {
                PromotionHelper.JudgeCondition(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel.rule_condition, planModel.DicParm, ref specialExpression);
            }
            return PromotionHelper.ExecResultOfAdd(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression, alllistSaleFlow, vipInfo, vipTypeClsDiscount);
        }

        /// <summary>
        /// 阶梯（积堂积）DQ 方案一并计算
        /// </summary>
        public static void ExecResultOfAddForJTDQ(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSale, List<t_rm_plan_master> listPlanModel,
            t_rm_vip_info vipInfo = null, List<t_rm_vip_cls_discount> vipTypeClsDiscount = null)
        {
            PromotionHelper.ExecResultOfAddForJTDQ(listSaleFlow, curSale, listPlanModel, vipInfo, vipTypeClsDiscount);
        }

        /// <summary>
        /// 会员积分价（PV）
        /// </summary>
        public static bool ExecResultOfAddForPV(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSale, t_rm_plan_master planModel, t_rm_vip_info vipInfo)
        {
            return PromotionHelper.ExecResultOfAddForPV(listSaleFlow, curSale, planModel, vipInfo);
        }

        /// <summary>
        /// 减价、打折类方案的结果
        /// </summary>
        public static bool ExecResultOfReduce(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSale, t_rm_plan_master master,
            t_rm_vip_info vipInfo = null, List<t_rm_vip_cls_discount> vipTypeClsDiscount = null)
        {
            return PromotionHelper.ExecResultOfReduce(listSaleFlow, curSale, master, vipInfo, vipTypeClsDiscount);
        }

        #endregion

        #region 退货重算

        /// <summary>
        /// 按原单退货时重算退款：原单（可退部分）实付减去留下的商品按现行促销（会员时再按会员价）应付的金额，
        /// 即为本次退货应退的金额（不少于 0，不超过退货商品原成交额），按原成交额比例分到各退货行。
        /// 退货行的原成交价记在 tempStr，重复调用结果不变；找不到原单行的退货行不动。
        /// </summary>
        public static void PromotionReturnCal(List<t_rm_saleflow> listSaleFlow, List<t_rm_saleflow> lstReturnFlow, bool isVip, string vipType,
            t_rm_vip_info vipInfo, List<t_rm_vip_cls_discount> vipTypeClsDiscount)
        {
            if (listSaleFlow == null || listSaleFlow.Count == 0 || lstReturnFlow == null || lstReturnFlow.Count == 0)
            {
                return;
            }
            List<t_rm_saleflow> keep = new List<t_rm_saleflow>();
            decimal paid = 0;
            foreach (t_rm_saleflow src in lstReturnFlow)
            {
                if (src.sell_way == 'C')
                {
                    continue;
                }
                keep.Add((t_rm_saleflow)src.Clone());
                paid += src.sale_money;
            }

            List<t_rm_saleflow> retLines = new List<t_rm_saleflow>();
            List<decimal> retMoney = new List<decimal>();
            decimal retTotal = 0;
            foreach (t_rm_saleflow ret in listSaleFlow)
            {
                decimal price = string.IsNullOrEmpty(ret.tempStr) ? ret.sale_price : SIString.TryDec(ret.tempStr);
                t_rm_saleflow src = keep.Find(k => k.item_no == ret.item_no && k.sale_price == price && k.sale_qnty > 0);
                if (src == null)
                {
                    continue;
                }
                src.sale_qnty -= ret.sale_qnty;
                if (string.IsNullOrEmpty(ret.tempStr))
                {
                    ret.tempStr = price.ToString();
                }
                retLines.Add(ret);
                retMoney.Add(RoundAmt(price * ret.sale_qnty));
                retTotal += RoundAmt(price * ret.sale_qnty);
            }
            if (retLines.Count == 0 || retTotal <= 0)
            {
                return;
            }

            keep.RemoveAll(k => k.sale_qnty <= 0);
            CalcBasket(keep, isVip, vipType, vipInfo, vipTypeClsDiscount);
            decimal keepNow = 0;
            foreach (t_rm_saleflow k in keep)
            {
                keepNow += k.sale_money;
            }

            decimal refund = Math.Min(Math.Max(paid - keepNow, 0), retTotal);
            decimal left = refund;
            for (int i = 0; i < retLines.Count; i++)
            {
                decimal money = i == retLines.Count - 1 ? left : RoundAmt(refund * retMoney[i] / retTotal);
                left -= money;
                t_rm_saleflow ret = retLines[i];
                ret.sale_money = money;
                ret.sale_price = ret.sale_qnty == 0 ? 0 : RoundPrc(money / ret.sale_qnty);
            }
        }

        /// <summary>
        /// 从原价起按现行方案给一组商品计价（会员积分价 PV 不参与），会员时再取较低的会员价
        /// </summary>
        private static void CalcBasket(List<t_rm_saleflow> basket, bool isVip, string vipType, t_rm_vip_info vipInfo, List<t_rm_vip_cls_discount> vipTypeClsDiscount)
        {
            foreach (t_rm_saleflow sale in basket)
            {
                sale.CurPlan = new t_rm_plan_master_extend();
                sale.sale_price = RoundPrc(sale.source_price);
                sale.sale_money = RoundAmt(sale.sale_price * sale.sale_qnty);
            }
            for (int i = 0, n = basket.Count; i < n; i++)
            {
                t_rm_saleflow sale = basket[i];
                if (sale.sale_price == 0 || sale.Gift_type == "1")
                {
                    continue;
                }
                GroupModel allModel = PubGetModel.GetALLModel(basket);
                List<GroupModel> clsModel = PubGetModel.GetClsModel(basket);
                List<GroupModel> brandModel = PubGetModel.GetBrandModel(basket);
                GroupModel itemModel = PubGetModel.GetItemModel(basket, sale.item_no);
                List<t_rm_plan_master> listMaster = GetPromoteMaster(RetailGlobal.BranchNo, vipType, "0", sale.item_clsno, sale.item_brand, sale.item_no,
                    PromotionHelper.ChangeToString(clsModel), PromotionHelper.ChangeToString(brandModel), new List<string>());
                RetailGlobal.Double_Rate = 1;
                foreach (t_rm_plan_master master in listMaster)
                {
                    if (master.rule_no == "PV")
                    {
                        continue;
                    }
                    bool isMatch = master.rule_no == "DM"
                        ? PubConditionJudge.JudgeConditionOthers(basket, allModel, clsModel, brandModel, itemModel, sale, master.rule_condition, master.DicParm, master.rule_no)
                        : PubConditionJudge.JudgeCondition(basket, allModel, clsModel, brandModel, itemModel, sale, master.rule_condition, master.DicParm);
                    if (isMatch)
                    {
                        ExecResultOfAdd(basket, allModel, clsModel, brandModel, itemModel, sale, master, basket, vipInfo, vipTypeClsDiscount);
                    }
                }
            }
            if (isVip && vipInfo != null)
            {
                foreach (t_rm_saleflow sale in basket)
                {
                    if (sale.sale_price == 0 || sale.Gift_type == "1")
                    {
                        continue;
                    }
                    decimal vipPrice = PromotionHelper.GetVipPriceInfo(vipInfo, sale, vipTypeClsDiscount);
                    if (vipPrice > 0 && vipPrice < sale.sale_price)
                    {
                        sale.sale_price = RoundPrc(vipPrice);
                        sale.sale_money = RoundAmt(sale.sale_price * sale.sale_qnty);
                    }
                }
            }
        }

        #endregion

        #region 划价

        /// <summary>
        /// 结算前执行划价（价格更改，PG）方案：购物车内商品按最近审核的方案改价，
        /// 方案每行明细的 ITEMn 为商品、Rn 为改后价格；只改未参加其他促销（仍为原价）的销售行。
        /// </summary>
        public static void PGAmtBeforeTOT(List<t_rm_saleflow> listSaleFlow, string vipType)
        {
            if (listSaleFlow == null || listSaleFlow.Count == 0)
            {
                return;
            }
            List<string> itemNos = new List<string>();
            foreach (t_rm_saleflow sale in listSaleFlow)
            {
                if (sale.sell_way == 'A' && sale.sale_price != 0 && sale.Gift_type != "1" && !itemNos.Contains(sale.item_no))
                {
                    itemNos.Add(sale.item_no);
                }
            }
            if (itemNos.Count == 0)
            {
                return;
            }
            string itemNoStr = "'" + string.Join("','", itemNos.ConvertAll(s => s.Replace("'", "''")).ToArray()) + "'";
            DataTable dtPlan = RetailGlobal.Bll.GetPlanOfPG(RetailGlobal.BranchNo, vipType, itemNoStr);
            if (dtPlan == null)
            {
                return;
            }
            List<string> done = new List<string>();
            foreach (DataRow drPlan in dtPlan.Rows)
            {
                string planNo = SIString.TryStr(drPlan["plan_no"]).Trim();
                Dictionary<decimal, string> rowItem = new Dictionary<decimal, string>();
                Dictionary<decimal, decimal> rowPrice = new Dictionary<decimal, decimal>();
                foreach (DataRow dr in RetailGlobal.Bll.GetPlanDetailAll(planNo).Rows)
                {
                    decimal rowId = SIString.TryDec(dr["row_id"]);
                    string para = SIString.TryStr(dr["rule_para"]).Trim().ToUpper();
                    if (para.StartsWith("ITEM"))
                    {
                        rowItem[rowId] = SIString.TryStr(dr["rule_val"]).Trim();
                    }
                    else if (para.StartsWith("R"))
                    {
                        rowPrice[rowId] = SIString.TryDec(dr["rule_val"]);
                    }
                }
                foreach (KeyValuePair<decimal, string> pair in rowItem)
                {
                    if (done.Contains(pair.Value) || !rowPrice.ContainsKey(pair.Key) || rowPrice[pair.Key] <= 0)
                    {
                        continue;
                    }
                    done.Add(pair.Value);
                    decimal price = RoundPrc(rowPrice[pair.Key]);
                    foreach (t_rm_saleflow sale in listSaleFlow)
                    {
                        if (sale.item_no != pair.Value || sale.sell_way != 'A' || sale.Gift_type == "1" || sale.sale_price == 0 || sale.sale_price != sale.source_price)
                        {
                            continue;
                        }
                        t_rm_plan_master_extend extend = new t_rm_plan_master_extend();
                        extend.PlanModel = new t_rm_plan_master { plan_no = planNo, rule_no = "PG", range_flag = "I", row_id = pair.Key };
                        extend.has_spe_price = price;
                        sale.sale_price = price;
                        sale.sale_money = RoundAmt(price * sale.sale_qnty);
                        sale.CurPlan = extend;
                    }
                }
            }
        }

        #endregion
    }
}
