/*
 * Registers the blob_listcontainers activity, which AzureStorageAction names as its default, and
 * describes a step by its result dataset.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeBlobListContainers",
    TitleResource = "ActivityTitleAzureStorgeBlobListContainers", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeBlobListContainers")]
    [ActivityAttribute(Id = "blob_listcontainers", BelongsTo = typeof(AzureStorageAction))]
    public class ListContainersActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // RESULTDATASET is the only format argument; the session text from
            // Utilities.GetSessionString is appended after it for the owning action.
            sb.Append(string.Format(R.ActivitySDAzureStorageListContainers, p.GetString("RESULTDATASET")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
