using System.Text;
using Stubs.Devices;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 中科英泰 ACS-S363 PC秤(打印、钱箱)；秤的SDK由 Stubs.Devices.PcScale 代替。返回 240 为成功。
    /// </summary>
    public class ZKYT : PCScaleBalance
    {
        public ZKYT() : base(true)
        {
        }

        public override string GetName()
        {
            return "中科英泰ACS-S363";
        }

        public static int PrintText(StringBuilder text, int font_size) => PcScale.PrintText(text.ToString(), font_size);

        public static int BeginPrint() => PcScale.BeginPrint();

        public static int read_standard(byte[] buffer) => PcScale.ReadStandard(buffer);

        public static int OpenCashDrawerEx() => PcScale.OpenDrawer();

        protected override int SdkPrint(string text, bool isBig) => PrintText(new StringBuilder(text), isBig ? 48 : 24);

        protected override int SdkBeginPrint() => BeginPrint();

        protected override int SdkOpenDrawer() => OpenCashDrawerEx();

        protected override int SdkDisplay(string text) => PcScale.Display(text);

        protected override int SdkZero() => PcScale.Zero();

        protected override int SdkRead(byte[] frame) => read_standard(frame);
    }
}
