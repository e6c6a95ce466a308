// Stands in for the payment gateways' servers (WeChat Pay, Alipay, the scan-pay aggregator):
// every pay the SDK stand-ins take is kept as a trade in a JSON file beside the program
// (PayGatewayTrades.json), so a query, refund or cancel in a later call or process acts on it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;

namespace Stubs.Payments
{
    public class GatewayTrade
    {
        public string Channel { get; set; }        // WX, ALI, SIXUN
        public string PayWay { get; set; }         // WX, ALI, UNIONPAY: the wallet the code belongs to
        public string AppId { get; set; }          // merchant the trade belongs to
        public string FlowNo { get; set; }
        public string OutTradeNo { get; set; }
        public string TradeNo { get; set; }
        public string AuthCode { get; set; }
        public string Title { get; set; }
        public int Amount { get; set; }            // in cents
        public int Refunded { get; set; }          // in cents
        public string Status { get; set; }         // SUCCESS, CLOSED, REFUND (wholly refunded)
        public DateTime PayTime { get; set; }
        public List<GatewayRefund> Refunds { get; set; } = new List<GatewayRefund>();
    }

    public class GatewayRefund
    {
        public string RefundNo { get; set; }
        public int Amount { get; set; }
        public DateTime Time { get; set; }
    }

    public static class TradeStore
    {
        static string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PayGatewayTrades.json");
        static readonly object sync = new object();
        static readonly Random rnd = new Random();

        public static string FilePath { get { return filePath; } set { filePath = value; } }

        /// <summary>Reads the trades, lets <paramref name="work"/> look at or change them, and writes them back.</summary>
        public static T Use<T>(Func<List<GatewayTrade>, T> work)
        {
            lock (sync)
            {
                using (var mutex = new Mutex(false, "eShop5POS.Stubs.PayGatewayTrades"))
                {
                    try { mutex.WaitOne(); } catch (AbandonedMutexException) { }
                    try
                    {
                        var trades = File.Exists(filePath) ? JsonConvert.DeserializeObject<List<GatewayTrade>>(File.ReadAllText(filePath)) : null;
                        trades = trades ?? new List<GatewayTrade>();
                        var json = JsonConvert.SerializeObject(trades);
                        T result = work(trades);
                        var after = JsonConvert.SerializeObject(trades);
                        if (after != json) File.WriteAllText(filePath, JsonConvert.SerializeObject(trades, Formatting.Indented));
                        return result;
                    }
                    finally { mutex.ReleaseMutex(); }
                }
            }
        }

        public static GatewayTrade Find(List<GatewayTrade> trades, string outTradeNo, string tradeNo, string flowNo)
        {
            if (!string.IsNullOrEmpty(outTradeNo)) return trades.LastOrDefault(t => t.OutTradeNo == outTradeNo || t.TradeNo == outTradeNo);
            if (!string.IsNullOrEmpty(tradeNo)) return trades.LastOrDefault(t => t.TradeNo == tradeNo || t.OutTradeNo == tradeNo);
            if (!string.IsNullOrEmpty(flowNo)) return trades.LastOrDefault(t => t.FlowNo == flowNo);
            return null;
        }

        public static string Digits(int length)
        {
            var s = "";
            lock (rnd) for (int i = 0; i < length; i++) s += rnd.Next(10).ToString();
            return s;
        }

        /// <summary>The gateway's own trade number: date, time and a random tail.</summary>
        public static string NewTradeNo()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + Digits(6);
        }

        /// <summary>Which wallet a customer's pay code comes from: WX (10-15, 18 digits), ALI (25-30, 16-24 digits),
        /// UNIONPAY (62, 19 digits); null when it is none of them.</summary>
        public static string WalletOf(string code)
        {
            code = (code ?? "").Trim();
            if (code.Length < 16 || !code.All(char.IsDigit)) return null;
            int head = int.Parse(code.Substring(0, 2));
            if (code.Length == 18 && head >= 10 && head <= 15) return "WX";
            if (code.Length >= 16 && code.Length <= 24 && head >= 25 && head <= 30) return "ALI";
            if (code.Length == 19 && head == 62) return "UNIONPAY";
            return null;
        }
    }
}
