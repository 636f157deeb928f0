/*
 * Lists storage tables, optionally filtered by the PREFIX parameter, and stores the result as a
 * dataset named by RESULTDATASET. The list call runs through ThreadExecution.Execute and assigns
 * its result to a local captured by the lambda. CreateDataset then reads that local, and Progress
 * moves 30, 85, 90.
 */
using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
    [ActivityRuntime(Executes = typeof(ListTablesActivity))]
    public class ListTablesRuntime : AzureStorageRunTime
    {
        #region Methods

        protected override void ExecuteStep(ExecuteArgs args)
        {
            AmlParam args2 = args.Parameters;
            var config = GetAzureClient(args2);
            Progress = 30;

            string resultDataSet = args2.GetString("RESULTDATASET", false);
            string prefix = args2.GetString("PREFIX");

            Log(Resources.Plugins.Azure.R.ActivityRunningAzureListTables, resultDataSet);

            var args3 = new ErrorArgs();

            // Declared before the try so the lambda can assign it and CreateDataset can read it
            // afterward; it stays null unless that assignment runs.
            BelveNex.Plugins.Types.DataSet ts = null;
            
            try
            {
                // connect to storage and perform the action.
                TableClient tableClient = new TableClient();
                tableClient.ConnectToAzureStorage(config);

                ThreadExecution.Execute(() => ts = tableClient.ListTables(prefix), this);
            }
            catch (AmAbortException)
            {
                throw;
            }
            catch (System.Exception error)
            {
                GetAzureStorageError(error, args3);
            }

            Progress = 85;

            CreateDataset(resultDataSet, ts);

            Progress = 90;
        }
        #endregion
    }
}
