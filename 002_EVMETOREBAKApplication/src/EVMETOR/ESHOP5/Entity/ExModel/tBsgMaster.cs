using System;

namespace EVMETOR.ESHOP5.Entity.ExModel
{
    /// <summary>
    /// 出品屏单据及其微信订单的成交时间
    /// </summary>
    public class tBsgMaster : t_bsg_master
    {
        public DateTime? dealtime { get; set; }
    }
}
