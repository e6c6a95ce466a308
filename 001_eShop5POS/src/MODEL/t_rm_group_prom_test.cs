/*
 * Holds one item's entry in a grouped promotion together with its running sale quantity, as
 * serializable plain data with no logic. Each property reads and writes its own private field
 * unchanged.
 */
using System;

namespace eShop5POS.MODEL
{
    [Serializable]
    public class t_rm_group_prom_test
    {
        private string _item_no;
        private string _item_name;
        private string _group_no;
        private decimal _qty;
        private decimal _sale_price;
        /// <summary>
        /// _rate is an int, so a rate stored here cannot hold a fractional value.
        /// </summary>
        private int _rate;
        private decimal _sale_qty;
        private decimal _source_price;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        /// <summary>
        /// 组合编号
        /// </summary>
        public string group_no
        {
            get { return _group_no; }
            set { _group_no = value; }
        }
        /// <summary>
        /// 起始数量
        /// </summary>
        public decimal beginQty
        {
            // beginQty is backed by the field _qty, so the property name and the field name
            // differ. Binary-serialized data uses the field name.
            get { return _qty; }
            set { _qty = value; }
        }
        /// <summary>
        /// 组合价
        /// </summary>
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        /// <summary>
        /// 折扣率
        /// </summary>
        public int rate
        {
            get { return _rate; }
            set { _rate = value; }
        }
        /// <summary>
        /// 累计销售数量
        /// </summary>
        public decimal sale_qty
        {
            // Nothing in this class adds to sale_qty, so callers accumulate it themselves and
            // store the total.
            get { return _sale_qty; }
            set { _sale_qty = value; }
        }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }
    }
}
