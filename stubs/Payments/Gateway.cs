// Stands in for the payment gateway servers the pay SDKs call (see TradeStore.cs): it takes a pay
// against the customer's pay code, and answers query, refund and cancel from the recorded trades.
using System;
using System.Linq;

namespace Stubs.Payments
{
    public static class Gateway
    {
        /// <summary>Takes a pay of <paramref name="amount"/> cents. <paramref name="wallets"/> lists the wallets the
        /// channel accepts (null: any). The out trade number is the flow number with a random tail.</summary>
        public static GatewayTrade Pay(string channel, string wallets, string appId, string flowNo, int randomNoLength, int amount,
            string title, string code, out string error)
        {
            error = null;
            if (amount <= 0) { error = "金额错误"; return null; }
            if (string.IsNullOrEmpty(code)) { error = "取消付款"; return null; }
            var wallet = TradeStore.WalletOf(code);
            if (wallet == null || (wallets != null && !wallets.Split(',').Contains(wallet))) { error = "付款码无效"; return null; }
            string err = null;
            var trade = TradeStore.Use(trades =>
            {
                var outTradeNo = flowNo + TradeStore.Digits(randomNoLength);
                if (trades.Any(t => t.Channel == channel && t.OutTradeNo == outTradeNo)) { err = "商户订单号重复"; return null; }
                var t2 = new GatewayTrade
                {
                    Channel = channel, PayWay = wallet, AppId = appId, FlowNo = flowNo, AuthCode = code, Title = title, Amount = amount,
                    OutTradeNo = outTradeNo, TradeNo = TradeStore.NewTradeNo(), Status = "SUCCESS", PayTime = DateTime.Now
                };
                trades.Add(t2);
                return t2;
            });
            error = err;
            return trade;
        }

        public static GatewayTrade Query(string channel, string outTradeNo, string tradeNo, string flowNo)
        {
            return TradeStore.Use(trades => TradeStore.Find(trades.Where(t => t.Channel == channel).ToList(), outTradeNo, tradeNo, flowNo));
        }

        /// <summary>Refunds <paramref name="amount"/> cents of a paid trade; not more than is left on it.</summary>
        public static GatewayTrade Refund(string channel, string outTradeNo, string tradeNo, string flowNo, int amount, out string error)
        {
            string err = null;
            var trade = TradeStore.Use(trades =>
            {
                var t = TradeStore.Find(trades.Where(x => x.Channel == channel).ToList(), outTradeNo, tradeNo, flowNo);
                if (t == null) { err = "交易不存在"; return null; }
                if (t.Status == "CLOSED") { err = "交易已关闭"; return null; }
                if (amount <= 0 || amount > t.Amount - t.Refunded) { err = "退款金额超过可退金额"; return null; }
                t.Refunded += amount;
                t.Refunds.Add(new GatewayRefund { RefundNo = TradeStore.NewTradeNo(), Amount = amount, Time = DateTime.Now });
                if (t.Refunded == t.Amount) t.Status = "REFUND";
                return t;
            });
            error = err;
            return trade;
        }

        /// <summary>Cancels a trade: a paid one is closed and its whole amount goes back.</summary>
        public static GatewayTrade Cancel(string channel, string outTradeNo, string tradeNo, string flowNo, out string error)
        {
            string err = null;
            var trade = TradeStore.Use(trades =>
            {
                var t = TradeStore.Find(trades.Where(x => x.Channel == channel).ToList(), outTradeNo, tradeNo, flowNo);
                if (t == null) { err = "交易不存在"; return null; }
                if (t.Refunded > 0) { err = "交易已退款，不能撤销"; return null; }
                t.Status = "CLOSED";
                return t;
            });
            error = err;
            return trade;
        }
    }
}
