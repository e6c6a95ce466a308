using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace eShop5POS.Common
{
    /// <summary>
    /// HTTP POST 帮助类：请求失败时返回以错误标记开头的文字，由 IsRequestSuccess 判断
    /// </summary>
    public static class HttpHelper
    {
        private const string ErrorMark = "HTTP_REQUEST_ERROR:";

        /// <summary>
        /// POST 数据（UTF-8）；内容以 { 或 [ 开头按 JSON 发送，否则按表单发送；headers 为附加请求头
        /// </summary>
        public static string Post(string url, string data, Dictionary<string, string> headers = null)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    string body = data ?? string.Empty;
                    string t = body.TrimStart();
                    wc.Headers[HttpRequestHeader.ContentType] = t.StartsWith("{") || t.StartsWith("[")
                        ? "application/json" : "application/x-www-form-urlencoded";
                    if (headers != null)
                    {
                        foreach (KeyValuePair<string, string> h in headers)
                        {
                            wc.Headers[h.Key] = h.Value;
                        }
                    }
                    return wc.UploadString(url, "POST", body);
                }
            }
            catch (Exception ex)
            {
                return ErrorMark + ex.Message;
            }
        }

        /// <summary>
        /// Post 的返回是否为成功的请求（非错误标记）
        /// </summary>
        public static bool IsRequestSuccess(string result)
        {
            return result == null || !result.StartsWith(ErrorMark);
        }
    }
}
