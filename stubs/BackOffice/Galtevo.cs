// Stands in for the Galtevo (绿地) member servers the POS's 绿地会员 forms call:
// - the coupon API, POST {galtevo_coupon_url}/storeAdmin/couponInfoDetailApp.do with {"couponNo","shopCode"}
//   (GalteVoGiftCertHelper, FrmGaltevoGiftCertQuery/Detail) → {success, message, data:{coupon}};
//   .../storeAdmin/useCouponApp.do with {"couponNo","shopCode"} uses an unused coupon at that store, and
//   .../storeAdmin/offCoupon.do with {"couponNo"} gives a used one back (FrmGaltevoGiftCertPay), each
//   kept in galtevo_coupon_use: a used coupon is refused until it is given back;
// - the member data hub (FrmGaltevoVipQuery): GET {galtevo_datahub_url}/datahub/access_token?appid&secret
//   → {access_token, expires_in} for a known app; POST .../datahub/cmd/9001?appid&ACCESS_TOKEN with
//   {"timestamp","params":{"p_mobile"},"sign"} (sign: SHA1 of timestamp + the app's sign key, hex) →
//   {appId, code, msg, timestamp, data:[members with that mobile]}.
// Apps, tokens given, members and coupons are its own tables of the back office's database (galtevo_*).
using System.Collections.Specialized;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace BackOffice;

public class Galtevo : OutsideServer
{
    public Galtevo(Db db) : base(db, "/datahub/", "/huiyuan-api/") { }

    static string Json(object o) => JsonSerializer.Serialize(o);

    protected override string Answer(string method, string path, NameValueCollection query, string body, string authority)
    {
        if (method == "GET" && path == "/datahub/access_token") return Token(query["appid"] ?? "", query["secret"] ?? "");
        if (method == "POST" && path.StartsWith("/datahub/cmd/")) return Command(path.Substring(13), query["appid"] ?? "", query["ACCESS_TOKEN"] ?? "", body);
        if (method == "POST" && path == "/huiyuan-api/storeAdmin/couponInfoDetailApp.do") return Coupon(body);
        if (method == "POST" && path == "/huiyuan-api/storeAdmin/useCouponApp.do") return UseCoupon(body, true);
        if (method == "POST" && path == "/huiyuan-api/storeAdmin/offCoupon.do") return UseCoupon(body, false);
        return null;
    }

    string Token(string appid, string secret)
    {
        if (Db.Long("select count(1) from galtevo_app where appid=@p0 and secret=@p1", appid, secret) == 0)
            return Json(new Dictionary<string, object> { ["errcode"] = 40001, ["errmsg"] = "appid或secret错误" });
        string token = Guid.NewGuid().ToString("N");
        Db.Exec("insert into galtevo_token values(@p0,@p1,@p2)", token, appid, DateTime.Now.AddHours(2));
        return Json(new Dictionary<string, object> { ["access_token"] = token, ["expires_in"] = 7200 });
    }

    string Command(string cmd, string appid, string token, string body)
    {
        string Reply(string code, string msg, object data) => Json(new Dictionary<string, object>
            { ["appId"] = appid, ["code"] = code, ["msg"] = msg, ["timestamp"] = DateTimeOffset.Now.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture), ["data"] = data });
        if (Db.Long("select count(1) from galtevo_token where access_token=@p0 and appid=@p1 and expires>@p2", token, appid, DateTime.Now) == 0)
            return Reply("40014", "ACCESS_TOKEN无效或已过期", new object[0]);
        var req = JsonNode.Parse(body) as JsonObject;
        string timestamp = req?["timestamp"]?.ToString() ?? "", sign = req?["sign"]?.ToString() ?? "";
        string key = Db.Str("select sign_key from galtevo_app where appid=@p0", appid);
        if (!string.Equals(Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(timestamp + key))), sign, StringComparison.OrdinalIgnoreCase))
            return Reply("40003", "签名错误", new object[0]);
        if (cmd != "9001") return Reply("40004", "未知的指令" + cmd, new object[0]);
        string mobile = req["params"]?["p_mobile"]?.ToString() ?? "";
        var members = Db.Rows("select * from galtevo_member where CMMOBILE1=@p0 order by CMCUSTID", mobile);
        return Reply("0", members.Count == 0 ? "未找到会员" : "成功", members);
    }

    string Coupon(string body)
    {
        var req = JsonNode.Parse(body) as JsonObject;
        string no = req?["couponNo"]?.ToString() ?? "";
        var row = Db.Row("select * from galtevo_coupon where couponNo=@p0", no);
        return row == null ? Json(new Dictionary<string, object> { ["success"] = false, ["message"] = $"券号[{no}]不存在", ["data"] = null })
            : Json(new Dictionary<string, object> { ["success"] = true, ["message"] = "成功", ["data"] = row });
    }

    /// <summary>Uses an unused coupon (use) or gives a used one back (!use); the coupon as it is then is the answer's data.</summary>
    string UseCoupon(string body, bool use)
    {
        var req = JsonNode.Parse(body) as JsonObject;
        string no = req?["couponNo"]?.ToString() ?? "", shop = req?["shopCode"]?.ToString() ?? "";
        string Reply(bool ok, string message) => Json(new Dictionary<string, object>
            { ["success"] = ok, ["message"] = message, ["data"] = ok ? Db.Row("select * from galtevo_coupon where couponNo=@p0", no) : null });
        return Db.Tx(() =>
        {
            if (Db.Exec("update galtevo_coupon set useStatus=@p1 where couponNo=@p0 and useStatus=@p2", no, use ? 1 : 0, use ? 0 : 1) == 0)
                return Reply(false, Db.Long("select count(1) from galtevo_coupon where couponNo=@p0", no) == 0 ? $"券号[{no}]不存在" : use ? $"券号[{no}]已使用" : $"券号[{no}]未核销");
            if (use) Db.Exec("insert into galtevo_coupon_use(couponNo,shopCode,useTime) values (@p0,@p1,@p2)", no, shop, DateTime.Now);
            else Db.Exec("update galtevo_coupon_use set offTime=@p1 where couponNo=@p0 and offTime is null", no, DateTime.Now);
            return Reply(true, use ? "核销成功" : "撤销核销成功");
        });
    }
}
