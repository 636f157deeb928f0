/*
 * Registers the delete_blob activity under the storage action and describes a step by the blob and
 * the container that holds it.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityAttribute(Id = "delete_blob", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeDeleteBlob",
    TitleResource = "ActivityTitleAzureStorgeDeleteBlob", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeDeleteBlob")]
    public class DeleteBlobActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // BLOB fills the first placeholder and CONTAINER the second; swapping the arguments
            // would swap the names in the shown text.
            sb.Append(string.Format(R.ActivitySDAzureStorageDeleteBlob, p.GetString("BLOB"), p.GetString("CONTAINER")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
