using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
    [ActivityRuntime(Executes = typeof(CreateSessionActivity))]
    public class CreateSessionRuntime : AzureStorageRunTime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            AmlParam args2 = args.Parameters;
            string session = Action.GetSessionName(args2);
            var config = GetConfig(args2);
            Progress = 30;

            Log(Resources.Plugins.Azure.R.ActivityRunningAzureCreateSession, session, config.AccountName);
            CreateSession(session, config);

            Progress = 90;
        }
    }
}
