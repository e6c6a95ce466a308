using System.Drawing;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 销售界面商品按钮、品类按钮和销售列表的默认字体与颜色（与设置界面的缺省值一致）
    /// </summary>
    public static class GDefaultParam
    {
        public static Color _DefaultItemColor = Color.FromArgb(249, 232, 222);
        public static Color _DefaultClsColor = Color.FromArgb(244, 129, 34);
        public static Font _DefaultItemNameFont = new Font("宋体", 12F, FontStyle.Bold);
        public static Font _DefaultItemPriceFont = new Font("宋体", 12F, FontStyle.Regular);
        public static Font _DefaultClsFont = new Font("宋体", 12F, FontStyle.Bold);
        public static Font _DefaultGridFont = new Font("宋体", 12F, FontStyle.Regular);
    }
}
