namespace EVMETOR.ESHOP5.Domain.Mft.Implement
{
    /// <summary>
    /// 裱花（生产）单原料明细
    /// </summary>
    public class MCDetailDominDTO
    {
        public string item_no { get; set; }
        public string item_name { get; set; }
        public decimal real_qty { get; set; }
        public decimal price { get; set; }
        public decimal sub_amt { get; set; }
    }
}
