// PosService.asmx PageRequest(url, postParam, isPost): the back office fetches a page for the POS and
// hands back its text (Device/YZF_HD.cs sends its Haipay calls, https://{syz_address}/haipay/..., this
// way): a form post of postParam, or a GET with it as the query. A failed fetch is a SOAP fault. This
// stand-in serves no TLS, so a url naming its own address (syz_address pointed at it, where Haipay.cs
// answers) is fetched over plain http.
using System.Text;

namespace BackOffice;

public class PosPageRequest
{
    static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(30) };
    readonly int _port;
    public PosPageRequest(int port) { _port = port; }

    public void Register(Dictionary<string, Handler> m) => m["PageRequest"] = c =>
    {
        var url = new UriBuilder(c.Str("url"));
        if (url.Scheme == "https" && url.Port == _port && (url.Host == "127.0.0.1" || url.Host == "localhost")) url.Scheme = "http";
        string param = c.Str("postParam");
        if (!c.B("isPost") && param != "") url.Query = url.Query.TrimStart('?') + (url.Query.Length > 1 ? "&" : "") + param;
        using var rsp = c.B("isPost")
            ? Http.PostAsync(url.Uri, new StringContent(param, Encoding.UTF8, "application/x-www-form-urlencoded")).Result
            : Http.GetAsync(url.Uri).Result;
        rsp.EnsureSuccessStatusCode();
        return rsp.Content.ReadAsStringAsync().Result;
    };
}
