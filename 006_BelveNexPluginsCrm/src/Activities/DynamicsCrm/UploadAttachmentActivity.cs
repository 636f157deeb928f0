/*
 * Builds the step text for the Dynamics CRM upload-attachment activity. It reads the SOURCE,
 * ENTITY and ID parameters and formats them into a resource template, then appends the session
 * text that Core.Utilities.GetSessionString derives from the parameters and this activity's
 * Action.
 */
using System.Text;
using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Core.Dynamics;

namespace BelveNex.Plugins.Crm.Activities.DynamicsCrm
{
    [ActivityMetadata(ResourceClass = typeof(Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmUploadAttachment", TitleResource = "ActivityTitleDynamicsCrmUploadAttachment", CategoryResource = "CategoryAttachment", KeywordsResource = "ActivityKeywordsDynamicsCrmUploadAttachment")]
    [Activity(Id = "upload_attachment", BelongsTo = typeof(DynamicsCrmAction))]
    public class UploadAttachmentActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();

            // These reads pass false as a second argument, unlike the single-argument reads in the
            // download activity.
            var source = p.GetString("SOURCE", false);
            var entity = p.GetString("ENTITY", false);
            var id = p.GetString("ID", false);

            // The order source, entity, id must match the template's placeholders {0}, {1} and
            // {2}.
            sb.Append(string.Format(Resources.Plugins.Crm.R.ActivitySDDynamicsCrmUploadAttachment,
                    source, entity, id));

            sb.Append(Core.Utilities.GetSessionString(p, this.Action));

            return sb.ToString();
        }
    }
}
