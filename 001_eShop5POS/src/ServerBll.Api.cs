/*
 * Builds Web API URLs from the server address and checks that the API answers. CheckApiConnection
 * first runs TestConnection, then posts an empty body to the TestConnection endpoint. It returns
 * true only when the reply deserializes to an EResult whose State is true, and any exception
 * yields false.
 */
using eShop5POS.Common;
using Newtonsoft.Json;
using System;

namespace eShop5POS
{
    /// <summary>
    /// 服务端职责类
    /// </summary>
    public partial class ServerBll
    {

        public string GetApiUrl(string webPath)
        {
            // Throws when the server address is blank after trimming. The parts are joined with no
            // separator, so _serverUrl and WebApiServicePath must supply their own slashes.
            if (SIString.TryStr(_serverUrl).Trim() == string.Empty)
            {
                throw new Exception("服务器地址不能为空！");
            }

            return SIString.TryStr(_serverUrl + RetailGlobal.WebApiServicePath + webPath).Trim();
        }

        /// <summary>
        /// 检查是否已经连接服务器
        /// </summary>
        public bool CheckApiConnection()
        {
            try
            {
                if (this.TestConnection())
                {
                    try
                    {
                        string apiUrl = this.GetApiUrl("TestConnection");
                        string result = HttpHelper.Post(apiUrl, string.Empty);
                        MODEL.EResult er = JsonConvert.DeserializeObject<MODEL.EResult>(result);

                        return er != null && er.State;
                    }
                    catch (Exception ex)
                    {
                        // The rethrown exception reaches the outer catch and becomes false, as
                        // does the exception thrown by GetApiUrl.
                        throw ex;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
