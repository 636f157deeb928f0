using System.Collections.Generic;
using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Azure.Data;
using BelveNex.Plugins.Runtime;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
    [ActivityRuntime(Executes = typeof(UpdateEntityActivity))]
    public class UpdateEntityRuntime : AzureStorageRunTime
    {
        #region Methods

        protected override void ExecuteStep(ExecuteArgs args)
        {
            AmlParam args2 = args.Parameters;
            var config = GetAzureClient(args2);
            Progress = 30;

            string tableName = args2.GetString("TABLE", false);
            string partitionKey = args2.GetString("PARTITIONKEY", false);
            string rowKey = args2.GetString("ROWKEY", false);
            string newPartitionKey = args2.GetString("NEWPARTITIONKEY");
            string newRowKey = args2.GetString("NEWROWKEY");
            List<Property> properties = GetProperties(args2);
            Log(Resources.Plugins.Azure.R.ActivityRunningAzureUpdateEntity, partitionKey, rowKey, tableName);

            try
            {
                // connect to storage and perform the action.
                var tableClient = new TableClient();
                tableClient.ConnectToAzureStorage(config);

                ThreadExecution.Execute(() => tableClient.UpdateEntity(tableName, partitionKey, rowKey, newPartitionKey, newRowKey, properties), this);
            }
            catch (AmAbortException)
            {
                throw;
            }
            catch (System.Exception error)
            {
                var args3 = new ErrorArgs();
                args3.Resource = tableName + " " + partitionKey + "/" + rowKey;
                GetAzureStorageError(error, args3);
            }

            Progress = 90;
        }
        #endregion
    }
}
