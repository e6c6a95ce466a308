using Stubs.Devices;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 中科英泰 ACS-S313 PC秤：打印机口(OpenSComm)与秤口(OpenADCom)分开；秤的SDK由 Stubs.Devices.PcScale 代替。
    /// </summary>
    public class ZKYT_ACS_S313 : PCScaleBalance
    {
        public ZKYT_ACS_S313() : base(true)
        {
        }

        public override string GetName()
        {
            return "中科英泰ACS-S313";
        }

        public static int OpenSComm(int port, string baudRate) => PcScale.Ok;

        public static int CloseSComm() => PcScale.BeginPrint();

        public static int PrnCnEn(string text, int font_size) => PcScale.PrintText(text, font_size);

        public static int PrnOpenDrawer() => PcScale.OpenDrawer();

        public static int OpenADCom(int port, int baudRate) => PcScale.Ok;

        public static int read_standard(byte[] buffer) => PcScale.ReadStandard(buffer);

        protected override int SdkPrint(string text, bool isBig) => PrnCnEn(text, isBig ? 64 : 32);

        protected override int SdkBeginPrint() => CloseSComm();

        protected override int SdkOpenDrawer() => PrnOpenDrawer();

        protected override int SdkDisplay(string text) => PcScale.Display(text);

        protected override int SdkZero() => PcScale.Zero();

        protected override int SdkRead(byte[] frame) => read_standard(frame);
    }
}
