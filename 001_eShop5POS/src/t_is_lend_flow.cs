namespace eShop5POS
{
    /// <summary>
    /// 物品租赁/保管流水（t_is_lend_flow，上传后台 SaveRentProjectFlow）
    /// </summary>
    public class t_is_lend_flow
    {
        public string flow_no { get; set; }
        public string trans_no { get; set; }
        public string c_name { get; set; }
        public string c_address { get; set; }
        public string c_tel { get; set; }
        public string memo { get; set; }
        public string oper_id { get; set; }
        public decimal? sale_qty { get; set; }
        public decimal? rent_price { get; set; }
        public decimal? rent_amt { get; set; }
        public decimal? cost_price { get; set; }
        public decimal? cost_amt { get; set; }
    }
}
