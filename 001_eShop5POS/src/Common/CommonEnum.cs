/*
 * Status codes use widely spaced explicit values: 0, 10, 200 and 9999.
 */
namespace eShop5POS.Common
{
    public enum FaceEnum
    {
        YXK = 1
    }

    /// <summary>
    /// 状态码
    /// </summary>
    public enum StatusCodeEnum
    {
        Success = 0,
        Info = 10,
        Warn = 200,
        Fail = 9999
    }
}
