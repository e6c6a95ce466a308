using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 自绘页签的 TabControl：DisplayStyle 为 None 时按系统样式画，否则按 DisplayStyleProvider 的颜色画
    /// </summary>
    public class TabControlNav : TabControl
    {
        private TabStyle _displayStyle = TabStyle.Default;
        private readonly TabStyleProvider _provider;
        private int _hotIndex = -1;

        public TabControlNav()
        {
            _provider = new TabStyleProvider(this);
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        [DefaultValue(typeof(TabStyle), "Default")]
        public TabStyle DisplayStyle
        {
            get { return _displayStyle; }
            set
            {
                _displayStyle = value;
                this.DrawMode = value == TabStyle.None ? TabDrawMode.Normal : TabDrawMode.OwnerDrawFixed;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TabStyleProvider DisplayStyleProvider
        {
            get { return _provider; }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int hot = -1;
            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(e.Location))
                {
                    hot = i;
                    break;
                }
            }
            if (hot != _hotIndex)
            {
                _hotIndex = hot;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_hotIndex != -1)
            {
                _hotIndex = -1;
                Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= TabCount)
            {
                return;
            }
            TabPage page = TabPages[e.Index];
            bool selected = e.Index == SelectedIndex;
            bool hot = _provider.HotTrack && e.Index == _hotIndex;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = e.Bounds;
            rect.Width -= 1;
            rect.Height -= 1;

            int alpha = (int)(Math.Max(0F, Math.Min(1F, _provider.Opacity)) * 255);
            Color back = selected ? SystemColors.Window : (hot ? SystemColors.ControlLightLight : SystemColors.Control);
            Color border = selected ? _provider.BorderColorSelected : (hot ? _provider.BorderColorHot : _provider.BorderColor);
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, _provider.Radius, RoundStyle.Top, false))
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, back)))
                {
                    g.FillPath(brush, path);
                }
                using (Pen pen = new Pen(border))
                {
                    g.DrawPath(pen, path);
                }
            }
            if (selected && _provider.FocusTrack && Focused)
            {
                using (Pen pen = new Pen(_provider.BorderColorSelected, 2))
                {
                    g.DrawLine(pen, rect.Left + 2, rect.Top + 1, rect.Right - 2, rect.Top + 1);
                }
            }

            Rectangle textRect = e.Bounds;
            if (ImageList != null && page.ImageIndex >= 0 && page.ImageIndex < ImageList.Images.Count)
            {
                Image img = ImageList.Images[page.ImageIndex];
                g.DrawImage(img, textRect.X + _provider.Padding.X, textRect.Y + (textRect.Height - img.Height) / 2);
                textRect.X += img.Width + _provider.Padding.X;
                textRect.Width -= img.Width + _provider.Padding.X;
            }
            Color textColor = !page.Enabled ? _provider.TextColorDisabled : (selected ? _provider.TextColorSelected : _provider.TextColor);
            TextRenderer.DrawText(g, page.Text, Font, textRect, textColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
