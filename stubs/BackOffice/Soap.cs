// The SOAP 1.1 document/literal wrapped envelope as the POS's SoapHttpClientProtocol proxies send
// and read it: request <Method> with one child per parameter, answer <MethodResponse> holding
// <MethodResult> and then the ref/out parameters by name, all in namespace http://tempuri.org/.
using System.Data;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace BackOffice;

public delegate object Handler(Call c);

/// <summary>A data object the answer carries (t_rm_vip_info, t_sys_chk_value …): members in order.</summary>
public class Rec : List<KeyValuePair<string, object>>
{
    public object this[string name]
    {
        get => Find(p => p.Key == name).Value;
        set { int i = FindIndex(p => p.Key == name); if (i >= 0) base[i] = new(name, value); else Add(new(name, value)); }
    }

    /// <summary>The named members of a row, in the data type's order.</summary>
    public static Rec Of(Dictionary<string, object> row, string names)
    {
        if (row == null) return null;
        var r = new Rec();
        foreach (var n in names.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)) r[n] = row.GetValueOrDefault(n);
        return r;
    }
}

/// <summary>An array answer: one element per item, named after the item type.</summary>
public record Arr(string ItemName, IEnumerable<object> Items);

public class SoapFault : Exception { public SoapFault(string m) : base(m) { } }

public class Call
{
    public const string Ns = "http://tempuri.org/";
    public readonly string Method;
    readonly XElement _req;
    /// <summary>ref/out parameters to send back, in the proxy's order.</summary>
    public readonly List<KeyValuePair<string, object>> Out = new();

    public Call(string method, XElement req) { Method = method; _req = req; }

    public XElement X(string name) => _req.Elements().FirstOrDefault(e => e.Name.LocalName == name);
    bool Nil(XElement e) => e == null || (string)e.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")) == "true";
    public string S(string name) { var e = X(name); return Nil(e) ? null : e.Value; }
    public string Str(string name) => S(name) ?? "";
    public bool B(string name) { var s = S(name); return s != null && XmlConvert.ToBoolean(s.Trim()); }
    public int I(string name) { var s = S(name); return string.IsNullOrWhiteSpace(s) ? 0 : XmlConvert.ToInt32(s.Trim()); }
    public long L(string name) { var s = S(name); return string.IsNullOrWhiteSpace(s) ? 0 : XmlConvert.ToInt64(s.Trim()); }
    public decimal M(string name) { var s = S(name); return string.IsNullOrWhiteSpace(s) ? 0 : XmlConvert.ToDecimal(s.Trim()); }
    public DateTime T(string name)
    {
        var s = S(name);
        return string.IsNullOrWhiteSpace(s) ? DateTime.MinValue : XmlConvert.ToDateTime(s.Trim(), XmlDateTimeSerializationMode.Local);
    }
    /// <summary>object[] or string[] parameters: the text of each item.</summary>
    public List<string> List(string name) => X(name)?.Elements().Select(e => Nil(e) ? null : e.Value).ToList() ?? new();
    /// <summary>A data object parameter: member name → text.</summary>
    public Dictionary<string, string> Obj(string name) => Fields(X(name));
    public static Dictionary<string, string> Fields(XElement e) =>
        e?.Elements().GroupBy(x => x.Name.LocalName).ToDictionary(g => g.Key, g => g.First().Value) ?? new();
    public List<Dictionary<string, string>> Objs(string name) => X(name)?.Elements().Select(Fields).ToList() ?? new();
    /// <summary>A data object parameter as values to store: nil → null, xs:dateTime text → DateTime, the rest as sent.</summary>
    public Dictionary<string, object> Vals(string name) => Values(X(name));
    public List<Dictionary<string, object>> ValsList(string name) => X(name)?.Elements().Select(Values).ToList() ?? new();
    Dictionary<string, object> Values(XElement e) => e?.Elements().GroupBy(x => x.Name.LocalName).ToDictionary(g => g.Key, g =>
    {
        var x = g.First();
        if (Nil(x)) return null;
        return System.Text.RegularExpressions.Regex.IsMatch(x.Value, @"^\d{4}-\d\d-\d\dT\d\d:\d\d") ? XmlConvert.ToDateTime(x.Value, XmlDateTimeSerializationMode.Local) : (object)x.Value;
    }) ?? new();
    public DataTable Table(string name)
    {
        var e = X(name);
        if (Nil(e) || !e.HasElements) return null;
        var dt = new DataTable();
        using var r = e.CreateReader();
        r.MoveToContent();
        ((IXmlSerializable)dt).ReadXml(r);
        return dt;
    }
    public DataSet Set(string name)
    {
        var e = X(name);
        if (Nil(e) || !e.HasElements) return null;
        var ds = new DataSet();
        using var r = e.CreateReader();
        r.MoveToContent();
        ((IXmlSerializable)ds).ReadXml(r);
        return ds;
    }
    public void SetOut(string name, object value) => Out.Add(new(name, value));
}

