using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.ESHOP5.Entity
{
    /// <summary>
    /// 预订单销售流水（g_branch_no 开单门店，d_branch_no 出品门店）
    /// </summary>
    public class t_rm_order_saleflow
    {
        [Key]
        public string flow_no { get; set; }
        [Key]
        public int flow_id { get; set; }
        public string g_branch_no { get; set; }
        public string d_branch_no { get; set; }
        public decimal sale_qnty { get; set; }
        public decimal sale_price { get; set; }
        public decimal sale_money { get; set; }
        public string maf_price_memo { get; set; }
        public string relation_mcid { get; set; }
        public string relation_doid { get; set; }
        public string relation_diid { get; set; }
    }
}
