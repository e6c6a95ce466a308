namespace eShop5POS
{
    /// <summary>
    /// One payment line: method code and amount; a sale may hold several.
    /// </summary>
    public class PayWayAndAmount
    {
        /// <summary>
        /// 付款方式编码
        /// </summary>
        public string payWay { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal payAmount { get; set; }
    }
}
