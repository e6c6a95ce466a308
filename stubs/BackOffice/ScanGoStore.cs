// Stands in for the scan-and-go server (扫码购) the POS tells of a refund made at the till:
// POST {Const.Url}api/StoreApi/Refund with the form field refunddata, the DES hex of
// {shopid, orderno, amt, timestamp, type all|part} (ScanShoping/Business/OrderBusiness.RefundNoticeOnLine),
// answered {success, message, data}. It keeps the orders its customers paid and what was given
// back (sg_order, sg_order_refund in schema.sql): an unknown order, a second full refund or more
// than is left is refused.
using System.Collections.Specialized;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace BackOffice;

public class ScanGoStore : OutsideServer
{
    /// <summary>The key the scan-and-go server shares with the POS (ScanShoping/Const.EncryptKey).</summary>
    const string Key = "YOUR_ENCRYPT_KEY";
    public ScanGoStore(Db db) : base(db, "/api/StoreApi/Refund") { }

    /// <summary>Answers a request for /api/StoreApi/Refund.</summary>
    protected override string Answer(string method, string path, NameValueCollection query, string form, string authority)
    {
        var (ok, message) = Refund(System.Web.HttpUtility.ParseQueryString(form)["refunddata"] ?? "");
        Console.WriteLine($"{DateTime.Now:HH:mm:ss} api/StoreApi/Refund {ok} {message}");
        return JsonSerializer.Serialize(new { success = ok, message, data = (object)null }, WeChatStore.Json);
    }

    (bool, string) Refund(string data)
    {
        JsonElement r;
        try { r = JsonDocument.Parse(Decrypt(data)).RootElement; }
        catch (Exception) { return (false, "退款数据无法解密"); }
        string S(string n) => r.TryGetProperty(n, out var e) ? e.ToString() : "";
        string shop = S("shopid"), no = S("orderno"), type = S("type");
        decimal amt = decimal.TryParse(S("amt"), NumberStyles.Any, CultureInfo.InvariantCulture, out var a) ? a : 0;
        var o = Db.Row("select amt, refund_amt from sg_order where shopid=@p0 and orderno=@p1", shop, no);
        if (o == null) return (false, "订单不存在");
        decimal paid = Db.Num(o["amt"]), back = Db.Num(o["refund_amt"]);
        if (type == "all" && back > 0) return (false, "订单已退款");
        if (amt <= 0 || amt > paid - back || type == "all" && amt != paid) return (false, "退款金额不正确");
        Db.Tx(() =>
        {
            Db.Exec("update sg_order set refund_amt=refund_amt+@p2, status=@p3 where shopid=@p0 and orderno=@p1", shop, no, amt, back + amt == paid ? "all" : "part");
            return Db.Exec("insert into sg_order_refund(shopid,orderno,type,amt,refund_date) values (@p0,@p1,@p2,@p3,@p4)", shop, no, type, amt, Db.Now());
        });
        return (true, "");
    }

    static string Decrypt(string hex)
    {
        byte[] k = Encoding.ASCII.GetBytes(Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Key))).Substring(0, 8));
        using var des = DES.Create();
        des.Key = k;
        des.IV = k;
        return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(Convert.FromHexString(hex), 0, hex.Length / 2));
    }
}
