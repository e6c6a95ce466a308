/*
 * Receipt-check data object with a free Tag string that the caller sets, alongside the main-form
 * context.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 小票校验
    /// </summary>
    public class KezhiValidateCancelDTO : KezhiFrmMainDTO
    {
        public KezhiValidateCancelDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            : base(gfunc, global)
        {
        }

        public string Tag { get; set; }
    }
}
