using System.Drawing;
using System.Drawing.Drawing2D;

namespace eShop5POS
{
    /// <summary>
    /// 商品按钮用的圆角路径，与 GraphicsPathHelper 同一画法
    /// </summary>
    public static class GraphicsPathHelperForItem
    {
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            return GraphicsPathHelper.CreatePath(rect, radius, style, correction);
        }
    }
}
