using System;
using System.Net;
using System.Text;
using System.Threading;
using eShop5POS;
using Newtonsoft.Json;

namespace PubWShopFunc
{
    /// <summary>
    /// 微商城接口，经总部网站（RetailGlobal.HttpAddress）转发：
    /// POST {总部地址}/api/wshop/{方法}，请求与回复都是 JSON。
    /// </summary>
    public static class WShopMain
    {
        private static string Post(string httpAddress, string method, object data)
        {
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                return wc.UploadString(httpAddress.TrimEnd('/') + "/api/wshop/" + method, "POST", JsonConvert.SerializeObject(data));
            }
        }

        /// <summary>
        /// 微商城功能菜单点击次数加一；后台发送，失败只记日志，不影响收银
        /// </summary>
        public static void UpdateMenuHitCount(string httpAddress, string menuCode)
        {
            var data = new { menu_code = menuCode, branch_no = RetailGlobal.BranchNo, pos_id = RetailGlobal.PosId, oper_id = RetailGlobal.CashierNo };
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    Post(httpAddress, "UpdateMenuHitCount", data);
                }
                catch (Exception ex)
                {
                    Gfunc.WriteErrorLog("微商城菜单点击统计失败：" + ex.Message);
                }
            });
        }

        /// <summary>
        /// 微订单线上支付部分线下退款；回复 success 为 false 时 msg 为原因
        /// </summary>
        public static OfflineRefundMoneyRetDTO OfflineRefundMoney(string httpAddress, OfflineRefundMoneyDTO dto)
        {
            try
            {
                OfflineRefundMoneyRetDTO ret = JsonConvert.DeserializeObject<OfflineRefundMoneyRetDTO>(Post(httpAddress, "OfflineRefundMoney", dto));
                return ret ?? new OfflineRefundMoneyRetDTO { success = false, msg = "微商城退款无返回！" };
            }
            catch (Exception ex)
            {
                return new OfflineRefundMoneyRetDTO { success = false, msg = "微商城退款失败：" + ex.Message };
            }
        }
    }
}
