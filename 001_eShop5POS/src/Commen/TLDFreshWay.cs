namespace eShop5POS.Commen
{
    /// <summary>
    /// 托利多 FreshWay PC秤，与 iSmart 同一SDK。
    /// </summary>
    public class TLDFreshWay : TLDISMART
    {
        public TLDFreshWay(bool isPCBalance) : base(isPCBalance)
        {
        }

        public override string GetName()
        {
            return "托利多FreshWay";
        }
    }
}
