namespace eShop5POS
{
    /// <summary>
    /// 列表列的全局格式化类型（DataColumnParm.GlobalFormat）
    /// </summary>
    public enum GlobalFormatType
    {
    }
}
