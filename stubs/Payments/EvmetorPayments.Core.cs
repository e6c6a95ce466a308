// Stands in for the maker's pay SDK Evmetor.Payments (Core: the request, the IPay interface and the
// response). The trades go to the gateway stand-in Stubs.Payments.Gateway.
using System.Collections.Generic;
using Evmetor.Payments.Model;

namespace Evmetor.Payments.Core
{
    public interface IPay<T>
    {
        TradePayResponse Pay(T request);
        TradePayResponse Refund(T request);
        TradePayResponse OrderQuery(T request);
    }

    public class ConstituteRequest<TCertificate, TCustomize> where TCertificate : new() where TCustomize : new()
    {
        public CommonInfo CommonInfo { get; set; } = new CommonInfo();
        public OrderInfo OrderInfo { get; set; } = new OrderInfo();
        public TCertificate PayCertificate { get; set; } = new TCertificate();
        public TCustomize CustomizeRequest { get; set; } = new TCustomize();
    }

    public class CommonInfo
    {
        public TradePayType TradePayType { get; set; }
        public PayType PayType { get; set; }
        public string BranchNo { get; set; }
        public bool IsEnableCancelAfterVerification { get; set; }
        public string SoftwareLockNo { get; set; }
        public string LockSerialNumber { get; set; }
        public string SoftwareName { get; set; }
        public string SoftwareServerIp { get; set; }
        public string SoftwareVersion { get; set; }
        public string PayBarcode { get; set; }
    }

    public class OrderInfo
    {
        public string FlowNo { get; set; }
        public string OutTradeNo { get; set; }
        public string TradeNo { get; set; }
        /// <summary>in cents</summary>
        public int PayAmount { get; set; }
        public int RefundAmount { get; set; }
        public string Title { get; set; }
        public int RandomNoLength { get; set; }
    }

    public class CustomizeRequestBase
    {
        public string BranchName { get; set; }
        public string EvmetorOperatorId { get; set; }
        public string EvmetorOperatorName { get; set; }
        public string EvmetorPosId { get; set; }
        public List<Good> Goods { get; set; }
    }

    public class TradePayResponse
    {
        public TradeStatus TradeStatus { get; set; } = TradeStatus.Fail;
        public string TradeNo { get; set; }
        public string OutTradeNo { get; set; }
        /// <summary>in cents</summary>
        public int Amount { get; set; }
        public EvmetorPayWay CustomerPayWay { get; set; }
        public bool IsCancelAfterVerification { get; set; }
        public string TradePayDate { get; set; }
    }
}
