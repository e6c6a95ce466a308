using System.Windows.Forms;
namespace eShop5POS
{
    /// <summary>
    /// 类型设定
    /// </summary>
    public enum MultiType
    {
        /// <summary>
        /// 无
        /// </summary>
        Default = 0,
        /// <summary>
        /// 类别
        /// </summary>
        Class = 1,
        /// <summary>
        /// 品牌
        /// </summary>
        Brand = 2,
        /// <summary>
        /// 吉次
        /// </summary>
        Jici = 3
    }
}
