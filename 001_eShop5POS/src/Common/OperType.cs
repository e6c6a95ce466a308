namespace eShop5POS.Common
{
    /// <summary>
    /// 操作日志(LoggerModel.operType)的操作类型，按名字记入
    /// </summary>
    public enum OperType
    {
        /// <summary>
        /// 结算
        /// </summary>
        TOT
    }
}
