/*
 * Holds voucher record ids for a refund request, and ProcGiftRet fills it.
 */
using System.Collections.Generic;

namespace eShop5POS
{
	public class CouponCheckRetDTO
	{
		public List<long> couponRecordIdList { get; set; }
	}
}
