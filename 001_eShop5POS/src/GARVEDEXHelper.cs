/*
 * Posts a UTF-8 JSON body to a URL and returns the whole response as a string. It also supplies
 * the current Unix time in whole seconds as text, and a lowercase hex MD5 digest of a UTF-8
 * string. All three methods are static and share no state.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Security.Cryptography;

namespace eShop5POS
{
    public class GARVEDEXHelper
    {
        /// <summary>
        /// post请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="body">请求Body</param>
        public static string HttpPost(string url, string body)
        {
            Encoding encoding = Encoding.UTF8;
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "POST";
            request.Accept = "text/html, application/xhtml+xml, */*";
            request.ContentType = "Application/json";

            byte[] buffer = encoding.GetBytes(body);
            // ContentLength is the encoded byte count, not the string length, so a character that
            // takes several bytes in UTF-8 counts more than once.
            request.ContentLength = buffer.Length;
            request.GetRequestStream().Write(buffer, 0, buffer.Length);
            // The response is read to its end as one string. The caller parses it, for example
            // into responseDTOForGARVEDEX.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            using (var reader = new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
            {
                return reader.ReadToEnd();//我们是把结果提取成一个字符串
            }
            
        }
        /// <summary>
        /// 获取时间戳
        /// </summary>
        public static string GetTimeStamp()
        {
            // Convert.ToInt64 rounds the fractional seconds to the nearest integer rather than
            // cutting them off.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        /// <summary>  
        ///MD5加密 32位
        /// </summary>  
        /// <param name="signParam">待签名字符串</param>  
        public static string  DigestUtilsMd5Hex(string signParam)
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes(signParam);

            MD5 sha1=new MD5CryptoServiceProvider();

            byte[] result = sha1.ComputeHash(data);
            // BitConverter gives uppercase pairs joined by dashes; dropping the dashes and
            // lowercasing leaves 32 hex characters from the 16-byte hash.
            return BitConverter.ToString(result).Replace("-", "").ToLower();
         }
    }
}
