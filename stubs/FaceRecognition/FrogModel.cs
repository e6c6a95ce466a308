// Stands in for the face-recognition SDK FaceRecognition (the WeChat-frog terminal's messages):
// the answers it gives and what the POS shows on it (basket, member, recharge).
using System.Collections.Generic;

namespace FaceRecognition.Model.WXFrog
{
    public class MainRefMsg<T>
    {
        public bool status { get; set; }
        public string Msg { get; set; }
        /// <summary>what the terminal read: open id or face code (WeChat terminals)</summary>
        public string MsgData { get; set; }
        /// <summary>what the terminal read: user id or face code (Alipay dragonfly)</summary>
        public string UidOrFaceCode { get; set; }
    }

    /// <summary>What the terminal answers when it is started.</summary>
    public class ServerRefModel
    {
    }

    public class FrogModelMain<T>
    {
        public T Data { get; set; }
    }

    public class FrogItemData
    {
        public string flow_no { get; set; }
        public decimal real_amt { get; set; }
        public decimal promotion_amt { get; set; }
        public List<FrogItemInfo> items { get; set; }
    }

    public class FrogItemInfo
    {
        public string item_no { get; set; }
        public string item_name { get; set; }
        public decimal sale_price { get; set; }
        public decimal sale_qty { get; set; }
        public decimal sale_money { get; set; }
    }

    public class VipCommitModel
    {
        public string vip_no { get; set; }
        public string vip_name { get; set; }
        public string mobile { get; set; }
        public decimal vip_accnum { get; set; }
        public decimal residual_amt { get; set; }
        public string saving_flag { get; set; }
        public string acc_flag { get; set; }
        public int use_num { get; set; }
        public int coupon_num { get; set; }
        public List<CouponInfo> coupons { get; set; }
    }

    public class CouponInfo
    {
        public decimal face_amt { get; set; }
        public string effect_date { get; set; }
        public string expire_date { get; set; }
        public string desc_short { get; set; }
        public string desc_detail { get; set; }
        public string condition_use { get; set; }
    }

    public class FrogChargeInfo
    {
        public string card_no { get; set; }
        public decimal recharge_amt { get; set; }
    }
}
