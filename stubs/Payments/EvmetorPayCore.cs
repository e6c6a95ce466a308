// Stands in for the maker's SIXUN-pay client EvmetorPayCore (EvmetorPayCore.dll): the caller puts an
// EvmetorPayInfo in SixunPayInput.PayReq, PayMain.MainS() takes the pay or refund (interface_type
// 0/1) with its own window, and the answer is left in SixunPayOutput.PayRsp. The trades go to the
// gateway stand-in Stubs.Payments.Gateway (channel SIXUN, the same as Evmetor.Payments.EvmetorPay).
using System;
using System.Collections.Generic;
using System.Globalization;
using Stubs.Payments;

namespace EvmetorPayCore
{
    public class EvmetorPayInfo
    {
        /// <summary>0 pay, 1 refund</summary>
        public int interface_type { get; set; }
        public string app_name { get; set; }
        public string appid { get; set; }
        public string softdog_id { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string evmetor_posid { get; set; }
        public string evmetor_oper_id { get; set; }
        public string evmetor_oper_name { get; set; }
        public string flow_no { get; set; }
        public string server_ip { get; set; }
        public string evmetor_pay_id { get; set; }
        public string order_title { get; set; }
        /// <summary>amounts in yuan, "0.00"</summary>
        public string total_amount { get; set; }
        public string total_amount_enc { get; set; }
        public string discountable_amount { get; set; }
        public string undiscountable_amount { get; set; }
        public string refund_amount { get; set; }
        /// <summary>1: the window also takes the number of an earlier trade, to write it off by hand</summary>
        public int EnableQueryOrderBtn { get; set; }
        public List<goods_detail> goods_detail { get; set; }
        public string out_trade_no { get; set; }
        public string OrgTradeTime { get; set; }
        public string pay_way { get; set; }
        public string auth_code { get; set; }
        public string BarcodeAutoEnter { get; set; }
    }

    public class goods_detail
    {
        public string goods_id { get; set; }
        public string goods_name { get; set; }
        public string item_subno { get; set; }
        public string quantity { get; set; }
        public string price { get; set; }
    }

    public enum PayClientOperType { ONLINE, OFFLINE }

    public class PayReturnToProduct
    {
        /// <summary>1 paid / refunded, 0 failed or cancelled</summary>
        public int tradeflag { get; set; }
        public string trade_no { get; set; }
        public string out_trade_no { get; set; }
        public string total_amount { get; set; }
        public string mobile_pay_way { get; set; }
        public string OrgTradeTime { get; set; }
        public PayClientOperType PayClientOperType { get; set; }
    }

    public static class SixunPayInput
    {
        public static EvmetorPayInfo PayReq { get; set; }
    }

    public static class SixunPayOutput
    {
        public static PayReturnToProduct PayRsp { get; set; }
    }

    public class PayMain
    {
        public void MainS()
        {
            var req = SixunPayInput.PayReq;
            var rsp = new PayReturnToProduct();
            SixunPayOutput.PayRsp = rsp;
            if (req == null) return;
            string error;
            GatewayTrade t;
            if (req.interface_type == 1)
            {
                t = Gateway.Refund("SIXUN", req.out_trade_no, null, null, Cents(req.refund_amount), out error);
            }
            else
            {
                string code = req.auth_code;
                if (string.IsNullOrEmpty(code)) code = PayPrompt.AskPayCode(req.order_title);
                if (string.IsNullOrEmpty(code)) return;
                if (req.EnableQueryOrderBtn == 1 && TradeStore.WalletOf(code) == null)
                {
                    // 手工核销: the code is the number of an earlier paid trade
                    t = Gateway.Query("SIXUN", code, null, null);
                    if (t == null || t.Status != "SUCCESS") return;
                    rsp.PayClientOperType = PayClientOperType.OFFLINE;
                }
                else
                {
                    t = Gateway.Pay("SIXUN", null, req.evmetor_pay_id, req.flow_no, 0, Cents(req.total_amount), req.order_title, code, out error);
                }
            }
            if (t == null) return;
            rsp.tradeflag = 1;
            rsp.trade_no = t.TradeNo;
            rsp.out_trade_no = t.OutTradeNo;
            rsp.total_amount = (t.Amount / 100m).ToString("0.00", CultureInfo.InvariantCulture);
            rsp.mobile_pay_way = t.PayWay;
            rsp.OrgTradeTime = t.PayTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        static int Cents(string yuan)
        {
            decimal d;
            return decimal.TryParse(yuan, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? (int)Math.Round(Math.Abs(d) * 100) : 0;
        }
    }
}
