/*
 * Holds one receipt detail row: the charge flow it belongs to, its payment number, amount and
 * payment way.
 */
namespace eShop5POS.MODEL.Account.ChargeAccount
{
    /// <summary>
    /// 收款记录明细表
    /// </summary>
    public class ReceiveAccountFlow
    {
        public string ChargeFlowNo { get; set; }
        public string PayNo { get; set; }
        public decimal PayAmt { get; set; }
        public string PayWay { get; set; }
    }
}
