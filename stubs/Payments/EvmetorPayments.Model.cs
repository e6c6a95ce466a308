// Stands in for the maker's pay SDK Evmetor.Payments (Model: goods and the enums).
namespace Evmetor.Payments.Model
{
    public class Good
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>in cents</summary>
        public int Price { get; set; }
        public decimal Quantity { get; set; }
    }

    /// <summary>Callers test Success and TRADE_SUCCESS alike: they are one value.</summary>
    public enum TradeStatus
    {
        Fail = 0,
        Success = 1,
        TRADE_SUCCESS = Success
    }

    public enum TradePayType { Pay, Refund, OrderQuery }

    public enum PayType { AliPay, WxPay, WxAppPay, EvmetorPay }

    /// <summary>The wallet a customer paid with through the scan-pay aggregator.</summary>
    public enum EvmetorPayWay { SIXUN, ALI, WX, UNIONPAY }
}
