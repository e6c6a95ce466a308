/*
 * Per-card record of a VIP extension strategy. It links a promotion number to a card id, with a
 * validity window, stop state, reminder flag, last operation date and consumption threshold, all
 * as plain field-backed properties.
 */
using System;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// VIP扩展策略(单据号、流水号按vip)实体
    ///</summary>
    [Serializable]
    public class t_rm_vip_plusinfo
    {
        #region 实体属性
        /// <summary>
        /// Decimal, like the flow ids in the payment models; it starts at 0.
        /// </summary>
        private decimal _flow_id;
        /// <summary>
        /// 流水号
        /// </summary>
        public decimal flow_id
        {
            get { return this._flow_id; }
            set { this._flow_id = value; }
        }

        private string _plus_no;
        /// <summary>
        /// vip促销单号
        /// </summary>
        public string plus_no
        {
            get { return this._plus_no; }
            set { this._plus_no = value; }
        }

        private string _card_id;
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_id
        {
            get { return this._card_id; }
            set { this._card_id = value; }
        }

        /// <summary>
        /// Nullable, unlike the dates in the item-level strategy class. An unset start or end reads
        /// as null rather than DateTime.MinValue, so readers must handle null.
        /// </summary>
        private DateTime? _start_date;
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? start_date
        {
            get { return this._start_date; }
            set { this._start_date = value; }
        }

        private DateTime? _end_date;
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? end_date
        {
            get { return this._end_date; }
            set { this._end_date = value; }
        }

        /// <summary>
        /// A char, so it reads '\0' until set, which is distinct from any flag character that has
        /// been assigned.
        /// </summary>
        private char _stop_flag;
        /// <summary>
        /// 停用标识
        /// </summary>
        public char stop_flag
        {
            get { return this._stop_flag; }
            set { this._stop_flag = value; }
        }

        /// <summary>
        /// Nullable and independent of stop_flag; nothing here keeps the two in step.
        /// </summary>
        private DateTime? _stop_date;
        /// <summary>
        /// 停用日期
        /// </summary>
        public DateTime? stop_date
        {
            get { return this._stop_date; }
            set { this._stop_date = value; }
        }

        private DateTime? _last_date;
        /// <summary>
        /// 最后操作日期
        /// </summary>
        public DateTime? last_date
        {
            get { return this._last_date; }
            set { this._last_date = value; }
        }

        /// <summary>
        /// Also a char that reads '\0' until set.
        /// </summary>
        private char _tip_flag;
        /// <summary>
        /// 提醒标识
        /// </summary>
        public char tip_flag
        {
            get { return this._tip_flag; }
            set { this._tip_flag = value; }
        }

        /// <summary>
        /// Starts at 0 until set; the class does not compare it against any amount.
        /// </summary>
        private decimal _limit_consume;
        /// <summary>
        /// 消费门槛
        /// </summary>
        public decimal limit_consume
        {
            get { return this._limit_consume; }
            set { this._limit_consume = value; }
        }
        #endregion
    }
}
