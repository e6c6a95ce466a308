/*
 * Pairs an item number with one barcode. Both values are plain strings with no checks.
 */
namespace eShop5POS.MODEL
{
	/// <summary>
	/// 商品条码表
	/// </summary>
	public class t_bd_item_barcode
	{
		public t_bd_item_barcode()
		{}
		#region Model
		/// <summary>
		/// Both fields start as null, not as empty strings.
		/// </summary>
		private string _item_no;
		private string _item_barcode;
		/// <summary>
		/// 商品编号
		/// </summary>
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		/// <summary>
		/// 商品条码
		/// </summary>
		public string item_barcode
		{
			set{ _item_barcode=value;}
			get{return _item_barcode;}
		}	
		#endregion Model

	}
}
