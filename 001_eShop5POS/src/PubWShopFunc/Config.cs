namespace PubWShopFunc
{
    /// <summary>
    /// 微商城功能菜单编号（点击次数统计用）
    /// </summary>
    public static class Config
    {
        /// <summary>线上优惠券核销</summary>
        public const string V004 = "V004";
        /// <summary>预包装标签</summary>
        public const string V008 = "V008";
    }
}
