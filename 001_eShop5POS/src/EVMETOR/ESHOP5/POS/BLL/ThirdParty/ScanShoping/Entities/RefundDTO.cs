/*
 * Refund notice sent to the online service after a till refund. It holds the shop, order, amount,
 * refund kind and a millisecond timestamp. CreateTimeStamp must be called before ToString so the
 * timestamp field is filled.
 */
using System;

namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Entities
{
    /// <summary>
    /// 线下退货通知线上传到的对象
    /// </summary>
    public class RefundDTO : BaseDTO
    {
        /// <summary>
        /// 店铺标识
        /// </summary>
        public string ShopId { get; set; }

        /// <summary>
        /// 订单编码
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 表示时间戳
        /// </summary>
        public string TimeStamp { get; private set; }

        /// <summary>
        /// 退款总金额
        /// </summary>
        public decimal? Amt { get; set; }

        /// <summary>
        /// 退货类型
        /// </summary>
        public OrderStatus OrderStatus { get; set; }

        /// <summary>
        /// 创建表示时间戳
        /// </summary>
        public void CreateTimeStamp()
        {
            // The epoch is shifted to local time so that subtracting it from DateTime.Now gives
            // milliseconds since the Unix epoch.
            DateTime dateTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            // Ticks are 100 ns, so dividing by 10000 gives milliseconds. For example, 1.5 s is
            // 15,000,000 ticks, which gives 1500.
            long ticks = (DateTime.Now.Ticks - dateTime.Ticks) / 10000L;
            TimeStamp = ticks.ToString();
        }

        public override string ToString()
        {
            // Amt is rounded to two places with Math.Round's default to-even rule (12.345 becomes
            // 12.34), and a null Amt is sent as "0.00". Type is "all" only for RefundFull; every
            // other status is sent as "part".
            return "{"
                  + "\"shopid\":\"" + ShopId + "\","
                  + "\"orderno\":\"" + OrderNo + "\","
                  + "\"amt\":\"" + (Amt.HasValue ? Math.Round(Amt.Value, 2).ToString() : "0.00") + "\","
                  + "\"timestamp\":\"" + TimeStamp + "\","
                  + "\"type\":\"" + (OrderStatus == OrderStatus.RefundFull ? "all" : "part") + "\""
                  + "}";
        }
    }
}
