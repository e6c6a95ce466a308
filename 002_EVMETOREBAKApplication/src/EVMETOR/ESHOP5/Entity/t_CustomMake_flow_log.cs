using System;

namespace EVMETOR.ESHOP5.Entity
{
    /// <summary>
    /// 蛋糕预订流程日志
    /// </summary>
    public class t_CustomMake_flow_log
    {
        public long Id { get; set; }
        public string sheet_no { get; set; }
        public int flow_id { get; set; }
        public string operid { get; set; }
        public DateTime? updated { get; set; }
        public string title { get; set; }
        public string log_content { get; set; }
    }
}
