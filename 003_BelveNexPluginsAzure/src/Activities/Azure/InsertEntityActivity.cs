/*
 * Registers the insert_entity step and describes the entity by its partition key and row key in a
 * named table, then appends the session text.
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
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeInsertEntity",
    TitleResource = "ActivityTitleAzureStorgeInsertEntity", CategoryResource = "CategoryTable", KeywordsResource = "ActivityKeywordsAzureStorgeInsertEntity")
    ]
    [Activity(Id = "insert_entity", BelongsTo = typeof(AzureStorageAction))]
    public class InsertEntityActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // The slots are {0} partition key, {1} row key and {2} table; the update step reads
            // the same three keys in the same order.
            sb.Append(string.Format(R.ActivitySDAzureStorageInsertEntity, p.GetString(Parameters.ParamPartitionKey), p.GetString(Parameters.ParamRowKey), p.GetString(Parameters.ParamTableName)));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
