// Stand-in for the vendor core's HTTP client and the SharePoint web-service base the cores stand on. Requests are
// built and held for real (URL, credentials, headers, body, SOAP method and parameters); nothing is sent: the
// network side is not part of this stand-in, and an operation that would send ends with its error.
namespace nsoftware.core {
  internal class ibr30ak : ibr30dq, ibr30ch {
    // Bytes moved per direction (0 out, 1 in) against the expected length, for progress events.
    internal sealed class Progress {
      internal long length;
      public int a(long position) { return length <= 0 ? 0 : (int)(position * 100 / length); }
    }
    protected internal Progress[] nr = { new Progress(), new Progress() };
    private readonly System.Collections.Generic.List<string> headers = new System.Collections.Generic.List<string>();
    private string contentType = "", requestUrl = "", uploadFile = "";
    private byte[] body = gr, response = gr;
    private long resumeAt;
    private int method;
    private j2cs.ibr30l download, upload;
    public ibr30ak(object source, object context) : base(context) { }
    System.IO.Stream ibr30ch.e { get { return download == null ? null : download.dt; } }
    System.IO.Stream ibr30ch.i { get { return upload == null ? null : upload.dt; } }
    public void a(j2cs.ibr30l stream) { download = stream; }
    public void b(j2cs.ibr30l stream) { upload = stream; }
    public void a(long position) { resumeAt = position; }
    public void am(string type) { contentType = type; }
    public void ai(string header) { headers.Add(header); }
    public void ao(string file) { uploadFile = file; }
    public void h(string file) { uploadFile = file; }
    public void h(bool flag) { }
    public void a(byte[] data) { body = data ?? gr; nr[0].length = body.Length; }
    public void q(string url) { requestUrl = url; }
    public void m(int verb) { method = verb; }
    public void a3() { headers.Clear(); body = gr; response = gr; uploadFile = ""; resumeAt = 0; }
    public byte[] bk() { return response; }
    public byte[] a2() { return gr; }
    public string bc() { return ""; }
    public void b9() { }
    public void cy() { }
    // Runs an HTTP operation: 4 clears the request, any other would go to the server.
    public void c(int operation) {
      if (operation == 4) { a3(); return; }
      n(operation);
    }
    public void n(int operation) {
      throw new ibr30b6(151, "Cannot reach " + (requestUrl.Length > 0 ? requestUrl : ad()) + ": the network side is not part of this stand-in.");
    }
    protected internal virtual void g(j2cs.ibr30j requestHeaders) { }
  }

  // The SharePoint web-service base: one SOAP call at a time (y() starts it, d()/b() name it, g() adds parameters,
  // v() posts it to a service), then the answer is read by path (y(path), o/r/s for attributes).
  internal class ibr30a9 : ibr30bc {
    protected internal ibr30dr abb = new ibr30dr(), abc = new ibr30dr(), abd = new ibr30dr(), abe = new ibr30dr(), abf = new ibr30dr(),
      abg = new ibr30dr(), abh = new ibr30dr(), abi = new ibr30dr(), abj = new ibr30dr(), abk = new ibr30dr(), abl = new ibr30dr(), abm = new ibr30dr();
    private const string SoapNamespace = "http://schemas.microsoft.com/sharepoint/soap/";
    public ibr30a9(object container, object config) : base(container, config) { }
    public void y() { e(); }
    public void p(string name) { k(name); }
    public void w(string secret) { l(secret); }
    public void w() { if (aw(ad()) == 0) throw new ibr30b6(909, "The URL provided is invalid."); }
    // Hook a call's parameter XML is handed to; nothing in this stand-in reads it.
    public virtual void a(string name, int index, string value) { }
    public void d(string operation, ibr30dr responsePath) { b(operation, "", responsePath); }
    public void b(string operation, string service, ibr30dr responsePath) {
      aa(operation);
      ab(SoapNamespace + service);
      x(SoapNamespace + service + operation);
      responsePath.j("/Envelope/Body/" + operation + "Response/" + operation + "Result");
    }
    public void v(string service) {
      q(ad() + service);
      ax();
      c7();
    }
    public string c(string url, string data, string headers) { q(url); a(ibr30b3.d(data ?? "")); n(2); return ibr30b3.a(bk()); }
    public void f(string operation, string field) { }
    public void c(ibr30dr query) { }
    public void t(string file) { abc.j(System.Text.Encoding.GetEncoding(28591).GetString(System.IO.File.ReadAllBytes(file))); }
    public string ae() { return av(); }
    public string o(string name) { return ac(name); }
    public int r(string name) { int n; return int.TryParse(ac(name), out n) ? n : 0; }
    public bool s(string name) { return string.Equals(ac(name), "TRUE", System.StringComparison.OrdinalIgnoreCase); }
    public string u(string xpath) { return ac(xpath); }
    // SharePoint names a field's characters outside XML names as _xHHHH_.
    public void b(ibr30dr name, ibr30dr encoded) { encoded.j(System.Xml.XmlConvert.EncodeLocalName(name.a())); }
  }

  // A SOAP parameter: name, value and attributes.
  internal class ibr30d5 {
    private readonly string name, value, attributes;
    public ibr30d5(string name, string value) : this(name, value, "") { }
    public ibr30d5(string name, string value, string attributes) { this.name = name; this.value = value; this.attributes = attributes; }
    public string c() { return name; }
    public string a() { return value; }
    public string b() { return attributes; }
  }

  // Byte and string helpers.
  internal static class ibr30b3 {
    public static string a(byte[] data) { return System.Text.Encoding.UTF8.GetString(data); }
    public static byte[] d(string text) { return System.Text.Encoding.UTF8.GetBytes(text); }
    public static bool c(string first, string second) { return string.Equals(first, second, System.StringComparison.OrdinalIgnoreCase); }
    public static byte[] i(byte[] data, int offset, int count) { byte[] part = new byte[count]; System.Array.Copy(data, offset, part, 0, count); return part; }
  }

  // What a SOAP client reports to its owner.
  internal abstract class ibr30k {
    public static long a() { return System.Environment.TickCount & 0x7fffffff; }
    public abstract void a(int code, string text);
    public abstract void a(int direction);
    public abstract void a(int direction, long position, int percent);
    public abstract void a(string first, string second, string third, string fourth, string fifth, bool flag);
    public abstract void a(string name, string value);
    public abstract void a(string text, int code, string detail);
    public abstract void a(string text, bool[] flags);
    public abstract void b(int direction);
    public abstract void b(int code, string text);
    public abstract void c(int code, string text);
  }

  // The node id the components report for the "NodeID" setting: this machine's name.
  internal static class ibr30h {
    public static string a() { return System.Environment.MachineName; }
  }
}
namespace nsoftware.core.j2cs {
  // Certificate and text bytes as the event arguments show them.
  internal static class ibr30d {
    public static string a(byte[] data) { return data == null ? "" : System.Text.Encoding.Default.GetString(data); }
  }
}
