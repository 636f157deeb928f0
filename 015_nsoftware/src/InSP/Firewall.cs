namespace nsoftware.InSP {
  /// <summary>The firewall a component connects through.</summary>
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
