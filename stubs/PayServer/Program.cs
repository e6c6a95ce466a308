// Stands in for the vendor's PayServer, the Alipay 2.0 gateway that 004_ObneNex (FrmMain, FrmWaitWx)
// calls at http://{zfb_serverip}:{port}/PayServer/AlipayV2pay|precreate|query|refund|cancel|billurl,
// and its Alipay 1.0 paths CreatAndPay1, Refund1 and Query1 that the POS's FrmPayZfb and FrmWait call
// at http://{WCFIP}:18911/PayServer/ (flat answers: is_success, result_code, trade_status ...).
// It keeps the trades it is sent in a JSON file, so pay, precreate, query, refund, cancel and the
// bill see one another, and answers in the shape of Alipay's open API (alipay_trade_*_response,
// code 10000 = success). It reaches no one else: a buyer pays a precreated trade by opening its
// qr_code address (GET AlipayV2scan/{out_trade_no}), and the bill is a zip it serves itself.
// request_data is read as ObneNex's RsaHelper stand-in writes it (UTF-8 Base64 of
// app_id[sp]store_id[sp]total_amount[sp]trade_no[sp]key[sp]key[sp]auth_code; for 1.0:
// partner\nmd5key\nflow_no\namount, the flow_no being the trade's out_trade_no). A 1.0 barcode pay over
// 1000.00 waits for the buyer's password (ORDER_SUCCESS_PAY_INPROCESS); the buyer enters it by opening
// GET BuyerPassword/{auth_code}, as a precreated trade is paid by opening its qr_code address.
// Usage: dotnet PayServer.dll [--host 127.0.0.1] [--port 18911] [--data trades.json]
using System.Globalization;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using PayServer;

string host = Arg("--host", "127.0.0.1"), port = Arg("--port", "18911");
string dataFile = Arg("--data", Path.Combine(AppContext.BaseDirectory, "trades.json"));
var trades = File.Exists(dataFile)
    ? JsonSerializer.Deserialize<Dictionary<string, Trade>>(File.ReadAllText(dataFile))
    : new Dictionary<string, Trade>();
var listener = new HttpListener();
listener.Prefixes.Add($"http://{host}:{port}/PayServer/");
listener.Start();
Console.WriteLine($"PayServer listening on http://{host}:{port}/PayServer/ ({trades.Count} trades in {dataFile})");

while (true)
{
    var ctx = listener.GetContext();
    try { Handle(ctx); }
    catch (Exception ex)
    {
        Console.WriteLine(ex);
        Reply(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
    }
}

string Arg(string name, string def)
{
    int i = Array.IndexOf(args, name);
    return i >= 0 && i + 1 < args.Length ? args[i + 1] : def;
}

void Handle(HttpListenerContext ctx)
{
    string name = ctx.Request.Url.AbsolutePath.Substring("/PayServer/".Length);
    Console.WriteLine($"{DateTime.Now:HH:mm:ss} {ctx.Request.HttpMethod} {name}");
    if (ctx.Request.HttpMethod == "GET" && name.StartsWith("AlipayV2scan/"))
    {
        Reply(ctx, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(Scan(name.Substring(13))));
        return;
    }
    if (ctx.Request.HttpMethod == "GET" && name.StartsWith("BuyerPassword/"))
    {
        string code = Uri.UnescapeDataString(name.Substring(14));
        var waiting = trades.Values.FirstOrDefault(x => x.auth_code == code && x.trade_status == "WAIT_BUYER_PAY");
        Reply(ctx, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(waiting == null ? "TRADE_NOT_EXIST" : Scan(waiting.out_trade_no)));
        return;
    }
    if (ctx.Request.HttpMethod == "GET" && name.StartsWith("AlipayV2bill/"))
    {
        string[] p = name.Substring(13).Split('/');   // {app_id}/{bill_date}.zip
        Reply(ctx, 200, "application/zip", Bill(p[0], Path.GetFileNameWithoutExtension(p[1])));
        return;
    }
    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
    var req = JsonNode.Parse(body).AsObject();
    string plain = Encoding.UTF8.GetString(Convert.FromBase64String(Req.Value(req, "request_data") ?? ""));
    if (name is "CreatAndPay1" or "Refund1" or "Query1")
    {
        var v1 = new Req1(req, plain.Split('\n'));
        var answer = name == "CreatAndPay1" ? Pay1(v1) : name == "Refund1" ? Refund1(v1) : Query1(v1);
        Console.WriteLine($"  -> {answer["is_success"]} {answer["result_code"]} {answer["error"]}{answer["detail_error_code"]}");
        Reply(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(answer.ToJsonString()));
        return;
    }
    string[] sealedPart = plain.Split("[sp]");
    var r = new Req(req, sealedPart, ctx.Request.Url.Authority);
    (string api, JsonObject rsp) = name switch
    {
        "AlipayV2pay" => ("alipay_trade_pay_response", Pay(r)),
        "AlipayV2precreate" => ("alipay_trade_precreate_response", Precreate(r)),
        "AlipayV2query" => ("alipay_trade_query_response", Query(r)),
        "AlipayV2refund" => ("alipay_trade_refund_response", Refund(r)),
        "AlipayV2cancel" => ("alipay_trade_cancel_response", Cancel(r)),
        "AlipayV2billurl" => ("alipay_data_dataservice_bill_downloadurl_query_response", BillUrl(r)),
        _ => (null, null)
    };
    if (api == null)
    {
        Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("unknown " + name));
        return;
    }
    Console.WriteLine($"  -> {rsp["code"]} {rsp["sub_code"]}");
    Reply(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(new JsonObject { [api] = rsp }.ToJsonString()));
}

