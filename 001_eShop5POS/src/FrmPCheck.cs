using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 权限口令校验窗口；显示期间 IsFormShow 为真，付款界面扫码后的自动回车在此期间不发出
    /// </summary>
    public partial class FrmPCheck : FrmBase
    {
        public static bool IsFormShow { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            IsFormShow = true;
            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IsFormShow = false;
            base.OnFormClosed(e);
        }
    }
}
