/*
 * Describes one item's special price with a per-receipt quantity limit and a date window, as
 * serializable plain data with no checks of its own.
 */
using System;

namespace eShop5POS.MODEL
{
    [Serializable]
    public class t_rm_spec_price_pv
    {
        private string _item_no;
        private decimal _old_price;
        private decimal _spe_price;
        /// <summary>
        /// limited_qty is a decimal starting at 0, so fractional limits can be stored.
        /// </summary>
        private decimal _limited_qty;
        /// <summary>
        /// start_date and end_date cannot be null, so unassigned dates read as DateTime.MinValue,
        /// and nothing here requires start_date to come before end_date.
        /// </summary>
        private DateTime _start_date;
        private DateTime _end_date;
        /// <summary>
        /// _Other1 is a free string stored with the price, and nothing inside this class uses it.
        /// </summary>
        private string _Other1;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal old_price
        {
            set { _old_price = value; }
            get { return _old_price; }
        }
        /// <summary>
        /// 特价
        /// </summary>
        public decimal spe_price
        {
            set { _spe_price = value; }
            get { return _spe_price; }
        }
        /// <summary>
        /// 限定每小票数量
        /// </summary>
        public decimal limited_qty
        {
            set { _limited_qty = value; }
            get { return _limited_qty; }
        }
        public DateTime start_date
        {
            set { _start_date = value; }
            get { return _start_date; }
        }
        public DateTime end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }
        public string Other1
        {
            set { _Other1 = value; }
            get { return _Other1; }
        }
    }
}
