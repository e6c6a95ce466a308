using System;
using EVMETOR.ESHOP5.Kezhi;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 商品行上执行的促销方案及其特价。Kezhi 通过 It_rm_plan_master_extend 使用。
    /// </summary>
    [Serializable]
    public class t_rm_plan_master_extend : It_rm_plan_master_extend
    {
        public t_rm_plan_master PlanModel { get; set; } = new t_rm_plan_master();
        /// <summary>
        /// 方案特价
        /// </summary>
        public decimal has_spe_price { get; set; }
        /// <summary>
        /// 方案条件编号（类别、品牌或货号）
        /// </summary>
        public string our_no { get; set; } = "";

        It_rm_plan_master It_rm_plan_master_extend.PlanModel
        {
            get { return PlanModel; }
        }
    }
}
