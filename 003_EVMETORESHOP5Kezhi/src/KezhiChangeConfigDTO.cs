/*
 * Config-change data object that adds nothing to the main-form context it inherits.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    public class KezhiChangeConfigDTO:KezhiFrmMainDTO
    {
        public KezhiChangeConfigDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            :base(gfunc, global)
        {
        }

    }
}
