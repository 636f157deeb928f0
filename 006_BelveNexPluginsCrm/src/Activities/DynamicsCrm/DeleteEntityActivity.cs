using System.Text;
using BelveNex.Plugins.Crm.Actions;

namespace BelveNex.Plugins.Crm.Activities.DynamicsCrm
{
    [Activity(Id = "delete_entity", BelongsTo = typeof(DynamicsCrmAction))]
    [ActivityMetadata(ResourceClass = typeof(Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmDeleteEntity", TitleResource = "ActivityTitleDynamicsCrmDeleteEntity", CategoryResource = "CategoryEntity", KeywordsResource = "ActivityKeywordsDynamicsCrmDeleteEntity")]
    public class DeleteEntityActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format(Resources.Plugins.Crm.R.ActivitySDDynamicsCrmDeleteEntity,
                    p.GetString(Parameters.ParamEntity), p.GetString(Parameters.ParamEntityId)));

            sb.Append(Core.Utilities.GetSessionString(p, this.Action));

            return sb.ToString();
        }
    }
}
