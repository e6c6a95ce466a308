namespace eShop5POS
{
    /// <summary>
    /// PosBll.WriteSysLog 的日志级别(记入 t_rm_log.record_type)
    /// </summary>
    public static class LogErrorLevel
    {
        /// <summary>
        /// 流程记录，如"付款数据保存成功"(销售窗体同一条记为 2)
        /// </summary>
        public const int Debug = 2;
    }
}
