// Stands in for the maker's bank-card terminal library EVMETOR.UnionPay: Bank drives the UnionPay
// card terminal (sale, refund, the terminal's own service menu) by an XML request and answer, and
// BankParm carries a trade in and out. The stand-in terminal takes the card number at its own
// prompt, keeps its trades in the gateway stand-in's store (channel CARD), so a refund finds the
// sale by its reference number, and leaves each slip as a text file for the till to print.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using EVMETOR.Common;
using Stubs.Payments;

namespace EVMETOR.UnionPay
{
    public enum TransType
    {
        IntegY, IntegT, SerFunction, UnionPaySale, UnionPayRefund, UnionPayVoidRefund, ScanRefund, ScanVoidRefund
    }

    /// <summary>Public fields: the till reads and writes some of them by reflection (GetField) and as out arguments.</summary>
    public class BankParm
    {
        public TransType TransType;
        /// <summary>1 done, 0 failed</summary>
        public int Response;
        public string FlowNo;
        public string CardNo;
        public decimal Amount;
        public decimal RealAmount;
        public decimal DiscountAmount;
        public decimal needReturnAmount;
        public string PrintFile;
        public string ReferenceNo;
        public string OperID;
        public string OperName;
        public DateTime OperDate;
        public string PosID;
        public string TerminalNo;
        public string MerchantNo;
        public string MessageText;
        public string Memo;
        public string PayCode;
        public string PayType;
        public string jalvinoPay;
        public string VoucherNo;
        public string AutoFlag;
        public string AutoParam;
        public string AutoType;
        /// <summary>the wallet of a scanned trade; 0 (unset) for a card</summary>
        public UnionPayType payway;
        public string payname;
    }

    public class Bank
    {
        const string Channel = "CARD";
        static readonly string[] Fields = { "TransType", "Response", "FlowNo", "CardNo", "Amount", "RealAmount", "DiscountAmount", "needReturnAmount",
            "PrintFile", "ReferenceNo", "OperID", "OperName", "OperDate", "PosID", "TerminalNo", "MerchantNo", "MessageText", "Memo", "PayCode",
            "PayType", "jalvinoPay", "VoucherNo", "AutoFlag", "AutoParam", "AutoType", "payway", "payname" };

        public void Init() { }

        /// <summary>BankParm to the terminal's XML request.</summary>
        public string ParseOutput(BankParm p)
        {
            var doc = new XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("xml"));
            foreach (var f in Fields)
            {
                var v = typeof(BankParm).GetField(f).GetValue(p);
                string s = v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : v is decimal ? ((decimal)v).ToString(CultureInfo.InvariantCulture)
                    : v is Enum ? Convert.ToInt32(v).ToString() : Convert.ToString(v, CultureInfo.InvariantCulture);
                root.AppendChild(doc.CreateElement(f)).InnerText = s ?? "";
            }
            return doc.OuterXml;
        }

        /// <summary>The terminal's XML answer to a BankParm.</summary>
        public BankParm ParseInput(string xml)
        {
            var p = new BankParm();
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (var f in Fields)
            {
                var node = doc.SelectSingleNode("xml/" + f);
                if (node == null) continue;
                var field = typeof(BankParm).GetField(f);
                var t = field.FieldType;
                string s = node.InnerText;
                object v = t == typeof(string) ? s
                    : t == typeof(decimal) ? (object)decimal.Parse(s == "" ? "0" : s, CultureInfo.InvariantCulture)
                    : t == typeof(int) ? (object)int.Parse(s == "" ? "0" : s)
                    : t == typeof(DateTime) ? (object)(s == "" ? DateTime.MinValue : DateTime.Parse(s, CultureInfo.InvariantCulture))
                    : Enum.Parse(t, s == "" ? "0" : s, true);
                field.SetValue(p, v);
            }
            return p;
        }

