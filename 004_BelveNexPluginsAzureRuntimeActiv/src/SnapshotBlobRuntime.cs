using System;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Azure.Activities.Azure;
using Belvenex.Plugins.AzureStorage.Client;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(SnapshotBlobActivity))]
public class SnapshotBlobRuntime: AzureStorageRunTime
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
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureSnapshotBlob
            , blobName, containerName);
        try
        {
            BlobClient blobClient = new BlobClient();
            blobClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    blobClient.SnapshotBlob(containerName, blobName);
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
        Progress = 90;
    }
}
}
