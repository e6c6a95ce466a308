using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 各业务窗体的基类
    /// </summary>
    public class FrmBase : Form
    {
        public FrmBase()
        {
        }
    }
}
