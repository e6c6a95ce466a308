namespace AutoPosAPI.Model
{
    /// <summary>
    /// 自助收银机上刷的会员
    /// </summary>
    public class VipInfo
    {
        public string CardId { get; set; }
    }
}
