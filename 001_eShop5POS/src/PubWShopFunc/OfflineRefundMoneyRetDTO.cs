using System.Collections.Generic;

namespace PubWShopFunc
{
    /// <summary>
    /// 微订单线下退款的结果
    /// </summary>
    public class OfflineRefundMoneyRetDTO
    {
        public bool success { get; set; }
        public string msg { get; set; }
        public List<PayRetDataDTO> data { get; set; }
    }
}
