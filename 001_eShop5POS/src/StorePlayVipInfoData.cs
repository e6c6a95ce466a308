/*
 * Member record in the member-fetch reply; faceId is required, and the other fields are only
 * logged.
 */
using System.Collections.Generic;

namespace eShop5POS
{
	public class StorePlayVipInfoData
	{
		public List<string> setFlagList { get; set; }

		public string name { get; set; }

		public string phone { get; set; }

		public string faceId { get; set; }

		public string headImageurl { get; set; }
	}
}
