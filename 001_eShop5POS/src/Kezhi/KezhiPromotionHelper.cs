/*
 * Converts the interface-typed masters into the concrete list that PromotionHelper.AddMaster
 * takes. It copies the result back into the caller's list only when AddMaster returns true.
 */
using System.Collections.Generic;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
namespace eShop5POS.Kezhi
{
    public class KezhiPromotionHelper : IKezhiPromotionHelper
    {
        public bool AddMaster(List<It_rm_plan_master_extend> masters, It_rm_plan_master item)
        {
            List<t_rm_plan_master_extend> masters2 = EVMETOR.ESHOP5.Kezhi.ExtensionMethod.Convert<t_rm_plan_master_extend, It_rm_plan_master_extend>(masters);
            bool flag = PromotionHelper.AddMaster(masters2, item as t_rm_plan_master);
            if (flag)
            {
                // Clearing first makes the caller's list hold only the converted results, not the
                // old entries plus the new ones.
                masters.Clear();
                masters.AddRange(EVMETOR.ESHOP5.Kezhi.ExtensionMethod.Get<t_rm_plan_master_extend, It_rm_plan_master_extend>(masters2));
            }
            return flag;
        }


        
    }
}
