/*
 * Registers the get_all_message step in the queue category and describes it from the queue name,
 * the result dataset and the session text.
 */
using System;
using System.Linq;
using System.Text;
using BelveNex.Common;
using BelveNex.Common.Activities;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using BelveNex.PluginHelper;
using R=BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [Activity(Id = "get_all_message", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeGetAllMessages",
    TitleResource = "ActivityTitleAzureStorgeGetAllMessages", CategoryResource = "CategoryQueue", KeywordsResource = "ActivityKeywordsAzureStorgeGetAllMessages")
    ]
    public class GetAllMessagesActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // QUEUE fills {0} and RESULTDATASET fills {1}; the entity and queue listing steps read
            // the same dataset key.
            sb.Append(string.Format(R.ActivitySDAzureStorageGetAllMessages, p.GetString(Parameters.ParamQueueName), p.GetString(Parameters.ParamDataset)));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