static void Reply(HttpListenerContext ctx, int status, string type, byte[] data)
{
    ctx.Response.StatusCode = status;
    ctx.Response.ContentType = type;
    ctx.Response.OutputStream.Write(data);
    ctx.Response.Close();
}

static string Amt(decimal d) => d.ToString("0.00", CultureInfo.InvariantCulture);
static string Time(DateTime? t) => t?.ToString("yyyy-MM-dd HH:mm:ss");
static JsonObject Ok() => new() { ["code"] = "10000", ["msg"] = "Success" };
static JsonObject Err(string code, string msg, string subCode, string subMsg) =>
    new() { ["code"] = code, ["msg"] = msg, ["sub_code"] = subCode, ["sub_msg"] = subMsg };
static JsonObject Failed(string subCode, string subMsg) => Err("40004", "Business Failed", subCode, subMsg);

void Save() => File.WriteAllText(dataFile, JsonSerializer.Serialize(trades));

// A precreated trade not paid before its timeout is closed when next looked at.
Trade Current(Trade t)
{
    if (t != null && t.trade_status == "WAIT_BUYER_PAY" && t.expire_time < DateTime.Now)
    {
        t.trade_status = "TRADE_CLOSED";
        Save();
    }
    return t;
}

Trade Find(Req r)
{
    Trade t = !string.IsNullOrEmpty(r.TradeNo) ? trades.Values.FirstOrDefault(x => x.trade_no == r.TradeNo)
        : !string.IsNullOrEmpty(r.OutTradeNo) && trades.TryGetValue(r.OutTradeNo, out var byOut) ? byOut : null;
    return t != null && t.app_id == r.AppId ? Current(t) : null;
}

JsonObject Missing(Req r, bool needAmount)
{
    if (string.IsNullOrEmpty(r.AppId)) return Err("40001", "Missing Required Arguments", "isv.missing-app-id", "缺少AppID参数");
    if (string.IsNullOrEmpty(r.OutTradeNo)) return Err("40001", "Missing Required Arguments", "isv.missing-out-trade-no", "缺少商户订单号");
    if (needAmount && r.TotalAmount <= 0) return Err("40002", "Invalid Arguments", "isv.invalid-total-amount", "订单金额不正确");
    return null;
}

Trade NewTrade(Req r, string status)
{
    var t = new Trade
    {
        app_id = r.AppId, store_id = r.StoreId, out_trade_no = r.OutTradeNo, subject = r.Subject, auth_code = r.AuthCode,
        trade_no = DateTime.Now.ToString("yyyyMMdd") + "22" + (trades.Count + 1).ToString("D14"),
        trade_status = status, total_amount = r.TotalAmount, gmt_create = DateTime.Now
    };
    trades[t.out_trade_no] = t;
    return t;
}

JsonObject TradeOk(Trade t)
{
    var o = Ok();
    o["trade_no"] = t.trade_no;
    o["out_trade_no"] = t.out_trade_no;
    return o;
}

