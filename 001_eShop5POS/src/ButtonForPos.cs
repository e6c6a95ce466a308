using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 收银界面的功能/数字按钮：圆角底色、按下变深、可选玻璃高光和边框，
    /// MyText 用 Font/SelfForeColor 画，MyUpText 用 MyFont/MyForeColor 画在上半部
    /// </summary>
    [DefaultEvent("Click")]
    public class ButtonForPos : PictureBox
    {
        private ControlState _controlState;
        private Color _baseColor = Color.FromArgb(238, 238, 238);
        private RoundStyle _roundStyle = RoundStyle.All;
        private DisplayStyle _displayStyle = DisplayStyle.None;
        private bool _drawBorder = true;
        private bool _isGrass;
        private bool _isItem;
        private bool _isCls;
        private string _myText = string.Empty;
        private string _myUpText = string.Empty;
        private Color _selfForeColor = Color.Empty;
        private int _radius = 8;

        public ButtonForPos()
        {
            this.Font = new Font("宋体", 12, FontStyle.Bold);
            this.ForeColor = Color.FromArgb(32, 32, 32);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ButtonForPos(int red, int green, int blue) : this()
        {
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.FromArgb(red, green, blue);
        }

        [DefaultValue(typeof(Color), "238, 238, 238")]
        public Color BaseColor
        {
            get { return _baseColor; }
            set { _baseColor = value; Invalidate(); }
        }

        [DefaultValue(typeof(RoundStyle), "1")]
        public RoundStyle RoundStyle
        {
            get { return _roundStyle; }
            set { _roundStyle = value; Invalidate(); }
        }

        [DefaultValue(typeof(DisplayStyle), "0")]
        public DisplayStyle DisplayStyle
        {
            get { return _displayStyle; }
            set { _displayStyle = value; Invalidate(); }
        }

        [DefaultValue(true)]
        public bool DrawBorder
        {
            get { return _drawBorder; }
            set { _drawBorder = value; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool IsGrass
        {
            get { return _isGrass; }
            set { _isGrass = value; Invalidate(); }
        }

        /// <summary>
        /// 商品按钮：不画底色，文字靠左上
        /// </summary>
        [DefaultValue(false)]
        public bool IsItem
        {
            get { return _isItem; }
            set { _isItem = value; Invalidate(); }
        }

        /// <summary>
        /// 类别按钮
        /// </summary>
        [DefaultValue(false)]
        public bool IsCls
        {
            get { return _isCls; }
            set { _isCls = value; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool IsUpDown { get; set; }

        [DefaultValue("")]
        public string MyText
        {
            get { return _myText; }
            set { _myText = value ?? string.Empty; Invalidate(); }
        }

        [DefaultValue("")]
        public string MyUpText
        {
            get { return _myUpText; }
            set { _myUpText = value ?? string.Empty; Invalidate(); }
        }

        /// <summary>
        /// 上部文字字体，未设时用 Font
        /// </summary>
        public Font MyFont { get; set; }

        /// <summary>
        /// 上部文字颜色，未设时用 ForeColor
        /// </summary>
        public Color MyForeColor { get; set; }

        /// <summary>
        /// MyText 的颜色，未设时用 ForeColor
        /// </summary>
        public Color SelfForeColor
        {
            get { return _selfForeColor; }
            set { _selfForeColor = value; Invalidate(); }
        }

        internal ControlState ControlState
        {
            get { return _controlState; }
            set
            {
                if (_controlState != value)
                {
                    _controlState = value;
                    Invalidate();
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ControlState = ControlState.Hover;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ControlState = ControlState.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                ControlState = ControlState.Pressed;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                ControlState = ClientRectangle.Contains(e.Location) ? ControlState.Hover : ControlState.Normal;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Color baseColor = _baseColor;
            if (Enabled && ControlState == ControlState.Pressed)
            {
                baseColor = GetColor(_baseColor, 0, -40, -40, -40);
            }
            else if (Enabled && ControlState == ControlState.Hover)
            {
                baseColor = GetColor(_baseColor, 0, 15, 15, 15);
            }
            if (!_isItem)
            {
                RenderBackground(g, ClientRectangle, baseColor, GetColor(_baseColor, 0, -50, -50, -50));
            }

            if (Image != null)
            {
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.DrawImage(Image, GetImageRect());
            }

            Rectangle textRect = new Rectangle(2, 0, Width - 4, Height);
            Color textColor = _selfForeColor.IsEmpty ? ForeColor : _selfForeColor;
            if (!Enabled)
            {
                textColor = SystemColors.GrayText;
            }
            if (_myUpText.Length == 0)
            {
                ContentAlignment align = _isItem ? ContentAlignment.TopLeft : ContentAlignment.MiddleCenter;
                TextRenderer.DrawText(g, _myText, Font, textRect, textColor, GetTextFormatFlags(align, RightToLeft == RightToLeft.Yes));
                return;
            }
            Rectangle upRect = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height / 2);
            Rectangle downRect = new Rectangle(textRect.X, textRect.Y + textRect.Height / 2, textRect.Width, textRect.Height - textRect.Height / 2);
            Color upColor = MyForeColor.IsEmpty ? ForeColor : MyForeColor;
            TextRenderer.DrawText(g, _myUpText, MyFont ?? Font, upRect, upColor,
                GetTextFormatFlags(ContentAlignment.BottomCenter, RightToLeft == RightToLeft.Yes));
            TextRenderer.DrawText(g, _myText, Font, downRect, textColor,
                GetTextFormatFlags(ContentAlignment.TopCenter, RightToLeft == RightToLeft.Yes));
        }

        private Rectangle GetImageRect()
        {
            switch (SizeMode)
            {
                case PictureBoxSizeMode.StretchImage:
                case PictureBoxSizeMode.Zoom:
                    return ClientRectangle;
                case PictureBoxSizeMode.CenterImage:
                    return new Rectangle((Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
                default:
                    return new Rectangle(0, 0, Image.Width, Image.Height);
            }
        }

        private void RenderBackground(Graphics g, Rectangle rect, Color baseColor, Color borderColor)
        {
            if (_drawBorder)
            {
                rect.Width -= 1;
                rect.Height -= 1;
            }
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, _radius, _roundStyle, false))
            {
                using (SolidBrush brush = new SolidBrush(baseColor))
                {
                    g.FillPath(brush, path);
                }
                if (_isGrass && baseColor.A > 80)
                {
                    // 上半部白色高光，下半部椭圆玻璃光
                    Rectangle top = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / 2);
                    using (GraphicsPath topPath = GraphicsPathHelper.CreatePath(top, _radius, RoundStyle.Top, false))
                    using (SolidBrush white = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                    {
                        g.FillPath(white, topPath);
                    }
                    RectangleF glass = new RectangleF(rect.X, rect.Y + rect.Height / 2f, rect.Width, rect.Height);
                    if (glass.Width > 0 && glass.Height > 0)
                    {
                        using (GraphicsPath gp = new GraphicsPath())
                        {
                            gp.AddEllipse(glass);
                            using (PathGradientBrush pb = new PathGradientBrush(gp))
                            {
                                pb.CenterColor = Color.FromArgb(128, Color.White);
                                pb.SurroundColors = new Color[] { Color.FromArgb(0, Color.White) };
                                g.SetClip(path);
                                g.FillPath(pb, gp);
                                g.ResetClip();
                            }
                        }
                    }
                }
                if (_drawBorder)
                {
                    using (Pen pen = new Pen(borderColor))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }
        }

        private static Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            return Color.FromArgb(Clamp(colorBase.A + a), Clamp(colorBase.R + r), Clamp(colorBase.G + g), Clamp(colorBase.B + b));
        }

        private static int Clamp(int v)
        {
            return v < 0 ? 0 : (v > 255 ? 255 : v);
        }

        internal static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.NoPadding;
            if (rightToleft)
            {
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.MiddleCenter:
                    flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.TopCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
            }
            return flags;
        }
    }
}
