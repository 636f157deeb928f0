using System;

namespace Belvenex.Plugins.AzureStorage.Constructs
{
  /// <summary>
  /// A container's named shared access policy: the time from which and until which it grants access.
  /// </summary>
  public class SharedAccessPolicyConstruct
  {
    public string Name { get; set; }

    public DateTime? StartTime { get; set; }

    public DateTime? ExpiryTime { get; set; }
  }
}
