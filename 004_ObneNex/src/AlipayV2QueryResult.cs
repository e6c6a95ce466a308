namespace ObneNex
{
    public class AlipayV2QueryResult
    {
        public alipay_trade_query_response alipay_trade_query_response { get; set; }
    }
}
