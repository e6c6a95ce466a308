namespace eShop5POS.Device
{
    /// <summary>
    /// 明华RF-35LT 读写器，M1卡
    /// </summary>
    public class RW_X86_MW_RF35LT_M1 : IcCardReadWriter
    {
        protected override string CardKind
        {
            get { return "M1"; }
        }

        public override string ToString()
        {
            return "明华RF-35LT";
        }
    }
}
