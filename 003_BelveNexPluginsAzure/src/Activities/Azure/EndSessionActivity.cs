/*
 * Registers the end_session step and describes it by the session name alone, with no session text
 * appended.
 */
using System;
using BelveNex.Common;
using BelveNex.Common.Activities;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R=BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureEndSession",
    TitleResource = "ActivityTitleAzureEndSession", CategoryResource = "AzureCategorySession",HelpId = 1105)]
    [Activity(Id = "end_session", BelongsTo = typeof(AzureStorageAction))]
    public class EndSessionActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            // The name comes from the inherited Action's GetSessionName, the same call the create
            // step makes, so both steps name a session the same way.
            string session = Action.GetSessionName(p);
            return string.Format(R.ActivitySDAzureStorageEndSession, session);
        }
    }
}
