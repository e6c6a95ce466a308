/*
 * Read-only branch, operator and POS identifiers used for initialization.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 刻之初始化对象的定义
    /// </summary>
    public interface IInitDTO
    {
        string branchNo { get; }
        string operId { get; }
        string posId { get; }
    }
}
