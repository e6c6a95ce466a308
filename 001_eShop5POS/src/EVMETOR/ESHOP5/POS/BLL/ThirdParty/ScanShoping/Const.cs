namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping
{
    /// <summary>
    /// 常量类
    /// </summary>
    public class Const
    {
        /// <summary>
        /// 网络请求协议
        /// </summary>
        public static readonly string HttpType = "https";
        public static readonly string EncryptKey = "YOUR_ENCRYPT_KEY";

        public static string Url
        {
            get
            {
                if (eShop5POS.RetailGlobal.IsScanShopingNotTest)
                {
                    return string.Format("{0}://{1}/", HttpType, "prod.scanorder.example");
                }

                return string.Format("{0}://{1}/", HttpType, "test.scanorder.example");
            }
        }

        public static readonly string RefundApiAction = "api/StoreApi/Refund";
    
    }
}
