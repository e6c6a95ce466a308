using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace eShop5POS.Common.CryptoUtil
{
    /// <summary>
    /// RSA 公钥加密/验签与 AES 加解密。公钥为 Base64 的 X.509 SubjectPublicKeyInfo（keyFromFile 为 true 时为 PEM 文件路径）；
    /// 签名类型 RSA2 为 SHA256withRSA，RSA 为 SHA1withRSA；密文和签名均为 Base64；AES 为 CBC/PKCS7，密钥和向量按 charset 取字节。
    /// </summary>
    public static class SignatureTool
    {
        private static RSACryptoServiceProvider LoadPublicKey(string publicKey, bool keyFromFile)
        {
            string text = keyFromFile ? File.ReadAllText(publicKey) : publicKey;
            StringBuilder b64 = new StringBuilder();
            foreach (string line in text.Split('\n'))
            {
                if (!line.StartsWith("-----"))
                {
                    b64.Append(line.Trim());
                }
            }
            byte[] der = Convert.FromBase64String(b64.ToString());
            int pos = 0;
            ReadTag(der, ref pos, 0x30);                    // SubjectPublicKeyInfo
            int algLen = ReadTag(der, ref pos, 0x30);       // AlgorithmIdentifier
            pos += algLen;
            ReadTag(der, ref pos, 0x03);                    // BIT STRING
            pos++;                                          // 未用位数
            ReadTag(der, ref pos, 0x30);                    // RSAPublicKey
            RSAParameters p = new RSAParameters();
            p.Modulus = ReadInteger(der, ref pos);
            p.Exponent = ReadInteger(der, ref pos);
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(p);
            return rsa;
        }

        private static int ReadTag(byte[] der, ref int pos, byte tag)
        {
            if (der[pos++] != tag)
            {
                throw new CryptographicException("公钥格式错误");
            }
            int len = der[pos++];
            if (len > 0x80)
            {
                int n = len - 0x80;
                len = 0;
                for (int i = 0; i < n; i++)
                {
                    len = (len << 8) | der[pos++];
                }
            }
            return len;
        }

        private static byte[] ReadInteger(byte[] der, ref int pos)
        {
            int len = ReadTag(der, ref pos, 0x02);
            int start = pos;
            pos += len;
            while (len > 1 && der[start] == 0)
            {
                start++;
                len--;
            }
            byte[] value = new byte[len];
            Array.Copy(der, start, value, 0, len);
            return value;
        }

        private static string HashName(string signType)
        {
            return "RSA2".Equals(signType, StringComparison.OrdinalIgnoreCase) ? "SHA256" : "SHA1";
        }

        /// <summary>
        /// RSA 公钥加密（PKCS#1 v1.5，按密钥长度分段）
        /// </summary>
        public static string RSAEncrypt(string content, string publicKey, string charset, bool keyFromFile)
        {
            using (RSACryptoServiceProvider rsa = LoadPublicKey(publicKey, keyFromFile))
            {
                byte[] data = Encoding.GetEncoding(charset).GetBytes(content);
                int block = rsa.KeySize / 8 - 11;
                using (MemoryStream ms = new MemoryStream())
                {
                    for (int i = 0; i < data.Length; i += block)
                    {
                        byte[] part = new byte[Math.Min(block, data.Length - i)];
                        Array.Copy(data, i, part, 0, part.Length);
                        byte[] enc = rsa.Encrypt(part, false);
                        ms.Write(enc, 0, enc.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// 验证文字内容的签名
        /// </summary>
        public static bool RSACheckContent(string content, string sign, string publicKey, string charset, string signType, bool keyFromFile)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = LoadPublicKey(publicKey, keyFromFile))
                {
                    return rsa.VerifyData(Encoding.GetEncoding(charset).GetBytes(content), HashName(signType), Convert.FromBase64String(sign));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 验证文件内容的签名
        /// </summary>
        public static bool RSACheckFile(string filePath, string sign, string publicKey, string signType, bool keyFromFile)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = LoadPublicKey(publicKey, keyFromFile))
                {
                    return rsa.VerifyData(File.ReadAllBytes(filePath), HashName(signType), Convert.FromBase64String(sign));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static RijndaelManaged CreateAes(string charset, string key, string iv)
        {
            Encoding enc = Encoding.GetEncoding(charset);
            RijndaelManaged aes = new RijndaelManaged();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = enc.GetBytes(key);
            aes.IV = enc.GetBytes(iv);
            return aes;
        }

        /// <summary>
        /// AES 加密，返回 Base64
        /// </summary>
        public static string AESEncrypt(string content, string charset, string key, string iv)
        {
            using (RijndaelManaged aes = CreateAes(charset, key, iv))
            using (ICryptoTransform t = aes.CreateEncryptor())
            {
                byte[] data = Encoding.GetEncoding(charset).GetBytes(content);
                return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// AES 解密 Base64 密文
        /// </summary>
        public static string AESDecrypt(string content, string charset, string key, string iv)
        {
            using (RijndaelManaged aes = CreateAes(charset, key, iv))
            using (ICryptoTransform t = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(content);
                return Encoding.GetEncoding(charset).GetString(t.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
