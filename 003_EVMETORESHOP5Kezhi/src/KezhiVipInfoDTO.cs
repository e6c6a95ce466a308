/*
 * Passes the member flag and login handler unchanged to the main form's FunKeyVipSale, adding no
 * logic of its own.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    public class KezhiVipInfoDTO:KezhiFrmMainDTO
    {
        public KezhiVipInfoDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            :base(gfunc, global)
        {
        }

        /// <summary>
        /// 调出客指会员
        /// </summary>
        public void FunKeyVipSale(bool isKeZhiMember, LoginMemberHandler memberHandler)
        {
            frmMain.FunKeyVipSale(isKeZhiMember, memberHandler);
        }
    }
}
