/*
 * Voucher request and result types. RefundVoucherRequest formats its four fields as
 * "cardid=…&vid=…&orderno=…&branchno=…" in that order, with nulls rendered empty.
 */
using System;
using System.Collections.Generic;

namespace eShop5POS.MODEL.WOrder
{
    public class RefundVoucherRequest
    {
        public string cardid { get; set; }
        public string vid { get; set; }
        public string orderno { get; set; }
        public string branchno { get; set; }

        public override string ToString()
        {
            var args = new List<string>();
            args.Add(string.Format("cardid={0}", cardid));
            args.Add(string.Format("vid={0}", vid));
            args.Add(string.Format("orderno={0}", orderno));
            args.Add(string.Format("branchno={0}", branchno));
            return string.Join("&", args);
        }
    }

    /// <summary>
    /// The money fields are non-nullable decimals and the two times non-nullable DateTime values,
    /// so unset ones read as 0 and DateTime.MinValue. All other fields are strings, null when
    /// unset.
    /// </summary>
    [Serializable]
    public class DVResult
    {
        public decimal fullmoney { get; set; }
        public decimal discountmoney { get; set; }
        public DateTime starttime { get; set; }
        public DateTime endtime { get; set; }
        public string voucherid { get; set; }
        public string vouchername { get; set; }
        public string itemtypes { get; set; }
        public string type { get; set; }
        public string itemsingletypes { get; set; }
        public string branchtypes { get; set; }
        public string Id { get; set; }
    }
}
