namespace ObneNex.Properties
{
    /// <summary>
    /// 窗体用到的图片。图片不在源码中，这里都是空白（透明）占位图。
    /// </summary>
    internal class Resources
    {
        static System.Drawing.Bitmap Blank()
        {
            return new System.Drawing.Bitmap(1, 1);
        }

        internal static System.Drawing.Bitmap 支付宝_手工核销 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 支付宝键盘取消 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 输入框核销 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 支付宝_返回 { get { return Blank(); } }
        internal static System.Drawing.Bitmap 支付宝0_1_ { get { return Blank(); } }
        internal static System.Drawing.Bitmap 输入框支付 { get { return Blank(); } }
    }
}
