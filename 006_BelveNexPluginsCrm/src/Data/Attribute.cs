namespace BelveNex.Plugins.Crm.Data
{
    /// <summary>
    /// One attribute of a record as a create or update step stores it: its logical name, the name
    /// of its type (one of Utilities.GetAttributeTypes) and its value as text.
    /// </summary>
    [SerializableClass]
    public class Attribute
    {
        public string LogicalName { get; set; }

        public string Type { get; set; }

        public string Value { get; set; }
    }
}
