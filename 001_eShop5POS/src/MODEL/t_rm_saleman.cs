namespace eShop5POS.MODEL
{
	/// <summary>
	/// 导购员表
	/// </summary>
	public class t_rm_saleman
	{
		public t_rm_saleman()
		{}
		#region Model
		private string _sale_id;
		private string _sale_name;
		/// <summary>
		/// sale_status is a string, so compare it with "0" or "1" as text. A new object reads null,
		/// which matches neither.
		/// </summary>
		private string _sale_status;
		/// <summary>
		/// 营业员编码
		/// </summary>
		public string sale_id
		{
			set{ _sale_id=value;}
			get{return _sale_id;}
		}
		/// <summary>
		/// 营业员姓名
		/// </summary>
		public string sale_name
		{
			set{ _sale_name=value;}
			get{return _sale_name;}
		}
		/// <summary>
		/// 状态(0可用 1停用)
		/// </summary>
		public string sale_status
		{
			set{ _sale_status=value;}
			get{return _sale_status;}
		}
		#endregion Model

	}
}
