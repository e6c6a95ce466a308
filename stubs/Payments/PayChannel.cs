// Stands in for the maker's pay SDK Evmetor.Payments: the part its WxPay, AliPay and EvmetorPay
// channels share; the trades go to the gateway stand-in Stubs.Payments.Gateway.
using System;
using Evmetor.Payments.Core;
using Evmetor.Payments.Model;

namespace Stubs.Payments
{
    public abstract class PayChannel<TCertificate, TCustomize> : IPay<ConstituteRequest<TCertificate, TCustomize>>
        where TCertificate : new() where TCustomize : new()
    {
        protected abstract string Channel { get; }
        /// <summary>The wallets whose pay codes this channel takes (null: any).</summary>
        protected abstract string Wallets { get; }
        protected abstract string MerchantOf(TCertificate certificate);

        public TradePayResponse Pay(ConstituteRequest<TCertificate, TCustomize> request)
        {
            string error;
            var o = request.OrderInfo;
            var code = request.CommonInfo.PayBarcode;
            if (string.IsNullOrEmpty(code)) code = PayPrompt.AskPayCode(o.Title);
            if (string.IsNullOrEmpty(code)) return Answer(null, false);
            if (request.CommonInfo.IsEnableCancelAfterVerification && TradeStore.WalletOf(code) == null)
            {
                // 手工核销: the code is the number of an earlier paid trade
                var paid = Gateway.Query(Channel, code, null, null);
                var r = Answer(paid, paid != null && paid.Status == "SUCCESS");
                r.IsCancelAfterVerification = r.TradeStatus == TradeStatus.Success;
                return r;
            }
            var t = Gateway.Pay(Channel, Wallets, MerchantOf(request.PayCertificate), o.FlowNo, o.RandomNoLength, o.PayAmount, o.Title, code, out error);
            return Answer(t, t != null);
        }

        public TradePayResponse Refund(ConstituteRequest<TCertificate, TCustomize> request)
        {
            string error;
            var o = request.OrderInfo;
            var t = Gateway.Refund(Channel, o.OutTradeNo, o.TradeNo, string.IsNullOrEmpty(o.OutTradeNo + o.TradeNo) ? o.FlowNo : null, o.RefundAmount, out error);
            return Answer(t, t != null);
        }

        public TradePayResponse OrderQuery(ConstituteRequest<TCertificate, TCustomize> request)
        {
            var o = request.OrderInfo;
            var t = Gateway.Query(Channel, o.OutTradeNo, o.TradeNo, string.IsNullOrEmpty(o.OutTradeNo + o.TradeNo) ? o.FlowNo : null);
            return Answer(t, t != null && t.Status == "SUCCESS");
        }

        static TradePayResponse Answer(GatewayTrade t, bool success)
        {
            var r = new TradePayResponse { TradeStatus = success ? TradeStatus.Success : TradeStatus.Fail };
            if (t == null) return r;
            r.TradeNo = t.TradeNo;
            r.OutTradeNo = t.OutTradeNo;
            r.Amount = t.Amount;
            r.TradePayDate = t.PayTime.ToString("yyyy-MM-dd HH:mm:ss");
            r.CustomerPayWay = (EvmetorPayWay)Enum.Parse(typeof(EvmetorPayWay), t.PayWay);
            return r;
        }
    }
}
