namespace eShop5POS.Commen
{
    /// <summary>
    /// 安全组件版本接口的返回：加密的版本信息、签名和更新包名
    /// </summary>
    public class InfoVersion
    {
        public string Data { get; set; }
        public string Sign { get; set; }
        public string ZipName { get; set; }
    }
}
