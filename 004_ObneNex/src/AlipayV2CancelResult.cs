namespace ObneNex
{
    public class AlipayV2CancelResult
    {
        public alipay_trade_cancel_response alipay_trade_cancel_response { get; set; }
    }
}
