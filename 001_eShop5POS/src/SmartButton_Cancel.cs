/*
 * Wraps a SmartButton, docked to fill the control, so that it can act as a form's cancel button. A
 * click on the inner button is raised again as this control's own Click, so handlers attach to the
 * wrapper. When Escape reaches this control during key processing, the owning form's DialogResult
 * is set to Cancel and the form is closed. Entering or leaving focus repaints the control, and
 * OnPaint then draws or leaves out a focus rectangle. TabStop, ForeColor and Font pass straight
 * through to the base and are redeclared only to change how the designer shows them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace eShop5POS
{
    public class SmartButton_Cancel : System.Windows.Forms.UserControl, IButtonControl
    {
        private bool isDefault;
        /// <summary>
        /// Read only by PerformClick; it is never given to the inner button, whose own DialogResult
        /// is set to None in InitializeComponent.
        /// </summary>
        private DialogResult m_DialogResult;

        private System.ComponentModel.IContainer components;

        [Category("Others")]
        [Description("是否支持tab键")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(true)]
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

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(typeof(Color), "0,0,0")]
        [Browsable(false)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        public SmartButton_Cancel()
        {
            this.TabStop = true;
            InitializeComponent();

        }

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

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape is handled here and does not go on to the base, so the parent form's own
            // Escape handling never sees it; every other key goes to the base.
            if (keyData == Keys.Escape)
            {
                this.FindForm().DialogResult = DialogResult.Cancel;
                this.FindForm().Close();
                return false;
            }

            return base.ProcessDialogKey(keyData);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Focused)
            {
                Rectangle rect = this.DisplayRectangle;
                // Shrinks the rectangle by 2 pixels on each side: a 100x41 display area becomes a
                // 96x37 rectangle at (2,2).
                rect.Inflate(-2, -2);
                ControlPaint.DrawFocusRectangle(e.Graphics, rect);
            }

            base.OnPaint(e);

        }

        /// <summary>
        /// Raises Click with this control as the sender, so subscribers see the wrapper and not the
        /// inner button.
        /// </summary>
        private void smartButton1_Click(object sender, EventArgs e)
        {
            OnClick(EventArgs.Empty);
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

        // 定义 IButtonControl 的函数
        public void NotifyDefault(bool value)
        {
            // The form calls this to say whether this control is its default button; the value is
            // only stored.
            isDefault = value;
        }

        /// <summary>
        /// A form calls this when Enter or Escape maps to this as its accept or cancel button. Click
        /// is raised and the stored DialogResult is passed to the form; the inner button does not click.
        /// </summary>
        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
            Form form = this.FindForm();
            if (form != null && m_DialogResult != DialogResult.None)
            {
                form.DialogResult = m_DialogResult;
            }
        }

        /// <summary>
        /// components holds only designer-created components; the inner button is a child control,
        /// so the base Dispose disposes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Filled across the whole 100x41 area, so it receives the mouse clicks meant for the
        /// wrapper.
        /// </summary>
        private SmartButton smartButton1;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.smartButton1 = new SmartButton();
            this.SuspendLayout();
            //
            // smartButton1
            //
            this.smartButton1.BackColor = System.Drawing.Color.Transparent;
            this.smartButton1.BaseColor = System.Drawing.Color.Transparent;
            this.smartButton1.BorderColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.smartButton1.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartButton1.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.smartButton1.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartButton1.DisableBorderColor = System.Drawing.Color.FromArgb(176, 176, 176);
            this.smartButton1.DisableForeColor = System.Drawing.Color.FromArgb(176, 176, 176);
            this.smartButton1.DisableStyle = true;
            this.smartButton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smartButton1.ForeColor = System.Drawing.Color.Black;
            this.smartButton1.Hover = false;
            this.smartButton1.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.smartButton1.ImageWidth = 30;
            this.smartButton1.Location = new System.Drawing.Point(0, 0);
            this.smartButton1.Name = "smartButton1";
            this.smartButton1.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartButton1.NextLineTxt = "";
            this.smartButton1.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.smartButton1.Size = new System.Drawing.Size(100, 41);
            this.smartButton1.TabIndex = 0;
            this.smartButton1.TabStop = true;
            this.smartButton1.Text = "退出(Esc)";
            this.smartButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartButton1.Click += new System.EventHandler(this.smartButton1_Click);
            //
            // SmartButton_Cancel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.smartButton1);
            this.Name = "SmartButton_Cancel";
            this.Size = new System.Drawing.Size(100, 41);
            this.ResumeLayout(false);

        }
        #endregion

    }

}
