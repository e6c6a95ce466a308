/*
 * Pairs an item class number with a discount rate for that class.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
	public interface It_rm_vipday_itemcls
	{
		string item_clsno { get; set; }

		decimal discount { get; set; }
	}
}
