using System.Text;
using BelveNex.Plugins.Crm.Actions;

namespace BelveNex.Plugins.Crm.Activities.DynamicsCrm
{
    [Activity(Id = "get_audit_data", BelongsTo = typeof(DynamicsCrmAction))]
    [ActivityMetadata(ResourceClass = typeof(Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmGetAuditData", TitleResource = "ActivityTitleDynamicsCrmGetAuditData", CategoryResource = "CategoryAudit", KeywordsResource = "ActivityKeywordsDynamicsCrmGetAuditData")]
    public class GetAuditDataActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(string.Format(Resources.Plugins.Crm.R.ActivitySDDynamicsCrmGetAuditData,
                    p.GetString(Parameters.ParamEntity), p.GetString(Parameters.ParamEntityId), p.GetString(Parameters.ParamDataset)));

            sb.Append(Core.Utilities.GetSessionString(p, this.Action));

            return sb.ToString();
        }
    }
}
