// Stands in for the WeChat micro-store / micro-member server (微商城/微会员) and the aggregated-delivery
// push (聚合配送, Candao) that reaches it: POST {wsd_url}OperAtion/C?operation=OP&shopid=…&code=…
// (FrmScanCode, Commen/WeChatStoreHelper) and …/OperAtion/C?Operation=PushCandaoOrder|PushCandaoOrderStatus
// (FrmWOrderNew). It keeps its shops, members' dynamic codes, vouchers, orders, express companies,
// delivery staff, deliveries and pushed orders in its own tables (wx_*, schema.sql) and answers from
// them: a code it doesn't know answers "error"; a voucher used (usediscountvoucher) can't be used
// again until it is given back (refunddiscountvoucher) under the order it was used for.
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Json;

namespace BackOffice;

public class WeChatStore : OutsideServer
{
    public WeChatStore(Db db) : base(db, "/OperAtion/C") { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }

    /// <summary>Answers a request for /OperAtion/C by its operation.</summary>
    protected override string Answer(string method, string path, NameValueCollection q, string body, string authority)
    {
        string op = q["operation"] ?? "", shop = q["shopid"] ?? "", code = q["code"] ?? "";
        object answer = op.ToLowerInvariant() switch
        {
            "getpaycodeinfo" => Db.Str("select card_id from wx_member_code where code=@p0 and expire_time>=@p1", code, Db.Now()) is { Length: > 0 } card ? card : "error",
            "getdiscountvoucherinfo" => Voucher(Db.Row(VoucherSql + " where (id=@p0 or code=@p0) and shopid=@p1", code, shop)) ?? (object)"error",
            "usediscountvoucher" => Db.Exec("update wx_voucher set status='1', use_orderno=@p2, use_branchno=@p3, use_date=@p4 where (id=@p0 or code=@p0) and shopid=@p1 and status='0' and date(@p4) between date(starttime) and date(endtime)",
                code, shop, q["orderno"] ?? "", q["branchno"] ?? "", Db.Now()) == 1 ? "ok" : "error",
            "refunddiscountvoucher" => Refund(shop, code),
            "getshopversion" => Data(Db.Str("select version from wx_shop where shopid=@p0", code) is { Length: > 0 } v ? v : null, "商城不存在"),
            "getdiscountvoucherinfobycardid" => Data(Db.Rows(VoucherSql + " where card_id=@p0 and shopid=@p1 and status='0' order by id", code, shop).Select(Voucher).ToList(), ""),
            "getexpresscompany" => Data(Db.Rows("select id as Id, shopid, expressname, isshow, adddate, expresscode from wx_express_company where shopid=@p0 and isshow=1 order by id", shop), ""),
            "getdeliverystaff" => Data(Db.Rows("select id as Id, staff_name, shopid, staff_tel, employ_state, add_date, smsnotice from wx_delivery_staff where shopid=@p0 and employ_state=1 order by id", shop), ""),
            "updateorderdeliver" => Deliver(shop, q),
            "pushcandaoorder" => Push(shop, q["orderno"] ?? "", q["branchno"] ?? ""),
            "pushcandaoorderstatus" => PushStatus(shop, q["orderno"] ?? ""),
            _ => null
        };
        Console.WriteLine($"{DateTime.Now:HH:mm:ss} OperAtion/C {op}");
        return answer == null ? null : JsonSerializer.Serialize(answer, Json);
    }

    /// <summary>Chinese text as it is, as the store writes it.</summary>
    public static readonly JsonSerializerOptions Json = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    const string VoucherSql = "select id, code, card_id, voucherid, vouchername, fullmoney, discountmoney, starttime, endtime, type, itemtypes, itemsingletypes, branchtypes from wx_voucher";


    /// <summary>A voucher as the store sends it: its times in UTC (the POS adds 8 hours).</summary>
    static object Voucher(Dictionary<string, object> v) => v == null ? null : new
    {
        Id = v["id"], voucherid = v["voucherid"], vouchername = v["vouchername"], fullmoney = Db.Num(v["fullmoney"]), discountmoney = Db.Num(v["discountmoney"]),
        starttime = ((DateTime)v["starttime"]).AddHours(-8), endtime = ((DateTime)v["endtime"]).AddHours(-8), type = v["type"],
        itemtypes = v["itemtypes"] ?? "", itemsingletypes = v["itemsingletypes"] ?? "", branchtypes = v["branchtypes"] ?? ""
    };


