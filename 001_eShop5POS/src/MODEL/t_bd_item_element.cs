using System;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// 商品组合编码实体
    ///</summary>
    [Serializable]
    public class t_bd_item_element
    {

        #region 实体属性

        /// <summary>
        /// 机构代号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 商品组合编码
        /// </summary>
        public string comb_item_no { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// Nullable, but it starts at 0 instead of null. It becomes null only when set to null
        /// explicitly.
        /// </summary>
        private decimal? _item_qty = 0m;
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal? item_qty
        {
            get { return this._item_qty; }
            set { this._item_qty = value; }
        }
        /// <summary>
        /// 商品备注
        /// </summary>
        public string memo { get; set; }

        /// <summary>
        /// 销售关联
        /// </summary>
        public string relation_px { get; set; } = "0";

        #endregion
    }
}
