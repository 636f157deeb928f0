/*
 * Registers the download_entities step and describes it from the table name, the target file and
 * the session text.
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
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeDownloadEntities",
    TitleResource = "ActivityTitleAzureStorgeDownloadEntities", CategoryResource = "CategoryTable", KeywordsResource = "ActivityKeywordsAzureStorgeDownloadEntities")
    ]
    [Activity(Id = "download_entities", BelongsTo = typeof(AzureStorageAction))]
    public class DownloadEntitiesActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            string table = p.GetString(Parameters.ParamTableName);
            string file = p.GetString(Parameters.ParamFile);
            // The arguments go table then file, so {0} is the table and {1} the file. The upload
            // step passes them the other way round, so each resource's placeholders must match its
            // own call.
            sb.Append(string.Format(R.ActivitySDAzureStorageDownloadEntities, table, file));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
