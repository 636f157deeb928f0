/*
 * Registers the snapshot_blob step and describes it by blob and container name, followed by the
 * session text.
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
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeSnapshotBlob",
    TitleResource = "ActivityTitleAzureStorgeSnapshotBlob", CategoryResource = "CategoryBlob", KeywordsResource = "ActivityKeywordsAzureStorgeSnapshotBlob")
    ]
    [Activity(Id = "snapshot_blob", BelongsTo = typeof(AzureStorageAction))]
    public class SnapshotBlobActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // Blob comes before container here, {0} blob and {1} container, the same order the
            // blob download step uses for those two values; for blob a.txt in docs the slots read
            // a.txt, then docs.
            sb.Append(string.Format(R.ActivitySDAzureStorageSnapshotBlob, p.GetString(Parameters.ParamBlobName), p.GetString(Parameters.ParamContainerName)));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
