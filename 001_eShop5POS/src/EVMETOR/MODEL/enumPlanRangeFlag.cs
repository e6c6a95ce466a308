namespace EVMETOR.MODEL
{
    /// <summary>
    /// 商品是否落在促销方案范围内：A 符合，Z 不符合
    /// </summary>
    public enum enumPlanRangeFlag
    {
        A,
        Z
    }
}
