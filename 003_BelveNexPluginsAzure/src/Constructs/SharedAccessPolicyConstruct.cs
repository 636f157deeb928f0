namespace Belvenex.Plugins.AzureStorage.Constructs
{
  /// <summary>
  /// A container's named shared access policy: the times, as the step writes them, from which and
  /// until which it grants access.
  /// </summary>
  public class SharedAccessPolicyConstruct
  {
    public string Name { get; set; }

    public string StartTime { get; set; }

    public string ExpiryTime { get; set; }
  }
}
