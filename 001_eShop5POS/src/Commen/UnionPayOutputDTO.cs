/*
 * Plain property bag for a payment result: a success flag plus decimal amounts, card number, memo,
 * message and pay-way strings; it holds no logic of its own.
 */
namespace eShop5POS.Commen
{
    public class UnionPayOutputDTO
    {
        public bool success { get; set; }
        public decimal PayAmt { get; set; }
        public string PayCardNo { get; set; }
        public string PayMemo { get; set; }
        public decimal ConvertAmt { get; set; }
        public decimal GivchgAmt { get; set; }
        public string PayAmtMessage { get; set; }
        public string Mess { get; set; }
        public string Payway { get; set; }

        public decimal RealAmount { get; set; }

        public decimal DiscountAmount { get; set; }

    }
}
