using System;
using System.Net;
using eShop5POS;

namespace EVMETOR.Common.Common
{
    public static class HttpHelper
    {
        /// <summary>
        /// 网络时间：总部网站（RetailGlobal.HttpAddress）回复头里的 Date，本地时间 yyyy-MM-dd HH:mm:ss；
        /// 取不到时抛出异常
        /// </summary>
        public static string GetNetDateTime()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(RetailGlobal.HttpAddress);
            request.Method = "HEAD";
            request.Timeout = 10000;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                string date = response.Headers[HttpResponseHeader.Date];
                if (string.IsNullOrEmpty(date))
                {
                    throw new WebException("网络时间获取失败");
                }
                return DateTime.Parse(date).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}
