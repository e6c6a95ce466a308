namespace eShop5POS.Commen
{
    /// <summary>
    /// 安全组件版本接口的请求：data 为加密后的 RequestDataInfo
    /// </summary>
    public class RequestStr
    {
        public string data { get; set; }
    }
}
