/*
 * Contract for adding one plan master to a list of extended masters.
 */
using System.Collections.Generic;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 促销帮助类的接口
    /// </summary>
    public interface IKezhiPromotionHelper
    {
        bool AddMaster(List<It_rm_plan_master_extend> masters, It_rm_plan_master item);
    }
}
