/*
 * Supplies WinForms panel and picture-box controls with custom border painting, plus a static
 * holder for grid styling values. PanelEx clips itself to a rounded path from GraphicsPathHelper
 * on every resize. When painting, it may stroke a 1-pixel border, then fills the same path with
 * BackColor before base painting. PanelExt draws a single edge line chosen by BorderType.
 * SIGListVar keeps process-wide static defaults for DataGridView border, background and
 * alternating-row colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace eShop5POS
{
    public class PanelEx : Panel
    {
        #region Fields 字段

        /// <summary>
        /// Colour of the 1-pixel pen that OnPaint strokes around the rounded path.
        /// </summary>
        private Color _borderColor = Color.FromArgb(165, 172, 181);
        /// <summary>
        /// The setter repaints, but OnPaint fills with the inherited BackColor and does not read
        /// this field.
        /// </summary>
        private Color _backgroundColor = Color.FromArgb(15, 186, 255); //默认的背景色
        private bool _drawBorder = true; //暂未使用
        /// <summary>
        /// OnPaint compares this by its underlying integer, so the border stroke depends on which
        /// enum member has value 0, not on its name.
        /// </summary>
        private DisplayBorder _displayBorder = DisplayBorder.Hide;
        /// <summary>
        /// Shared by OnResize and OnPaint as the corner radius given to
        /// GraphicsPathHelper.CreatePath, so the clip region and painted shape use the same
        /// curvature.
        /// </summary>
        private int _radius = 10;
        private bool _isFastTot = false;
        private RoundStyle _roundeStyle = RoundStyle.None;
        /// <summary>
        /// In PanelEx, Fill forces the border stroke regardless of DisplayBorder.
        /// </summary>
        private DockStyle _borderType = DockStyle.None;
        private IContainer components;

        #endregion

        #region 属性

        [Description("边框颜色"), Browsable(true)]
        public Color BorderColor
        {
            get { return this._borderColor; }
            set { this._borderColor = value; }
        }

        [Description("背景颜色"), Browsable(true)]
        public Color BackgroundColor
        {
            get { return this._backgroundColor; }
            set
            {
                this._backgroundColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 边框类型
        /// </summary>
        [Description("显示边框"), Browsable(true)]
        public DisplayBorder DisplayBorder
        {
            get { return _displayBorder; }
            set
            {
                _displayBorder = value;
                this.Invalidate();
            }
        }

        [Description("边框"), DefaultValue(true)]
        public bool DrawBorder
        {
            get { return this._drawBorder; }
            set
            {
                this._drawBorder = value;
                this.Invalidate();
            }
        }

        [DefaultValue("false")]
        public bool IsFastTot
        {
            get { return _isFastTot; }
            set
            {
                _isFastTot = value;
                this.Invalidate();
            }
        }

        [Description("圆角弧度大小"), DefaultValue(typeof(Int32), "10")]
        public int Radius
        {
            get { return this._radius; }
            set
            {
                this._radius = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 边框样式
        /// </summary>
        [Description("边框样式"), Browsable(true)]
        public RoundStyle RoundeStyle
        {
            get { return _roundeStyle; }
            set
            {
                _roundeStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 边框类型
        /// </summary>
        [Description("显示边框"), Browsable(true)]
        public DockStyle BorderType
        {
            // The setter does not invalidate, so a new value only shows on the next repaint.
            get { return _borderType; }
            set { _borderType = value; }
        }

        #endregion

        #region 构造函数

        public PanelEx()
        {
            InitializeComponent();
            // Double buffering with AllPaintingInWmPaint paints into an off-screen buffer and
            // skips the separate background erase, which avoids flicker. ResizeRedraw repaints the
            // whole control on any size change, which matters because the rounded path depends on
            // the size.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public PanelEx(IContainer container)
        {
            // Registering with the container lets the designer's container dispose this control
            // along with its other components.
            container.Add(this);

            InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        #endregion

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            var rect = this.ClientRectangle;
            // The clip Region is rebuilt on every resize so it matches the new client size. Pixels
            // outside the rounded path are neither drawn nor hit-tested.
            var path = GraphicsPathHelper.CreatePath(rect, _radius, _roundeStyle, false);
            this.Region = new Region(path);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var rect = this.ClientRectangle;
            // A border is stroked when DisplayBorder's underlying value is 0 or BorderType is
            // Fill; otherwise rect stays the full client rectangle.
            if ((int)_displayBorder == 0 || _borderType == DockStyle.Fill)
            {
                // Insets by one pixel on each side so the 1-pixel pen falls inside the clip
                // region. For example, a 200x100 client becomes a rect at (1,1) sized 198x98.
                rect.Height -= 2;
                rect.Width -= 2;
                rect.X += 1;
                rect.Y += 1;
                using (Pen p = new Pen(this._borderColor, 1))
                {
                    using (var path = GraphicsPathHelper.CreatePath(rect, _radius, _roundeStyle, false))
                    {
                        e.Graphics.DrawPath(p, path);
                    }
                }
            }

            // Uses the same rect as the stroke, either inset or full, and paints after it, so the
            // fill covers that path's interior.
            using (var brush = new SolidBrush(this.BackColor))
            {
                using (var path = GraphicsPathHelper.CreatePath(rect, _radius, _roundeStyle, false))
                {
                    e.Graphics.FillPath(brush, path);
                }
            }
            // Called last so Paint event handlers draw on top of the rounded fill.
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }

    /// <summary>
    /// Unlike PanelEx, there is no rounding or fill; at most one straight edge line is drawn.
    /// </summary>
    public class PanelExt : Panel
    {
        private Color _borderColor = Color.FromArgb(165, 172, 181);
        private DockStyle _borderType = DockStyle.None;
        private IContainer components;

        public PanelExt()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint |
                                        ControlStyles.OptimizedDoubleBuffer |
                                        ControlStyles.ResizeRedraw, true);
            // UpdateStyles applies the new style bits to the window handle straight away.
            this.UpdateStyles();
        }
        public PanelExt(IContainer container)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint |
                                        ControlStyles.OptimizedDoubleBuffer |
                                        ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
            container.Add(this);
        }

        /// <summary>
        /// 边框类型
        /// </summary>
        [Description("显示边框"), Browsable(true)]
        public DockStyle BorderType
        {
            get { return _borderType; }
            set { _borderType = value; }
        }

        [Description("边框颜色"), Browsable(true)]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Pen borderPen = new Pen(_borderColor, 1);

            // Each side value draws one line along that edge. Fill draws nothing, and None falls
            // through to default base painting.
            switch (_borderType)
            {
                case DockStyle.Top:
                    // Uses Width - 1 because the last visible pixel column is Width - 1; a
                    // 300-pixel-wide panel gets a line from x=0 to x=299.
                    pe.Graphics.DrawLine(borderPen, 0, 0, this.ClientRectangle.Width - 1, 0);
                    break;

                case DockStyle.Left:
                    pe.Graphics.DrawLine(borderPen, 0, 0, 0, this.ClientRectangle.Height - 1);
                    break;
                case DockStyle.Right:
                    pe.Graphics.DrawLine(borderPen, this.ClientRectangle.Width - 1, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                    break;

                case DockStyle.Bottom:
                    pe.Graphics.DrawLine(borderPen, 0, this.ClientRectangle.Height - 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                    break;
                // Fill neither draws nor calls base.OnPaint, so Paint event handlers are not
                // raised in this case.
                case DockStyle.Fill:
                    break;
                default:
                    // Only the default case calls base.OnPaint, so handlers of the Paint event run
                    // only when BorderType is None.
                    base.OnPaint(pe);
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

    }

    /// <summary>
    /// Adds only a designer components container to PictureBox and releases it in Dispose.
    /// </summary>
    public class PictureBoxEx : PictureBox
    {
        private IContainer components;

        public PictureBoxEx()
        {
            InitializeComponent();
        }

        public PictureBoxEx(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }

    /// <summary>
    /// The values are static, so a change made anywhere in the process affects every later reader.
    /// </summary>
    public static class SIGListVar
    {
        /// <summary>
        /// datagridview 边框样式
        /// </summary>
        public static BorderStyle DgvBorderStyle
        {
            get { return SIGListVar.dgvBorderStyle; }
            set { SIGListVar.dgvBorderStyle = value; }
        }
        /// <summary>
        /// datagridview 表格背景
        /// </summary>
        public static Color DgvBackColor
        {
            get { return SIGListVar.dgvBackColor; }
            set { SIGListVar.dgvBackColor = value; }
        }
        /// <summary>
        /// datagridview 行交替颜色
        /// </summary>
        public static Color DgvRowColor
        {
            get { return SIGListVar.dgvRowColor; }
            set { SIGListVar.dgvRowColor = value; }
        }

        private static BorderStyle dgvBorderStyle = BorderStyle.Fixed3D;
        private static Color dgvBackColor = Color.White;
        /// <summary>
        /// Default alternating-row colour is a light grey slightly darker than the white grid
        /// background.
        /// </summary>
        private static Color dgvRowColor = Color.FromArgb(245, 245, 245);
    }
}
