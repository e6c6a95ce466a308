/*
 * Maps the online API's JSON reply onto success, data and message, and turns it into the till's
 * ExecuteResult through Resolve. The property names are lower-case to match the JSON fields. Data
 * and message are copied only when they are present.
 */
using eShop5POS.Common;
using Newtonsoft.Json;

namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Entities
{
    public class BaseResult
    {

        public bool success { get; set; }
        public object data { get; set; }
        public string message { set; get; }

        public static BaseResult Create(string strResult)
        {
            return JsonConvert.DeserializeObject<BaseResult>(strResult);
        }

        public static BaseResult Create(bool status)
        {
            return new BaseResult
            {
                success = status
            };
        }

        public virtual ExecuteResult Resolve()
        {
            ExecuteResult result = ExecuteResult.Excute(success);
            if (data != null)
            {
                result.SetData(data);
            }

            if (!string.IsNullOrEmpty(message))
            {
                result.AppendMessage(message, false);
            }
            return result;
        }

    }
}
