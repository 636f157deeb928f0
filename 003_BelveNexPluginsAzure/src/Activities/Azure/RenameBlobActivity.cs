/*
 * Registers the rename_blob step and describes it from a source and a destination, each a blob
 * plus a container, followed by the session text.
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
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeRenameBlob",
    TitleResource = "ActivityTitleAzureStorgeRenameBlob", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeRenameBlob")
    ]
    [Activity(Id = "rename_blob", BelongsTo = typeof(AzureStorageAction))]
    public class RenameBlobActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // The four slots go in this order: {0} source blob, {1} source container, {2}
            // destination blob, {3} destination container. For example, a.txt in docs renamed to
            // b.txt in archive fills them in that sequence.
            sb.Append(string.Format(R.ActivitySDAzureStorageRenameBlob,
                p.GetString(Parameters.ParamSourceBlob),
                p.GetString(Parameters.ParamSourceContainer),
                p.GetString(Parameters.ParamDestinationBlob),
                p.GetString(Parameters.ParamDestinationContainer)));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
