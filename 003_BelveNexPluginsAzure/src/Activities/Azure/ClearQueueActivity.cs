/*
 * Registers the clear_queue step under AzureStorageAction with its resource names, and builds the
 * one-line text shown for that step from the queue name and the session.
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
    [Activity(Id="clear_queue", BelongsTo=typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeClearQueue",
    TitleResource = "ActivityTitleAzureStorgeClearQueue", CategoryResource = "CategoryQueue", KeywordsResource = "ActivityKeywordsAzureStorgeClearQueue")
    ]
    public class ClearQueueActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // The queue name fills placeholder {0} of the format resource, and the text returned
            // by Utilities.GetSessionString follows it.
            sb.Append(string.Format(R.ActivitySDAzureStorgeClearQueue, p.GetString(Parameters.ParamQueueName)));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
