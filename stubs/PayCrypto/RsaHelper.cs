using System;
using System.Text;

namespace ObneNex
{
    // Stands in for the native RSA library that seals request_data for the PayServer (GetVer/GetEnc).
    // This stand-in does not encrypt: it carries the text as UTF-8 Base64 under its own version tag,
    // which the PayServer stand-in (stubs/PayServer) reads back.
    public static class RsaHelper
    {
        public static void GetVer(StringBuilder sbBuffer, int size)
        {
            sbBuffer.Clear().Append("b64-1");
        }

        public static void GetEnc(string plain, StringBuilder sbBuffer, int size)
        {
            sbBuffer.Clear().Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(plain ?? "")));
        }
    }
}
