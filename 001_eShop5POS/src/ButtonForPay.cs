/*
 * A PictureBox subclass that paints a point-of-sale button itself: an optional image, then either
 * a direction triangle or text laid out according to DisplayStyle. Most property setters store the
 * value and call Invalidate, so the next OnPaint reads the new state; the designer-category ones
 * such as UpFont, Checked and CustomDrawBorder only store it and wait for some other repaint.
 * Mouse overrides move ControlState between Normal, Hover and Pressed, and Status exposes that as
 * a bool. OnPaint calls CalculateRect to split the client area into image and text rectangles,
 * then picks one text layout, using GetTextFormatFlags for its TextRenderer calls.
 * RenderBackgroundInternal, with DrawGlass and GetColor, fills gradient, highlight and border
 * shapes for a given rectangle, round style and DisplayStyle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace eShop5POS
{
    /// <summary>
    /// 类功能支付按钮定制
    /// </summary>
    public class ButtonForPay : PictureBox
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ButtonForPay()
        {
            // Text painted by OnPaint uses MyForeColor, which neither constructor sets, so this
            // ForeColor value does not reach the text drawn by this class. MyFont is the font of
            // the Func and Cls layouts.
            BackColor = Color.Transparent;
            MyFont = new Font("宋体", 15, FontStyle.Bold);
            ForeColor = (System.Drawing.Color.FromArgb(32, 32, 32));          
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes OnPaint draw the
            // whole control into a back buffer without a separate erase pass; ResizeRedraw
            // repaints on every size change, which the layout needs because every rectangle in
            // OnPaint and CalculateRect is computed from Width and Height. UpdateStyles applies
            // the flags at once.
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

            UpdateStyles();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="size"></param>
        public ButtonForPay(int size)
        {
            // Same setup as the parameterless constructor, plus a chosen point size for the
            // upper-text font.
            BackColor = Color.Transparent;
            MyFont = new Font("宋体", 15, FontStyle.Bold);
            ForeColor = (System.Drawing.Color.FromArgb(32, 32, 32));

            // Replaces the 10-point _upFont from the field initializer, which has already run by
            // now, so this assignment wins. For example ButtonForPay(12) draws MyUpText in
            // 12-point 宋体 in the None and Item layouts.
            this._upFont = new System.Drawing.Font("宋体", size, System.Drawing.FontStyle.Regular);

            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置控件基色
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Color), "210, 210, 215")]
        public Color BaseColor
        {
            // OnPaint does not read this colour; it takes effect where a caller passes it to
            // RenderBackgroundInternal as baseColor.
            get { return _baseColor; }
            set { _baseColor = value; Invalidate(); }
        }

        /// <summary>
        /// 获取或设置控件边框颜色
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Color), "0, 0, 0")]
        public Color BorderColor
        {
            // RenderBackgroundInternal reads _borderColor directly in the Func and Cls styles,
            // even when a different borderColor argument is passed; the Item style and the default
            // style use the argument instead.
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }
        /// <summary>
        /// 获取或设置向左向右ASCLL颜色键
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Color), "18, 67, 125")]
        public Color DirectionColor
        {
            // Fill colour of the triangle OnPaint draws when IsDirection is true.
            get { return _isDirectionColor; }
            set { _isDirectionColor = value; Invalidate(); }
        }

        /// <summary>
        /// 获取或设置控件图标的宽度
        /// </summary>
        [System.ComponentModel.DefaultValue(18)]
        public int ImageWidth
        {
            get { return _imageWidth; }
            set
            {
                // The change test runs on the raw value before clamping, so anything below 12 is
                // stored as 12: setting 5 stores 12. CalculateRect reads it only when ImagePart is
                // true, as the side of the square image area.
                if (value != _imageWidth)
                {
                    _imageWidth = value < 12 ? 12 : value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取或设置控件圆角样式
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(RoundStyle), "1")]
        public RoundStyle RoundStyle
        {
            get { return _roundStyle; }
            set
            {
                // Repaints only on an actual change.
                if (_roundStyle != value)
                {
                    _roundStyle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取或设置控件绘制img的样式
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ImagePart
        {
            // When true CalculateRect places an ImageWidth-sized square above the text; when false
            // and an Image is set, the image fills the control and no text rectangle is produced.
            get { return _imagePart; }
            set { _imagePart = value; Invalidate(); }
        }

        /// <summary>
        /// 获取或设置控件是否为焦点
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool HaveFocus
        {
            // Opt-in switch for focus feedback: OnGotFocus and OnLostFocus toggle IsDrawBorder
            // only while this is true.
            get { return _haveFocus; }
            set { _haveFocus = value; Invalidate(); }
        }

        /// <summary>
        /// 获取或设置控件悬浮标识
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool HoverFlag
        {
            get { return _hover; }
            set { _hover = value; Invalidate(); }
        }

        /// <summary>
        /// 获取或设置控件显示售价
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool DisplaySalePrice
        {
            // Also decides how MyUpText truncates, but only for values assigned afterwards; text
            // already stored is not cut again, so set this before MyUpText. In the Item layout it
            // swaps which string goes on top.
            get { return _displaySalePrice; }
            set { _displaySalePrice = value; Invalidate(); }
        }

        /// <summary>
        /// 获取或设置控件圆角大小
        /// </summary>
        [System.ComponentModel.DefaultValue(8)]
        public int Radius
        {
            get { return _radius; }
            set
            {
                // Values below 4 are stored as 4; as with ImageWidth, the change check compares
                // the unclamped value.
                if (_radius != value)
                {
                    _radius = value < 4 ? 4 : value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取或设置控件文字
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string MyText
        {
            get { return _myText; }
            set
            {
                // MyText also selects the triangle shape when IsDirection is true, and the Func
                // layout matches the exact string 营业员, so its content steers drawing as well as
                // being shown.
                if (_myText != value)
                {
                    _myText = value;
                    Invalidate();
                }

            }
        }

        /// <summary>
        /// 获取或设置控件上端显示文字
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string MyUpText
        {
            get { return _myUpText; }
            set
            {
                // The change test compares the untruncated value with the stored, possibly
                // truncated one, so assigning the same long string twice truncates and repaints
                // both times. A null value that differs from the stored text throws on
                // value.Length.
                if (_myUpText != value)
                {
                    // 在赋值前，先检查字段长度，超长了要截取最前部分
                    //显示售价
                    if (value.Length > 10 && !this._displaySalePrice)
                    {
                        value = "*" + value.Substring(value.Length - 10, 10);
                    }
                    if (value.Length > 15 && this._displaySalePrice)
                    {
                        value = value.Substring(0, 15) + "*";
                    }
                    _myUpText = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取或设置控件是否绘制边框
        /// </summary>
        [System.ComponentModel.DefaultValue("true")]
        public bool IsDrawBorder
        {
            // OnGotFocus and OnLostFocus write this when HaveFocus is set. CalculateRect uses it
            // for a 2-pixel margin around a full-size image.
            get { return _isDrawBorder; }
            set { _isDrawBorder = value; Invalidate(); }
        }

        /// <summary>
        /// 获取或设置是否绘制骷髅
        /// </summary>
        [System.ComponentModel.DefaultValue("false")]
        public bool IsGrass
        {
            get { return _isGrass; }
            set { _isGrass = value; Invalidate(); }
        }

        /// <summary>
        /// 获取或设置控件显示类型
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(DisplayStyle), "0")]
        public DisplayStyle DisplayStyle
        {
            // Selects the text layout in OnPaint (None, Item, Func, Cls) and the fill and border
            // scheme in RenderBackgroundInternal.
            get { return _displayStyle; }
            set { _displayStyle = value; Invalidate(); }
        }

        /// <summary>
        /// 获取或设置控件是否绘制但箭头
        /// </summary>
        [System.ComponentModel.DefaultValue("false")]
        public bool IsDirection
        {
            // When true OnPaint draws only a triangle chosen by MyText and skips every text
            // layout.
            get { return _isDirection; }
            set { _isDirection = value; Invalidate(); }
        }

        /// <summary>
        /// 获取或设置开始色
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Color), "255,255,255")]
        public Color BeginColor
        {
            // Start colour of the linear gradient for the Item, Func and Cls backgrounds; the end
            // colour is the baseColor argument.
            get { return this._beginColor; }
            set { this._beginColor = value; Invalidate(); }
        }

        /// <summary>
        /// 获取或设置字体
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Font), "")]
        public Font MyFont
        {
            // Auto-property: the DefaultValue attribute only informs the designer, and the
            // starting value comes from the constructors. Used by the Func and Cls layouts.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置字体颜色
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Color), "20,20,20")]
        public Color MyForeColor
        {
            // Colour of every text draw in OnPaint. The DefaultValue attribute does not assign it
            // and no constructor does, so it holds default(Color), which is Color.Empty, until
            // set.
            get;
            set;
        }

        #region 控件定制属性
        /// <summary>
        /// Font for MyUpText in the None and Item layouts and for MyText in Item without sale
        /// price. The int constructor replaces it; the setter does not repaint.
        /// </summary>
        private Font _upFont = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular);
        /// <summary>
        /// 获取或设置控件上部分内容字体
        /// </summary>
        [System.ComponentModel.Category("外观")]
        [System.ComponentModel.DefaultValue(typeof(Font), "")]
        [Localizable(true)]
        [System.ComponentModel.Description("获取或设置控件上部分内容字体")]
        [System.ComponentModel.Browsable(true)]
        public Font UpFont
        {
            get { return _upFont; }
            set
            {
                _upFont = value;                
            }
        }

        /// <summary>
        /// Fraction of the text area height given to MyUpText in the Cls layout; OnPaint truncates
        /// Height times this fraction to an int.
        /// </summary>
        private float _upHeightScale = 0.5f;
        /// <summary>
        /// 获取或设置控件上部分内容的高度与控件本身高度的比例
        /// </summary>
        [System.ComponentModel.Category("外观")]
        [System.ComponentModel.DefaultValue(typeof(float), "0.5")]
        [Localizable(true)]
        [System.ComponentModel.Description("获取或设置控件上部分内容的高度与控件本身高度的比例")]
        [System.ComponentModel.Browsable(true)]
        public float UpHeightScale
        {
            get
            {
                return _upHeightScale;
            }
            set
            {
                // Out-of-range values are ignored, not clamped: setting 1.5 keeps the old scale.
                // The setter does not repaint.
                if (value >= 0.0f && value <= 1.0f)
                {
                    _upHeightScale = value;
                }
            }
        }

        /// <summary>
        /// Font for MyText in the None layout and for the price in Item with sale price.
        /// </summary>
        private Font _downFont = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular);
        /// <summary>
        /// 获取或设置控件下部分内容字体
        /// </summary>
        [System.ComponentModel.Category("外观")]
        [System.ComponentModel.DefaultValue(typeof(Font), "")]
        [Localizable(true)]
        [System.ComponentModel.Description("获取或设置控件下部分内容字体")]
        [System.ComponentModel.Browsable(true)]
        public Font DownFont
        {
            get { return _downFont; }
            set
            {
                _downFont = value;               

            }
        }

        /// <summary>
        /// Read only in the Cls layout to draw a 3-pixel marker; the setter does not invalidate, so
        /// a repaint must be triggered to show the change.
        /// </summary>
        private bool _checked;
        /// <summary>
        /// 获取或设置是否为被选中状态
        /// </summary>
        [System.ComponentModel.Category("外观")]
        [System.ComponentModel.DefaultValue(typeof(bool), "false")]
        [Localizable(true)]
        [System.ComponentModel.Description("获取或设置是否为被选中状态")]
        [System.ComponentModel.Browsable(true)]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;

            }
        }

        /// <summary>
        /// Marker colour; a new SolidBrush is built from it on each paint where Checked is true.
        /// </summary>
        private Color _checkedColor = Color.FromArgb(0, 157, 238);
        /// <summary>
        /// 获取或设置控件被选中时的颜色
        /// </summary>
        [System.ComponentModel.Category("外观")]
        [System.ComponentModel.DefaultValue(typeof(Color), "0,157,238")]
        [Localizable(true)]
        [System.ComponentModel.Description("获取或设置控件被选中时的颜色")]
        [System.ComponentModel.Browsable(true)]
        public Color CheckedColor
        {
            get { return _checkedColor; }
            set
            {
                _checkedColor = value;
            }
        }

        /// <summary>
        /// Left draws the marker as a vertical bar at the left edge, Bottom as a horizontal bar;
        /// other values draw no marker.
        /// </summary>
        private CheckedStyle _checkedStyle;
        /// <summary>
        /// 获取或设置控件绘制被选中的样式
        /// </summary>
        [System.ComponentModel.Category("外观")]
        [System.ComponentModel.DefaultValue(typeof(CheckedStyle), "0")]
        [Localizable(true)]
        [System.ComponentModel.Description("获取或设置控件绘制被选中的样式")]
        [System.ComponentModel.Browsable(true)]
        public CheckedStyle CheckedStyle
        {
            get { return _checkedStyle; }
            set
            {
                _checkedStyle = value;
            }
        }

        /// <summary>
        /// 获取或设置一个值,该值表示自定义绘制控件边框
        /// </summary>
        public bool _customDrawBorder;
        /// <summary>
        /// Consulted only in the Cls branch of RenderBackgroundInternal when drawBorder is true,
        /// where it swaps the rounded-path outline for GraphicsPathHelper.DrawBorder with
        /// DrawBorderStyle. The backing field is public, so it can also be set without this
        /// property.
        /// </summary>
        [System.ComponentModel.Category("行为")]
        [System.ComponentModel.DefaultValue(false)]
        [Localizable(true)]
        [System.ComponentModel.Description("获取或设置一个值,该值表示自定义绘制控件边框")]
        [System.ComponentModel.Browsable(true)]
        public bool CustomDrawBorder
        {
            get { return _customDrawBorder; }
            set
            {
                _customDrawBorder = value;                
            }
        }

        /// <summary>
        /// Passed unchanged to GraphicsPathHelper.DrawBorder when CustomDrawBorder is on.
        /// </summary>
        private DrawBorderStyle _drawBorderStyle;
        /// <summary>
        /// 获取或设置一个值,该值表示自定义绘制控件边框的方式
        /// </summary>
        [System.ComponentModel.Category("行为")]
        [System.ComponentModel.DefaultValue(0)]
        [Localizable(true)]
        [System.ComponentModel.Description("获取或设置一个值,该值表示自定义绘制控件边框的方式")]
        [System.ComponentModel.Browsable(true)]
        public DrawBorderStyle DrawBorderStyle
        {
            get { return _drawBorderStyle; }
            set
            {
                _drawBorderStyle = value;
            }
        }
        #endregion

        #region 字段
        /// <summary>
        /// 控件基色
        /// </summary>
        private Color _baseColor = Color.FromArgb(210, 210, 215);
        /// <summary>
        /// 控件图标宽度
        /// </summary>
        private int _imageWidth = 18;
        /// <summary>
        /// 控件样式
        /// </summary>
        private RoundStyle _roundStyle = RoundStyle.All;
        /// <summary>
        /// 控件圆角大小
        /// </summary>
        private int _radius = 8;
        /// <summary>
        /// 控件文字
        /// </summary>
        private string _myText = string.Empty;
        /// <summary>
        /// 控件上部分文字
        /// </summary>
        private string _myUpText = string.Empty;

        /// <summary>
        /// 控件绘制开始色
        /// </summary>
        private Color _beginColor = Color.White;

        /// <summary>
        /// 控件是否绘制边框
        /// </summary>
        private bool _isDrawBorder = true;

        /// <summary>
        /// 控件边框颜色
        /// </summary>
        private Color _borderColor = Color.White;

        /// <summary>
        /// 控件悬浮标识
        /// </summary>
        private bool _hover = true;

        /// <summary>
        /// 箭头颜色
        /// </summary>
        private Color _isDirectionColor = Color.FromArgb(18, 67, 125);

        /// <summary>
        /// 组件容器
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region ---------------------------------------------------------------
        /// <summary>
        /// 控件状态
        /// </summary>
        private ControlState _controlState;
        /// <summary>
        /// 控件是否绘制骷髅
        /// </summary>
        private bool _isGrass;
        /// <summary>
        /// 控件绘制方式
        /// </summary>
        private DisplayStyle _displayStyle;
        /// <summary>
        /// 是否绘制箭头
        /// </summary>
        private bool _isDirection;
        /// <summary>
        /// 控件绘制img样式
        /// </summary>
        private bool _imagePart;
        /// <summary>
        /// 是否获取到焦点
        /// </summary>
        private bool _haveFocus;
        /// <summary>
        /// 是否显示售价
        /// </summary>
        private bool _displaySalePrice;
        #endregion

        /// <summary>
        /// The mouse overrides and Status write this; the setter repaints only when the state
        /// actually changes, so repeated writes of the same state cost nothing.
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

        /// <summary>
        /// 扫码付款时由代码置的标记
        /// </summary>
        public bool NoClock { get; set; }

        /// <summary>
        /// 按下(真)/常态(假)的显示状态
        /// </summary>
        public bool Status
        {
            // True only for Pressed. Setting false always gives Normal, even while the pointer is
            // over the control, so Hover returns only at the next MouseEnter or MouseUp.
            get { return _controlState == ControlState.Pressed; }
            set { ControlState = value ? ControlState.Pressed : ControlState.Normal; }
        }

        #endregion

        #region 重写事件
        /// <summary>
        /// 重写获得焦点事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            // The base call raises GotFocus first; the border is then switched on only when
            // HaveFocus opted in.
            base.OnGotFocus(e);
            if (HaveFocus)
            {
                IsDrawBorder = true;
            }
        }

        /// <summary>
        /// 重写失去焦点事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            // Mirror of OnGotFocus: with HaveFocus set, losing focus removes the border, so the
            // border tracks focus.
            base.OnLostFocus(e);
            if (HaveFocus)
            {
                IsDrawBorder = false;
            }
        }

        /// <summary>
        /// 鼠标移入按钮事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Entering overrides whatever state was stored with Hover.
            this.ControlState = ControlState.Hover;
        }

        /// <summary>
        /// 鼠标离开按钮时事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving resets to Normal, whatever the prior state.
            this.ControlState = ControlState.Normal;
        }

        /// <summary>
        /// 鼠标按下按钮时事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a single left click presses; the second press of a double-click has Clicks
            // equal to 2 and leaves the state unchanged, as do the right and middle buttons.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                this.ControlState = ControlState.Pressed;
            }
        }

        /// <summary>
        /// 鼠标松开按钮时事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                // e.Location can lie outside the client area when the button is released after the
                // pointer moved off; the state then returns to Normal instead of Hover.
                if (this.ClientRectangle.Contains(e.Location))
                {
                    this.ControlState = ControlState.Hover;
                }
                else
                {
                    this.ControlState = ControlState.Normal;
                }
            }
        }

        /// <summary>
        /// 控件重绘事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint order: base painting, background, then the image, then either a triangle or
            // one text layout chosen by DisplayStyle. The early returns in the None and Func
            // layouts skip only text, because the image has already been drawn by then.
            base.OnPaint(e);
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;  //创建新的绘图对象
            Rectangle imageRect, textRect;
            // textRect is Rectangle.Empty when an Image is set and ImagePart is false, so the text
            // layouts below then work from a zero-sized rectangle at the origin.
            CalculateRect(out imageRect, out textRect);

            g.SmoothingMode = SmoothingMode.AntiAlias;//抗锯齿

            //绘制图片
            if (this.Image != null)
            {
                // Draws the whole source image scaled into imageRect; HighQualityBilinear smooths
                // the scaling when the bitmap size differs from the target rectangle.
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                g.DrawImage(this.Image, imageRect, 0, 0, this.Image.Width, this.Image.Height, GraphicsUnit.Pixel);
            }

            //绘制箭头
            if (this._isDirection)
            {
                // x is the half-depth and y the half-width of each triangle around the control
                // centre. On a 100×60 button (centre 50,30) the ">" triangle has its tip at
                // (59,30) and its base from (41,18) to (41,42).
                int x = 9, y = 12;              
               
                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(this._isDirectionColor))
                {
                    // MyText is trimmed before matching, so " > " also counts; MyText must not be
                    // null here.
                    if (this.MyText.Trim() == ">")
                    {
                        Point p11 = new Point(this.Width / 2 + 0 + x, this.Height / 2 + 0);
                        Point p22 = new Point(this.Width / 2 + 0 - x, this.Height / 2 + 0 - y);
                        Point p33 = new Point(this.Width / 2 + 0 - x, this.Height / 2 + 0 + y);
                        Point[] pp11 = { p11, p22, p33 };                   
                        e.Graphics.FillPolygon(brush, pp11);                  
                    }
                    else if (this.MyText.Trim() == "∧")
                    {
                        // Up arrow: apex 9 pixels above centre and a 24-pixel base 9 pixels below,
                        // so x and y swap roles compared with the side-pointing shapes.
                        Point p1 = new Point(this.Width / 2 + 0, this.Height / 2 + 0 - x);
                        Point p2 = new Point(this.Width / 2 + 0 - y, this.Height / 2 + 0 + x);
                        Point p3 = new Point(this.Width / 2 + 0 + y, this.Height / 2 + 0 + x);
                        Point[] pp1 = { p1, p2, p3 };                   
                        e.Graphics.FillPolygon(brush, pp1);                   
                    }
                    else if (this.MyText.Trim() == "∨")
                    {
                        // Down arrow: the up arrow flipped, with the apex 9 pixels below centre.
                        Point p1 = new Point(this.Width / 2 + 0, this.Height / 2 + 0 + x);
                        Point p2 = new Point(this.Width / 2 + 0 - y, this.Height / 2 + 0 - x);
                        Point p3 = new Point(this.Width / 2 + 0 + y, this.Height / 2 + 0 - x);
                        Point[] pp1 = { p1, p2, p3 };                  
                        e.Graphics.FillPolygon(brush, pp1);                 
                    }
                    else
                    {
                        // Any other text, including an empty string, falls through to a
                        // left-pointing triangle whose tip is 9 pixels left of centre.
                        Point p1 = new Point(this.Width / 2 + 0 - x, this.Height / 2 + 0 + 0);
                        Point p2 = new Point(this.Width / 2 + 0 + x, this.Height / 2 + 0 - y);
                        Point p3 = new Point(this.Width / 2 + 0 + x, this.Height / 2 + 0 + y);
                        Point[] pp1 = { p1, p2, p3 };                    
                        e.Graphics.FillPolygon(brush, pp1);                   
                    }
                }
            }
            else
            {
                if (_displayStyle == DisplayStyle.None)
                {
                    // In None mode an empty upper text skips all drawing, so MyText alone is
                    // never shown in this mode.
                    if (_myUpText == string.Empty)
                    {
                        return;
                    }

                    // The upper text gets the top half of textRect less 10 pixels: a 60-pixel-high
                    // text area gives 20 pixels, centred, in _upFont.
                    Rectangle upRect = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height / 2 - 10);
                    TextRenderer.DrawText(g, _myUpText, _upFont, upRect, this.MyForeColor, GetTextFormatFlags(ContentAlignment.MiddleCenter, this.RightToLeft == System.Windows.Forms.RightToLeft.Yes));

                    // The lower rectangle starts at (Y + Height) / 2, which equals Height / 2 only
                    // when textRect.Y is 0; with the ImageAboveText rectangle (Y 28, Height 50) it
                    // starts at 39 and is 25 pixels high.
                    textRect = new Rectangle(textRect.X, (textRect.Y + textRect.Height) / 2, textRect.Width, textRect.Height / 2);
                    ContentAlignment textAlign = ContentAlignment.TopLeft;
                    // Texts of up to four characters are centred and longer ones left-aligned;
                    // this text uses _downFont.
                    if (this.MyText.Length < 5)
                    {
                        textAlign = ContentAlignment.TopCenter;
                    }
                    TextRenderer.DrawText(g, MyText, _downFont, textRect, this.MyForeColor, GetTextFormatFlags(textAlign, this.RightToLeft == System.Windows.Forms.RightToLeft.Yes));
                }
                else if (this._displayStyle == DisplayStyle.Item)
                {
                    // One StringFormat centred both ways serves both Graphics.DrawString calls in
                    // this branch.
                    StringFormat sf11 = new StringFormat();
                    sf11.Alignment = StringAlignment.Center;
                    sf11.LineAlignment = StringAlignment.Center;                  
                    using (SolidBrush sb11 = new SolidBrush(this.MyForeColor))
                    {
                        if (!this._displaySalePrice)   // 当非售价显示，显示商品名字与代码
                        {
                            // Name/code layout: MyUpText in the top half less 10 pixels through
                            // TextRenderer, then MyText in the same _upFont in a band starting 2
                            // pixels above the midpoint and 8 pixels shorter than half the height.
                            Rectangle upRect = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height / 2 - 10);                           
                            TextRenderer.DrawText(g, _myUpText, _upFont, upRect, this.MyForeColor, GetTextFormatFlags(ContentAlignment.MiddleCenter, this.RightToLeft == System.Windows.Forms.RightToLeft.Yes));
                            textRect = new Rectangle(textRect.X, (textRect.Y + textRect.Height) / 2 - 2, textRect.Width, textRect.Height / 2 - 8);
                            g.DrawString(MyText, _upFont, sb11, textRect, sf11);
                        }
                        else // 当显示售价的时候，显示商品名字与价格
                        {
                            // Sale-price layout reverses the roles: MyText, in _downFont, takes
                            // the bottom quarter and MyUpText the top three quarters. With
                            // textRect (2,0,96,80) the price band is at y 58 with height 18 and
                            // the name band at y 0 with height 60.
                            Rectangle upRect1 = new Rectangle(textRect.X, (textRect.Y + textRect.Height) * 3 / 4 - 2, textRect.Width, textRect.Height / 4 - 2);
                            g.DrawString(MyText, _downFont, sb11, upRect1, sf11);
                            Rectangle textRect1 = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height * 3 / 4);
                            g.DrawString(_myUpText, _upFont, sb11, textRect1, sf11);
                        }
                    }
                                      
                }
                else if (this._displayStyle == DisplayStyle.Func)
                {
                    // 无代码时显示功能简码，无功能简码时需显示功能说明
                    if (_myUpText == string.Empty)
                    {
                        // With neither string there is nothing to draw; with only MyText it is
                        // centred in MyFont over the whole text area.
                        if (MyText == string.Empty)
                        {
                            return;
                        }
                        else
                        {
                            StringFormat sf11 = new StringFormat();
                            sf11.Alignment = StringAlignment.Center;
                            sf11.LineAlignment = StringAlignment.Center;
                            using (SolidBrush sb11 = new SolidBrush(MyForeColor))
                            {
                                g.DrawString(MyText, MyFont, sb11, textRect, sf11);
                            }
                        }
                    }
                    else
                    {                        
                        StringFormat sf11 = new StringFormat();
                        sf11.Alignment = StringAlignment.Center;
                        sf11.LineAlignment = StringAlignment.Center;
                        using (SolidBrush sb11 = new SolidBrush(MyForeColor))
                        {
                            // The literal 营业员 on a primary screen no wider than 1024 pixels gets a
                            // rectangle starting at x -5 and y 0, 15 pixels wider, with no space
                            // between the strings; every other case joins the two strings with one
                            // space. The test reads the primary monitor, not necessarily the one
                            // showing the control.
                            if (this.MyText == "营业员")
                            {
                                if (Screen.PrimaryScreen.Bounds.Width <= 1024)
                                {
                                    textRect = new Rectangle(-5, 0, textRect.Width + 15, textRect.Height);

                                    g.DrawString(MyText + _myUpText, MyFont, sb11, textRect, sf11);
                                }
                                else
                                {
                                    g.DrawString(MyText + " " + _myUpText, MyFont, sb11, textRect, sf11);
                                }
                            }
                            else
                            {
                                g.DrawString(MyText + " " + _myUpText, MyFont, sb11, textRect, sf11);
                            }
                        }
                    }                  
                }
                else if (_displayStyle == DisplayStyle.Cls)
                {
                    // MyUpText sits bottom-aligned in the upper fraction set by UpHeightScale and
                    // MyText starts at the top of the remainder, both in MyFont, so the two meet
                    // at the split line. A 60-pixel text area at scale 0.5 gives each part 30
                    // pixels; scale 0 leaves MyUpText no room.
                    StringFormat sf11 = new StringFormat();
                    sf11.Alignment = StringAlignment.Center;
                    sf11.LineAlignment = StringAlignment.Near;
                    using (SolidBrush sb11 = new SolidBrush(MyForeColor))
                    {
                        Rectangle upRect = new Rectangle(textRect.X, textRect.Y, textRect.Width, (int)(textRect.Height * this._upHeightScale));
                        TextRenderer.DrawText(g, _myUpText, MyFont, upRect, this.MyForeColor, GetTextFormatFlags(ContentAlignment.BottomCenter, this.RightToLeft == System.Windows.Forms.RightToLeft.Yes));
                        Rectangle txtRect = new Rectangle(textRect.X, textRect.Y + upRect.Height, textRect.Width, textRect.Height - upRect.Height);
                        g.DrawString(MyText,MyFont, sb11, txtRect, sf11);
                                            
                        // The marker is drawn after the text, so it lies on top. The Bottom bar's
                        // Y is textRect.Height - 3 rather than textRect.Y + Height - 3, so it sits
                        // at the control's bottom edge when textRect.Y is 0.
                        if (_checked)
                        {
                            if(_checkedStyle == CheckedStyle.Left)
                                g.FillRectangle(new SolidBrush(_checkedColor), new System.Drawing.Rectangle(textRect.X, textRect.Y, 3, textRect.Height));
                            else if(_checkedStyle == CheckedStyle.Bottom)
                                g.FillRectangle(new SolidBrush(_checkedColor), new System.Drawing.Rectangle(textRect.X, textRect.Height - 3, textRect.Width, 3));
                        }
                    }
                }
            } 
        }

        #endregion       

        /// <summary>
        /// 分割绘制区域
        /// </summary>
        /// <param name="imageRect"></param>
        /// <param name="textRect"></param>
        private void CalculateRect(out Rectangle imageRect, out Rectangle textRect)
        {
            // Both rectangles start empty. Without an image the text takes the whole control with
            // a 2-pixel side inset: a 100×60 button gives (2,0,96,60).
            imageRect = Rectangle.Empty;
            textRect = Rectangle.Empty;
            if (Image == null)
            {
                textRect = new Rectangle(2, 0, this.Width - 4, this.Height);
                return;
            }
            if (!ImagePart)
            {
                // Full-image mode: the image fills the control, inset 2 pixels on every side when
                // a border is drawn (100×60 becomes (2,2,96,56)); textRect stays empty and the RTL
                // mirroring below is not reached.
                int marginWidth = 0;
                if (_isDrawBorder)
                    marginWidth = 2;
                imageRect = new Rectangle(marginWidth, marginWidth, this.Width - 2 * marginWidth, this.Height - 2 * marginWidth);

                return;
            }

            if (ImagePart)
            {
                // relation is fixed to ImageAboveText, so with this value only that case of the
                // switch runs.
                TextImageRelation relation = TextImageRelation.ImageAboveText;
                switch (relation)
                {
                    case TextImageRelation.Overlay:
                        imageRect = new Rectangle(2, (Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                        textRect = new Rectangle(2, 0, this.Width - 4, this.Height);
                        break;
                    case TextImageRelation.ImageAboveText:
                        // The image is centred horizontally one eighth of the height from the top,
                        // and the text fills the rest below it. For 100×80 with ImageWidth 18:
                        // imageRect (41,10,18,18) and textRect (2,28,100,50).
                        imageRect = new Rectangle((Width - ImageWidth) / 2, Height / 8, ImageWidth, ImageWidth);
                        textRect = new Rectangle(2, 0 + imageRect.Bottom, Width, Height - imageRect.Bottom - 2);

                        break;
                    case TextImageRelation.ImageBeforeText:
                        imageRect = new Rectangle(2, (Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                        textRect = new Rectangle(imageRect.Right + 2, 0, Width - imageRect.Right - 4, Height);
                        break;
                    case TextImageRelation.TextAboveImage:
                        imageRect = new Rectangle((Width - ImageWidth) / 2, Height - ImageWidth - 2, ImageWidth, ImageWidth);
                        textRect = new Rectangle(0, 2, Width, Height - imageRect.Y - 2);
                        break;
                    case TextImageRelation.TextBeforeImage:
                        imageRect = new Rectangle(Width - ImageWidth - 2, (Height - ImageWidth) / 2, ImageWidth, ImageWidth);
                        textRect = new Rectangle(2, 0, imageRect.X - 2, Height);
                        break;
                    default:
                        break;
                }

            }
            // Mirroring sets each X to Width minus the old right edge: with Width 100 the centred
            // imageRect keeps X 41, while textRect at X 2 with width 100 moves to X -2.
            if (this.RightToLeft == RightToLeft.Yes)
            {
                //设置RTL (Right To Left)后，交换 ImageRectangle 和 TextRectangle 的位置。
                imageRect.X = Width - imageRect.Right;
                textRect.X = Width - textRect.Right;
            }
        }

        #region 内部方法

        /// <summary>
        /// 绘制控件背景
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="baseColor"></param>
        /// <param name="borderColor"></param>
        /// <param name="innerBorderColor"></param>
        /// <param name="style"></param>
        /// <param name="roundWidth"></param>
        /// <param name="basePosition"></param>
        /// <param name="drawBorder"></param>
        /// <param name="drawGlass"></param>
        /// <param name="mode"></param>
        internal void RenderBackgroundInternal(Graphics g, Rectangle rect, Color baseColor,
          Color borderColor, Color innerBorderColor, RoundStyle style, int roundWidth,
          float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            // Shrinking width and height by one keeps a 1-pixel outline along the right and bottom
            // edges inside the area. rect is a struct passed by value, so the caller's rectangle
            // is unchanged.
            if (drawBorder)
            {
                rect.Width -= 1;
                rect.Height -= 1;
            }
            // Item: a gradient from BeginColor to baseColor inside the path, then an outline in
            // the borderColor argument that is drawn even when drawBorder is false.
            if (this._displayStyle == DisplayStyle.Item)
            {
                
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, this._beginColor, baseColor, mode))
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(brush, path);
                    }
                    // 绘制边框
                    using (GraphicsPath path2 = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        using (Pen pen = new Pen(borderColor))
                        {
                            g.DrawPath(pen, path2);
                        }
                    }
                }
            }
            else if (this._displayStyle == DisplayStyle.Func)
            {
                // Func: the same fill, but the outer outline uses the _borderColor field rather
                // than the argument, followed by a second outline one pixel inside in
                // innerBorderColor; both only when drawBorder is true.
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, this._beginColor, baseColor, mode))
                {

                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(brush, path);
                    }
                    //绘制边框图形
                    if (drawBorder)
                    {
                        using (GraphicsPath path2 = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen pen = new Pen(this._borderColor))
                            {
                                g.DrawPath(pen, path2);
                            }
                        }
                        rect.Inflate(-1, -1);
                        using (GraphicsPath path2 = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen pen = new Pen(innerBorderColor))
                            {
                                g.DrawPath(pen, path2);
                            }
                        }
                    }
                }
            }
            else if (this._displayStyle == DisplayStyle.Cls)
            {
                // Cls: the same fill; the border is either GraphicsPathHelper.DrawBorder on the
                // DrawBorderStyle sides or the path outline, both in _borderColor.
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, this._beginColor, baseColor, mode))
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(brush, path);
                    }
                    //绘制边框图形
                    if (drawBorder)
                    {
                        if (_customDrawBorder)
                        {
                            using (Pen pen = new Pen(_borderColor, 1))
                            {
                                GraphicsPathHelper.DrawBorder(g, rect, _drawBorderStyle, pen);                                
                            }
                        }
                        else
                        {
                            using (GraphicsPath path2 = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                            {
                                using (Pen pen = new Pen(this._borderColor))
                                {
                                    g.DrawPath(pen, path2);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Any other style gets a four-stop blend along mode. The two transparent colours
                // given to the constructor are overridden by InterpolationColors below.
                using (LinearGradientBrush brushBackGround = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode))
                {
                    //绘制底色
                    Color[] colors = new Color[]{
                        GetColor(baseColor, 0, 35, 24, 9),
                        GetColor(baseColor, 0, 13, 8, 3),
                        baseColor,
                        GetColor(baseColor, 0, 68, 69, 54)
                    };
                    //格式化控件底色效果
                    ColorBlend cb = new ColorBlend();
                    // Stops sit at 0, basePosition, basePosition + 0.05 and 1. For baseColor
                    // (210,210,215) and basePosition 0.4 GetColor gives (245,234,224) at 0,
                    // (223,218,218) at 0.4, the base colour at 0.45 and white at 1, because every
                    // channel of the last offset clamps at 255.
                    cb.Positions = new float[] { 0f, basePosition, basePosition + 0.05f, 1f };
                    cb.Colors = colors;
                    brushBackGround.InterpolationColors = cb;
                    //图形圆整
                    if (style != RoundStyle.None)
                    {
                        using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            g.FillPath(brushBackGround, path);
                        }
                        //绘制凸光效果
                        if (baseColor.A > 80)
                        {
                            // A translucent white band covers the part before basePosition,
                            // rounded only at the top; it is skipped for a base colour with alpha
                            // 80 or less. Height 40 with basePosition 0.4 gives a 16-pixel band.
                            Rectangle lightRect = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                lightRect.Height = (int)(lightRect.Height * basePosition);
                            }
                            else
                            {
                                lightRect.Width = (int)(rect.Width * basePosition);
                            }
                            using (GraphicsPath lightPath = GraphicsPathHelper.CreatePath(lightRect, roundWidth,
                                RoundStyle.Top, false))
                            {
                                using (SolidBrush lightBrush = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                                {
                                    g.FillPath(lightBrush, lightPath);
                                }
                            }
                        }
                        //绘制光亮效果
                        if (drawGlass)
                        {
                            // The glass ellipse starts at the split point and is twice the
                            // remaining extent, so only its upper half lies within rect: height 40
                            // at 0.4 gives Y + 16 and height 48, reaching 24 pixels past the
                            // bottom.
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
                            // Centre alpha is 170 here versus 200 in the square-corner branch.
                            DrawGlass(g, glassRect, 170, 0);
                        }
                        //绘制边框图形
                        if (drawBorder)
                        {
                            // Outer outline in the borderColor argument, then the rectangle
                            // shrinks by one pixel on each side for the inner outline, giving a
                            // two-line border.
                            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                            {
                                using (Pen pen = new Pen(borderColor))
                                {
                                    g.DrawPath(pen, path);
                                }
                            }
                            rect.Inflate(-1, -1);
                            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                            {
                                using (Pen pen = new Pen(innerBorderColor))
                                {
                                    g.DrawPath(pen, path);
                                }
                            }
                        }
                    }
                    else
                    {
                        //填充图形
                        g.FillRectangle(brushBackGround, rect);
                        //绘制凸光效果
                        if (baseColor.A > 80)
                        {
                            // Square-corner version of the same highlight, filled as a plain
                            // rectangle.
                            Rectangle lightRect = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                lightRect.Height = (int)(lightRect.Height * basePosition);
                            }
                            else
                            {
                                lightRect.Width = (int)(rect.Width * basePosition);
                            }
                            using (SolidBrush lightBrush = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                            {
                                g.FillRectangle(lightBrush, lightRect);
                            }
                        }
                        //绘制光亮效果
                        if (drawGlass)
                        {
                            // Same glass geometry as the rounded branch.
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
                        //绘制边框图形
                        if (drawBorder)
                        {
                            // Same double border as the rounded branch, drawn with DrawRectangle.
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
        /// 绘制光亮效果
        /// </summary>
        /// <param name="g"></param>
        /// <param name="glassRect"></param>
        /// <param name="alphaCenter"></param>
        /// <param name="alphaSurround"></param>
        private void DrawGlass(Graphics g, RectangleF glassRect, int alphaCenter, int alphaSurround)
        {
            // White is the glass colour for both calls in this class.
            DrawGlass(g, glassRect, Color.White, alphaCenter, alphaSurround);
        }
        /// <summary>
        /// 绘制光亮效果
        /// </summary>
        /// <param name="g"></param>
        /// <param name="glassRect"></param>
        /// <param name="glassColor"></param>
        /// <param name="alphaCenter"></param>
        /// <param name="alphaSurround"></param>
        private void DrawGlass(Graphics g, RectangleF glassRect, Color glassColor, int alphaCenter, int alphaSurround)
        {
            // The elliptical path gradient fades from alphaCenter at the ellipse centre to
            // alphaSurround at its edge; with 170 and 0 the centre is about two-thirds opaque
            // white and the rim fully transparent. Color.FromArgb throws for an alpha outside 0 to
            // 255.
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(glassRect);
                using (PathGradientBrush brushGlass = new PathGradientBrush(path))
                {
                    brushGlass.CenterColor = Color.FromArgb(alphaCenter, glassColor);
                    brushGlass.SurroundColors = new Color[] { Color.FromArgb(alphaSurround, glassColor) };
                    brushGlass.CenterPoint = new PointF(glassRect.X + glassRect.Width / 2, glassRect.Y + glassRect.Height / 2);
                    g.FillPath(brushGlass, path);
                }
            }
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 获取颜色ARGB
        /// </summary>
        /// <param name="colorBase"></param>
        /// <param name="a"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private Color GetColor(Color colorBase, int a, int r, int  g, int b)
        {
            // Adds each offset to the matching channel of colorBase and clamps the sum to 0
            // through 255: base (210,210,215) with r 35, g 24, b 9 gives (245,234,224), while 68,
            // 69, 54 push every sum past 255 and give white. Negative offsets darken, stopping at
            // 0.
            int cA = colorBase.A;
            int cR = colorBase.R;
            int cG = colorBase.G;
            int cB = colorBase.B;

            // Every channel follows this pattern: a sum above 255 becomes 255 and a negative sum
            // becomes 0 through Math.Max.
            if (a + cA > 255)
            {
                a = 255;
            }
            else
            {
                a = Math.Max(a + cA, 0);
            }

            if (r + cR > 255)
            {
                r = 255;
            }
            else
            {
                r = Math.Max(r + cR, 0);
            }

            if (g + cG > 255)
            {
                g = 255;
            }
            else
            {
                g = Math.Max(g + cG, 0);
            }

            if (b + cB > 255)
            {
                b = 255;
            }
            else
            {
                b = Math.Max(b + cB, 0);
            }

            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// 获取TextFormatFlag
        /// </summary>
        /// <param name="alignment"></param>
        /// <param name="rightToleft"></param>
        /// <returns></returns>
        internal static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            // 默认单行，单词换行
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;
            // 如设置RTL
            if (rightToleft)
            {
                // 右对齐，右至左显示文本
                flags = flags | TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            // 枚举对齐方式
            switch (alignment)
            {
                // 底部-水平居中
                case ContentAlignment.BottomCenter:
                    // Flags start as SingleLine and WordBreak, gain Right and RightToLeft for RTL
                    // before this switch, then add the vertical and horizontal bits of the
                    // alignment. Bottom plus HorizontalCenter places this text at the bottom
                    // middle, as the Cls layout uses for MyUpText.
                    flags = flags | TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                // 底部-水平左
                case ContentAlignment.BottomLeft:
                    flags = flags | TextFormatFlags.Bottom;
                    break;
                // 底部-水平右
                case ContentAlignment.BottomRight:
                    flags = flags | TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
                // 垂直-水平居中
                case ContentAlignment.MiddleCenter:
                    // MiddleCenter, used for upper text in the None and Item layouts, adds both
                    // centring bits; with RTL set the result also carries Right from the earlier
                    // step.
                    flags = flags | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                // 垂直-水平左
                case ContentAlignment.MiddleLeft:
                    flags = flags | TextFormatFlags.VerticalCenter;
                    break;
                // 垂直-水平右
                case ContentAlignment.MiddleRight:
                    flags = flags | TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                // 顶部-水平居中
                case ContentAlignment.TopCenter:
                    // The None layout picks TopCenter for lower text of up to four characters.
                    flags = flags | TextFormatFlags.HorizontalCenter;
                    break;
                // 顶部-水平左
                case ContentAlignment.TopLeft:
                    // TextRenderer's Top and Left flags are zero, so this case leaves the flags as
                    // they are; the None layout uses it for longer lower text.
                    break;
                // 顶部-水平右
                case ContentAlignment.TopRight:
                    flags = flags | TextFormatFlags.Right;
                    break;
            }
            // 返回
            return flags;
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is assigned only in InitializeComponent, so the null test covers a
            // control whose container was never created; base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
