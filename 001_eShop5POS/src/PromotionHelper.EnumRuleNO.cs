namespace eShop5POS
{
    public static partial class PromotionHelper
    {
        /// <summary>
        /// 促销规则编号(t_rm_plan_master.rule_no)
        /// </summary>
        public enum EnumRuleNO
        {
            PE,
            PS,
            DF,
            DQ,
            DM,
            PV
        }
    }
}
