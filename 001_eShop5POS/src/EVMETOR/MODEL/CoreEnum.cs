using eShop5POS;

namespace EVMETOR.MODEL
{
    public class CoreEnum
    {
        /// <summary>
        /// 付款方式代码
        /// </summary>
        public enum PayType
        {
            SAV,
            WXF,
            SPY
        }

        /// <summary>
        /// 会员证件类型，值与发卡界面证件下拉框的顺序一致（从 1 起）
        /// </summary>
        public enum VipCredentials
        {
            [Alias("身份证")]
            IdCard = 1,
            [Alias("军官证")]
            OfficerCard = 2,
            [Alias("驾照")]
            DrivingLicence = 3,
            [Alias("护照")]
            Passport = 4,
            [Alias("学生证")]
            StudentCard = 5,
            [Alias("其它")]
            Other = 6
        }
    }
}
