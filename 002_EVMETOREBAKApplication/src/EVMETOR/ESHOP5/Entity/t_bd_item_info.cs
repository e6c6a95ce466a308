using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.ESHOP5.Entity
{
    /// <summary>
    /// 商品档案
    /// </summary>
    public class t_bd_item_info
    {
        [Key]
        public string item_no { get; set; }
        public string item_name { get; set; }
        public decimal price { get; set; }
    }
}
