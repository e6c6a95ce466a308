/*
 * Holds a discount rate for one item class under a given vip_type.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
	public interface It_rm_vip_cls_discount
	{
		string vip_type { get; set; }

		string cls_no { get; set; }

		string cls_name { get; set; }

		decimal discount { get; set; }
	}
}
