// Stands in for the GARVEDEX (WMF) member API the POS's coupon window calls (FrmGARVEDEXGiftCertPay,
// GARVEDEXHelper): POST {garvedexvipbaseurl}/CouponCliam, /CreateSalesOrderData and /CreateReturnOrderData
// with the JSON of CouponCliam, SalesOrderData and ReturnOrderData (GARVEDEXModel.cs), each signed by
// secretkey = MD5 hex (lowercase) of the shop's secret (garvedexvipsecret) + timestamp. The answer is
// {Data, ErrorCode, Message}; Data "True" is done, else it tells why not. Its shops' secrets, member
// accounts, coupons (status 0 unused, 1 used under the sales order) and the sales and return orders sent
// are its own tables of the back office's database (garvedex_*): a used coupon is refused, a return order
// needs its sales order.
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace BackOffice;

public class Garvedex : OutsideServer
{
    public Garvedex(Db db) : base(db, "/garvedex/") { }

    protected override string Answer(string method, string path, NameValueCollection query, string body, string authority)
    {
        if (method != "POST") return null;
        var req = JsonNode.Parse(body) as JsonObject ?? new JsonObject();
        string Str(string name) => req[name]?.ToString() ?? "";
        Func<string> job = path switch
        {
            "/garvedex/CouponCliam" => () => Claim(req, Str("new_account_id"), Str("new_salesordername")),
            "/garvedex/CreateSalesOrderData" => () => Order(req, Str("new_name"), "S", "", Str("new_memberphone"), Str("new_code"), Str("new_consumptiondate")),
            "/garvedex/CreateReturnOrderData" => () => Order(req, Str("new_name"), "R", Str("new_mem_salesorder_id"), Str("new_memberphone"), "", Str("new_returndate")),
            _ => null
        };
        if (job == null) return null;
        string timestamp = Str("timestamp");
        bool signed = Db.Rows("select secret from garvedex_secret").Any(r => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(r["secret"] + timestamp)))
            .Equals(Str("secretkey"), StringComparison.OrdinalIgnoreCase));
        return signed ? Db.Tx(job) : Reply("签名错误");
    }

    /// <summary>Done (reason null) or refused with the reason.</summary>
    static string Reply(string reason) => JsonSerializer.Serialize(new Dictionary<string, object>
        { ["Data"] = reason ?? "True", ["ErrorCode"] = reason == null ? 0 : 1, ["Message"] = reason ?? "成功" });

    /// <summary>The member's unused coupons named in new_coupongenlinecode, worth at least new_coupongenmoney, are used under the sales order.</summary>
    string Claim(JsonObject req, string account, string order)
    {
        if (Db.Long("select count(1) from garvedex_account where account_id=@p0", account) == 0) return Reply($"会员[{account}]不存在");
        var codes = (req["new_coupongenlinecode"] as JsonArray ?? new JsonArray()).Select(c => c?.ToString().Trim() ?? "").Where(c => c != "").Distinct().ToList();
        if (codes.Count == 0) return Reply("没有券号");
        decimal worth = 0;
        foreach (string code in codes)
        {
            var c = Db.Row("select * from garvedex_coupon where code=@p0 and account_id=@p1", code, account);
            if (c == null) return Reply($"券[{code}]不是会员[{account}]的券");
            if (Convert.ToInt32(c["status"]) != 0) return Reply($"券[{code}]已使用");
            worth += Db.Num(c["money"]);
        }
        decimal money = Db.Num(req["new_coupongenmoney"]?.ToString());
        if (money > worth) return Reply($"核销金额{money:0.00}超过券面额{worth:0.00}");
        foreach (string code in codes)
            Db.Exec("update garvedex_coupon set status=1, order_name=@p1, store_code=@p2, use_time=@p3 where code=@p0", code, order, req["new_storecode"]?.ToString() ?? "", DateTime.Now);
        return Reply(null);
    }

    /// <summary>A sales order (kind S) or a return order (kind R) of an existing sales order, for the member with that phone.</summary>
    string Order(JsonObject req, string name, string kind, string src, string phone, string store, string time)
    {
        string account = Db.Str("select account_id from garvedex_account where mobile=@p0", phone);
        if (account == "") return Reply($"会员手机号[{phone}]不存在");
        if (Db.Long("select count(1) from garvedex_order where name=@p0", name) > 0) return Reply($"单号[{name}]已存在");
        if (kind == "R" && Db.Long("select count(1) from garvedex_order where name=@p0 and kind='S'", src) == 0) return Reply($"原销售单[{src}]不存在");
        Db.Exec("insert into garvedex_order(name,kind,src_name,account_id,store_code,qtys,amountsum,order_time) values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)",
            name, kind, src, account, store, Db.Num(req["new_qtys"]?.ToString()), Db.Num(req["new_amountsum"]?.ToString()), time);
        return Reply(null);
    }
}
