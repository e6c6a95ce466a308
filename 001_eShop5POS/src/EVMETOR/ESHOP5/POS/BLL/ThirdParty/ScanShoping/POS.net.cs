using System.Reflection;
using System.Runtime.InteropServices;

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

namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.IBusiness
{
	public interface IOrderBusiness
	{
		eShop5POS.Common.ExecuteResult RefundFull(string orderNo);

		/// <summary>
		/// Takes the order number plus the per-line DTO list describing what to refund.
		/// </summary>
		eShop5POS.Common.ExecuteResult RedfundPart(string orderNo, System.Collections.Generic.List<EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Entities.OrderBeforeRefundPartDTO> refundDto);

		eShop5POS.Common.ExecuteResult IsRefunded(string orderNo);
	}
}
namespace SpeechLib
{
	/// <summary>
	/// Embedded COM interop type matched to the SAPI interface by its GUID; DefaultMember lets the
	/// collection be indexed as tokens[i] as well as through Item.
	/// </summary>
	[ComImport, TypeIdentifier, DefaultMember("Item"), Guid("9285B776-2E7B-4BC0-B53E-580EB6FA967F")]
	public interface ISpeechObjectTokens : System.Collections.IEnumerable
	{
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		SpObjectToken Item([In] int Index);
	}

	[ComImport, TypeIdentifier, Guid("269316D8-57BD-11D2-9EEE-00C04F797396")]
	public interface ISpeechVoice
	{
		/// <summary>
		/// Reading and writing share DispId 2, so a token taken from GetVoices can be assigned back
		/// here to switch voices.
		/// </summary>
		SpObjectToken Voice
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

        int Rate
        {
            [DispId(5)]
            get;
            [DispId(5)]
            [param: In]
            set;
        }

        int Volume
        {
            [DispId(6)]
            get;
            [DispId(6)]
            [param: In]
            set;
        }

		/// <summary>
		/// The flags default to SVSFDefault, so a call that gives only the text uses the default
		/// speak mode.
		/// </summary>
		[DispId(12)]
		int Speak([In][MarshalAs(UnmanagedType.BStr)] string Text, [In] SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFDefault);

		[DispId(14)]
		void Pause();

		[DispId(15)]
		void Resume();

		/// <summary>
		/// Both attribute filters are passed as BStr; leaving them empty returns every installed
		/// voice rather than filtering.
		/// </summary>
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ISpeechObjectTokens GetVoices([In][MarshalAs(UnmanagedType.BStr)] string RequiredAttributes = "", [In][MarshalAs(UnmanagedType.BStr)] string OptionalAttributes = "");
    }
}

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
		New,
		Modify
	}
	public delegate void EventTextChangeHandler(object sender, System.EventArgs e);

	public delegate bool FrmPayScoreOnBeforeOkHandler(decimal payAmt);

	public enum InitParamType
	{
		AllParam,
		LocalParam,
		ServerParam
	}
}
