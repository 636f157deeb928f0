/*
 * Checks proposed storage names against length and character rules, lists enum member names as
 * strings for selection lists, and builds a one-line description of the storage account or session
 * an action uses. All members are static and independent of one another. The name checks expect a
 * non-null argument, since each calls Length or Equals on it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BelveNex.Plugins.Azure.Client
{
    public class Utilities
    {
      

      public static bool ValidContainerName(string containerName)
      {
        // $root would fail the pattern below because of its dollar sign, so it is accepted before
        // any other test.
        if (containerName.Equals("$root")) { return true; }
        if (containerName.Length < 3 || containerName.Length > 63) { return false; }
        // The first character must be a lowercase letter or digit, and a hyphen is allowed only
        // when a letter or digit follows it: "my-logs" passes, while "my--logs", "-logs" and
        // "Logs" fail.
        if (!System.Text.RegularExpressions.Regex.IsMatch(containerName, "^[a-z0-9](([a-z0-9])|(\\-[a-z0-9]))+$")) { return false; }
        return true;
      }

      public static bool ValidBlobName(string blobName)
      {
        if (blobName.Length < 1 || blobName.Length > 1024) { return false; }
        return true;
      }

      public static bool ValidQueueName(string queueName)
      {
        if (queueName.Length < 3 || queueName.Length > 63) { return false; }
        if (!System.Text.RegularExpressions.Regex.IsMatch(queueName, "^[a-z0-9](([a-z0-9])|(\\-[a-z0-9]))+$")) { return false; }
        return true;
      }

      public static bool ValidTableName(string tableName)
      {
        if (tableName.Length < 3 || tableName.Length > 63) { return false; }
        // Needs a letter first, then at least two more letters or digits in either case, with no
        // hyphens: "Orders2" passes and "2orders" fails.
        if (!System.Text.RegularExpressions.Regex.IsMatch(tableName, "^[a-zA-Z][a-zA-Z0-9]([a-zA-Z0-9])+$")) { return false; }
        return true;
      }

      public static IEnumerable<string> GetBuildInTypes()
      {
        foreach (string item in Enum.GetNames(typeof(BelveNex.Plugins.Azure.Actions.BuildInTypes)))
        {
          string temp = item;
          // Underscores are stripped from each enum name, so a member named Foo_Bar is offered as
          // FooBar.
          temp = temp.Replace("_", string.Empty);
          yield return temp;
        }
      }

      public static IEnumerable<string> GetContainerListingDetails()
      {
        foreach (string item in Enum.GetNames(typeof(Microsoft.WindowsAzure.StorageClient.ContainerListingDetails)))
        {
          yield return item;
        }
      }

      public static IEnumerable<string> GetQueueListingDetails()
      {
        foreach (string item in Enum.GetNames(typeof(Microsoft.WindowsAzure.StorageClient.QueueListingDetails)))
        {
          yield return item;
        }
      }

      public static IEnumerable<string> GetBlobListingDetails()
      {
        foreach (string item in Enum.GetNames(typeof(Microsoft.WindowsAzure.StorageClient.BlobListingDetails)))
        {
          yield return item;
        }
      }

      public static IEnumerable<string> GetDeleteSnapshotsOption()
      {
        foreach (string item in Enum.GetNames(typeof(Microsoft.WindowsAzure.StorageClient.DeleteSnapshotsOption)))
        {
          yield return item;
        }
      }

      public static string GetSessionString(AmlParam p, ActionInfo action)
      {
        StringBuilder sb = new StringBuilder();
        // When PROVIDER is absent this falls back to Custom, so the account-name wording is used.
        Actions.Provider kind = p.GetEnum<BelveNex.Plugins.Azure.Actions.Provider>("PROVIDER", Actions.Provider.Custom, false);
        if (kind == Actions.Provider.Custom)
        {
          string accountName = p.GetString("ACCOUNTNAME");
          sb.Append(string.Format(Resources.Plugins.Azure.R.ActivitySDAzureStorageAccount, accountName));
        }
        else
        {
          // Any other provider is described by the session name the action resolves from the
          // parameters instead of by an account.
          string sessionName = action.GetSessionName(p);
          sb.Append(string.Format(Resources.Plugins.Azure.R.ActivitySDAzureStorageSession, sessionName));
        }
        return sb.ToString();
      }
    }
}
