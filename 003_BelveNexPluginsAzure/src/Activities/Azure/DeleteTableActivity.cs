/*
 * Registers the delete_table activity under the storage action; its step description names the
 * table from the TABLE parameter.
 */
using System.Text;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R = BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityAttribute(Id = "delete_table", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureStorgeDeleteTable",
    TitleResource = "ActivityTitleAzureStorgeDeleteTable", CategoryResource = "CategoryTable", KeywordsResource = "ActivityKeywordsAzureStorgeDeleteTable")]
    public class DeleteTableActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();
            // TABLE is the only format argument, and the text from Utilities.GetSessionString for
            // the owning action is appended after it.
            sb.Append(string.Format(R.ActivitySDAzureStorageDeleteTable, p.GetString("TABLE")));
            sb.Append(Utilities.GetSessionString(p, Action));
            return sb.ToString();
        }
    }
}
