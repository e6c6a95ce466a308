namespace PubWShopFunc
{
    /// <summary>
    /// 退款结果中的一种付款方式及其退款金额
    /// </summary>
    public class PayRetDataDTO
    {
        public string pay_way { get; set; }
        public string pay_amt { get; set; }
    }
}
