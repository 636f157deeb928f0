using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Runtime;
using BelveNex.Resources.Plugins.Crm;
using System;

namespace BelveNex.Plugins.Crm.Runtime.Activities.DynamicsCrm
{
    /// <summary>
    /// Execution wrapper around <see cref="StartWorkflowActivity"/>.
    /// </summary>
    [ActivityRuntime(Executes = typeof(StartWorkflowActivity))]
    public class StartWorkflowRuntime : CrmRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var pin = args.Parameters;

            var workflowId = pin.GetString("WORKFLOWID", false);
            var entityId = pin.GetString("ID", false);
            var resultVariable = pin.GetString("RESULTVARIABLE");

            Log(R.ActivityRunningCrmStartWorkflow, workflowId, entityId);

            var client = this.GetClient(pin);

            this.Progress = 30;

            var jobId = string.Empty;

            try
            {
                ThreadExecution.Execute(() =>
                {
                    jobId = client.RunWorkflow(workflowId, entityId);
                }, this);
            }
            catch (AmAbortException)
            {
                throw;
            }
            catch (Exception e)
            {
                GetException(e, null);
            }

            this.Progress = 85;

            if (!string.IsNullOrEmpty(resultVariable))
                UpdateVariable(resultVariable, jobId);

            this.Progress = 90;
        }
    }
}
