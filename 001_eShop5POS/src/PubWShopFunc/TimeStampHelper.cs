using System;

namespace PubWShopFunc
{
    /// <summary>
    /// 微商城接口的时间戳：1970-01-01 (UTC) 起的秒数
    /// </summary>
    public static class TimeStampHelper
    {
        public static string GetTimeStamp(DateTime time)
        {
            return ((long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
        }
    }
}
