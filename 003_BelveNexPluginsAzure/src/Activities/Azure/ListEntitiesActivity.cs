/*
 * Registers the list_entities step and describes it from the table name and the result dataset,
 * with the session text appended.
 */
using System;
using System.Linq;
using System.Text;
using BelveNex.Common;
using BelveNex.Common.Activities;
using BelveNex.Common.Collections;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using BelveNex.PluginHelper;
using R=BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeListEntities",
    TitleResource = "ActivityTitleAzureStorgeListEntities", CategoryResource = "CategoryTable", KeywordsResource = "ActivityKeywordsAzureStorgeListEntities")
    ]
    [Activity(Id = "list_entities", BelongsTo = typeof(AzureStorageAction))]
    public class ListEntitiesActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // TABLE fills {0} and RESULTDATASET fills {1}; no QUERY or other filter key is read,
            // so the description stays the same whatever the query.
            sb.Append(string.Format(R.ActivitySDAzureStorageListEntities, p.GetString(Parameters.ParamTableName), p.GetString(Parameters.ParamDataset)));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
