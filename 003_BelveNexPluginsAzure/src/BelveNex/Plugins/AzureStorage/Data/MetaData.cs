using BelveNex.Plugins;

namespace Belvenex.Plugins.AzureStorage.Data
{
  /// <summary>
  /// One metadata pair of a queue, container or blob, stored as a row of the step.
  /// </summary>
  [SerializableClass]
  public class MetaData
  {
    public string Name { get; set; }

    public string Value { get; set; }
  }
}
