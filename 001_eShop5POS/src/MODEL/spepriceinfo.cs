using System;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// 门店专享价格策略实体
    ///</summary>
    public class spepriceinfo : ICloneable
    {
        #region 实体属性
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 总量
        /// </summary>
        public decimal total_limit { get; set; }

        /// <summary>
        /// 会员总量
        /// </summary>
        public decimal vip_limit { get; set; }

        /// <summary>
        /// 门店日限量
        /// </summary>
        public decimal day_limit { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 导购价
        /// </summary>
        public decimal sale_price { get; set; }

        /// <summary>
        /// 商品总量
        /// </summary>
        public decimal item_limit { get; set; }
        #endregion
        #region 复制使用
        /// <summary>
        /// 复制
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Shallow copy. Every field is a string or a decimal, so the clone does not share
            // mutable state.
            return this.MemberwiseClone();
        }
        #endregion
    }
}
