/*
 * Registers the get_message activity under the storage action and describes a step by queue and
 * result dataset.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityAttribute(Id = "get_message", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeGetMessage",
    TitleResource = "ActivityTitleAzureStorgeGetMessage", CategoryResource = "CategoryQueue", KeywordsResource = "ActivityKeywordsAzureStorgeGetMessage")]
    public class GetMessageActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // QUEUE fills the first placeholder and RESULTDATASET the second, so their order must
            // match the resource string; the session text follows.
            sb.Append(string.Format(R.ActivitySDAzureStorageGetMessage, p.GetString("QUEUE"), p.GetString("RESULTDATASET")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
