using System.Text;
using BelveNex.Plugins.Crm.Actions;

namespace BelveNex.Plugins.Crm.Activities.DynamicsCrm
{
    [Activity(Id = "list_entity", BelongsTo = typeof(DynamicsCrmAction))]
    [ActivityMetadata(ResourceClass = typeof(Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmListEntity", TitleResource = "ActivityTitleDynamicsCrmListEntity", CategoryResource = "CategoryEntity", KeywordsResource = "ActivityKeywordsDynamicsCrmListEntity")]
    public class ListEntityActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format(Resources.Plugins.Crm.R.ActivitySDDynamicsCrmListEntity,
                    p.GetString(Parameters.ParamEntity), p.GetString(Parameters.ParamDataset)));

            sb.Append(Core.Utilities.GetSessionString(p, this.Action));

            return sb.ToString();
        }
    }
}
