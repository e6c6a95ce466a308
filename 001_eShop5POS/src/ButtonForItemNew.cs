/*
 * Draws a custom button on a PictureBox for item and function keys. The button has a rounded or
 * square background, an optional image, and one of several text layouts. Property setters store
 * values and most call Invalidate. The mouse overrides move ControlState between Normal, Hover and
 * Pressed, and OnPaint reads that state. OnPaint gets the image and text rectangles from
 * CalculateRect, fills the background through RenderBackgroundInternal, then draws arrow
 * triangles, a single text line, or a split layout with upper, main, lower and bottom texts. The
 * layout depends on IsItem, IsCls, ShowButtomText, DisplayStyle, RetailGlobal settings and the
 * primary screen size.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eShop5POS
{
    /// <summary>
    /// A self-painting button; every visual comes from OnPaint and its helpers, not from the
    /// PictureBox image layout.
    /// </summary>
    public class ButtonForItemNew : PictureBox
    {
        /// <summary>
        /// The parameterless constructor leaves BackColor unchanged and uses a dark gray main text
        /// color; the RGB overload sets BackColor to Transparent.
        /// </summary>
        public ButtonForItemNew()
        {
            MyDownForeColor = System.Drawing.Color.Red;

            // Sets the control's Font, but OnPaint draws its texts with the private font fields;
            // in the Func display style, painting can overwrite Font with a bold 10-point face.
            Font = new Font("宋体", 12, System.Drawing.FontStyle.Bold);
            MyForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes OnPaint do all
            // drawing into a buffer, ResizeRedraw repaints on every size change, and
            // SupportsTransparentBackColor allows a Transparent BackColor.
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
              System.Windows.Forms.ControlStyles.ResizeRedraw |
              System.Windows.Forms.ControlStyles.SupportsTransparentBackColor
              | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint
              | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer,
              true);
        }

        /// <summary>
        /// Builds the main text color from the three components; Color.FromArgb throws
        /// ArgumentException if any of them is outside 0 to 255.
        /// </summary>
        public ButtonForItemNew(int red, int green, int blue)
        {
            MyDownForeColor = System.Drawing.Color.Red;
            BackColor = System.Drawing.Color.Transparent;
            Font = new Font("宋体", 12, System.Drawing.FontStyle.Bold);
            MyForeColor = System.Drawing.Color.FromArgb(red, green, blue);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
              System.Windows.Forms.ControlStyles.ResizeRedraw |
              System.Windows.Forms.ControlStyles.SupportsTransparentBackColor
              | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint
              | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer,
              true);
        }
        /// <summary>
        /// The current mouse state; it is written only through the ControlState property so that
        /// every change triggers a repaint.
        /// </summary>
        private ControlState _controlState;
        /// <summary>
        /// 背景色
        /// </summary>
        [DefaultValue(typeof(Color), "35, 165, 235")]
        public Color BaseColor
        {
            // OnPaint fills with this value in every state except Pressed, where GetColor darkens
            // it first.
            get { return _baseColor; }
            // Always invalidates, even when the color is unchanged.
            set { _baseColor = value; Invalidate(); }
        }
        [DefaultValue(typeof(Color), "")]
        public Color OldBackColor
        {
            get { return _oldBackColor; }
            set { _oldBackColor = value; }
        }
        
        [DefaultValue(typeof(Color), "")]
        public Color ClickColor
        {
            get { return _clickColor; }
            set { _clickColor = value; }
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
                // The check runs before clamping, so setting 5 when the width is already 12 still
                // stores 12 and repaints.
                if (value != _imageWidth)
                {
                    // Values below 12 are raised to 12, so 5 becomes 12; CalculateRect uses this
                    // as both the width and the height of the square image area.
                    _imageWidth = value < 12 ? 12 : value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 圆角处理类型
        /// </summary>
        [DefaultValue(typeof(RoundStyle), "1")]
        public RoundStyle RoundStyle
        {
            get { return _roundStyle; }
            set
            {
                // Repaints only on a real change; the style is handed to
                // GraphicsPathHelperForItem.CreatePath to shape the background.
                if (_roundStyle != value)
                {
                    _roundStyle = value;
                    Invalidate();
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
                    // Values below 4 are raised to 4, so 2 becomes 4; OnPaint passes this as the
                    // corner size of the background path.
                    _radius = value < 4 ? 4 : value;
                    Invalidate();
                }
            }
        }

        [DefaultValue("")]
        public string MyText
        {
            get { return _myText; }
            set 
            {

                // The comparison uses the untruncated value, so assigning the same long string
                // again truncates it again and repaints. Because the field starts empty, assigning
                // null reaches value.Length and throws NullReferenceException.
                if (_myText != value)
                {
                    // Texts longer than 15 characters keep their first 11 characters plus "...". A
                    // 20-character name therefore becomes 14 characters. The arrow tokens OnPaint
                    // checks for are short enough to pass unchanged.
                    if (value.Length > 15 )
                    {
                        value = value.Substring(0, 11) + "...";
                    }

                    _myText = value;
                    Invalidate();

                
                }
            }
        }
        [DefaultValue(typeof(Font), "")]
        public Font MyFont
        {
            // OnPaint draws the main text with this font. In the item layout, when
            // RetailGlobal.ItemDefault is false, OnPaint replaces it with a new font at
            // RetailGlobal.ItemFontSize, so a value set here lasts only until the next paint.
            get { return myFont; }
            // No Invalidate here, so a new font shows only after some other repaint.
            set { myFont = value; }
        }
        [DefaultValue(typeof(Color), "20,20,20")]
        public Color MyForeColor
        {
            // Color of the main text in every layout; the constructors set it.
            get ;
           set;
        }
        /// <summary>
        /// 上方文字
        /// </summary>
        [DefaultValue("")]
        public string MyUpText
        {
            get { return _myUpText; }
            set
            {
                // A non-empty value switches OnPaint from the single-line layout to the split
                // layout.
                if (_myUpText != value)
                {
                    // Unlike MyText, this keeps all 15 leading characters before "...": a
                    // 20-character value becomes 18 characters.
                    if (value.Length > 15)
                    {
                        value = value.Substring(0, 15) + "...";
                    }
                    _myUpText = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 下方文字
        /// </summary>
        [DefaultValue("")]
        public string MyDownText
        {
            get { return _myDownText; }
            // Not truncated; drawn right-aligned near the bottom in MyDownForeColor in both split
            // layouts.
            set { if (_myDownText != value) { _myDownText = value; Invalidate(); } }
        }
       [DefaultValue(typeof(Color), "255,0,0")]
        public Color MyDownForeColor
        {
            // Color of the lower text; both constructors set it to red.
            get;
            set;
        }
        public Font MyDownFont
        {
            get { return _downFont; }
            // OnPaint rebuilds _downFont on every paint when RetailGlobal.ItemDefault is false,
            // and sets it to bold 10 in the Func style, so a font set here can be replaced.
            set { if (_downFont != value) { _downFont = value; Invalidate(); } }
        }
        
        /// <summary>
        /// 右边文字
        /// </summary>
        [DefaultValue("")]
        public string MyBottomText
        {
            get { return _myBottomText; }
            // Drawn in dark red at the bottom right, only in the item layout and only when not
            // empty.
            set { if (_myBottomText != value) { _myBottomText = value; Invalidate(); } }
        }


        /// <summary>
        /// 商品名称右边的图片资料
        /// </summary>
        public Image MyBottomImage
        {
            get { return _myBottomImage; }
            // Drawn just left of MyBottomText, and only when that text is not empty.
            set { _myBottomImage = value; Invalidate(); }
        }


        /// <summary>
        /// 是否显示底部文字
        /// </summary>
        [DefaultValue("false")]
        public bool ShowButtomText
        {
            get { return _showButtomText; }
            // In the split layouts this lifts the lower text into a 20-pixel band ending 20 pixels
            // above the bottom; in the item layout it also shortens the main text area by 20
            // pixels.
            set { if (_showButtomText != value) { _showButtomText = value; Invalidate(); } }
        }
        /// <summary>
        /// 按钮背景
        /// </summary>
        [DefaultValue("false")]
        public bool IsGrass
        {
            get { return _isGrass; }
            // Passed to RenderBackgroundInternal as drawGlass, which uses it only on the non-item
            // background path.
            set { _isGrass = value; Invalidate();}
        }

        /// <summary>
        /// 判断按钮位置
        /// </summary>
        [DefaultValue("false")]
        public bool IsItem
        {
            get { return _isItem; }
            // Chooses the solid BaseColor background and the item text layout; when false, the
            // non-item background and layout are used.
            set { _isItem = value; Invalidate(); }
        }

        /// <summary>
        /// 判断按钮位置
        /// </summary>
        [DefaultValue("false")]
        public bool IsCls
        {
            get { return _isCls; }
            // Used only in the non-item split layout, where it selects centred DrawString output
            // sized by screen height instead of top-left TextRenderer output.
            set { _isCls = value; Invalidate(); }
        }

        [DefaultValue(typeof(DisplayStyle), "0")]
        public DisplayStyle DisplayStyle
        {
            get { return _displayStyle; }
            // The Func value makes OnPaint replace the upper, lower and control fonts with a bold
            // 10-point face.
            set { _displayStyle = value; Invalidate(); }
        }

        /// <summary>
        /// 点击按钮后的动作
        /// </summary>
        public MakeMethod MakeMethod { get; set; }

        /// <summary>
        /// Internal so only code in this assembly can force a visual state.
        /// </summary>
        internal ControlState ControlState
        {
            get { return _controlState; }
            set
            {
                // Invalidates only on a real change, so repeated enter or move events do not cause
                // extra repaints.
                if (_controlState != value)
                {
                    _controlState = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Default fill, light gray; the DefaultValue attribute on BaseColor affects only the
        /// designer and does not set this.
        /// </summary>
        Color _baseColor = Color.FromArgb(238,238,238);//背景
        /// <summary>
        /// The upper text color has no public setter; only this initializer sets it.
        /// </summary>
        Color _upFontColor = Color.FromArgb(20, 20, 20);//上方文字
        Color _clickColor = Color.FromArgb(20, 20, 20);//点击颜色

        /// <summary>
        /// Backing fields that start at the same values the ImageWidth, RoundStyle and Radius
        /// setters allow.
        /// </summary>
        int _imageWidth = 18;
        RoundStyle _roundStyle = RoundStyle.All;
        int _radius = 8;



        /// <summary>
        /// The text fields start empty rather than null, so OnPaint's empty-string checks hold
        /// before any text is assigned.
        /// </summary>
        string _myText = string.Empty;
        string _myUpText = string.Empty;
        string _myDownText = string.Empty;
        string _myBottomText = string.Empty;
        /// <summary>
        /// Fonts for the upper, lower and bottom texts and for the main text; OnPaint may replace
        /// _upFont, _downFont and myFont while it draws.
        /// </summary>
        Font _upFont = new Font("宋体", 10, FontStyle.Regular);
        Font _downFont = new Font("宋体", 12, FontStyle.Regular);
        Font _bottomFont = new Font("宋体", 10, FontStyle.Regular);
        private Font myFont = new Font("宋体", 9, FontStyle.Regular);
        

        /// <summary>
        /// 鼠标停留的时候
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Hover is set after the base handler runs, so MouseEnter subscribers see the old
            // state.
            ControlState = ControlState.Hover;
        }

        /// <summary>
        /// 鼠标离开的时候
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
           
            // Leaving also clears a Pressed state if the button is still held down.
            ControlState = ControlState.Normal;
        }
        /// <summary>
        /// 按下的时候
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a left-button single press counts; the second press of a double click has
            // Clicks equal to 2, so it does not set Pressed.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                ControlState = ControlState.Pressed;
            }
        }

        /// <summary>
        /// 抬起的时候
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                // Returns to Normal rather than Hover, even if the pointer is still over the
                // button.
                ControlState = ControlState.Normal;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Both base paint steps run before the custom drawing, so everything drawn below lies
            // on top of their output.
            base.OnPaint(e);
            base.OnPaintBackground(e);

            Graphics g = e.Graphics;

            Rectangle imageRect, textRect;
            float _baseDownFontSize;

            // imageRect stays empty when there is no image, and textRect then spans the client
            // area less 2 pixels on each side.
            CalculateRect(out imageRect, out textRect);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Color baseColor, color;
           
            // Passed into the innerBorderColor slot; drawBorder is false in the call below, so no
            // border uses it.
            Color borderColor = Color.FromArgb(200, 255, 255, 255);
            
             // When ItemDefault is false, the font size is read again on every paint.
             // Gfunc.GetLocalSysParam receives the current _downFont size as its third argument.
             // SIString.TryDec converts the result, and _downFont is rebuilt at that size.
             if (!RetailGlobal.ItemDefault)
            {
                _baseDownFontSize = (float)SIString.TryDec(Gfunc.GetLocalSysParam("pos","pos_ri_fontsize",_downFont.Size.ToString(), RetailGlobal.InitFile));
                _downFont = new Font("宋体", _baseDownFontSize, System.Drawing.FontStyle.Regular);
            }
            // Only Pressed changes the color: GetColor subtracts 89, 85 and 82 from red, green and
            // blue and keeps alpha. For the default 238,238,238 this gives 149,153,156. Hover,
            // Normal and disabled all use the plain base color.
            if (Enabled)
            {
                switch (ControlState)
                {
                    case ControlState.Hover:
                            baseColor = _baseColor;
                            color = _baseColor;
                        break;
                    case ControlState.Pressed:
                            baseColor = GetColor(_baseColor, 0, -89, -85, -82);
                            color = _baseColor;
                        break;

                    default:
                            baseColor = _baseColor;
                            color = _baseColor;
                        
                        break;
                }

            }
            else
            {
                baseColor = _baseColor;
                color = _baseColor;
            }

            // A basePosition of 1.0 makes the white overlay cover the full height and gives the
            // glass ellipse zero height. drawBorder is false, so neither border color is drawn.
            RenderBackgroundInternal(g, this.ClientRectangle, baseColor, color, borderColor, RoundStyle, Radius, 1.0f, false, _isGrass, LinearGradientMode.Vertical);

            //绘制图片
            if (Image != null)
            {
                // The whole source image is scaled into the square imageRect.
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.DrawImage(Image, imageRect, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel);
            }
            // Without upper text the button shows either an arrow shape or a single text line.
            if (_myUpText == string.Empty)
            {
                #region 画出上下左右里面
                // Arrow tokens draw a triangle instead of text, centred on the control, and return
                // at once. For a 80x60 control, "<" has points (34,30), (46,22) and (46,38). Each
                // triangle is 12 pixels wide and 16 tall.
                if (MyText.Trim() == "<")
                {
                    Point p1 = new Point(this.Width / 2 - 6, this.Height / 2);
                    Point p2 = new Point(this.Width / 2 + 6, this.Height / 2 - 8);
                    Point p4 = new Point(this.Width / 2 + 6, this.Height / 2 + 8);

                    Point[] curvePoints = { p1, p2, p4 };
                    e.Graphics.FillPolygon(Brushes.Gray, curvePoints);
                    // The dark gray fill covers the gray fill on the same polygon, so dark gray is
                    // what shows.
                    e.Graphics.FillPolygon(new SolidBrush(Color.DarkGray), curvePoints);
                    return;
                }

                if (MyText.Trim() == ">")
                {
                    Point p1 = new Point(this.Width / 2 + 6, this.Height / 2);
                    Point p2 = new Point(this.Width / 2 - 6, this.Height / 2 - 8);
                    Point p4 = new Point(this.Width / 2 - 6, this.Height / 2 + 8);

                    Point[] curvePoints = { p1, p2, p4 };
                    e.Graphics.FillPolygon(Brushes.Gray, curvePoints);
                    e.Graphics.FillPolygon(new SolidBrush(Color.DarkGray), curvePoints);
                    return;
                }

                // The double tokens draw the same shapes as the single ones, filled white and with
                // no second fill.
                if (MyText.Trim() == "<<")
                {
                    Point p1 = new Point(this.Width / 2 - 6, this.Height / 2);
                    Point p2 = new Point(this.Width / 2 + 6, this.Height / 2 - 8);
                    Point p4 = new Point(this.Width / 2 + 6, this.Height / 2 + 8);

                    Point[] curvePoints = { p1, p2, p4 };
                    e.Graphics.FillPolygon(Brushes.White, curvePoints);
                    return;
                }

                if (MyText.Trim() == ">>")
                {
                    Point p1 = new Point(this.Width / 2 + 6, this.Height / 2);
                    Point p2 = new Point(this.Width / 2 - 6, this.Height / 2 - 8);
                    Point p4 = new Point(this.Width / 2 - 6, this.Height / 2 + 8);

                    Point[] curvePoints = { p1, p2, p4 };
                    e.Graphics.FillPolygon(Brushes.White, curvePoints);
                    return;

                }

                // The vertical tokens use triangles 16 pixels wide and 12 tall, with the apex 6
                // pixels above the centre for "∧∧" and 6 below for "∨∨".
                if (MyText.Trim() == "∧∧")
                {
                    Point p1 = new Point(this.Width / 2, this.Height / 2 - 6);
                    Point p2 = new Point(this.Width / 2 - 8, this.Height / 2 + 6);
                    Point p4 = new Point(this.Width / 2 + 8, this.Height / 2 + 6);

                    Point[] curvePoints = { p1, p2, p4 };
                    e.Graphics.FillPolygon(Brushes.White, curvePoints);
                    return;

                }
                if (MyText.Trim() == "∨∨")
                {
                    Point p1 = new Point(this.Width / 2, this.Height / 2 + 6);
                    Point p2 = new Point(this.Width / 2 - 8, this.Height / 2 - 6);
                    Point p4 = new Point(this.Width / 2 + 8, this.Height / 2 - 6);

                    Point[] curvePoints = { p1, p2, p4 };
                    e.Graphics.FillPolygon(Brushes.White, curvePoints);
                    return;

                }
                // The triple tokens choose a color from RetailGlobal settings; the first match
                // wins. DeepPink is used when TradeVersions is "2" with PosColorChoose "0", or
                // when PosColorChoose is "2". CornflowerBlue follows the same rule with "6". Any
                // other combination gives green.
                if (MyText.Trim() == "∧∧∧")
                {
                    Point p1 = new Point(this.Width / 2, this.Height / 2 - 6);
                    Point p2 = new Point(this.Width / 2 - 8, this.Height / 2 + 6);
                    Point p4 = new Point(this.Width / 2 + 8, this.Height / 2 + 6);

                    Point[] curvePoints = { p1, p2, p4 };
                    if ((RetailGlobal.TradeVersions == "2" && RetailGlobal.PosColorChoose == "0") || (RetailGlobal.PosColorChoose == "2")) e.Graphics.FillPolygon(Brushes.DeepPink, curvePoints);
                    else if ((RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0") || (RetailGlobal.PosColorChoose == "6")) e.Graphics.FillPolygon(Brushes.CornflowerBlue, curvePoints);
                    else e.Graphics.FillPolygon(Brushes.Green, curvePoints);
                    return;

                }
                if (MyText.Trim() == "∨∨∨")
                {
                    Point p1 = new Point(this.Width / 2, this.Height / 2 + 6);
                    Point p2 = new Point(this.Width / 2 - 8, this.Height / 2 - 6);
                    Point p4 = new Point(this.Width / 2 + 8, this.Height / 2 - 6);

                    Point[] curvePoints = { p1, p2, p4 };
                    if ((RetailGlobal.TradeVersions == "2" && RetailGlobal.PosColorChoose == "0") || (RetailGlobal.PosColorChoose == "2")) e.Graphics.FillPolygon(Brushes.DeepPink, curvePoints);
                    else if ((RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0") || (RetailGlobal.PosColorChoose == "6")) e.Graphics.FillPolygon(Brushes.CornflowerBlue, curvePoints);
                    else e.Graphics.FillPolygon(Brushes.Green, curvePoints);
                    return;
                }
                #endregion

                //label划分
                if (_displayStyle == DisplayStyle.Func)
                {
                    Rectangle screenRectangle = Screen.PrimaryScreen.WorkingArea;
                    if (screenRectangle.Height <= 768)
                    {
                        _upFont = _downFont = this.Font = new Font("宋体", 10, System.Drawing.FontStyle.Bold); 
                    }
                   
                }
                //绘制文本
                TextRenderer.DrawText(g, MyText, myFont, textRect, MyForeColor, GetTextFormatFlags(ContentAlignment.MiddleLeft, RightToLeft == RightToLeft.Yes));
                return;
            }
            else
            {
                //如果点菜配置为上下式
                Rectangle upRect = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height / 2 - 10);
                Rectangle downRect = new Rectangle(textRect.X, textRect.Bottom - (textRect.Height / 2 - 10) + 2, textRect.Width, textRect.Height / 2 - 10);

                // The item layout follows; the else branch handles function-style buttons.
                if (IsItem)
                {
                    // Whitespace-only upper text gives upRect zero height, so the main text below
                    // can start just 2 pixels from the top.
                    if (!string.IsNullOrEmpty(_myUpText.Trim()))
                    {
                        if (_showButtomText)
                        {
                            // Starts one pixel higher and is shorter when the bottom band is
                            // shown: for height 80 it is 25 pixels tall, against 28 without the
                            // band.
                            upRect = new Rectangle(textRect.X, textRect.Y - 1, textRect.Width, textRect.Height / 2 - 15);
                        }
                        else
                        {
                            upRect = new Rectangle(textRect.X, textRect.Y - 1, textRect.Width, textRect.Height / 2 - 12);
                        }
                        TextRenderer.DrawText(g, _myUpText, _upFont, upRect, _upFontColor, GetTextFormatFlags(ContentAlignment.MiddleLeft, RightToLeft == RightToLeft.Yes));
                    }
                    else
                    {
                        upRect = new Rectangle(textRect.X, textRect.Y, textRect.Width, 0);
                    }

                    //下方文字
                    if (_myDownText != "")
                    {
                        if (_showButtomText)
                        {
                            downRect = new Rectangle(textRect.X, textRect.Y + textRect.Height - 40, textRect.Width, 20);
                            TextRenderer.DrawText(g, _myDownText , _downFont, downRect, MyDownForeColor, GetTextFormatFlags(ContentAlignment.BottomRight, RightToLeft == RightToLeft.Yes));
                        }
                        else if (!RetailGlobal.ItemDefault)
                        {
                            downRect = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height - 10);
                            TextRenderer.DrawText(g, _myDownText, _downFont, downRect, MyDownForeColor, GetTextFormatFlags(ContentAlignment.BottomRight, RightToLeft == RightToLeft.Yes));

                        }
                        else
                        {
                            downRect = new Rectangle(textRect.X, textRect.Y + textRect.Height - 20, textRect.Width, 20);
                            TextRenderer.DrawText(g, _myDownText, _downFont, downRect, MyDownForeColor, GetTextFormatFlags(ContentAlignment.MiddleRight, RightToLeft == RightToLeft.Yes));

                        }
                    }

                    //下方的文字 和 图片
                    if (!string.Empty.Equals(_myBottomText))
                    {
                        // The bottom text shares the last 20 pixels with the third lower-text
                        // placement, right-aligned.
                        Rectangle downLeftRect = new Rectangle(textRect.X, textRect.Y + textRect.Height - 20, textRect.Width, 20);
                        TextRenderer.DrawText(g, _myBottomText, _bottomFont, downLeftRect, Color.DarkRed, GetTextFormatFlags(ContentAlignment.MiddleRight, RightToLeft == RightToLeft.Yes));
                        if (_myBottomImage != null)
                        {
                            SizeF size = g.MeasureString(_myBottomText, _bottomFont);
                            Image bkgImage = _myBottomImage;
                            // The image sits 2 pixels left of the measured text and is centred
                            // vertically in the band. For a band 100 wide, a text measuring 30.4
                            // (rounded up to 31) and a 16-pixel image, it starts 51 pixels from
                            // the band's left edge.
                            g.DrawImage(bkgImage, downLeftRect.X + (downLeftRect.Width - (int)Math.Ceiling(size.Width) - bkgImage.Width - 2), downLeftRect.Top + (downLeftRect.Height - bkgImage.Height) / 2);
                        }
                    }

                    //绘制文本
                    StringFormat sf = new StringFormat();
                    Brush brush = new SolidBrush(MyForeColor);
                    sf.Alignment = StringAlignment.Center; //设置居中 
                    sf.LineAlignment = StringAlignment.Center;


                    Rectangle screenRectangle = Screen.PrimaryScreen.WorkingArea;
                    // On a working area at most 600 pixels tall, the main text box starts (Y +
                    // Height) / 2 - 14 and is Height / 2 + 20 tall, top-aligned. For Y 0 and
                    // height 80 this gives Y 26 and height 60. With ItemDefault false, the font
                    // first becomes the configured item size.
                    if (screenRectangle.Height <= 600)
                    {
                        if (!RetailGlobal.ItemDefault)
                        {

                            myFont = new Font("微软雅黑", RetailGlobal.ItemFontSize, System.Drawing.FontStyle.Regular);
                        }
                        textRect = new Rectangle(textRect.X - 1, (textRect.Y + textRect.Height) / 2 - 14, textRect.Width + 4, textRect.Height / 2 + 20);
                        sf.LineAlignment = StringAlignment.Near;
                        g.DrawString(MyText, myFont, brush, textRect, sf);

                    }
                    else
                    {
                        // The at-most-768 branch and the taller-screen branch run the same steps.
                        // With ItemDefault false, textRect first moves down by upRect.Height + 2,
                        // keeping its height. With ShowButtomText it then moves down by that
                        // amount again and loses that plus 20 from its height. Otherwise Y is set
                        // to upRect.Height + 2 and the height shrinks by the same amount.
                        if (screenRectangle.Height <= 768)
                        {
                            if (!RetailGlobal.ItemDefault)
                            {
                                textRect = new Rectangle(textRect.X, textRect.Y + upRect.Height + 2, textRect.Width, textRect.Height - upRect.Height);

                                myFont = new Font("微软雅黑", RetailGlobal.ItemFontSize, System.Drawing.FontStyle.Regular);
                            }
                            
                            if (_showButtomText)
                            {
                                textRect = new Rectangle(textRect.X, textRect.Y + upRect.Height + 2, textRect.Width, textRect.Height - upRect.Height - 20);
                            }
                            else
                            {
                                // Example with ItemDefault true, height 80 and upRect 28 tall:
                                // posY is 30 and the main text fills Y 30 to 80.
                                int posY = upRect.Height + 2;
                                int posHeigth = textRect.Height - posY;
                                textRect = new Rectangle(textRect.X, posY, textRect.Width, posHeigth);

                            }
                            g.DrawString(MyText, myFont, brush, textRect, sf);

                        }
                        else
                        {
                            if (!RetailGlobal.ItemDefault)
                            {
                                textRect = new Rectangle(textRect.X, textRect.Y + upRect.Height + 2, textRect.Width, textRect.Height - upRect.Height);

                                myFont = new Font("微软雅黑", RetailGlobal.ItemFontSize, System.Drawing.FontStyle.Regular);
                            }
                             
                            if (_showButtomText)
                            {
                                textRect = new Rectangle(textRect.X, textRect.Y + upRect.Height + 2, textRect.Width, textRect.Height - upRect.Height - 20);
                            }
                            else
                            {
                                int posY = upRect.Height + 2;
                                int posHeigth = textRect.Height - posY;
                                textRect = new Rectangle(textRect.X, posY, textRect.Width, posHeigth);

                            }
                            g.DrawString(MyText, myFont, brush, textRect, sf);

                        }
                    }
                   
                }
                else
                {
                    //下方文字
                    if (_myDownText != "")
                    {
                        // The same three lower-text placements as the item layout, except that the
                        // last one reuses the default downRect from the top of the split layout.
                        if (_showButtomText)
                        {
                            downRect = new Rectangle(textRect.X, textRect.Y + textRect.Height - 40, textRect.Width, 20);
                            TextRenderer.DrawText(g, _myDownText, _downFont, downRect, MyDownForeColor, GetTextFormatFlags(ContentAlignment.BottomRight, RightToLeft == RightToLeft.Yes));
                        }
                        else if (!RetailGlobal.ItemDefault)
                        {
                            downRect = new Rectangle(textRect.X, textRect.Y , textRect.Width, textRect.Height- 10);
                            TextRenderer.DrawText(g, _myDownText, _downFont, downRect, MyDownForeColor, GetTextFormatFlags(ContentAlignment.BottomRight, RightToLeft == RightToLeft.Yes));
                            
                        }
                        else
                        {
                            TextRenderer.DrawText(g, _myDownText, _downFont, downRect, MyDownForeColor, GetTextFormatFlags(ContentAlignment.MiddleRight, RightToLeft == RightToLeft.Yes));
                            
                        }
                    }

                    //功能文字
                    if (_displayStyle == DisplayStyle.Func)
                    {
                        upRect = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height / 2);

                        _upFont = _downFont = this.Font = new Font("宋体", 10, System.Drawing.FontStyle.Bold);
                    }
                    // The upper text is always drawn here, even when IsCls is set.
                    TextRenderer.DrawText(g, _myUpText, _upFont, upRect, _upFontColor, GetTextFormatFlags(ContentAlignment.MiddleLeft, RightToLeft == RightToLeft.Yes));
                    //绘制文本
                    textRect = new Rectangle(textRect.X, ((textRect.Y + textRect.Height) / 2) - 2, textRect.Width, textRect.Height / 2);
                    StringFormat sf = new StringFormat();
                    Brush brush = new SolidBrush(MyForeColor);
                    sf.Alignment = StringAlignment.Center; //设置居中 
                    sf.LineAlignment = StringAlignment.Center;
                    
                    // Class buttons pick a box from the working-area height. From the Y 38, height
                    // 40 rectangle: at most 600 gives Y 29 and height 40 with myFont. At most 768
                    // gives Y 29 and height 32. Taller gives Y 39 and height 30, both with
                    // _upFont.
                    if (IsCls)
                    {
                        Rectangle screenRectangle = Screen.PrimaryScreen.WorkingArea;
                        if (screenRectangle.Height <= 600)
                        {
                           
                            textRect = new Rectangle(textRect.X - 1, (textRect.Y + textRect.Height) / 2 - 10, textRect.Width + 4, textRect.Height / 2 + 20);
                            sf.LineAlignment = StringAlignment.Center;
                            g.DrawString(MyText, myFont, brush, textRect, sf);

                        }
                        else
                        {
                            if (screenRectangle.Height <= 768)
                            {
                                
                                textRect = new Rectangle(textRect.X - 1, (textRect.Y + textRect.Height) / 2 - 10, textRect.Width + 4, textRect.Height / 2 + 12);
                                g.DrawString(MyText, _upFont, brush, textRect, sf);

                            }
                            else
                            {
                                textRect = new Rectangle(textRect.X, (textRect.Y + textRect.Height) / 2, textRect.Width , textRect.Height / 2 + 10);
                                g.DrawString(MyText, _upFont, brush, textRect, sf);

                            }
                        }

                    }
                    else
                    {

                        // Other buttons test the full screen width, not the working-area height.
                        // From the same rectangle the box starts at Y 39, 40 tall below 1024
                        // pixels and 20 tall otherwise, and the text is drawn top-left with
                        // myFont.
                        Rectangle screenRectangle = Screen.PrimaryScreen.Bounds;
                        if (screenRectangle.Width < 1024)
                        {
                            textRect = new Rectangle(textRect.X, (textRect.Y + textRect.Height) / 2, textRect.Width, textRect.Height / 2 + 20);
                        }
                        else
                        {
                            textRect = new Rectangle(textRect.X, (textRect.Y + textRect.Height) / 2, textRect.Width, textRect.Height / 2);
                        }

                        ContentAlignment vg = ContentAlignment.TopLeft;
                        TextRenderer.DrawText(g, MyText, myFont, textRect, MyForeColor, GetTextFormatFlags(vg, RightToLeft == RightToLeft.Yes));
                    }

                }
                



            }

        }

        /// <summary>
        /// 计算各部分矩形坐标
        /// </summary>
        /// <param name="imageRect">图片矩形坐标</param>
        /// <param name="textRect">文本矩形坐标</param>
        private void CalculateRect(out Rectangle imageRect, out Rectangle textRect)
        {
            // Both outputs start empty so that imageRect stays empty when there is no image.
            imageRect = Rectangle.Empty;
            textRect = Rectangle.Empty;

            if (Image == null)
            {
                // Without an image, the text takes the full client area less 2 pixels on each
                // side. With an image, the image sits at the left and the text fills the rest.
                textRect = new Rectangle(2, 0, Width - 4, Height);
                return;
            }

            // The image is a square ImageWidth pixels wide, 2 pixels from the left and centred
            // vertically. For height 60 and width 18 it spans Y 21 to 39, and the text starts at X
            // 22 with width Width - 24.
            imageRect = new Rectangle(2, (Height - ImageWidth) / 2, ImageWidth, ImageWidth);
            textRect = new Rectangle(imageRect.Right + 2, 0, Width - imageRect.Right - 4, Height);

            if (RightToLeft == RightToLeft.Yes)
            {
                // This mirrors the X positions for right-to-left layout.
                imageRect.X = Width - imageRect.Right;
                // For width 100 and an 18-pixel image, the image moves to X 80 and the text, which
                // ended at 98, moves to X 2.
                textRect.X = Width - textRect.Right;
            }
        }

        /// <summary>
        /// 渲染背景
        /// </summary>
        /// <param name="rect">待渲染区域</param>
        /// <param name="baseColor">背景色</param>
        /// <param name="borderColor">边框颜色</param>
        /// <param name="innerBorderColor">内边框颜色</param>
        /// <param name="style">圆角类型</param>
        /// <param name="roundWidth">圆角大小</param>
        /// <param name="basePosition">起始色与结束色的分界点</param>
        /// <param name="drawBorder">是否绘制边框</param>
        /// <param name="mode">渐变色模式</param>
        internal void RenderBackgroundInternal(Graphics g, Rectangle rect, Color baseColor, Color borderColor,
           Color innerBorderColor, RoundStyle style, int roundWidth, float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            

            // Shrinking by one pixel keeps the right and bottom border lines inside the area.
            if (drawBorder)
            {
                rect.Width -= 1;
                rect.Height -= 1;
            }

            // Item buttons fill with the BaseColor property, not the baseColor argument, so the
            // darker Pressed color does not appear on them. There is no overlay or glass on this
            // path.
            if (IsItem)
            {
                // Equal start and end colors make this gradient brush a solid fill.
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, BaseColor, BaseColor, mode))
                {
                    using (GraphicsPath path = GraphicsPathHelperForItem.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(brush, path);


                    }
                    if (drawBorder)
                    {
                        using (GraphicsPath path = GraphicsPathHelperForItem.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen p = new Pen(borderColor))
                            {
                                g.DrawPath(p, path);

                            }
                        }
                    }

                }
               
            }
            else
            {

                // All four blend stops use baseColor, so the fill is one uniform color whatever
                // the positions.
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode))
                {
                    Color[] baseColors = new Color[] {baseColor , baseColor , baseColor, baseColor};

                    ColorBlend cb = new ColorBlend();
                    cb.Positions = new float[] { 0, basePosition, basePosition + 0.05f, 1 };
                    cb.Colors = baseColors;
                    brush.InterpolationColors = cb;

                    // RoundStyle.None fills a plain rectangle; any other style fills a rounded
                    // path with the same overlay, glass and border steps.
                    if (style != RoundStyle.None)
                    {
                        using (GraphicsPath path = GraphicsPathHelperForItem.CreatePath(rect, roundWidth, style, false))
                        {
                            g.FillPath(brush, path);
                        }

                        // Bases with alpha above 80 get a white overlay at alpha 80 over the part
                        // before basePosition; at 1.0 it covers the whole area.
                        if (baseColor.A > 80)
                        {
                            Rectangle topRect = rect;
                            if (mode == LinearGradientMode.Vertical)
                                topRect.Height = (int)(topRect.Height * basePosition);
                            else
                                topRect.Width = (int)(rect.Width * basePosition);
                            using (GraphicsPath path = GraphicsPathHelperForItem.CreatePath(topRect, roundWidth, RoundStyle.Top, false))
                            {
                                using (SolidBrush sb = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                                {
                                    g.FillPath(sb, path);
                                }
                            }
                        }

                        // The glass ellipse starts at the split point and is twice the remaining
                        // size, so only its upper half falls in the button. For height 60 and
                        // basePosition 0.4 it starts at 24 and is 72 tall.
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

                        // Two borders: the outer one in borderColor, then a second path one pixel
                        // inside in innerBorderColor.
                        if (drawBorder)
                        {
                            using (GraphicsPath path = GraphicsPathHelperForItem.CreatePath(rect, roundWidth, style, false))
                            {
                                using (Pen p = new Pen(borderColor))
                                {
                                    g.DrawPath(p, path);

                                }
                            }

                            //画出第二个边框
                            rect.Inflate(-1, -1);
                            using (GraphicsPath path = GraphicsPathHelperForItem.CreatePath(rect, roundWidth, style, false))
                            {
                                using (Pen p = new Pen(innerBorderColor))
                                {
                                    g.DrawPath(p, path);

                                }
                            }



                        }

                    }
                    else
                    {
                        // The square path repeats the rounded steps with rectangles; its glass
                        // centre alpha is 200 against 170 for rounded corners.
                        g.FillRectangle(brush, rect);

                        if (baseColor.A > 80)
                        {
                            Rectangle topRect = rect;
                            if (mode == LinearGradientMode.Vertical)
                                topRect.Height = (int)(topRect.Height * basePosition);
                            else
                                topRect.Width = (int)(rect.Width * basePosition);
                            using (SolidBrush sb = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                            {
                                g.FillRectangle(sb, topRect);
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
                            using (Pen pen = new Pen(borderColor))
                            {
                                g.DrawRectangle(pen, rect);
                            }
                            rect.Inflate(-1, -1);
                            using (Pen pen = new Pen(innerBorderColor))
                            {
                                g.DrawRectangle(pen, rect);
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Shorthand that draws the glass in white.
        /// </summary>
        private void DrawGlass(Graphics g, RectangleF glassRect, int alphaCenter, int alphaSurround)
        {
            DrawGlass(g, glassRect, Color.White, alphaCenter, alphaSurround);
        }
        /// <summary>
        /// Fills an ellipse with a radial gradient that runs from alphaCenter at its middle to
        /// alphaSurround at its edge; with the values used here the glow fades from semi-opaque
        /// white to fully clear.
        /// </summary>
        private void DrawGlass(Graphics g, RectangleF glassRect, Color glassColor, int alphaCenter, int alphaSurround)
        {
            using (GraphicsPath glassPath = new GraphicsPath())
            {
                glassPath.AddEllipse(glassRect);
                using (PathGradientBrush brush = new PathGradientBrush(glassPath))
                {
                    brush.CenterColor = Color.FromArgb(alphaCenter, glassColor);
                    brush.SurroundColors = new Color[] { Color.FromArgb(alphaSurround, glassColor) };
                    brush.CenterPoint = new PointF(glassRect.X + glassRect.Width / 2, glassRect.Y + glassRect.Height / 2);
                    g.FillPath(brush, glassPath);
                }
            }
        }

        /// <summary>
        /// 色彩调整
        /// </summary>
        /// <param name="colorBase">原色彩</param>
        /// <param name="a">ARGB中A变化</param>
        /// <param name="r">ARGB中R变化</param>
        /// <param name="g">ARGB中G变化</param>
        /// <param name="b">ARGB中B变化</param>
        private Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            // Adds each offset to the matching channel and clamps the sum to 0..255, reusing the
            // offset parameters to hold the results. For example R 40 with offset -89 gives 0, and
            // 200 with offset 100 gives 255.
            int A = colorBase.A;
            int R = colorBase.R;
            int G = colorBase.G;
            int B = colorBase.B;

            if (a + A > 255)
            {
                a = 255;
            }
            else
            {
                a = Math.Max(a + A, 0);
            }

            if (r + R > 255)
            {
                r = 255;
            }
            else
            {
                r = Math.Max(r + R, 0);
            }

            if (g + G > 255)
            {
                g = 255;
            }
            else
            {
                g = Math.Max(g + G, 0);
            }

            if (b + B > 255)
            {
                b = 255;
            }
            else
            {
                b = Math.Max(b + B, 0);
            }
            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Maps a ContentAlignment to TextRenderer flags. Every result includes SingleLine and
        /// WordBreak. Right-to-left adds Right and RightToLeft, so left-aligned cases draw from the
        /// right. Top and Left are the zero-valued defaults, so TopLeft and any unlisted value
        /// return only the base flags.
        /// </summary>
        internal static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            TextFormatFlags flags0 = (TextFormatFlags.SingleLine | TextFormatFlags.WordBreak);
            if (rightToleft)
            {
                flags0 = (flags0 | (TextFormatFlags.Right | TextFormatFlags.RightToLeft));
            }
            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                    {
                        return flags0 | (TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
                    }
                case ContentAlignment.BottomLeft:
                    {
                        return flags0 | TextFormatFlags.Bottom;
                    }
                case ContentAlignment.BottomRight:
                    {
                        return flags0 | (TextFormatFlags.Bottom | TextFormatFlags.Right);
                    }
                case ContentAlignment.MiddleCenter:
                    {
                        return flags0 | (TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    }
                case ContentAlignment.MiddleLeft:
                    {
                        return flags0 | TextFormatFlags.VerticalCenter;
                    }
                case ContentAlignment.MiddleRight:
                    {
                        return flags0 | (TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                    }
                case ContentAlignment.TopCenter:
                    {
                        return flags0 | TextFormatFlags.HorizontalCenter;
                    }
                case ContentAlignment.TopLeft:
                    {
                        return flags0;
                    }
                case ContentAlignment.TopRight:
                    {
                        return flags0 | TextFormatFlags.Right;
                    }
            }
            return flags0;
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless InitializeComponent has run, and only then is the
            // container disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
		
		#endregion


        /// <summary>
        /// Backing fields for the bottom image, bottom-band flag, display style and the glass, item
        /// and class switches; each is read in OnPaint or RenderBackgroundInternal.
        /// </summary>
        private Image _myBottomImage;
        private bool _showButtomText;
        private DisplayStyle _displayStyle;
        private bool _isGrass;
        private bool _isItem;
        private bool _isCls;

       

        /// <summary>
        /// Set only by InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Backing field for OldBackColor.
        /// </summary>
        private Color _oldBackColor = new Color();
    }


    
}
