namespace eShop5POS.Commen
{
    /// <summary>
    /// 安全组件版本接口的请求内容
    /// </summary>
    public class RequestDataInfo
    {
        public string id { get; set; }
        public string sn { get; set; }
        public string productId { get; set; }
        public string verdate { get; set; }
        public string posno { get; set; }
        public string timestamp { get; set; }
        public string dllname { get; set; }
        public string dllver { get; set; }
    }
}
