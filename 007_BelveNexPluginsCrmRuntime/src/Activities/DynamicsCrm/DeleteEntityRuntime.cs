using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Runtime;
using BelveNex.Resources.Plugins.Crm;
using System;

namespace BelveNex.Plugins.Crm.Runtime.Activities.DynamicsCrm
{
    /// <summary>
    /// Execution wrapper around <see cref="DeleteEntityActivity"/>.
    /// </summary>
    [ActivityRuntime(Executes = typeof(DeleteEntityActivity))]
    public class DeleteEntityRuntime : CrmRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var pin = args.Parameters;

            var entityLogicalName = pin.GetString("ENTITY", false);
            var entityId = pin.GetString("ID", false);

            Log(R.ActivityRunningCrmDeleteEntity, entityLogicalName, entityId);

            var client = this.GetClient(pin);

            this.Progress = 30;

            try
            {
                ThreadExecution.Execute(() =>
                {
                    client.Delete(entityLogicalName, entityId);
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

            this.Progress = 90;
        }
    }
}
