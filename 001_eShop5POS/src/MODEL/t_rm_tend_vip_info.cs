/*
 * Tracks one card's quantity-limited special price on one item, with how much has been bought, how
 * much remains and a date range. The class is plain data: nothing here derives remain_qty from
 * limit_qty and real_qty or checks the dates, so callers set each value themselves. Unlike several
 * model classes nearby, it is not marked Serializable.
 */
using System;

namespace eShop5POS.MODEL
{
    public class t_rm_tend_vip_info
    {
        private string _card_id;
        private string _card_no;
        private string _item_no;
        /// <summary>
        /// The nullable quantity and amount fields start at 0 rather than null, so a new instance
        /// reads as a zero limit with nothing bought.
        /// </summary>
        private decimal? _limit_qty = 0;
        private decimal? _real_qty = 0;
        private decimal? _sale_price = 0;
        private decimal? _limit_amt = 0;
        private string _comments;
        private decimal? _remain_qty = 0;
        /// <summary>
        /// The two dates have no initializer and stay null until assigned.
        /// </summary>
        private DateTime? _begin_date;
        private DateTime? _end_date;
        private string _com_flag = "0";
        /// <summary>
        /// _item_name starts as an empty string, so Item_Name does not return null on a new
        /// instance.
        /// </summary>
        private string _item_name = "";

        /// <summary>
        /// Item_Name is cased differently from the other properties, so code that binds by property
        /// name must use this exact spelling.
        /// </summary>
        public string Item_Name 
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        //当前卡号
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }
        //卡号
        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }
        //商品条码
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        //限定每卡累计售出数量
        public decimal? limit_qty
        {
            set { _limit_qty = value; }
            get { return _limit_qty; }
        }
        //已经购买的特价数量
        public decimal? real_qty
        {
            set { _real_qty = value; }
            get { return _real_qty; }
        }
        //特价
        public decimal? sale_price
        {
            set { _sale_price = value; }
            get { return _sale_price; }
        }
        //特价限量金额
        public decimal? limit_amt
        {
            set { _limit_amt = value; }
            get { return _limit_amt; }
        }
        //暂停标志
        public string comments
        {
            set { _comments = value; }
            get { return _comments; }
        }
        //本次暂停是否已经处理
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
        //剩余数量
        public decimal? remain_qty
        {
            // remain_qty is stored on its own: with limit_qty 5 and real_qty 2, it still returns
            // whatever was last assigned, not 3.
            set { _remain_qty = value; }
            get { return _remain_qty; }
        }
        //起始日期
        public DateTime? begin_date
        {
            set { _begin_date = value; }
            get { return _begin_date; }
        }
        //截止日期
        public DateTime? end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }
    }
}
