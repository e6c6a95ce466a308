// Stands in for the maker's pay SDK Evmetor.Payments: its WeChat Pay, Alipay and SIXUN-pay channels
// with their certificate and customize requests (only the members the POS sets).
using Evmetor.Payments.Core;
using Evmetor.Payments.Model;
using Stubs.Payments;

namespace Evmetor.Payments.WxPay
{
    public class WxPayCertificateRequest
    {
        public string AppId { get; set; }
        public string MerchantId { get; set; }
        public string SubMerchantId { get; set; }
        public string Key { get; set; }
    }

    public class WxPayCustomizeRequest : CustomizeRequestBase
    {
        public bool IsWindowsMax { get; set; }
    }

    public class WxPay : PayChannel<WxPayCertificateRequest, WxPayCustomizeRequest>
    {
        protected override string Channel { get { return "WX"; } }
        protected override string Wallets { get { return "WX"; } }
        protected override string MerchantOf(WxPayCertificateRequest c) { return c.MerchantId + "/" + c.SubMerchantId; }
    }
}

namespace Evmetor.Payments.AliPay
{
    public class AliPayCertificateRequest
    {
        public string AppId { get; set; }
        public bool IsAuthorizePay { get; set; }
        public string PrivateKey { get; set; }
        public string AliPublicKey { get; set; }
    }

    public class AliPayCustomizeRequest : CustomizeRequestBase
    {
        public int DisCountableAmount { get; set; }
        public int UnDisCountableAmount { get; set; }
        public bool IsTestNetworkBeforePay { get; set; }
        public int TestNetworkTimeOut { get; set; }
        public bool IsWindowsMax { get; set; }
        public string StoreId { get; set; }
    }

    public class AliPay : PayChannel<AliPayCertificateRequest, AliPayCustomizeRequest>
    {
        protected override string Channel { get { return "ALI"; } }
        protected override string Wallets { get { return "ALI"; } }
        protected override string MerchantOf(AliPayCertificateRequest c) { return c.AppId; }
    }
}

namespace Evmetor.Payments.EvmetorPay
{
    public class EvmetorPayCertificateRequest
    {
        public string EvmetorPayId { get; set; }
    }

    public class EvmetorPayCustomizeRequest : CustomizeRequestBase
    {
        public int DisCountableAmount { get; set; }
        public int UnDisCountableAmount { get; set; }
        public System.DateTime OrderDateTime { get; set; }
        public EvmetorPayWay PayWay { get; set; }
    }

    /// <summary>The scan-pay aggregator takes WeChat, Alipay and UnionPay codes.</summary>
    public class EvmetorPay : PayChannel<EvmetorPayCertificateRequest, EvmetorPayCustomizeRequest>
    {
        protected override string Channel { get { return "SIXUN"; } }
        protected override string Wallets { get { return null; } }
        protected override string MerchantOf(EvmetorPayCertificateRequest c) { return c.EvmetorPayId; }
    }
}
