using System.Text;
using BelveNex.Plugins.Crm.Actions;

namespace BelveNex.Plugins.Crm.Activities.DynamicsCrm
{
    [Activity(Id = "update_entity", BelongsTo = typeof(DynamicsCrmAction))]
    [ActivityMetadata(ResourceClass = typeof(Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmUpdateEntity", TitleResource = "ActivityTitleDynamicsCrmUpdateEntity", CategoryResource = "CategoryEntity", KeywordsResource = "ActivityKeywordsDynamicsCrmUpdateEntity")]
    public class UpdateEntityActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format(Resources.Plugins.Crm.R.ActivitySDDynamicsCrmUpdateEntity,
                    p.GetString(Parameters.ParamEntity), p.GetString(Parameters.ParamEntityId)));

            sb.Append(Core.Utilities.GetSessionString(p, this.Action));

            return sb.ToString();
        }
    }
}