JsonObject Pay(Req r)
{
    var miss = Missing(r, true);
    if (miss != null) return miss;
    if (!Regex.IsMatch(r.AuthCode ?? "", "^(2[5-9]|30)[0-9]{14,22}$"))
        return Failed("ACQ.PAYMENT_AUTH_CODE_INVALID", "付款码无效，请顾客刷新付款码后重新收款");
    if (trades.TryGetValue(r.OutTradeNo, out var old))
        return Current(old).trade_status == "TRADE_SUCCESS" ? Failed("ACQ.TRADE_HAS_SUCCESS", "交易已被支付")
            : old.trade_status == "TRADE_CLOSED" ? Failed("ACQ.TRADE_HAS_CLOSE", "交易已经关闭") : Failed("ACQ.TRADE_STATUS_ERROR", "交易状态不合法");
    var t = NewTrade(r, "TRADE_SUCCESS");
    t.gmt_payment = DateTime.Now;
    Save();
    var o = TradeOk(t);
    o["total_amount"] = Amt(t.total_amount);
    o["receipt_amount"] = Amt(t.total_amount);
    o["buyer_pay_amount"] = Amt(t.total_amount);
    o["gmt_payment"] = Time(t.gmt_payment);
    return o;
}

JsonObject Precreate(Req r)
{
    var miss = Missing(r, true);
    if (miss != null) return miss;
    if (trades.TryGetValue(r.OutTradeNo, out var t))
    {
        if (Current(t).trade_status != "WAIT_BUYER_PAY" || t.total_amount != r.TotalAmount)
            return Failed("ACQ.TRADE_STATUS_ERROR", "交易状态不合法");
    }
    else
    {
        t = NewTrade(r, "WAIT_BUYER_PAY");
        t.expire_time = t.gmt_create + Timeout(r.TimeoutExpress);
        Save();
    }
    var o = Ok();
    o["out_trade_no"] = t.out_trade_no;
    o["qr_code"] = $"http://{r.Authority}/PayServer/AlipayV2scan/{Uri.EscapeDataString(t.out_trade_no)}";
    return o;
}

// timeout_express: "90m", "1h", "1d"; 2 hours when blank or unreadable.
static TimeSpan Timeout(string s)
{
    var m = Regex.Match(s ?? "", "^([0-9]+)([mhd])$");
    if (!m.Success) return TimeSpan.FromHours(2);
    int n = int.Parse(m.Groups[1].Value);
    return m.Groups[2].Value == "m" ? TimeSpan.FromMinutes(n) : m.Groups[2].Value == "h" ? TimeSpan.FromHours(n) : TimeSpan.FromDays(n);
}

string Scan(string outTradeNo)
{
    var t = Current(trades.GetValueOrDefault(Uri.UnescapeDataString(outTradeNo)));
    if (t == null) return "TRADE_NOT_EXIST";
    if (t.trade_status == "WAIT_BUYER_PAY")
    {
        t.trade_status = "TRADE_SUCCESS";
        t.gmt_payment = DateTime.Now;
        Save();
    }
    return t.trade_status;
}

JsonObject Query(Req r)
{
    var t = Find(r);
    if (t == null) return Failed("ACQ.TRADE_NOT_EXIST", "交易不存在");
    var o = TradeOk(t);
    o["trade_status"] = t.trade_status;
    o["total_amount"] = Amt(t.total_amount);
    o["receipt_amount"] = Amt(t.gmt_payment != null ? t.total_amount : 0);
    o["buyer_pay_amount"] = Amt(t.gmt_payment != null ? t.total_amount : 0);
    o["send_pay_date"] = Time(t.gmt_payment);
    return o;
}

JsonObject Refund(Req r)
{
    var t = Find(r);
    if (t == null) return Failed("ACQ.TRADE_NOT_EXIST", "交易不存在");
    string reqNo = string.IsNullOrEmpty(r.OutRequestNo) ? t.out_trade_no : r.OutRequestNo;
    var done = t.refunds.FirstOrDefault(x => x.out_request_no == reqNo);
    bool fresh = done == null;   // a repeated out_request_no gets the earlier refund back
    if (fresh)
    {
        if (t.trade_status != "TRADE_SUCCESS") return Failed("ACQ.TRADE_STATUS_ERROR", "交易状态不合法");
        if (r.RefundAmount <= 0) return Err("40002", "Invalid Arguments", "isv.invalid-refund-amount", "退款金额不正确");
        if (r.RefundAmount > t.total_amount - t.refund_fee) return Failed("ACQ.REFUND_AMT_NOT_EQUAL_TOTAL", "退款金额超限");
        done = AddRefund(t, reqNo, r.RefundAmount);
        Save();
    }
    var o = TradeOk(t);
    o["fund_change"] = fresh ? "Y" : "N";
    o["refund_fee"] = Amt(t.refund_fee);
    o["gmt_refund_pay"] = Time(done.gmt_refund_pay);
    o["refund_id"] = done.refund_id;
    return o;
}

