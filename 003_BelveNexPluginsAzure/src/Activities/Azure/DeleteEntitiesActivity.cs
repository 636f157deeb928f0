/*
 * Registers the delete_entities step in the table category and describes it by table name,
 * followed by the session text from Utilities.GetSessionString.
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
    [Activity(Id = "delete_entities", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeDeleteEntities",
    TitleResource = "ActivityTitleAzureStorgeDeleteEntities", CategoryResource = "CategoryTable", KeywordsResource = "ActivityKeywordsAzureStorgeDeleteEntities")
    ]
    public class DeleteEntitiesActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            
            StringBuilder sb = new StringBuilder();
            // Only the table name reaches the format resource, as {0}; no partition or row key is
            // read here, so the description names the table alone.
            sb.Append(string.Format(R.ActivitySDAzureStorageDeleteEntities, p.GetString(Parameters.ParamTableName)));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
