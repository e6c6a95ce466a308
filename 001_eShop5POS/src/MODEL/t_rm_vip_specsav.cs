/*
 * Holds one card's value movement as plain auto-properties. The strings start null, and the
 * decimals start at 0.
 */
namespace eShop5POS.MODEL
{
    public class t_rm_vip_specsav
    {
        public decimal flow_id { get; set; }
        public string card_id { get; set; }
        public decimal acc_num { get; set; }
        public decimal real_num { get; set; }
        public decimal dec_num { get; set; }
        public string check_flag { get; set; }
        public string check_items { get; set; }
        public string memo { get; set; }
        public string value_type { get; set; }
        public decimal pay_amt { get; set; }

    }
}
