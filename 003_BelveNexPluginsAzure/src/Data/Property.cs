namespace BelveNex.Plugins.Azure.Data
{
  #region Public Classes

  /// <summary>
  /// One property of an entity, stored as a row of the step: its name, the name of its type
  /// (a BuildInTypes name without the underscore, such as "int") and its value as text.
  /// </summary>
  [SerializableClass]
  public class Property
  {
    public string Name { get; set; }

    public string Type { get; set; }

    public string Value { get; set; }
  }
  #endregion
}
