namespace ObneNex
{
    public class alipay_trade_query_response
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public string trade_no { get; set; }
        public string out_trade_no { get; set; }
        public string trade_status { get; set; }
        public string receipt_amount { get; set; }
        public string buyer_pay_amount { get; set; }
        public string send_pay_date { get; set; }
    }
}
