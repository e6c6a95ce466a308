/*
 * Runs a caller-supplied complement handler against the main form and returns whatever the handler
 * returns; this object only supplies the form.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 销售流水补录
    /// </summary>
    public class KezhiFlowComplementByBeforeDTO : KezhiFrmMainDTO
    {
        public KezhiFlowComplementByBeforeDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            : base(gfunc, global)
        {
        }

        public bool InvokeComplement(KezhiFlowComplementBeforeHandle handle)
        {
            return handle.Invoke(this.frmMain);
        }
    }
}
