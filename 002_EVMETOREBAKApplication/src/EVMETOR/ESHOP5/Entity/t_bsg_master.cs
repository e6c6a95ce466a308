using System;

namespace EVMETOR.ESHOP5.Entity
{
    /// <summary>
    /// 出品屏单据（状态：1-待做 2-在做 3-可取 4-已取 0-异常）
    /// </summary>
    public class t_bsg_master
    {
        public long Id { get; set; }
        public string branch_no { get; set; }
        public string order_no { get; set; }
        public string source { get; set; }
        public string show_no { get; set; }
        public DateTime? updated { get; set; }
        public int status { get; set; }
        public string oper { get; set; }
        public string memo { get; set; }
        public int sounded_times { get; set; }
    }
}
