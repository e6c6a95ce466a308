namespace ObneNex
{
    public class alipay_data_dataservice_bill_downloadurl_query_response
    {
        public string code { get; set; }
        public string bill_download_url { get; set; }
    }
}
