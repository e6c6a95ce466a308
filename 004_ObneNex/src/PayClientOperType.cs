namespace ObneNex
{
    /// <summary>
    /// 收银员在支付窗口里做的操作：正常付款/退款，或手工核销（查询订单）
    /// </summary>
    public enum PayClientOperType
    {
        Common,
        QueryOrder
    }
}
