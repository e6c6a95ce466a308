/*
 * Bundles one payment request's fields: softdog_id, partner and md5key values, the flow number,
 * amount, order title, bar code, request number, version and raw request data.
 */
namespace eShop5POS.MODEL
{
    public class PayInfo
    {
        public string softdog_id { get; set; }
        public string partner { get; set; }
        public string md5key { get; set; }
        public string flow_no { get; set; }
        public decimal pay_amt { get; set; }
        public string order_title { get; set; }
        public string bar_code { get; set; }
        public string app_name { get; set; }
        public string out_request_no { get; set; }
        public string version { get; set; }
        public string request_data { get; set; }
    }
}
