/*
 * Registers the put_message activity and describes a step either by message text or by file, with
 * the queue and the session text in both cases.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgePutMessage",
    TitleResource = "ActivityTitleAzureStorgePutMessage", CategoryResource = "CategoryQueue", KeywordsResource = "ActivityKeywordsAzureStorgePutMessage")]
    [ActivityAttribute(Id = "put_message", BelongsTo = typeof(AzureStorageAction))]
    public class PutMessageActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            string queue = p.GetString("QUEUE");
            string file = p.GetString("FILE");
            string text = p.GetString("TEXT");
            StringBuilder sb = new StringBuilder();
            // Text wins whenever it is non-empty, so TEXT hello with FILE also set gives the text
            // form. A null or empty TEXT falls back to the file form even when FILE is missing
            // too. In both forms the message source is the first argument and the queue the
            // second.
            if (!string.IsNullOrEmpty(text))
                sb.Append(string.Format(R.ActivitySDAzureStoragePutMessage_Text, text, queue));
            else
                sb.Append(string.Format(R.ActivitySDAzureStoragePutMessage_File, file, queue));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
