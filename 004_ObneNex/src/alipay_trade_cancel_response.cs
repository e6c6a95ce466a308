namespace ObneNex
{
    public class alipay_trade_cancel_response
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public string retry_flag { get; set; }
    }
}
