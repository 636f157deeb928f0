using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Runtime;
using BelveNex.Resources.Plugins.Crm;
using System;

namespace BelveNex.Plugins.Crm.Runtime.Activities.DynamicsCrm
{
    /// <summary>
    /// Execution wrapper around <see cref="CreateEntityActivity"/>.
    /// </summary>
    [ActivityRuntime(Executes = typeof(CreateEntityActivity))]
    public class CreateEntityRuntime : CrmRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var pin = args.Parameters;

            var entityLogicalName = pin.GetString("ENTITY", false);
            var resultVariable = pin.GetString("RESULTVARIABLE", false);
            var attributes = GetAttributes(pin);

            Log(R.ActivityRunningCrmCreateEntity, entityLogicalName);

            var client = this.GetClient(pin);

            this.Progress = 30;

            var entityId = string.Empty;

            try
            {
                ThreadExecution.Execute(() =>
                {
                    entityId = client.Create(entityLogicalName, attributes);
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

            UpdateVariable(resultVariable, entityId);

            this.Progress = 90;
        }
    }
}
