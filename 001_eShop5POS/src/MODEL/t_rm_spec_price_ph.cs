/*
 * A Serializable snapshot of special-price entries: flow number, item number and name, special
 * price, quantity limits, sold count and original price. Each field sits directly above the
 * property that wraps it.
 */
using System;

namespace eShop5POS.MODEL
{
    /// <summary>
    /// 优惠活动定义索引表备份(临时表)
    /// </summary>
    [Serializable]
    public class t_rm_spec_price_ph
    {
        /// <summary>
        /// Unlike the matching members of t_rm_spec_price, the decimals in this class are
        /// non-nullable. So an unset price or quantity reads as 0 rather than null.
        /// </summary>
        private decimal _flow_no;
        /// <summary>
        /// 流水号
        /// </summary>
        public decimal flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }

        private string _item_no;
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        /// <summary>
        /// Item name is present here but has no counterpart in t_rm_spec_price, so copying from
        /// that class cannot fill it.
        /// </summary>
        private string _item_name;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        private decimal _spe_price;
        /// <summary>
        /// 特价
        /// </summary>
        public decimal spe_price
        {
            get { return _spe_price; }
            set { _spe_price = value; }
        }

        /// <summary>
        /// With 0 meaning no limit, as the property comment says, an unset quantity field already
        /// reads as unlimited. Nothing in the class limits sold_qty against limited_qty.
        /// </summary>
        private decimal _sale_qty;
        /// <summary>
        /// 销售数量(0 不限制)
        /// </summary>
        public decimal sale_qty
        {
            get { return _sale_qty; }
            set { _sale_qty = value; }
        }

        private decimal _limited_qty;
        /// <summary>
        /// 限量控制(0 不限制)
        /// </summary>
        public decimal limited_qty
        {
            get { return _limited_qty; }
            set { _limited_qty = value; }
        }

        private decimal _sold_qty;
        /// <summary>
        /// 已销售数量
        /// </summary>
        public decimal sold_qty
        {
            get { return _sold_qty; }
            set { _sold_qty = value; }
        }

        /// <summary>
        /// Defaults to 0, like spe_price. A row that never sets either price shows both as 0.
        /// </summary>
        private decimal _old_price;
        /// <summary>
        /// 原价
        /// </summary>
        public decimal old_price
        {
            get { return _old_price; }
            set { _old_price = value; }
        }
    }
}
