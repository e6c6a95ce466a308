namespace eShop5POS
{
    public static partial class RetailGlobal
    {
        /// <summary>
        /// 系统付款方式编码
        /// </summary>
        public const string PayCodeRMB = "RMB";
        public const string PayCodeCRD = "CRD";
        public const string PayCodeZFB = "ZFB";
        public const string PayCodeWXF = "WXF";
        public const string PayCodeYZF = "YZF";
        public const string PayCodeWZF = "WZF";

        /// <summary>
        /// 付款界面扫码后自动回车前的等待(毫秒)
        /// </summary>
        public static int PayCodeWaitMs { get; set; } = 300;

        /// <summary>
        /// 付款界面按键定义：会员卡键、条码键、各付款键；空为未定义。RMB_KEY 为现金功能号
        /// </summary>
        public static string PV_VIPCARDDEFINE { get; set; } = "";
        public static string PV_BARDEFINE { get; set; } = "";
        public static string ZFB_KEY { get; set; } = "";
        public static string WX_KEY { get; set; } = "";
        public static string SUP_KEY { get; set; } = "";
        public static string OPD_KEY { get; set; } = "";
        public static string RMB_KEY { get; set; } = "rmb";

        /// <summary>
        /// 餐饮模式(付款界面不自动回车)
        /// </summary>
        public static bool IsRestaurant { get; set; }

        /// <summary>
        /// 总部会员与门店会员相同(总部时微信码不走微信付款)
        /// </summary>
        public static bool IsMemberSame { get; set; }

        /// <summary>
        /// 储值卡限定部类按混合大类比较
        /// </summary>
        public static bool IsMixFamliyComb { get; set; }

        /// <summary>
        /// 联网检测代理
        /// </summary>
        public static string Http_evretia_proxy { get; set; } = "";
    }
}
