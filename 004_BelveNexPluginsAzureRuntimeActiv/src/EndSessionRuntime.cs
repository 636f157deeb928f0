using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(EndSessionActivity))]
public class EndSessionRuntime: AzureStorageRunTime
{
    protected override void ExecuteStep(ExecuteArgs args)
    {
        string sessionName = Action.GetSessionName(args.Parameters);

        Progress = 30;
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureEndSession, sessionName);
        EndSession(sessionName);
        Progress = 90;
    }
}
}
