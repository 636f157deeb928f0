using System;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Azure.Activities.Azure;
using Belvenex.Plugins.AzureStorage.Client;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(ClearQueueActivity))]
public class ClearQueueRuntime: AzureStorageRunTime
{
    protected override void ExecuteStep(ExecuteArgs args)
    {
        var p = args.Parameters;

        var configConstruct = GetAzureClient(p);

        Progress = 30;
        #region
        string queueName = p.GetString("QUEUE"
            , false
            );
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureClearQueue, queueName);
        try
        {
            QueueClient queueClient = new QueueClient();
            queueClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    queueClient.ClearQueue(queueName);
                }
                , this
            );
        }
        catch (AmAbortException ) { throw; }
        catch (Exception ex)
        {
             ErrorArgs errorContainer = new ErrorArgs();
             errorContainer.Resource = queueName;
             GetAzureStorageError(ex, errorContainer);
        }
        #endregion
        Progress = 90;
    }
}
}
