/*
 * Registers the update_entity step and describes the entity by its partition key and row key in a
 * table, then appends the session text.
 */
using System;
using System.Linq;
using System.Text;
using BelveNex.Common;
using BelveNex.Common.Activities;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R= BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [Activity(Id = "update_entity", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeUpdateEntity",
    TitleResource = "ActivityTitleAzureStorgeUpdateEntity", CategoryResource = "CategoryTable", KeywordsResource = "ActivityKeywordsAzureStorgeUpdateEntity")
    ]
    public class UpdateEntityActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // The keys and their order match the insert step: {0} partition key, {1} row key, {2}
            // table. NEWPARTITIONKEY and NEWROWKEY are not read here.
            sb.Append(string.Format(R.ActivitySDAzureStorageUpdateEntity, p.GetString(Parameters.ParamPartitionKey), p.GetString(Parameters.ParamRowKey), p.GetString(Parameters.ParamTableName)));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
