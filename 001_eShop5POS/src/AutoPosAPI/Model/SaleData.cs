using System.Collections.Generic;

namespace AutoPosAPI.Model
{
    /// <summary>
    /// 自助收银机载入的订单
    /// </summary>
    public class SaleData
    {
        public List<ItemInfo> ItemInfoList { get; set; }
    }
}
