using System;

namespace EVMETOR.ESHOP5.Domain.Mft.Implement
{
    /// <summary>
    /// 裱花（生产）单主表：bom_item_no 为成品，branch_no 生产门店，bom_branch_no 配送门店
    /// </summary>
    public class MCMasterDominDTO
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string bom_branch_no { get; set; }
        public string bom_item_no { get; set; }
        public string bom_item_name { get; set; }
        public decimal Com_item_qty { get; set; }
        public decimal price { get; set; }
        public decimal sheet_amt { get; set; }
        public string order_man { get; set; }
        public string order_manName { get; set; }
        public string oper_id { get; set; }
        public string oper_name { get; set; }
        public DateTime oper_date { get; set; }
        public string memo { get; set; }
    }
}
