// Stands in for the vendor's online licence service, the licence server that the POS's Register
// logs the till in to (version, login, refresh, offline, re-online). That server can't be had, so
// this stand-in always refuses: every call answers Code 1 (Failed), with no version and no data.
namespace Licence
{
    public static class LicenceService
    {
        /// <summary>
        /// Takes the method name and the JSON request; returns the JSON reply.
        /// </summary>
        public static string Call(string method, string requestJson)
        {
            return "{\"Code\":1,\"Message\":\"许可证服务不可用，未获授权\",\"Version\":\"\",\"Data\":null}";
        }
    }
}
