using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 启动背景窗体：初始化系统后打开登录窗体，登录窗体退出时关闭程序
    /// </summary>
    public partial class FrmBackground : FrmBase
    {
        private bool _isLogined;

        public FrmBackground()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 登录窗体选择退出时置为false
        /// </summary>
        public bool IsLogined
        {
            get { return _isLogined; }
            set { _isLogined = value; }
        }

        /// <summary>
        /// 弹出提示或对话框前隐藏初始化提示，之后再显示
        /// </summary>
        public void SetControlVisible(bool visible)
        {
            panelWait.Visible = visible;
            Application.DoEvents();
        }

        private void FrmBackground_Shown(object sender, EventArgs e)
        {
            Bounds = Screen.PrimaryScreen.Bounds;
            Application.DoEvents();
            // -1 出错(信息在ErrMsg，退出时显示)，0 取消/需重启，8 已启动自动更新，1 成功
            long ret = Gfunc.InitSystem(this);
            if (ret <= 0 || ret == 8)
            {
                Close();
                return;
            }
            Text = RetailGlobal.AppTitle;
            lblTitle.Text = RetailGlobal.AppTitle;
            SetControlVisible(false);
            do
            {
                _isLogined = true;
                using (FrmLogin frmLogin = new FrmLogin(this))
                {
                    frmLogin.ShowDialog(this);
                }
            }
            while (_isLogined);
            Close();
        }

        private void FrmBackground_Resize(object sender, EventArgs e)
        {
            panelWait.Left = (ClientSize.Width - panelWait.Width) / 2;
            panelWait.Top = (ClientSize.Height - panelWait.Height) / 2;
        }
    }
}
