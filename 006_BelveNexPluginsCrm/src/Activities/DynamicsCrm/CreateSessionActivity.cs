/*
 * Describes a session-opening step using the session name from the owning action and the server
 * parameter.
 */
using System;
using System.Text;
using BelveNex.Core.Plugin;
using BelveNex.Core.Automation;
using BelveNex.Core.Plugin.Activities;
using BelveNex.Core.Plugin.Attributes;
using BelveNex.Core.Plugin.Metadata;
using BelveNex.Plugins.Crm.Core;
using BelveNex.Plugins.Crm.Actions;
using AC = BelveNex.Core.Automation.AC;
using BelveNex.Core.Automation.Plugin;
using BelveNex.Core;
using System.Diagnostics;
using BelveNex.Plugins.Crm;

namespace BelveNex.Plugins.Crm.Activities.DynamicsCrm
{
    [Activity(Id = "create_session", BelongsTo = typeof(DynamicsCrmAction))]
    [ActivityMetadata(ResourceClass = typeof(BelveNex.Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmCreateSession", TitleResource = "ActivityTitleDynamicsCrmCreateSession", CategoryResource = "CategorySession", KeywordsResource = "ActivityKeywordsDynamicsCrmCreateSession")]
    public class CreateSessionActivity : ActivityInfo
    {
        public CreateSessionActivity()
            : base()
        {
        }

        public override string GetStepDescription(AmlParam p)
        {
            // Unlike the record and audit steps, this one does not append
            // Utilities.GetSessionString; the session name goes inside the format instead,
            // alongside the server address.
            string sessionName = base.Action.GetSessionName(p);

            return string.Format(BelveNex.Resources.Plugins.Crm.R.ActivitySDDynamicsCrmCreateSession, sessionName, p.GetString(Parameters.ParamServer));
        }
    }
}
