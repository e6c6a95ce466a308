/*
 * Logging callback shape: any object plus a method name string, matching the logging methods of
 * the member interface.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
	public delegate void WriteLogHandler(object obj, string method_name);

}
