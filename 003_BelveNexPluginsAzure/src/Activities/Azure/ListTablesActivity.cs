/*
 * Registers the list_tables activity under the storage action; its step description names the
 * dataset that receives the table list.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityAttribute(Id = "list_tables", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeListTables",
    TitleResource = "ActivityTitleAzureStorgeListTables", CategoryResource = "CategoryTable", KeywordsResource = "ActivityKeywordsAzureStorgeListTables")]
    public class ListTablesActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // RESULTDATASET is the only format argument, and the session text from
            // Utilities.GetSessionString follows it for the owning action.
            sb.Append(string.Format(R.ActivitySDAzureStorageListTables, p.GetString("RESULTDATASET")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
