using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 增值功能口令输入窗口；显示期间 IsPwdInput 为真，付款界面扫码后的自动回车在此期间不发出
    /// </summary>
    public partial class FrmPCheckVA : FrmBase
    {
        public static bool IsPwdInput { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            IsPwdInput = true;
            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IsPwdInput = false;
            base.OnFormClosed(e);
        }
    }
}
