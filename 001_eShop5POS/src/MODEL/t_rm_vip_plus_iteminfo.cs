/*
 * Item-level price line of a VIP extension strategy: the sheet and item it belongs to, the price,
 * and the date range it covers.
 */
using System;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// VIP扩展策略明细实体
    ///</summary>
    [Serializable]
    public class t_rm_vip_plus_iteminfo
    {
        #region 实体属性
        private string _sheet_no;
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no
        {
            get { return this._sheet_no; }
            set { this._sheet_no = value; }
        }

        private string _item_no;
        /// <summary>
        /// 货号
        /// </summary>
        public string item_no
        {
            get { return this._item_no; }
            set { this._item_no = value; }
        }

        /// <summary>
        /// Starts at 0 until set.
        /// </summary>
        private decimal _plus_price;
        /// <summary>
        /// 价格
        /// </summary>
        public decimal plus_price
        {
            get { return this._plus_price; }
            set { this._plus_price = value; }
        }

        /// <summary>
        /// start_date and end_date are non-nullable, so unset values read as DateTime.MinValue. No
        /// check here requires the start to come before the end.
        /// </summary>
        private DateTime _start_date;
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime start_date
        {
            get { return this._start_date; }
            set { this._start_date = value; }
        }

        private DateTime _end_date;
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime end_date
        {
            get { return this._end_date; }
            set { this._end_date = value; }
        }
        #endregion
    }
}
