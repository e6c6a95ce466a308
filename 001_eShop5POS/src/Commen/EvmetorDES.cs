/*
 * Turns strings into uppercase hex text in two ways. TEncrypt DES-encrypts with a key derived from
 * a passphrase, while simEncrypt reverses the characters and hex-encodes their GB2312 bytes, which
 * simDecrypt undoes in reverse order. No state is shared between calls.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Data;
using System.Web.Security;
using System.Windows.Forms;

// DESEncrypt 功能: 对称加密算法：数据加密标准(DES)
namespace eShop5POS.Commen
{
    public class EvmetorDES
    {
        /// <summary>
        /// Single-argument overload that passes a fixed built-in passphrase to the two-argument
        /// TEncrypt.
        /// </summary>
        public static string TEncrypt(string Text)
        {
            return TEncrypt(Text, "DES_KEY_PLACEHOLDER");
        }
        public static string TEncrypt(string Text, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            byte[] inputByteArray = Encoding.Default.GetBytes(Text);
            // The MD5 hash is a hex string; its first 8 characters give the 8 ASCII bytes DES
            // needs, and the IV on the next line is taken the same way.
            des.Key = ASCIIEncoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8)); //设KEY
            des.IV = ASCIIEncoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8)); //设IV

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // Emits the final padded block into ms; without it the last block is lost. A 3-byte
            // input pads to one 8-byte block, which becomes 16 hex characters.
            cs.FlushFinalBlock();

            StringBuilder ret = new StringBuilder();  //定义字符串变量
            foreach (byte b in ms.ToArray())                 //开循环
            {
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }

        //简易加密快速加密
        public static string simEncrypt(string strSource)
        {
            if (strSource.Length == 0)
            {
                return "";
            }
            char[] cSource = strSource.ToCharArray();

            for (int i = 0; i < cSource.Length; i++)
            {
                // Only the first half of the indices swap with their mirror, so the array ends up
                // reversed once; for "abc" Length/2-1 is 0, so just 'a' and 'c' swap.
                if (i <= cSource.Length / 2 - 1)
                {
                    char t = cSource[i];
                    cSource[i] = cSource[cSource.Length - 1 - i];
                    cSource[cSource.Length - 1 - i] = t;
                }
            }

            StringBuilder ret = new StringBuilder();

            string strTemp = new string(cSource);
            // Continuing the example, "cba" gives bytes 0x63 0x62 0x61, so the result is "636261".
            byte[] bytes = System.Text.Encoding.GetEncoding("gb2312").GetBytes(strTemp);
            for (int i = 0; i < bytes.Length; i++)
            {
                ret.AppendFormat("{0:X2}", bytes[i]);
            }

            return ret.ToString();

        }

        //简易加密快速解密
        public static string simDecrypt(string strSource)
        {
            if (strSource.Length == 0)
            {
                return "";
            }

            // Two hex digits make one byte, so an odd trailing digit is dropped, and a non-hex
            // pair makes Convert.ToInt32 throw.
            int length = strSource.Length / 2;
            byte[] bytes = new byte[length];
            int temp;
            for (int i = 0; i < length; i++)
            {
                temp = Convert.ToInt32(strSource.Substring(i * 2, 2), 16);
                bytes[i] = (byte)temp;
            }

            char[] cSource = System.Text.Encoding.GetEncoding("gb2312").GetChars(bytes);

            for (int i = 0; i < cSource.Length; i++)
            {
                if (i <= cSource.Length / 2 - 1)
                {
                    char t = cSource[i];
                    cSource[i] = cSource[cSource.Length - 1 - i];
                    cSource[cSource.Length - 1 - i] = t;
                }
            }

            return new string(cSource);

        }
    }
}
