using System.ComponentModel;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 窗体上的普通按钮
    /// </summary>
    public class ButtonEx : Button
    {
        public ButtonEx()
        {
        }

        public ButtonEx(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
