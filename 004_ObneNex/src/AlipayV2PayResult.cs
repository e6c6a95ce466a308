namespace ObneNex
{
    public class AlipayV2PayResult
    {
        public alipay_trade_pay_response alipay_trade_pay_response { get; set; }
    }
}
