using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 弹出对话框时盖在主窗体上的半透明黑色遮罩
    /// </summary>
    public class FrmMask : Form
    {
        public FrmMask()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.Black;
            this.Opacity = 0.5;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
        }
    }
}
