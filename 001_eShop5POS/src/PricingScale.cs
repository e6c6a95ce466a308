using System.Runtime.InteropServices;

namespace eShop5POS
{
    /// <summary>
    /// 计价秤串口控件 MSCOMM32.OCX 的注册/注销
    /// </summary>
    public static class PricingScale
    {
        [DllImport("MSCOMM32.OCX")]
        public static extern int DllRegisterServer();

        [DllImport("MSCOMM32.OCX")]
        public static extern int DllUnregisterServer();
    }
}
