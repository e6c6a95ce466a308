/*
 * Delivery record for one order. Per its DisplayName, delivery_type is 1 for express delivery and
 * 2 for delivery-staff delivery. The matching details sit in the nullable express_company and
 * delivery_man IDs and their names, alongside the express number, shop, order number and a
 * transmissionStatus string.
 */
using System;
using System.ComponentModel;

namespace eShop5POS.MODEL.WOrder
{
    public class ExpressInfo
    {
        public int Id { get; set; }
        [DisplayName("订单ID")]
        public long orderid { get; set; }
        [DisplayName("配送方式（1-快递配送；2-配送员配送")]
        public int delivery_type { get; set; }
        [DisplayName("快递公司")]
        public long? express_company { get; set; }
        [DisplayName("快递公司名称")]
        public string express_company_name { get; set; }
        [DisplayName("快递单号")]
        public string express_no { get; set; }
        [DisplayName("配送员ID")]
        public long? delivery_man { get; set; }
        [DisplayName("配送员名称")]
        public string delivery_man_name { get; set; }
        [DisplayName("新增日期")]
        public DateTime add_date { get; set; }
        [DisplayName("商户ID")]
        public string shopid { get; set; }
        [DisplayName("订单编号")]
        public string orderno { get; set; }
        public string transmissionStatus { get; set; }
    }
}
