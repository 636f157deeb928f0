// Stand-in for the vendor core's settings objects (certificate, proxy and firewall) and the public wrappers 015 hands them out through: they hold what is set.
namespace nsoftware.core {
  internal class ibr30f {
    internal int StoreType; internal string Store = "MY", StorePassword = "", Subject = ""; internal byte[] Encoded;
  }
  internal class ibr30c9 {
    internal int AuthScheme, SSL; internal bool AutoDetect; internal string Server = "", User = "", Password = ""; internal int Port = 80;
  }
  internal class ibr30d2 {
    internal int FirewallType; internal bool AutoDetect; internal string Host = "", User = "", Password = ""; internal int Port;
  }
  internal class ibr30b5 : System.Windows.Forms.Form {
    private ibr30f cert;
    protected ibr30f c() { return cert; }
    protected void d(ibr30f value) { cert = value; }
  }
  internal class ibr30bk : System.Windows.Forms.Form {
    private readonly System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox { Multiline = true, Dock = System.Windows.Forms.DockStyle.Fill };
    public ibr30bk(string text) { box.Text = text; Controls.Add(box); }
    public string b() { return box.Text; }
  }
}

namespace nsoftware.InSP {
  public class Certificate {
    private readonly nsoftware.core.ibr30f obj;
    internal Certificate(nsoftware.core.ibr30f obj) { this.obj = obj; }
    public Certificate() : this(new nsoftware.core.ibr30f()) { }
    public Certificate(CertStoreTypes storeType, string store, string storePassword, string subject) : this() {
      obj.StoreType = (int)storeType; obj.Store = store; obj.StorePassword = storePassword; obj.Subject = subject;
    }
    public Certificate(byte[] encoded) : this() { obj.Encoded = encoded; }
    public CertStoreTypes StoreType { get { return (CertStoreTypes)obj.StoreType; } set { obj.StoreType = (int)value; } }
    public string Store { get { return obj.Store; } set { obj.Store = value; } }
    public string StorePassword { get { return obj.StorePassword; } set { obj.StorePassword = value; } }
    public string Subject { get { return obj.Subject; } set { obj.Subject = value; } }
    public byte[] Encoded { get { return obj.Encoded; } set { obj.Encoded = value; } }
    internal nsoftware.core.ibr30f Unwrap() { return obj; }
  }

  public class Proxy {
    private readonly nsoftware.core.ibr30c9 obj;
    internal Proxy(nsoftware.core.ibr30c9 obj) { this.obj = obj; }
    public Proxy() : this(new nsoftware.core.ibr30c9()) { }
    public Proxy(string server, int port) : this() { obj.Server = server; obj.Port = port; }
    public ProxyAuthSchemes AuthScheme { get { return (ProxyAuthSchemes)obj.AuthScheme; } set { obj.AuthScheme = (int)value; } }
    public bool AutoDetect { get { return obj.AutoDetect; } set { obj.AutoDetect = value; } }
    public string Server { get { return obj.Server; } set { obj.Server = value; } }
    public int Port { get { return obj.Port; } set { obj.Port = value; } }
    public ProxySSLTypes SSL { get { return (ProxySSLTypes)obj.SSL; } set { obj.SSL = (int)value; } }
    public string User { get { return obj.User; } set { obj.User = value; } }
    public string Password { get { return obj.Password; } set { obj.Password = value; } }
    internal nsoftware.core.ibr30c9 Unwrap() { return obj; }
  }

  public class Firewall {
    private readonly nsoftware.core.ibr30d2 obj;
    internal Firewall(nsoftware.core.ibr30d2 obj) { this.obj = obj; }
    public Firewall() : this(new nsoftware.core.ibr30d2()) { }
    public Firewall(FirewallTypes firewallType, string host, int port) : this() { obj.FirewallType = (int)firewallType; obj.Host = host; obj.Port = port; }
    public FirewallTypes FirewallType { get { return (FirewallTypes)obj.FirewallType; } set { obj.FirewallType = (int)value; } }
    public bool AutoDetect { get { return obj.AutoDetect; } set { obj.AutoDetect = value; } }
    public string Host { get { return obj.Host; } set { obj.Host = value; } }
    public int Port { get { return obj.Port; } set { obj.Port = value; } }
    public string User { get { return obj.User; } set { obj.User = value; } }
    public string Password { get { return obj.Password; } set { obj.Password = value; } }
    internal nsoftware.core.ibr30d2 Unwrap() { return obj; }
  }
}

namespace nsoftware.core {
  // The About box behind each component's About property: the stand-in shows none and keeps the value.
  public abstract class ibr30de : System.Drawing.Design.UITypeEditor {
    protected object a(int product, System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) { return value; }
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) { return System.Drawing.Design.UITypeEditorEditStyle.Modal; }
  }
}
