/*
 * Converts text to and from an uppercase hex string with DES. The key and the IV are the same
 * eight ASCII characters: the first eight of the key's MD5 hex digest. Text is turned into bytes
 * with the system default code page in both directions, so both ends have to use the same code
 * page. The cipher mode and padding are the DESCryptoServiceProvider defaults, CBC and PKCS7, so
 * the output is whole 8-byte blocks. For example, 10 input bytes become 16 encrypted bytes, or 32
 * hex characters. Any exception gives an empty string instead of an error.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;

namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping
{
    public class EncryptHelper
    {
        public static string Encrypt(string text, string sKey)
        {
            try
            {
                DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
                byte[] bytes = Encoding.Default.GetBytes(text);
                // HashPasswordForStoringInConfigFile returns the MD5 digest as 32 hex characters.
                // Only the first eight are used, as ASCII bytes, giving the 8-byte key that DES
                // needs.
                dESCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                dESCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write);
                cryptoStream.Write(bytes, 0, bytes.Length);
                cryptoStream.FlushFinalBlock();
                StringBuilder stringBuilder = new StringBuilder();
                byte[] array = memoryStream.ToArray();
                // Each byte becomes two uppercase hex digits, for example 0x0A as "0A". Decrypt
                // reads the same pairs back.
                for (int i = 0; i < array.Length; i++)
                {
                    byte b = array[i];
                    stringBuilder.AppendFormat("{0:X2}", b);
                }
                return stringBuilder.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string Decrypt(string text, string sKey)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                {
                    return string.Empty;
                }
                DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
                // Reads the text two hex digits at a time. With an odd length, the last character
                // is ignored.
                int num = text.Length / 2;
                byte[] array = new byte[num];
                for (int i = 0; i < num; i++)
                {
                    int num2 = Convert.ToInt32(text.Substring(i * 2, 2), 16);
                    array[i] = (byte)num2;
                }
                dESCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                dESCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write);
                cryptoStream.Write(array, 0, array.Length);
                cryptoStream.FlushFinalBlock();
                // Invalid hex, a wrong key or bad padding throws, and the catch turns that into an
                // empty string.
                return Encoding.Default.GetString(memoryStream.ToArray());
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
