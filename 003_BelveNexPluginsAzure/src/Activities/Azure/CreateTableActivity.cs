/*
 * Registers the create_table activity under the storage action; its step description names the
 * table given in the TABLE parameter.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityAttribute(Id = "create_table", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeCreateTable",
    TitleResource = "ActivityTitleAzureStorgeCreateTable", CategoryResource = "CategoryTable", KeywordsResource = "ActivityKeywordsAzureStorgeCreateTable")]
    public class CreateTableActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // TABLE is the only format argument, and the text returned by
            // Utilities.GetSessionString for these parameters and the owning action follows it.
            sb.Append(string.Format(R.ActivitySDAzureStorageCreateTable, p.GetString("TABLE")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
