/*
 * Declares enums and delegate types shared across the point-of-sale code; most enums fix explicit
 * integer values, so stored or cast numbers map to stable members.
 */
namespace eShop5POS
{
	public enum AlignmentMethod
	{
		Center = 0,
		Left = 1,
		Right = 2
	}

	public delegate void BackEvent();
	public enum BracketPart
	{
		None = 0,
		Begin = 1,
		End = 2
	}

	public enum CheckedStyle
	{
		Left = 0,
		/// <summary>
		/// There is no member with value 1; casts from stored integers must use only 0 or 2.
		/// </summary>
		Bottom = 2
	}

	public enum ChgPriceType
	{
		SinglePrice = 0,
		SumPrice = 1
	}

	public enum ColumnControl
	{
		TextBox = 0,
		CombBox = 1,
		Button = 2,
		CheckBox = 3
	}

	public enum ComparOperators
	{
		Equal = 0,
		Greater = 1,
		Less = 2,
		GreaterAndEqual = 3,
		LessAndEqual = 4,
		Like = 5,
		In = 6,
		NotIn = 7,
		Is = 8,
		NotEqual = 9
	}

    /// <summary>
    /// Members have no explicit values, so they number 0 to 3 in declaration order; reordering them
    /// changes what any cast integer means.
    /// </summary>
    internal enum ControlState
    {
        Normal,
        Hover,
        Pressed,
        Focused
    }

	public enum DisplayBorder
	{
		Show = 0,
		Hide = 1
	}

	public enum DisplayStyle
	{
		None = 0,
		Item = 1,
		Func = 2,
		Cls = 3,
		CakeOrder = 4,
		MakeMethod = 5
	}

	public enum DrawBorderStyle
	{
		None = 0,
		All = 1,
		Left = 2,
		Top = 3,
		Right = 4,
		Bottom = 5,
		LeftRight = 6,
		TopBottom = 7
	}

	public enum EditMode
	{
		/// <summary>
		/// Being first, New is 0 and is therefore the default value of EditMode.
		/// </summary>
		New,
		Modify
	}
	public delegate void EventTextChangeHandler(object sender, System.EventArgs e);

	public delegate bool FrmPayScoreOnBeforeOkHandler(decimal payAmt);

	public enum InitParamType
	{
		/// <summary>
		/// Implicit numbering gives AllParam 0, LocalParam 1 and ServerParam 2, so
		/// default(InitParamType) is AllParam.
		/// </summary>
		AllParam,
		LocalParam,
		ServerParam
	}
}
