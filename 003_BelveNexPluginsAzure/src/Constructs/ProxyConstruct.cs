using BelveNex.Plugins.Azure.Actions;

namespace BelveNex.Plugins.Azure.Constructs
{
  /// <summary>
  /// Proxy settings (type, server, port and credentials), which an AzureStorgeConfigConstruct
  /// carries in its Proxy property.
  /// </summary>
  public class ProxyConstruct
  {
    public ProxyType Type { get; set; }

    public string Server { get; set; }

    public int Port { get; set; }

    public string Username { get; set; }

    public string Password { get; set; }
  }
}
