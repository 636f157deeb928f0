/*
 * Builds the one-line description shown for an audit step from the chosen action and the
 * organization and entity flags, then adds the session text from Utilities.GetSessionString.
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
    [Activity(Id = "enable_disable_audit", BelongsTo = typeof(DynamicsCrmAction))]
    [ActivityMetadata(ResourceClass = typeof(BelveNex.Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmEnableDisableAudit", TitleResource = "ActivityTitleDynamicsCrmEnableDisableAudit", CategoryResource = "CategoryAudit", KeywordsResource = "ActivityKeywordsDynamicsCrmEnableDisableAudit")]
    public class EnableDisableAuditActivity : ActivityInfo
    {
        public EnableDisableAuditActivity()
            : base()
        {
        }

        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder s = new StringBuilder();

            // The action falls back to Enable when no value is set, and its enum name, such as
            // "Enable", is inserted into the text.
            AuditAction action = p.GetEnum<AuditAction>(Parameters.ParamAction, AuditAction.Enable, false);
            // The entity name is read even when only organization auditing is chosen; only the
            // entity sentence uses it.
            string entity = p.GetString(Parameters.ParamEntity);

            // The two checks are independent. With both flags set, the organization sentence comes
            // first and the entity sentence follows; with neither set, only the session text
            // remains.
            if (p.GetBoolean(Parameters.ParamAuditOrganization))
                s.Append(string.Format(BelveNex.Resources.Plugins.Crm.R.ActivitySDDynamicsCrmEnableDisableAuditOrg, action.ToString()));
            if (p.GetBoolean(Parameters.ParamAuditEntity))
                s.Append(string.Format(BelveNex.Resources.Plugins.Crm.R.ActivitySDDynamicsCrmEnableDisableAuditEntity, action.ToString(), entity));

            s.Append(Utilities.GetSessionString(p, base.Action));

            return s.ToString();
        }
    }
}
