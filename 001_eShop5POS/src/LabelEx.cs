/*
 * A Label subclass that keeps a background colour, a border colour, a match flag and a corner
 * style as designer-visible properties, plus a free string in UserProperty. Setting three of these
 * calls Invalidate, so the control repaints. The parameterless constructor makes the inherited
 * BackColor transparent.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;  
using System.Drawing.Imaging;

namespace eShop5POS
{
    public class LabelEx : Label
    { 
        private Color _backgroundColor = Color.FromArgb(15, 186, 255);
        private Color _borderColor = Color.FromArgb(165, 172, 181);
        private bool _isMatchLbl = false;
        private RoundStyle _roundeStyle = RoundStyle.None; 


        [Description("背景颜色")]
        [Browsable(true)]
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; this.Invalidate(); }
        }

        [Browsable(true)]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            // Unlike the other setters, this one stores the value without calling Invalidate, so a
            // new border colour appears only when something else causes a repaint.
            set { _borderColor = value; }
        }

        [DefaultValue("false")]
        public bool IsMatchLbl
        {
            get { return _isMatchLbl; }
            set { _isMatchLbl = value; this.Invalidate(); }
        }

        [Browsable(true)]
        [Description("边框样式")]
        public RoundStyle RoundeStyle
        {
            get { return _roundeStyle; }
            set { _roundeStyle = value; this.Invalidate(); }
        }

        public LabelEx()
        {
            InitializeComponent();
            // A transparent BackColor lets the parent show through behind the label.
            this.BackColor = Color.Transparent;
        }
         private System.ComponentModel.IContainer components;
         
         public LabelEx(System.ComponentModel.IContainer container)
         {
             // Adding the label to the container means it is disposed along with the container.
             // This constructor leaves BackColor at its inherited value.
             container.Add(this);

             InitializeComponent();
         }
         /// <summary>
         /// A plain value holder with no effect on drawing; it starts as an empty string.
         /// </summary>
         string _userProperty = "";
         public string UserProperty
         {
             get
             {
                 return _userProperty;
             }
             set
             {
                 _userProperty = value;
             }
         }

         protected override void Dispose(bool disposing)
         {
             // components may be null, so it is disposed only when set, while base disposal runs
             // in every case.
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
    }
}
