/*
 * Registers the set_queue_metadata activity under the storage action; its step description names
 * the queue from the QUEUE parameter.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityAttribute(Id = "set_queue_metadata", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeSetQueueMetaData",
    TitleResource = "ActivityTitleAzureStorgeSetQueueMetaData", CategoryResource = "CategoryQueue", KeywordsResource = "ActivityKeywordsAzureStorgeSetQueueMetaData")]
    public class SetQueueMetaDataActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // QUEUE is the only format argument, and the text returned by
            // Utilities.GetSessionString for the owning action is appended after it.
            sb.Append(string.Format(R.ActivitySDAzureStorageSetQueueMetadata, p.GetString("QUEUE")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
