/*
 * Runs a caller-supplied complement handler against the attached main form and returns the
 * handler's result; it takes a different handler type from the before variant.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 销售流水补录
    /// </summary>
    public class KezhiFlowComplementDTO:KezhiFrmMainDTO
    {
        public KezhiFlowComplementDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            :base(gfunc, global)
        {
        }

        public bool InvokeComplement(KezhiFlowComplementHandle handle)
        {
            return handle.Invoke(this.frmMain);
        }
    }
}
