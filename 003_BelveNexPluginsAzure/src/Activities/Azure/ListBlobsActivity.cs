/*
 * Registers the list_blobs activity under the storage action and describes a step by container and
 * result dataset.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeListBlobs",
    TitleResource = "ActivityTitleAzureStorgeListBlobs", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeListBlobs")]
    [ActivityAttribute(Id = "list_blobs", BelongsTo = typeof(AzureStorageAction))]
    public class ListBlobsActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // CONTAINER fills the first placeholder and RESULTDATASET the second, so their order
            // must match the resource string; the session text follows.
            sb.Append(string.Format(R.ActivitySDAzureStorageListBlobs, p.GetString("CONTAINER"), p.GetString("RESULTDATASET")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
