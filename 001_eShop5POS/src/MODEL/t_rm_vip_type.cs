using System;

namespace eShop5POS.MODEL
{
    public class t_rm_vip_type
    {
        /// <summary>
        /// 课票类型ID
        /// </summary>
        public string type_id { set; get; }
        /// <summary>
        /// 卡票类型名称
        /// </summary>
        public string type_name { set; get; }
        /// <summary>
        /// 收费方式
        /// </summary>
        public string sale_way { set; get; }
        /// <summary>
        /// Discount is held as a plain decimal; this class does not fix its scale.
        /// </summary>
        public decimal discount { set; get; }
        public string oper_id { set; get; }
        public DateTime oper_date { set; get; }
        /// <summary>
        /// 积分方式
        /// </summary>
        public string acc_flag { set; get; }
        /// <summary>
        /// 积分点数
        /// </summary>
        public decimal acc_amt { set; get; }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal sale_amt { set; get; }
        /// <summary>
        /// 限购数量
        /// </summary>
        public decimal limit_times { set; get; }
        /// <summary>
        /// 卡类型
        /// </summary>
        public string card_type { set; get; }
        public string ic_type { get; set; }

        public string saving_flag { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { set; get; }

        /// <summary>
        /// Non-nullable int, so an unset price type reads as 0.
        /// </summary>
        public int price_type { set; get; }

        /// <summary>
        /// 特殊品项
        /// </summary>
        public string item_flag { set; get; }

        public decimal update_acc { set; get; }

        public decimal update_amt { set; get; }

        /// <summary>
        /// Shallow copy: it duplicates the value fields, and the strings are immutable, so the copy
        /// can be changed without affecting the source.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

    }
}
