using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Types;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
    [ActivityRuntime(Executes = typeof(ListQueuesActivity))]
    public class ListQueuesRuntime : AzureStorageRunTime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            AmlParam args2 = args.Parameters;
            var config = GetAzureClient(args2);
            Progress = 30;

            string resultDataSet = args2.GetString("RESULTDATASET", false);
            string prefix = args2.GetString("PREFIX");
            string listingDetails = args2.GetString("LISTING");
            Log(Resources.Plugins.Azure.R.ActivityRunningAzureListQueues, resultDataSet);

            DataSet queues = null;
            try
            {
                var queueClient = new QueueClient();
                queueClient.ConnectToAzureStorage(config);

                ThreadExecution.Execute(() => queues = queueClient.ListQueues(prefix, listingDetails), this);
            }
            catch (AmAbortException)
            {
                throw;
            }
            catch (System.Exception error)
            {
                GetAzureStorageError(error, new ErrorArgs());
            }

            Progress = 85;
            CreateDataset(resultDataSet, queues);
            Progress = 90;
        }
    }
}
