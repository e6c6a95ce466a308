/*
 * Holds the order and branch numbers for a discount voucher request. ToString writes
 * "orderno=…&branchno=…", orderno first, with null values rendered empty.
 */
using System.Collections.Generic;

namespace eShop5POS.MODEL.WOrder
{
    public class DiscountVoucher
    {
        public string branchno { get; set; }
        public string orderno { get; set; }

        public override string ToString()
        {
            var args = new List<string>();
            args.Add(string.Format("orderno={0}", orderno));
            args.Add(string.Format("branchno={0}", branchno));
            return string.Join("&", args);
        }
    }
}
