using System.Runtime.InteropServices;

namespace SpeechLib
{
	[ComImport, TypeIdentifier, Guid("C74A3ADC-B727-4500-A84A-B526721C8B8C")]
	public interface SpObjectToken
	{
	}
}
