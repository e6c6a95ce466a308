/*
 * Generic reply envelope, which GetGiftVipInfo uses with StorePlayVipInfoData as its payload.
 */
namespace eShop5POS
{
	public class StorePlayGetVipInfoResponseDTO<T>
	{
		public string msg { get; set; }

		public string errorMsg { get; set; }

		public int code { get; set; }

		public T data { get; set; }
	}
}
