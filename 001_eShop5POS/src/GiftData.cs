/*
 * Payload of the voucher-fetch reply, from which GetGiftInfoDt reads id, deviceId and the voucher
 * list.
 */
using System.Collections.Generic;

namespace eShop5POS
{
	public class GiftData
	{
		public List<string> setFlagList { get; set; }

		public int id { get; set; }

		public string phone { get; set; }

		public int deviceId { get; set; }

		public List<CouponRecordList> couponRecordList { get; set; }
	}
}
