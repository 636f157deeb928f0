/*
 * Copies one blob from a source container to a destination container as an activity step. The step
 * builds the storage configuration from its parameters, then reads the source and destination blob
 * and container names and logs them. It then connects a BlobClient and runs CopyBlob inside a
 * delegate handed to ThreadExecution.Execute with this runtime. An AmAbortException is rethrown as
 * it is. Any other exception goes to GetAzureStorageError together with the names involved.
 * Progress is set to 30 after configuration and to 90 at the end of the step.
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
[ActivityRuntime(Executes = typeof(CopyBlobActivity))]
public class CopyBlobRuntime: AzureStorageRunTime
{
    protected override void ExecuteStep(ExecuteArgs args)
    {
        var p = args.Parameters;

        var configConstruct = GetAzureClient(p);

        Progress = 30; 
        #region
        string sourceBlob = p.GetString("SOURCEBLOB"
            , false
            );
        string destinationBlob = p.GetString("DESTBLOB"
            , false
            );
        string destinationContainer = p.GetString("DESTCONTAINER"
            , false
            );
        string sourceContainer = p.GetString("SOURCECONTAINER"
            , false
            );
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureCopyBlob
            , sourceBlob, sourceContainer, destinationBlob, destinationContainer);
        try
        {
            BlobClient blobClient = new BlobClient();
            // The client must be connected with the configuration before the delegate runs,
            // because the delegate only calls CopyBlob on this already connected client.
            blobClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    blobClient.CopyBlob(
                     sourceContainer
                     , sourceBlob
                     , destinationContainer
                     , destinationBlob
                    );
                }
                , this
            );
        }
        catch (AmAbortException ) { throw; }
        catch (Exception ex)
        {
             // This block is reached only for exceptions other than AmAbortException, because the
             // catch before it rethrows aborts.
             ErrorArgs errorContainer = new ErrorArgs();
             // Both container names are joined into one string because this code does not know
             // which side failed. For example, source "in" and destination "out" give "in or out".
             errorContainer.Container = sourceContainer + " or " + destinationContainer;
             errorContainer.Blob = sourceBlob;
             GetAzureStorageError(ex, errorContainer);
        } 
        #endregion
        Progress = 90; 
    } 
}
}
