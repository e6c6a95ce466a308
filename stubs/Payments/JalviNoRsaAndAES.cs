// Stands in for the maker's helper library JalviNoRsaAndAES: AES for values the POS keeps in its ini,
// the pay-flow record it reports, and JalviNoOnlineCheck, which reported such records to the maker's
// server; here they are appended to OtherPayFlow.log beside the program instead.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace JalviNoRsaAndAES
{
    public class OtherPayFlow
    {
        public string id { get; set; }
        public string pos_no { get; set; }
        public string username { get; set; }
        public string flow_no { get; set; }
        public string pay_way { get; set; }
        public string pay_name { get; set; }
        public decimal amount { get; set; }
        public string product { get; set; }
        public string flow_type { get; set; }
        public string trade_time { get; set; }
    }

    public static class JalviNoOnlineCheck
    {
        public static void UpOtherPayFlow(string json)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OtherPayFlow.log"), json + Environment.NewLine);
        }
    }

    /// <summary>AES-256, ECB, PKCS7; the key is the UTF-8 bytes of a 32-character string; text in Base64.</summary>
    public static class AES
    {
        public static string Encrypt(string text, string key)
        {
            using (var aes = Create(key))
            using (var enc = aes.CreateEncryptor())
            {
                var b = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(b, 0, b.Length));
            }
        }

        public static string Decrypt(string text, string key)
        {
            using (var aes = Create(key))
            using (var dec = aes.CreateDecryptor())
            {
                var b = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(b, 0, b.Length));
            }
        }

        static RijndaelManaged Create(string key)
        {
            return new RijndaelManaged { Key = Encoding.UTF8.GetBytes(key), Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 };
        }
    }
}
