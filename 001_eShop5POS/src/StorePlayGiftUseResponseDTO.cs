/*
 * Reply envelope for voucher use and refund, of which only code and msg are read.
 */
namespace eShop5POS
{
	public class StorePlayGiftUseResponseDTO
	{
		public string msg { get; set; }

		public int code { get; set; }

		public object data { get; set; }
	}
}
