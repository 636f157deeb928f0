/*
 * Reads a message from a queue into a named dataset and can also write it to a file. QUEUE, the
 * configuration, RESULTDATASET, an optional FILE with an OVERWRITE guard, VISIBILITY and DELETE
 * are read before connecting. QueueClient.GetMessage runs inside ThreadExecution.Execute and
 * returns a dataset. CreateDataset publishes that dataset under the RESULTDATASET name. Aborts
 * propagate and other exceptions go to GetAzureStorageError. Progress is set to 30, then 85 before
 * publishing, then 90.
 */
using System;
using System.IO;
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
[ActivityRuntime(Executes = typeof(GetMessageActivity))]
public class GetMessageRuntime: AzureStorageRunTime
{
    protected override void ExecuteStep(ExecuteArgs args)
    {
        var p = args.Parameters;
        #region Variables
        string queueName = p.GetString("QUEUE"
            , false
            );
        var azureStorageConfigConstruct = GetAzureClient(p);
        #endregion
        Progress = 30; 
        #region Parameters for GetMessage

        string resultDataSet = p.GetString("RESULTDATASET"
            , false
            );
        // file stays empty when FILE is absent, and GetMessage then receives the empty string.
        string file = string.Empty;
        if (p.Has("FILE"))
        {
            file =  p.GetString("FILE");
            // If OVERWRITE is false and the file already exists, the step stops with
            // FileAlreadyExist before any connection is made. This throw is outside the try, so it
            // does not go through GetAzureStorageError.
            if( !p.GetBoolean("OVERWRITE") &&
                        File.Exists(file))
                    throw new  ActivityException( 
                        (AzureStorageError)AzureStorageError.FileAlreadyExist
                        ,BelveNex.Resources.Plugins.Azure.R.ErrorFileAlreadyExist_f, file);
        }
       
        string visibilityTimeout = p.GetString("VISIBILITY");
        bool deleteMessage = p.GetBoolean("DELETE", true);

        #endregion
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureGetMessage
            , queueName, resultDataSet);
        #region Set Default Variables
        DataSet resultDataSetVariable = null;
        #endregion
        #region
        try
        {
            QueueClient queueClient = new QueueClient();
            queueClient.ConnectToAzureStorage(azureStorageConfigConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    // The visibility timeout, target file and delete flag are passed on as read.
                    // The result is assigned to a captured local, so it can be read after Execute
                    // returns.
                    resultDataSetVariable
                         = queueClient.GetMessage(
                            queueName
                            , visibilityTimeout
                            , file
                            ,deleteMessage
                    );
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
        // The dataset is created without checking RESULTDATASET for emptiness, unlike
        // GetContainerPermissions.
        CreateDataset( resultDataSet,
                resultDataSetVariable);
        Progress = 90; 
    } 
}
}
