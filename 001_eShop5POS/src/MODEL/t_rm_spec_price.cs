/*
 * Describes one promotion entry: a category or item target, promotion type and sort order,
 * original and special prices, discount, quantity limits with the sold count, date range,
 * time-of-day and weekday strings, gift settings, branch, VIP type, sheet, a reach value with a
 * reduction rate, and class filters. All fields start as null or 0, and the setters only store
 * values, so no rule between members is enforced here.
 */
using System;
namespace eShop5POS.MODEL
{
	/// <summary>
	/// 优惠活动定义索引表
	/// </summary>
	public class t_rm_spec_price
	{
		public t_rm_spec_price()
		{}
		#region Model
        /// <summary>
        /// Decimal that defaults to 0.
        /// </summary>
        private decimal _flow_no;
        private string _item_clsno;
        private string _item_no;
        private string _special_type;
        private string _sort_no;
        /// <summary>
        /// The price, discount and quantity fields are nullable, so each can be null as well as 0.
        /// Per the property comments, 0 in sale_qty or limited_qty means no limit, so null, 0 and a
        /// positive number are three different cases to handle.
        /// </summary>
        private decimal? _old_price;
        private decimal? _spe_price;
        private decimal? _discount;
        private decimal? _sale_qty;
        private decimal? _limited_qty;
        /// <summary>
        /// Nothing here ties sold_qty to limited_qty. For example, limited_qty 10 with sold_qty 12
        /// is stored as given, and any cap check happens in the caller.
        /// </summary>
        private decimal? _sold_qty;
        /// <summary>
        /// The date range is held as nullable DateTime, but the daily window in _begin_time and
        /// _end_time and the weekday in _week are plain strings that callers must parse.
        /// </summary>
        private DateTime? _start_date;
        private DateTime? _end_date;
        private string _begin_time;
        private string _end_time;
        private string _week;
        private string _other3;
        /// <summary>
        /// The gift item, gift quantity and gift amount are strings, even though quantity and
        /// amount are numeric in meaning. Callers must parse them and handle null or bad text.
        /// </summary>
        private string _gift_item;
        private string _gift_qty;
        private string _gift_amt;
        /// <summary>
        /// The gift dates have their own nullable range, separate from start_date and end_date.
        /// </summary>
        private DateTime? _gift_startdate;
        private DateTime? _gift_enddate;
        private string _branch_no;
        private string _vip_type;
        private string _sheet_no;
        /// <summary>
        /// These two decimals are not nullable and default to 0, unlike the nullable price fields
        /// above.
        /// </summary>
        private decimal _reach_val;
        private decimal _dec_rate;
        /// <summary>
        /// Both class filter strings start as null.
        /// </summary>
        private string _cls_flag;
        private string _cls_list;
		/// <summary>
		/// 流水号
		/// </summary>
		public decimal flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}
        /// <summary>
        /// 商品类别
        /// </summary>
        public string item_clsno
        {
            set { _item_clsno = value; }
            get { return _item_clsno; }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
		/// <summary>
		/// 优惠类别(0买赠 1打折 2特价 3包装 4金额满减)
		/// </summary>
		public string special_type
		{
			set{ _special_type=value;}
			get{return _special_type;}
		}
		/// <summary>
		/// 排序号
		/// </summary>
		public string sort_no
		{
			set{ _sort_no=value;}
			get{return _sort_no;}
		}
		/// <summary>
		/// 原价
		/// </summary>
        public decimal? old_price
		{
			set{ _old_price=value;}
			get{return _old_price;}
		}
		/// <summary>
		/// 现价
		/// </summary>
        public decimal? spe_price
		{
			set{ _spe_price=value;}
			get{return _spe_price;}
		}
		/// <summary>
		/// 折扣
		/// </summary>
        public decimal? discount
		{
			set{ _discount=value;}
			get{return _discount;}
		}
		/// <summary>
		/// 销售数量(0 不限制) 当买赠时为购买数量
		/// </summary>
        public decimal? sale_qty
		{
			set{ _sale_qty=value;}
			get{return _sale_qty;}
		}
		/// <summary>
		/// 限量控制(0 不限制)
		/// </summary>
        public decimal? limited_qty
		{
			set{ _limited_qty=value;}
			get{return _limited_qty;}
		}
		/// <summary>
		/// 已销售数量
		/// </summary>
        public decimal? sold_qty
		{
			set{ _sold_qty=value;}
			get{return _sold_qty;}
		}
		/// <summary>
		/// 开始时间
		/// </summary>
        public DateTime? start_date
		{
			set{ _start_date=value;}
			get{return _start_date;}
		}
		/// <summary>
		/// 结束时间
		/// </summary>
        public DateTime? end_date
		{
			set{ _end_date=value;}
			get{return _end_date;}
		}
		/// <summary>
		/// 开始时间
		/// </summary>
		public string begin_time
		{
			set{ _begin_time=value;}
			get{return _begin_time;}
		}
		/// <summary>
		/// 结束时间
		/// </summary>
		public string end_time
		{
			set{ _end_time=value;}
			get{return _end_time;}
		}
		/// <summary>
		/// 星期几
		/// </summary>
		public string week
		{
			set{ _week=value;}
			get{return _week;}
		}
		/// <summary>
		/// 备用字段
		/// </summary>
		public string other3
		{
			set{ _other3=value;}
			get{return _other3;}
		}
		/// <summary>
		/// 赠送商品编码
		/// </summary>
		public string gift_item
		{
			set{ _gift_item=value;}
			get{return _gift_item;}
		}
		/// <summary>
		/// 赠品数量
		/// </summary>
		public string gift_qty
		{
			set{ _gift_qty=value;}
			get{return _gift_qty;}
		}
		/// <summary>
		/// 赠送金额
		/// </summary>
		public string gift_amt
		{
			set{ _gift_amt=value;}
			get{return _gift_amt;}
		}
		/// <summary>
		/// 打赠开始日期
		/// </summary>
        public DateTime? gift_startdate
		{
			set{ _gift_startdate=value;}
			get{return _gift_startdate;}
		}
		/// <summary>
		/// 打赠结束日期
		/// </summary>
        public DateTime? gift_enddate
		{
			set{ _gift_enddate=value;}
			get{return _gift_enddate;}
		}
        /// <summary>
        /// branch_no
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        public string vip_type
        {
            set { _vip_type = value; }
            get { return _vip_type; }
        }
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        public decimal reach_val
        {
            set { _reach_val = value; }
            get { return _reach_val; }
        }
        public decimal dec_rate
        {
            set { _dec_rate = value; }
            get { return _dec_rate; }
        }
        public string cls_flag
        {
            set { _cls_flag = value; }
            get { return _cls_flag; }
        }
        public string cls_list
        {
            set { _cls_list = value; }
            get { return _cls_list; }
        }
		#endregion Model

	}
}
