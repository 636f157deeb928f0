/*
 * Describes a session-closing step; its only variable part is the session name taken from the
 * owning action.
 */
using System;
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
    [Activity(Id = "end_session", BelongsTo = typeof(DynamicsCrmAction))]
    [ActivityMetadata(ResourceClass = typeof(BelveNex.Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmEndSession", TitleResource = "ActivityTitleDynamicsCrmEndSession", CategoryResource = "CategorySession", KeywordsResource = "ActivityKeywordsDynamicsCrmEndSession")]
    public class EndSessionActivity : ActivityInfo
    {
        public EndSessionActivity()
            : base()
        {
        }

        public override string GetStepDescription(AmlParam p)
        {
            // No server or other parameter is read here, so the text is the same however the
            // session was opened. Like the create step, it does not append the session suffix.
            string sessionName = base.Action.GetSessionName(p);

            return string.Format(BelveNex.Resources.Plugins.Crm.R.ActivitySDDynamicsCrmEndSession, sessionName);
        }
    }
}
