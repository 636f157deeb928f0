/*
 * A memberless subclass that places the shared access policy construct here, marked
 * SerializableClass.
 */
#region References
using Microsoft.WindowsAzure.StorageClient;
#endregion
namespace BelveNex.Plugins.Azure.Data
{
  #region Public Classes

  [SerializableClass]
  public class SharedAccessPolicy: Belvenex.Plugins.AzureStorage.Constructs.SharedAccessPolicyConstruct
  {
  }
  #endregion
}
