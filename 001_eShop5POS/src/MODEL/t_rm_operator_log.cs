/*
 * Records one settlement line for an operator: sheet, item, cashier, operation type, amount, memo,
 * shift, date, quantity and price, flow number, processing and upload flags, register, branch and
 * card. It is Serializable. Most fields have initializers in the Model region at the end of the
 * class, so a new instance mostly holds empty strings, zeros and '0' flags rather than nulls.
 */
using System;
namespace eShop5POS.MODEL
{
	/// <summary>
	/// 营业员结算明细表
	/// </summary>
	[Serializable]
	public class t_rm_operator_log
	{
        /// <summary>
		/// 缴款单号
		/// </summary>
        public string Cash_no
        {
            set { _cash_no = value; }
            get { return _cash_no; }
        }

        /// <summary>
        /// 门店号
        /// </summary>
        public string Branch_No
        {
            get { return _branch_No; }
            set { _branch_No = value; }
        }

        /// <summary>
		/// 卡号
		/// </summary>
        public string Card_no
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }
		/// <summary>
		/// 单据号码
		/// </summary>
		public string Sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 商品编号
		/// </summary>
		public string Item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		/// <summary>
		/// 收银员编号
		/// </summary>
		public string Cashier_no
		{
			set{ _cashier_no=value;}
			get{return _cashier_no;}
		}
		/// <summary>
		/// 操作类型
		/// </summary>
		public string Oper_type
		{
			set{ _oper_type=value;}
			get{return _oper_type;}
		}
		/// <summary>
		/// 操作方式
		/// </summary>
		public decimal Money
		{
			set{ _money=value;}
			get{return _money;}
		}
		/// <summary>
		/// 操作依据
		/// </summary>
		public string Memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		/// <summary>
		/// 班次编号
		/// </summary>
		public string Shift
		{
			set{ _shift=value;}
			get{return _shift;}
		}
		/// <summary>
		/// 备用字符字段
		/// </summary>
		public string Other1
		{
			set{ _other1=value;}
			get{return _other1;}
		}
		/// <summary>
		/// 操作日期
		/// </summary>
		public DateTime Oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// Nullable, yet its field starts at 0, so it is null only after a caller assigns null.
		/// </summary>
		public decimal? Num1
		{
			set{ _num1=value;}
			get{return _num1;}
		}
		public decimal? Price
		{
			set{ _price=value;}
			get{return _price;}
		}
		/// <summary>
		/// 流水号
		/// </summary>
		public decimal Flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}
		/// <summary>
		/// 监控处理标志
		/// </summary>
		public char? Process
		{
			set{ _process=value;}
			get{return _process;}
		}
		/// <summary>
		/// 数据状态(0代上传 1已上传)
		/// </summary>
		public char? Com_flag
		{
			set{ _com_flag=value;}
			get{return _com_flag;}
		}
		#region Model
		private string _sheet_no="";
		private string _item_no="";
		private string _cashier_no="";
		private string _oper_type="";
		private decimal _money;
		private string _memo="";
		private string _shift="";
		private string _other1="";
		/// <summary>
		/// A non-nullable DateTime, so an unset date is DateTime.MinValue.
		/// </summary>
		private DateTime _oper_date;
		/// <summary>
		/// _cash_no, _branch_No and _cardNo have no initializer and start as null. The other
		/// strings start as empty strings.
		/// </summary>
		private string _cash_no;
		/// <summary>
		/// _num1 and _price are nullable but start at 0, so a new line reads as quantity 0 and
		/// price 0 rather than unknown.
		/// </summary>
		private decimal? _num1=0;
		private decimal? _price=0;
		private decimal _flow_no;
		/// <summary>
		/// Both flags start as '0'. Per the Com_flag comment, that makes every new line count as
		/// not yet uploaded until a caller changes it.
		/// </summary>
		private char? _process='0';
		private char? _com_flag='0';
		private string _branch_No;
		private string _cardNo;
		#endregion Model
    }
}
