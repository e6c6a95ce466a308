using System.Runtime.InteropServices;

namespace SpeechLib
{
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
