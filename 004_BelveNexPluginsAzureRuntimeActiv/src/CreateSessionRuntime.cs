using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(CreateSessionActivity))]
public class CreateSessionRuntime: AzureStorageRunTime
{
    protected override void ExecuteStep(ExecuteArgs args)
    {
        var p = args.Parameters;
        string sessionName = Action.GetSessionName(p);

        var configConstruct = GetConfig(p);

        Progress = 30;
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureCreateSession
            , sessionName, configConstruct.AccountName);
        CreateSession(sessionName, configConstruct);
        Progress = 90;
    }
}
}
