using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 付款界面的图片键：BeginColor 到 BaseColor 的渐变底、可选边框；
    /// 按下时调用方设置的 Image 铺满按钮（边框内）
    /// </summary>
    [DefaultEvent("Click")]
    public class ButtonForPosNew : PictureBox
    {
        private ControlState _controlState;
        private Color _baseColor = Color.FromArgb(238, 238, 238);
        private Color _beginColor = Color.White;
        private Color _borderColor = Color.FromArgb(200, 200, 200);
        private RoundStyle _roundStyle = RoundStyle.All;
        private bool _isDrawBorder;
        private bool _isGrass;
        private int _imageWidth = 18;
        private int _radius = 8;

        public ButtonForPosNew()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color BaseColor
        {
            get { return _baseColor; }
            set { _baseColor = value; Invalidate(); }
        }

        public Color BeginColor
        {
            get { return _beginColor; }
            set { _beginColor = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        [DefaultValue(typeof(RoundStyle), "1")]
        public RoundStyle RoundStyle
        {
            get { return _roundStyle; }
            set { _roundStyle = value; Invalidate(); }
        }

        [DefaultValue(typeof(DisplayStyle), "0")]
        public DisplayStyle DisplayStyle { get; set; }

        [DefaultValue(18)]
        public int ImageWidth
        {
            get { return _imageWidth; }
            set { _imageWidth = value; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool IsDirection { get; set; }

        [DefaultValue(false)]
        public bool IsDrawBorder
        {
            get { return _isDrawBorder; }
            set { _isDrawBorder = value; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool IsGrass
        {
            get { return _isGrass; }
            set { _isGrass = value; Invalidate(); }
        }

        public Font MyFont { get; set; }

        public Color MyForeColor { get; set; }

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

            Rectangle rect = ClientRectangle;
            if (_isDrawBorder)
            {
                rect.Width -= 1;
                rect.Height -= 1;
            }
            if (rect.Width > 0 && rect.Height > 0)
            {
                Color baseColor = _baseColor;
                if (Enabled && ControlState == ControlState.Pressed && baseColor.A > 0)
                {
                    baseColor = Color.FromArgb(baseColor.A, baseColor.R * 3 / 4, baseColor.G * 3 / 4, baseColor.B * 3 / 4);
                }
                using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, _radius, _roundStyle, false))
                {
                    using (LinearGradientBrush brush = new LinearGradientBrush(rect, _beginColor, baseColor, LinearGradientMode.Vertical))
                    {
                        g.FillPath(brush, path);
                    }
                    if (_isGrass && baseColor.A > 80)
                    {
                        Rectangle top = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / 2);
                        using (GraphicsPath topPath = GraphicsPathHelper.CreatePath(top, _radius, RoundStyle.Top, false))
                        using (SolidBrush white = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                        {
                            g.FillPath(white, topPath);
                        }
                    }
                    if (_isDrawBorder)
                    {
                        using (Pen pen = new Pen(_borderColor))
                        {
                            g.DrawPath(pen, path);
                        }
                    }
                }
            }

            if (Image != null)
            {
                int margin = _isDrawBorder ? 2 : 0;
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.DrawImage(Image, new Rectangle(margin, margin, Width - 2 * margin, Height - 2 * margin));
            }
        }
    }
}
