/*
 * Paints a Label as a rounded, coloured button tile with an optional second line of text and up to
 * four corner captions. Each appearance setter stores its value and calls Invalidate. The mouse
 * handlers move the internal ControlState between Normal, Hover and Pressed, which also repaints.
 * OnPaint first lays out rectangles with CalculateRect, then picks colours from Enabled,
 * ControlState and DisableStyle. RenderBackgroundInternal draws the border and fill, and every
 * string is drawn with TextRenderer using flags from GetTextFormatFlags. GetColor darkens
 * BaseColor for the hover and pressed states using channel offsets clamped to 0..255.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace eShop5POS
{
    /// <summary>
    /// 自定义Label标签，可以作为自定义菜单按钮
    /// </summary>
    public class SmartLabel : Label
    {
        /// <summary>
        /// Bit masks of the three left and the three right alignments; CalculateRect ANDs an
        /// alignment with them to decide on which side the small square goes.
        /// </summary>
        private static readonly ContentAlignment RightAlignment = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
        private static readonly ContentAlignment LeftAlignment = ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft;

        #region 字段
        /// <summary>
        /// Current mouse state; it is changed only through the ControlState property, so every real
        /// change repaints.
        /// </summary>
        private ControlState _controlState;
        /// <summary>
        /// Fill colour for the normal state, and the base that GetColor darkens for hover and
        /// pressed.
        /// </summary>
        private Color _baseColor = Color.FromArgb(51, 161, 224);
        private bool _isSelected = false;
        private int _imageWidth = 30;
        private bool _txtFullCover = false;
        /// <summary>
        /// Fill colours that RenderBackgroundInternal uses instead of the state colour when
        /// Selected is set or the mouse hovers.
        /// </summary>
        private Color _selectedColor = Color.FromArgb(254, 245, 230);
        private Color _hoverColor = Color.FromArgb(254, 245, 230);
        private string _toprightText = "";
        private string _topleftText = "";
        private string _bottomrightText = "";
        private string _bottomleftText = "";
        private bool _enableHover = true;

        private Color _toprightColor = Color.FromArgb(77, 147, 209);
        private Color _topleftColor = Color.FromArgb(77, 147, 209);
        private Color _bottomrightColor = Color.FromArgb(77, 147, 209);
        private Color _bottomleftColor = Color.FromArgb(77, 147, 209);
        private string _nextLineTxt = "";
        /// <summary>
        /// Each control creates three separate 13 pt bold Font objects from this family; the
        /// FontFamily constructor throws ArgumentException if the family is not installed.
        /// </summary>
        private Font _cornerFont = new Font(new FontFamily("宋体"), 13, FontStyle.Bold);
        private Font _bottomRightFont = new Font(new FontFamily("宋体"), 13, FontStyle.Bold);
        private Font _nextLineFont = new Font(new FontFamily("宋体"), 13, FontStyle.Bold);
        private Color _nextLineColor = Color.White;
        private bool _drawBorder = true;
        private Color _borderColor = Color.FromArgb(51, 161, 224);
        private RoundStyle _roundStyle = RoundStyle.All;
        /// <summary>
        /// Corner radius passed to GraphicsPathHelper.CreatePath; the CornerRadius setter keeps it
        /// at 4 or more.
        /// </summary>
        private int _radius = 8;
        private bool _isMessage = false;
        private Color _foreColor = Color.Black;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// These colours are used only while the control is disabled and DisableStyle is true.
        /// </summary>
        private Color _disableBorderColor = Color.FromArgb(175, 175, 175);
        private Color _disableBackgroundColor = Color.Transparent;
        private Color _disableForeColor = Color.FromArgb(175, 175, 175);

        private bool _disableStyle = false;
        private bool _showSelectedBorderColor = false;
        private Color _selectedBorderColor = Color.FromArgb(51, 161, 224);
        #endregion

        /// <summary>
        /// UserPaint hands all drawing to OnPaint. The two buffering flags draw off-screen to avoid
        /// flicker. ResizeRedraw repaints on resize, because the layout is computed from Width and
        /// Height. SupportsTransparentBackColor must be set before OnPaint may assign
        /// Color.Transparent to BackColor; without it that assignment throws.
        /// </summary>
        public SmartLabel()
            : base()
        {
            this.SetStyle(ControlStyles.ResizeRedraw
                       | ControlStyles.UserPaint
                       | ControlStyles.OptimizedDoubleBuffer
                       | ControlStyles.AllPaintingInWmPaint
                       | ControlStyles.SupportsTransparentBackColor, true);
        }

        #region 属性
        /// <summary>
        /// The four corner texts, ImageWidth, Selected, Hover, RoundStyle, CornerRadius and
        /// ControlState repaint only when the value changes; every other setter below repaints on
        /// each assignment. When DisableStyle is false, a disabled control is painted in its normal
        /// colours.
        /// </summary>
        [DefaultValue(false)]
        [Category("Disable")]
        [Browsable(true)]
        [Description("是否开启禁用状态样式设置")]
        public bool DisableStyle
        {
            get
            {
                return (_disableStyle);
            }
            set
            {
                _disableStyle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置此控件是否显示选中颜色边框
        /// </summary>
        [DefaultValue(false)]
        [Category("Disable")]
        [Browsable(true)]
        [Description("是否开启选中状态边框颜色设置")]
        public bool ShowSelectedBorderColor
        {
            get
            {
                return (_showSelectedBorderColor);
            }
            set
            {
                _showSelectedBorderColor = value;
                Invalidate();
            }
        }




        /// <summary>
        /// 获取或设置选中状态下的边框颜色
        /// </summary>
        [Category("Disable")]
        [Description("选中状态边框颜色")]
        [DefaultValue(typeof(Color), "51, 161, 224")]
        public Color SelectedBorderColor
        {
            get { return _selectedBorderColor; }
            set
            {
                _selectedBorderColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 禁用状态下边框颜色样式
        /// </summary>
        [Category("Disable")]
        [Description("禁用状态边框样式")]
        [DefaultValue(typeof(Color), "175,175,175")]
        public Color DisableBorderColor
        {
            get { return _disableBorderColor; }
            set
            {
                _disableBorderColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 禁用状态下背景颜色样式
        /// </summary>
        [Category("Disable")]
        [Description("禁用状态背景样式")]
        [DefaultValue(typeof(Color), "0, 0, 0")]
        public Color DisableBackgroundColor
        {
            get { return _disableBackgroundColor; }
            set
            {
                _disableBackgroundColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 禁用状态下字体颜色样式
        /// </summary>
        [Category("Disable")]
        [Description("禁用状态前景样式")]
        [DefaultValue(typeof(Color), "175,175,175")]
        public Color DisableForeColor
        {
            get { return _disableForeColor; }
            set
            {
                _disableForeColor = value;
                Invalidate();
            }
        }




        [Category("Others")]
        [Description("四个角字体")]
        public Font CornerFont
        {
            get { return _cornerFont; }
            set
            {
                _cornerFont = value;
                Invalidate();
            }
        }

        [Category("Others")]
        [Description("右下角字体")]
        public Font BottomRightFont
        {
            get { return _bottomRightFont; }
            set
            {
                _bottomRightFont = value;
                Invalidate();
            }
        }

        [Category("Others")]
        [Description("第二行文本字体")]
        public Font NextLineFont
        {
            get { return _nextLineFont; }
            set
            {
                _nextLineFont = value;
                Invalidate();
            }
        }

        /// <summary>
        /// When true, OnPaint draws only Text, inset 4 px from the left and 12 px from the top,
        /// with wrapping across lines allowed; the second line and the corner captions are skipped.
        /// </summary>
        [Category("Others"), DefaultValue(false)]
        [Description("单文本顶格铺满")]
        public bool TxtFullCover
        {
            get { return _txtFullCover; }
            set
            {
                _txtFullCover = value;
                Invalidate();
            }
        }
        /// <summary>
        /// In the centred single-line layout, this moves the text rectangle 4 px down.
        /// </summary>
        [Category("Others")]
        [DefaultValue(false)]
        [Description("是否是消息显示框")]
        public bool IsMessage
        {
            get { return _isMessage; }
            set
            {
                _isMessage = value;
                Invalidate();
            }
        }
        [Category("Others")]
        [DefaultValue(typeof(Color), "51, 161, 224")]
        public Color BaseColor
        {
            get { return _baseColor; }
            set
            {
                _baseColor = value;
                Invalidate();
            }
        }
        [Category("Others")]
        [DefaultValue(typeof(Color), "255, 255, 255")]
        public Color NextLineTxtColor
        {
            get { return _nextLineColor; }
            set
            {
                _nextLineColor = value;
                Invalidate();
            }
        }
        [Category("Others")]
        [Description("按钮选中状态颜色")]
        [DefaultValue(typeof(Color), "51, 161, 224")]
        public Color SelectedColor
        {
            get { return _selectedColor; }
            set
            {
                _selectedColor = value;
                Invalidate();
            }
        }

        [Category("Others")]
        [Description("鼠标悬停按钮颜色")]
        [DefaultValue(typeof(Color), "51, 161, 224")]
        public Color HoverColor
        {
            get { return _hoverColor; }
            set
            {
                _hoverColor = value;
                Invalidate();
            }
        }

        [Category("Others")]
        [Description("右上角文本颜色")]
        [DefaultValue(typeof(Color), "77,147,209")]
        public Color TopRightTxtColor
        {
            get { return _toprightColor; }
            set
            {
                _toprightColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// An empty or null caption is not drawn; the same holds for the other three corners.
        /// </summary>
        [Category("Others")]
        [Description("右上角文本内容")]
        [DefaultValue("")]
        public string TopRightText
        {
            get { return _toprightText; }
            set
            {
                if (_toprightText != value)
                {
                    _toprightText = value;
                    Invalidate();
                }
            }
        }
        [Category("Others")]
        [Description("左上角文本颜色")]
        [DefaultValue(typeof(Color), "77,147,209")]
        public Color TopLeftTxtColor
        {
            get { return _topleftColor; }
            set
            {
                _topleftColor = value;
                Invalidate();
            }
        }
        [Category("Others")]
        [Description("左上角文本内容")]
        [DefaultValue("")]
        public string TopLeftText
        {
            get { return _topleftText; }
            set
            {
                if (_topleftText != value)
                {
                    _topleftText = value;
                    Invalidate();
                }
            }
        }
        [Category("Others")]
        [Description("左下角文本颜色")]
        [DefaultValue(typeof(Color), "77,147,209")]
        public Color BottomLeftTxtColor
        {
            get { return _bottomleftColor; }
            set
            {
                _bottomleftColor = value;
                Invalidate();
            }
        }
        [Category("Others")]
        [Description("左下角文本内容")]
        [DefaultValue("")]
        public string BottomLeftText
        {
            get { return _bottomleftText; }
            set
            {
                if (_bottomleftText != value)
                {
                    _bottomleftText = value;
                    Invalidate();
                }
            }
        }
        [Category("Others")]
        [Description("右下角文本颜色")]
        [DefaultValue(typeof(Color), "77,147,209")]
        public Color BottomRightTxtColor
        {
            get { return _bottomrightColor; }
            set
            {
                _bottomrightColor = value;
                Invalidate();
            }
        }
        [Category("Others")]
        [Description("右下角文本内容")]
        [DefaultValue("")]
        public string BottomRightText {
            get { return _bottomrightText; }
            set
            {
                if (_bottomrightText != value)
                {
                    _bottomrightText = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Values below 12 are stored as 12; e.g. setting 5 stores 12.
        /// </summary>
        [Category("Others")]
        [DefaultValue(18)]
        public int ImageWidth
        {
            get { return _imageWidth; }
            set
            {
                if (value != _imageWidth)
                {
                    _imageWidth = value < 12 ? 12 : value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// While set, RenderBackgroundInternal fills with SelectedColor, or with HoverColor during
        /// hover, instead of the state colour.
        /// </summary>
        [Category("Others")]
        [Description("是否选中")]
        [DefaultValue(false)]
        public bool Selected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// When false, entering the control no longer sets the Hover state and no HoverColor fill
        /// is used.
        /// </summary>
        [Category("Others")]
        [Description("是否启用鼠标悬停")]
        [DefaultValue(true)]
        public bool Hover
        {
            get { return _enableHover; }
            set
            {
                if (_enableHover != value)
                {
                    _enableHover = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// A non-empty value makes CalculateRect split the control into a top half for Text and a
        /// bottom half for this string.
        /// </summary>
        [Category("Others")]
        [Description("第二行文本")]
        [DefaultValue(true)]
        public string NextLineTxt
        {
            get { return _nextLineTxt; }
            set
            {
                _nextLineTxt = value;
                Invalidate();
            }
        }
        /// <summary>
        /// When true, RenderBackgroundInternal also shrinks the rectangle used for both border and
        /// fill by 1 px in width and height.
        /// </summary>
        [Category("Others")]
        [Description("边框")]
        [DefaultValue(true)]
        public bool DrawBorder
        {
            get { return _drawBorder; }
            set
            {
                _drawBorder = value;
                Invalidate();
            }
        }
        [Category("Others")]
        [Description("边框颜色")]
        [DefaultValue(typeof(Color), "51, 161, 224")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }
        [Category("Others")]
        [DefaultValue(typeof(RoundStyle), "1")]
        public RoundStyle RoundStyle
        {
            get { return _roundStyle; }
            set
            {
                if (_roundStyle != value)
                {
                    _roundStyle = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Values below 4 are stored as 4; e.g. setting 2 stores 4.
        /// </summary>
        [Category("Others")]
        [DefaultValue(8)]
        public int CornerRadius
        {
            get { return _radius; }
            set
            {
                if (_radius != value)
                {
                    _radius = value < 4 ? 4 : value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Written by the mouse handlers below and read by OnPaint to pick the background colour.
        /// </summary>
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
        #endregion
        #region 事件

        /// <summary>
        /// Hover is entered only when hover is enabled; leaving always returns the state to Normal.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (_enableHover)
            {
                ControlState = ControlState.Hover;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            ControlState = ControlState.Normal;
        }

        /// <summary>
        /// Only single left-button presses change the state; double clicks and other buttons leave
        /// it unchanged.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                if (ClientRectangle.Contains(e.Location))
                {
                    if (_enableHover)
                    {
                        ControlState = ControlState.Hover;
                    }
                }
                else
                {
                    ControlState = ControlState.Pressed;
                }
            }
        }

        /// <summary>
        /// A single left-button release returns the state to Normal, which repaints the tile.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                ControlState = ControlState.Normal;
            }
        }

        /// <summary>
        /// Side length of the small square positioned by CalculateRect; the margins derived from it
        /// change if a derived class overrides it.
        /// </summary>
        protected virtual int CheckRectWidth
        {
            get { return 12; }
        }  

        /// <summary>
        /// Fills two out rectangles from Width, Height and the alignment. textRect holds Text, and
        /// circleRect is the rectangle OnPaint uses for the second line.
        /// </summary>
        private void CalculateRect(out Rectangle circleRect, out Rectangle textRect)
        {
            ContentAlignment align = ContentAlignment.MiddleCenter;

            circleRect = new Rectangle(0, 0, CheckRectWidth, CheckRectWidth);
            textRect = Rectangle.Empty;

            // Under right-to-left the side tests swap, so a left alignment puts the square against
            // the right edge.
            bool left = (LeftAlignment & align) != 0;
            bool right = (RightAlignment & align) != 0;
            bool rightToLeft = this.RightToLeft == RightToLeft.Yes;

            if ((left && !rightToLeft) || (right && rightToLeft))
            {
                switch (align)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                        circleRect.Y = 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        circleRect.Y = (Height - CheckRectWidth) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        circleRect.Y = Height - CheckRectWidth - 2;
                        break;
                }
                circleRect.X = 1;

                // Text starts 2 px right of the square; e.g. Width 100 puts the square at x 1 to
                // 13 and the text at x 15 with width 83, ending at x 98.
                textRect = new Rectangle(circleRect.Right + 2, 0, Width - circleRect.Right - 4, Height);
            }
            else if ((right && !rightToLeft) || (left && rightToLeft))
            {
                switch (align)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                        circleRect.Y = 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        circleRect.Y = (Height - CheckRectWidth) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        circleRect.Y = Height - CheckRectWidth - 2;
                        break;
                }
                // The square sits 1 px from the right edge; e.g. Width 100 gives square x 87, and
                // text from x 2 with width 82.
                circleRect.X = Width - CheckRectWidth - 1;

                textRect = new Rectangle(2, 0, Width - CheckRectWidth - 6, Height);
            }
            else
            {
                switch (align)
                {
                    case ContentAlignment.TopCenter:
                        circleRect.Y = 2;
                        textRect.Y = circleRect.Bottom + 2;
                        textRect.Height = Height - CheckRectWidth - 6;
                        circleRect.X = (Width - CheckRectWidth) / 2;
                        break;
                    case ContentAlignment.MiddleCenter:
                        // Two-line layout splits the height into halves. Height 60 (even) gives
                        // text y 1, height 29, and second line y 30, height 29. Height 61 (odd)
                        // gives text y 0, height 30, and second line y 31, height 30.
                        if (!string.IsNullOrEmpty(_nextLineTxt))
                        {
                            textRect.Y = Height % 2 == 0 ? 1 : 0;
                            textRect.Height = Height % 2 == 0 ? (Height - 2) / 2 : (Height - 1) / 2;
                            circleRect.Y = textRect.Height + 1;
                            circleRect.Height = Height - circleRect.Y - (Height % 2 == 0 ? 1 : 0);
                            circleRect.X = 2;
                            circleRect.Width = Width - 4;
                        }
                        else
                        {
                            // The square is centred vertically; e.g. Height 60 gives y 24. The
                            // text spans the full height from y 0, or from y 4 for a message.
                            circleRect.Y = (Height - CheckRectWidth) / 2;

                            if (_isMessage)
                            {
                                textRect.Y = 4;
                            }
                            else
                            {
                                textRect.Y = 0;
                            }

                            textRect.Height = Height;
                            circleRect.X = (Width - CheckRectWidth) / 2;
                        }
                        break;
                    case ContentAlignment.BottomCenter:
                        circleRect.Y = Height - CheckRectWidth - 2;
                        textRect.Y = 0;
                        textRect.Height = Height - CheckRectWidth - 6;
                        circleRect.X = (Width - CheckRectWidth) / 2;
                        break;
                }

                // Centred layouts always span Width minus 4, leaving 2 px on each side.
                textRect.X = 2;
                textRect.Width = Width - 4;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {            
            this.BackColor = Color.Transparent;//修改label的背景颜色为透明,才能显示按钮效果
            Graphics g = e.Graphics;

            // CalculateRect runs before drawing, because both the main text and the second line
            // use its rectangles.
            Rectangle rect;
            Rectangle textRect;
            CalculateRect(out rect, out textRect);

            g.SmoothingMode = SmoothingMode.AntiAlias;

            Color backgroundColor, borderColor, foreColor;
            bool hover = false;

            #region 支持禁用状态，厂家需要设置按钮禁用后的颜色样式
            // 控制禁用时的背景颜色、边框颜色、字体颜色等效果
            if (Enabled)
            {
                // Hover and Pressed darken BaseColor through GetColor; e.g. the default
                // (51,161,224) becomes (16,137,194) on hover and (16,137,215) when pressed. On
                // hover, RenderBackgroundInternal replaces this with HoverColor when Hover is
                // enabled.
                switch (ControlState)
                {
                    case ControlState.Hover:
                        backgroundColor = GetColor(BaseColor, 0, -35, -24, -30);
                        borderColor = this.BorderColor;
                        foreColor = this.ForeColor;

                        if (Hover)
                        {
                            hover = true;
                        }
                        break;
                    case ControlState.Pressed:
                        backgroundColor = GetColor(BaseColor, 0, -35, -24, -9);
                        borderColor = BorderColor;
                        foreColor = ForeColor;
                        break;
                    default:
                        backgroundColor = BaseColor;
                        borderColor = BorderColor;
                        foreColor = ForeColor;
                        break;
                }
            }
            else
            {
                // Without DisableStyle, a disabled control looks the same as an enabled one in the
                // normal state.
                if (_disableStyle)
                {
                    backgroundColor = this.DisableBackgroundColor;
                    borderColor = this.DisableBorderColor;
                    foreColor = this.DisableForeColor;
                }
                else
                {
                    backgroundColor = this.BaseColor;
                    borderColor = this.BorderColor;
                    foreColor = this.ForeColor;
                }
            }
            #endregion

            // The background is painted before any text, so every string lands on top of the fill.
            RenderBackgroundInternal(g, this.ClientRectangle, backgroundColor, _roundStyle, _radius, borderColor, 0.35F, hover);

            // When the disabled style applies, the second line and the corner captions use the
            // disabled fore colour instead of their own colours.
            bool isDisabled = (!this.Enabled && this._disableStyle) ? true : false;

            if (_txtFullCover)
            {
                // Example: a 100×60 control draws into (4,12) sized 96×48, so the right and bottom
                // edges stay at the control's edges.
                Rectangle rt = this.ClientRectangle;
                rt.X = rt.X + 4;
                rt.Y = rt.Y + 12;
                rt.Width = rt.Width - 4;
                rt.Height = rt.Height - 12;
                TextRenderer.DrawText(g, this.Text, this.Font, rt, foreColor, GetTextFormatFlags(this.TextAlign, this.RightToLeft == RightToLeft.Yes));
            }
            else
            {
                // Text is bottom-centred in the top half and the second line is top-centred in the
                // bottom half, so the two lines meet near the middle.
                if (!string.IsNullOrEmpty(_nextLineTxt))
                {
                    TextRenderer.DrawText(g, this.Text, this.Font, textRect, foreColor, GetTextFormatFlags(System.Drawing.ContentAlignment.BottomCenter, this.RightToLeft == RightToLeft.Yes));
                    TextRenderer.DrawText(g, _nextLineTxt, _nextLineFont, rect, isDisabled == true ? foreColor : _nextLineColor, GetTextFormatFlags(System.Drawing.ContentAlignment.TopCenter, this.RightToLeft == RightToLeft.Yes));
                }
                else
                {
                    TextRenderer.DrawText(g, this.Text, this.Font, textRect, foreColor, GetTextFormatFlags(this.TextAlign, this.RightToLeft == RightToLeft.Yes));
                }

                // Captions share the client rectangle minus 3 px of height, so bottom captions sit
                // 3 px above the edge; they are drawn after the main text and can overlap it.
                Rectangle rectNrw = this.ClientRectangle;
                rectNrw.Height -= 3;

                if (!string.IsNullOrEmpty(_toprightText))
                {
                    TextRenderer.DrawText(g, _toprightText, _cornerFont, rectNrw, isDisabled == true ? foreColor : _toprightColor, GetTextFormatFlags(ContentAlignment.TopRight, this.RightToLeft == RightToLeft.Yes));
                }

                if (!string.IsNullOrEmpty(_topleftText))
                {
                    TextRenderer.DrawText(g, _topleftText, _cornerFont, rectNrw, isDisabled == true ? foreColor : _topleftColor, GetTextFormatFlags(ContentAlignment.TopLeft, this.RightToLeft == RightToLeft.Yes));
                }

                if (!string.IsNullOrEmpty(_bottomrightText))
                {
                    // The bottom-right caption has its own font; the other three share CornerFont.
                    TextRenderer.DrawText(g, _bottomrightText, _bottomRightFont, rectNrw, isDisabled == true ? foreColor : _bottomrightColor, GetTextFormatFlags(ContentAlignment.BottomRight, this.RightToLeft == RightToLeft.Yes));
                }

                if (!string.IsNullOrEmpty(_bottomleftText))
                {
                    TextRenderer.DrawText(g, _bottomleftText, _cornerFont, rectNrw, isDisabled == true ? foreColor : _bottomleftColor, GetTextFormatFlags(ContentAlignment.BottomLeft, this.RightToLeft == RightToLeft.Yes));
                }
            }
        }

        #endregion



        #region 私有方法和函数
        /// <summary>
        /// Adds each offset to the matching channel of colorBase and clamps the sum to 0..255, so
        /// Color.FromArgb always gets a valid value; e.g. R 20 with offset -35 gives 0, and 250
        /// with +10 gives 255.
        /// </summary>
        private Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            int a_BaseColor = colorBase.A;
            int r_BaseColor = colorBase.R;
            int g_BaseColor = colorBase.G;
            int b_BaseColor = colorBase.B;
            if ((a + a_BaseColor) > 255)
            {
                a = 255;
            }
            else
            {
                a = Math.Max((a + a_BaseColor), 0);
            }

            if ((r + r_BaseColor) > 255)
            {
                r = 255;
            }
            else
            {
                r = Math.Max((r + r_BaseColor), 0);
            }

            if ((g + g_BaseColor) > 255)
            {
                g = 255;
            }
            else
            {
                g = Math.Max((g + g_BaseColor), 0);
            }

            if ((b + b_BaseColor) > 255)
            {
                b = 255;
            }
            else
            {
                b = Math.Max((b + b_BaseColor), 0);
            }
            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Draws the border first, then fills the same outline. The fill colour is HoverColor when
        /// hover is true, else SelectedColor when Selected, else backgroundColor. The early return
        /// keeps backgroundColor from painting over the first two.
        /// </summary>
        internal void RenderBackgroundInternal(Graphics g, Rectangle rect,
            Color backgroundColor, RoundStyle style, int roundWidth,
            Color borderColor, float basePosition, bool hover)
        {
            //绘制边框
            if (_drawBorder)
            {
                //画布尺寸大于背景图象尺寸
                rect.Height = rect.Height - 1;
                // The 1 px shrink keeps the pen on the right and bottom edges inside the control;
                // e.g. a 100×60 area strokes its right side at x 99. The shrunk rectangle is also
                // used for the fill.
                rect.Width = rect.Width - 1;

                //绘图边框颜色处理，选中状态则设置选中后的边框颜色
                Color border = borderColor;
                // The selected border colour needs both Selected and ShowSelectedBorderColor.
                if (this.Selected && ShowSelectedBorderColor)
                {
                    border = this.SelectedBorderColor;
                }

                using (Pen p = new Pen(border))
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.DrawPath(p, path);
                    }
                }
            }
           
            if (Selected || hover)//选中或鼠标悬停
            {
                // Hover takes precedence over selection when both apply.
                using (SolidBrush brush = new SolidBrush(hover ? _hoverColor : _selectedColor))
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(brush, path);
                    }
                }
                return;
            }
            //正常绘制颜色
            using (SolidBrush brush = new SolidBrush(backgroundColor))
            {
                using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                {
                    g.FillPath(brush, path);
                }
            }
        }

        /// <summary>
        /// Base flags are SingleLine and WordBreak; TxtFullCover leaves only WordBreak, so long
        /// text wraps onto several lines. Right-to-left adds RightToLeft and Right.
        /// </summary>
        private TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            TextFormatFlags formatFlags = TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;
            if (_txtFullCover)//单文本顶格铺满
            {
                formatFlags = TextFormatFlags.WordBreak;
            }
            if (rightToleft)
            {
                formatFlags |= TextFormatFlags.RightToLeft | TextFormatFlags.Right;
            }

            // Left and Top are zero in TextFormatFlags, so left and top alignments add nothing
            // beyond the base flags; e.g. BottomRight adds Bottom and Right, while MiddleLeft adds
            // only VerticalCenter.
            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                    formatFlags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.BottomLeft:
                    formatFlags |= TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    formatFlags |= TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
                case ContentAlignment.MiddleCenter:
                    formatFlags |= TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.MiddleLeft:
                    formatFlags |= TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleRight:
                    formatFlags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
                    break;
                case ContentAlignment.TopCenter:
                    formatFlags |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopLeft:
                    formatFlags |= TextFormatFlags.Default;
                    break;
                case ContentAlignment.TopRight:
                    formatFlags |= TextFormatFlags.Right;
                    break;
            }
            return formatFlags;
        }
        #endregion

        #region
        /// <summary>
        /// Releases the components container if one was created, then lets Label release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
