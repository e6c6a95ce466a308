namespace ObneNex
{
    /// <summary>
    /// 调用方传入的支付参数。MakeModel 的浅拷贝以 JSON 发往 PayServer。
    /// </summary>
    public class AlipayV2PayInfo
    {
        public EnmPayClientInterfaceType interface_type { get; set; }
        public string app_name { get; set; }
        public string app_id { get; set; }
        public string store_id { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string subject { get; set; }
        public string softdog_id { get; set; }
        public string lock_serial_no { get; set; }
        public string sell_way { get; set; }              //A-前台零售、B-退货
        public string flow_no { get; set; }
        public string total_amount { get; set; }
        public string total_amount_enc { get; set; }
        public string refund_amount { get; set; }
        public string discountable_amount { get; set; }
        public string undiscountable_amount { get; set; }
        public string trade_no { get; set; }              //支付宝交易号
        public string out_trade_no { get; set; }          //商户单号
        public string out_request_no { get; set; }        //退款请求号
        public string auth_code { get; set; }             //顾客付款码
        public string qr_code { get; set; }
        public string timeout_express { get; set; }
        public string bill_date { get; set; }
        public int is_isv_auth { get; set; }
        public string privite_key_str { get; set; }
        public string privite_key_str_p1 { get; set; }
        public string alipay_publick_key_str { get; set; }
        public string alipay_publick_key_str_p1 { get; set; }
        public string server_ip { get; set; }
        public int EnableQueryOrderBtn { get; set; }
        public int TestBeforePay { get; set; }
        public string evmetor_posid { get; set; }
        public string evmetor_oper_id { get; set; }
        public string evmetor_oper_name { get; set; }
        public string evmetor_is_checkorder { get; set; }
        public string version { get; set; }
        public string request_data { get; set; }

        public AlipayV2PayInfo ShallowCopy()
        {
            return (AlipayV2PayInfo)this.MemberwiseClone();
        }
    }
}
