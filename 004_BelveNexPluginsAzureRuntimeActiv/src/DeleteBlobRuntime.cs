/*
 * Deletes one blob from a container. The CONTAINER, BLOB and DELETESNAPSHOT values are passed to
 * BlobClient.DeleteBlob inside a delegate run by ThreadExecution.Execute. The client is connected
 * with the configuration built from the same parameters first. An AmAbortException propagates
 * unchanged, and any other exception goes to GetAzureStorageError. Progress is set to 30 after
 * configuration and to 90 at the end.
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
[ActivityRuntime(Executes = typeof(DeleteBlobActivity))]
public class DeleteBlobRuntime: AzureStorageRunTime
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
        // DELETESNAPSHOT is read with the one-argument GetString and passed on as a raw string,
        // with no parsing in this method.
        string deleteSnapshot = p.GetString("DELETESNAPSHOT");
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureDeleteBlob
            , blobName,containerName);
        try
        {
            BlobClient blobClient = new BlobClient();
            blobClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    blobClient.DeleteBlob(
                        containerName
                        , blobName
                        , deleteSnapshot);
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
             // The blob name is set as both Blob and Resource, so the error arguments carry it in
             // either field.
             errorContainer.Resource = blobName;
             GetAzureStorageError(ex, errorContainer);
        } 
        #endregion
        Progress = 90; 
    } 
}
}
