/*
 * Holds an order number, an optional amount and an operator id.
 */
namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Entities
{
    public class EvmetorRefundFullDTO
    {
        public string OrderNo { get; set; }

        public decimal? Amt { get; set; }

        public string OperId { get; set; }

    }
}
