/*
 * Builds the step text for the Dynamics CRM download-attachment activity. It reads the ID and
 * DESTINATION parameters, formats them into a resource template, then appends the session text
 * from Core.Utilities.GetSessionString.
 */
using System.Text;
using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Core.Dynamics;

namespace BelveNex.Plugins.Crm.Activities.DynamicsCrm
{
    [ActivityMetadata(ResourceClass = typeof(Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmDownloadAttachment", TitleResource = "ActivityTitleDynamicsCrmDownloadAttachment", CategoryResource = "CategoryAttachment", KeywordsResource = "ActivityKeywordsDynamicsCrmDownloadAttachment")]
    [Activity(Id = "download_attachment", BelongsTo = typeof(DynamicsCrmAction))]
    public class DownloadAttachmentActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();

            var id = p.GetString("ID");
            var destination = p.GetString("DESTINATION");

            // The argument order must match the template's placeholders, so id fills {0} and
            // destination fills {1}.
            sb.Append(string.Format(Resources.Plugins.Crm.R.ActivitySDDynamicsCrmDownloadAttachment,
                    id, destination));

            sb.Append(Core.Utilities.GetSessionString(p, this.Action));

            return sb.ToString();
        }
    }
}
