using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
    [ActivityRuntime(Executes = typeof(ClearQueueActivity))]
    public class ClearQueueRuntime : AzureStorageRunTime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            AmlParam args2 = args.Parameters;
            var config = GetAzureClient(args2);
            Progress = 30;

            string queueName = args2.GetString("QUEUE", false);
            Log(Resources.Plugins.Azure.R.ActivityRunningAzureClearQueue, queueName);

            try
            {
                var queueClient = new QueueClient();
                queueClient.ConnectToAzureStorage(config);

                ThreadExecution.Execute(() => queueClient.ClearQueue(queueName), this);
            }
            catch (AmAbortException)
            {
                throw;
            }
            catch (System.Exception error)
            {
                var args3 = new ErrorArgs();
                args3.Resource = queueName;
                GetAzureStorageError(error, args3);
            }

            Progress = 90;
        }
    }
}
