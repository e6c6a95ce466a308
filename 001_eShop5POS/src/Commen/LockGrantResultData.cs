namespace eShop5POS.Commen
{
    /// <summary>
    /// 软锁品牌授权(2.1)的返回内容：锁号、序列号、客户名称和客户端数
    /// </summary>
    public class LockGrantResultData
    {
        public string LockNo { get; set; }
        public string SerialNo { get; set; }
        public string Customer { get; set; }
        public int ClientNumber { get; set; }
    }
}
