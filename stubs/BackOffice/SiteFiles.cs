// The back-office web site's own files and pages the POS reaches beside its web services: GET of
// the files kept in the site folder of its data (second-screen adverts under DoubleScreenFiles/, item
// pictures under ItemPic/, the login-page logo under Photo/SysLog/), first seeded from site/ beside
// the program with blank placeholder images; HEAD on its root, answered with its Date header (the
// POS's network time); and the web shop's POST api/wshop/UpdateMenuHitCount, each hit kept in
// t_wshop_menu_hit. The DownloadService methods that name these files (GetBFFilesInfo: the md5 of an
// advert and its name; GetFileListByPic: the picture folder and its files) are answered here too.
using System.Data;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace BackOffice;

public class SiteFiles
{
    readonly Db _db;
    readonly string _root;

    public SiteFiles(Db db, string dataDir)
    {
        _db = db;
        _root = Path.Combine(dataDir, "site");
        string seed = Path.Combine(AppContext.BaseDirectory, "site");
        if (!Directory.Exists(_root) && Directory.Exists(seed))
            foreach (string f in Directory.GetFiles(seed, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(_root, Path.GetRelativePath(seed, f));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
        Directory.CreateDirectory(_root);
    }

    /// <summary>A file of the site by its path ("DoubleScreenFiles/a.png", "/ItemPic//x.png"); null outside the folder.</summary>
    string Local(string path)
    {
        string full = Path.GetFullPath(Path.Combine(new[] { _root }.Concat(path.Split('/', '\\', StringSplitOptions.RemoveEmptyEntries)).ToArray()));
        return full.StartsWith(_root + Path.DirectorySeparatorChar) ? full : null;
    }

    public void Register(Dictionary<string, Handler> m)
    {
        // an advert named in bo_ad_file and held in the folder: its md5 and its name (the POS cuts the 32 characters off)
        m["GetBFFilesInfo"] = c =>
        {
            string name = c.Str("fileName"), f = Local("DoubleScreenFiles/" + name);
            if (_db.Long("select count(1) from bo_ad_file where file_name=@p0", name) == 0 || f == null || !File.Exists(f)) return "";
            return Convert.ToHexString(MD5.HashData(File.ReadAllBytes(f))).ToLowerInvariant() + name;
        };
        // the item-picture folder, then each picture in it, as "~/" paths separated by commas
        m["GetFileListByPic"] = c =>
        {
            string dir = Path.Combine(_root, "ItemPic");
            var files = Directory.Exists(dir) ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal) : Enumerable.Empty<string>();
            return string.Join(",", new[] { "~/ItemPic" }.Concat(files.Select(f => "~/" + Path.GetRelativePath(_root, f).Replace('\\', '/'))));
        };
    }

    /// <summary>Answers the request when it is the site's: a file held, HEAD on the root, a menu hit. False otherwise.</summary>
    public bool Handle(HttpListenerContext ctx)
    {
        string method = ctx.Request.HttpMethod, path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
        if (method == "POST" && path.TrimEnd('/').EndsWith("/api/wshop/UpdateMenuHitCount", StringComparison.OrdinalIgnoreCase))
        {
            string body;
            using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            string menu, branch, pos, oper;
            try
            {
                JsonElement j = JsonDocument.Parse(body).RootElement;
                string S(string k) => j.TryGetProperty(k, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";
                (menu, branch, pos, oper) = (S("menu_code"), S("branch_no"), S("pos_id"), S("oper_id"));
            }
            catch (JsonException) { menu = branch = pos = oper = ""; }
            bool ok = menu != "";
            if (ok) _db.Exec("insert into t_wshop_menu_hit(menu_code,branch_no,pos_id,oper_id,hit_time) values(@p0,@p1,@p2,@p3,@p4)", menu, branch, pos, oper, DateTime.Now);
            Log(ctx, "api/wshop/UpdateMenuHitCount " + menu, ok ? 200 : 400);
            Send(ctx, ok ? 200 : 400, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new
            {
                success = ok,
                msg = ok ? "" : "menu_code is empty",
                hit_count = ok ? _db.Long("select count(1) from t_wshop_menu_hit where menu_code=@p0", menu) : 0
            })));
            return true;
        }
        if (method == "HEAD" && path.Trim('/') == "")
        {
            Log(ctx, "/", 200);
            Send(ctx, 200, "text/html", new byte[0]);   // the listener puts its Date on the answer
            return true;
        }
        string file = method == "GET" ? Local(path) : null;
        if (file == null || !File.Exists(file)) return false;
        Log(ctx, path, 200);
        string ext = Path.GetExtension(file).ToLowerInvariant();
        Send(ctx, 200, ext == ".png" ? "image/png" : ext == ".jpg" || ext == ".jpeg" ? "image/jpeg" : "application/octet-stream", File.ReadAllBytes(file));
        return true;
    }

    static void Log(HttpListenerContext ctx, string what, int status) => Console.WriteLine($"{DateTime.Now:HH:mm:ss} {ctx.Request.HttpMethod} {what} {status}");

    static void Send(HttpListenerContext ctx, int status, string type, byte[] body)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body, 0, body.Length);
        ctx.Response.Close();
    }
}
