namespace eShop5POS.MODEL
{
    /// <summary>
    /// 扫码支付  返回类型
    /// </summary>
    public class ReturnPayInfo
    {

        /// <summary>
        /// 是否成功，T成功F失败
        /// </summary>
        public string is_success { get; set; }
        /// <summary>
        /// 签名类型
        /// </summary>
        public string sign_type { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public string sign { get; set; }
        /// <summary>
        /// 网关返回错误代码；当is_success为F时返回
        /// </summary>
        public string error { get; set; }
        /// <summary>
        /// 支付结果；is_success为T时返回
        /// </summary>
        public string result_code { get; set; }
        /// <summary>
        /// 支付宝交易号；is_success为T时返回
        /// </summary>
        public string trade_no { get; set; }
        /// <summary>
        /// 商户自定义唯一订单号；is_success为T时返回
        /// </summary>
        public string out_trade_no { get; set; }
        /// <summary>
        /// 详细错误码；is_success为T，但result_code不是SUCCESS时返回
        /// </summary>
        public string detail_error_code { get; set; }
        /// <summary>
        /// 详细错误描述；is_success为T，但result_code不是SUCCESS时返回
        /// </summary>
        public string detail_error_des { get; set; }
        /// <summary>
        /// 买家支付宝账号
        /// </summary>
        public string buyer_logon_id { get; set; }
        /// <summary>
        /// 买家在支付宝的用户id
        /// </summary>
        public string buyer_user_id { get; set; }
    }
    /// <summary>
    /// 扫码消费撤销返回类型
    /// </summary>
    public class ReturnCancelInfo : ReturnPayInfo
    {
        /// <summary>
        /// 是否在5秒后重试，当error返回Exception:Ddc trade is processing时返回。T：是，F：否
        /// </summary>
        public string retry_flag { get; set; }
    }
    /// <summary>
    /// 交易查询返回类型
    /// </summary>
    public class ReturnQueryInfo : ReturnPayInfo
    {
        /// <summary>
        /// 支付宝的交易状态，is_success 为T，result_code为SUCCESS时返回
        /// </summary>
        public string trade_status { get; set; }

        /// <summary>
        /// 返回信息  存储服务器获取的数据
        /// </summary>
        public string partner { get; set; }
    }
}
