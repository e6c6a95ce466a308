/*
 * Carries operation, shopid and code for a shop request. ToString formats them as
 * "operation=…&shopid=…&code=…" in that order, with null members appearing as empty values.
 */
using System.Collections.Generic;
using System.Linq;

namespace eShop5POS.MODEL.WOrder
{
    public class WxShopRequest
    {
        public string operation { get; set; }
        public string shopid { get; set; }
        public string code { get; set; }

        public override string ToString()
        {
            var args = new List<string>();
            args.Add(string.Format("operation={0}", operation));
            args.Add(string.Format("shopid={0}", shopid));
            args.Add(string.Format("code={0}", code));
            return string.Join("&", args);
        }
    }
}
