using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eShop5POS
{
    /// <summary>
    /// 圆角路径与边框的绘制辅助
    /// </summary>
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// 按圆角样式建立矩形路径；correction 为 true 时右下各收 1 像素，使 1 像素画笔落在区域内
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction = false)
        {
            GraphicsPath path = new GraphicsPath();
            int c = correction ? 1 : 0;
            int right = rect.Right - c;
            int bottom = rect.Bottom - c;
            int d = Math.Min(radius * 2, Math.Min(right - rect.X, bottom - rect.Y));
            if (style == RoundStyle.None || d <= 0)
            {
                path.AddRectangle(new Rectangle(rect.X, rect.Y, right - rect.X, bottom - rect.Y));
                return path;
            }
            bool all = style == RoundStyle.All;
            bool tl = all || style == RoundStyle.Left || style == RoundStyle.Top || style == RoundStyle.TopLeft;
            bool tr = all || style == RoundStyle.Right || style == RoundStyle.Top || style == RoundStyle.TopRight;
            bool br = all || style == RoundStyle.Right || style == RoundStyle.Bottom || style == RoundStyle.BottomRight;
            bool bl = all || style == RoundStyle.Left || style == RoundStyle.Bottom || style == RoundStyle.BottomLeft;

            if (tl) path.AddArc(rect.X, rect.Y, d, d, 180, 90);
            else path.AddLine(rect.X, rect.Y, rect.X, rect.Y);
            if (tr) path.AddArc(right - d, rect.Y, d, d, 270, 90);
            else path.AddLine(right, rect.Y, right, rect.Y);
            if (br) path.AddArc(right - d, bottom - d, d, d, 0, 90);
            else path.AddLine(right, bottom, right, bottom);
            if (bl) path.AddArc(rect.X, bottom - d, d, d, 90, 90);
            else path.AddLine(rect.X, bottom, rect.X, bottom);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// 四角同为 radius 的圆角矩形路径
        /// </summary>
        public static GraphicsPath CreateRoundRect(int x, int y, int width, int height, int radius)
        {
            return CreatePath(new Rectangle(x, y, width, height), radius, RoundStyle.All, false);
        }

        /// <summary>
        /// 按 DrawBorderStyle 只画指定的边
        /// </summary>
        public static void DrawBorder(Graphics g, Rectangle rect, DrawBorderStyle style, Pen pen)
        {
            bool left = style == DrawBorderStyle.All || style == DrawBorderStyle.Left || style == DrawBorderStyle.LeftRight;
            bool right = style == DrawBorderStyle.All || style == DrawBorderStyle.Right || style == DrawBorderStyle.LeftRight;
            bool top = style == DrawBorderStyle.All || style == DrawBorderStyle.Top || style == DrawBorderStyle.TopBottom;
            bool bottom = style == DrawBorderStyle.All || style == DrawBorderStyle.Bottom || style == DrawBorderStyle.TopBottom;
            if (left) g.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
            if (right) g.DrawLine(pen, rect.Right, rect.Top, rect.Right, rect.Bottom);
            if (top) g.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Top);
            if (bottom) g.DrawLine(pen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
        }
    }
}
