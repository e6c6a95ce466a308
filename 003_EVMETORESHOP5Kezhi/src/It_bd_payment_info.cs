/*
 * Holds a payment method's name, pay_way code and memo as settable strings.
 */
namespace EVMETOR.ESHOP5.Kezhi {
    public interface It_bd_payment_info {
        #region Members

        string PayMemo { get; set; }
        string pay_name { get; set; }
        string pay_way { get; set; }

        #endregion
    }
}
