using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.ESHOP5.Entity
{
    /// <summary>
    /// 库存单据明细
    /// </summary>
    public class t_im_sheet_detail
    {
        [Key]
        public string sheet_no { get; set; }
        [Key]
        public int flow_id { get; set; }
        public string item_no { get; set; }
        public string item_name { get; set; }
        public decimal large_qty { get; set; }
        public decimal real_qty { get; set; }
        public decimal price { get; set; }
        public decimal sub_amt { get; set; }
        public decimal tax { get; set; }
        public string memo { get; set; }
    }
}
