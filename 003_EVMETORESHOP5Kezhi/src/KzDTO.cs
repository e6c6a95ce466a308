namespace EVMETOR.ESHOP5.Kezhi
{
	/// <summary>
	/// None is 0 and is the default for an unset field.
	/// </summary>
	public enum KzMemberLevel
	{
		None,
		NewKzMember
	}

	/// <summary>
	/// 客証打印类型
	/// </summary>
	public enum KezhiPrinterFlag
	{
		/// <summary>
		/// 客証配送单
		/// </summary>
		None = 0,
		/// <summary>
		/// 客証快递单
		/// </summary>
		IsKezhiDelivery = 1
	}
}
