/*
 * Carries a coupon-list reply: a success flag and message around a list of coupon records whose
 * fields match the detail reply, except that useStore is absent.
 */
using System.Collections.Generic;

namespace eShop5POS
{
    public class GiftCertQueryResponseDTO
    {
        public bool success { get; set; }
        public string message { get; set; }
        public List<Data> data { get; set; }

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
            public string startTimeStr { get; set; }
            public string endTimeStr { get; set; }
            /// <summary>
            /// This field is held as a string here, unlike the int in
            /// GiftCertDetailResponseDTO.Data, so compare it with "1" or "2" rather than with
            /// numbers.
            /// </summary>
            public string couponType { get; set; }
            public string couponAmt { get; set; }
            /// <summary>
            /// 折扣
            /// </summary>
            public string zheKou { get; set; }
            
        }
    }
}
