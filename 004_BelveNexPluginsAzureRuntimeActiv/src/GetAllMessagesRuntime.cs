using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Types;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
    [ActivityRuntime(Executes = typeof(GetAllMessagesActivity))]
    public class GetAllMessagesRuntime : AzureStorageRunTime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            AmlParam args2 = args.Parameters;
            var config = GetAzureClient(args2);
            Progress = 30;

            string queueName = args2.GetString("QUEUE", false);
            string resultDataSet = args2.GetString("RESULTDATASET", false);
            string visibilityTimeout = args2.GetString("VISIBILITY");
            bool deleteMessages = args2.GetBoolean("DELETE", true);
            string folder = args2.GetString("FOLDER");
            SaveMode saveMode = args2.GetEnum("SAVEMODE", SaveMode.Donotsave);

            Log(Resources.Plugins.Azure.R.ActivityRunningAzureGetAllMessages, queueName, resultDataSet);

            DataSet messages = null;
            try
            {
                var queueClient = new QueueClient();
                queueClient.ConnectToAzureStorage(config);

                ThreadExecution.Execute(() => messages = queueClient.GetAllMessages(queueName, visibilityTimeout, deleteMessages, folder, saveMode), this);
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

            Progress = 85;
            CreateDataset(resultDataSet, messages);
            Progress = 90;
        }
    }
}
