// Stands in for the maker's WeChat-pay client EvmetorWxpayCore (EvmetorWxpayCore.dll):
// EvmetorWxpayMain.Main takes a WeChat pay with its own window; DllChecker.RsaEncryptStr encrypts the
// amount for the gateway. The trades go to the gateway stand-in Stubs.Payments.Gateway (channel WX).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Stubs.Payments;

namespace EvmetorWxpayCore
{
    public class WxPayInfo
    {
        public string appid { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string key { get; set; }
        public string wxpay_serverip { get; set; }
        public string app_name { get; set; }
        public string body { get; set; }
        public string sell_way { get; set; }
        public string out_trade_no { get; set; }
        public string softdog_id { get; set; }
        public string flow_no { get; set; }
        /// <summary>the amount in cents, encrypted by DllChecker.RsaEncryptStr</summary>
        public string total_fee_enc { get; set; }
        public string branch_no { get; set; }
        public int EnableQueryOrderBtn { get; set; }
    }

    public class WxReturnToProduct
    {
        /// <summary>1 paid, 0 failed or cancelled</summary>
        public int wxpay_tradeflag { get; set; }
        public string out_trade_no { get; set; }
    }

    public static class DllChecker
    {
        // The gateway's private key is not here: the stand-in keeps what it encrypted, so its
        // gateway can read the amount back.
        static readonly Dictionary<string, string> sent = new Dictionary<string, string>();

        /// <summary>RSA (PKCS#1 v1.5) with the public key given as RSAKeyValue XML; Base64.</summary>
        public static string RsaEncryptStr(string text, string publicKeyXml)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKeyXml);
                var enc = Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
                lock (sent) sent[enc] = text;
                return enc;
            }
        }

        internal static string Plain(string enc)
        {
            string text;
            lock (sent) return enc != null && sent.TryGetValue(enc, out text) ? text : null;
        }
    }

    public class EvmetorWxpayMain
    {
        public WxReturnToProduct Main(WxPayInfo info)
        {
            var rsp = new WxReturnToProduct();
            int fee;
            if (!int.TryParse(DllChecker.Plain(info.total_fee_enc), out fee)) return rsp;
            var code = PayPrompt.AskPayCode(info.body);
            if (string.IsNullOrEmpty(code)) return rsp;
            GatewayTrade t;
            if (info.EnableQueryOrderBtn == 1 && TradeStore.WalletOf(code) == null)
            {
                // 手工核销: the code is the number of an earlier paid trade
                t = Gateway.Query("WX", code, null, null);
                if (t == null || t.Status != "SUCCESS") return rsp;
            }
            else
            {
                string error;
                t = Gateway.Pay("WX", "WX", info.mch_id + "/" + info.sub_mch_id, info.flow_no, 4, fee, info.body, code, out error);
                if (t == null) return rsp;
            }
            rsp.wxpay_tradeflag = 1;
            rsp.out_trade_no = t.OutTradeNo;
            return rsp;
        }
    }
}
