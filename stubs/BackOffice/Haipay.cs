// Stands in for Haipay, the pay server of the POS's 电信商户翼支付 (Device/YZF_HD.cs), which the POS
// reaches through the back office's PageRequest (PosPageRequest.cs) at https://{syz_address}/haipay/
// micropay|qrcodepay|refresh|query|bill-order|refund. Each call is a form of fields signed with the
// merchant's appsecret (MD5, upper case, of the key=value pairs in key order joined by &, then
// &appsecret=...). Amounts are in fen. It keeps its merchants, trades and refunds in its own tables of
// the back office's database (haipay_*): a barcode pay is paid at once, a QR-code pay once the buyer
// opens its qrcode_url (GET /haipay/scan/{trade_id}); query, the bill and refunds see them. Answers:
// code "0" and the fields asked for, or another code with err_msg.
using System.Collections.Specialized;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Web;

namespace BackOffice;

public class Haipay : OutsideServer
{
    public Haipay(Db db) : base(db, "/haipay/") { }

    static string Json(Dictionary<string, object> o) => JsonSerializer.Serialize(o);
    static string Err(string code, string msg) => Json(new() { ["code"] = code, ["err_msg"] = msg });

    // trade_state: 0 unpaid, 1 paid, 3 refunded in full; pay_type by the buyer's code: 0 WeChat, 1 Alipay, 3 Bestpay (-1 not paid yet)
    static string PayType(string authCode)
    {
        if (!System.Text.RegularExpressions.Regex.IsMatch(authCode ?? "", "^[0-9]{16,24}$")) return null;
        int head = int.Parse(authCode[..2], CultureInfo.InvariantCulture);
        return head == 51 ? "3" : head is >= 10 and <= 15 ? "0" : head is >= 25 and <= 30 ? "1" : null;
    }

