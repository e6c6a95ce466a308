// Stands in for the 沃银 (WYF) QR-pay gateway that the POS's FrmPayWYF and FrmWYFWait reach at ini
// [pos] wy_url (.../transfer/gateway/qrapi.do). A call is a form post method=createAndPay|query|cancel
// &data=Base64({"content":"{...}","sign":"..."}): content holds the fields as escaped JSON, sign is the
// upper-case MD5 of {"content":"{...}","key":"<merchant key>"}. The answer is the URL-encoded Base64 of
// {"result":{"code","message","data"}}; data is null when the call is refused. It keeps the merchants
// and their trades in its own tables of the back office's database (wy_*): a pay of up to 1000.00 is paid
// at once ("被扫成功"); a larger one waits for the buyer's password ("交易处理中", txnStatus p) until the
// buyer pays it (GET /transfer/gateway/buyer/{bizOrderNumber}); cancel closes a trade (txnStatus c),
// which then can't be paid.
using System.Collections.Specialized;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace BackOffice;

public class Woyin : OutsideServer
{
    public Woyin(Db db) : base(db, "/transfer/gateway/") { }

    const string Head = "{\"content\":\"";

    /// <summary>The POS strips every backslash from the answer, so Chinese must not be \u-escaped.</summary>
    static string Reply(string code, string message, object data) => Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(
        JsonSerializer.Serialize(new { result = new { code, message, data } }, WeChatStore.Json))));

    static string Refuse(string message) => Reply("01", message, null);

    protected override string Answer(string method, string path, NameValueCollection query, string body, string authority)
    {
        string name = path.Substring("/transfer/gateway/".Length);
        if (method == "GET" && name.StartsWith("buyer/")) return Buyer(name.Substring(6));
        if (method != "POST" || name != "qrapi.do") return null;
        int at = body.IndexOf("data=", StringComparison.Ordinal);   // raw Base64: its '+' is not form-encoded
        string data;
        try { data = Encoding.UTF8.GetString(Convert.FromBase64String(at < 0 ? "" : body.Substring(at + 5))).Trim(); }
        catch (FormatException) { return Refuse("报文格式错误"); }
        int end = data.IndexOf("\",\"sign\":\"", StringComparison.Ordinal);
        if (!data.StartsWith(Head) || end < 0) return Refuse("报文格式错误");
        string content = data.Substring(Head.Length, end - Head.Length);
        var root = JsonDocument.Parse(data).RootElement;
        var f = JsonDocument.Parse(root.GetProperty("content").GetString()!).RootElement;
        string Field(string n) => f.TryGetProperty(n, out var v) ? (v.ValueKind == JsonValueKind.String ? v.GetString()! : v.GetRawText()) : "";
        string mid = Field("mid"), no = Field("bizOrderNumber");
        string key = Db.Str("select sign_key from wy_merchant where mid=@p0", mid);
        if (key == "") return Refuse("商户不存在");
        string sign = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Head + content + "\",\"key\":\"" + key + "\"}")));
        if (sign != root.GetProperty("sign").GetString()) return Refuse("签名错误");
        return Field("method") switch
        {
            "createAndPay" => Pay(mid, no, Field("tid"), Field("qrcode"), Field("srcAmt")),
            "query" => Query(mid, no),
            "cancel" => Cancel(mid, no),
            _ => Refuse("不支持的方法")
        };
    }

    Dictionary<string, object> Trade(string mid, string no) => Db.Row("select * from wy_trade where mid=@p0 and biz_order_number=@p1", mid, no);

    string Pay(string mid, string no, string tid, string qrcode, string srcAmt)
    {
        if (!decimal.TryParse(srcAmt, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal amt) || amt <= 0 || no == "") return Refuse("参数错误：订单号或金额");
        if (!System.Text.RegularExpressions.Regex.IsMatch(qrcode, "^[0-9]{16,24}$")) return Refuse("付款码无效，请顾客刷新付款码");
        return Db.Tx(() =>
        {
            if (Trade(mid, no) != null) return Refuse("订单号重复");
            string status = amt <= 1000 ? "s" : "p";
            Db.Exec("insert into wy_trade(mid,biz_order_number,tid,qrcode,src_amt,txn_status,create_time,update_time) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p6)",
                mid, no, tid, qrcode, amt, status, DateTime.Now);
            return Reply("00", status == "s" ? "被扫成功" : "交易处理中", new { txnStatus = status, bizOrderNumber = no });
        });
    }

    string Query(string mid, string no)
    {
        var t = Trade(mid, no);
        if (t == null) return Refuse("订单不存在");
        string status = (string)t["txn_status"];
        return Reply("00", status == "s" ? "交易成功" : status == "p" ? "交易处理中" : "交易已撤销", new { txnStatus = status, bizOrderNumber = no });
    }

    /// <summary>撤销: a waiting trade is closed; a paid one is closed and its money goes back to the buyer.</summary>
    string Cancel(string mid, string no)
    {
        int n = Db.Exec("update wy_trade set txn_status='c', update_time=@p2 where mid=@p0 and biz_order_number=@p1 and txn_status<>'c'", mid, no, DateTime.Now);
        if (n == 0) return Refuse(Trade(mid, no) == null ? "订单不存在" : "订单已撤销");
        return Reply("00", "撤销订单成功", new { bizOrderNumber = no });
    }

    /// <summary>The buyer enters the password on the phone for a trade waiting on it.</summary>
    string Buyer(string no)
    {
        int n = Db.Exec("update wy_trade set txn_status='s', update_time=@p1 where biz_order_number=@p0 and txn_status='p'", no, DateTime.Now);
        return JsonSerializer.Serialize(new { paid = n > 0, message = n > 0 ? "支付成功" : "订单不存在、已支付或已撤销" }, WeChatStore.Json);
    }
}
