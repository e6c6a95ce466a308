/*
 * Custom-draws a PictureBox as a clickable tile with a square or shaped fill, an optional image
 * and one of several text layouts. Most property setters store their value and call Invalidate.
 * The mouse handlers move ControlState between Normal, Hover and Pressed, and OnPaint reads that
 * state to pick the fill colour and to swap BackColor between ClickColor and OldBackColor. OnPaint
 * runs in a fixed order: CalculateRect splits the client area, RenderBackgroundInternal fills and
 * outlines it, the Image is scaled into its square, and then text is drawn. Which text layout runs
 * depends on MyUpText being empty, on arrow markers in MyText, on IsItem, IsCls, DisplayStyle and
 * on the primary screen size. The font fields and the control Font can be replaced during a paint,
 * so a later paint starts from the fonts the previous one left.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using ICSharpCode.SharpZipLib.Zip;

namespace eShop5POS
{

    [DefaultEvent("Click")]
    public partial class ButtonForItem : PictureBox
    {
        /// <summary>
        /// Current mouse state, read by OnPaint to choose colours. It is written only through the
        /// ControlState property, so each real change triggers a repaint.
        /// </summary>
        private ControlState _controlState;

        #region 前景图片


        /// <summary>
        /// Small image drawn just left of MyBottomText. It appears only in the item layout, and
        /// only when MyUpText and MyBottomText are both non-empty.
        /// </summary>
        private Image _myBottomImage = null;
        /// <summary>
        /// When true, the layouts with up text move MyDownText into a 20-pixel band 40 pixels above
        /// the bottom, leaving the last 20 pixels for MyBottomText. In the item layout it also
        /// shifts the up-text and name rectangles.
        /// </summary>
        private bool _showButtomText = false;
        /// <summary>
        /// Func makes OnPaint switch to 10-point bold fonts. In the layout with up text and IsItem
        /// false this always happens; in the single-text layout it happens only on working areas up
        /// to 768 pixels high.
        /// </summary>
        private DisplayStyle _displayStyle = DisplayStyle.Item;
        /// <summary>
        /// Passed to RenderBackgroundInternal as drawGlass. It has an effect only when IsItem is
        /// false, because the item branch there never reads that argument.
        /// </summary>
        private bool _isGrass = false;
        /// <summary>
        /// Selects two things at once: a fully transparent background fill with no border in
        /// RenderBackgroundInternal, and the item text layout in OnPaint when MyUpText is not
        /// empty.
        /// </summary>
        private bool _isItem = false;
        /// <summary>
        /// Read only in the layout with up text and IsItem false. There it centres MyText with
        /// DrawString instead of drawing it top-left with TextRenderer.
        /// </summary>
        private bool _isCls = false;
        /// <summary>
        /// Colour that OnPaint writes back into BackColor when the control is enabled and the state
        /// is neither Hover nor Pressed, replacing the ClickColor set while pressed.
        /// </summary>
        private Color _oldBackColor;
        /// <summary>
        /// 底色
        /// </summary>
        [DefaultValue(typeof(Color), "35, 165, 235")]
        public Color BaseColor
        {
            get
            {
                return _baseColor;
            }
            // There is no equality check, so every assignment repaints. The colour feeds the fill
            // and the outer border, and the pressed fill uses it darkened by GetColor.
            set
            {
                _baseColor = value;
                this.Invalidate();
            }
        }

        [DefaultValue(typeof(Color), "")]
        public Color OldBackColor
        {
            get
            {
                return _oldBackColor;
            }
            // The setter does not call Invalidate. The value takes effect the next time OnPaint
            // runs in the Normal state.
            set
            {
                _oldBackColor = value;
            }
        }

        [DefaultValue(typeof(Color), "")]
        public Color ClickColor
        {
            get
            {
                return _clickColor;
            }
            // Also no Invalidate here. OnPaint copies this value into BackColor while the state is
            // Pressed, so it shows once a press repaints the control.
            set
            {
                _clickColor = value;
            }
        }

   

        /// <summary>
        /// 图片宽度
        /// </summary>
        [DefaultValue(18)]
        public int ImageWidth
        {
            get { return _imageWidth; }
            set
            {
                if (value != _imageWidth)
                {
                    // Values below 12 are raised to 12, so setting 5 stores 12. The comparison
                    // runs before clamping, so setting 5 again while 12 is stored still repaints.
                    _imageWidth = value < 12 ? 12 : value;
                    this.Invalidate();
                }
            }
        }

        #endregion

        #region 圆角属性

        /// <summary>
        /// 圆角样式
        /// </summary>
        [DefaultValue(typeof(RoundStyle), "1")]
        public RoundStyle RoundStyle
        {
            get
            {
                return _roundStyle;
            }
            set
            {
                // Repaints only on a real change. The style is handed to
                // GraphicsPathHelperForItem.CreatePath, and None switches the non-item background
                // to plain rectangles.
                if (_roundStyle != value)
                {
                    _roundStyle = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 圆角半径
        /// </summary>
        [DefaultValue(8)]
        public int Radius
        {
            get { return _radius; }
            set
            {
                if (_radius != value)
                {
                    // A radius below 4 is raised to 4, so 2 becomes 4. The value reaches every
                    // CreatePath call as roundWidth.
                    _radius = value < 4 ? 4 : value;
                    this.Invalidate();
                }

            }
        }

        #endregion

        #region Node相关属性
        /// <summary>
        /// 结点文本
        /// </summary>
        [DefaultValue("")]
        public string MyText
        {
            get
            {
                return _myText;
            }
            set
            {
                if (_myText != value)
                {
                    // Text over 15 characters is cut to its first 11 plus an ellipsis, so a
                    // 20-character name becomes 14 characters. A null value throws at
                    // value.Length, so MyText never holds null, which OnPaint relies on when it
                    // calls Trim.
                    if (value.Length > 15)
                    {
                        value = value.Substring(0, 11) + "...";
                    }
                    _myText = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 普通属性字体
        /// </summary>
        [DefaultValue(typeof(Font), "")]
        public Font MyFont
        {
            get;
            set;
        }
        /// <summary>
        /// 普通属性字体颜色
        /// </summary>
        [DefaultValue(typeof(Color), "20,20,20")]
        public Color MyForeColor
        {
            get;
            set;
        }
        [DefaultValue("")]
        public string MyUpText
        {
            get
            {
                return _myUpText;
            }
            set
            {
                if (_myUpText != value)
                {
                    // Longer up texts keep their first 15 characters plus an ellipsis, 18 in all,
                    // unlike MyText's 11. An empty value sends OnPaint to the single-text layout.
                    if (value.Length >15)
                    {
                        value = value.Substring(0, 15) + "...";
                    }
                    _myUpText = value;
                    this.Invalidate();
                }
            }
        }
        [DefaultValue("")]
        public string MyDownText
        {
            get
            {
                return _myDownText;
            }
            set
            {
                if (_myDownText != value)
                {
                    // Stored untrimmed. Both layouts that use up text draw it in red and
                    // right-aligned whenever it is not an empty string.
                    _myDownText = value;
                    this.Invalidate();
                }

            }
        }

        [DefaultValue("")]
        public string MyBottomText
        {
            get
            {
                return _myBottomText;
            }
            set
            {
                if (_myBottomText != value)
                {
                    // Drawn in dark red in the last 20 pixels of the text area, and only by the
                    // item layout.
                    _myBottomText = value;
                    this.Invalidate();
                }
            }
        }
        public Image MyBottomImage
        {
            get { return _myBottomImage; }
            set
            {
                // Repaints even when the same image is assigned again. The image is drawn by
                // position only, with no target size.
                _myBottomImage = value;
                this.Invalidate();
            }
        }

        [DefaultValue("false")]
        public bool ShowButtomText
        {
            get
            {
                return _showButtomText;
            }
            set
            {
                if (_showButtomText != value)
                {
                    _showButtomText = value;
                    this.Invalidate();
                }
            }
        }
        [DefaultValue("false")]
        public bool IsGrass
        {
            get { return _isGrass; }
            set
            {
                // The setters of IsGrass, IsItem, IsCls and DisplayStyle repaint on every
                // assignment, whether the value changed or not.
                _isGrass = value;
                this.Invalidate();
            }
        }
        [DefaultValue("false")]
        public bool IsItem
        {
            get { return _isItem; }
            set
            {
                _isItem = value;
                this.Invalidate();
            }
        }

        [DefaultValue("false")]
        public bool IsCls
        {
            get { return _isCls; }
            set
            {
                _isCls = value;
                this.Invalidate();
            }
        }

        [DefaultValue(typeof(DisplayStyle), "0")]
        public DisplayStyle DisplayStyle
        {
            get
            {
                return _displayStyle;
            }
            set
            {
                _displayStyle = value;
                this.Invalidate();
            }
        }

      


        #endregion

        public MakeMethod MakeMethod { get; set; }

        internal ControlState ControlState
        {
            get
            {
                return _controlState;
            }
            set
            {
                // Mouse events often repeat the same state, so only a change triggers Invalidate.
                if (_controlState != value)
                {
                    _controlState = value;
                    this.Invalidate();
                }
            }
        }

        public ButtonForItem()
        {
            this.Font = new Font("宋体", 12, FontStyle.Bold);
            this.ForeColor = Color.FromArgb(32, 32, 32);
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer lets OnPaint draw
            // everything through a back buffer. ResizeRedraw repaints on resize because every
            // rectangle in OnPaint comes from the current size.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                   ControlStyles.SupportsTransparentBackColor
                   | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

        }
        public ButtonForItem(int red, int green, int blue)
        {
            // Same setup as the parameterless constructor, plus a transparent background and a
            // foreground colour built from the three components. Each component must lie in 0 to
            // 255, or Color.FromArgb throws.
            this.BackColor = Color.Transparent;
            this.Font = new Font("宋体", 12, FontStyle.Bold);
            this.ForeColor = Color.FromArgb(red, green, blue);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                  ControlStyles.SupportsTransparentBackColor
                  | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Hover keeps the base colours and does not touch BackColor, so whatever BackColor the
            // last paint left stays visible.
            ControlState = ControlState.Hover;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving always returns to Normal. On the next paint that restores OldBackColor as
            // BackColor.
            ControlState = ControlState.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a single left click presses the tile. Right clicks and the second press of a
            // double click leave the state unchanged.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                ControlState = ControlState.Pressed;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Release returns to Normal rather than Hover, even though the pointer is still over
            // the control. Hover comes back only with a new MouseEnter.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                ControlState = ControlState.Normal;
            }
        }


        /// <summary>
        /// Default pressed background, copied into BackColor by OnPaint while the state is Pressed.
        /// </summary>
        private Color _clickColor = Color.FromArgb(20, 20, 20);
        private int _imageWidth = 18;
        private RoundStyle _roundStyle = RoundStyle.All;
        private int _radius = 8;
        /// <summary>
        /// The pressed fill is this colour darkened by GetColor. With this default of 238,238,238
        /// it becomes 149,153,156.
        /// </summary>
        private Color _baseColor = Color.FromArgb(238, 238, 238);
        /// <summary>
        /// Colour for MyUpText. No property exposes it, so up text always uses this value.
        /// </summary>
        private Color _upFontColor = Color.FromArgb(20, 20, 20);

        private string _myText = string.Empty;
        private string _myUpText = string.Empty;
        private string _myDownText = string.Empty;
        private string _myBottomText = string.Empty;

        //字体
        Font _upFont = new Font("宋体", 10, FontStyle.Regular);
        /// <summary>
        /// Like _upFont, _downFont can be replaced during OnPaint, either by the configured size or
        /// by the 10-point bold Func font. The replacement stays in place for later paints.
        /// </summary>
        Font _downFont = new Font("宋体", 12, FontStyle.Regular);
        Font _bottomFont = new Font("宋体", 10, FontStyle.Regular);
        /// <summary>
        /// Font for MyText in the item and IsCls layouts on working areas up to 600 pixels high. In
        /// the item layout it is replaced from RetailGlobal.ItemFontSize when ItemDefault is false.
        /// </summary>
        Font myFont = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);

        #region 重写

        /// <summary>
        /// 重绘按钮
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws in layers: base PictureBox painting, background, filled shape and border, the
            // Image, and then text. The arrow-marker branches return before any text is drawn.
            base.OnPaint(e);
            OnPaintBackground(e);
            Graphics g = e.Graphics;
            Rectangle imageRect, textRect;
            // CalculateRect always returns a textRect with Y 0 and the full control height. That
            // is why the first (textRect.Y + textRect.Height) / 2 in each layout below is the
            // vertical middle of the control.
            CalculateRect(out imageRect, out textRect);
            //设置图形平滑模式
            g.SmoothingMode = SmoothingMode.AntiAlias;

            #region 绘制按钮

            // When ItemDefault is false, the down-text size is read from the local parameter
            // pos_ri_fontsize on every paint, with the current size passed as the third argument.
            // _downFont is then rebuilt at that size.
            if (!RetailGlobal.ItemDefault)
            {
                float fontSize = (float)SIString.TryDec(Gfunc.GetLocalSysParam("pos", "pos_ri_fontsize", _downFont.Size.ToString(), RetailGlobal.InitFile));
                _downFont = new Font("宋体", fontSize, FontStyle.Regular);  
            }
            Color baseColor;
            Color borderColor;
            // Semi-transparent white (alpha 200) for the outline drawn one pixel inside the outer
            // border.
            Color innerBorderColor = Color.FromArgb(200, 255, 255, 255);
            // Only an enabled control reacts to state. A disabled one keeps the base colours and
            // leaves BackColor as it was.
            if (Enabled)
            {
                switch (ControlState)
                {
                    case ControlState.Hover:
                        baseColor = _baseColor;
                        borderColor = _baseColor;
                        break;
                    case ControlState.Pressed:
                        // Pressed darkens the fill with GetColor and keeps the alpha, so a base of
                        // 238,238,238 becomes 149,153,156. The border keeps the undarkened base
                        // colour.
                        baseColor = GetColor(_baseColor, 0, -89, -85, -82);
                        borderColor = _baseColor;
                        // BackColor is switched inside the paint, so the background of the next
                        // pass uses the new colour. When the value actually changes, Control
                        // raises BackColorChanged and invalidates again.
                        this.BackColor = this.ClickColor;
                        break;
                    default:
                        baseColor = _baseColor;
                        borderColor = _baseColor;
                        // The default case covers Normal and restores OldBackColor. If
                        // OldBackColor was never set it is Color.Empty, and BackColor then falls
                        // back to the ambient or parent colour.
                        this.BackColor = OldBackColor;
                        break;
                }
            }
            else
            {
                baseColor = _baseColor;
                borderColor =_baseColor;
            }
            // Fixed arguments are used here: basePosition 1, border on, glass from IsGrass and a
            // vertical gradient. The whole client rectangle is passed, and
            // RenderBackgroundInternal trims it for the border.
            RenderBackgroundInternal(g, this.ClientRectangle, baseColor,
                borderColor, innerBorderColor, RoundStyle, Radius, 1F, true, IsGrass,  LinearGradientMode.Vertical);
            #endregion

            // The image is scaled, using the full source image, into the square from
            // CalculateRect, which is ImageWidth pixels on each side.
            if (Image != null)
            {
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.DrawImage(Image, imageRect, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel);
            }

            
               //绘制按钮文本
            if (_myUpText == string.Empty)
            {
                // Arrow markers in MyText are drawn as filled triangles centred in the control
                // instead of text. For an 80 by 40 control, "<" gives the points 34,20, 46,12 and
                // 46,28, a left-pointing triangle 12 wide and 16 tall.
                if (MyText.Trim() == "<")
                {
                    Point p1 = new Point((this.Width / 2 - 6), (this.Height / 2));
                    Point p2 = new Point((this.Width / 2 + 6), (this.Height / 2 - 8));
                    Point p3 = new Point((this.Width / 2 + 6), (this.Height / 2 + 8));
                    Point[] curvePoints = { p1, p2, p3 };
                    // The themed markers use DeepPink when PosColorChoose is "2", or when it is
                    // "0" and TradeVersions is "2". They use CornflowerBlue for the same test with
                    // "6", and green otherwise.
                    if ((RetailGlobal.TradeVersions == "2" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "2")
                    {
                        e.Graphics.FillPolygon(Brushes.DeepPink, curvePoints);
                    }
                    else if ((RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "6")
                    {
                        e.Graphics.FillPolygon(Brushes.CornflowerBlue, curvePoints);
                    }
                    else
                    {
                        e.Graphics.FillPolygon(Brushes.Green, curvePoints);
                    }
                    // Returning here skips drawing MyText, so the marker fully replaces the text.
                    return;
                }
                else if (MyText.Trim() == ">")
                {
                    Point p1 = new Point((this.Width / 2 + 6), (this.Height / 2));
                    Point p2 = new Point((this.Width / 2 - 6), (this.Height / 2 - 8));
                    Point p3 = new Point((this.Width / 2 - 6), (this.Height / 2 + 8));
                    Point[] curvePoints = { p1, p2, p3 };
                    if ((RetailGlobal.TradeVersions == "2" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "2")
                    {
                        e.Graphics.FillPolygon(Brushes.DeepPink, curvePoints);
                    }
                    else if ((RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "6")
                    {
                        e.Graphics.FillPolygon(Brushes.CornflowerBlue, curvePoints);
                    }
                    else
                    {
                        e.Graphics.FillPolygon(Brushes.Green, curvePoints);
                    }
                    return;
                }
                else if (MyText.Trim() == "<<")
                {
                    Point p1 = new Point((this.Width / 2 - 6), (this.Height / 2));
                    Point p2 = new Point((this.Width / 2 + 6), (this.Height / 2 - 8));
                    Point p3 = new Point((this.Width / 2 + 6), (this.Height / 2 + 8));
                    Point[] curvePoints = { p1, p2, p3 };
                    e.Graphics.FillPolygon(Brushes.White, curvePoints);
                    return;
                }
                else if (MyText.Trim() == ">>")
                {
                    Point p1 = new Point((this.Width / 2 + 6), (this.Height / 2));
                    Point p2 = new Point((this.Width / 2 - 6), (this.Height / 2 - 8));
                    Point p3 = new Point((this.Width / 2 - 6), (this.Height / 2 + 8));
                    Point[] curvePoints = { p1, p2, p3 };
                    e.Graphics.FillPolygon(Brushes.White, curvePoints);
                    return;
                }
                else if (MyText.Trim() == "∧∧")
                {
                    Point p1 = new Point((this.Width / 2), (this.Height / 2 - 6));
                    Point p2 = new Point((this.Width / 2 - 8), (this.Height / 2 + 6));
                    Point p3 = new Point((this.Width / 2 + 8), (this.Height / 2 + 6));
                    Point[] curvePoints = { p1, p2, p3 };
                    e.Graphics.FillPolygon(Brushes.White, curvePoints);
                    return;
                }
                else if (MyText.Trim() == "∨∨")
                {
                    Point p1 = new Point((this.Width / 2), (this.Height / 2 + 6));
                    Point p2 = new Point((this.Width / 2 - 8), (this.Height / 2 - 6));
                    Point p3 = new Point((this.Width / 2 + 8), (this.Height / 2 - 6));
                    Point[] curvePoints = { p1, p2, p3 };
                    e.Graphics.FillPolygon(Brushes.White, curvePoints);
                    return;
                }
                else if (MyText.Trim() == "∧∧∧")
                {
                    Point p1 = new Point((this.Width / 2), (this.Height / 2 - 6));
                    Point p2 = new Point((this.Width / 2 - 8), (this.Height / 2 + 6));
                    Point p3 = new Point((this.Width / 2 + 8), (this.Height / 2 + 6));
                    Point[] curvePoints = { p1, p2, p3 };
                    if ((RetailGlobal.TradeVersions == "2" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "2")
                    {
                        e.Graphics.FillPolygon(Brushes.DeepPink, curvePoints);
                    }
                    else if ((RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "6")
                    {
                        e.Graphics.FillPolygon(Brushes.CornflowerBlue, curvePoints);
                    }
                    else
                    {
                        e.Graphics.FillPolygon(Brushes.Green, curvePoints);
                    }
                    return;
                }
                else if (MyText.Trim() == "∨∨∨")
                {
                    Point p1 = new Point((this.Width / 2), (this.Height / 2 + 6));
                    Point p2 = new Point((this.Width / 2 - 8), (this.Height / 2 - 6));
                    Point p3 = new Point((this.Width / 2 + 8), (this.Height / 2 - 6));
                    Point[] curvePoints = { p1, p2, p3 };
                    if ((RetailGlobal.TradeVersions == "2" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "2")
                    {
                        e.Graphics.FillPolygon(Brushes.DeepPink, curvePoints);
                    }
                    else if ((RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "6")
                    {
                        e.Graphics.FillPolygon(Brushes.CornflowerBlue, curvePoints);
                    }
                    else
                    {
                        e.Graphics.FillPolygon(Brushes.Green, curvePoints);
                    }
                    return;
                }
                else if (_displayStyle == DisplayStyle.Func)
                {
                    Rectangle sysRect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                    if (sysRect.Height <= 768)
                    {
                        _upFont = _downFont = this.Font = new Font("宋体", 10, FontStyle.Bold);
                    }
                }
            
                // Plain text on one line, vertically centred and left-aligned in textRect, using
                // the control Font and ForeColor.
                TextRenderer.DrawText(g, MyText, Font, textRect, ForeColor,
                    GetTextFormatFlags(ContentAlignment.MiddleLeft, RightToLeft == RightToLeft.Yes));
            }
            else
            {
                // Default bands for the two-line layouts, each Height / 2 - 10 tall. For textRect
                // 2,0,76,80 the up band starts at Y 0 and the down band at Y 52, both 30 high.
                Rectangle upRect = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height / 2-10);
                Rectangle downRect = new Rectangle(textRect.X, textRect.Bottom - (textRect.Height / 2-10)+2, textRect.Width, textRect.Height / 2-10);
                // Item layout: up text at the top, red down text, optional dark red bottom text
                // with its image, and then MyText wrapped inside a rectangle that depends on the
                // working area height.
                if (IsItem == true)
                {
                    if (_showButtomText)
                    {
                        // The up band starts one pixel higher. For a text area 80 high it is 25
                        // pixels tall with bottom text and 28 without.
                        upRect = new Rectangle(textRect.X, textRect.Y-1, textRect.Width, (textRect.Height / 2)-15);
                    }
                    else
                    {
                        upRect = new Rectangle(textRect.X, textRect.Y-1, textRect.Width, (textRect.Height / 2)-12);
                    }
                    TextRenderer.DrawText(g, _myUpText, _upFont, upRect, _upFontColor,
                                GetTextFormatFlags(ContentAlignment.MiddleLeft, RightToLeft == RightToLeft.Yes));//上面文本
                    
                    if (_myDownText != "")
                    {
                        if (_showButtomText)
                        {
                            // With bottom text shown, the down text takes the 20-pixel band
                            // directly above the last 20 pixels, so it never overlaps the bottom
                            // text.
                            downRect = new Rectangle(textRect.X, textRect.Y + textRect.Height - 40, textRect.Width, 20);
                            TextRenderer.DrawText(g, _myDownText, _downFont, downRect, Color.Red,
                         GetTextFormatFlags(ContentAlignment.BottomRight, RightToLeft == RightToLeft.Yes));
                        }
                        else
                        {
                            // When ItemDefault is false, the down text is aligned right and bottom
                            // within the full text area less 10 pixels, instead of the default
                            // down band.
                            if (!RetailGlobal.ItemDefault)//商品属性设置
                            {
                                downRect = new Rectangle(textRect.X, textRect.Y, textRect.Width , textRect.Height -10);
                                TextRenderer.DrawText(g, _myDownText, _downFont, downRect, Color.Red, GetTextFormatFlags(ContentAlignment.BottomRight, RightToLeft == RightToLeft.Yes));
                            }
                            else
                            {
                                // Otherwise it is vertically centred in the default down band
                                // computed above.
                                TextRenderer.DrawText(g, _myDownText, _downFont, downRect, Color.Red,
                              GetTextFormatFlags(ContentAlignment.MiddleRight, RightToLeft == RightToLeft.Yes));
                            }                            
                        }
                    }
                    // The bottom text is right-aligned in the last 20 pixels of the text area.
                    if (!string.Empty.Equals(_myBottomText))
                    {
                        Rectangle bottomRect = new Rectangle(textRect.X, textRect.Y + textRect.Height - 20, textRect.Width, 20);
                        TextRenderer.DrawText(g, _myBottomText, _bottomFont, bottomRect, Color.DarkRed,
                        GetTextFormatFlags(ContentAlignment.MiddleRight, RightToLeft == RightToLeft.Yes));//绘制左下角文本
                        // The image sits left of the measured text with a 2-pixel gap and is
                        // vertically centred. For bottomRect width 76, text width 30.2 rounded up
                        // to 31 and a 16-pixel image, it starts 27 pixels right of bottomRect.X.
                        if (_myBottomImage != null)
                        {
                            SizeF sizeText = g.MeasureString(_myBottomText, _bottomFont);
                            Image img = _myBottomImage;
                            g.DrawImage(img, bottomRect.X+(bottomRect.Width - (int)(Math.Ceiling(sizeText.Width)) - img.Width-2),
          bottomRect.Top + (bottomRect.Height - img.Height) / 2);//图片
                        }
                    }
                    // DrawString with a layout rectangle wraps MyText onto several lines, unlike
                    // the single-line TextRenderer calls. Near alignment anchors the text
                    // top-left.
                    StringFormat strFormat = new StringFormat();
                    SolidBrush drawBrush = new System.Drawing.SolidBrush(this.ForeColor);
                    strFormat.Alignment = StringAlignment.Near;
                    strFormat.LineAlignment = StringAlignment.Near;
                    Rectangle sysRect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                    // On a working area up to 600 pixels high, textRect 2,0,76,80 becomes
                    // 1,26,80,60. That is one pixel wider on the left and three on the right.
                    if (sysRect.Height <= 600)
                    {
                        if (!RetailGlobal.ItemDefault)//商品属性设置
                        {
                            // The font built from settings replaces myFont for this paint and for
                            // later ones.
                            myFont = new System.Drawing.Font("微软雅黑", RetailGlobal.ItemFontSize, System.Drawing.FontStyle.Regular);
                        }
                        textRect = new System.Drawing.Rectangle(textRect.X - 1, (textRect.Y + textRect.Height) / 2 - 14, textRect.Width + 4, textRect.Height / 2 + 20);
                        strFormat.LineAlignment = StringAlignment.Near;
                        g.DrawString(MyText, myFont, drawBrush, textRect, strFormat);
                    }
                    else
                    {
                        sysRect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                        // Up to 768 pixels high, the same 80-high area gives 1,27,80,52, drawn in
                        // _upFont, which can also be rebuilt from ItemFontSize.
                        if (sysRect.Height <= 768)
                        {
                            if (!RetailGlobal.ItemDefault)//商品属性设置
                            {
                                _upFont = new System.Drawing.Font("微软雅黑", RetailGlobal.ItemFontSize, System.Drawing.FontStyle.Regular);
                            }
                            textRect = new System.Drawing.Rectangle(textRect.X - 1, (textRect.Y + textRect.Height) / 2 - 13, textRect.Width + 4, textRect.Height / 2 + 12);
                            g.DrawString(MyText, _upFont, drawBrush, textRect, strFormat);
   
                        }
                        else
                        {
                            if (!RetailGlobal.ItemDefault)//商品属性设置
                            {
                                _upFont = new System.Drawing.Font("微软雅黑", RetailGlobal.ItemFontSize, System.Drawing.FontStyle.Regular);
                            }
                            // Taller working areas keep the original X and width. For height 80
                            // the rectangle starts at Y 20 with bottom text and Y 30 without, 46
                            // high in both cases.
                            if (_showButtomText)
                            {
                                textRect = new System.Drawing.Rectangle(textRect.X, (textRect.Y + textRect.Height) / 2 - 20, textRect.Width, textRect.Height / 2 + 6);
                            }
                            else
                            {
                                textRect = new System.Drawing.Rectangle(textRect.X, (textRect.Y + textRect.Height) / 2 - 10, textRect.Width, textRect.Height / 2 + 6);
                            }
                            g.DrawString(MyText, _upFont, drawBrush, textRect, strFormat);
                        }
                    }                        
                }
                else
                {                
                    // Two-line layout for tiles that are not items. It applies the same down-text
                    // rules as above, then draws the up text and MyText.
                    if (_myDownText != "")
                    {
                        if (_showButtomText)
                        {
                            downRect = new Rectangle(textRect.X, textRect.Y + textRect.Height - 40, textRect.Width, 20);
                            TextRenderer.DrawText(g, _myDownText, _downFont, downRect, Color.Red,
                         GetTextFormatFlags(ContentAlignment.BottomRight, RightToLeft == RightToLeft.Yes));
                        }
                        else
                        {
                            if (!RetailGlobal.ItemDefault)//商品属性设置
                            {
                                downRect = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height - 10);
                                TextRenderer.DrawText(g, _myDownText, _downFont, downRect, Color.Red, GetTextFormatFlags(ContentAlignment.BottomRight, RightToLeft == RightToLeft.Yes));
                            }
                            else
                            {
                                TextRenderer.DrawText(g, _myDownText, _downFont, downRect, Color.Red,
                              GetTextFormatFlags(ContentAlignment.MiddleRight, RightToLeft == RightToLeft.Yes));
                            }
                        }
                    }
                    // Func style narrows the up band to the top half of the text area and switches
                    // all three fonts to 10-point bold, including the control Font, whatever the
                    // screen size.
                    if (_displayStyle == DisplayStyle.Func)
                    {
                        Rectangle up = new Rectangle(textRect.X, textRect.Y,
    textRect.Width, textRect.Height / 2);
                        upRect = up;
                        _upFont = _downFont = this.Font = new Font("宋体", 10, FontStyle.Bold);
                    }
                    TextRenderer.DrawText(g, _myUpText, _upFont, upRect, _upFontColor,
                        GetTextFormatFlags(ContentAlignment.MiddleLeft, RightToLeft == RightToLeft.Yes));//上面文本

                    //下面文本
                    textRect = new Rectangle(textRect.X, (textRect.Y + textRect.Height) / 2 - 2, textRect.Width, textRect.Height / 2 );
            

                    #region 重绘绘制数量和位置以适应瑞友
                    StringFormat strFormat = new StringFormat();
                    SolidBrush drawBrush = new System.Drawing.SolidBrush(this.ForeColor);
                    strFormat.Alignment = StringAlignment.Center;
                    strFormat.LineAlignment = StringAlignment.Center;
                    // IsCls centres MyText in both directions with DrawString, which lets it wrap.
                    if (IsCls == true)
                    {
                        Rectangle sysRect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                        // Starting from 2,38,76,40: a working area up to 600 high gives 1,29,80,40
                        // in myFont. Up to 768 gives 1,29,80,32, and anything taller gives
                        // 2,39,76,30, both in _upFont.
                        if (sysRect.Height <= 600)
                        {
                            textRect = new System.Drawing.Rectangle(textRect.X - 1, (textRect.Y + textRect.Height) / 2 - 10, textRect.Width + 4, textRect.Height / 2 + 20);
                            strFormat.LineAlignment = StringAlignment.Center;
                            g.DrawString(MyText, myFont, drawBrush, textRect, strFormat);
                        }
                        else
                        {
                            sysRect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                            if (sysRect.Height <= 768)
                            {
                                textRect = new System.Drawing.Rectangle(textRect.X - 1, (textRect.Y + textRect.Height) / 2 - 10, textRect.Width + 4, textRect.Height / 2 + 12);
                                g.DrawString(MyText, _upFont, drawBrush, textRect, strFormat);
                            }
                            else
                            {
                                textRect = new System.Drawing.Rectangle(textRect.X, (textRect.Y + textRect.Height) / 2, textRect.Width, textRect.Height / 2 + 10);
                                g.DrawString(MyText, _upFont, drawBrush, textRect, strFormat);
                            }
                        }
                    }
                    else
                    {
                        // This branch tests the full screen width, not the working area height.
                        // Starting from 2,38,76,40, a screen narrower than 1024 gives 2,39,76,40,
                        // and a wider one gives 2,39,76,20.
                        Rectangle sysRect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                        if (sysRect.Width < 1024)
                        {
                            textRect = new Rectangle(textRect.X, (textRect.Y + textRect.Height) / 2, textRect.Width, textRect.Height / 2 + 20);
                        }
                        else
                        {
                            textRect = new Rectangle(textRect.X, (textRect.Y + textRect.Height) / 2, textRect.Width, textRect.Height / 2 );
                        }
                        ContentAlignment alignment = ContentAlignment.TopLeft;
                        if (MyText.Length < 5)
                        {
                            alignment = ContentAlignment.TopLeft;
                        }

                        // Drawn top-left on one line in _downFont, which may carry the configured
                        // size set at the start of OnPaint.
                        TextRenderer.DrawText(g, MyText, _downFont, textRect, ForeColor,
                             GetTextFormatFlags(alignment, RightToLeft == RightToLeft.Yes));
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// 计算图片和文本的呈现区
        /// </summary>
        /// <param name="imageRect">图片呈现区</param>
        /// <param name="textRect">文本呈现区</param>
        private void CalculateRect(out Rectangle imageRect, out Rectangle textRect)
        {
            // Both rectangles start empty so that every path assigns the out parameters.
            imageRect = Rectangle.Empty;
            textRect = Rectangle.Empty;

            // Without an image, the text gets the whole height and a 2-pixel inset on each side,
            // so width 80 gives 2,0,76,Height.
            if (Image == null)
            {
                textRect = new Rectangle(2, 0, Width - 4, Height);
                return;
            }

            // With an image, a square of ImageWidth is vertically centred 2 pixels from the left
            // and the text fills the rest. Height 40, ImageWidth 18 and Width 80 give image
            // 2,11,18,18 and text 22,0,56,40.
            imageRect = new Rectangle(2, (Height - ImageWidth) / 2, ImageWidth, ImageWidth);
            textRect = new Rectangle(imageRect.Right + 2, 0, Width - imageRect.Right - 4, Height);


            // Right-to-left mirrors both rectangles across the control. In the same example the
            // image moves to X 60 and the text to X 2.
            if (RightToLeft == RightToLeft.Yes)
            {
                imageRect.X = Width - imageRect.Right;
                textRect.X = Width - textRect.Right;
            }
        }

        #endregion

        /// <summary>
        /// 绘制按钮的背景
        /// </summary>
        /// <param name="g">画图面</param>
        /// <param name="rect">矩形</param>
        /// <param name="baseColor">基色</param>
        /// <param name="borderColor">矩形外框框色</param>
        /// <param name="innerBorderColor">矩形内框颜色</param>
        /// <param name="style">圆角样式</param>
        /// <param name="roundWidth">圆角宽度</param>
        /// <param name="basePosition">渐变中间颜色位置，取值范围:0-1</param>
        /// <param name="drawBorder">是否绘制外框</param>
        /// <param name="drawGlass">是否绘制玻璃效果</param>
        /// <param name="mode">渐变模式</param>
        internal void RenderBackgroundInternal(Graphics g, Rectangle rect,
            Color baseColor, Color borderColor, Color innerBorderColor,
            RoundStyle style, int roundWidth,
            float basePosition, bool drawBorder, bool drawGlass,  LinearGradientMode mode)
        {
            // Shrinking by one pixel keeps the 1-pixel border outlines, which run along the
            // rectangle's right and bottom edges, inside the client area.
            if (drawBorder)
            {
                rect.Width -= 1;
                rect.Height -= 1;
            }


            // Items get a fill from Transparent to Transparent, which paints nothing visible, and
            // no border or highlight. The tile therefore shows the BackColor that OnPaint set.
            if (IsItem == true)//商品
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(
           rect, Color.Transparent, Color.Transparent, mode))
                {
                    using (GraphicsPath gp = GraphicsPathHelperForItem.CreatePath(rect, roundWidth, style, false))
                    {
            
                        g.FillPath(brush, gp);
                    }
              
                }
            }
            else
            {
                #region  绘制按钮效果
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode))
                {
                    // All four blend colours are baseColor, so the gradient brush fills with a
                    // solid colour whatever the positions are.
                    Color[] colors = new Color[4];
                    colors[0] = baseColor;
                    colors[1] = baseColor;
                    colors[2] = baseColor;
                    colors[3] = baseColor;
                    ColorBlend blend = new ColorBlend();
                    blend.Positions = new float[] { 0, basePosition, basePosition + 0.05f, 1F };
                    blend.Colors = colors;
                    brush.InterpolationColors = blend;
                    // Any style except None draws through paths from
                    // GraphicsPathHelperForItem.CreatePath. None uses plain rectangles in the else
                    // branch.
                    if (style != RoundStyle.None)
                    {
                        using (GraphicsPath gp = GraphicsPathHelperForItem.CreatePath(rect, roundWidth, style, false))
                        {
                            g.FillPath(brush, gp);
                        }

                        // A fill with alpha above 80 gets a white highlight of alpha 80 over the
                        // top basePosition share of the height, built with RoundStyle.Top. With
                        // basePosition 1, as OnPaint passes, the highlight covers the full height.
                        if (baseColor.A > 80)
                        {
                            Rectangle rt = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                rt.Height = (int)(rt.Height * basePosition);
                            }
                            else
                            {
                                rt.Width = (int)(rect.Width * basePosition);
                            }
                            using (GraphicsPath topGp = GraphicsPathHelperForItem.CreatePath(rt, roundWidth, RoundStyle.Top, false))
                            {
                                using (SolidBrush whiteBrush = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                                {
                                    g.FillPath(whiteBrush, topGp);
                                }
                            }
                        }

                        // The glass ellipse starts at the basePosition line and is twice the
                        // remaining height tall, so only its upper half lies inside rect. For
                        // height 40 and basePosition 0.5 it spans rect.Y + 20 to rect.Y + 60.
                        if (drawGlass)
                        {

                            RectangleF glassRect = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                glassRect.Y = rect.Y + rect.Height * basePosition;
                                glassRect.Height = (rect.Height - rect.Height * basePosition) * 2;
                            }
                            else
                            {
                                glassRect.X = rect.X + rect.Width * basePosition;
                                glassRect.Width = (rect.Width - rect.Width * basePosition) * 2;
                            }
                            // Centre alpha 170, fading to fully transparent at the ellipse edge.
                            DrawGlass(g, glassRect, 170, 0);
                        }

                        // First an outer outline in borderColor, then a second outline one pixel
                        // inside in innerBorderColor, both built from the same style and radius.
                        if (drawBorder)
                        {
                            using (GraphicsPath borderGp = GraphicsPathHelperForItem.CreatePath(rect, roundWidth, style, false))
                            {
                                using (Pen borderPen = new Pen(borderColor))
                                {
                                    g.DrawPath(borderPen, borderGp);
                                }
                            }
                            rect.Inflate(-1, -1);

                            using (GraphicsPath innerBorderGp = GraphicsPathHelperForItem.CreatePath(rect, roundWidth, style, false))
                            {
                                using (Pen innerPen = new Pen(innerBorderColor))
                                {
                                    g.DrawPath(innerPen, innerBorderGp);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Square-cornered version of the same steps. Its glass centre is stronger,
                        // at alpha 200.
                        g.FillRectangle(brush, rect);

                        if (baseColor.A > 80)
                        {
                            Rectangle rt = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                rt.Height = (int)(rt.Height * basePosition);
                            }
                            else
                            {
                                rt.Width = (int)(rect.Width * basePosition);
                            }
                            using (SolidBrush whiteBrush = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                            {
                                g.FillRectangle(whiteBrush, rt);
                            }
                        }

                        if (drawGlass)
                        {
                            RectangleF glassRect = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                glassRect.Y = rect.Y + rect.Height * basePosition;
                                glassRect.Height = (rect.Height - rect.Height * basePosition) * 2;
                            }
                            else
                            {
                                glassRect.X = rect.X + rect.Width * basePosition;
                                glassRect.Width = (rect.Width - rect.Width * basePosition) * 2;
                            }
                            DrawGlass(g, glassRect, 200, 0);
                        }

                        if (drawBorder)
                        {
                            using (Pen borderPen = new Pen(borderColor))
                            {
                                g.DrawRectangle(borderPen, rect);
                            }
                            rect.Inflate(-1, -1);
                            using (Pen innerPen = new Pen(innerBorderColor))
                            {
                                g.DrawRectangle(innerPen, rect);
                            }
                        }
                    }
                }
                #endregion
            }
        }
     
        private void DrawGlass(Graphics g, RectangleF glassRect, int alphaCenter, int alphaSurround)
        {
            // Glass is always white through this overload.
            DrawGlass(g, glassRect, Color.White, alphaCenter, alphaSurround);
        }

        private void DrawGlass(Graphics g, RectangleF glassRect, Color glassColor, int alphaCenter, int alphaSurround)
        {
            using (GraphicsPath gp = new GraphicsPath())
            {
                gp.AddEllipse(glassRect);

                // The path gradient blends from alphaCenter at the ellipse centre to alphaSurround
                // at its outline, all in glassColor.
                using (PathGradientBrush brush = new PathGradientBrush(gp))
                {
                    brush.CenterColor = Color.FromArgb(alphaCenter, glassColor);
                    brush.SurroundColors = new Color[] { Color.FromArgb(alphaSurround, glassColor) };
                    brush.CenterPoint = new PointF(glassRect.X + glassRect.Width / 2, glassRect.Y + glassRect.Height / 2);
                    g.FillPath(brush, gp);
                }
            }
        }

        /// <summary>
        /// 获取指定颜色的偏移
        /// </summary>
        /// <param name="colorBase">基色</param>
        /// <param name="a">透明度偏移量</param>
        /// <param name="r">红色偏移量</param>
        /// <param name="g">绿色偏移量</param>
        /// <param name="b">蓝色偏移量</param>
        /// <returns>返回偏移后的颜色</returns>
        private Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            // Each channel is the base value plus its offset, clamped to 0 to 255. For example,
            // 238 with -89 gives 149, 238 with +30 gives 255, and 50 with -89 gives 0.
            int colorA = colorBase.A;
            int colorR = colorBase.R;
            int colorG = colorBase.G;
            int colorB = colorBase.B;

            if (a + colorA > 255)
            {
                a = 255;
            }
            else
            {
                a = Math.Max((a + colorA), 0);
            }
            if (r + colorR > 255)
            {
                r = 255;
            }
            else
            {
                r = Math.Max((r + colorR), 0);
            }
            if (g + colorG > 255)
            {
                g = 255;
            }
            else
            {
                g = Math.Max((g + colorG), 0);
            }
            if (b + colorB > 255)
            {
                b = 255;
            }
            else
            {
                b = Math.Max((b + colorB), 0);
            }
            return Color.FromArgb(a, r, g, b);
        }

        internal static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            // Every result starts as single-line with word break. Right-to-left adds right
            // alignment and RTL reading order, and the switch then adds the alignment flags.
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;
            if (rightToleft)
            {
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }

            // Left and Top are zero-valued flags, so TopLeft adds nothing, while BottomLeft and
            // MiddleLeft add only their vertical flag. Each of the nine ContentAlignment values
            // has a case.
            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.BottomLeft:
                    flags |= TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
                case ContentAlignment.MiddleCenter:
                    flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleLeft:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleRight:
                    flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.TopCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopLeft:
                    flags |= 0;
                    break;
                case ContentAlignment.TopRight:
                    flags |= TextFormatFlags.Right;
                    break;
            }

            return flags;
        }


    }
}
