namespace eShop5POS.Device
{
    /// <summary>
    /// 龙飞RF-01 读写器，M1卡
    /// </summary>
    public class RW_X86_LF_M1 : IcCardReadWriter
    {
        protected override string CardKind
        {
            get { return "M1"; }
        }

        public override string ToString()
        {
            return "龙飞RF-01";
        }
    }
}
