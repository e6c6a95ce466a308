using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 付款窗体上显示触摸键盘底图的面板
    /// </summary>
    public class KeyBoard : UserControl
    {
        public KeyBoard()
        {
            this.DoubleBuffered = true;
        }
    }
}
