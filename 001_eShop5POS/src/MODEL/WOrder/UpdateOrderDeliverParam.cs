/*
 * Parameters for updating an order's delivery, turned by ToString into nine "key=value" pairs
 * joined with "&". Per the captions, delivery_type 1 is express delivery and 2 is delivery-staff
 * delivery. isotherexpress 1 uses an existing express entry, and 2 adds a new one described by
 * other_express_company_name and other_express_no.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace eShop5POS.MODEL.WOrder
{
    public class UpdateOrderDeliverParam
    {
        [DisplayName("订单编号")]
        public string orderno { get; set; }
        [DisplayName("配送方式（1-快递配送；2-配送员配送")]
        public int delivery_type { get; set; }
        [DisplayName("(1:已有快递发货，2：新增快递发货)")]
        public int isotherexpress { get; set; }
        [DisplayName("快递公司名称")]
        public string other_express_company_name { get; set; }
        [DisplayName("快递单号")]
        public string other_express_no { get; set; }
        [DisplayName("快递公司Id")]
        public long? express_company { get; set; }
        [DisplayName("配送员ID")]
        public long? delivery_man { get; set; }
        [DisplayName("配送员名称")]
        public string delivery_man_name { get; set; }
        [DisplayName("配送员电话")]
        public string delivery_tel { get; set; }

        public override string ToString()
        {
            var args = new List<string>();
            args.Add(string.Format("orderno={0}", orderno));
            // The delivery_type property is written under the key "deliver_type", not under its
            // own name.
            args.Add(string.Format("deliver_type={0}", delivery_type));
            args.Add(string.Format("isotherexpress={0}", isotherexpress));
            args.Add(string.Format("other_express_company_name={0}", other_express_company_name));
            args.Add(string.Format("other_express_no={0}", other_express_no));
            // Nullable IDs format as empty when null, giving "express_company=" in the output.
            args.Add(string.Format("express_company={0}", express_company));
            args.Add(string.Format("delivery_man={0}", delivery_man));
            args.Add(string.Format("delivery_man_name={0}", delivery_man_name));
            args.Add(string.Format("delivery_tel={0}", delivery_tel));
            return string.Join("&", args);
        }
    }
}
