/*
 * Wraps a plan record and exposes it only through a read-only PlanModel getter.
 */
namespace EVMETOR.ESHOP5.Kezhi {
    public interface It_rm_plan_master_extend {
        #region Members

        It_rm_plan_master PlanModel { get; }

        #endregion
    }
}
