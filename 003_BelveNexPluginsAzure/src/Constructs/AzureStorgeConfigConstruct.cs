using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Constructs;

namespace Belvenex.Plugins.AzureStorage.Constructs
{
  /// <summary>
  /// The account a client connects to: its name and key, the protocol of its standard endpoints or
  /// its own blob, queue and table endpoints, the timeout in seconds and the proxy.
  /// </summary>
  public class AzureStorgeConfigConstruct
  {
    public string AccountName { get; set; }

    public string AccessKeyID { get; set; }

    public HttpProtocol Protocol { get; set; }

    public string BlobEndpoint { get; set; }

    public string QueueEndpoint { get; set; }

    public string TableEndpoint { get; set; }

    public int Timeout { get; set; }

    public ProxyConstruct Proxy { get; set; } = new ProxyConstruct();
  }
}
