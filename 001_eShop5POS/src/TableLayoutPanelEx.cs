using System.ComponentModel;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 双缓冲的 TableLayoutPanel，按钮网格重绘时不闪烁
    /// </summary>
    public class TableLayoutPanelEx : TableLayoutPanel
    {
        public TableLayoutPanelEx()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public TableLayoutPanelEx(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
