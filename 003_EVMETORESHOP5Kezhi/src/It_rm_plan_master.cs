/*
 * Holds a plan's number, plu_flag and rule number, all as settable strings.
 */
namespace EVMETOR.ESHOP5.Kezhi {
    public interface It_rm_plan_master {
        #region Members

        string plan_no { get; set; }
        string plu_flag { get; set; }
        string rule_no { get; set; }

        #endregion
    }
}
