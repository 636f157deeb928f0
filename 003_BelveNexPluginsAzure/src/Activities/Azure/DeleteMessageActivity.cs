/*
 * Registers the delete_message activity under the storage action and describes a step by message
 * ID and queue.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityAttribute(Id = "delete_message", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeDeleteMessage",
    TitleResource = "ActivityTitleAzureStorgeDeleteMessage", CategoryResource = "CategoryQueue", KeywordsResource = "ActivityKeywordsAzureStorgeDeleteMessage")]
    public class DeleteMessageActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // ID fills the first placeholder and QUEUE the second, so the resource string must
            // place them in that order; the session text follows.
            sb.Append(string.Format(R.ActivitySDAzureStorageDeleteMessage, p.GetString("ID"), p.GetString("QUEUE")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
