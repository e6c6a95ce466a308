using System;

namespace EVMETOR.ESHOP5.Entity
{
    /// <summary>
    /// 出品屏配置
    /// </summary>
    public class t_bsg_configure
    {
        public int Id { get; set; }
        public string creator { get; set; }
        public DateTime? created { get; set; }
        public string updator { get; set; }
        public DateTime? updated { get; set; }
        public string branch_no { get; set; }
    }
}
