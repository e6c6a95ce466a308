/*
 * Settings for the scan-and-buy refund API: the encryption key, the refund endpoint path, and the
 * base URL, which comes from the local "scanshoping_url" setting.
 */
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
                // The production-or-test flag only chooses which default base address is passed
                // in. The same "scanshoping_url" key is read in both cases.
                if (eShop5POS.RetailGlobal.IsScanShopingNotTest)
                {
                    return eShop5POS.Gfunc.GetLocalSysParam("pos", "scanshoping_url", string.Format("{0}://{1}/", HttpType, "prod.scanorder.example"), eShop5POS.RetailGlobal.InitFile);
                }

                return eShop5POS.Gfunc.GetLocalSysParam("pos", "scanshoping_url", string.Format("{0}://{1}/", HttpType, "test.scanorder.example"), eShop5POS.RetailGlobal.InitFile);
            }
        }

        public static readonly string RefundApiAction = "api/StoreApi/Refund";
    
    }
}
