using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Runtime;
using BelveNex.Resources.Plugins.Crm;

namespace BelveNex.Plugins.Crm.Runtime.Activities.DynamicsCrm
{
    /// <summary>
    /// Execution wrapper around <see cref="CreateSessionActivity"/>: connects to the server,
    /// through discovery when the step asks for it, and keeps the client for the later steps.
    /// </summary>
    [ActivityRuntime(Executes = typeof(CreateSessionActivity))]
    public class CreateSessionRuntime : CrmRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var pin = args.Parameters;

            var sessionName = Action.GetSessionName(pin);
            var server = GetServer(pin);

            Log(R.ActivityRunningCrmCreateSession, sessionName, server.ServerAddress);

            this.Progress = 30;

            CreateSession(sessionName, Connect(server));

            this.Progress = 90;
        }
    }
}
