using System;
using BelveNex.Plugins.Runtime;
using BelveNex.Plugins.Azure.Activities.Azure;
using Belvenex.Plugins.AzureStorage.Client;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(RenameBlobActivity))]
public class RenameBlobRuntime: AzureStorageRunTime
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
        string deleteSnapshot = p.GetString("DELETESNAPSHOT");
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureRenameBlob
            , sourceBlob, sourceContainer, destinationBlob, destinationContainer);
        try
        {
            BlobClient blobClient = new BlobClient();
            blobClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    blobClient.RenameBlob(
                     sourceContainer
                     , sourceBlob
                     , destinationContainer
                     , destinationBlob
                     , deleteSnapshot
                    );
                }
                , this
            );
        }
        catch (AmAbortException ) { throw; }
        catch (Exception ex)
        {
             ErrorArgs errorContainer = new ErrorArgs();
             errorContainer.Container = sourceContainer + " or " + destinationContainer;
             errorContainer.Blob = sourceBlob;
             GetAzureStorageError(ex, errorContainer);
        }
        #endregion
        Progress = 90;
    }
}
}
