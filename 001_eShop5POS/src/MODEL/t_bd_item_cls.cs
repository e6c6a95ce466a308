namespace eShop5POS.MODEL
{
	/// <summary>
	/// 商品类别表
	/// </summary>
	public class t_bd_item_cls
	{
		public t_bd_item_cls()
		{}
		#region Model
        /// <summary>
        /// Number, name and parent stay null until assigned.
        /// </summary>
        private string _item_clsno;
		private string _item_clsname;
        /// <summary>
        /// Both flags are plain char, so a new object holds '\0', which matches neither documented
        /// value until it is set.
        /// </summary>
        private char _item_flag;
		private string _cls_parent;
        private char _display_flag;
		/// <summary>
		/// 类别编号
		/// </summary>
		public string item_clsno
		{
			set{ _item_clsno=value;}
			get{return _item_clsno;}
		}
		/// <summary>
		/// 类别名称
		/// </summary>
		public string item_clsname
		{
			set{ _item_clsname=value;}
			get{return _item_clsname;}
		}
		/// <summary>
		/// 类别标志(0商品类 1收费类)
		/// </summary>
		public char item_flag
		{
			set{ _item_flag=value;}
			get{return _item_flag;}
		}
		/// <summary>
		/// 所属类别编号
		/// </summary>
		public string cls_parent
		{
			set{ _cls_parent=value;}
			get{return _cls_parent;}
		}
		/// <summary>
		/// 是否显示到POS前台(0否，1显示)
		/// </summary>
		public char display_flag
		{
			set{ _display_flag=value;}
			get{return _display_flag;}
		}
		#endregion Model

	}
}
