using System;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Azure.Activities.Azure;
using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.Types;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(GetAllMessagesActivity))]
public class GetAllMessagesRuntime: AzureStorageRunTime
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
        string visibilityTimeout = p.GetString("VISIBILITY");
        bool deleteMessages = p.GetBoolean("DELETE", true);
        string folderName = p.GetString("FOLDER");
        SaveMode saveMode = p.GetEnum("SAVEMODE", SaveMode.Donotsave);
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureGetAllMessages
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
                    resultDataSetVariable
                         = queueClient.GetAllMessages(queueName, visibilityTimeout, deleteMessages, folderName, saveMode);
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
        CreateDataset( resultDataSet,
                resultDataSetVariable);
        Progress = 90;
    }
}
}
