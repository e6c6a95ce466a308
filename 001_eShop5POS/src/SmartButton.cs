/*
 * Turns SmartLabel into a focusable button that can be reached from the keyboard. It joins the tab
 * order, keeps the arrow keys as input, and draws a dotted focus rectangle while focused. It
 * implements IButtonControl, so a form can fire it through PerformClick, which raises the same
 * Click event as a mouse click. It also turns on SmartLabel's disabled styling with its own grey
 * colours.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;


namespace eShop5POS
{
    /// <summary>
    /// All tile drawing comes from SmartLabel; this class only adds focus, keyboard and
    /// IButtonControl behaviour on top of it.
    /// </summary>
    public class SmartButton : SmartLabel, IButtonControl
    {
        /// <summary>
        /// Set by the owning form through NotifyDefault when this control becomes, or stops being,
        /// its default button.
        /// </summary>
        private bool isDefault = false;
        private DialogResult m_DialogResult;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Grey for text and border while disabled; the constructor copies these, with a
        /// transparent background, into the inherited Disable* properties.
        /// </summary>
        private Color _disableForeColor = Color.FromArgb(176, 176, 176);
        private Color _disableBorderColor = Color.FromArgb(176, 176, 176);

        Color _disableBackgroundColor = Color.Transparent;
        public SmartButton()
            : base()
        {
            InitializeComponent();
            // Label turns TabStop off by default; this and the Selectable style below let the
            // button take focus by Tab and by click.
            this.TabStop = true;
            this.IsMessage = false;
            this.Selected = false;
            this.DisableStyle = true;
            this.SetStyle(ControlStyles.Selectable | ControlStyles.UserMouse, true);

            this.DisableBackgroundColor = this._disableBackgroundColor;
            this.DisableBorderColor = this._disableBorderColor;
            this.DisableForeColor = this._disableForeColor;

        }

        #region 属性
  
        [Description("是否支持tab键"), Category("Others"), Browsable(true), DefaultValue(true), EditorBrowsable(EditorBrowsableState.Always)]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;

            }
            set
            {
                base.TabStop = value;
            }
        }
        #endregion


        #region 事件

        /// <summary>
        /// Repaints on gaining and losing focus, so OnPaint adds or removes the focus rectangle.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            this.Invalidate();
            base.OnEnter(e);

        }

        protected override void OnLeave(EventArgs e)
        {
            this.Invalidate();
            base.OnLeave(e);
        }


        /// <summary>
        /// Reporting the arrows as input keys stops them from moving focus between controls, so
        /// they reach this control's key events.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (this.Focused)
            {
                // The focus rectangle is drawn 2 px inside the display area, on top of what
                // SmartLabel painted; e.g. a 100×50 button gets one at (2,2) sized 96×46.
                Rectangle rc = this.DisplayRectangle;
                rc.Inflate(-2, -2);

                ControlPaint.DrawFocusRectangle(pe.Graphics, rc);
            }
        }

        [Category("Others")]
        public DialogResult DialogResult
        {
            get
            {
                return m_DialogResult;
            }
            set
            {
                m_DialogResult = value;
            }
        }

        public void NotifyDefault(bool value)
        {
            this.isDefault = value;
        }

        /// <summary>
        /// Raises the same Click event as a mouse click; this is how a form fires its accept or
        /// cancel button.
        /// </summary>
        public void PerformClick()
        {
            this.OnClick(EventArgs.Empty);
        }


        #endregion

        #region 非客户端区域绘制事件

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