TradeRefund AddRefund(Trade t, string reqNo, decimal amount)
{
    var f = new TradeRefund { out_request_no = reqNo, amount = amount, gmt_refund_pay = DateTime.Now, refund_id = t.trade_no + "R" + (t.refunds.Count + 1) };
    t.refunds.Add(f);
    t.refund_fee += amount;
    if (t.refund_fee >= t.total_amount) t.trade_status = "TRADE_CLOSED";
    return f;
}

JsonObject Cancel(Req r)
{
    var t = Find(r);
    if (t == null)
    {
        var e = Failed("ACQ.TRADE_NOT_EXIST", "交易不存在");
        e["retry_flag"] = "N";
        return e;
    }
    string action = "close";
    if (t.trade_status == "TRADE_SUCCESS")
    {
        action = "refund";
        AddRefund(t, "cancel-" + t.out_trade_no, t.total_amount - t.refund_fee);
    }
    t.trade_status = "TRADE_CLOSED";
    Save();
    var o = TradeOk(t);
    o["retry_flag"] = "N";
    o["action"] = action;
    return o;
}

JsonObject BillUrl(Req r)
{
    if (string.IsNullOrEmpty(r.AppId)) return Err("40001", "Missing Required Arguments", "isv.missing-app-id", "缺少AppID参数");
    if (!DateTime.TryParseExact(r.BillDate ?? "", new[] { "yyyy-MM-dd", "yyyy-MM" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
        return Failed("isv.invalid-bill-date", "账单日期格式不正确");
    var o = Ok();
    o["bill_download_url"] = $"http://{r.Authority}/PayServer/AlipayV2bill/{Uri.EscapeDataString(r.AppId)}/{r.BillDate}.zip";
    return o;
}

// The bill: a zip holding one CSV of the app's trades created on that day (or month).
byte[] Bill(string appId, string billDate)
{
    appId = Uri.UnescapeDataString(appId);
    var csv = new StringBuilder("支付宝交易号,商户订单号,门店编号,商品名称,创建时间,完成时间,订单金额,退款金额,交易状态\r\n");
    foreach (var t in trades.Values.Where(x => x.app_id == appId && Time(x.gmt_create).StartsWith(billDate)).OrderBy(x => x.gmt_create))
        csv.Append($"{t.trade_no},{t.out_trade_no},{t.store_id},{t.subject},{Time(t.gmt_create)},{Time(t.gmt_payment)},{Amt(t.total_amount)},{Amt(t.refund_fee)},{t.trade_status}\r\n");
    using var ms = new MemoryStream();
    using (var zip = new ZipArchive(ms, ZipArchiveMode.Create))
    using (var w = new StreamWriter(zip.CreateEntry($"{appId}_{billDate}_业务明细.csv").Open(), new UTF8Encoding(true)))
        w.Write(csv.ToString());
    return ms.ToArray();
}

// Alipay 1.0: is_success F with error when the call itself is refused; otherwise T with result_code.
static JsonObject Refused(string error) => new() { ["is_success"] = "F", ["error"] = error };
static JsonObject Result1(string resultCode, Trade t = null, string errCode = null, string errDes = null)
{
    var o = new JsonObject { ["is_success"] = "T", ["result_code"] = resultCode };
    if (t != null) { o["trade_no"] = t.trade_no; o["out_trade_no"] = t.out_trade_no; }
    if (errCode != null) { o["detail_error_code"] = errCode; o["detail_error_des"] = errDes; }
    return o;
}

JsonObject Pay1(Req1 r)
{
    if (r.Partner == null || r.Key == null) return Refused("ILLEGAL_PARTNER");
    if (r.FlowNo == null || r.Amount <= 0) return Refused("ILLEGAL_ARGUMENT");
    if (!Regex.IsMatch(r.AuthCode ?? "", "^(2[5-9]|30)[0-9]{14,22}$"))
        return Result1("ORDER_FAIL", null, "INVALID_AUTH_CODE", "付款码无效，请顾客刷新付款码后重新收款");
    if (trades.ContainsKey(r.FlowNo)) return Result1("ORDER_FAIL", null, "TRADE_HAS_EXIST", "商户订单号已存在");
    bool password = r.Amount > 1000m;   // over the password-free limit the buyer confirms on the phone
    var t = trades[r.FlowNo] = new Trade
    {
        app_id = r.Partner, out_trade_no = r.FlowNo, subject = r.Title, auth_code = r.AuthCode, total_amount = r.Amount,
        trade_no = DateTime.Now.ToString("yyyyMMdd") + "22" + (trades.Count + 1).ToString("D14"), gmt_create = DateTime.Now,
        trade_status = password ? "WAIT_BUYER_PAY" : "TRADE_SUCCESS", gmt_payment = password ? null : DateTime.Now
    };
    Save();
    return Result1(password ? "ORDER_SUCCESS_PAY_INPROCESS" : "ORDER_SUCCESS_PAY_SUCCESS", t);
}

Trade Find1(Req1 r) => r.FlowNo != null && trades.TryGetValue(r.FlowNo, out var t) && t.app_id == r.Partner ? Current(t) : null;

JsonObject Query1(Req1 r)
{
    if (r.Partner == null || r.Key == null) return Refused("ILLEGAL_PARTNER");
    var t = Find1(r);
    if (t == null) return Result1("FAIL", null, "TRADE_NOT_EXIST", "交易不存在");
    var o = Result1("SUCCESS", t);
    o["trade_status"] = t.trade_status;
    return o;
}

JsonObject Refund1(Req1 r)
{
    if (r.Partner == null || r.Key == null) return Refused("ILLEGAL_PARTNER");
    var t = Find1(r);
    if (t == null) return Result1("FAIL", null, "TRADE_NOT_EXIST", "交易不存在");
    string reqNo = r.OutRequestNo ?? t.out_trade_no;
    if (t.refunds.Any(x => x.out_request_no == reqNo)) return Result1("SUCCESS", t);   // a repeated request gets the earlier refund back
    if (t.trade_status != "TRADE_SUCCESS") return Result1("FAIL", t, "TRADE_STATUS_ERROR", "交易状态不合法");
    if (r.Amount <= 0 || r.Amount > t.total_amount - t.refund_fee) return Result1("FAIL", t, "REFUND_AMT_RESTRICTION", "退款金额超限");
    AddRefund(t, reqNo, r.Amount);
    Save();
    return Result1("SUCCESS", t);
}

sealed class Req1
{
    public Req1(JsonObject o, string[] s)
    {
        string P(int i) => i < s.Length && s[i] != "" ? s[i] : null;
        Partner = P(0); Key = P(1); FlowNo = P(2);
        Amount = decimal.TryParse(P(3), NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : 0;
        AuthCode = Req.Value(o, "bar_code"); OutRequestNo = Req.Value(o, "out_request_no"); Title = Req.Value(o, "order_title");
    }
    public string Partner, Key, FlowNo, AuthCode, OutRequestNo, Title;
    public decimal Amount;
}

sealed class Req
{
    public Req(JsonObject o, string[] s, string authority)
    {
        string P(int i) => i < s.Length && s[i] != "" ? s[i] : null;
        static decimal D(string v) => decimal.TryParse(v, NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : 0;
        AppId = P(0); StoreId = P(1); TotalAmount = D(P(2)); TradeNo = P(3); AuthCode = P(6);
        OutTradeNo = Value(o, "out_trade_no"); OutRequestNo = Value(o, "out_request_no");
        RefundAmount = D(Value(o, "refund_amount")); Subject = Value(o, "subject");
        TimeoutExpress = Value(o, "timeout_express"); BillDate = Value(o, "bill_date");
        Authority = authority;
    }
    public static string Value(JsonObject o, string key) => o[key] is JsonValue v && v.TryGetValue(out string s) && s != "" ? s : null;
    public string AppId, StoreId, TradeNo, AuthCode, OutTradeNo, OutRequestNo, Subject, TimeoutExpress, BillDate, Authority;
    public decimal TotalAmount, RefundAmount;
}
