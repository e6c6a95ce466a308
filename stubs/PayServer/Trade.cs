// Stand-in for the vendor's PayServer: one trade as the stand-in keeps it (see Program.cs).
namespace PayServer;

public sealed class Trade
{
    public string app_id { get; set; }
    public string store_id { get; set; }
    public string out_trade_no { get; set; }
    public string trade_no { get; set; }
    public string subject { get; set; }
    public string auth_code { get; set; }
    public string trade_status { get; set; }       // WAIT_BUYER_PAY, TRADE_SUCCESS, TRADE_CLOSED
    public decimal total_amount { get; set; }
    public decimal refund_fee { get; set; }         // refunded so far
    public DateTime gmt_create { get; set; }
    public DateTime? gmt_payment { get; set; }
    public DateTime? expire_time { get; set; }     // a precreated trade not paid by then is closed
    public List<TradeRefund> refunds { get; set; } = new();
}

public sealed class TradeRefund
{
    public string out_request_no { get; set; }
    public string refund_id { get; set; }
    public decimal amount { get; set; }
    public DateTime gmt_refund_pay { get; set; }
}
