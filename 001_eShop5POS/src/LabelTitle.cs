using System.ComponentModel;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 窗体标题栏文字
    /// </summary>
    public class LabelTitle : Label
    {
        public LabelTitle()
        {
        }

        public LabelTitle(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
