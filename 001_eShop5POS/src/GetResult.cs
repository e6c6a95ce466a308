using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace eShop5POS
{
    /// <summary>
    /// Top-level reply from the shop service. It holds errorCode and errorMessage plus the order
    /// list. data is null when the reply has no data key, and an empty list when the key is there
    /// with no orders. Check both before looping over it.
    /// </summary>
    public class GetResult
    {
        /// <summary>
        /// 错误编码
        /// </summary>
        public string errorCode { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string errorMessage { get; set; }
        /// <summary>
        /// 数据集
        /// </summary>
        public List<Data> data { get; set; }

        /// <summary>
        /// One order. It pairs the header with its gift lines. Either one can be null when the
        /// reply leaves the key out, so check before reading them.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// 礼品索订单主表
            /// </summary>
            public GiftOrderMaster giftOrderMaster { get; set; }
            /// <summary>
            /// 礼品索订单明细
            /// </summary>
            public List<GiftOrderDetail> giftOrderDetail { get; set; }

            /// <summary>
            /// Order header as the shop service returns it. The property names are the JSON keys.
            /// There is no JsonProperty attribute, so renaming a property silently leaves it null
            /// or 0. The status and delivery codes are strings, not numbers, so compare them with
            /// "0", "1" and so on. All the time fields are strings too, so any date handling has to
            /// parse them first.
            /// </summary>
            public class GiftOrderMaster
            {
                /// <summary>
                ///商铺编号
                /// </summary>
                public string shopid { get; set; }
                /// <summary>
                /// 礼品店编号
                /// </summary>
                public string branch_no { get; set; }
                /// <summary>
                /// 店铺名称
                /// </summary>
                public string branch_name { get; set; }
                /// <summary>
                /// 用户openid
                /// </summary>
                public string openid { get; set; }
                /// <summary>
                /// 会员卡编号
                /// </summary>
                public string card_id { get; set; }
                /// <summary>
                /// 订单编号
                /// </summary>
                public string order_no { get; set; }
                /// <summary>
                /// 订货人姓名
                /// </summary>
                public string orderman { get; set; }
                /// <summary>
                /// 订货人电话
                /// </summary>
                public string ordertel { get; set; }
                /// <summary>
                /// 送货地址
                /// </summary>
                public string address { get; set; }
                /// <summary>
                /// 配送方式 1自提 2送货上门
                /// </summary>
                public string deliver_type { get; set; }
                /// <summary>
                /// 配送费用
                /// </summary>
                public decimal deliver_fee { get; set; }
                /// <summary>
                /// 配送状态 0未配送 1已配送 2自动确认
                /// </summary>
                public string deliver_status { get; set; }
                /// <summary>
                /// 订单状态 0未处理 1已受理 2礼品已备好 3已兑换
                /// </summary>
                public string order_status { get; set; }
                /// <summary>
                /// 订单备注
                /// </summary>
                public string order_remark { get; set; }
                /// <summary>
                /// 兑换礼品消费积分
                /// </summary>
                public decimal total_credit { get; set; }
                /// <summary>
                /// 订货时间
                /// </summary>
                public string order_time { get; set; }
                /// <summary>
                /// 配送时间
                /// </summary>
                public string deliver_time { get; set; }
                /// <summary>
                /// 商铺回复
                /// </summary>
                public string reply { get; set; }
                /// <summary>
                /// 礼品店处理时间
                /// </summary>
                public string operdate { get; set; }
                /// <summary>
                /// 主表id
                /// </summary>
                public int Id { get; set; }
            }
           
            /// <summary>
            /// One gift line of an order. It points back to its header by ordermaster_id, which
            /// carries the header's Id, and also repeats order_no. Match on those values, not on
            /// list position. exchange_time is kept as a string and is never parsed here. A missing
            /// decimal field comes back as 0, which looks the same as a real zero quantity or
            /// credit.
            /// </summary>
            public class GiftOrderDetail
            {
                /// <summary>
                /// 店铺编号
                /// </summary>
                public string shopid { get; set; }
                /// <summary>
                /// 用户openid
                /// </summary>
                public string openid { get; set; }
                /// <summary>
                /// 主表id
                /// </summary>
                public int ordermaster_id { get; set; }
                /// <summary>
                /// 订单编号
                /// </summary>
                public string order_no { get; set; }
                /// <summary>
                /// 礼品编号
                /// </summary>
                public string gift_no { get; set; }
                /// <summary>
                /// 礼品名称
                /// </summary>
                public string gift_name { get; set; }
                /// <summary>
                /// 兑换数量
                /// </summary>
                public decimal order_quantity { get; set; }
                /// <summary>
                /// 兑换消耗积分
                /// </summary>
                public decimal exchange_credit { get; set; }
                /// <summary>
                /// 兑换时间
                /// </summary>
                public string exchange_time { get; set; }
                /// <summary>
                /// 明细id
                /// </summary>
                public int Id { get; set; }            
            }
        }
    }
}
