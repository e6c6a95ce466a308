/*
 * Request shape that pairs full voucher records with sale items, plus a record id and a device id.
 */
using System.Collections.Generic;

namespace eShop5POS
{
	public class CouponUseRequestDTO
	{
		public int id { get; set; }

		public int deviceId { get; set; }

		public List<CouponRecordList> couponRecordList { get; set; }

		public List<ItemInfo> itemList { get; set; }
	}
}
