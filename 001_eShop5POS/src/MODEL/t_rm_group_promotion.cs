/*
 * Holds one item line of a group promotion, tied to a sheet through sheet_no and carrying its
 * single-item price and sold quantity, as serializable plain data.
 */
using System;

namespace eShop5POS.MODEL
{
    [Serializable]
    public class t_rm_group_promotion
    {
        private string _item_no;
        /// <summary>
        /// _sort_no is a string, so ordering by it with a default string comparison puts "10"
        /// before "2".
        /// </summary>
        private string _sort_no;
        private decimal _spe_price;
        private decimal _sale_qty;
        private string _sheet_no;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        /// <summary>
        /// 序号
        /// </summary>
        public string sort_no
        {
            get { return _sort_no; }
            set { _sort_no = value; }
        }
        /// <summary>
        /// 单品价
        /// </summary>
        public decimal spe_price
        {
            get { return _spe_price; }
            set { _spe_price = value; }
        }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal sale_qty
        {
            get { return _sale_qty; }
            set { _sale_qty = value; }
        }
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
    }
}
