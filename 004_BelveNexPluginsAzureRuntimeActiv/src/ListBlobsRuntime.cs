/*
 * Lists the blobs of a container into a named dataset. The configuration is built first, followed
 * by RESULTDATASET, CONTAINER, the LISTING details string and the USEFLATLISTING flag. A connected
 * BlobClient runs ListBlobs inside ThreadExecution.Execute. The returned dataset is then published
 * under RESULTDATASET. AmAbortException is rethrown and other exceptions go to
 * GetAzureStorageError with the container name. Progress is set to 30, 85 and 90 in turn.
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
[ActivityRuntime(Executes = typeof(ListBlobsActivity))]
public class ListBlobsRuntime: AzureStorageRunTime
{
    protected override void ExecuteStep(ExecuteArgs args)
    {
        var p = args.Parameters;
        #region Variables
        var azureStorageConfigConstruct = GetAzureClient(p);
        #endregion
        Progress = 30; 
        #region Parameters for ListBlobs

        string resultDataSet = p.GetString("RESULTDATASET"
            , false
            );
        string containerName = p.GetString("CONTAINER"
            , false
            );
        // LISTING is kept as a raw string and passed straight to ListBlobs together with the
        // flat-listing flag.
        string listingDetails = p.GetString("LISTING");
        bool useFlat = p.GetBoolean("USEFLATLISTING", true);

        #endregion
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureListBlobs
            , containerName, resultDataSet);
        #region Set Default Variables
        DataSet resultDataSetVariable = null;
        #endregion
        #region
        try
        {
            BlobClient blobClient = new BlobClient();
            blobClient.ConnectToAzureStorage(azureStorageConfigConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    // The result is assigned to a captured local, so the dataset built inside the
                    // delegate is still there for CreateDataset after Execute.
                    resultDataSetVariable
                         = blobClient.ListBlobs(
                            containerName
                            ,useFlat
                            ,listingDetails
                    );
                }
                , this
            );
        }
        catch (AmAbortException) { throw; }
        catch (Exception ex)
        { 
             ErrorArgs errorContainer = new ErrorArgs();
             errorContainer.Container = containerName;
             GetAzureStorageError(ex, errorContainer); 
        } 
        #endregion
        Progress = 85;
        // The dataset is published without checking RESULTDATASET for emptiness. If the call never
        // assigned a result, the value passed is the null default.
        CreateDataset( resultDataSet,
                resultDataSetVariable);
        Progress = 90; 
    } 
}
}
