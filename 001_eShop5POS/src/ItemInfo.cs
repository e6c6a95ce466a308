/*
 * One sale line, trimmed from the sale flow and sent along with the vouchers used.
 */
namespace eShop5POS
{
	public class ItemInfo
	{
		public string itemName { get; set; }

		public string itemNo { get; set; }

		public string itemSubno { get; set; }
	}
}
