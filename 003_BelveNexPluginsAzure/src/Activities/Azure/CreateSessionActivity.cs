/*
 * Registers the create_session step and describes it by session name and account name, without the
 * session suffix that other steps append.
 */
using System;
using System.Text;
using BelveNex.Common;
using BelveNex.Common.Activities;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Client;
using R=BelveNex.Resources.Plugins.Azure.R;

namespace BelveNex.Plugins.Azure.Activities.Azure
{
    [Activity(Id = "create_session", BelongsTo = typeof(AzureStorageAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelAzureCreateSession",
    TitleResource = "ActivityTitleAzureCreateSession", CategoryResource = "AzureCategorySession",HelpId = 1102)]
    public class CreateSessionActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            // The session name comes from the inherited Action's GetSessionName rather than from a
            // parameter key and fills {0}, while ACCOUNTNAME fills {1}.
            string session = Action.GetSessionName(p);
            return string.Format(R.ActivitySDAzureStorageCreateSession, session, p.GetString(Parameters.ParamAccName));
        }
    }
}
