/*
 * On-screen keyboard control; each key click sends its Tag through SendKeys as keystrokes.
 */
using System.Windows.Forms;

namespace eShop5POS.UI
{
    /// <summary>
    /// 触摸屏软键盘
    /// </summary>
    public partial class KeyPad : UserControl
    {
        public KeyPad()
        {
            InitializeComponent();
        }
    }
}
