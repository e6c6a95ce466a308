namespace EVMETOR.ESHOP5.Kezhi
{
	/// <summary>
	/// 打印行：由前台IFrmMain.CreatePrintStringHandler生成，客至只把它加入打印列表
	/// </summary>
	public interface IKezhiPrintString
	{
	}
}
