/*
 * Promotion data object carrying a list of plan masters that the caller sets; the list stays null
 * until a caller assigns it.
 */
using System.Collections.Generic;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 促销
    /// </summary>
    public class KezhiPromotionsDTO : KezhiFrmMainDTO
    {
        public KezhiPromotionsDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            : base(gfunc, global)
        {
        }

        /// <summary>
        /// 客指促销数据
        /// </summary>
        public List<It_rm_plan_master> saleProjectList { get; set; }
    }
}
