/*
 * Produces the description for a step that fetches one record by entity logical name and id into a
 * result dataset variable, followed by the session text.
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
    [Activity(Id = "get_entity", BelongsTo = typeof(DynamicsCrmAction))]
    [ActivityMetadata(ResourceClass = typeof(BelveNex.Resources.Plugins.Crm.R), LabelResource = "ActivityLabelDynamicsCrmGetEntity", TitleResource = "ActivityTitleDynamicsCrmGetEntity", CategoryResource = "CategoryEntity", KeywordsResource = "ActivityKeywordsDynamicsCrmGetEntity")]
    public class GetEntityActivity : ActivityInfo
    {
        public GetEntityActivity()
            : base()
        {
        }

        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder s = new StringBuilder();

            string entityLogicalName = p.GetString(Parameters.ParamEntity);
            string entityId = p.GetString(Parameters.ParamEntityId);
            string resultVar = p.GetString(Parameters.ParamDataset);

            // The three values fill the resource format in the order entity, id, variable;
            // string.Format inserts a null argument as empty text, so the description is still
            // built when a value is missing.
            s.Append(string.Format(BelveNex.Resources.Plugins.Crm.R.ActivitySDDynamicsCrmGetEntity,
                entityLogicalName, entityId, resultVar));

            // The session suffix is appended directly after the main sentence, with no separator
            // added here.
            s.Append(Utilities.GetSessionString(p, base.Action));

            return s.ToString();
        }
    }
}
