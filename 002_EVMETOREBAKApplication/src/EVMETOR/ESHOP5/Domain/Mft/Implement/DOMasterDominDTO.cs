using System;

namespace EVMETOR.ESHOP5.Domain.Mft.Implement
{
    /// <summary>
    /// 店间调拨出库单主表：branch_no 调出门店，d_branch_no 调入门店
    /// </summary>
    public class DOMasterDominDTO
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string d_branch_no { get; set; }
        public string d_branch_name { get; set; }
        public decimal sheet_amt { get; set; }
        public string order_man { get; set; }
        public string order_manName { get; set; }
        public string oper_id { get; set; }
        public string oper_name { get; set; }
        public DateTime oper_date { get; set; }
        public string approve_flag { get; set; }
        public string memo { get; set; }
    }
}
