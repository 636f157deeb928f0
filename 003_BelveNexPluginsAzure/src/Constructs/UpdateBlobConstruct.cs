using System.Collections.Specialized;

namespace BelveNex.Plugins.Azure.Constructs
{
  /// <summary>
  /// What a set_blob_properties step changes: the metadata, and the headers when SetProperty is set.
  /// </summary>
  public class UpdateBlobConstruct
  {
    public bool ClearMetadata { get; set; }

    public NameValueCollection MetaData { get; set; }

    public string CacheControl { get; set; }

    public string ContentLanguage { get; set; }

    public string ContentEncoding { get; set; }

    public string ContentType { get; set; }

    public string ContentMD5 { get; set; }

    public bool SetProperty { get; set; }
  }
}
