/*
 * Peeks at the messages of the queue named by QUEUE and publishes them under the RESULTDATASET
 * name. The configuration and both names are read and logged. A connected QueueClient then runs
 * PeekMessages inside ThreadExecution.Execute. Aborts are rethrown and other exceptions go to
 * GetAzureStorageError with the queue name. Progress is set to 30, then 85 before publishing, then
 * 90.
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
using BelveNex.Plugins.Types;
using BelveNex.Utilities;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(PeekMessagesActivity))]
public class PeekMessagesRuntime: AzureStorageRunTime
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
        string resultDataSet = p.GetString("RESULTDATASET"
            , false
            );
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzurePeekMessages
            , queueName, resultDataSet);
        #region Set Default Variables
        DataSet resultDataSetVariable = null;
        #endregion
        try
        {
            QueueClient queueClient = new QueueClient();
            queueClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    // PeekMessages takes only the queue name. Its dataset is stored in a captured
                    // local, so it can be read after Execute.
                    resultDataSetVariable
                         = queueClient.PeekMessages(queueName);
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
        Progress = 85;
        // The dataset is created with no check on the RESULTDATASET name. It receives null if the
        // delegate never assigned a result.
        CreateDataset( resultDataSet,
                resultDataSetVariable);
        Progress = 90; 
    } 
}
}
