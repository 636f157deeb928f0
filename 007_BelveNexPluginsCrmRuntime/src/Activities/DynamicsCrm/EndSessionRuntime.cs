using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Crm.Client;
using BelveNex.Plugins.Runtime;
using BelveNex.Resources.Plugins.Crm;

namespace BelveNex.Plugins.Crm.Runtime.Activities.DynamicsCrm
{
    /// <summary>
    /// Execution wrapper around <see cref="EndSessionActivity"/>: ends the session and closes its
    /// client.
    /// </summary>
    [ActivityRuntime(Executes = typeof(EndSessionActivity))]
    public class EndSessionRuntime : CrmRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var sessionName = Action.GetSessionName(args.Parameters);

            Log(R.ActivityRunningCrmEndSession, sessionName);

            var client = (CrmClient)GetSession(sessionName);
            EndSession(sessionName);
            client.Dispose();

            this.Progress = 90;
        }
    }
}
