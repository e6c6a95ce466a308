using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// TabControlNav 画页签用的颜色与尺寸设置
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TabStyleProvider
    {
        private readonly TabControl _tabControl;
        private Point _padding = new Point(6, 3);

        public TabStyleProvider(TabControl tabControl)
        {
            _tabControl = tabControl;
            BorderColor = SystemColors.ControlDark;
            BorderColorHot = SystemColors.ControlDark;
            BorderColorSelected = Color.FromArgb(127, 157, 185);
            CloserColor = Color.DarkGray;
            TextColor = SystemColors.ControlText;
            TextColorDisabled = SystemColors.ControlDark;
            TextColorSelected = SystemColors.ControlText;
            ImageAlign = ContentAlignment.MiddleLeft;
            Opacity = 1F;
            Radius = 2;
            HotTrack = true;
        }

        public Color BorderColor { get; set; }
        public Color BorderColorHot { get; set; }
        public Color BorderColorSelected { get; set; }
        public Color CloserColor { get; set; }
        public Color TextColor { get; set; }
        public Color TextColorDisabled { get; set; }
        public Color TextColorSelected { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public bool FocusTrack { get; set; }
        public bool HotTrack { get; set; }
        public bool ShowTabCloser { get; set; }
        /// <summary>页签底色的不透明度，0 到 1</summary>
        public float Opacity { get; set; }
        public int Overlap { get; set; }
        public int Radius { get; set; }

        /// <summary>页签文字的内边距，同 TabControl.Padding</summary>
        public Point Padding
        {
            get { return _padding; }
            set
            {
                _padding = value;
                _tabControl.Padding = value;
            }
        }
    }
}
