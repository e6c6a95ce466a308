namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping
{
	public enum OrderStatus
	{
		/// <summary>
		/// The numeric values are not consecutive, so code must compare against the named members
		/// rather than assume 1 and 2.
		/// </summary>
		RefundFull = 1,
		RefundPart = 20
	}
}
