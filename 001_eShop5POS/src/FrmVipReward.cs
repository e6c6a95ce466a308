namespace eShop5POS
{
    /// <summary>
    /// 会员积分奖励：与冲减积分同一窗体，积分加到会员上
    /// </summary>
    public class FrmVipReward : FrmVipDec
    {
        public FrmVipReward() : base(true)
        {
        }
    }
}
