namespace eShop5POS
{
    /// <summary>
    /// Plain settings holder; both properties stay at default until set by caller.
    /// </summary>
    public class DownLoadDataParam
    {
        /// <summary>
        /// 是否全部下载
        /// </summary>
        public bool isGetAll{get;set;}
        /// <summary>
        /// 下载步骤标记
        /// </summary>
        public string downLabel{get;set;}
    }
}
