namespace ObneNex
{
    /// <summary>
    /// FrmWaitWx 结束时的交易结果
    /// </summary>
    public enum alipayv2_trade_state
    {
        UNKNOWN,
        SUCCESS,
        TRADE_CLOSED
    }
}
