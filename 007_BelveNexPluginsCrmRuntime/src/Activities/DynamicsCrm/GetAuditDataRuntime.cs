using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Runtime;
using BelveNex.Resources.Plugins.Crm;
using System;
using BelveNex.Plugins.Types;

namespace BelveNex.Plugins.Crm.Runtime.Activities.DynamicsCrm
{
    /// <summary>
    /// Execution wrapper around <see cref="GetAuditDataActivity"/>.
    /// </summary>
    [ActivityRuntime(Executes = typeof(GetAuditDataActivity))]
    public class GetAuditDataRuntime : CrmRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var pin = args.Parameters;

            var entityLogicalName = pin.GetString("ENTITY", false);
            var entityId = pin.GetString("ID", false);
            var resultDataset = pin.GetString("RESULTDATASET", false);

            Log(R.ActivityRunningCrmGetAuditData, entityLogicalName, entityId, resultDataset);

            var client = this.GetClient(pin);

            this.Progress = 30;

            DataSet records = null;

            try
            {
                ThreadExecution.Execute(() =>
                {
                    records = client.GetAuditRecords(entityLogicalName, entityId);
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

            CreateDataset(resultDataset, records);

            this.Progress = 90;
        }
    }
}
