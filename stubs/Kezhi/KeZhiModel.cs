// Stands in for the model classes of the KeZhi SDK (SIXUN.KeZhi.Model.BO): the trade, item,
// payment, member and result objects that EVMETOR.ESHOP5.Kezhi reads and writes. Only the members
// that part calls.
using System.Collections.Generic;

namespace SIXUN.KeZhi.Model.BO
{
    public class KResult
    {
        public bool Success { get; set; }
        public bool Cancel { get; set; }
        public string Message { get; set; }
        public string LogicCode { get; set; }
        public string FlowNo { get; set; }
        public string KzNo { get; set; }
        public string MemberId { get; set; }
        public bool IsMallOrder { get; set; }
        public List<KPayment> PayList { get; set; }
    }

    /// <summary>A mall order handed to the till for pickup (or for its return).</summary>
    public class KDeliveryResult : KResult
    {
        public string BranchNo { get; set; }
        public string Mobile { get; set; }
        public List<KItem> Items { get; set; }
    }

    public class KItem
    {
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string ClsNo { get; set; }
        public string BrandNo { get; set; }
        public string SaleId { get; set; }
        public decimal Qty { get; set; }
        public decimal OriPrice { get; set; }
        public decimal SalePrice { get; set; }
    }

    public class KPayment
    {
        public string PayTypeCode { get; set; }
        public string PayName { get; set; }
        public decimal PayAmt { get; set; }
        public string PayNo { get; set; }
    }

    public class KPrintInfo
    {
        public string Content1 { get; set; }
        public string Content2 { get; set; }
        public string Content3 { get; set; }
    }

    public class KMember
    {
        public string MemberId { get; set; }
        public string Name { get; set; }
        public string Mobile { get; set; }
        public string Mobile2 { get; set; }
        public string Level { get; set; }
        public string TypeId { get; set; }
        public int Point { get; set; }
        public decimal AccountBalance { get; set; }
        public string Birthday { get; set; }
        public string DiscountFlag { get; set; }
        public List<string> PlanNos { get; set; }
        public string KzNo { get; set; }
        public KPrintInfo PrintInfo { get; set; }
    }

    /// <summary>The sale or return the till uploads before paying (TradeType 1 = return).</summary>
    public class KTrade
    {
        public string BranchNo { get; set; }
        public string FlowNo { get; set; }
        public string OriFlowNo { get; set; }
        public string KzNo { get; set; }
        public string MemberId { get; set; }
        public decimal PayableAmt { get; set; }
        public int TradeType { get; set; }
        public List<KItem> Items { get; set; }
    }
}