    static string Sign(Dictionary<string, string> p, string secret) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(
        string.Join("&", p.Where(x => x.Key != "sign").OrderBy(x => x.Key, StringComparer.Ordinal).Select(x => x.Key.ToLowerInvariant() + "=" + x.Value)) + "&appsecret=" + secret)));

    protected override string Answer(string method, string path, NameValueCollection query, string body, string authority)
    {
        string name = path.Substring("/haipay/".Length);
        if (method == "GET" && name.StartsWith("scan/")) return Scan(name.Substring(5));
        if (method != "POST") return null;
        var form = HttpUtility.ParseQueryString(body);
        var p = form.AllKeys.Where(k => k != null).ToDictionary(k => k, k => form[k]);
        string appid = p.GetValueOrDefault("appid") ?? "";
        string secret = Db.Str("select appsecret from haipay_merchant where appid=@p0", appid);
        if (secret == "") return Err("10001", "商户不存在");
        if (!string.Equals(Sign(p, secret), p.GetValueOrDefault("sign"), StringComparison.OrdinalIgnoreCase)) return Err("10002", "签名错误");
        string no = p.GetValueOrDefault("out_trade_no") ?? "";
        return name switch
        {
            "micropay" => Pay(appid, no, p, PayType(p.GetValueOrDefault("auth_code"))),
            "qrcodepay" => Pay(appid, no, p, "-1", authority),
            "refresh" or "query" => State(appid, no),
            "bill-order" => Bill(appid, p.GetValueOrDefault("time") ?? ""),
            "refund" => Refund(appid, no, p.GetValueOrDefault("out_refund_no") ?? "", Fen(p.GetValueOrDefault("refund_fee"))),
            _ => null
        };
    }

    static int Fen(string s) => int.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out int n) ? n : 0;

    Dictionary<string, object> Trade(string appid, string no) => Db.Row("select * from haipay_trade where appid=@p0 and out_trade_no=@p1", appid, no);

    static Dictionary<string, object> Fields(Dictionary<string, object> t) => new()
    {
        ["trade_state"] = t["trade_state"], ["trade_id"] = t["trade_id"], ["out_trade_no"] = t["out_trade_no"], ["total_amount"] = t["total_amount"],
        ["refund_amount"] = t["refund_amount"], ["pay_type"] = t["pay_type"], ["pay_time"] = t["pay_time"] ?? ""
    };

    string Answer(Dictionary<string, object> t, Dictionary<string, object> more = null)
    {
        var o = new Dictionary<string, object> { ["code"] = "0", ["err_msg"] = "" };
        foreach (var f in Fields(t).Concat(more ?? new())) o[f.Key] = f.Value;
        return Json(o);
    }

    /// <summary>A barcode pay (the buyer's code gives the channel; paid at once) or a QR-code pay (payType -1: waits for the buyer).</summary>
    string Pay(string appid, string no, Dictionary<string, string> p, string payType, string authority = null)
    {
        int fen = Fen(p.GetValueOrDefault("total_amount"));
        if (no == "" || fen <= 0) return Err("10003", "参数错误：商户订单号或金额");
        if (payType == null) return Err("20001", "付款码无效，请顾客刷新付款码");
        return Db.Tx(() =>
        {
            if (Trade(appid, no) != null) return Err("20002", "商户订单号重复");
            string id = "HP" + DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + (Db.Long("select count(1) from haipay_trade") + 1).ToString("D8", CultureInfo.InvariantCulture);
            bool paid = authority == null;
            Db.Exec("insert into haipay_trade(trade_id,appid,out_trade_no,total_amount,trade_state,pay_type,auth_code,pay_time,create_time) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)",
                id, appid, no, fen, paid ? "1" : "0", payType, p.GetValueOrDefault("auth_code"), paid ? DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) : null, DateTime.Now);
            return Answer(Trade(appid, no), paid ? null : new() { ["qrcode_url"] = $"http://{authority}/haipay/scan/{id}" });
        });
    }

    /// <summary>The buyer scans a QR-code pay with the Bestpay app and pays it.</summary>
    string Scan(string tradeId)
    {
        int n = Db.Exec("update haipay_trade set trade_state='1', pay_type='3', pay_time=@p1 where trade_id=@p0 and trade_state='0'",
            tradeId, DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
        var t = Db.Row("select appid, out_trade_no from haipay_trade where trade_id=@p0", tradeId);
        return t == null ? Err("20003", "订单不存在") : n == 0 ? Err("20004", "订单已支付或已关闭") : State((string)t["appid"], (string)t["out_trade_no"]);
    }

    string State(string appid, string no)
    {
        var t = Trade(appid, no);
        return t == null ? Err("20003", "订单不存在") : Answer(t);
    }

    /// <summary>The day's trades (time yyyyMMdd), with how often each was refunded.</summary>
    string Bill(string appid, string day)
    {
        if (!DateTime.TryParseExact(day, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return Err("10003", "参数错误：对账时间");
        var list = Db.Rows("select t.*, (select count(1) from haipay_refund r where r.trade_id=t.trade_id) as refund_number from haipay_trade t where appid=@p0 and date(create_time)=@p1 order by create_time",
            appid, d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)).Select(r =>
        {
            var f = Fields(r);
            f["refund_number"] = r["refund_number"];
            return f;
        }).ToList();
        return Json(new() { ["code"] = "0", ["err_msg"] = "", ["order_lists"] = list });
    }

    string Refund(string appid, string no, string refundNo, int fen) => Db.Tx(() =>
    {
        var t = Trade(appid, no);
        if (t == null) return Err("20003", "订单不存在");
        if (refundNo == "") return Err("10003", "参数错误：退款订单号");
        var done = Db.Row("select * from haipay_refund where trade_id=@p0 and out_refund_no=@p1", t["trade_id"], refundNo);
        if (done == null)
        {
            if ((string)t["trade_state"] != "1") return Err("20005", "订单未支付或已全额退款");
            int left = Convert.ToInt32(t["total_amount"]) - Convert.ToInt32(t["refund_amount"]);
            if (fen <= 0 || fen > left) return Err("20006", $"退款金额超出可退金额{left}分");
            string id = "HR" + t["trade_id"].ToString().Substring(2) + (Db.Long("select count(1) from haipay_refund where trade_id=@p0", t["trade_id"]) + 1);
            Db.Exec("insert into haipay_refund values(@p0,@p1,@p2,@p3,@p4)", id, t["trade_id"], refundNo, fen, DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
            Db.Exec("update haipay_trade set refund_amount=refund_amount+@p1, trade_state=case when refund_amount+@p1>=total_amount then '3' else trade_state end where trade_id=@p0", t["trade_id"], fen);
            done = Db.Row("select * from haipay_refund where haipay_refund_id=@p0", id);
        }
        return Answer(Trade(appid, no), new() { ["haipay_refund_id"] = done["haipay_refund_id"], ["refund_time"] = done["refund_time"], ["refund_amount"] = done["refund_amount"] });
    });
}
