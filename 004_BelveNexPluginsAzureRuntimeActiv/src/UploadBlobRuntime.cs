/*
 * Uploads either a local file or literal text as a blob. If FILE is present, the file must exist
 * and is uploaded by path. Otherwise the BLOB name and TEXT content are read and uploaded as text.
 * A connected BlobClient performs the chosen upload inside ThreadExecution.Execute. Aborts are
 * rethrown and other exceptions go to GetAzureStorageError with the container and blob names.
 * Progress goes from 30 to 90.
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
using BelveNex.Utilities;

namespace BelveNex.Plugins.Azure.Runtime.Activities.Azure
{
[ActivityRuntime(Executes = typeof(UploadBlobActivity))]
public class UploadBlobRuntime: AzureStorageRunTime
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
        string fileName = string.Empty;
        string blobName = string.Empty;
        string contentText = string.Empty;
        if (p.Has("FILE"))
        {
            // In file mode the path is copied into blobName as well, but blobName is then used
            // only for the log line and the error arguments. UploadBlob receives just the
            // container and the path.
            fileName = blobName = p.GetString("FILE"
                , false
                );
            // A missing file throws FileNotExist before any connection is made. The throw is
            // outside the try, so it does not go through GetAzureStorageError.
            if (!File.Exists(fileName)) 
                throw new  ActivityException( 
                    (AzureStorageError)AzureStorageError.FileNotExist
                    ,BelveNex.Resources.Plugins.Azure.R.ErrorFileNotExist_f, fileName);
        }
        else
        { 
            blobName = p.GetString("BLOB"
                , false
            ); 
            contentText = p.GetString("TEXT"
                , false
            );
        }
        
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureUploadBlob
            , blobName, containerName);
        try
        {
            BlobClient blobClient = new BlobClient();
            blobClient.ConnectToAzureStorage(configConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    // The mode is chosen by fileName. A non-empty value means FILE was given.
                    // Otherwise the BLOB name and TEXT content read in the else branch are
                    // uploaded.
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        blobClient.UploadBlob(containerName,fileName);
                    }
                    else
                    {
                        blobClient.UploadBlobText(containerName, blobName, contentText);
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
        Progress = 90; 
    } 
}
}
