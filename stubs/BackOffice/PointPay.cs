// Stands in for the 众享 points-pay server the POS's 众享积分 window (FrmPayLDF) calls at
// http://{[ldset] LDStHost or LDOtherHost}/pointpay/openAPI/order/…, POST with a JSON body of strings:
// - queryOrderValidPointPay.shtml {payToken, orderAmount, storeId, sign}: the most points the member of
//   that pay code can spend on the order and what they cover;
// - createPointPayOrder.shtml {payToken, outOrderId, orderAmount, pointPayAmount, storeId, orderDesc, sign}:
//   takes the points for pointPayAmount from the member, once per outOrderId of the store;
// - refundPointPayOrder.shtml {outOrderId, storeId, orderRefundAmount, pointRefundAmount, sign}: gives the
//   order's points back, once.
// Answers {status "0" | "1", message, content}. sign is the lower-case MD5 hex of the values joined by '&'
// and the store's key, in the order the window joins them: query orderAmount&payToken&storeId, create
// orderAmount&outOrderId&payToken&pointPayAmount&storeId. The window signs a refund over the till's own
// current flow number, which it does not send, so a refund's sign can't be checked and isn't.
// Stores, members (points, points per yuan, pay code) and orders are its own tables (zx_*).
using System.Collections.Specialized;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace BackOffice;

public class PointPay : OutsideServer
{
    public PointPay(Db db) : base(db, "/pointpay/openAPI/order/") { }

    static string Reply(bool ok, string message, object content = null) =>
        JsonSerializer.Serialize(new { status = ok ? "0" : "1", message, content }, WeChatStore.Json);

    protected override string Answer(string method, string path, NameValueCollection query, string body, string authority)
    {
        var req = JsonNode.Parse(body) as JsonObject ?? new JsonObject();
        string S(string n) => req[n]?.ToString() ?? "";
        string key = Db.Str("select sign_key from zx_store where store_id=@p0", S("storeId"));
        if (key == "") return Reply(false, "门店不存在");
        bool Signed(params string[] names) => string.Equals(S("sign"),
            Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(string.Join("&", names.Select(S).Append(key))))), StringComparison.OrdinalIgnoreCase);
        return path.Substring(path.LastIndexOf('/') + 1) switch
        {
            "queryOrderValidPointPay.shtml" => Signed("orderAmount", "payToken", "storeId") ? Query(S("payToken"), Db.Num(S("orderAmount"))) : Reply(false, "签名错误"),
            "createPointPayOrder.shtml" => Signed("orderAmount", "outOrderId", "payToken", "pointPayAmount", "storeId") ? Create(S) : Reply(false, "签名错误"),
            "refundPointPayOrder.shtml" => Refund(S("storeId"), S("outOrderId"), Db.Num(S("pointRefundAmount"))),
            _ => null
        };
    }

    /// <summary>The member's points that the order can take (at most the order's amount) and the money they cover.</summary>
    string Query(string token, decimal orderAmount)
    {
        var m = Db.Row("select * from zx_member where pay_token=@p0", token);
        if (m == null) return Reply(false, "付款码无效");
        decimal rate = Db.Num(m["point_rate"]), points = Math.Min(Db.Num(m["points"]), Math.Floor(orderAmount * rate));
        decimal amount = Math.Floor(points * 100 / rate) / 100;
        return Reply(true, "成功", new
        {
            payToken = token, orderAmount, pointPayAmount = amount, pointConsumed = (int)Math.Ceiling(amount * rate),
            cardType = m["card_type"], cardName = m["card_name"], pointRate = rate, pointBalance = Db.Num(m["points"])
        });
    }

    string Create(Func<string, string> s)
    {
        string store = s("storeId"), outOrderId = s("outOrderId");
        decimal orderAmount = Db.Num(s("orderAmount")), amount = Db.Num(s("pointPayAmount"));
        return Db.Tx(() =>
        {
            var m = Db.Row("select * from zx_member where pay_token=@p0", s("payToken"));
            if (m == null) return Reply(false, "付款码无效");
            if (Db.Long("select count(1) from zx_order where store_id=@p0 and out_order_id=@p1", store, outOrderId) > 0) return Reply(false, "订单已存在");
            if (amount <= 0 || amount > orderAmount) return Reply(false, "积分付款金额有误");
            int points = (int)Math.Ceiling(amount * Db.Num(m["point_rate"]));
            if (points > Db.Num(m["points"])) return Reply(false, "积分不足");
            Db.Exec("update zx_member set points=points-@p1 where card_no=@p0", m["card_no"], points);
            Db.Exec("insert into zx_order(store_id,out_order_id,card_no,pay_token,order_amount,point_pay_amount,point_consumed,order_desc,status,create_time) values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,'1',@p8)",
                store, outOrderId, m["card_no"], s("payToken"), orderAmount, amount, points, s("orderDesc"), Db.Now());
            return Reply(true, "成功", Order(store, outOrderId));
        });
    }

    /// <summary>Gives the points of the refunded part of the order back to its member, once.</summary>
    string Refund(string store, string outOrderId, decimal amount) => Db.Tx(() =>
    {
        var o = Db.Row("select * from zx_order where store_id=@p0 and out_order_id=@p1", store, outOrderId);
        if (o == null) return Reply(false, "订单不存在");
        if ((string)o["status"] != "1") return Reply(false, "订单已退款");
        decimal paid = Db.Num(o["point_pay_amount"]);
        if (amount <= 0 || amount > paid) return Reply(false, "退款金额有误");
        int points = (int)Math.Round(Db.Num(o["point_consumed"]) * amount / paid, MidpointRounding.AwayFromZero);
        Db.Exec("update zx_member set points=points+@p1 where card_no=@p0", o["card_no"], points);
        Db.Exec("update zx_order set status='2', refund_amount=@p1, refund_points=@p2, refund_time=@p3 where id=@p0", o["id"], amount, points, Db.Now());
        var r = Order(store, outOrderId);
        r["pointPayAmount"] = amount;
        r["pointConsumed"] = points;
        return Reply(true, "退款成功", r);
    });

    Dictionary<string, object> Order(string store, string outOrderId)
    {
        var o = Db.Row("select * from zx_order where store_id=@p0 and out_order_id=@p1", store, outOrderId);
        return new Dictionary<string, object>
        {
            ["id"] = Convert.ToString(o["id"], CultureInfo.InvariantCulture), ["storeId"] = store, ["outOrderId"] = outOrderId, ["payToken"] = o["pay_token"],
            ["orderDesc"] = o["order_desc"], ["orderAmount"] = Db.Num(o["order_amount"]), ["pointPayAmount"] = Db.Num(o["point_pay_amount"]),
            ["pointConsumed"] = Convert.ToInt32(o["point_consumed"], CultureInfo.InvariantCulture), ["status"] = Convert.ToInt32(o["status"], CultureInfo.InvariantCulture)
        };
    }
}
