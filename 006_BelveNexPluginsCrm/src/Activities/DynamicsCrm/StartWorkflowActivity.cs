/*
 * Builds the step text for the Dynamics CRM start-workflow activity. It reads the WORKFLOWID
 * parameter, formats it into a resource template, then appends the session text that
 * Core.Utilities.GetSessionString derives from the parameters and this activity's Action.
 */
using System;
using System.Text;
using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Core.Dynamics;

namespace BelveNex.Plugins.Crm.Activities.DynamicsCrm
{
    [Activity(Id = "start_workflow", BelongsTo = typeof(DynamicsCrmAction))]
    [ActivityMetadata(ResourceClass = typeof(Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmStartWorkflow", TitleResource = "ActivityTitleDynamicsCrmStartWorkflow", CategoryResource = "CategoryProcess", KeywordsResource = "ActivityKeywordsDynamicsCrmStartWorkflow")]
    public class StartWorkflowActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sb = new StringBuilder();

            var workflowid = p.GetString("WORKFLOWID");

            sb.Append(string.Format(Resources.Plugins.Crm.R.ActivitySDDynamicsCrmStartWorkflow,
                    workflowid));

            // Appended after the formatted text, so any session text always follows the workflow
            // id.
            sb.Append(Core.Utilities.GetSessionString(p, this.Action));

            return sb.ToString();
        }
    }
}
