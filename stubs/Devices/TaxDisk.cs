// Stands in for the Golden Tax disk's invoicing service on the till (金税盘开票服务), which the POS's
// invoice functions call at http://127.0.0.1:{sxebakPOS.ini [JSTAXS] ht_port}/a: cmd FPKJ issues an
// invoice (the next number of the kind's roll), FPDY prints it (to DeviceOutput/TaxDisk.txt), FPZF
// voids it and FPXX answers the roll's next number and stock. It keeps the invoices it issued in
// TaxDisk.json beside the program. Start(port) plugs it in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace Stubs.Devices
{
    public class TaxDisk
    {
        public class Invoice
        {
            public string Fpdm, Fphm, Fpzl, Djh, Buyer;
            public decimal Amount;
            public bool Void;
        }

        const int RollSize = 100;
        public List<Invoice> Invoices = new List<Invoice>();

        static readonly object sync = new object();
        static HttpListener listener;
        static string FilePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaxDisk.json");

        public static void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch (HttpListenerException) { return; }
                    string body;
                    using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                    string answer;
                    lock (sync) answer = JsonConvert.SerializeObject(Handle(ctx.Request.QueryString["cmd"] != null ? ctx.Request.QueryString : Form(body)));
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.ContentType = "application/json; charset=utf-8";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>The form body; the till sends it URL-encoded twice.</summary>
        static System.Collections.Specialized.NameValueCollection Form(string body)
        {
            var f = new System.Collections.Specialized.NameValueCollection();
            foreach (string pair in body.Split('&'))
            {
                int i = pair.IndexOf('=');
                if (i > 0) f[pair.Substring(0, i)] = Uri.UnescapeDataString(Uri.UnescapeDataString(pair.Substring(i + 1)));
            }
            return f;
        }

        static Dictionary<string, object> Handle(System.Collections.Specialized.NameValueCollection q)
        {
            TaxDisk disk = File.Exists(FilePath) ? JsonConvert.DeserializeObject<TaxDisk>(File.ReadAllText(FilePath)) : new TaxDisk();
            string cmd = q["cmd"];
            var ret = new Dictionary<string, object> { ["cmd"] = cmd, ["succ"] = true, ["msg"] = "" };
            Invoice inv = disk.Invoices.FirstOrDefault(x => x.Fpdm == q["fpdm"] && x.Fphm == q["fphm"]);
            switch (cmd)
            {
                case "FPKJ":
                    XElement x = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(q["data"] ?? "")));
                    string kind = (string)x.Element("Fpzl") ?? "41";
                    if (disk.Next(kind) > RollSize) return Fail(ret, "发票已用完");
                    inv = new Invoice { Fpdm = Code(kind), Fphm = disk.Next(kind).ToString("00000000"), Fpzl = kind, Djh = (string)x.Element("Djh"), Buyer = (string)x.Element("Gfmc"),
                        Amount = x.Descendants("Hsje").Sum(h => decimal.Parse(h.Value, System.Globalization.CultureInfo.InvariantCulture)) };
                    disk.Invoices.Add(inv);
                    ret["fpdm"] = inv.Fpdm;
                    ret["fphm"] = inv.Fphm;
                    break;
                case "FPDY":
                    if (inv == null || inv.Void) return Fail(ret, "发票不存在或已作废");
                    DeviceOutput.WriteLine("TaxDisk", string.Format("发票代码:{0} 发票号码:{1}{4}单据号:{2} 购方:{3}{4}价税合计:{5:0.00}{4}", inv.Fpdm, inv.Fphm, inv.Djh, inv.Buyer, Environment.NewLine, inv.Amount));
                    break;
                case "FPZF":
                    if (inv == null || inv.Void) return Fail(ret, "发票不存在或已作废");
                    inv.Void = true;
                    break;
                case "FPXX":
                    string k = q["fpzl"] ?? "41";
                    ret["fpdm"] = Code(k);
                    ret["fphm"] = disk.Next(k).ToString("00000000");
                    ret["kc"] = Math.Max(0, RollSize - disk.Next(k) + 1).ToString();
                    break;
                default:
                    return Fail(ret, "未知命令");
            }
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(disk, Formatting.Indented));
            return ret;
        }

        int Next(string kind) => Invoices.Count(i => i.Fpzl == kind) + 1;

        /// <summary>The invoice code of the kind's roll: 41 plain, 0 special.</summary>
        static string Code(string kind) => kind == "0" ? "3200000000" : "032000000001";

        static Dictionary<string, object> Fail(Dictionary<string, object> ret, string msg)
        {
            ret["succ"] = false;
            ret["msg"] = msg;
            return ret;
        }
    }
}
