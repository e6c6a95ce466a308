using System.Reflection;
using System.Runtime.InteropServices;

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
}
