// Stands in for the maker's client of China Mobile's HeBao cloud pay (和包云闪付), which CMHBPay
// calls: a pay is kept as a trade of the "HBY" channel in the gateway's trade store (TradeStore.cs),
// and a refund is taken from the trade of the sale's flow number, not more than is left on it. The buyer
// pays on the cloud side, so a pay asked with a valid amount is recorded as paid.
using System;
using Stubs.Payments;

namespace EVMETOR.Common
{
    public static class HbyPayHelper
    {
        const string Channel = "HBY";

        /// <summary>云快付：amt 为分，payWay 为所选的支付渠道</summary>
        public static bool CloudQuickPay(string amt, string operId, string operDate, string flowNo, string payWay, ref string message)
        {
            int amount;
            if (!int.TryParse(amt, out amount) || amount <= 0)
            {
                message = "金额错误";
                return false;
            }
            string err = null;
            GatewayTrade trade = TradeStore.Use(trades =>
            {
                if (trades.Exists(t => t.Channel == Channel && t.FlowNo == flowNo && t.Status == "SUCCESS")) { err = "商户订单号重复"; return null; }
                var t2 = new GatewayTrade
                {
                    Channel = Channel, PayWay = payWay, AppId = operId, FlowNo = flowNo, OutTradeNo = flowNo, TradeNo = TradeStore.NewTradeNo(),
                    Title = "和包支付 " + operDate, Amount = amount, Status = "SUCCESS", PayTime = DateTime.Now
                };
                trades.Add(t2);
                return t2;
            });
            message = err ?? string.Empty;
            return trade != null;
        }

        /// <summary>退货：amt 为分；remark 为原销售流水号（CMHBPay 销售成功时交回的 Memo），找不到再按 flowNo</summary>
        public static bool OrderRefundCPS(string amt, string flowNo, string remark, ref string message)
        {
            int amount;
            if (!int.TryParse(amt, out amount))
            {
                message = "金额错误";
                return false;
            }
            string err;
            string saleFlowNo = !string.IsNullOrEmpty(remark) && Gateway.Query(Channel, null, null, remark) != null ? remark : flowNo;
            GatewayTrade trade = Gateway.Refund(Channel, null, null, saleFlowNo, amount, out err);
            message = err ?? string.Empty;
            return trade != null;
        }
    }
}
