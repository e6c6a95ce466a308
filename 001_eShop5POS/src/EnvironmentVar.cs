namespace eShop5POS
{
    /// <summary>
    /// 运行环境参数（加密锁、产品、版本、POS号等），交给运行环境检查(SIEnvironment)
    /// </summary>
    public class EnvironmentVar
    {
        public string DongleNo { get; set; }
        public string DongleSn { get; set; }
        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public string VerDate { get; set; }
        public string UserName { get; set; }
        public string RegNum { get; set; }
        public string PosNo { get; set; }
        public string IsOnline { get; set; }
        public string ProxyServer { get; set; }
        public bool bIsGrant31 { get; set; }
        public int intEnvFlag { get; set; }
        public bool EnabledWin8 { get; set; }
    }
}
