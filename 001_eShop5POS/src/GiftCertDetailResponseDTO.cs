/*
 * Carries the reply for one gift certificate: a success flag and message around a single Data
 * record with its identifiers, status, validity times, amount and discount.
 */
namespace eShop5POS
{
    public class GiftCertDetailResponseDTO
    {
        public bool success { get; set; }
        public string message { get; set; }
        public Data data { get; set; }
        /// <summary>
        /// This Data is separate from GiftCertQueryResponseDTO.Data, which has no useStore and
        /// types couponType as a string, so records can't be passed between the two directly.
        /// </summary>
        public class Data
        {
            public int id { get; set; }
            public string unitId { get; set; }
            public int couponCategoryId { get; set; }
            public string couponNo { get; set; }
            public string couponName { get; set; }
            public long userId { get; set; }
            public int useStatus { get; set; }
            public string createTime { get; set; }
            public string useTimeStart { get; set; }
            public string useTimeEnd { get; set; }
            public string couponRate { get; set; }
            public string useRule { get; set; }
            public string mobile { get; set; }
            public string useStore { get; set; }
            public string startTimeStr { get; set; }
            public string endTimeStr { get; set; }
            /// <summary>
            /// 现金券1，折扣2
            /// </summary>
            public int couponType { get; set; }
            /// <summary>
            /// The amount and discount arrive as strings and must be parsed before any arithmetic.
            /// </summary>
            public string couponAmt { get; set; }
            /// <summary>
            /// 折扣
            /// </summary>
            public string zheKou { get; set; }
        }
    }
}
