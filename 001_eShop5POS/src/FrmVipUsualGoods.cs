namespace eShop5POS
{
    /// <summary>
    /// 会员常购商品查询：与常购品牌同一窗体
    /// </summary>
    public class FrmVipUsualGoods : FrmVipUsualBrand
    {
        public FrmVipUsualGoods(string cardNo) : base(cardNo, true)
        {
        }
    }
}
