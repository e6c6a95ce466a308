namespace EVMETOR.ESHOP5.Kezhi
{
	/// <summary>
	/// eShop5 is 0 and eWeight5 is 1; eBeauty5_5 is set to 3, so 2 is unused and EYbaby6 becomes 4.
	/// </summary>
	public enum SysVersions
	{
		/// <summary>
		/// E5版本
		/// </summary>
		eShop5,
		/// <summary>
		/// E秤5版本
		/// </summary>
		eWeight5,
		/// <summary>
		/// 美丽系统5.5
		/// </summary>
		eBeauty5_5 = 3,
		/// <summary>
		/// 母婴助手
		/// </summary>
		EYbaby6
	}

	/// <summary>
	/// 錯誤類型
	/// </summary>
	public enum KeZhiErrorType
	{
		/// <summary>
		/// 客証函數錯誤
		/// </summary>
		Kezhi = 88,
		/// <summary>
		/// 其他錯誤，默認
		/// </summary>
		Other = 99,
		/// <summary>
		/// 成功
		/// </summary>
		None = 0
	}

}
