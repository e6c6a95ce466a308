/*
 * Conversions from an untyped value to bool, int (with a default), decimal or string.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 基于刻之接口扩展的类型
    /// </summary>
    public interface IKezhiSIString
    {
        bool TryBool(object val);
        int TryInt(object val, int def);
        decimal TryDec(object val);
        string TryStr(object val);
    }
}
