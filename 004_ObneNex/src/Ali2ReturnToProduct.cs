namespace ObneNex
{
    /// <summary>
    /// 返回给调用方（前台）的结果
    /// </summary>
    public class Ali2ReturnToProduct
    {
        public int tradeflag { get; set; }                //1-成功 0-取消/失败
        public string trade_no { get; set; }
        public string out_trade_no { get; set; }
        public string auth_code { get; set; }
        public string refund_id { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public decimal receipt_amount { get; set; }
        public decimal buyer_pay_amount { get; set; }
        public string send_pay_date { get; set; }
        public string trade_status { get; set; }
        public string cancel_err_msg { get; set; }
        public string qr_code_img_full_name { get; set; }
        public PayClientOperType PayClientOperType { get; set; }
    }
}
