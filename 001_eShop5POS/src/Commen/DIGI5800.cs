using Stubs.Devices;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 寺冈 DIGI-5800 PC秤(打印、客显、钱箱)；秤的SDK由 Stubs.Devices.PcScale 代替。返回 240 为成功。
    /// </summary>
    public class DIGI5800 : PCScaleBalance
    {
        public DIGI5800(bool isPCBalance) : base(isPCBalance)
        {
        }

        public override string GetName()
        {
            return "寺冈DIGI-5800";
        }

        public static int OpenPrinter() => PcScale.Ok;

        public static int ClosePrinterEx() => PcScale.BeginPrint();

        public static int PrintText(string text, int font_size) => PcScale.PrintText(text, font_size);

        public static int ShowDisplayText(int x_pos, int y_pos, int font_size, string text) => PcScale.Display(text);

        public static int read_standard(byte[] buffer) => PcScale.ReadStandard(buffer);

        public static int OpenCashDrawerEx() => PcScale.OpenDrawer();

        protected override int SdkPrint(string text, bool isBig) => PrintText(text, isBig ? 48 : 24);

        protected override int SdkBeginPrint() => ClosePrinterEx();

        protected override int SdkOpenDrawer() => OpenCashDrawerEx();

        protected override int SdkDisplay(string text) => ShowDisplayText(1, 1, 24, text);

        protected override int SdkZero() => PcScale.Zero();

        protected override int SdkRead(byte[] frame) => read_standard(frame);
    }
}
