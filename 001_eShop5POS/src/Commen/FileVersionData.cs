namespace eShop5POS.Commen
{
    /// <summary>
    /// 安全组件的版本信息（线上版本验证返回、checkcwg.cfg 记录）
    /// </summary>
    public class FileVersionData
    {
        public string CurrName { get; set; }
        public string Version { get; set; }
        public string FileSign { get; set; }
        public string ZipName { get; set; }
        public string LockNO { get; set; }
        public string LockSN { get; set; }
        public string GetTime { get; set; }
        public string InvalidDate { get; set; }
    }
}
