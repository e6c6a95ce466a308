/*
 * Test data object that adds nothing to the inherited main-form context.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    public class KezhiTestDTO : KezhiFrmMainDTO
    {
        public KezhiTestDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            :base(gfunc, global)
        {

        }
    }
}
