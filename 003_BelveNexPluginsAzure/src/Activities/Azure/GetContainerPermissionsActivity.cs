/*
 * Registers the get_container_permissions activity under the storage action and describes a step
 * by container and the variable that receives the result.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeBlobGetContainerPermissions",
    TitleResource = "ActivityTitleAzureStorgeBlobGetContainerPermissions", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeBlobGetContainerPermissions")]
    [ActivityAttribute(Id = "get_container_permissions", BelongsTo = typeof(AzureStorageAction))]
    public class GetContainerPermissionsActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // CONTAINER fills the first placeholder and RESULTVARIABLE the second; that order must
            // match the resource string, and the session text is appended afterwards.
            sb.Append(string.Format(R.ActivitySDAzureStorageGetContainerPermissions, p.GetString("CONTAINER"), p.GetString("RESULTVARIABLE")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
