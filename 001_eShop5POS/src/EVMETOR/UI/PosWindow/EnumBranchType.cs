namespace Evmetor.UI.PosWindow
{
    /// <summary>
    /// 门店类型（选门店时按它过滤）
    /// </summary>
    public enum EnumBranchType
    {
        自营店,
        加盟店
    }
}
