/*
 * One voucher record from the service. GetGiftInfoDt turns each record into a table row from its
 * id, couponId, itemNo and price, and ProcGiftConsume sends its id back.
 */
using System.Collections.Generic;

namespace eShop5POS
{
	public class CouponRecordList
	{
		public string remarks { get; set; }

		public List<string> setFlagList { get; set; }

		public long id { get; set; }

		public long couponId { get; set; }

		public long productId { get; set; }

		public decimal price { get; set; }

		public string itemNo { get; set; }

		public string itemSubno { get; set; }

		public string productName { get; set; }
	}
}
