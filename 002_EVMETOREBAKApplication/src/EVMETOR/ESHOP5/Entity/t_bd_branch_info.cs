using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.ESHOP5.Entity
{
    /// <summary>
    /// 门店档案（trade_type 5-生产中心）
    /// </summary>
    public class t_bd_branch_info
    {
        [Key]
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string trade_type { get; set; }
    }
}
