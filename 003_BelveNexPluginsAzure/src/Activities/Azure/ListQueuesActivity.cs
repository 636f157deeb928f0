/*
 * Registers the list_queue step and describes it by the result dataset alone, since no queue name
 * is read, plus the session text.
 */
using System;
using System.Linq;
using System.Text;
using BelveNex.Common;
using BelveNex.Common.Activities;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R=BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeListQueues",
    TitleResource = "ActivityTitleAzureStorgeListQueues", CategoryResource = "CategoryQueue", KeywordsResource = "ActivityKeywordsAzureStorgeListQueues")
    ]
    [Activity(Id="list_queue", BelongsTo=typeof(AzureStorageAction))]
    public class ListQueuesActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // RESULTDATASET is the only parameter placed in the format, as {0}, and the session
            // text from Utilities.GetSessionString follows it.
            sb.Append(string.Format(R.ActivitySDAzureStorageListQueues, p.GetString(Parameters.ParamDataset)));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
