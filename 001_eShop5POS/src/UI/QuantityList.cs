using System.Windows.Forms;

namespace eShop5POS.UI
{
    /// <summary>
    /// 放 QuantityItem 行的滚动面板
    /// </summary>
    public class QuantityList : Panel
    {
        public QuantityList()
        {
            this.AutoScroll = true;
            this.DoubleBuffered = true;
        }
    }
}
