/*
 * Carries the identifiers, amounts, order numbers and goods list for one payment request. It
 * includes merchant and sub-merchant ids, a sell way, a memo and the goods detail as
 * Evmetor.Payments.Model.Good items.
 */
using System.Collections.Generic;
using Evmetor.Payments.Model;

namespace eShop5POS.MODEL
{
    public class WxPayInfo
    {
        public string softdog_id { get; set; }
        public string appi { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string paternerKey { get; set; }
        public string wxpay_serverip { get; set; }
        public string flow_no { get; set; }
        public decimal pay_amt { get; set; }
        public string body { get; set; }
        public string app_name { get; set; }
        public string request_data { get; set; }
        /// <summary>
        /// refund_fee and total_fee are ints while pay_amt is a decimal; the class does no
        /// conversion between them, so each must be set on its own.
        /// </summary>
        public int refund_fee { get; set; }

        public string sell_way { get; set; }

        public string out_trade_no { get; set; }

        public int total_fee { get; set; }

        public string payMemo { get; set; }

        public List<Evmetor.Payments.Model.Good> gd { get; set; }
    }
}
