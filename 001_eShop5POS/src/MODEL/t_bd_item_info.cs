using System;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// 商品档案表实体
    ///</summary>
    [Serializable]
    public class t_bd_item_info
    {
        public string item_no { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string item_subname { get; set; }
        public string item_clsno { get; set; }
        public string item_brand { get; set; }
        public string unit_no { get; set; }
        public string item_size { get; set; }
        /// <summary>
        /// 进价
        /// </summary>
        public decimal price { get; set; }
        public decimal base_price { get; set; }
        public decimal sale_price { get; set; }
        /// <summary>
        /// 搭配说明(t_bd_item_match.memo)
        /// </summary>
        public string matchmemo { get; set; }
        public decimal vip_price { get; set; }
        public string combine_sta { get; set; }
        /// <summary>
        /// 计量方式
        /// </summary>
        public string measure_flag { get; set; }
        public string sale_flag { get; set; }
        public string purchase_spec { get; set; }
        public string main_supcust { get; set; }
        public string item_rem { get; set; }
        /// <summary>
        /// 保质期（&gt;0 天数，=0 按月）
        /// </summary>
        public decimal valid_days { get; set; }
        public string product_area { get; set; }
        public string pro_code5 { get; set; }
        public string pro_code6 { get; set; }
        /// <summary>
        /// 关联商品：1 匹配赠品
        /// </summary>
        public string ch_message { get; set; }
    }
}
