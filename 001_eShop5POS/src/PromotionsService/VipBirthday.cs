using eShop5POS.MODEL;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace eShop5POS.PromotionsService
{
    /// <summary>
    /// 会员生日折让方案（t_vip_birthday_plan_master/detail）：
    /// 已审核、在有效期内、当天星期启用(weeks 第1~7位对应周一~周日)且会员等级相符的方案，
    /// 在会员生日当日/当月/当周(day_type，农历生日 bth_flag=1 时当日/当月按农历比较)内，
    /// 对方案明细中的类别(前缀)/品牌/商品按 discount_value 折扣，max_num 为每单最多折扣数量(0不限)。
    /// 折让的商品行标记 spec_flag="vb"、spec_sheet_no=方案号；每年一次，由后台流水判断。
    /// </summary>
    public class VipBirthday
    {
        private const string SpecFlag = "vb";

        private static bool InBirthdayRange(t_rm_vip_info vipInfo, DayType dayType)
        {
            DateTime birthday = vipInfo.birthday;
            if (birthday <= new DateTime(1901, 1, 1))
            {
                return false;
            }
            DateTime today = DateTime.Today;
            int month = today.Month;
            int day = today.Day;
            if (vipInfo.bth_flag == "1")
            {
                ChineseCalendar cc = new ChineseCalendar(today);
                month = cc.ChineseMonth;
                day = cc.ChineseDay;
            }
            switch (dayType)
            {
                case DayType.Day:
                    return birthday.Month == month && birthday.Day == day;
                case DayType.Month:
                    return birthday.Month == month;
                case DayType.Week:
                    int offset = ((int)today.DayOfWeek + 6) % 7;
                    DateTime monday = today.AddDays(-offset);
                    int dayInYear = Math.Min(birthday.Day, DateTime.DaysInMonth(today.Year, birthday.Month));
                    DateTime thisYear = new DateTime(today.Year, birthday.Month, dayInYear);
                    return thisYear >= monday && thisYear < monday.AddDays(7);
                default:
                    return false;
            }
        }

        /// <summary>
        /// 会员今天可用的生日方案
        /// </summary>
        private static t_vip_birthday_plan_master GetPlan(t_rm_vip_info vipInfo)
        {
            DateTime now = DateTime.Now;
            int weekPos = ((int)now.DayOfWeek + 6) % 7;
            List<t_vip_birthday_plan_master> plans = new BLL.t_vip_birthday_plan_master().GetModelList("");
            return plans.FirstOrDefault(p => p.approve_flag == ApprovalStatus.AlreadyApproval
                && now >= p.begin_date && now <= p.end_date
                && (p.weeks ?? "").Length > weekPos && p.weeks[weekPos] == '1'
                && (string.IsNullOrEmpty(p.vip_type) || p.vip_type == vipInfo.card_type)
                && InBirthdayRange(vipInfo, p.day_type));
        }

        /// <summary>
        /// 校验会员今天是否享受生日折扣
        /// </summary>
        public bool CheckBirthdayDiscount(t_rm_vip_info vipInfo)
        {
            return GetPlan(vipInfo) != null;
        }

        /// <summary>
        /// 本年度是否还可享受生日折扣（后台记录的本年度生日折让流水）
        /// </summary>
        public bool GetVipBirthdayDiscountFlagAnnual(t_rm_vip_info vipInfo)
        {
            return !RetailGlobal.ServerBll.IsTheMembersEnjoyedABirthdayDiscount(vipInfo.card_id);
        }

        /// <summary>
        /// 按生日方案计算折后价
        /// </summary>
        public void GetPriceAfterDiscount(t_rm_vip_info vipInfo, ref List<t_rm_saleflow> listSaleFlow)
        {
            if (vipInfo.IsBirthdayDiscount != true)
            {
                return;
            }
            t_vip_birthday_plan_master plan = GetPlan(vipInfo);
            if (plan == null)
            {
                return;
            }
            List<t_vip_birthday_plan_detail> details = new BLL.t_vip_birthday_plan_detail().GetModelList("")
                .FindAll(d => d.plan_no == plan.plan_no);
            decimal rate = plan.discount_value > 1 ? plan.discount_value / 100 : plan.discount_value;
            int point = Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1));
            decimal usedQty = listSaleFlow.Where(s => s.spec_flag == SpecFlag).Sum(s => s.sale_qnty);
            foreach (t_rm_saleflow sale in listSaleFlow)
            {
                if (!string.IsNullOrEmpty(sale.spec_flag) || sale.Gift_type == "1" || sale.sale_price == 0)
                {
                    continue;
                }
                bool match = details.Exists(d =>
                    (d.plan_type == PlanType.Class && !string.IsNullOrEmpty(sale.item_clsno) && sale.item_clsno.StartsWith(d.code_no, StringComparison.OrdinalIgnoreCase))
                    || (d.plan_type == PlanType.Brand && sale.item_brand == d.code_no)
                    || (d.plan_type == PlanType.Product && sale.item_no == d.code_no));
                if (!match || (plan.max_num > 0 && usedQty + sale.sale_qnty > plan.max_num))
                {
                    continue;
                }
                usedQty += sale.sale_qnty;
                sale.spec_flag = SpecFlag;
                sale.spec_sheet_no = plan.plan_no;
                sale.sale_price = Math.Round(sale.sale_price * rate, point);
                sale.sale_money = Math.Round(sale.sale_price * sale.sale_qnty, point);
            }
        }

        /// <summary>
        /// 上传本单的生日折让方案流水（线程方法，参数为销售流水 List&lt;t_rm_saleflow&gt; 的副本）
        /// </summary>
        public void UploadVipBirthdayPlanFlow(object obj)
        {
            List<t_rm_saleflow> saleFlows = obj as List<t_rm_saleflow>;
            if (saleFlows == null)
            {
                return;
            }
            DataTable dt = new DataTable("t_vip_birthday_plan_flow");
            dt.Columns.Add("plan_no", typeof(string));
            dt.Columns.Add("card_id", typeof(string));
            dt.Columns.Add("branch_no", typeof(string));
            dt.Columns.Add("flow_no", typeof(string));
            dt.Columns.Add("oper_date", typeof(DateTime));
            foreach (t_rm_saleflow sale in saleFlows.Where(s => s.spec_flag == SpecFlag))
            {
                if (dt.Select().Any(r => (string)r["plan_no"] == sale.spec_sheet_no && (string)r["flow_no"] == sale.flow_no))
                {
                    continue;
                }
                dt.Rows.Add(sale.spec_sheet_no, sale.card_id, RetailGlobal.BranchNo, sale.flow_no, DateTime.Now);
            }
            if (dt.Rows.Count == 0)
            {
                return;
            }
            try
            {
                RetailGlobal.ServerBll.UploadVipBirthdayPlanFlow(dt);
            }
            catch (Exception ex)
            {
                Gfunc.WriteErrorLog(string.Format("上传会员生日折让方案流水：{0}", ex.Message));
            }
        }
    }
}
