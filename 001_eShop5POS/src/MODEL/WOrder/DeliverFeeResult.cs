/*
 * Plain data holder for a delivery fee result: distance, fee, deliverFee and deliveryNo.
 */
namespace eShop5POS.MODEL.WOrder
{
    public class DeliverFeeResult
    {
        public decimal distance { get; set; }
        public decimal fee { get; set; }
        public decimal deliverFee { get; set; }
        public string deliveryNo { get; set; }
    }
}
