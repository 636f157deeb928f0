using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
    [ActivityRuntime(Executes = typeof(DeleteEntitiesActivity))]
    public class DeleteEntitiesRuntime : AzureStorageRunTime
    {
        #region Methods

        protected override void ExecuteStep(ExecuteArgs args)
        {
            AmlParam args2 = args.Parameters;
            var config = GetAzureClient(args2);
            Progress = 30;

            string tableName = args2.GetString("TABLE", false);
            string query = args2.GetString("QUERY");
            Log(Resources.Plugins.Azure.R.ActivityRunningAzureDeleteEntities, tableName);

            try
            {
                // connect to storage and perform the action.
                var tableClient = new TableClient();
                tableClient.ConnectToAzureStorage(config);

                ThreadExecution.Execute(() => tableClient.DeleteEntities(tableName, query), this);
            }
            catch (AmAbortException)
            {
                throw;
            }
            catch (System.Exception error)
            {
                var args3 = new ErrorArgs();
                args3.Resource = tableName;
                GetAzureStorageError(error, args3);
            }

            Progress = 90;
        }
        #endregion
    }
}
