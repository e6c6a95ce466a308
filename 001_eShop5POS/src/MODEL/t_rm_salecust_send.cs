/*
 * Holds one delivery note: flow number, branch, customer name, contact, address and phone, three
 * spare strings, a handling fee, delivery staff, sale amount, payment flag, operator, operation
 * and actual dates, and an IsNew marker. Clone gives a field-by-field copy, so a caller can edit
 * the copy without changing the original.
 */
using System;
namespace eShop5POS.MODEL
{
	/// <summary>
	/// 客户购物送货单表
	/// </summary>
	[Serializable]
	public class t_rm_salecust_send
	{
		public t_rm_salecust_send()
		{}
		#region Model
		private string _flow_no;
		private string _branch_no;
		private string _cust_name;
		private string _cust_man;
		private string _cust_addr;
		private string _cust_tel;
		private string _cust_other1;
		private string _cust_other2;
		private string _cust_other3;
		/// <summary>
		/// The handling fee and the sale amount are nullable, so either may be null rather than 0.
		/// </summary>
		private decimal? _take_change;
		private string _send_oper;
		private decimal? _sale_amt;
		/// <summary>
		/// Starts as "0", which the property comment lists as unpaid.
		/// </summary>
		private string _pay_flag = "0";
		private string _oper_id;
		private DateTime? _oper_date;
		/// <summary>
		/// Nullable, so a note with no delivery date yet keeps real_date as null.
		/// </summary>
		private DateTime? _real_date;
        /// <summary>
        /// Defaults to false. It is not set by Clone or anywhere else in this class; callers assign
        /// it.
        /// </summary>
        private bool _isNew = false;
		/// <summary>
		/// 流水号
		/// </summary>
		public string flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}
		/// <summary>
		/// 门店
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 客户名称
		/// </summary>
		public string cust_name
		{
			set{ _cust_name=value;}
			get{return _cust_name;}
		}
		/// <summary>
		/// 联系人
		/// </summary>
		public string cust_man
		{
			set{ _cust_man=value;}
			get{return _cust_man;}
		}
		/// <summary>
		/// 地址
		/// </summary>
		public string cust_addr
		{
			set{ _cust_addr=value;}
			get{return _cust_addr;}
		}
		/// <summary>
		/// 联系电话
		/// </summary>
		public string cust_tel
		{
			set{ _cust_tel=value;}
			get{return _cust_tel;}
		}
		/// <summary>
		/// 备用字段
		/// </summary>
		public string cust_other1
		{
			set{ _cust_other1=value;}
			get{return _cust_other1;}
		}
		/// <summary>
		/// 备用字段
		/// </summary>
		public string cust_other2
		{
			set{ _cust_other2=value;}
			get{return _cust_other2;}
		}
		/// <summary>
		/// 备用字段
		/// </summary>
		public string cust_other3
		{
			set{ _cust_other3=value;}
			get{return _cust_other3;}
		}
		/// <summary>
		/// 搬运费
		/// </summary>
		public decimal? take_change
		{
			set{ _take_change=value;}
			get{return _take_change;}
		}
		/// <summary>
		/// 送货人员
		/// </summary>
		public string send_oper
		{
			set{ _send_oper=value;}
			get{return _send_oper;}
		}
		/// <summary>
		/// 销售金额
		/// </summary>
		public decimal? sale_amt
		{
			set{ _sale_amt=value;}
			get{return _sale_amt;}
		}
		/// <summary>
		/// 付款标记（0 未付款, 1已付款）
		/// </summary>
		public string pay_flag
		{
			set{ _pay_flag=value;}
			get{return _pay_flag;}
		}
		/// <summary>
		/// 操作员
		/// </summary>
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// 操作日期
		/// </summary>
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// 实际送货日期
		/// </summary>
		public DateTime? real_date
		{
			set{ _real_date=value;}
			get{return _real_date;}
		}

        public bool IsNew
        {
            get { return this._isNew; }
            set { this._isNew = value; }
        }

        /// <summary>
        /// MemberwiseClone copies every field. All fields are strings, nullable values or a bool,
        /// so assigning a property on the copy does not affect the original. The result is typed
        /// object and needs a cast to t_rm_salecust_send.
        /// </summary>
        public object Clone()
        {
            return  this.MemberwiseClone();
        }
		#endregion Model

	}
}
