using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// POS主窗体
    /// </summary>
    public partial class FrmMain : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        #region ILogic 成员
        /// <summary>
        /// i店切换
        /// </summary>
        private void ChangeIshop()
        {
            if (checkNumber == 1)
            {
                this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Top;
                this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, 0);
                checkNumber = 2;
            }
            else
            {
                this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
                this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.Bounds.Height <= 800 ? Screen.PrimaryScreen.Bounds.Height : Screen.PrimaryScreen.Bounds.Height - 35);
                checkNumber = 1;
            }
        }
        #endregion
    }
}
