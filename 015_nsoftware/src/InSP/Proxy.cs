namespace nsoftware.InSP {
  /// <summary>The proxy a component connects through.</summary>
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
}