    /// <summary>The micro-store's answer: errorCode "0" and the data, or "1" and why.</summary>
    static object Data(object data, string missing) => data == null
        ? new { errorCode = "1", errorMessage = missing, data = (object)null }
        : new { errorCode = "0", errorMessage = "", data };

    /// <summary>Gives a used voucher back: code is the request {cardid, vid, orderno} the POS reverses and writes as GB2312 hex.</summary>
    string Refund(string shop, string code)
    {
        JsonElement r;
        try
        {
            var bytes = Convert.FromHexString(code);
            var chars = Encoding.GetEncoding(936).GetString(bytes).ToCharArray();
            Array.Reverse(chars);
            r = JsonDocument.Parse(new string(chars)).RootElement;
        }
        catch (Exception) { return "error"; }
        string S(string n) => r.TryGetProperty(n, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : "";
        var v = Db.Row("select status, card_id, use_orderno from wx_voucher where id=@p0 and shopid=@p1", S("vid"), shop);
        if (v == null) return "error";
        if ((string)v["status"] != "1" || (string)v["use_orderno"] != S("orderno")) return "FAIL:券未在此单使用";
        if (S("cardid") != "" && (v["card_id"] as string ?? "") != S("cardid")) return "FAIL:券不属于该会员";
        Db.Exec("update wx_voucher set status='0', use_orderno=null, use_branchno=null, use_date=null, refund_date=@p2 where id=@p0 and shopid=@p1", S("vid"), shop, Db.Now());
        return "SUCCESS";
    }

    /// <summary>A store order sent by express (deliver_type 1, a company of the shop) or by a staff member (2); the delivery is kept.</summary>
    object Deliver(string shop, System.Collections.Specialized.NameValueCollection q)
    {
        string no = q["orderno"] ?? "";
        if (Db.Long("select count(1) from wx_order where shopid=@p0 and orderno=@p1", shop, no) == 0) return Data(null, "订单不存在");
        int type = int.TryParse(q["deliver_type"], out var t) ? t : 0;
        long.TryParse(q["express_company"], out long company);
        long.TryParse(q["delivery_man"], out long man);
        string companyName = null, manName = null;
        if (type == 1 && (companyName = Db.Str("select expressname from wx_express_company where shopid=@p0 and id=@p1", shop, company)) == "") return Data(null, "快递公司不存在");
        if (type == 2 && (manName = Db.Str("select staff_name from wx_delivery_staff where shopid=@p0 and id=@p1 and employ_state=1", shop, man)) == "") return Data(null, "配送员不存在");
        if (type != 1 && type != 2) return Data(null, "配送方式不正确");
        return Db.Tx(() =>
        {
            Db.Exec("delete from wx_order_deliver where shopid=@p0 and orderno=@p1", shop, no);
            Db.Exec("insert into wx_order_deliver(shopid,orderno,delivery_type,express_company,express_company_name,express_no,delivery_man,delivery_man_name,add_date) values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)",
                shop, no, type, type == 1 ? company : null, companyName, q["other_express_no"] ?? "", type == 2 ? man : null, manName, Db.Now());
            var d = Db.Row("select id as Id, delivery_type, express_company, express_company_name, express_no, delivery_man, delivery_man_name, add_date, shopid, orderno from wx_order_deliver where shopid=@p0 and orderno=@p1", shop, no);
            return Data(d, "");
        });
    }

    /// <summary>Aggregated delivery: a home-delivery order of the shop is pushed once and then waits for a driver (driverStatus 2).</summary>
    object Push(string shop, string no, string branch)
    {
        if (Db.Long("select count(1) from wx_order where shopid=@p0 and orderno=@p1 and deal_type='1'", shop, no) == 0) return Candao("0001", "订单不存在或不是配送单", null);
        if (Db.Long("select count(1) from wx_candao_order where shopid=@p0 and orderno=@p1", shop, no) > 0) return Candao("0007", "订单已推送", null);
        Db.Exec("insert into wx_candao_order(shopid,orderno,branchno,driver_status,push_date) values (@p0,@p1,@p2,2,@p3)", shop, no, branch, Db.Now());
        return Candao("0000", "推送成功", 2);
    }

    object PushStatus(string shop, string no)
    {
        var o = Db.Row("select driver_status from wx_candao_order where shopid=@p0 and orderno=@p1", shop, no);
        return o == null ? Candao("0002", "订单未推送", null) : Candao("0000", "", Convert.ToInt32(o["driver_status"], CultureInfo.InvariantCulture));
    }

    static object Candao(string code, string message, int? driverStatus) =>
        new { errorCode = code, errorMessage = message, data = driverStatus == null ? null : new { driverStatus = driverStatus.Value } };
}
