namespace eShop5POS.MODEL
{
	/// <summary>
	/// 零售价表
	/// </summary>
	public class t_pc_branch_price
	{
		public t_pc_branch_price()
		{}
		#region Model
		private string _branch_no;
		private string _item_no;
		/// <summary>
		/// Every price tier is nullable, so null means no value was loaded and stays distinct from
		/// a price of zero.
		/// </summary>
		private decimal? _price;
		private decimal? _base_price;
		private decimal? _sale_price;
		private decimal? _vip_price;
		/// <summary>
		/// Kept as a string, not a char like flags elsewhere. It is null until set.
		/// </summary>
		private string _com_flag;
		/// <summary>
		/// 门店号
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 商品编号
		/// </summary>
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		/// <summary>
		/// 零售价
		/// </summary>
        public decimal? price
		{
			set{ _price=value;}
			get{return _price;}
		}
		/// <summary>
		/// 均价
		/// </summary>
        public decimal? base_price
		{
			set{ _base_price=value;}
			get{return _base_price;}
		}
		/// <summary>
		/// 销售价
		/// </summary>
        public decimal? sale_price
		{
			set{ _sale_price=value;}
			get{return _sale_price;}
		}
		/// <summary>
		/// 会员价
		/// </summary>
        public decimal? vip_price
		{
			set{ _vip_price=value;}
			get{return _vip_price;}
		}
		/// <summary>
		/// 调价标志
		/// </summary>
		public string com_flag
		{
			set{ _com_flag=value;}
			get{return _com_flag;}
		}
		#endregion Model

	}
}
