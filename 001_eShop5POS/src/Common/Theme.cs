/*
 * Maps the configured POS colour choice to a single main colour.
 */
namespace eShop5POS.Common
{
    using System.Drawing;

    public class Theme
    {
        /// <summary>
        /// 浅色背景上最合适用作文本颜色的颜色。
        /// </summary>
        public static Color MainColor
        {
            get
            {
                // Only the codes "0", "2", "6", "7" and "8" have their own colours. Any other
                // value, including null, falls through to black.
                switch (RetailGlobal.PosColorChoose)
                {
                    case "0":
                        return Color.FromArgb(101, 173, 63);
                    case "2":
                        return Color.FromArgb(255, 63, 148);
                    case "6":
                        return Color.FromArgb(33, 137, 234);
                    case "7":
                        return Color.FromArgb(230, 148, 26);
                    case "8":
                        return Color.FromArgb(54, 54, 52);
                    default:
                        return Color.Black;
                }
            }
        }
    }
}
