using System;

namespace eShop5POS
{
    /// <summary>
    /// 兑现(缴款)单主表
    /// </summary>
    public class t_rm_payin_master
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public DateTime oper_date { get; set; }
        public DateTime? payin_date { get; set; }
        public DateTime? selldate { get; set; }
        public string memo { get; set; }
        public string oper_id { get; set; }
        public decimal sheet_amt { get; set; }
        public string approve_flag { get; set; }
    }
}
