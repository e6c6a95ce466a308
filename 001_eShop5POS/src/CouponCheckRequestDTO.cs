/*
 * JSON body that ProcGiftConsume posts to report vouchers used against the sale's items.
 */
using System.Collections.Generic;

namespace eShop5POS
{
	public class CouponCheckRequestDTO
	{
		public int id { get; set; }

		public int deviceId { get; set; }

		public List<long> couponRecordIdList { get; set; }

		public List<ItemInfo> itemList { get; set; }
	}
}
