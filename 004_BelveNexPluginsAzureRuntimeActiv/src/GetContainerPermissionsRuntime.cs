/*
 * Reads a container's permissions and publishes the results. The access level goes into a
 * variable, and the returned dataset is published too if one is named. The CONTAINER name and the
 * configuration are read first, then RESULTVARIABLE and RESULTDATASET. A connected BlobClient runs
 * GetContainerPermissions inside ThreadExecution.Execute, filling a dataset and an out
 * access-level string. Aborts are rethrown and other exceptions go to GetAzureStorageError.
 * Progress moves from 30 to 85 before publishing and to 90 afterwards.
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
[ActivityRuntime(Executes = typeof(GetContainerPermissionsActivity))]
public class GetContainerPermissionsRuntime: AzureStorageRunTime
{
    protected override void ExecuteStep(ExecuteArgs args)
    {
        var p = args.Parameters;
        #region Variables
        string containerName = p.GetString("CONTAINER"
            , false
            );
        var azureStorageConfigConstruct = GetAzureClient(p);
        #endregion
        Progress = 30; 
        #region Parameters for GetContainerPermissions

        // RESULTVARIABLE is read with true as the second argument, unlike CONTAINER, and names the
        // variable that receives the access level.
        string resultVariable = p.GetString("RESULTVARIABLE", true);
        string resultDataSet = p.GetString("RESULTDATASET");

        #endregion
        Log(BelveNex.Resources.Plugins.Azure.R.ActivityRunningAzureGetContainerPermissions
            , containerName, resultVariable);
        #region Set Default Variables
        // These defaults are what gets published if the call does not assign the values: a null
        // dataset and an empty access level.
        DataSet resultDataSetVariable = null;
        string accessLevelVariable = string.Empty;
        #endregion
        #region
        try
        {
            BlobClient blobClient = new BlobClient();
            blobClient.ConnectToAzureStorage(azureStorageConfigConstruct);
            ThreadExecution.Execute(
                delegate()
                {
                    // accessLevelVariable is a captured local, so the out value written inside the
                    // delegate can still be read after Execute returns.
                    resultDataSetVariable
                         = blobClient.GetContainerPermissions(
                            containerName
                            ,out
                            accessLevelVariable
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
        UpdateVariable( resultVariable,
           (object) accessLevelVariable );
        // The dataset is published only when RESULTDATASET is non-empty. The access-level variable
        // is updated whenever execution reaches this point.
        if ( !string.IsNullOrEmpty( resultDataSet ) )
            CreateDataset( resultDataSet,
                resultDataSetVariable);
        Progress = 90; 
    } 
}
}
