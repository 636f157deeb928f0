/*
 * Creates a storage queue whose name comes from the QUEUE parameter. The step builds the
 * configuration, logs the name and connects a QueueClient. It then calls CreateQueue inside a
 * delegate run by ThreadExecution.Execute. An AmAbortException is rethrown as it is, and any other
 * exception goes to GetAzureStorageError. Progress goes from 30 to 90.
 */
using System;
using System.Text;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Azure.Activities.Azure; 
using Belvenex.Plugins.AzureStorage.Constructs;
using Belvenex.Plugins.AzureStorage.Client;
using Belvenex.Plugins.AzureStorage.Data;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Azure.Constructs;
using BelveNex.Utilities;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(CreateQueueActivity))]
public class CreateQueueRuntime: AzureStorageRunTime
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
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureCreateQueue
            , queueName);
        try
        {
            QueueClient queueClient = new QueueClient();
            // Connecting comes before Execute, so the delegate only performs the create call on
            // the connected client.
            queueClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    queueClient.CreateQueue(queueName);
                }
                , this
            );
        }
        catch (AmAbortException ) { throw; }
        catch (Exception ex)
        {
             ErrorArgs errorContainer = new ErrorArgs();
             // The queue name is stored in Resource, which the queue runtimes use instead of
             // Container or Blob.
             errorContainer.Resource = queueName;
             GetAzureStorageError(ex, errorContainer);
        } 
        #endregion
        Progress = 90; 
    } 
}
}
