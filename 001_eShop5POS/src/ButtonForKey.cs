/*
 * Draws a keypad button on top of a PictureBox. OnPaint asks CalculateRect where the image and
 * text go, then picks interior and exterior colours from Enabled and ControlState, darkening them
 * through GetColor for hover and pressed. It paints the background through
 * RenderBackgroundInternal, draws the image, draws the text according to DisplayStyle, and finally
 * adds the optional outline and split line. None draws centred text or an upper/lower pair, Item
 * draws a heading plus a second line sized by the working-area height, and Func offers alignment
 * codes and several two-text layouts. Most setters call Invalidate and the mouse handlers call
 * Refresh, so appearance changes repaint. The UpFont getter rewrites the shared _upFont field from
 * the screen size, and the None and Item branches read that field directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;

namespace eShop5POS
{
    /// <summary>
    /// 用于Key盘的按钮
    /// </summary>
    public class ButtonForKey : PictureBox
    {
        /// <summary>
        /// 默认的按钮激活时的颜色
        /// </summary>
        private Color _baseColor = Color.FromArgb(210, 210, 215);

        /// <summary>
        /// Drawing state that OnPaint reads to choose the hover and pressed shades; it is changed
        /// only through the ControlState property, which invalidates only when the value actually
        /// differs.
        /// </summary>
        private ControlState _controlState = ControlState.Normal;
        /// <summary>
        /// Side of the square image box used when ImagePart is true; the ImageWidth setter keeps it
        /// at 12 or more.
        /// </summary>
        private int _imageWidth = 18;
        private RoundStyle _roundStyle = RoundStyle.All;
        /// <summary>
        /// Corner size handed to the path helpers for background, outline and split line; the
        /// Radius setter keeps it at 4 or more.
        /// </summary>
        private int _radius = 8;

        private string _myText = string.Empty;
        /// <summary>
        /// Second text. When it is empty, OnPaint and CalculateRect choose the single-text layouts,
        /// so empty and non-empty values lead to different rectangles and drawing paths.
        /// </summary>
        private string _myUpText = string.Empty;
        private bool _isGrass = false;
        private DisplayStyle _displayStyle;
        private bool _myUpTextMenu = false;      //描述自定义文本中多行文本
        /// <summary>
        /// Also decides in CalculateRect whether a two-text button without an image gets its text
        /// box lowered by 15 pixels: it does only while this flag is false.
        /// </summary>
        private bool _myUpTextPos = false;      //描述是否启用多行文本布局
        /// <summary>
        /// Start colour of the vertical gradient in the Item and Func styles; the state-dependent
        /// interior colour from OnPaint is the end colour.
        /// </summary>
        private Color _beginColor = Color.White;
        private bool _isDrawBorder = true;
        /// <summary>
        /// Outer border colour read only by the Func style; the other styles draw their outer
        /// border with the exterior colour chosen in OnPaint.
        /// </summary>
        private Color _borderColor = Color.Silver;

        /// <summary>
        /// Extra object slot, kept apart from Control.Tag and not read by the drawing code.
        /// </summary>
        private object _tag1 = null;

        /// <summary>
        /// 按钮上半部分字体
        /// </summary>
        private Font _upFont = new Font("微软雅黑", 9.75F,
                              FontStyle.Regular);
        /// <summary>
        /// 按钮下半部分字体
        /// </summary>
        private Font _downFont = new Font("微软雅黑", 11F,
                              FontStyle.Regular);
        /// <summary>
        /// 描述是否启用按钮上半部分字体设置
        /// </summary>
        private bool _IsOpenUpFont = false;

        /// <summary>
        /// Default layout is image left of text; it is consulted only when an image is present and
        /// ImagePart is true.
        /// </summary>
        private TextImageRelation _imageRelation = TextImageRelation.ImageBeforeText;
        /// <summary>
        /// 自定义按钮上半部分字符串文本，居左，居中，居右。默认居中
        /// </summary>
        private string _myTextPosAlignment = "1";
        /// <summary>
        /// 自定义按钮下半部分字符串文本，居左，居中，居右。默认居右
        /// </summary>
        private string _myUpTextPosAlignment = "2";

        /// <summary>
        /// False lets an image fill the whole control in CalculateRect; true sizes it to ImageWidth
        /// and places it beside the text per ImageRelation.
        /// </summary>
        private bool _imagePart = false;

        /// <summary>
        /// Returns the drawing state to Normal; through the ControlState setter this repaints only
        /// if the state was something else.
        /// </summary>
        public void setNormal()
        {
            ControlState = ControlState.Normal;
        }

        /// <summary>
        /// Read only by the Func style when MyUpText is non-empty and MyUpTextPos is false; true
        /// then draws both texts as one centred string split by a line break.
        /// </summary>
        public bool MyUpTextMenu
        {
            get
            {
                return _myUpTextMenu;
            }
            set
            {
                _myUpTextMenu = value;
            }
        }

        public object Tag1
        {
            get { return _tag1; }
            set { _tag1 = value; }
        }

        /// <summary>
        /// Read when the window handle is created, so a change here affects only handles created
        /// afterwards.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // On Windows major version 6 or later, bit 0x02000000 is cleared from the style
                // the base class supplies; earlier versions get the base parameters unchanged.
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    CreateParams cp = base.CreateParams;
                    cp.Style &= ~0x02000000;
                    return cp;
                }
                else
                {
                    return base.CreateParams;
                }
            }
        }

        /// <summary>
        /// 按钮上半部分字体
        /// </summary>
        [Description("按钮上半部分字体")]
        [DefaultValue(typeof(Font), "微软雅黑，9.75F, System.Drawing.FontStyle.Regular")]
        public Font UpFont
        {
            // When IsOpenUpFont is false, each read rebuilds _upFont from the primary screen
            // bounds. Width up to 1152 or height under 768 gives 6.5 pt; otherwise width up to
            // 1280 or height under 800 gives 8 pt; otherwise 10 pt. For example, 1024x768 gives
            // 6.5, 1280x1024 gives 8 and 1920x1080 gives 10.
            get
            {
                if (_IsOpenUpFont)
                {
                    return _upFont;
                }
                else
                {
                    _upFont = new Font("微软雅黑",10F);
                    System.Drawing.Rectangle _r = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                    if (_r.Width <= 1152 || _r.Height < 768)
                    {
                        _upFont = new Font("微软雅黑", 6.5F);
                    }
                    else if (_r.Width <= 1280 || _r.Height < 800)
                    {
                        _upFont = new Font("微软雅黑", 8F);
                    }
                    else
                    { 
                      _upFont = new Font("微软雅黑", 10F);
                    }
                }
                return _upFont;
            }
            set
            {
                // Writes the same field the getter may overwrite, so a value set here survives
                // reads only while IsOpenUpFont is true. The None and Item branches of OnPaint
                // draw with this field directly, not through the getter.
                _upFont = value;
                Invalidate();
            }
        }

        /// <summary>
        ///  描述是否启用按钮上半部分字体设置 V1.1.4.16
        /// </summary>
        [Description("是否启用按钮上半部分字体设置"),DefaultValue(false)]
        public bool IsOpenUpFont
        {
            // Chooses between the caller's UpFont and the screen-size font; it invalidates so the
            // next paint applies the choice.
            get { return _IsOpenUpFont; }
            set { _IsOpenUpFont = value; Invalidate(); }
        }

        public ButtonForKey()
        {
            this.BackColor = Color.Transparent;
            // MyFont is the main text font. Text in OnPaint is coloured by MyForeColor and
            // MyUpForeColor, not by the ForeColor set on the next line.
            MyFont = new Font("微软雅黑",
                            11F, FontStyle.Regular);
            ForeColor = Color.FromArgb(32,32,32);
            BorderStyle = BorderStyle.None;
            FocusChanged = true;
            // UserPaint and AllPaintingInWmPaint route all drawing through OnPaint, and
            // OptimizedDoubleBuffer paints off-screen to avoid flicker. ResizeRedraw repaints the
            // whole control on each resize, which the size-based layout in CalculateRect depends
            // on.
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                , true);
        }

        public bool FocusChanged { get; set; }

        /// <summary>
        /// 按钮下半部分字体
        /// </summary>
        [Description("按钮下半部分字体")]
        [DefaultValue(typeof(Font), "微软雅黑，11F, System.Drawing.FontStyle.Regular")]
        public Font DownFont
        {
            // Used only in the None style when MyUpText is non-empty, for the lower MyText line.
            get
            {
                return _downFont;
            }
            set
            {
                _downFont = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof(Color), "210, 210, 215")]
        public Color BaseColor
        {
            // Source of the normal, hover and pressed shades in OnPaint, and of the flat fill in
            // the default background style.
            get
            {
                return _baseColor;
            }
            set
            {
                _baseColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 指定存在图片时，是主菜单图片还是2级菜单图片。默认为false代表主菜单图标
        /// </summary>
        [DefaultValue(false)]
        [Description("指定存在图片时，是主菜单图片还是2级菜单图片。默认为false代表主菜单图标")]
        public bool ImagePart
        {
            get { return _imagePart; }
            set { _imagePart = value; Invalidate(); }
        }

        /// <summary>
        /// 图标对应文本的位置
        /// </summary>
        [Description("图标对应文本的位置")]
        public TextImageRelation ImageRelation
        {
            // The setter does not invalidate, so a change appears on the next repaint from some
            // other cause.
            get { return _imageRelation; }
            set { _imageRelation = value; }
        }

        [DefaultValue(18)]
        public int ImageWidth
        {
            get
            {
                return _imageWidth;
            }
            set
            {
                // The comparison uses the raw value before clamping, so setting 5 stores 12 and
                // repaints on every such assignment.
                if (value != _imageWidth)
                {
                    _imageWidth = value < 12 ? 12 : value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(typeof(RoundStyle), "1")]
        public RoundStyle RoundStyle
        {
            get
            {
                return _roundStyle;
            }
            set
            {
                // Passed to the path helper for every rounded fill and border; in the default
                // display style, RoundStyle.None switches to plain rectangles.
                if (_roundStyle != value)
                {
                    _roundStyle = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(8)]
        public int Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                // Values below 4 are raised to 4; for example, 2 is stored as 4.
                if (_radius != value)
                {
                    _radius = value < 4 ? 4 : value;
                    Invalidate();
                }
            }
        }

        [DefaultValue("")]
        public string MyText
        {
            get
            {
                return _myText;
            }
            set
            {
                // Repaints only on a real change. In the Func style, an empty MyText together with
                // an empty MyUpText makes OnPaint stop before any text or outline is drawn.
                if (_myText != value)
                {
                    _myText = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 自定义按钮文本，居左，居中，居右。默认居中
        /// </summary>
        [Description("0:代表居左；1:代表居中； 2:代表居右")]
        [DefaultValue("1")]
        public string MyTextPosAlignment
        {
            // Read only by the Func style with an empty MyUpText: "0" gives Near, "1" gives
            // Center, and any other string, including "2", gives Far.
            get { return _myTextPosAlignment; }
            set { _myTextPosAlignment = value; Invalidate(); }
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
                    _myUpText = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 描述是否启用自定义文本多行布局
        /// </summary>
        [DefaultValue("true")]
        public bool MyUpTextPos
        {
            // True keeps a two-text button without an image at full text height in CalculateRect;
            // in the Func style it draws MyUpText on the bottom line of the same box.
            get { return _myUpTextPos; }
            set
            {
                _myUpTextPos = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 自定义按钮文本，居左，居中，居右。默认居中
        /// </summary>
        [Description("0:代表居左；1:代表居中； 2:代表居右")]
        [DefaultValue("2")]
        public string MyUpTextPosAlignment
        {
            // Used only by the Func style with a non-empty MyUpText; "0" and "1" pick left and
            // centre placements, and anything else falls to the right-hand layout.
            get { return _myUpTextPosAlignment; }
            set { _myUpTextPosAlignment = value; Invalidate(); }
        }
        /// <summary>
        /// 描述是否同时出现图片和字母 v1.1.2.2
        /// </summary>
        private bool _coExist = false;
        
        /// <summary>
        /// Read only when an image fills the control (ImagePart false): true still gives the text a
        /// box 16 pixels shorter than the control, and false leaves the text box empty.
        /// </summary>
        public bool CoExist
        {
            get { return _coExist; }
            set { _coExist = value; Invalidate(); }
        }

        [DefaultValue("true")]
        public bool IsDrawBorder
        {
            // Passed as drawBorder. When true, the background rectangle shrinks by one pixel, and
            // the Func and default styles draw outer and inner borders. The Item style draws its
            // outline either way.
            get
            {
                return _isDrawBorder;
            }
            set
            {
                _isDrawBorder = value;
                Invalidate();
            }
        }

        [DefaultValue("false")]
        public bool IsGrass
        {
            // Passed as drawGlass; only the default display style reads it.
            get { return _isGrass; }
            set { _isGrass = value; Invalidate(); }
        }

        [DefaultValue(typeof(DisplayStyle), "0")]
        public DisplayStyle DisplayStyle
        {
            // Selects the text and background branches in OnPaint and RenderBackgroundInternal.
            get { return _displayStyle; }
            set { _displayStyle = value; Invalidate(); }
        }

        [DefaultValue(typeof(Color), "255,255,255")]
        public Color BeginColor
        {
            // Gradient start colour for the Item and Func backgrounds.
            get { return _beginColor; }
            set { _beginColor = value; Invalidate(); }
        }

        /// <summary>
        /// Plain auto-property with no Invalidate, so a new font shows on the next repaint.
        /// </summary>
        [DefaultValue(typeof(Font), "")]
        public Font MyFont { get; set; }

        [DefaultValue(typeof(Color), "20,20,20")]
        public Color MyForeColor { get; set; }

        /// <summary>
        /// Brush colour for MyUpText in the Func layouts that draw it with UpFont.
        /// </summary>
        [DefaultValue(typeof(Color), "")]
        public Color MyUpForeColor { get; set; }

        /// <summary>
        /// Internal state; setting an equal value does not repaint.
        /// </summary>
        internal ControlState ControlState
        {
            get
            {
                return _controlState;
            }
            set
            {
                if (_controlState != value)
                {
                    _controlState = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Refresh repaints synchronously instead of queueing like Invalidate, so the button is
        /// redrawn with the current ControlState right after the base handler runs; the other three
        /// mouse overrides do the same.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Refresh();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Refresh();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Refresh();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Refresh();
        }

        //是否显示促销标识符
        public bool IsShowStr { get; set; }

        //显示的促销文字信息
        public string StrValue { get; set; }

        //是否分隔边框线条
        /// <summary>
        /// 是否分隔边框线条
        /// </summary>
        [DefaultValue("false")]
        public bool IsBorderSplit { get; set; }

        //分割线条颜色
        /// <summary>
        /// 分割线条颜色
        /// </summary>
        [DefaultValue(typeof(Color), "255,255,255")]
        public Color SplitColor { get; set; }

        //是否需边框
        [DefaultValue("false")]
        public bool IsBorderShow { get; set; }

        /// <summary>
        /// Outlines the control in light grey; the width is shortened by 2 and the height by 1 so
        /// the 1-pixel pen stays inside the client area.
        /// </summary>
        private void Draw(Rectangle rectangle, Graphics g, int radius)
        {
            using (Pen p = new Pen(Color.LightGray))
            {
                using (GraphicsPath outline = DrawRoundRect(rectangle.X, rectangle.Y, rectangle.Width - 2, rectangle.Height - 1, radius))
                {
                    g.DrawPath(p, outline);
                }
            }
        }

        /// <summary>
        /// The second and third arcs sit at width - radius and height - radius, so width and height
        /// act as right and bottom coordinates. Each arc box is radius by radius, so radius is the
        /// corner diameter. For example, 98x39 with radius 8 places arcs at (0,0), (90,0), (90,31)
        /// and (0,31), and CloseAllFigures joins them.
        /// </summary>
        public static GraphicsPath DrawRoundRect(int x, int y, int width, int height, int radius)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddArc(x, y, radius, radius, 180, 90);
            gp.AddArc(width - radius, y, radius, radius, 270, 90);
            gp.AddArc(width - radius, height - radius, radius, radius, 0, 90);
            gp.AddArc(x, height - radius, radius, radius, 90, 90);
            gp.CloseAllFigures();
            return gp;
        }

        //绘制分隔线
        private void DrawSpilt(Rectangle rectangle, Graphics g, int radius)
        {
            using (GraphicsPath outline = DrowSplitLineRect(
                 rectangle.X, rectangle.Y, rectangle.Width - 2, rectangle.Height - 1, radius))
            {
                using (Pen p = new Pen(SplitColor))
                {
                    g.DrawPath(p, outline);
                }
            }
        }

        /// <summary>
        /// Builds one horizontal line along the bottom edge, inset 5 pixels on the left and 10 on
        /// the right. For example, x 0, width 98 and height 39 give a line from (5,39) to (88,39).
        /// </summary>
        public static GraphicsPath DrowSplitLineRect(int x, int y, int width, int height, int radius)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(x + 5, y + height,
                x + width - 10, y + height);
            gp.CloseAllFigures();
            return gp;
        }

        //图片跟文本之间的距离
        public int ImageTextSpacing { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            Rectangle rectIma, rectTxt;
            // Layout is recomputed on every paint from the current size, image and texts.
            CalculateRect(out rectIma, out rectTxt);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color interiorColor, exteriorColor;
            // Semi-transparent white (alpha 200) passed as the inner border colour, which is drawn
            // one pixel inside the outer border.
            Color glassColor = Color.FromArgb(200, 255, 255, 255);
            if (Enabled)
            {
                // With the default BaseColor (255,210,210,215), hover gives (255,200,207,122) and
                // pressed gives (255,195,207,15), since GetColor adds the offsets channel by
                // channel.
                switch (ControlState)
                {
                    case ControlState.Hover:
                        interiorColor = GetColor(_baseColor, 0, -10, -3, -93);
                        exteriorColor = _baseColor;
                        break;
                    case ControlState.Pressed:
                        interiorColor = GetColor(_baseColor, 0, -15, -3, -200);
                        exteriorColor = _baseColor;
                        break;
                    default:
                        interiorColor = _baseColor;
                        exteriorColor = _baseColor;
                        break;
                }
                // The Item style always gets a fixed grey outline, whatever the state.
                if (_displayStyle == DisplayStyle.Item)
                {
                    exteriorColor = System.Drawing.Color.FromArgb(139, 139, 139);
                }
            }
            else
            {
                // A disabled button uses the system dark colour for both fill and border, ignoring
                // ControlState.
                interiorColor = SystemColors.ControlDark;
                exteriorColor = SystemColors.ControlDark;
            }


            // The colours chosen above go in as baseColor and borderColor; background drawing must
            // come first because the image and text are painted over it.
            RenderBackgroundInternal(g, ClientRectangle, interiorColor, exteriorColor, glassColor
                , RoundStyle, Radius, 0.35F, _isDrawBorder, _isGrass, LinearGradientMode.Vertical);

            // The whole source image is scaled into rectIma, which is the full control when
            // ImagePart is false.
            if (Image != null)
            {
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.DrawImage(Image, rectIma, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel);
            }


            if (_displayStyle == DisplayStyle.None)
            {
                // Draws the optional bottom-right StrValue label before the text; the Item and
                // Func branches do the same.
                DrawSelected(g);                                

                if (_myUpText == string.Empty)
                {
                    // When the measured single-line width exceeds the box, WordBreak is added so
                    // the text can wrap onto further lines.
                    Size szStr = TextRenderer.MeasureText(MyText, MyFont);
                    if (szStr.Width > rectTxt.Width)
                    {
                        TextRenderer.DrawText(g, MyText, MyFont, rectTxt, MyForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.LeftAndRightPadding);
                    }
                    else
                    {
                        TextRenderer.DrawText(g, MyText, MyFont, rectTxt, MyForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.LeftAndRightPadding);
                    }
                }
                else
                {
                    // Upper box is half the text height minus 10. For a 60-high control without an
                    // image, rectTxt is (2,15,W-4,44), so this box is (2,15,W-4,12).
                    Rectangle rUpText = new Rectangle(rectTxt.X, rectTxt.Y, rectTxt.Width, rectTxt.Height / 2 - 10);
                    TextRenderer.DrawText(g, _myUpText, _upFont, rUpText, this.MyForeColor
                        , GetTextFormatFlags(ContentAlignment.MiddleCenter, this.RightToLeft == RightToLeft.Yes));
                    // Lower box starts at half of Y plus Height, with half the height; for the
                    // same example that is Y 29 and height 22.
                    rectTxt = new Rectangle(rectTxt.X, (rectTxt.Y + rectTxt.Height) / 2, rectTxt.Width, rectTxt.Height / 2);
                    ContentAlignment alignment = ContentAlignment.TopCenter;
                    TextRenderer.DrawText(g, MyText, _downFont, rectTxt, this.MyForeColor
                        , GetTextFormatFlags(alignment, this.RightToLeft == RightToLeft.Yes));
                }
            }
            else
            {
                if (_displayStyle == DisplayStyle.Item)
                {
                    DrawSelected(g);
                    // Same upper-half box as in the None style, again drawn with the _upFont
                    // field.
                    Rectangle r1 = new Rectangle(rectTxt.X, rectTxt.Y, rectTxt.Width, rectTxt.Height / 2 - 10);
                    TextRenderer.DrawText(g, _myUpText, _upFont, r1, this.MyForeColor
                        , GetTextFormatFlags(ContentAlignment.MiddleCenter, this.RightToLeft == RightToLeft.Yes));

                    StringFormat drawFormat = new StringFormat();
                    drawFormat.Alignment = StringAlignment.Center;
                    drawFormat.LineAlignment = StringAlignment.Center;
                    using (System.Drawing.Brush brush = new SolidBrush(MyForeColor))
                    {
                        Rectangle rPrice;
                        // The second line depends on the primary screen working-area height. Up to
                        // 600, it uses MyFont aligned to the top; up to 768 and above 768, it uses
                        // _upFont centred. For a text box at Y 15 with height 60 and a 728-high
                        // working area, the box is (1,24,104,42) when the text width is 100.
                        if (Screen.PrimaryScreen.WorkingArea.Height <= 600)
                        {
                            rPrice = new Rectangle(rectTxt.X - 1, (rectTxt.Y + rectTxt.Height) / 2 - 14, rectTxt.Width + 4, rectTxt.Height / 2 + 20);
                            drawFormat.LineAlignment = StringAlignment.Near;
                            g.DrawString(this.MyText, MyFont, brush, rPrice, drawFormat);
                        }
                        else
                        {
                            if (Screen.PrimaryScreen.WorkingArea.Height <= 768)
                            {
                                rPrice = new Rectangle(rectTxt.X - 1, (rectTxt.Y + rectTxt.Height) / 2 - 13, rectTxt.Width + 4, rectTxt.Height / 2 + 12);
                                g.DrawString(this.MyText, _upFont, brush, rPrice, drawFormat);
                            }
                            else
                            {
                                rPrice = new Rectangle(rectTxt.X, (rectTxt.Y + rectTxt.Height) / 2 - 10, rectTxt.Width, rectTxt.Height / 2 + 6);
                                g.DrawString(this.MyText, _upFont, brush, rPrice, drawFormat);
                            }
                        }
                    }
                }
                else if (_displayStyle == DisplayStyle.Func)
                {
                    DrawSelected(g);
                    if (_myUpText == string.Empty)
                    {
                        // Returning here also skips the outline and split line drawn at the end of
                        // OnPaint.
                        if (MyText == string.Empty)
                        { return; }

                        StringFormat drawFormat = new StringFormat();
                        drawFormat.Alignment = StringAlignment.Center;
                        drawFormat.LineAlignment = StringAlignment.Center;

                        // LineAlignment stays Center, so only the horizontal position follows the
                        // code.
                        if (_myTextPosAlignment.Equals("0"))
                        {
                            drawFormat.Alignment = StringAlignment.Near;
                        }
                        else if (_myTextPosAlignment.Equals("1"))
                        {
                            drawFormat.Alignment = StringAlignment.Center;
                        }
                        else
                        {
                            drawFormat.Alignment = StringAlignment.Far;
                        }

                        using (System.Drawing.Brush brush = new SolidBrush(MyForeColor))
                        {
                            g.DrawString(this.MyText, MyFont, brush, rectTxt, drawFormat);
                        }
                    }
                    else
                    {
                        StringFormat drawFormat = new StringFormat();
                        drawFormat.Alignment = StringAlignment.Center;
                        drawFormat.LineAlignment = StringAlignment.Center;
                        using (System.Drawing.Brush brush = new SolidBrush(MyForeColor))
                        {
                            // One fixed MyText value on a primary screen at most 1024 wide is
                            // drawn as a single joined string in a box shifted 5 pixels left and
                            // widened by 15.
                            if (MyText == "营业员" && Screen.PrimaryScreen.Bounds.Width <= 1024)
                            {
                                //特小分辨率调整按钮文本排布
                                rectTxt = new Rectangle(-5, 0, rectTxt.Width + 15, rectTxt.Height);
                                g.DrawString(this.MyText + _myUpText, this.MyFont, brush, rectTxt, drawFormat);
                            }
                            else
                            {
                                // When MyUpText contains both of two fixed characters, MyText is
                                // drawn in a box moved to Y -5. MyUpText is drawn below it in a
                                // box at Y 10 with a leading line break, using UpFont and
                                // MyUpForeColor.
                                if (_myUpText.IndexOf("赠") != -1 && _myUpText.IndexOf("元") != -1)
                                {
                                    //赠XX元文本     v1.1.3.5
                                    rectTxt = new Rectangle(0, -5, rectTxt.Width, rectTxt.Height);
                                    g.DrawString(this.MyText, this.MyFont, brush, rectTxt, drawFormat);
                                    rectTxt = new Rectangle(0, 10, rectTxt.Width, rectTxt.Height);
                                    using (System.Drawing.Brush brushup = new SolidBrush(MyUpForeColor))
                                    {
                                        g.DrawString("\r\n" + _myUpText, UpFont, brushup, rectTxt, drawFormat);
                                    }
                                }
                                else
                                {

                                    // MyText is drawn centred first; the same StringFormat is then
                                    // changed for MyUpText, so the order of these calls matters.
                                    if (_myUpTextPos)
                                    {
                                        //如果启用自定义按钮布局，可以设置按钮上半部分字符串文本居左，居中，居右
                                        //下半部分也同时支持,默认显示为 上左，下右
                                        g.DrawString(this.MyText, this.MyFont, brush, rectTxt, drawFormat);
                                        if (_myUpTextPosAlignment.Equals("0"))
                                        {
                                            drawFormat.Alignment = StringAlignment.Near;
                                        }
                                        else if (_myUpTextPosAlignment.Equals("1"))
                                        {
                                            drawFormat.Alignment = StringAlignment.Center;
                                        }
                                        else
                                        {
                                            drawFormat.Alignment = StringAlignment.Far;
                                        }
                                        // Far line alignment puts MyUpText on the bottom line of
                                        // the same rectangle. It is drawn with MyFont and the
                                        // MyForeColor brush, not with UpFont.
                                        drawFormat.LineAlignment = StringAlignment.Far;
                                        g.DrawString(this.MyUpText, this.MyFont, brush, rectTxt, drawFormat);
                                    }
                                    else if (_myUpTextMenu) //自定义文本
                                    {
                                        // The line break splits the joined string, and both lines
                                        // are centred in one box with one font and colour.
                                        g.DrawString(this.MyText + "\r\n" + _myUpText, this.MyFont, brush, rectTxt, drawFormat);
                                    }
                                    else
                                    {

                                        // Case "0": MyText is centred, then MyUpText is set to
                                        // bottom-left.
                                        if (_myUpTextPosAlignment.Equals("0"))
                                        {
                                            g.DrawString(this.MyText, this.MyFont, brush, rectTxt, drawFormat);
                                            drawFormat.Alignment = StringAlignment.Near;
                                            drawFormat.LineAlignment = StringAlignment.Far;
                                        }
                                        else if (_myUpTextPosAlignment.Equals("1"))
                                        {
                                            drawFormat.Alignment = StringAlignment.Center;
                                            drawFormat.LineAlignment = StringAlignment.Near;
                                            g.DrawString(this.MyText, this.MyFont, brush, rectTxt, drawFormat); //上2
                                            drawFormat.Alignment = StringAlignment.Center;
                                            drawFormat.LineAlignment = StringAlignment.Center;
                                            rectTxt = new Rectangle(0, 20, rectTxt.Width, rectTxt.Height);

                                        }
                                        else
                                        {
                                            // Any other code: MyText is centred, then MyUpText is
                                            // set to bottom-right.
                                            g.DrawString(this.MyText, this.MyFont, brush, rectTxt, drawFormat);
                                            drawFormat.Alignment = StringAlignment.Far;
                                            drawFormat.LineAlignment = StringAlignment.Far;
                                        }

                                        // All three cases draw MyUpText with UpFont, so its size
                                        // follows the screen unless IsOpenUpFont is true.
                                        using (System.Drawing.Brush brushup = new SolidBrush(MyUpForeColor))
                                        {
                                            g.DrawString(_myUpText, UpFont, brushup, rectTxt, drawFormat);
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }

            // Drawn last so the outline sits over the background, image and text.
            if (IsBorderShow)
            {
                // The border and split line are drawn around the whole control, also on a partial repaint.
                Draw(this.ClientRectangle, e.Graphics, Radius);
            }
            if (IsBorderSplit)
            {
                DrawSpilt(this.ClientRectangle, e.Graphics, Radius);
            }
        }

        /// <summary>
        /// Paints StrValue in blue at the bottom-right corner when IsShowStr is true and the text
        /// is non-empty.
        /// </summary>
        private void DrawSelected(Graphics g)
        {
            Size szBounds = System.Windows.Forms.SystemInformation.WorkingArea.Size;

            Font drawFont = new Font("微软雅黑", 9.75F, FontStyle.Bold);
            Font upStringFont;
            if (szBounds.Width < 1280)
            {
                upStringFont = new Font("微软雅黑", 7.75F, FontStyle.Bold);
            }

            if (IsShowStr && !string.IsNullOrEmpty(StrValue))
            {
                Size size = TextRenderer.MeasureText(
                           StrValue, new Font("微软雅黑", 9.75F, FontStyle.Regular));
                Size SizeInput = this.Size;
                // The box is anchored to the bottom-right corner at the measured size. For
                // example, a 100x60 control and a 40x21 measurement give (60,39,40,21).
                Rectangle selectRectangle = new Rectangle(SizeInput.Width - size.Width,
                    this.Size.Height - size.Height, size.Width, size.Height);
                using (SolidBrush selectBrush = new SolidBrush(Color.Red))
                {
                    TextRenderer.DrawText(g, StrValue, new Font("微软雅黑", 9.75F),
                   selectRectangle, Color.Blue, TextFormatFlags.HorizontalCenter |
                   TextFormatFlags.PreserveGraphicsClipping |
                   TextFormatFlags.LeftAndRightPadding
                   | TextFormatFlags.VerticalCenter);
                }
            }
        }
        /// <summary>
        /// Without an image, only the text box is set and imageRect stays empty. With an image and
        /// ImagePart false, the image fills the control. Otherwise ImageRelation places both boxes.
        /// </summary>
        private void CalculateRect(out Rectangle imageRect, out Rectangle textRect)
        {
            imageRect = Rectangle.Empty;
            textRect = Rectangle.Empty;

            int spacing = ImageTextSpacing;
            //没有图片
            if (Image == null)
            {
                //简单按钮
                if (!string.IsNullOrEmpty(MyText) && !string.IsNullOrEmpty(_myUpText) && !_myUpTextPos)
                {
                    // Both texts present and MyUpTextPos false: the box starts at Y 15 and is one
                    // pixel shorter than the remaining height, which leaves room above for the
                    // upper text.
                    textRect = new Rectangle(2, 15, this.Width - 4, this.Height - 16);
                }
                else
                {
                    textRect = new Rectangle(2, 0, this.Width, this.Height);
                }

                return;
            }
            //有图片
            else//如果不同时存在图片和字符串则图片充满整个按钮
            {
                if (_imagePart == false)
                {
                    // A full-size image covers the text area; the text gets a box only when
                    // CoExist is true.
                    imageRect = new Rectangle(0, 0, this.Width, this.Height);
                    if (_coExist)
                        textRect = new Rectangle(2, 0, this.Width - 4, this.Height - 16);
                    return;
                }
            }
            //如果同时存在图片和文本
            textRect = new Rectangle(2, 0, this.Width - 4, this.Height);

            // Every case builds both rectangles from Width, Height, ImageWidth and, in two cases,
            // the measured MyText.
            switch (ImageRelation)
            {
                //重叠，图片与文本都居中
                case TextImageRelation.Overlay:
                    // The image sits 2 pixels from the left and is centred vertically, while the
                    // text keeps the full box, so the two overlap.
                    imageRect = new Rectangle(2, (this.Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                    textRect = new Rectangle(2, 0, this.Width - 4, this.Height);
                    break;
                //文本在下
                case TextImageRelation.ImageAboveText:
                    // The image is centred horizontally; the text box is as tall as the measured
                    // text plus 20, one pixel narrower than the control.
                    imageRect = new Rectangle((this.Width - ImageWidth) / 2, 5, ImageWidth, ImageWidth);
                    textRect = new Rectangle(0, imageRect.Bottom + 5, this.Width, this.Height - imageRect.Bottom - 2);
                    textRect = new Rectangle(new Point(0, imageRect.Bottom + 5),
                         new Size(this.Width - 1, TextRenderer.MeasureText(MyText, MyFont).Height + 20));
                    int y = (this.Height - imageRect.Height - textRect.Height) / 2;
                    // The pair is centred vertically but the image never starts above Y 10. For
                    // example, H 80, ImageWidth 18 and text height 21 give a 41-high text box and
                    // Y = (80-18-41)/2 = 10.
                    imageRect.Y = y < 10 ? 10 : y;
                    if (spacing == 0)
                    {
                        spacing = (this.Height - imageRect.Height - textRect.Height) / 4;
                    }
                    spacing = 0;
                    // The text starts 8 pixels above the image bottom; in the example, 10+18-8 =
                    // 20.
                    textRect.Y = imageRect.Y + imageRect.Height - 8 + spacing;
                    break;

                //文本在右
                case TextImageRelation.ImageBeforeText:
                    //图片与文本在整个区在垂直和水平方向都居中
                    imageRect = new Rectangle(15, (this.Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                    textRect = new Rectangle(imageRect.Right, 0, this.Width - imageRect.Right - 4, this.Height);

                    // The text box width is the measured width plus 30, and the image X centres
                    // image plus text. For example, W 120, ImageWidth 18 and a 40 measurement give
                    // a text width of 70 and image X (120-18-70)/2 = 16.
                    textRect = new Rectangle(new Point(imageRect.Right, 0),
                        new Size(TextRenderer.MeasureText(MyText, MyFont).Width + 30, this.Height - 1));
                    imageRect.X = (this.Width - imageRect.Width - textRect.Width) / 2;
                    if (spacing == 0)
                    {
                        // With ImageTextSpacing 0, the gap is a quarter of the free width:
                        // (120-18-70)/4 = 8, so the text starts at 16+18+8 = 42.
                        spacing = (this.Width - imageRect.Width - textRect.Width) / 4;
                    }
                    textRect.X = imageRect.X + imageRect.Width + spacing;
                    break;
                case TextImageRelation.TextAboveImage:
                    // The image sits 2 pixels above the bottom and the text fills the space above
                    // it. For H 60 and ImageWidth 18, the image Y is 40 and the text box is
                    // (0,2,W,18).
                    imageRect = new Rectangle((this.Width - ImageWidth) / 2,
                        this.Height - ImageWidth - 2, ImageWidth, ImageWidth);
                    textRect = new Rectangle(0, 2, this.Width, this.Height - imageRect.Y - 2);
                    break;
                //文本在左
                case TextImageRelation.TextBeforeImage:
                    // The image sits 2 pixels from the right edge and the text takes everything
                    // left of it.
                    imageRect = new Rectangle(this.Width - ImageWidth - 2,
                        (this.Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                    textRect = new Rectangle(2, 0, imageRect.X - 2, this.Height);
                    break;
            }
            // Reached only through the ImagePart layouts; the early returns above are not
            // mirrored. Each box is reflected with X = Width - Right, so W 100 and an image at X
            // 16 and width 18 give X 66.
            if (this.RightToLeft == RightToLeft.Yes)
            {
                imageRect.X = this.Width - imageRect.Right;
                textRect.X = this.Width - textRect.Right;
            }
        }

        /// <summary>
        /// Fills and outlines the background according to DisplayStyle. rect is a struct copy, so
        /// the shrinking and inflating here do not affect the caller.
        /// </summary>
        internal void RenderBackgroundInternal(Graphics g, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor,
            RoundStyle style, int roundWidth, float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            basePosition = 1F;

            // Shrinking by one pixel keeps the right and bottom lines of a 1-pixel pen inside the
            // client area.
            if (drawBorder)
            {
                rect.Width -= 1;
                rect.Height -= 1;
            }
            // The Item style fills a gradient from BeginColor to the state colour and always
            // outlines with borderColor.
            if (_displayStyle == DisplayStyle.Item)
            {
                using (LinearGradientBrush a1 = new LinearGradientBrush(rect, _beginColor, baseColor, mode))
                {
                    using (GraphicsPath path1 = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(a1, path1);
                    }

                    using (GraphicsPath path1 = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        using (Pen p1 = new Pen(borderColor))
                        {
                            g.DrawPath(p1, path1);
                        }
                    }
                }
            }
            else if (_displayStyle == DisplayStyle.Func)
            {
                // The Func style uses the same gradient fill, but its outer border uses the
                // _borderColor field instead of the borderColor argument.
                using (LinearGradientBrush a1 = new LinearGradientBrush(rect, _beginColor, baseColor, mode))
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(a1, path);
                    }

                    if (drawBorder)
                    {
                        using (GraphicsPath path1 = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen p1 = new Pen(_borderColor))
                            {
                                g.DrawPath(p1, path1);
                            }
                        }
                        // Moves one pixel inward so the inner border sits just inside the outer
                        // one.
                        rect.Inflate(-1, -1);

                        using (GraphicsPath path2 = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen p2 = new Pen(innerBorderColor))
                            {
                                g.DrawPath(p2, path2);
                            }
                        }
                    }
                }
            }
            else
            {
                // The default style uses the BaseColor property as both gradient ends, which is a
                // flat fill.
                using (LinearGradientBrush b = new LinearGradientBrush(rect, BaseColor, BaseColor, mode))
                {
                    // Rounded path when a RoundStyle is set; otherwise the else branch uses plain
                    // rectangles with the same glass and border steps.
                    if (style != RoundStyle.None)
                    {
                        using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            g.FillPath(b, path);
                        }

                        int a = baseColor.A;

                        // Runs only when IsGrass is true; the glass rectangle is placed along the
                        // gradient direction from basePosition.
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
                            DrawGlass(g, glassRect, 170, 0);
                        }

                        if (drawBorder)
                        {
                            using (GraphicsPath borderPath = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                            {
                                using (Pen borderPen = new Pen(borderColor))
                                {
                                    g.DrawPath(borderPen, borderPath);
                                }
                            }


                            // The inner border is drawn one pixel inside the outer one, in the
                            // semi-transparent white passed from OnPaint.
                            rect.Inflate(-1, -1);

                            using (GraphicsPath innerBorderPath = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                            {
                                using (Pen innerBorderPen = new Pen(innerBorderColor))
                                {
                                    g.DrawPath(innerBorderPen, innerBorderPath);
                                }
                            }
                        }
                    }
                    else
                    {
                        g.FillRectangle(b, rect);
                        int a = baseColor.A;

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

                            // The rectangular variant uses a stronger centre alpha (200) than the
                            // rounded one (170).
                            DrawGlass(g, glassRect, 200, 0);
                        }

                        if (drawBorder)
                        {
                            using (Pen borderPen = new Pen(borderColor))
                            {
                                g.DrawRectangle(borderPen, rect);
                            }
                            rect.Inflate(-1, -1);

                            using (Pen innerBorderPen = new Pen(innerBorderColor))
                            {
                                g.DrawRectangle(innerBorderPen, rect);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// White glass, fading from alphaCenter at the middle to alphaSurround at the edge.
        /// </summary>
        private void DrawGlass(Graphics g, RectangleF glassRect, int alphaCenter, int alphaSurround)
        {
            DrawGlass(g, glassRect, Color.White, alphaCenter, alphaSurround);
        }

        /// <summary>
        /// Fills an ellipse inscribed in glassRect with a radial gradient around its centre point.
        /// </summary>
        private void DrawGlass(Graphics g, RectangleF glassRect, Color glassColor, int alphaCenter, int alphaSurround)
        { 
            using (GraphicsPath glassPath = new GraphicsPath()) 
            { 
                glassPath.AddEllipse(glassRect);
                using (PathGradientBrush glassBrush = new PathGradientBrush(glassPath))
                {

                    glassBrush.CenterColor = Color.FromArgb(alphaCenter, glassColor);
                    // One surround colour applies to the whole ellipse edge.
                    glassBrush.SurroundColors = new Color[] { Color.FromArgb(alphaSurround, glassColor) }; 
                    glassBrush.CenterPoint = new PointF(glassRect.X + glassRect.Width / 2, glassRect.Y + glassRect.Height / 2);
                    g.FillPath(glassBrush, glassPath); 
                } 
            } 
        }

        /// <summary>
        /// Adds a signed offset to each ARGB channel and clamps the result to 0..255. For example,
        /// B 215 with -93 gives 122, and 215 with -300 would give 0.
        /// </summary>
        private Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            int A = colorBase.A;
            int R = colorBase.R;
            int G = colorBase.G;
            int B = colorBase.B;

            // The sum is checked against 255 first, and only otherwise floored at 0 with Math.Max.
            if (a + A > 255)
            {
                a = 255;
            }
            else
            {
                a = Math.Max((a + A), 0);

            }

            if (r + R > 255)
            {
                r = 255;
            }
            else
            {
                r = Math.Max((r + R), 0);
            }

            if (g + G > 255)
            {
                g = 255;
            }
            else
            {
                g = Math.Max((g + G), 0);
            }

            if (b + B > 255)
            {
                b = 255;
            }
            else
            {
                b = Math.Max((b + B), 0);
            }

            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Maps a ContentAlignment to TextRenderer flags, always including SingleLine and
        /// WordBreak.
        /// </summary>
        internal static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;
            if (rightToleft)
            {
                // Right-to-left adds Right alignment and right-to-left reading before the position
                // flags are combined.
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            // TopLeft and any unlisted value return with no position flags, since left and top are
            // the zero defaults of TextFormatFlags.
            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    return flags;

                case ContentAlignment.BottomLeft:
                    flags |= TextFormatFlags.Bottom;
                    return flags;

                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Bottom | TextFormatFlags.Right;
                    return flags;

                case ContentAlignment.MiddleCenter:
                    flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    return flags;

                case ContentAlignment.MiddleLeft:
                    flags |= TextFormatFlags.VerticalCenter;
                    return flags;

                case ContentAlignment.MiddleRight:
                    flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    return flags;

                case ContentAlignment.TopCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    return flags;

                case ContentAlignment.TopRight:
                    flags |= TextFormatFlags.Right;
                    return flags;
            }
            return flags;
        }

        /// <summary>
        /// Container released by Dispose; it stays null unless InitializeComponent is called.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the container only on an explicit dispose; the base class then releases the
        /// control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
    }
}
