using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.MODEL;
using PubPromotionFunc;

namespace eShop5POS
{
    /// <summary>
    /// 销售界面共用的规则：DM 特价单、导购记录号折扣、折扣券、结算前整单促销、商品促销提示
    /// </summary>
    public static class SaleFormRules
    {
        /// <summary>
        /// 赠品、零价、换购及已按特价/促销/会员价的行不再改价
        /// </summary>
        public static bool IsKeepPrice(t_rm_saleflow sale)
        {
            return sale.sale_price == 0 || sale.Gift_type == "1" || sale.sell_way == 'C'
                || sale.spec_flag == "pd" || sale.spec_flag == "pc" || sale.spec_flag == "pv";
        }

        public static void SetLinePrice(t_rm_saleflow sale, decimal price)
        {
            sale.sale_price = Math.Round(price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
            sale.sale_money = Math.Round(sale.sale_price * sale.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
            sale.pref_amt = Math.Round(sale.sale_qnty * (sale.source_price - sale.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
        }

        /// <summary>
        /// DM 特价单：本行商品有适用会员类别的特价单且本单该商品总数不超过限量时按特价卖，spec_sheet_no 记特价单号
        /// </summary>
        public static void DealDMSheetSpec(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow, string vipType)
        {
            if (saleflow == null || IsKeepPrice(saleflow) || saleflow.sell_way != 'A' || saleflow.suit_flag == "N" || saleflow.maf_add_price > 0)
            {
                return;
            }
            decimal specPrice = 0;
            decimal limitQty = 0;
            string sheetNo = RetailGlobal.Bll.GetDMSheetData(saleflow.item_no, vipType, ref specPrice, ref limitQty);
            decimal totalQty = listSaleFlow.Where(s => s.item_no == saleflow.item_no && s.sell_way == 'A').Sum(s => s.sale_qnty);
            if (string.IsNullOrEmpty(sheetNo) || specPrice <= 0 || specPrice >= saleflow.source_price || totalQty > limitQty)
            {
                return;
            }
            saleflow.spec_sheet_no = sheetNo;
            SetLinePrice(saleflow, specPrice);
        }

        /// <summary>
        /// 接待记录号(导购)：各行记上记录号，并按记录号的零售价折扣打折(只降价)
        /// </summary>
        public static void RecordGuideDiscount(List<t_rm_saleflow> listSaleFlow)
        {
            decimal discount = RetailGlobal.Guide_Sale_Discount;
            foreach (t_rm_saleflow sale in listSaleFlow)
            {
                sale.record_no = RetailGlobal.Record_Sheet_No;
                if (IsKeepPrice(sale) || discount <= 0 || discount >= 1)
                {
                    continue;
                }
                decimal price = sale.source_price * discount;
                if (price < sale.sale_price)
                {
                    SetLinePrice(sale, price);
                }
            }
        }

        /// <summary>
        /// 折扣券(RetailGlobal.GiftCertNos，"券号|折扣率"逗号分隔)：已记券号的行按该券，
        /// 手工录入的券(IsCertUse 关)对全单有效；onlyLine 非空时只处理该行
        /// </summary>
        public static void DoneGiftCert(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow onlyLine)
        {
            if (string.IsNullOrEmpty(RetailGlobal.GiftCertNos))
            {
                return;
            }
            foreach (string cert in RetailGlobal.GiftCertNos.Split(','))
            {
                string[] parts = cert.Split('|');
                decimal rate = parts.Length < 2 ? 0 : SIString.TryDec(parts[1]);
                if (rate <= 0 || rate >= 1)
                    continue;
                foreach (t_rm_saleflow sale in listSaleFlow)
                {
                    if ((onlyLine != null && sale != onlyLine) || sale.sale_price == 0 || sale.Gift_type == "1")
                        continue;
                    bool ofCert = sale.giftcert_no == parts[0] || (string.IsNullOrEmpty(sale.giftcert_no) && !RetailGlobal.IsCertUse);
                    decimal zkqAmt = sale.source_price * rate;
                    if (!ofCert || sale.sale_price <= zkqAmt)
                        continue;
                    sale.ListPlan.Clear();
                    sale.spec_flag = string.Empty;
                    sale.CurPlan = null;
                    SetLinePrice(sale, zkqAmt);
                    sale.source_money = Math.Round(sale.source_price * sale.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    sale.giftcert_no = parts[0];
                }
            }
        }

        /// <summary>
        /// 结算前的最低消费(MS)方案
        /// </summary>
        public static void MSAmtBeforeTOT(List<t_rm_saleflow> listSaleFlow, string vipGrade)
        {
            foreach (KeyValuePair<t_rm_plan_master, t_rm_saleflow> plan in GetTotPlans(listSaleFlow, vipGrade, r => r == "MS"))
            {
                ExecPlan(listSaleFlow, plan, (all, cls, brand, item) => PromotionHelper.ExecMSAmtBeforeTOT(listSaleFlow, all, cls, brand, item, plan.Value, plan.Key, null));
            }
        }

        /// <summary>
        /// 结算前的整单满额方案(满赠、搭配、满减、满折等，PromotionHelper.ExecResultOfTOT 处理的规则)
        /// </summary>
        public static void FullAmtBeforeTOT(List<t_rm_saleflow> listSaleFlow, string vipGrade, t_rm_vip_info vipInfo)
        {
            string[] totRules = { "FG", "FF", "FI", "FN", "FO", "FT", "FH", "FC", "FD", "FK" };
            foreach (KeyValuePair<t_rm_plan_master, t_rm_saleflow> plan in GetTotPlans(listSaleFlow, vipGrade, r => totRules.Contains(r)))
            {
                ExecPlan(listSaleFlow, plan, (all, cls, brand, item) => PromotionHelper.ExecResultOfTOT(listSaleFlow, all, cls, brand, item, plan.Key, vipInfo));
            }
        }

        private static void ExecPlan(List<t_rm_saleflow> listSaleFlow, KeyValuePair<t_rm_plan_master, t_rm_saleflow> plan,
            Action<GroupModel, List<GroupModel>, List<GroupModel>, GroupModel> exec)
        {
            GroupModel allModel = PubGetModel.GetALLModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            List<GroupModel> clsModel = PubGetModel.GetClsModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            List<GroupModel> brandModel = PubGetModel.GetBrandModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            GroupModel itemModel = PubGetModel.GetItemModel(listSaleFlow, plan.Value.item_no, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            if (PubConditionJudge.JudgeCondition(listSaleFlow, allModel, clsModel, brandModel, itemModel, plan.Value, plan.Key.rule_condition, plan.Key.DicParm))
            {
                exec(allModel, clsModel, brandModel, itemModel);
            }
        }

        /// <summary>
        /// 购物车各行适用的方案中规则符合 ruleMatch 的(每个方案明细行一次)，连同带出它的销售行
        /// </summary>
        private static List<KeyValuePair<t_rm_plan_master, t_rm_saleflow>> GetTotPlans(List<t_rm_saleflow> listSaleFlow, string vipGrade, Func<string, bool> ruleMatch)
        {
            List<KeyValuePair<t_rm_plan_master, t_rm_saleflow>> plans = new List<KeyValuePair<t_rm_plan_master, t_rm_saleflow>>();
            List<string> keys = new List<string>();
            List<string> itemDone = new List<string>();
            foreach (t_rm_saleflow sale in listSaleFlow.ToList())
            {
                if (IsKeepPrice(sale) || itemDone.Contains(sale.item_no))
                    continue;
                itemDone.Add(sale.item_no);
                // 整单规则可能挂在两种商品标志下
                foreach (string pluFlag in new[] { "0", "1" })
                {
                    foreach (t_rm_plan_master master in PubPromotionMain.GetPromoteMaster(RetailGlobal.BranchNo, vipGrade, pluFlag, sale.item_clsno, sale.item_brand, sale.item_no))
                    {
                        string key = master.plan_no + "|" + master.row_id;
                        if (!ruleMatch(master.rule_no) || keys.Contains(key))
                            continue;
                        keys.Add(key);
                        plans.Add(new KeyValuePair<t_rm_plan_master, t_rm_saleflow>(master, sale));
                    }
                }
            }
            return plans;
        }

        /// <summary>
        /// 商品适用的促销活动说明(取最后一个适用的方案)，plan 得方案名称
        /// </summary>
        public static string GetItemMessage(List<t_rm_plan_master> masters, t_rm_saleflow item, ref string plan)
        {
            string message = string.Empty;
            if (masters == null)
                return message;
            string result = string.Empty, result1 = string.Empty, result2 = string.Empty, giftName = string.Empty, condition = string.Empty;
            foreach (t_rm_plan_master master in masters)
            {
                Dictionary<string, string> parm = master.DicParm;
                if (parm.ContainsKey("R1")) result = parm["R1"].ToString();
                if (parm.ContainsKey("T1")) result1 = parm["T1"].ToString();
                if (parm.ContainsKey("T2")) result2 = parm["T2"].ToString();
                if (parm.ContainsKey("BARCODE1")) giftName = "[" + RetailGlobal.Bll.GetItemName(parm["BARCODE1"].ToString()).Trim() + "]";
                string range = null;
                switch (master.range_flag)
                {
                    case "A":
                        range = "全场";
                        break;
                    case "B":
                        if (parm.ContainsKey("BRAND1")) condition = SIString.TryStr(parm["BRAND1"]).Trim();
                        if (SIString.CheckString(item.item_brand, condition))
                            range = "品牌[" + RetailGlobal.Bll.GetItemBrandName(condition).Trim() + "]";
                        break;
                    case "C":
                        // 类别按前缀匹配
                        if (parm.ContainsKey("CLS1")) condition = SIString.TryStr(parm["CLS1"]).Trim();
                        if (SIString.CheckString(SIString.SubChar(item.item_clsno, condition.Length), condition))
                            range = "类别[" + RetailGlobal.Bll.GetItemClsName(condition).Trim() + "]";
                        break;
                    case "I":
                        if (parm.ContainsKey("ITEM1")) condition = SIString.TryStr(parm["ITEM1"]).Trim();
                        if (SIString.CheckString(item.item_no, condition))
                            range = "商品[" + item.item_name + "]";
                        break;
                }
                if (range == null)
                    continue;
                string text;
                switch (master.rule_no)
                {
                    case "FI":
                    case "FK": text = "购买满" + result2 + "加" + result1 + "元送商品" + giftName; break;
                    case "FR":
                    case "FS": text = "购买满" + result1 + "元立减" + result + "元"; break;
                    case "FG": text = "购买满" + result1 + "个数量送" + giftName; break;
                    case "DA": text = "购买满" + result1 + "元打" + result + "折"; break;
                    case "DQ": text = "购买满" + result1 + "个数量打" + result + "折"; break;
                    case "PQ": text = "购买满" + result1 + "个数量特价" + result + "元"; break;
                    default: continue;
                }
                plan = master.plan_name;
                message = "您" + range + text;
            }
            return message;
        }
    }
}
