using System;
using System.IO;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Azure.Activities.Azure;
using Belvenex.Plugins.AzureStorage.Client;
using BelveNex.Plugins.Azure.Actions;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(DownloadBlobActivity))]
public class DownloadBlobRuntime: AzureStorageRunTime
{
    protected override void ExecuteStep(ExecuteArgs args)
    {
        var p = args.Parameters;

        var configConstruct = GetAzureClient(p);

        Progress = 30;
        #region
        string containerName = p.GetString("CONTAINER"
            , false
            );
        string blobName = p.GetString("BLOB"
            , false
            );
        // The blob goes to a file when the step names one, otherwise into its result variable.
        string fileName = string.Empty;
        string resultVariable = string.Empty;
        if (p.Has("FILE"))
        {
            fileName = p.GetString("FILE"
                , false
                );
            if (!p.GetBoolean("OVERWRITE") && File.Exists(fileName))
                throw new  ActivityException(
                    (AzureStorageError)AzureStorageError.FileAlreadyExist
                    ,BelveNex.Resources.Plugins.Azure.R.ErrorFileAlreadyExist_f, fileName);
        }
        else
        {
            resultVariable = p.GetString("RESULTVARIABLE"
                , false
                );
        }
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureDownloadBlob
            , blobName, containerName, string.IsNullOrEmpty(fileName) ? resultVariable : fileName);
        #region Set Default Variables
        string text = string.Empty;
        #endregion
        try
        {
            BlobClient blobClient = new BlobClient();
            blobClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        blobClient.DownloadBlob(containerName, blobName, fileName);
                    }
                    else
                    {
                        text = blobClient.DownloadBlobText(containerName, blobName);
                    }
                }
                , this
            );
        }
        catch (AmAbortException ) { throw; }
        catch (Exception ex)
        {
             ErrorArgs errorContainer = new ErrorArgs();
             errorContainer.Container = containerName;
             errorContainer.Blob = blobName;
             GetAzureStorageError(ex, errorContainer);
        }
        #endregion
        Progress = 85;
        if (string.IsNullOrEmpty(fileName))
            UpdateVariable( resultVariable,
               (object) text );
        Progress = 90;
    }
}
}
