namespace ObneNex
{
    public class AlipayV2BillUrlResult
    {
        public alipay_data_dataservice_bill_downloadurl_query_response alipay_data_dataservice_bill_downloadurl_query_response { get; set; }
    }
}
