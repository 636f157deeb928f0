using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
    [ActivityRuntime(Executes = typeof(EndSessionActivity))]
    public class EndSessionRuntime : AzureStorageRunTime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            string session = Action.GetSessionName(args.Parameters);
            Progress = 30;

            Log(Resources.Plugins.Azure.R.ActivityRunningAzureEndSession, session);
            EndSession(session);

            Progress = 90;
        }
    }
}
