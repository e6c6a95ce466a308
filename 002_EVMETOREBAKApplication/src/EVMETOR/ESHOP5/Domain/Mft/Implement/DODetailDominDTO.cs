namespace EVMETOR.ESHOP5.Domain.Mft.Implement
{
    /// <summary>
    /// 店间调拨出库单明细
    /// </summary>
    public class DODetailDominDTO
    {
        public int flow_id { get; set; }
        public int row_id { get; set; }
        public string item_no { get; set; }
        public string item_name { get; set; }
        public decimal large_qty { get; set; }
        public decimal real_qty { get; set; }
        public decimal price { get; set; }
        public decimal sub_amt { get; set; }
        public decimal tax { get; set; }
        public string memo { get; set; }
    }
}
