using System.Text;
using Stubs.Devices;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 托利多 iSmart PC秤(打印、客显、钱箱)；秤的SDK由 Stubs.Devices.PcScale 代替。返回 240 为成功。
    /// </summary>
    public class TLDISMART : PCScaleBalance
    {
        public TLDISMART(bool isPCBalance) : base(isPCBalance)
        {
        }

        public override string GetName()
        {
            return "托利多iSmart";
        }

        public static int send_zero_stdcall() => PcScale.Zero();

        /// <summary>
        /// 去皮，sWgt 返回皮重
        /// </summary>
        public static int clear_tare_stdcall(StringBuilder sWgt) => PcScale.Tare(sWgt);

        public static int OpenPrinter_stdcall() => PcScale.Ok;

        public static int ClosePrinterEx_stdcall() => PcScale.Ok;

        /// <summary>
        /// font_size 24 为正常字体，更大为大字体
        /// </summary>
        public static int PrintText_stdcall(StringBuilder text, int font_size) => PcScale.PrintText(text.ToString(), font_size);

        public static int BeginPrint_stdcall() => PcScale.BeginPrint();

        public static int ShowDisplayText_stdcall(int x_pos, int y_pos, int font_size, StringBuilder text) => PcScale.Display(text.ToString());

        public static int read_standard_stdcall(byte[] buffer) => PcScale.ReadStandard(buffer);

        public static int OpenCashDrawerEx_stdcall() => PcScale.OpenDrawer();

        protected override int SdkPrint(string text, bool isBig) => PrintText_stdcall(new StringBuilder(text), isBig ? 48 : 24);

        protected override int SdkBeginPrint() => BeginPrint_stdcall();

        protected override int SdkOpenDrawer() => OpenCashDrawerEx_stdcall();

        protected override int SdkDisplay(string text) => ShowDisplayText_stdcall(1, 1, 24, new StringBuilder(text));

        protected override int SdkZero() => send_zero_stdcall();

        protected override int SdkRead(byte[] frame) => read_standard_stdcall(frame);
    }
}
