/*
 * Registers the set_blobproperties activity under the storage action and describes a step by the
 * blob and its container.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeSetBlobProperties",
    TitleResource = "ActivityTitleAzureStorgeSetBlobProperties", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeSetBlobProperties")]
    [ActivityAttribute(Id = "set_blobproperties", BelongsTo = typeof(AzureStorageAction))]
    public class SetBlobPropertiesActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // BLOB fills the first placeholder and CONTAINER the second, so the resource string
            // must keep that order; the session text follows.
            sb.Append(string.Format(R.ActivitySDAzureStorageSetBlobProperties, p.GetString("BLOB"), p.GetString("CONTAINER")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
