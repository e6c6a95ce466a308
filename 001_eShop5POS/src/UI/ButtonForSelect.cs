/*
 * Flat button that marks itself selected when it receives focus. Its Enter handler clears Selected
 * on each ButtonForSelect among the parent's controls, itself included, and then sets its own, and
 * the Selected setter recolours the background to match.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace eShop5POS.UI
{
    public class ButtonForSelect : Button
    {
        #region 属性
        private bool _selected = false;
        [Description("是否选中"), DefaultValue(false)]
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                // A selected button gets a pale warm background; an unselected one gets light
                // grey.
                if(_selected)
                {
                    this.BackColor = Color.FromArgb(255, 245, 230);
                }
                else
                {
                    this.BackColor = Color.FromArgb(238, 238, 238);
                }
            }
        }
        #endregion

        #region 构造函数
        public ButtonForSelect()
        {
            InitializeComponent();
        }

        public ButtonForSelect(System.ComponentModel.IContainer container)
        {
            // Adding the button to the container ties its disposal to the container's.
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        #region 事件处理函数
        private void ButtonForSelect_Enter(object sender, EventArgs e)
        {
            // Needs a parent; sibling controls that are not ButtonForSelect are skipped.
            foreach (Control control in Parent.Controls)
            {
                ButtonForSelect btnSelect = control as ButtonForSelect;
                if (btnSelect != null)
                {
                    btnSelect.Selected = false;
                }
            }
            this.Selected = true;
        }
        #endregion

        #region VS自动生成的代码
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
            this.SuspendLayout();
            // 
            // ButtonForSelect
            // 
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Enter += new System.EventHandler(this.ButtonForSelect_Enter);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components; 
        #endregion
    }
}
