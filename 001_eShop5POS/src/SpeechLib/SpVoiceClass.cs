using System.Runtime.InteropServices;

namespace SpeechLib
{
	/// <summary>
	/// SAPI SpVoice 的 CLSID；在没有 SAPI 的系统上创建时抛出异常。
	/// </summary>
	[ComImport, Guid("96749377-3391-11D2-9EE3-00C04F797396"), ClassInterface(ClassInterfaceType.None)]
	internal class SpVoiceClass
	{
	}
}
