/*
 * Carries one branch record: number, name, a single-character property code and a trade type. It
 * is marked Serializable, so runtime serialization captures the private fields below.
 */
using System;
namespace eShop5POS.MODEL
{
	/// <summary>
	/// t_bd_branch_info:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
	public class t_bd_branch_info
	{
		public t_bd_branch_info()
		{}
		#region Model
		private string _branch_no="";
		private string _branch_name="";
		/// <summary>
		/// Nullable char that stays null until a caller assigns it.
		/// </summary>
		private char? _property;
		/// <summary>
		/// Unlike branch_no and branch_name, which default to empty strings, trade_type starts as
		/// null.
		/// </summary>
		private string _trade_type;
		/// <summary>
		/// 门店号
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 门店名称
		/// </summary>
		public string branch_name
		{
			set{ _branch_name=value;}
			get{return _branch_name;}
		}
		public char? property
		{
			set{ _property=value;}
			get{return _property;}
		}
		public string trade_type
		{
			set{ _trade_type=value;}
			get{return _trade_type;}
		}
		#endregion Model

	}
}
