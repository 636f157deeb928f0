/*
 * Registers the delete_queue activity under the storage action; its step description names the
 * queue from the QUEUE parameter.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeDeleteQueue",
    TitleResource = "ActivityTitleAzureStorgeDeleteQueue", CategoryResource = "CategoryQueue", KeywordsResource = "ActivityKeywordsAzureStorgeDeleteQueue")]
    [ActivityAttribute(Id = "delete_queue", BelongsTo = typeof(AzureStorageAction))]
    public class DeleteQueueActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // QUEUE is the only format argument, and the text from Utilities.GetSessionString for
            // the owning action is appended after it.
            sb.Append(string.Format(R.ActivitySDAzureStorageDeleteQueue, p.GetString("QUEUE")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