        /// <summary>Sends a request to the terminal and waits for its answer.</summary>
        public string Request(string xml)
        {
            var req = ParseInput(xml);
            var rsp = new BankParm { TransType = req.TransType, FlowNo = req.FlowNo, OperID = req.OperID, OperName = req.OperName, PosID = req.PosID,
                TerminalNo = "ST" + (req.PosID ?? ""), MerchantNo = "STANDIN", OperDate = DateTime.Now };
            switch (req.TransType)
            {
                case TransType.IntegY:
                case TransType.UnionPaySale:
                    Sale(req, rsp);
                    break;
                case TransType.SerFunction:
                    rsp.Response = 1;
                    rsp.PrintFile = Slip("结算", rsp, string.Join(Environment.NewLine, TradeStore.Use(ts => ts.Where(t => t.Channel == Channel && t.PayTime.Date == DateTime.Today)
                        .Select(t => string.Format("{0} {1} {2:0.00} {3:0.00}", t.TradeNo, t.AuthCode, t.Amount / 100m, t.Refunded / 100m)).ToList())));
                    break;
                default:
                    Refund(req, rsp);
                    break;
            }
            return ParseOutput(rsp);
        }

        static void Sale(BankParm req, BankParm rsp)
        {
            int cents = (int)Math.Round(req.Amount * 100);
            if (cents <= 0) { rsp.MessageText = "金额错误"; return; }
            var card = PayPrompt.AskPayCode("请刷卡/插卡 " + req.Amount.ToString("0.00"));
            if (string.IsNullOrEmpty(card)) { rsp.MessageText = "交易取消"; return; }
            if (card.Length < 13 || card.Length > 19 || !card.All(char.IsDigit)) { rsp.MessageText = "无效卡"; return; }
            var t = TradeStore.Use(ts =>
            {
                string refNo;
                do refNo = TradeStore.Digits(12); while (ts.Any(x => x.Channel == Channel && x.TradeNo == refNo));
                var trade = new GatewayTrade { Channel = Channel, PayWay = "UNIONPAY", AppId = req.PosID, FlowNo = req.FlowNo, OutTradeNo = refNo, TradeNo = refNo,
                    AuthCode = Mask(card), Amount = cents, Status = "SUCCESS", PayTime = DateTime.Now };
                ts.Add(trade);
                return trade;
            });
            rsp.Response = 1;
            rsp.Amount = req.Amount;
            rsp.CardNo = t.AuthCode;
            rsp.ReferenceNo = t.TradeNo;
            rsp.Memo = t.TradeNo + "/" + t.AuthCode;
            rsp.MessageText = "交易成功";
            rsp.PrintFile = Slip("消费", rsp, null);
        }

        static void Refund(BankParm req, BankParm rsp)
        {
            int cents = (int)Math.Round(Math.Abs(req.needReturnAmount != 0 ? req.needReturnAmount : req.Amount) * 100);
            string error;
            var t = Gateway.Refund(Channel, req.ReferenceNo, null, null, cents, out error);
            if (t == null) { rsp.MessageText = error; return; }
            rsp.Response = 1;
            rsp.Amount = cents / 100m;
            rsp.CardNo = t.AuthCode;
            rsp.ReferenceNo = t.Refunds.Last().RefundNo.Substring(t.Refunds.Last().RefundNo.Length - 12);
            rsp.Memo = rsp.ReferenceNo + "/" + t.AuthCode;
            rsp.MessageText = "退货成功";
            rsp.PrintFile = Slip("退货", rsp, null);
        }

        static string Mask(string card)
        {
            return card.Substring(0, 6) + new string('*', card.Length - 10) + card.Substring(card.Length - 4);
        }

        static string Slip(string kind, BankParm p, string body)
        {
            var sb = new StringBuilder();
            sb.AppendLine("银联签购单  " + kind);
            sb.AppendLine("商户号:" + p.MerchantNo + "  终端号:" + p.TerminalNo);
            if (!string.IsNullOrEmpty(p.CardNo)) sb.AppendLine("卡号:" + p.CardNo);
            if (!string.IsNullOrEmpty(p.ReferenceNo)) sb.AppendLine("参考号:" + p.ReferenceNo);
            if (p.Amount != 0) sb.AppendLine("金额:RMB " + p.Amount.ToString("0.00"));
            if (body != null) sb.AppendLine(body);
            sb.AppendLine("日期:" + p.OperDate.ToString("yyyy-MM-dd HH:mm:ss"));
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UnionPaySlip_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt");
            File.WriteAllText(file, sb.ToString(), Encoding.Default);
            return file;
        }
    }
}
