namespace eShop5POS
{
    /// <summary>
    /// 系统日志来源(WriteSysLog 的 record_type)；收银台操作记 2，与会员登录、交易保存等操作日志相同
    /// </summary>
    public enum logSource
    {
        POS = 2
    }
}
