/*
 * Trade-member login data object that adds nothing to the inherited main-form context.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 登陆交易会员
    /// </summary>
    public class KezhiGetTradeMemberInfoDTO : KezhiFrmMainDTO
    {
        public KezhiGetTradeMemberInfoDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            : base(gfunc, global)
        {
        }
    }
}
