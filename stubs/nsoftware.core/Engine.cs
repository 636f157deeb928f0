// Stand-in for the vendor core's component base with its SSL settings, its configuration setting and its exception:
// properties, settings and events work.
namespace nsoftware.core {
  internal class ibr30hn : System.IDisposable {
    protected internal object w;
    private object sync;
    public static readonly string gs = "";
    public static readonly byte[] gr = new byte[0];
    // The error that ends the running operation; c7() throws it when the operation reaches its end.
    protected internal ibr30b6 t;
    public ibr30hn(object config) { w = config ?? new object(); }
    public static bool a() { return false; }
    public void d(ibr30b6 error) { t = error; c9(error.a(), error.b()); }
    public void s() { t = null; }
    public void c7() { ibr30b6 error = t; t = null; if (error != null) throw error; }
    public void cw() { ibr30f6.a(w); }
    public virtual void x(int bytes) { }
    public virtual void z(int state) { }
    public virtual void a(int direction, byte[] data, int offset, int count) { }
    public object c5() { return sync; }
    public void f(object value) { sync = value; }
    public virtual void Dispose() { }
    private string url = "", user = "", password = "";
    private int authScheme, timeout = 60;
    private ibr30c9 proxy = new ibr30c9();
    public string ad() { return url; }
    public void j(string value) { url = value; }
    public string v() { return user; }
    public void k(string value) { user = value; }
    public string z() { return password; }
    public void l(string value) { password = value; }
    public int a4() { return authScheme; }
    public void l(int value) { authScheme = value; }
    public int cv() { return timeout; }
    public void an(int value) { timeout = value; }
    public ibr30c9 a6() { return proxy; }
    public void a(ibr30c9 value) { proxy = value; }
    public bool a7() { return true; }
    public void cx() { }
    public void aq() { }
    public void e() { }
    // Config: "name=value" sets, "name" reads, each through the component's c5.
    public string ax(string configuration) {
      string result = c5(new ibr30gh(configuration));
      if (result == null && configuration.IndexOf('=') < 0) throw new ibr30b6(201, "Unknown configuration setting: " + configuration);
      return result ?? "";
    }
    public int aw(string value) { return value == null ? 0 : value.Length; }
    public int av(string value) { int n; return int.TryParse(value, out n) ? n : 0; }
    public int i(string first, string second) { return string.CompareOrdinal(first, second); }
    public int k(string first, string second) { return string.Compare(first, second, System.StringComparison.OrdinalIgnoreCase); }
    protected internal virtual string c5(ibr30gh setting) { return null; }
    public virtual void c4(string text) { }
    public virtual void c6(int code, string text) { }
    public virtual void c7(int code, string text) { }
    public virtual void c8(int code) { }
    public virtual void c9(int code, string text) { }
    public virtual void da(int code) { }
    public virtual void db(int connection, long position, byte[] data) { }
    public virtual void dc(int connection, long position, int percent, byte[] data) { }
    public virtual void dd(string text) { }
    public virtual void de(byte[] certificate, string subject, string issuer, string status, bool[] accept) { }
    public virtual void h(string text, int code, string detail, string extra) { }
    public virtual void i(string text, bool[] flags) { }
    public virtual void j(string name, string value) { }
    public virtual void k(string first, string second, string third, string fourth, string fifth, bool flag) { }
  }
  internal class ibr30dq : ibr30hn {
    private ibr30d2 firewall = new ibr30d2();
    private ibr30f acceptServerCert, cert, serverCert;
    public ibr30dq(object config) : base(config) { }
    public ibr30d2 ci() { return firewall; }
    public void a(ibr30d2 value) { firewall = value; }
    public ibr30f ce() { return acceptServerCert; }
    public void a(ibr30f value) { acceptServerCert = value; }
    public ibr30f ac() { return cert; }
    public void ad(ibr30f value) { cert = value; }
    public ibr30f cm() { return serverCert; }
  }
  // The transfer streams an HTTP request may read its body from (i) or write its response to (e).
  internal interface ibr30ch { System.IO.Stream e { get; } System.IO.Stream i { get; } }

  // One configuration setting: its name, whether it is read or set, and the value set.
  internal class ibr30gh {
    private readonly string name, value;
    private readonly int index = -1;
    public ibr30gh(string configuration) {
      int eq = configuration.IndexOf('=');
      name = (eq < 0 ? configuration : configuration.Substring(0, eq)).Trim();
      value = eq < 0 ? null : configuration.Substring(eq + 1).Trim();
      int open = name.IndexOf('[');
      if (open > 0 && name.EndsWith("]") && int.TryParse(name.Substring(open + 1, name.Length - open - 2), out index)) name = name.Substring(0, open);
      else index = -1;
    }
    // The index a setting such as "ColumnHidden[2]" names, or -1.
    public int d() { return index; }
    public bool a(string setting) { return string.Equals(name, setting, System.StringComparison.OrdinalIgnoreCase); }
    public bool b() { return value == null; }
    public string f() { return value; }
    public bool h() { return value == "1" || string.Equals(value, "true", System.StringComparison.OrdinalIgnoreCase); }
    public int g() { int n; return int.TryParse(value, out n) ? n : 0; }
  }

  // The core's exception: a code and a message, and the exception it wraps.
  internal class ibr30b6 : System.Exception {
    private readonly int code;
    public ibr30b6(int code, string message) : base(message) { this.code = code; }
    public ibr30b6(System.Exception inner) : this(inner, inner is ibr30b6 ? ((ibr30b6)inner).a() : -1, inner.Message) { }
    public ibr30b6(System.Exception inner, int code, string message) : base(message, inner) { this.code = code; }
    public int a() { return code; }
    public string b() { return Message; }
  }
}
