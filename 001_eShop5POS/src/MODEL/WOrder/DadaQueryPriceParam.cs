/*
 * Two request parameter classes whose ToString emits key=value pairs joined by "&" in a fixed
 * order. A null member yields an empty value, so orderno "A1" with a null weight gives
 * "orderno=A1&weight=".
 */
using System.Collections.Generic;
using System.Linq;

namespace eShop5POS.MODEL.WOrder
{
    public class DadaQueryPriceParam
    {
        public string orderno { get; set; }
        public decimal? weight { get; set; }

        public override string ToString()
        {
            var args = new List<string>();
            args.Add(string.Format("orderno={0}", orderno));
            args.Add(string.Format("weight={0}", weight));
            return string.Join("&", args);
        }
    }

    public class DadaOrderSendParam
    {
        public string orderno { get; set; }
        public string deliveryNo { get; set; }

        public override string ToString()
        {
            var args = new List<string>();
            args.Add(string.Format("orderno={0}", orderno));
            args.Add(string.Format("deliveryNo={0}", deliveryNo));
            return string.Join("&", args);
        }
    }
}
