// What the outside servers kept beside the back office (Galtevo.cs, Haipay.cs, WeChatStore.cs, ScanGoStore.cs) share: each answers
// the paths under its own prefixes on the back office's listener, in JSON made from its own tables.
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace BackOffice;

public abstract class OutsideServer
{
    protected readonly Db Db;
    readonly string[] _prefixes;

    protected OutsideServer(Db db, params string[] prefixes) { Db = db; _prefixes = prefixes; }

    /// <summary>The JSON answer to a request on one of its paths; null: no such path (404).</summary>
    protected abstract string Answer(string method, string path, NameValueCollection query, string body, string authority);

    /// <summary>Answers the request if its path is one of this server's; false leaves it to the back office.</summary>
    public bool Serve(HttpListenerContext ctx)
    {
        string path = ctx.Request.Url.AbsolutePath;
        if (!_prefixes.Any(p => path.StartsWith(p, StringComparison.Ordinal))) return false;
        string body;
        using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
        string json = Answer(ctx.Request.HttpMethod, path, ctx.Request.QueryString, body, ctx.Request.Url.Authority);
        Console.WriteLine($"{DateTime.Now:HH:mm:ss} {ctx.Request.HttpMethod} {path} {(json == null ? 404 : 200)}");
        byte[] data = Encoding.UTF8.GetBytes(json ?? "not found");
        ctx.Response.StatusCode = json == null ? 404 : 200;
        ctx.Response.ContentType = json == null ? "text/plain" : "application/json; charset=utf-8";
        ctx.Response.ContentLength64 = data.Length;
        ctx.Response.OutputStream.Write(data, 0, data.Length);
        ctx.Response.Close();
        return true;
    }
}
