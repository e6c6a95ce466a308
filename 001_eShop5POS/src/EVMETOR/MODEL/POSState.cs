using eShop5POS;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 收银状态的别名：Idle 即等待录入商品（PosOpState.PLU）
    /// </summary>
    public static class POSState
    {
        public const PosOpState Idle = PosOpState.PLU;
    }
}
