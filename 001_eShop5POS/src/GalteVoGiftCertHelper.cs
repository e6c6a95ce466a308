/*
 * Supplies the gift-certificate API address, posts a text body to a URL and returns the raw reply
 * text, and checks mobile-number format; no state is kept between calls.
 */
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Net;
using System.Text.RegularExpressions;

namespace eShop5POS
{
    /// <summary>
    /// 礼券，会员相关帮助类
    /// </summary>
    public class GalteVoGiftCertHelper
    {
        /// <summary>
        /// Calls Gfunc.GetLocalSysParam on every read, so nothing is cached and a changed setting
        /// takes effect on the next call.
        /// </summary>
        public static string baseUrl { get { return Gfunc.GetLocalSysParam("pos", "galtevo_coupon_url", "http://giftcert-api.example:8056/huiyuan-api", RetailGlobal.InitFile); } }

        /// <summary>
        /// HTTP POST方式 JSON数据提交处理 礼券接口
        /// </summary>
        public static string QueryApiByParmas(string body, string strUrl)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strUrl);
            request.ContentType = "text/html;charset=UTF-8";
            request.Method = "POST";
            request.Timeout = 20000;
            byte[] postData = Encoding.UTF8.GetBytes(body);
            // The length is counted in UTF-8 bytes, not characters: "券" is one character but three
            // bytes.
            request.ContentLength = postData.Length;
            request.GetRequestStream().Write(postData, 0, postData.Length);
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            var stream = response.GetResponseStream();
            StreamReader reader = new StreamReader(stream);
            string text_all = reader.ReadToEnd();
            reader.Close();
            return text_all;
        }

        /// <summary>
        /// 校验手机号(只能是11位)
        /// </summary>
        public static bool IsMobilePhone(string input)
        {
            // Matches exactly eleven digits: 1, then 3, 4, 5, 7 or 8, then nine more;
            // "13812345678" passes and "16812345678" fails.
            Regex re = new Regex(@"^1[34578]\d{9}$");
            return re.IsMatch(input);
        }
    }
}
