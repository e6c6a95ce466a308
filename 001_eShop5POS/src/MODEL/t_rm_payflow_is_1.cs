/*
 * Carries one receipt-level record for saving: a nullable numeric key, flow number, branch,
 * transaction string, customer name, phone and address, memo, time, payment way, operator,
 * quantity, price and a save flag. There are no initializers, so every member starts as null.
 */
using System;
namespace eShop5POS.MODEL
{
	/// <summary>
	/// 小票表是否保存至后台
	/// </summary>
	public class t_rm_payflow_is_1
	{
		public t_rm_payflow_is_1()
		{}
		#region Model
		/// <summary>
		/// A nullable decimal with no default, so it is null until assigned.
		/// </summary>
		private decimal? _com_no;
		private string _flow_no;
		private string _branch_no;
		/// <summary>
		/// Held as a string even though the property comment describes it as a transaction time.
		/// Any date handling has to parse it.
		/// </summary>
		private string _trans_no;
		private string _c_name;
		private string _c_tel;
        private string _c_address;
        private string _memo;
        /// <summary>
        /// Nullable, unlike the plain DateTime used in some other models, so null means no time was
        /// set.
        /// </summary>
        private DateTime? _oper_date;
        private string _pay_way;
		private string _oper_id;
        /// <summary>
        /// Both quantity and price are nullable. Any arithmetic on them, such as multiplying them,
        /// needs a null check or the result is null.
        /// </summary>
        private decimal? _sale_qty;
        private decimal? _price;
        /// <summary>
        /// The save flag is a string, not the char? used for Com_flag in t_rm_log and
        /// t_rm_operator_log. It has to be compared with string values.
        /// </summary>
        private string _com_flag;
        public decimal? com_no
		{
            set { _com_no = value; }
            get { return _com_no; }
		}
		/// <summary>
		/// 单据号码
		/// </summary>
		public string flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}
		/// <summary>
		/// 成交门店
		/// </summary>
		public string branch_no
		{
            get { return _branch_no; }
            set { _branch_no = value; }
		}
		/// <summary>
		/// 交易时间
		/// </summary>
        public string trans_no
		{
            get { return _trans_no; }
            set { _trans_no = value; }
		}
		/// <summary>
		/// 顾客名称
		/// </summary>
        public string c_name
		{
            get { return _c_name; }
            set { _c_name = value; }
		}
        /// <summary>
        /// Capitalised unlike the neighbouring lower-case members. Code that binds by member name
        /// must use C_address exactly.
        /// </summary>
        public string C_address
        {
            get { return _c_address; }
            set { _c_address = value; }
        }
		/// <summary>
		/// 顾客电话
		/// </summary>
        public string c_tel
		{
            get { return _c_tel; }
            set { _c_tel = value; }
		}
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
		/// <summary>
		/// 收款方式
		/// </summary>
		public string pay_way
		{
            get { return _pay_way; }
            set { _pay_way = value; }
		}
		/// <summary>
		/// 收银员编号
		/// </summary>
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}

        /// <summary>
        /// 数量
        /// </summary>
        public decimal? sale_qty
        {
            get { return _sale_qty; }
            set { _sale_qty = value; }
        }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal? price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// 是否保存至后台
        /// </summary>
        public string com_flag
        {
            set { _com_flag = value; }
            get { return _com_flag; }
        }
		#endregion Model

	}
}
