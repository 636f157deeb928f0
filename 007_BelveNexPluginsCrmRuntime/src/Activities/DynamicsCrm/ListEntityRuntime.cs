using BelveNex.Plugins.Crm.Actions;
using BelveNex.Plugins.Crm.Activities.DynamicsCrm;
using BelveNex.Plugins.Runtime;
using BelveNex.Resources.Plugins.Crm;
using System;
using BelveNex.Plugins.Types;

namespace BelveNex.Plugins.Crm.Runtime.Activities.DynamicsCrm
{
    /// <summary>
    /// Execution wrapper around <see cref="ListEntityActivity"/>.
    /// </summary>
    [ActivityRuntime(Executes = typeof(ListEntityActivity))]
    public class ListEntityRuntime : CrmRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var pin = args.Parameters;

            var entityLogicalName = pin.GetString("ENTITY", false);
            var columns = pin.GetString("COLUMNS");
            var query = pin.GetString("QUERY");
            var resultDataset = pin.GetString("RESULTDATASET", false);
            // A step with a FetchXML query lists what it selects; otherwise the entity's records.
            var queryType = pin.Has("QUERY") ? QueryType.FetchXml : QueryType.Expression;

            Log(R.ActivityRunningCrmListEntity, entityLogicalName, resultDataset);

            var client = this.GetClient(pin);

            this.Progress = 30;

            DataSet records = null;

            try
            {
                ThreadExecution.Execute(() =>
                {
                    records = client.List(entityLogicalName, queryType, columns, query);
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
