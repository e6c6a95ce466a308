namespace AutoPosAPI.Model
{
    /// <summary>
    /// 自助收银订单中的一行商品
    /// </summary>
    public class ItemInfo
    {
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public decimal ItemPrice { get; set; }
        public decimal ItemQty { get; set; }
    }
}
