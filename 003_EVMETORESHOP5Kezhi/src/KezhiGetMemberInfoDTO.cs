/*
 * Member-login data object that adds a card_id the caller sets, alongside the inherited main-form
 * context.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 登陆会员
    /// </summary>
    public class KezhiGetMemberInfoDTO:KezhiFrmMainDTO
    {
        public KezhiGetMemberInfoDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            :base(gfunc, global)
        {

        }

        public string card_id { get; set; }
    }
}
