using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.ESHOP5.Entity
{
    /// <summary>
    /// 库存单据主表（trans_no MC-裱花单 DO-调拨出库 DI-调拨入库）
    /// </summary>
    public class t_im_sheet_master
    {
        [Key]
        public string sheet_no { get; set; }
        public string trans_no { get; set; }
        public string branch_no { get; set; }
        public string d_branch_no { get; set; }
        public string voucher_no { get; set; }
        public decimal sheet_amt { get; set; }
        public string order_man { get; set; }
        public string oper_id { get; set; }
        public DateTime? oper_date { get; set; }
        public string approve_flag { get; set; }
        public string confirm_man { get; set; }
        public DateTime? work_date { get; set; }
        public string memo { get; set; }
    }
}