public class Soap
{
    public readonly Dictionary<string, Handler> Pos = new(StringComparer.Ordinal);
    public readonly Dictionary<string, Handler> Download = new(StringComparer.Ordinal);
    const string Env = "http://schemas.xmlsoap.org/soap/envelope/";

    public (int status, string xml, string method) Answer(string asmx, string body)
    {
        string method = "?";
        try
        {
            var doc = XDocument.Parse(body);
            var req = doc.Root.Element(XName.Get("Body", Env))?.Elements().FirstOrDefault()
                      ?? throw new SoapFault("no SOAP body");
            method = req.Name.LocalName;
            var table = asmx.StartsWith("Download", StringComparison.OrdinalIgnoreCase) ? Download : Pos;
            if (!table.TryGetValue(method, out var h))
                throw new SoapFault($"Server did not recognize the value of HTTP Header SOAPAction: {Call.Ns}{method}.");
            var call = new Call(method, req);
            object result = h(call);
            return (200, Envelope(w =>
            {
                w.WriteStartElement(method + "Response", Call.Ns);
                Write(w, method + "Result", result);
                foreach (var o in call.Out) Write(w, o.Key, o.Value);
                w.WriteEndElement();
            }), method);
        }
        catch (Exception ex)
        {
            if (ex is not SoapFault) Console.WriteLine(ex);
            string msg = ex is SoapFault ? ex.Message : "System.Web.Services.Protocols.SoapException: Server was unable to process request. ---> " + ex.Message;
            return (500, Envelope(w =>
            {
                w.WriteStartElement("soap", "Fault", Env);
                w.WriteElementString("faultcode", "soap:" + (ex is SoapFault ? "Client" : "Server"));
                w.WriteElementString("faultstring", msg);
                w.WriteElementString("detail", "");
                w.WriteEndElement();
            }), method);
        }
    }

    static string Envelope(Action<XmlWriter> body)
    {
        var sb = new StringBuilder();
        using (var w = XmlWriter.Create(new Utf8StringWriter(sb), new XmlWriterSettings { Encoding = Encoding.UTF8 }))
        {
            w.WriteStartElement("soap", "Envelope", Env);
            w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
            w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
            w.WriteStartElement("soap", "Body", Env);
            body(w);
            w.WriteEndElement();
            w.WriteEndElement();
        }
        return sb.ToString();
    }

    class Utf8StringWriter : StringWriter
    {
        public Utf8StringWriter(StringBuilder sb) : base(sb) { }
        public override Encoding Encoding => Encoding.UTF8;
    }

    /// <summary>Writes one value the way XmlSerializer does; null is left out (read back as null).</summary>
    static void Write(XmlWriter w, string name, object v)
    {
        if (v == null || v is DBNull) return;
        w.WriteStartElement(name, Call.Ns);
        switch (v)
        {
            case DataTable dt:
                if (string.IsNullOrEmpty(dt.TableName)) dt.TableName = "Table";
                ((IXmlSerializable)dt).WriteXml(w);
                break;
            case DataSet ds: ((IXmlSerializable)ds).WriteXml(w); break;
            case Rec r: foreach (var p in r) Write(w, p.Key, p.Value); break;
            case Arr a: foreach (var i in a.Items) Write(w, a.ItemName, i); break;
            default: w.WriteString(Text(v)); break;
        }
        w.WriteEndElement();
    }

    public static string Text(object v) => v switch
    {
        string s => s,
        bool b => b ? "true" : "false",
        char ch => ((int)ch).ToString(CultureInfo.InvariantCulture),
        DateTime d => XmlConvert.ToString(d, XmlDateTimeSerializationMode.Unspecified),
        byte[] bs => Convert.ToBase64String(bs),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => v.ToString()
    };
}
