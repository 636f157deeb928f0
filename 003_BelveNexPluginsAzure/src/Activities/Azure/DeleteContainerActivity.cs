/*
 * Registers the delete_container activity under the storage action; its step description names the
 * container from the CONTAINER parameter.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeBlobDeleteContainer",
    TitleResource = "ActivityTitleAzureStorgeBlobDeleteContainer", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeBlobDeleteContainer")]
    [ActivityAttribute(Id = "delete_container", BelongsTo = typeof(AzureStorageAction))]
    public class DeleteContainerActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // CONTAINER is the only format argument, and the session text from
            // Utilities.GetSessionString is appended after it for the owning action.
            sb.Append(string.Format(R.ActivitySDAzureStorageDeleteContainer, p.GetString("CONTAINER")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
