/*
 * Works like the promotion object, but its list holds extended plan masters; the list stays null
 * until a caller sets it.
 */
using System.Collections.Generic;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 促销
    /// </summary>
    public class KezhiPromotionsExtendDTO : KezhiFrmMainDTO
    {
        public KezhiPromotionsExtendDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            : base(gfunc, global)
        {
        }

        /// <summary>
        /// 客指促销数据
        /// </summary>
        public List<It_rm_plan_master_extend> saleProjectList { get; set; }
    }
}
