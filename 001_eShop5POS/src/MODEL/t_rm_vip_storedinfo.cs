/*
 * Holds one stored-service entry for a card as plain string properties, all starting null. Even
 * the amount, the count and the valid days are strings, so callers must parse them before doing
 * arithmetic.
 */
namespace eShop5POS.MODEL
{
    public class t_rm_vip_storedinfo
    {
        public string server_no { get; set; }
        public string server_id { get; set; }
        public string code_name { get; set; }
        public string server_name { get; set; }
        public string stored_flag_zh { get; set; }
        public string consum_amt { get; set; }
        public string consum_count { get; set; }
        public string valid_days { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string stored_flag { get; set; }
        public string stop_flag { get; set; }
        public string memo { get; set; }
    }
}
