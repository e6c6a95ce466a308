// Stands in for the back office's web site that the POS (001) talks to: the SOAP services
// ProCode/Rtm/PosService.asmx and ProCode/Rtm/DownloadService.asmx (namespace http://tempuri.org/,
// document/literal, as the POS's proxies in src/WebServicePosInfo and src/WebServiceDownload call
// them) and the zipped master-data packages under webservice/zip/. It keeps its data in a SQLite
// file of its own (made from schema.sql and seeded from seed.sql on first start), so what the POS
// sends (members' stored value, gift certificates, count cards, orders, deposits, stored goods,
// sales on account, POS registrations ...) is kept and read back. A web method it does not answer gets a SOAP fault. Licence methods always refuse.
// Usage: dotnet BackOffice.dll [--port 8097] [--data <folder>]   (listens on 127.0.0.1 only)
using System.Net;
using System.Text;
using BackOffice;

string port = Arg("--port", "8097");
string dataDir = Path.GetFullPath(Arg("--data", Path.Combine(AppContext.BaseDirectory, "data")));
Directory.CreateDirectory(Path.Combine(dataDir, "zip"));
var db = new Db(Path.Combine(dataDir, "backoffice.db"), AppContext.BaseDirectory);
var soap = new Soap();
new DownloadService(db, Path.Combine(dataDir, "zip")).Register(soap.Download);
new PosSystem(db).Register(soap.Pos);
new PosVip(db).Register(soap.Pos);
new PosGift(db).Register(soap.Pos);
new PosOrder(db).Register(soap.Pos);
new PosSale(db).Register(soap.Pos);
new PosMore(db).Register(soap.Pos);
new PosJiCi(db).Register(soap.Pos);
new PosTend(db).Register(soap.Pos);
new PosOnline(db).Register(soap.Pos);
new PosOffice(db).Register(soap.Pos);
new PosDmSheet(db).Register(soap.Pos);
new PosSend(db).Register(soap.Pos);
new PosCertBag(db).Register(soap.Pos);
new PosVipAcc(db).Register(soap.Pos);
new PosPlus(db).Register(soap.Pos);
new PosFlows(db).Register(soap.Pos);
new PosGoods(db).Register(soap.Pos);
var site = new SiteFiles(db, dataDir);
site.Register(soap.Download);
new PosPageRequest(int.Parse(port)).Register(soap.Pos);
var outside = new OutsideServer[] { new Haipay(db), new Galtevo(db), new WeChatStore(db), new ScanGoStore(db), new Garvedex(db), new Woyin(db), new PointPay(db), new StorePlay(db) };   // outside servers answered on this listener

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"BackOffice listening on http://127.0.0.1:{port}/ (data in {dataDir}; {soap.Pos.Count} PosService and {soap.Download.Count} DownloadService methods)");

while (true)
{
    var ctx = listener.GetContext();
    ThreadPool.QueueUserWorkItem(_ =>
    {
        try { Handle(ctx); }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
            try { Reply(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message)); } catch { }
        }
    });
}

string Arg(string name, string def)
{
    int i = Array.IndexOf(args, name);
    return i >= 0 && i + 1 < args.Length ? args[i + 1] : def;
}

void Handle(HttpListenerContext ctx)
{
    string path = ctx.Request.Url.AbsolutePath;
    string file = path.Substring(path.LastIndexOf('/') + 1);
    if (ctx.Request.HttpMethod == "POST" && file.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
    {
        string body;
        using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
        var (status, xml, method) = soap.Answer(file, body);
        Console.WriteLine($"{DateTime.Now:HH:mm:ss} {file} {method} {status}");
        Reply(ctx, status, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(xml));
        return;
    }
    // GfuncDownload/FrmDataExchange fetch {ServerUrl}webservice/zip/{name} ({ServerUrl}zip/{name} for /eshop4ws/)
    if (ctx.Request.HttpMethod == "GET" && path.Contains("/zip/"))
    {
        string local = Path.Combine(dataDir, "zip", Path.GetFileName(Uri.UnescapeDataString(file)));
        Console.WriteLine($"{DateTime.Now:HH:mm:ss} GET zip/{file} {(File.Exists(local) ? 200 : 404)}");
        if (File.Exists(local)) Reply(ctx, 200, "application/zip", File.ReadAllBytes(local));
        else Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        return;
    }
    if (site.Handle(ctx)) return;   // the site's files, HEAD on its root, api/wshop/UpdateMenuHitCount
    if (outside.Any(o => o.Serve(ctx))) return;
    Console.WriteLine($"{DateTime.Now:HH:mm:ss} {ctx.Request.HttpMethod} {path} 404");
    Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
}

static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
{
    ctx.Response.StatusCode = status;
    ctx.Response.ContentType = type;
    ctx.Response.ContentLength64 = body.Length;
    ctx.Response.OutputStream.Write(body, 0, body.Length);
    ctx.Response.Close();
}
