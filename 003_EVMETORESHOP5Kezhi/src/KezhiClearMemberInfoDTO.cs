/*
 * Passes a request to clear the Kezhi member on to the main form, which must first be attached
 * through SetFrm or GetFrm.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 退出特别服务
    /// </summary>
    public class KezhiClearMemberInfoDTO : KezhiFrmMainDTO
    {
        public KezhiClearMemberInfoDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            : base(gfunc, global)
        {
        }

        public void ClearMemberKezhi()
        {
            frmMain.ClearMemberKezhi();
        }
    }
}
