namespace eShop5POS
{
    /// <summary>
    /// 兑现(缴款)单明细
    /// </summary>
    public class t_rm_payin_detail
    {
        public decimal row_id { get; set; }
        public string casher_id { get; set; }
        public string pay_way { get; set; }
        public decimal par_value { get; set; }
        public decimal rate { get; set; }
        public string memo { get; set; }
    }
}
