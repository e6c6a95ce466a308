namespace eShop5POS.Device
{
    /// <summary>
    /// 明华澳汉读写器，SLE4428卡；密钥为代理商号
    /// </summary>
    public class RW_SLE4428 : IcCardReadWriter
    {
        protected override string CardKind
        {
            get { return "SLE4428"; }
        }

        public override string ToString()
        {
            return "明华澳汉SLE4428";
        }
    }
}
