namespace ObneNex
{
    /// <summary>
    /// FrmWaitWx 执行的交易动作
    /// </summary>
    public enum MyTradeType
    {
        pay,
        payquery,
        precreate,
        refund,
        testbeforepay
    }
}
