using System.Runtime.InteropServices;

namespace SpeechLib
{
	/// <summary>
	/// SAPI 的 SpVoice 组件（COM），与 ISpeechVoice 同一 IID；new SpVoice() 创建 SpVoiceClass。
	/// </summary>
	[ComImport, Guid("269316D8-57BD-11D2-9EEE-00C04F797396"), CoClass(typeof(SpVoiceClass))]
	public interface SpVoice : ISpeechVoice
	{
	}
}
