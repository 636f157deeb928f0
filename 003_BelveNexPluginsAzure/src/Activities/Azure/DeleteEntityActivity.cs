/*
 * Registers the delete_entity activity under the storage action and describes a step by the
 * entity's partition key, row key and table.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityAttribute(Id = "delete_entity", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeDeleteEntity",
    TitleResource = "ActivityTitleAzureStorgeDeleteEntity", CategoryResource = "CategoryTable", KeywordsResource = "ActivityKeywordsAzureStorgeDeleteEntity")]
    public class DeleteEntityActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // PARTITIONKEY, ROWKEY and TABLE fill the placeholders in that order, so the resource
            // string's positions must match; the session text follows.
            sb.Append(string.Format(R.ActivitySDAzureStorageDeleteEntity, p.GetString("PARTITIONKEY"), p.GetString("ROWKEY"), p.GetString("TABLE")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
