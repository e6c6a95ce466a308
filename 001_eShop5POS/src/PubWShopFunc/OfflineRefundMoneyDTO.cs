namespace PubWShopFunc
{
    /// <summary>
    /// 微订单线上支付部分的线下退款请求
    /// </summary>
    public class OfflineRefundMoneyDTO
    {
        public string shopid { get; set; }
        /// <summary>微订单号</summary>
        public string orderno { get; set; }
        /// <summary>退款金额</summary>
        public string amt { get; set; }
        public string timestamp { get; set; }
        /// <summary>all 全部退款，part 部分退款</summary>
        public string type { get; set; }
    }
}
