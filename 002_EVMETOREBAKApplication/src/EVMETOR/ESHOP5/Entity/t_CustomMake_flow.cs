using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.ESHOP5.Entity
{
    /// <summary>
    /// 蛋糕预订制作/配送流程（make_state 0-待制作 1-制作中 2-制作完成；delevery_state 0-待配送 1-配送中 2-配送完成）
    /// </summary>
    public class t_CustomMake_flow
    {
        [Key]
        public string sheet_no { get; set; }
        [Key]
        public int flow_id { get; set; }
        public string deal_branch_no { get; set; }
        public string deal_type { get; set; }
        public string make_state { get; set; }
        public string delevery_state { get; set; }
        public DateTime? start_date { get; set; }
        public string start_oper_id { get; set; }
        public DateTime? finish_date { get; set; }
        public string finish_oper_id { get; set; }
        public DateTime? delevery_date { get; set; }
        public string delevery_oper_id { get; set; }
        public DateTime? arrive_date { get; set; }
        public string arrive_oper_id { get; set; }
        public string item_no { get; set; }
        public decimal real_qty { get; set; }
    }
}
