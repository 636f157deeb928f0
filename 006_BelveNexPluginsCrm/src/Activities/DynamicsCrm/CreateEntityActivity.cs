using System.Text;
using BelveNex.Plugins.Crm.Actions;

namespace BelveNex.Plugins.Crm.Activities.DynamicsCrm
{
    [Activity(Id = "create_entity", BelongsTo = typeof(DynamicsCrmAction))]
    [ActivityMetadata(ResourceClass = typeof(Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmCreateEntity", TitleResource = "ActivityTitleDynamicsCrmCreateEntity", CategoryResource = "CategoryEntity", KeywordsResource = "ActivityKeywordsDynamicsCrmCreateEntity")]
    public class CreateEntityActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format(Resources.Plugins.Crm.R.ActivitySDDynamicsCrmCreateEntity,
                    p.GetString(Parameters.ParamEntity), p.GetString(Parameters.ParamResultVariable)));

            sb.Append(Core.Utilities.GetSessionString(p, this.Action));

            return sb.ToString();
        }
    }
}
