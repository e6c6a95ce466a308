using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows.Forms;
using eShop5POS.MODEL.WOrder;
using Newtonsoft.Json;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 微商城/微会员接口：地址取法同 FrmScanCode（系统参数 wsd_url 优先，否则正式或测试(ini [weixin] member_code_test)微会员地址），
    /// 调用 OperAtion/C?operation=...&amp;shopid=...&amp;code=...，回复为带引号的文本，或 ReturnData&lt;T&gt; 的 JSON。
    /// </summary>
    public static class WeChatStoreHelper
    {
        private static readonly Dictionary<string, bool> _shopV3 = new Dictionary<string, bool>();

        private static string BaseUrl()
        {
            if (!string.IsNullOrEmpty(RetailGlobal.WeiXinStoreUrl))
            {
                return RetailGlobal.WeiXinStoreUrl;
            }
            string ini = Application.StartupPath + "\\sxebakPOS.ini";
            if (SIIniFile.GetLocalSysParam("weixin", "member_code_test", "false", ini) == "true")
            {
                return RetailGlobal.MicroStoreTestUrlprefix + "/";
            }
            return RetailGlobal.MicroStoreUrlprefix + "/";
        }

        private static string Post(string operation, string code, string extra)
        {
            WxShopRequest req = new WxShopRequest { operation = operation, shopid = RetailGlobal.WxShopId, code = code };
            string url = BaseUrl() + "OperAtion/C?" + req + (string.IsNullOrEmpty(extra) ? "" : "&" + extra);
            using (WebClient wc = new WebClient())
            {
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;
                RetailGlobal.WxConnection = false;
                string reply = wc.UploadString(url, "POST", JsonConvert.SerializeObject(new { code = code }));
                RetailGlobal.WxConnection = true;   // 微商城有应答
                return reply;
            }
        }

        private static string Unquote(string text)
        {
            text = (text ?? "").Trim();
            return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
        }

        private static bool Call<T>(string operation, string code, string extra, out T data, out string message)
        {
            data = default(T);
            message = string.Empty;
            try
            {
                ReturnData<T> ret = JsonConvert.DeserializeObject<ReturnData<T>>(Post(operation, code, extra));
                if (ret == null)
                {
                    message = "微商城接口无返回！";
                    return false;
                }
                if (!string.IsNullOrEmpty(ret.errorCode) && ret.errorCode != "0")
                {
                    message = ret.errorMessage;
                    return false;
                }
                data = ret.data;
                return true;
            }
            catch (Exception ex)
            {
                message = "微商城接口调用失败：" + ex.Message;
                return false;
            }
        }

        private static void FixVoucher(DVResult dvr)
        {
            if (!string.IsNullOrEmpty(dvr.Id))
            {
                dvr.voucherid = dvr.Id;  // 微商店传过来的是Id，为了兼容现有的逻辑，这里赋给voucherid
            }
            dvr.starttime = dvr.starttime.AddHours(8);
            dvr.endtime = dvr.endtime.AddHours(8);
        }

        /// <summary>
        /// 微会员付款码换会员卡号：成功时 message 为卡号，失败时为错误信息
        /// </summary>
        public static bool WeiXinGetCardNo(string code, ref string message)
        {
            try
            {
                string txs = Unquote(Post("getpaycodeinfo", code, null));
                if (txs == "error" || string.IsNullOrEmpty(txs))
                {
                    message = "扫码获取会员卡号失败,付款码无效或过期,请在微会员上重新生成付款码进行扫码!";
                    return false;
                }
                message = txs;
                return true;
            }
            catch (Exception ex)
            {
                message = "会员扫码失败：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 商城是否为V3版（可用线上优惠券）；按商城号缓存
        /// </summary>
        public static bool IsWxShopV3(string shopId)
        {
            lock (_shopV3)
            {
                bool v3;
                if (_shopV3.TryGetValue(shopId, out v3))
                {
                    return v3;
                }
                string version, msg;
                if (!Call("getshopversion", shopId, null, out version, out msg))
                {
                    return false;
                }
                RetailGlobal.WxVer = (version ?? "").Trim().TrimStart('V', 'v');
                v3 = RetailGlobal.WxVer.StartsWith("3");
                _shopV3[shopId] = v3;
                return v3;
            }
        }

        /// <summary>
        /// 按券码取线上优惠券
        /// </summary>
        public static bool GetDiscountVoucherInfo(string code, ref DVResult dvr, ref string message)
        {
            try
            {
                string txs = Post("getdiscountvoucherinfo", code, "type=12");
                if (Unquote(txs) == "error" || string.IsNullOrEmpty(Unquote(txs)))
                {
                    message = "扫码获取优惠券信息失败，或优惠券已失效，请重试!";
                    return false;
                }
                dvr = JsonConvert.DeserializeObject<DVResult>(txs);
                if (dvr != null)
                {
                    FixVoucher(dvr);
                }
                return true;
            }
            catch (Exception ex)
            {
                message = "扫码失败：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 取会员卡的线上优惠券列表
        /// </summary>
        public static bool GetDiscountVoucherInfoByCardId(string cardId, ref List<DVResult> list)
        {
            List<DVResult> data;
            string msg;
            if (!Call("getdiscountvoucherinfobycardid", cardId, "type=12", out data, out msg))
            {
                return false;
            }
            if (data != null)
            {
                data.ForEach(FixVoucher);
            }
            list = data;
            return true;
        }

        /// <summary>
        /// 退回线上优惠券（同 FrmScanCode.RefundDiscountVoucher）
        /// </summary>
        public static bool RefundDiscountVoucher(string cardId, string giftCertNo, string voucherNo, ref string err)
        {
            return FrmScanCode.RefundDiscountVoucher(cardId, giftCertNo, voucherNo, ref err);
        }

        /// <summary>
        /// 商城的快递公司
        /// </summary>
        public static bool GetExpressCompany(out List<ExpressCompany> list, out string message)
        {
            return Call("getexpresscompany", "", null, out list, out message);
        }

        /// <summary>
        /// 商城的配送员
        /// </summary>
        public static bool GetDeliveryStaff(out List<DeliveryStaff> list, out string message)
        {
            return Call("getdeliverystaff", "", null, out list, out message);
        }

        /// <summary>
        /// 微订单发货（快递或配送员），返回商城记下的发货信息
        /// </summary>
        public static bool UpdateOrderDeliver(UpdateOrderDeliverParam param, out OrderDeliverStatus status, out ExpressInfo info, out string message)
        {
            status = OrderDeliverStatus.None;
            if (!Call("updateorderdeliver", param.orderno, param.ToString(), out info, out message))
            {
                return false;
            }
            if (info == null)
            {
                message = "微商城未返回发货信息！";
                return false;
            }
            status = info.delivery_type == 1 ? OrderDeliverStatus.IsExpress
                : info.delivery_type == 2 ? OrderDeliverStatus.IsDeliver : OrderDeliverStatus.NonDeliver;
            return true;
        }
    }
}
