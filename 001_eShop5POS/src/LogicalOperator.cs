namespace eShop5POS
{
    /// <summary>
    /// 逻辑操作符
    /// </summary>
    public enum LogicalOperator
    {
        /// <summary>
        /// 并且
        /// </summary>
        And,
        /// <summary>
        /// 或者
        /// </summary>
        Or
    }
}
