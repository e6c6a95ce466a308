/*
 * Reply envelope for the voucher fetch, where code 200 means success.
 */
namespace eShop5POS
{
	public class StorePlayGetGiftInfoResponseDTO
	{
		public string msg { get; set; }

		public string errorMsg { get; set; }

		public int code { get; set; }

		public GiftData data { get; set; }
	}
}
